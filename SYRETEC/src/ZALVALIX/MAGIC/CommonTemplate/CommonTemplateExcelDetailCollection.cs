/*
 * Holds CommonTemplateExcelDetail items and converts the whole set to and from XML by hand.
 * WriteXml wraps each item in its own element and lets the item write its content. ReadXml walks
 * the same layout, creating and filling one item per element and appending it. A view over the
 * list is built once at construction for binding.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{    
    [Serializable]
    public class CommonTemplateExcelDetailCollection : BusinessBaseCollection<CommonTemplateExcelDetail>, IXmlSerializable
    {
        private BindingListView<CommonTemplateExcelDetail> _bndListView;

        public CommonTemplateExcelDetailCollection() : base()
        {
            // The view is built once over this same instance, and DefaultView returns that one
            // object every time.
            _bndListView = new BindingListView<CommonTemplateExcelDetail>(this);
        }

        public BindingListView<CommonTemplateExcelDetail> DefaultView
        {
            get { return _bndListView; }
        }

        public XmlSchema GetSchema() 
        {
            // No schema is supplied, so null is returned.
            return null;
        }

        public void ReadXml(XmlReader reader) 
        {
            while (reader.NodeType == XmlNodeType.Whitespace) 
            {
                reader.Skip();
            }

            reader.ReadStartElement("CommonTemplateExcelDetailCollection");

            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }

            // Items are read while the reader sits on a CommonTemplateExcelDetail element, so each
            // item's ReadXml must move the reader past its own element or this loop cannot
            // advance.
            while (reader.LocalName == "CommonTemplateExcelDetail") 
            {
                CommonTemplateExcelDetail item = new CommonTemplateExcelDetail();

                ((IXmlSerializable)item).ReadXml(reader);

                this.Add(item);

                while (reader.NodeType == XmlNodeType.Whitespace)
                {
                    reader.Skip();
                }
            }

            // The end tag is read only when the collection holds items. An empty set is written as
            // a self-closing element, which ReadStartElement has already consumed.
            if(this.Count > 0)
                reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("CommonTemplateExcelDetailCollection");

            foreach (var item in this)
            {
                writer.WriteStartElement("CommonTemplateExcelDetail");
                ((IXmlSerializable)item).WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement(); //CommonTemplateExcelDetailCollection
        }
    }
}
