/*
 * Holds whole non-fixed templates as a collection. It creates one BindingListView over itself and
 * exposes it through DefaultView. It reads and writes itself as a MasterTemplateNonFixedCollection
 * element with one MasterTemplateNonFixed child per template, and each template's own ReadXml and
 * WriteXml handle that template's content.
 */
using System.Xml;
using System.Xml.Serialization;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.MasterTemplate
{
    public class MasterTemplateNonFixedCollection : BusinessBaseCollection<MasterTemplateNonFixed>, IXmlSerializable
    {
        #region Private Variables

        private BindingListView<MasterTemplateNonFixed> _bndListView;
        #endregion Private Variables
        #region Constructor Region

        public MasterTemplateNonFixedCollection()
        {
            _bndListView = new BindingListView<MasterTemplateNonFixed>(this);
        }

        #endregion Constructor Region
        #region Properties Region
        public BindingListView<MasterTemplateNonFixed> DefaultView
        {
            get
            {
                return _bndListView;
            }
        }

        #endregion Properties Region

        #region IXmlSerializable Members

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Whitespace between elements is skipped before each template element is checked.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Throws unless the reader is positioned on the expected wrapper element.
            reader.ReadStartElement("MasterTemplateNonFixedCollection");
            // The loop stops at the first content that is not an element or is an element with
            // another name. Each template's ReadXml must consume its own closing tag so the next
            // MoveToContent can find the following sibling.
            while (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "MasterTemplateNonFixed")
            {
                MasterTemplateNonFixed obj = new MasterTemplateNonFixed();
                obj.ReadXml(reader);
                this.Add(obj);
            }
            // Count also includes items that were already present, so the closing tag is consumed
            // only when the collection ends up non-empty.
            if (this.Count > 0)
                reader.ReadEndElement();

        }

        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through an
        /// IXmlSerializable reference, for example by XmlSerializer.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("MasterTemplateNonFixedCollection");

            foreach (MasterTemplateNonFixed obj in this)
            {
                // The element written here wraps exactly the content that
                // MasterTemplateNonFixed.WriteXml produces.
                writer.WriteStartElement("MasterTemplateNonFixed");
                obj.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
        #endregion
    }
}
