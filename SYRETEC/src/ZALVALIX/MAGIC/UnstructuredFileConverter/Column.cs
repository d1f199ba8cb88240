/*
 * Column holds thirteen string settings for one column and round-trips them through XML, and
 * ColumnCollection does the same for a bindable list of them. On read, the collection consumes its
 * wrapper start tag and then loops while the current element is named Column. Each Column.ReadXml
 * consumes its own start tag, its children and its end tag, which leaves the reader on the next
 * sibling for the loop to test. On write, Column emits only its children and the collection wraps
 * each one in a Column element. Children must be read in exactly the order WriteXml writes them.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter
{
    /// <summary>
    /// Every setting is kept as a string with no parsing or validation, and any of them may be null
    /// after a read.
    /// </summary>
    [Serializable]
    public class Column
    {
        private string _curColName;
        private string _curColNo;
        private string _curColDataType;
        private string _curDataFormat;
        private string _curMultiLineEnd;
        private string _curRepeat;
        private string _curIDNo;
        private string _curColLineNo;
        private string _curStart;
        private string _curColLength;
        private string _curDelimColNo;
        private string _curDelimiter;
        private string _curTextQualifier;

        public string ColName
        {
            get
            {
                return _curColName;
            }
            set
            {
                _curColName = value;
            }
        }

        public string ColNo
        {
            get
            {
                return _curColNo;
            }
            set
            {
                _curColNo = value;
            }
        }

        public string ColDataType
        {
            get
            {
                return _curColDataType;
            }
            set
            {
                _curColDataType = value;
            }
        }

        public string DataFormat
        {
            get
            {
                return _curDataFormat;
            }
            set
            {
                _curDataFormat = value;
            }
        }

        public string MultiLineEnd
        {
            get
            {
                return _curMultiLineEnd;
            }
            set
            {
                _curMultiLineEnd = value;
            }
        }

        public string Repeat
        {
            get
            {
                return _curRepeat;
            }
            set
            {
                _curRepeat = value;
            }
        }

        public string IDNo
        {
            get
            {
                return _curIDNo;
            }
            set
            {
                _curIDNo = value;
            }
        }

        public string ColLineNo
        {
            get
            {
                return _curColLineNo;
            }
            set
            {
                _curColLineNo = value;
            }
        }

        public string Start
        {
            get
            {
                return _curStart;
            }
            set
            {
                _curStart = value;
            }
        }

        public string ColLength
        {
            get
            {
                return _curColLength;
            }
            set
            {
                _curColLength = value;
            }
        }

        public string DelimColNo
        {
            get
            {
                return _curDelimColNo;
            }
            set
            {
                _curDelimColNo = value;
            }
        }

        public string Delimiter
        {
            get
            {
                return _curDelimiter;
            }
            set
            {
                _curDelimiter = value;
            }
        }

        public string TextQualifier
        {
            get
            {
                return _curTextQualifier;
            }
            set
            {
                _curTextQualifier = value;
            }
        }

        /// <summary>
        /// Reads one named child element. A self-closing element gives null; an empty one with its
        /// own end tag gives "", that end tag read. Either way the reader stays past the element.
        /// </summary>
        protected string ReadXMLElement(XmlReader reader, string elementName)
        {
            reader.ReadStartElement(elementName);
            // HasValue is true when text follows the start tag, so <ColNo>3</ColNo> takes this
            // branch and yields "3".
            if (reader.HasValue)
            {
                // ReadContentAsString reads the text up to the end tag, and the next call consumes
                // that end tag.
                string returnStr = reader.ReadContentAsString();
                reader.ReadEndElement();
                return returnStr;
            }
            // A "" value is written as <x></x>: its end tag is read here so the next child follows.
            if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == elementName)
            {
                reader.ReadEndElement();
                return "";
            }
            // On a self-closing element, ReadStartElement has already moved the reader past it, so
            // there is no end tag left to read.
            return null;
        }

        /// <summary>
        /// Each value becomes one element named after its property, and the writer escapes the
        /// text.
        /// </summary>
        protected void WriteXmlElement(XmlWriter writer, string elementName, string value)
        {
            writer.WriteStartElement(elementName);
            writer.WriteString(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// The reader must be on the Column start element. ReadStartElement(name) in ReadXMLElement
        /// throws if a child is missing, misnamed or out of order.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // A read failure is rethrown, so the caller does not go on with a partly read column.
            try
            {
                // Consumes the enclosing start tag without checking its name, so the same code
                // works under any wrapper name.
                reader.ReadStartElement();
                ColName = ReadXMLElement(reader, "ColName");
                ColNo = ReadXMLElement(reader, "ColNo");
                ColDataType = ReadXMLElement(reader, "ColDataType");
                DataFormat = ReadXMLElement(reader, "DataFormat");
                MultiLineEnd = ReadXMLElement(reader, "MultiLineEnd");
                Repeat = ReadXMLElement(reader, "Repeat");
                IDNo = ReadXMLElement(reader, "IDNo");
                ColLineNo = ReadXMLElement(reader, "ColLineNo");
                Start = ReadXMLElement(reader, "Start");
                ColLength = ReadXMLElement(reader, "ColLength");
                DelimColNo = ReadXMLElement(reader, "DelimColNo");
                Delimiter = ReadXMLElement(reader, "Delimiter");
                TextQualifier = ReadXMLElement(reader, "TextQualifier");
                // Consumes the Column end tag so the reader sits on the next sibling, which
                // ColumnCollection.ReadXml tests by name.
                reader.ReadEndElement();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes only the child elements, and the caller supplies the enclosing element. The order
        /// here is the order ReadXml demands.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            WriteXmlElement(writer, "ColName", ColName);
            WriteXmlElement(writer, "ColNo", ColNo);
            WriteXmlElement(writer, "ColDataType", ColDataType);
            WriteXmlElement(writer, "DataFormat", DataFormat);
            WriteXmlElement(writer, "MultiLineEnd", MultiLineEnd);
            WriteXmlElement(writer, "Repeat", Repeat);
            WriteXmlElement(writer, "IDNo", IDNo);
            WriteXmlElement(writer, "ColLineNo", ColLineNo);
            WriteXmlElement(writer, "Start", Start);
            WriteXmlElement(writer, "ColLength", ColLength);
            WriteXmlElement(writer, "DelimColNo", DelimColNo);
            WriteXmlElement(writer, "Delimiter", Delimiter);
            WriteXmlElement(writer, "TextQualifier", TextQualifier);
        }
    }

    /// <summary>
    /// BindingList raises ListChanged as items are added, and IXmlSerializable makes XmlSerializer
    /// call ReadXml and WriteXml here instead of its default member mapping.
    /// </summary>
    public class ColumnCollection : BindingList<Column>, IXmlSerializable
    {
        /// <summary>
        /// XmlSerializer does not use the schema from IXmlSerializable, so null is returned.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return (null);
        }

        /// <summary>
        /// For
        /// &lt;Cols&gt;&lt;Column&gt;…&lt;/Column&gt;&lt;Column&gt;…&lt;/Column&gt;&lt;/Cols&gt;,
        /// the wrapper start tag is consumed, two columns are added, Count is 2, and the wrapper
        /// end tag is read. With a self-closing &lt;Cols/&gt;, ReadStartElement moves past it, no
        /// columns are read, and the Count check skips ReadEndElement because there is no end tag
        /// to consume.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement();
            // Stops at the first element not named Column; a Column that fails to read throws.
            while (reader.LocalName == "Column")
            {
                // A column is added only after it has been fully read, so one that throws is never
                // added. Columns read before it stay in the list.
                Column newCol = new Column();
                newCol.ReadXml(reader);
                this.Add(newCol);
            }
            if (Count > 0)
                reader.ReadEndElement();
        }

        /// <summary>
        /// No wrapper is written here, because the serializer writes the element for the property
        /// that holds the collection. Each item is wrapped in "Column", which is the name ReadXml
        /// loops on.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            foreach (Column aCol in this)
            {
                writer.WriteStartElement("Column");
                aCol.WriteXml(writer);
                writer.WriteEndElement();
            }
        }
    }
}
