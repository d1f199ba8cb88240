/*
 * Holds one translator setting: a bank field name, a customer value, a bank value with a flag that
 * says whether that value must be empty, and a comma-separated list of default values. Each
 * editable value is kept as current, old and original copies, which BeginEdit, CancelEdit and
 * ApplyEdit move between. Setters raise OnPropertyChanged, which re-runs the validation rules that
 * Initialize registered on related properties. To find its owning template, the object checks
 * which of three static DataContainer objects holds its own collection (MyCollection), then reads
 * that template's MapBankFields or TranslatorSettings. ReadXml, WriteXml and Clone all handle the
 * same field list in the same order.
 */
using System;
using System.Data;
using System.Xml.Serialization;

using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;

using System.Resources;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
	/// <summary>
	/// Besides this attribute, XML persistence goes through the ReadXml and WriteXml overrides,
	/// which XmlSerializer calls in SaveToFile and LoadFromFile.
	/// </summary>
	[Serializable()]
	public class TranslatorSetting : BusinessBase
	{
        #region Private Properties Definition

        /// <summary>
        /// Each value below comes in three copies: _cur is the live value, _old is the snapshot
        /// BeginEdit takes and CancelEdit restores, and _ori is what ApplyEdit commits.
        /// </summary>
        private string _curBankFieldName;
        private string _oldBankFieldName;
        private string _oriBankFieldName;

        // MAGIC Customer Value
        private string _curCustomerValue;
        private string _oldCustomerValue;
        private string _oriCustomerValue;

        // Bank Value
        private string _curBankValue;
        private string _oldBankValue;
        private string _oriBankValue;

        /// <summary>
        /// When the flag is true, ValidateEmptyBankField requires BankValue to be blank. When it is
        /// false, BankValue must be filled in.
        /// </summary>
        private bool _curBankValueEmpty;
        private bool _oldBankValueEmpty;
        private bool _oriBankValueEmpty;

        private string _curCreatedBy;
        private DateTime _curCreatedDate;

        private string _curModifiedBy;
        private DateTime _curModifiedDate;
        private string _oriModifiedBy;
        private DateTime _oriModifiedDate;

        /// <summary>
        /// Comma-separated text that DefaultBankValues splits. The setter trims only the whole
        /// string, not the parts.
        /// </summary>
        private string _defaultValues;

        /// <summary>
        /// One resource reader shared by all instances, loaded from the assembly that holds
        /// ZALVALIXExceptionManager. The codes passed to GetString become the rule descriptions
        /// shown for failed validations.
        /// </summary>
        private static ResourceManager MsgReader = new ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        #endregion

        #region Constructors

		public TranslatorSetting()
		{
			// Registers the validation rules and runs them once, so a new object starts with its
			// rule results already computed.
			Initialize();
		}

		#endregion

		#region Public Properties

        public string DefaultValues
        {
            get
            {
                return _defaultValues;
            }
            set
            {
                // Trimming before the comparison means a value that differs only by outer spaces
                // counts as unchanged and raises no event.
                if (value != null)
                    value = value.Trim();
                if (_defaultValues != value)
                {
                    _defaultValues = value;
                    OnPropertyChanged("DefaultValues");
                }
            }
        }

        public string[] DefaultBankValues
        {
            get
            {
                // A null value is treated as empty, which gives one empty element. For example,
                // "A, B" gives "A" and " B", because the parts are not trimmed.
                return (_defaultValues ?? string.Empty).Split(',');
            }
        }

        public string CustomerValue
        {
            get
            {
                return _curCustomerValue;
            }
            set
            {
                // Unlike BankValue and BankFieldName, the customer value is stored untrimmed.
                if (_curCustomerValue != value)
                {
                    _curCustomerValue = value;
                    OnPropertyChanged("CustomerValue");
                }
            }
        }

        public bool BankValueEmpty
        {
            get
            {
                return _curBankValueEmpty;
            }
            set
            {
                if (_curBankValueEmpty != value)
                {
                    _curBankValueEmpty = value;
                    OnPropertyChanged("BankValueEmpty");
                }
            }
        }

        public string BankValue
        {
            get
            {
                return _curBankValue;
            }
            set
            {
                // Trimmed so that a value of only spaces is stored as empty, which affects
                // ValidateEmptyBankField.
                if (value != null)
                    value = value.Trim();
                if (_curBankValue != value)
                {
                    _curBankValue = value;
                    OnPropertyChanged("BankValue");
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



        public string BankFieldName
        {
            get
            {
                return _curBankFieldName;
            }
            set
            {
                if (value != null)
                    value = value.Trim();

                // The owning template is looked up before the value is compared, taking the first
                // of the three static containers whose TranslatorSettings is this object's
                // collection. It stays null when none matches.
                ICommonTemplate container = null;
                if (CommonTemplateTextDetail.DataContainer != null &&
                    CommonTemplateTextDetail.DataContainer.TranslatorSettings == MyCollection)
                {
                    container = CommonTemplateTextDetail.DataContainer;
                }
                else if (CommonTemplateExcelDetail.DataContainer != null &&
                    CommonTemplateExcelDetail.DataContainer.TranslatorSettings == MyCollection)
                {
                    container = CommonTemplateExcelDetail.DataContainer;
                }
                else if (SwiftTemplate.DataContainer != null &&
                    SwiftTemplate.DataContainer.TranslatorSettings == MyCollection)
                {
                    container = SwiftTemplate.DataContainer;
                }

                // The follow-up work below runs only on a real change. The old name is kept so the
                // map entry this setting is leaving can be rechecked as well.
                if (_curBankFieldName != value)
                {
                    string oldBankFieldName = _curBankFieldName;
                    _curBankFieldName = value;
                    OnPropertyChanged("BankFieldName");

                    // May overwrite CustomerValue with the mapped values of the new bank field, or
                    // just re-raise its change event.
                    SetDefaultCustomerValue(value);
                    if (container != null)
                    {
                        // Re-runs the BankFieldExt rule on map entries that name either the new or
                        // the previous bank field, so both entries the rename touches are
                        // rechecked.
                        foreach (MapBankField MapBankField in container.MapBankFields)
                        {
                            if (MapBankField.BankField == value ||
                                MapBankField.BankField == oldBankFieldName)
                                MapBankField.Validate("BankFieldExt");
                        }
                    }
                }
            }
        }

        #endregion

        #region Public Method

        public override void ApplyEdit()
        {
            // Commits the current name, customer value and bank value as the original values.
            _oriBankFieldName = _curBankFieldName;
            _oriCustomerValue = _curCustomerValue;
            _oriBankValue = _curBankValue;
        }

        public override void BeginEdit()
        {
            // Snapshot for CancelEdit. It includes the empty flag.
            _oldBankFieldName = _curBankFieldName;
            _oldCustomerValue = _curCustomerValue;
            _oldBankValue = _curBankValue;
            _oldBankValueEmpty = _curBankValueEmpty;
        }

        public override void CancelEdit()
        {
            // Restores the fields directly, without the property setters, so no change events fire
            // and no rules are re-run.
            _curBankFieldName = _oldBankFieldName;
            _curCustomerValue = _oldCustomerValue;
            _curBankValue = _oldBankValue;
            _curBankValueEmpty = _oldBankValueEmpty;
        }

        /// <param name="reader"></param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            try
            {
                // The base class reads its own part first. The elements must then be read in
                // exactly the order WriteXml writes them, or the element names will not match.
                base.ReadXml(reader);

                _curBankFieldName = ReadXMLElement(reader, "_curBankFieldName");
                _oldBankFieldName = ReadXMLElement(reader, "_oldBankFieldName");
                _oriBankFieldName = ReadXMLElement(reader, "_oriBankFieldName");

                _curCustomerValue = ReadXMLElement(reader, "_curCustomerValue");
                _oldCustomerValue = ReadXMLElement(reader, "_oldCustomerValue");
                _oriCustomerValue = ReadXMLElement(reader, "_oriCustomerValue");

                _curBankValue = ReadXMLElement(reader, "_curBankValue");
                _oldBankValue = ReadXMLElement(reader, "_oldBankValue");
                _oriBankValue = ReadXMLElement(reader, "_oriBankValue");

                // The stored text is converted to a bool, so the element must hold a value
                // Convert.ToBoolean accepts. A null string gives false.
                _curBankValueEmpty = Convert.ToBoolean(ReadXMLElement(reader, "_curBankValueEmpty"));
                _oldBankValueEmpty = Convert.ToBoolean(ReadXMLElement(reader, "_oldBankValueEmpty"));
                _oriBankValueEmpty = Convert.ToBoolean(ReadXMLElement(reader, "_oriBankValueEmpty"));

                _defaultValues = ReadXMLElement(reader, "_defaultValues");
                // Closes the element that wraps this object's fields.
                reader.ReadEndElement();
            }
            catch (Exception e)
            {
                // A read failure is shown to the user and then rethrown, so the caller does not
                // continue with a partly read object.
                System.Windows.Forms.MessageBox.Show(e.Message);
                throw;
            }                       
        }

        /// <param name="writer"></param>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            // The write order here must stay the same as the read order in ReadXml.
            base.WriteXml(writer);

            WriteXmlElement(writer, "_curBankFieldName", _curBankFieldName);
            WriteXmlElement(writer, "_oldBankFieldName", _oldBankFieldName);
            WriteXmlElement(writer, "_oriBankFieldName", _oriBankFieldName);
            
            WriteXmlElement(writer, "_curCustomerValue", _curCustomerValue);
            WriteXmlElement(writer, "_oldCustomerValue", _oldCustomerValue);
            WriteXmlElement(writer, "_oriCustomerValue", _oriCustomerValue);
           
            WriteXmlElement(writer, "_curBankValue", _curBankValue);
            WriteXmlElement(writer, "_oldBankValue", _oldBankValue);
            WriteXmlElement(writer, "_oriBankValue", _oriBankValue);

            WriteXmlElement(writer, "_curBankValueEmpty", _curBankValueEmpty);
            WriteXmlElement(writer, "_oldBankValueEmpty", _oldBankValueEmpty);
            WriteXmlElement(writer, "_oriBankValueEmpty", _oriBankValueEmpty);

            WriteXmlElement(writer, "_defaultValues", _defaultValues);                                
        }

        /// <param name="filename"></param>
        public void SaveToFile(string filename)
        {
            // Only a root object may be saved. A child is persisted through the object that owns
            // it.
            if (this.IsChild)
            {
                throw new Exception("Unable to save child object");
            }

            // FileMode.Create replaces any existing file of that name.
            XmlSerializer ser = new XmlSerializer(typeof(TranslatorSetting));
            using (System.IO.FileStream sourceStream = System.IO.File.Open(filename, System.IO.FileMode.Create))
                ser.Serialize(sourceStream, this);
        }

        /// <param name="filename"></param>
        public void LoadFromFile(string filename)
        {
            // The same root-only rule as SaveToFile.
            if (this.IsChild)
            {
                throw new Exception("Unable to load child object");
            }

            // Deserializes into a temporary instance, then copies its state into this one with
            // Clone and re-runs validation. Existing references to this object therefore see the
            // loaded values.
            XmlSerializer ser = new XmlSerializer(typeof(TranslatorSetting));
            TranslatorSetting tempObject;
            using (System.IO.FileStream sourceStream = System.IO.File.Open(filename, System.IO.FileMode.Open))
                tempObject = (TranslatorSetting)ser.Deserialize(sourceStream);
            this.Clone(tempObject);
            this.Validate();
        }

#endregion

#region Private Helper Method

        /// <param name="obj"></param>
        protected override void Clone(BusinessBase obj)
        {
            // Copies the base state first, then all three copies of each field. The created and
            // modified fields are not touched here.
            base.Clone(obj);
            TranslatorSetting cloneObj = (TranslatorSetting)obj;

            _curBankFieldName = cloneObj._curBankFieldName;
            _oldBankFieldName = cloneObj._oldBankFieldName;
            _oriBankFieldName = cloneObj._oriBankFieldName;

            _curCustomerValue = cloneObj._curCustomerValue;
            _oldCustomerValue = cloneObj._oldCustomerValue;
            _oriCustomerValue = cloneObj._oriCustomerValue;

            _curBankValue = cloneObj._curBankValue;
            _oldBankValue = cloneObj._oldBankValue;
            _oriBankValue = cloneObj._oriBankValue;

            _curBankValueEmpty = cloneObj._curBankValueEmpty;
            _oldBankValueEmpty = cloneObj._oldBankValueEmpty;
            _oriBankValueEmpty = cloneObj._oriBankValueEmpty;

            _defaultValues = cloneObj._defaultValues;
        }

        /// <param name="_bankFieldName"></param>
        public void SetDefaultCustomerValue(string _bankFieldName)
        {
            // These checks are separate ifs rather than an else-if chain, so a later match
            // replaces an earlier one: Swift wins over Excel, and Excel wins over Text. The other
            // lookups in this class stop at the first match.
            ICommonTemplate container = null;
            if (CommonTemplateTextDetail.DataContainer != null &&
                CommonTemplateTextDetail.DataContainer.TranslatorSettings == MyCollection)
            {
                container = CommonTemplateTextDetail.DataContainer;
            }
            if (CommonTemplateExcelDetail.DataContainer != null &&
                CommonTemplateExcelDetail.DataContainer.TranslatorSettings == MyCollection)
            {
                container = CommonTemplateExcelDetail.DataContainer;
            }

            if (SwiftTemplate.DataContainer != null &&
                SwiftTemplate.DataContainer.TranslatorSettings == MyCollection)
            {
                container = SwiftTemplate.DataContainer;
            }

            // With no owning template, nothing changes and no event is raised.
            if (container == null)
                return;

            foreach (MapBankField map in container.MapBankFields)
            {
                // The first map entry with this bank field supplies the customer value. The setter
                // raises an event only if that value differs from the current one.
                if (map.BankField == _bankFieldName)
                {
                    CustomerValue = map.MappedValues;
                    return;
                }
            }
            // When no entry matches, CustomerValue is kept as it is, but its change event still
            // fires so its rules and BankValue are rechecked.
            OnPropertyChanged("CustomerValue");
        }

        /// <param name="propertyName"></param>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // The same rule checks BankValue and BankValueEmpty together, so a change to either
            // one rechecks the other. A BankValue change also rechecks CustomerValue, and a
            // CustomerValue change rechecks BankValue.
            if (propertyName == "BankValue")
            {
                Validate("BankValueEmpty");
                Validate("CustomerValue");    
            }
            else if (propertyName == "BankValueEmpty" || propertyName == "CustomerValue")
            {
                Validate("BankValue");
            }
        }

        protected override void Initialize()
        {
            // Rules are keyed by property name. CustomerValue gets two rules, and
            // ValidateEmptyBankField is registered under both BankValue and BankValueEmpty so each
            // property shows the result.
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("BankFieldName", "Bank Field"));
            ValidationEngine.AddValidationRule(ValidateCustomerField, new ValidationArgs("CustomerValue", "Customer Value"));
            ValidationEngine.AddValidationRule(ValidateDuplicateBankField, new ValidationArgs("CustomerValue", "Customer Value"));
            ValidationEngine.AddValidationRule(ValidateEmptyBankField, new ValidationArgs("BankValue", "Bank Value"));
            ValidationEngine.AddValidationRule(ValidateEmptyBankField, new ValidationArgs("BankValueEmpty", "Bank Value Empty"));
            ValidationEngine.Validate();
        }

        /// <param name="target"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool ValidateEmptyBankField(object target, ValidationArgs args)
        {
            // Case by case: flag true with a blank value passes; flag true with text fails with
            // E10000008; flag false with a blank value fails with E10000009; flag false with text
            // passes.
            if (this.BankValueEmpty == true)
            {
                if (HelperModule.IsNothingOrEmptyString(this.BankValue) == true)
                    return true;
                args.Description = MsgReader.GetString("E10000008");
                return false;
            }
            else
            {
                if (HelperModule.IsNothingOrEmptyString(this.BankValue) == true)
                {
                    args.Description = MsgReader.GetString("E10000009");
                    return false;
                }
            }
            return true;
        }

        /// <param name="target"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool ValidateCustomerField(object target, ValidationArgs args)
        {
            // A customer value is allowed only when the bank field is mapped to at least one
            // source field. A blank customer value always passes.
            if (IsMappedBankField(this.BankFieldName) == false && 
                HelperModule.IsNothingOrEmptyString(this.CustomerValue) == false)
            {
                args.Description = MsgReader.GetString("E10000010");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check whether this bank field is mapped with at least one source field or not
        /// </summary>
        /// <param name="_BankFieldName"></param>
        /// <returns></returns>
        private bool IsMappedBankField(string _BankFieldName)
        {
            // Uses the same first-match lookup as the BankFieldName setter. With no owning
            // template, the field counts as unmapped.
            ICommonTemplate container;

            if (CommonTemplateTextDetail.DataContainer != null &&
                CommonTemplateTextDetail.DataContainer.TranslatorSettings == MyCollection)
            {
                container = CommonTemplateTextDetail.DataContainer;
            }
            else if (CommonTemplateExcelDetail.DataContainer != null &&
                    CommonTemplateExcelDetail.DataContainer.TranslatorSettings == MyCollection)
            {
                container = CommonTemplateExcelDetail.DataContainer;
            }
            
           else if (SwiftTemplate.DataContainer != null &&
               SwiftTemplate.DataContainer.TranslatorSettings == MyCollection)
           {
               container = SwiftTemplate.DataContainer;
           }
          else
            {
                return false;
            }

            foreach (MapBankField map in container.MapBankFields)
            {
                // A map entry with this name but no source fields does not count as mapped.
                if (map.BankField == _BankFieldName && map.MappedSourceFields.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <param name="target"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool ValidateDuplicateBankField(object target, ValidationArgs args)
        {
            // Validate duplicate field
            int cnt = 0;
            // The template lookup is the same. If no template matches, the rule fails without
            // setting a description.
            ICommonTemplate container;

            if (CommonTemplateTextDetail.DataContainer != null &&
                CommonTemplateTextDetail.DataContainer.TranslatorSettings == MyCollection)
            {
                container = CommonTemplateTextDetail.DataContainer;
            }
            else if (CommonTemplateExcelDetail.DataContainer != null &&
                    CommonTemplateExcelDetail.DataContainer.TranslatorSettings == MyCollection)
            {
                container = CommonTemplateExcelDetail.DataContainer;
            }

            else if (SwiftTemplate.DataContainer != null &&
                SwiftTemplate.DataContainer.TranslatorSettings == MyCollection)
            {
                container = SwiftTemplate.DataContainer;
            }
            else
            {
                return false;
            }

            // Counts the settings that share both the bank field name and the customer value. The
            // list being searched is this object's own collection, so a count above one means at
            // least two entries share the pair. For example, two entries of ("F", "X") reach a
            // count of 2 and fail with E10000011.
            foreach (TranslatorSetting _setting in container.TranslatorSettings)
            {
                if (this.BankFieldName == _setting.BankFieldName && this.CustomerValue == _setting.CustomerValue)
                {
                    cnt++;
                    if (cnt > 1)
                    {
                        args.Description = MsgReader.GetString("E10000011");
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
