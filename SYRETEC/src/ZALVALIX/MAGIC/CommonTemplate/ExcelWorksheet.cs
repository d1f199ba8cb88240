/*
 * Holds one worksheet entry of a template as an editable business object with two names: the
 * worksheet name and a readable name. Each name is kept in current, old and original copies; the
 * properties expose only the current one, while ReadXml, WriteXml and Clone carry all six values.
 * SaveToFile and LoadFromFile run an XmlSerializer over the whole object, and loading copies the
 * result into this instance through Clone before validating.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{   
	[Serializable]
	public class ExcelWorksheet : BusinessBase
	{
        #region Members

        private string _curReadableWorksheetName;

        private string _oldReadableWorksheetName;

        private string _oriReadableWorksheetName;
        
        private string _curWorksheetName;

        private string _oldWorksheetName;

        private string _oriWorksheetName;
        
        private string _curCreatedBy;

        private DateTime _curCreatedDate;

        private string _curModifiedBy;

        private DateTime _curModifiedDate;

        private string _oriModifiedBy;

        private DateTime _oriModifiedDate;

        #endregion

        #region Constructor
		
		/// <summary>
		/// Initialize is not overridden in this class, so the base class's version runs.
		/// </summary>
		public ExcelWorksheet()
		{
			Initialize();
		}

		#endregion

		#region Properties
		
		public string ReadableWorksheetName
		{
			get
            { 
				return _curReadableWorksheetName; 
			}

			// Trims non-null input before comparing, so " Sheet1 " against a current "Sheet1"
			// raises no change notification; null is stored untrimmed.
			set
			{
                if (value != null)
                {
                    value = value.Trim();
                }

				if (_curReadableWorksheetName != value)
				{
					_curReadableWorksheetName = value;
					OnPropertyChanged("ReadableWorksheetName");
				}
			}
		}
		
		public string WorksheetName
		{
			get
            { 
				return _curWorksheetName; 
			}

			// Same trim-then-compare rule as ReadableWorksheetName; the event is raised only when
			// the trimmed value differs from the current one.
			set
			{
                if (value != null)
                {
                    value = value.Trim();
                }

				if (_curWorksheetName != value)
				{
					_curWorksheetName = value;
					OnPropertyChanged("WorksheetName");
				}
			}
		}

		public string CreatedBy
		{
			get { return _curCreatedBy; }
		}

		public DateTime CreatedDate
		{
			get { return _curCreatedDate; }
		}

		public string ModifiedBy
		{
			get { return _curModifiedBy; }
		}

		public DateTime ModifiedDate
		{
			get { return _curModifiedDate; }
		}

		public string OriginalModifiedBy
		{
			get { return _oriModifiedBy; }
		}

		public DateTime OriginalModifiedDate
		{
			get { return _oriModifiedDate; }
		}

		#endregion

        #region Method

        /// <summary>
        /// Reads the readable-name copies and then the worksheet-name copies, the exact order
        /// WriteXml writes them; a new field must be added at the same position in both methods.
        /// ReadEndElement consumes this object's closing tag, and any failure is shown in a message
        /// box before being rethrown.
        /// </summary>
        public override void ReadXml(XmlReader reader)
		{
            try
            {
                base.ReadXml(reader);

                _curReadableWorksheetName = ReadXMLElement(reader, "_curReadableWorksheetName");
                _oldReadableWorksheetName = ReadXMLElement(reader, "_oldReadableWorksheetName");
                _oriReadableWorksheetName = ReadXMLElement(reader, "_oriReadableWorksheetName");
                
                _curWorksheetName = ReadXMLElement(reader, "_curWorksheetName");
                _oldWorksheetName = ReadXMLElement(reader, "_oldWorksheetName");
                _oriWorksheetName = ReadXMLElement(reader, "_oriWorksheetName");

                reader.ReadEndElement();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }
        }

		public override void WriteXml(XmlWriter writer)
		{
            base.WriteXml(writer);

            WriteXmlElement(writer, "_curReadableWorksheetName", _curReadableWorksheetName);
            WriteXmlElement(writer, "_oldReadableWorksheetName", _oldReadableWorksheetName);
            WriteXmlElement(writer, "_oriReadableWorksheetName", _oriReadableWorksheetName);
            
            WriteXmlElement(writer, "_curWorksheetName", _curWorksheetName);
            WriteXmlElement(writer, "_oldWorksheetName", _oldWorksheetName);
            WriteXmlElement(writer, "_oriWorksheetName", _oriWorksheetName);
        }

		/// <summary>
		/// Refused for child objects; FileMode.Create replaces any existing file of that name.
		/// </summary>
		public void SaveToFile(string filename)
		{
			if (IsChild)
			{
				throw new System.Exception("Unable to save child object");
			}

			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ExcelWorksheet));
			System.IO.FileStream stream = System.IO.File.Open(filename, System.IO.FileMode.Create);
			serializer.Serialize(stream, this);
			stream.Close();
		}

		/// <summary>
		/// Deserializes a separate instance and copies it into this one via Clone, keeping this
		/// object's identity, then runs Validate on the loaded names; FileMode.Open requires the
		/// file to exist already.
		/// </summary>
		public void LoadFromFile(string filename)
		{
			if (IsChild)
			{
				throw new System.Exception("Unable to load child object");
			}

			ExcelWorksheet obj = null;

			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ExcelWorksheet));

			using (System.IO.FileStream stream = System.IO.File.Open(filename, System.IO.FileMode.Open))
			{
				obj = (ExcelWorksheet)serializer.Deserialize(stream);
			}

			Clone(obj);
			Validate();
        }

        /// <summary>
        /// Throws InvalidCastException unless the source is an ExcelWorksheet; base state is copied
        /// before the six name values.
        /// </summary>
        protected override void Clone(BusinessBase obj)
		{
            base.Clone(obj);

            ExcelWorksheet source = (ExcelWorksheet)obj;

            _curReadableWorksheetName = source._curReadableWorksheetName;
            _oldReadableWorksheetName = source._oldReadableWorksheetName;
            _oriReadableWorksheetName = source._oriReadableWorksheetName;
            
            _curWorksheetName = source._curWorksheetName;
            _oldWorksheetName = source._oldWorksheetName;
            _oriWorksheetName = source._oriWorksheetName;
        }

		#endregion
    }
}
