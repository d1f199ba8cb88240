/*
 * Builds a comma-separated bulk payment file from the shared preview table (_PreviewTable) and the
 * field definitions in TblBankFields. The overrides rewrite rows in place: value dates are either
 * set from ValueDate or split with slashes, amounts are divided by 100 when the data model holds
 * cents, and each row gets a running No with its amount reformatted with thousands separators.
 * Validation appends to the shared error list and raises _ErrorAtMandatoryField.
 * GenerateConsolidatedData groups the rows, replaces the preview table with the grouped result,
 * then re-runs numbering, header and every validation step in a fixed order. GenerateFile writes
 * the two-line header followed by one line per row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Bulk output format, Extends from BaseFileFormat
    /// </summary>
    /// <remarks></remarks>
    public class BULKVNFormat : BaseFileFormat
    {

        #region Private Members

        // fields of the class BULK

        // amount fieldname
        private static string _amountFieldName = "Amount";

        // editable fields
        private static string[] _editableFields = {"BulkNo", "No", "Value Date", "Bene", "BeneBank", "BeneCity_Province","BeneAC", "CCY", "Amount", "Remark" };

        // fields that are to be auto trimmed
        private static string[] _autoTrimmableFields = {"Bene", "BeneBank","BeneCity_Province","CCY"};

        //Fields that are to be validated for group operations
        private static string[] _validgroupbyFields = { "Customer Name", "Settlement Account", "BulkNo", "No", "Value Date", "Bene", "BeneBank", "BeneCity_Province", "BeneAC", "CCY", "Amount", "Remark" };

        #endregion


        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks></remarks>
        public BULKVNFormat()
        {

        }

        #endregion

        #region Public Members

        /// <summary>
        /// Returned as FileFormatName.
        /// </summary>
        public const string OutputFormatString = "BULKVN";
        #endregion

        #region "Overrides"

        protected override string[] AutoTrimmableFields
        {
            get { return _autoTrimmableFields; }
        }
        protected override string AmountFieldName
        {
            get { return _amountFieldName; }
        }
        protected override string FileFormatName
        {
            get { return OutputFormatString; }

        }
        //Property Return Editable FIelds Array
        public static string[] EditableFields
        {
            get
            {
                return _editableFields;
            }
        }
        protected override string[] ValidGroupByFields
        {
            get
            {
                return _validgroupbyFields;
            }
        }

        /// <summary>
        /// Returns the same array as ValidGroupByFields.
        /// </summary>
        protected override string[] ValidReferenceFields
        {
            get
            {
                return _validgroupbyFields;
            }
        }

       
        /// <summary>
        /// generate Header
        /// </summary>
        /// <remarks></remarks>
        protected override void GenerateHeader()
        {
            // The customer name and settlement account are read from the first row only, so the
            // preview table must hold at least one row when this runs; both values are wrapped in
            // double quotes.
            _Header = string.Empty;
            //Customer details followed by the names of columns
            _Header = string.Format("Customer Name:,\"{0}\", ,Settlement Account:,\"{1}\"", _PreviewTable.Rows[0]["Customer Name"].ToString(), _PreviewTable.Rows[0]["Settlement Account"].ToString());
            // The column line is fixed text rather than built from TblBankFields, so it must be
            // kept in step with the order in which GenerateFile writes the non-header fields.
            _Header = _Header + "\r\nBulkNo,No,Value Date,Bene,BeneBank,BeneCity_Province,BeneAC,CCY,Amount,Remark";
        }

        /// <summary>
        /// Add 'No' column to the output table
        /// </summary>
        /// <remarks></remarks>
        protected override void FormatOutput()
        {
            // start count from 1
            int _Index = 1;

            // Rows are numbered 1..n in their current table order; after consolidation this runs
            // on the table re-sorted by No, so the numbering follows that sort.
            foreach (DataRow _Row in _PreviewTable.Rows)
            {
                _Row["No"] = _Index;
                decimal testAmount;
                // Only amounts that parse are reformatted, e.g. 1234567.5 becomes "1,234,567.50"
                // and 0.5 becomes "0.50"; text that does not parse is left for Validate to report.
                if (decimal.TryParse(_Row["Amount"].ToString(), out testAmount))
                {
                    _Row["Amount"] = Convert.ToDecimal(_Row["Amount"].ToString()).ToString("##,##0.00");
                }

                _Index = _Index + 1;
            }
        }

        protected override void ApplyValueDate()
        {
            try
            {
                // loop thru all the rows and update the value date to date which has been applied by the user
               
                foreach (DataRow _Row in _PreviewTable.Rows)
                {
                    // The stored DateFormat uses upper-case D and Y, which are mapped to the .NET
                    // lower-case day and year specifiers (e.g. "DDMMYYYY" becomes "ddMMyyyy"),
                    // while M stays upper-case for month; formatting uses the en-US culture so the
                    // output does not depend on the machine's culture.
                    _Row["Value Date"] = ValueDate.ToString(TblBankFields["Value Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);
                }
            }
            catch (Exception exValuedate)
            {
                // Any failure, such as a missing "Value Date" field definition or an invalid
                // format string, is rethrown as a MagicException carrying the original message.
                throw new MagicException(string.Format("Error on Applying Value Date: {0}", exValuedate.Message));
            }
        }

        protected override void GenerateOutputFormat()
        {
            // Incremented before each row is processed, so the record number in the error messages
            // below is 1-based.
            int _recordNo = 0;
            try
            {
                foreach (DataRow _Row in _PreviewTable.Rows)
                {
                    _recordNo++;
                    //insert slashes in value dates for reformatting
                    if (_Row["Value Date"] != "" && _Row["Value Date"].ToString().Length > 5)
                    {
                        // The first two characters, the next two and the remainder are joined with
                        // slashes, e.g. "ABCDEFGH" becomes "AB/CD/EFGH"; the length check above
                        // keeps both Substring calls in range.
                        _Row["Value Date"] = string.Format("{0}/{1}/{2}", _Row["Value Date"].ToString().Substring(0, 2), _Row["Value Date"].ToString().Substring(2, 2), _Row["Value Date"].ToString().Substring(4));
                    }
                    if (_Row["Amount"] != "")
                    {
                        decimal amountValue;
                        if (Decimal.TryParse(_Row["Amount"].ToString(), out amountValue))
                        {
                            // Cents are converted to units, e.g. 12345 becomes 123.45; the row
                            // then holds a decimal, not a string.
                            if (_DataModel.IsAmountInCents)
                            {
                                _Row["Amount"] = (Convert.ToDecimal(_Row["Amount"].ToString()) / 100);
                            }
                        }
                    }
                }
            }
            catch (ArithmeticException)
            {
                // ArithmeticException, which also covers overflow, is reported with the 1-based
                // record number of the failing row.
                throw new MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", _recordNo, " Amount"));
            }
            catch (FormatException)
            {
                // A FormatException, e.g. from Convert.ToDecimal, is reported under a separate
                // message code with the same record number.
                throw new MagicException(string.Format(MsgReader.GetString("E09030190"), "Record ", _recordNo, " Amount"));
            }
        }

        /// <summary>
        /// Validate the records
        /// </summary>
        protected override void Validate()
        {
            // Zero-based here; every message and RecordNo below adds 1.
            int _recordNo = 0;
            decimal amountValue;
            foreach (DataRow _Row in _PreviewTable.Rows)
            {
                //1. EffectiveDate
                DateTime _dateResult = new DateTime(0);
                //If effective date is not future, then warning
                if (_Row["Value Date"].ToString() != "")
                {
                    // The date is parsed with "/" as separator against the field's DateFormat and
                    // returned through _dateResult. A past date and a weekend date each add their
                    // own error, so one row can get both; a value that does not parse adds only
                    // the format error.
                    if (HelperModule.IsDateDataType(_Row["Value Date"].ToString(), "/", TblBankFields["Value Date"].DateFormat, ref _dateResult, true))
                    {
                        if (_dateResult < DateTime.Today)
                        {
                            //Effective Date should be future
                            AddValidationError("Value Date", _PreviewTable.Columns["Value Date"].Ordinal + 1,
                                               string.Format(MsgReader.GetString("E09030070"),
                                                             new object[] {"Record", _recordNo + 1, "Value Date"}),
                                               _recordNo + 1, true);
                        }
                        //If Sunday or Saturday (is a holiday) then Warning
                        if (_dateResult.DayOfWeek == DayOfWeek.Saturday || _dateResult.DayOfWeek == DayOfWeek.Sunday)
                        {
                            //Invalid date.
                            AddValidationError(
                                "Value Date"
                                , _PreviewTable.Columns["Value Date"].Ordinal + 1
                                , string.Format(MsgReader.GetString("E09020030"), new object[] { "Record", _recordNo + 1, "Value Date" })
                                , _recordNo + 1, true
                                );
                        }
                    }
                    else
                    {
                        //Wrong date format
                        AddValidationError("Value Date", _PreviewTable.Columns["Value Date"].Ordinal + 1,
                                           string.Format(MsgReader.GetString("E09040020"),
                                                         new object[] {"Record", _recordNo + 1, "Value Date"}),
                                           _recordNo + 1, true);
                    }
                }
                //Debit Amount
                if (_Row["Amount"].ToString() != "")
                {
                    // Empty amounts are skipped; only non-empty text that is not a number is
                    // reported.
                    if (!Decimal.TryParse(_Row["Amount"].ToString(), out amountValue))
                    {
                        //when it is not a valid number
                        AddValidationError("Amount", _PreviewTable.Columns["Amount"].Ordinal + 1,
                                           string.Format(MsgReader.GetString("E09030020"),
                                                         new object[] {"Record", _recordNo + 1, "Amount"}),
                                           _recordNo + 1, true);
                    }
                }
                //RegEx for allowed characters

                string sPattern = "[^a-zA-Z0-9,':/\\-" + Regex.Escape("?().+") + "\\s]";

                // The pattern is a negated character class, so IsMatch is true when a value holds
                // at least one character other than letters, digits, comma, apostrophe, colon,
                // slash, hyphen, ?, (, ), ., + or whitespace, e.g. "A&B" matches on "&". The regex
                // is built again for every row.
                Regex regexPattern = new Regex(sPattern, RegexOptions.Compiled);

                //Check each column
                string[] columnNames = { "Customer Name", "Settlement Account", "BulkNo", "No", "Bene", "BeneBank", "BeneCity_Province",
                "BeneAC", "CCY", "Remark" };

                // Value Date and Amount are left out of this list because they have their own
                // checks above.
                foreach (string dyColumnName in columnNames)
                {
                    // Values are trimmed before the check, so leading or trailing characters are
                    // judged the same way as inner ones, and blank values are skipped.
                    if (_Row[dyColumnName].ToString().Trim().Length > 0 && regexPattern.IsMatch(_Row[dyColumnName].ToString().Trim()))
                    {
                        FileFormatError _Error = new FileFormatError();
                        _Error.ColumnName = dyColumnName;
                        _Error.ColumnOrdinalNo = _PreviewTable.Columns[dyColumnName].Ordinal + 1;
                        // A header field is reported once as a header error with RecordNo 0 when
                        // found on the first row; on later rows the same field is reported as a
                        // record error.
                        if (TblBankFields[dyColumnName].Header && _recordNo == 0)
                        {
                            _Error.Description = string.Format(MsgReader.GetString("E09020100"), "Header", "", dyColumnName);
                            _Error.RecordNo = 0;
                        }
                        else
                        {
                            _Error.Description = string.Format(MsgReader.GetString("E09020100"), "Record", _recordNo + 1, dyColumnName);
                            _Error.RecordNo = _recordNo + 1;
                        }
                        _ValidationErrors.Add(_Error);
                        // The error is added directly rather than through AddValidationError, so
                        // the mandatory-field flag is set here explicitly.
                        _ErrorAtMandatoryField = true;
                    }
                }

                // Incremented at the end of the loop, keeping the counter zero-based for the whole
                // row.
                _recordNo++;
            }
        }

        /// <summary>
        /// Consolidate with group and reference fields
        /// </summary>
        /// <param name="_groupByFields"></param>
        /// <param name="_referenceFields"></param>
        /// <param name="_appendText"></param>
        /// <remarks></remarks>
        public override void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText)
        {
            // With no group-by fields the preview table is left unchanged and nothing is
            // revalidated.
            if (_groupByFields.Count == 0)
            {
                return;
            }

            // sanity check on debit amount
            int _recordNo = 0;
            decimal amountValue;
            foreach (DataRow _Row in _PreviewTable.Rows)
            {
                _recordNo++;

                // check for debit amount exist
                if (_Row["Amount"] == null)
                {
                    // Every row is checked before any grouping; the first missing or unparseable
                    // amount stops consolidation, reported with its 1-based record number.
                    throw new MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _recordNo, "Amount"));
                }
                // Check for debit amount is valid number
                if (!Decimal.TryParse(_Row["Amount"].ToString(), out amountValue))
                {
                    throw new MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _recordNo, "Amount"));
                }
            }

            // Both lists are passed by reference, so they may be changed before the grouping call
            // uses them.
            ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);

            DataSetHelper dsHelper = new DataSetHelper();

            DataSet ds = new DataSet("PreviewDataSet");

            try
            {
                // The grouping reads a copy held in the helper's data set, so the preview table
                // stays intact until the grouped result is ready.
                ds.Tables.Add(_PreviewTable.Copy());
                dsHelper.ds = ds;
                // Groups the copy by the group-by fields, carrying the reference fields and append
                // text, with "Amount" passed as the amount column.
                DataTable dt = dsHelper.SelectGroupByInto3("output", ds.Tables[0], ref _groupByFields, ref _referenceFields, ref _appendText, "Amount");

                // The consolidated row count is taken from the grouped table before it is sorted
                // and copied back.
                _consolidatedRecordCount = dt.Rows.Count;

                _PreviewTable.Rows.Clear();
                DataView dv = dt.DefaultView;
                // The grouped rows are ordered by their existing No values and become the new
                // preview table; FormatOutput below then renumbers them from 1.
                dv.Sort = "No ASC";
                _PreviewTable = dv.ToTable();

                // Old errors are cleared so that the checks below report on the consolidated rows
                // only. FormatOutput runs first, and GenerateHeader needs the new table's first
                // row.
                ValidationErrors.Clear();
                FormatOutput();
                GenerateHeader();
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();
                ConversionValidation();

            }
            catch (Exception ex)
            {
                // Any failure, including a MagicException from the steps above, is rethrown as a
                // plain Exception with this prefix and the original message.
                throw new Exception("Error while consolidating records: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Generate the output file
        /// Concat the Header to main data and save 
        /// </summary>
        /// <param name="_userName"></param>
        /// <param name="_sourceFile"></param>
        /// <param name="_outputFile"></param>
        /// <param name="_objMaster"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            string _outputText = string.Empty;
            string _recText = string.Empty;
            string _seperator = ",";
            string _enclosureChar;
            int _recordno = 0;
            // Used to leave out the line break after the final row; with an empty table it is -1
            // and never matches.
            int _lastRecord = _PreviewTable.Rows.Count - 1;
            try
            {
                MasterTemplate.MasterTemplateNonFixed objMaster;
                // The type must match exactly, so a subclass of MasterTemplateNonFixed is
                // rejected.
                if (_objMaster.GetType() == typeof(MasterTemplate.MasterTemplateNonFixed))
                {
                    objMaster = (MasterTemplate.MasterTemplateNonFixed)_objMaster;
                }
                else
                {
                    throw new MagicException("Invalid master Template");
                }
                if (HelperModule.IsNothingOrEmptyString(objMaster.EnclosureCharacter))
                {
                    _enclosureChar = "";
                }
                else
                {
                    _enclosureChar = objMaster.EnclosureCharacter.Trim();
                }
                // The header from GenerateHeader, when set, is written first and ends with a line
                // break.
                if (_Header != "")
                {
                    _outputText = _outputText + _Header + "\r\n";
                }
                foreach (DataRow _Row in _PreviewTable.Rows)
                {
                    _recText = "";

                    // Fields are written in TblBankFields key order; header fields are skipped
                    // because their values are already in the header line.
                    foreach (string _strKey in TblBankFields.Keys)
                    {
                        if (!TblBankFields[_strKey].Header)
                        {
                            // handling -ve with right amounts
                            if (_strKey.Equals("Amount", StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (_Row[_strKey].ToString().StartsWith("-"))
                                {
                                    // The amount is rewritten in the row itself with its sign
                                    // kept, e.g. "-1234.5" becomes "-1,234.50"; the preview table
                                    // therefore holds the formatted text after the file is
                                    // generated.
                                    _Row[_strKey] = "-" + Math.Abs(Convert.ToDecimal(_Row[_strKey].ToString())).ToString("#,##0.00");
                                }
                                else
                                {
                                    _Row[_strKey] = Math.Abs(Convert.ToDecimal(_Row[_strKey].ToString())).ToString("#,##0.00");
                                }
                            }

                            // Remark gets no trailing comma, so the line ends cleanly only when
                            // Remark is the last non-header key.
                            if (_strKey.Equals("Remark", StringComparison.InvariantCultureIgnoreCase))
                            {
                                _seperator = "";
                            }
                            else
                            {
                                _seperator = ",";
                            }
                            if (_enclosureChar == "")
                            {
                                // With no enclosure character, BulkNo and No are written bare, and
                                // any other value is wrapped in double quotes unless it already
                                // starts and ends with one, e.g. ABC becomes "ABC".
                                switch (_strKey.ToUpper())
                                {
                                    case "BULKNO":
                                    case "NO":
                                        _recText = _recText + _Row[_strKey].ToString() + _seperator;
                                        break;
                                    default:
                                        if (_Row[_strKey].ToString().StartsWith("\"") && _Row[_strKey].ToString().EndsWith("\""))
                                        {
                                            _recText = _recText + _Row[_strKey]?.ToString() + _seperator;
                                        }
                                        else
                                        {
                                            _recText = _recText + "\"" + _Row[_strKey].ToString() + "\"" + _seperator;
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                // With an enclosure character set, every field, including BulkNo
                                // and No, is wrapped in it.
                                _recText = _recText + _enclosureChar + _Row[_strKey].ToString() + _enclosureChar + _seperator;
                            }
                        }
                    }
                    //add record and CrLf to the output file
                    _outputText = _outputText + _recText + (_recordno == _lastRecord ? "" : "\r\n");
                    _recordno = _recordno + 1;
                }
                // The result of SaveTextToFile is returned as the method's result.
                return SaveTextToFile(ref _outputText, _outputFile);
            }
            catch (Exception ex)
            {
                throw new Exception("Error on file generation : " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// validate if at least one for length, or amount not converted because 
        /// </summary>
        /// <remarks></remarks>
        protected override void ConversionValidation()
        {
            // Only amounts that parse are checked; when the amount text, including thousands
            // separators, is longer than the field's DataLength, the mandatory-field flag is
            // raised without adding an error entry, e.g. "1,234,567.89" (12 characters) against a
            // DataLength of 10.
            decimal amountValue;

            foreach (DataRow _Row in _PreviewTable.Rows)
            {
                // Debit amount
                if (decimal.TryParse(_Row[_amountFieldName].ToString(), out amountValue))
                {
                    if (_Row[_amountFieldName].ToString().Length > TblBankFields[_amountFieldName].DataLength.Value)
                    {
                        _ErrorAtMandatoryField = true;
                    }
                }
            }
        }

        #endregion


    }

}
