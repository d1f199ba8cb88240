/*
 * Holds one calculated bank field: a bank field name plus up to three operands joined by two
 * operators, with edit rollback, XML persistence and validation. Each value is kept in three
 * copies: the live one behind the property, a snapshot taken by BeginEdit for CancelEdit, and a
 * copy set by ApplyEdit. WriteXml, ReadXml and Clone all move all three copies, so a saved or
 * cloned field keeps any pending edit snapshot. Validation rules are registered and first run in
 * the constructor, and are run again after LoadFromFile.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Resources;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    /// <summary>
    /// Serializable, and written by XmlSerializer through the ReadXml and WriteXml overrides, so
    /// the XML holds exactly the elements those two methods list.
    /// </summary>
    [Serializable]
    public class CalculatedField : BusinessBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached, so property setters can call it
        /// without any check.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Each value uses the prefixes _cur (live value), _old (snapshot from BeginEdit, restored
        /// by CancelEdit) and _ori (copy made by ApplyEdit).
        /// </summary>
        private string _curBankFieldName;
        private string _oldBankFieldName;
        private string _oriBankFieldName;

        private string _curOperand1;
        private string _oldOperand1;
        private string _oriOperand1;

        private string _curOperator1;
        private string _oldOperator1;
        private string _oriOperator1;

        private string _curOperand2;
        private string _oldOperand2;
        private string _oriOperand2;

        private string _curOperator2;
        private string _oldOperator2;
        private string _oriOperator2;
        
        private string _curOperand3;
        private string _oldOperand3;
        private string _oriOperand3;
        
        private string _curCreatedBy;
        private DateTime _curCreatedDate;
        private string _curModifiedBy;
        private DateTime _curModifiedDate;
        private string _oriModifiedBy;
        private DateTime _oriModifiedDate;
        /// <summary>
        /// The reader is shared by all instances and supplies the validation messages from the
        /// resources of the assembly that holds ZALVALIXExceptionManager.
        /// </summary>
        private static ResourceManager MsgReader = new ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        public CalculatedField()
        {
            Initialize();
        }

        public string BankFieldName
        {
            get
            {
                return _curBankFieldName;
            }
            set
            {
                // Trimming before the comparison means a value differing only by outer whitespace
                // counts as unchanged; null is stored as null and never trimmed.
                if (value != null)
                {
                    value = value.Trim();
                }
                // Only a real change raises PropertyChanged, e.g. with "ABC" stored, setting " ABC
                // " trims to "ABC", matches, and raises nothing.
                if (_curBankFieldName != value)
                {
                    _curBankFieldName = value;
                    OnPropertyChanged("BankFieldName");
                }
            }
        }

        public string Operand1
        {
            get
            {
                return _curOperand1;
            }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curOperand1 != value)
                {
                    _curOperand1 = value;
                    OnPropertyChanged("Operand1");
                }
            }
        }

        public string Operator1
        {
            get
            {
                return _curOperator1;
            }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curOperator1 != value)
                {
                    _curOperator1 = value;
                    OnPropertyChanged("Operator1");
                }
            }
        }

        public string Operand2
        {
            get
            {
                return _curOperand2;
            }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curOperand2 != value)
                {
                    _curOperand2 = value;
                    OnPropertyChanged("Operand2");
                }
            }
        }
        public string Operator2
        {
            get
            {
                return _curOperator2;
            }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curOperator2 != value)
                {
                    _curOperator2 = value;
                    OnPropertyChanged("Operator2");
                }
            }
        }

        public string Operand3
        {
            get
            {
                return _curOperand3;
            }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curOperand3 != value)
                {
                    _curOperand3 = value;
                    OnPropertyChanged("Operand3");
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

        /// <summary>
        /// Copies every live value into the _ori fields; the _old snapshot is left as BeginEdit set
        /// it.
        /// </summary>
        public override void ApplyEdit()
        {
            this._oriBankFieldName = this._curBankFieldName;
            this._oriOperand1 = this._curOperand1;
            this._oriOperator1 = this._curOperator1;
            this._oriOperand2 = this._curOperand2;
            this._oriOperator2 = this._curOperator2;
            this._oriOperand3 = this._curOperand3;
        }

        /// <summary>
        /// Takes the snapshot that CancelEdit restores, so it must run before edits start; calling
        /// it again replaces the earlier snapshot.
        /// </summary>
        public override void BeginEdit()
        {
            this._oldBankFieldName = this._curBankFieldName;
            this._oldOperand1 = this._curOperand1;
            this._oldOperator1 = this._curOperator1;
            this._oldOperand2 = this._curOperand2;
            this._oldOperator2 = this._curOperator2;
            this._oldOperand3 = this._curOperand3;
        }

        /// <summary>
        /// Writes the BeginEdit snapshot straight into the backing fields, bypassing the setters,
        /// so no trimming or PropertyChanged happens here; _ori values are untouched.
        /// </summary>
        public override void CancelEdit()
        {
            this._curBankFieldName = this._oldBankFieldName;
            this._curOperand1 = this._oldOperand1;
            this._curOperator1 = this._oldOperator1;
            this._curOperand2 = this._oldOperand2;
            this._curOperator2 = this._oldOperator2;
            this._curOperand3 = this._oldOperand3;
        }

        /// <summary>
        /// Reads the elements in the order WriteXml writes them, after the base part. Any exception
        /// is shown in a message box and rethrown, so the caller does not continue with a partly
        /// read field.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            try
            {
                base.ReadXml(reader);
                // Element names are string literals, so renaming a field leaves the XML unchanged,
                // but changing a literal here must be matched in WriteXml or older files stop
                // reading.
                this._curBankFieldName = ReadXMLElement(reader, "_curBankFieldName");
                this._oldBankFieldName = ReadXMLElement(reader, "_oldBankFieldName");
                this._oriBankFieldName = ReadXMLElement(reader, "_oriBankFieldName");
                this._curOperand1 = ReadXMLElement(reader, "_curOperand1");
                this._oldOperand1 = ReadXMLElement(reader, "_oldOperand1");
                this._oriOperand1 = ReadXMLElement(reader, "_oriOperand1");
                this._curOperator1 = ReadXMLElement(reader, "_curOperator1");
                this._oldOperator1 = ReadXMLElement(reader, "_oldOperator1");
                this._oriOperator1 = ReadXMLElement(reader, "_oriOperator1");
                this._curOperand2 = ReadXMLElement(reader, "_curOperand2");
                this._oldOperand2 = ReadXMLElement(reader, "_oldOperand2");
                this._oriOperand2 = ReadXMLElement(reader, "_oriOperand2");
                this._curOperator2 = ReadXMLElement(reader, "_curOperator2");
                this._oldOperator2 = ReadXMLElement(reader, "_oldOperator2");
                this._oriOperator2 = ReadXMLElement(reader, "_oriOperator2");
                this._curOperand3 = ReadXMLElement(reader, "_curOperand3");
                this._oldOperand3 = ReadXMLElement(reader, "_oldOperand3");
                this._oriOperand3 = ReadXMLElement(reader, "_oriOperand3");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes the base part first, then the values in the exact order ReadXml expects them;
        /// reordering either method alone breaks reading.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            WriteXmlElement(writer, "_curBankFieldName", this._curBankFieldName);
            WriteXmlElement(writer, "_oldBankFieldName", this._oldBankFieldName);
            WriteXmlElement(writer, "_oriBankFieldName", this._oriBankFieldName);
            WriteXmlElement(writer, "_curOperand1", this._curOperand1);
            WriteXmlElement(writer, "_oldOperand1", this._oldOperand1);
            WriteXmlElement(writer, "_oriOperand1", this._oriOperand1);
            WriteXmlElement(writer, "_curOperator1", this._curOperator1);
            WriteXmlElement(writer, "_oldOperator1", this._oldOperator1);
            WriteXmlElement(writer, "_oriOperator1", this._oriOperator1);
            WriteXmlElement(writer, "_curOperand2", this._curOperand2);
            WriteXmlElement(writer, "_oldOperand2", this._oldOperand2);
            WriteXmlElement(writer, "_oriOperand2", this._oriOperand2);
            WriteXmlElement(writer, "_curOperator2", this._curOperator2);
            WriteXmlElement(writer, "_oldOperator2", this._oldOperator2);
            WriteXmlElement(writer, "_oriOperator2", this._oriOperator2);
            WriteXmlElement(writer, "_curOperand3", this._curOperand3);
            WriteXmlElement(writer, "_oldOperand3", this._oldOperand3);
            WriteXmlElement(writer, "_oriOperand3", this._oriOperand3);
        }

        public void SaveToFile(string filename)
        {
            // Only a top-level object may be saved; a child object throws before any file is
            // opened or created.
            if (this.IsChild)
            {
                throw new Exception("Unable to save child object");
            }

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(CalculatedField));

            // FileMode.Create overwrites an existing file, so a save replaces earlier content
            // rather than appending.
            using (FileStream fileStream = File.Open(filename, FileMode.Create))
            {
                xmlSerializer.Serialize(fileStream, this);
            }
        }

        public void LoadFromFile(string filename)
        {
            if (this.IsChild)
            {
                throw new Exception("Unable to load child object");
            }

            CalculatedField data;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(CalculatedField));

            using (FileStream fileStream = File.Open(filename, FileMode.Open))
            {
                // Deserializing builds a new CalculatedField through the constructor, which
                // registers and runs its own rules; only its field values are used below.
                data = (CalculatedField)xmlSerializer.Deserialize(fileStream);
            }

            // Clone copies the loaded values into this instance, so references held by callers and
            // bindings stay valid; Validate then rechecks the rules against the new values.
            this.Clone(data);
            this.Validate();
        }

        protected override void Clone(BusinessBase obj)
        {
            // The base part is copied first, then every copy of each value of this class.
            base.Clone(obj);

            // The cast throws if obj is not a CalculatedField, before any field of this class is
            // changed.
            CalculatedField source = (CalculatedField)obj;

            this._curBankFieldName = source._curBankFieldName;
            this._oldBankFieldName = source._oldBankFieldName;
            this._oriBankFieldName = source._oriBankFieldName;
            this._curOperand1 = source._curOperand1;
            this._oldOperand1 = source._oldOperand1;
            this._oriOperand1 = source._oriOperand1;
            this._curOperator1 = source._curOperator1;
            this._oldOperator1 = source._oldOperator1;
            this._oriOperator1 = source._oriOperator1;
            this._curOperand2 = source._curOperand2;
            this._oldOperand2 = source._oldOperand2;
            this._oriOperand2 = source._oriOperand2;
            this._curOperator2 = source._curOperator2;
            this._oldOperator2 = source._oldOperator2;
            this._oriOperator2 = source._oriOperator2;
            this._curOperand3 = source._curOperand3;
            this._oldOperand3 = source._oldOperand3;
            this._oriOperand3 = source._oriOperand3;
        }

        /// <summary>
        /// Registers five required-string rules, the duplicate-name rule and the Operator2/Operand3
        /// rule; Operand3 is not required on its own, since ValidateOperator2 decides whether it
        /// must be filled.
        /// </summary>
        protected override void Initialize()
        {
            //Field Name and Definition Validation
            this.ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("BankFieldName", "Bank Field"));
            this.ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("Operand1", "Operand 1"));
            this.ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("Operator1", "Operator 1"));
            this.ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("Operand2", "Operand 2"));
            this.ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("Operator2", "Operator 2"));
            this.ValidationEngine.AddValidationRule(ValidateDuplicateCalculationBankField, new ValidationArgs("BankFieldName", "Bank Field"));
            this.ValidationEngine.AddValidationRule(ValidateOperator2, new ValidationArgs("Operator2", "Operand 3"));
            // Runs the rules at once, so a new empty field starts out invalid for every
            // required-string rule.
            this.ValidationEngine.Validate();
        }

        /// <summary>
        /// Passes only when this field's name occurs once in the CalculatedFields of the container
        /// that owns its collection.
        /// </summary>
        public Boolean ValidateDuplicateCalculationBankField(object target, ValidationArgs args)
        {
            Int32 iCount = 0; 
            ICommonTemplate container;
            // The owner is found by reference equality between each static container's
            // CalculatedFields and MyCollection, checked in the order text, Excel, Swift; a field
            // in none of them fails the rule.
            if (CommonTemplateTextDetail.DataContainer != null && (object)CommonTemplateTextDetail.DataContainer.CalculatedFields == this.MyCollection)
                container = CommonTemplateTextDetail.DataContainer;
            else if (CommonTemplateExcelDetail.DataContainer != null && (object)CommonTemplateExcelDetail.DataContainer.CalculatedFields == this.MyCollection)
                container = CommonTemplateExcelDetail.DataContainer;
            else if (SwiftTemplate.DataContainer != null && (object)SwiftTemplate.DataContainer.CalculatedFields == this.MyCollection)
                container = SwiftTemplate.DataContainer;
            else return false;

            // The loop also meets this field itself, so one match is expected and only a second
            // one fails. Comparison is exact and case-sensitive on trimmed values, and two null
            // names count as a match.
            foreach (CalculatedField field in container.CalculatedFields)
            {
                if (this.BankFieldName == field.BankFieldName)
                {
                    iCount += 1;
                    // With names "A", "B", "A", checking either "A" finds its second match and
                    // fails with E10000015; checking "B" counts 1 and passes.
                    if (iCount > 1)
                    {
                        args.Description = MsgReader.GetString("E10000015");
                        return false;
                    }
                }
            }

            return true;
        }

        private bool ValidateOperator2(object target, ValidationArgs args)
        {
            // Operator2 "None" means no third operand. Operand3 empty with Operator2 "+" fails
            // with E10000016; Operand3 "5" with "None" fails with E10000017. A null Operator2 is
            // not "None", so with Operand3 empty it also fails here.
            if (string.IsNullOrEmpty(Operand3) && this.Operator2 != "None")
            {
                args.Description = MsgReader.GetString("E10000016");
                return false;
            }
            else if (!string.IsNullOrEmpty(Operand3) && this.Operator2 == "None")
            {
                args.Description = MsgReader.GetString("E10000017");
                return false;
            }

            return true;
        }

    }
}
