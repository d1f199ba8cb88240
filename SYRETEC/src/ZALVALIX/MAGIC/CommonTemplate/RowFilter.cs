/*
 * Describes one row filter as field, data type, operator and value, and builds a filter expression
 * string from them in ConditionString. The operator text picks the shape of the expression: a
 * range operator such as ">= AND <" yields two bracketed comparisons, a null value yields an empty
 * or null test, and "<>" also lets null rows through. String values are quoted with their single
 * quotes doubled. Date values come from a separate string set through setTempDateString. Edit
 * snapshots, XML reading and writing, and file load and save follow the same current, old and
 * original pattern as the other template objects. Initialize registers the required-field rules.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    [Serializable()]
    public class RowFilter : BusinessBase
    {
        #region Fields and Properties

        #region Condition String Gerenator
        /// <summary>
        /// Formats one operand for the expression; the LIKE test comes first, so "NOT LIKE" goes
        /// down that path too.
        /// </summary>
        private string GetFormattedValue(string _value, string _operator, string _dateString) 
        {
            // For LIKE, each of [, ], * and % is wrapped in brackets and the value is enclosed in
            // % wildcards, e.g. "50%" becomes '%50[%]%'; for FilterType "String" (exact case)
            // quotes are doubled, e.g. O'Neil becomes 'O''Neil'; for "Date" the _dateString
            // argument is used and _value is ignored; any other type is inserted unquoted.
            if (_operator.Contains("LIKE"))
                return "'%" + System.Text.RegularExpressions.Regex.Replace(_value, @"[\[\]\*%]", "[$0]").Replace("'","''") + "%'";
            else if (FilterType == "String")
                return "'" + _value.Replace("'", "''") + "'";
            else if (FilterType == "Date")
                return "#" + _dateString + "#";
            else
                return _value;
        }

        /// <summary>
        /// Only a String filter maps CONTAIN or NOT CONTAIN (in any case) to LIKE or NOT LIKE;
        /// every other operator is returned as stored.
        /// </summary>
        private string GetAppropriateOperator()
        {
            if (FilterType == "String" && FilterOperator.ToUpper() == "CONTAIN")
                return "LIKE";
            else if (FilterType == "String" && FilterOperator.ToUpper() == "NOT CONTAIN")
                return "NOT LIKE";
            else
                return FilterOperator;
        }

        /// <summary>
        /// Every branch returns the expression padded with spaces, and a "]" in the field name is
        /// written as "\]" inside the brackets.
        /// </summary>
        public string ConditionString
        {
            get
            {
                string _eqOperator = GetAppropriateOperator();

                // The switch tests the stored operator, while _eqOperator is what the text uses;
                // for the four range operators the two are the same, since only CONTAIN forms are
                // mapped.
                switch (FilterOperator)
                {
                    case "> AND <" :
                    case "> AND <=" :
                    case ">= AND <" :
                    case ">= AND <=" :
                        // A range operator needs a value; null fails here before any splitting.
                        if(FilterValue == null)
                            throw new Exception("Filter Value is not in expected format!, Expected Format: Value1||Value2");
                        
                        else
                        {
                            // The value is split on the literal "||", e.g. "10||20" gives ["10",
                            // "20"]; "10" or "10||20||30" gives the wrong count and throws below.
                            string[] arrValue = System.Text.RegularExpressions.Regex.Split(FilterValue.Trim(), System.Text.RegularExpressions.Regex.Escape("||"));

                            string fv1 = string.Empty;
                            string fv2 = string.Empty;
                            // For dates the real operands come from _tempDateString, split on "||"
                            // in the same way; when it is non-empty it must contain "||", or
                            // reading the second part throws.
                            if (!string.IsNullOrEmpty(_tempDateString))
                            {
                                string[] arrDateString = System.Text.RegularExpressions.Regex.Split(_tempDateString, System.Text.RegularExpressions.Regex.Escape("||"));
                                fv1 = arrDateString[0];
                                fv2 = arrDateString[1];
                            }
                            

                            // The first comparison uses the first two characters and the second
                            // uses the text from index 6, both trimmed: ">= AND <=" gives ">=" and
                            // "<=", and "> AND <" gives ">" and "<". For field Qty and value
                            // "10||20" with ">= AND <", the result is ( ([Qty] >= 10) AND ([Qty] <
                            // 20) ).
                            if (arrValue.Length != 2)
                                throw new Exception("Filter Value is not in expected format!, Expected Format: Value1||Value2");
                            else
                                return string.Format(" ( ([{0}] {1} {2}) AND ([{3}] {4} {5}) ) ", 
                                                        FilterField.Replace("]", "\\]"), 
                                                        _eqOperator.Substring(0, 2).Trim(), 
                                                        GetFormattedValue(arrValue[0], _eqOperator, fv1),
                                                        FilterField.Replace("]", "\\]"), 
                                                        _eqOperator.Substring(6).Trim(),
                                                        GetFormattedValue(arrValue[1], _eqOperator, fv2)
                                                     );
                        }
                    default:
                        // A null value turns the filter into an emptiness test: "=" checks for an
                        // empty string on a String type (any case) or for null otherwise, and any
                        // other operator checks the opposite.
                        if (FilterValue == null)
                        {
                            if (_eqOperator == "=")
                            {
                                if(FilterType.ToUpper() == "STRING")
                                    return string.Format(" [{0}] = '' ", FilterField.Replace("]", "\\]"));
                                else
                                    return string.Format(" [{0}] is null ", FilterField.Replace("]", "\\]"));
                            }
                            else
                            {
                                if(FilterType.ToUpper() == "STRING")
                                    return string.Format(" [{0}] <> '' ", FilterField.Replace("]", "\\]"));
                                else
                                    return string.Format(" [{0}] is not null ", FilterField.Replace("]", "\\]"));
                            }
                        }
                        else
                        {
                            // Not-equal also keeps rows where the field is null, e.g. Qty <> 5 on
                            // a numeric type gives [Qty] <> 5 or [Qty] is null.
                            if (_eqOperator == "<>")
                                return string.Format(" [{0}] {1} {2} or [{3}] is null ", 
                                                        FilterField.Replace("]", "\\]"), 
                                                        GetAppropriateOperator(), 
                                                        GetFormattedValue(FilterValue, _eqOperator, _tempDateString),
                                                        FilterField.Replace("]", "\\]"));
                            else
                                return string.Format(" [{0}] {1} {2} ", FilterField.Replace("]", "\\]"), GetAppropriateOperator(), GetFormattedValue(FilterValue, _eqOperator, _tempDateString));
                        }

                }
            }
        }
        #endregion Condition String Gerenator


        #region FilterField
        private string _curFilterField;
        private string _oldFilterField;
        private string _oriFilterField;

        /// <summary>
        /// Each filter setter trims its value before comparing, and stores and notifies only on a
        /// real change; null stays null.
        /// </summary>
        public string FilterField
        {
            get { return _curFilterField; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curFilterField != value)
                {
                    _curFilterField = value;
                    OnPropertyChanged("FilterField");
                }
            }
        }
        #endregion FilterField

        #region FilterType
        private string _curFilterType;
        private string _oldFilterType;
        private string _oriFilterType;

        public string FilterType
        {
            get { return _curFilterType; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curFilterType != value)
                {
                    _curFilterType = value;
                    OnPropertyChanged("FilterType");
                }
            }
        }
        #endregion FilterType

        #region FilterOperator
        private string _curFilterOperator;
        private string _oldFilterOperator;
        private string _oriFilterOperator;

        public string FilterOperator
        {
            get { return _curFilterOperator; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curFilterOperator != value)
                {
                    _curFilterOperator = value;
                    OnPropertyChanged("FilterOperator");
                }
            }
        }
        #endregion FilterOperator

        #region FilterValue
        private string _curFilterValue;
        private string _oldFilterValue;
        private string _oriFilterValue;

        public string FilterValue
        {
            get { return _curFilterValue; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curFilterValue != value)
                {
                    _curFilterValue = value;
                    OnPropertyChanged("FilterValue");
                }
            }
        }
        #endregion FilterValue

        #region CreatedBy
        private string _curCreatedBy;

        public string CreatedBy
        { get { return _curCreatedBy; } }
        #endregion CreatedBy

        #region CreatedDate
        private DateTime _curCreatedDate;
        public DateTime CreatedDate
        { get { return _curCreatedDate; } }
        #endregion CreatedDate

        #region ModifiedBy
        private string _curModifiedBy;

        public string ModifiedBy
        { get { return _curModifiedBy; } }
        #endregion ModifiedBy

        #region ModifiedDate
        private DateTime _curModifiedDate;
        public DateTime ModifiedDate
        { get { return _curModifiedDate; } }
        #endregion ModifiedDate

        #region OriginalModifiedBy
        private string _oriModifiedBy;

        public string OriginalModifiedBy
        { get { return _oriModifiedBy; } }
        #endregion OriginalModifiedBy

        #region OriginalModifiedDate
        private DateTime _oriModifiedDate;
        public DateTime OriginalModifiedDate
        { get { return _oriModifiedDate; } }
        #endregion OriginalModifiedDate

        #endregion Fields and Properties

        #region Constructor

        public RowFilter()
        {
            Initialize();
        }

        #endregion Constructor

        #region Public Methods Overriding

        #region ApplyEdit

        /// <summary>
        /// Commits the four live values as the originals; the _old snapshot is not touched.
        /// </summary>
        public override void ApplyEdit()
        {
            _oriFilterField = _curFilterField;
            _oriFilterType = _curFilterType;
            _oriFilterOperator = _curFilterOperator;
            _oriFilterValue = _curFilterValue;
        }

        #endregion ApplyEdit

        #region BeginEdit

        /// <summary>
        /// Snapshots the four live values for a later CancelEdit.
        /// </summary>
        public override void BeginEdit()
        {
            _oldFilterField = _curFilterField;
            _oldFilterType = _curFilterType;
            _oldFilterOperator = _curFilterOperator;
            _oldFilterValue = _curFilterValue;
        }

        #endregion BeginEdit

        #region CancelEdit

        /// <summary>
        /// Restores the BeginEdit snapshot through the backing fields, so no property change is
        /// raised.
        /// </summary>
        public override void CancelEdit()
        {
            _curFilterField = _oldFilterField;
            _curFilterType = _oldFilterType;
            _curFilterOperator = _oldFilterOperator;
            _curFilterValue = _oldFilterValue;
        }

        #endregion CancelEdit

        #region ReadXml

        public override void ReadXml(XmlReader reader)
        {
            try
            {
                // Fields are read in the same order WriteXml writes them. Errors are shown to the
                // user and then rethrown, so the caller does not continue with a partly read
                // filter.
                base.ReadXml(reader);

                _curFilterField= ReadXMLElement(reader, "_curFilterField");
                _oldFilterField= ReadXMLElement(reader, "_oldFilterField");
                _oriFilterField= ReadXMLElement(reader, "_oriFilterField");
                _curFilterType= ReadXMLElement(reader, "_curFilterType");
                _oldFilterType= ReadXMLElement(reader, "_oldFilterType");
                _oriFilterType= ReadXMLElement(reader, "_oriFilterType");
                _curFilterOperator= ReadXMLElement(reader, "_curFilterOperator");
                _oldFilterOperator= ReadXMLElement(reader, "_oldFilterOperator");
                _oriFilterOperator= ReadXMLElement(reader, "_oriFilterOperator");
                _curFilterValue= ReadXMLElement(reader, "_curFilterValue");
                _oldFilterValue= ReadXMLElement(reader, "_oldFilterValue");
                _oriFilterValue= ReadXMLElement(reader, "_oriFilterValue");

                // Consumes the closing tag of this object's element after all twelve child
                // elements.
                reader.ReadEndElement();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        #endregion ReadXml

        #region WriteXml

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            WriteXmlElement(writer, "_curFilterField", _curFilterField);
            WriteXmlElement(writer, "_oldFilterField", _oldFilterField);
            WriteXmlElement(writer, "_oriFilterField", _oriFilterField);
            WriteXmlElement(writer, "_curFilterType", _curFilterType);
            WriteXmlElement(writer, "_oldFilterType", _oldFilterType);
            WriteXmlElement(writer, "_oriFilterType", _oriFilterType);
            WriteXmlElement(writer, "_curFilterOperator", _curFilterOperator);
            WriteXmlElement(writer, "_oldFilterOperator", _oldFilterOperator);
            WriteXmlElement(writer, "_oriFilterOperator", _oriFilterOperator);
            WriteXmlElement(writer, "_curFilterValue", _curFilterValue);
            WriteXmlElement(writer, "_oldFilterValue", _oldFilterValue);
            WriteXmlElement(writer, "_oriFilterValue", _oriFilterValue);
        }

        #endregion WriteXml

        #endregion Public Methods Overriding

        #region Public Methods

        #region SaveToFile

        /// <summary>
        /// Only a top-level filter can be saved; FileMode.Create replaces an existing file.
        /// </summary>
        public void SaveToFile(string filename)
        {
            if (IsChild)
                throw new Exception("Unable to save child object");
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(RowFilter));
            System.IO.FileStream writer = System.IO.File.Open(filename, System.IO.FileMode.Create);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        #endregion SaveToFile

        #region LoadFromFile

        /// <summary>
        /// The file is read into a separate instance, so this filter is left unchanged if
        /// deserialization throws.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            if (IsChild)
                throw new Exception("Unable to load child object");
            RowFilter newObject = null;
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(RowFilter));
            using (System.IO.FileStream reader = System.IO.File.Open(filename, System.IO.FileMode.Open))
            {
                newObject = (RowFilter)serializer.Deserialize(reader);
            }

            // Clone copies the loaded state into this instance before Validate checks the loaded
            // values.
            Clone(newObject);
            Validate();
        }

        #endregion LoadFromFile

        #endregion Public Methods

        #region Child

        #region Clone

        /// <summary>
        /// The base part is copied first, then the current, old and original copies of all four
        /// filter values.
        /// </summary>
        protected override void Clone(BusinessBase obj)
        {
            base.Clone(obj);
            RowFilter _obj = (RowFilter)obj;

            this._curFilterField= _obj._curFilterField;
            this._oldFilterField= _obj._oldFilterField;
            this._oriFilterField= _obj._oriFilterField;
            this._curFilterOperator= _obj._curFilterOperator;
            this._oldFilterOperator= _obj._oldFilterOperator;
            this._oriFilterOperator= _obj._oriFilterOperator;
            this._curFilterType= _obj._curFilterType;
            this._oldFilterType= _obj._oldFilterType;
            this._oriFilterType= _obj._oriFilterType;
            this._curFilterValue= _obj._curFilterValue;
            this._oldFilterValue= _obj._oldFilterValue;
            this._oriFilterValue= _obj._oriFilterValue;
        }

        #endregion Clone
        #endregion Child

        /// <summary>
        /// The date operand string is kept outside the edit, XML and Clone methods, so it is not
        /// saved, loaded, copied or restored with the filter and has to be set again before
        /// ConditionString is read.
        /// </summary>
        string _tempDateString;
        public void setTempDateString(string value) 
        {
            _tempDateString = value;
        }

        #region InitializationRule
        /// <summary>
        /// Called from the constructor: three values must be non-empty strings, and FilterValue
        /// uses the custom rule below.
        /// </summary>
        protected override void Initialize()
        {
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("FilterField", "Filter Field"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("FilterOperator", "Filter Operator"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("FilterType", "Data Type"));
            ValidationEngine.AddValidationRule(ValidateFilterValueStringRequired, new ValidationArgs("FilterValue", "Filter Value"));
            
            // Runs the rules once at construction, while every value is still null.
            ValidationEngine.Validate();
        }

        /// <summary>
        /// A value is required for every operator except "=" and "&lt;&gt;", which ConditionString
        /// can turn into an empty or null test; only null fails, so an empty string passes.
        /// </summary>
        bool ValidateFilterValueStringRequired(object target, ValidationArgs args)
        {
            if (FilterOperator != "=" && FilterOperator != "<>")
            {
                if (FilterValue == null)
                {
                    args.Description = "Please fill in 'Filter Value' field.";
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else return true;
        }

        #endregion InitializationRule
    }
}
