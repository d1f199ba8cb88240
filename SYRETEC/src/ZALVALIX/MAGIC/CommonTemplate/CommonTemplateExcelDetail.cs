/*
 * Holds the settings of an Excel payment-source template and turns a worksheet into preview
 * tables. Each scalar setting keeps a live value, an edit snapshot and a committed value, while
 * the collections hold live items only. ReadXml and WriteXml move every field through XML in one
 * fixed order, and SaveToFile2 and LoadFromFile2 hand that work to CommonTemplateShared. For
 * previews, PrepareForPreview either splits worksheet rows into payment, tax and invoice tables or
 * copies them into _SourceData by position, then passes all working tables to
 * FilterAndFormatSource. MapSourceFields must match the trimmed worksheet columns before the flat
 * path runs.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml.Schema;


namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    /// <summary>
    /// Template for reading payment rows from an Excel worksheet. Each editable setting is held
    /// three times: _cur is the live value, _old is the snapshot BeginEdit takes for CancelEdit,
    /// and _ori is the value committed by ApplyEdit. The collections and the worksheet list have
    /// only a _cur copy, so BeginEdit, CancelEdit and ApplyEdit leave them alone.
    /// </summary>
    [SerializableAttribute]
    public class CommonTemplateExcelDetail : BusinessBase, ICommonTemplate, INotifyPropertyChanged
    {
        #region Declarations

        /// <summary>
        /// Every constructor call points this at the new instance. That includes instances
        /// XmlSerializer creates while loading. LoadFromFile2 sets it to the loaded template
        /// afterwards.
        /// </summary>
        [NonSerialized] public static CommonTemplateExcelDetail DataContainer;
        /// <summary>
        /// The working tables below are not written by WriteXml. They are rebuilt by
        /// PrepareForPreview or PopulateSampleTransactionSet.
        /// </summary>
        [NonSerialized]
        DataTable _SourceData;
        /// <summary>
        /// Nothing in this class fills this table. The PreviewSourceData setter stores it and
        /// DuplicateCheck hands it to CommonTemplateShared.ApplyReferenceFieldSetting. It is
        /// NonSerialized and Clone does not copy it, so a table set before LoadFromFile is still in
        /// place afterwards.
        /// </summary>
        [NonSerialized]
        DataTable _PreviewSourceData;
        /// <summary>
        /// Assigned only through the ref argument of FilterAndFormatSource at the end of
        /// PrepareForPreview, so it stays null until a preview has run. That call can give it a
        /// view over a new table, so a view a caller stored earlier can refer to an older
        /// _SourceData.
        /// </summary>
        [NonSerialized]
        DataView _FilteredSourceData;
        /// <summary>
        /// The three record-type tables are public fields and are also exposed by PSourceData,
        /// WSourceData and ISourceData. SplitRecordTypes assigns all three through out parameters,
        /// and PrepareForPreview then passes them by ref to FilterAndFormatSource, so the object a
        /// caller holds may be replaced by either call.
        /// </summary>
        [NonSerialized]
        public DataTable _tblPaymentSrc;
        [NonSerialized]
        public DataTable _tblTaxSrc;
        [NonSerialized]
        public DataTable _tblInvoiceSrc;
        [NonSerialized]
        string _outputfileformat;

        // Sample File
        bool _curIsDraft;
        bool _oldIsDraft;
        bool _oriIsDraft;
        string _curOutputTemplate;
        string _oldOutputTemplate;
        string _oriOutputTemplate;
        string _curCommonTemplateName;
        string _oldCommonTemplateName;
        string _oriCommonTemplateName;
        string _curSampleSourceFile;
        string _oldSampleSourceFile;
        string _oriSampleSourceFile;
        bool _curIsEnabled;
        bool _oldIsEnabled;
        bool _oriIsEnabled;

        string _curWorksheetName;
        string _oldWorksheetName;
        string _oriWorksheetName;
        /// <summary>
        /// Only a live copy exists. GetWorksheetNames adds to it, Clone swaps in the source
        /// object's list, and ReadXml and WriteXml handle it straight after the worksheet-name
        /// triple.
        /// </summary>
        ExcelWorksheetCollection _curWorksheets = new ExcelWorksheetCollection();
        string _curStartColumn;
        string _oldStartColumn;
        string _oriStartColumn;
        string _curEndColumn;
        string _oldEndColumn;
        string _oriEndColumn;
        string _curSampleRowNo;
        string _oldSampleRowNo;
        string _oriSampleRowNo;
        string _curHeaderAtRow;
        string _oldHeaderAtRow;
        string _oriHeaderAtRow;
        string _curTransactionStartingRow;
        string _oldTransactionStartingRow;
        string _oriTransactionStartingRow;
        bool _curHeaderAsFieldName;
        bool _oldHeaderAsFieldName;
        bool _oriHeaderAsFieldName;
        
        string _curDecimalSeparator;
        string _oldDecimalSeparator;
        string _oriDecimalSeparator;
        string _curThousandSeparator;
        string _oldThousandSeparator;
        string _oriThousandSeparator;
        string _curDateType;
        string _oldDateType;
        string _oriDateType;
        string _curDateSeparator;
        string _oldDateSeparator;
        string _oriDateSeparator;
        bool _curIsZerosInDate;
        bool _oldIsZerosInDate;
        bool _oriIsZerosInDate;

        string _curReferenceField1;
        string _oldReferenceField1;
        string _oriReferenceField1;
        string _curReferenceField2;
        string _oldReferenceField2;
        string _oriReferenceField2;
        string _curReferenceField3;
        string _oldReferenceField3;
        string _oriReferenceField3;
        string _curRemittanceAmount;
        string _oldRemittanceAmount;
        string _oriRemittanceAmount;
        bool _curIsAmountInDollars;
        bool _oldIsAmountInDollars;
        bool _oriIsAmountInDollars;
        bool _curIsAmountInCents;
        bool _oldIsAmountInCents;
        bool _oriIsAmountInCents;
        string _curAdviceRecord;
        string _oldAdviceRecord;
        string _oriAdviceRecord;
        bool _curIsAdviceRecForEveryRow;
        bool _oldIsAdviceRecForEveryRow;
        bool _oriIsAdviceRecForEveryRow;
        bool _curIsAdviceRecAfterEveryChar;
        bool _oldIsAdviceRecAfterEveryChar;
        bool _oriIsAdviceRecAfterEveryChar;
        bool _curIsAdviceRecDelimiter;
        bool _oldIsAdviceRecDelimiter;
        bool _oriIsAdviceRecDelimiter;
        string _curAdviceRecChar;
        string _oldAdviceRecChar;
        string _oriAdviceRecChar;
        string _curAdviceRecDelimiter;
        string _oldAdviceRecDelimiter;
        string _oriAdviceRecDelimiter;

        string _curFilterCondition;
        string _oldFilterCondition;
        string _oriFilterCondition;
        bool _curIsFilterConditionAND;
        bool _oldIsFilterConditionAND;
        bool _oriIsFilterConditionAND;
        /// <summary>
        /// Declared between the AND and OR flag triples. In the XML it comes after the second
        /// filter-condition group, directly before the mapping collections.
        /// </summary>
        RowFilterCollection _curFilters = new RowFilterCollection();

        bool _curIsFilterConditionOR;
        bool _oldIsFilterConditionOR;
        bool _oriIsFilterConditionOR;

        /// <summary>
        /// None of the methods here assign the audit fields, and Clone does not copy them. Only the
        /// getters below read them. ModifiedBy and ModifiedDate also have _ori counterparts,
        /// exposed as OriginalModifiedBy and OriginalModifiedDate.
        /// </summary>
        string _curCreatedBy;
        DateTime _curCreatedDate;
        string _curModifiedBy;
        DateTime _curModifiedDate;
        string _oriModifiedBy;
        DateTime _oriModifiedDate;

        DataTable _sampleRowDataTable;
        /// <summary>
        /// These collections are serialized as a block in this declaration order, right after
        /// Filters. Clone replaces each reference with the source object's collection, so after
        /// LoadFromFile both objects share the same instances.
        /// </summary>
        MapSourceFieldCollection _curMapSourceFields = new MapSourceFieldCollection();
        MapBankFieldCollection _curMapBankFields = new MapBankFieldCollection();
        TranslatorSettingCollection _curTranslatorSettings = new TranslatorSettingCollection();
        EditableSettingCollection _curEditableSettings = new EditableSettingCollection();
        LookupSettingCollection _curLookupSettings = new LookupSettingCollection();
        CalculatedFieldCollection _curCalculatedFields = new CalculatedFieldCollection();
        StringManipulationCollection _curStringManipulations = new StringManipulationCollection();

        string _curPColumn;
        string _oldPColumn;
        string _oriPColumn;
        string _curPIndicator;
        string _oldPIndicator;
        string _oriPIndicator;
        string _curWColumn;
        string _oldWColumn;
        string _oriWColumn;
        string _curWIndicator;
        string _oldWIndicator;
        string _oriWIndicator;
        string _curIColumn;
        string _oldIColumn;
        string _oriIColumn;
        string _curIIndicator;
        string _oldIIndicator;
        string _oriIIndicator;

        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Declared with new, so it hides the base method. A call made through a BusinessBase
        /// reference reaches only the base version and does not raise this class's PropertyChanged.
        /// Here the base notification runs first, then this event.
        /// </summary>
        protected new void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initialize registers the validation rules and runs them once, so a new template starts
        /// with results for its empty fields.
        /// </summary>
        public CommonTemplateExcelDetail()
        {
            Initialize();
            DataContainer = this;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Has no backing field and returns null on every read. The editable mappings themselves
        /// are in EditableSettings.
        /// </summary>
        public string EditableBankFields
        {
            get
            {
                return null;
            }
        }

        public DataTable SampleRowDataTable
        {
            get { return _sampleRowDataTable; }
        }

        public bool IsDraft
        {
            get { return _curIsDraft; }
            set
            {
                // The property setters share one pattern: they store and notify only when the new
                // value differs, so assigning the current value raises no event. Text setters trim
                // first, so a value that differs only by outer spaces counts as unchanged.
                if (_curIsDraft != value)
                {
                    _curIsDraft = value;
                    OnPropertyChanged("IsDraft");
                }
            }
        }

        public string OutputTemplate
        {
            get { return _curOutputTemplate; }
            set
            {
                if (value != null)
                    value.Trim();

                if (_curOutputTemplate != value)
                {
                    _curOutputTemplate = value;
                    OnPropertyChanged("OutputTemplate");
                }
            }
        }
        /// <summary>
        /// RefreshBankFields reads the master template name through this alias.
        /// </summary>
        public string OutputTemplateName
        {
            get { return OutputTemplate;}
            set { OutputTemplate = value; }
        }
        /// <summary>
        /// The value is trimmed before comparing, so adding only whitespace raises no change event.
        /// </summary>
        public string CommonTemplateName
        {
            get { return _curCommonTemplateName; }
            set
            {
                if (value != null)
                    value = value.Trim();

                if (_curCommonTemplateName != value)
                {
                    _curCommonTemplateName = value;
                    OnPropertyChanged("CommonTemplateName");
                }
            }
        }

        public string SampleSourceFile
        {
            get { return _curSampleSourceFile; }
            set
            {
                // The File.Exists checks in PopulateSampleDataGrid and in the worksheet reader
                // used by PopulateSampleTransactionSet see the trimmed path. Spaces typed around
                // the path therefore do not make the file look missing.
                if (value != null)
                    value = value.Trim();

                if (_curSampleSourceFile != value)
                {
                    _curSampleSourceFile = value;
                    OnPropertyChanged("SampleSourceFile");
                }
            }
        }
        /// <summary>
        /// Always reads as "" and ignores any value written.
        /// </summary>
        public string DefinitionFile
        {
            get { return ""; }
            set {}
        }

        public bool IsEnabled
        {
            get { return _curIsEnabled; }
            set
            {
                if (_curIsEnabled != value)
                {
                    _curIsEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }
        // Source File Format/Property

        public string WorksheetName
        {
            get { return _curWorksheetName; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                // The sample readers pass this name unchanged to
                // ExcelReaderInterop.ExcelOpenSpreadsheets. GetWorksheetNames sets it to the first
                // sheet after it lists the workbook.
                if (_curWorksheetName != value)
                {
                    _curWorksheetName = value;
                    OnPropertyChanged("WorksheetName");
                }
            }
        }
        public ExcelWorksheetCollection Worksheets
        {
            get { return _curWorksheets; }
        }

        /// <summary>
        /// Holds a column letter. Callers convert it with GetColumnIndex and treat the result as
        /// 1-based.
        /// </summary>
        public string StartColumn
        {
            get { return _curStartColumn; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curStartColumn != value)
                {
                    _curStartColumn = value;
                    OnPropertyChanged("StartColumn");
                }
            }
        }
        /// <summary>
        /// GetColumnIndex turns this into an index. If that index lies past the sheet's last
        /// column, the worksheet readers add empty Field&lt;n&gt; columns up to it instead of
        /// failing. ValidateStartColumn reports an error when it comes before StartColumn.
        /// </summary>
        public string EndColumn
        {
            get { return _curEndColumn; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curEndColumn != value)
                {
                    _curEndColumn = value;
                    OnPropertyChanged("EndColumn");
                }
            }
        }
        /// <summary>
        /// Holds a 1-based row number as text. The SampleRow rule fails when it is less than
        /// TransactionStartingRow. PopulateSampleTransactionSet and PopulateSampleDataGrid read the
        /// row at index SampleRowNo - 1 of a table that still has every sheet row.
        /// </summary>
        public string SampleRowNo
        {
            get { return _curSampleRowNo; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curSampleRowNo != value)
                {
                    _curSampleRowNo = value;
                    OnPropertyChanged("SampleRowNo");
                }
            }
        }
        /// <summary>
        /// Holds a 1-based row number as text. A value of 0 gives index -1, which the header-naming
        /// code treats as if HeaderAsFieldName were off, naming every column Field&lt;n&gt;. The
        /// TransactionStartRow rule fails when the start row is above this row.
        /// </summary>
        public string HeaderAtRow
        {
            get { return _curHeaderAtRow; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curHeaderAtRow != value)
                {
                    _curHeaderAtRow = value;
                    OnPropertyChanged("HeaderAtRow");
                }
            }
        }
        /// <summary>
        /// Holds a 1-based row number as text. Callers convert it with Convert.ToInt32 and subtract
        /// 1 to get a table index.
        /// </summary>
        public string TransactionStartingRow
        {
            get { return _curTransactionStartingRow; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curTransactionStartingRow != value)
                {
                    _curTransactionStartingRow = value;
                    OnPropertyChanged("TransactionStartingRow");
                }
            }
        }
        /// <summary>
        /// When false, PopulateSampleDataGrid and GenerateFieldNames name the columns Field1,
        /// Field2 and so on by position. HeaderAtRow then matters only for the range checks and the
        /// TransactionStartRow rule.
        /// </summary>
        public bool HeaderAsFieldName
        {
            get { return _curHeaderAsFieldName; }
            set
            {
                if (_curHeaderAsFieldName != value)
                {
                    _curHeaderAsFieldName = value;
                    OnPropertyChanged("HeaderAsFieldName");
                }
            }
        }
        /// <summary>
        /// Apart from validation by StringRequired and CommonTemplateShared.DecimalSep, this class
        /// does not read the separator and date settings. They reach CommonTemplateShared with the
        /// whole object, which FilterAndFormatSource receives as its first argument.
        /// </summary>
        public string DecimalSeparator
        {
            get { return _curDecimalSeparator; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curDecimalSeparator != value)
                {
                    _curDecimalSeparator = value;
                    OnPropertyChanged("DecimalSeparator");
                }
            }
        }
        public string ThousandSeparator
        {
            get { return _curThousandSeparator; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curThousandSeparator != value)
                {
                    _curThousandSeparator = value;
                    OnPropertyChanged("ThousandSeparator");
                }
            }
        }
        public string DateType
        {
            get { return _curDateType; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curDateType != value)
                {
                    _curDateType = value;
                    OnPropertyChanged("DateType");
                }
            }
        }
        public string DateSeparator
        {
            get { return _curDateSeparator; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curDateSeparator != value)
                {
                    _curDateSeparator = value;
                    OnPropertyChanged("DateSeparator");
                }
            }
        }
        public bool IsZerosInDate
        {
            get { return _curIsZerosInDate; }
            set
            {
                if (_curIsZerosInDate != value)
                {
                    _curIsZerosInDate = value;
                    OnPropertyChanged("IsZerosInDate");
                }
            }
        }
        public string ReferenceField1
        {
            get { return _curReferenceField1; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curReferenceField1 != value)
                {
                    _curReferenceField1 = value;
                    OnPropertyChanged("ReferenceField1");
                }
            }
        }
        /// <summary>
        /// The Transaction* aliases forward to the ReferenceField properties. A change made through
        /// an alias raises the event under the ReferenceField name, not the alias name.
        /// </summary>
        public string TransactionReferenceField1
        {
            get { return ReferenceField1; }
            set { ReferenceField1 = value; }
        }
        public string ReferenceField2
        {
            get { return _curReferenceField2; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curReferenceField2 != value)
                {
                    _curReferenceField2 = value;
                    OnPropertyChanged("ReferenceField2");
                }
            }
        }
        public string TransactionReferenceField2
        {
            get { return ReferenceField2; }
            set { ReferenceField2 = value; }
        }
        public string ReferenceField3
        {
            get { return _curReferenceField3; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curReferenceField3 != value)
                {
                    _curReferenceField3 = value;
                    OnPropertyChanged("ReferenceField3");
                }
            }
        }
        public string TransactionReferenceField3
        {
            get { return ReferenceField3; }
            set { ReferenceField3 = value; }
        }
        /// <summary>
        /// The value is derived from the two flags and is not stored. The getter returns "" when
        /// neither flag is set. The setter acts only on "Dollar" or "Cent", and any other value
        /// leaves both flags as they were.
        /// </summary>
        public string RemittanceAmount
        {
            get
            {
                // Both flags can be true when ReadXml or CancelEdit assign the fields directly.
                // This then returns "Dollar", because dollars are tested first.
                string s = string.Empty;
                if (IsAmountInDollars)
                {
                    s = "Dollar";
                }
                else if (IsAmountInCents)
                {
                    s = "Cent";
                }
                return s;
            }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                // Matching is exact and case-sensitive. "Dollar" and "Cent" switch the mode, while
                // "dollar", "" or null fall through every case and leave both flags as they are.
                switch (value)
                {
                    case "Dollar":
                        IsAmountInDollars = true;
                        break;
                    case "Cent":
                        IsAmountInCents = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Setting true clears IsAmountInCents. Setting false leaves it unchanged, so both flags
        /// can be false.
        /// </summary>
        public bool IsAmountInDollars
        {
            get { return _curIsAmountInDollars; }
            set
            {
                if (_curIsAmountInDollars != value)
                {
                    _curIsAmountInDollars = value;
                    OnPropertyChanged("IsAmountInDollars");

                    // Clearing the other flag calls its setter with false, and that setter clears
                    // back only when its own flag becomes true, so the pair cannot recurse. For
                    // example, with cents on, setting dollars to true turns cents off, raises both
                    // events and stops.
                    if (IsAmountInDollars)
                    {
                        IsAmountInCents = false;
                    }
                }
            }
        }
        public bool IsAmountInCents
        {
            get { return _curIsAmountInCents; }
            set
            {
                if (_curIsAmountInCents != value)
                {
                    _curIsAmountInCents = value;
                    OnPropertyChanged("IsAmountInCents");

                    // Mirrors IsAmountInDollars. Turning cents on turns dollars off through its
                    // setter, and turning cents off leaves dollars alone.
                    if (IsAmountInCents)
                    {
                        IsAmountInDollars = false;
                    }
                }
            }
        }
        /// <summary>
        /// The three modes exclude each other, and the text names match the switch in the setter.
        /// An unknown value changes nothing.
        /// </summary>
        public string AdviceRecord
        {
            get
            {
                string s = string.Empty;
                // Tested in the order EveryRow, EveryChar, Delimiter. If ReadXml or CancelEdit
                // leave two flags true, the earlier name is returned.
                if (IsAdviceRecForEveryRow)
                {
                    s = "EveryRow";
                }
                else if (IsAdviceRecAfterEveryChar)
                {
                    s = "EveryChar";
                }
                else if (IsAdviceRecDelimiter)
                {
                    s = "Delimiter";
                }
                return s;
            }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                // Case-sensitive like RemittanceAmount. Only the exact texts "EveryRow",
                // "EveryChar" and "Delimiter" turn a mode on, and each mode setter then clears the
                // other two.
                switch (value)
                {
                    case "EveryRow":
                        IsAdviceRecForEveryRow = true;
                        break;
                    case "EveryChar":
                        IsAdviceRecAfterEveryChar = true;
                        break;
                    case "Delimiter":
                        IsAdviceRecDelimiter = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Every-row mode clears the other two modes and both the character count and the
        /// delimiter.
        /// </summary>
        public bool IsAdviceRecForEveryRow
        {
            get { return _curIsAdviceRecForEveryRow; }
            set
            {
                if (_curIsAdviceRecForEveryRow != value)
                {
                    _curIsAdviceRecForEveryRow = value;
                    OnPropertyChanged("IsAdviceRecForEveryRow");
                    // Only turning the mode on triggers the clearing. Turning it off just stores
                    // false, so all three advice flags can be false together.
                    if (IsAdviceRecForEveryRow)
                    {
                        IsAdviceRecAfterEveryChar = false;
                        IsAdviceRecDelimiter = false;
                        // These go through the properties, so each raises its own change event
                        // when it held any other value. That includes null, since string.Empty
                        // differs from null.
                        AdviceRecChar = string.Empty;
                        AdviceRecDelimiter = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// The *Record* aliases forward to the shorter-named properties, so their change events
        /// carry the shorter names, such as IsAdviceRecForEveryRow.
        /// </summary>
        public bool IsAdviceRecordForEveryRow
        {
            get { return IsAdviceRecForEveryRow; }
            set { IsAdviceRecForEveryRow = value; }
        }

        /// <summary>
        /// Character mode keeps AdviceRecChar and clears only the delimiter.
        /// </summary>
        public bool IsAdviceRecAfterEveryChar
        {
            get { return _curIsAdviceRecAfterEveryChar; }
            set
            {
                if (_curIsAdviceRecAfterEveryChar != value)
                {
                    _curIsAdviceRecAfterEveryChar = value;
                    OnPropertyChanged("IsAdviceRecAfterEveryChar");
                    if (IsAdviceRecAfterEveryChar)
                    {
                        // These two setters receive false, and they clear text only when turned
                        // on. AdviceRecChar therefore survives the switch into character mode.
                        IsAdviceRecForEveryRow = false;
                        IsAdviceRecDelimiter = false;
                        AdviceRecDelimiter = string.Empty;
                    }
                }
            }
        }
        public bool IsAdviceRecordAfterChar
        {
            get { return IsAdviceRecAfterEveryChar; }
            set { IsAdviceRecAfterEveryChar = value; }
        }

        /// <summary>
        /// Delimiter mode keeps AdviceRecDelimiter and clears only the character count.
        /// </summary>
        public bool IsAdviceRecDelimiter
        {
            get { return _curIsAdviceRecDelimiter; }
            set
            {
                if (_curIsAdviceRecDelimiter != value)
                {
                    _curIsAdviceRecDelimiter = value;
                    OnPropertyChanged("IsAdviceRecDelimiter");
                    if (IsAdviceRecDelimiter)
                    {
                        // As in character mode, turning the other flags off does not touch
                        // AdviceRecDelimiter, so a delimiter typed earlier stays.
                        IsAdviceRecForEveryRow = false;
                        IsAdviceRecAfterEveryChar = false;
                        AdviceRecChar = string.Empty;
                    }
                }
            }
        }
        public bool IsAdviceRecordDelimited
        {
            get { return IsAdviceRecDelimiter; }
            set { IsAdviceRecDelimiter = value; }
        }

        public string AdviceRecChar
        {
            get { return _curAdviceRecChar; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                // CommonTemplateShared.AdviceChar checks this value; Initialize registers that
                // rule against the AdviceRecChar property.
                if (_curAdviceRecChar != value)
                {
                    _curAdviceRecChar = value;
                    OnPropertyChanged("AdviceRecChar");
                }
            }
        }
        public string AdviceRecordChar
        {
            get { return AdviceRecChar; }
            set { AdviceRecChar = value; }
        }
        public string AdviceRecDelimiter
        {
            get { return _curAdviceRecDelimiter; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curAdviceRecDelimiter != value)
                {
                    _curAdviceRecDelimiter = value;
                    OnPropertyChanged("AdviceRecDelimiter");
                }
            }
        }
        public string AdviceRecordDelimiter
        {
            get { return AdviceRecDelimiter; }
            set { AdviceRecDelimiter = value; }
        }
        /// <summary>
        /// Returns "AND", "OR" or "". Only these two texts set a flag when assigned.
        /// </summary>
        public string FilterCondition
        {
            get
            {
                string s = string.Empty;
                // AND is tested before OR. If direct field assignment left both flags true, "AND"
                // is returned.
                if (IsFilterConditionAND)
                {
                    s = "AND";
                }
                else if (IsFilterConditionOR)
                {
                    s = "OR";
                }
                return s;
            }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                // Only the exact uppercase texts switch the flags, so "and", "Or" or an empty
                // string change nothing. Turning one flag on turns the other off.
                switch (value)
                {
                    case "AND":
                        IsFilterConditionAND = true;
                        break;
                    case "OR":
                        IsFilterConditionOR = true;
                        break;
                }
            }
        }
        public bool IsFilterConditionAND
        {
            get { return _curIsFilterConditionAND; }
            set
            {
                if (_curIsFilterConditionAND != value)
                {
                    _curIsFilterConditionAND = value;
                    OnPropertyChanged("IsFilterConditionAND");
                    if (IsFilterConditionAND)
                    {
                        // Same pattern as the amount flags: the nested call passes false, which
                        // does not clear back, so there is no loop.
                        IsFilterConditionOR = false;
                    }
                }
            }
        }
        public bool IsFilterConditionOR
        {
            get { return _curIsFilterConditionOR; }
            set
            {
                if (_curIsFilterConditionOR != value)
                {
                    _curIsFilterConditionOR = value;
                    OnPropertyChanged("IsFilterConditionOR");
                    if (IsFilterConditionOR)
                    {
                        IsFilterConditionAND = false;
                    }
                }
            }
        }
        /// <summary>
        /// The collection getters return the current instances. Clone replaces these fields, so a
        /// collection reference taken before LoadFromFile still points at the old collection
        /// afterwards, not at the one this template now uses.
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
        /// P Column
        /// </summary>
        public string PColumn
        {
            get { return _curPColumn; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                // PopulateSampleTransactionSet and GenerateSourceTransactionSet pass this to
                // GetColumnIndex and subtract 1. The result indexes the table already trimmed to
                // StartColumn..EndColumn, so it counts from StartColumn. For example, with a start
                // index of 3, a P column index of 1 reads the third sheet column.
                if (_curPColumn != value)
                {
                    _curPColumn = value;
                    OnPropertyChanged("PColumn");
                }
            }
        }

        /// <summary>
        /// P Indicator
        /// </summary>
        public string PIndicator
        {
            get { return _curPIndicator; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curPIndicator != value)
                {
                    _curPIndicator = value;
                    OnPropertyChanged("PIndicator");
                }
            }
        }

        /// <summary>
        /// W Column
        /// </summary>
        public string WColumn
        {
            get { return _curWColumn; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                // A null or blank value leaves the W index null in GenerateSourceTransactionSet
                // and PopulateSampleTransactionSet. Null is then passed to SplitRecordTypes and
                // the W range check is skipped.
                if (_curWColumn != value)
                {
                    _curWColumn = value;
                    OnPropertyChanged("WColumn");
                }
            }
        }

        /// <summary>
        /// W Indicator
        /// </summary>
        public string WIndicator
        {
            get { return _curWIndicator; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curWIndicator != value)
                {
                    _curWIndicator = value;
                    OnPropertyChanged("WIndicator");
                }
            }
        }

        /// <summary>
        /// I Column
        /// </summary>
        public string IColumn
        {
            get { return _curIColumn; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curIColumn != value)
                {
                    _curIColumn = value;
                    OnPropertyChanged("IColumn");
                }
            }
        }

        /// <summary>
        /// I Indicator
        /// </summary>
        public string IIndicator
        {
            get { return _curIIndicator; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                if (_curIIndicator != value)
                {
                    _curIIndicator = value;
                    OnPropertyChanged("IIndicator");
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// PrepareForPreview replaces the table behind this view, so read it again after each
        /// preview.
        /// </summary>
        public DataView FilteredSourceData
        {
            get { return _FilteredSourceData; }
        }

        public DataTable SourceData
        {
            // PrepareForPreview creates a new table on each call and passes the field by ref to
            // FilterAndFormatSource. Read this after the preview rather than holding an older
            // reference. For record-type formats, PrepareForPreview itself adds no columns or rows
            // to it.
            get { return _SourceData; }
        }

        public DataTable PreviewSourceData
        {
            get { return _PreviewSourceData; }
            // The setter stores the caller's table reference as is. Whatever
            // ApplyReferenceFieldSetting does to it during DuplicateCheck acts on the caller's own
            // table.
            set { _PreviewSourceData = value; }
        }

        /// <summary>
        /// Stays null until a record-type split has run.
        /// </summary>
        public DataTable PSourceData
        {
            get { return _tblPaymentSrc; }
        }

        public DataTable WSourceData
        {
            get { return _tblTaxSrc; }
        }

        public DataTable ISourceData
        {
            get { return _tblInvoiceSrc; }
        }

        /// <summary>
        /// Commits the scalar settings into the _ori copies. The _old snapshot, the collections and
        /// the audit fields are not touched.
        /// </summary>
        public override void ApplyEdit()
        {
            //Sample File
            _oriIsDraft = _curIsDraft;
            // Copying strings by reference is enough here. Strings are immutable, and later edits
            // replace the _cur reference instead of changing the text.
            _oriOutputTemplate = _curOutputTemplate;
            _oriCommonTemplateName = _curCommonTemplateName;
            _oriSampleSourceFile = _curSampleSourceFile;
            _oriIsEnabled = _curIsEnabled;
            // Source File Format/Property
            _oriWorksheetName = _curWorksheetName;

            _oriStartColumn = _curStartColumn;
            _oriEndColumn = _curEndColumn;
            _oriSampleRowNo = _curSampleRowNo;
            _oriHeaderAtRow = _curHeaderAtRow;
            _oriTransactionStartingRow = _curTransactionStartingRow;
            _oriHeaderAsFieldName = _curHeaderAsFieldName;

            _oriDecimalSeparator = _curDecimalSeparator;
            _oriThousandSeparator = _curThousandSeparator;
            _oriDateType = _curDateType;
            _oriDateSeparator = _curDateSeparator;
            _oriIsZerosInDate = _curIsZerosInDate;

            _oriReferenceField1 = _curReferenceField1;
            _oriReferenceField2 = _curReferenceField2;
            _oriReferenceField3 = _curReferenceField3;
            _oriRemittanceAmount = _curRemittanceAmount;
            // RemittanceAmount reads these dollar and cent flags, so committing them commits the
            // remittance choice.
            _oriIsAmountInDollars = _curIsAmountInDollars;
            _oriIsAmountInCents = _curIsAmountInCents;
            _oriAdviceRecord = _curAdviceRecord;
            // The three advice flags, together with AdviceRecChar and AdviceRecDelimiter, decide
            // the AdviceRecord text, so these lines commit the advice choice.
            _oriIsAdviceRecForEveryRow = _curIsAdviceRecForEveryRow;
            _oriIsAdviceRecAfterEveryChar = _curIsAdviceRecAfterEveryChar;
            _oriIsAdviceRecDelimiter = _curIsAdviceRecDelimiter;
            _oriAdviceRecChar = _curAdviceRecChar;
            _oriAdviceRecDelimiter = _curAdviceRecDelimiter;

            _oriFilterCondition = _curFilterCondition;
            _oriIsFilterConditionAND = _curIsFilterConditionAND;
            _oriIsFilterConditionOR = _curIsFilterConditionOR;
            _oriFilterCondition = _curFilterCondition;

            _oriPColumn = _curPColumn;
            _oriPIndicator = _curPIndicator;
            _oriWColumn = _curWColumn;
            _oriWIndicator = _curWIndicator;
            _oriIColumn = _curIColumn;
            _oriIIndicator = _curIIndicator;
        }

        /// <summary>
        /// Snapshots the scalar settings so CancelEdit can put them back.
        /// </summary>
        public override void BeginEdit()
        {
            //Sample File
            _oldIsDraft = _curIsDraft;
            // A second BeginEdit overwrites the snapshot, so CancelEdit returns to the state at
            // the latest BeginEdit, not the first. Before any BeginEdit, the _old fields hold
            // their defaults or whatever ReadXml or Clone put there.
            _oldOutputTemplate = _curOutputTemplate;
            _oldCommonTemplateName = _curCommonTemplateName;
            _oldSampleSourceFile = _curSampleSourceFile;
            _oldIsEnabled = _curIsEnabled;
            // Source File Format/Property
            _oldWorksheetName = _curWorksheetName;

            _oldStartColumn = _curStartColumn;
            _oldEndColumn = _curEndColumn;
            _oldSampleRowNo = _curSampleRowNo;
            _oldHeaderAtRow = _curHeaderAtRow;
            _oldTransactionStartingRow = _curTransactionStartingRow;
            _oldHeaderAsFieldName = _curHeaderAsFieldName;

            _oldDecimalSeparator = _curDecimalSeparator;
            _oldThousandSeparator = _curThousandSeparator;
            _oldDateType = _curDateType;
            _oldDateSeparator = _curDateSeparator;
            _oldIsZerosInDate = _curIsZerosInDate;

            _oldReferenceField1 = _curReferenceField1;
            _oldReferenceField2 = _curReferenceField2;
            _oldReferenceField3 = _curReferenceField3;
            _oldRemittanceAmount = _curRemittanceAmount;
            _oldIsAmountInDollars = _curIsAmountInDollars;
            _oldIsAmountInCents = _curIsAmountInCents;
            _oldAdviceRecord = _curAdviceRecord;
            _oldIsAdviceRecForEveryRow = _curIsAdviceRecForEveryRow;
            _oldIsAdviceRecAfterEveryChar = _curIsAdviceRecAfterEveryChar;
            _oldIsAdviceRecDelimiter = _curIsAdviceRecDelimiter;
            _oldAdviceRecChar = _curAdviceRecChar;
            _oldAdviceRecDelimiter = _curAdviceRecDelimiter;

            _oldFilterCondition = _curFilterCondition;
            _oldIsFilterConditionAND = _curIsFilterConditionAND;
            _oldIsFilterConditionOR = _curIsFilterConditionOR;
            _oldFilterCondition = _curFilterCondition;

            _oldPColumn = _curPColumn;
            _oldPIndicator = _curPIndicator;
            _oldWColumn = _curWColumn;
            _oldWIndicator = _curWIndicator;
            _oldIColumn = _curIColumn;
            _oldIIndicator = _curIIndicator;
        }

        /// <summary>
        /// Fields are assigned directly and no PropertyChanged is raised. Bound controls do not
        /// refresh on their own after a cancel.
        /// </summary>
        public override void CancelEdit()
        {
            //Sample File
            _curIsDraft = _oldIsDraft;
            // Restoring bypasses the setters, so no trimming or flag clearing runs. Pairs such as
            // IsAmountInDollars and IsAmountInCents come back exactly as snapshotted.
            _curOutputTemplate = _oldOutputTemplate;
            _curCommonTemplateName = _oldCommonTemplateName;
            _curSampleSourceFile = _oldSampleSourceFile;
            _curIsEnabled = _oldIsEnabled;
            // Source File Format/Property
            _curWorksheetName = _oldWorksheetName;

            _curStartColumn = _oldStartColumn;
            _curEndColumn = _oldEndColumn;
            _curSampleRowNo = _oldSampleRowNo;
            _curHeaderAtRow = _oldHeaderAtRow;
            _curTransactionStartingRow = _oldTransactionStartingRow;
            _curHeaderAsFieldName = _oldHeaderAsFieldName;

            _curDecimalSeparator = _oldDecimalSeparator;
            _curThousandSeparator = _oldThousandSeparator;
            _curDateType = _oldDateType;
            _curDateSeparator = _oldDateSeparator;
            _curIsZerosInDate = _oldIsZerosInDate;

            _curReferenceField1 = _oldReferenceField1;
            _curReferenceField2 = _oldReferenceField2;
            _curReferenceField3 = _oldReferenceField3;
            _curRemittanceAmount = _oldRemittanceAmount;
            _curIsAmountInDollars = _oldIsAmountInDollars;
            _curIsAmountInCents = _oldIsAmountInCents;
            _curAdviceRecord = _oldAdviceRecord;
            _curIsAdviceRecForEveryRow = _oldIsAdviceRecForEveryRow;
            _curIsAdviceRecAfterEveryChar = _oldIsAdviceRecAfterEveryChar;
            _curIsAdviceRecDelimiter = _oldIsAdviceRecDelimiter;
            _curAdviceRecChar = _oldAdviceRecChar;
            _curAdviceRecDelimiter = _oldAdviceRecDelimiter;

            _curFilterCondition = _oldFilterCondition;
            _curIsFilterConditionAND = _oldIsFilterConditionAND;
            _curIsFilterConditionOR = _oldIsFilterConditionOR;
            _curFilterCondition = _oldFilterCondition;

            _curPColumn = _oldPColumn;
            _curPIndicator = _oldPIndicator;
            _curWColumn = _oldWColumn;
            _curWIndicator = _oldWIndicator;
            _curIColumn = _oldIColumn;
            _curIIndicator = _oldIIndicator;
        }

        /// <summary>
        /// Elements are read in the exact sequence WriteXml writes them, and the collections are
        /// read in the same positions. Changing the order, or adding an element in one method only,
        /// breaks reading back. The filter-condition group appears twice in WriteXml, so it is read
        /// twice here to stay in step.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            try
            {
                // The base part goes first because WriteXml calls base.WriteXml before writing any
                // field of this class.
                base.ReadXml(reader);

                // Convert.ToBoolean accepts "True" or "False" in any case, and turns a null into
                // false.
                _curIsDraft = Convert.ToBoolean(ReadXMLElement(reader, "_curIsDraft"));
                _oldIsDraft = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsDraft"));
                _oriIsDraft = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsDraft"));

                // Text fields are taken as ReadXMLElement returns them, without the trimming or
                // change events of the property setters.
                _curOutputTemplate = ReadXMLElement(reader, "_curOutputTemplate");
                _oldOutputTemplate = ReadXMLElement(reader, "_oldOutputTemplate");
                _oriOutputTemplate = ReadXMLElement(reader, "_oriOutputTemplate");

                _curCommonTemplateName = ReadXMLElement(reader, "_curCommonTemplateName");
                _oldCommonTemplateName = ReadXMLElement(reader, "_oldCommonTemplateName");
                _oriCommonTemplateName = ReadXMLElement(reader, "_oriCommonTemplateName");

                _curSampleSourceFile = ReadXMLElement(reader, "_curSampleSourceFile");
                _oldSampleSourceFile = ReadXMLElement(reader, "_oldSampleSourceFile");
                _oriSampleSourceFile = ReadXMLElement(reader, "_oriSampleSourceFile");
                
                _curIsEnabled = Convert.ToBoolean(ReadXMLElement(reader, "_curIsEnabled"));
                _oldIsEnabled = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsEnabled"));
                _oriIsEnabled = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsEnabled"));

                _curWorksheetName = ReadXMLElement(reader, "_curWorksheetName");
                _oldWorksheetName = ReadXMLElement(reader, "_oldWorksheetName");
                _oriWorksheetName = ReadXMLElement(reader, "_oriWorksheetName");

                // The worksheet list sits between the worksheet name and the start column, in the
                // same position as in WriteXml.
                _curWorksheets.ReadXml(reader);
                _curStartColumn = ReadXMLElement(reader, "_curStartColumn");
                _oldStartColumn = ReadXMLElement(reader, "_oldStartColumn");
                _oriStartColumn = ReadXMLElement(reader, "_oriStartColumn");

                _curEndColumn = ReadXMLElement(reader, "_curEndColumn");
                _oldEndColumn = ReadXMLElement(reader, "_oldEndColumn");
                _oriEndColumn = ReadXMLElement(reader, "_oriEndColumn");

                _curSampleRowNo = ReadXMLElement(reader, "_curSampleRowNo");
                _oldSampleRowNo = ReadXMLElement(reader, "_oldSampleRowNo");
                _oriSampleRowNo = ReadXMLElement(reader, "_oriSampleRowNo");

                _curHeaderAtRow = ReadXMLElement(reader, "_curHeaderAtRow");
                _oldHeaderAtRow = ReadXMLElement(reader, "_oldHeaderAtRow");
                _oriHeaderAtRow = ReadXMLElement(reader, "_oriHeaderAtRow");

                _curTransactionStartingRow = ReadXMLElement(reader, "_curTransactionStartingRow");
                _oldTransactionStartingRow = ReadXMLElement(reader, "_oldTransactionStartingRow");
                _oriTransactionStartingRow = ReadXMLElement(reader, "_oriTransactionStartingRow");

                _curHeaderAsFieldName = Convert.ToBoolean(ReadXMLElement(reader, "_curHeaderAsFieldName"));
                _oldHeaderAsFieldName = Convert.ToBoolean(ReadXMLElement(reader, "_oldHeaderAsFieldName"));
                _oriHeaderAsFieldName = Convert.ToBoolean(ReadXMLElement(reader, "_oriHeaderAsFieldName"));

                _curDecimalSeparator = ReadXMLElement(reader, "_curDecimalSeparator");
                _oldDecimalSeparator = ReadXMLElement(reader, "_oldDecimalSeparator");
                _oriDecimalSeparator = ReadXMLElement(reader, "_oriDecimalSeparator");

                _curThousandSeparator = ReadXMLElement(reader, "_curThousandSeparator");
                _oldThousandSeparator = ReadXMLElement(reader, "_oldThousandSeparator");
                _oriThousandSeparator = ReadXMLElement(reader, "_oriThousandSeparator");

                _curDateType = ReadXMLElement(reader, "_curDateType");
                _oldDateType = ReadXMLElement(reader, "_oldDateType");
                _oriDateType = ReadXMLElement(reader, "_oriDateType");

                _curDateSeparator = ReadXMLElement(reader, "_curDateSeparator");
                _oldDateSeparator = ReadXMLElement(reader, "_oldDateSeparator");
                _oriDateSeparator = ReadXMLElement(reader, "_oriDateSeparator");

                _curIsZerosInDate = Convert.ToBoolean(ReadXMLElement(reader, "_curIsZerosInDate"));
                _oldIsZerosInDate = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsZerosInDate"));
                _oriIsZerosInDate = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsZerosInDate"));

                _curReferenceField1 = ReadXMLElement(reader, "_curReferenceField1");
                _oldReferenceField1 = ReadXMLElement(reader, "_oldReferenceField1");
                _oriReferenceField1 = ReadXMLElement(reader, "_oriReferenceField1");

                _curReferenceField2 = ReadXMLElement(reader, "_curReferenceField2");
                _oldReferenceField2 = ReadXMLElement(reader, "_oldReferenceField2");
                _oriReferenceField2 = ReadXMLElement(reader, "_oriReferenceField2");

                _curReferenceField3 = ReadXMLElement(reader, "_curReferenceField3");
                _oldReferenceField3 = ReadXMLElement(reader, "_oldReferenceField3");
                _oriReferenceField3 = ReadXMLElement(reader, "_oriReferenceField3");

                _curRemittanceAmount = ReadXMLElement(reader, "_curRemittanceAmount");
                _oldRemittanceAmount = ReadXMLElement(reader, "_oldRemittanceAmount");
                _oriRemittanceAmount = ReadXMLElement(reader, "_oriRemittanceAmount");

                _curIsAmountInDollars = Convert.ToBoolean(ReadXMLElement(reader, "_curIsAmountInDollars"));
                _oldIsAmountInDollars = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsAmountInDollars"));
                _oriIsAmountInDollars = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsAmountInDollars"));

                _curIsAmountInCents = Convert.ToBoolean(ReadXMLElement(reader, "_curIsAmountInCents"));
                _oldIsAmountInCents = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsAmountInCents"));
                _oriIsAmountInCents = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsAmountInCents"));

                _curAdviceRecord = ReadXMLElement(reader, "_curAdviceRecord");
                _oldAdviceRecord = ReadXMLElement(reader, "_oldAdviceRecord");
                _oriAdviceRecord = ReadXMLElement(reader, "_oriAdviceRecord");

                _curIsAdviceRecForEveryRow = Convert.ToBoolean(ReadXMLElement(reader, "_curIsAdviceRecForEveryRow"));
                _oldIsAdviceRecForEveryRow = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsAdviceRecForEveryRow"));
                _oriIsAdviceRecForEveryRow = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsAdviceRecForEveryRow"));

                _curIsAdviceRecAfterEveryChar = Convert.ToBoolean(ReadXMLElement(reader, "_curIsAdviceRecAfterEveryChar"));
                _oldIsAdviceRecAfterEveryChar = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsAdviceRecAfterEveryChar"));
                _oriIsAdviceRecAfterEveryChar = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsAdviceRecAfterEveryChar"));

                _curIsAdviceRecDelimiter = Convert.ToBoolean(ReadXMLElement(reader, "_curIsAdviceRecDelimiter"));
                _oldIsAdviceRecDelimiter = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsAdviceRecDelimiter"));
                _oriIsAdviceRecDelimiter = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsAdviceRecDelimiter"));

                _curAdviceRecChar = ReadXMLElement(reader, "_curAdviceRecChar");
                _oldAdviceRecChar = ReadXMLElement(reader, "_oldAdviceRecChar");
                _oriAdviceRecChar = ReadXMLElement(reader, "_oriAdviceRecChar");

                _curAdviceRecDelimiter = ReadXMLElement(reader, "_curAdviceRecDelimiter");
                _oldAdviceRecDelimiter = ReadXMLElement(reader, "_oldAdviceRecDelimiter");
                _oriAdviceRecDelimiter = ReadXMLElement(reader, "_oriAdviceRecDelimiter");

                _curFilterCondition = ReadXMLElement(reader, "_curFilterCondition");
                _oldFilterCondition = ReadXMLElement(reader, "_oldFilterCondition");
                _oriFilterCondition = ReadXMLElement(reader, "_oriFilterCondition");

                _curIsFilterConditionAND = Convert.ToBoolean(ReadXMLElement(reader, "_curIsFilterConditionAND"));
                _oldIsFilterConditionAND = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsFilterConditionAND"));
                _oriIsFilterConditionAND = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsFilterConditionAND"));

                _curIsFilterConditionOR = Convert.ToBoolean(ReadXMLElement(reader, "_curIsFilterConditionOR"));
                _oldIsFilterConditionOR = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsFilterConditionOR"));
                _oriIsFilterConditionOR = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsFilterConditionOR"));

                // This second group has the same element names as the first and is written from
                // the same fields. The values read here replace the first ones with equal text.
                _curFilterCondition = ReadXMLElement(reader, "_curFilterCondition");
                _oldFilterCondition = ReadXMLElement(reader, "_oldFilterCondition");
                _oriFilterCondition = ReadXMLElement(reader, "_oriFilterCondition");

                // Each call reads into the collection instance this object already holds. The
                // field references stay as they are, unlike in Clone, which replaces them.
                _curFilters.ReadXml(reader);
                _curMapSourceFields.ReadXml(reader);
                _curMapBankFields.ReadXml(reader);
                _curTranslatorSettings.ReadXml(reader);
                _curEditableSettings.ReadXml(reader);
                _curLookupSettings.ReadXml(reader);
                _curCalculatedFields.ReadXml(reader);
                _curStringManipulations.ReadXml(reader);

                _curPColumn = ReadXMLElement(reader, "_curPColumn");
                _oldPColumn = ReadXMLElement(reader, "_oldPColumn");
                _oriPColumn = ReadXMLElement(reader, "_oriPColumn");

                _curPIndicator = ReadXMLElement(reader, "_curPIndicator");
                _oldPIndicator = ReadXMLElement(reader, "_oldPIndicator");
                _oriPIndicator = ReadXMLElement(reader, "_oriPIndicator");

                _curWColumn = ReadXMLElement(reader, "_curWColumn");
                _oldWColumn = ReadXMLElement(reader, "_oldWColumn");
                _oriWColumn = ReadXMLElement(reader, "_oriWColumn");

                _curWIndicator = ReadXMLElement(reader, "_curWIndicator");
                _oldWIndicator = ReadXMLElement(reader, "_oldWIndicator");
                _oriWIndicator = ReadXMLElement(reader, "_oriWIndicator");

                _curIColumn = ReadXMLElement(reader, "_curIColumn");
                _oldIColumn = ReadXMLElement(reader, "_oldIColumn");
                _oriIColumn = ReadXMLElement(reader, "_oriIColumn");

                _curIIndicator = ReadXMLElement(reader, "_curIIndicator");
                _oldIIndicator = ReadXMLElement(reader, "_oldIIndicator");
                _oriIIndicator = ReadXMLElement(reader, "_oriIIndicator");

                // Any error is shown in a message box and then rethrown, so the caller does not
                // continue with a partly read template.
                reader.ReadEndElement();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // A bare throw rethrows the same exception object with its original stack trace.
                // It runs after the modal message box has been closed.
                throw;
            }
        }

        /// <summary>
        /// The element order here is the contract with ReadXml. See the note there before
        /// inserting, removing or reordering anything.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            // The base part is written before any field of this class. The boolean fields are
            // passed to WriteXmlElement as bool values, and ReadXml turns them back with
            // Convert.ToBoolean.
            base.WriteXml(writer);

            //Sample File
            WriteXmlElement(writer, "_curIsDraft", _curIsDraft);
            WriteXmlElement(writer, "_oldIsDraft", _oldIsDraft);
            WriteXmlElement(writer, "_oriIsDraft", _oriIsDraft);

            WriteXmlElement(writer, "_curOutputTemplate", _curOutputTemplate);
            WriteXmlElement(writer, "_oldOutputTemplate", _oldOutputTemplate);
            WriteXmlElement(writer, "_oriOutputTemplate", _oriOutputTemplate);

            WriteXmlElement(writer, "_curCommonTemplateName", _curCommonTemplateName);
            WriteXmlElement(writer, "_oldCommonTemplateName", _oldCommonTemplateName);
            WriteXmlElement(writer, "_oriCommonTemplateName", _oriCommonTemplateName);

            WriteXmlElement(writer, "_curSampleSourceFile", _curSampleSourceFile);
            WriteXmlElement(writer, "_oldSampleSourceFile", _oldSampleSourceFile);
            WriteXmlElement(writer, "_oriSampleSourceFile", _oriSampleSourceFile);

            WriteXmlElement(writer, "_curIsEnabled", _curIsEnabled);
            WriteXmlElement(writer, "_oldIsEnabled", _oldIsEnabled);
            WriteXmlElement(writer, "_oriIsEnabled", _oriIsEnabled);

            // Source File Format/Property
            WriteXmlElement(writer, "_curWorksheetName", _curWorksheetName);
            WriteXmlElement(writer, "_oldWorksheetName", _oldWorksheetName);
            WriteXmlElement(writer, "_oriWorksheetName", _oriWorksheetName);

            _curWorksheets.WriteXml(writer);

            WriteXmlElement(writer, "_curStartColumn", _curStartColumn);
            WriteXmlElement(writer, "_oldStartColumn", _oldStartColumn);
            WriteXmlElement(writer, "_oriStartColumn", _oriStartColumn);

            WriteXmlElement(writer, "_curEndColumn", _curEndColumn);
            WriteXmlElement(writer, "_oldEndColumn", _oldEndColumn);
            WriteXmlElement(writer, "_oriEndColumn", _oriEndColumn);

            WriteXmlElement(writer, "_curSampleRowNo", _curSampleRowNo);
            WriteXmlElement(writer, "_oldSampleRowNo", _oldSampleRowNo);
            WriteXmlElement(writer, "_oriSampleRowNo", _oriSampleRowNo);

            WriteXmlElement(writer, "_curHeaderAtRow", _curHeaderAtRow);
            WriteXmlElement(writer, "_oldHeaderAtRow", _oldHeaderAtRow);
            WriteXmlElement(writer, "_oriHeaderAtRow", _oriHeaderAtRow);

            WriteXmlElement(writer, "_curTransactionStartingRow", _curTransactionStartingRow);
            WriteXmlElement(writer, "_oldTransactionStartingRow", _oldTransactionStartingRow);
            WriteXmlElement(writer, "_oriTransactionStartingRow", _oriTransactionStartingRow);

            WriteXmlElement(writer, "_curHeaderAsFieldName", _curHeaderAsFieldName);
            WriteXmlElement(writer, "_oldHeaderAsFieldName", _oldHeaderAsFieldName);
            WriteXmlElement(writer, "_oriHeaderAsFieldName", _oriHeaderAsFieldName);

            WriteXmlElement(writer, "_curDecimalSeparator", _curDecimalSeparator);
            WriteXmlElement(writer, "_oldDecimalSeparator", _oldDecimalSeparator);
            WriteXmlElement(writer, "_oriDecimalSeparator", _oriDecimalSeparator);

            WriteXmlElement(writer, "_curThousandSeparator", _curThousandSeparator);
            WriteXmlElement(writer, "_oldThousandSeparator", _oldThousandSeparator);
            WriteXmlElement(writer, "_oriThousandSeparator", _oriThousandSeparator);

            WriteXmlElement(writer, "_curDateType", _curDateType);
            WriteXmlElement(writer, "_oldDateType", _oldDateType);
            WriteXmlElement(writer, "_oriDateType", _oriDateType);

            WriteXmlElement(writer, "_curDateSeparator", _curDateSeparator);
            WriteXmlElement(writer, "_oldDateSeparator", _oldDateSeparator);
            WriteXmlElement(writer, "_oriDateSeparator", _oriDateSeparator);

            WriteXmlElement(writer, "_curIsZerosInDate", _curIsZerosInDate);
            WriteXmlElement(writer, "_oldIsZerosInDate", _oldIsZerosInDate);
            WriteXmlElement(writer, "_oriIsZerosInDate", _oriIsZerosInDate);

            WriteXmlElement(writer, "_curReferenceField1", _curReferenceField1);
            WriteXmlElement(writer, "_oldReferenceField1", _oldReferenceField1);
            WriteXmlElement(writer, "_oriReferenceField1", _oriReferenceField1);

            WriteXmlElement(writer, "_curReferenceField2", _curReferenceField2);
            WriteXmlElement(writer, "_oldReferenceField2", _oldReferenceField2);
            WriteXmlElement(writer, "_oriReferenceField2", _oriReferenceField2);

            WriteXmlElement(writer, "_curReferenceField3", _curReferenceField3);
            WriteXmlElement(writer, "_oldReferenceField3", _oldReferenceField3);
            WriteXmlElement(writer, "_oriReferenceField3", _oriReferenceField3);

            WriteXmlElement(writer, "_curRemittanceAmount", _curRemittanceAmount);
            WriteXmlElement(writer, "_oldRemittanceAmount", _oldRemittanceAmount);
            WriteXmlElement(writer, "_oriRemittanceAmount", _oriRemittanceAmount);

            WriteXmlElement(writer, "_curIsAmountInDollars", _curIsAmountInDollars);
            WriteXmlElement(writer, "_oldIsAmountInDollars", _oldIsAmountInDollars);
            WriteXmlElement(writer, "_oriIsAmountInDollars", _oriIsAmountInDollars);

            WriteXmlElement(writer, "_curIsAmountInCents", _curIsAmountInCents);
            WriteXmlElement(writer, "_oldIsAmountInCents", _oldIsAmountInCents);
            WriteXmlElement(writer, "_oriIsAmountInCents", _oriIsAmountInCents);

            WriteXmlElement(writer, "_curAdviceRecord", _curAdviceRecord);
            WriteXmlElement(writer, "_oldAdviceRecord", _oldAdviceRecord);
            WriteXmlElement(writer, "_oriAdviceRecord", _oriAdviceRecord);

            WriteXmlElement(writer, "_curIsAdviceRecForEveryRow", _curIsAdviceRecForEveryRow);
            WriteXmlElement(writer, "_oldIsAdviceRecForEveryRow", _oldIsAdviceRecForEveryRow);
            WriteXmlElement(writer, "_oriIsAdviceRecForEveryRow", _oriIsAdviceRecForEveryRow);

            WriteXmlElement(writer, "_curIsAdviceRecAfterEveryChar", _curIsAdviceRecAfterEveryChar);
            WriteXmlElement(writer, "_oldIsAdviceRecAfterEveryChar", _oldIsAdviceRecAfterEveryChar);
            WriteXmlElement(writer, "_oriIsAdviceRecAfterEveryChar", _oriIsAdviceRecAfterEveryChar);

            WriteXmlElement(writer, "_curIsAdviceRecDelimiter", _curIsAdviceRecDelimiter);
            WriteXmlElement(writer, "_oldIsAdviceRecDelimiter", _oldIsAdviceRecDelimiter);
            WriteXmlElement(writer, "_oriIsAdviceRecDelimiter", _oriIsAdviceRecDelimiter);

            WriteXmlElement(writer, "_curAdviceRecChar", _curAdviceRecChar);
            WriteXmlElement(writer, "_oldAdviceRecChar", _oldAdviceRecChar);
            WriteXmlElement(writer, "_oriAdviceRecChar", _oriAdviceRecChar);

            WriteXmlElement(writer, "_curAdviceRecDelimiter", _curAdviceRecDelimiter);
            WriteXmlElement(writer, "_oldAdviceRecDelimiter", _oldAdviceRecDelimiter);
            WriteXmlElement(writer, "_oriAdviceRecDelimiter", _oriAdviceRecDelimiter);

            WriteXmlElement(writer, "_curFilterCondition", _curFilterCondition);
            WriteXmlElement(writer, "_oldFilterCondition", _oldFilterCondition);
            WriteXmlElement(writer, "_oriFilterCondition", _oriFilterCondition);

            WriteXmlElement(writer, "_curIsFilterConditionAND", _curIsFilterConditionAND);
            WriteXmlElement(writer, "_oldIsFilterConditionAND", _oldIsFilterConditionAND);
            WriteXmlElement(writer, "_oriIsFilterConditionAND", _oriIsFilterConditionAND);

            WriteXmlElement(writer, "_curIsFilterConditionOR", _curIsFilterConditionOR);
            WriteXmlElement(writer, "_oldIsFilterConditionOR", _oldIsFilterConditionOR);
            WriteXmlElement(writer, "_oriIsFilterConditionOR", _oriIsFilterConditionOR);

            WriteXmlElement(writer, "_curFilterCondition", _curFilterCondition);
            WriteXmlElement(writer, "_oldFilterCondition", _oldFilterCondition);
            WriteXmlElement(writer, "_oriFilterCondition", _oriFilterCondition);

            // Only the live collections exist, so each is written once, with no snapshot or
            // committed copy to restore from.
            _curFilters.WriteXml(writer);
            _curMapSourceFields.WriteXml(writer);
            _curMapBankFields.WriteXml(writer);
            _curTranslatorSettings.WriteXml(writer);
            _curEditableSettings.WriteXml(writer);
            _curLookupSettings.WriteXml(writer);
            _curCalculatedFields.WriteXml(writer);
            _curStringManipulations.WriteXml(writer);

            WriteXmlElement(writer, "_curPColumn", _curPColumn);
            WriteXmlElement(writer, "_oldPColumn", _oldPColumn);
            WriteXmlElement(writer, "_oriPColumn", _oriPColumn);

            WriteXmlElement(writer, "_curPIndicator", _curPIndicator);
            WriteXmlElement(writer, "_oldPIndicator", _oldPIndicator);
            WriteXmlElement(writer, "_oriPIndicator", _oriPIndicator);

            WriteXmlElement(writer, "_curWColumn", _curWColumn);
            WriteXmlElement(writer, "_oldWColumn", _oldWColumn);
            WriteXmlElement(writer, "_oriWColumn", _oriWColumn);

            WriteXmlElement(writer, "_curWIndicator", _curWIndicator);
            WriteXmlElement(writer, "_oldWIndicator", _oldWIndicator);
            WriteXmlElement(writer, "_oriWIndicator", _oriWIndicator);

            WriteXmlElement(writer, "_curIColumn", _curIColumn);
            WriteXmlElement(writer, "_oldIColumn", _oldIColumn);
            WriteXmlElement(writer, "_oriIColumn", _oriIColumn);

            WriteXmlElement(writer, "_curIIndicator", _curIIndicator);
            WriteXmlElement(writer, "_oldIIndicator", _oldIIndicator);
            WriteXmlElement(writer, "_oriIIndicator", _oriIIndicator);
        }

        /// <summary>
        /// Writes plain XML with no encryption. SaveToFile2 writes the encrypted form.
        /// </summary>
        public void SaveToFile(string filename)
        {
            // The check comes before File.Open, so a child object leaves no empty or truncated
            // file behind.
            if (IsChild)
            {
                throw (new Exception("Unable to save child object"));
            }

            XmlSerializer serializer = new XmlSerializer(typeof(CommonTemplateExcelDetail));

            // FileMode.Create truncates an existing file before writing. If Serialize throws, the
            // old template is gone and a partly written one remains, although the using block
            // still closes the stream.
            using (FileStream stream = File.Open(filename, FileMode.Create))
            {
                serializer.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Loads into a temporary instance and copies its fields into this one, so existing
        /// references to this object stay valid. Rules are then re-run. Because the temporary
        /// instance was constructed, DataContainer refers to it after this call.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            if (IsChild)
            {
                throw (new Exception("Unable to load child object"));
            }

            CommonTemplateExcelDetail newCommonTemplateDetail;
            XmlSerializer serializer = new XmlSerializer(typeof(CommonTemplateExcelDetail));

            // FileMode.Open throws when the file is missing, and deserialization errors surface
            // before Clone. A failed load therefore leaves every field of this object unchanged.
            using (FileStream stream = File.Open(filename, FileMode.Open))
            {
                newCommonTemplateDetail = (CommonTemplateExcelDetail)serializer.Deserialize(stream);
            }
            // The temporary object stays reachable through DataContainer, which its constructor
            // set. After Clone it shares the worksheet list and the setting collections with this
            // instance, so a change to a collection made through either object shows in both.
            Clone(newCommonTemplateDetail);
            // Initialize ran the rules once when this object was built, against the values it had
            // then. Validate runs them again against the copied values.
            this.Validate();
        }

        /// <summary>
        /// The worksheet list and the setting collections are shared by reference with the source
        /// object, not copied.
        /// </summary>
        protected override void Clone(BusinessBase obj)
        {
            base.Clone(obj);

            // The cast throws InvalidCastException for any other BusinessBase type. Fields this
            // method does not copy, such as the audit fields and the NonSerialized working tables,
            // keep this instance's previous values.
            CommonTemplateExcelDetail objCommonTemplateDetail = (CommonTemplateExcelDetail)obj;
            // All three copies of each setting are taken, so the source's edit snapshot and
            // committed values come along with its live ones.
            _curOutputTemplate = objCommonTemplateDetail._curOutputTemplate;
            _oldOutputTemplate = objCommonTemplateDetail._oldOutputTemplate;
            _oriOutputTemplate = objCommonTemplateDetail._oriOutputTemplate;

            _curCommonTemplateName = objCommonTemplateDetail._curCommonTemplateName;
            _oldCommonTemplateName = objCommonTemplateDetail._oldCommonTemplateName;
            _oriCommonTemplateName = objCommonTemplateDetail._oriCommonTemplateName;

            _curSampleSourceFile = objCommonTemplateDetail._curSampleSourceFile;
            _oldSampleSourceFile = objCommonTemplateDetail._oldSampleSourceFile;
            _oriSampleSourceFile = objCommonTemplateDetail._oriSampleSourceFile;

            _curIsEnabled = objCommonTemplateDetail._curIsEnabled;
            _oldIsEnabled = objCommonTemplateDetail._oldIsEnabled;
            _oriIsEnabled = objCommonTemplateDetail._oriIsEnabled;

            // The IsDraft triple is copied here rather than first, as it is in the XML. Plain
            // field copies do not depend on order.
            _curIsDraft = objCommonTemplateDetail._curIsDraft;
            _oldIsDraft = objCommonTemplateDetail._oldIsDraft;
            _oriIsDraft = objCommonTemplateDetail._oriIsDraft;

            _curWorksheetName = objCommonTemplateDetail._curWorksheetName;
            _oldWorksheetName = objCommonTemplateDetail._oldWorksheetName;
            _oriWorksheetName = objCommonTemplateDetail._oriWorksheetName;

            _curWorksheets = objCommonTemplateDetail._curWorksheets;

            _curStartColumn = objCommonTemplateDetail._curStartColumn;
            _oldStartColumn = objCommonTemplateDetail._oldStartColumn;
            _oriStartColumn = objCommonTemplateDetail._oriStartColumn;

            _curEndColumn = objCommonTemplateDetail._curEndColumn;
            _oldEndColumn = objCommonTemplateDetail._oldEndColumn;
            _oriEndColumn = objCommonTemplateDetail._oriEndColumn;

            _curSampleRowNo = objCommonTemplateDetail._curSampleRowNo;
            _oldSampleRowNo = objCommonTemplateDetail._oldSampleRowNo;
            _oriSampleRowNo = objCommonTemplateDetail._oriSampleRowNo;

            _curHeaderAtRow = objCommonTemplateDetail._curHeaderAtRow;
            _oldHeaderAtRow = objCommonTemplateDetail._oldHeaderAtRow;
            _oriHeaderAtRow = objCommonTemplateDetail._oriHeaderAtRow;

            _curTransactionStartingRow = objCommonTemplateDetail._curTransactionStartingRow;
            _oldTransactionStartingRow = objCommonTemplateDetail._oldTransactionStartingRow;
            _oriTransactionStartingRow = objCommonTemplateDetail._oriTransactionStartingRow;

            _curHeaderAsFieldName = objCommonTemplateDetail._curHeaderAsFieldName;
            _oldHeaderAsFieldName = objCommonTemplateDetail._oldHeaderAsFieldName;
            _oriHeaderAsFieldName = objCommonTemplateDetail._oriHeaderAsFieldName;

            _curDecimalSeparator = objCommonTemplateDetail._curDecimalSeparator;
            _oldDecimalSeparator = objCommonTemplateDetail._oldDecimalSeparator;
            _oriDecimalSeparator = objCommonTemplateDetail._oriDecimalSeparator;

            _curThousandSeparator = objCommonTemplateDetail._curThousandSeparator;
            _oldThousandSeparator = objCommonTemplateDetail._oldThousandSeparator;
            _oriThousandSeparator = objCommonTemplateDetail._oriThousandSeparator;

            _curDateType = objCommonTemplateDetail._curDateType;
            _oldDateType = objCommonTemplateDetail._oldDateType;
            _oriDateType = objCommonTemplateDetail._oriDateType;

            _curDateSeparator = objCommonTemplateDetail._curDateSeparator;
            _oldDateSeparator = objCommonTemplateDetail._oldDateSeparator;
            _oriDateSeparator = objCommonTemplateDetail._oriDateSeparator;

            _curIsZerosInDate = objCommonTemplateDetail._curIsZerosInDate;
            _oldIsZerosInDate = objCommonTemplateDetail._oldIsZerosInDate;
            _oriIsZerosInDate = objCommonTemplateDetail._oriIsZerosInDate;

            _curReferenceField1 = objCommonTemplateDetail._curReferenceField1;
            _oldReferenceField1 = objCommonTemplateDetail._oldReferenceField1;
            _oriReferenceField1 = objCommonTemplateDetail._oriReferenceField1;

            _curReferenceField2 = objCommonTemplateDetail._curReferenceField2;
            _oldReferenceField2 = objCommonTemplateDetail._oldReferenceField2;
            _oriReferenceField2 = objCommonTemplateDetail._oriReferenceField2;

            _curReferenceField3 = objCommonTemplateDetail._curReferenceField3;
            _oldReferenceField3 = objCommonTemplateDetail._oldReferenceField3;
            _oriReferenceField3 = objCommonTemplateDetail._oriReferenceField3;

            _curRemittanceAmount = objCommonTemplateDetail._curRemittanceAmount;
            _oldRemittanceAmount = objCommonTemplateDetail._oldRemittanceAmount;
            _oriRemittanceAmount = objCommonTemplateDetail._oriRemittanceAmount;

            _curIsAmountInDollars = objCommonTemplateDetail._curIsAmountInDollars;
            _oldIsAmountInDollars = objCommonTemplateDetail._oldIsAmountInDollars;
            _oriIsAmountInDollars = objCommonTemplateDetail._oriIsAmountInDollars;

            _curIsAmountInCents = objCommonTemplateDetail._curIsAmountInCents;
            _oldIsAmountInCents = objCommonTemplateDetail._oldIsAmountInCents;
            _oriIsAmountInCents = objCommonTemplateDetail._oriIsAmountInCents;

            _curAdviceRecord = objCommonTemplateDetail._curAdviceRecord;
            _oldAdviceRecord = objCommonTemplateDetail._oldAdviceRecord;
            _oriAdviceRecord = objCommonTemplateDetail._oriAdviceRecord;

            _curIsAdviceRecForEveryRow = objCommonTemplateDetail._curIsAdviceRecForEveryRow;
            _oldIsAdviceRecForEveryRow = objCommonTemplateDetail._oldIsAdviceRecForEveryRow;
            _oriIsAdviceRecForEveryRow = objCommonTemplateDetail._oriIsAdviceRecForEveryRow;

            _curIsAdviceRecAfterEveryChar = objCommonTemplateDetail._curIsAdviceRecAfterEveryChar;
            _oldIsAdviceRecAfterEveryChar = objCommonTemplateDetail._oldIsAdviceRecAfterEveryChar;
            _oriIsAdviceRecAfterEveryChar = objCommonTemplateDetail._oriIsAdviceRecAfterEveryChar;

            _curIsAdviceRecDelimiter = objCommonTemplateDetail._curIsAdviceRecDelimiter;
            _oldIsAdviceRecDelimiter = objCommonTemplateDetail._oldIsAdviceRecDelimiter;
            _oriIsAdviceRecDelimiter = objCommonTemplateDetail._oriIsAdviceRecDelimiter;

            _curAdviceRecChar = objCommonTemplateDetail._curAdviceRecChar;
            _oldAdviceRecChar = objCommonTemplateDetail._oldAdviceRecChar;
            _oriAdviceRecChar = objCommonTemplateDetail._oriAdviceRecChar;

            _curAdviceRecDelimiter = objCommonTemplateDetail._curAdviceRecDelimiter;
            _oldAdviceRecDelimiter = objCommonTemplateDetail._oldAdviceRecDelimiter;
            _oriAdviceRecDelimiter = objCommonTemplateDetail._oriAdviceRecDelimiter;

            _curFilterCondition = objCommonTemplateDetail._curFilterCondition;
            _oldFilterCondition = objCommonTemplateDetail._oldFilterCondition;
            _oriFilterCondition = objCommonTemplateDetail._oriFilterCondition;

            _curIsFilterConditionAND = objCommonTemplateDetail._curIsFilterConditionAND;
            _oldIsFilterConditionAND = objCommonTemplateDetail._oldIsFilterConditionAND;
            _oriIsFilterConditionAND = objCommonTemplateDetail._oriIsFilterConditionAND;

            _curIsFilterConditionOR = objCommonTemplateDetail._curIsFilterConditionOR;
            _oldIsFilterConditionOR = objCommonTemplateDetail._oldIsFilterConditionOR;
            _oriIsFilterConditionOR = objCommonTemplateDetail._oriIsFilterConditionOR;

            _curFilterCondition = objCommonTemplateDetail._curFilterCondition;
            _oldFilterCondition = objCommonTemplateDetail._oldFilterCondition;
            _oriFilterCondition = objCommonTemplateDetail._oriFilterCondition;

            _curFilters = objCommonTemplateDetail._curFilters;

            _curMapSourceFields = objCommonTemplateDetail._curMapSourceFields;
            _curMapBankFields = objCommonTemplateDetail._curMapBankFields;
            _curTranslatorSettings = objCommonTemplateDetail._curTranslatorSettings;
            _curEditableSettings = objCommonTemplateDetail._curEditableSettings;
            _curLookupSettings = objCommonTemplateDetail._curLookupSettings;
            _curCalculatedFields = objCommonTemplateDetail._curCalculatedFields;
            _curStringManipulations = objCommonTemplateDetail._curStringManipulations;

            _curPColumn = objCommonTemplateDetail._curPColumn;
            _oldPColumn = objCommonTemplateDetail._oldPColumn;
            _oriPColumn = objCommonTemplateDetail._oriPColumn;

            _curPIndicator = objCommonTemplateDetail._curPIndicator;
            _oldPIndicator = objCommonTemplateDetail._oldPIndicator;
            _oriPIndicator = objCommonTemplateDetail._oriPIndicator;

            _curWColumn = objCommonTemplateDetail._curWColumn;
            _oldWColumn = objCommonTemplateDetail._oldWColumn;
            _oriWColumn = objCommonTemplateDetail._oriWColumn;

            _curWIndicator = objCommonTemplateDetail._curWIndicator;
            _oldWIndicator = objCommonTemplateDetail._oldWIndicator;
            _oriWIndicator = objCommonTemplateDetail._oriWIndicator;

            _curIColumn = objCommonTemplateDetail._curIColumn;
            _oldIColumn = objCommonTemplateDetail._oldIColumn;
            _oriIColumn = objCommonTemplateDetail._oriIColumn;

            _curIIndicator = objCommonTemplateDetail._curIIndicator;
            _oldIIndicator = objCommonTemplateDetail._oldIIndicator;
            _oriIIndicator = objCommonTemplateDetail._oriIIndicator;
        }

        /// <summary>
        /// Re-runs this object's rules and then the rules of every item in every collection.
        /// Results are kept by each object, and IsValid reports them.
        /// </summary>
        public override void Validate()
        {
            ValidationEngine.Validate();
            CommonTemplateShared.ValidateSettings(this);
        }

        /// <summary>
        /// Returns false at the first invalid object found, with this object's own rules checked
        /// first.
        /// </summary>
        public override bool IsValid
        {
            get { return ValidationEngine.IsValid() && CommonTemplateShared.AreSettingsValid(this); }
        }

        /// <summary>
        /// Messages are looked up by code in the resource set of the assembly that holds
        /// ZALVALIXExceptionManager.
        /// </summary>
        static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        /// <summary>
        /// Fills _SourceData, which the caller has already given one column per mapped source
        /// field. The worksheet is trimmed to StartColumn..EndColumn, and rows
        /// TransactionStartingRow..transactionEndRow are copied in by position. Rows count from 1
        /// as index 0 of the reader's table.
        /// </summary>
        private void GenerateSourceData(string sourceFileName, string sourceWorksheetName, int transactionEndRow)
        {
            try
            {
                // A missing file throws a plain Exception, which the general catch below wraps.
                // The caller sees "Error reading Source File(GenerateSourceData) : Source File not
                // found..." rather than the bare message.
                if (!System.IO.File.Exists(sourceFileName))
                {
                    throw new Exception("Source File not found.Please check your file path.");
                }

                int DataLength = -1;
                DataTable xlDt;
                DataTable srcDt;
                xlDt = ExcelReaderInterop.ExcelOpenSpreadsheets(sourceFileName, sourceWorksheetName, true);
                // A null result from the reader returns with no rows. PrepareForPreview then
                // reports that no source record was found.
                if (xlDt == null) return;

                foreach (DataRow row in xlDt.Rows)
                {
                    foreach (DataColumn col in xlDt.Columns)
                    {
                        // Blank cells and DBNull become "", so later ToString calls and
                        // comparisons need no null checks.
                        if (HelperModule.IsNothingOrEmptyString(row[col.ColumnName]))
                        {
                            row[col.ColumnName] = string.Empty;
                        }
                        else if (row[col.ColumnName] == DBNull.Value)
                        {
                            row[col.ColumnName] = string.Empty;
                        }
                    }
                }

                // Both indexes are 1-based, so they compare directly with Columns.Count: an index
                // equal to the count names the last column.
                int XLColStart = ExcelHelperModule.GetColumnIndex(this.StartColumn);
                int XLColEnd = ExcelHelperModule.GetColumnIndex(this.EndColumn);

                // An end column past the sheet is allowed and padded. A start column past the
                // sheet is an error.
                if (XLColStart > xlDt.Columns.Count) throw (new MagicException("Start Column Index is out of Range of XL Columns"));
                if (XLColEnd > xlDt.Columns.Count)
                {
                    DataLength = xlDt.Columns.Count;
                    // Padding columns are named after their 1-based position. For example, with 5
                    // columns in the sheet and EndColumn index 8, Field6, Field7 and Field8 are
                    // added as empty strings.
                    for (int k = DataLength; k <= XLColEnd - 1; k++)
                    {
                        xlDt.Columns.Add("Field" + (k + 1).ToString(), typeof(System.String));
                    }
                    // New columns start as DBNull in every row. Filling them with empty text makes
                    // them match the blank cells converted above.
                    for (int i = 0; i <= xlDt.Rows.Count - 1; i++)
                    {
                        for (int j = DataLength; j <= xlDt.Columns.Count - 1; j++)
                        {
                            xlDt.Rows[i][j] = "";
                        }
                    }
                }

                // A value of 0 means the transaction runs to the last row of the sheet.
                if (transactionEndRow == 0) transactionEndRow = xlDt.Rows.Count;
                // Convert.ToInt32 throws FormatException on non-numeric text, and a null
                // TransactionStartingRow throws on Trim. The general catch wraps both.
                int XLTransStartRow = System.Convert.ToInt32(TransactionStartingRow.Trim()) - 1;
                // The end row is 1-based and the start index is 0-based. With start row 5, an end
                // row of 4 passes this check and copies no rows.
                if (transactionEndRow < XLTransStartRow) throw (new MagicException(MsgReader.GetString("E03010020")));
                // After the replacement above, an end row of 0 gives exactly the row count and
                // passes this check. Only an explicit end past the last row fails.
                if (transactionEndRow > xlDt.Rows.Count)
                {
                    throw (new MagicException("Transaction Ends at Row is greater than the total no:of records in the excel file." +
                                            "Please fill in Transaction Ends at Row again."));
                }

                // Columns are removed from the copy, so the loop bounds can still use the column
                // count of xlDt.
                srcDt = xlDt.Copy();

                // After padding, xlDt has exactly XLColEnd columns. This block therefore runs only
                // when the sheet has more columns than EndColumn, and it drops the extras.
                if (xlDt.Columns.Count != XLColEnd)
                {
                    // Removal runs from the last column backwards, so the lower indexes stay valid
                    // while columns are dropped.
                    for (int i = xlDt.Columns.Count - 1; i >= XLColEnd; i--)
                    {
                        srcDt.Columns.Remove(srcDt.Columns[i]);
                    }
                }

                // Index 0 is removed StartColumn-1 times. For example, start index 3 drops two
                // columns, and the third column becomes index 0.
                for (int i = 1; i <= XLColStart - 1; i++)
                {
                    srcDt.Columns.Remove(srcDt.Columns[0]);
                }

                xlDt = null;
                // The template must map exactly one source field per kept column. Otherwise the
                // positional copy below would misalign.
                if (MapSourceFields.Count != srcDt.Columns.Count) throw (new MagicException(MsgReader.GetString("E03000020")));
                // Row index i holds sheet row i + 1, so the loop copies sheet rows
                // TransactionStartingRow to transactionEndRow inclusive. For example, start 3 and
                // end 6 copy indexes 2 to 5, which is four rows.
                for (int i = XLTransStartRow; i <= transactionEndRow - 1; i++)
                {
                    // ItemArray is copied by position, not by name, so the order of
                    // MapSourceFields must follow the worksheet column order.
                    _SourceData.Rows.Add(srcDt.Rows[i].ItemArray);
                }

                srcDt = null;
            }
            catch (MagicException mgx)
            {
                // Rethrowing as a new MagicException keeps the message without the general prefix.
                // An exception thrown inside one catch clause is not caught by the next clause of
                // the same try.
                throw (new MagicException(mgx.Message.ToString()));
            }
            catch (Exception ex)
            {
                throw new Exception("Error reading Source File(GenerateSourceData) : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns the sample worksheet as string columns for StartColumn..EndColumn, including the
        /// header and any rows above the transaction start. With IsSampleRow, only the row at
        /// SampleRowNo is returned.
        /// </summary>
        public DataTable PopulateSampleDataGrid(bool IsNew = false, bool IsSampleRow = false, bool IsFromCommonTemplate = false)
        {
            try
            {
                // A missing file here throws MagicException, which the first catch rethrows with
                // its text unchanged. In GenerateSourceData the same case gets a prefix.
                if (!System.IO.File.Exists(this.SampleSourceFile))
                    throw (new MagicException(String.Format("Source File : {0} doesnot exists. Please check your file path", this.SampleSourceFile)));

                DataTable xlDt;
                DataTable srcDt;
                int counter;
                List<String> listColumns;
                xlDt = ExcelReaderInterop.ExcelOpenSpreadsheets(this.SampleSourceFile, this.WorksheetName, true);
                if (xlDt == null)
                    throw (new MagicException(String.Format("No record found.")));

                foreach (DataRow row in xlDt.Rows)
                {
                    foreach (DataColumn col in xlDt.Columns)
                    {
                        // The cell's ToString text is tested here. DBNull converts to an empty
                        // string, so DBNull cells are caught by the first branch.
                        if (HelperModule.IsNothingOrEmptyString(row[col.ColumnName].ToString()))
                        {
                            row[col.ColumnName] = string.Empty;
                        }
                        else if (row[col.ColumnName] == DBNull.Value)
                        {
                            row[col.ColumnName] = string.Empty;
                        }
                    }
                }
                srcDt = xlDt.Copy();

                int XLColStart = ExcelHelperModule.GetColumnIndex(this.StartColumn);
                int XLColEnd = ExcelHelperModule.GetColumnIndex(this.EndColumn);
                // A start index equal to the column count is accepted and leaves just the last
                // column after trimming.
                if (XLColStart > srcDt.Columns.Count) throw (new MagicException("Start Column is out of XL Range"));
                // Padding is added only to srcDt. The trim below still uses the column count of
                // xlDt, so it does not remove the padding columns.
                if (XLColEnd > srcDt.Columns.Count)
                {
                    int intColumn = srcDt.Columns.Count;
                    for (int i = intColumn; i <= XLColEnd - 1; i++)
                    {
                        srcDt.Columns.Add("Field" + (i + 1).ToString(), typeof(System.String));
                    }
                }

                // Non-numeric HeaderAtRow, SampleRowNo or TransactionStartingRow text makes
                // Convert.ToInt32 throw FormatException. The general catch wraps it with the
                // PopulateSampleDataGrid prefix.
                int XLHeaderRow = System.Convert.ToInt32(HeaderAtRow.Trim()) - 1;
                if (XLHeaderRow > srcDt.Rows.Count) throw (new MagicException("Invalid Header Row No"));

                int XLSampleRow = System.Convert.ToInt32(SampleRowNo.Trim()) - 1;
                if (XLSampleRow > srcDt.Rows.Count) throw (new MagicException("Invalid Sample Row No"));

                int XLTransStartRow = System.Convert.ToInt32(TransactionStartingRow.Trim()) - 1;
                if (XLTransStartRow > srcDt.Rows.Count) throw (new MagicException("Invalid Transaction Start Row No"));

                if (xlDt.Columns.Count != XLColEnd)
                {
                    // With padding, xlDt has fewer columns than XLColEnd, so this loop does not
                    // run. For example, a 5-column sheet with end index 8 starts at i = 4, which
                    // is already below 8.
                    for (int i = xlDt.Columns.Count - 1; i >= XLColEnd; i--)
                    {
                        srcDt.Columns.Remove(srcDt.Columns[i]);
                    }
                }
                // The columns before StartColumn are then dropped from the front. Index 0 of srcDt
                // becomes the start column, and the table covers StartColumn..EndColumn.
                for (int i = 1; i <= XLColStart - 1; i++)
                {
                    srcDt.Columns.Remove(srcDt.Columns[0]);
                }
                xlDt = null;

                listColumns = new List<String>();
                // Column names come from the header row only when HeaderAsFieldName is set and
                // HeaderAtRow is at least 1. A blank header becomes Field<n>, where n is its
                // 1-based position among the kept columns. A header that repeats an earlier one,
                // ignoring case, gets the count of repeats so far appended. For example, "Amount",
                // "amount" and "AMOUNT" become "Amount", "amount1" and "AMOUNT2".
                if (HeaderAsFieldName)
                {
                    if (XLHeaderRow >= 0)
                    {
                        listColumns.Clear();
                        // counter is set once before the loop and shared by all columns, so it
                        // counts repeats of any header, not of one name. For example, "Amount",
                        // "Date", "amount", "date" become "Amount", "Date", "amount1", "date2".
                        counter = 1;
                        for (int i = 0; i <= srcDt.Columns.Count - 1; i++)
                        {
                            if (srcDt.Rows[XLHeaderRow][i].ToString().Trim() == String.Empty)
                            {
                                listColumns.Add("Field" + (i + 1).ToString());
                            }
                            else if (IsUniqueColumn(listColumns, srcDt.Rows[XLHeaderRow][i].ToString().Trim()))
                            {
                                listColumns.Add(srcDt.Rows[XLHeaderRow][i].ToString().Trim());
                            }
                            else
                            {
                                listColumns.Add(srcDt.Rows[XLHeaderRow][i].ToString().Trim() + counter.ToString());
                                counter += 1;
                            }
                        }
                    }
                    else
                    {
                        listColumns.Clear();
                        for (int i = 0; i <= srcDt.Columns.Count - 1; i++)
                        {
                            listColumns.Add("Field" + (i + 1).ToString());
                        }
                    }
                }
                else
                {
                    listColumns.Clear();
                    for (int i = 0; i <= srcDt.Columns.Count - 1; i++)
                    {
                        listColumns.Add("Field" + (i + 1).ToString());
                    }
                }


                // Neither branch removes rows, so XLSampleRow and the header row index count from
                // the top of the sheet.
                if (IsSampleRow)
                {
                    DataTable dtSample = new DataTable();
                    foreach (var col in listColumns)
                    {
                        dtSample.Columns.Add(col, typeof(System.String));
                    }
                    // ItemArray has one value per column of srcDt, and listColumns has one name
                    // per column of srcDt, so the counts match for Rows.Add.
                    dtSample.Rows.Add(srcDt.Rows[XLSampleRow].ItemArray);
                    return dtSample;
                }
                else
                {
                    DataTable dtSample = new DataTable();
                    foreach (string col in listColumns)
                    {
                        dtSample.Columns.Add(col, typeof(System.String));
                    }

                    for (int i = 0; i <= srcDt.Rows.Count - 1; i++)
                    {
                        // Every sheet row is copied, header rows included. Values land by position
                        // under the names built above.
                        dtSample.Rows.Add(srcDt.Rows[i].ItemArray);
                    }
                    return dtSample;
                }
            }
            catch (MagicException mgx)
            {
                throw (new MagicException(mgx.Message.ToString()));
            }
            catch (Exception ex)
            {
                throw (new Exception("Error reading Source File(PopulateSampleDataGrid) : " + ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Builds a one-row preview of a single transaction. It takes the payment at SampleRowNo
        /// and the rows after it up to the next payment. It flattens that payment, its first tax
        /// row and its first invoice row into one string row. The columns are P-Field*, then
        /// W-Field*, then I-Field*.
        /// </summary>
        public DataTable PopulateSampleTransactionSet()
        {
            DataTable sampleTable;
            int curRowNo = 0;
            DataTable allRecords = new DataTable();
            int i = 0;
            int plPColumn = 0;
            int? POrWColumn = null;
            int? POrIColumn = null;

            DataTable ChildDataTable = new DataTable();
            DataRow NewChildRow;

            DataSet dsSet = new DataSet();

            try
            {
                // With isSampleRow true, the worksheet table keeps all its rows and only its
                // columns are trimmed. SampleRowNo - 1 therefore counts from row 1 of the table.
                sampleTable = GenerateWorksheetDataTable(this.SampleSourceFile, this.WorksheetName, 0, true); // isSampleRow = true (shows all records starting from starting row without checking ends at row)

                if (sampleTable == null)
                    throw (new MagicException(String.Format("No record found.")));

                foreach (DataRow row in sampleTable.Rows)
                {
                    foreach (DataColumn col in sampleTable.Columns)
                    {
                        // Only DBNull is replaced here. GenerateWorksheetDataTable cleaned the
                        // sheet cells before copying, but the padding columns it added afterwards
                        // start as DBNull, and this loop fills them.
                        if (row[col] != DBNull.Value) continue;
                        row[col] = "";
                    }
                }

                // Copy followed by Clear keeps the schema of the sample table with no rows.
                allRecords = sampleTable.Copy();
                allRecords.Rows.Clear();

                plPColumn = ExcelHelperModule.GetColumnIndex(this.PColumn) - 1;
                if (!(HelperModule.IsNothingOrEmptyString(this.WColumn)))
                {
                    POrWColumn = ExcelHelperModule.GetColumnIndex(this.WColumn) - 1;
                }
                if (!(HelperModule.IsNothingOrEmptyString(this.IColumn)))
                {
                    POrIColumn = ExcelHelperModule.GetColumnIndex(this.IColumn) - 1;
                }

                if (plPColumn > sampleTable.Columns.Count)
                {
                    throw (new MagicException(string.Format(MsgReader.GetString("E02010110"), "P Column", this.PColumn)));
                }
                if ((POrWColumn != null))
                {
                    if ((int)POrWColumn > sampleTable.Columns.Count)
                    {
                        throw (new MagicException(string.Format(MsgReader.GetString("E02010110"), "W Column", this.WColumn)));
                    }
                }
                if ((POrIColumn != null))
                {
                    if ((int)POrIColumn > sampleTable.Columns.Count)
                    {
                        throw (new MagicException(string.Format(MsgReader.GetString("E02010110"), "I Column", this.IColumn)));
                    }
                }

                curRowNo = System.Convert.ToInt32(SampleRowNo) - 1;
                // The sample row must hold PIndicator in the P column, compared without regard to
                // case. A blank cell fails with the same message.
                if (!HelperModule.IsNothingOrEmptyString(sampleTable.Rows[curRowNo][plPColumn]))
                {
                    // The comparison is culture-invariant and ignores case, so "p" in the cell
                    // matches an indicator of "P".
                    if (!sampleTable.Rows[curRowNo][plPColumn].ToString().Equals(PIndicator, StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw (new MagicException(string.Format(MsgReader.GetString("E02010070"), this.SampleRowNo)));
                    }
                }
                else
                {
                    throw (new MagicException(string.Format(MsgReader.GetString("E02010070"), this.SampleRowNo)));
                }

                // The sample payment is added first, so it is row 0 of allRecords, the table
                // passed to the split.
                allRecords.Rows.Add(sampleTable.Rows[curRowNo].ItemArray);

                // A transaction ends just before the next payment row, or at the end of the sheet.
                for (int x = curRowNo + 1; x <= sampleTable.Rows.Count - 1; x++)
                {
                    // Each later row whose P cell equals PIndicator, ignoring case, ends the scan,
                    // and every other row joins the transaction. For example, a sample at index 4
                    // with the next payment at index 8 collects indexes 4 to 7.
                    if (PIndicator.Equals(sampleTable.Rows[x][plPColumn].ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        break;
                    }
                    allRecords.Rows.Add(sampleTable.Rows[x].ItemArray);
                }

                // Every row collected above must match a configured indicator, or the split throws
                // E02010080.
                GenerateSourceTransactionSet(allRecords);

                //Prepare Child Columns
                _tblPaymentSrc.TableName = "Payment";
                // The relations and the Tables[...] lookups below find the tables by these names,
                // so the texts must match exactly.
                _tblTaxSrc.TableName = "PaymentTax";
                _tblInvoiceSrc.TableName = "PaymentInvoice";
                // A DataTable can belong to only one DataSet. This works because
                // GenerateSourceTransactionSet creates fresh tables on every call.
                dsSet.Tables.Add(_tblPaymentSrc);
                // The tax and invoice tables, and their relations on ID, are added only when they
                // have rows. The payment table is always present.
                if (_tblTaxSrc.Rows.Count > 0)
                {
                    dsSet.Tables.Add(_tblTaxSrc);
                    // Each relation links ID in the payment table to ID in the child table. A
                    // DataRelation built this way creates constraints by default. A child ID with
                    // no matching payment, or a repeated payment ID, makes Relations.Add throw,
                    // and the general catch wraps the error.
                    DataRelation taxRelation = new DataRelation("Tax", dsSet.Tables["Payment"].Columns["ID"], dsSet.Tables["PaymentTax"].Columns["ID"]);
                    dsSet.Relations.Add(taxRelation);
                }
                if (_tblInvoiceSrc.Rows.Count > 0)
                {
                    dsSet.Tables.Add(_tblInvoiceSrc);
                    DataRelation invoiceRelation = new DataRelation("Invoice", dsSet.Tables["Payment"].Columns["ID"], dsSet.Tables["PaymentInvoice"].Columns["ID"]);
                    dsSet.Relations.Add(invoiceRelation);
                }
                // The output columns are every non-ID column of the tables added. The P-, W- and
                // I- prefixes keep them unique. For example, three worksheet columns with tax rows
                // give P-Field1..3 and W-Field1..3.
                for (i = 0; i <= dsSet.Tables.Count - 1; i++)
                {
                    foreach (DataColumn dCol in dsSet.Tables[i].Columns)
                    {
                        if (dCol.ColumnName != "ID")
                        {
                            ChildDataTable.Columns.Add(dCol.ColumnName, typeof(System.String));
                        }
                    }
                }

                // If the tax or invoice table has rows but none belong to this payment, its
                // columns stay DBNull in the returned row.
                NewChildRow = ChildDataTable.NewRow();
                foreach (DataColumn dCol in dsSet.Tables["Payment"].Columns)
                {
                    if (dCol.ColumnName != "ID")
                    {
                        // Tables[0] is Payment, and its first row is the sample payment (ID 1).
                        NewChildRow[dCol.ColumnName] = dsSet.Tables[0].Rows[0][dCol].ToString();
                    }
                }
                //Tax Columns
                if (_tblTaxSrc.Rows.Count > 0)
                {
                    i = 0;
                    // GetChildRows follows the Tax relation and returns the tax rows whose ID
                    // equals the first payment's ID.
                    foreach (DataRow dTaxRow in dsSet.Tables["Payment"].Rows[0].GetChildRows("Tax"))
                    {
                        // Only the first tax row of the payment is used. Later ones are skipped.
                        if (i > 0) break;
                        foreach (DataColumn dCol in dsSet.Tables["PaymentTax"].Columns)
                        {
                            if (dCol.ColumnName != "ID")
                            {
                                NewChildRow[dCol.ColumnName] = dTaxRow[dCol].ToString();
                            }
                        }
                        i += 1;
                    }
                }
                //Invoice
                if (_tblInvoiceSrc.Rows.Count > 0)
                {
                    i = 0;
                    // Same pattern as the tax block, following the Invoice relation instead.
                    foreach (DataRow dInvRow in dsSet.Tables["Payment"].Rows[0].GetChildRows("Invoice"))
                    {
                        // Only the first invoice row of the payment is used.
                        if (i > 0) break;
                        foreach (DataColumn dCol in dsSet.Tables["PaymentInvoice"].Columns)
                        {
                            if (dCol.ColumnName != "ID")
                            {
                                NewChildRow[dCol.ColumnName] = dInvRow[dCol].ToString();
                            }
                        }
                        i += 1;
                    }
                }

                ChildDataTable.Rows.Add(NewChildRow);

                return ChildDataTable;
            }
            catch (MagicException mgx)
            {
                throw (new MagicException(mgx.Message.ToString()));
            }
            catch (Exception ex)
            {
                throw (new Exception(String.Format("Error on getting sample transaction : {0}", ex.Message.ToString())));
            }
        }
        /// <summary>
        /// Rebuilds the mapping from the table's columns, in column order. Each sample value comes
        /// from row 0, so the table needs at least one row. Errors are logged and shown, not
        /// thrown, and leave the mapping holding whatever was added before the failure.
        /// </summary>
        public void PopulateSourceField(DataTable worksheetDataTable, bool IsNew = false)
        {
            try
            {
                // Earlier mappings are dropped before the loop, so the result reflects only this
                // table's columns.
                MapSourceFields.Clear();
                MapSourceField newMapping;
                foreach (DataColumn col in worksheetDataTable.Columns)
                {
                    newMapping = new MapSourceField();
                    newMapping.SourceFieldName = col.ColumnName.ToString();

                    if (HelperModule.IsDBNull(worksheetDataTable.Rows[0][col]))
                    {
                        newMapping.SourceFieldValue = string.Empty;
                    }
                    else
                    {
                        // DBNull and empty text both become string.Empty, so SourceFieldValue
                        // holds text for every column.
                        if (string.IsNullOrEmpty(worksheetDataTable.Rows[0][col.ColumnName].ToString()))
                        {
                            newMapping.SourceFieldValue = string.Empty;
                        }
                        else
                        {
                            newMapping.SourceFieldValue = worksheetDataTable.Rows[0][col.ColumnName].ToString();
                        }
                    }

                    // Mappings are added in column order. GenerateSourceData builds _SourceData
                    // columns from this order and copies rows into them by position.
                    MapSourceFields.Add(newMapping);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown through ZALVALIXExceptionManager, and the method
                // then returns normally without rethrowing.
                ZALVALIXExceptionManager.LogAndShowError("Error populating Source Fields : ", ex.Message);
            }
        }
        /// <summary>
        /// Builds the preview data. For formats that use record types, the worksheet is split into
        /// payment, tax and invoice tables, and the payment table is filtered and formatted. For
        /// other formats, _SourceData gets one string column per mapped source field, in mapping
        /// order, and worksheet rows are copied in by position.
        /// </summary>
        public void PrepareForPreview(string strOutputFileFormat = "", string SourceFile = "", string WorksheetName = "", int TransactionEndRow = 0, int RemoveRowsFromEnd = 0)
        {
            // _SourceData is recreated on every call, so earlier preview rows and filters never
            // carry over.
            _SourceData = new DataTable("SourceData");
            // The same IsFileFormatUsingRecordTypes test supplies the flag passed to
            // FilterAndFormatSource, so both steps follow the same path.
            if (HelperModule.IsFileFormatUsingRecordTypes(strOutputFileFormat))
            {
                // Passing false asks GenerateWorksheetDataTable for the transaction rows only,
                // from TransactionStartingRow through TransactionEndRow, with 0 meaning the last
                // row.
                DataTable worksheetDataTable = GenerateWorksheetDataTable(SourceFile, WorksheetName, TransactionEndRow, false);
                if (worksheetDataTable == null)
                    throw (new MagicException("No source record found."));
                // On this path _SourceData stays an empty table with no columns, and the split
                // tables hold the rows.
                GenerateSourceTransactionSet(worksheetDataTable);
            }
            else
            {
                // Columns are named after MapSourceFields, in mapping order. GenerateSourceData
                // then requires this count to equal the number of trimmed worksheet columns.
                foreach (MapSourceField i_SourceField in this.MapSourceFields)
                {
                    _SourceData.Columns.Add(new DataColumn(i_SourceField.SourceFieldName, typeof(string)));
                }
                this.GenerateSourceData(SourceFile, WorksheetName, TransactionEndRow);
                if (_SourceData.Rows.Count == 0) throw (new MagicException("No source record is found."));
            }



            // The ref arguments let FilterAndFormatSource replace any working table and the
            // filtered view. TransactionStartingRow is passed as its raw text.
            CommonTemplateShared.FilterAndFormatSource(this, HelperModule.IsFileFormatUsingRecordTypes(strOutputFileFormat), this.TransactionStartingRow,
                ref _SourceData, ref _FilteredSourceData, ref _tblPaymentSrc, ref _tblTaxSrc, ref _tblInvoiceSrc);
        }
        /// <summary>
        /// Checks PreviewSourceData, which the caller must set before calling.
        /// </summary>
        public void DuplicateCheck(string fileFormat = "")
        {
            CommonTemplateShared.ApplyReferenceFieldSetting(this, _PreviewSourceData, fileFormat);
        }
        public void SetDefaultTranslation()
        {
            // Raises the OutputTemplate change notification without changing the value, so
            // anything listening for that property runs again.
            this.OnPropertyChanged("OutputTemplate");
        }
        private void GenerateSourceTransactionSet(DataTable worksheetDataTable)
        {
            string RecordTypeFound = "";
            int PRecordID = 0;
            int plPColumn = 0;
            int? plWColumn = null;
            int? plIColumn = null;
            plPColumn = ExcelHelperModule.GetColumnIndex(PColumn) - 1;
            if (!(HelperModule.IsNothingOrEmptyString(WColumn)))
            {
                plWColumn = ExcelHelperModule.GetColumnIndex(this.WColumn) - 1;
            }
            if (!(HelperModule.IsNothingOrEmptyString(IColumn)))
            {
                plIColumn = ExcelHelperModule.GetColumnIndex(this.IColumn) - 1;
            }


            // The out parameters oblige SplitRecordTypes to assign all three working tables on
            // every call that returns normally, replacing what they held.
            CommonTemplateShared.SplitRecordTypes(worksheetDataTable, plPColumn, plWColumn, plIColumn, TransactionStartingRow,
                PIndicator, WIndicator, IIndicator, out _tblPaymentSrc, out _tblTaxSrc, out _tblInvoiceSrc);
        }


        /// <summary>
        /// Returns quietly for a blank path, an open or invalid file, or a workbook with no sheets.
        /// Only a missing file throws. Names are appended without clearing the list, and the first
        /// sheet becomes the selected worksheet.
        /// </summary>
        private void GetWorksheetNames(string ExcelFile)
        {
            // A null path throws NullReferenceException on Trim before the blank check can run.
            if (ExcelFile.Trim() == string.Empty) return;
            if (!System.IO.File.Exists(ExcelFile)) throw new Exception(string.Format("Excel File '{0}' does not exists. Please check the file path.", ExcelFile));
            // The open-file and validity checks come before the name lookup. Returning here leaves
            // both Worksheets and WorksheetName as they were.
            if (ExcelReaderInterop.IsFileOpen(ExcelFile)) return;
            if (!ExcelReaderInterop.IsValidExcelFile(ExcelFile)) return;

            string[] WorksheetNames = ExcelReaderInterop.GetWorksheetNames(ExcelFile);
            if (WorksheetNames == null) return;
            if (WorksheetNames.Length == 0) return;

            for (int int_Cnt = 0; int_Cnt < WorksheetNames.Length; int_Cnt++)
            {
                ExcelWorksheet newWs = new ExcelWorksheet();
                newWs.ReadableWorksheetName = WorksheetNames[int_Cnt];
                newWs.WorksheetName = WorksheetNames[int_Cnt];
                Worksheets.Add(newWs);
            }
            // Setting through the property trims the name and raises the WorksheetName change
            // event if it differs.
            this.WorksheetName = WorksheetNames[0];
        }

        /// <summary>
        /// Renames the table's columns in place, following the rules in PopulateSampleDataGrid. A
        /// repeated header here gets its 1-based column position appended. For example, a repeat of
        /// "Amount" in the third column becomes "Amount3".
        /// </summary>
        private void GenerateFieldNames(DataTable worksheetDataTable)
        {
            // HeaderAtRow is converted before HeaderAsFieldName is checked, so non-numeric text
            // throws even when headers are not used.
            int XLHeaderRow = System.Convert.ToInt32(HeaderAtRow.Trim()) - 1;
            List<string> ColumnList = new List<string>();

            if (this.HeaderAsFieldName)
            {
                if (XLHeaderRow >= 0)
                {
                    for (int i = 0; i <= worksheetDataTable.Columns.Count - 1; i++)
                    {
                        int counter = 1;

                        // A blank header is named by position and is not added to ColumnList, so
                        // later headers are checked only against non-blank names.
                        if (worksheetDataTable.Rows[XLHeaderRow][i].ToString().Trim() == String.Empty)
                        {
                            worksheetDataTable.Columns[i].ColumnName = "Field" + (i + 1).ToString();
                        }
                        else if (IsUniqueColumn(ColumnList, worksheetDataTable.Rows[XLHeaderRow][i].ToString().Trim()))
                        {
                            ColumnList.Add(worksheetDataTable.Rows[XLHeaderRow][i].ToString().Trim());
                            worksheetDataTable.Columns[i].ColumnName = worksheetDataTable.Rows[XLHeaderRow][i].ToString().Trim();
                        }
                        else
                        {
                            ColumnList.Add(worksheetDataTable.Rows[XLHeaderRow][i].ToString().Trim() + counter.ToString());
                            worksheetDataTable.Columns[i].ColumnName = worksheetDataTable.Rows[XLHeaderRow][i].ToString().Trim() + (i + 1).ToString();
                            counter += 1;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i <= worksheetDataTable.Columns.Count - 1; i++)
                    {
                        worksheetDataTable.Columns[i].ColumnName = "Field" + (i + 1).ToString();
                    }
                }
            }
            else
            {
                for (int i = 0; i <= worksheetDataTable.Columns.Count - 1; i++)
                {
                    worksheetDataTable.Columns[i].ColumnName = "Field" + (i + 1).ToString();
                }
            }
        }
        /// <summary>
        /// Returns the worksheet trimmed to StartColumn..EndColumn. With isSampleRow true, all rows
        /// are returned. Otherwise only rows TransactionStartingRow through transactionEndsAtRow
        /// are kept, both 1-based and inclusive, and 0 means the last row. For example, start 3 and
        /// end 10 keep the rows at indexes 2..9, which is 8 rows.
        /// </summary>
        private DataTable GenerateWorksheetDataTable(string sourceFile, string worksheet, int transactionEndsAtRow, bool isSampleRow)
        {
            DataTable xlDt = new DataTable();
            DataTable srcDt;
            int XLColStart;
            int XLColEnd;

            int XLHeaderRow;
            int XLSampleRow;

            try
            {
                // A missing file throws a MagicException built from message E02010090 and the
                // path. The MagicException catch passes its text on unchanged.
                if (!System.IO.File.Exists(sourceFile))
                {
                    throw (new MagicException(string.Format(MsgReader.GetString("E02010090"), sourceFile)));
                }

                // This reader result is not checked for null here. A failure is wrapped by the
                // general catch below.
                xlDt = ExcelReaderInterop.ExcelOpenSpreadsheets(sourceFile, worksheet, true);
                foreach (DataRow row in xlDt.Rows)
                {
                    foreach (DataColumn col in xlDt.Columns)
                    {
                        if (HelperModule.IsNothingOrEmptyString(row[col.ColumnName]))
                        {
                            row[col.ColumnName] = string.Empty;
                        }
                        else if (row[col.ColumnName] == DBNull.Value)
                        {
                            row[col.ColumnName] = string.Empty;
                        }
                    }
                }
                srcDt = xlDt.Copy();
                XLColStart = ExcelHelperModule.GetColumnIndex(this.StartColumn);
                XLColEnd = ExcelHelperModule.GetColumnIndex(this.EndColumn);

                // Each range check formats E02010110 with a setting label and the setting's
                // current text.
                if (XLColStart > srcDt.Columns.Count) throw (new MagicException(string.Format(MsgReader.GetString("E02010110"), "Start Column", this.StartColumn)));

                if (XLColEnd > srcDt.Columns.Count)
                {
                    for (int k = srcDt.Columns.Count; k <= XLColEnd - 1; k++)
                    {
                        srcDt.Columns.Add("Field" + (k + 1).ToString(), typeof(System.String));
                    }
                }
                // Non-numeric row text throws FormatException, which the general catch wraps as
                // "Error reading Source File : ...".
                XLHeaderRow = System.Convert.ToInt32(HeaderAtRow.Trim()) - 1;
                if (XLHeaderRow > srcDt.Rows.Count) throw (new MagicException(string.Format(MsgReader.GetString("E02010110"), "Header at Row", this.HeaderAtRow)));
                XLSampleRow = System.Convert.ToInt32(SampleRowNo.Trim()) - 1;
                if (XLSampleRow > srcDt.Rows.Count) throw (new MagicException(string.Format(MsgReader.GetString("E02010110"), "Sample Row No", this.SampleRowNo)));
                int XLTransStartRow = System.Convert.ToInt32(TransactionStartingRow.Trim()) - 1;
                if (XLTransStartRow > srcDt.Rows.Count) throw (new MagicException(string.Format(MsgReader.GetString("E02010110"), "Transaction Start Row", this.TransactionStartingRow)));

                // This test differs in form from the != used elsewhere but removes the same
                // columns. When padding was added, xlDt still has fewer columns than XLColEnd, so
                // nothing is removed.
                if (XLColEnd < xlDt.Columns.Count)
                {
                    for (int i = xlDt.Columns.Count - 1; i >= XLColEnd; i--)
                    {
                        srcDt.Columns.Remove(srcDt.Columns[i]);
                    }
                }

                for (int i = 1; i <= XLColStart - 1; i++)
                {
                    srcDt.Columns.Remove(srcDt.Columns[0]);
                }

                if (isSampleRow)
                {
                    return srcDt;
                }

                // transactionEndsAtRow counts from sheet row 1, including any header rows above
                // the transaction start.
                if (transactionEndsAtRow == 0)
                    transactionEndsAtRow = srcDt.Rows.Count;
                // Only columns have been removed so far, so xlDt and srcDt still have the same row
                // count here.
                if (transactionEndsAtRow > xlDt.Rows.Count)
                {
                    throw (new MagicException("Transaction Ends at Row is greater than the total no:of records in the excel file." +
                                            "Please fill in Transaction Ends at Row again."));
                }

                // The tail is cut before the head because transactionEndsAtRow counts from row 1.
                // Cutting the head first would shift the indexes.
                if (transactionEndsAtRow < srcDt.Rows.Count)
                {
                    for (int i = srcDt.Rows.Count - 1; i >= transactionEndsAtRow; i--)
                    {
                        srcDt.Rows.RemoveAt(i);
                    }
                }

                // Index 0 is removed TransactionStartingRow-1 times, so the start row becomes
                // index 0.
                for (int i = 0; i <= XLTransStartRow - 1; i++)
                {
                    srcDt.Rows.RemoveAt(0);
                }

                xlDt = null;
                return srcDt;
            }
            catch (MagicException mgx)
            {
                throw (new MagicException(mgx.Message.ToString()));
            }
            catch (Exception ex)
            {
                throw (new Exception(string.Format("Error reading Source File : {0}", ex.Message.ToString())));
            }
        }
        /// <summary>
        /// Matches names without regard to case.
        /// </summary>
        private bool IsSourceFieldFound(string FieldName)
        {
            bool blnOut = false;
            foreach (MapSourceField i_MapSf in this.MapSourceFields)
            {
                // ToUpper uses the current culture, and a null name on either side throws
                // NullReferenceException.
                if (i_MapSf.SourceFieldName.ToUpper() == FieldName.ToUpper())
                {
                    blnOut = true;
                    break;
                }
            }
            return blnOut;
        }

        /// <summary>
        /// Names that differ only by case count as the same, matching how DataTable looks up
        /// columns.
        /// </summary>
        bool IsUniqueColumn(List<String> columns, String column)
        {
            foreach (String str in columns)
            {
                // The list is scanned from the start for each name, so naming n columns costs on
                // the order of n squared comparisons.
                if (str.Equals(column, StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The property names in ValidationArgs must match real property names, because rules read
        /// values through CallByName.
        /// </summary>
        protected override void Initialize()
        {
            // Each rule is bound to a property name through ValidationArgs. Several properties
            // carry two rules: CommonTemplateName, StartColumn, SampleRowNo,
            // TransactionStartingRow and DecimalSeparator.
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("OutputTemplate", "Master Template Name"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("CommonTemplateName", "Common Template Name"));
            // The pattern is a single character class of punctuation marks with a lazy one-or-more
            // quantifier. The message comes from resource E02000030.
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.RegExMatch), new CommonRules.RegExValidationArgs("CommonTemplateName", @"[.,;!@#$%^&*+=/\?'""|:<>`~]+?", "Common Template Name", MsgReader.GetString("E02000030"), true));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("SampleSourceFile", "Source File Name"));

            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("WorksheetName", "Worksheet Name"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("StartColumn", "Start Column"));
            ValidationEngine.AddValidationRule(new ValidationHandler(ValidateStartColumn), new ValidationArgs("StartColumn", "Start Column"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("EndColumn", "End Column"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("SampleRowNo", "Sample Row"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("HeaderAtRow", "Header At Row"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("TransactionStartingRow", "Transaction Start Row"));

            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("DecimalSeparator", "Decimal Separator"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("ThousandSeparator", "Thousand Separator"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("DateType", "Date Type"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonRules.StringRequired), new ValidationArgs("DateSeparator", "Date Separator"));

            // AdviceChar and AdviceDelimiter are defined in CommonTemplateShared and receive this
            // object as their target.
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonTemplateShared.AdviceChar), new ValidationArgs("AdviceRecChar", "No. of Characters per Advice Record"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonTemplateShared.AdviceDelimiter), new ValidationArgs("AdviceRecDelimiter", "Delimiter"));

            // These two rules compare one row setting with another. Their result depends on
            // HeaderAtRow or TransactionStartingRow as well as on the property they are bound to.
            ValidationEngine.AddValidationRule(new ValidationHandler(TransactionStartRow), new ValidationArgs("TransactionStartingRow", "Transaction Start Row"));
            ValidationEngine.AddValidationRule(new ValidationHandler(SampleRow), new ValidationArgs("SampleRowNo", "Sample Row"));
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonTemplateShared.DecimalSep), new ValidationArgs("DecimalSeparator", "Decimal Separator"));

            // ValidateMapping is bound to the MapBankFields collection property rather than to a
            // text field.
            ValidationEngine.AddValidationRule(new ValidationHandler(CommonTemplateShared.ValidateMapping), new ValidationArgs("MapBankFields", "Bank Field"));

            //Finally validate again
            ValidationEngine.Validate();
        }

        /// <summary>
        /// Passes while either column is blank, because StringRequired reports blanks. It fails
        /// only when start comes after end, for example "D" and "B".
        /// </summary>
        private bool ValidateStartColumn(object target, ValidationArgs e)
        {
            if (HelperModule.IsNothingOrEmptyString(this.StartColumn) || HelperModule.IsNothingOrEmptyString(this.EndColumn))
            {
                return true;
            }
            else if (ExcelHelperModule.GetColumnIndex(this.StartColumn) > ExcelHelperModule.GetColumnIndex(this.EndColumn))
            {
                // The rule reads this object's own properties, not target, so it checks this
                // instance whatever target is passed.
                e.Description = MsgReader.GetString("E02010010");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The sample row must not be above the transaction start row. For example, start 5 with
        /// sample 4 fails. Non-numeric text makes Convert.ToInt32 throw from inside the rule.
        /// </summary>
        private bool SampleRow(object target, ValidationArgs e)
        {
            // The value is read by name through CallByName and cast to string, so the registered
            // property must be a string property. A blank value passes and is left to
            // StringRequired.
            string strOut = HelperModule.NoNullString((string)HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
            if (!HelperModule.IsNothingOrEmptyString(strOut))
            {
                // Convert.ToInt32 returns 0 for a null TransactionStartingRow, so any sample row
                // of 0 or more passes until a start row is set. Empty text throws FormatException.
                if (System.Convert.ToInt32(strOut) < System.Convert.ToInt32(TransactionStartingRow))
                {
                    e.Description = MsgReader.GetString("E02000040");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// The transaction start row may equal the header row but must not be above it.
        /// </summary>
        private bool TransactionStartRow(object target, ValidationArgs e)
        {
            string strOut = HelperModule.NoNullString((string)HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
            if (!HelperModule.IsNothingOrEmptyString(strOut))
            {
                // With header row 2, a start row of 1 fails and a start row of 2 passes. A null
                // HeaderAtRow converts to 0.
                if (System.Convert.ToInt32(strOut) < System.Convert.ToInt32(HeaderAtRow))
                {
                    e.Description = MsgReader.GetString("E02000160");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes an envelope that holds two AES-encrypted XML strings. DetailValue is this whole
        /// template. ListValue is a summary: name, output template, source file, worksheet, enabled
        /// and draft.
        /// </summary>
        public void SaveToFile2(String filename, String filetobedeleted = "")
        {
            if (IsChild)
            {
                throw (new Exception("Unable to save child object"));
            }

            // The list entry carries the six summary fields shown, taken from the live properties
            // rather than the committed copies. filetobedeleted is passed on unchanged and is
            // empty by default.
            CommonTemplateExcelList ctl = new CommonTemplateExcelList();
            ctl.CommonTemplate = this.CommonTemplateName;
            ctl.OutputTemplate = this.OutputTemplate;
            ctl.SourceFile = this.SampleSourceFile;
            ctl.WorksheetName = this.WorksheetName;
            ctl.IsEnabled = this.IsEnabled;
            ctl.IsDraft = this.IsDraft;

            CommonTemplateShared.SaveTemplateFile(this, ctl, filename, filetobedeleted);
        }

        /// <summary>
        /// Reads only DetailValue and returns a new template. This instance is not changed. The
        /// static DataContainer is pointed at the returned object, and its bank fields are
        /// refreshed from the master template.
        /// </summary>
        public CommonTemplateExcelDetail LoadFromFile2(String filename)
        {
            // The type argument tells LoadTemplateFile which template class to build.
            CommonTemplateExcelDetail newCommonTemplate = CommonTemplateShared.LoadTemplateFile<CommonTemplateExcelDetail>(filename);
            // DataContainer is set before RefreshBankFields runs, so anything that reads the
            // static during the refresh sees the new template.
            DataContainer = newCommonTemplate;
            CommonTemplateShared.RefreshBankFields(newCommonTemplate);
            return newCommonTemplate;
        }

        #endregion
    }
}
