/*
 * Keeps the bank fields of a template in order, offers a case-insensitive lookup by bank field
 * name and a BindingListView over the same items, and reads and writes them as a
 * MapBankFieldCollection element holding one MapBankField element per entry.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    public class MapBankFieldCollection : BusinessBaseCollection<MapBankField>, IXmlSerializable
    {
        private BindingListView<MapBankField> _bndListView;

        public MapBankFieldCollection()
        {
            _bndListView = new BindingListView<MapBankField>(this);
        }

        /// <summary>
        /// Returns the position of the first entry whose BankField matches ignoring case, or -1
        /// when none does.
        /// </summary>
        public int IndexOf(string bankfieldname)
        {
            int index = 0;
            foreach(MapBankField mapBankField in this.Items)
            {
                if (mapBankField.BankField.Equals(bankfieldname, StringComparison.InvariantCultureIgnoreCase))
                    return index;
                index++;
            }
            return -1;
        }

		public BindingListView<MapBankField> DefaultView
        {
            get { return _bndListView; }
        }

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Skips whitespace nodes, then reads MapBankField elements one after another until the
        /// next node has another name.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            //Read root element
            while (reader.NodeType == XmlNodeType.Whitespace)
                reader.Skip();
            reader.ReadStartElement("MapBankFieldCollection");
            while (reader.NodeType == XmlNodeType.Whitespace)
                reader.Skip();

            while (reader.LocalName == "MapBankField")
            {
                MapBankField _mapBankField = new MapBankField();
                _mapBankField.ReadXml(reader);
                this.Add(_mapBankField);
                //Read whitespace
                while (reader.NodeType == XmlNodeType.Whitespace)
                    reader.Skip();
            }
            // With no entries the writer closes the element in short form, which has no separate
            // end tag to consume.
            if (this.Count > 0)
				reader.ReadEndElement(); // </MapBankFieldCollection>
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("MapBankFieldCollection");
            foreach (MapBankField mapBankField in this)
            {
                writer.WriteStartElement("MapBankField");
                mapBankField.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        #endregion
    }
}
