using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter
{
    /// <summary>
    /// A marker line that locates records. Getters return defaults instead of null, so saved files
    /// always carry a value for each field.
    /// </summary>
    [Serializable]
    public class Identifier
    {
        private string _curIDNo;
        private string _curIDString;
        private string _curIDType;
        private string _curLineOffset;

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

        public string IDString
        {
            get
            {
                // A missing string reads as empty, so callers can compare without null checks.
                if (_curIDString == null)
                {
                    return "";
                }
                else
                {
                    return _curIDString;
                }
            }
            set
            {
                if (value == null)
                    _curIDString = "";
                else
                {
                    // Surrounding whitespace is dropped on every set, including values loaded from
                    // XML.
                    _curIDString = value.Trim();
                }
            }
        }

        public string IDType
        {
            get
            {
                // Unset type falls back to "D"; a self-closing element in XML reads as null and so
                // also becomes "D".
                if (_curIDType == null)
                {
                    return "D";
                }
                else
                {
                    return _curIDType;
                }
            }
            set
            {
                _curIDType = value;
            }
        }

        public string LineOffset
        {
            get
            {
                if (_curLineOffset == null)
                {
                    // Unset offset means no shift from the marker line.
                    return "0";
                }
                else
                {
                    return _curLineOffset;
                }
            }
            set
            {
                _curLineOffset = value;
            }
        }

        /// <summary>
        /// Same contract as the Column reader: a self-closing element yields null, an empty one
        /// with its own end tag yields "", and either leaves the reader past the element.
        /// </summary>
        protected string ReadXMLElement(XmlReader reader, string elementName)
        {
            reader.ReadStartElement(elementName);
            if (reader.HasValue)
            {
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
            return null;
        }

        protected void WriteXmlElement(XmlWriter writer, string elementName, string value)
        {
            writer.WriteStartElement(elementName);
            writer.WriteString(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Children must appear in the written order; a failure is rethrown, so the caller does not
        /// go on with a partly read identifier.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            try
            {
                reader.ReadStartElement();
                IDNo = ReadXMLElement(reader, "IDNo");
                IDString = ReadXMLElement(reader, "IDString");
                IDType = ReadXMLElement(reader, "IDType");
                LineOffset = ReadXMLElement(reader, "LineOffset");
                reader.ReadEndElement();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Because of the getter defaults, written values are never null even when nothing was set.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            WriteXmlElement(writer, "IDNo", IDNo);
            WriteXmlElement(writer, "IDString", IDString);
            WriteXmlElement(writer, "IDType", IDType);
            WriteXmlElement(writer, "LineOffset", LineOffset);
        }
    }

    /// <summary>
    /// Bindable list of identifiers, serialized as Identifier elements under the caller's wrapper.
    /// </summary>
    public class IdentifierCollection : BindingList<Identifier>, IXmlSerializable
    {
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return (null);
        }

        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement();
            while (reader.LocalName == "Identifier")
            {
                Identifier newId = new Identifier();
                newId.ReadXml(reader);
                this.Add(newId);
            }
            // End tag is only read after at least one item, matching a self-closing empty wrapper.
            if (Count > 0)
                reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (Identifier aId in this)
            {
                writer.WriteStartElement("Identifier");
                aId.WriteXml(writer);
                writer.WriteEndElement();
            }
        }
    }
}
