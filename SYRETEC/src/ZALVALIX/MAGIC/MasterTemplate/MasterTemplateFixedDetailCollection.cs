/*
 * Holds the fixed-layout detail rows of a template as a collection. It creates one BindingListView
 * over itself and hands it out through DefaultView. It reads and writes itself as a wrapper
 * element with one child element per detail, and each detail's own ReadXml and WriteXml handle
 * that detail's content. ReadXml expects the same layout that WriteXml produces.
 */
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.MasterTemplate
{
    public class MasterTemplateFixedDetailCollection : BusinessBaseCollection<MasterTemplateFixedDetail>, IXmlSerializable
    {
        #region Private Variables

        private BindingListView<MasterTemplateFixedDetail> _bndListView;
        #endregion Private Variables
        #region Constructor Region

        public MasterTemplateFixedDetailCollection()
        {
            // The view is built once, over this collection, so every caller of DefaultView gets
            // the same instance.
            _bndListView = new BindingListView<MasterTemplateFixedDetail>(this);
        }

        #endregion Constructor Region
        #region Properties Region
        public BindingListView<MasterTemplateFixedDetail> DefaultView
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

        public void ReadXml(XmlReader reader)
        {
            // Whitespace nodes are skipped by hand because the reader may have IgnoreWhitespace
            // turned off, as in MasterTemplateNonFixed.LoadFromFile2.
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }

            reader.ReadStartElement("MasterTemplateFixedDetailCollection");
            
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }

            // Only the local name is tested, so the first sibling with another name ends the loop.
            // Each detail's ReadXml must move the reader past its own element, or this loop cannot
            // advance.
            while (reader.LocalName == "MasterTemplateFixedDetail")
            {
                MasterTemplateFixedDetail obj = new MasterTemplateFixedDetail();
                obj.ReadXml(reader);
                this.Add(obj);

                while (reader.NodeType == XmlNodeType.Whitespace)
                {
                    reader.Skip();
                }
            }

            // Count also includes items that were in the collection before this call. The closing
            // tag is consumed only when the collection is non-empty afterwards.
            if (this.Count > 0)
                reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("MasterTemplateFixedDetailCollection");

            foreach (MasterTemplateFixedDetail obj in this)
            {
                writer.WriteStartElement("MasterTemplateFixedDetail");
                obj.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
        #endregion
    }
}
