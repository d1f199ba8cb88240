/*
 * Holds the settings of one template that maps tag lines of the form :tag:value in a text source
 * onto bank fields, and turns such sources into preview rows. Each scalar setting is kept three
 * times: the current value, the snapshot BeginEdit takes, and the copy ApplyEdit accepts. The
 * field, filter and setting collections have only a current copy. Templates are saved either as
 * plain XML through SaveToFile and LoadFromFile, or wrapped and encrypted through SaveToFile2 and
 * LoadFromFile2; the latter also refreshes bank-field attributes from the matching master
 * template. For a preview, PrepareForPreview builds a string DataTable with one column per source
 * field, fills it from the sample values or from one parsed record per block, applies the row
 * filters, and then rewrites the date and amount columns into bank formats. The static
 * DataContainer holds the most recently constructed or loaded instance and is shared across the
 * whole process.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections.Generic;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    /// <summary>
    /// Implements ICommonTemplate on top of BusinessBase. It uses the base class's _isDirty flag,
    /// IsChild test, ValidationEngine, Clone and XML element helpers. The XML element layout of a
    /// template is defined by the ReadXml and WriteXml overrides further down.
    /// </summary>
    [Serializable()]
    public class SwiftTemplate : BusinessBase, ICommonTemplate
    {
        /// <summary>
        /// Process-wide reference to the last SwiftTemplate that was constructed or loaded. The
        /// constructor assigns it for every new instance, including the ones XmlSerializer creates
        /// while deserializing. LoadFromFile and LoadFromFile2 then assign the freshly deserialized
        /// object, so a reader of this field sees whichever of these happened last.
        /// </summary>
        [NonSerialized] public static SwiftTemplate DataContainer;
        /// <summary>
        /// Preview table with one string column per source field name, built by PrepareForPreview
        /// and filled with either one sample row or one row per parsed record. When filters exist,
        /// ApplyRowFilters disposes this table and replaces it with a filtered copy, so a reference
        /// taken before filtering points to the disposed table.
        /// </summary>
        [NonSerialized] DataTable _SourceData;
        /// <summary>
        /// Table the duplicate-reference check reads. It is only assigned from outside through
        /// PreviewSourceData and is never built in this class, so ApplyReferenceFieldSetting
        /// depends on a caller setting it first.
        /// </summary>
        [NonSerialized] DataTable _PreviewSourceData;
        /// <summary>
        /// View over _SourceData that carries the row filter. The date and amount formatting
        /// methods walk this view, so they only change rows that passed the filters.
        /// </summary>
        [NonSerialized] DataView _FilteredSourceData;

        #region Current data member

        /// <summary>
        /// Each scalar setting has three fields. _cur is the live value behind the property, _old
        /// is the snapshot BeginEdit takes and CancelEdit restores, and _ori is the copy ApplyEdit
        /// records as the last accepted value. WriteXml, ReadXml and Clone all handle the three
        /// copies, so a new setting has to be added in each of those places and in the three edit
        /// methods.
        /// </summary>
        private bool _curIsDraft;
        private bool _oldIsDraft;
        private bool _oriIsDraft;

        private string _curOutputTemplateName;
        private string _oldOutputTemplateName;
        private string _oriOutputTemplateName;

        private string _curSwiftTemplateName;
        private string _oldSwiftTemplateName;
        private string _oriSwiftTemplateName;

        private bool _curIsEnabled;
        private bool _oldIsEnabled;
        private bool _oriIsEnabled;

        private string _curSourceFileName;
        private string _oldSourceFileName;
        private string _oriSourceFileName;

        private string _curSampleRow;
        private string _oldSampleRow;
        private string _oriSampleRow;

        private string _curDateSeparator;
        private string _oldDateSeparator;
        private string _oriDateSeparator;

        private string _curDateType;
        private string _oldDateType;
        private string _oriDateType;

        private bool _curIsZeroInDate;
        private bool _oldIsZeroInDate;
        private bool _oriIsZeroInDate;

        private string _curDecimalSeparator;
        private string _oldDecimalSeparator;
        private string _oriDecimalSeparator;

        private bool _curIsAmountInDollars;
        private bool _oldIsAmountInDollars;
        private bool _oriIsAmountInDollars;

        private bool _curIsAmountInCents;
        private bool _oldIsAmountInCents;
        private bool _oriIsAmountInCents;

        private string _curDuplicateTxnRef1;
        private string _oldDuplicateTxnRef1;
        private string _oriDuplicateTxnRef1;

        private string _curDuplicateTxnRef2;
        private string _oldDuplicateTxnRef2;
        private string _oriDuplicateTxnRef2;

        private string _curDuplicateTxnRef3;
        private string _oldDuplicateTxnRef3;
        private string _oriDuplicateTxnRef3;

        private bool _curIsAdviceRecordForEveryRow;
        private bool _oldIsAdviceRecordForEveryRow;
        private bool _oriIsAdviceRecordForEveryRow;

        private bool _curIsAdviceRecordAfterCharacter;
        private bool _oldIsAdviceRecordAfterCharacter;
        private bool _oriIsAdviceRecordAfterCharacter;

        private bool _curIsAdviceRecordDelimited;
        private bool _oldIsAdviceRecordDelimited;
        private bool _oriIsAdviceRecordDelimited;

        private string _curAdviceRecordCharPos;
        private string _oldAdviceRecordCharPos;
        private string _oriAdviceRecordCharPos;

        private string _curAdviceRecordDelimiter;
        private string _oldAdviceRecordDelimiter;
        private string _oriAdviceRecordDelimiter;

        /// <summary>
        /// The collections have only a current copy. BeginEdit, CancelEdit and ApplyEdit leave them
        /// alone, so changes to filters or mappings are not rolled back by CancelEdit.
        /// </summary>
        private RowFilterCollection _curFilters = new RowFilterCollection();
        /// <summary>
        /// ApplyRowFilters joins the filter conditions with AND when this flag is true and with OR
        /// otherwise. It does not consult the OR flag, and nothing in this class keeps the two
        /// flags opposite.
        /// </summary>
        private bool _curIsFilterConditionAND;
        private bool _oldIsFilterConditionAND;
        private bool _oriIsFilterConditionAND;

        private bool _curIsFilterConditionOR;
        private bool _oldIsFilterConditionOR;
        private bool _oriIsFilterConditionOR;

        /// <summary>
        /// Source fields parsed from the sample source, refilled by PopulateSourceFields.
        /// PrepareForPreview turns each entry's SourceFieldName into a column of the preview table,
        /// so the names must be unique for the table to be built.
        /// </summary>
        private MapSourceFieldCollection _curMapSourceFields = new MapSourceFieldCollection();

        /// <summary>
        /// Bank-side fields. RefreshBankFields overwrites their layout attributes from the master
        /// template during LoadFromFile2, and GetBankFieldDateFormatForSourceField searches them
        /// for the date format of a mapped source field.
        /// </summary>
        private MapBankFieldCollection _curMapBankFields = new MapBankFieldCollection();

        private TranslatorSettingCollection _curTranslatorSettings = new TranslatorSettingCollection();

        private EditableSettingCollection _curEditableSettings = new EditableSettingCollection();

        private LookupSettingCollection _curLookupSettings = new LookupSettingCollection();

        private CalculatedFieldCollection _curCalculatedFields = new CalculatedFieldCollection();

        private StringManipulationCollection _curStringManipulations = new StringManipulationCollection();

        private string _curCreatedBy;
        private DateTime _curCreatedDate;

        private string _curModifiedBy;
        private DateTime _curModifiedDate;

        private string _oriModifiedBy;
        private DateTime _oriModifiedDate;

        #endregion

        #region constructor

        /// <summary>
        /// Initialize runs before DataContainer is assigned. The field initializers have already
        /// created the empty collections by then, so the ValidateMapping rule registered in
        /// Initialize checks empty collections rather than null ones when it first runs.
        /// </summary>
        public SwiftTemplate()
        {
            Initialize();
            DataContainer = this;
        }

        #endregion

        #region public current propeties

        /// <summary>
        /// Bool settings all follow one pattern: assigning the value already held raises no
        /// PropertyChanged, so listeners only hear about real changes.
        /// </summary>
        public bool IsDraft
        {
            get { return _curIsDraft; }
            set
            {
                if (!(_curIsDraft == value))
                {
                    _curIsDraft = value;
                    OnPropertyChanged("IsDraft");
                }
            }
        }

        /// <summary>
        /// String settings are trimmed before the comparison, and null passes through untouched.
        /// With the current value "Out1", assigning " Out1 " trims to "Out1", compares equal and
        /// raises nothing; assigning "Out2" stores it and raises OutputTemplateName.
        /// RefreshBankFields uses this value as the master template's file name, and the preview
        /// methods compare it with one literal template name to choose a parsing layout.
        /// </summary>
        public string OutputTemplateName
        {
            get { return _curOutputTemplateName; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curOutputTemplateName != value)
                {
                    _curOutputTemplateName = value;
                    OnPropertyChanged("OutputTemplateName");
                }

            }
        }

        /// <summary>
        /// Initialize registers two rules on this property: it must not be empty, and E01010010
        /// rejects punctuation such as '.', '/' or ':'.
        /// </summary>
        public string SwiftTemplateName
        {
            get { return _curSwiftTemplateName; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curSwiftTemplateName != value)
                {
                    _curSwiftTemplateName = value;
                    OnPropertyChanged("SwiftTemplateName");
                }
            }
        }
        /// <summary>
        /// Always reads as an empty string and discards any assigned value. No field stores it, so
        /// it is neither edited nor written to XML.
        /// </summary>
        public string DefinitionFile
        {
            get { return ""; }
            set { }
        }

        public bool IsEnabled
        {
            get { return _curIsEnabled; }
            set
            {
                if (!(_curIsEnabled == value))
                {
                    _curIsEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Path of the sample source. PopulateSourceFields opens the path held here, and
        /// RetrieveSampleRow sets it after reading a sample. Initialize makes this property
        /// required.
        /// </summary>
        public string SourceFileName
        {
            get { return _curSourceFileName; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curSourceFileName != value)
                {
                    _curSourceFileName = value;
                    OnPropertyChanged("SourceFileName");
                }
            }
        }

        /// <summary>
        /// Always returns null, so code using this template through ICommonTemplate must handle a
        /// null array.
        /// </summary>
        public string[] EditableBankFields
        {
            get { return null; }
        }

        /// <summary>
        /// The trim in this setter removes the trailing line break that RetrieveSampleRow's
        /// AppendLine leaves after the last collected line, as well as any leading whitespace of
        /// the first line.
        /// </summary>
        public string SampleRow
        {
            get { return _curSampleRow; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curSampleRow != value)
                {
                    _curSampleRow = value;
                    OnPropertyChanged("SampleRow");
                }

            }
        }

        /// <summary>
        /// The getter returns the fixed text "No Space" whatever was assigned. The setter still
        /// stores, notifies and serializes _curDateSeparator. Code that reads the property, such as
        /// the date pattern built in ApplyRowFilters, therefore always gets that fixed text.
        /// </summary>
        public string DateSeparator
        {
            get { return "No Space"; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curDateSeparator != value)
                {
                    _curDateSeparator = value;
                    OnPropertyChanged("DateSeparator");
                }
            }
        }

        /// <summary>
        /// FormatDateValuesToBankFieldDateFormat requires each non-empty date value to have exactly
        /// DateType.Length characters. With a six-character DateType, "150123" passes that test and
        /// "15012023" does not. ApplyRowFilters also passes this value to
        /// HelperModule.GetDateFormatPattern.
        /// </summary>
        public string DateType
        {
            get { return _curDateType; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curDateType != value)
                {
                    _curDateType = value;
                    OnPropertyChanged("DateType");
                }
            }
        }

        public bool IsZeroInDate
        {
            get { return _curIsZeroInDate; }
            set
            {
                if (!(_curIsZeroInDate == value))
                {
                    _curIsZeroInDate = value;
                    OnPropertyChanged("IsZeroInDate");
                }

            }
        }
        /// <summary>
        /// Alias of IsZeroInDate that goes through that setter, so the notification carries the
        /// name IsZeroInDate, not IsZerosInDate.
        /// </summary>
        public bool IsZerosInDate
        {
            get { return IsZeroInDate; }
            set { IsZeroInDate = value; }
        }
        /// <summary>
        /// In ApplyRowFilters the value "No Separator" stands for '.'. When the value is ",", the
        /// amount formatting rewrites commas to dots, turning "1000,50" into "1000.50".
        /// </summary>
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

        /// <summary>
        /// Always reads as an empty string and ignores assignment, so ApplyRowFilters always ends
        /// up with an empty group separator.
        /// </summary>
        public string ThousandSeparator
        {
            get { return ""; }
            set { }
        }

        public bool IsAmountInDollars
        {
            get { return _curIsAmountInDollars; }
            set
            {
                if (!(_curIsAmountInDollars == value))
                {
                    _curIsAmountInDollars = value;
                    OnPropertyChanged("IsAmountInDollars");
                }

            }
        }

        public bool IsAmountInCents
        {
            get { return _curIsAmountInCents; }
            set
            {
                if (!(_curIsAmountInCents == value))
                {
                    _curIsAmountInCents = value;
                    OnPropertyChanged("IsAmountInCents");
                }

            }
        }

        /// <summary>
        /// Name of a preview-table column used as a duplicate key. An empty string leaves it out of
        /// ApplyReferenceFieldSetting, which combines up to three such columns.
        /// </summary>
        public string DuplicateTxnRef1
        {
            get { return _curDuplicateTxnRef1; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curDuplicateTxnRef1 != value)
                {
                    _curDuplicateTxnRef1 = value;
                    OnPropertyChanged("DuplicateTxnRef1");
                }
            }
        }

        /// <summary>
        /// Alias of DuplicateTxnRef1 routed through its setter, so trimming and the
        /// DuplicateTxnRef1 notification still apply.
        /// </summary>
        public string TransactionReferenceField1
        {
            get { return DuplicateTxnRef1; }
            set { DuplicateTxnRef1 = value; }
        }

        public string DuplicateTxnRef2
        {
            get { return _curDuplicateTxnRef2; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curDuplicateTxnRef2 != value)
                {
                    _curDuplicateTxnRef2 = value;
                    OnPropertyChanged("DuplicateTxnRef2");
                }
            }
        }

        /// <summary>
        /// Alias of DuplicateTxnRef2, with the same trimming and notification as that property.
        /// </summary>
        public string TransactionReferenceField2
        {
            get { return DuplicateTxnRef2; }
            set { DuplicateTxnRef2 = value; }
        }

        public string DuplicateTxnRef3
        {
            get { return _curDuplicateTxnRef3; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curDuplicateTxnRef3 != value)
                {
                    _curDuplicateTxnRef3 = value;
                    OnPropertyChanged("DuplicateTxnRef3");
                }
            }
        }

        /// <summary>
        /// Alias of DuplicateTxnRef3, with the same trimming and notification as that property.
        /// </summary>
        public string TransactionReferenceField3
        {
            get { return DuplicateTxnRef3; }
            set { DuplicateTxnRef3 = value; }
        }

        public bool IsAdviceRecordForEveryRow
        {
            get { return _curIsAdviceRecordForEveryRow; }
            set
            {
                if (!(_curIsAdviceRecordForEveryRow == value))
                {
                    _curIsAdviceRecordForEveryRow = value;
                    OnPropertyChanged("IsAdviceRecordForEveryRow");
                }
            }
        }

        public bool IsAdviceRecordAfterCharacter
        {
            get { return _curIsAdviceRecordAfterCharacter; }
            set
            {
                if (!(_curIsAdviceRecordAfterCharacter == value))
                {
                    _curIsAdviceRecordAfterCharacter = value;
                    OnPropertyChanged("IsAdviceRecordAfterCharacter");
                }
            }
        }
        /// <summary>
        /// Alias of IsAdviceRecordAfterCharacter; change notifications carry that name.
        /// </summary>
        public bool IsAdviceRecordAfterChar
        {
            get { return IsAdviceRecordAfterCharacter; }
            set { IsAdviceRecordAfterCharacter = value; }
        }
        public bool IsAdviceRecordDelimited
        {
            get { return _curIsAdviceRecordDelimited; }
            set
            {
                if (!(_curIsAdviceRecordDelimited == value))
                {
                    _curIsAdviceRecordDelimited = value;
                    OnPropertyChanged("IsAdviceRecordDelimited");
                }
            }
        }

        /// <summary>
        /// Kept as trimmed text rather than a number; no numeric conversion happens in this class.
        /// </summary>
        public string AdviceRecordCharPos
        {
            get { return _curAdviceRecordCharPos; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curAdviceRecordCharPos != value)
                {
                    _curAdviceRecordCharPos = value;
                    OnPropertyChanged("AdviceRecordCharPos");
                }
            }
        }
        /// <summary>
        /// Alias of AdviceRecordCharPos; the value stays text and is trimmed by that setter.
        /// </summary>
        public string AdviceRecordChar
        {
            get { return AdviceRecordCharPos; }
            set { AdviceRecordCharPos = value; }
        }
        public string AdviceRecordDelimiter
        {
            get { return _curAdviceRecordDelimiter; }
            set
            {
                if (value != null)
                    value = value.Trim();
                if (_curAdviceRecordDelimiter != value)
                {
                    _curAdviceRecordDelimiter = value;
                    OnPropertyChanged("AdviceRecordDelimiter");
                }
            }
        }

        /// <summary>
        /// Returns the live collection, so callers add and remove filters in place.
        /// PopulateSourceFields empties it. Clone replaces the collection object with another
        /// instance's one, so a reference taken before Clone no longer belongs to this template
        /// afterwards.
        /// </summary>
        public RowFilterCollection Filters
        {
            get { return _curFilters; }
        }

        public bool IsFilterConditionAND
        {
            get { return _curIsFilterConditionAND; }
            set
            {
                if (!(_curIsFilterConditionAND == value))
                {
                    _curIsFilterConditionAND = value;
                    OnPropertyChanged("IsFilterConditionAND");
                }

            }
        }

        /// <summary>
        /// Stored and serialized next to IsFilterConditionAND. ApplyRowFilters reads only
        /// IsFilterConditionAND to choose how conditions are joined.
        /// </summary>
        public bool IsFilterConditionOR
        {
            get { return _curIsFilterConditionOR; }
            set
            {
                if (!(_curIsFilterConditionOR == value))
                {
                    _curIsFilterConditionOR = value;
                    OnPropertyChanged("IsFilterConditionOR");
                }

            }
        }

        /// <summary>
        /// Live collection of parsed source fields. PopulateSourceFields clears and refills it, and
        /// ValidateMapping fails while it is empty.
        /// </summary>
        public MapSourceFieldCollection MapSourceFields
        {
            get { return _curMapSourceFields; }
        }

        /// <summary>
        /// Live collection of bank fields. ValidateMapping fails while it is empty, and
        /// RefreshBankFields may append one extra entry to it while loading.
        /// </summary>
        public MapBankFieldCollection MapBankFields
        {
            get { return _curMapBankFields; }
        }

        /// <summary>
        /// This and the collections below are live objects. Validate and IsValid check each of
        /// their entries, and their XML blocks follow MapBankFields in a fixed order.
        /// </summary>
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

        #region override properties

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

        #endregion

        #region set dirty flag

        /// <summary>
        /// Sets the base dirty flag directly, without touching the snapshots. ApplyEdit also clears
        /// the flag, and SaveToFile2 sets it back to true when a save fails.
        /// </summary>
        public void SetDirty(bool value)
        {
            this._isDirty = value;
        }

        #endregion

        #region override methods

        /// <summary>
        /// Records the current scalar values as the accepted ones and clears the dirty flag. The
        /// _old snapshot is left as it was, so a later CancelEdit returns to the state at the last
        /// BeginEdit, not to the state applied here.
        /// </summary>
        public override void ApplyEdit()
        {
            _oriOutputTemplateName = _curOutputTemplateName;
            _oriSwiftTemplateName = _curSwiftTemplateName;
            _oriIsEnabled = _curIsEnabled;
            _oriIsDraft = _curIsDraft;
            _oriSourceFileName = _curSourceFileName;
            _oriSampleRow = _curSampleRow;
            _oriDateSeparator = _curDateSeparator;
            _oriDateType = _curDateType;
            _oriIsZeroInDate = _curIsZeroInDate;
            _oriDecimalSeparator = _curDecimalSeparator;
            _oriIsAmountInDollars = _curIsAmountInDollars;
            _oriIsAmountInCents = _curIsAmountInCents;
            _oriDuplicateTxnRef1 = _curDuplicateTxnRef1;
            _oriDuplicateTxnRef2 = _curDuplicateTxnRef2;
            _oriDuplicateTxnRef3 = _curDuplicateTxnRef3;
            _oriIsAdviceRecordForEveryRow = _curIsAdviceRecordForEveryRow;
            _oriIsAdviceRecordAfterCharacter = _curIsAdviceRecordAfterCharacter;
            _oriIsAdviceRecordDelimited = _curIsAdviceRecordDelimited;
            _oriAdviceRecordCharPos = _curAdviceRecordCharPos;
            _oriAdviceRecordDelimiter = _curAdviceRecordDelimiter;
            _oriIsFilterConditionAND = _curIsFilterConditionAND;
            _oriIsFilterConditionOR = _curIsFilterConditionOR;

            _isDirty = false;
        }

        /// <summary>
        /// Copies every current scalar value into its _old field. A second call before CancelEdit
        /// overwrites the first snapshot, so edit sessions cannot be nested.
        /// </summary>
        public override void BeginEdit()
        {
            _oldOutputTemplateName = _curOutputTemplateName;
            _oldSwiftTemplateName = _curSwiftTemplateName;
            _oldIsEnabled = _curIsEnabled;
            _oldIsDraft = _curIsDraft;
            _oldSourceFileName = _curSourceFileName;
            _oldSampleRow = _curSampleRow;
            _oldDateSeparator = _curDateSeparator;
            _oldDateType = _curDateType;
            _oldIsZeroInDate = _curIsZeroInDate;
            _oldDecimalSeparator = _curDecimalSeparator;
            _oldIsAmountInDollars = _curIsAmountInDollars;
            _oldIsAmountInCents = _curIsAmountInCents;
            _oldDuplicateTxnRef1 = _curDuplicateTxnRef1;
            _oldDuplicateTxnRef2 = _curDuplicateTxnRef2;
            _oldDuplicateTxnRef3 = _curDuplicateTxnRef3;
            _oldIsAdviceRecordForEveryRow = _curIsAdviceRecordForEveryRow;
            _oldIsAdviceRecordAfterCharacter = _curIsAdviceRecordAfterCharacter;
            _oldIsAdviceRecordDelimited = _curIsAdviceRecordDelimited;
            _oldAdviceRecordCharPos = _curAdviceRecordCharPos;
            _oldAdviceRecordDelimiter = _curAdviceRecordDelimiter;
            _oldIsFilterConditionAND = _curIsFilterConditionAND;
            _oldIsFilterConditionOR = _curIsFilterConditionOR;
        }

        /// <summary>
        /// Copies the _old snapshot back into the current fields. The fields are written directly,
        /// so no PropertyChanged is raised, and bound views keep showing the cancelled values until
        /// something refreshes them. Without a previous BeginEdit, it restores whatever _old holds:
        /// null and false on a new instance, or the values ReadXml loaded.
        /// </summary>
        public override void CancelEdit()
        {
            _curOutputTemplateName = _oldOutputTemplateName;
            _curSwiftTemplateName = _oldSwiftTemplateName;
            _curIsEnabled = _oldIsEnabled;
            _curIsDraft = _oldIsDraft;
            _curSourceFileName = _oldSourceFileName;
            _curSampleRow = _oldSampleRow;
            _curDateSeparator = _oldDateSeparator;
            _curDateType = _oldDateType;
            _curIsZeroInDate = _oldIsZeroInDate;
            _curDecimalSeparator = _oldDecimalSeparator;
            _curIsAmountInDollars = _oldIsAmountInDollars;
            _curIsAmountInCents = _oldIsAmountInCents;
            _curDuplicateTxnRef1 = _oldDuplicateTxnRef1;
            _curDuplicateTxnRef2 = _oldDuplicateTxnRef2;
            _curDuplicateTxnRef3 = _oldDuplicateTxnRef3;
            _curIsAdviceRecordForEveryRow = _oldIsAdviceRecordForEveryRow;
            _curIsAdviceRecordAfterCharacter = _oldIsAdviceRecordAfterCharacter;
            _curIsAdviceRecordDelimited = _oldIsAdviceRecordDelimited;
            _curAdviceRecordCharPos = _oldAdviceRecordCharPos;
            _curAdviceRecordDelimiter = _oldAdviceRecordDelimiter;
            _curIsFilterConditionAND = _oldIsFilterConditionAND;
            _curIsFilterConditionOR = _oldIsFilterConditionOR;
        }

        /// <summary>
        /// Reads the fields in the same order WriteXml writes them. The base data comes first, then
        /// each setting's _cur, _old and _ori values. The filter collection sits between the advice
        /// settings and the filter-join flags, and the remaining collections come last. A field
        /// moved or added in one method must move the same way in the other.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            try
            {
                // The base class's elements come first, matching base.WriteXml at the start of
                // WriteXml.
                base.ReadXml(reader);
                _curOutputTemplateName = ReadXMLElement(reader, "_curOutputTemplateName");
                _oldOutputTemplateName = ReadXMLElement(reader, "_oldOutputTemplateName");
                _oriOutputTemplateName = ReadXMLElement(reader, "_oriOutputTemplateName");
                _curSwiftTemplateName = ReadXMLElement(reader, "_curSwiftTemplateName");
                _oldSwiftTemplateName = ReadXMLElement(reader, "_oldSwiftTemplateName");
                _oriSwiftTemplateName = ReadXMLElement(reader, "_oriSwiftTemplateName");
                // Convert.ToBoolean accepts "True" or "False" in any letter case and turns null
                // into false. Any other text throws FormatException, which the catch below
                // reports.
                _curIsEnabled = Convert.ToBoolean(ReadXMLElement(reader, "_curIsEnabled"));
                _oldIsEnabled = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsEnabled"));
                _oriIsEnabled = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsEnabled"));
                _curIsDraft = Convert.ToBoolean(ReadXMLElement(reader, "_curIsDraft"));
                _oldIsDraft = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsDraft"));
                _oriIsDraft = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsDraft"));
                _curSourceFileName = ReadXMLElement(reader, "_curSourceFileName");
                _oldSourceFileName = ReadXMLElement(reader, "_oldSourceFileName");
                _oriSourceFileName = ReadXMLElement(reader, "_oriSourceFileName");
                _curSampleRow = ReadXMLElement(reader, "_curSampleRow");
                _oldSampleRow = ReadXMLElement(reader, "_oldSampleRow");
                _oriSampleRow = ReadXMLElement(reader, "_oriSampleRow");
                _curDateSeparator = ReadXMLElement(reader, "_curDateSeparator");
                _oldDateSeparator = ReadXMLElement(reader, "_oldDateSeparator");
                _oriDateSeparator = ReadXMLElement(reader, "_oriDateSeparator");
                _curDateType = ReadXMLElement(reader, "_curDateType");
                _oldDateType = ReadXMLElement(reader, "_oldDateType");
                _oriDateType = ReadXMLElement(reader, "_oriDateType");
                _curIsZeroInDate = Convert.ToBoolean(ReadXMLElement(reader, "_curIsZeroInDate"));
                _oldIsZeroInDate = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsZeroInDate"));
                _oriIsZeroInDate = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsZeroInDate"));
                _curDecimalSeparator = ReadXMLElement(reader, "_curDecimalSeparator");
                _oldDecimalSeparator = ReadXMLElement(reader, "_oldDecimalSeparator");
                _oriDecimalSeparator = ReadXMLElement(reader, "_oriDecimalSeparator");
                _curIsAmountInDollars = Convert.ToBoolean(ReadXMLElement(reader, "_curIsAmountInDollars"));
                _oldIsAmountInDollars = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsAmountInDollars"));
                _oriIsAmountInDollars = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsAmountInDollars"));
                _curIsAmountInCents = Convert.ToBoolean(ReadXMLElement(reader, "_curIsAmountInCents"));
                _oldIsAmountInCents = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsAmountInCents"));
                _oriIsAmountInCents = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsAmountInCents"));
                _curDuplicateTxnRef1 = ReadXMLElement(reader, "_curDuplicateTxnRef1");
                _oldDuplicateTxnRef1 = ReadXMLElement(reader, "_oldDuplicateTxnRef1");
                _oriDuplicateTxnRef1 = ReadXMLElement(reader, "_oriDuplicateTxnRef1");
                _curDuplicateTxnRef2 = ReadXMLElement(reader, "_curDuplicateTxnRef2");
                _oldDuplicateTxnRef2 = ReadXMLElement(reader, "_oldDuplicateTxnRef2");
                _oriDuplicateTxnRef2 = ReadXMLElement(reader, "_oriDuplicateTxnRef2");
                _curDuplicateTxnRef3 = ReadXMLElement(reader, "_curDuplicateTxnRef3");
                _oldDuplicateTxnRef3 = ReadXMLElement(reader, "_oldDuplicateTxnRef3");
                _oriDuplicateTxnRef3 = ReadXMLElement(reader, "_oriDuplicateTxnRef3");
                _curIsAdviceRecordForEveryRow = Convert.ToBoolean(ReadXMLElement(reader, "_curIsAdviceRecordForEveryRow"));
                _oldIsAdviceRecordForEveryRow = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsAdviceRecordForEveryRow"));
                _oriIsAdviceRecordForEveryRow = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsAdviceRecordForEveryRow"));
                _curIsAdviceRecordAfterCharacter = Convert.ToBoolean(ReadXMLElement(reader, "_curIsAdviceRecordAfterCharacter"));
                _oldIsAdviceRecordAfterCharacter = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsAdviceRecordAfterCharacter"));
                _oriIsAdviceRecordAfterCharacter = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsAdviceRecordAfterCharacter"));
                _curIsAdviceRecordDelimited = Convert.ToBoolean(ReadXMLElement(reader, "_curIsAdviceRecordDelimited"));
                _oldIsAdviceRecordDelimited = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsAdviceRecordDelimited"));
                _oriIsAdviceRecordDelimited = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsAdviceRecordDelimited"));
                _curAdviceRecordCharPos = ReadXMLElement(reader, "_curAdviceRecordCharPos");
                _oldAdviceRecordCharPos = ReadXMLElement(reader, "_oldAdviceRecordCharPos");
                _oriAdviceRecordCharPos = ReadXMLElement(reader, "_oriAdviceRecordCharPos");
                _curAdviceRecordDelimiter = ReadXMLElement(reader, "_curAdviceRecordDelimiter");
                _oldAdviceRecordDelimiter = ReadXMLElement(reader, "_oldAdviceRecordDelimiter");
                _oriAdviceRecordDelimiter = ReadXMLElement(reader, "_oriAdviceRecordDelimiter");
                // The filter collection reads its own block here, among the scalar values, because
                // WriteXml writes it at this same point.
                _curFilters.ReadXml(reader);
                _curIsFilterConditionAND = Convert.ToBoolean(ReadXMLElement(reader, "_curIsFilterConditionAND"));
                _oldIsFilterConditionAND = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsFilterConditionAND"));
                _oriIsFilterConditionAND = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsFilterConditionAND"));
                _curIsFilterConditionOR = Convert.ToBoolean(ReadXMLElement(reader, "_curIsFilterConditionOR"));
                _oldIsFilterConditionOR = Convert.ToBoolean(ReadXMLElement(reader, "_oldIsFilterConditionOR"));
                _oriIsFilterConditionOR = Convert.ToBoolean(ReadXMLElement(reader, "_oriIsFilterConditionOR"));
                // The seven remaining collections follow in the order WriteXml uses for them.
                _curMapSourceFields.ReadXml(reader);
                _curMapBankFields.ReadXml(reader);
                _curTranslatorSettings.ReadXml(reader);
                _curEditableSettings.ReadXml(reader);
                _curLookupSettings.ReadXml(reader);
                _curCalculatedFields.ReadXml(reader);
                _curStringManipulations.ReadXml(reader);
                // Consumes the closing tag of the template element, leaving the reader after this
                // object.
                reader.ReadEndElement();
            }
            catch (Exception ex)
            {
                // A read error is shown to the user and then rethrown, so the caller does not
                // continue with a partly read template.
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes the sequence ReadXml expects. Every scalar setting appears three times, once per
        /// copy, so a saved template keeps the edit snapshot and the accepted values as well as the
        /// current ones.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            WriteXmlElement(writer, "_curOutputTemplateName", _curOutputTemplateName);
            WriteXmlElement(writer, "_oldOutputTemplateName", _oldOutputTemplateName);
            WriteXmlElement(writer, "_oriOutputTemplateName", _oriOutputTemplateName);
            WriteXmlElement(writer, "_curSwiftTemplateName", _curSwiftTemplateName);
            WriteXmlElement(writer, "_oldSwiftTemplateName", _oldSwiftTemplateName);
            WriteXmlElement(writer, "_oriSwiftTemplateName", _oriSwiftTemplateName);
            WriteXmlElement(writer, "_curIsEnabled", _curIsEnabled);
            WriteXmlElement(writer, "_oldIsEnabled", _oldIsEnabled);
            WriteXmlElement(writer, "_oriIsEnabled", _oriIsEnabled);
            WriteXmlElement(writer, "_curIsDraft", _curIsDraft);
            WriteXmlElement(writer, "_oldIsDraft", _oldIsDraft);
            WriteXmlElement(writer, "_oriIsDraft", _oriIsDraft);
            WriteXmlElement(writer, "_curSourceFileName", _curSourceFileName);
            WriteXmlElement(writer, "_oldSourceFileName", _oldSourceFileName);
            WriteXmlElement(writer, "_oriSourceFileName", _oriSourceFileName);
            WriteXmlElement(writer, "_curSampleRow", _curSampleRow);
            WriteXmlElement(writer, "_oldSampleRow", _oldSampleRow);
            WriteXmlElement(writer, "_oriSampleRow", _oriSampleRow);
            WriteXmlElement(writer, "_curDateSeparator", _curDateSeparator);
            WriteXmlElement(writer, "_oldDateSeparator", _oldDateSeparator);
            WriteXmlElement(writer, "_oriDateSeparator", _oriDateSeparator);
            WriteXmlElement(writer, "_curDateType", _curDateType);
            WriteXmlElement(writer, "_oldDateType", _oldDateType);
            WriteXmlElement(writer, "_oriDateType", _oriDateType);
            WriteXmlElement(writer, "_curIsZeroInDate", _curIsZeroInDate);
            WriteXmlElement(writer, "_oldIsZeroInDate", _oldIsZeroInDate);
            WriteXmlElement(writer, "_oriIsZeroInDate", _oriIsZeroInDate);
            WriteXmlElement(writer, "_curDecimalSeparator", _curDecimalSeparator);
            WriteXmlElement(writer, "_oldDecimalSeparator", _oldDecimalSeparator);
            WriteXmlElement(writer, "_oriDecimalSeparator", _oriDecimalSeparator);
            WriteXmlElement(writer, "_curIsAmountInDollars", _curIsAmountInDollars);
            WriteXmlElement(writer, "_oldIsAmountInDollars", _oldIsAmountInDollars);
            WriteXmlElement(writer, "_oriIsAmountInDollars", _oriIsAmountInDollars);
            WriteXmlElement(writer, "_curIsAmountInCents", _curIsAmountInCents);
            WriteXmlElement(writer, "_oldIsAmountInCents", _oldIsAmountInCents);
            WriteXmlElement(writer, "_oriIsAmountInCents", _oriIsAmountInCents);
            WriteXmlElement(writer, "_curDuplicateTxnRef1", _curDuplicateTxnRef1);
            WriteXmlElement(writer, "_oldDuplicateTxnRef1", _oldDuplicateTxnRef1);
            WriteXmlElement(writer, "_oriDuplicateTxnRef1", _oriDuplicateTxnRef1);
            WriteXmlElement(writer, "_curDuplicateTxnRef2", _curDuplicateTxnRef2);
            WriteXmlElement(writer, "_oldDuplicateTxnRef2", _oldDuplicateTxnRef2);
            WriteXmlElement(writer, "_oriDuplicateTxnRef2", _oriDuplicateTxnRef2);
            WriteXmlElement(writer, "_curDuplicateTxnRef3", _curDuplicateTxnRef3);
            WriteXmlElement(writer, "_oldDuplicateTxnRef3", _oldDuplicateTxnRef3);
            WriteXmlElement(writer, "_oriDuplicateTxnRef3", _oriDuplicateTxnRef3);
            WriteXmlElement(writer, "_curIsAdviceRecordForEveryRow", _curIsAdviceRecordForEveryRow);
            WriteXmlElement(writer, "_oldIsAdviceRecordForEveryRow", _oldIsAdviceRecordForEveryRow);
            WriteXmlElement(writer, "_oriIsAdviceRecordForEveryRow", _oriIsAdviceRecordForEveryRow);
            WriteXmlElement(writer, "_curIsAdviceRecordAfterCharacter", _curIsAdviceRecordAfterCharacter);
            WriteXmlElement(writer, "_oldIsAdviceRecordAfterCharacter", _oldIsAdviceRecordAfterCharacter);
            WriteXmlElement(writer, "_oriIsAdviceRecordAfterCharacter", _oriIsAdviceRecordAfterCharacter);
            WriteXmlElement(writer, "_curIsAdviceRecordDelimited", _curIsAdviceRecordDelimited);
            WriteXmlElement(writer, "_oldIsAdviceRecordDelimited", _oldIsAdviceRecordDelimited);
            WriteXmlElement(writer, "_oriIsAdviceRecordDelimited", _oriIsAdviceRecordDelimited);
            WriteXmlElement(writer, "_curAdviceRecordCharPos", _curAdviceRecordCharPos);
            WriteXmlElement(writer, "_oldAdviceRecordCharPos", _oldAdviceRecordCharPos);
            WriteXmlElement(writer, "_oriAdviceRecordCharPos", _oriAdviceRecordCharPos);
            WriteXmlElement(writer, "_curAdviceRecordDelimiter", _curAdviceRecordDelimiter);
            WriteXmlElement(writer, "_oldAdviceRecordDelimiter", _oldAdviceRecordDelimiter);
            WriteXmlElement(writer, "_oriAdviceRecordDelimiter", _oriAdviceRecordDelimiter);
            _curFilters.WriteXml(writer);
            WriteXmlElement(writer, "_curIsFilterConditionAND", _curIsFilterConditionAND);
            WriteXmlElement(writer, "_oldIsFilterConditionAND", _oldIsFilterConditionAND);
            WriteXmlElement(writer, "_oriIsFilterConditionAND", _oriIsFilterConditionAND);
            WriteXmlElement(writer, "_curIsFilterConditionOR", _curIsFilterConditionOR);
            WriteXmlElement(writer, "_oldIsFilterConditionOR", _oldIsFilterConditionOR);
            WriteXmlElement(writer, "_oriIsFilterConditionOR", _oriIsFilterConditionOR);
            _curMapSourceFields.WriteXml(writer);
            _curMapBankFields.WriteXml(writer);
            _curTranslatorSettings.WriteXml(writer);
            _curEditableSettings.WriteXml(writer);
            _curLookupSettings.WriteXml(writer);
            _curCalculatedFields.WriteXml(writer);
            _curStringManipulations.WriteXml(writer);
        }

        /// <summary>
        /// Writes the whole template as plain XML through XmlSerializer, unlike SaveToFile2, which
        /// wraps and encrypts it. A child object cannot be saved on its own and throws instead.
        /// </summary>
        public void SaveToFile(string filename)
        {
            if (IsChild)
            {
                throw new Exception("Unable to save child object");
            }
            else
            {

                XmlSerializer serializer = new XmlSerializer(typeof(SwiftTemplate));
                // FileMode.Create replaces an existing file of that name or creates a new one.
                using (FileStream stream = File.Open(filename, FileMode.Create))
                {
                    serializer.Serialize(stream, this);
                }

            }

        }

        /// <summary>
        /// Reads a plain-XML template written by SaveToFile into this instance. The file is
        /// deserialized into a separate object, whose fields are then copied over with Clone, and
        /// the result is validated.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            if (IsChild)
            {
                throw new Exception("Unable to load child object");
            }
            else
            {
                SwiftTemplate temp;
                XmlSerializer serializer = new XmlSerializer(typeof(SwiftTemplate));

                using (FileStream stream = File.Open(filename, FileMode.Open))
                {
                    // Deserializing constructs a new SwiftTemplate, and its constructor already
                    // points DataContainer at that object.
                    temp = (SwiftTemplate)serializer.Deserialize(stream);
                }

                // Clone copies the scalar fields and takes over the loaded object's collections by
                // reference, so this instance and temp share the same collection objects
                // afterwards.
                Clone(temp);
                Validate();

                // DataContainer is set to temp, the deserialized object, not to this instance. The
                // two share collections through Clone but keep separate scalar fields.
                DataContainer = temp;
            }
        }

        /// <summary>
        /// Copies the base data and then all three copies of every scalar setting from obj. obj
        /// must be a SwiftTemplate, or the cast throws InvalidCastException.
        /// </summary>
        protected override void Clone(BusinessBase obj)
        {
            base.Clone(obj);
            SwiftTemplate temp = (SwiftTemplate)obj;
            _curOutputTemplateName = temp._curOutputTemplateName;
            _oldOutputTemplateName = temp._oldOutputTemplateName;
            _oriOutputTemplateName = temp._oriOutputTemplateName;
            _curSwiftTemplateName = temp._curSwiftTemplateName;
            _oldSwiftTemplateName = temp._oldSwiftTemplateName;
            _oriSwiftTemplateName = temp._oriSwiftTemplateName;
            _curIsEnabled = temp._curIsEnabled;
            _oldIsEnabled = temp._oldIsEnabled;
            _oriIsEnabled = temp._oriIsEnabled;
            _curIsDraft = temp._curIsDraft;
            _oldIsDraft = temp._oldIsDraft;
            _oriIsDraft = temp._oriIsDraft;
            _curSourceFileName = temp._curSourceFileName;
            _oldSourceFileName = temp._oldSourceFileName;
            _oriSourceFileName = temp._oriSourceFileName;
            _curSampleRow = temp._curSampleRow;
            _oldSampleRow = temp._oldSampleRow;
            _oriSampleRow = temp._oriSampleRow;
            _curDateSeparator = temp._curDateSeparator;
            _oldDateSeparator = temp._oldDateSeparator;
            _oriDateSeparator = temp._oriDateSeparator;
            _curDateType = temp._curDateType;
            _oldDateType = temp._oldDateType;
            _oriDateType = temp._oriDateType;
            _curIsZeroInDate = temp._curIsZeroInDate;
            _oldIsZeroInDate = temp._oldIsZeroInDate;
            _oriIsZeroInDate = temp._oriIsZeroInDate;
            _curDecimalSeparator = temp._curDecimalSeparator;
            _oldDecimalSeparator = temp._oldDecimalSeparator;
            _oriDecimalSeparator = temp._oriDecimalSeparator;
            _curIsAmountInDollars = temp._curIsAmountInDollars;
            _oldIsAmountInDollars = temp._oldIsAmountInDollars;
            _oriIsAmountInDollars = temp._oriIsAmountInDollars;
            _curIsAmountInCents = temp._curIsAmountInCents;
            _oldIsAmountInCents = temp._oldIsAmountInCents;
            _oriIsAmountInCents = temp._oriIsAmountInCents;
            _curDuplicateTxnRef1 = temp._curDuplicateTxnRef1;
            _oldDuplicateTxnRef1 = temp._oldDuplicateTxnRef1;
            _oriDuplicateTxnRef1 = temp._oriDuplicateTxnRef1;
            _curDuplicateTxnRef2 = temp._curDuplicateTxnRef2;
            _oldDuplicateTxnRef2 = temp._oldDuplicateTxnRef2;
            _oriDuplicateTxnRef2 = temp._oriDuplicateTxnRef2;
            _curDuplicateTxnRef3 = temp._curDuplicateTxnRef3;
            _oldDuplicateTxnRef3 = temp._oldDuplicateTxnRef3;
            _oriDuplicateTxnRef3 = temp._oriDuplicateTxnRef3;
            _curIsAdviceRecordForEveryRow = temp._curIsAdviceRecordForEveryRow;
            _oldIsAdviceRecordForEveryRow = temp._oldIsAdviceRecordForEveryRow;
            _oriIsAdviceRecordForEveryRow = temp._oriIsAdviceRecordForEveryRow;
            _curIsAdviceRecordAfterCharacter = temp._curIsAdviceRecordAfterCharacter;
            _oldIsAdviceRecordAfterCharacter = temp._oldIsAdviceRecordAfterCharacter;
            _oriIsAdviceRecordAfterCharacter = temp._oriIsAdviceRecordAfterCharacter;
            _curIsAdviceRecordDelimited = temp._curIsAdviceRecordDelimited;
            _oldIsAdviceRecordDelimited = temp._oldIsAdviceRecordDelimited;
            _oriIsAdviceRecordDelimited = temp._oriIsAdviceRecordDelimited;
            _curAdviceRecordCharPos = temp._curAdviceRecordCharPos;
            _oldAdviceRecordCharPos = temp._oldAdviceRecordCharPos;
            _oriAdviceRecordCharPos = temp._oriAdviceRecordCharPos;
            _curAdviceRecordDelimiter = temp._curAdviceRecordDelimiter;
            _oldAdviceRecordDelimiter = temp._oldAdviceRecordDelimiter;
            _oriAdviceRecordDelimiter = temp._oriAdviceRecordDelimiter;
            // Collections are assigned by reference, not copied. After Clone both objects hold the
            // same collection instances, so a change to filters or mappings through either object
            // shows in the other.
            _curFilters = temp._curFilters;
            _curIsFilterConditionAND = temp._curIsFilterConditionAND;
            _oldIsFilterConditionAND = temp._oldIsFilterConditionAND;
            _oriIsFilterConditionAND = temp._oriIsFilterConditionAND;
            _curIsFilterConditionOR = temp._curIsFilterConditionOR;
            _oldIsFilterConditionOR = temp._oldIsFilterConditionOR;
            _oriIsFilterConditionOR = temp._oriIsFilterConditionOR;
            _curMapSourceFields = temp._curMapSourceFields;
            _curMapBankFields = temp._curMapBankFields;
            _curTranslatorSettings = temp._curTranslatorSettings;
            _curEditableSettings = temp._curEditableSettings;
            _curLookupSettings = temp._curLookupSettings;
            _curCalculatedFields = temp._curCalculatedFields;
            _curStringManipulations = temp._curStringManipulations;
        }

        /// <summary>
        /// Runs the template-level rules, then calls Validate on every entry of all eight
        /// collections, in the same order IsValid checks them.
        /// </summary>
        public override void Validate()
        {
            ValidationEngine.Validate();
            foreach (RowFilter child in _curFilters)
                child.Validate();
            foreach (MapSourceField child in _curMapSourceFields)
                child.Validate();
            foreach (MapBankField child in _curMapBankFields)
                child.Validate();
            foreach (TranslatorSetting child in _curTranslatorSettings)
                child.Validate();
            foreach (EditableSetting child in _curEditableSettings)
                child.Validate();
            foreach (LookupSetting child in _curLookupSettings)
                child.Validate();
            foreach (CalculatedField child in _curCalculatedFields)
                child.Validate();
            foreach (StringManipulation child in _curStringManipulations)
                child.Validate();
        }

        /// <summary>
        /// Stops at the first failure, checking the template's own rules first and then each
        /// collection in turn. An empty collection adds no failure, so an empty filter list never
        /// makes the template invalid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (!ValidationEngine.IsValid())
                    return false;

                foreach (RowFilter child in _curFilters)
                    if (!child.IsValid)
                        return false;
                foreach (MapSourceField child in _curMapSourceFields)
                    if (!child.IsValid)
                        return false;
                foreach (MapBankField child in _curMapBankFields)
                    if (!child.IsValid)
                        return false;
                foreach (TranslatorSetting child in _curTranslatorSettings)
                    if (!child.IsValid)
                        return false;
                foreach (EditableSetting child in _curEditableSettings)
                    if (!child.IsValid)
                        return false;
                foreach (LookupSetting child in _curLookupSettings)
                    if (!child.IsValid)
                        return false;
                foreach (CalculatedField child in _curCalculatedFields)
                    if (!child.IsValid)
                        return false;
                foreach (StringManipulation child in _curStringManipulations)
                    if (!child.IsValid)
                        return false;
                return true;

            }
        }

        #endregion

        #region serialization methods

        /// <summary>
        /// Saves in the wrapped format LoadFromFile2 reads: a MagicFileTemplate whose DetailValue
        /// holds the full serialized template and whose ListValue holds a short summary. Each value
        /// is serialized to XML, turned into a UTF-8 string and passed through
        /// HelperModule.AESEncrypt. The optional second path names a file to delete before the new
        /// one is written.
        /// </summary>
        public void SaveToFile2(string Filename, string filetobedeleted = "")
        {
            if (IsChild)
            {
                // The dirty flag is set before throwing, so the object still counts as unsaved.
                _isDirty = true;
                throw new Exception("Unable to save child object");
            }
            else
            {
                try
                {
                    // A blank or whitespace-only path skips the deletion, and a path that does not
                    // exist is ignored. The deletion happens before the target file below is
                    // opened.
                    if (!string.IsNullOrWhiteSpace(filetobedeleted))
                    {
                        if (File.Exists(filetobedeleted)) { File.Delete(filetobedeleted); }
                    }

                    // The summary copies five values: both template names, the source file name,
                    // and the enabled and draft flags.
                    var saveList = new SwiftTemplateList();
                    var savefile = new MagicFileTemplate();

                    var serializer = new XmlSerializer(typeof(SwiftTemplate));
                    var serializerList = new XmlSerializer(typeof(SwiftTemplateList));
                    var serializerfile = new XmlSerializer(typeof(MagicFileTemplate));

                    MemoryStream memStream = new MemoryStream();

                    // Opening with FileMode.Create creates or empties the target at this point,
                    // before anything has been serialized.
                    using (FileStream stream = File.Open(Filename, FileMode.Create))
                    {
                        saveList.SwiftTemplate = SwiftTemplateName;
                        saveList.OutputTemplate = OutputTemplateName;
                        saveList.SourceFile = SourceFileName;
                        saveList.IsEnabled = IsEnabled;
                        saveList.IsDraft = IsDraft;

                        serializer.Serialize(memStream, this);
                        // The serialized template is read back as UTF-8 text, so the encrypted
                        // payload is a string that can sit inside an XML element.
                        savefile.DetailValue = HelperModule.AESEncrypt(Encoding.UTF8.GetString(memStream.ToArray()));

                        memStream.Close();
                        // The first stream is closed and a new one is created for the summary, so
                        // the second payload holds only the summary and none of the template bytes
                        // written before.
                        memStream = new MemoryStream();
                        serializerList.Serialize(memStream, saveList);
                        savefile.ListValue = HelperModule.AESEncrypt(Encoding.UTF8.GetString(memStream.ToArray()));
                        memStream.Close();

                        // Only the wrapper is written to disk; its two values are the encrypted
                        // strings built above.
                        serializerfile.Serialize(stream, savefile);

                    }

                }
                catch (Exception ex)
                {
                    // Any failure marks the object dirty again before rethrowing, so it is not
                    // treated as saved.
                    _isDirty = true;
                    throw ex;
                }

            }

        }

        /// <summary>
        /// Reads a file written by SaveToFile2 and returns a new template rather than filling an
        /// existing one. Only DetailValue is used here; the ListValue summary is not read. After
        /// deserializing, the bank-field attributes are refreshed from the master template named by
        /// OutputTemplateName.
        /// </summary>
        public static SwiftTemplate LoadFromFile2(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SwiftTemplate));
            string convertedback;
            XPathDocument xmlDocFile = new XPathDocument(filename);
            XPathNavigator xmlDocFileNav = xmlDocFile.CreateNavigator();
            // Selects the DetailValue element directly under the MagicFileTemplate root.
            XPathNodeIterator xmlDocFileNode = xmlDocFileNav.Select("/MagicFileTemplate/DetailValue");
            SwiftTemplate temp = new SwiftTemplate();
            // MoveNext puts the iterator on the first DetailValue match, and Current.Value is its
            // text content.
            xmlDocFileNode.MoveNext();
            convertedback = xmlDocFileNode.Current.Value;
            // The stored text goes through HelperModule.AESDecrypt back to XML, then is encoded as
            // UTF-8 bytes, matching the UTF-8 decoding used when saving.
            using (var memStream = new MemoryStream((Encoding.UTF8.GetBytes(HelperModule.AESDecrypt(convertedback)))))
            {
                memStream.Position = 0;
                var settings = new XmlReaderSettings();
                // Whitespace nodes are kept, so element content made only of spaces or line breaks
                // reaches ReadXml instead of being skipped by the reader.
                settings.IgnoreWhitespace = false;
                using (var xmlReader = XmlReader.Create(memStream, settings))
                {
                    temp = (SwiftTemplate)serializer.Deserialize(xmlReader);
                }
            }
            // The loaded object becomes the shared DataContainer before RefreshBankFields updates
            // its bank fields in place.
            DataContainer = temp;

            // RefreshBankFields for load only
            RefreshBankFields(temp);
            return temp;

        }

        /// <summary>
        /// Updates a loaded template's bank fields from the master template file whose name equals
        /// OutputTemplateName. Fields are matched by name. A matched field takes the master's
        /// default value, length, mandatory flag, separators, section flags and sample value; a
        /// field without a match keeps its saved values. If the name is neither a fixed nor a
        /// non-fixed master template, nothing changes.
        /// </summary>
        private static void RefreshBankFields(ICommonTemplate objtemplate)
        {
            // Supplies the master template folder and the file extension used to build the path.
            var o = new MasterTemplateSharedFunction();

            // RefreshBankFields in every load to make sure it has the latest layout shared with the user
            if (MasterTemplateSharedFunction.IsFixedMasterTemplate(objtemplate.OutputTemplateName))
            {
                MasterTemplateFixed objMasterTemplateFixed = new MasterTemplateFixed();
                // The path is the folder joined with the template name, followed by the extension.
                // For the name "Out1" and the extension ".tpl", it ends in "Out1.tpl".
                objMasterTemplateFixed = objMasterTemplateFixed.LoadFromFile2(Path.Combine(o.MasterTemplateViewFolder, objtemplate.OutputTemplateName) + o.MasterTemplateFileExtension);
                // Every master detail is compared with every mapped bank field. Each bank field
                // whose BankField equals a detail's FieldName is overwritten, including repeated
                // bank fields with the same name.
                foreach (MasterTemplateFixedDetail objMasterTemplateFixedDetail in objMasterTemplateFixed.MasterTemplateFixedDetailCollection)
                {
                    foreach (MapBankField objMapBankField in objtemplate.MapBankFields)
                    {
                        if (objMapBankField.BankField == objMasterTemplateFixedDetail.FieldName)
                        {
                            objMapBankField.DefaultValue = objMasterTemplateFixedDetail.DefaultValue;
                            objMapBankField.DataLength = objMasterTemplateFixedDetail.DataLength;
                            objMapBankField.Mandatory = objMasterTemplateFixedDetail.Mandatory;
                            objMapBankField.MapSeparator = objMasterTemplateFixedDetail.MapSeparator;
                            // Only the fixed layout copies IncludeDecimal and DecimalSeparator;
                            // the non-fixed branch below leaves those two attributes untouched.
                            objMapBankField.IncludeDecimal = objMasterTemplateFixedDetail.IncludeDecimal;
                            objMapBankField.DecimalSeparator = objMasterTemplateFixedDetail.DecimalSeparator;
                            objMapBankField.Header = objMasterTemplateFixedDetail.Header;
                            objMapBankField.Detail = objMasterTemplateFixedDetail.Detail;
                            objMapBankField.Trailer = objMasterTemplateFixedDetail.Trailer;
                            // A null or empty master sample becomes an empty string, so
                            // BankSampleValue is never null after a match.
                            objMapBankField.BankSampleValue = string.IsNullOrEmpty(objMasterTemplateFixedDetail.DataSample) ? "" : objMasterTemplateFixedDetail.DataSample;
                        }
                    }

                }

            }
            else if (MasterTemplateSharedFunction.IsNonFixedMasterTemplate(objtemplate.OutputTemplateName))
            {
                // Non-fixed master templates load through their own type but use the same folder,
                // name and extension rule.
                MasterTemplateNonFixed objMasterTemplateNonFixed = new MasterTemplateNonFixed();
                objMasterTemplateNonFixed = objMasterTemplateNonFixed.LoadFromFile2(Path.Combine(o.MasterTemplateViewFolder, objtemplate.OutputTemplateName) + o.MasterTemplateFileExtension);

                // Adds one bank field when the template has exactly one fewer bank field than the
                // master has details. With 12 details and 11 mapped fields, a "Consolidate Field"
                // entry is appended to make 12; with 12 or with 10 mapped fields, nothing is
                // added.
                if (objtemplate.MapBankFields.Count == objMasterTemplateNonFixed.MasterTemplateNonFixedDetailCollection.Count - 1)
                {
                    MapBankField item = new MapBankField();
                    item.BankField = "Consolidate Field";
                    item.DataLength = 255;
                    item.DataType = "Text";
                    // The added field's Detail depends on the master's output format. The two
                    // formats listed first get "Payment", the four listed next get "Transaction",
                    // and any other format gets "Yes".
                    switch (objMasterTemplateNonFixed.OutputFormat)
                    {
                        case "iFTS-2 MultiLine":
                        case "iFTS-2 SingleLine":
                            item.Detail = "Payment";
                            break;
                        case "iRTMSCI":
                        case "iRTMSGC":
                        case "iRTMSGD":
                        case "iRTMSRM":
                            item.Detail = "Transaction";
                            break;
                        default:
                            item.Detail = "Yes";
                            break;
                    }

                    // The new entry is appended before the matching loop. If the master has a
                    // detail named "Consolidate Field", its attributes overwrite the defaults set
                    // here.
                    objtemplate.MapBankFields.Add(item);
                }

                // Uses the same name matching as the fixed case and copies the same attributes,
                // except IncludeDecimal and DecimalSeparator.
                foreach (MasterTemplateNonFixedDetail objMasterTemplateNonFixedDetail in objMasterTemplateNonFixed.MasterTemplateNonFixedDetailCollection)
                {
                    foreach (MapBankField objMapBankField in objtemplate.MapBankFields)
                    {
                        if (objMapBankField.BankField == objMasterTemplateNonFixedDetail.FieldName)
                        {
                            objMapBankField.DefaultValue = objMasterTemplateNonFixedDetail.DefaultValue;
                            objMapBankField.DataLength = objMasterTemplateNonFixedDetail.DataLength;
                            objMapBankField.Mandatory = objMasterTemplateNonFixedDetail.Mandatory;
                            objMapBankField.MapSeparator = objMasterTemplateNonFixedDetail.MapSeparator;
                            objMapBankField.Header = objMasterTemplateNonFixedDetail.Header;
                            objMapBankField.Detail = objMasterTemplateNonFixedDetail.Detail;
                            objMapBankField.Trailer = objMasterTemplateNonFixedDetail.Trailer;
                            // HelperModule.IsNothingOrEmptyString decides here, and an empty
                            // result is stored as an empty string, not null.
                            if (HelperModule.IsNothingOrEmptyString(objMasterTemplateNonFixedDetail.DataSample))
                            {
                                objMapBankField.BankSampleValue = "";
                            }
                            else
                            {
                                objMapBankField.BankSampleValue = objMasterTemplateNonFixedDetail.DataSample;
                            }
                        }
                    }

                }

            }
        }

        #endregion

        #region method for SWIFT specific

        /// <summary>
        /// Returns false when the file does not exist. Otherwise it opens the file with the
        /// encoding HelperModule.GetFileEncoding reports and returns true. The lines are not
        /// examined here, so format problems come out later in the parsers, which throw E10000007
        /// for a tag line without a second colon.
        /// </summary>
        public static bool IsValidSwiftFile(string filename)
        {
            if (!File.Exists(filename)) return false;

            var enc = HelperModule.GetFileEncoding(filename);
            using (var sr = new StreamReader(filename, enc))
            {
                try
                {
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads the first record of the sample source into SampleRow and remembers its path in
        /// SourceFileName. Lines are collected until one that is exactly "-" or until the end of
        /// the source; the "-" line itself is not kept. The file must pass IsValidSwiftFile, or
        /// E10000007 is thrown before anything changes.
        /// </summary>
        public void RetrieveSampleRow(string srcFileSwift)
        {
            if (!IsValidSwiftFile(srcFileSwift))
            {
                throw new Exception(MsgReader.GetString("E10000007"));
            }

            string line;
            var enc = HelperModule.GetFileEncoding(srcFileSwift);

            using (StreamReader srcFileSwiftReader = new StreamReader(srcFileSwift, enc))
            {
                // SampleRow is emptied first, so it stays empty if reading fails part way.
                SampleRow = "";
                StringBuilder strBuilder = new StringBuilder();
                try
                {
                    // A do-while always reads at least one line. For an empty source, ReadLine
                    // returns null, AppendLine adds only a line break, and the trim in the
                    // SampleRow setter turns that into an empty string.
                    do
                    {
                        line = srcFileSwiftReader.ReadLine();
                        if (line == "-")
                        {
                            break;
                        }
                        // Each line gains Environment.NewLine, so "A" followed by "B" becomes "A",
                        // a line break, "B" and a final line break; the setter then trims the
                        // final one.
                        strBuilder.AppendLine(line);
                    } while (!(srcFileSwiftReader.EndOfStream));

                    SampleRow = strBuilder.ToString();

                }
                catch (Exception ex)
                {
                    // Read errors are rethrown as a new Exception carrying only the message, so
                    // callers see the text but not the original exception type.
                    throw new Exception(ex.Message);
                }
            }

            // Assigning SourceFileName raises its notification only when the path changes. The
            // explicit calls below raise both notifications again even when nothing changed.
            SourceFileName = srcFileSwift;
            OnPropertyChanged("SourceFileName");
            OnPropertyChanged("SampleRow");

        }

        /// <summary>
        /// Parses the source into two outputs. namesSrcFields receives field names, and
        /// newMapSrcFields, when given, receives name and value pairs; names are the tag plus a
        /// part number, such as "32A-2". Parsing stops at a line "-" or "-}". newMapSrcFields must
        /// not be null when the source has :61:, :25:, :60F: or :60M: lines, because those branches
        /// and the 61-9 placeholder add to it without a null check.
        /// </summary>
        public void GetSourceFields(string newSrcFilename, List<string> namesSrcFields, MapSourceFieldCollection newMapSrcFields = null)
        {
            var enc = HelperModule.GetFileEncoding(newSrcFilename);
            string line;
            string messageType = "";
            int i = 0;
            bool is61IncludeInDict = false;
            bool is86IncludeInDict = false;
            bool is61DummyHas86 = false;
            // These two carry a line read ahead by the 86 branch. When that look-ahead meets the
            // next tag line, the line is stored here and handed to the next loop pass instead of a
            // newly read one.
            bool is61NewLinePushedBack = false;
            string NewLinePushedBack = "";

            using (StreamReader reader = new StreamReader(newSrcFilename, enc))
            {
                try
                {
                    do
                    {
                        // A pushed-back tag line is used once and then cleared, so the following
                        // pass reads from the file again.
                        if (is61NewLinePushedBack)
                        {
                            line = NewLinePushedBack;
                            is61NewLinePushedBack = false;
                        }
                        else
                            line = reader.ReadLine();

                        // A line that is exactly "-" ends the record, and "-}" is treated as an
                        // end marker too; everything after either line is ignored.
                        if (line == "-")
                        {
                            break;
                        }

                        if (line == "-}")
                        {
                            break;
                        }

                        // A line starting with ':' opens a new tag. Any other line continues the
                        // most recent tag and is handled in the else branch below.
                        if (line.StartsWith(":"))
                        {
                            // When a new tag follows a :61: that had no continuation line, an
                            // empty 61-9 is added. This way 61-9 always exists once a :61: was
                            // parsed: either filled with the first continuation line, or empty.
                            if (is61IncludeInDict && !is61DummyHas86)
                            {
                                MapSourceField dummy = new MapSourceField();
                                dummy.SourceFieldName = "61-9";
                                dummy.SourceFieldValue = "";
                                newMapSrcFields.Add(dummy);
                                is61DummyHas86 = true;
                            }
                            // The part counter restarts for each tag, and continuation lines count
                            // up from here.
                            i = 0;
                            // Only the text between the first and second colon after the tag is
                            // used: ":20:AB:CD" gives tag "20" and value "AB", and "CD" is
                            // dropped. A tag line without a second colon, such as ":20", splits
                            // into one element and fails with E10000007.
                            var str = line.Substring(1).Split(':');
                            if (str.Length <= 1) throw new Exception(MsgReader.GetString("E10000007"));

                            messageType = str[0];
                            string Line86 = "";
                            switch (messageType)
                            {
                                case "86":
                                    // The look-ahead below joins up to four continuation lines
                                    // with spaces after the first value, whose leading '/' is
                                    // removed. In this method the joined text stays in the local
                                    // Line86, and neither output receives an 86 field from this
                                    // branch.
                                    if (is86IncludeInDict)
                                    {
                                        // skip the 86 more than once
                                        continue;
                                    }
                                    Line86 = str[1].StartsWith("/") ? str[1].Substring(1) : str[1];
                                    string more86;
                                    // At most four extra lines are taken. A line starting with ':'
                                    // stops the look-ahead and is pushed back for the next pass. A
                                    // fifth continuation line is left for the else branch, which
                                    // records it as 86-1.
                                    for (short i86 = 0; i86 < 4; i86++)
                                    {
                                        more86 = reader.ReadLine();
                                        if (more86.StartsWith(":"))
                                        {
                                            is61NewLinePushedBack = true;
                                            NewLinePushedBack = more86;
                                            break;
                                        }
                                        else
                                        {
                                            Line86 += " " + more86;
                                        }
                                    }

                                    break;
                                case "61":
                                    // Only the first :61: line is parsed. A later one hits
                                    // continue, which jumps to the loop test, and its continuation
                                    // lines are skipped by the check in the else branch.
                                    if (is61IncludeInDict)
                                    {
                                        // skip the 61 more than once
                                        continue;
                                    }

                                    // The value is cut left to right with lineCursor61. For
                                    // "2301150115C1000,50NTRFREF123//BANKREF": 61-1 is "230115";
                                    // the next char '0' is a digit, so 61-2 is "0115"; 61-3 is
                                    // "C"; the next char '1' is a digit, so 61-4 is empty; 61-5
                                    // runs to the first 'N' and is "1000,50"; 61-6 is "NTRF"; 61-7
                                    // runs to the first '/' and is "REF123"; 61-8 is the rest,
                                    // "//BANKREF".
                                    int lineCursor61 = 0;
                                    int result61;

                                    // :61:090601CD200000000017380299F06100##0002482980

                                    // line 1
                                    namesSrcFields.Add("61-1");
                                    namesSrcFields.Add("61-2");
                                    namesSrcFields.Add("61-3");
                                    namesSrcFields.Add("61-4");
                                    namesSrcFields.Add("61-5");
                                    namesSrcFields.Add("61-6");
                                    namesSrcFields.Add("61-7");
                                    namesSrcFields.Add("61-8");

                                    // date
                                    MapSourceField objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-1";
                                    objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 6);
                                    newMapSrcFields.Add(objTemp61);
                                    lineCursor61 += 6;

                                    // if null if begin with nocharacter
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-2";

                                    // 61-2 takes four characters only when the character after the
                                    // date is a digit. Otherwise it is empty and the cursor does
                                    // not move.
                                    if (int.TryParse(str[1].Substring(lineCursor61, 1), out result61))
                                    {
                                        objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 4);
                                        lineCursor61 += 4;
                                    }
                                    else
                                    {
                                        objTemp61.SourceFieldValue = "";
                                    }

                                    newMapSrcFields.Add(objTemp61);

                                    // code R and D
                                    // return (R) and credit/debit (D)
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-3";

                                    // A leading 'R' makes 61-3 two characters long, as in "RC".
                                    // Otherwise it is the single next character.
                                    if (str[1].Substring(lineCursor61, 1).Equals("R"))
                                    {
                                        objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 2);
                                        lineCursor61 += 2;
                                    }
                                    else
                                    {
                                        objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 1);
                                        lineCursor61++;
                                    }

                                    newMapSrcFields.Add(objTemp61);

                                    // D is debit (D)
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-4";
                                    // 61-4 takes one character only if that character is not a
                                    // digit. A digit means the part is absent and the amount
                                    // starts here.
                                    if (!int.TryParse(str[1].Substring(lineCursor61, 1), out result61))
                                    {
                                        objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 1);
                                        lineCursor61++;
                                    }
                                    else
                                    {
                                        objTemp61.SourceFieldValue = "";
                                    }

                                    newMapSrcFields.Add(objTemp61);

                                    // amount
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-5";
                                    // The amount ends at the first 'N' after the cursor. If there
                                    // is no 'N', IndexOf returns -1 and Substring throws
                                    // ArgumentOutOfRangeException, which surfaces as the rethrown
                                    // message.
                                    result61 = str[1].Substring(lineCursor61).IndexOf("N");
                                    objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, result61);
                                    newMapSrcFields.Add(objTemp61);
                                    lineCursor61 += result61;

                                    // NXXX
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-6";
                                    // 61-6 is always the four characters starting at that 'N'.
                                    objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 4);
                                    newMapSrcFields.Add(objTemp61);
                                    lineCursor61 += 4;

                                    // Transaction Reference
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-7";
                                    // The transaction reference ends at the first '/'. Without a
                                    // '/', the Substring call throws in the same way as the amount
                                    // step.
                                    result61 = str[1].Substring(lineCursor61).IndexOf("/");
                                    objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, result61);
                                    newMapSrcFields.Add(objTemp61);
                                    lineCursor61 += result61;

                                    // Reference
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-8";
                                    // Everything left, slashes included, becomes 61-8.
                                    objTemp61.SourceFieldValue = str[1].Substring(lineCursor61);
                                    newMapSrcFields.Add(objTemp61);


                                    // Setting the counter to 8 makes the first continuation line
                                    // of this :61: come out as 61-9 in the else branch.
                                    i = 8;
                                    is61IncludeInDict = true;
                                    break;
                                // 25-1 is the first three characters and 25-3 is everything from
                                // index 8, so "ABC12345ACCT" gives "ABC" and "ACCT". There is no
                                // 25-2, and a value shorter than eight characters throws.
                                case "25":
                                    namesSrcFields.Add("25-1");
                                    namesSrcFields.Add("25-3");
                                    MapSourceField objTemp25 = new MapSourceField();
                                    objTemp25.SourceFieldName = "25-1";
                                    objTemp25.SourceFieldValue = str[1].Substring(0, 3);
                                    newMapSrcFields.Add(objTemp25);
                                    objTemp25 = new MapSourceField();
                                    objTemp25.SourceFieldName = "25-3";
                                    objTemp25.SourceFieldValue = str[1].Substring(8);
                                    newMapSrcFields.Add(objTemp25);
                                    break;
                                // 60-2 is the six characters after the first one, and 60-3 is the
                                // three after those, so "C230115USD1000,00" gives "230115" and
                                // "USD". 60F and 60M produce the same names, so a source
                                // containing both lists each name twice.
                                case "60F":
                                    namesSrcFields.Add("60-2");
                                    namesSrcFields.Add("60-3");
                                    MapSourceField objTemp60F = new MapSourceField();
                                    objTemp60F.SourceFieldName = "60-2";
                                    objTemp60F.SourceFieldValue = str[1].Substring(1, 6);
                                    newMapSrcFields.Add(objTemp60F);
                                    objTemp60F = new MapSourceField();
                                    objTemp60F.SourceFieldName = "60-3";
                                    objTemp60F.SourceFieldValue = str[1].Substring(7, 3);
                                    newMapSrcFields.Add(objTemp60F);
                                    break;
                                // Same cut and same names as 60F.
                                case "60M":
                                    namesSrcFields.Add("60-2");
                                    namesSrcFields.Add("60-3");
                                    MapSourceField objTemp60M = new MapSourceField();
                                    objTemp60M.SourceFieldName = "60-2";
                                    objTemp60M.SourceFieldValue = str[1].Substring(1, 6);
                                    newMapSrcFields.Add(objTemp60M);
                                    objTemp60M = new MapSourceField();
                                    objTemp60M.SourceFieldName = "60-3";
                                    objTemp60M.SourceFieldValue = str[1].Substring(7, 3);
                                    newMapSrcFields.Add(objTemp60M);
                                    break;
                                // "230115USD1000,50" splits into 32A-1 "230115", 32A-2 "USD" and
                                // 32A-3 "1000,50"; the last part runs to the end of the value.
                                case "32A":
                                    namesSrcFields.Add("32A-1");
                                    namesSrcFields.Add("32A-2");
                                    namesSrcFields.Add("32A-3");

                                    // Unlike the branches above, this one allows a null
                                    // newMapSrcFields and then only records the names.
                                    if (newMapSrcFields != null)
                                    {
                                        MapSourceField objTemp32A = new MapSourceField();
                                        objTemp32A.SourceFieldName = "32A-1";
                                        objTemp32A.SourceFieldValue = str[1].Substring(0, 6);
                                        newMapSrcFields.Add(objTemp32A);
                                        objTemp32A = new MapSourceField();
                                        objTemp32A.SourceFieldName = "32A-2";
                                        objTemp32A.SourceFieldValue = str[1].Substring(6, 3);
                                        newMapSrcFields.Add(objTemp32A);
                                        objTemp32A = new MapSourceField();
                                        objTemp32A.SourceFieldName = "32A-3";
                                        objTemp32A.SourceFieldValue = str[1].Substring(9);
                                        newMapSrcFields.Add(objTemp32A);
                                    }

                                    break;
                                // 59 gets five parts. The first value line, minus a leading '/',
                                // goes into 59-1. Parts 59-2 to 59-5 start empty and are filled by
                                // up to four continuation lines in the else branch.
                                case "59":
                                    namesSrcFields.Add("59-1");
                                    namesSrcFields.Add("59-2");
                                    namesSrcFields.Add("59-3");
                                    namesSrcFields.Add("59-4");
                                    namesSrcFields.Add("59-5");
                                    if (newMapSrcFields != null)
                                    {
                                        MapSourceField objTemp59 = new MapSourceField();
                                        objTemp59.SourceFieldName = "59-1";
                                        if (str[1].StartsWith("/"))
                                        {
                                            objTemp59.SourceFieldValue = str[1].Remove(0, 1);
                                        }
                                        else
                                        {
                                            objTemp59.SourceFieldValue = str[1];
                                        }
                                        newMapSrcFields.Add(objTemp59);
                                        objTemp59 = new MapSourceField();
                                        objTemp59.SourceFieldName = "59-2";
                                        objTemp59.SourceFieldValue = "";
                                        newMapSrcFields.Add(objTemp59);
                                        objTemp59 = new MapSourceField();
                                        objTemp59.SourceFieldName = "59-3";
                                        objTemp59.SourceFieldValue = "";
                                        newMapSrcFields.Add(objTemp59);
                                        objTemp59 = new MapSourceField();
                                        objTemp59.SourceFieldName = "59-4";
                                        objTemp59.SourceFieldValue = "";
                                        newMapSrcFields.Add(objTemp59);
                                        objTemp59 = new MapSourceField();
                                        objTemp59.SourceFieldName = "59-5";
                                        objTemp59.SourceFieldValue = "";
                                        newMapSrcFields.Add(objTemp59);
                                    }
                                    break;
                                // 70 works like 59 but has four parts, so only three continuation
                                // lines are kept. A fourth looks for 70-5, finds none, and is
                                // dropped.
                                case "70":
                                    namesSrcFields.Add("70-1");
                                    namesSrcFields.Add("70-2");
                                    namesSrcFields.Add("70-3");
                                    namesSrcFields.Add("70-4");
                                    if (newMapSrcFields != null)
                                    {
                                        MapSourceField objTemp70 = new MapSourceField();
                                        objTemp70.SourceFieldName = "70-1";
                                        if (str[1].StartsWith("/"))
                                        {
                                            objTemp70.SourceFieldValue = str[1].Remove(0, 1);
                                        }
                                        else
                                        {
                                            objTemp70.SourceFieldValue = str[1];
                                        }
                                        newMapSrcFields.Add(objTemp70);
                                        objTemp70 = new MapSourceField();
                                        objTemp70.SourceFieldName = "70-2";
                                        objTemp70.SourceFieldValue = "";
                                        newMapSrcFields.Add(objTemp70);
                                        objTemp70 = new MapSourceField();
                                        objTemp70.SourceFieldName = "70-3";
                                        objTemp70.SourceFieldValue = "";
                                        newMapSrcFields.Add(objTemp70);
                                        objTemp70 = new MapSourceField();
                                        objTemp70.SourceFieldName = "70-4";
                                        objTemp70.SourceFieldValue = "";
                                        newMapSrcFields.Add(objTemp70);
                                    }

                                    break;
                                // Any other tag becomes tag-1 with a leading '/' stripped, and its
                                // continuation lines become tag-2, tag-3 and so on. ":20:REF1"
                                // followed by "MORE" yields 20-1 "REF1" and 20-2 "MORE".
                                default:
                                    i += 1;
                                    namesSrcFields.Add(string.Format("{0}-{1}", messageType, i));

                                    if (newMapSrcFields != null)
                                    {
                                        MapSourceField objTempDefault = new MapSourceField();
                                        objTempDefault.SourceFieldName = string.Format("{0}-{1}", messageType, i);
                                        objTempDefault.SourceFieldValue = str[1].StartsWith("/") ? str[1].Remove(0, 1) : str[1];
                                        newMapSrcFields.Add(objTempDefault);
                                    }

                                    break;
                            }
                        }
                        else
                        {
                            // For :61: only the first continuation line is kept, as 61-9. Later
                            // lines are skipped, as are any that arrive after the empty 61-9
                            // placeholder was added.
                            if (messageType == "61")
                            {
                                if (is61DummyHas86)
                                {
                                    // skip the 61 more than once
                                    continue;
                                }
                                else
                                {
                                    is61DummyHas86 = true;
                                }

                            }
                            // The counter advances before it is used, so the continuation lines of
                            // a default tag start at part 2.
                            i += 1;

                            // For 59 and 70, the line fills the pre-created part i + 1 instead of
                            // adding a new name, so the first continuation line sets 59-2 or 70-2.
                            // Those names were already listed, so namesSrcFields is not touched
                            // here.
                            if (messageType == "70" || messageType == "59")
                            {
                                if (newMapSrcFields != null)
                                {
                                    foreach (var temp70cl in newMapSrcFields)
                                    {
                                        if (temp70cl.SourceFieldName == string.Format("{0}-{1}", messageType, i + 1))
                                        {
                                            temp70cl.SourceFieldValue = line;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                namesSrcFields.Add(string.Format("{0}-{1}", messageType, i));

                                if (newMapSrcFields != null)
                                {
                                    MapSourceField objTempDefault = new MapSourceField();
                                    objTempDefault.SourceFieldName = string.Format("{0}-{1}", messageType, i);
                                    objTempDefault.SourceFieldValue = line;
                                    newMapSrcFields.Add(objTempDefault);
                                }
                            }

                        }
                    } while (!reader.EndOfStream);
                }

                catch (Exception ex)
                {
                    // Any parsing error, including out-of-range cuts on short values, is rethrown
                    // as a plain Exception carrying only the message.
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Rebuilds MapSourceFields from the source at SourceFileName, using the same line rules as
        /// GetSourceFields but without a name list, then raises one MapSourceFields notification.
        /// Filters are cleared as well, so no filter is left pointing at a field from the previous
        /// parse.
        /// </summary>
        public void PopulateSourceFields()
        {
            Filters.Clear();
            MapSourceFields.Clear();

            // SourceFileName must already hold a readable path; this method does not check it with
            // IsValidSwiftFile.
            var enc = HelperModule.GetFileEncoding(SourceFileName);
            string line;
            string messageType = "";
            int i = 0;
            bool is61IncludeInDict = false;
            bool is86IncludeInDict = false;
            bool is61DummyHas86 = false;
            bool is61NewLinePushedBack = false;
            string NewLinePushedBack = "";

            using (StreamReader reader = new StreamReader(SourceFileName, enc))
            {
                try
                {
                    do
                    {
                        if (is61NewLinePushedBack)
                        {
                            line = NewLinePushedBack;
                            is61NewLinePushedBack = false;
                        }
                        else
                            line = reader.ReadLine();

                        if (line == "-")
                        {
                            break;
                        }

                        if (line == "-}")
                        {
                            break;
                        }

                        // Tag lines are split and dispatched as in GetSourceFields. The
                        // differences are in the 86 branch and in storing every value directly
                        // into MapSourceFields.
                        if (line.StartsWith(":"))
                        {
                            if (is61IncludeInDict && !is61DummyHas86)
                            {
                                MapSourceField dummy = new MapSourceField();
                                dummy.SourceFieldName = "61-9";
                                dummy.SourceFieldValue = "";
                                MapSourceFields.Add(dummy);
                                is61DummyHas86 = true;
                            }

                            i = 0;
                            var str = line.Substring(1).Split(':');
                            if (str.Length <= 1)
                            {
                                throw new Exception(MsgReader.GetString("E10000007"));
                            }
                            messageType = str[0];
                            string Line86 = "";
                            switch (messageType)
                            {
                                case "86":
                                    // Here an 86 is used only while no :61: has been parsed. A
                                    // skipped 86 has already set messageType to "86" and the
                                    // counter to 0, so its continuation lines are still added by
                                    // the else branch as 86-1, 86-2 and so on.
                                    if (is61IncludeInDict)
                                    {
                                        continue;
                                    }
                                    Line86 = str[1].StartsWith("/") ? str[1].Remove(0, 1) : str[1];
                                    string more86;
                                    for (short i86 = 0; i86 < 4; i86++)
                                    {
                                        more86 = reader.ReadLine();
                                        if (more86.StartsWith(":"))
                                        {
                                            is61NewLinePushedBack = true;
                                            NewLinePushedBack = more86;
                                            break;
                                        }
                                        Line86 += " " + more86;
                                    }


                                    // Only the text after the first "(ORD)" is kept, up to the
                                    // next '(' if there is one. For "PAY (ORD)XYZ QQ (REF)9",
                                    // "(ORD)" is at index 4, the text starts at 9 and the next '('
                                    // is at 16. The length 16 - 10 = 6 gives "XYZ QQ"; the
                                    // character just before '(' is always left out.
                                    short lineBrkPosRT = (short)Line86.IndexOf("(ORD)");
                                    if (lineBrkPosRT > 0)
                                    {
                                        short lineBrkPosRTOptional = (short)Line86.IndexOf("(", lineBrkPosRT + 5);
                                        if (lineBrkPosRTOptional > 0)
                                        {
                                            Line86 = Line86.Substring(lineBrkPosRT + 5, lineBrkPosRTOptional - (lineBrkPosRT + 5 + 1));
                                        }
                                        else
                                        {
                                            Line86 = Line86.Substring(((lineBrkPosRT + 5)));
                                        }

                                    }
                                    else
                                    {
                                        // When "(ORD)" is absent, or sits at index 0 because the
                                        // test is > 0, 86-1 is stored empty.
                                        Line86 = "";
                                    }

                                    // The 86 tag is stored as the single part 86-1, holding the
                                    // extracted text.
                                    MapSourceField objTemp86 = new MapSourceField();
                                    objTemp86.SourceFieldName = "86-1";
                                    objTemp86.SourceFieldValue = Line86;
                                    MapSourceFields.Add(objTemp86);


                                    is86IncludeInDict = true;
                                    break;
                                case "61":
                                    if (is61IncludeInDict)
                                    {
                                        // skip the 61 more than once
                                        continue;
                                    }

                                    // The :61: value is cut in the same steps as in
                                    // GetSourceFields: date, optional four digits, one or two mark
                                    // characters, optional non-digit, amount up to 'N', four
                                    // characters from 'N', reference up to '/', then the rest.
                                    int lineCursor61 = 0;
                                    int result61 = 0;
                                    Line86 = "";

                                    // :61:090601CD200000000017380299F06100##0002482980

                                    // line 1

                                    // date
                                    MapSourceField objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-1";
                                    objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 6);
                                    MapSourceFields.Add(objTemp61);
                                    lineCursor61 += 6;

                                    // if null if begin with nocharacter
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-2";

                                    if (int.TryParse(str[1].Substring(lineCursor61, 1), out result61))
                                    {
                                        objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 4);
                                        lineCursor61 += 4;
                                    }
                                    else
                                    {
                                        objTemp61.SourceFieldValue = "";
                                    }

                                    MapSourceFields.Add(objTemp61);

                                    // code R and D
                                    // return (R) and credit/debit (D)
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-3";

                                    if (str[1].Substring(lineCursor61, 1) == "R")
                                    {
                                        objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 2);
                                        lineCursor61 += 2;
                                    }
                                    else
                                    {
                                        objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 1);
                                        lineCursor61++;
                                    }

                                    MapSourceFields.Add(objTemp61);

                                    // D is debit (D)
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-4";
                                    if (!int.TryParse(str[1].Substring(lineCursor61, 1), out result61))
                                    {
                                        objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 1);
                                        lineCursor61++;
                                    }
                                    else
                                    {
                                        objTemp61.SourceFieldValue = "";
                                    }

                                    MapSourceFields.Add(objTemp61);

                                    // amount
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-5";
                                    result61 = str[1].Substring(lineCursor61).IndexOf("N");
                                    objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, result61);
                                    MapSourceFields.Add(objTemp61);
                                    lineCursor61 += result61;

                                    // NXXX
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-6";
                                    objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 4);
                                    MapSourceFields.Add(objTemp61);
                                    lineCursor61 += 4;

                                    // Transaction Reference
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-7";
                                    result61 = str[1].Substring(lineCursor61).IndexOf("/");
                                    objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, result61);
                                    MapSourceFields.Add(objTemp61);
                                    lineCursor61 += result61;

                                    // Reference
                                    objTemp61 = new MapSourceField();
                                    objTemp61.SourceFieldName = "61-8";
                                    objTemp61.SourceFieldValue = str[1].Substring(lineCursor61);
                                    MapSourceFields.Add(objTemp61);


                                    // As in GetSourceFields, the next continuation line then
                                    // becomes 61-9.
                                    i = 8;
                                    is61IncludeInDict = true;

                                    break;
                                // The cuts for 25, 60F, 60M and 32A match GetSourceFields; here
                                // the values go directly into MapSourceFields.
                                case "25":
                                    MapSourceField objTemp25 = new MapSourceField();
                                    objTemp25.SourceFieldName = "25-1";
                                    objTemp25.SourceFieldValue = str[1].Substring(0, 3);
                                    MapSourceFields.Add(objTemp25);
                                    objTemp25 = new MapSourceField();
                                    objTemp25.SourceFieldName = "25-3";
                                    objTemp25.SourceFieldValue = str[1].Substring(8);
                                    MapSourceFields.Add(objTemp25);
                                    break;
                                case "60F":
                                    MapSourceField objTemp60F = new MapSourceField();
                                    objTemp60F.SourceFieldName = "60-2";
                                    objTemp60F.SourceFieldValue = str[1].Substring(1, 6);
                                    MapSourceFields.Add(objTemp60F);
                                    objTemp60F = new MapSourceField();
                                    objTemp60F.SourceFieldName = "60-3";
                                    objTemp60F.SourceFieldValue = str[1].Substring(7, 3);
                                    MapSourceFields.Add(objTemp60F);
                                    break;
                                case "60M":
                                    MapSourceField objTemp60M = new MapSourceField();
                                    objTemp60M.SourceFieldName = "60-2";
                                    objTemp60M.SourceFieldValue = str[1].Substring(1, 6);
                                    MapSourceFields.Add(objTemp60M);
                                    objTemp60M = new MapSourceField();
                                    objTemp60M.SourceFieldName = "60-3";
                                    objTemp60M.SourceFieldValue = str[1].Substring(7, 3);
                                    MapSourceFields.Add(objTemp60M);
                                    break;
                                case "32A":
                                    MapSourceField objTemp32A = new MapSourceField();
                                    objTemp32A.SourceFieldName = "32A-1";
                                    objTemp32A.SourceFieldValue = str[1].Substring(0, 6);
                                    MapSourceFields.Add(objTemp32A);
                                    objTemp32A = new MapSourceField();
                                    objTemp32A.SourceFieldName = "32A-2";
                                    objTemp32A.SourceFieldValue = str[1].Substring(6, 3);
                                    MapSourceFields.Add(objTemp32A);
                                    objTemp32A = new MapSourceField();
                                    objTemp32A.SourceFieldName = "32A-3";
                                    objTemp32A.SourceFieldValue = str[1].Substring(9);
                                    MapSourceFields.Add(objTemp32A);
                                    break;
                                // The 70 and 59 branches here also pre-create empty parts for the
                                // continuation lines to fill.
                                case "70":
                                    MapSourceField objTemp70 = new MapSourceField();
                                    objTemp70.SourceFieldName = "70-1";
                                    if (str[1].StartsWith("/"))
                                    {
                                        objTemp70.SourceFieldValue = str[1].Remove(0, 1);
                                    }
                                    else
                                    {
                                        objTemp70.SourceFieldValue = str[1];
                                    }

                                    MapSourceFields.Add(objTemp70);
                                    objTemp70 = new MapSourceField();
                                    objTemp70.SourceFieldName = "70-2";
                                    objTemp70.SourceFieldValue = "";
                                    MapSourceFields.Add(objTemp70);
                                    objTemp70 = new MapSourceField();
                                    objTemp70.SourceFieldName = "70-3";
                                    objTemp70.SourceFieldValue = "";
                                    MapSourceFields.Add(objTemp70);
                                    objTemp70 = new MapSourceField();
                                    objTemp70.SourceFieldName = "70-4";
                                    objTemp70.SourceFieldValue = "";
                                    MapSourceFields.Add(objTemp70);
                                    break;
                                case "59":
                                    MapSourceField objTemp59 = new MapSourceField();
                                    objTemp59.SourceFieldName = "59-1";
                                    if (str[1].StartsWith("/"))
                                    {
                                        objTemp59.SourceFieldValue = str[1].Remove(0, 1);
                                    }
                                    else
                                    {
                                        objTemp59.SourceFieldValue = str[1];
                                    }
                                    MapSourceFields.Add(objTemp59);
                                    objTemp59 = new MapSourceField();
                                    objTemp59.SourceFieldName = "59-2";
                                    objTemp59.SourceFieldValue = "";
                                    MapSourceFields.Add(objTemp59);
                                    objTemp59 = new MapSourceField();
                                    objTemp59.SourceFieldName = "59-3";
                                    objTemp59.SourceFieldValue = "";
                                    MapSourceFields.Add(objTemp59);
                                    objTemp59 = new MapSourceField();
                                    objTemp59.SourceFieldName = "59-4";
                                    objTemp59.SourceFieldValue = "";
                                    MapSourceFields.Add(objTemp59);
                                    objTemp59 = new MapSourceField();
                                    objTemp59.SourceFieldName = "59-5";
                                    objTemp59.SourceFieldValue = "";
                                    MapSourceFields.Add(objTemp59);
                                    break;
                                default:
                                    i += 1;
                                    MapSourceField objTempDefault = new MapSourceField();
                                    objTempDefault.SourceFieldName = string.Format("{0}-{1}", messageType, i);
                                    objTempDefault.SourceFieldValue = str[1].StartsWith("/") ? str[1].Remove(0, 1) : str[1];
                                    MapSourceFields.Add(objTempDefault);
                                    break;
                            }
                        }
                        else
                        {
                            if (messageType == "61")
                            {
                                if (is61DummyHas86)
                                {
                                    // skip the 61 more than once
                                    continue;
                                }
                                else
                                {
                                    is61DummyHas86 = true;
                                }

                            }

                            i += 1;
                            // A continuation line fills the pre-created 70 or 59 part i + 1. For
                            // every other tag it is appended as a new part.
                            if (messageType == "70" || messageType == "59")
                            {
                                foreach (var temp70cl in MapSourceFields)
                                {
                                    if (temp70cl.SourceFieldName == string.Format("{0}-{1}", messageType, i + 1))
                                    {
                                        temp70cl.SourceFieldValue = line;
                                        break;
                                    }
                                }


                            }
                            else
                            {
                                MapSourceField objTempDefault = new MapSourceField();
                                objTempDefault.SourceFieldName = string.Format("{0}-{1}", messageType, i);
                                objTempDefault.SourceFieldValue = line;
                                MapSourceFields.Add(objTempDefault);
                            }
                        }
                    } while (!reader.EndOfStream);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }

            // Raised once after the whole source is parsed; this class raises no MapSourceFields
            // notification for the individual Add calls above.
            OnPropertyChanged("MapSourceFields");
        }

        /// <summary>
        /// Only raises a change notification for OutputTemplateName. Any default translation work
        /// is done by whatever handles that notification.
        /// </summary>
        public void SetDefaultTranslation()
        {
            OnPropertyChanged("OutputTemplateName");
        }

        /// <summary>
        /// Splits the whole source into records and passes each one to ParseSourceFields, which
        /// appends one row to _SourceData per record. _SourceData and its columns must already
        /// exist, which PrepareForPreview arranges. All errors come back wrapped in one message
        /// that names this method.
        /// </summary>
        private void GenerateSourceData(string SourceFileForSwiftTemplate)
        {
            try
            {
                // Confirm if SWIFT file is Valid
                if (!IsValidSwiftFile(SourceFileForSwiftTemplate))
                {
                    throw new Exception(MsgReader.GetString("E10000007"));
                }

                #region " Separating String "

                // The whole source is read into memory at once and relies on File.ReadAllText's
                // own encoding detection, unlike the line readers above, which use
                // HelperModule.GetFileEncoding.
                string txtData = File.ReadAllText(SourceFileForSwiftTemplate);
                // For every output template except the one named here, each record runs from
                // ":20:" to a line "-".
                if (!string.Equals(_curOutputTemplateName, "GCMS Plus Credit Data Format"))
                {
                    // The lazy pattern matches from ":20:" to the nearest line break followed by
                    // "-" and then a line break or the end of the text; Singleline lets '.' cross
                    // lines. Two records that each end in a "-" line give two matches and so two
                    // rows. Text before the first ":20:" is ignored.
                    for (Match m = Regex.Match(txtData, ":20:(.)*?(\\n)+?-(" + Environment.NewLine + "|$)", RegexOptions.Singleline); m.Success; m = m.NextMatch())
                    {
                        ParseSourceFields(m.Value);
                    }
                }
                else
                {
                    // In the named layout, the source holds one header, a run of :61: entries, and
                    // a trailer starting at the first ":62". Each :61: entry is parsed together
                    // with the full header and trailer, so every row repeats the header and
                    // trailer fields next to its own 61 values. A source without ":61:" or ":62"
                    // makes IndexOf return -1, and the Substring calls fail.
                    int startindex = txtData.IndexOf(":61:");
                    int endindex = txtData.IndexOf(":62");
                    string preheader = txtData.Substring(0, startindex); //contains the top part
                    string footer = txtData.Substring(endindex);
                    string datasection = txtData.Substring(startindex, endindex - startindex);
                    string[] splitter = new string[] { ":61:" };
                    // Splitting on ":61:" removes the marker, so it is put back in front of each
                    // piece below. Empty pieces are dropped.
                    string[] arrdata = datasection.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in arrdata)
                    {
                        // For a header H, entries ":61:A" and ":61:B" and trailer T, the texts
                        // parsed are H followed by ":61:A" and T, then H followed by ":61:B" and
                        // T, giving two rows.
                        ParseSourceFields(preheader + ":61:" + item + footer);
                    }

                }
                #endregion

            }
            catch (Exception ex)
            {
                throw new Exception("Error on reading Source File(GenerateSourceData) : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Parses one record's text into a private collection, using the same line rules as
        /// PopulateSourceFields, then copies those values into a new row of _SourceData. A value
        /// whose name has no matching column is dropped, and a column without a value stays DBNull.
        /// </summary>
        private void ParseSourceFields(string strSourceText)
        {
            MapSourceFieldCollection myMapSrcFields = new MapSourceFieldCollection();
            myMapSrcFields.Clear();

            // A StringReader over the record text replaces the file reader. The loop ends when
            // Peek reports no more characters, or at a "-" or "-}" line.
            StringReader reader = new StringReader(strSourceText);
            string line;
            string messageType = "";
            int i = 0;
            bool is61IncludeInDict = false;
            bool is86IncludeInDict = false;
            bool is61DummyHas86 = false;
            bool is61NewLinePushedBack = false;
            string NewLinePushedBack = "";

            do
            {
                if (is61NewLinePushedBack)
                {
                    line = NewLinePushedBack;
                    is61NewLinePushedBack = false;
                }
                else
                    line = reader.ReadLine();

                if (line == "-")
                {
                    break;
                }

                if (line == "-}")
                {
                    break;
                }

                if (line.StartsWith(":"))
                {
                    if (is61IncludeInDict && !is61DummyHas86)
                    {
                        MapSourceField objTempdummy = new MapSourceField();
                        objTempdummy.SourceFieldName = "61-9";
                        objTempdummy.SourceFieldValue = "";
                        myMapSrcFields.Add(objTempdummy);
                        is61DummyHas86 = true;
                    }

                    i = 0;
                    var str = line.Substring(1).Split(':');
                    if (str.Length <= 1)
                    {
                        throw new Exception(MsgReader.GetString("E10000007"));
                    }

                    messageType = str[0];
                    string Line86 = "";

                    switch (messageType)
                    {
                        // As in PopulateSourceFields, an 86 is only used before any :61: in the
                        // record, and it is reduced to the text after "(ORD)". An 86 that follows
                        // the :61: is skipped, and its continuation lines become 86-1, 86-2 in the
                        // else branch.
                        case "86":
                            if (is61IncludeInDict)
                            {
                                continue;
                            }

                            Line86 = str[1].StartsWith("/") ? str[1].Substring(1) : str[1];
                            string more86;
                            for (short i86 = 0; i86 < 4; i86++)
                            {
                                more86 = reader.ReadLine();
                                if (more86.StartsWith(":"))
                                {
                                    is61NewLinePushedBack = true;
                                    NewLinePushedBack = more86;
                                    break;
                                }
                                else
                                {
                                    Line86 += " " + more86;
                                }
                            }

                            // Same "(ORD)" extraction as in PopulateSourceFields.
                            short lineBrkPosRT = (short)Line86.IndexOf("(ORD)");
                            if (lineBrkPosRT > 0)
                            {
                                short lineBrkPosRTOptional = (short)Line86.IndexOf("(", lineBrkPosRT + 5);
                                if (lineBrkPosRTOptional > 0)
                                {
                                    Line86 = Line86.Substring(lineBrkPosRT + 5, lineBrkPosRTOptional - (lineBrkPosRT + 5 + 1));
                                }
                                else
                                {
                                    Line86 = Line86.Substring(((lineBrkPosRT + 5)));
                                }

                            }
                            else
                            {
                                Line86 = "";
                            }

                            MapSourceField objTemp86 = new MapSourceField();
                            objTemp86.SourceFieldName = "86-1";
                            objTemp86.SourceFieldValue = Line86;
                            myMapSrcFields.Add(objTemp86);

                            is86IncludeInDict = true;
                            break;
                        // The first :61: of the record is cut into 61-1 to 61-8 in the same steps
                        // as in GetSourceFields.
                        case "61":
                            if (is61IncludeInDict)
                            {
                                // skip the 61 more than once
                                continue;
                            }

                            int lineCursor61 = 0;
                            int result61 = 0;
                            Line86 = "";

                            // :61:090601CD200000000017380299F06100##0002482980

                            // line 1

                            // date
                            MapSourceField objTemp61 = new MapSourceField();
                            objTemp61.SourceFieldName = "61-1";
                            objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 6);
                            myMapSrcFields.Add(objTemp61);
                            lineCursor61 += 6;

                            // if null if begin with nocharacter
                            objTemp61 = new MapSourceField();
                            objTemp61.SourceFieldName = "61-2";

                            if (int.TryParse(str[1].Substring(lineCursor61, 1), out result61))
                            {
                                objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 4);
                                lineCursor61 += 4;
                            }
                            else
                            {
                                objTemp61.SourceFieldValue = "";
                            }

                            myMapSrcFields.Add(objTemp61);

                            // code R and D
                            // return (R) and credit/debit (D)
                            objTemp61 = new MapSourceField();
                            objTemp61.SourceFieldName = "61-3";

                            if (str[1].Substring(lineCursor61, 1).Equals("R"))
                            {
                                objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 2);
                                lineCursor61 += 2;
                            }
                            else
                            {
                                objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 1);
                                lineCursor61++;
                            }
                            myMapSrcFields.Add(objTemp61);

                            // D is debit (D)
                            objTemp61 = new MapSourceField();
                            objTemp61.SourceFieldName = "61-4";
                            if (!int.TryParse(str[1].Substring(lineCursor61, 1), out result61))
                            {
                                objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 1);
                                lineCursor61++;
                            }
                            else
                            {
                                objTemp61.SourceFieldValue = "";
                            }

                            myMapSrcFields.Add(objTemp61);

                            // amount
                            objTemp61 = new MapSourceField();
                            objTemp61.SourceFieldName = "61-5";
                            result61 = str[1].Substring(lineCursor61).IndexOf("N");
                            objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, result61);
                            myMapSrcFields.Add(objTemp61);
                            lineCursor61 += result61;

                            // NXXX
                            objTemp61 = new MapSourceField();
                            objTemp61.SourceFieldName = "61-6";
                            objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, 4);
                            myMapSrcFields.Add(objTemp61);
                            lineCursor61 += 4;

                            // Transaction Reference
                            objTemp61 = new MapSourceField();
                            objTemp61.SourceFieldName = "61-7";
                            result61 = str[1].Substring(lineCursor61).IndexOf("/");
                            objTemp61.SourceFieldValue = str[1].Substring(lineCursor61, result61);
                            myMapSrcFields.Add(objTemp61);
                            lineCursor61 += result61;

                            // Reference
                            objTemp61 = new MapSourceField();
                            objTemp61.SourceFieldName = "61-8";
                            objTemp61.SourceFieldValue = str[1].Substring(lineCursor61);
                            myMapSrcFields.Add(objTemp61);

                            i = 8;
                            is61IncludeInDict = true;
                            break;
                        case "25":
                            MapSourceField objTemp25 = new MapSourceField();
                            objTemp25.SourceFieldName = "25-1";
                            objTemp25.SourceFieldValue = str[1].Substring(0, 3);
                            myMapSrcFields.Add(objTemp25);
                            objTemp25 = new MapSourceField();
                            objTemp25.SourceFieldName = "25-3";
                            objTemp25.SourceFieldValue = str[1].Substring(8);
                            myMapSrcFields.Add(objTemp25);
                            break;
                        case "60F":
                            MapSourceField objTemp60F = new MapSourceField();
                            objTemp60F.SourceFieldName = "60-2";
                            objTemp60F.SourceFieldValue = str[1].Substring(1, 6);
                            myMapSrcFields.Add(objTemp60F);
                            objTemp60F = new MapSourceField();
                            objTemp60F.SourceFieldName = "60-3";
                            objTemp60F.SourceFieldValue = str[1].Substring(7, 3);
                            myMapSrcFields.Add(objTemp60F);
                            break;
                        case "60M":
                            MapSourceField objTemp60M = new MapSourceField();
                            objTemp60M.SourceFieldName = "60-2";
                            objTemp60M.SourceFieldValue = str[1].Substring(1, 6);
                            myMapSrcFields.Add(objTemp60M);
                            objTemp60M = new MapSourceField();
                            objTemp60M.SourceFieldName = "60-3";
                            objTemp60M.SourceFieldValue = str[1].Substring(7, 3);
                            myMapSrcFields.Add(objTemp60M);
                            break;
                        case "32A":
                            MapSourceField objTemp32A = new MapSourceField();
                            objTemp32A.SourceFieldName = "32A-1";
                            objTemp32A.SourceFieldValue = str[1].Substring(0, 6);
                            myMapSrcFields.Add(objTemp32A);
                            objTemp32A = new MapSourceField();
                            objTemp32A.SourceFieldName = "32A-2";
                            objTemp32A.SourceFieldValue = str[1].Substring(6, 3);
                            myMapSrcFields.Add(objTemp32A);
                            objTemp32A = new MapSourceField();
                            objTemp32A.SourceFieldName = "32A-3";
                            objTemp32A.SourceFieldValue = str[1].Substring(9);
                            myMapSrcFields.Add(objTemp32A);
                            break;
                        // 59 and 70 use the same pre-created parts as the other parsers;
                        // Substring(1) strips a leading '/'.
                        case "59":
                            MapSourceField objTemp59 = new MapSourceField();
                            objTemp59.SourceFieldName = "59-1";
                            objTemp59.SourceFieldValue = str[1].StartsWith("/") ? str[1].Substring(1) : str[1];
                            myMapSrcFields.Add(objTemp59);
                            objTemp59 = new MapSourceField();
                            objTemp59.SourceFieldName = "59-2";
                            objTemp59.SourceFieldValue = "";
                            myMapSrcFields.Add(objTemp59);
                            objTemp59 = new MapSourceField();
                            objTemp59.SourceFieldName = "59-3";
                            objTemp59.SourceFieldValue = "";
                            myMapSrcFields.Add(objTemp59);
                            objTemp59 = new MapSourceField();
                            objTemp59.SourceFieldName = "59-4";
                            objTemp59.SourceFieldValue = "";
                            myMapSrcFields.Add(objTemp59);
                            objTemp59 = new MapSourceField();
                            objTemp59.SourceFieldName = "59-5";
                            objTemp59.SourceFieldValue = "";
                            myMapSrcFields.Add(objTemp59);
                            break;
                        case "70":
                            MapSourceField objTemp70 = new MapSourceField();
                            objTemp70.SourceFieldName = "70-1";
                            objTemp70.SourceFieldValue = str[1].StartsWith("/") ? str[1].Substring(1) : str[1];
                            myMapSrcFields.Add(objTemp70);
                            objTemp70 = new MapSourceField();
                            objTemp70.SourceFieldName = "70-2";
                            objTemp70.SourceFieldValue = "";
                            myMapSrcFields.Add(objTemp70);
                            objTemp70 = new MapSourceField();
                            objTemp70.SourceFieldName = "70-3";
                            objTemp70.SourceFieldValue = "";
                            myMapSrcFields.Add(objTemp70);
                            objTemp70 = new MapSourceField();
                            objTemp70.SourceFieldName = "70-4";
                            objTemp70.SourceFieldValue = "";
                            myMapSrcFields.Add(objTemp70);
                            break;
                        // The interpolated name produces the same text as the string.Format calls
                        // in the other parsers, such as "20-1".
                        default:
                            i += 1;
                            MapSourceField objTempDefault = new MapSourceField();
                            objTempDefault.SourceFieldName = $"{messageType}-{i}";
                            objTempDefault.SourceFieldValue = str[1].StartsWith("/") ? str[1].Substring(1) : str[1];
                            myMapSrcFields.Add(objTempDefault);
                            break;
                    }
                }
                else
                {
                    if (messageType == "61")
                    {
                        if (is61DummyHas86)
                        {
                            // skip the 61 more than once
                            continue;
                        }
                        else
                        {
                            is61DummyHas86 = true;
                        }
                    }

                    i += 1;
                    if (messageType == "70" || messageType == "59")
                    {
                        foreach (var temp70cl in myMapSrcFields)
                        {
                            if (temp70cl.SourceFieldName == $"{messageType}-{i + 1}")
                            {
                                temp70cl.SourceFieldValue = line;
                                break;
                            }
                        }
                    }
                    else
                    {
                        MapSourceField objTempDefault = new MapSourceField();
                        objTempDefault.SourceFieldName = $"{messageType}-{i}";
                        objTempDefault.SourceFieldValue = line;
                        myMapSrcFields.Add(objTempDefault);
                    }
                }

            } while (!((reader.Peek() == -1)));

            reader.Close();

            // Each record gets one new row. Each parsed value is written into the column whose
            // name matches ignoring case; a name that appears twice in the record keeps the later
            // value.
            DataRow newSourceRow = _SourceData.NewRow();
            foreach (MapSourceField msf in myMapSrcFields)
            {
                foreach (DataColumn dc in _SourceData.Columns)
                {
                    if (string.Equals(dc.ColumnName, msf.SourceFieldName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        newSourceRow[msf.SourceFieldName] = msf.SourceFieldValue;
                    }
                }
            }
            // The row is added even when no value matched a column, so every record yields a row,
            // possibly one that is all DBNull.
            _SourceData.Rows.Add(newSourceRow);
        }

        /// <summary>
        /// Finds rows in _PreviewSourceData that have the same values in every chosen reference
        /// column, and throws one message listing them. It does nothing when the table has no rows
        /// or when none of DuplicateTxnRef1 to 3 is set. Each row in turn serves as a probe through
        /// the table's DefaultView, and the first probe that matches more than one row stops the
        /// check.
        /// </summary>
        private void ApplyReferenceFieldSetting()
        {
            try
            {
                // Joining with commas and trimming them shows whether any reference is set. The
                // values "", "61-7" and "" give ",61-7," and then "61-7", while three empty values
                // give an empty string.
                string s = $"{DuplicateTxnRef1},{DuplicateTxnRef2},{DuplicateTxnRef3}".Trim(',');

                int loopUpTo1 = _PreviewSourceData.Rows.Count;
                if (loopUpTo1 == 0 || string.IsNullOrEmpty(s))
                {
                    return;
                }
                string myFilter = "";
                int i = 0;

                // The last row is never used as a probe, because an earlier row in any duplicate
                // pair finds the match. With four rows, probes 0, 1 and 2 cover every pair.
                for (i = 0; i <= loopUpTo1 - 2; i++)
                {
                    // The filter starts as "1=1" so each chosen column can be appended with " AND
                    // ". With only reference 1 set and a probe value "REF1", it becomes "1=1 AND"
                    // plus the escaped column name and "='REF1'".
                    myFilter = "1=1";
                    if (DuplicateTxnRef1 != "")
                    {
                        myFilter += $" AND {HelperModule.EscapeSpecialCharsForColumnName(DuplicateTxnRef1)}='{HelperModule.EscapeSingleQuote(_PreviewSourceData.Rows[i][DuplicateTxnRef1].ToString())}'";
                    }
                    if (DuplicateTxnRef2 != "")
                    {
                        myFilter += $" AND {HelperModule.EscapeSpecialCharsForColumnName(DuplicateTxnRef2)}='{HelperModule.EscapeSingleQuote(_PreviewSourceData.Rows[i][DuplicateTxnRef2].ToString())}'";
                    }
                    if (DuplicateTxnRef3 != "")
                    {
                        myFilter += $" AND {HelperModule.EscapeSpecialCharsForColumnName(DuplicateTxnRef3)}='{HelperModule.EscapeSingleQuote(_PreviewSourceData.Rows[i][DuplicateTxnRef3].ToString())}'";
                    }

                    // DefaultView is the table's shared view. Its RowFilter is reset to empty
                    // after each probe and before throwing; otherwise other users of the view
                    // would keep seeing only the filtered rows.
                    DataView dv = _PreviewSourceData.DefaultView;
                    dv.RowFilter = myFilter;

                    // The probe matches itself, so a count above one means at least one other row
                    // has the same values. Every matching row, the probe included, gets a line in
                    // the message.
                    if (dv.Count > 1)
                    {
                        System.Text.StringBuilder errorMsg = new System.Text.StringBuilder();

                        foreach (DataRowView drv in dv)
                        {
                            // Row numbers in the message are 1-based positions in the preview
                            // table.
                            int rowIdx = _PreviewSourceData.Rows.IndexOf(drv.Row) + 1;
                            // The message key depends on which of the three references are set, so
                            // the text names exactly the columns that were compared.
                            if (DuplicateTxnRef1 != "" && DuplicateTxnRef2 != "" && DuplicateTxnRef3 != "")
                            {
                                // All 3 selected
                                errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005020"), rowIdx, DuplicateTxnRef1, DuplicateTxnRef2, DuplicateTxnRef3));
                            }
                            else if (DuplicateTxnRef1 != "" && DuplicateTxnRef2 != "" && DuplicateTxnRef3 == "")
                            {
                                // 1 and 2 selected
                                errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005030"), rowIdx, DuplicateTxnRef1, DuplicateTxnRef2));
                            }
                            else if (DuplicateTxnRef1 != "" && DuplicateTxnRef2 == "" && DuplicateTxnRef3 != "")
                            {
                                // 1 and 3 selected
                                errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005040"), rowIdx, DuplicateTxnRef1, DuplicateTxnRef3));
                            }
                            else if (DuplicateTxnRef1 == "" && DuplicateTxnRef2 != "" && DuplicateTxnRef3 != "")
                            {
                                // 2 and 3 selected
                                errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005050"), rowIdx, DuplicateTxnRef2, DuplicateTxnRef3));
                            }
                            else if (DuplicateTxnRef1 != "" && DuplicateTxnRef2 == "" && DuplicateTxnRef3 == "")
                            {
                                // 1 selected
                                errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005060"), rowIdx, DuplicateTxnRef1));
                            }
                            else if (DuplicateTxnRef1 == "" && DuplicateTxnRef2 != "" && DuplicateTxnRef3 == "")
                            {
                                // 2 selected
                                errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005070"), rowIdx, DuplicateTxnRef2));
                            }
                            else if (DuplicateTxnRef1 == "" && DuplicateTxnRef2 == "" && DuplicateTxnRef3 != "")
                            {
                                // 3 selected
                                errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005080"), rowIdx, DuplicateTxnRef3));
                            }
                        }

                        if (errorMsg.ToString() != string.Empty)
                        {
                            dv.RowFilter = string.Empty;
                            throw new Exception(errorMsg.ToString());
                        }
                    }
                    dv.RowFilter = string.Empty;
                }

            }
            catch (Exception ex)
            {
                // Every error, the duplicate list included, is rethrown with a fixed heading line
                // before the message.
                throw new Exception("Error applying Reference Field Settings : " + Environment.NewLine + ex.Message.ToString());
            }

        }


        /// <summary>
        /// Builds the data for a preview: one string column per source field, rows from either the
        /// sample values or a parsed source, then the row filters, then date and amount formatting.
        /// It throws E10000005 when no row is left after filtering. An empty SourceFile means the
        /// sample values held in MapSourceFields are used.
        /// </summary>
        public void PrepareForPreview(string strOutputFileFormat = "", string SourceFile = "", string WorksheetName = "", int TransactionEndRow = 0, int RemoveRowsFromEnd = 0)
        {
 
            // A new table replaces any earlier one, so each call starts from scratch, and
            // references to the previous table or view are not updated.
            _SourceData = new System.Data.DataTable("SourceData");

            foreach (MapSourceField msf in MapSourceFields)
            {
                // Column names come from SourceFieldName, so two source fields with the same name
                // make Columns.Add throw DuplicateNameException.
                _SourceData.Columns.Add(new DataColumn(msf.SourceFieldName, typeof(string)));
            }

            if (SourceFile == "")
            {

                // The sample path yields exactly one row, holding each field's SourceFieldValue.
                DataRow newSourceRow = _SourceData.NewRow();
                foreach (MapSourceField msf in MapSourceFields)
                {
                    newSourceRow[msf.SourceFieldName] = msf.SourceFieldValue;
                }
                _SourceData.Rows.Add(newSourceRow);

            }
            else
            {
                // GenerateSourceData adds one row per record found in the source.
                GenerateSourceData(SourceFile);
            }

            // The view starts unfiltered. ApplyRowFilters sets its RowFilter and then rebuilds
            // _SourceData from it.
            _FilteredSourceData = _SourceData.DefaultView;
            _FilteredSourceData.RowFilter = "";

            if (Filters.Count > 0)
            {
                ApplyRowFilters();
            }

            // This check runs after filtering, so a source whose rows are all excluded by the
            // filters fails the same way as an empty source.
            if (_FilteredSourceData.Count == 0)
            {
                throw new Exception(MsgReader.GetString("E10000005"));
            }

            // Dates are formatted before amounts. Both walk _FilteredSourceData and need their key
            // columns to exist: 32A-1 and 32A-3, or 61-1, 60-2 and 61-5 in the named layout.
            FormatDateValuesToBankFieldDateFormat();
            FormatNumberValuesToBankFieldNumberFormat();
        }

        /// <summary>
        /// Runs the duplicate-reference check on PreviewSourceData, which has to be assigned
        /// beforehand.
        /// </summary>
        public void DuplicateCheck(string fileFormat = "")
        {
            ApplyReferenceFieldSetting();
        }

        /// <summary>
        /// Applies Filters to _SourceData. Numeric and Date filter fields get temporary typed
        /// columns, parsed under a culture built from the template's separators and date type. The
        /// filter expression is then set on the view, the original string columns are restored, and
        /// the filtered rows are copied into a new _SourceData. The thread culture is swapped while
        /// parsing and restored on both success and error.
        /// </summary>
        private void ApplyRowFilters()
        {

            System.Globalization.CultureInfo current = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // en-US is the base culture, with user overrides allowed by the second argument;
                // only the separators and date patterns are changed below.
                System.Globalization.CultureInfo custom = new System.Globalization.CultureInfo("en-US", true);

                // "No Separator" stands for '.', so "1000.50" parses as 1000.50 when no separator
                // is chosen.
                custom.NumberFormat.NumberDecimalSeparator = DecimalSeparator == "No Separator" ? "." : DecimalSeparator;
                custom.NumberFormat.NumberGroupSeparator = ThousandSeparator == "No Separator" ? "" : ThousandSeparator;
                // The date pattern comes from HelperModule.GetDateFormatPattern, called with
                // DateSeparator (which always reads as "No Space") and DateType.
                custom.DateTimeFormat.ShortDatePattern = HelperModule.GetDateFormatPattern(DateSeparator, DateType);
                // The long date pattern copies the short one, so both date patterns of the culture
                // describe the same layout.
                custom.DateTimeFormat.LongDatePattern = custom.DateTimeFormat.ShortDatePattern;
                System.Threading.Thread.CurrentThread.CurrentCulture = custom;

                foreach (RowFilter rf in Filters)
                {
                    // A field that already has both its own column and a "_0" copy was converted
                    // by an earlier filter in this loop and is left alone. Filter types other than
                    // Numeric and Date keep their string column.
                    if (_SourceData.Columns.IndexOf(rf.FilterField) > -1 && _SourceData.Columns.IndexOf(rf.FilterField + "_0") > -1)
                    {
                    }
                    else
                    {
                        switch (rf.FilterType)
                        {
                            case "Numeric":
                                // For a Numeric filter on "32A-3", the string column is renamed
                                // "32A-3_0" and a new decimal column "32A-3" is added, so the
                                // filter expression compares numbers rather than text.
                                _SourceData.Columns[rf.FilterField].ColumnName = rf.FilterField + "_0";
                                _SourceData.Columns.Add(rf.FilterField, typeof(decimal));
                                break;
                            case "Date":
                                _SourceData.Columns[rf.FilterField].ColumnName = rf.FilterField + "_0";
                                _SourceData.Columns.Add(rf.FilterField, typeof(DateTime));
                                break;
                        }
                    }
                }

                // Each row's text is parsed into its typed column, and text that does not parse
                // becomes DBNull.
                foreach (DataRow row in _SourceData.Rows)
                {
                    foreach (RowFilter rowfilter in Filters)
                    {
                        switch (rowfilter.FilterType)
                        {
                            case "Numeric":
                                // decimal.TryParse and DateTime.TryParse without a format provider
                                // use the thread culture set above, which is why the swap happens
                                // before this loop.
                                if (decimal.TryParse(row[rowfilter.FilterField + "_0"].ToString(), out var outputDecimal))
                                {
                                    row[rowfilter.FilterField] = outputDecimal;
                                }
                                else
                                {
                                    row[rowfilter.FilterField] = DBNull.Value;
                                }
                                break;
                            case "Date":
                                if (DateTime.TryParse(row[rowfilter.FilterField + "_0"].ToString(), out var outputDate))
                                {
                                    row[rowfilter.FilterField] = outputDate;
                                }
                                else
                                {
                                    row[rowfilter.FilterField] = DBNull.Value;
                                }
                                break;
                        }

                    }
                }

                // Filters.ConditionString builds the expression, joined with AND when
                // IsFilterConditionAND is true and with OR otherwise.
                _FilteredSourceData.RowFilter = this.Filters.ConditionString(this.IsFilterConditionAND == true ? "AND" : "OR");

                // The culture is put back here, on the success path. If an exception is thrown
                // before this line, the catch block puts it back.
                System.Threading.Thread.CurrentThread.CurrentCulture = current;

                // The typed columns are removed and the "_0" columns get their names back, so the
                // table again has only string columns named after the source fields.
                foreach (RowFilter rowfilter in Filters)
                {
                    if (_SourceData.Columns.IndexOf(rowfilter.FilterField) > -1 && _SourceData.Columns.IndexOf(rowfilter.FilterField + "_0") > -1)
                    {
                        _SourceData.Columns.Remove(rowfilter.FilterField);
                        _SourceData.Columns[rowfilter.FilterField + "_0"].ColumnName = rowfilter.FilterField;
                    }
                }

                // Creates a copy of the data without setting original datatable
                var temp = _FilteredSourceData.ToTable();

                // The old view and table are disposed. From here _SourceData is the copy ToTable
                // made, and its DefaultView, which has no RowFilter, becomes _FilteredSourceData.
                _FilteredSourceData.Dispose();
                _SourceData.Dispose();
                _SourceData = temp;
                _FilteredSourceData = _SourceData.DefaultView;

            }
            catch (Exception ex)
            {
                // Errors are rethrown with a fixed heading line in front of the original message.
                System.Threading.Thread.CurrentThread.CurrentCulture = current;
                throw new Exception("Error applying Filter Settings : " + Environment.NewLine + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Rewrites date columns in the filtered view from the template's DateType layout into the
        /// date format of the bank field each one is mapped to. Most layouts convert 32A-1; the
        /// named layout converts 61-1 and then 60-2. A non-empty value with the wrong length, or
        /// one that does not parse as DateType, throws E0005100. A value whose field is not mapped
        /// to a DateTime bank field stays as it is.
        /// </summary>
        private void FormatDateValuesToBankFieldDateFormat()
        {
            // testdate is passed by ref to HelperModule.IsDateDataType and then formatted, so the
            // date produced by that check is what gets written back.
            DateTime testdate = new DateTime();
            // counter grows only when a value is rewritten, and counter + 1 is the record number
            // placed in the error message. In the named layout, both loops share the same count.
            int counter = 0;

            if (!string.Equals(_curOutputTemplateName, "GCMS Plus Credit Data Format"))
            {
                foreach (DataRowView dr in _FilteredSourceData)
                {
                    // Empty cells are skipped: the view returns DBNull for them, not null, and
                    // ToString turns DBNull into an empty string.
                    if (dr["32A-1"] == null || string.IsNullOrEmpty(dr["32A-1"].ToString()))
                    {
                        // Do Nothing
                    }
                    else
                    {
                        // With a six-character DateType, "150123" passes the length test, and
                        // "15012023" fails it before any parsing is tried.
                        if ((dr["32A-1"].ToString().Length != DateType.Length) || (!HelperModule.IsDateDataType(dr["32A-1"].ToString(), "", DateType, ref testdate, false)))
                        {
                            throw new Exception(string.Format(MsgReader.GetString("E0005100"), counter + 1, "32A-1", "Record"));
                        }

                        MapSourceField myMSF = new MapSourceField();
                        myMSF.SourceFieldName = "32A-1";
                        myMSF.SourceFieldValue = dr["32A-1"].ToString();

                        // A temporary MapSourceField named like the column is built only to look
                        // up which DateTime bank field the column is mapped to.
                        string bankFieldDateFormat = GetBankFieldDateFormatForSourceField(myMSF);
                        if (!string.IsNullOrEmpty(bankFieldDateFormat))
                        {
                            // The parsed date is formatted with the bank pattern in
                            // HelperModule.enUSCulture; "dd/MM/yyyy" gives "15/01/2023".
                            dr["32A-1"] = testdate.ToString(bankFieldDateFormat, HelperModule.enUSCulture);
                            counter++;
                        }
                    }
                }
            }
            else
            {
                // The named layout converts 61-1 first, then 60-2 in a second pass over the same
                // view.
                foreach (DataRowView dr in _FilteredSourceData)
                {
                    if (dr["61-1"] == null || string.IsNullOrEmpty(dr["61-1"].ToString()))
                    {
                        // Do Nothing
                    }
                    else
                    {
                        if ((dr["61-1"].ToString().Length != DateType.Length) || (!HelperModule.IsDateDataType(dr["61-1"].ToString(), "", DateType, ref testdate, false)))
                        {
                            throw new Exception(string.Format(MsgReader.GetString("E0005100"), counter + 1, "61-1", "Record"));
                        }

                        MapSourceField myMSF = new MapSourceField();
                        myMSF.SourceFieldName = "61-1";
                        myMSF.SourceFieldValue = dr["61-1"].ToString();

                        string bankFieldDateFormat = GetBankFieldDateFormatForSourceField(myMSF);
                        if (!string.IsNullOrEmpty(bankFieldDateFormat))
                        {
                            dr["61-1"] = testdate.ToString(bankFieldDateFormat, HelperModule.enUSCulture);
                            counter++;
                        }
                    }
                }

                // In this layout both the 61-1 and 60-2 columns must exist in the view, because
                // the indexer throws for an unknown column.
                foreach (DataRowView dr in _FilteredSourceData)
                {
                    if (dr["60-2"] == null || string.IsNullOrEmpty(dr["60-2"].ToString()))
                    {
                        // Do Nothing
                    }
                    else
                    {
                        if ((dr["60-2"].ToString().Length != DateType.Length) || (!HelperModule.IsDateDataType(dr["60-2"].ToString(), "", DateType, ref testdate, false)))
                        {
                            throw new Exception(string.Format(MsgReader.GetString("E0005100"), counter + 1, "60-2", "Record"));
                        }

                        MapSourceField myMSF = new MapSourceField();
                        myMSF.SourceFieldName = "60-2";
                        myMSF.SourceFieldValue = dr["60-2"].ToString();

                        string bankFieldDateFormat = GetBankFieldDateFormatForSourceField(myMSF);
                        if (!string.IsNullOrEmpty(bankFieldDateFormat))
                        {
                            dr["60-2"] = testdate.ToString(bankFieldDateFormat, HelperModule.enUSCulture);
                            counter++;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Normalises the amount column of the filtered view: 32A-3 in most layouts and 61-5 in the
        /// named one. A trailing minus moves to the front. The text must then pass
        /// HelperModule.IsDecimalDataType with DecimalSeparator, or E0005110 is thrown. With a
        /// comma separator, all commas become dots. Empty cells are skipped.
        /// </summary>
        private void FormatNumberValuesToBankFieldNumberFormat()
        {
            decimal testdecimal = 0;
            int counter = 0;

            if (_curOutputTemplateName != "GCMS Plus Credit Data Format")
            {
                foreach (DataRowView dr in _FilteredSourceData)
                {
                    if (HelperModule.IsNothingOrEmptyString(dr["32A-3"]))
                    {
                    }
                    else
                    {
                        // "150,00-" becomes "-150,00" before the decimal check.
                        if (dr["32A-3"].ToString().EndsWith("-"))
                        {
                            dr["32A-3"] = "-" + dr["32A-3"].ToString().Substring(0, dr["32A-3"].ToString().Length - 1);
                        }
                        if (!HelperModule.IsDecimalDataType(dr["32A-3"].ToString(), DecimalSeparator, "", ref testdecimal))
                        {
                            throw new Exception(string.Format(MsgReader.GetString("E0005110"), counter + 1, "32A-3", "Record"));
                        }
                        // Only the comma case is rewritten; with "." or "No Separator" the text
                        // stays as it passed the check.
                        if (DecimalSeparator == ",")
                            dr["32A-3"] = dr["32A-3"].ToString().Replace(",", ".");
                        // As in the date method, counter only counts accepted values, so counter +
                        // 1 in the message is one more than the number of amounts accepted before
                        // the failing one.
                        counter++;
                    }
                }
            }
            else
            {
                // The named layout applies the same steps to 61-5, the amount cut from the :61:
                // line.
                foreach (DataRowView dr in _FilteredSourceData)
                {
                    if (HelperModule.IsNothingOrEmptyString(dr["61-5"]))
                    {
                    }
                    else
                    {
                        if (dr["61-5"].ToString().EndsWith("-"))
                        {
                            dr["61-5"] = "-" + dr["61-5"].ToString().Substring(0, dr["61-5"].ToString().Length - 1);
                        }

                        if (!HelperModule.IsDecimalDataType(dr["61-5"].ToString(), DecimalSeparator, "", ref testdecimal))
                        {
                            throw new Exception(string.Format(MsgReader.GetString("E0005110"), counter + 1, "61-5", "Record"));
                        }

                        if (DecimalSeparator == ",")
                            dr["61-5"] = dr["61-5"].ToString().Replace(",", ".");
                        counter++;
                    }
                }
            }

        }

        /// <summary>
        /// Returns the .NET date format of the first DateTime bank field whose MappedSourceFields
        /// contains SrcField. When none does, it returns an empty string, and the caller then
        /// leaves the value unformatted.
        /// </summary>
        private string GetBankFieldDateFormatForSourceField(MapSourceField SrcField)
        {
            foreach (MapBankField mbf in MapBankFields)
            {
                if (mbf.DataType != "DateTime")
                {
                    continue;
                }
                if (mbf.MappedSourceFields.IsFound(SrcField))
                {
                    // Only 'D' and 'Y' are lowered, so "DD/MM/YYYY" becomes "dd/MM/yyyy". "MM"
                    // stays uppercase because in a .NET format string it means months, while "mm"
                    // would mean minutes.
                    return mbf.DateFormat.Replace("D", "d").Replace("Y", "y");

                }
            }
            return "";
        }

        #endregion

        #region Public properties
        /// <summary>
        /// The view the formatting methods work on. After filtering it is the DefaultView of the
        /// rebuilt _SourceData.
        /// </summary>
        public DataView FilteredSourceData
        {
            get { return _FilteredSourceData; }
        }

        /// <summary>
        /// The current preview table. PrepareForPreview and ApplyRowFilters replace it rather than
        /// refill it.
        /// </summary>
        public DataTable SourceData
        {
            get { return _SourceData; }
        }

        /// <summary>
        /// The table the duplicate check reads. Callers must assign it before DuplicateCheck,
        /// because nothing in this class fills it.
        /// </summary>
        public DataTable PreviewSourceData
        {
            get { return _PreviewSourceData; }
            set { _PreviewSourceData = value; }
        }
        #endregion

        /// <summary>
        /// Registers the template's four rules and runs them once. It is called from the
        /// constructor, so every instance carries these rules from the start.
        /// </summary>
        protected override void Initialize()
        {
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("SwiftTemplateName", "Swift Template Name"));
            ValidationEngine.AddValidationRule(E01010010, new ValidationArgs("SwiftTemplateName", "Swift Template Name"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("SourceFileName", "SWIFT File Name"));
            ValidationEngine.AddValidationRule(ValidateMapping, new ValidationArgs("MapBankFields", "Bank Field"));
            ValidationEngine.Validate();
        }

        /// <summary>
        /// Rule that fails when the property named in e has non-empty text containing any of the
        /// listed punctuation characters. "Pay Roll" and "Pay_Roll" pass; "Pay/Roll" fails. The
        /// value is fetched by name through HelperModule.CallByName, and null is treated as empty,
        /// which passes.
        /// </summary>
        public bool E01010010(object target, ValidationArgs e)
        {

            try
            {
                string targetString = HelperModule.NoNullString((string)HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
                // Space, '-', '_', '(' and ')' are not in the list, so they are allowed.
                int indexOfSpecialChar = targetString.IndexOfAny(new char[] { '.', ';', '!', ',', '@', '#', '$', '%', '^', '&', '*', '+', '=', '/', '\\', '?', '\'', '|', ':', '<', '>', '`', '~', '"' });
                if ((!HelperModule.IsNothingOrEmptyString(targetString)) && (indexOfSpecialChar != -1))
                {
                    e.Description = string.Format(MsgReader.GetString("E01000010"), ValidationArgs.GetFriendlyPropertyName(e));
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // Any exception while reading the value makes the rule pass rather than fail.
                return true;
            }
        }

        /// <summary>
        /// Fails with E02000320 while either mapping collection is empty. It reads both collections
        /// of this instance directly.
        /// </summary>
        private bool ValidateMapping(object target, ValidationArgs e)
        {

            if ((MapBankFields.Count == 0) || (MapSourceFields.Count == 0))
            {
                e.Description = MsgReader.GetString("E02000320");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Loads message texts by key, such as E10000007, from the SYRETEC.Properties.Resources
        /// resource of the running assembly. The keyed error messages in this class all come from
        /// it.
        /// </summary>
        private static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());

    }
}
