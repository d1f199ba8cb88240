/*
 * Keeps a list of mapped source fields that is looked up by SourceFieldName, exposes a binding
 * view over it, and reads and writes itself as XML. Lookup, value update and removal each scan the
 * items in order and act on the first entry whose name matches exactly, case included. WriteXml
 * wraps each item's own output in a MapSourceField element, and ReadXml reads that layout back,
 * leaving each item to consume its own element.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    public class MapSourceFieldCollection : BusinessBaseCollection<MapSourceField>, IXmlSerializable
    {
        /// <summary>
        /// Created once in the constructor over this collection and returned by DefaultView, so
        /// every caller gets the same view object.
        /// </summary>
        private BindingListView<MapSourceField> _bndListView;

        public bool IsFound(MapSourceField objMapSrcFld)
        {
            return (IsFound(objMapSrcFld.SourceFieldName));
        }

        public bool IsFound(string objMapSrcFldName)
        {
            foreach (MapSourceField objData in Items)
            {
                if (objMapSrcFldName == objData.SourceFieldName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies only SourceFieldValue onto the first item with the same name; when no name
        /// matches, nothing changes and nothing is added.
        /// </summary>
        public void UpdateSourceValue(MapSourceField objMapSrcField)
        {
            for (int ctr = 0; ctr < Items.Count; ctr++)
            {
                if (objMapSrcField.SourceFieldName == Items[ctr].SourceFieldName)
                {
                    Items[ctr].SourceFieldValue = objMapSrcField.SourceFieldValue;
                    return;
                }
            }
        }

        /// <summary>
        /// Matches by name, not by reference, so a different object with the same SourceFieldName
        /// removes the stored entry; indx counts the items passed before the match, which makes it
        /// the match's index.
        /// </summary>
        public bool Remove(MapSourceField objMapSrcFld)
        {
            bool HasItem = false;
            int indx = 0;

            foreach (MapSourceField objData in Items)
            {
                if (objMapSrcFld.SourceFieldName == objData.SourceFieldName)
                {
                    HasItem = true;
                    break;
                }
                indx++;
            }
            if (HasItem)
            {
                RemoveAt(indx);
            }
            return HasItem;
        }

        public MapSourceFieldCollection()
        {
            _bndListView = new BindingListView<MapSourceField>(this);
        }

        public BindingListView<MapSourceField> DefaultView { get { return _bndListView; } }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }

            reader.ReadStartElement("MapSourceFieldCollection");

            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }

            // Each item's ReadXml starts on its MapSourceField element and must read past that
            // element's end tag, or this loop keeps finding the same node and never advances.
            while (reader.LocalName == "MapSourceField")
            {
                MapSourceField item = new MapSourceField();
                ((IXmlSerializable)item).ReadXml(reader);
                Add(item);

                while (reader.NodeType == XmlNodeType.Whitespace)
                {
                    reader.Skip();
                }
            }
            if (Count > 0)
            {
                reader.ReadEndElement();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("MapSourceFieldCollection");

            foreach (MapSourceField objMapSrcFld in this)
            {
                writer.WriteStartElement("MapSourceField");
                ((IXmlSerializable)objMapSrcFld).WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
    }
}
