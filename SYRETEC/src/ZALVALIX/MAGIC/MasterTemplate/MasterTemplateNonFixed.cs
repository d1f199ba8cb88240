/*
 * Edits a non-fixed template: its name, description, status, output extension, encryption flag,
 * enclosure character, output format and a collection of detail rows. Each editable value is kept
 * three times, in current, old and ori fields. BeginEdit, CancelEdit and ApplyEdit move values
 * between these three copies. ReadXml and WriteXml exchange all three copies plus the detail
 * collection in one fixed element order. SaveToFile and LoadFromFile use plain XML. SaveToFile2
 * writes a wrapper holding two strings passed through HelperModule.AESEncrypt, one for the full
 * template and one for a MasterTemplateList summary, and LoadFromFile2 reads the template back
 * from that wrapper. Validation rules are registered in Initialize, and both Validate and IsValid
 * cover the detail rows as well.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.MasterTemplate
{
    public class MasterTemplateNonFixed : BusinessBase
    { 
        
        #region Local Variables Region

        /// <summary>
        /// In each triplet, cur is the live value, old is the snapshot that BeginEdit takes for
        /// CancelEdit, and ori is the value that ApplyEdit records.
        /// </summary>
        private string _curTemplateName, _oldTemplateName, _oriTemplateName;
        private string _curDescription , _oldDescription , _oriDescription ;
        private bool _curTemplateStatus, _oldTemplateStatus, _oriTemplateStatus;
        private string _curCustomerOutputExtension, _oldCustomerOutputExtension, _oriCustomerOutputExtension;
        private bool _curEncryptCustomerOutputFile, _oldEncryptCustomerOutputFile, _oriEncryptCustomerOutputFile;
        private string _curEnclosureCharacter, _oldEnclosureCharacter, _oriEnclosureCharacter;

        /// <summary>
        /// The collection is created once for each instance. The property exposes no setter, but
        /// Clone replaces this reference.
        /// </summary>
        private MasterTemplateNonFixedDetailCollection _curMasterTemplateNonFixedDetailCollection = new MasterTemplateNonFixedDetailCollection();
        private string _curOutputFormat, _oldOutputFormat, _oriOutputFormat;
        /// <summary>
        /// No code in this class assigns the audit fields; it only reads them.
        /// </summary>
        private string _curCreatedBy;
        private DateTime _curCreatedDate;
        private string _curModifiedBy, _oriModifiedBy;
        private DateTime _curModifiedDate, _oriModifiedDate;
        /// <summary>
        /// IsDraft is not part of the edit snapshots, XML serialization or Clone. Its only use in
        /// this class is being copied into the summary in SaveToFile2.
        /// </summary>
        private bool _isDraft;

        #endregion Local Variables Region

        #region Constructors

        public MasterTemplateNonFixed() : base()
        {
            Initialize();
        }

        public MasterTemplateNonFixed(bool withValidation) : base()
        {
            Initialize();
            if (withValidation)
                ValidationEngine.Validate();
        }

        #endregion Constructors

        #region Public Properties Region

        public string TemplateName
        {
            get
            {
                return _curTemplateName;
            }
            // A null value is ignored, so the previous name stays. The value is trimmed before the
            // comparison. For example, "  Payroll " is stored as "Payroll", and setting "Payroll "
            // afterwards raises no change notification.
            set
            {
                if (value is not null)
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

        public string Description
        {
            get
            {
                return _curDescription;
            }
            set
            {
                // Uses the same null and trim rules as TemplateName.
                if (value is not null)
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

        public bool TemplateStatus
        {
            get
            {
                return _curTemplateStatus;
            }
            set
            {
                // A notification is raised only when the flag actually changes.
                if (_curTemplateStatus != value)
                {
                    _curTemplateStatus = value;
                    OnPropertyChanged("TemplateStatus");
                }
            }
        }

        public string CustomerOutputExtension
        {
            get
            {
                return _curCustomerOutputExtension;
            }
            set
            {
                // Null is ignored and the value is trimmed. Rule E01000030 reads this stored,
                // trimmed value through the getter.
                if (value is not null)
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

        public bool EncryptCustomerOutputFile
        {
            get
            {
                return _curEncryptCustomerOutputFile;
            }
            set
            {
                if (_curEncryptCustomerOutputFile != value)
                {
                    _curEncryptCustomerOutputFile = value;
                    OnPropertyChanged("EncryptCustomerOutputFile");
                }
            }
        }

        public string EnclosureCharacter
        {
            get
            {
                return _curEnclosureCharacter;
            }
            set
            {
                // Because of trimming, a value made only of spaces, such as " ", is stored as an
                // empty string.
                if (value is not null)
                {
                    value = value.Trim();
                    if (_curEnclosureCharacter != value)
                    {
                        _curEnclosureCharacter = value;
                        OnPropertyChanged("EnclosureCharacter");
                    }
                }
            }
        }

        /// <summary>
        /// Callers add and remove details on the returned collection itself; no replacement
        /// collection can be assigned.
        /// </summary>
        public MasterTemplateNonFixedDetailCollection MasterTemplateNonFixedDetailCollection
        {
            get
            {
                return _curMasterTemplateNonFixedDetailCollection;
            }
        }

        public string OutputFormat
        {
            get
            {
                return _curOutputFormat;
            }
            set
            {
                // Unlike the other string setters, this one does not trim and does accept null.
                if ((_curOutputFormat != value))
                {
                    _curOutputFormat = value;
                    OnPropertyChanged("OutputFormat");
                }
            }
        }

        public string CreatedBy
        {
            get
            {
                return _curCreatedBy;
            }
        }

        public DateTime CreatedDate
        {
            get
            {
                return _curCreatedDate;
            }
        }

        public string ModifiedBy
        {
            get
            {
                return _curModifiedBy;
            }
        }

        public DateTime ModifiedDate
        {
            get
            {
                return _curModifiedDate;
            }
        }

        public string OriginalModifiedBy
        {
            get
            {
                return _oriModifiedBy;
            }
        }

        public DateTime OriginalModifiedDate
        {
            get
            {
                return _oriModifiedDate;
            }
        }
        #endregion Public Properties Region

        #region Public Methods Region

        /// <summary>
        /// Copies each current value into its ori field. The old snapshot, the detail rows and the
        /// dirty flag are left unchanged.
        /// </summary>
        public override void ApplyEdit()
        {
            _oriTemplateName = _curTemplateName;
            _oriDescription = _curDescription;
            _oriTemplateStatus = _curTemplateStatus;
            _oriCustomerOutputExtension = _curCustomerOutputExtension;
            _oriEncryptCustomerOutputFile = _curEncryptCustomerOutputFile;
            _oriEnclosureCharacter = _curEnclosureCharacter;
            _oriOutputFormat = _curOutputFormat;
        }

        /// <summary>
        /// Takes a single snapshot. A second call overwrites the first, so only one level of undo
        /// is available.
        /// </summary>
        public override void BeginEdit()
        {
            _oldTemplateName = _curTemplateName;
            _oldDescription = _curDescription;
            _oldTemplateStatus = _curTemplateStatus;
            _oldCustomerOutputExtension = _curCustomerOutputExtension;
            _oldEncryptCustomerOutputFile = _curEncryptCustomerOutputFile;
            _oldEnclosureCharacter = _curEnclosureCharacter;
            _oldOutputFormat = _curOutputFormat;
        }

        /// <summary>
        /// Restores the fields directly instead of going through the setters, so no PropertyChanged
        /// is raised. Without an earlier BeginEdit, this restores the initial null and false
        /// values.
        /// </summary>
        public override void CancelEdit()
        {
            _curTemplateName = _oldTemplateName;
            _curDescription = _oldDescription;
            _curTemplateStatus = _oldTemplateStatus;
            _curCustomerOutputExtension = _oldCustomerOutputExtension;
            _curEncryptCustomerOutputFile = _oldEncryptCustomerOutputFile;
            _curEnclosureCharacter = _oldEnclosureCharacter;
            _curOutputFormat = _oldOutputFormat;
        }

        /// <summary>
        /// Fields are read strictly in sequence by name, so this order must match WriteXml element
        /// for element.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            try
            {
                base.ReadXml(reader);

                _curTemplateName = ReadXMLElement(reader, "_curTemplateName");
                _oldTemplateName = ReadXMLElement(reader, "_oldTemplateName");
                _oriTemplateName = ReadXMLElement(reader, "_oriTemplateName");

                _curDescription = ReadXMLElement(reader, "_curDescription");
                _oldDescription = ReadXMLElement(reader, "_oldDescription");
                _oriDescription = ReadXMLElement(reader, "_oriDescription");

                // bool.Parse accepts "True" or "False" in any letter case. Any other text throws,
                // and that exception is then reported by the catch block below.
                _curTemplateStatus = bool.Parse(ReadXMLElement(reader, "_curTemplateStatus"));
                _oldTemplateStatus = bool.Parse(ReadXMLElement(reader, "_oldTemplateStatus"));
                _oriTemplateStatus = bool.Parse(ReadXMLElement(reader, "_oriTemplateStatus"));

                _curCustomerOutputExtension = ReadXMLElement(reader, "_curCustomerOutputExtension");
                _oldCustomerOutputExtension = ReadXMLElement(reader, "_oldCustomerOutputExtension");
                _oriCustomerOutputExtension = ReadXMLElement(reader, "_oriCustomerOutputExtension");

                _curEncryptCustomerOutputFile = bool.Parse(ReadXMLElement(reader, "_curEncryptCustomerOutputFile"));
                _oldEncryptCustomerOutputFile = bool.Parse(ReadXMLElement(reader, "_oldEncryptCustomerOutputFile"));
                _oriEncryptCustomerOutputFile = bool.Parse(ReadXMLElement(reader, "_oriEncryptCustomerOutputFile"));

                _curEnclosureCharacter = ReadXMLElement(reader, "_curEnclosureCharacter");
                _oldEnclosureCharacter = ReadXMLElement(reader, "_oldEnclosureCharacter");
                _oriEnclosureCharacter = ReadXMLElement(reader, "_oriEnclosureCharacter");

                // The details are read in place, between the enclosure character and the output
                // format, and are appended to any rows the collection already holds.
                _curMasterTemplateNonFixedDetailCollection.ReadXml(reader);

                _curOutputFormat = ReadXMLElement(reader, "_curOutputFormat");
                _oldOutputFormat = ReadXMLElement(reader, "_oldOutputFormat");
                _oriOutputFormat = ReadXMLElement(reader, "_oriOutputFormat");

                // Consumes this template's closing tag. This leaves the reader on the next
                // sibling, which MasterTemplateNonFixedCollection's read loop relies on.
                reader.ReadEndElement();

                // Freshly loaded state counts as unchanged.
                _isDirty = false;
            }
            catch (Exception ex)
            {
                // The message box is shown before the original exception is rethrown with its
                // stack intact, so callers still see the failure.
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes only this template's content; the caller writes the element around it, as the
        /// collection WriteXml methods do. IsDraft and the audit fields are not written.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            WriteXmlElement(writer, "_curTemplateName", _curTemplateName);
            WriteXmlElement(writer, "_oldTemplateName", _oldTemplateName);
            WriteXmlElement(writer, "_oriTemplateName", _oriTemplateName);

            WriteXmlElement(writer, "_curDescription", _curDescription);
            WriteXmlElement(writer, "_oldDescription", _oldDescription);
            WriteXmlElement(writer, "_oriDescription", _oriDescription);

            WriteXmlElement(writer, "_curTemplateStatus", _curTemplateStatus);
            WriteXmlElement(writer, "_oldTemplateStatus", _oldTemplateStatus);
            WriteXmlElement(writer, "_oriTemplateStatus", _oriTemplateStatus);

            WriteXmlElement(writer, "_curCustomerOutputExtension", _curCustomerOutputExtension);
            WriteXmlElement(writer, "_oldCustomerOutputExtension", _oldCustomerOutputExtension);
            WriteXmlElement(writer, "_oriCustomerOutputExtension", _oriCustomerOutputExtension);

            WriteXmlElement(writer, "_curEncryptCustomerOutputFile", _curEncryptCustomerOutputFile);
            WriteXmlElement(writer, "_oldEncryptCustomerOutputFile", _oldEncryptCustomerOutputFile);
            WriteXmlElement(writer, "_oriEncryptCustomerOutputFile", _oriEncryptCustomerOutputFile);

            WriteXmlElement(writer, "_curEnclosureCharacter", _curEnclosureCharacter);
            WriteXmlElement(writer, "_oldEnclosureCharacter", _oldEnclosureCharacter);
            WriteXmlElement(writer, "_oriEnclosureCharacter", _oriEnclosureCharacter);

            _curMasterTemplateNonFixedDetailCollection.WriteXml(writer);

            WriteXmlElement(writer, "_curOutputFormat", _curOutputFormat);
            WriteXmlElement(writer, "_oldOutputFormat", _oldOutputFormat);
            WriteXmlElement(writer, "_oriOutputFormat", _oriOutputFormat);

        }

        #endregion Public Methods Region

        #region Public Properties Region

        public bool IsDraft
        {
            get
            {
                return _isDraft;
            }
            set
            {
                _isDraft = value;
            }
        }

        #endregion Public Properties Region

        #region Public Methods Region

        public void SaveToFile(string filename)
        {
            // Child objects refuse to save on their own.
            if (IsChild)
            {
                throw new Exception("Unable to save child object");
            }
            XmlSerializer x = new XmlSerializer(typeof(MasterTemplateNonFixed));
            // FileMode.Create replaces any existing file with the same name.
            FileStream fs = File.Open(filename, FileMode.Create);
            x.Serialize(fs, this);
            fs.Close();
        }

        /// <summary>
        /// Collapses empty element pairs with the same name into the self-closing form. For
        /// example, "&lt;Description&gt;&lt;/Description&gt;" becomes "&lt;Description /&gt;". The
        /// \1 backreference leaves "&lt;a&gt;&lt;/b&gt;" unchanged, and elements with attributes do
        /// not match.
        /// </summary>
        public string ReplaceTags(string input)
        {
            string pattern = @"<(\w+)></\1>";
            string replacement = "<$1 />";
            return Regex.Replace(input, pattern, replacement);
        }

        /// <summary>
        /// Writes the wrapped format read by LoadFromFile2. The template and a summary row are each
        /// serialized to memory, decoded as UTF-8, passed through ReplaceTags and
        /// HelperModule.AESEncrypt, and stored in the DetailValue and ListValue fields of one
        /// MagicFileTemplate.
        /// </summary>
        public void SaveToFile2(string filename, string fileToBeDeleted = "")
        {

            if (IsChild)
            {
                throw new Exception("Unable to save child object");
            }
            MasterTemplateList emp = new MasterTemplateList();
            MagicFileTemplate magicTemp = new MagicFileTemplate();
            XmlSerializer x = new XmlSerializer(typeof(MasterTemplateNonFixed));
            XmlSerializer y = new XmlSerializer(typeof(MasterTemplateList));
            XmlSerializer z = new XmlSerializer(typeof(MagicFileTemplate));
            MemoryStream ms = new MemoryStream();
            // The optional old file is deleted before the new one is opened. The default empty
            // string skips the deletion.
            if (fileToBeDeleted.Trim().Length > 0)
                File.Delete(fileToBeDeleted);
            FileStream fs = File.Open(filename, FileMode.Create);

            // The summary takes six properties from this template and is marked as not fixed.
            // Extension, enclosure character and details are not copied into it.
            emp.TemplateName = TemplateName;
            emp.Description = Description;
            emp.OutputFormat = OutputFormat;
            emp.EncryptCustomerOutputFile = EncryptCustomerOutputFile;
            emp.TemplateStatus = TemplateStatus;
            emp.IsDraft = IsDraft;
            emp.IsFixed = false;

            x.Serialize(ms, this);
            string t = Encoding.UTF8.GetString(ms.ToArray());
            t = ReplaceTags(t);

            magicTemp.DetailValue = HelperModule.AESEncrypt(t);

            ms.Close();

            // A fresh stream is used so the summary's bytes do not follow the template's bytes.
            ms = new MemoryStream();
            y.Serialize(ms, emp);
            string em = Encoding.UTF8.GetString(ms.ToArray());
            em = ReplaceTags(em);

            magicTemp.ListValue = HelperModule.AESEncrypt(em);

            ms.Close();

            // The wrapper itself is written to disk as ordinary XML; only the two inner strings
            // went through encryption.
            z.Serialize(fs, magicTemp);
            fs.Close();

        }


        /// <summary>
        /// Reads the plain format written by SaveToFile, not the wrapped format written by
        /// SaveToFile2.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            if (IsChild)
            {
                throw new Exception("Unable to load child object");
            }

            MasterTemplateNonFixed newMasterTemplateFixedObject;
            XmlSerializer x = new XmlSerializer(typeof(MasterTemplateNonFixed));
            FileStream fs = File.Open(filename, FileMode.Open);
            newMasterTemplateFixedObject = (MasterTemplateNonFixed)x.Deserialize(fs);
            fs.Close();
            // Clone copies the loaded values into this instance. Validate then reruns the rules,
            // including those of the details, and marks the object dirty.
            this.Clone(newMasterTemplateFixedObject);
            this.Validate();
        }

        /// <summary>
        /// Returns a new instance and leaves this one unchanged. Unlike LoadFromFile, it does not
        /// check IsChild.
        /// </summary>
        public MasterTemplateNonFixed LoadFromFile2(string filename)
        {
            MasterTemplateNonFixedCollection newMasterTemplateFixedCollection = new MasterTemplateNonFixedCollection();
            XmlSerializer z = new XmlSerializer(typeof(MasterTemplateNonFixed));
            string d;

            XPathDocument doc = new XPathDocument(filename);
            XPathNavigator nav = doc.CreateNavigator();

            // The path expects a MagicFileTemplate root with a DetailValue child, where
            // SaveToFile2 put the encrypted template XML.
            XPathNodeIterator itrvr = nav.Select("/MagicFileTemplate/DetailValue");

            MasterTemplateNonFixed newMasterTemplateFixedObject = new MasterTemplateNonFixed();

            // Only the first matching node is used.
            itrvr.MoveNext();
            d = itrvr.Current.Value;

            string _y = HelperModule.AESDecrypt(d);

            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(HelperModule.AESDecrypt(d)));
            ms.Position = 0L;
            XmlReaderSettings settings = new XmlReaderSettings();
            // Whitespace is kept, which is why the collection ReadXml methods skip whitespace
            // nodes themselves.
            settings.IgnoreWhitespace = false;
            XmlReader xmlReader = XmlReader.Create(ms, settings);
            newMasterTemplateFixedObject = (MasterTemplateNonFixed)z.Deserialize(xmlReader);
            ms.Close();
            xmlReader.Close();

            return newMasterTemplateFixedObject; 

        }

        #endregion Public Methods Region

        #region Protected Methods Region

        //Clone specific properties
        protected override void Clone(BusinessBase obj)
        {
            // The base class copies its own state first; the fields specific to this type follow.
            base.Clone(obj);
            var temp = (MasterTemplateNonFixed)obj;

            _curTemplateName = temp._curTemplateName;
            _oldTemplateName = temp._oldTemplateName;
            _oriTemplateName = temp._oriTemplateName;

            _curDescription = temp._curDescription;
            _oldDescription = temp._oldDescription;
            _oriDescription = temp._oriDescription;

            _curTemplateStatus = temp._curTemplateStatus;
            _oldTemplateStatus = temp._oldTemplateStatus;
            _oriTemplateStatus = temp._oriTemplateStatus;

            _curCustomerOutputExtension = temp._curCustomerOutputExtension;
            _oldCustomerOutputExtension = temp._oldCustomerOutputExtension;
            _oriCustomerOutputExtension = temp._oriCustomerOutputExtension;

            _curEncryptCustomerOutputFile = temp._curEncryptCustomerOutputFile;
            _oldEncryptCustomerOutputFile = temp._oldEncryptCustomerOutputFile;
            _oriEncryptCustomerOutputFile = temp._oriEncryptCustomerOutputFile;

            _curEnclosureCharacter = temp._curEnclosureCharacter;
            _oldEnclosureCharacter = temp._oldEnclosureCharacter;
            _oriEnclosureCharacter = temp._oriEnclosureCharacter;

            // The detail collection is shared with the source object by reference, not copied.
            _curMasterTemplateNonFixedDetailCollection = temp._curMasterTemplateNonFixedDetailCollection;

            _curOutputFormat = temp._curOutputFormat;
            _oldOutputFormat = temp._oldOutputFormat;
            _oriOutputFormat = temp._oriOutputFormat;
        }

        public override void Validate()
        {
            // Besides running the rules, this marks the object dirty and then validates each
            // detail row.
            ValidationEngine.Validate();
            _isDirty = true;

            foreach (MasterTemplateNonFixedDetail det in _curMasterTemplateNonFixedDetailCollection)
                det.Validate();

        }

        public override bool IsValid
        {
            get
            {
                // Returns false at the first broken rule found, whether on this object or on any
                // detail row.
                if (!ValidationEngine.IsValid())
                    return false;

                foreach (MasterTemplateNonFixedDetail det in _curMasterTemplateNonFixedDetailCollection)
                {
                    if (!det.IsValid)
                        return false;
                }

                return true;
            }
        }

        #endregion Protected Methods Region

        #region Initialize Method Region

        /// <summary>
        /// The rules are registered and then run once, so a new template starts with the
        /// required-field rules already broken.
        /// </summary>
        protected override void Initialize()
        {
            //string required basic properties
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("TemplateName", "Template Name"));

            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("Description", "Description"));

            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("CustomerOutputExtension", "Output Extension"));

            //start validate special character cases

            ValidationEngine.AddValidationRule(new ValidationHandler(E01000010), new ValidationArgs("TemplateName", "Template Name"));

            // The output extension is checked with its own, longer list of forbidden characters.
            ValidationEngine.AddValidationRule(new ValidationHandler(E01000030), new ValidationArgs("CustomerOutputExtension", "Output Extension"));

            //Invoke validation
            ValidationEngine.Validate();
        }
        #endregion Initialize Method Region

        #region E01000010 Template Name cannot contain \ / : *? “ < > |

        /// <summary>
        /// Fails when the value contains any listed character. For example, "Invoice.Report" fails
        /// on '.' at index 7, while "Pay-Roll (v2)" passes because space, '-', '(' and ')' are not
        /// in this list.
        /// </summary>
        public bool E01000010(Object target, ValidationArgs e)
        {
            try
            {
                var obj = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
                int position = obj.IndexOfAny(new[] { '.', ';', '!', ',', '@', '#', '$', '%', '^', '&', '*', '+', '=', '/', '\\', '?', '\'' , '|', ':', '<', '>', '`', '~', '"' });
                if (!HelperModule.IsNothingOrEmptyString(obj) && position != -1)
                {
                    e.Description = string.Format(MsgReader.GetString("E01000010"), ValidationArgs.GetFriendlyPropertyName(e));
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception during the lookup counts as a pass.
                return true;
            }
        }

        #endregion

        #region E01000030 Output Extension cannot contain \ / : *? “ < > |

        /// <summary>
        /// Uses a longer list than E01000010, which also includes '(', ')', '-', '_', brackets and
        /// braces. For example, "csv" passes, ".csv" fails on '.' at index 0, and "tx_t" fails on
        /// '_'.
        /// </summary>
        public bool E01000030(Object target, ValidationArgs e)
        {
            try
            {
                var obj = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
                int position = obj.IndexOfAny(new[] { '.', ';', '!', ',', '@', '#', '$', '%', '^', '&', '*', '(', ')', '-', '_' , '+', '=', '/', '\\', '?', '\'' , '|', '{', '}', ':', '[', ']', '<', '>', '`', '~', '"' });
                if (!HelperModule.IsNothingOrEmptyString(obj) && position != -1)
                {
                    e.Description = string.Format(MsgReader.GetString("E01000010"), ValidationArgs.GetFriendlyPropertyName(e));
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                // As in E01000010, an exception while reading the value counts as a pass.
                return true;
            }
        }

        #endregion

        #region Const, Enum, Private and Static Region

        /// <summary>
        /// Message texts are looked up by key in the "SYRETEC.Properties.Resources" resources of
        /// the assembly that holds ZALVALIXExceptionManager. The friendly property name is then
        /// formatted into the text.
        /// </summary>
        private static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        #endregion Const, Enum, Private and Static Region
    }
}
