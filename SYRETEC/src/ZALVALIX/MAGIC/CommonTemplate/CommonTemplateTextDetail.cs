/*
 * Holds the settings of a payment template whose source is a text file, and turns such a file into
 * data tables for preview. Every scalar property reads and writes one TextSettings object. The
 * edit methods copy that object whole. WriteXml and ReadXml walk its public fields in one fixed
 * order and then handle the eight collections. PrepareForPreview calls ReadSourceRecords, which
 * reads the file, picks the record range and splits each record into fields. It builds either a
 * record table split into payment, tax and invoice tables, or one SourceData table, and hands them
 * to CommonTemplateShared. The static DataContainer is shared by all instances and points at
 * whichever template was built or loaded last.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    /// <summary>
    /// Template for reading payment rows from a text file, either delimited or fixed width. The
    /// twin of CommonTemplateExcelDetail: the settings, mappings and the preview preparation after
    /// the source has been read are the same (CommonTemplateShared); only the reading of the
    /// source differs. The scalar settings are held three times, as in the other templates: the
    /// live values, the snapshot BeginEdit takes for CancelEdit, and the values ApplyEdit commits.
    /// </summary>
    [Serializable]
    public class CommonTemplateTextDetail : BusinessBase, ICommonTemplate
    {
        #region Declarations

        /// <summary>
        /// Every constructor call points this at the new instance; LoadFromFile2 points it at the
        /// loaded template. The setting items find their template through it.
        /// </summary>
        [NonSerialized] public static CommonTemplateTextDetail DataContainer;

        /// <summary>
        /// None of these tables is written by WriteXml or carried by serialization. They hold only
        /// the result of the latest PrepareForPreview call and are null until one has run.
        /// </summary>
        [NonSerialized]
        DataTable _SourceData;
        [NonSerialized]
        DataTable _PreviewSourceData;
        [NonSerialized]
        DataView _FilteredSourceData;
        /// <summary>
        /// The three record-type tables are public fields filled through out parameters of
        /// SplitRecordTypes, and only when the output format uses record types. For other formats
        /// they keep whatever an earlier call left in them.
        /// </summary>
        [NonSerialized]
        public DataTable _tblPaymentSrc;
        [NonSerialized]
        public DataTable _tblTaxSrc;
        [NonSerialized]
        public DataTable _tblInvoiceSrc;

        /// <summary>
        /// The scalar settings. WriteXml writes every field of it, by name, and ReadXml reads
        /// them back in the same order.
        /// </summary>
        [Serializable]
        private class TextSettings
        {
            /// <summary>
            /// Only bool and string fields are supported. ReadXml converts a bool field's text with
            /// Convert.ToBoolean and assigns any other field the raw string, so a field of another
            /// type would make FieldInfo.SetValue throw. Adding, removing or moving a field changes
            /// the XML element sequence that WriteXml produces and ReadXml expects.
            /// </summary>
            public bool IsDraft;
            public string OutputTemplateName;
            public string CommonTemplateName;
            public bool IsEnabled;
            public string SourceFileName;
            public string DefinitionFileName;
            public bool IsFixedWidthFile;
            public bool IsCarriageReturn;
            public bool IsDelimited;
            public bool IsHeaderAField;
            public string HeaderRowNumber;
            public string TransactionStartRowNumber;
            public string SampleRowNumber;
            public string StartingCharacterPos;
            public string LenOfStartingCharacter;
            public string DelimiterCharacter;
            public string OtherSeparator;
            public string EnclosureCharacter;
            public string DecimalSeparator;
            public string ThousandSeparator;
            public string DateType;
            public string DateSeparator;
            public bool IsZeroInDate;
            public string DuplicateTxnRef1;
            public string DuplicateTxnRef2;
            public string DuplicateTxnRef3;
            public bool IsAmountInDollars;
            public bool IsAmountInCents;
            public bool IsAdviceRecordForEveryRow;
            public bool IsAdviceRecordAfterCharacter;
            public bool IsAdviceRecordDelimited;
            public string AdviceRecordCharPos;
            public string AdviceRecordDelimiter;
            public bool IsFilterConditionAND;
            public bool IsFilterConditionOR;
            public string PColumn;
            public string PIndicator;
            public string WColumn;
            public string WIndicator;
            public string IColumn;
            public string IIndicator;

            public TextSettings Copy()
            {
                // MemberwiseClone is a shallow copy. Every field here is a bool or an immutable
                // string, so the copy shares no state that can change with the original.
                return (TextSettings)MemberwiseClone();
            }
        }

        /// <summary>
        /// GetFields promises no particular order. Sorting by MetadataToken gives one fixed order
        /// of the public instance fields, so writing and reading walk the fields the same way.
        /// </summary>
        static readonly FieldInfo[] SettingFields = typeof(TextSettings).GetFields().OrderBy(f => f.MetadataToken).ToArray();

        /// <summary>
        /// A new template starts with all three snapshots empty: every string null and every flag
        /// false.
        /// </summary>
        TextSettings _cur = new TextSettings();
        TextSettings _old = new TextSettings();
        TextSettings _ori = new TextSettings();

        /// <summary>
        /// Each collection exists once. BeginEdit, CancelEdit and ApplyEdit in this class copy only
        /// the TextSettings snapshots, so what a cancel does to these collections is up to the base
        /// class and the collections themselves.
        /// </summary>
        RowFilterCollection _curFilters = new RowFilterCollection();
        MapSourceFieldCollection _curMapSourceFields = new MapSourceFieldCollection();
        MapBankFieldCollection _curMapBankFields = new MapBankFieldCollection();
        TranslatorSettingCollection _curTranslatorSettings = new TranslatorSettingCollection();
        EditableSettingCollection _curEditableSettings = new EditableSettingCollection();
        LookupSettingCollection _curLookupSettings = new LookupSettingCollection();
        CalculatedFieldCollection _curCalculatedFields = new CalculatedFieldCollection();
        StringManipulationCollection _curStringManipulations = new StringManipulationCollection();

        /// <summary>
        /// Looks up messages by code from the resources of the assembly that holds
        /// ZALVALIXExceptionManager.
        /// </summary>
        static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        #endregion

        #region Constructor

        public CommonTemplateTextDetail()
        {
            // Initialize registers the rules and validates at once, so a fresh template already
            // reports its empty required fields as broken. Each construction, including a
            // short-lived one, repoints the static DataContainer.
            Initialize();
            DataContainer = this;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sets a string setting, trimmed, and raises the change when it differs.
        /// </summary>
        private void SetText(ref string field, string value, string propertyName)
        {
            // Trimming happens before the comparison, so setting " abc " over "abc" raises no
            // change. Null is kept as null, and a change from null to an empty string counts as a
            // change.
            if (value != null)
                value = value.Trim();
            if (field != value)
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }

        private void SetFlag(ref bool field, bool value, string propertyName)
        {
            // Raises the change only on a real difference; assigning the same value does nothing.
            if (field != value)
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// The scalar properties change _cur only. _old and _ori move only through the edit methods
        /// and ReadXml.
        /// </summary>
        public bool IsDraft
        {
            get { return _cur.IsDraft; }
            set { SetFlag(ref _cur.IsDraft, value, "IsDraft"); }
        }
        public string OutputTemplateName
        {
            get { return _cur.OutputTemplateName; }
            set { SetText(ref _cur.OutputTemplateName, value, "OutputTemplateName"); }
        }
        public string CommonTemplateName
        {
            get { return _cur.CommonTemplateName; }
            set { SetText(ref _cur.CommonTemplateName, value, "CommonTemplateName"); }
        }
        public bool IsEnabled
        {
            get { return _cur.IsEnabled; }
            set { SetFlag(ref _cur.IsEnabled, value, "IsEnabled"); }
        }
        public string SourceFileName
        {
            get { return _cur.SourceFileName; }
            set { SetText(ref _cur.SourceFileName, value, "SourceFileName"); }
        }
        /// <summary>
        /// The definition file of an unstructured source; when set, conversion runs the
        /// unstructured-file converter first and reads its intermediary file.
        /// </summary>
        public string DefinitionFileName
        {
            get { return _cur.DefinitionFileName; }
            set { SetText(ref _cur.DefinitionFileName, value, "DefinitionFileName"); }
        }
        public string DefinitionFile
        {
            // DefinitionFile is a second name that goes through the DefinitionFileName setter, so
            // the value is trimmed and the change is reported as "DefinitionFileName".
            get { return DefinitionFileName; }
            set { DefinitionFileName = value; }
        }
        public bool IsFixedWidthFile
        {
            get { return _cur.IsFixedWidthFile; }
            set { SetFlag(ref _cur.IsFixedWidthFile, value, "IsFixedWidthFile"); }
        }
        /// <summary>
        /// Fixed-width records end at a line break. The alternative, IsDelimited, is one long line
        /// cut into records of LenOfStartingCharacter characters from StartingCharacterPos.
        /// </summary>
        public bool IsCarriageReturn
        {
            get { return _cur.IsCarriageReturn; }
            set
            {
                SetFlag(ref _cur.IsCarriageReturn, value, "IsCarriageReturn");
                // Only a true value clears the other flag, so both can be false. The cross-call
                // passes false, which clears nothing further, so the two setters never call each
                // other in a loop.
                if (value) IsDelimited = false;
            }
        }
        public bool IsDelimited
        {
            get { return _cur.IsDelimited; }
            set
            {
                SetFlag(ref _cur.IsDelimited, value, "IsDelimited");
                if (value) IsCarriageReturn = false;
            }
        }
        public bool IsHeaderAField
        {
            get { return _cur.IsHeaderAField; }
            set { SetFlag(ref _cur.IsHeaderAField, value, "IsHeaderAField"); }
        }
        /// <summary>
        /// 1-based line numbers as text; a header row of 0 means the file has no header.
        /// </summary>
        public string HeaderRowNumber
        {
            get { return _cur.HeaderRowNumber; }
            set { SetText(ref _cur.HeaderRowNumber, value, "HeaderRowNumber"); }
        }
        public string TransactionStartRowNumber
        {
            get { return _cur.TransactionStartRowNumber; }
            set { SetText(ref _cur.TransactionStartRowNumber, value, "TransactionStartRowNumber"); }
        }
        public string SampleRowNumber
        {
            get { return _cur.SampleRowNumber; }
            set { SetText(ref _cur.SampleRowNumber, value, "SampleRowNumber"); }
        }
        public string StartingCharacterPos
        {
            get { return _cur.StartingCharacterPos; }
            set { SetText(ref _cur.StartingCharacterPos, value, "StartingCharacterPos"); }
        }
        public string LenOfStartingCharacter
        {
            get { return _cur.LenOfStartingCharacter; }
            set { SetText(ref _cur.LenOfStartingCharacter, value, "LenOfStartingCharacter"); }
        }
        /// <summary>
        /// The delimiter as the editor's combo shows it: a character, "&lt;Tab&gt;", "&lt;Space&gt;"
        /// or "Other" (then OtherSeparator holds it).
        /// </summary>
        public string DelimiterCharacter
        {
            get { return _cur.DelimiterCharacter; }
            set { SetText(ref _cur.DelimiterCharacter, value, "DelimiterCharacter"); }
        }
        public string OtherSeparator
        {
            get { return _cur.OtherSeparator; }
            set { SetText(ref _cur.OtherSeparator, value, "OtherSeparator"); }
        }
        /// <summary>
        /// "None", "Single Quote(')" or the double quote choice, as in the editor's combo.
        /// </summary>
        public string EnclosureCharacter
        {
            get { return _cur.EnclosureCharacter; }
            set { SetText(ref _cur.EnclosureCharacter, value, "EnclosureCharacter"); }
        }
        public string DecimalSeparator
        {
            get { return _cur.DecimalSeparator; }
            set { SetText(ref _cur.DecimalSeparator, value, "DecimalSeparator"); }
        }
        public string ThousandSeparator
        {
            get { return _cur.ThousandSeparator; }
            set { SetText(ref _cur.ThousandSeparator, value, "ThousandSeparator"); }
        }
        public string DateType
        {
            get { return _cur.DateType; }
            set { SetText(ref _cur.DateType, value, "DateType"); }
        }
        public string DateSeparator
        {
            get { return _cur.DateSeparator; }
            set { SetText(ref _cur.DateSeparator, value, "DateSeparator"); }
        }
        public bool IsZeroInDate
        {
            get { return _cur.IsZeroInDate; }
            set { SetFlag(ref _cur.IsZeroInDate, value, "IsZeroInDate"); }
        }
        /// <summary>
        /// Like DefinitionFile, the alias properties (IsZerosInDate, TransactionReferenceField1 to
        /// 3, IsAdviceRecordAfterChar, AdviceRecordChar) store nothing of their own. They pass
        /// through to the main property, whose name is the one raised in the change event.
        /// </summary>
        public bool IsZerosInDate
        {
            get { return IsZeroInDate; }
            set { IsZeroInDate = value; }
        }
        public string DuplicateTxnRef1
        {
            get { return _cur.DuplicateTxnRef1; }
            set { SetText(ref _cur.DuplicateTxnRef1, value, "DuplicateTxnRef1"); }
        }
        public string TransactionReferenceField1
        {
            get { return DuplicateTxnRef1; }
            set { DuplicateTxnRef1 = value; }
        }
        public string DuplicateTxnRef2
        {
            get { return _cur.DuplicateTxnRef2; }
            set { SetText(ref _cur.DuplicateTxnRef2, value, "DuplicateTxnRef2"); }
        }
        public string TransactionReferenceField2
        {
            get { return DuplicateTxnRef2; }
            set { DuplicateTxnRef2 = value; }
        }
        public string DuplicateTxnRef3
        {
            get { return _cur.DuplicateTxnRef3; }
            set { SetText(ref _cur.DuplicateTxnRef3, value, "DuplicateTxnRef3"); }
        }
        public string TransactionReferenceField3
        {
            get { return DuplicateTxnRef3; }
            set { DuplicateTxnRef3 = value; }
        }
        /// <summary>
        /// Setting one of the two amount flags clears the other.
        /// </summary>
        public bool IsAmountInDollars
        {
            get { return _cur.IsAmountInDollars; }
            set
            {
                SetFlag(ref _cur.IsAmountInDollars, value, "IsAmountInDollars");
                // Setting false leaves IsAmountInCents as it is, so both amount flags may end up
                // false.
                if (value) IsAmountInCents = false;
            }
        }
        public bool IsAmountInCents
        {
            get { return _cur.IsAmountInCents; }
            set
            {
                SetFlag(ref _cur.IsAmountInCents, value, "IsAmountInCents");
                if (value) IsAmountInDollars = false;
            }
        }
        /// <summary>
        /// The three advice-record modes exclude each other, as in the Excel template: every row
        /// clears both values, character mode clears the delimiter, delimiter mode the count.
        /// </summary>
        public bool IsAdviceRecordForEveryRow
        {
            get { return _cur.IsAdviceRecordForEveryRow; }
            set
            {
                SetFlag(ref _cur.IsAdviceRecordForEveryRow, value, "IsAdviceRecordForEveryRow");
                if (value)
                {
                    // The fields are cleared through their property setters, so each clearing
                    // raises its own change event. A null value becomes an empty string, not null.
                    IsAdviceRecordAfterCharacter = false;
                    IsAdviceRecordDelimited = false;
                    AdviceRecordCharPos = string.Empty;
                    AdviceRecordDelimiter = string.Empty;
                }
            }
        }
        public bool IsAdviceRecordAfterCharacter
        {
            get { return _cur.IsAdviceRecordAfterCharacter; }
            set
            {
                SetFlag(ref _cur.IsAdviceRecordAfterCharacter, value, "IsAdviceRecordAfterCharacter");
                if (value)
                {
                    IsAdviceRecordForEveryRow = false;
                    IsAdviceRecordDelimited = false;
                    AdviceRecordDelimiter = string.Empty;
                }
            }
        }
        public bool IsAdviceRecordAfterChar
        {
            get { return IsAdviceRecordAfterCharacter; }
            set { IsAdviceRecordAfterCharacter = value; }
        }
        public bool IsAdviceRecordDelimited
        {
            get { return _cur.IsAdviceRecordDelimited; }
            set
            {
                SetFlag(ref _cur.IsAdviceRecordDelimited, value, "IsAdviceRecordDelimited");
                if (value)
                {
                    IsAdviceRecordForEveryRow = false;
                    IsAdviceRecordAfterCharacter = false;
                    AdviceRecordCharPos = string.Empty;
                }
            }
        }
        public string AdviceRecordCharPos
        {
            get { return _cur.AdviceRecordCharPos; }
            set { SetText(ref _cur.AdviceRecordCharPos, value, "AdviceRecordCharPos"); }
        }
        public string AdviceRecordChar
        {
            get { return AdviceRecordCharPos; }
            set { AdviceRecordCharPos = value; }
        }
        public string AdviceRecordDelimiter
        {
            get { return _cur.AdviceRecordDelimiter; }
            set { SetText(ref _cur.AdviceRecordDelimiter, value, "AdviceRecordDelimiter"); }
        }
        /// <summary>
        /// AND and OR exclude each other; with neither set the filters are joined with OR.
        /// </summary>
        public bool IsFilterConditionAND
        {
            get { return _cur.IsFilterConditionAND; }
            set
            {
                SetFlag(ref _cur.IsFilterConditionAND, value, "IsFilterConditionAND");
                // The cross-setting ends after one step for the same reason as in
                // IsCarriageReturn.
                if (value) IsFilterConditionOR = false;
            }
        }
        public bool IsFilterConditionOR
        {
            get { return _cur.IsFilterConditionOR; }
            set
            {
                SetFlag(ref _cur.IsFilterConditionOR, value, "IsFilterConditionOR");
                if (value) IsFilterConditionAND = false;
            }
        }
        /// <summary>
        /// For the formats with record types: the 1-based number of the field that holds the
        /// record type indicator of payment (P), tax (W) and invoice (I) records.
        /// </summary>
        public string PColumn
        {
            get { return _cur.PColumn; }
            // Stored as text; PrepareForPreview and SeparateNonFixedWidthFileWithRecordTypes
            // convert it with ToNumber and subtract one, so "1" means the first field of a record.
            set { SetText(ref _cur.PColumn, value, "PColumn"); }
        }
        public string PIndicator
        {
            get { return _cur.PIndicator; }
            set { SetText(ref _cur.PIndicator, value, "PIndicator"); }
        }
        public string WColumn
        {
            get { return _cur.WColumn; }
            set { SetText(ref _cur.WColumn, value, "WColumn"); }
        }
        public string WIndicator
        {
            get { return _cur.WIndicator; }
            set { SetText(ref _cur.WIndicator, value, "WIndicator"); }
        }
        public string IColumn
        {
            get { return _cur.IColumn; }
            set { SetText(ref _cur.IColumn, value, "IColumn"); }
        }
        public string IIndicator
        {
            get { return _cur.IIndicator; }
            set { SetText(ref _cur.IIndicator, value, "IIndicator"); }
        }

        /// <summary>
        /// The collections are handed out by reference; callers add, edit and clear their items in
        /// place.
        /// </summary>
        public RowFilterCollection Filters
        {
            get { return _curFilters; }
        }
        public MapSourceFieldCollection MapSourceFields
        {
            get { return _curMapSourceFields; }
        }
        public MapBankFieldCollection MapBankFields
        {
            get { return _curMapBankFields; }
        }
        public TranslatorSettingCollection TranslatorSettings
        {
            get { return _curTranslatorSettings; }
        }
        public EditableSettingCollection EditableSettings
        {
            get { return _curEditableSettings; }
        }
        public LookupSettingCollection LookupSettings
        {
            get { return _curLookupSettings; }
        }
        public CalculatedFieldCollection CalculatedFields
        {
            get { return _curCalculatedFields; }
        }
        public StringManipulationCollection StringManipulations
        {
            get { return _curStringManipulations; }
        }

        public DataView FilteredSourceData
        {
            get { return _FilteredSourceData; }
        }
        public DataTable SourceData
        {
            get { return _SourceData; }
        }
        public DataTable PreviewSourceData
        {
            get { return _PreviewSourceData; }
            // Only the caller fills this table; within this class only DuplicateCheck reads it.
            set { _PreviewSourceData = value; }
        }

        #endregion

        #region Edit

        public void SetDirty(bool value)
        {
            // Writes the base class's dirty flag directly, without any change event.
            this._isDirty = value;
        }

        public override void ApplyEdit()
        {
            // Records the applied state before the base class finishes its own apply.
            _ori = _cur.Copy();
            base.ApplyEdit();
        }

        public override void BeginEdit()
        {
            // A second BeginEdit overwrites the snapshot, so CancelEdit returns to the state at
            // the latest BeginEdit.
            _old = _cur.Copy();
            base.BeginEdit();
        }

        public override void CancelEdit()
        {
            // _cur becomes a copy, not _old itself, so a later CancelEdit can restore the same
            // snapshot again. This method raises no change events for the restored values.
            _cur = _old.Copy();
            base.CancelEdit();
        }

        /// <summary>
        /// Clears the settings that refer to source fields, before the fields are separated again.
        /// MapSourceFields itself is left to the caller, which replaces it.
        /// </summary>
        public void ClearSourceFieldDependantCollections()
        {
            _curFilters.Clear();
            _curMapBankFields.Clear();
            _curTranslatorSettings.Clear();
            _curEditableSettings.Clear();
            _curLookupSettings.Clear();
            _curCalculatedFields.Clear();
            _curStringManipulations.Clear();
        }

        public void SetDefaultTranslation()
        {
            this.OnPropertyChanged("OutputTemplateName");
        }

        #endregion

        #region Xml

        /// <summary>
        /// Reads the settings in the order WriteXml writes them, then the eight collections.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            // The base part is read first, then all fields of _cur, _old and _ori in SettingFields
            // order, as WriteXml writes them. SetValue fills the existing objects directly, so no
            // trimming or change event takes place. Convert.ToBoolean turns null into false and
            // accepts "True" or "False" in any case.
            base.ReadXml(reader);
            foreach (TextSettings settings in new[] { _cur, _old, _ori })
            {
                foreach (FieldInfo field in SettingFields)
                {
                    string value = ReadXMLElement(reader, field.Name);
                    field.SetValue(settings, field.FieldType == typeof(bool) ? (object)Convert.ToBoolean(value) : value);
                }
            }
            // Only the live collections are read, in the order WriteXml writes them.
            _curFilters.ReadXml(reader);
            _curMapSourceFields.ReadXml(reader);
            _curMapBankFields.ReadXml(reader);
            _curTranslatorSettings.ReadXml(reader);
            _curEditableSettings.ReadXml(reader);
            _curLookupSettings.ReadXml(reader);
            _curCalculatedFields.ReadXml(reader);
            _curStringManipulations.ReadXml(reader);
            // Consumes the closing tag after the last collection. WriteXml writes no closing tag
            // of its own, so the closing tag comes from whoever wrote the enclosing element.
            reader.ReadEndElement();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            foreach (TextSettings settings in new[] { _cur, _old, _ori })
            {
                foreach (FieldInfo field in SettingFields)
                {
                    object value = field.GetValue(settings);
                    // A bool is written as "True" or "False", which ReadXml reads back with
                    // Convert.ToBoolean. A null string goes to WriteXmlElement as null.
                    WriteXmlElement(writer, field.Name, value == null ? null : value.ToString());
                }
            }
            _curFilters.WriteXml(writer);
            _curMapSourceFields.WriteXml(writer);
            _curMapBankFields.WriteXml(writer);
            _curTranslatorSettings.WriteXml(writer);
            _curEditableSettings.WriteXml(writer);
            _curLookupSettings.WriteXml(writer);
            _curCalculatedFields.WriteXml(writer);
            _curStringManipulations.WriteXml(writer);
        }

        /// <summary>
        /// Writes the template file in the same encrypted form as the Excel template, with a
        /// TextTemplateList entry as ListValue. A non-empty filetobedeleted is deleted first.
        /// </summary>
        public void SaveToFile2(string filename, string filetobedeleted = "")
        {
            if (IsChild)
            {
                // Only a template that is not a child writes its own file.
                throw (new Exception("Unable to save child object"));
            }

            TextTemplateList ttl = new TextTemplateList();
            // The list entry is filled from the live values in _cur, so it shows any edits not yet
            // applied.
            ttl.CommonTemplate = this.CommonTemplateName;
            ttl.OutputTemplate = this.OutputTemplateName;
            ttl.SourceFile = this.SourceFileName;
            ttl.IsEnabled = this.IsEnabled;
            ttl.IsDraft = this.IsDraft;

            CommonTemplateShared.SaveTemplateFile(this, ttl, filename, filetobedeleted);
        }

        /// <summary>
        /// Returns the template in the file. DataContainer is pointed at it, and its bank fields
        /// are refreshed from the master template.
        /// </summary>
        public static CommonTemplateTextDetail LoadFromFile2(string filename)
        {
            CommonTemplateTextDetail newCommonTemplate = CommonTemplateShared.LoadTemplateFile<CommonTemplateTextDetail>(filename);
            // DataContainer is repointed before RefreshBankFields, so any code that reaches the
            // template through DataContainer during the refresh finds this loaded one.
            DataContainer = newCommonTemplate;
            CommonTemplateShared.RefreshBankFields(newCommonTemplate);
            return newCommonTemplate;
        }

        #endregion

        #region Validation

        public override void Validate()
        {
            // Runs the registered rules, then the shared checks of the settings and collections.
            ValidationEngine.Validate();
            CommonTemplateShared.ValidateSettings(this);
        }

        public override bool IsValid
        {
            // The && stops early, so AreSettingsValid is not called when the rule engine already
            // reports a broken rule.
            get { return ValidationEngine.IsValid() && CommonTemplateShared.AreSettingsValid(this); }
        }

        protected override void Initialize()
        {
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("OutputTemplateName", "Master Template Name"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("CommonTemplateName", "Common Template Name"));
            // The pattern is a character class of punctuation such as . , ; / \ ? ' " | : < > and
            // backquote, and one such character is enough for a match. The last argument, read by
            // CommonRules, decides whether a match counts as broken.
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.RegExMatch), new CommonRules.RegExValidationArgs("CommonTemplateName", @"[.,;!@#$%^&*+=/\?'""|:<>`~]+?", "Common Template Name", MsgReader.GetString("E02000030"), true));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("SourceFileName", "Source File Name"));

            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("DecimalSeparator", "Decimal Separator"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("ThousandSeparator", "Thousand Separator"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("DateType", "Date Type"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("DateSeparator", "Date Separator"));

            // These four rules come from CommonTemplateShared. DecimalSeparator thus has two
            // rules, the required check and DecimalSep. The MapBankFields rule names a collection
            // property, not a text one.
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonTemplateShared.AdviceChar), new ValidationArgs("AdviceRecordCharPos", "No. of Characters per Advice Record"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonTemplateShared.AdviceDelimiter), new ValidationArgs("AdviceRecordDelimiter", "Delimiter"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonTemplateShared.DecimalSep), new ValidationArgs("DecimalSeparator", "Decimal Separator"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonTemplateShared.ValidateMapping), new ValidationArgs("MapBankFields", "Bank Field"));

            ValidationEngine.Validate();
        }

        #endregion

        #region Source reading

        /// <summary>
        /// The delimiter and enclosure character the combos name, as characters; the enclosure is
        /// null for "None".
        /// </summary>
        private string Delimiter
        {
            get
            {
                // For example "<Tab>" gives "\t", "Other" gives whatever OtherSeparator holds
                // (possibly null), and "," falls to the default and is returned as it is.
                switch (this.DelimiterCharacter)
                {
                    case "Other": return this.OtherSeparator;
                    case "<Tab>": return "\t";
                    case "<Space>": return " ";
                    default: return this.DelimiterCharacter;
                }
            }
        }

        private string Enclosure
        {
            get
            {
                // Any label other than empty, "None" or the single-quote choice gives a double
                // quote.
                if (HelperModule.IsNothingOrEmptyString(this.EnclosureCharacter) || this.EnclosureCharacter == "None") return null;
                return this.EnclosureCharacter == "Single Quote(')" ? "'" : "\"";
            }
        }

        private static int ToNumber(string value)
        {
            // Empty or null text counts as 0. Other text goes to Convert.ToInt32, which throws on
            // non-numeric text such as "1a" and on values outside the int range.
            return HelperModule.IsNothingOrEmptyString(value) ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// The records of the source from the transaction start row, each split into its fields:
        /// by the delimiter, or for a fixed-width file at the widths of the source fields' sample
        /// values (the last field takes the rest of the record). Blank lines are skipped. An end
        /// row of 0 reads to the end; removeRowsFromEnd drops that many records at the end.
        /// </summary>
        private List<string[]> ReadSourceRecords(string sourceFile, int transactionEndRow, int removeRowsFromEnd)
        {
            if (!File.Exists(sourceFile))
            {
                // A missing source file stops the read with a message that contains its path.
                throw (new MagicException(string.Format(MsgReader.GetString("E02010090"), sourceFile)));
            }

            // The whole file is read into memory at once, with the encoding
            // HelperModule.GetFileEncoding reports for it.
            List<string> lines = new List<string>(File.ReadAllLines(sourceFile, HelperModule.GetFileEncoding(sourceFile)));
            List<string> records = new List<string>();
            // Both IsFixedWidthFile and IsDelimited must be set for this mode. Only the first line
            // is used, and the transaction start and end rows play no part here.
            if (this.IsFixedWidthFile && this.IsDelimited)
            {
                // One long line: records of a fixed length follow each other from the starting
                // character.
                string line = lines.Count > 0 ? lines[0] : "";
                int length = ToNumber(this.LenOfStartingCharacter);
                // Without this check, a length of 0 would never move pos forward and the loop
                // would not end.
                if (length <= 0) throw (new MagicException(MsgReader.GetString("E10000056")));
                // An empty or 0 starting position counts as 1. For example, a 25-character line
                // with start 3 and length 10 gives records from index 2 to 12, 12 to 22, and a
                // last one from 22 to 25 that is only 3 characters long.
                for (int pos = Math.Max(ToNumber(this.StartingCharacterPos), 1) - 1; pos < line.Length; pos += length)
                {
                    records.Add(line.Substring(pos, Math.Min(length, line.Length - pos)));
                }
            }
            else
            {
                // A start row of 0 or empty counts as 1.
                int startRow = Math.Max(ToNumber(this.TransactionStartRowNumber), 1);
                if (transactionEndRow == 0 || transactionEndRow > lines.Count) transactionEndRow = lines.Count;
                if (transactionEndRow < startRow - 1) throw (new MagicException(MsgReader.GetString("E03010020")));
                for (int i = startRow - 1; i < transactionEndRow; i++)
                {
                    records.Add(lines[i]);
                }
            }
            // Blank and whitespace-only records are dropped after the row range is chosen, so the
            // start and end rows count blank lines but removeRowsFromEnd does not.
            records.RemoveAll(r => r.Trim().Length == 0);
            if (removeRowsFromEnd > 0)
            {
                // For example, 5 records with 2 to remove give RemoveRange(3, 2). With 8 to remove
                // it becomes RemoveRange(0, 5), which empties the list without throwing.
                records.RemoveRange(Math.Max(records.Count - removeRowsFromEnd, 0), Math.Min(removeRowsFromEnd, records.Count));
            }

            List<string[]> fields = new List<string[]>();
            foreach (string record in records)
            {
                // Records cut from one long line also go through SplitFixedWidth, because that
                // mode requires IsFixedWidthFile.
                fields.Add(this.IsFixedWidthFile ? SplitFixedWidth(record) : HelperModule.Split(record, this.Delimiter, this.Enclosure));
            }
            return fields;
        }

        private string[] SplitFixedWidth(string record)
        {
            // The result always has one value per mapped source field, or none when no field is
            // mapped. Each field is as wide as its SourceFieldValue sample after
            // HelperModule.NoNullString.
            List<string> values = new List<string>();
            int pos = 0;
            for (int i = 0; i < _curMapSourceFields.Count; i++)
            {
                // pos moves by the full sample width even when the record is shorter. For example,
                // samples "AB", "12345" and "X" cut "CD67890REST" into "CD", "67890" and "REST",
                // but cut "CD6" into "CD", "6" and "", because pos is 7 by the last field.
                int width = i == _curMapSourceFields.Count - 1 ? record.Length - pos : HelperModule.NoNullString(_curMapSourceFields[i].SourceFieldValue).Length;
                if (pos >= record.Length)
                {
                    values.Add("");
                    continue;
                }
                values.Add(record.Substring(pos, Math.Min(width, record.Length - pos)));
                pos += width;
            }
            return values.ToArray();
        }

        /// <summary>
        /// Finds the first payment, tax and invoice records from the transaction start row and
        /// gives their fields as P-Field1.., W-Field1.. and I-Field1.. with their values. Returns
        /// false when the file has no payment record.
        /// </summary>
        public bool SeparateNonFixedWidthFileWithRecordTypes(string filename, List<string> names, List<string> values, string outputFormat)
        {
            string[] found = new string[] { null, null, null };
            string[] prefixes = new string[] { "P", "W", "I" };
            string[] columns = new string[] { this.PColumn, this.WColumn, this.IColumn };
            string[] indicators = new string[] { this.PIndicator, this.WIndicator, this.IIndicator };
            // Reads every record from the transaction start row, with no end row and nothing
            // removed from the end.
            List<string[]> records = ReadSourceRecords(filename, 0, 0);
            string[][] samples = new string[3][];

            foreach (string[] record in records)
            {
                for (int k = 0; k < 3; k++)
                {
                    // Each record is checked for P, then W, then I. A record taken as one type's
                    // sample is not checked for the others, and a type that already has a sample
                    // or has no column set is skipped.
                    if (samples[k] != null || HelperModule.IsNothingOrEmptyString(columns[k])) continue;
                    int col = ToNumber(columns[k]) - 1;
                    // The field is trimmed and compared ignoring case. A column of 0 or beyond the
                    // record never matches, and neither does a null indicator.
                    if (col >= 0 && col < record.Length && record[col].Trim().Equals(indicators[k], StringComparison.InvariantCultureIgnoreCase))
                    {
                        samples[k] = record;
                        break;
                    }
                }
            }
            // The caller's names and values lists are left unchanged when there is no payment
            // record.
            if (samples[0] == null) return false;

            for (int k = 0; k < 3; k++)
            {
                if (samples[k] == null) continue;
                for (int i = 0; i < samples[k].Length; i++)
                {
                    names.Add(prefixes[k] + "-Field" + (i + 1).ToString());
                    values.Add(samples[k][i]);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the text source into the tables the file formats read. For formats with record
        /// types, the records are split into the payment, tax and invoice tables by their
        /// indicators; otherwise SourceData gets one string column per mapped source field, in
        /// mapping order, with the records' fields copied in by position. The rows are then
        /// filtered and formatted as for the Excel template. WorksheetName is not used.
        /// </summary>
        public void PrepareForPreview(string strOutputFileFormat = "", string SourceFile = "", string WorksheetName = "", int TransactionEndRow = 0, int RemoveRowsFromEnd = 0)
        {
            // SourceData is replaced before the source is read, so a failed read leaves an empty
            // table there while FilteredSourceData keeps the view from before. For record-type
            // formats it stays without columns when it goes to FilterAndFormatSource.
            _SourceData = new DataTable("SourceData");
            List<string[]> records = ReadSourceRecords(SourceFile, TransactionEndRow, RemoveRowsFromEnd);
            if (records.Count == 0) throw (new MagicException("No source record is found."));

            bool usesRecordTypes = HelperModule.IsFileFormatUsingRecordTypes(strOutputFileFormat);
            if (usesRecordTypes)
            {
                DataTable recordTable = new DataTable("Records");
                // There is one column per field of the longest record. For example, records of 3
                // and 5 fields give Field1 to Field5, and the shorter rows get the default null
                // value in Field4 and Field5.
                int width = records.Max(r => r.Length);
                for (int k = 0; k < width; k++)
                {
                    recordTable.Columns.Add(new DataColumn("Field" + (k + 1).ToString(), typeof(string)));
                }
                foreach (string[] record in records)
                {
                    recordTable.Rows.Add(record.Cast<object>().ToArray());
                }
                int? wColumn = HelperModule.IsNothingOrEmptyString(this.WColumn) ? (int?)null : ToNumber(this.WColumn) - 1;
                int? iColumn = HelperModule.IsNothingOrEmptyString(this.IColumn) ? (int?)null : ToNumber(this.IColumn) - 1;
                CommonTemplateShared.SplitRecordTypes(recordTable, ToNumber(this.PColumn) - 1, wColumn, iColumn, this.TransactionStartRowNumber,
                    this.PIndicator, this.WIndicator, this.IIndicator, out _tblPaymentSrc, out _tblTaxSrc, out _tblInvoiceSrc);
            }
            else
            {
                foreach (MapSourceField i_SourceField in this.MapSourceFields)
                {
                    // Column names come from SourceFieldName, so two mapped fields with the same
                    // name make Columns.Add throw.
                    _SourceData.Columns.Add(new DataColumn(i_SourceField.SourceFieldName, typeof(string)));
                }
                foreach (string[] record in records)
                {
                    // A single record whose field count differs from the mapping stops the whole
                    // preview, leaving the rows added so far in SourceData. Fixed-width records
                    // always pass, because SplitFixedWidth returns exactly one value per mapped
                    // field.
                    if (record.Length != this.MapSourceFields.Count) throw (new MagicException(MsgReader.GetString("E03000020")));
                    _SourceData.Rows.Add(record.Cast<object>().ToArray());
                }
            }

            // The tables go by reference and may be replaced by the shared code. For formats
            // without record types, the payment, tax and invoice tables go in as an earlier call
            // left them.
            CommonTemplateShared.FilterAndFormatSource(this, usesRecordTypes, this.TransactionStartRowNumber,
                ref _SourceData, ref _FilteredSourceData, ref _tblPaymentSrc, ref _tblTaxSrc, ref _tblInvoiceSrc);
        }

        public void DuplicateCheck(string fileFormat = "")
        {
            // Works on PreviewSourceData, which the caller must have set, not on SourceData or
            // FilteredSourceData.
            CommonTemplateShared.ApplyReferenceFieldSetting(this, _PreviewSourceData, fileFormat);
        }

        #endregion
    }
}
