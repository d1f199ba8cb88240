/*
 * Holds one field definition of a non-fixed layout template: position, name, data type, date
 * format, length, flags, default value, sample data, map separator and record-part markers. Each
 * editable value lives in three copies. Public setters change the current copy and raise change
 * notifications. BeginEdit/CancelEdit and ApplyEdit move values between the copies. Initialize
 * registers the validation rules below, and OnPropertyChanged re-notifies dependent properties
 * when DataType or DataLength changes. ReadXml/WriteXml stream every copy as named elements in one
 * fixed order, and SaveToFile/LoadFromFile go through XmlSerializer, with Clone copying a loaded
 * instance into this one.
 */
using System;
using System.Text;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using static Microsoft.VisualBasic.CompilerServices.Operators;
using static Microsoft.VisualBasic.CompilerServices.Conversions;
using Microsoft.VisualBasic.CompilerServices;
using SYRETEC.ZALVALIX.MAGIC.Common;
using static SYRETEC.ZALVALIX.MAGIC.Common.Validation.CommonRules;
using Microsoft.VisualBasic;
using static SYRETEC.Properties.Resources;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using System.Resources;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace SYRETEC.ZALVALIX.MAGIC.MasterTemplate
{
    public class MasterTemplateNonFixedDetail : BusinessBase
    {
        #region " Constructors "

        /// <summary>
        /// Initialize registers every rule and already runs one validation pass, so a new instance
        /// has its broken-rule state before any property is assigned.
        /// </summary>
        public MasterTemplateNonFixedDetail() : base()
        {
            Initialize();
        }

        /// <summary>
        /// Initialize has already validated once, so passing true runs the whole rule set a second
        /// time right after.
        /// </summary>
        public MasterTemplateNonFixedDetail(bool withValidation) : base()
        {
            Initialize();
            if (withValidation)
                ValidationEngine.Validate();
        }

        #endregion

        #region " Private Instance Variables "

        /// <summary>
        /// Each editable value uses three fields. _cur is the live value behind the public
        /// property. _old is the snapshot taken by BeginEdit and put back by CancelEdit. _ori is
        /// the copy taken by ApplyEdit. The same triple repeats for every editable field below.
        /// </summary>
        private int _curPosition;
        private int _oldPosition;
        private int _oriPosition;

        private string _curFieldName;
        private string _oldFieldName;
        private string _oriFieldName;

        private string _curDataType;
        private string _oldDataType;
        private string _oriDataType;

        private string _curDateFormat;
        private string _oldDateFormat;
        private string _oriDateFormat;

        private int? _curDataLength;
        private int? _oldDataLength;
        private int? _oriDataLength;

        private bool _curMandatory;
        private bool _oldMandatory;
        private bool _oriMandatory;

        private bool _curCarriageReturn;
        private bool _oldCarriageReturn;
        private bool _oriCarriageReturn;

        private string _curDefaultValue;
        private string _oldDefaultValue;
        private string _oriDefaultValue;

        private string _curDataSample;
        private string _oldDataSample;
        private string _oriDataSample;

        private string _curMapSeparator;
        private string _oldMapSeparator;
        private string _oriMapSeparator;

        private bool _curHeader;
        private bool _oldHeader;
        private bool _oriHeader;

        private string _curDetail;
        private string _oldDetail;
        private string _oriDetail;

        private bool _curTrailer;
        private bool _oldTrailer;
        private bool _oriTrailer;

        private string _curCreatedBy;
        private DateTime _curCreatedDate;
        private string _curModifiedBy;
        private DateTime _curModifiedDate;
        private string _oriModifiedBy;
        private DateTime _oriModifiedDate;

        #endregion

        #region " Public Instance Variables "

        /// <summary>
        /// Notification fires only on a real change, so assigning the same position again raises
        /// nothing.
        /// </summary>
        public int Position
        {
            get { return _curPosition; }
            set { if (_curPosition != value) { _curPosition = value; OnPropertyChanged("Position"); } }
        }

        public string FieldName
        {
            get { return _curFieldName; }
            // A null assignment is ignored outright: the old name stays and no notification fires.
            // Non-null input is trimmed before the comparison, so setting "  Amount " when the
            // name is already "Amount" raises no change.
            set { if (value is object) { value = value.Trim(); if (_curFieldName != value) { _curFieldName = value; OnPropertyChanged("FieldName"); } } }
        }

        public string DataType
        {
            get { return _curDataType; }
            set { if (value is object) { value = value.Trim(); if (_curDataType != value) { _curDataType = value; OnPropertyChanged("DataType"); } } }
        }

        public string DateFormat
        {
            get { return _curDateFormat; }
            set { if (value is object) { value = value.Trim(); if (_curDateFormat != value) { _curDateFormat = value; OnPropertyChanged("DateFormat"); } } }
        }

        public int? DataLength
        {
            get { return _curDataLength; }
            // Both sides have a value: it notifies only when the numbers differ, e.g. 5 to 5 is
            // silent and 5 to 8 notifies. Both null: it returns with nothing done. Exactly one
            // null: it always assigns and notifies, so null to 5 and 5 to null both raise
            // DataLength, which OnPropertyChanged then cascades.
            set { if (_curDataLength.HasValue && value.HasValue) { if (_curDataLength.Value != value.Value) { _curDataLength = value; OnPropertyChanged("DataLength"); } } else { if (!_curDataLength.HasValue && !value.HasValue) { return; } _curDataLength = value; OnPropertyChanged("DataLength"); } }
        }

        public bool Mandatory
        {
            get { return _curMandatory; }
            set { if (_curMandatory != value) { _curMandatory = value; OnPropertyChanged("Mandatory"); } }
        }

        public bool CarriageReturn
        {
            get { return _curCarriageReturn; }
            set { if (_curCarriageReturn != value) { _curCarriageReturn = value; OnPropertyChanged("CarriageReturn"); } }
        }

        public string DefaultValue
        {
            get { return _curDefaultValue; }
            // Unlike the trimmed string setters, this one accepts null and keeps surrounding
            // spaces. The rules that split this comma list on ',' trim each item themselves.
            set { if (_curDefaultValue != value) { _curDefaultValue = value; OnPropertyChanged("DefaultValue"); } }
        }

        public string DataSample
        {
            get { return _curDataSample; }
            set { if (value is object) { value = value.Trim(); if (_curDataSample != value) { _curDataSample = value; OnPropertyChanged("DataSample"); } } }
        }

        public string MapSeparator
        {
            get { return _curMapSeparator; }
            // Not trimmed and null is accepted, so a blank or whitespace separator is stored
            // exactly as given.
            set { if (_curMapSeparator != value) { _curMapSeparator = value; OnPropertyChanged("MapSeparator"); } }
        }

        public bool Header
        {
            get { return _curHeader; }
            set { if (_curHeader != value) { _curHeader = value; OnPropertyChanged("Header"); } }
        }

        public string Detail
        {
            get { return _curDetail; }
            // Same handling as FieldName: null is ignored, and other text is trimmed before
            // comparing.
            set { if (value is object) { value = value.Trim(); if (_curDetail != value) { _curDetail = value; OnPropertyChanged("Detail"); } } }
        }

        public bool Trailer
        {
            get { return _curTrailer; }
            set { if (_curTrailer != value) { _curTrailer = value; OnPropertyChanged("Trailer"); } }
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

        #region " Object Edit "
        /// <summary>
        /// Copies every current value into the original copies. The _old snapshot is left as it
        /// was, no notification is raised, and the creation and modification fields are not
        /// touched.
        /// </summary>
        public override void ApplyEdit()
        {
            _oriPosition = _curPosition;
            _oriFieldName = _curFieldName;
            _oriDataType = _curDataType;
            _oriDateFormat = _curDateFormat;
            _oriDataLength = _curDataLength;
            _oriMandatory = _curMandatory;
            _oriCarriageReturn = _curCarriageReturn;
            _oriDefaultValue = _curDefaultValue;
            _oriDataSample = _curDataSample;
            _oriMapSeparator = _curMapSeparator;
            _oriHeader = _curHeader;
            _oriDetail = _curDetail;
            _oriTrailer = _curTrailer;
        }

        /// <summary>
        /// Snapshots current values into the _old fields. A second BeginEdit overwrites the first
        /// snapshot, so only one level of undo exists.
        /// </summary>
        public override void BeginEdit()
        {
            _oldPosition = _curPosition;
            _oldFieldName = _curFieldName;
            _oldDataType = _curDataType;
            _oldDateFormat = _curDateFormat;
            _oldDataLength = _curDataLength;
            _oldMandatory = _curMandatory;
            _oldCarriageReturn = _curCarriageReturn;
            _oldDefaultValue = _curDefaultValue;
            _oldDataSample = _curDataSample;
            _oldMapSeparator = _curMapSeparator;
            _oldHeader = _curHeader;
            _oldDetail = _curDetail;
            _oldTrailer = _curTrailer;
        }

        /// <summary>
        /// Restores the BeginEdit snapshot by writing fields directly, bypassing the setters. No
        /// change notification is raised, and the OnPropertyChanged cascade does not run for the
        /// restored values. Original copies stay untouched.
        /// </summary>
        public override void CancelEdit()
        {
            _curPosition = _oldPosition;
            _curFieldName = _oldFieldName;
            _curDataType = _oldDataType;
            _curDateFormat = _oldDateFormat;
            _curDataLength = _oldDataLength;
            _curMandatory = _oldMandatory;
            _curCarriageReturn = _oldCarriageReturn;
            _curDefaultValue = _oldDefaultValue;
            _curDataSample = _oldDataSample;
            _curMapSeparator = _oldMapSeparator;
            _curHeader = _oldHeader;
            _curDetail = _oldDetail;
            _curTrailer = _oldTrailer;
        }
        #endregion

        #region " Custom XmlSerialize "

        /// <summary>
        /// Reads the base part first, then each value in the same order WriteXml writes it. Element
        /// names are the field names, so renaming a field means changing both methods together.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            try
            {
                base.ReadXml(reader);
                string curPosition = ReadXMLElement(reader, "_curPosition");
                string oldPosition = ReadXMLElement(reader, "_oldPosition");
                string oriPosition = ReadXMLElement(reader, "_oriPosition");
                // A null or empty element gives position 0. Any other text must parse as an int,
                // or int.Parse throws into the catch below.
                _curPosition = !string.IsNullOrEmpty(curPosition) ? int.Parse(curPosition) : 0;
                _oldPosition = !string.IsNullOrEmpty(oldPosition) ? int.Parse(oldPosition) : 0;
                _oriPosition = !string.IsNullOrEmpty(oriPosition) ? int.Parse(oriPosition) : 0;
                _curFieldName = Conversions.ToString(ReadXMLElement(reader, "_curFieldName"));
                _oldFieldName = Conversions.ToString(ReadXMLElement(reader, "_oldFieldName"));
                _oriFieldName = Conversions.ToString(ReadXMLElement(reader, "_oriFieldName"));
                _curDataType = Conversions.ToString(ReadXMLElement(reader, "_curDataType"));
                _oldDataType = Conversions.ToString(ReadXMLElement(reader, "_oldDataType"));
                _oriDataType = Conversions.ToString(ReadXMLElement(reader, "_oriDataType"));
                _curDateFormat = Conversions.ToString(ReadXMLElement(reader, "_curDateFormat"));
                _oldDateFormat = Conversions.ToString(ReadXMLElement(reader, "_oldDateFormat"));
                _oriDateFormat = Conversions.ToString(ReadXMLElement(reader, "_oriDateFormat"));

                string curDataLength = ReadXMLElement(reader, "_curDataLength");
                string oldDataLength = ReadXMLElement(reader, "_oldDataLength");
                string oriDataLength = ReadXMLElement(reader, "_oriDataLength");
                // Empty or null text becomes 0, never null. A length that was null when written
                // can therefore come back as 0. E01000070 then rejects it, because it only skips
                // the check when the length is null.
                _curDataLength = new int?(!string.IsNullOrEmpty(curDataLength) ? int.Parse(curDataLength) : 0);
                _oldDataLength = new int?(!string.IsNullOrEmpty(oldDataLength) ? int.Parse(oldDataLength) : 0);
                _oriDataLength = new int?(!string.IsNullOrEmpty(oriDataLength) ? int.Parse(oriDataLength) : 0);

                // bool.Parse throws on null and on text other than True/False (case and
                // surrounding white space are ignored). A Mandatory element that is absent or
                // empty therefore aborts the whole read.
                _curMandatory = bool.Parse(ReadXMLElement(reader, "_curMandatory"));
                _oldMandatory = bool.Parse(ReadXMLElement(reader, "_oldMandatory"));
                _oriMandatory = bool.Parse(ReadXMLElement(reader, "_oriMandatory"));

                // Unlike Mandatory, Header and Trailer, only a null result is tolerated here and
                // read as false. An empty string still reaches bool.Parse and throws.
                string curCarriageReturn = ReadXMLElement(reader, "_curCarriageReturn");
                if (curCarriageReturn is null) _curCarriageReturn = false; else _curCarriageReturn = bool.Parse(curCarriageReturn);
                string oldCarriageReturn = ReadXMLElement(reader, "_oldCarriageReturn");
                if (oldCarriageReturn is null) _oldCarriageReturn = false; else _oldCarriageReturn = bool.Parse(oldCarriageReturn);
                string oriCarriageReturn = ReadXMLElement(reader, "_oriCarriageReturn");
                if (oriCarriageReturn is null) _oriCarriageReturn = false; else _oriCarriageReturn = bool.Parse(oriCarriageReturn);

                _curDefaultValue = Conversions.ToString(ReadXMLElement(reader, "_curDefaultValue"));
                _oldDefaultValue = Conversions.ToString(ReadXMLElement(reader, "_oldDefaultValue"));
                _oriDefaultValue = Conversions.ToString(ReadXMLElement(reader, "_oriDefaultValue"));
                _curDataSample = Conversions.ToString(ReadXMLElement(reader, "_curDataSample"));
                _oldDataSample = Conversions.ToString(ReadXMLElement(reader, "_oldDataSample"));
                _oriDataSample = Conversions.ToString(ReadXMLElement(reader, "_oriDataSample"));
                _curMapSeparator = Conversions.ToString(ReadXMLElement(reader, "_curMapSeparator"));
                _oldMapSeparator = Conversions.ToString(ReadXMLElement(reader, "_oldMapSeparator"));
                _oriMapSeparator = Conversions.ToString(ReadXMLElement(reader, "_oriMapSeparator"));
                _curHeader = bool.Parse(ReadXMLElement(reader, "_curHeader"));
                _oldHeader = bool.Parse(ReadXMLElement(reader, "_oldHeader"));
                _oriHeader = bool.Parse(ReadXMLElement(reader, "_oriHeader"));
                _curDetail = Conversions.ToString(ReadXMLElement(reader, "_curDetail"));
                _oldDetail = Conversions.ToString(ReadXMLElement(reader, "_oldDetail"));
                _oriDetail = Conversions.ToString(ReadXMLElement(reader, "_oriDetail"));
                _curTrailer = bool.Parse(ReadXMLElement(reader, "_curTrailer"));
                _oldTrailer = bool.Parse(ReadXMLElement(reader, "_oldTrailer"));
                _oriTrailer = bool.Parse(ReadXMLElement(reader, "_oriTrailer"));

                // Consumes the closing tag of this object's element. The dirty flag is then
                // cleared, so an object that was just read in does not count as edited.
                reader.ReadEndElement();
                _isDirty = false;
            }
            catch (Exception ex)
            {
                // Any parse failure is shown in a message box and rethrown, so the caller does
                // not continue with a partly read field.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// The base part is written before the triples, and element order mirrors ReadXml exactly.
        /// Only the editable triples are written here. The creation and modification fields are not
        /// among them.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            WriteXmlElement(writer, "_curPosition", _curPosition);
            WriteXmlElement(writer, "_oldPosition", _oldPosition);
            WriteXmlElement(writer, "_oriPosition", _oriPosition);
            WriteXmlElement(writer, "_curFieldName", _curFieldName);
            WriteXmlElement(writer, "_oldFieldName", _oldFieldName);
            WriteXmlElement(writer, "_oriFieldName", _oriFieldName);
            WriteXmlElement(writer, "_curDataType", _curDataType);
            WriteXmlElement(writer, "_oldDataType", _oldDataType);
            WriteXmlElement(writer, "_oriDataType", _oriDataType);
            WriteXmlElement(writer, "_curDateFormat", _curDateFormat);
            WriteXmlElement(writer, "_oldDateFormat", _oldDateFormat);
            WriteXmlElement(writer, "_oriDateFormat", _oriDateFormat);
            WriteXmlElement(writer, "_curDataLength", _curDataLength);
            WriteXmlElement(writer, "_oldDataLength", _oldDataLength);
            WriteXmlElement(writer, "_oriDataLength", _oriDataLength);
            WriteXmlElement(writer, "_curMandatory", _curMandatory);
            WriteXmlElement(writer, "_oldMandatory", _oldMandatory);
            WriteXmlElement(writer, "_oriMandatory", _oriMandatory);
            WriteXmlElement(writer, "_curCarriageReturn", _curCarriageReturn);
            WriteXmlElement(writer, "_oldCarriageReturn", _oldCarriageReturn);
            WriteXmlElement(writer, "_oriCarriageReturn", _oriCarriageReturn);
            WriteXmlElement(writer, "_curDefaultValue", _curDefaultValue);
            WriteXmlElement(writer, "_oldDefaultValue", _oldDefaultValue);
            WriteXmlElement(writer, "_oriDefaultValue", _oriDefaultValue);
            WriteXmlElement(writer, "_curDataSample", _curDataSample);
            WriteXmlElement(writer, "_oldDataSample", _oldDataSample);
            WriteXmlElement(writer, "_oriDataSample", _oriDataSample);
            WriteXmlElement(writer, "_curMapSeparator", _curMapSeparator);
            WriteXmlElement(writer, "_oldMapSeparator", _oldMapSeparator);
            WriteXmlElement(writer, "_oriMapSeparator", _oriMapSeparator);
            WriteXmlElement(writer, "_curHeader", _curHeader);
            WriteXmlElement(writer, "_oldHeader", _oldHeader);
            WriteXmlElement(writer, "_oriHeader", _oriHeader);
            WriteXmlElement(writer, "_curDetail", _curDetail);
            WriteXmlElement(writer, "_oldDetail", _oldDetail);
            WriteXmlElement(writer, "_oriDetail", _oriDetail);
            WriteXmlElement(writer, "_curTrailer", _curTrailer);
            WriteXmlElement(writer, "_oldTrailer", _oldTrailer);
            WriteXmlElement(writer, "_oriTrailer", _oriTrailer);
        }

        #endregion "Custom XmlSerialize"

        /// <summary>
        /// Child objects are refused. FileMode.Create makes a new file or truncates an existing
        /// one, so the previous contents are lost as soon as the stream opens.
        /// </summary>
        public void SaveToFile(string filename)
        {
            if (IsChild)
                throw new Exception("Unable to save child object");
            XmlSerializer serializer = new XmlSerializer(typeof(MasterTemplateNonFixedDetail));
            FileStream stream = System.IO.File.Open(filename, FileMode.Create);
            serializer.Serialize(stream, this);
            stream.Close();
        }

        /// <summary>
        /// Deserializes into a separate instance and copies its state into this one through Clone,
        /// so existing references to this object see the loaded values. FileMode.Open throws if the
        /// file does not exist. Validate then recomputes the broken rules for the loaded values.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            if (IsChild)
                throw new Exception("Unable to load child object");
            MasterTemplateNonFixedDetail savedObject;
            XmlSerializer deserializer = new XmlSerializer(typeof(MasterTemplateNonFixedDetail));
            FileStream stream = System.IO.File.Open(filename, FileMode.Open);
            savedObject = (MasterTemplateNonFixedDetail)deserializer.Deserialize(stream);
            stream.Close();
            Clone(savedObject);
            Validate();
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other BusinessBase type. All three copies
        /// of every editable value are copied by direct field assignment, so no change notification
        /// fires.
        /// </summary>
        protected override void Clone(BusinessBase obj)
        {
            base.Clone(obj);
            var obj2 = (MasterTemplateNonFixedDetail)obj;
            _curPosition = obj2._curPosition;
            _oldPosition = obj2._oldPosition;
            _oriPosition = obj2._oriPosition;
            _curFieldName = obj2._curFieldName;
            _oldFieldName = obj2._oldFieldName;
            _oriFieldName = obj2._oriFieldName;
            _curDataType = obj2._curDataType;
            _oldDataType = obj2._oldDataType;
            _oriDataType = obj2._oriDataType;
            _curDateFormat = obj2._curDateFormat;
            _oldDateFormat = obj2._oldDateFormat;
            _oriDateFormat = obj2._oriDateFormat;
            _curDataLength = obj2._curDataLength;
            _oldDataLength = obj2._oldDataLength;
            _oriDataLength = obj2._oriDataLength;
            _curMandatory = obj2._curMandatory;
            _oldMandatory = obj2._oldMandatory;
            _oriMandatory = obj2._oriMandatory;
            _curCarriageReturn = obj2._curCarriageReturn;
            _oldCarriageReturn = obj2._oldCarriageReturn;
            _oriCarriageReturn = obj2._oriCarriageReturn;
            _curDefaultValue = obj2._curDefaultValue;
            _oldDefaultValue = obj2._oldDefaultValue;
            _oriDefaultValue = obj2._oriDefaultValue;
            _curDataSample = obj2._curDataSample;
            _oldDataSample = obj2._oldDataSample;
            _oriDataSample = obj2._oriDataSample;
            _curMapSeparator = obj2._curMapSeparator;
            _oldMapSeparator = obj2._oldMapSeparator;
            _oriMapSeparator = obj2._oriMapSeparator;
            _curHeader = obj2._curHeader;
            _oldHeader = obj2._oldHeader;
            _oriHeader = obj2._oriHeader;
            _curDetail = obj2._curDetail;
            _oldDetail = obj2._oldDetail;
            _oriDetail = obj2._oriDetail;
            _curTrailer = obj2._curTrailer;
            _oldTrailer = obj2._oldTrailer;
            _oriTrailer = obj2._oriTrailer;
        }

        /// <summary>
        /// Extra notifications go out for properties whose rules depend on the changed one. A
        /// DataType change re-notifies DateFormat (E01000050/E01000060), DataSample and
        /// DefaultValue (E01000120). A DataLength change re-notifies DataSample and DefaultValue
        /// (E01000100). The recursive calls end because those dependent names match neither branch.
        /// The null-coalescing turns a null name into "", which never matches.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if ((propertyName ?? "") == ("DataType" ?? ""))
            {
                OnPropertyChanged("DateFormat");
                OnPropertyChanged("DataSample");
                OnPropertyChanged("DefaultValue");
            }
            else if ((propertyName ?? "") == ("DataLength" ?? ""))
            {
                OnPropertyChanged("DataSample");
                OnPropertyChanged("DefaultValue");
            }
        }

        /// <summary>
        /// Rules are attached per property name, and several properties carry more than one rule.
        /// DefaultValue and DataSample each get the same length, type and delimiter checks. The
        /// closing Validate call evaluates them all once against the values set so far.
        /// </summary>
        protected override void Initialize()
        {
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("FieldName", "Field Name"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("DataType", "Data Type"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("DataLength", "Data Length"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("Detail", "Detail"));

            // must start with alphabet (A-Z)
            ValidationEngine.AddValidationRule(E01000040, new ValidationArgs("FieldName", "Field Name"));
            // These two rules form a pair: a date format is required when DataType is exactly
            // "DateTime" and rejected for any other type.
            ValidationEngine.AddValidationRule(E01000050, new ValidationArgs("DateFormat", "Date Format"));
            ValidationEngine.AddValidationRule(E01000060, new ValidationArgs("DateFormat", "Date Format"));
            ValidationEngine.AddValidationRule(E01000070, new ValidationArgs("DataLength", "Data Length"));
            ValidationEngine.AddValidationRule(E01000100, new ValidationArgs("DefaultValue", "Default Value"));
            ValidationEngine.AddValidationRule(E01000120, new ValidationArgs("DefaultValue", "Default Value"));
            ValidationEngine.AddValidationRule(E01000100, new ValidationArgs("DataSample", "Data Sample"));
            ValidationEngine.AddValidationRule(E01000120, new ValidationArgs("DataSample", "Data Sample"));
            // The character class matches any single ';', '@' or '^'. As the message says, these
            // are refused as delimiters and ',' is expected instead, which matches the comma split
            // used by E01000100 and E01000120.
            ValidationEngine.AddValidationRule(RegExMatch, new RegExValidationArgs("DefaultValue", "[;@^]+?", "Default Value", "(;, @,^) cannot be used as delimiter for '{0}'. Please key in ','", true));
            ValidationEngine.AddValidationRule(RegExMatch, new RegExValidationArgs("DataSample", "[;@^]+?", "Data Sample", "(;, @,^) cannot be used as delimiter for '{0}'. Please key in ','", true));

            ValidationEngine.Validate();
        }

        #region "Custom Validation"

        /// <summary>
        /// Reads the named property through HelperModule.CallByName and checks its first character
        /// after upper-casing. For example, "amount" passes because 'a' becomes 'A', "9amount"
        /// fails, and "émis" fails because 'É' is above 'Z'. Empty or null values pass, which
        /// leaves them to StringRequired.
        /// </summary>
        public bool E01000040(object target, ValidationArgs e)
        {
            try
            {
                string sDBVal = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
                if (!HelperModule.IsNothingOrEmptyString(sDBVal))
                {
                    if (sDBVal.Substring(0, 1).ToUpper()[0] < 'A' | sDBVal.Substring(0, 1).ToUpper()[0] > 'Z')
                    {
                        e.Description = string.Format(MsgReader.GetString("E01000040"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception during the check, including a failed property lookup, makes the
                // rule pass.
                return true;
            }
        }

        /// <summary>
        /// Checks this instance's DataType rather than reading it from target. The comparison is
        /// case-sensitive, so "datetime" does not count as a date type and no format is required
        /// for it.
        /// </summary>
        public bool E01000050(object target, ValidationArgs e)
        {
            try
            {
                string sDBVal = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
                if (DataType == "DateTime" && HelperModule.IsNothingOrEmptyString(sDBVal))
                {
                    e.Description = string.Format(MsgReader.GetString("E01000050"), ValidationArgs.GetFriendlyPropertyName(e));
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// This is the mirror of E01000050. For example, DataType "Number" with DateFormat
        /// "dd/MM/yyyy" fails, while the same format with "DateTime" passes.
        /// </summary>
        public bool E01000060(object target, ValidationArgs e)
        {
            try
            {
                string sDBVal = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
                if (DataType != "DateTime" && !HelperModule.IsNothingOrEmptyString(sDBVal))
                {
                    e.Description = string.Format(MsgReader.GetString("E01000060"), ValidationArgs.GetFriendlyPropertyName(e));
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Ignores target and reads DataLength directly. A null length gives an empty string and
        /// passes. 0 or -3 fail, and 5 passes.
        /// </summary>
        public bool E01000070(object target, ValidationArgs e)
        {
            try
            {
                string sDBVal = "" + DataLength;
                if (!HelperModule.IsNothingOrEmptyString(sDBVal) && DataLength <= 0)
                {
                    e.Description = string.Format(MsgReader.GetString("E01000070"), ValidationArgs.GetFriendlyPropertyName(e));
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Splits the value on ',' and compares each non-empty item's trimmed length against
        /// DataLength. For example, with DataLength 3, "AB, ABCD" fails on "ABCD" (4 &gt; 3). When
        /// DataLength is null, the lifted comparison is false and every item passes.
        /// </summary>
        public bool E01000100(object target, ValidationArgs e)
        {
            try
            {
                string sDBVal = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
                if (!HelperModule.IsNothingOrEmptyString(sDBVal))
                {
                    string[] sDefaultValues = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get)).Split(',');
                    foreach (string str in sDefaultValues)
                    {
                        if (!HelperModule.IsNothingOrEmptyString(str))
                        {
                            // Trimming here means "AB " counts as 2 characters, even though
                            // DefaultValue itself is stored untrimmed.
                            if (str.Trim().Length > DataLength)
                            {
                                e.Description = string.Format(MsgReader.GetString("E01000100"), ValidationArgs.GetFriendlyPropertyName(e));
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Reads DataType and DateFormat from target by name, unlike E01000050, which uses this
        /// instance. Each non-empty comma item is then checked against the type. "DateTime" items
        /// must match DateFormat through HelperModule.IsDateDataType, and "Number" items must
        /// satisfy Information.IsNumeric. Any other data type gets no content check.
        /// </summary>
        public bool E01000120(object target, ValidationArgs e)
        {
            try
            {
                string sDBVal = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
                if (!HelperModule.IsNothingOrEmptyString(sDBVal))
                {
                    string sDataType = HelperModule.NoNullString(Interaction.CallByName(target, "DataType", CallType.Get));
                    string sDateFormat = HelperModule.NoNullString(Interaction.CallByName(target, "DateFormat", CallType.Get));
                    string[] sDefaultValues = sDBVal.Split(',');
                    foreach (string str in sDefaultValues)
                    {
                        if (sDataType == "DateTime" && !HelperModule.IsNothingOrEmptyString(str))
                        {
                            if (!HelperModule.IsDateDataType(str.Trim(), sDateFormat))
                            {
                                e.Description = string.Format(MsgReader.GetString("E01000120"), ValidationArgs.GetFriendlyPropertyName(e));
                                return false;
                            }
                        }
                        else if (sDataType == "Number" && !HelperModule.IsNothingOrEmptyString(str))
                        {
                            // For example, DataType "Number" with "12, x" passes on "12" and fails
                            // on "x". Unlike the DateTime branch, the item is passed here without
                            // trimming.
                            if (!Information.IsNumeric(str))
                            {
                                e.Description = string.Format(MsgReader.GetString("E01000120"), ValidationArgs.GetFriendlyPropertyName(e));
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // As with the other custom rules, an exception thrown while checking is treated as
                // a pass rather than a broken rule.
                return true;
            }
        }
        #endregion

        #region "Private Properties"
        /// <summary>
        /// Rule messages are looked up by rule code in the resources of the assembly that holds
        /// ZALVALIXExceptionManager. {0} in each message receives the friendly property name.
        /// </summary>
        private static readonly ResourceManager MsgReader = new ResourceManager("SYRETEC.Properties.Resources", Assembly.GetAssembly(typeof(MAGIC.Common.MyException.ZALVALIXExceptionManager)));
        #endregion
    }
}
