/*
 * Holds one lookup row: a bank field, a source field and up to three table/key/value groups, with
 * each string kept as a current, old and original copy. BeginEdit snapshots the current values
 * into the old copies, CancelEdit restores them, and ApplyEdit commits them to the original
 * copies. The constructor registers validation rules and runs them at once. The duplicate rules
 * find the owning template by comparing this object's collection against three static
 * DataContainer instances, then scan the sibling rows. The XML methods write and read the base
 * state and then the same 33 elements in a fixed order, and the collection wraps each row in a
 * LookupSetting element.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;


namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    [Serializable()]
    public class LookupSetting: BusinessBase 
    {
        #region Business Properties and Methods
        //declare member variables

        private string _curBankFieldName;
        /// <summary>
        /// The _old fields hold the snapshot taken by BeginEdit and restored by CancelEdit. The
        /// _ori fields hold the values last committed by ApplyEdit. Each of the eleven editable
        /// values has all three copies.
        /// </summary>
        private string _oldBankFieldName;
        private string _oriBankFieldName;

        /// <summary>
        /// Every later group follows the same cur/old/ori pattern, and all three copies take part
        /// in ApplyEdit, BeginEdit, CancelEdit, Clone and both XML methods.
        /// </summary>
        private string _curTableName;
        private string _oldTableName;
        private string _oriTableName;
        
        private string _curSourceFieldName;
        private string _oldSourceFieldName;
        private string _oriSourceFieldName;

        private string _curLookupKey;
        private string _oldLookupKey;
        private string _oriLookupKey;

        private string _curLookupValue;
        private string _oldLookupValue;
        private string _oriLookupValue;

        /// <summary>
        /// This class never assigns the audit fields. They are only exposed through read-only
        /// properties and are not copied by ApplyEdit, Clone or this class's XML element list.
        /// </summary>
        private string _curCreatedBy;
        private DateTime _curCreatedDate;
        private string _curModifiedBy;
        private DateTime _curModifiedDate;
        private string _oriModifiedBy;
        private DateTime _oriModifiedDate;

        /// <summary>
        /// The second and third groups are optional: a key and value in a group are required only
        /// when that group's table name is non-empty.
        /// </summary>
        private string _curTableName2;
        private string _oldTableName2;
        private string _oriTableName2;

        private string _curLookupKey2;
        private string _oldLookupKey2;
        private string _oriLookupKey2;

        private string _curLookupValue2;
        private string _oldLookupValue2;
        private string _oriLookupValue2;

        private string _curTableName3;
        private string _oldTableName3;
        private string _oriTableName3;

        private string _curLookupKey3;
        private string _oldLookupKey3;
        private string _oriLookupKey3;

        private string _curLookupValue3;
        private string _oldLookupValue3;
        private string _oriLookupValue3;

        /// <summary>
        /// Validation messages are looked up by key from the resource set in the assembly of
        /// ZALVALIXExceptionManager.
        /// </summary>
        private System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager).Assembly);

        //Construction, Validation and Initialization

        #region New, Validation and Initialization
        public LookupSetting()
        {
            // Every instance registers and evaluates its rules here, including instances created
            // by XmlSerializer in LoadFromFile and by the collection's ReadXml.
            this.Initialize();
        }

        /// <summary>
        /// Like every editable property here, the setter trims non-null input and raises the change
        /// notification only when the trimmed value differs. Setting "  A " over "A" therefore
        /// stores nothing new and raises no event, while null is stored as null.
        /// </summary>
        public string BankFieldName
        {
            get { return _curBankFieldName; }
            set
            {
                if (value != null) { value = value.Trim(); }
                if (_curBankFieldName != value)
                {
                    _curBankFieldName = value;
                    OnPropertyChanged("BankFieldName");
                }
            }
        }

        public string TableName
        {
            get { return _curTableName; }
            set
            {
                if (value != null) { value = value.Trim(); }
                if (_curTableName != value)
                {
                    _curTableName = value;
                    OnPropertyChanged("TableName");
                }
            }
        }       

        /// <summary>
        /// Same trim-then-compare pattern as BankFieldName. A blank table name here switches off
        /// the Key2/Value2 requirement.
        /// </summary>
        public string TableName2
        {
            get { return _curTableName2; }
            set 
            {
                if (value != null) { value = value.Trim(); }
                    if (_curTableName2 != value)
                    {
                        _curTableName2 = value;
                        OnPropertyChanged("TableName2");
                    }
            }
        }

        /// <summary>
        /// Same pattern. A non-empty value here makes LookupKey3 and LookupValue3 required.
        /// </summary>
        public string TableName3
        {
            get { return _curTableName3; }
            set
            {
                if (value != null) { value = value.Trim(); }
                if (_curTableName3 != value)
                {
                    _curTableName3 = value;
                    OnPropertyChanged("TableName3");
                }
            }
        }

        public string SourceFieldName
        {
            get { return _curSourceFieldName; }
            set 
            {
                if (value != null) { value = value.Trim(); }
                if (_curSourceFieldName != value)
                { 
                    _curSourceFieldName = value;
                    OnPropertyChanged("SourceFieldName");
                }
            }
        }

        public string LookupKey
        {
            get { return _curLookupKey; }
            set
            {
                if (value != null) { value = value.Trim(); }
                if (_curLookupKey != value)
                {
                    _curLookupKey = value;
                    OnPropertyChanged("LookupKey");
                }
            }
        }

        public string LookupKey2
        {
            get { return _curLookupKey2; }
            set
            {
                if (value != null) { value = value.Trim(); }
                if (_curLookupKey2 != value)
                {
                    _curLookupKey2 = value;
                    OnPropertyChanged("LookupKey2");
                }
            }
        }

        public string LookupKey3
        {
            get { return _curLookupKey3; }
            set
            {
                if (value != null) { value = value.Trim(); }
                if (_curLookupKey3 != value)
                {
                    _curLookupKey3 = value;
                    OnPropertyChanged("LookupKey3");
                }
            }
        }

        public string LookupValue
        {
            get { return _curLookupValue; }
            set 
            {
                if (value != null) { value = value.Trim(); }
                if (_curLookupValue != value)
                {
                    _curLookupValue = value;
                    OnPropertyChanged("LookupValue");
                }
            }
        }

        public string LookupValue2
        {
            get { return _curLookupValue2; }
            set
            {
                if (value != null) { value = value.Trim(); }
                if (_curLookupValue2 != value)
                {
                    _curLookupValue2 = value;
                    OnPropertyChanged("LookupValue2");
                }
            }
        }

        public string LookupValue3
        {
            get { return _curLookupValue3; }
            set
            {
                if (value != null) { value = value.Trim(); }
                if (_curLookupValue3 != value)
                {
                    _curLookupValue3 = value;
                    OnPropertyChanged("LookupValue3");
                }
            }
        }

        /// <summary>
        /// Read-only. Nothing in this class changes the backing field after construction.
        /// </summary>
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

        /// <summary>
        /// The original audit values are exposed separately from the current ones and are also
        /// never assigned in this class.
        /// </summary>
        public string OriginalModifiedBy
        {
            get { return _oriModifiedBy; }
        }

        public DateTime OriginalModifiedDate
        {
            get { return _oriModifiedDate; }
        }
        
        /// <summary>
        /// Commits each of the eleven current values into its original copy. The old snapshot and
        /// the audit fields are left as they are.
        /// </summary>
        public override void ApplyEdit()
        {
            this._oriBankFieldName = this._curBankFieldName;
            this._oriTableName = this._curTableName;
            this._oriSourceFieldName = this._curSourceFieldName;
            this._oriLookupKey = this._curLookupKey;
            this._oriLookupValue = this._curLookupValue;
            this._oriTableName2 = this._curTableName2;
            this._oriLookupKey2 = this._curLookupKey2;
            this._oriLookupValue2 = this._curLookupValue2;
            this._oriTableName3 = this._curTableName3;
            this._oriLookupKey3 = this._curLookupKey3;
            this._oriLookupValue3 = this._curLookupValue3;
        }
        
        /// <summary>
        /// Overwrites the previous snapshot, so after two BeginEdit calls, CancelEdit returns to
        /// the state at the second call.
        /// </summary>
        public override void BeginEdit()
        {

            this._oldBankFieldName = this._curBankFieldName;
            this._oldTableName = this._curTableName;
            this._oldSourceFieldName = this._curSourceFieldName;
            this._oldLookupKey = this._curLookupKey;
            this._oldLookupValue = this._curLookupValue;
            this._oldTableName2 = this._curTableName2;
            this._oldLookupKey2 = this._curLookupKey2;
            this._oldLookupValue2 = this._curLookupValue2;
            this._oldTableName3 = this._curTableName3;
            this._oldLookupKey3 = this._curLookupKey3;
            this._oldLookupValue3 = this._curLookupValue3;
        }
        
        /// <summary>
        /// Writes the backing fields directly, so restored values raise no property-change
        /// notification, are not trimmed again and are not revalidated here.
        /// </summary>
        public override void CancelEdit()
        {
            this._curBankFieldName = this._oldBankFieldName;
            this._curTableName = this._oldTableName;
            this._curSourceFieldName = this._oldSourceFieldName;
            this._curLookupKey= this._oldLookupKey;
                this._curLookupValue= this._oldLookupValue;
                this._curTableName2= this._oldTableName2;
                this._curLookupKey2= this._oldLookupKey2;
                this._curLookupValue2= this._oldLookupValue2;
                this._curTableName3= this._oldTableName3;
                this._curLookupKey3= this._oldLookupKey3;
                this._curLookupValue3= this._oldLookupValue3;
        }

        /// <summary>
        /// The base state is read first, then the 33 elements in exactly the order WriteXml emits
        /// them. Reordering either method alone breaks the round trip.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            try
            {
                base.ReadXml(reader);
                this._curBankFieldName = this.ReadXMLElement(reader, "_curBankFieldName");
                this._oldBankFieldName = this.ReadXMLElement(reader, "_oldBankFieldName");
                this._oriBankFieldName = this.ReadXMLElement(reader, "_oriBankFieldName");

                this._curTableName = this.ReadXMLElement(reader, "_curTableName");
                this._oldTableName = this.ReadXMLElement(reader, "_oldTableName");
                this._oriTableName = this.ReadXMLElement(reader, "_oriTableName");

                this._curSourceFieldName = this.ReadXMLElement(reader, "_curSourceFieldName");
                this._oldSourceFieldName = this.ReadXMLElement(reader, "_oldSourceFieldName");
                this._oriSourceFieldName = this.ReadXMLElement(reader, "_oriSourceFieldName");

                this._curLookupKey = this.ReadXMLElement(reader, "_curLookupKey");
                this._oldLookupKey = this.ReadXMLElement(reader, "_oldLookupKey");
                this._oriLookupKey = this.ReadXMLElement(reader, "_oriLookupKey");

                this._curLookupValue = this.ReadXMLElement(reader, "_curLookupValue");
                this._oldLookupValue = this.ReadXMLElement(reader, "_oldLookupValue");
                this._oriLookupValue = this.ReadXMLElement(reader, "_oriLookupValue");

                this._curTableName2 = this.ReadXMLElement(reader, "_curTableName2");
                this._oldTableName2 = this.ReadXMLElement(reader, "_oldTableName2");
                this._oriTableName2 = this.ReadXMLElement(reader, "_oriTableName2");

                this._curLookupKey2 = this.ReadXMLElement(reader, "_curLookupKey2");
                this._oldLookupKey2 = this.ReadXMLElement(reader, "_oldLookupKey2");
                this._oriLookupKey2 = this.ReadXMLElement(reader, "_oriLookupKey2");

                this._curLookupValue2 = this.ReadXMLElement(reader, "_curLookupValue2");
                this._oldLookupValue2 = this.ReadXMLElement(reader, "_oldLookupValue2");
                this._oriLookupValue2 = this.ReadXMLElement(reader, "_oriLookupValue2");

                this._curTableName3 = this.ReadXMLElement(reader, "_curTableName3");
                this._oldTableName3 = this.ReadXMLElement(reader, "_oldTableName3");
                this._oriTableName3 = this.ReadXMLElement(reader, "_oriTableName3");

                this._curLookupKey3 = this.ReadXMLElement(reader, "_curLookupKey3");
                this._oldLookupKey3 = this.ReadXMLElement(reader, "_oldLookupKey3");
                this._oriLookupKey3 = this.ReadXMLElement(reader, "_oriLookupKey3");

                this._curLookupValue3 = this.ReadXMLElement(reader, "_curLookupValue3");
                this._oldLookupValue3 = this.ReadXMLElement(reader, "_oldLookupValue3");
                this._oriLookupValue3 = this.ReadXMLElement(reader, "_oriLookupValue3");

                // Consumes the closing tag of the element this row was read from, leaving the
                // reader where the collection's loop checks for the next LookupSetting.
                reader.ReadEndElement();
            }
            catch (Exception ex)
            {
                // Any read failure shows a message box before propagating. A plain throw keeps the
                // original exception and its stack trace.
                MessageBox.Show (ex.Message );
                throw;
            }
        }

        /// <summary>
        /// Writes no start or end tag of its own; the caller supplies the enclosing element. The
        /// collection uses a LookupSetting element, and XmlSerializer uses the root element in
        /// SaveToFile.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            this.WriteXmlElement(writer, "_curBankFieldName", this._curBankFieldName);
            this.WriteXmlElement(writer, "_oldBankFieldName", this._oldBankFieldName);
            this.WriteXmlElement(writer, "_oriBankFieldName", this._oriBankFieldName);

            this.WriteXmlElement(writer, "_curTableName", this._curTableName);
            this.WriteXmlElement(writer, "_oldTableName", this._oldTableName);
            this.WriteXmlElement(writer, "_oriTableName", this._oriTableName);

            this.WriteXmlElement(writer, "_curSourceFieldName", this._curSourceFieldName);
            this.WriteXmlElement(writer, "_oldSourceFieldName", this._oldSourceFieldName);
            this.WriteXmlElement(writer, "_oriSourceFieldName", this._oriSourceFieldName);

            this.WriteXmlElement(writer, "_curLookupKey", this._curLookupKey);
            this.WriteXmlElement(writer, "_oldLookupKey", this._oldLookupKey);
            this.WriteXmlElement(writer, "_oriLookupKey", this._oriLookupKey);

            this.WriteXmlElement(writer, "_curLookupValue", this._curLookupValue);
            this.WriteXmlElement(writer, "_oldLookupValue", this._oldLookupValue);
            this.WriteXmlElement(writer, "_oriLookupValue", this._oriLookupValue);

            this.WriteXmlElement(writer, "_curTableName2", this._curTableName2);
            this.WriteXmlElement(writer, "_oldTableName2", this._oldTableName2);
            this.WriteXmlElement(writer, "_oriTableName2", this._oriTableName2);

            this.WriteXmlElement(writer, "_curLookupKey2", this._curLookupKey2);
            this.WriteXmlElement(writer, "_oldLookupKey2", this._oldLookupKey2);
            this.WriteXmlElement(writer, "_oriLookupKey2", this._oriLookupKey2);

            this.WriteXmlElement(writer, "_curLookupValue2", this._curLookupValue2);
            this.WriteXmlElement(writer, "_oldLookupValue2", this._oldLookupValue2);
            this.WriteXmlElement(writer, "_oriLookupValue2", this._oriLookupValue2);

            this.WriteXmlElement(writer, "_curTableName3", this._curTableName3);
            this.WriteXmlElement(writer, "_oldTableName3", this._oldTableName3);
            this.WriteXmlElement(writer, "_oriTableName3", this._oriTableName3);

            this.WriteXmlElement(writer, "_curLookupKey3", this._curLookupKey3);
            this.WriteXmlElement(writer, "_oldLookupKey3", this._oldLookupKey3);
            this.WriteXmlElement(writer, "_oriLookupKey3", this._oriLookupKey3);

            this.WriteXmlElement(writer, "_curLookupValue3", this._curLookupValue3);
            this.WriteXmlElement(writer, "_oldLookupValue3", this._oldLookupValue3);
            this.WriteXmlElement(writer, "_oriLookupValue3", this._oriLookupValue3);
        }

        /// <summary>
        /// Only a root object may be saved. A row marked IsChild throws instead of writing a file.
        /// </summary>
        public void SaveToFile(string filename)
        {
            if (this.IsChild == true)
            {
                throw new Exception("Unable to save child object");
            }
            else
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(LookupSetting));
                // FileMode.Create truncates an existing file or creates a new one. The using block
                // closes the stream even if serialization throws.
                using (System.IO.FileStream myFileStream = System.IO.File.Open(filename, System.IO.FileMode.Create))
                {
                    mySerializer.Serialize(myFileStream, this);
                }
            }
        }

        /// <summary>
        /// Deserializes into a fresh instance and then copies its state into this one. Existing
        /// references to this object therefore see the loaded values. Child rows are refused, as in
        /// SaveToFile.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            if (this.IsChild == true)
            {
                throw new Exception("Unable to load child object");
            }
            else
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(LookupSetting));
                LookupSetting objLookupSchema;
                // FileMode.Open requires the file to exist; otherwise File.Open throws before any
                // state changes.
                using (System.IO.FileStream myFileStream = System.IO.File.Open(filename, System.IO.FileMode.Open))
                {
                    objLookupSchema = (LookupSetting)mySerializer.Deserialize(myFileStream);
                }
                // Clone replaces all 33 strings and then Validate re-runs the rules against the
                // loaded values. The copy goes through fields rather than setters, so no change
                // notifications are raised.
                this.Clone(objLookupSchema);
                this.Validate();
            }
        }

        /// <summary>
        /// Copies the base state and then every cur/old/ori string from obj. The cast throws
        /// InvalidCastException if obj is not a LookupSetting. The audit fields are not copied
        /// here.
        /// </summary>
        protected override void Clone(BusinessBase obj)
        {
            base.Clone(obj);
            LookupSetting tmp = (LookupSetting)obj;
            this._curBankFieldName = tmp._curBankFieldName;
            this._oldBankFieldName = tmp._oldBankFieldName;
            this._oriBankFieldName = tmp._oriBankFieldName;
            this._curTableName = tmp._curTableName;
            this._oldTableName = tmp._oldTableName;
            this._oriTableName = tmp._oriTableName;
            this._curSourceFieldName = tmp._curSourceFieldName;
            this._oldSourceFieldName = tmp._oldSourceFieldName;
            this._oriSourceFieldName = tmp._oriSourceFieldName;
            this._curLookupKey = tmp._curLookupKey;
            this._oldLookupKey = tmp._oldLookupKey;
            this._oriLookupKey = tmp._oriLookupKey;
            this._curLookupValue = tmp._curLookupValue;
            this._oldLookupValue = tmp._oldLookupValue;
            this._oriLookupValue = tmp._oriLookupValue;
            this._curTableName2= tmp._curTableName2;
            this._oldTableName2= tmp._oldTableName2;
            this._oriTableName2= tmp._oriTableName2;
            this._curLookupKey2= tmp._curLookupKey2;
            this._oldLookupKey2= tmp._oldLookupKey2;
            this._oriLookupKey2= tmp._oriLookupKey2;
            this._curLookupValue2= tmp._curLookupValue2;
            this._oldLookupValue2= tmp._oldLookupValue2;
            this._oriLookupValue2= tmp._oriLookupValue2;
            this._curTableName3= tmp._curTableName3;
            this._oldTableName3= tmp._oldTableName3;
            this._oriTableName3= tmp._oriTableName3;
            this._curLookupKey3= tmp._curLookupKey3;
            this._oldLookupKey3= tmp._oldLookupKey3;
            this._oriLookupKey3= tmp._oriLookupKey3;
            this._curLookupValue3= tmp._curLookupValue3;
            this._oldLookupValue3= tmp._oldLookupValue3;
            this._oriLookupValue3= tmp._oriLookupValue3;
        }
        #endregion

        #region Validation and Initialization
        /// <summary>
        /// Registers five required-string rules for the main group, three sibling-scan rules keyed
        /// on BankFieldName, and four conditional rules for groups 2 and 3. It then runs all of
        /// them, so a new object is evaluated before any property is set.
        /// </summary>
        protected override void Initialize()
        {
            //Add validation rules
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("BankFieldName", "Bank Field"));
            // The display names passed in ValidationArgs are separate from the property names; the
            // first argument must match the property exactly.
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("TableName", "Table Name"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("SourceFieldName", "Source Field"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("LookupKey", "Lookup Key"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("LookupValue", "Lookup Value"));
            // All three sibling-scan rules are attached to BankFieldName, even though the second
            // and third inspect only the key/value pairs of groups 2 and 3.
            ValidationEngine.AddValidationRule(new ValidationHandler(ValidateDuplicateLookupBankField), new ValidationArgs("BankFieldName", "Bank Field"));
            ValidationEngine.AddValidationRule(new ValidationHandler(ValidateDuplicateLookupBankField2), new ValidationArgs("BankFieldName", "Bank Field"));
            ValidationEngine.AddValidationRule(new ValidationHandler(ValidateDuplicateLookupBankField3), new ValidationArgs("BankFieldName", "Bank Field"));
            ValidationEngine.AddValidationRule(new ValidationHandler(ValidateLookupKey2), new ValidationArgs("LookupKey2", "Lookup Key2"));
            ValidationEngine.AddValidationRule(new ValidationHandler(ValidateLookupValue2), new ValidationArgs("LookupValue2", "Lookup Value2"));

            //added on 31 aug 08 for add lookup list 3
            ValidationEngine.AddValidationRule(new ValidationHandler(ValidateLookupKey3), new ValidationArgs("LookupKey3", "Lookup Key3"));
            ValidationEngine.AddValidationRule(new ValidationHandler(ValidateLookupValue3), new ValidationArgs("LookupValue3", "Lookup Value3"));
            //added on 31 aug 08 for add lookup list 3

            ValidationEngine.Validate();
        }

        //added on 31 aug 08 for add lookup list 3
        public bool ValidateLookupValue3(Object target, ValidationArgs args)
        {
            // LookupValue3 is required only when TableName3 is non-empty. For example, TableName3
            // "T" with LookupValue3 null fails with the message below, while an empty TableName3
            // passes whatever LookupValue3 holds.
            if (!HelperModule.IsNothingOrEmptyString(this.TableName3))
            {
                if (HelperModule.IsNothingOrEmptyString(this.LookupValue3))
                {
                    args.Description = "Please fill in 'Lookup Value3' field.";
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        public bool ValidateLookupKey3(Object target, ValidationArgs args)
        {
            // Same condition as ValidateLookupValue3, applied to LookupKey3: with TableName3 set
            // and LookupKey3 blank, the rule fails.
            if (!HelperModule.IsNothingOrEmptyString(this.TableName3))
            {
                if (HelperModule.IsNothingOrEmptyString(this.LookupKey3))
                {
                    args.Description = "Please fill in 'Lookup Key3' field.";
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        //added on 31 aug 08 for add lookup list 3

        public bool ValidateLookupValue2(Object target, ValidationArgs args)
        {
            // Group 2 counterpart of ValidateLookupValue3, gated by TableName2.
            if (!HelperModule.IsNothingOrEmptyString(this.TableName2))
            {
                if (HelperModule.IsNothingOrEmptyString(this.LookupValue2))
                {
                    args.Description = "Please fill in 'Lookup Value2' field.";
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        public bool ValidateLookupKey2(Object target, ValidationArgs args)
        {
            // Group 2 counterpart of ValidateLookupKey3. A blank TableName2 makes the rule pass
            // regardless of LookupKey2.
            if (!HelperModule.IsNothingOrEmptyString(this.TableName2))
            {
                if (HelperModule.IsNothingOrEmptyString(this.LookupKey2))
                {
                    args.Description = "Please fill in 'Lookup Key2' field.";
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Picks the owning template by checking the text, Excel and SWIFT containers in that
        /// order; the first whose LookupSettings is this row's collection wins. If none match, the
        /// rule returns false without setting a description. It then scans every row in that
        /// collection, including this one, for two failures.
        /// </summary>
        public bool ValidateDuplicateLookupBankField(Object target, ValidationArgs args)
        {
            // Counts rows whose BankFieldName equals this one. This row counts itself, so 1 is
            // normal and 2 means a duplicate.
            int bnkFieldCount = 0;

            ICommonTemplate objCommonTemplate;

            // Casting to object forces a reference comparison, so a different collection holding
            // equal rows never matches.
            if (CommonTemplateTextDetail.DataContainer != null &&
                (object)CommonTemplateTextDetail.DataContainer.LookupSettings == this.MyCollection)
            {
                objCommonTemplate = CommonTemplateTextDetail.DataContainer;
            }
            else
            {
                if (CommonTemplateExcelDetail.DataContainer != null && (object)CommonTemplateExcelDetail.DataContainer.LookupSettings == this.MyCollection)
                {
                    objCommonTemplate = CommonTemplateExcelDetail.DataContainer;
                }
                else
                {
                    if (SwiftTemplate.DataContainer != null &&
                        (object)SwiftTemplate.DataContainer.LookupSettings == this.MyCollection)
                    {
                        objCommonTemplate = SwiftTemplate.DataContainer;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // The loop includes this row. A key/value clash in any row makes this rule fail for
            // every row in the collection, not just the offending one.
            foreach (LookupSetting tmp in objCommonTemplate.LookupSettings)
            {
                // Both values must be non-empty to clash. Comparison is case-sensitive, so key "a"
                // and value "A" pass.
                if (!string.IsNullOrEmpty(tmp.LookupKey) && !string.IsNullOrEmpty(tmp.LookupValue) && tmp.LookupKey == tmp.LookupValue)
                {
                    args.Description = MsgReader.GetString("E10000013");
                    return false;
                }

                // Null counts as a match too, so two rows with no bank field fail. For example,
                // with bank fields "A", "B", "A", validating the first row reaches count 2 at the
                // third row and fails.
                if (this.BankFieldName == tmp.BankFieldName)
                {
                    bnkFieldCount += 1;
                    if (bnkFieldCount > 1)
                    {
                        args.Description = MsgReader.GetString("E10000014");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Uses the same container lookup as ValidateDuplicateLookupBankField, but only rejects any
        /// row whose non-empty LookupKey2 equals its LookupValue2. Bank fields are not counted.
        /// </summary>
        public bool ValidateDuplicateLookupBankField2(Object target, ValidationArgs args)
        {
            ICommonTemplate objCommonTemplate;

            if (CommonTemplateTextDetail.DataContainer != null &&
                (object)CommonTemplateTextDetail.DataContainer.LookupSettings == this.MyCollection)
            {
                objCommonTemplate = CommonTemplateTextDetail.DataContainer;
            }
            else
            {
                if (CommonTemplateExcelDetail.DataContainer != null && (object)CommonTemplateExcelDetail.DataContainer.LookupSettings == this.MyCollection)
                {
                    objCommonTemplate = CommonTemplateExcelDetail.DataContainer;
                }
                else
                {
                    if (SwiftTemplate.DataContainer != null &&
                        (object)SwiftTemplate.DataContainer.LookupSettings == this.MyCollection)
                    {
                        objCommonTemplate = SwiftTemplate.DataContainer;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            foreach (LookupSetting tmp in objCommonTemplate.LookupSettings)
            {
                if (!string.IsNullOrEmpty(tmp.LookupKey2) && !string.IsNullOrEmpty(tmp.LookupValue2) && tmp.LookupKey2 == tmp.LookupValue2)
                {
                    args.Description = "'Lookup Key2' and 'Lookup Value2' shall be different.";
                    return false;
                }
                
            }

            return true;
        }

        /// <summary>
        /// Group 3 version of ValidateDuplicateLookupBankField2: it finds the container the same
        /// way and fails when any row's non-empty LookupKey3 equals its LookupValue3.
        /// </summary>
        public bool ValidateDuplicateLookupBankField3(Object target, ValidationArgs args)
        {
            ICommonTemplate objCommonTemplate;

            if (CommonTemplateTextDetail.DataContainer != null &&
                (object)CommonTemplateTextDetail.DataContainer.LookupSettings == this.MyCollection)
            {
                objCommonTemplate = CommonTemplateTextDetail.DataContainer;
            }
            else
            {
                if (CommonTemplateExcelDetail.DataContainer != null && (object)CommonTemplateExcelDetail.DataContainer.LookupSettings == this.MyCollection)
                {
                    objCommonTemplate = CommonTemplateExcelDetail.DataContainer;
                }
                else
                {
                    if (SwiftTemplate.DataContainer != null &&
                        (object)SwiftTemplate.DataContainer.LookupSettings == this.MyCollection)
                    {
                        objCommonTemplate = SwiftTemplate.DataContainer;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            foreach (LookupSetting tmp in objCommonTemplate.LookupSettings)
            {
                if (!string.IsNullOrEmpty(tmp.LookupKey3) && !string.IsNullOrEmpty(tmp.LookupValue3) && tmp.LookupKey3 == tmp.LookupValue3)
                {
                    args.Description = "'Lookup Key3' and 'Lookup Value3' shall be different.";
                    return false;
                }

            }

            return true;

        }

        #endregion
        #endregion
    }

    /// <summary>
    /// A list of LookupSetting rows with a binding view over it and its own XML format: one
    /// LookupSettingCollection element containing one LookupSetting element per row.
    /// </summary>
    public class LookupSettingCollection : BusinessBaseCollection<LookupSetting>, IXmlSerializable
    {
        private BindingListView<LookupSetting> _bndListView;

        public LookupSettingCollection()
        {
            // The view is built once over this collection and returned by DefaultView.
            _bndListView = new BindingListView<LookupSetting>(this);
        }

        public BindingListView<LookupSetting> DefaultView
        {
            get { return _bndListView; }
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            // No schema is supplied; the format is defined entirely by ReadXml and WriteXml.
            return null;
        }

        /// <summary>
        /// Whitespace nodes are skipped before and after the wrapper start tag and after each row,
        /// so indented and compact XML both load.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }
            reader.ReadStartElement("LookupSettingCollection");
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }
            // Stops at the first node not named LookupSetting. Each row's own ReadXml consumes its
            // end tag, which moves the reader on to the next candidate.
            while (reader.LocalName == "LookupSetting")
            {
                LookupSetting itm = new LookupSetting();
                ((IXmlSerializable)itm).ReadXml(reader);
                this.Add(itm);
                while (reader.NodeType == XmlNodeType.Whitespace)
                {
                    reader.Skip();
                }
            }
            // WriteXml on an empty collection produces a self-closing wrapper, which
            // ReadStartElement consumes entirely, leaving no end tag to read. With one or more
            // rows, the wrapper's end tag is still pending here.
            if (this.Count > 0)
            {
                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Each row is wrapped in a LookupSetting element, because the row's WriteXml writes only
        /// its inner elements. The collection's ReadXml relies on that element name to find the
        /// rows.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("LookupSettingCollection");
            foreach (LookupSetting itm in this)
            {
                writer.WriteStartElement("LookupSetting");
                ((IXmlSerializable)itm).WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
