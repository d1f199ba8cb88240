/*
 * Holds the editable settings of one fixed master template, with its detail collection, and
 * persists it as XML. Each setting is kept three times: a live copy that the properties use, a
 * snapshot taken by BeginEdit and restored by CancelEdit, and a committed copy set by ApplyEdit.
 * ReadXml and WriteXml walk the same fields in the same order, with the detail collection between
 * the Delimiter group and the OutputFormat group. SaveToFile2 wraps that XML and a short summary
 * record in an outer file, passing each through HelperModule.AESEncrypt, and LoadFromFile2
 * reverses the detail half. Validation rules are registered once in Initialize, and the checks
 * cover the template and every detail item.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Data;
using SYRETEC.ZALVALIX.MAGIC.Common;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using System.Reflection;
using System.Xml.XPath;


namespace SYRETEC.ZALVALIX.MAGIC.MasterTemplate
{
    public class MasterTemplateFixed : BusinessBase
    {
        /// <summary>
        /// Shared by all instances; it reads the "SYRETEC.Properties.Resources" resources from the
        /// assembly that holds ZALVALIXExceptionManager, and the rule methods below get their
        /// message formats from it.
        /// </summary>
        private static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager).Assembly);

        #region " Backup fields "
        /// <summary>
        /// Each setting has a triple: _cur is what the property reads and writes, _old is filled by
        /// BeginEdit and copied back by CancelEdit, and _ori is filled by ApplyEdit. All three are
        /// written to and read from XML and copied by Clone.
        /// </summary>
        private string _curTemplateName;
        private string _oldTemplateName;
        private string _oriTemplateName;

        private string _curDescription;
        private string _oldDescription;
        private string _oriDescription;

        private bool _curTemplateStatus;
        private bool _oldTemplateStatus;
        private bool _oriTemplateStatus;

        private string _curCustomerOutputExtension;
        private string _oldCustomerOutputExtension;
        private string _oriCustomerOutputExtension;

        private bool _curEncryptCustomerOutputFile;
        private bool _oldEncryptCustomerOutputFile;
        private bool _oriEncryptCustomerOutputFile;

        private string _curDelimiterCharacter;
        private string _oldDelimiterCharacter;
        private string _oriDelimiterCharacter;

        private bool _curNewLine;
        private bool _oldNewLine;
        private bool _oriNewLine;

        private bool _curDelimiter;
        private bool _oldDelimiter;
        private bool _oriDelimiter;

        private string _curOutputFormat;
        private string _oldOutputFormat;
        private string _oriOutputFormat;
        #endregion



        #region " Hidden fields "
        /// <summary>
        /// Only getters read these in this class, and they do not take part in BeginEdit,
        /// CancelEdit, ApplyEdit, XML or Clone.
        /// </summary>
        private string _curCreatedBy;
        private DateTime _curCreatedDate;
        private string _curModifiedBy;
        private DateTime _curModifiedDate;

        private string _oriModifiedBy;
        private DateTime _oriModifiedDate;
        #endregion

        #region " Public fields "
        /// <summary>
        /// Plain flag with no change notification and no edit backup; SaveToFile2 copies it into
        /// the summary record.
        /// </summary>
        private bool _isDraft;
        #endregion

        /// <summary>
        /// Created empty with the object. Validate, IsValid and IsDirty all walk it, and it is
        /// written inside the template's XML.
        /// </summary>
        private MasterTemplateFixedDetailCollection _curMasterTemplateFixedDetailCollection = new MasterTemplateFixedDetailCollection();

        /// <summary>
        /// Default constructor
        /// </summary>
        public MasterTemplateFixed()
        {
            // Registers the validation rules and runs a first validation, so a new empty template
            // already has its rule results computed.
            Initialize();
        }

        /// <summary>
        /// Template name
        /// </summary>
        /// <value>Property value is a System.String data type.</value>
        /// <returns>A System.String</returns>
        public string TemplateName
        {
            get { return this._curTemplateName; }
            set
            {
                // A null assignment is ignored and leaves the old name in place. Otherwise the
                // value is trimmed before comparing, so setting "  Sales " when the name is
                // "Sales" raises no change event.
                if (value != null)
                {
                    value = value.Trim();
                    if (_curTemplateName != value)
                    {
                        _curTemplateName = value;
                        OnPropertyChanged("TemplateName");
                    }
                }
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        /// <value>Property value is a System.String data type.</value>
        /// <returns>A System.String</returns>
        public string Description
        {
            get { return this._curDescription; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                    if (_curDescription != value)
                    {
                        _curDescription = value;
                        OnPropertyChanged("Description");
                    }
                }
            }
        }

        /// <summary>
        /// Template status
        /// </summary>
        /// <value>Property value is a System.Boolean data type.</value>
        /// <returns>A System.Boolean</returns>
        public bool TemplateStatus
        {
            get { return this._curTemplateStatus; }
            set
            {
                // Change notification fires only on a real change, so setting the same value twice
                // raises one event.
                if (_curTemplateStatus != value)
                {
                    _curTemplateStatus = value;
                    OnPropertyChanged("TemplateStatus");
                }
            }
        }

        /// <summary>
        /// Customer output extension
        /// </summary>
        /// <value>Property value is a System.String data type.</value>
        /// <returns>A System.String</returns>
        public string CustomerOutputExtension
        {
            get { return this._curCustomerOutputExtension; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                    if (_curCustomerOutputExtension != value)
                    {
                        _curCustomerOutputExtension = value;
                        OnPropertyChanged("CustomerOutputExtension");
                    }
                }
            }
        }

        /// <summary>
        /// Encrypt customer output file
        /// </summary>
        /// <value>Property value is a System.Boolean data type.</value>
        /// <returns>A System.Boolean</returns>
        public bool EncryptCustomerOutputFile
        {
            get { return this._curEncryptCustomerOutputFile; }
            set
            {
                if (_curEncryptCustomerOutputFile != value)
                {
                    _curEncryptCustomerOutputFile = value;
                    OnPropertyChanged("EncryptCustomerOutputFile");
                }
            }
        }

        /// <summary>
        /// Delimiter character
        /// </summary>
        /// <value>Property value is a System.String data type.</value>
        /// <returns>A System.String</returns>
        public string DelimiterCharacter
        {
            get { return this._curDelimiterCharacter; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                    if (_curDelimiterCharacter != value)
                    {
                        _curDelimiterCharacter = value;
                        // A new delimiter character also switches the mode to delimited (Delimiter
                        // true, NewLine false), but only the DelimiterCharacter change event is
                        // raised. If the trimmed value equals the current one, the mode flags are
                        // left as they are.
                        _curNewLine = false;
                        _curDelimiter = true;
                        OnPropertyChanged("DelimiterCharacter");
                    }
                }
            }
        }

        /// <summary>
        /// New line
        /// </summary>
        /// <value>Property value is a System.Boolean data type.</value>
        /// <returns>A System.Boolean</returns>
        public bool NewLine
        {
            get { return this._curNewLine; }
            set
            {
                if (_curNewLine != value)
                {
                    _curNewLine = value;
                    // NewLine and Delimiter are kept opposite: setting NewLine to true sets
                    // Delimiter to false. When Delimiter is false, rule E01010040 accepts an empty
                    // delimiter character.
                    _curDelimiter = !_curNewLine;
                    OnPropertyChanged("NewLine");
                }
            }
        }

        /// <summary>
        /// Delimiter
        /// </summary>
        /// <value>Property value is a System.Boolean data type.</value>
        /// <returns>A System.Boolean</returns>
        public bool Delimiter
        {
            get { return this._curDelimiter; }
            set
            {
                if (_curDelimiter != value)
                {
                    _curDelimiter = value;
                    // Mirror of NewLine: setting Delimiter to false turns NewLine on. Only the
                    // Delimiter change event is raised.
                    _curNewLine = !_curDelimiter;
                    OnPropertyChanged("Delimiter");
                }
            }
        }

        /// <summary>
        /// Read-only reference to the detail items. Callers add or change items in place, and Clone
        /// is the only code that replaces the reference.
        /// </summary>
        public MasterTemplateFixedDetailCollection MasterTemplateFixedDetailCollection
        {
            get
            {
                return _curMasterTemplateFixedDetailCollection;
            }
        }

        /// <summary>
        /// Output Format
        /// </summary>
        /// <value>Property value is a System.String data type.</value>
        /// <returns>A System.String</returns>
        public string OutputFormat
        {
            get { return this._curOutputFormat; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                    if (_curOutputFormat != value)
                    {
                        _curOutputFormat = value;
                        OnPropertyChanged("OutputFormat");
                    }
                }
            }
        }

        /// <summary>
        /// Created by
        /// </summary>
        /// <value>Property value is a System.String data type.</value>
        /// <returns>A System.String</returns>
        public string CreatedBy
        {
            get { return this._curCreatedBy; }
        }

        /// <summary>
        /// Created date
        /// </summary>
        /// <value>Property value is a System.DateTime data type.</value>
        /// <returns>A System.DateTime</returns>
        public DateTime CreatedDate
        {
            get { return this._curCreatedDate; }
        }

        /// <summary>
        /// Modified by
        /// </summary>
        /// <value>Property value is a System.String data type.</value>
        /// <returns>A System.String</returns>
        public string ModifiedBy
        {
            get { return this._curModifiedBy; }
        }

        /// <summary>
        /// Modified date
        /// </summary>
        /// <value>Property value is a System.DateTime data type.</value>
        /// <returns>A System.DateTime</returns>
        public DateTime ModifiedDate
        {
            get { return this._curModifiedDate; }
        }

        /// <summary>
        /// Original modified by
        /// </summary>
        /// <value>Property value is a System.String data type.</value>
        /// <returns>A System.String</returns>
        public string OriginalModifiedBy
        {
            get { return this._oriModifiedBy; }
        }

        /// <summary>
        /// Original modified date
        /// </summary>
        /// <value>Property value is a System.DateTime data type.</value>
        /// <returns>A System.DateTime</returns>
        public DateTime OriModifiedDate
        {
            get { return this._oriModifiedDate; }
        }

        /// <summary>
        /// Commits the nine live settings into the _ori copies. The detail collection and the
        /// created and modified fields are not touched.
        /// </summary>
        public override void ApplyEdit()
        {
            this._oriTemplateName = this._curTemplateName;
            this._oriDescription = this._curDescription;
            this._oriTemplateStatus = this._curTemplateStatus;
            this._oriCustomerOutputExtension = this._curCustomerOutputExtension;
            this._oriEncryptCustomerOutputFile = this._curEncryptCustomerOutputFile;
            this._oriDelimiterCharacter = this._curDelimiterCharacter;
            this._oriNewLine = this._curNewLine;
            this._oriDelimiter = this._curDelimiter;
            this._oriOutputFormat = this._curOutputFormat;
        }

        /// <summary>
        /// Snapshots the nine live settings into _old so a later CancelEdit can restore them. A
        /// second BeginEdit overwrites the earlier snapshot.
        /// </summary>
        public override void BeginEdit()
        {
            this._oldTemplateName = this._curTemplateName;
            this._oldDescription = this._curDescription;
            this._oldTemplateStatus = this._curTemplateStatus;
            this._oldCustomerOutputExtension = this._curCustomerOutputExtension;
            this._oldEncryptCustomerOutputFile = this._curEncryptCustomerOutputFile;
            this._oldDelimiterCharacter = this._curDelimiterCharacter;
            this._oldNewLine = this._curNewLine;
            this._oldDelimiter = this._curDelimiter;
            this._oldOutputFormat = this._curOutputFormat;
        }

        /// <summary>
        /// Restores the nine settings from the BeginEdit snapshot by writing the fields directly,
        /// so no change events are raised and the NewLine and Delimiter pairing is restored as it
        /// was saved. Calling it without a BeginEdit writes the default _old values, which are null
        /// or false.
        /// </summary>
        public override void CancelEdit()
        {
            this._curTemplateName = this._oldTemplateName;
            this._curDescription = this._oldDescription;
            this._curTemplateStatus = this._oldTemplateStatus;
            this._curCustomerOutputExtension = this._oldCustomerOutputExtension;
            this._curEncryptCustomerOutputFile = this._oldEncryptCustomerOutputFile;
            this._curDelimiterCharacter = this._oldDelimiterCharacter;
            this._curNewLine = this._oldNewLine;
            this._curDelimiter = this._oldDelimiter;
            this._curOutputFormat = this._oldOutputFormat;
        }

        public override void ReadXml(XmlReader reader)
        {
            try
            {
                // The base class reads its own part of the stream first. The element reads below
                // must follow exactly the order that WriteXml uses, or the names will not match.
                base.ReadXml(reader);

                _curTemplateName = base.ReadXMLElement(reader, "_curTemplateName");
                _oldTemplateName = base.ReadXMLElement(reader, "_oldTemplateName");
                _oriTemplateName = base.ReadXMLElement(reader, "_oriTemplateName");

                _curDescription = base.ReadXMLElement(reader, "_curDescription");
                _oldDescription = base.ReadXMLElement(reader, "_oldDescription");
                _oriDescription = base.ReadXMLElement(reader, "_oriDescription");

                // bool.Parse accepts only "True" or "False", ignoring case, and throws on anything
                // else, including a missing value.
                _curTemplateStatus = bool.Parse(base.ReadXMLElement(reader, "_curTemplateStatus"));
                _oldTemplateStatus = bool.Parse(base.ReadXMLElement(reader, "_oldTemplateStatus"));
                _oriTemplateStatus = bool.Parse(base.ReadXMLElement(reader, "_oriTemplateStatus"));

                _curCustomerOutputExtension = base.ReadXMLElement(reader, "_curCustomerOutputExtension");
                _oldCustomerOutputExtension = base.ReadXMLElement(reader, "_oldCustomerOutputExtension");
                _oriCustomerOutputExtension = base.ReadXMLElement(reader, "_oriCustomerOutputExtension");

                _curEncryptCustomerOutputFile = bool.Parse(base.ReadXMLElement(reader, "_curEncryptCustomerOutputFile"));
                _oldEncryptCustomerOutputFile = bool.Parse(base.ReadXMLElement(reader, "_oldEncryptCustomerOutputFile"));
                _oriEncryptCustomerOutputFile = bool.Parse(base.ReadXMLElement(reader, "_oriEncryptCustomerOutputFile"));

                _curDelimiterCharacter = base.ReadXMLElement(reader, "_curDelimiterCharacter");
                _oldDelimiterCharacter = base.ReadXMLElement(reader, "_oldDelimiterCharacter");
                _oriDelimiterCharacter = base.ReadXMLElement(reader, "_oriDelimiterCharacter");

                _curNewLine = bool.Parse(base.ReadXMLElement(reader, "_curNewLine"));
                _oldNewLine = bool.Parse(base.ReadXMLElement(reader, "_oldNewLine"));
                _oriNewLine = bool.Parse(base.ReadXMLElement(reader, "_oriNewLine"));

                _curDelimiter = bool.Parse(base.ReadXMLElement(reader, "_curDelimiter"));
                _oldDelimiter = bool.Parse(base.ReadXMLElement(reader, "_oldDelimiter"));
                _oriDelimiter = bool.Parse(base.ReadXMLElement(reader, "_oriDelimiter"));

                // The detail collection is stored between the Delimiter group and the OutputFormat
                // group, so it is read here to stay aligned with WriteXml.
                this._curMasterTemplateFixedDetailCollection.ReadXml(reader);

                _curOutputFormat = base.ReadXMLElement(reader, "_curOutputFormat");
                _oldOutputFormat = base.ReadXMLElement(reader, "_oldOutputFormat");
                _oriOutputFormat = base.ReadXMLElement(reader, "_oriOutputFormat");

                // Consumes the closing tag of this template's element, leaving the reader after it
                // for the next sibling.
                reader.ReadEndElement();
            }
            catch (Exception ex)
            {
                // The error is shown to the user and then rethrown unchanged, so the caller still
                // receives the exception.
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes the base part first and then every triple in the same order that ReadXml reads
        /// them. Any field added here must be added at the same position in ReadXml.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            base.WriteXmlElement(writer, "_curTemplateName", _curTemplateName);
            base.WriteXmlElement(writer, "_oldTemplateName", _oldTemplateName);
            base.WriteXmlElement(writer, "_oriTemplateName", _oriTemplateName);

            base.WriteXmlElement(writer, "_curDescription", _curDescription);
            base.WriteXmlElement(writer, "_oldDescription", _oldDescription);
            base.WriteXmlElement(writer, "_oriDescription", _oriDescription);

            base.WriteXmlElement(writer, "_curTemplateStatus", _curTemplateStatus);
            base.WriteXmlElement(writer, "_oldTemplateStatus", _oldTemplateStatus);
            base.WriteXmlElement(writer, "_oriTemplateStatus", _oriTemplateStatus);

            base.WriteXmlElement(writer, "_curCustomerOutputExtension", _curCustomerOutputExtension);
            base.WriteXmlElement(writer, "_oldCustomerOutputExtension", _oldCustomerOutputExtension);
            base.WriteXmlElement(writer, "_oriCustomerOutputExtension", _oriCustomerOutputExtension);

            base.WriteXmlElement(writer, "_curEncryptCustomerOutputFile", _curEncryptCustomerOutputFile);
            base.WriteXmlElement(writer, "_oldEncryptCustomerOutputFile", _oldEncryptCustomerOutputFile);
            base.WriteXmlElement(writer, "_oriEncryptCustomerOutputFile", _oriEncryptCustomerOutputFile);

            base.WriteXmlElement(writer, "_curDelimiterCharacter", _curDelimiterCharacter);
            base.WriteXmlElement(writer, "_oldDelimiterCharacter", _oldDelimiterCharacter);
            base.WriteXmlElement(writer, "_oriDelimiterCharacter", _oriDelimiterCharacter);

            base.WriteXmlElement(writer, "_curNewLine", _curNewLine);
            base.WriteXmlElement(writer, "_oldNewLine", _oldNewLine);
            base.WriteXmlElement(writer, "_oriNewLine", _oriNewLine);

            base.WriteXmlElement(writer, "_curDelimiter", _curDelimiter);
            base.WriteXmlElement(writer, "_oldDelimiter", _oldDelimiter);
            base.WriteXmlElement(writer, "_oriDelimiter", _oriDelimiter);

            // The detail collection writes its own XML between the Delimiter and OutputFormat
            // groups.
            this._curMasterTemplateFixedDetailCollection.WriteXml(writer);

            base.WriteXmlElement(writer, "_curOutputFormat", _curOutputFormat);
            base.WriteXmlElement(writer, "_oldOutputFormat", _oldOutputFormat);
            base.WriteXmlElement(writer, "_oriOutputFormat", _oriOutputFormat);
        }

        /// <summary>
        /// Not part of the triple scheme, so CancelEdit does not restore it.
        /// </summary>
        public bool IsDraft
        {
            get { return _isDraft; }
            set { _isDraft = value; }
        }

        #region " Serialization "

        /// <summary>
        /// Child objects are refused. The whole template is written with XmlSerializer, and
        /// FileMode.Create replaces any existing file.
        /// </summary>
        public void SaveToFile(string filename)
        {
            if (this.IsChild)
                throw new Exception("Unable to save child object");

            XmlSerializer serializer = new XmlSerializer(typeof(MasterTemplateFixed));
            FileStream fileStream = System.IO.File.Open(filename, System.IO.FileMode.Create);

            serializer.Serialize(fileStream, this);

            fileStream.Close();
        }

        /// <summary>
        /// Writes the wrapped file format that LoadFromFile2 reads. fileToBeDeleted must not be
        /// null because it is trimmed. If it is blank, nothing is deleted.
        /// </summary>
        public void SaveToFile2(string filename, string fileToBeDeleted)
        {
            if (this.IsChild)
                throw new Exception("Unable to save child object");

            MasterTemplateList mt = new MasterTemplateList();
            MagicFileTemplate mft = new MagicFileTemplate();
            XmlSerializer serializer = new XmlSerializer(typeof(MasterTemplateFixed));
            XmlSerializer serializerList = new XmlSerializer(typeof(MasterTemplateList));
            XmlSerializer serializerFinal = new XmlSerializer(typeof(MagicFileTemplate));
            MemoryStream memoryStream = new MemoryStream();
            // The delete runs before the new file is opened, so passing the same path for both
            // removes the old file and then creates it again.
            if (fileToBeDeleted.Trim().Length > 0)
                System.IO.File.Delete(fileToBeDeleted);
            FileStream fileStream = System.IO.File.Open(filename, System.IO.FileMode.Create);

            // The summary record holds only a few list fields. IsFixed is set to true so it can be
            // told apart from non-fixed templates.
            mt.TemplateName = TemplateName;
            mt.Description = Description;
            mt.OutputFormat = OutputFormat;
            mt.EncryptCustomerOutputFile = EncryptCustomerOutputFile;
            mt.TemplateStatus = TemplateStatus;
            mt.IsDraft = IsDraft;
            mt.IsFixed = true;

            // The full template XML is built in memory, turned into a UTF-8 string and passed
            // through HelperModule.AESEncrypt to become DetailValue.
            serializer.Serialize(memoryStream, this);
            mft.DetailValue = HelperModule.AESEncrypt(Encoding.UTF8.GetString(memoryStream.ToArray()));
            memoryStream.Close();

            memoryStream = new MemoryStream();
            // A second memory stream holds the summary XML, which becomes ListValue in the same
            // way.
            serializerList.Serialize(memoryStream, mt);
            mft.ListValue = HelperModule.AESEncrypt(Encoding.UTF8.GetString(memoryStream.ToArray()));
            memoryStream.Close();

            // Only the outer MagicFileTemplate, holding the two processed strings, reaches the
            // file on disk.
            serializerFinal.Serialize(fileStream, mft);

            fileStream.Close();
        }

        /// <summary>
        /// Reads a plain file as written by SaveToFile, not the wrapped format of SaveToFile2.
        /// Child objects are refused.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            if (this.IsChild)
                throw new System.Exception("Unable to load child object");

            MasterTemplateFixed loadedObject;
            XmlSerializer serializer = new XmlSerializer(typeof(MasterTemplateFixed));
            FileStream fileStream = System.IO.File.Open(filename, System.IO.FileMode.Open);

            // The XML is deserialized into a separate instance first, so this object changes only
            // if reading succeeds.
            loadedObject = ((MasterTemplateFixed)(serializer.Deserialize(fileStream)));
            fileStream.Close();

            // Copies every field of the loaded instance into this one, including the detail
            // collection.
            this.Clone(loadedObject);
            // Runs all rules at once so the loaded data has fresh rule results.
            this.Validate();
        }

        /// <summary>
        /// Reads the wrapped format from SaveToFile2 and returns a new instance; this object is
        /// left unchanged. Only DetailValue is used; ListValue is not read.
        /// </summary>
        public MasterTemplateFixed LoadFromFile2(string filename)
        {
            MasterTemplateNonFixedCollection mt = new MasterTemplateNonFixedCollection();
            XmlSerializer serializer = new XmlSerializer(typeof(MasterTemplateFixed));
            string val = string.Empty;

            XPathDocument xNav = new XPathDocument(filename);
            XPathNavigator nav = xNav.CreateNavigator();
            XPathNodeIterator nodeIt;
            MasterTemplateFixed mtn = new MasterTemplateFixed();

            // Takes the first DetailValue node under the MagicFileTemplate root that SaveToFile2
            // writes.
            nodeIt = nav.Select("/MagicFileTemplate/DetailValue");
            nodeIt.MoveNext();
            val = nodeIt.Current.Value;
            // The stored text goes through HelperModule.AESDecrypt and back into UTF-8 bytes, the
            // reverse of the steps in SaveToFile2.
            MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(HelperModule.AESDecrypt(val)));
            memoryStream.Position = 0;
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.IgnoreWhitespace = false;
            XmlReader reader = XmlReader.Create(memoryStream, readerSettings);
            // XmlSerializer rebuilds the template from the recovered XML.
            mtn = ((MasterTemplateFixed)(serializer.Deserialize(reader)));
            memoryStream.Close();
            reader.Close();
            return mtn;
        }

        #endregion

        #region " CopyFrom "

        /// <summary>
        /// Copies base state and then every triple field from obj, which must be a
        /// MasterTemplateFixed or the cast throws. The detail collection field is assigned from
        /// obj, not rebuilt item by item.
        /// </summary>
        protected override void Clone(BusinessBase obj)
        {
            base.Clone(obj);
            MasterTemplateFixed objNew = (MasterTemplateFixed)obj;

            this._curTemplateName = objNew._curTemplateName;
            this._oldTemplateName = objNew._oldTemplateName;
            this._oriTemplateName = objNew._oriTemplateName;

            this._curDescription = objNew._curDescription;
            this._oldDescription = objNew._oldDescription;
            this._oriDescription = objNew._oriDescription;

            this._curTemplateStatus = objNew._curTemplateStatus;
            this._oldTemplateStatus = objNew._oldTemplateStatus;
            this._oriTemplateStatus = objNew._oriTemplateStatus;

            this._curCustomerOutputExtension = objNew._curCustomerOutputExtension;
            this._oldCustomerOutputExtension = objNew._oldCustomerOutputExtension;
            this._oriCustomerOutputExtension = objNew._oriCustomerOutputExtension;

            this._curEncryptCustomerOutputFile = objNew._curEncryptCustomerOutputFile;
            this._oldEncryptCustomerOutputFile = objNew._oldEncryptCustomerOutputFile;
            this._oriEncryptCustomerOutputFile = objNew._oriEncryptCustomerOutputFile;

            this._curDelimiterCharacter = objNew._curDelimiterCharacter;
            this._oldDelimiterCharacter = objNew._oldDelimiterCharacter;
            this._oriDelimiterCharacter = objNew._oriDelimiterCharacter;

            this._curNewLine = objNew._curNewLine;
            this._oldNewLine = objNew._oldNewLine;
            this._oriNewLine = objNew._oriNewLine;

            this._curDelimiter = objNew._curDelimiter;
            this._oldDelimiter = objNew._oldDelimiter;
            this._oriDelimiter = objNew._oriDelimiter;

            this._curMasterTemplateFixedDetailCollection = objNew._curMasterTemplateFixedDetailCollection;

            this._curOutputFormat = objNew._curOutputFormat;
            this._oldOutputFormat = objNew._oldOutputFormat;
            this._oriOutputFormat = objNew._oriOutputFormat;
        }
        #endregion

        #region " Validation "

        /// <summary>
        /// Runs the template's own rules and then asks each detail item to validate itself.
        /// </summary>
        public override void Validate()
        {
            ValidationEngine.Validate();

            foreach (MasterTemplateFixedDetail item in this._curMasterTemplateFixedDetailCollection)
                item.Validate();
        }

        /// <summary>
        /// Reads stored results and stops at the first failure: the template's rules first, then
        /// each detail in order.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (!ValidationEngine.IsValid())
                    return false;

                foreach (MasterTemplateFixedDetail item in this._curMasterTemplateFixedDetailCollection)
                {
                    if (!item.IsValid)
                        return false;
                }

                return true;
            }
        }
        #endregion

        /// <summary>
        /// Any dirty detail item makes the template dirty. When no item is dirty, the base class
        /// decides.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                foreach (MasterTemplateFixedDetail item in this.MasterTemplateFixedDetailCollection)
                {
                    if (item.IsDirty)
                        return item.IsDirty;
                }
                return base.IsDirty;
            }
        }

        #region " PrivateMethods "
        /// <summary>
        /// Name and description are required. Name and output extension are also checked for
        /// forbidden characters, and the delimiter character is required only in delimited mode.
        /// </summary>
        protected override void Initialize()
        {
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("TemplateName", "Template Name"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("Description", "Description"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("CustomerOutputExtension", "Output Extension"));
            ValidationEngine.AddValidationRule(new ValidationHandler(this.E01010010), new ValidationArgs("TemplateName", "Template Name"));
            ValidationEngine.AddValidationRule(new ValidationHandler(this.E01010030), new ValidationArgs("CustomerOutputExtension", "Output Extension"));
            ValidationEngine.AddValidationRule(new ValidationHandler(this.E01010040), new ValidationArgs("DelimiterCharacter", "Delimiter Character"));
            // Runs all rules right after they are registered.
            ValidationEngine.Validate();
        }

        /// <summary>
        /// Passes an empty value, since required input is checked by the StringRequired rule. Fails
        /// only if the value contains one of the listed characters. For example, "Sales.Q1" fails
        /// on '.', while "Sales Q1" and "Sales-Q1" pass because space and hyphen are not listed.
        /// </summary>
        public bool E01010010(object target, ValidationArgs e)
        {
            try
            {
                {
                    string obj = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
                    // IndexOfAny gives the first position of any listed character, or -1 if there
                    // is none.
                    int i = obj.IndexOfAny(new char[] { '.', ';', '!', ',', '@', '#', '$', '%', '^', '&', '*', '+', '=', '/', '\\', '?', '\'', '|', ':', '<', '>', '`', '~', '"' });

                    if (!HelperModule.IsNothingOrEmptyString(obj) && i != -1)
                    {
                        // The failure message comes from the shared resource format, filled in
                        // with the property's friendly name.
                        e.Description = string.Format(MsgReader.GetString("E01000010"), (object)ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception)
            {
                // Any exception during the check counts as a pass, so a failed property read does
                // not block saving.
                return true;
            }
        }

        /// <summary>
        /// Same pattern as E01010010 with a wider set that also forbids ( ) - _ { } [ ]. So "csv"
        /// passes, while ".csv", "tx_t" and "c-sv" all fail.
        /// </summary>
        public bool E01010030(object target, ValidationArgs e)
        {
            try
            {
                string obj = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
                int i = obj.IndexOfAny(new char[] { '.', ';', '!', ',', '@', '#', '$', '%', '^', '&', '*','(',')','-','_', '+', '=', '/', '\\', '?', '\'', '|', '{', '}', ':', '[', ']', '<', '>', '`', '~', '"' });

                if (!HelperModule.IsNothingOrEmptyString(obj) && i != -1)
                {
                    e.Description = string.Format(MsgReader.GetString("E01000010"), (object)ValidationArgs.GetFriendlyPropertyName(e));
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        public bool E01010040(object target, ValidationArgs e)
        {
            try
            {
                string obj = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));

                // Fails only in delimited mode with an empty character. With NewLine set,
                // Delimiter is false and an empty delimiter is accepted.
                if (this.Delimiter && HelperModule.IsNothingOrEmptyString(obj))
                {
                    e.Description = string.Format(MsgReader.GetString("E01010040"), (object)ValidationArgs.GetFriendlyPropertyName(e));
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }
        #endregion
    }
    /// <summary>
    /// A bindable list of templates that also reads and writes itself as one XML element holding a
    /// child element for each template.
    /// </summary>
    public class MasterTemplateFixedCollection : BindingList<MasterTemplateFixed>, System.Xml.Serialization.IXmlSerializable
    {
        /// <summary>
        /// Built once over this list in the constructor and handed out by DefaultView.
        /// </summary>
        private BindingListView<MasterTemplateFixed> _bndListView;

        public MasterTemplateFixedCollection()
        {
            _bndListView = new BindingListView<MasterTemplateFixed>(this);
        }

        public BindingListView<MasterTemplateFixed> DefaultView
        {
            get
            {
                return _bndListView;
            }
        }

        /// <summary>
        /// No schema is supplied, which IXmlSerializable allows.
        /// </summary>
        System.Xml.Schema.XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Expects the reader to be on the collection's start element and consumes it.
        /// </summary>
        void System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            reader.ReadStartElement("MasterTemplateFixedCollection");
            // Reads templates while the next content node is a MasterTemplateFixed element. Each
            // child's ReadXml ends by consuming its own closing tag, which moves the reader on to
            // the next sibling.
            while (reader.MoveToContent() == System.Xml.XmlNodeType.Element && reader.LocalName == "MasterTemplateFixed")
            {
                MasterTemplateFixed child = new MasterTemplateFixed();
                ((System.Xml.Serialization.IXmlSerializable)child).ReadXml(reader);
                this.Add(child);
            }
            // The collection's closing tag is consumed only after at least one template has been
            // read.
            if (this.Count > 0)
                reader.ReadEndElement();
        }

        /// <summary>
        /// Each template's content is wrapped in a MasterTemplateFixed element, which is the
        /// element name the read loop looks for.
        /// </summary>
        void System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("MasterTemplateFixedCollection");
            foreach (MasterTemplateFixed child in this)
            {
                writer.WriteStartElement("MasterTemplateFixed");
                ((System.Xml.Serialization.IXmlSerializable)child).WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
