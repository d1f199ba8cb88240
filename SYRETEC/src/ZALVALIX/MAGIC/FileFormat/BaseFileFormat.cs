/*
 * Turns the rows of a filtered source data view into a table of bank output fields, checks that
 * table, and is the shared base of every output file format, each of which CreateFileFormat builds
 * from a format name. DoPreview copies the bank field mapping and the master template settings
 * into TblBankFields, builds _PreviewTable with one string column per field, and fills it from the
 * source rows. It then runs translation, lookup, calculation and string steps before handing the
 * table to the subclass's GenerateOutputFormat, header, trailer and validation hooks. DoConvert
 * reuses that same _PreviewTable and TblBankFields, so a DoPreview on the same instance has to
 * come first. Errors gather in _ValidationErrors, and _ErrorAtMandatoryField is raised by empty
 * mandatory values and by overflows in fields that cannot be trimmed. Static helpers build GnuPG
 * arguments and replace characters that some output formats reject.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using System.Resources;
using System.Text.RegularExpressions;
using System.IO;
using System.Text;


namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{

    /// <summary>
    /// Subclasses supply the format name, the amount field, the trimmable fields and the output and
    /// validation steps; the base class orders those steps in DoPreview, DoConvert and TrimData and
    /// supplies the shared mapping, lookup and checking code they run on.
    /// </summary>
    public abstract class BaseFileFormat
    {
        /// <summary>
        /// Cleared at the start of DoPreview, DoConvert and TrimData, then filled by
        /// ValidateDataLength, ValidateMandatoryFields, AddValidationError and the subclass's
        /// Validate; TotalErrors reports its count.
        /// </summary>
        protected FileFormatErrorCollection _ValidationErrors = new FileFormatErrorCollection();
        /// <summary>
        /// Maps a currency code to its number of decimal digits, as filled by
        /// PopulateDecimalLengthForCurrency and read by GetDecimalLengthForCurrency; nothing shown
        /// here ever clears it.
        /// </summary>
        protected Dictionary<string, int> TblDecimalLengthForCurrency = new Dictionary<string, int>();
        /// <summary>
        /// Keyed by bank field name and rebuilt by CopyMapping for each preview; the order of its
        /// keys sets the preview column order, the field positions in ValidateDataLength and the
        /// field that ValidGroupByFields leaves out. The 25 is only a starting capacity.
        /// </summary>
        public Dictionary<string, MapBankField> TblBankFields = new Dictionary<string, MapBankField>(25);
        /// <summary>
        /// Assigned only by DoPreview, so it holds the connection string of the most recent
        /// preview.
        /// </summary>
        protected string dbConnectionString;

        private string _intermediaryFileName;
        private string _outputFileName;
        private string _saveLocation;

        /// <summary>
        /// A single static resource reader shared by all formats; GetString returns message
        /// templates by code, and the callers fill their placeholders with string.Format.
        /// </summary>
        public static ResourceManager MsgReader = new ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager).Assembly);

        // The GnuPG settings (AppConfigurations GnuPGHome, Gnu147, Gnu147PubKey): the home folder
        // of the GnuPG wrapper, the gpg program and the Omakase India public key, whose folder
        // holds the keyring. Relative paths are taken from the program's folder.
        public static string GnuPG_Home { get { return GnuPGSetting("GnuPGHome"); } }
        /// <summary>
        /// All three paths are read from configuration again on each access, through GnuPGSetting.
        /// </summary>
        public static string GnuPG147 { get { return GnuPGSetting("Gnu147"); } }
        public static string GnuPG147_PubKey { get { return GnuPGSetting("Gnu147PubKey"); } }

        private static string GnuPGSetting(string key)
        {
            // The settings are read from the AppConfigurations section under the key that the
            // property passes in.
            string value = HelperModule.getConfigValue("AppConfigurations", key);
            // An empty or missing setting comes back unchanged, so callers can test for it;
            // otherwise Path.Combine joins the setting to the program folder. A relative setting
            // such as "tools\gpg.exe" lands under that folder, while a rooted one such as
            // "C:\gpg\gpg.exe" is returned as it is, because Path.Combine drops the first part
            // when the second is rooted.
            return HelperModule.IsNothingOrEmptyString(value) ? value : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value);
        }

        /// <summary>
        /// gpg arguments that encrypt inputFile into outputFile for the "OmakaseIndia" key, with
        /// the keyring in the public key's folder. Batch mode with the key trusted, so that no
        /// prompt waits for an answer that a conversion cannot give.
        /// </summary>
        protected static string GnuPGEncryptArguments(string inputFile, string outputFile, bool armor)
        {
            // For input "a.txt", output "a.gpg" and armor true, the result is --homedir "<folder
            // of the public key>" --batch --yes --trust-model always --output "a.gpg" -er
            // OmakaseIndia --armor "a.txt". Here -e and -r together mean encrypt to the named
            // recipient, --yes lets gpg overwrite an existing output file, and the quotes keep
            // paths with spaces as single arguments.
            return string.Format("--homedir \"{0}\" --batch --yes --trust-model always --output \"{1}\" -er OmakaseIndia{2} \"{3}\"",
                Path.GetDirectoryName(GnuPG147_PubKey), outputFile, armor ? " --armor" : "", inputFile);
        }


        /// <summary>
        /// When false, DoConvert resets _consolidatedRecordCount to zero; when true, the count set
        /// during consolidation is kept.
        /// </summary>
        protected bool _isConsolidated = false;

        protected string _paymentOption;
        protected bool _isPositivePaymentOption = false;
        protected bool _isNegativePaymentOption = false;
        protected bool _isQuickConversion = false;
        protected bool _isCheckedSumAmount = false;
        protected string _sourceFormat;
        protected string _masterTemplateName;
        protected string _commonTemplateName;
        protected string _definitionFile;
        protected string _sourceFileName;
        protected string _worksheetName;
        /// <summary>
        /// A non-empty value makes DoPreview and DoConvert remove every occurrence of this whole
        /// string, which may be several characters long, from every bank field.
        /// </summary>
        protected string _EliminatedChar;
        /// <summary>
        /// Checked by ValidateBeforeConversion only when _useValueDate is true, and passed to
        /// ApplyValueDate during a preview.
        /// </summary>
        protected System.DateTime _valueDate;
        protected bool _useValueDate;
        /// <summary>
        /// Checked by ValidateBeforeConversion for Excel sources, where it must not be negative.
        /// </summary>
        protected int _transactionEndRow = 0;
        /// <summary>
        /// Checked by ValidateBeforeConversion for TXT sources, where it must not be negative.
        /// </summary>
        protected int _removeRowsFromEnd = 0;
        
        
        /// <summary>
        /// Row i of this view feeds row i of _PreviewTable; ApplyLookup and ApplyCalculation read
        /// the source values by that shared index, so the two must keep the same row order and
        /// count until those steps have run.
        /// </summary>
        protected System.Data.DataView _SourceData;
        /// <summary>
        /// The common template last passed to DoPreview or DoConvert; its mapping, translation,
        /// lookup, calculation and string settings drive the preview steps.
        /// </summary>
        protected ICommonTemplate _DataModel;
        /// <summary>
        /// Tells CopyMapping whether the master template is fixed or non-fixed, which template file
        /// to load, and gives ValidateDataLength the output format name for its exemptions.
        /// </summary>
        protected MasterTemplateList _MasterTemplateList;
        /// <summary>
        /// Left for the subclass's GenerateHeader to fill; the base class only exposes it through
        /// Header.
        /// </summary>
        protected string _Header;
        /// <summary>
        /// Left for the subclass's GenerateTrailer to fill; the base class only exposes it through
        /// Trailer.
        /// </summary>
        protected string _Trailer;
        /// <summary>
        /// Recreated by every DoPreview with one string column per bank field; DoConvert, TrimData
        /// and WriteActivityLog all work on whatever this table holds at the time.
        /// </summary>
        protected System.Data.DataTable _PreviewTable;
        /// <summary>
        /// Name of the preview column holding the amount; WriteActivityLog sums it per currency,
        /// and ValidateDataLength treats overflows in it in its own way.
        /// </summary>
        protected abstract string AmountFieldName { get; }
        /// <summary>
        /// Compared with fixed strings in WriteActivityLog, ValidateMandatoryFields and
        /// ValidateDataLength to turn on format-specific exceptions, and used in the group-by and
        /// reference error messages.
        /// </summary>
        protected abstract string FileFormatName { get; }

        /// <summary>
        /// Called by DoPreview once the source-level steps have finished and _totalRecordCount is
        /// set; if it leaves _PreviewTable without rows, DoPreview throws.
        /// </summary>
        protected abstract void GenerateOutputFormat();
        /// <summary>
        /// Runs last in DoPreview, DoConvert and TrimData, after the base length and mandatory
        /// checks, so it adds to the errors those checks have already collected.
        /// </summary>
        protected abstract void Validate();
        /// <summary>
        /// Left for subclasses to fill when they consolidate; the base class exposes
        /// _consolidatedData through the read-only ConsolidatedData property.
        /// </summary>
        protected System.Data.DataView _consolidatedDataView;
        protected System.Data.DataTable _consolidatedData;
        /// <summary>
        /// Set to true by failed mandatory checks, by length overflows in fields that are not
        /// auto-trimmable, and by AddValidationError when asked; DoConvert resets it, while
        /// DoPreview and TrimData leave it as it was.
        /// </summary>
        protected bool _ErrorAtMandatoryField = false;

        /// <summary>
        /// Number of preview rows, taken in DoPreview before GenerateOutputFormat and again at the
        /// end of DoConvert.
        /// </summary>
        protected int _totalRecordCount;
        /// <summary>
        /// Set to zero by DoPreview and by a non-consolidated DoConvert; any other value has to
        /// come from a subclass.
        /// </summary>
        protected int _consolidatedRecordCount;

        protected BaseFileFormat()
        {
            
        }

        /// <summary>
        /// Abstract per format; it takes the same user, source and output names that
        /// WriteActivityLog records.
        /// </summary>
        public abstract bool GenerateFile(string _userName, string _sourceFile, string _outputFile,  object _masterTemplate);

        /// <summary>
        /// Each format consolidates in its own way; ValidateGroupByAndReferenceFields is available
        /// to reject duplicate names and names outside GroupByFields and ReferenceFields before
        /// grouping.
        /// </summary>
        public abstract void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText);
        
        #region Public Properties

        public string SourceFormat
        {
            get
            {
                return _sourceFormat;
            }
            set
            {
                _sourceFormat = value;
            }
        }

        public string CommonTemplateName
        {
            get
            {
                return _commonTemplateName;
            }
            set
            {
                _commonTemplateName = value;
            }
        }

        public string MasterTemplateName
        {
            get
            {
                return _masterTemplateName;
            }
            set
            {
                _masterTemplateName = value;
            }
        }

        public string SourceFileName
        {
            get
            {
                return _sourceFileName;
            }
            set
            {
                _sourceFileName = value;
            }
        }

        public string WorksheetName
        {
            get
            {
                return _worksheetName;
            }
            set
            {
                _worksheetName = value;
            }
        }

        public string IntermediaryFileName
        {
            get
            {
                return _intermediaryFileName;
            }
            set
            {
                this._intermediaryFileName = value;
            }
        }

        /// <summary>
        /// Only checked, for Excel sources, in ValidateBeforeConversion; the base class does not
        /// use it otherwise.
        /// </summary>
        public int TransactionEndRow
        {
            get
            {
                return _transactionEndRow;
            }
            set
            {
                _transactionEndRow = value;
            }
        }
        /// <summary>
        /// Only checked, for TXT sources, in ValidateBeforeConversion.
        /// </summary>
        public int RemoveRowsFromEnd
        {
            get
            {
                return _removeRowsFromEnd;
            }
            set
            {
                _removeRowsFromEnd = value;
            }
        }

        public string EliminatedCharacter
        {
            get
            {
                return _EliminatedChar;
            }
            set
            {
                _EliminatedChar = value;
            }
        }

        /// <summary>
        /// ValidateBeforeConversion refuses to go on when this is empty.
        /// </summary>
        public string SaveLocation
        {
            get
            {
                return _saveLocation;
            }
            set
            {
                _saveLocation = value;
            }
        }			

        public string OutputFileName
        {
            get
            {
                return _outputFileName;
            }
            set
            {
                _outputFileName = value;
            }
        }

       

        public bool UseValueDate
        {
            get 
            { 
                return _useValueDate; 
            }
            set 
            { 
                _useValueDate = value; 
            }
        }

        public System.DateTime ValueDate
        {
            get
            {
                return _valueDate;
            }
            set
            {
                this._valueDate = value;
            }
        }

        public string DefinitionFile
        {
            get
            {
                return _definitionFile;
            }
            set
            {
                _definitionFile = value;
            }
        }

        public bool IsConsolidated
        {
            get
            {
                return this._isConsolidated;
            }

            set
            {
                this._isConsolidated = value;
            }
        }

        public string PaymentOption
        {
            get
            {
                return _paymentOption;
            }

            set
            {
                _paymentOption = value;
            }
        }

        public bool IsPositivePaymentOption
        {
            get
            {
                return this._isPositivePaymentOption;
            }
            set
            {
                this._isPositivePaymentOption = value;
            }
        }

        public bool IsNegativePaymentOption
        {
            get
            {
                return this._isNegativePaymentOption;
            }
            set
            {
                this._isNegativePaymentOption = value;
            }
        }     

        public bool IsCheckedSumAmount
        {
            get
            {
                return this._isCheckedSumAmount;
            }
            set
            {
                this._isCheckedSumAmount = value;
            }
        }
        
        public System.Data.DataTable PreviewDataTable
        {
            get
            {
                return this._PreviewTable;
            }
            set
            {
                this._PreviewTable = value;
            }
        }

        public System.Data.DataTable ConsolidatedData
        {
            get
            {
                return this._consolidatedData;
            }
        }

        public string Header
        {
            get
            {
                return _Header;
            }
        }

        public string Trailer
        {
            get
            {
                return _Trailer;
            }
        }

        /// <summary>
        /// Counts every recorded error, including length overflows of trimmable fields that do not
        /// raise IsErrorWithMandatoryFields.
        /// </summary>
        public int TotalErrors
        {
            get
            {
                return this._ValidationErrors.Count;
            }
        }

        public int TotalRecords
        {
            get
            {
                return this._totalRecordCount;
            }
        }

        public int ConsolidatedRecords
        {
            get
            {
                return this._consolidatedRecordCount;
            }
        }

        /// <summary>
        /// Also settable from outside, so a caller can clear the flag without running validation
        /// again.
        /// </summary>
        public bool IsErrorWithMandatoryFields
        {
            get
            {
                return _ErrorAtMandatoryField;
            }
            set
            {
                _ErrorAtMandatoryField = value;
            }
        }

        public FileFormatErrorCollection ValidationErrors
        {
            get
            {
                return _ValidationErrors;
            }
        }

        /// <summary>
        /// Goes through the virtual ValidGroupByFields, so a subclass override changes what callers
        /// are offered.
        /// </summary>
        public string[] GroupByFields
        {
            get
            {
                return ValidGroupByFields;
            }
        }

        public string[] ReferenceFields
        {
            get
            {
                return ValidReferenceFields;
            }
        }

        #endregion
        /// <summary>
        /// Hook that DoPreview calls only when UseValueDate is true, after GenerateSectorSelection
        /// and before GenerateOutputFormat; DoConvert never calls it, and the base version does
        /// nothing.
        /// </summary>
        protected virtual void ApplyValueDate()
        {
            

        }

        /// <summary>
        /// Hook that both DoPreview and DoConvert call after eliminated characters are removed and
        /// before the header, trailer and validation steps.
        /// </summary>
        protected virtual void FormatOutput()
        {

        }

        /// <summary>
        /// Populates the Group By Fields Combobox 
        /// </summary>
        /// <remarks>Populate ALL fields in the TblBankFields Dictionary Object except for the last field "Consolidate Field".</remarks>
        protected virtual string[] ValidGroupByFields
        {
            get
            {
                // Math.Max keeps the array size at zero when TblBankFields is empty, since a size
                // of -1 would throw. With the keys A, B and Consolidate Field, the size is 2.
                string[] lstGroupByField = new string[Math.Max(TblBankFields.Keys.Count - 1, 0)];
                string[] allFields = new string[TblBankFields.Keys.Count];

                // Copies the keys in the dictionary's enumeration order, and Array.Copy then takes
                // only the leading ones, so the key enumerated last is dropped.
                TblBankFields.Keys.CopyTo(allFields, 0);
                Array.Copy(allFields, lstGroupByField, lstGroupByField.Length);
                return lstGroupByField;
            }
        }
        /// <summary>
        /// Populates the Reference Field Combobox
        /// </summary>
        /// <remarks>Populate ALL fields that are in the File Format's reference field.</remarks>
        protected virtual string[] ValidReferenceFields
        {
            get
            {
                // Unless a subclass overrides it, the reference fields are exactly the group-by
                // fields, built afresh on each call.
                return ValidGroupByFields;
            }
        }

        /// <summary>
        /// Prepares the preview data from the filtered source data
        /// </summary>
        public void DoPreview(ref ICommonTemplate ObjDataModel, ref MasterTemplateList ObjMasterTemplateList, string dbConnectionString)
        {


            // The dollars flag is always set to the opposite of IsAmountInCents before any step
            // reads the data model.
            if (ObjDataModel.IsAmountInCents)
            {
                ObjDataModel.IsAmountInDollars = false;
            }
            else
            {
                ObjDataModel.IsAmountInDollars = true;
            }

            this.dbConnectionString = dbConnectionString;

            // Only references are kept; the steps below read _SourceData and _DataModel as they
            // are now, so changes to the filtered view before the preview ends would show up in
            // the lookups and calculations.
            _SourceData = ObjDataModel.FilteredSourceData;
            _DataModel = ObjDataModel;
            _MasterTemplateList = ObjMasterTemplateList;

            // A fresh table on each preview, so columns from an earlier mapping cannot carry over
            // into a new one.
            _PreviewTable = new DataTable("PreviewData");
            _ValidationErrors.Clear();

            // CopyMapping must run first: it builds the columns that ReadAllSourceData fills and
            // the Currency field that PopulateDecimalLengthForCurrency reads.
            CopyMapping();
            PopulateDecimalLengthForCurrency();
            ReadAllSourceData();

            // An empty filtered view stops the preview here, before any translation or output step
            // runs.
            if (_PreviewTable.Rows.Count == 0)
            {
                throw new Common.MyException.MagicException("There is no Source data for preview.");
            }   
            
            // Values that HelperModule treats as empty become "" first, so the translation, lookup
            // and string steps read plain strings instead of missing values.
            TranslateDBNullToEmptyString();
            // The order matters: translations see the raw mapped values, while lookups and
            // calculations then overwrite their target fields from the source row, so a calculated
            // field ignores any earlier translation of it. String manipulation and the bene
            // address step run last on the result.
            ApplyTranslation();
            ApplyLookup();
            ApplyCalculation();
            ApplyStringManipulation();
            BeneAddressStringManipulation();
            // Runs again because the lookup and format-specific steps can leave empty values
            // behind.
            TranslateDBNullToEmptyString();
            
            // A subclass signals a numeric fault by returning -1, and the preview then stops
            // silently: no output is generated, the record counts are not updated, and no
            // exception is raised.
            if (FixNumericData() == -1) return;

            GenerateSectorSelection();
            if (UseValueDate)
                ApplyValueDate();

            // Data is ready for preview
            _totalRecordCount = _PreviewTable.Rows.Count;
            // The consolidated count starts at zero for every preview; _totalRecordCount, set just
            // above, counts the rows before GenerateOutputFormat can add or remove any.
            _consolidatedRecordCount = 0;

            // The subclass turns the prepared rows into its output layout inside _PreviewTable.
            GenerateOutputFormat();

            if (_PreviewTable.Rows.Count == 0)
            {
                throw new MagicException("There is no converted data for Preview.");
            }
            // Clears empty values the output step may have left, so the eliminated-character and
            // length checks can call ToString on every cell.
            TranslateDBNullToEmptyString();

            // The removal is skipped for an empty value because string.Replace rejects an empty
            // search string.
            if (string.IsNullOrEmpty(_EliminatedChar) == false)
            {
                RemoveEliminatedCharacter();
            }
            FormatOutput();
            GenerateHeader();
            GenerateTrailer();
            // The base length check, the mandatory check and the subclass's Validate all add to
            // the one _ValidationErrors collection that was cleared at the start.
            ValidateDataLength();
            ValidateMandatoryFields();
            Validate();
        }

        /// <summary>
        /// Does not read the source again: it reuses _PreviewTable and TblBankFields from the last
        /// DoPreview on this instance, and without a preview first _PreviewTable is null and the
        /// first step throws. Its steps match the tail of DoPreview, except that the output step is
        /// GenerateOutputFormat1 and ConversionValidation runs last.
        /// </summary>
        public void DoConvert(ref ICommonTemplate ObjDataModel, ref MasterTemplateList ObjMasterTemplateList)
        {

            if (ObjDataModel.IsAmountInCents)
            {
                ObjDataModel.IsAmountInDollars = false;
            }
            else
            {
                ObjDataModel.IsAmountInDollars = true;
            }

            _DataModel = ObjDataModel;
            _MasterTemplateList = ObjMasterTemplateList;
            // Unlike DoPreview, a conversion starts with the blocking flag cleared, so only the
            // checks below decide it.
            _ErrorAtMandatoryField = false;
            _ValidationErrors.Clear();

            TranslateDBNullToEmptyString();
            GenerateSectorSelection();
            // A separate hook from GenerateOutputFormat, so a format can act differently when
            // converting than when previewing; the base version does nothing.
            GenerateOutputFormat1();
            TranslateDBNullToEmptyString();

            if (string.IsNullOrEmpty(_EliminatedChar) == false)
            {
                RemoveEliminatedCharacter();
            }

            FormatOutput();
            GenerateHeader();
            GenerateTrailer();
            ValidateDataLength();
            ValidateMandatoryFields();
            Validate();
            // Runs after Validate, as the final conversion-only check.
            ConversionValidation();

            // Data is ready for preview
            _totalRecordCount = _PreviewTable.Rows.Count;
            // Keeps the consolidated count from a consolidation run and zeroes it otherwise.
            if (_isConsolidated == false)
                _consolidatedRecordCount = 0;
        }

        /// <summary>
        /// Base version leaves _PreviewTable as DoPreview left it.
        /// </summary>
        protected virtual void GenerateOutputFormat1()
        {
            
        }
        /// <summary>
        /// Subclasses fill _Header here; called after FormatOutput and before the checks in both
        /// DoPreview and DoConvert.
        /// </summary>
        protected virtual void GenerateHeader()
        {
            
        }
        /// <summary>
        /// Subclasses fill _Trailer here, right after GenerateHeader.
        /// </summary>
        protected virtual void GenerateTrailer()
        {
            
        }
        /// <summary>
        /// Conversion-only hook, called by DoConvert after Validate; the base version adds no
        /// errors.
        /// </summary>
        protected virtual void ConversionValidation()
        {

        }

        /// <summary>
        /// Saves the output file in BR1 format
        /// </summary>
        /// <param name="strData"></param>
        public bool SaveTextToFile(ref string strData, string fileName)
        {
            // Overwrites any existing file; File.WriteAllText writes UTF-8 without a byte order
            // mark, and strData is not changed despite being passed by ref.
            System.IO.File.WriteAllText(fileName, strData);
            // True means the file exists after writing; a failed write throws before this line
            // rather than returning false.
            return System.IO.File.Exists(fileName);
        }

        /// <summary>
        /// Called from Validate for BoA to automatically trim the field that is above the required length to the required length
        /// </summary>
        public virtual void TrimData()
        {
            // Every row of _PreviewTable is trimmed, including any header and trailer rows the
            // format added. DataLength.Value throws when a trimmable field has no length, and that
            // failure, like a missing column, becomes a MagicException.
            try
            {
                foreach (DataRow objRow in _PreviewTable.Rows)
                {
                    foreach (string strField in AutoTrimmableFields)
                    {
                        // Cuts only values longer than the field length, keeping the leading
                        // characters: with a length of 10, "ABCDEFGHIJKL" becomes "ABCDEFGHIJ".
                        if (objRow[strField].ToString().Length > TblBankFields[strField].DataLength.Value)
                        {
                            objRow[strField] = objRow[strField].ToString().Substring(0, TblBankFields[strField].DataLength.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Common.MyException.MagicException("Error while Trimming Trimmable Fields: " + ex.Message.ToString());
            }

            // The checks run again on the trimmed data so the error list reflects it;
            // _ErrorAtMandatoryField is not reset here and keeps any true value from before.
            _ValidationErrors.Clear();
            ValidateDataLength();
            ValidateMandatoryFields();
            Validate();
        }
        /// <summary>
        /// Fields whose overflows TrimData may cut and which, through IsAutoTrimmable, never set
        /// _ErrorAtMandatoryField in ValidateDataLength.
        /// </summary>
        protected abstract string[] AutoTrimmableFields
        {
            get;
        }

        /// <summary>
        /// Called after preview to save the Activity Log
        /// Write all the required information to the Activity Log
        /// </summary>
        /// <param name="_userName"></param>
        /// <param name="_sourceFile"></param>
        /// <param name="_outputFile"></param>
        public void WriteActivityLog(string _userName, string _sourceFile, string _outputFile)
        {
            try
            {
                // Totals per currency code, kept in key order by the SortedList.
                SortedList<string, decimal> currencyTotal = new SortedList<string, decimal>();
                List<string> currencyCode = new List<string>();
                DataView dvSorByCurrency;
                

                // For this one format only the row count is logged, with no currency totals.
                if (FileFormatName.Equals("CARROTCustomer", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    HelperModule.Log_ConvertSourceFile(_userName, _sourceFile, _outputFile, _PreviewTable.Rows.Count.ToString(), null);
                }
                else
                {
                    if (TblBankFields.ContainsKey("Currency"))
                    {
                        // The Currency field's default value is read as a comma-separated list of
                        // codes, and each code gets a total starting at zero, so a code with no
                        // rows is logged as 0.00. A code listed twice makes SortedList.Add throw,
                        // which ends up in the activity-log error below.
                        currencyCode.AddRange( TblBankFields["Currency"].DefaultValue.Split(',') );
                        foreach (string code in currencyCode)
                        {
                            currencyTotal.Add(code,0.00M);
                        }
                       
                        // The DefaultView of _PreviewTable is filtered in place, and the filter
                        // for the last code is still set on it when the method returns.
                        dvSorByCurrency = _PreviewTable.DefaultView;
                        foreach (string code in currencyCode)
                        {
                            decimal runningTotal;

                            runningTotal = 0;

                            // With Currency "USD,EUR", a USD row of 10.50 and a USD row of 4.50,
                            // the USD filter finds both and logs 15.00, while EUR stays at 0.00.
                            dvSorByCurrency.RowFilter = "Currency='" + code + "'";
                            if (dvSorByCurrency.Count > 0)
                            {
                                foreach (DataRowView drv in dvSorByCurrency)
                                {
                                    // Convert.ToDecimal(string) parses with the current culture,
                                    // and an empty or non-numeric amount throws here.
                                    runningTotal += Convert.ToDecimal(drv.Row[AmountFieldName].ToString());
                                    currencyTotal[code] = runningTotal;
                                }
                            }
                        }
                        // The row count is the whole preview table, not the filtered view, so it
                        // includes rows whose currency is in none of the listed codes.
                        HelperModule.Log_ConvertSourceFile(_userName, _sourceFile, _outputFile, _PreviewTable.Rows.Count.ToString(), currencyTotal);
                    }
                    else
                    {
                        HelperModule.Log_ConvertSourceFile(_userName, _sourceFile, _outputFile, _PreviewTable.Rows.Count.ToString(), null);
                    }

                    
                }
            }
            catch (Exception ex)
            {
                // Every failure, including parse errors and logging errors, is rethrown as a plain
                // Exception carrying this prefix.
                throw new Exception("Error writing to Activity Log(WriteActivityLog) : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Called before preview to make sure all the required options has been filled.
        /// </summary>
        /// <remarks>
        /// Raise a magic exception if a value is not set </remarks>
        public void ValidateBeforeConversion()
        {
            try
            {
                // The checks run in a set order and the first missing value throws; the value date
                // is looked at only once both template and source names are present.
                if (HelperModule.IsNothingOrEmptyString(CommonTemplateName))
                {
                    throw new Common.MyException.MagicException(string.Format(MsgReader.GetString("E00000050"), "Common Template Name"));
                }
                else if (HelperModule.IsNothingOrEmptyString(SourceFileName))
                {
                    throw new ZALVALIX.MAGIC.Common.MyException.MagicException(string.Format(MsgReader.GetString("E00000050"), "Source File Name"));
                }
                else if (UseValueDate == true)
                {
                    if (HelperModule.IsDate(ValueDate))
                    {
                        // Only dates before today are rejected, so today's date passes.
                        if (ValueDate < DateTime.Today)
                        {
                            throw new ZALVALIX.MAGIC.Common.MyException.MagicException(string.Format(MsgReader.GetString("E03000010"), "Value Date"));
                        }
                    }
                    else
                    {
                        throw new ZALVALIX.MAGIC.Common.MyException.MagicException(string.Format(MsgReader.GetString("E03000010"), "Value Date"));
                    }

                }

                if (HelperModule.IsNothingOrEmptyString(SaveLocation))
                {
                    throw new ZALVALIX.MAGIC.Common.MyException.MagicException(string.Format(MsgReader.GetString("E00000050"), "Save Location"));
                }

                // A null SourceFormat makes ToUpper throw, and that failure comes out as the
                // generic conversion-validation error. Formats not listed here get no extra
                // checks.
                switch (this.SourceFormat.ToUpper())
                {
                    case "TXT":
                        if (HelperModule.IsNumeric(RemoveRowsFromEnd) == false)
                        {
                            throw new Common.MyException.MagicException("Please enter a valid Transaction End Row");
                        }
                        if (RemoveRowsFromEnd < 0)
                        {
                            throw new Common.MyException.MagicException(string.Format(MsgReader.GetString("E00000050"), "Remove Rows from End"));
                        }                        
                        break;
                    case "EXCEL":
                        if (HelperModule.IsNothingOrEmptyString(WorksheetName))
                        {
                            throw new Common.MyException.MagicException(string.Format(MsgReader.GetString("E00000050"), "Worksheet Name"));
                        }
                        if (HelperModule.IsNumeric(TransactionEndRow) == false)
                        {
                            throw new Common.MyException.MagicException("Please enter a valid Transaction End Row");
                        }
                        if (TransactionEndRow < 0)
                        {
                            throw new Common.MyException.MagicException(string.Format(MsgReader.GetString("E00000050"), "Transaction ends at Row"));
                        }                        
                        break;
                    case "SWIFT":
                        break;
                }

                

                string extension;
                extension = Path.GetExtension(SourceFileName);
                // The encoding check runs only when the source format is not EXCEL and the file
                // name does not end in .xls or .xlsx (in any letter case).
                if (this.SourceFormat.ToUpper() != "EXCEL" && (extension.ToUpper() == ".XLS" || extension.ToUpper() == ".XLSX") == false)
                {
                    // Only a file that HelperModule detects as code page 874 is rewritten; files
                    // in other encodings are read as they are.
                    if(HelperModule.GetFileEncoding(SourceFileName).Equals(Encoding.GetEncoding(874)))
                    {
                        string fileName = this.SourceFileName;
                        // The untouched original is kept beside the source as name + ".org",
                        // replacing any earlier backup.
                        string backupFileName = fileName + ".org";

                        //Backup the file
                        if (File.Exists(backupFileName))
                        {
                            // If the plain delete fails, the attributes are reset to Normal, which
                            // clears a read-only flag, and the delete is tried once more; a second
                            // failure throws.
                            try
                            {
                                File.Delete(backupFileName);
                            }
                            catch (System.Exception)
                            {
                                File.SetAttributes(backupFileName, System.IO.FileAttributes.Normal);
                                File.Delete(backupFileName);
                            }
                        }

                        // The copy has to be made before the rewrite below changes the file in
                        // place.
                        File.Copy(fileName, backupFileName);

                        //Get the existing text in code page 874 Encoding
                        StreamReader TIS_620 = new StreamReader(fileName, Encoding.GetEncoding(874));
                        // The whole file is decoded as code page 874 into memory before the same
                        // path is opened for writing.
                        string strExistText = TIS_620.ReadToEnd();
                        TIS_620.Close();

                        //Create the File To save the text in UTF-8 Encoding
                        var objEncoding = new System.Text.UTF8Encoding(true);
                        // UTF8Encoding(true) writes a byte order mark, and append set to false
                        // replaces the old contents, so later reads get UTF-8 text.
                        var objSourceFile = new System.IO.StreamWriter(fileName, false, objEncoding);

                        //Save the text to the UTF-8 encoded file
                        objSourceFile.Write(strExistText);
                        objSourceFile.Close();
                    }                    
                }
            }
            catch (Common.MyException.MagicException mexc)
            {
                // A MagicException is rethrown with the same message, so callers can still catch
                // it as a MagicException and show the message to the user.
                throw new Common.MyException.MagicException(mexc.Message.ToString());
            }
            catch (Exception ex)
            {
                // Any other failure, such as a file or encoding error, becomes a plain Exception
                // with this prefix.
                throw new Exception("Error on Conversion Validation(ValidateBeforeConversion) : " + ex.Message.ToString());
            }
        }

        
        /// <summary>
        /// Matches the exact, case-sensitive format name; its cases have to stay in step with those
        /// of CreateFileFormat, or a format could be created but have no editable field list, or
        /// the reverse.
        /// </summary>
        public static string[] GetEditableFields(string FileFormatName)
        {
            switch (FileFormatName)
            {
                case "EPS":
                    return EPSFormat.EditableFields;
                case "VPS":
                    return VPSFormat.EditableFields;
                case "iFTS":
                    return iFTSFormat.EditableFields;
                case "iFTS-2 MultiLine":
                    return iFTS2MultiLineFormat.EditableFields;
                case "iFTS-2 SingleLine":
                    return iFTS2SingleLineFormat.EditableFields;
                case "Mr.Omakase India":
                    return OMAKASEFormat.EditableFields;
                case "CWS":
                    return CWSFormat.EditableFields;
                case "BULKVN":
                    return BULKVNFormat.EditableFields;
                case "GCMS":
                    return GCMSFormat.EditableFields;
                case "iRTMSCI":
                    return iRTMSCIFormat.EditableFields;
                case "iRTMSGC":
                    return iRTMSGCFormat.EditableFields;
                case "iRTMSGD":
                    return iRTMSGDFormat.EditableFields;
                case "iRTMSRM":
                    return iRTMSRMFormat.EditableFields;
                case "OiRTMSCI":
                    return OiRTMSCIFormat.EditableFields;
                case "OiRTMSGC":
                    return OiRTMSGCFormat.EditableFields;
                case "OiRTMSGD":
                    return OiRTMSGDFormat.EditableFields;
                case "OiRTMSRM":
                    return OiRTMSRMFormat.EditableFields;
                case "Mr.Omakase India II":
                    return OMAKASEFormatII.EditableFields;
                case "GCMSPlus":
                    return GCMSPlusFormat.EditableFields;
                case "GCMSPlus ISO20022":
                    return GCMSPlusISO20022Format.EditableFields;
                case "FTI":
                    return FundsTransferInstructionFormat.EditableFields;
                case "FTI ACMS":
                    return FundsTransferInstructionFormatII.EditableFields;
                case "FTI ACMS ISO20022":
                    return FundsTransferInstructionISO20022Format.EditableFields;
                case "AutoDebit":
                    return AutoDebitFormat.EditableFields;
                case "AutoCheque":
                    return AutoChequeFormat.EditableFields;
                case "AutoCheque ACMS":
                    return AutoChequeFormatII.EditableFields;
                case "CARROTCustomer":
                    return CarrotCustomerDataFormat.EditableFields;
                case "CARROTInvoice":
                    return CarrotInvoiceDataFormat.EditableFields;
                case "GCMSPlusCreditData":
                    return GCMSPlusCreditDataFormat.EditableFields;
                case "FPS":
                    return FPSFormat.EditableFields;
                default:
                    // Any name not listed, including a different letter case, throws a
                    // MagicException listing the accepted names.
                    throw new Common.MyException.MagicException("Undefined Output File Format! Valid Output File Formats: EPS, VPS, iFTS, CWS, BULKVN, CARROTCUSTOMER, CARROTINVOICE, GCMS, GCMS Plus, iFTS-2 SingleLine, iFTS-2 MultiLine, Mr.Omakase India , Mr.Omakase India II , iRTMSCI, iRTMSGC, iRTMSGD, iRTMSRM, OiRTMSCI, OiRTMSGC, OiRTMSGD, OiRTMSRM, Funds Transfer Instruction, AutoDebit, AutoCheque, FPS");
            }
            
        }

        /// <summary>
        /// The factory behind every format instance; names are matched exactly and
        /// case-sensitively, and a new output format needs a case both here and in
        /// GetEditableFields.
        /// </summary>
        public static BaseFileFormat CreateFileFormat(string FileFormatName)
        {
            switch (FileFormatName)
            {
                case "EPS":
                    return new EPSFormat();
                case "VPS":
                    return new VPSFormat();
                case "iFTS":
                    return new iFTSFormat();
                case "iFTS-2 SingleLine":
                    return new iFTS2SingleLineFormat();
                case "iFTS-2 MultiLine":
                    return new iFTS2MultiLineFormat();
                case "Mr.Omakase India":
                    return new OMAKASEFormat();
                case "CWS":
                    return new CWSFormat();
                case "BULKVN":
                    return new BULKVNFormat();
                case "GCMS":
                    return new GCMSFormat();
                case "iRTMSCI":
                    return new iRTMSCIFormat();
                case "iRTMSGC":
                    return new iRTMSGCFormat();
                case "iRTMSGD":
                    return new iRTMSGDFormat();
                case "iRTMSRM":
                    return new iRTMSRMFormat();
                case "OiRTMSCI":
                    return new OiRTMSCIFormat();
                case "OiRTMSGC":
                    return new OiRTMSGCFormat();
                case "OiRTMSGD":
                    return new OiRTMSGDFormat();
                case "OiRTMSRM":
                    return new OiRTMSRMFormat();
                case "Mr.Omakase India II":
                    return new OMAKASEFormatII();
                case "GCMSPlus":
                    return new GCMSPlusFormat();
                case "GCMSPlus ISO20022":
                    return new GCMSPlusISO20022Format();
                case "FTI":
                    return new FundsTransferInstructionFormat();
                case "FTI ACMS":
                    return new FundsTransferInstructionFormatII();
                case "FTI ACMS ISO20022":
                    return new FundsTransferInstructionISO20022Format();
                case "AutoDebit":
                    return new AutoDebitFormat();
                case "AutoCheque":
                    return new AutoChequeFormat();
                case "AutoCheque ACMS":
                    return new AutoChequeFormatII();
                case "CARROTCustomer":
                    return new CarrotCustomerDataFormat();
                case "CARROTInvoice":
                    return new CarrotInvoiceDataFormat();
                case "GCMSPlusCreditData":
                    return new GCMSPlusCreditDataFormat();
                case "FPS":
                    return new FPSFormat();
                default:
                    // An unknown name throws instead of returning null, so callers always get a
                    // usable instance or an exception.
                    throw new Common.MyException.MagicException("Undefined Output File Format! Valid Output File Formats: EPS, VPS, iFTS, CWS, BULKVN, CARROTCUSTOMER, CARROTINVOICE, GCMS, GCMS Plus, iFTS-2 SingleLine, iFTS-2 MultiLine, " +
                        "Mr.Omakase India, Mr.Omakase India II, iRTMSCI, iRTMSGC, iRTMSGD, iRTMSRM, OiRTMSCI, OiRTMSGC, OiRTMSGD, OiRTMSRM, " +
                        "Funds Transfer Instruction, AutoDebit, AutoCheque, FPS");
            }

           
        }     


        /// <summary>
        /// Copy the Destination Format(Bank Field) and Default Value from the Master Template in order to transpose destination architecture
        /// Create columns in preview data table based on the Bank field count
        /// </summary>     
        /// <remarks>
        /// Bank Fieldname + Defaultvalue + ... etc are loaded
        /// </remarks>
        private void CopyMapping()
        {
            // Runs once per preview, after _PreviewTable is recreated; it copies the mapping from
            // the data model and then overlays the master template's settings on it.
            try
            {               
                // Cleared so that fields from a template used earlier are dropped before the new
                // mapping is added.
                TblBankFields.Clear();
                foreach (MapBankField objBankField in _DataModel.MapBankFields)
                {
                    MapBankField objMapBankField = new MapBankField();
                    // Each field is copied into a new MapBankField, so the later template overlays
                    // and the per-row source values are written to these copies. A duplicate bank
                    // field name makes Add throw, which surfaces as the generic mapping error.
                    objBankField.CopyTo(ref objMapBankField);
                    TblBankFields.Add(objMapBankField.BankField, objMapBankField);
                    _PreviewTable.Columns.Add(new System.Data.DataColumn(objMapBankField.BankField, typeof(string)));
                }

                MasterTemplateSharedFunction objSharedFunction = new MasterTemplateSharedFunction();
                if (_MasterTemplateList.IsFixed)
                {
                    MasterTemplateFixed objMasterTemplate = new MasterTemplateFixed();
                    // The template file path is the view folder joined with the template name,
                    // followed by the template file extension.
                    objMasterTemplate = objMasterTemplate.LoadFromFile2(string.Format("{0}{1}", Path.Combine(objSharedFunction.MasterTemplateViewFolder, _MasterTemplateList.TemplateName), objSharedFunction.MasterTemplateFileExtension));
                    foreach (MasterTemplateFixedDetail objFixedDetail in objMasterTemplate.MasterTemplateFixedDetailCollection)
                    {
                        //Default Value, Bank Length, Mandatory
                        TblBankFields[objFixedDetail.FieldName].DefaultValue = objFixedDetail.DefaultValue;
                        // Every field in the fixed template must already be a key in
                        // TblBankFields; a missing one throws KeyNotFoundException, which produces
                        // the compatibility message below.
                        TblBankFields[objFixedDetail.FieldName].DataLength = objFixedDetail.DataLength;
                        TblBankFields[objFixedDetail.FieldName].Mandatory = objFixedDetail.Mandatory;
                        // Include Decimal && Decimal Separator
                        TblBankFields[objFixedDetail.FieldName].IncludeDecimal = objFixedDetail.IncludeDecimal;
                        // Only fixed templates carry the decimal settings; the non-fixed branch
                        // leaves IncludeDecimal and DecimalSeparator as the mapping copy set them.
                        TblBankFields[objFixedDetail.FieldName].DecimalSeparator = objFixedDetail.DecimalSeparator;
                        // Include in Header && Include in Detail && Include in Trailer
                        TblBankFields[objFixedDetail.FieldName].Header = objFixedDetail.Header;
                        TblBankFields[objFixedDetail.FieldName].Detail = objFixedDetail.Detail;
                        TblBankFields[objFixedDetail.FieldName].Trailer = objFixedDetail.Trailer;
                        // Bank Sample Value
                        if (HelperModule.IsNothingOrEmptyString(objFixedDetail.DataSample))
                        {
                            // An empty or missing sample is stored as "", so readers of
                            // BankSampleValue never get null from a template.
                            TblBankFields[objFixedDetail.FieldName].BankSampleValue = "";
                        }
                        else
                        {
                            TblBankFields[objFixedDetail.FieldName].BankSampleValue = objFixedDetail.DataSample;
                        }
                        


                    }
                }
                else // Master Template is Non-Fixed
                {
                    MasterTemplateNonFixed objMasterTemplate = new MasterTemplateNonFixed();
                    // Loaded from the same folder and extension as fixed templates; only the
                    // detail type differs.
                    objMasterTemplate = objMasterTemplate.LoadFromFile2(string.Format("{0}{1}", Path.Combine(objSharedFunction.MasterTemplateViewFolder, _MasterTemplateList.TemplateName), objSharedFunction.MasterTemplateFileExtension));

                    // Add the Consolidate Field (Bank field) column when the mapping does not hold it
                    if (TblBankFields.Count == objMasterTemplate.MasterTemplateNonFixedDetailCollection.Count - 1)
                    {
                        TblBankFields.Add("Consolidate Field", new MapBankField());
                        _PreviewTable.Columns.Add(new System.Data.DataColumn("Consolidate Field", typeof(string)));
                    }
                    foreach (MasterTemplateNonFixedDetail objNonFixedDetail in objMasterTemplate.MasterTemplateNonFixedDetailCollection)
                    {
                        //Default Value, Bank Length, Mandatory
                        TblBankFields[objNonFixedDetail.FieldName].DefaultValue = objNonFixedDetail.DefaultValue;
                        TblBankFields[objNonFixedDetail.FieldName].DataLength = objNonFixedDetail.DataLength;
                        TblBankFields[objNonFixedDetail.FieldName].Mandatory = objNonFixedDetail.Mandatory;
                        // Include in Header && Include in Detail && Include in Trailer
                        TblBankFields[objNonFixedDetail.FieldName].Header = objNonFixedDetail.Header;
                        TblBankFields[objNonFixedDetail.FieldName].Detail = objNonFixedDetail.Detail;
                        TblBankFields[objNonFixedDetail.FieldName].Trailer = objNonFixedDetail.Trailer;
                        if (HelperModule.IsNothingOrEmptyString(objNonFixedDetail.DataSample))
                        {
                            // Same rule as for fixed templates: an empty sample is stored as "".
                            TblBankFields[objNonFixedDetail.FieldName].BankSampleValue = "";
                        }
                        else
                        {
                            TblBankFields[objNonFixedDetail.FieldName].BankSampleValue = objNonFixedDetail.DataSample;
                        }
                    }
                }

            }
            catch (KeyNotFoundException)
            {
                // A template field that the mapping lacks is reported as an incompatible common or
                // master template, with the steps to check.
                throw new Exception("Error on Mapping(CopyMapping) : " + Environment.NewLine + "Common Template or Master Template used is not compatible with this version. Please check the followings:" + Environment.NewLine + "1.) Ensure the program version is later than 3.13." + Environment.NewLine + "2.) Ensure the 'Consolidate Field' field is defined in master template." + Environment.NewLine + "3.) Ensure the'Consolidate Field' is listed at the end of bank fields list in Common template mapping.");
            }
            catch (Exception ex)
            {
                throw new Exception("Error on Mapping(CopyMapping) : " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Read all the records from the source file
        /// </summary>
        /// <remarks></remarks>
        protected virtual void ReadAllSourceData()
        {
            // Every source row makes one preview row, in the same order, which the lookup and
            // calculation steps depend on.
            try
            {
                System.Data.DataRow objPreviewRow;

                foreach (DataRowView objDataRowView in _SourceData)
                {
                    objPreviewRow = _PreviewTable.NewRow();
                    foreach (MapBankField objBankField in TblBankFields.Values)
                    {
                        foreach (MapSourceField objSrcField in objBankField.MappedSourceFields)
                        {
                            // The source values are written into the shared MapSourceField objects
                            // first, and must all be set before MappedValues is read below, since
                            // each bank field builds its value from its mapped source fields'
                            // current values. A source column missing from the view throws here.
                            objSrcField.SourceFieldValue = Convert.ToString(objDataRowView.Row[objSrcField.SourceFieldName]);
                        }
                    }
                    foreach (string strKey in TblBankFields.Keys)
                    {
                        // MappedValues is read once per field for each row, so the preview row
                        // holds the result for that source row only.
                        objPreviewRow[strKey] = TblBankFields[strKey].MappedValues;
                    }
                    _PreviewTable.Rows.Add(objPreviewRow);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error reading Source Data(ReadAllSourceData) : " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Apply Translation settings to the preview data table
        /// </summary>
        /// <remarks></remarks>
        protected virtual void ApplyTranslation()
        {
            try
            {
                foreach (DataRow objPreviewRow in _PreviewTable.Rows)
                {
                    foreach (TranslatorSetting objTrans in _DataModel.TranslatorSettings)
                    {
                        // A setting with an empty customer value replaces the field for every row;
                        // otherwise only values equal to it, ignoring case, are replaced. Settings
                        // apply in order on the same cell, so A to B followed by B to C turns A
                        // into C.
                        if (string.IsNullOrEmpty(objTrans.CustomerValue))
                        {
                            objPreviewRow[objTrans.BankFieldName] = objTrans.BankValue;
                        }
                        else if (objTrans.CustomerValue.Equals(objPreviewRow[objTrans.BankFieldName].ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            objPreviewRow[objTrans.BankFieldName] = objTrans.BankValue;

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error applying Translation Settings(ApplyTranslation) : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Apply Lookup settings to the preview data table
        /// </summary>
        /// <remarks></remarks>
        protected virtual void ApplyLookup()
        {
            try
            {
                // Counts preview rows in step with _SourceData rows, since the lookup key comes
                // from the source view, not from the preview cell.
                int intRowIndex = 0;
                foreach (DataRow objPreviewRow in _PreviewTable.Rows)
                {
                    foreach (ZALVALIX.MAGIC.CommonTemplate.LookupSetting objLookup in _DataModel.LookupSettings)
                    {
                        // Only the text before the first hyphen of the lookup value and key
                        // settings is used as the column name, so "Code-x" becomes "Code". The
                        // first table sets the field; the second and third tables, when named,
                        // append their results to it.
                        objPreviewRow[objLookup.BankFieldName] = GetLookupValue(objLookup.TableName, _SourceData[intRowIndex][objLookup.SourceFieldName].ToString(), objLookup.LookupValue.Split('-')[0], objLookup.LookupKey.Split('-')[0]);
                        if (!HelperModule.IsNothingOrEmptyString(objLookup.TableName2))
                        {
                            objPreviewRow[objLookup.BankFieldName] = objPreviewRow[objLookup.BankFieldName]?.ToString() + GetLookupValue(objLookup.TableName2, _SourceData[intRowIndex][objLookup.SourceFieldName].ToString(), objLookup.LookupValue2.Split('-')[0], objLookup.LookupKey2.Split('-')[0]);
                        }
                        if (!HelperModule.IsNothingOrEmptyString(objLookup.TableName3))
                        {
                            objPreviewRow[objLookup.BankFieldName] = objPreviewRow[objLookup.BankFieldName]?.ToString() + GetLookupValue(objLookup.TableName3, _SourceData[intRowIndex][objLookup.SourceFieldName].ToString(), objLookup.LookupValue3.Split('-')[0], objLookup.LookupKey3.Split('-')[0]);
                        }
                    }
                    intRowIndex++;
                }                     
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error applying Lookup Settings(ApplyLookup) : {0}", ex.Message));
            }
        }

        protected string GetLookupValue(string tableName, string conditionValue, string selectColumn, string conditionColumn)
        {
            // Blank table or column names are rejected up front with a MagicException; a null name
            // throws when Trim is called.
            if (tableName.Trim() == "")
                throw new Common.MyException.MagicException(" Table Name is Empty!, Please ensure there exists a Lookup Table");
            if (selectColumn.Trim() == "")
                throw new Common.MyException.MagicException(" Lookup Value Column Name is empty!, Please specify a lookup Value Column Name");
            if (conditionColumn.Trim() == "")
                throw new Common.MyException.MagicException(" Lookup Key Column name is empty!, Please specify a Lookup Key Column Name");
            // Identifiers are wrapped in brackets with any "]" doubled, and the condition value is
            // quoted with any "'" doubled, so "O'Neil" becomes 'O''Neil' and a column "a]b"
            // becomes [a]]b]. A null condition value is treated as "".
            String sSql = string.Format(" SELECT [{0}] FROM [{1}] WHERE [{2}] = '{3}' ", selectColumn.Replace("]", "]]"), tableName.Replace("]", "]]"), conditionColumn.Replace("]", "]]"), (conditionValue ?? "").Replace("'", "''"));
            // HelperModule.QueryTable runs the query, and its string result is the value stored in
            // the preview field.
            return HelperModule.QueryTable(sSql);

        }


        /// <summary>
        /// Apply Calculation settings to the preview data table
        /// </summary>
        /// <remarks></remarks>
        protected virtual void ApplyCalculation()
        {
            // Reads the operands from _SourceData rather than from the preview, so the earlier
            // translation and lookup steps do not change calculated results.
            decimal decCalculatedValue;
            decCalculatedValue = decimal.Zero;
            int intRowIndex = 0;
            try
            {
                foreach (DataRow objPreviewRow in _PreviewTable.Rows)
                {
                    foreach (CalculatedField objCal in _DataModel.CalculatedFields)
                    {
                        // Operand1 and Operand2 are combined first, then Operand3 is applied,
                        // strictly left to right. For 10, 4 and 2 with "-" then "*", the result is
                        // (10 - 4) * 2 = 12, not 10 - 8.
                        if (objCal.Operator1 == "+")
                        {
                            decCalculatedValue = Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand1]) + Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand2]);
                            
                        }
                        else if (objCal.Operator1 == "-")
                        {
                            decCalculatedValue = Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand1]) - Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand2]);

                        }
                        else if (objCal.Operator1 == "*")
                        {
                            decCalculatedValue = Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand1]) * Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand2]);

                        }
                        else
                        {
                            // Any Operator1 other than "+", "-" or "*" is treated as division, and
                            // a zero divisor throws, which is reported through the generic
                            // calculation error.
                            decCalculatedValue = Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand1]) / Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand2]);

                        }

                        // An Operator2 that is not one of the four operators leaves the first
                        // result as it is and ignores Operand3.
                        if (objCal.Operator2 == "+")
                        {
                            decCalculatedValue += Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand3]);
                        }
                        else if (objCal.Operator2 == "-")
                        {
                            decCalculatedValue -= Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand3]);
                        }
                        else if (objCal.Operator2 == "*")
                        {
                            decCalculatedValue *= Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand3]);
                        }
                        else if (objCal.Operator2 == "/")
                        {
                            decCalculatedValue /= Convert.ToDecimal(_SourceData[intRowIndex][objCal.Operand3]);
                        }

                        // The result is stored with decimal.ToString, so it uses the current
                        // culture's decimal separator.
                        objPreviewRow[objCal.BankFieldName] = decCalculatedValue.ToString();
                    }
                    intRowIndex++;
                }
            }
            catch (System.FormatException)
            {
                // The row number in this message is the zero-based index of the failing row;
                // missing values and other errors go to the generic message below.
                throw new Exception(string.Format("Error applying Calculation Settings(ApplyCalculation) at Row no: {0}, The value is not a number !", intRowIndex));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error applying Calculation Settings(ApplyCalculation) : {0}", ex.Message));
            }
        }
        /// <summary>
        /// Decodes again and again until a pass changes nothing, which always ends because a pass
        /// that changes the text makes it shorter.
        /// </summary>
        private string DecodeHtmlEntities(string input)
        {
            string previous;
            string current = input;

            do
            {
                previous = current;
                // Decoding repeats until the text stops changing, so names stored with multiple
                // encodings still match. For example, "LEFT &amp;amp; TRIM" decodes first to "LEFT
                // &amp; TRIM" and then to "LEFT & TRIM".
                current = System.Net.WebUtility.HtmlDecode(current);
            }
            while (previous != current);

            // Return the decoded string
            return current;
        }

        /// <summary>
        /// Apply String Manipulation settings to the preview data table
        /// </summary>
        /// <remarks></remarks>
        protected virtual void ApplyStringManipulation()
        {
            // Each setting works on the current value of its bank field, so several settings on
            // one field apply in order; empty values are left untouched.
            try
            {
                string strManipString;
                foreach (DataRow objPreviewRow in _PreviewTable.Rows)
                {
                    foreach (StringManipulation objStrMani in _DataModel.StringManipulations)
                    {
                        strManipString = objPreviewRow[objStrMani.BankFieldName].ToString();
                        if (strManipString == "")
                        {
                            
                        }
                        else
                        {

                        // Fix for String manipulation in Chinese Characters 
                        string DecodedHtml = DecodeHtmlEntities(objStrMani.FunctionName);
                        // Names are compared after HTML decoding, exactly and case-sensitively. A
                        // name matching no case leaves the value unchanged, though it is still
                        // written back.
                        switch (DecodedHtml)
                        {
                            case "LEFT":
                                // Substring throws when the requested length runs past the value,
                                // such as LEFT 5 on "ABC"; the whole step then fails with the
                                // string-manipulation error.
                                strManipString = strManipString.Substring(0, (int)objStrMani.NumberOfCharacters);
                                break;
                            case "RIGHT":
                                // RIGHT 2 on "ABCDE" gives "DE".
                                strManipString = strManipString.Substring(strManipString.Length - (int)objStrMani.NumberOfCharacters);
                                break;
                            case "SUBSTRING":
                                strManipString = strManipString.Substring((int)objStrMani.StartingPosition, (int)objStrMani.NumberOfCharacters);
                                break;
                            case "REMOVE":
                                // REMOVE deletes every occurrence of the selected text, not only
                                // the one at that position: start 0 and length 2 on "ABAB" selects
                                // "AB" and gives "".
                                strManipString = strManipString.Replace(strManipString.Substring((int)objStrMani.StartingPosition, (int)objStrMani.NumberOfCharacters), "");
                                break;
                            case "REMOVE LAST":
                                // REMOVE LAST 2 on "ABCDE" gives "ABC"; when the value is no
                                // longer than the count, the result is "".
                                if (strManipString.Length > (int)objStrMani.NumberOfCharacters)
                                {
                                    strManipString = strManipString.Substring(0, (int)(strManipString.Length - objStrMani.NumberOfCharacters));
                                }
                                else
                                {
                                    strManipString = "";
                                }
                                break;
                            case "TRIM":
                                strManipString = strManipString.Trim();
                                break;

                            // The trim variants cut first and trim afterwards, so the cut
                            // positions count any leading spaces.
                            case "LEFT & TRIM":
                                strManipString = strManipString.Substring(0, (int)objStrMani.NumberOfCharacters).Trim();
                                break;
                            case "RIGHT & TRIM":
                                strManipString = strManipString.Substring(strManipString.Length - (int)objStrMani.NumberOfCharacters).Trim();
                                break;
                            case "SUBSTRING & TRIM":
                                strManipString = strManipString.Substring((int)objStrMani.StartingPosition, (int)objStrMani.NumberOfCharacters).Trim();
                                break;
                            case "REMOVE & TRIM":
                                strManipString = strManipString.Replace(strManipString.Substring((int)objStrMani.StartingPosition, (int)objStrMani.NumberOfCharacters), "").Trim();
                                break;
                            case "REMOVE LAST & TRIM":
                                if (strManipString.Length > (int)objStrMani.NumberOfCharacters)
                                {
                                    strManipString = strManipString.Substring(0, (int)(strManipString.Length - objStrMani.NumberOfCharacters)).Trim();
                                }
                                else
                                {
                                    strManipString = "";
                                }
                                break;

                        }
                        objPreviewRow[objStrMani.BankFieldName] = strManipString;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error applying String Manipulation Settings(ApplyStringManipulation) : {0}", ex.Message));
            }
        }

        
        /// <summary>
        /// Runs over every column of the preview table, including columns that a subclass added,
        /// and stores "" wherever HelperModule reports a cell as nothing or empty.
        /// </summary>
        private void TranslateDBNullToEmptyString()
        {
            foreach (DataRow objPreviewRow in _PreviewTable.Rows)
            {
                foreach (DataColumn objPreviewColumn in _PreviewTable.Columns)
                {
                    if (HelperModule.IsNothingOrEmptyString(objPreviewRow[objPreviewColumn.ColumnName]))
                    {
                        objPreviewRow[objPreviewColumn.ColumnName] = "";
                    }
                    else if (objPreviewRow[objPreviewColumn.ColumnName].Equals(null))
                    {
                        objPreviewRow[objPreviewColumn.ColumnName] = "";
                    }
                }

            }

        }
        /// <summary>
        /// Format Data into buffer
        /// </summary>
        /// <remarks></remarks>
        protected virtual int FixNumericData()
        {
            // Base version reports success; a subclass that returns -1 ends DoPreview at that
            // point.
            return 0;
        }

        /// <summary>
        /// Hook that DoPreview runs after the numeric step and DoConvert runs first; the base
        /// version does nothing.
        /// </summary>
        protected virtual void GenerateSectorSelection()
        {
            // Default => Do Nothing
        }

        /// <summary>
        /// A row's value of a Temp field for sector selection: "" when the template has no such
        /// field, as a missing Temp list is the empty one.
        /// </summary>
        protected string TempValue(DataRow row, string field)
        {
            // With a template lacking the field, TempValue(row, "X") is "", and otherwise the
            // row's value as text.
            return TblBankFields.ContainsKey(field) ? row[field].ToString() : "";
        }
        /// <summary>
        /// Hook that DoPreview runs after the string manipulations and before the second
        /// empty-value pass.
        /// </summary>
        protected virtual void BeneAddressStringManipulation()
        {
            // Default => Do Nothing in order not to break the existing flow
        }

        /// <summary>
        /// Remove the specified eliminatd character from the data to be output
        /// </summary>
        /// <remarks></remarks>
        private void RemoveEliminatedCharacter()
        {
            // Only the bank field columns are touched, and the whole _EliminatedChar string is
            // removed each time it occurs: with "-", "12-34-5" becomes "12345".
            foreach (DataRow objPreviewRow in _PreviewTable.Rows)
            {
                foreach (string strKey in TblBankFields.Keys)
                {
                    // skip the empty values
                    if (objPreviewRow[strKey] != (object)"")
                    {
                        objPreviewRow[strKey] = objPreviewRow[strKey].ToString().Replace(_EliminatedChar, "");
                    }
                }
            }
        }

        /// <summary>
        /// Validate all data which is marked as a Mandatory field are filled with a value
        /// </summary>
        /// <remarks></remarks>
        protected virtual void ValidateMandatoryFields()
        {
            // Adds one error per empty mandatory field per row, with a one-based record number for
            // every row, including header and trailer rows.
            try
            {
                int intRowIndex = 0;
                foreach (DataRow objPreviewRow in _PreviewTable.Rows)
                {
                    foreach (string strKey in TblBankFields.Keys)
                    {
                        // This single format and field pair is exempt from the mandatory check.
                        if (FileFormatName == "EPS" && strKey == "Indicator")
                        {
                            // Indicator is not validated for EPS
                        }
                        else if (TblBankFields[strKey].Mandatory && (objPreviewRow[strKey] == null || HelperModule.IsNothingOrEmptyString(objPreviewRow[strKey].ToString())))
                        {
                            FileFormatError objValidationError = new FileFormatError();
                            objValidationError.ColumnName = strKey;
                            objValidationError.ColumnOrdinalNo = _PreviewTable.Columns[strKey].Ordinal + 1;
                            // The first row is labelled Header when the field is a header field,
                            // and the last row Trailer when it is a trailer field; with a single
                            // row that is both, Header wins.
                            if (TblBankFields[strKey].Header && intRowIndex == 0)
                            {
                                objValidationError.Description = string.Format(MsgReader.GetString("E09030160"), "Header", "", strKey);
                            }
                            else if (TblBankFields[strKey].Trailer && (intRowIndex + 1) == _PreviewTable.Rows.Count)
                            {
                                objValidationError.Description = string.Format(MsgReader.GetString("E09030160"), "Trailer", "", strKey);
                            }
                            else
                            {
                                objValidationError.Description = string.Format(MsgReader.GetString("E09030160"), "Record", intRowIndex + 1, strKey);
                            }

                            objValidationError.RecordNo = (intRowIndex + 1);
                            _ValidationErrors.Add(objValidationError);
                            // Any missing mandatory value raises the blocking flag; nothing in
                            // this method lowers it.
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    intRowIndex++;
                }
            }
            catch (Exception ex)
            {
                throw new MagicException("Error on validating Mandatory Fields: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Validate all data does not exceeds the length allowed for each Bank data length
        /// </summary>
        /// <remarks></remarks>
        protected virtual void ValidateDataLength()
        {
            // Compares each value's length with the field's DataLength, and a field without a
            // length throws here, which comes out as a MagicException.
            try
            {
                int intRowIndex = 0;
                int intColIndex;
                foreach (DataRow objPreviewRow in _PreviewTable.Rows)
                {
                    intColIndex = 0;
                    foreach (string strKey in TblBankFields.Keys)
                    {
                        // With a DataLength of 5, the value "ABCDEF" is one character too long and
                        // is recorded, unless one of the format exemptions below applies.
                        if (objPreviewRow[strKey].ToString().Length > TblBankFields[strKey].DataLength.Value) // exceed the max length
                        {
                            //make exception and ignore error for beneficiary account no. for FTI
                            if (_MasterTemplateList.OutputFormat.Equals("FTI") && strKey.Equals("Beneficiary Account"))
                            {
                                // For these format and field pairs an overflow is skipped
                                // entirely: no error is recorded and the flag is untouched.
                                continue;
                            }

                            //make exception and ignore error for Account Number for AutoDebit
                            else if (_MasterTemplateList.OutputFormat.Equals("AutoDebit") && strKey.Equals("Account Number"))
                            {
                                continue;
                            }
                            // Ignore the columns 36 to 44 and Information To Remitting Bank for GCMS Plus Data Length Validation
                            else if (_MasterTemplateList.OutputFormat.Equals("GCMSPlus") && ( (intColIndex >= 35 && intColIndex < 44) || (strKey.Equals("Information To Remitting Bank"))  ))
                            {
                            }
                            else
                            {

                                FileFormatError objValidationError = new FileFormatError();
                                objValidationError.ColumnName = strKey;
                                objValidationError.ColumnOrdinalNo = _PreviewTable.Columns[strKey].Ordinal + 1;
                                if (TblBankFields[strKey].Header && intRowIndex == 0)
                                {
                                    objValidationError.Description = string.Format(MsgReader.GetString("E09020050"), "Header", "", strKey, TblBankFields[strKey].DataLength);
                                    // Overflows in header and trailer rows are recorded with
                                    // record number 0, unlike the mandatory check, which always
                                    // records a row number.
                                    objValidationError.RecordNo = 0;
                                }
                                else if (TblBankFields[strKey].Trailer && (intRowIndex + 1) == _PreviewTable.Rows.Count)
                                {
                                    objValidationError.Description = string.Format(MsgReader.GetString("E09020050"), "Trailer", "", strKey, TblBankFields[strKey].DataLength);
                                    objValidationError.RecordNo = 0;
                                }
                                else
                                {
                                    objValidationError.Description = string.Format(MsgReader.GetString("E09020050"), "Record", intRowIndex + 1, strKey, TblBankFields[strKey].DataLength);
                                    objValidationError.RecordNo = (intRowIndex + 1);
                                }
                                _ValidationErrors.Add(objValidationError);

                                // Every overflow is recorded as an error, but for the amount field
                                // in the formats listed below it never raises the blocking flag.
                                if (strKey.Equals(AmountFieldName, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    switch (FileFormatName)
                                    {
                                        case "GCMS":
                                        case "BULKVN":
                                        case "iFTS":
                                            break; //Ignore Overflow error for amount

                                        default:
                                            // An overflow in an auto-trimmable field does not
                                            // raise the flag, since TrimData can cut it to length.
                                            if (!IsAutoTrimmable(strKey)) _ErrorAtMandatoryField = true;
                                            break;
                                    }
                                }
                                else
                                {
                                    if (!IsAutoTrimmable(strKey)) _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                        intColIndex++;
                    }
                    intRowIndex++;
                }

               
                
            }
            catch (Exception ex)
            {
                throw new MagicException("Error on validating Data Length: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Compared ignoring case, so "amount" matches a trimmable field named "Amount".
        /// </summary>
        protected bool IsAutoTrimmable(string field)
        {
            foreach (string trimmableField in AutoTrimmableFields)
            {
                if (trimmableField.Equals(field, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether groups already holds a filter text equal to filter as the preview table compares
        /// text (its CaseSensitive and Locale), so that a group the RowFilter matches is counted once.
        /// </summary>
        protected bool HasGroupFilter(List<string> groups, string filter)
        {
            // Applies the preview table's own case rule and locale, so when CaseSensitive is
            // false, Currency='usd' and Currency='USD' count as the same group.
            return groups.Exists(d => string.Compare(d, filter, !_PreviewTable.CaseSensitive, _PreviewTable.Locale) == 0);
        }

        private void PopulateDecimalLengthForCurrency()
        {
            // Without a Currency field there are no currency decimal settings, and
            // GetDecimalLengthForCurrency returns 0 for every code.
            if (!TblBankFields.ContainsKey("Currency"))
                return;

            // With a default value of "USD-2,JPY-0,EUR", USD maps to 2 and JPY to 0, while EUR is
            // skipped because it has no hyphen. A bad number or an already-present code fails Add
            // and is ignored, so the first value stored for a code is kept across previews.
            foreach (string element in TblBankFields["Currency"].DefaultValue.Split(','))
            {
                string[] CurrencyWithDecimal = element.Split('-');
                if (CurrencyWithDecimal.Length == 2) // format of Currency-DecimalLength
                {
                    try
                    {
                        TblDecimalLengthForCurrency.Add(CurrencyWithDecimal[0], Convert.ToInt32(CurrencyWithDecimal[1]));
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Compares every pair, ignoring case, so ["Amount", "amount"] is not unique; an empty or
        /// one-item list always passes.
        /// </summary>
        private bool IsUnique(ref List<string> values)
        {
            if (values.Count <= 1)
                return true;
            for (int index = 0; index <= values.Count - 2; index++)
            {
                for (int index2 = index + 1; index2 <= values.Count - 1; index2++)
                {
                    if (values[index].Equals(values[index2], StringComparison.InvariantCultureIgnoreCase))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Compared ignoring case, and ValidGroupByFields is rebuilt on each call.
        /// </summary>
        private bool IsValidGroupByField(string afield)
        {
            foreach (string groupByField in ValidGroupByFields)
            {
                if (groupByField.Equals(afield, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Compared ignoring case; unless overridden, the accepted names are the same as the
        /// group-by fields.
        /// </summary>
        private bool IsValidReferenceField(string afield)
        {
            foreach (string referenceField in ValidReferenceFields)
            {
                if (referenceField.Equals(afield, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        protected void ValidateGroupByAndReferenceFields(ref List<string> _groupBys, ref List<string> _ReferenceBys)
        {
            // Duplicates are reported before unknown names, and the first failure throws a
            // MagicException.
            if (IsUnique(ref _groupBys) == false)
                throw new MagicException("Duplicate Group By Fields were found!, Group By Fields must be unique.");
            if (IsUnique(ref _ReferenceBys) == false)
                throw new MagicException("Duplicate Reference Fields were found!, Reference Fields must be unique.");

            foreach (string strField in _groupBys)
            {
                if (IsValidGroupByField(strField) == false)
                    throw new MagicException(String.Format("Group by field \"{0}\" is not a valid Group By Field for \"{1}\"", strField, FileFormatName));
            }

            foreach (string strFlds in _ReferenceBys)
            {
                if (IsValidReferenceField(strFlds) == false)
                    throw new MagicException(String.Format("Reference field \"{0}\" is not a valid Reference Field for \"{1}\"", strFlds, FileFormatName));
            }
        }

        /// <summary>
        ///     Returns the Predefined Decimal Length for the currency code.
        /// </summary>
        /// <param name="CurrencyCode">Currency Code</param>
        /// <returns>Returns 0 if the Currency Code is not recognized</returns>

        protected int GetDecimalLengthForCurrency(String CurrencyCode)
        {
            // The lookup is case-sensitive, so "usd" does not find "USD" and gives 0.
            if (TblDecimalLengthForCurrency.ContainsKey(CurrencyCode))
            {
                return TblDecimalLengthForCurrency[CurrencyCode];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Lets subclasses record their own errors with the same fields as the base checks; the
        /// blocking flag is raised only when asked.
        /// </summary>
        protected void AddValidationError(string strField, int intFieldPosition, string strErrorDesc, int intRecordNo, bool IsErrorAtMandatoryField = false)
        {
            FileFormat.FileFormatError objValidationError = new FileFormat.FileFormatError();
            objValidationError.ColumnName = strField;
            objValidationError.ColumnOrdinalNo = intFieldPosition;
            objValidationError.Description = strErrorDesc;
            objValidationError.RecordNo = intRecordNo;
            _ValidationErrors.Add(objValidationError);
            if (IsErrorAtMandatoryField)
            {
                _ErrorAtMandatoryField = true;
            }
        }

        /// <summary>
        /// Each character here is replaced by a space in the removal helpers below; '@' is not in
        /// the list and is only handled by the helpers that turn it into "AT".
        /// </summary>
        internal static char[] NonSWIFTCharacters = new char[]
                {
                    '!',
                    '"',
                    '#',
                    '$',
                    '%',
                    '&',
                    '*',
                    ';',
                    '<',
                    '=',
                    '>',
                    '[',
                    '\\',
                    ']',
                    '^',
                    '_',
                    '`',
                    '{',
                    '|',
                    '}',
                    '~',
                    '\x7F'
                };

        /// <summary>
        /// Character positions where a hyphen or colon is replaced by a space; positions past the
        /// end of the value are skipped.
        /// </summary>
        internal static int[] ReplaceCharLocs = new int[]
                {
                    0,
                    35,
                    70,
                    105
                };

        internal static string RemoveNonSWIFTCharacters(string sFieldValue)
        {
            // "&" and "@" are spelled out first, before the listed characters are replaced, so
            // they come out as words rather than spaces.
            sFieldValue = sFieldValue.Replace("&", "AND");
            sFieldValue = sFieldValue.Replace("@", "AT");

            foreach (char ch in NonSWIFTCharacters)
            {
                sFieldValue = sFieldValue.Replace(ch, ' ');
            }

            System.Text.StringBuilder reference = new System.Text.StringBuilder(sFieldValue);

            // The positions are checked after the replacements, so they count characters of the
            // longer text: "-X&Y" becomes "-XANDY" and then " XANDY".
            foreach (int i in ReplaceCharLocs)
            {
                if (i < reference.Length)
                {
                    if (reference[i] == '-' || reference[i] == ':')
                    {
                        reference[i] = ' ';
                    }
                }
            }

            sFieldValue = reference.ToString();

            reference = null;

            return sFieldValue;
        }

        /// <summary>
        /// Unlike RemoveNonSWIFTCharacters, "&amp;" becomes a space here, not "AND", so "A&amp;B"
        /// gives "A B", and "@" is left unchanged.
        /// </summary>
        internal static string RemoveGCMSPlusInvalidCharacters(string sFieldValue)
        {
            foreach (char ch in NonSWIFTCharacters)
            {
                sFieldValue = sFieldValue.Replace(ch, ' ');
            }

            return sFieldValue;
        }

        /// <summary>
        /// Changes only the hyphens and colons at the listed positions, so "12:30" keeps its colon,
        /// since position 2 is not in the list.
        /// </summary>
        internal static string RemoveHyphenColon(string sFieldValue)
        {
            System.Text.StringBuilder reference = new System.Text.StringBuilder(sFieldValue);

            foreach (int i in ReplaceCharLocs)
            {
                if (i < reference.Length)
                {
                    if (reference[i] == '-' || reference[i] == ':')
                    {
                        reference[i] = ' ';
                    }
                }
            }

            sFieldValue = reference.ToString();

            reference = null;

            return sFieldValue;
        }

        /// <summary>
        /// Same word replacements and character list as RemoveNonSWIFTCharacters, but hyphens and
        /// colons at the listed positions are kept.
        /// </summary>
        internal static string RemoveIRTMSNonSWIFTCharacters(string sFieldValue)
        {
            sFieldValue = sFieldValue.Replace("&", "AND");
            sFieldValue = sFieldValue.Replace("@", "AT");

            foreach (char ch in NonSWIFTCharacters)
            {
                sFieldValue = sFieldValue.Replace(ch, ' ');
            }

            return sFieldValue;
        }
    }
}
