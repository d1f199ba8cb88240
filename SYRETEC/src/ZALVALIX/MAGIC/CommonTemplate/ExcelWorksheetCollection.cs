/*
 * Keeps ExcelWorksheet entries in a BindingList with a bindable DefaultView and serialises them to
 * XML. ReadXml expects an ExcelWorksheetCollection wrapper containing ExcelWorksheet children, and
 * WriteXml produces that same shape.
 */
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    public class ExcelWorksheetCollection : BindingList<ExcelWorksheet>, IXmlSerializable
    {
        private BindingListView<ExcelWorksheet> _bndListView;

        public ExcelWorksheetCollection()
            : base()
        {
            _bndListView = new BindingListView<ExcelWorksheet>(this);
        }
        public BindingListView<ExcelWorksheet> DefaultView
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

            // Fails with an XmlException if the reader is not on this element once the leading
            // whitespace is skipped.
            reader.ReadStartElement("ExcelWorksheetCollection");
            while (reader.NodeType == System.Xml.XmlNodeType.Whitespace)
                reader.Skip();

            //Set Child Nodes
            while (reader.LocalName == "ExcelWorksheet")
            {

                //first object starts , possibly.
                ExcelWorksheet aExcelWorksheet = new ExcelWorksheet();
                // The worksheet's ReadXml must move the reader off its element. Otherwise the loop
                // would see the same LocalName again.
                aExcelWorksheet.ReadXml(reader);
                // This goes through BindingList.Add, which by default raises ListChanged for each
                // worksheet read.
                this.Add(aExcelWorksheet);
                // The end tag is read after the loop only when items exist. An empty self-closing
                // wrapper was fully consumed by ReadStartElement.
                while (reader.NodeType == System.Xml.XmlNodeType.Whitespace)
                    reader.Skip();
            }

            //Set End of the class
            if (this.Count > 0)
                reader.ReadEndElement();
        }
        public void WriteXml(XmlWriter writer)
        {
            //Set FieldCollection Start Node
            writer.WriteStartElement("ExcelWorksheetCollection");

            //Write out each Field object
            foreach (ExcelWorksheet cmn in this)
            {
                //Set ExcelWorksheet Start Node
                writer.WriteStartElement("ExcelWorksheet");

                // Each worksheet writes only its content inside the element opened just above.
                cmn.WriteXml(writer);

                //Close ExcelWorksheet Node
                writer.WriteEndElement();
            }

            //Close FieldCollection Node
            writer.WriteEndElement();
        }

        #endregion
    }
}
