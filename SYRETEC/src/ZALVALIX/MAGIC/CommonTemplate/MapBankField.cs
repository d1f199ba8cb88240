/*
 * Holds one bank-side field of a mapping template: its layout settings (data type, date format,
 * length, position, default value, decimal handling), which record parts it belongs to, and the
 * source fields mapped onto it. Every editable setting keeps three copies: the live value behind
 * the property, a snapshot that BeginEdit takes and CancelEdit restores, and a baseline that
 * ApplyEdit overwrites with the live values. ReadXml and WriteXml move all three copies plus the
 * mapped source fields in one fixed element order, and SaveToFile and LoadFromFile run
 * XmlSerializer over them for top-level objects only. A single validation rule, registered in the
 * constructor, fails a mandatory field that has neither a mapped source field nor a translator
 * setting in its owning template.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    [Serializable]
    public class MapBankField : BusinessBase
    {
        /// <summary>
        /// Looks up message texts in the named resource set inside the assembly that defines
        /// ZALVALIXExceptionManager; MapExists builds its error text from it.
        /// </summary>
        private static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", Assembly.GetAssembly(typeof(ZALVALIXExceptionManager)));
        /// <summary>
        /// Each setting below is a _cur/_old/_ori triple: _cur backs the property, BeginEdit fills
        /// _old and CancelEdit copies it back, and ApplyEdit fills _ori. A new setting must be
        /// added to BeginEdit, CancelEdit, ApplyEdit, ReadXml, WriteXml, Clone and CopyTo alike.
        /// </summary>
        private string _curBankField;
        private string _oldBankField;
        private string _oriBankField;

        private string _curBankSampleValue;
        private string _oldBankSampleValue;
        private string _oriBankSampleValue;

        private string _curMapSeparator;
        private string _oldMapSeparator;
        private string _oriMapSeparator;

        private bool _curMandatory;
        private bool _oldMandatory;
        private bool _oriMandatory;

        private bool _curCarriageReturn;
        private bool _oldCarriageReturn;
        private bool _oriCarriageReturn;

        private bool _curHeader;
        private bool _oldHeader;
        private bool _oriHeader;

        /// <summary>
        /// Unlike Header and Trailer this is a string; BankFieldExt turns "Yes", "Transaction",
        /// "Advice", "Payment", "WHT" and "Invoice" into distinct letters, and any other value adds
        /// none.
        /// </summary>
        private string _curDetail;
        private string _oldDetail;
        private string _oriDetail;

        private bool _curTrailer;
        private bool _oldTrailer;
        private bool _oriTrailer;


        /// <summary>
        /// Only one copy exists: BeginEdit, CancelEdit and ApplyEdit leave the mapped source fields
        /// alone, so cancelling an edit does not undo mapping changes.
        /// </summary>
        MapSourceFieldCollection _curMappedSourceFields = new MapSourceFieldCollection();

        private string _curDataType;
        private string _oldDataType;
        private string _oriDataType;

        private string _curDateFormat;
        private string _oldDateFormat;
        private string _oriDateFormat;

        /// <summary>
        /// Nullable in memory, but ReadXml turns an empty or missing stored value into 0 rather
        /// than null.
        /// </summary>
        private int? _curDataLength;
        private int? _oldDataLength;
        private int? _oriDataLength;

        private int _curPosition;
        private int _oldPosition;
        private int _oriPosition;

        private string _curDefaultValue;
        private string _oldDefaultValue;
        private string _oriDefaultValue;

        private string _curIncludeDecimal;
        private string _oldIncludeDecimal;
        private string _oriIncludeDecimal;

        private string _curDecimalSeparator;
        private string _oldDecimalSeparator;
        private string _oriDecimalSeparator;

        /// <summary>
        /// Exposed read-only; WriteXml and Clone leave these out, while CopyTo carries them to the
        /// duplicate.
        /// </summary>
        private string _curCreatedBy;
        private DateTime _curCreatedDate;
        private string _curModifiedBy;
        private DateTime _curModifiedDate;

        private string _oriModifiedBy;
        private DateTime _oriModifiedDate;

        /// <summary>
        /// Initialize registers the validation rule and runs it once, so a new object starts out
        /// validated.
        /// </summary>
        public MapBankField()
        {
            Initialize();
        }

        /// <summary>
        /// Builds a display label "[M or O][part letters]BankField": Header adds H, Trailer adds T,
        /// and a recognised Detail value adds one letter. Example: Mandatory true, Header true,
        /// Detail "Payment", Trailer false and BankField "Amount" give "[M][Hp]Amount"; an optional
        /// field with no parts gives "[O][]Amount".
        /// </summary>
        public string BankFieldExt
        {
            get
            {
                string bankFieldExt = "";
                bankFieldExt += (Header ? "H" : "");
                bankFieldExt += (Detail == "Yes" ? "D" : "");
                // Detail holds a single value, so at most one of these letters, or D for "Yes", is
                // added between H and T.
                bankFieldExt += (Detail == "Transaction" ? "t" : "");
                bankFieldExt += (Detail == "Advice" ? "a" : "");
                bankFieldExt += (Detail == "Payment" ? "p" : "");
                bankFieldExt += (Detail == "WHT" ? "w" : "");
                bankFieldExt += (Detail == "Invoice" ? "i" : "");
                bankFieldExt += (Trailer ? "T" : "");
                return string.Format("[{0}][{1}]{2}",
                        (Mandatory ? "M" : "O"),
                        bankFieldExt,
                        BankField);
            }
        }

        /// <summary>
        /// Joins the source field names with "||" and cuts the trailing pair; names A and B give
        /// "A||B", and no mapped fields give an empty string.
        /// </summary>
        public string MappedFields
        {
            get
            {
                string mappedfields = "";
                foreach (MapSourceField sf in MappedSourceFields)
                    mappedfields += sf.SourceFieldName + "||";
                if (mappedfields.IndexOf("||") != -1)
                    mappedfields = mappedfields.Substring(0, mappedfields.Length - 2);
                return mappedfields;
            }
        }

        /// <summary>
        /// Concatenates the mapped source values into one string, adding MapSeparator and, when
        /// CarriageReturn is set, a newline after each non-empty value; an empty or null value adds
        /// no text and no separator.
        /// </summary>
        public string MappedValues
        {
            get
            {
                string mappedvalues = "";
                int count = 1;
                foreach (MapSourceField sf in MappedSourceFields)
                {
                    if (!string.IsNullOrEmpty(sf.SourceFieldValue))
                    {
                        mappedvalues += sf.SourceFieldValue + MapSeparator;
                        if(CarriageReturn)
                            mappedvalues += Environment.NewLine;

                        // For this bank field the whole running string is padded with spaces after
                        // each entry: to 35 characters after the first, 105 after the second, 140
                        // after any later one. PadRight never shortens, so a longer string stays
                        // as it is. Example: first value "ABC" with separator "," gives "ABC,"
                        // padded to 35 characters.
                        if (BankField == "Intermediary Bank/Branch/Address")
                        {
                            if (count == 1)
                                mappedvalues = mappedvalues.PadRight(35, ' ');
                            else if (count == 2)
                                mappedvalues = mappedvalues.PadRight(105, ' ');
                            else
                                mappedvalues = mappedvalues.PadRight(140, ' ');
                        }
                    }
                    else
                    {
                        // An empty value adds nothing but still goes through the same padding, so
                        // the fixed widths are reached even when an entry is blank.
                        mappedvalues += sf.SourceFieldValue;

                        if (BankField == "Intermediary Bank/Branch/Address")
                        {
                            if (count == 1)
                                mappedvalues = mappedvalues.PadRight(35, ' ');
                            else if (count == 2)
                                mappedvalues = mappedvalues.PadRight(105, ' ');
                            else
                                mappedvalues = mappedvalues.PadRight(140, ' ');
                        }
                    }
                    // count advances for empty entries too, so the padding width follows the
                    // entry's place in the list, not the number of filled values.
                    count++;
                }
                // Cuts one separator's length, plus the newline's length when CarriageReturn is
                // set, off the end; this happens only when the separator is non-empty and occurs
                // somewhere in the string. Example: values "X" and "Y" with "," and no newline
                // build "X,Y," and return "X,Y".
                if (MapSeparator != null)
                {
                    if (!string.IsNullOrEmpty(MapSeparator) &&mappedvalues.IndexOf(MapSeparator) != -1)
                    {
                        if (CarriageReturn)
                            mappedvalues = mappedvalues.Substring(0, mappedvalues.Length - MapSeparator.Length - Environment.NewLine.Length);
                        else
                            mappedvalues = mappedvalues.Substring(0, mappedvalues.Length - MapSeparator.Length);
                    }
                }
                return mappedvalues;
            }
        }

        public string BankField
        {
            get { return _curBankField; }
            set
            {
                // String setters here trim before comparing, so input that differs only by outer
                // whitespace is not a change, and OnPropertyChanged is called only when the stored
                // value really changes.
                if (value != null)
                    value = value.Trim();
                if (_curBankField != value)
                {
                    _curBankField = value;
                    OnPropertyChanged("BankField");
                }
            }
        }

        public string BankSampleValue
        {
            get { return _curBankSampleValue; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curBankSampleValue != value)
                {
                    _curBankSampleValue = value;
                    OnPropertyChanged("BankSampleValue");
                }
            }
        }

        /// <summary>
        /// Not trimmed, unlike the other string settings, so a space or tab separator is kept as
        /// entered.
        /// </summary>
        public string MapSeparator
        {
            get { return _curMapSeparator; }
            set
            {
                if (_curMapSeparator != value)
                {
                    _curMapSeparator = value;
                    OnPropertyChanged("MapSeparator");
                }
            }
        }

        public bool Mandatory
        {
            get { return _curMandatory; }
            set
            {
                if (_curMandatory != value)
                {
                    _curMandatory = value;
                    OnPropertyChanged("Mandatory");
                }
            }
        }

        public bool CarriageReturn
        {
            get { return _curCarriageReturn; }
            set
            {
                if (_curCarriageReturn != value)
                {
                    _curCarriageReturn = value;
                    OnPropertyChanged("CarriageReturn");
                }
            }
        }

        public bool Header
        {
            get { return _curHeader; }
            set
            {
                if (_curHeader != value)
                {
                    _curHeader = value;
                    OnPropertyChanged("Header");
                }
            }
        }

        public string Detail
        {
            get { return _curDetail; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curDetail != value)
                {
                    _curDetail = value;
                    OnPropertyChanged("Detail");
                }
            }
        }

        public bool Trailer
        {
            get { return _curTrailer; }
            set
            {
                if (_curTrailer != value)
                {
                    _curTrailer = value;
                    OnPropertyChanged("Trailer");
                }
            }
        }

        public MapSourceFieldCollection MappedSourceFields
        {
            get { return _curMappedSourceFields; }
        }


        public string DataType
        {
            get { return _curDataType; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curDataType != value)
                {
                    _curDataType = value;
                    OnPropertyChanged("DataType");
                }
            }
        }

        public string DateFormat
        {
            get { return _curDateFormat; }
            set
            {
                if (value != null)
                    value = value.Trim();

                if (_curDateFormat != value)
                {
                    _curDateFormat = value;
                    OnPropertyChanged("DateFormat");
                }
            }
        }

        public int? DataLength
        {
            get { return _curDataLength; }
            set
            {
                // Treats null as a value of its own: going from null to a number or back calls
                // OnPropertyChanged, while two equal numbers or two nulls do not.
                if (_curDataLength != null && value != null)
                {
                    if (_curDataLength.Value != value.Value)
                    {
                        _curDataLength = value;
                        OnPropertyChanged("DataLength");
                    }
                }
                else if (_curDataLength != null || value != null)
                {
                    _curDataLength = value;
                    OnPropertyChanged("DataLength");
                }
            }
        }

        public int Position
        {
            get { return _curPosition; }
            set
            {
                if (_curPosition != value)
                {
                    _curPosition = value;
                    OnPropertyChanged("Position");
                }
            }
        }

        public string DefaultValue
        {
            get { return _curDefaultValue; }
            set
            {
                // Null is stored as an empty string and the value is not trimmed, so leading or
                // trailing spaces stay part of the default.
                if (value == null)
                    value = string.Empty;

                if (_curDefaultValue != value)
                {
                    _curDefaultValue = value;
                    OnPropertyChanged("DefaultValue");
                }
            }
        }

        public string IncludeDecimal
        {
            get { return _curIncludeDecimal; }
            set
            {
                if (value != null)
                    value = value.Trim();

                if (_curIncludeDecimal != value)
                {
                    _curIncludeDecimal = value;
                    OnPropertyChanged("IncludeDecimal");
                }
            }
        }

        public string DecimalSeparator
        {
            get { return _curDecimalSeparator; }
            set
            {
                if (value != null)
                    value = value.Trim();

                if (_curDecimalSeparator != value)
                {
                    _curDecimalSeparator = value;
                    OnPropertyChanged("DecimalSeparator");
                }
            }
        }

        #region ICommonDetailAudit Members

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

        #region Public Method

        /// <summary>
        /// Makes the current values the new _ori baseline. The _old snapshot is untouched, so a
        /// later CancelEdit still returns to the values at the last BeginEdit.
        /// </summary>
        public override void ApplyEdit()
        {
            _oriBankField = _curBankField;
            _oriBankSampleValue = _curBankSampleValue;
            _oriMapSeparator = _curMapSeparator;
            _oriMandatory = _curMandatory;
            _oriCarriageReturn = _curCarriageReturn;
            _oriHeader = _curHeader;
            _oriDetail = _curDetail;
            _oriTrailer = _curTrailer;
            _oriDataType = _curDataType;
            _oriDateFormat = _curDateFormat;
            _oriDataLength = _curDataLength;
            _oriPosition = _curPosition;
            _oriDefaultValue = _curDefaultValue;
            _oriIncludeDecimal = _curIncludeDecimal;
            _oriDecimalSeparator = _curDecimalSeparator;
        }

        /// <summary>
        /// Snapshots the current values into _old; calling it again overwrites the earlier
        /// snapshot, so only the latest BeginEdit point can be restored.
        /// </summary>
        public override void BeginEdit()
        {
            _oldBankField = _curBankField;
            _oldBankSampleValue = _curBankSampleValue;
            _oldMapSeparator = _curMapSeparator;
            _oldMandatory = _curMandatory;
            _oldCarriageReturn = _curCarriageReturn;
            _oldHeader = _curHeader;
            _oldDetail = _curDetail;
            _oldTrailer = _curTrailer;
            _oldDataType = _curDataType;
            _oldDateFormat = _curDateFormat;
            _oldDataLength = _curDataLength;
            _oldPosition = _curPosition;
            _oldDefaultValue = _curDefaultValue;
            _oldIncludeDecimal = _curIncludeDecimal;
            _oldDecimalSeparator = _curDecimalSeparator;
        }

        /// <summary>
        /// Writes the _old values straight into the fields, bypassing the setters, so no
        /// OnPropertyChanged calls happen here. Without an earlier BeginEdit or loaded data this
        /// resets the settings to their field defaults.
        /// </summary>
        public override void CancelEdit()
        {
            _curBankField = _oldBankField;
            _curBankSampleValue = _oldBankSampleValue;
            _curMapSeparator = _oldMapSeparator;
            _curMandatory = _oldMandatory;
            _curCarriageReturn = _oldCarriageReturn;
            _curHeader = _oldHeader;
            _curDetail = _oldDetail;
            _curTrailer = _oldTrailer;
            _curDataType = _oldDataType;
            _curDateFormat = _oldDateFormat;
            _curDataLength = _oldDataLength;
            _curPosition = _oldPosition;
            _curDefaultValue = _oldDefaultValue;
            _curIncludeDecimal = _oldIncludeDecimal;
            _curDecimalSeparator = _oldDecimalSeparator;
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Mirrors WriteXml element by element, with the mapped source fields read between Trailer
        /// and DataType; keep both methods in the same order when adding a setting.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            try
            {
                base.ReadXml(reader);
                _curBankField = ReadXMLElement(reader, "_curBankField");
                _oldBankField = ReadXMLElement(reader, "_oldBankField");
                _oriBankField = ReadXMLElement(reader, "_oriBankField");

                _curBankSampleValue = ReadXMLElement(reader, "_curBankSampleValue");
                _oldBankSampleValue = ReadXMLElement(reader, "_oldBankSampleValue");
                _oriBankSampleValue = ReadXMLElement(reader, "_oriBankSampleValue");

                _curMapSeparator = ReadXMLElement(reader, "_curMapSeparator");
                _oldMapSeparator = ReadXMLElement(reader, "_oldMapSeparator");
                _oriMapSeparator = ReadXMLElement(reader, "_oriMapSeparator");

                // A null result converts to false, and "True" or "False" in any letter case are
                // accepted; other text throws into the catch below.
                _curMandatory = Convert.ToBoolean(ReadXMLElement(reader, "_curMandatory"));
                _oldMandatory = Convert.ToBoolean(ReadXMLElement(reader, "_oldMandatory"));
                _oriMandatory = Convert.ToBoolean(ReadXMLElement(reader, "_oriMandatory"));

                // A missing CarriageReturn element leaves the flag false.
                string strVal = ReadXMLElement(reader, "_curCarriageReturn");
                _curCarriageReturn = (strVal != null) ? Convert.ToBoolean(strVal) : false;
                strVal = ReadXMLElement(reader, "_oldCarriageReturn");
                _oldCarriageReturn = (strVal != null) ? Convert.ToBoolean(strVal) : false;
                strVal = ReadXMLElement(reader, "_oriCarriageReturn");
                _oriCarriageReturn = (strVal != null) ? Convert.ToBoolean(strVal) : false;

                _curHeader = Convert.ToBoolean(ReadXMLElement(reader, "_curHeader"));
                _oldHeader = Convert.ToBoolean(ReadXMLElement(reader, "_oldHeader"));
                _oriHeader = Convert.ToBoolean(ReadXMLElement(reader, "_oriHeader"));

                _curDetail = ReadXMLElement(reader, "_curDetail");
                _oldDetail = ReadXMLElement(reader, "_oldDetail");
                _oriDetail = ReadXMLElement(reader, "_oriDetail");

                _curTrailer = Convert.ToBoolean(ReadXMLElement(reader, "_curTrailer"));
                _oldTrailer = Convert.ToBoolean(ReadXMLElement(reader, "_oldTrailer"));
                _oriTrailer = Convert.ToBoolean(ReadXMLElement(reader, "_oriTrailer"));

                _curMappedSourceFields.ReadXml(reader);

                _curDataType = ReadXMLElement(reader, "_curDataType");
                _oldDataType = ReadXMLElement(reader, "_oldDataType");
                _oriDataType = ReadXMLElement(reader, "_oriDataType");

                _curDateFormat = ReadXMLElement(reader, "_curDateFormat");
                _oldDateFormat = ReadXMLElement(reader, "_oldDateFormat");
                _oriDateFormat = ReadXMLElement(reader, "_oriDateFormat");

                // Lengths and positions are read as strings first; an empty or missing value
                // becomes 0, so a null DataLength comes back as 0, and text that is not an integer
                // makes int.Parse throw into the catch below.
                strVal = ReadXMLElement(reader, "_curDataLength");
                string strValOld = ReadXMLElement(reader, "_oldDataLength");
                string strValOri = ReadXMLElement(reader, "_oriDataLength");

                string strCurPosition = ReadXMLElement(reader, "_curPosition");
                string strOldPosition = ReadXMLElement(reader, "_oldPosition");
                string strOriPosition = ReadXMLElement(reader, "_oriPosition");

                _curDataLength = (string.IsNullOrEmpty(strVal)) ? 0 : int.Parse(strVal);
                _oldDataLength = (string.IsNullOrEmpty(strValOld)) ? 0 : int.Parse(strValOld);
                _oriDataLength = (string.IsNullOrEmpty(strValOri)) ? 0 : int.Parse(strValOri);

                _curPosition = (string.IsNullOrEmpty(strCurPosition)) ? 0 : int.Parse(strCurPosition);
                _oldPosition = (string.IsNullOrEmpty(strOldPosition)) ? 0 : int.Parse(strOldPosition);
                _oriPosition = (string.IsNullOrEmpty(strOriPosition)) ? 0 : int.Parse(strOriPosition);

                _curDefaultValue = ReadXMLElement(reader, "_curDefaultValue");
                _oldDefaultValue = ReadXMLElement(reader, "_oldDefaultValue");
                _oriDefaultValue = ReadXMLElement(reader, "_oriDefaultValue");

                _curIncludeDecimal = ReadXMLElement(reader, "_curIncludeDecimal");
                _oldIncludeDecimal = ReadXMLElement(reader, "_oldIncludeDecimal");
                _oriIncludeDecimal = ReadXMLElement(reader, "_oriIncludeDecimal");

                _curDecimalSeparator = ReadXMLElement(reader, "_curDecimalSeparator");
                _oldDecimalSeparator = ReadXMLElement(reader, "_oldDecimalSeparator");
                _oriDecimalSeparator = ReadXMLElement(reader, "_oriDecimalSeparator");

                // Consumes the end tag of this entry's element, which
                // MapBankFieldCollection.WriteXml writes around each entry.
                reader.ReadEndElement();
            }
            catch (Exception ex)
            {
                // Any read error is shown to the user and then rethrown, so the caller does not
                // continue with a partly read entry.
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes the base data first, then each triple as cur, old, ori, with the mapped source
        /// field collection between Trailer and DataType; ReadXml reads back in this same sequence.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            WriteXmlElement(writer, "_curBankField", _curBankField);
            WriteXmlElement(writer, "_oldBankField", _oldBankField);
            WriteXmlElement(writer, "_oriBankField", _oriBankField);

            WriteXmlElement(writer, "_curBankSampleValue", _curBankSampleValue);
            WriteXmlElement(writer, "_oldBankSampleValue", _oldBankSampleValue);
            WriteXmlElement(writer, "_oriBankSampleValue", _oriBankSampleValue);

            WriteXmlElement(writer, "_curMapSeparator", _curMapSeparator);
            WriteXmlElement(writer, "_oldMapSeparator", _oldMapSeparator);
            WriteXmlElement(writer, "_oriMapSeparator", _oriMapSeparator);

            WriteXmlElement(writer, "_curMandatory", _curMandatory);
            WriteXmlElement(writer, "_oldMandatory", _oldMandatory);
            WriteXmlElement(writer, "_oriMandatory", _oriMandatory);

            WriteXmlElement(writer, "_curCarriageReturn", _curCarriageReturn);
            WriteXmlElement(writer, "_oldCarriageReturn", _oldCarriageReturn);
            WriteXmlElement(writer, "_oriCarriageReturn", _oriCarriageReturn);

            WriteXmlElement(writer, "_curHeader", _curHeader);
            WriteXmlElement(writer, "_oldHeader", _oldHeader);
            WriteXmlElement(writer, "_oriHeader", _oriHeader);

            WriteXmlElement(writer, "_curDetail", _curDetail);
            WriteXmlElement(writer, "_oldDetail", _oldDetail);
            WriteXmlElement(writer, "_oriDetail", _oriDetail);

            WriteXmlElement(writer, "_curTrailer", _curTrailer);
            WriteXmlElement(writer, "_oldTrailer", _oldTrailer);
            WriteXmlElement(writer, "_oriTrailer", _oriTrailer);

            _curMappedSourceFields.WriteXml(writer);

            WriteXmlElement(writer, "_curDataType", _curDataType);
            WriteXmlElement(writer, "_oldDataType", _oldDataType);
            WriteXmlElement(writer, "_oriDataType", _oriDataType);

            WriteXmlElement(writer, "_curDateFormat", _curDateFormat);
            WriteXmlElement(writer, "_oldDateFormat", _oldDateFormat);
            WriteXmlElement(writer, "_oriDateFormat", _oriDateFormat);

            WriteXmlElement(writer, "_curDataLength", _curDataLength);
            WriteXmlElement(writer, "_oldDataLength", _oldDataLength);
            WriteXmlElement(writer, "_oriDataLength", _oriDataLength);

            WriteXmlElement(writer, "_curPosition", _curPosition);
            WriteXmlElement(writer, "_oldPosition", _oldPosition);
            WriteXmlElement(writer, "_oriPosition", _oriPosition);

            WriteXmlElement(writer, "_curDefaultValue", _curDefaultValue);
            WriteXmlElement(writer, "_oldDefaultValue", _oldDefaultValue);
            WriteXmlElement(writer, "_oriDefaultValue", _oriDefaultValue);

            WriteXmlElement(writer, "_curIncludeDecimal", _curIncludeDecimal);
            WriteXmlElement(writer, "_oldIncludeDecimal", _oldIncludeDecimal);
            WriteXmlElement(writer, "_oriIncludeDecimal", _oriIncludeDecimal);

            WriteXmlElement(writer, "_curDecimalSeparator", _curDecimalSeparator);
            WriteXmlElement(writer, "_oldDecimalSeparator", _oldDecimalSeparator);
            WriteXmlElement(writer, "_oriDecimalSeparator", _oriDecimalSeparator);
        }

        /// <summary>
        /// Only a top-level object can be saved; a child throws before any file is opened, and
        /// FileMode.Create replaces an existing file.
        /// </summary>
        public void SaveToFile(string filename)
        {
            if (this.IsChild)
            {
                Exception exBase = new Exception("Unable to save child object");
                throw exBase;
            }

            var serializer = new XmlSerializer(typeof(MapBankField));

            using (var stream = File.Open(filename, FileMode.Create))
            {
                serializer.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Deserializes into a new instance, then copies its state into this object through Clone
        /// and validates again, so callers keep the same object. A missing file makes File.Open
        /// throw before anything changes.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            if (this.IsChild)
            {
                Exception exBase = new Exception("Unable to load child object");
                throw exBase;
            }

            MapBankField _mapbankfield;

            var serializer = new XmlSerializer(typeof(MapBankField));
            using (var stream = File.Open(filename, FileMode.Open))
            {
                _mapbankfield = (MapBankField)serializer.Deserialize(stream);
            }

            // Validate must come after Clone, because MapExists reads Mandatory, BankField and the
            // mapped source fields that Clone has just replaced.
            this.Clone(_mapbankfield);
            this.Validate();
        }

        #endregion

        /// <summary>
        /// Copies every triple from the source; obj must be a MapBankField or the cast throws. The
        /// mapped source field collection is assigned directly rather than rebuilt entry by entry
        /// as in CopyTo, and the audit fields are not copied.
        /// </summary>
        protected override void Clone(BusinessBase obj)
        {
            base.Clone(obj);
            MapBankField srcObj = (MapBankField)obj;

            _curBankField = srcObj._curBankField;
            _oldBankField = srcObj._oldBankField;
            _oriBankField = srcObj._oriBankField;

            _curBankSampleValue = srcObj._curBankSampleValue;
            _oldBankSampleValue = srcObj._oldBankSampleValue;
            _oriBankSampleValue = srcObj._oriBankSampleValue;

            _curMapSeparator = srcObj._curMapSeparator;
            _oldMapSeparator = srcObj._oldMapSeparator;
            _oriMapSeparator = srcObj._oriMapSeparator;

            _curMandatory = srcObj._curMandatory;
            _oldMandatory = srcObj._oldMandatory;
            _oriMandatory = srcObj._oriMandatory;

            _curCarriageReturn = srcObj._curCarriageReturn;
            _oldCarriageReturn = srcObj._oldCarriageReturn;
            _oriCarriageReturn = srcObj._oriCarriageReturn;

            _curHeader = srcObj._curHeader;
            _oldHeader = srcObj._oldHeader;
            _oriHeader = srcObj._oriHeader;

            _curDetail = srcObj._curDetail;
            _oldDetail = srcObj._oldDetail;
            _oriDetail = srcObj._oriDetail;

            _curTrailer = srcObj._curTrailer;
            _oldTrailer = srcObj._oldTrailer;
            _oriTrailer = srcObj._oriTrailer;


            _curMappedSourceFields = srcObj._curMappedSourceFields;

            _curDataType = srcObj._curDataType;
            _oldDataType = srcObj._oldDataType;
            _oriDataType = srcObj._oriDataType;

            _curDateFormat = srcObj._curDateFormat;
            _oldDateFormat = srcObj._oldDateFormat;
            _oriDateFormat = srcObj._oriDateFormat;

            _curDataLength = srcObj._curDataLength;
            _oldDataLength = srcObj._oldDataLength;
            _oriDataLength = srcObj._oriDataLength;

            _curPosition = srcObj._curPosition;
            _oldPosition = srcObj._oldPosition;
            _oriPosition = srcObj._oriPosition;

            _curDefaultValue = srcObj._curDefaultValue;
            _oldDefaultValue = srcObj._oldDefaultValue;
            _oriDefaultValue = srcObj._oriDefaultValue;

            _curIncludeDecimal = srcObj._curIncludeDecimal;
            _oldIncludeDecimal = srcObj._oldIncludeDecimal;
            _oriIncludeDecimal = srcObj._oriIncludeDecimal;

            _curDecimalSeparator = srcObj._curDecimalSeparator;
            _oldDecimalSeparator = srcObj._oldDecimalSeparator;
            _oriDecimalSeparator = srcObj._oriDecimalSeparator;
        }

        public override void Validate()
        {
            // Delegates to ValidationEngine, which holds the MapExists rule added in Initialize.
            ValidationEngine.Validate();
        }

        /// <summary>
        /// Reports exactly what ValidationEngine.IsValid() returns.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (!ValidationEngine.IsValid())
                {
                    return false;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// Calls OnPropertyChanged with "BankFieldExt", the property name MapExists is registered
        /// under; none of the setters above use that name.
        /// </summary>
        public void MappingChanged()
        {
            OnPropertyChanged("BankFieldExt");
        }

        /// <summary>
        /// Copies this field's state into an existing object supplied by the caller, which must not
        /// be null. Unlike Clone it also copies the audit fields.
        /// </summary>
        public void CopyTo(ref MapBankField duplicateBankField)
        {
            duplicateBankField._curBankField = _curBankField;
            duplicateBankField._oldBankField = _oldBankField;
            duplicateBankField._oriBankField = _oriBankField;

            duplicateBankField._curBankSampleValue = _curBankSampleValue;
            duplicateBankField._oldBankSampleValue = _oldBankSampleValue;
            duplicateBankField._oriBankSampleValue = _oriBankSampleValue;

            duplicateBankField._curMapSeparator = _curMapSeparator;
            duplicateBankField._oldMapSeparator = _oldMapSeparator;
            duplicateBankField._oriMapSeparator = _oriMapSeparator;

            duplicateBankField._curMandatory = _curMandatory;
            duplicateBankField._oldMandatory = _oldMandatory;
            duplicateBankField._oriMandatory = _oriMandatory;

            duplicateBankField._curCarriageReturn = _curCarriageReturn;
            duplicateBankField._oldCarriageReturn = _oldCarriageReturn;
            duplicateBankField._oriCarriageReturn = _oriCarriageReturn;

            duplicateBankField._curHeader = _curHeader;
            duplicateBankField._oldHeader = _oldHeader;
            duplicateBankField._oriHeader = _oriHeader;

            duplicateBankField._curDetail = _curDetail;
            duplicateBankField._oldDetail = _oldDetail;
            duplicateBankField._oriDetail = _oriDetail;

            duplicateBankField._curTrailer = _curTrailer;
            duplicateBankField._oldTrailer = _oldTrailer;
            duplicateBankField._oriTrailer = _oriTrailer;

            // Each source field is copied into a fresh MapSourceField and appended with Add, so
            // the duplicate gets its own entries and any entries already in its collection remain.
            foreach (MapSourceField sf in _curMappedSourceFields)
            {
                MapSourceField duplicateMSF = new MapSourceField();
                sf.CopyTo(ref duplicateMSF);
                duplicateBankField._curMappedSourceFields.Add(duplicateMSF);
            }

            duplicateBankField._curDataType = _curDataType;
            duplicateBankField._oldDataType = _oldDataType;
            duplicateBankField._oriDataType = _oriDataType;

            duplicateBankField._curDateFormat = _curDateFormat;
            duplicateBankField._oldDateFormat = _oldDateFormat;
            duplicateBankField._oriDateFormat = _oriDateFormat;

            duplicateBankField._curDataLength = _curDataLength;
            duplicateBankField._oldDataLength = _oldDataLength;
            duplicateBankField._oriDataLength = _oriDataLength;

            duplicateBankField._curPosition = _curPosition;
            duplicateBankField._oldPosition = _oldPosition;
            duplicateBankField._oriPosition = _oriPosition;

            duplicateBankField._curDefaultValue = _curDefaultValue;
            duplicateBankField._oldDefaultValue = _oldDefaultValue;
            duplicateBankField._oriDefaultValue = _oriDefaultValue;

            duplicateBankField._curIncludeDecimal = _curIncludeDecimal;
            duplicateBankField._oldIncludeDecimal = _oldIncludeDecimal;
            duplicateBankField._oriIncludeDecimal = _oriIncludeDecimal;

            duplicateBankField._curDecimalSeparator = _curDecimalSeparator;
            duplicateBankField._oldDecimalSeparator = _oldDecimalSeparator;
            duplicateBankField._oriDecimalSeparator = _oriDecimalSeparator;

            duplicateBankField._curCreatedBy = _curCreatedBy;
            duplicateBankField._curCreatedDate = _curCreatedDate;
            duplicateBankField._curModifiedBy = _curModifiedBy;
            duplicateBankField._curModifiedDate = _curModifiedDate;
            duplicateBankField._oriModifiedBy = _oriModifiedBy;
            duplicateBankField._oriModifiedDate = _oriModifiedDate;
        }

        /// <summary>
        /// Registers MapExists under "BankFieldExt" and validates at once; the constructor calls
        /// this, so every instance, including those made by XmlSerializer or the collection's
        /// ReadXml, carries the rule.
        /// </summary>
        protected override void Initialize()
        {
            ValidationEngine.AddValidationRule(MapExists, new ValidationArgs("BankFieldExt", "Bank Field"));
            ValidationEngine.Validate();
        }

        /// <summary>
        /// Fails only when the field is Mandatory, has no mapped source field and IsTranslated
        /// finds no translator setting for its BankField; the message inserts the bank field name
        /// into a resource text. Optional fields always pass.
        /// </summary>
        private bool MapExists(object target, ValidationArgs e)
        {
            if (Mandatory)
            {
                if(MappedSourceFields.Count == 0 && !IsTranslated(BankField))
                {
                    e.Description = string.Format(MsgReader.GetString("E02000410"), BankField);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Finds the template owning this field by comparing MyCollection with the MapBankFields of
        /// the text, Excel and SWIFT template containers, in that order, taking the first match.
        /// </summary>
        private bool IsTranslated(string _BankField)
        {
            ICommonTemplate container;
            if (CommonTemplateTextDetail.DataContainer != null && CommonTemplateTextDetail.DataContainer.MapBankFields == MyCollection)
                container = CommonTemplateTextDetail.DataContainer;
            else if (CommonTemplateExcelDetail.DataContainer != null && CommonTemplateExcelDetail.DataContainer.MapBankFields == MyCollection)
                container = CommonTemplateExcelDetail.DataContainer;
            else if (SwiftTemplate.DataContainer != null && SwiftTemplate.DataContainer.MapBankFields == MyCollection)
                container = SwiftTemplate.DataContainer;
            else
            {
                // A field whose collection belongs to none of those containers counts as not
                // translated.
                return false;
            }

            foreach (TranslatorSetting ts in container.TranslatorSettings)
            {
                // The match is exact and case-sensitive, unlike MapBankFieldCollection.IndexOf.
                if (ts.BankFieldName == _BankField)
                    return true;
            }
            return false;
        }
    }
}
