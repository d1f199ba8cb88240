/*
 * Holds SwiftTemplate items, keeps one BindingListView over itself, and reads and writes the whole
 * set as XML. WriteXml emits a SwiftTemplateCollection element and wraps each item in a
 * SwiftTemplate element before the item writes its own content. ReadXml expects that layout and
 * appends one new item for each SwiftTemplate element it meets.
 */
namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    using ZALVALIX.MAGIC.Common;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    public class SwiftTemplateCollection : BusinessBaseCollection<ZALVALIX.MAGIC.CommonTemplate.SwiftTemplate>, IXmlSerializable
    {
        /// <summary>
        /// Built once in the constructor over this collection, so DefaultView returns the same view
        /// instance on every call.
        /// </summary>
        private BindingListView<ZALVALIX.MAGIC.CommonTemplate.SwiftTemplate> _bndListView;

        public SwiftTemplateCollection()
        {
            this._bndListView = new BindingListView<ZALVALIX.MAGIC.CommonTemplate.SwiftTemplate>(this);
        }

        public BindingListView<ZALVALIX.MAGIC.CommonTemplate.SwiftTemplate> DefaultView
        {
            get
            {
                return this._bndListView;
            }
        }

        public XmlSchema GetSchema()
        {
            // No schema is supplied, which IXmlSerializable permits.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }
            reader.ReadStartElement("SwiftTemplateCollection");
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }
            // The item's ReadXml is handed the reader while it sits on the SwiftTemplate tag, so
            // it has to move the reader past that element or this loop sees the same name again.
            while (reader.LocalName == "SwiftTemplate")
            {
                ZALVALIX.MAGIC.CommonTemplate.SwiftTemplate item = new ZALVALIX.MAGIC.CommonTemplate.SwiftTemplate();
                ((IXmlSerializable)item).ReadXml(reader);
                this.Add(item);
                while (reader.NodeType == XmlNodeType.Whitespace)
                {
                    reader.Skip();
                }
            }
            // The end tag is consumed only when Count is above zero after the loop, and Count
            // includes any items already in the collection before this call.
            if (base.Count > 0)
            {
                reader.ReadEndElement();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("SwiftTemplateCollection");
            foreach (ZALVALIX.MAGIC.CommonTemplate.SwiftTemplate item in this)
            {
                // The wrapper element is written here, and the item writes its content inside it.
                writer.WriteStartElement("SwiftTemplate");
                ((IXmlSerializable)item).WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
