/*
 * Holds one string manipulation rule of a template as an editable business object with validation
 * and XML persistence: a bank field, a named function such as LEFT, SUBSTRING or TRIM, a start
 * position and a character count. Each of these four values is kept three times: a current copy
 * that the properties read and write, an old copy that BeginEdit takes and CancelEdit restores,
 * and an original copy that ApplyEdit overwrites with the current one. ReadXml and WriteXml handle
 * the twelve backing fields in the same fixed order. LoadFromFile deserializes a separate object,
 * copies it in with Clone and then revalidates. The validation rules registered at construction
 * read the properties, so the getters' handling of start position and count decides what the rules
 * see.
 */
using System;
using System.Text;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Net;
using static SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager;
using System.Resources;
using System.Windows.Forms;
namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    #region Serializable
    /// <summary>
    /// This class defines a structure to hold String Manipulation details
    /// </summary>
    [Serializable]
    public class StringManipulation : BusinessBase
    {

        #region Static Declaration

        /// <summary>
        /// Validation messages are looked up by code from the resources of the assembly that holds
        /// ZALVALIXExceptionManager.
        /// </summary>
        private static ResourceManager MsgReader = new ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        #endregion

        #region Local Variables
        /// <summary>
        /// Each edited value has three copies: _cur is live, _old is the snapshot BeginEdit takes
        /// for CancelEdit, and _ori is what ApplyEdit last committed; all three are serialized and
        /// cloned together.
        /// </summary>
        private string _curBankFieldName;
        private string _oldBankFieldName;
        private string _oriBankFieldName;
        private string _curFunctionName;
        private string _oldFunctionName;
        private string _oriFunctionName;
        private int? _curStartingPosition = null;
        private int? _oldStartingPosition = null;
        private int? _oriStartingPosition = null;
        private int? _curNumberOfCharacters = null;
        private int? _oldNumberOfCharacters = null;
        private int? _oriNumberOfCharacters = null;
        /// <summary>
        /// Audit values, which this class exposes only through get-only properties.
        /// </summary>
        private string _curCreatedBy;
        private DateTime _curCreatedDate;
        private string _curModifiedBy;
        private DateTime _curModifiedDate;
        private string _oriModifiedBy;
        private DateTime _oriModifiedDate;
        #endregion

        #region constructor
        /// <summary>
        /// Construct a default StringManipulation
        /// </summary>
        public StringManipulation()
        {
            // Registers the validation rules and runs them once, so a new object is checked
            // against its empty starting values straight away.
            Initialize();
        }
        #endregion

        #region public properties
        /// <summary>
        /// Get or set BankFieldName.
        /// </summary>
        public string BankFieldName
        {
            get
            {
                return _curBankFieldName;
            }
            set
            {
                // Input is trimmed before the comparison, so setting "  ACCT " while "ACCT" is
                // held raises no change notification, and the duplicate check compares trimmed
                // names.
                if (value != null)
                {
                    value = value.Trim();
                }

                // A notification is raised only on a real change, so repeated assignment of the
                // same name stays silent.
                if (_curBankFieldName != value)
                {
                    _curBankFieldName = value;
                    OnPropertyChanged("BankFieldName");
                }
            }
        }

        /// <summary>
        /// Get or set FunctionName.
        /// </summary>
        public string FunctionName
        {
            get
            {
                return _curFunctionName;
            }
            set
            {
                if (value != null)
                {
                    // Only trimming is done; every check on FunctionName elsewhere is an exact,
                    // case-sensitive comparison, so "left" matches none of the listed functions.
                    value = value.Trim();
                }

                if (_curFunctionName != value)
                {
                    _curFunctionName = value;
                    OnPropertyChanged("FunctionName");
                }
            }
        }

        /// <summary>
        /// Get or set StartingPosition.
        /// </summary>
        public int? StartingPosition
        {
            get
            {
                // For functions that take no start position, reading the property also clears the
                // stored field. A position left from an earlier SUBSTRING or REMOVE becomes null
                // in the field itself once anything reads it, and WriteXml, Clone and ApplyEdit
                // then see null.
                if ((_curFunctionName == "LEFT") || (_curFunctionName == "RIGHT") || (_curFunctionName == "REMOVE LAST") || 
                    (_curFunctionName == "TRIM") || (_curFunctionName == "LEFT & TRIM") || (_curFunctionName == "RIGHT & TRIM") || 
                    (_curFunctionName == "REMOVE LAST & TRIM"))
                {
                    _curStartingPosition = null;
                }
                return _curStartingPosition;
            }
            set
            {
                // A notification fires on a value change or on a switch between null and a value;
                // null to null just reassigns silently.
                if (_curStartingPosition != null && value != null)
                {
                    if (_curStartingPosition.Value != value.Value)
                    {
                        _curStartingPosition = value;
                        OnPropertyChanged("StartingPosition");
                    }
                }
                else if (_curStartingPosition == null && value == null)
                {
                    _curStartingPosition = value;
                }
                else
                {
                    _curStartingPosition = value;
                    OnPropertyChanged("StartingPosition");
                }
            }
        }

        /// <summary>
        /// Get or set NumberOfCharacters.
        /// </summary>
        public int? NumberOfCharacters
        {
            get
            {
                if (_curNumberOfCharacters.HasValue)
                {
                    // A count of 0 is reported as null. So 0, whether set directly or loaded from
                    // an empty XML element, looks like an unfilled count to the validation rules.
                    if (_curNumberOfCharacters.Value == 0)
                    {
                        return null;
                    }
                    else
                    {
                        return _curNumberOfCharacters.Value;
                    }
                }
                else
                {
                    return _curNumberOfCharacters;
                }
            }
            set
            {
                if (_curNumberOfCharacters != null && value != null)
                {
                    if (_curNumberOfCharacters.Value != value.Value)
                    {
                        _curNumberOfCharacters = value;
                        OnPropertyChanged("NumberOfCharacters");
                    }
                }
                else if (_curNumberOfCharacters == null && value == null)
                {
                    // Null to null needs neither an assignment nor a notification.
                    return;
                }
                else
                {
                    _curNumberOfCharacters = value;
                    OnPropertyChanged("NumberOfCharacters");
                }
            }
        }

        /// <summary>
        /// Get CreatedBy Property
        /// </summary>
        public string CreatedBy
        {
            get
            {
                return _curCreatedBy;
            }
        }

        /// <summary>
        /// Get CreatedDate Property
        /// </summary>
        public DateTime CreatedDate
        {
            get
            {
                return _curCreatedDate;
            }
        }

        /// <summary>
        /// Get ModifiedBy Property
        /// </summary>
        public string ModifiedBy
        {
            get
            {
                return _curModifiedBy;
            }
        }

        /// <summary>
        /// Get ModifiedDate Property
        /// </summary>
        public DateTime ModifiedDate
        {
            get
            {
                return _curModifiedDate;
            }
        }

        /// <summary>
        /// Get OriginalModifiedBy Property
        /// </summary>
        public string OriginalModifiedBy
        {
            get
            {
                return _oriModifiedBy;
            }
        }

        /// <summary>
        /// Get OriginalModifiedDate Property
        /// </summary>
        public DateTime OriginalModifiedDate
        {
            get
            {
                return _oriModifiedDate;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Apply all edit to the business object
        /// </summary>
        public override void ApplyEdit()
        {
            // Commits the current values as the original baseline. The old snapshot is left
            // untouched, so a later CancelEdit still returns to the values BeginEdit captured.
            _oriBankFieldName = _curBankFieldName;
            _oriFunctionName = _curFunctionName;
            _oriStartingPosition = _curStartingPosition;
            _oriNumberOfCharacters = _curNumberOfCharacters;
        }

        /// <summary>
        /// Begin An Edit Operation
        /// </summary>
        public override void BeginEdit()
        {
            // Calling BeginEdit again overwrites the snapshot, so only the latest BeginEdit can be
            // cancelled back to.
            _oldBankFieldName = _curBankFieldName;
            _oldFunctionName = _curFunctionName;
            _oldStartingPosition = _curStartingPosition;
            _oldNumberOfCharacters = _curNumberOfCharacters;
        }

        /// <summary>
        /// Cancel An Edit Operation
        /// </summary>
        public override void CancelEdit()
        {
            // Fields are written directly, bypassing the setters, so no trimming happens and no
            // change notification is raised for the restored values.
            _curBankFieldName = _oldBankFieldName;
            _curFunctionName = _oldFunctionName;
            _curStartingPosition = _oldStartingPosition;
            _curNumberOfCharacters = _oldNumberOfCharacters;            
        }

        /// <summary>
        /// Overwrite ReadXml Function for Custom Operation
        /// </summary>
        /// <param name="reader">XmlReader Input Stream</param>
        public override void ReadXml(XmlReader reader)
        {
            try
            {
                // Elements must be read in exactly the order WriteXml writes them, with the base
                // state first.
                base.ReadXml(reader);
                _curBankFieldName = ReadXMLElement(reader, "_curBankFieldName");
                _oldBankFieldName = ReadXMLElement(reader, "_oldBankFieldName");
                _oriBankFieldName = ReadXMLElement(reader, "_oriBankFieldName");
                // Function names are HTML-decoded, so an entity such as &amp; comes back as the &
                // in names like "LEFT & TRIM". Field names are taken as stored.
                _curFunctionName = WebUtility.HtmlDecode(ReadXMLElement(reader, "_curFunctionName"));
                _oldFunctionName = WebUtility.HtmlDecode(ReadXMLElement(reader, "_oldFunctionName"));
                _oriFunctionName = WebUtility.HtmlDecode(ReadXMLElement(reader, "_oriFunctionName"));
                string curStartingPosition = ReadXMLElement(reader, "_curStartingPosition");
                string oldStartingPosition = ReadXMLElement(reader, "_oldStartingPosition");
                string oriStartingPosition = ReadXMLElement(reader, "_oriStartingPosition");
                // A missing or empty number loads as 0, not null, and int.Parse throws on any
                // other non-numeric text, which the catch below reports. Example: an empty
                // _curStartingPosition gives 0, which ValidateStartPosition then rejects for
                // SUBSTRING or REMOVE.
                _curStartingPosition = string.IsNullOrEmpty(curStartingPosition) ? 0 : int.Parse(curStartingPosition);
                _oldStartingPosition = string.IsNullOrEmpty(oldStartingPosition) ? 0 : int.Parse(oldStartingPosition);
                _oriStartingPosition = string.IsNullOrEmpty(oriStartingPosition) ? 0 : int.Parse(oriStartingPosition);
                string curNumberOfCharacters = ReadXMLElement(reader, "_curNumberOfCharacters");
                string oldNumberOfCharacters = ReadXMLElement(reader, "_oldNumberOfCharacters");
                string oriNumberOfCharacters = ReadXMLElement(reader, "_oriNumberOfCharacters");   
                // An empty stored count becomes 0, which the NumberOfCharacters getter reports as
                // null, so the required rule flags it as unfilled.
                _curNumberOfCharacters = string.IsNullOrEmpty(curNumberOfCharacters) ? 0 : int.Parse(curNumberOfCharacters);
                _oldNumberOfCharacters = string.IsNullOrEmpty(oldNumberOfCharacters) ? 0 : int.Parse(oldNumberOfCharacters);
                _oriNumberOfCharacters = string.IsNullOrEmpty(oriNumberOfCharacters) ? 0 : int.Parse(oriNumberOfCharacters);
                // Consumes the closing tag of the element wrapping this object, leaving the reader
                // positioned after it.
                reader.ReadEndElement();
            }
            catch (Exception ex)
            {
                // The error is shown and then passed on to the caller, so a partial load is not
                // taken as a completed one.
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Overwrite WriteXml Function for Custom Operation
        /// </summary>
        /// <param name="writer">XmlWriter Output Stream</param>
        public override void WriteXml(XmlWriter writer)
        {
            // The order here must stay in step with ReadXml; adding or moving a field means
            // changing both.
            base.WriteXml(writer);
            WriteXmlElement(writer, "_curBankFieldName", _curBankFieldName);
            WriteXmlElement(writer, "_oldBankFieldName", _oldBankFieldName);
            WriteXmlElement(writer, "_oriBankFieldName", _oriBankFieldName);
            WriteXmlElement(writer, "_curFunctionName", _curFunctionName);
            WriteXmlElement(writer, "_oldFunctionName", _oldFunctionName);
            WriteXmlElement(writer, "_oriFunctionName", _oriFunctionName);
            WriteXmlElement(writer, "_curStartingPosition", _curStartingPosition);
            WriteXmlElement(writer, "_oldStartingPosition", _oldStartingPosition);
            WriteXmlElement(writer, "_oriStartingPosition", _oriStartingPosition);
            WriteXmlElement(writer, "_curNumberOfCharacters", _curNumberOfCharacters);
            WriteXmlElement(writer, "_oldNumberOfCharacters", _oldNumberOfCharacters);
            WriteXmlElement(writer, "_oriNumberOfCharacters", _oriNumberOfCharacters);   
        }

        /// <summary>
        /// Method to Save to File
        /// </summary>
        /// <param name="filename">Input File name and path </param>
        public void SaveToFile(string filename)
        {
            // A child object cannot be saved to a file on its own.
            if (IsChild == true)
            {
                throw new Exception("Unable to save child object");
            }
            XmlSerializer xmlSer = new XmlSerializer(typeof(StringManipulation));
            // FileMode.Create replaces any existing file at that path.
            using (FileStream fs = File.Open(filename, FileMode.Create))
            {
                xmlSer.Serialize(fs, this);
            }
        }

        /// <summary>
        /// Method to Load From File
        /// </summary>
        /// <param name="filename">Input File name and path</param>
        public void LoadFromFile(string filename)
        {
            if (IsChild == true)
            {
                throw new Exception("Unable to load child object");
            }
            StringManipulation obj = null; 
            XmlSerializer xmlSer = new XmlSerializer(typeof(StringManipulation));
            // FileMode.Open requires the file to exist and throws FileNotFoundException otherwise.
            using (FileStream fs = File.Open(filename, FileMode.Open))
            {
                
                // Deserialize builds a separate instance, whose constructor runs Initialize for
                // that instance.
                obj = (StringManipulation)xmlSer.Deserialize(fs);
            }
            // Clone copies the loaded values into this instance without going through the setters.
            // Validate then re-checks the rules against the new values.
            Clone(obj);
            Validate();
        }

        #endregion

        #region Clone Implementation
        /// <summary>
        /// Perform Clone Operation for StringManipulation
        /// </summary>
        /// <param name="obj">Input tobe cloned object</param>
        protected override void Clone(BusinessBase obj)
        {
            // Base state is copied first. The cast throws InvalidCastException if obj is not a
            // StringManipulation, and fields are assigned directly, so no change notifications
            // fire.
            base.Clone(obj);
            StringManipulation objCloned = (StringManipulation)obj;
            _curBankFieldName = objCloned._curBankFieldName;
            _oldBankFieldName = objCloned._oldBankFieldName;
            _oriBankFieldName = objCloned._oriBankFieldName;
            _curFunctionName = objCloned._curFunctionName;
            _oldFunctionName = objCloned._oldFunctionName;
            _oriFunctionName = objCloned._oriFunctionName;
            _curStartingPosition = objCloned._curStartingPosition;
            _oldStartingPosition = objCloned._oldStartingPosition;
            _oriStartingPosition = objCloned._oriStartingPosition;
            _curNumberOfCharacters = objCloned._curNumberOfCharacters;
            _oldNumberOfCharacters = objCloned._oldNumberOfCharacters;
            _oriNumberOfCharacters = objCloned._oriNumberOfCharacters;
        }
        #endregion
        
        #region Initialize Business Object
        /// <summary>
        /// Initialize Business Data and State 
        /// </summary>
        protected override void Initialize()
        {
            // BankFieldName and NumberOfCharacters each get two rules. Every custom rule reads
            // this object's own properties rather than the target argument.
            ValidationEngine.AddValidationRule(CommonRules.StringRequired,
                new ValidationArgs("BankFieldName", "Bank Field"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired,
                new ValidationArgs("FunctionName", "Manipulation Function"));
            ValidationEngine.AddValidationRule(ValidateStartPosition,
                new ValidationArgs("StartingPosition", "Start Position"));
            ValidationEngine.AddValidationRule(ValidateDuplicateStringManipEntry,
                new ValidationArgs("BankFieldName", "Bank Field"));
            ValidationEngine.AddValidationRule(ValidateNoOfCharacters,
                new ValidationArgs("NumberOfCharacters", "No.Of Characters"));
            ValidationEngine.AddValidationRule(ValidateNoOfCharactersStringRequired,
                new ValidationArgs("NumberOfCharacters", "Number of Characters"));
            // Evaluates every registered rule once against the current values.
            ValidationEngine.Validate();
        }
        #endregion

        #region Customize Validation Rule

        public bool ValidateNoOfCharactersStringRequired(object target, ValidationArgs args)
        {
            // Every function except TRIM needs a count, including "LEFT & TRIM" and a null
            // FunctionName, because the comparison is exact. The getter maps 0 to null, so a count
            // of 0 fails here with this message rather than in ValidateNoOfCharacters.
            if (FunctionName != "TRIM")
            {
                if (NumberOfCharacters.HasValue)
                {
                    return true;
                }
                else
                {
                    args.Description = "Please fill in 'Number of Characters' field.";
                    return false;
                }
            }
            else
                return true;
        }

        public bool ValidateNoOfCharacters(object target, ValidationArgs args)
        {
            if (FunctionName != "TRIM")
            {
                if (NumberOfCharacters.HasValue)
                {
                    // Only negative counts reach this check, because the getter turns 0 into null.
                    // Example: -3 fails with E10000018, while 0 fails the required rule instead.
                    if (NumberOfCharacters.Value <= 0)
                    {
                        args.Description = MsgReader.GetString("E10000018");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Internal Method to Validate Start Position
        /// </summary>
        /// <param name="target">Target Object to be Validate</param>
        /// <param name="args">Input ValidationArgs</param>
        /// <returns>Boolean</returns>
        public bool ValidateStartPosition(object target, ValidationArgs args)
        {
            try
            {
                // Start-position checks depend on the exact function name. Names not listed in
                // either branch, such as "LEFT & TRIM" or "SUBSTRING & TRIM", pass whatever the
                // position.
                if (((FunctionName == "LEFT") || (FunctionName == "RIGHT") || (FunctionName == "REMOVE LAST") || (FunctionName == "TRIM"))
                    && StartingPosition != null)
                {
                    args.Description = MsgReader.GetString("E10000019");
                    return false;
                }
                else if (FunctionName == "REMOVE" || FunctionName == "SUBSTRING")
                {
                    // REMOVE and SUBSTRING need a position of at least 1. Example: SUBSTRING with
                    // null fails with E10000021, with 0 fails with E10000020, and with 1 passes.
                    if (StartingPosition != null)
                    {
                        if (StartingPosition <= 0)
                        {
                            args.Description = MsgReader.GetString("E10000020");
                            return false;
                        }
                    }
                    else
                    {
                        args.Description = MsgReader.GetString("E10000021");
                        return false;
                    }
                }
            }
            catch (Exception sc) { LogAndShowError( "Error", sc.StackTrace); }
            // If anything in the checks above throws, LogAndShowError logs and shows it and the
            // rule still passes.
            return true;
        }

        private bool ValidateDuplicateStringManipEntry(object target, ValidationArgs args)
        {
            int itemCount = 0;
            ICommonTemplate objContainer = null;   

            // The owning container is found by comparing its StringManipulations collection with
            // MyCollection. The static DataContainer of the text, Excel and Swift templates is
            // tried in that order, and the first match wins.
            if (CommonTemplateTextDetail.DataContainer != null && CommonTemplateTextDetail.DataContainer.StringManipulations == MyCollection)
            {
                objContainer = CommonTemplateTextDetail.DataContainer;
            }
            else if (CommonTemplateExcelDetail.DataContainer != null && CommonTemplateExcelDetail.DataContainer.StringManipulations == MyCollection)
            {
                objContainer = CommonTemplateExcelDetail.DataContainer;
            }
            else if (SwiftTemplate.DataContainer != null && SwiftTemplate.DataContainer.StringManipulations == MyCollection)
            {
                objContainer = SwiftTemplate.DataContainer;
            }
            else
            {
                // When no container owns this object's collection, the rule fails without setting
                // a description.
                return false;
            }
            
            // The loop includes this object itself, so one match is expected and a second means a
            // duplicate. Example: names "AMT", "REF", "AMT" push the count to 2 at the third item
            // and set E10000022. The comparison is case-sensitive, and two null names count as
            // equal.
            foreach (StringManipulation line in objContainer.StringManipulations)
            {
                if (BankFieldName == line.BankFieldName)
                {
                    itemCount++;
                    if (itemCount > 1)
                    {
                        args.Description = MsgReader.GetString("E10000022");
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion        
    }
    #endregion
}
