/*
 * Represents one bank field name entry in a template's list of editable settings, with edit
 * snapshots, XML persistence and a uniqueness rule. The name is held in three copies: the current
 * value, a copy taken by BeginEdit that CancelEdit restores, and a copy set by ApplyEdit. ReadXml
 * and WriteXml carry all three copies in one fixed order after the base data. SaveToFile and
 * LoadFromFile run an XmlSerializer over the whole object, and loading copies the result into this
 * instance through Clone. The constructor registers a rule that rejects a name appearing more than
 * once in the owning template's collection.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{   
	[Serializable]
	public class EditableSetting : BusinessBase
	{
        #region Members

        private string _curBankFieldName;

        private string _oldBankFieldName;

        private string _oriBankFieldName;

        private string _curCreatedBy;

        private DateTime _curCreatedDate;

        private string _curModifiedBy;

        private DateTime _curModifiedDate;

        private string _oriModifiedBy;

        private DateTime _oriModifiedDate;

        #endregion

        #region Constructor
		
		public EditableSetting()
		{
			Initialize();
		}

		#endregion

		#region Properties
		
		public string BankFieldName
		{
			get
            { 
				return _curBankFieldName; 
			}

			// Non-null input is trimmed before comparing, so setting " ACC " when the current
			// value is "ACC" changes nothing and raises no OnPropertyChanged; null is stored as
			// is.
			set
			{
                if (value != null)
                {
                    value = value.Trim();
                }

				if (_curBankFieldName != value)
				{
					_curBankFieldName = value;
					OnPropertyChanged("BankFieldName");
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
		/// Copies the current name into the original slot; the old snapshot taken by BeginEdit is
		/// left as it was.
		/// </summary>
		public override void ApplyEdit()
		{
            _oriBankFieldName = _curBankFieldName;  
        }

		public override void BeginEdit()
		{
            _oldBankFieldName = _curBankFieldName;
        }

		/// <summary>
		/// Restores the name captured by the last BeginEdit; without a prior BeginEdit it restores
		/// whatever the old slot holds, such as a value read from XML or copied by Clone.
		/// </summary>
		public override void CancelEdit()
		{
            _curBankFieldName = _oldBankFieldName;
        }

		/// <summary>
		/// Reads the three name copies in the same order WriteXml writes them, so the two methods
		/// must change together; ReadEndElement then consumes the closing tag of this object's
		/// element. Any failure is shown in a message box and rethrown to the caller.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
            try
            {
                base.ReadXml(reader);

                _curBankFieldName = ReadXMLElement(reader, "_curBankFieldName");
                _oldBankFieldName = ReadXMLElement(reader, "_oldBankFieldName");
                _oriBankFieldName = ReadXMLElement(reader, "_oriBankFieldName");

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

            WriteXmlElement(writer, "_curBankFieldName", _curBankFieldName);
            WriteXmlElement(writer, "_oldBankFieldName", _oldBankFieldName);
            WriteXmlElement(writer, "_oriBankFieldName", _oriBankFieldName);
        }

		/// <summary>
		/// Only a top-level object may be saved; FileMode.Create overwrites an existing file of
		/// that name.
		/// </summary>
		public void SaveToFile(string filename)
		{
			if (IsChild)
			{
				throw new System.Exception("Unable to save child object");
			}

			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(EditableSetting));
			System.IO.FileStream stream = System.IO.File.Open(filename, System.IO.FileMode.Create);
			serializer.Serialize(stream, this);
			stream.Close();
		}

		/// <summary>
		/// Deserializes into a separate instance, then copies its state into this one with Clone so
		/// references held to this object stay valid; Validate afterwards re-checks the loaded
		/// values. FileMode.Open requires the file to exist.
		/// </summary>
		public void LoadFromFile(string filename)
		{
			if (IsChild)
			{
				throw new System.Exception("Unable to load child object");
			}

			EditableSetting obj = null;

			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(EditableSetting));

			using (System.IO.FileStream stream = System.IO.File.Open(filename, System.IO.FileMode.Open))
			{
				obj = (EditableSetting)serializer.Deserialize(stream);
			}

			Clone(obj);
			Validate();
        }

        /// <summary>
        /// The cast requires the source to be an EditableSetting; the base part is copied first,
        /// then all three name copies.
        /// </summary>
        protected override void Clone(BusinessBase obj)
		{
            base.Clone(obj);

            EditableSetting source = (EditableSetting)obj;

            _curBankFieldName = source._curBankFieldName;
            _oldBankFieldName = source._oldBankFieldName;
            _oriBankFieldName = source._oriBankFieldName;
        }

		/// <summary>
		/// Registers the duplicate-name rule against the BankFieldName property, labelled "Bank
		/// Field", and runs the validation engine once right away.
		/// </summary>
		protected override void Initialize()
		{
            ValidationEngine.AddValidationRule(ValidateDuplicateEditableBankField, new ValidationArgs("BankFieldName", "Bank Field"));
            ValidationEngine.Validate();
        }

		#endregion

        #region Validation Handler

        /// <summary>
        /// Finds the template whose EditableSettings is the same as this object's collection,
        /// checking CommonTemplateTextDetail, CommonTemplateExcelDetail and SwiftTemplate in that
        /// order, and fails when none match. It then counts entries equal to this name, itself
        /// included, so one match is normal; in a list A, B, A the first A reaches a count of 2 at
        /// the third entry and fails with the message read from resources. Comparison is ordinal
        /// and case-sensitive, and two null names count as equal.
        /// </summary>
        private bool ValidateDuplicateEditableBankField(object target, ValidationArgs args)
        {
            int count = 0;
            ICommonTemplate container;

            if (CommonTemplateTextDetail.DataContainer != null && CommonTemplateTextDetail.DataContainer.EditableSettings == this.MyCollection)
            {
                container = CommonTemplateTextDetail.DataContainer;
            }
            else if (CommonTemplateExcelDetail.DataContainer != null && CommonTemplateExcelDetail.DataContainer.EditableSettings == this.MyCollection)
            {
                container = CommonTemplateExcelDetail.DataContainer;
            }
            else if (SwiftTemplate.DataContainer != null && SwiftTemplate.DataContainer.EditableSettings == this.MyCollection)
            {
                container = SwiftTemplate.DataContainer;
            }
            else
            {
                return false;
            }

            foreach (EditableSetting item in container.EditableSettings)
            {
                if (this.BankFieldName == item.BankFieldName)
                {
                    count++;
                    if (count > 1)
                    {
                        args.Description = MsgReader.GetString("E10000012");
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Message texts come from the resources of the assembly holding ZALVALIXExceptionManager.
        /// </summary>
        private static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        #endregion
    }
}
