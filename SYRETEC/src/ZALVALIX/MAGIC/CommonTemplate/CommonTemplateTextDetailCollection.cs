/*
 * Stores CommonTemplateTextDetail items and moves them to and from XML through IXmlSerializable.
 * The constructor builds one BindingListView from this collection, and DefaultView returns that
 * same instance. ReadXml consumes the wrapper element and hands the reader to each new item's own
 * ReadXml. WriteXml writes the wrapper plus one element per item and leaves the inner content to
 * the item.
 */
using System.Linq;
using System.Xml.Serialization;
using System.Xml;

using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    public class CommonTemplateTextDetailCollection : BusinessBaseCollection<CommonTemplateTextDetail>, IXmlSerializable
    {
        private BindingListView<CommonTemplateTextDetail> _bndListView;

        public CommonTemplateTextDetailCollection()
            : base()
        {
            _bndListView = new BindingListView<CommonTemplateTextDetail>(this);
        }
        public BindingListView<CommonTemplateTextDetail> DefaultView
        {
            get { return _bndListView; }
        }

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            //Set Start of the class
            while (reader.NodeType == System.Xml.XmlNodeType.Whitespace)
                reader.Skip();

            // Throws XmlException unless the current node is a start element with exactly this
            // name, so the whitespace loop above must run first.
            reader.ReadStartElement("CommonTemplateTextDetailCollection");
            while (reader.NodeType == System.Xml.XmlNodeType.Whitespace)
                reader.Skip();

            //Set Child Nodes
            while (reader.LocalName == "CommonTemplateTextDetail")
            {

                //first object starts , possibly.
                CommonTemplateTextDetail aCommonTemplateTextDetail = new CommonTemplateTextDetail();
                // The item's ReadXml is expected to move the reader past its own element. The loop
                // stops once the current local name is anything else, such as the wrapper's
                // closing tag.
                aCommonTemplateTextDetail.ReadXml(reader);
                base.Add(aCommonTemplateTextDetail);

                // After the loop, the closing tag is read only when items exist. An empty
                // collection is written as a self-closing element, which ReadStartElement has
                // already consumed whole.
                while (reader.NodeType == System.Xml.XmlNodeType.Whitespace)
                    reader.Skip();
            }

            //Set End of the class
            if (base.Count > 0)
                reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            //Set FieldCollection Start Node
            writer.WriteStartElement("CommonTemplateTextDetailCollection");

            //Write out each Field object
            foreach (CommonTemplateTextDetail cmn in this)
            {
                //Set CommonTemplateTextDetail Start Node
                writer.WriteStartElement("CommonTemplateTextDetail");

                // The item element's tags are written here, so the item writes only its inner
                // content.
                cmn.WriteXml(writer);

                //Close CommonTemplateTextDetail Node
                writer.WriteEndElement();
            }

            //Close FieldCollection Node
            writer.WriteEndElement();
        }

        #endregion
    }
}
