/*
 * Turns the preview table of invoice rows into a comma-separated cheque file: invoice amounts are
 * converted and formatted, rows are grouped by beneficiary code and payee name, and header/trailer
 * totals are stored in the first row. GenerateOutputFormat or GenerateConsolidatedData fills the
 * per-group totals, gives each group one reference ID and sorts the table by that ID so each
 * group's rows sit together. Validate then checks number formats, allowed characters and commas
 * row by row. GenerateFile writes one detail line for the first row of each reference ID, followed
 * by one item line for every row in the group.
 */
using System;
using System.Data;
using System.Text;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using System.Linq.Expressions;
namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Output formatter for the CWS cheque layout. It works on the inherited _PreviewTable,
    /// TblBankFields and validation state, and supplies its own field lists to the base class
    /// through the overridden properties.
    /// </summary>
    public class CWSFormat : BaseFileFormat
    {
        public CWSFormat() { }

        private static string _amountFieldName = "Invoice Amount";
        /// <summary>
        /// Declared with new, so code that reaches this type through a BaseFileFormat reference
        /// sees the base member, not this value.
        /// </summary>
        public new const string OutputFormatString = "CWS";
        /// <summary>
        /// Only these two columns can drive consolidation; both the grouping and the reference-ID
        /// loops test for these exact names in the group-by string.
        /// </summary>
        private static string[] _validgroupbyFields = new string[] { "Beneficiary Code", "Payee Name" };
        /// <summary>
        /// Invoice No. is the only reference field, which is why GenerateConsolidatedData prefixes
        /// append text to Invoice No. without checking which reference field was chosen.
        /// </summary>
        private static string[] _validreferenceFields = new string[] { "Invoice No." };
        private static string[] _editableFields = new string[] { "Invoice No.", "Invoice Date" };
        private static string[] _autoTrimmableFields = new string[] { "Record Type (H)", "Beneficiary Code", "Payee Name", "Invoice No.", "Record Type (D)", "Record Type (T)" };

        protected override string[] AutoTrimmableFields
        {
            get { return _autoTrimmableFields; }
        }
        /// <summary>
        /// Static and hidden with new, so it is read through the CWSFormat type rather than
        /// overridden like the other lists.
        /// </summary>
        public static new string[] EditableFields
        {
            get { return _editableFields; }
        }
        protected override string AmountFieldName
        {
            get { return _amountFieldName; }
        }

        protected override string FileFormatName
        {
            get { return OutputFormatString; }
        }

        protected override string[] ValidGroupByFields
        {
            get { return _validgroupbyFields; }
        }

        protected override string[] ValidReferenceFields
        {
            get { return _validreferenceFields; }
        }

        /// <summary>
        /// Builds the header line from the first preview row: each bank field flagged Header adds
        /// its value in TblBankFields order, separated by commas. If any field is flagged Header,
        /// the table needs at least one row, because Rows[0] is read directly.
        /// </summary>
        protected override void GenerateHeader()
        {
            _Header = string.Empty;

            foreach (MapBankField _bankField in TblBankFields.Values)
            {
                if (_bankField.Header)
                {
                    // The separator depends on the text built so far, not on a field count, so a
                    // leading empty value adds no comma.
                    if (_Header != "")
                    {
                        _Header += ",";
                    }

                    // Header values come only from row 0; the group totals are written there by
                    // GenerateOutputFormat and GenerateConsolidatedData.
                    _Header += _PreviewTable.Rows[0][_bankField.BankField].ToString();
                }
            }
        }

        /// <summary>
        /// Mirrors GenerateHeader for fields flagged Trailer, also reading only row 0, and has the
        /// same requirement of at least one row.
        /// </summary>
        protected override void GenerateTrailer()
        {
            _Trailer = string.Empty;

            foreach (MapBankField _bankField in TblBankFields.Values)
            {
                if (_bankField.Trailer)
                {
                    if (_Trailer != "")
                    {
                        _Trailer += ",";
                    }
                    _Trailer += _PreviewTable.Rows[0][_bankField.BankField].ToString();
                }
            }
        }

        /// <summary>
        /// Rewrites each Invoice Amount that parses as a decimal into text with at least two
        /// decimal places, using FormatAmount(decimal). Values that do not parse stay as they are,
        /// so Validate can still report them.
        /// </summary>
        protected override void FormatOutput()
        {
            foreach (DataRow _row in _PreviewTable.Rows)
            {
                decimal _inValidAmount;
                //Format the amount with 2 decimal point if the field holds a valid number
                if (decimal.TryParse(_row["Invoice Amount"].ToString(), out _inValidAmount))
                {
                    // Example: "12.5" becomes "12.50" and "7" becomes "7.00", while "1.234" keeps
                    // all three decimals.
                    _row["Invoice Amount"] = FormatAmount(Convert.ToDecimal(_row["Invoice Amount"].ToString()));
                }
            }

        }

        /// <summary>
        /// Converts Invoice Amount from cents to currency units when the data model says amounts
        /// are in cents. It changes the preview table in place, so calling it twice would divide by
        /// 100 twice.
        /// </summary>
        private void FormatAmount()
        {
            foreach (DataRow _row in _PreviewTable.Rows)
            {

                decimal _decResult;

                if (_row["Invoice Amount"] != "" && decimal.TryParse(_row["Invoice Amount"].ToString(), out _decResult))
                {
                    //if Amount In Cents, divide Amount By 100
                    if (_DataModel.IsAmountInCents)
                    {
                        // Example: 12345 cents becomes 123.45. The cell now holds a decimal, not
                        // the original text.
                        _row["Invoice Amount"] = Convert.ToDecimal(_row["Invoice Amount"]) / 100;
                    }
                }

            }
        }

        /// <summary>
        /// Fills the group totals, the header/trailer totals and the reference IDs for the default
        /// grouping by beneficiary code and payee name, then replaces _PreviewTable with a sorted
        /// copy. Rows are not merged: every invoice row stays, and each one is tagged with its
        /// group's figures.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            // The cents conversion must run before the copy below, so the grouped sums use
            // currency units.
            FormatAmount();

            //Header 'Total No. of Checks', 'Total Check Amount' and Trailer 'Total No. of Checks', 'Total Check Amount' calculated and populated for first record

            decimal _decResult;
            _decResult = 0;

            // Today's date in yyyyMMdd form is the first eight characters of every reference ID
            // created in this run.
            string _dueDateForId = DateTime.Now.ToString("yyyyMMdd");
            int _startforIDGrp = 0;
            string _CurrID = string.Empty;

            //Dataset for Masking Id
            DataSet _ds = new DataSet("PreviewDataSet");
            // Grouping runs on a copy held in its own DataSet, so the helper does not change the
            // live preview table.
            _ds.Tables.Add(_PreviewTable.Copy());

            DataSetHelper _DsHelper = new DataSetHelper(_ds);
            // Groups by Beneficiary Code and Payee Name, counting rows as TotalInvPerDetail and
            // summing Invoice Amount as ChequeAmt. The value returned through _decResult is used
            // below as the total check amount.
            DataTable _dt = _DsHelper.SelectGroupByInto2("output", _ds.Tables[0], "Beneficiary Code, Payee Name, count{Beneficiary Code}=TotalInvPerDetail, sum{Invoice Amount}=ChequeAmt", "", "Beneficiary Code, Payee Name", false, "ChequeAmt", ref _decResult);

            if (_dt.Rows.Count > 0)
            {
                // The S.No. of the last grouped row is written as the number of checks, and the
                // same figures go into both the header and the trailer columns of row 0, which
                // GenerateHeader and GenerateTrailer read.
                _PreviewTable.Rows[_startforIDGrp]["Total No. of Checks (H)"] = _dt.Rows[_dt.Rows.Count - 1]["S.No."].ToString();
                _PreviewTable.Rows[_startforIDGrp]["Total Check Amount (H)"] = FormatAmount(_decResult);
                _PreviewTable.Rows[_startforIDGrp]["Total No. of Checks (T)"] = _dt.Rows[_dt.Rows.Count - 1]["S.No."].ToString();
                _PreviewTable.Rows[_startforIDGrp]["Total Check Amount (T)"] = FormatAmount(_decResult);
            }

            int _p = 0;
            int _id = 0;
            string _strBC = "";
            string _strPN = "";
            _id = 0;
            // For each preview row, scans every grouped row; the cost is preview rows times
            // groups.
            for (_id = 0; _id <= _PreviewTable.Rows.Count - 1; _id++)
            {
                _strBC = _PreviewTable.Rows[_id]["Beneficiary Code"].ToString();
                _strPN = _PreviewTable.Rows[_id]["Payee Name"].ToString();
                _p = 0;
                for (; _p <= _dt.Rows.Count - 1; _p++)
                {
                    if (_strBC == _dt.Rows[_p]["Beneficiary Code"].ToString() &&
                       _strPN == _dt.Rows[_p]["Payee Name"].ToString())
                    {
                        // Every row in a group gets the same count and amount, so the later output
                        // can take them from whichever row begins the group.
                        _PreviewTable.Rows[_id]["Total Invoice No."] = _dt.Rows[_p]["TotalInvPerDetail"].ToString();
                        _PreviewTable.Rows[_id]["Check Amount"] = FormatAmount(Convert.ToDecimal(_dt.Rows[_p]["ChequeAmt"].ToString()));
                        _PreviewTable.Rows[_id]["Total Invoice Amount"] = FormatAmount(Convert.ToDecimal(_dt.Rows[_p]["ChequeAmt"].ToString()));
                        // Customer Code (T) is copied from Customer Code (H) on every matched row,
                        // so the trailer repeats the header's customer code.
                        _PreviewTable.Rows[_id]["Customer Code (T)"] = _PreviewTable.Rows[_id]["Customer Code (H)"];
                    }
                }
            }

            //Populating Reference ID for Masking
            int _counter = 1;
            int i = 0;
            // Assigns one reference ID per beneficiary code and payee name pair, in order of first
            // appearance. Rows that already have an ID are skipped and keep it.
            while (i <= _PreviewTable.Rows.Count - 1)
            {
                // A row filled by an earlier pass of the inner loop is skipped here, so each group
                // gets only one ID.
                if (_PreviewTable.Rows[i]["Reference ID (D)"].ToString() != "")
                {
                    i++;
                    continue;
                }
                else
                {
                    _strBC = _PreviewTable.Rows[i]["Beneficiary Code"].ToString();
                    _strPN = _PreviewTable.Rows[i]["Payee Name"].ToString();
                    // The counter is zero-padded to 17 digits after the 8-digit date, giving 25
                    // characters. Example: the third group gets the date followed by sixteen zeros
                    // and a 3. The fixed width makes text order match counter order when sorting.
                    _CurrID = string.Format("{0}{1:00000000000000000}", _dueDateForId, _counter);
                    _counter++;
                    _PreviewTable.Rows[i]["Reference ID (D)"] = _CurrID;
                    _PreviewTable.Rows[i]["Reference ID (I)"] = _CurrID;
                    _id = i + 1;
                    // Gives the same ID to every later row with an empty ID and the same
                    // beneficiary code and payee name.
                    while (_id <= _PreviewTable.Rows.Count - 1)
                    {
                        if (_PreviewTable.Rows[_id]["Reference ID (D)"].ToString() != "")
                        {
                            _id++;
                            continue;
                        }
                        else if (_strBC == _PreviewTable.Rows[_id]["Beneficiary Code"].ToString() &&
                                    _strPN == _PreviewTable.Rows[_id]["Payee Name"].ToString())
                        {
                            _PreviewTable.Rows[_id]["Reference ID (D)"] = _CurrID;
                            _PreviewTable.Rows[_id]["Reference ID (I)"] = _CurrID;
                        }
                        _id++;
                    }
                }
                i++;
            }

            // Sorting by Reference ID (D) puts each group's rows next to each other. GenerateFile
            // depends on this, because it starts a new detail line only when the ID changes from
            // the previous row.
            DataView _dv = _PreviewTable.DefaultView;
            _dv.Sort = "[Reference ID (D)] ASC";
            // ToTable creates a new table, so any reference to the old _PreviewTable no longer
            // reflects the sorted data.
            _PreviewTable = _dv.ToTable("PreviewData");
        }

        /// <summary>
        /// Checks every preview row and adds errors through AddValidationError or directly to
        /// _ValidationErrors, setting _ErrorAtMandatoryField for character and comma errors. Errors
        /// for detail data use 1-based record numbers, while header and trailer errors use record
        /// number 0.
        /// </summary>
        protected override void Validate()
        {
            try
            {
                // 0-based row index; messages and record numbers add 1, except for header and
                // trailer checks.
                int _recordNo = 0;
                decimal _decResult;
                _decResult = 0;

                foreach (DataRow _row in _PreviewTable.Rows)
                {
                    //---------------------Validate Field Data Type Start---------------------
                    DateTime _tmpDT = new DateTime();

                    // Uses the date format configured for the Invoice Date bank field.
                    if (!HelperModule.IsDateDataType(_row["Invoice Date"].ToString(), "", TblBankFields["Invoice Date"].DateFormat, ref _tmpDT, true))
                    {
                        AddValidationError("Invoice Date", _PreviewTable.Columns["Invoice Date"].Ordinal + 1, string.Format(MsgReader.GetString("E09040020"), "Record", _recordNo + 1, "Invoice Date"), _recordNo + 1, true);
                    }

                    if (_row["Check Amount"].ToString() != "")
                    {
                        if (decimal.TryParse(_row["Check Amount"].ToString(), out _decResult))
                        {
                            // Counts the digits after '.' in the parsed decimal's text. A decimal
                            // keeps trailing zeros from its input, so "12.500" fails just like
                            // "12.345", while "12.3" passes.
                            if (_decResult.ToString().IndexOf(".") > 0)
                            {
                                if (_decResult.ToString().Substring(_decResult.ToString().IndexOf(".") + 1).Length > 2)
                                {
                                    AddValidationError("Check Amount", _PreviewTable.Columns["Check Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Record", _recordNo + 1, "Check Amount"), _recordNo + 1, true);
                                }
                            }
                        }
                        else
                        {
                            AddValidationError("Check Amount", _PreviewTable.Columns["Check Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", _recordNo + 1, "Check Amount"), _recordNo + 1, true);
                        }
                    }

                    // Only checks that the count is numeric; whole numbers are not enforced.
                    if (_row["Total Invoice No."].ToString() != "")
                    {
                        if (!decimal.TryParse(_row["Total Invoice No."].ToString(), out _decResult))
                        {
                            AddValidationError("Total Invoice No.", _PreviewTable.Columns["Total Invoice No."].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", _recordNo + 1, "Total Invoice No."), _recordNo + 1, true);
                        }
                    }

                    if (_row["Total Invoice Amount"].ToString() != "")
                    {
                        if (decimal.TryParse(_row["Total Invoice Amount"].ToString(), out _decResult))
                        {
                            if (_decResult.ToString().IndexOf(".") > 0)
                            {
                                if (_decResult.ToString().Substring(_decResult.ToString().IndexOf(".") + 1).Length > 2)
                                {
                                    AddValidationError("Total Invoice Amount", _PreviewTable.Columns["Total Invoice Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Record", _recordNo + 1, "Total Invoice Amount"), _recordNo + 1, true);
                                }
                            }
                        }
                        else
                        {
                            AddValidationError("Total Invoice Amount", _PreviewTable.Columns["Total Invoice Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", _recordNo + 1, "Total Invoice Amount"), _recordNo + 1, true);
                        }
                    }

                    if (_row["Invoice Amount"].ToString() != "")
                    {
                        if (decimal.TryParse(_row["Invoice Amount"].ToString(), out _decResult))
                        {
                            // A negative Invoice Amount is reported, and the decimal-place check
                            // below still runs, so one value can raise two errors.
                            if (_decResult < 0)
                            {
                                AddValidationError("Invoice Amount", _PreviewTable.Columns["Invoice Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09020070"), "Record", _recordNo + 1, "Invoice Amount"), _recordNo + 1, true);
                            }
                            if (_decResult.ToString().IndexOf(".") > 0)
                            {
                                if (_decResult.ToString().Substring(_decResult.ToString().IndexOf(".") + 1).Length > 2)
                                {
                                    AddValidationError("Invoice Amount", _PreviewTable.Columns["Invoice Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Record", _recordNo + 1, "Invoice Amount"), _recordNo + 1, true);
                                }
                            }
                        }
                        else
                        {
                            AddValidationError("Invoice Amount", _PreviewTable.Columns["Invoice Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", _recordNo + 1, "Invoice Amount"), _recordNo + 1, true);
                        }
                    }
                    //---------------------Validate Field Data Type END---------------------
                    //---------------------Check for Special Characters Start---------------------
                    string str = @"[^a-zA-Z0-9" + Regex.Escape(".") + @"\-\s]";
                    // Matches any character that is not a letter, digit, dot, hyphen or
                    // whitespace. The pattern is built again for every row.
                    Regex regex = new Regex(str, RegexOptions.Compiled);

                    // Customer Code (H) is a header field but is checked on every row; the
                    // header-style message is used only for row 0.
                    string[] specialcharfields = new string[] {
                    "Customer Code (H)"
                    ,"Customer Code (T)"
                    ,"Beneficiary Code"
                    ,"Payee Name"
                    ,"Invoice No."
                    };

                    foreach (string _strFields in specialcharfields)
                    {
                        if (_row[_strFields].ToString().Trim().Length > 0)
                        {
                            // \s allows tabs in the pattern, so tabs are caught by this separate
                            // check on the untrimmed value.
                            if (regex.IsMatch(_row[_strFields].ToString().Trim()) || _row[_strFields].ToString().Contains("\t"))
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = _strFields;
                                error.ColumnOrdinalNo = _PreviewTable.Columns[_strFields].Ordinal + 1;
                                // Only the first row reports header fields as "Header" with record
                                // number 0; later rows report the same field as a numbered record.
                                if (TblBankFields[_strFields].Header && _recordNo == 0)
                                {
                                    error.Description = string.Format(MsgReader.GetString("E09020100"), "Header", "", _strFields);
                                    error.RecordNo = 0;
                                }
                                else
                                {
                                    error.Description = string.Format(MsgReader.GetString("E09020100"), "Record", _recordNo + 1, _strFields);
                                    error.RecordNo = _recordNo + 1;
                                }
                                _ValidationErrors.Add(error);
                                // Character errors set _ErrorAtMandatoryField, the same as the
                                // errors that pass true to AddValidationError.
                                _ErrorAtMandatoryField = true;
                            }

                        }
                    }
                    //---------------------Check for Special Characters END---------------------

                    //---------------------Check for Comma Start---------------------
                    str = @",";
                    // Rejects commas in every bank field, because GenerateHeader, GenerateTrailer
                    // and GenerateFile all join values with commas.
                    regex = new Regex(str, RegexOptions.Compiled);

                    foreach (string _strFields in TblBankFields.Keys)
                    {
                        // The amount field is skipped here; its numeric check above already
                        // rejects values with separators that do not parse.
                        if (_strFields == AmountFieldName)
                        {
                            continue;
                        }

                        if (_row[_strFields].ToString().Trim().Length > 0)
                        {
                            if (regex.IsMatch(_row[_strFields].ToString().Trim()))
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = _strFields;
                                error.ColumnOrdinalNo = _PreviewTable.Columns[_strFields].Ordinal + 1;
                                if (TblBankFields[_strFields].Header && _recordNo == 0)
                                {
                                    error.Description = string.Format(MsgReader.GetString("E09020101"), "Header", "", _strFields);
                                    error.RecordNo = 0;
                                }
                                else
                                {
                                    error.Description = string.Format(MsgReader.GetString("E09020101"), "Record", _recordNo + 1, _strFields);
                                    error.RecordNo = _recordNo + 1;
                                }
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }

                    //---------------------Check for Comma END---------------------
                    //---------------------Validate Field for Header & Trailer Start---------------------
                    if (_recordNo == 0)
                    {
                        // Header and trailer totals are checked only on the first row, where they
                        // are stored.
                        if (_row["Total Check Amount (H)"].ToString() != "")
                        {
                            if (decimal.TryParse(_row["Total Check Amount (H)"].ToString(), out _decResult))
                            {
                                if (_decResult.ToString().IndexOf(".") > 0)
                                {
                                    if (_decResult.ToString().Substring(_decResult.ToString().IndexOf(".") + 1).Length > 2)
                                    {
                                        // Uses record number 0 and "Header" or "Trailer" instead
                                        // of a row number.
                                        AddValidationError("Total Check Amount (H)", _PreviewTable.Columns["Total Check Amount (H)"].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Header", "", "Total Check Amount (H)"), _recordNo, true);
                                    }
                                }
                            }
                            else
                            {
                                AddValidationError("Total Check Amount (H)", _PreviewTable.Columns["Total Check Amount (H)"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Header", "", "Total Check Amount (H)"), _recordNo, true);
                            }
                        }

                        if (_row["Total Check Amount (T)"].ToString() != "")
                        {
                            if (decimal.TryParse(_row["Total Check Amount (T)"].ToString(), out _decResult))
                            {
                                if (_decResult.ToString().IndexOf(".") > 0)
                                {
                                    if (_decResult.ToString().Substring(_decResult.ToString().IndexOf(".") + 1).Length > 2)
                                    {
                                        AddValidationError("Total Check Amount (T)", _PreviewTable.Columns["Total Check Amount (T)"].Ordinal + 1, string.Format(MsgReader.GetString("E09050070"), "Trailer", "", "Total Check Amount (T)"), _recordNo, true);
                                    }
                                }
                            }
                            else
                            {
                                AddValidationError("Total Check Amount (T)", _PreviewTable.Columns["Total Check Amount (T)"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Trailer", "", "Total Check Amount (T)"), _recordNo, true);
                            }
                        }
                    }
                    //---------------------Validate Field for Header & Trailer End---------------------
                    _recordNo++;
                }

            }
            catch (Exception ex)
            {
                // Any exception is rethrown as a new exception carrying only the original message
                // text.
                throw new Exception("Error on validation: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Redoes grouping for the fields the user chose, optionally flipping the sign of invoice
        /// amounts and prefixing Invoice No. It then rebuilds reference IDs, sorts, reformats and
        /// revalidates everything. If the group-by list is empty, it returns without changing
        /// anything.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText)
        {
            // If nothing is selected to group by, the existing table, IDs and validation errors
            // stay as they are.
            if (_groupByFields.Count == 0)
            {
                return;
            }
            int _recordNo = 0;
            string _groupby = "";
            decimal _decResult;
            _decResult = 0;
            DataSetHelper _DsHelper = new DataSetHelper();
            DataSet _ds = new DataSet("PreviewDataSet");

            decimal _decResultSUM;
            _decResultSUM = 0;

            string _dueDateForId = DateTime.Now.ToString("yyyyMMdd");
            int _startforIDGrp = 0;
            string _CurrID = string.Empty;

            // Validate the values that are going to be selected. if Not in master template, remove 
            ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);

            // Builds a comma-separated list, for example "Beneficiary Code,Payee Name". Later
            // tests use Contains on this text, so they match substrings.
            foreach (string _gb in _groupByFields)
            {
                if (_groupby == "") //Default
                {
                    _groupby = _gb;
                }
                else
                {
                    _groupby = _groupby + "," + _gb;
                }
            }


            try
            {
                // && binds tighter than ||, so amounts are negated when a negative option meets
                // "+" or a positive option meets "-".
                if (_isNegativePaymentOption == true && _paymentOption == "+" || _isPositivePaymentOption == true && _paymentOption == "-")
                {
                    //multiple Invoice by -1
                    foreach (DataRow _row in _PreviewTable.Rows)
                    {
                        if (_row["Invoice Amount"] != "" && decimal.TryParse(_row["Invoice Amount"].ToString(), out _decResult))
                        {
                            _row["Invoice Amount"] = (_decResult * (-1)).ToString();
                        }
                    }
                }

                // The grouping reads this copy, taken after the sign change, so the cheque and
                // header totals carry the same sign as the invoice amounts.
                _ds.Tables.Add(_PreviewTable.Copy());
                _DsHelper.ds = _ds;


                // The selected columns go into the field list only if they appear in the group-by
                // text. This keeps the grouped table's columns in line with the keys passed as the
                // group-by argument.
                DataTable _dt = _DsHelper.SelectGroupByInto2("output", _ds.Tables[0],
                    (_groupby.Contains("Beneficiary Code") ? " Beneficiary Code, " : "") +
                    (_groupby.Contains("Payee Name") ? " Payee Name, " : "") +
                     "count{Beneficiary Code}=TotalInvPerDetail, sum{Invoice Amount}=ChequeAmt", "", _groupby, false, "ChequeAmt", ref _decResultSUM);

                if (_dt.Rows.Count > 0)
                {
                    // Totals go into row 0, as in GenerateOutputFormat, but here they are
                    // formatted with "0.00", so they are rounded to two places instead of being
                    // passed through FormatAmount.
                    _PreviewTable.Rows[_startforIDGrp]["Total No. of Checks (H)"] = _dt.Rows[_dt.Rows.Count - 1]["S.No."].ToString();
                    _PreviewTable.Rows[_startforIDGrp]["Total Check Amount (H)"] = string.Format("{0:0.00}", _decResultSUM);
                    _PreviewTable.Rows[_startforIDGrp]["Total No. of Checks (T)"] = _dt.Rows[_dt.Rows.Count - 1]["S.No."].ToString();
                    _PreviewTable.Rows[_startforIDGrp]["Total Check Amount (T)"] = string.Format("{0:0.00}", _decResultSUM);
                }

                int _p = 0;
                int _id = 0;
                string _strBC = "";
                string _strPN = "";

                _id = 0;
                // Matching follows the chosen keys: both keys, only the beneficiary code, or only
                // the payee name. Each branch writes the same figures.
                for (_id = 0; _id <= _PreviewTable.Rows.Count - 1; _id++)
                {
                    _strBC = _PreviewTable.Rows[_id]["Beneficiary Code"].ToString();
                    _strPN = _PreviewTable.Rows[_id]["Payee Name"].ToString();

                    _p = 0;
                    for (; _p <= _dt.Rows.Count - 1; _p++)
                    {
                        // This is tested for each pair of rows, but it depends only on _groupby,
                        // so every pair takes the same branch.
                        if (_groupby.Contains("Beneficiary Code") && _groupby.Contains("Payee Name"))
                        {
                            if (_strBC == _dt.Rows[_p]["Beneficiary Code"].ToString() &&
                               _strPN == _dt.Rows[_p]["Payee Name"].ToString())
                            {
                                _PreviewTable.Rows[_id]["Total Invoice No."] = _dt.Rows[_p]["TotalInvPerDetail"].ToString();
                                _PreviewTable.Rows[_id]["Check Amount"] = Convert.ToDecimal(_dt.Rows[_p]["ChequeAmt"]).ToString("0.00");
                                _PreviewTable.Rows[_id]["Total Invoice Amount"] = Convert.ToDecimal(_dt.Rows[_p]["ChequeAmt"]).ToString("0.00");

                                _PreviewTable.Rows[_id]["Customer Code (T)"] = _PreviewTable.Rows[_id]["Customer Code (H)"];

                                // The prefix is added only when there is exactly one reference
                                // field and one append text. It is applied once for each matching
                                // grouped row.
                                if (_referenceFields.Count == 1 && _appendText.Count == 1)
                                {
                                    _PreviewTable.Rows[_id]["Invoice No."] = _appendText[0] + _PreviewTable.Rows[_id]["Invoice No."].ToString();
                                }
                            }
                        }
                        else if (_groupby.Contains("Beneficiary Code"))
                        {
                            if (_strBC == _dt.Rows[_p]["Beneficiary Code"].ToString())
                            {
                                _PreviewTable.Rows[_id]["Total Invoice No."] = _dt.Rows[_p]["TotalInvPerDetail"].ToString();
                                _PreviewTable.Rows[_id]["Check Amount"] = Convert.ToDecimal(_dt.Rows[_p]["ChequeAmt"]).ToString("0.00");
                                _PreviewTable.Rows[_id]["Total Invoice Amount"] = Convert.ToDecimal(_dt.Rows[_p]["ChequeAmt"]).ToString("0.00");

                                _PreviewTable.Rows[_id]["Customer Code (T)"] = _PreviewTable.Rows[_id]["Customer Code (H)"];

                                if (_referenceFields.Count == 1 && _appendText.Count == 1)
                                {
                                    _PreviewTable.Rows[_id]["Invoice No."] = _appendText[0] + _PreviewTable.Rows[_id]["Invoice No."].ToString();
                                }
                            }
                        }
                        else if (_groupby.Contains("Payee Name"))
                        {
                            if (_strPN == _dt.Rows[_p]["Payee Name"].ToString())
                            {
                                _PreviewTable.Rows[_id]["Total Invoice No."] = _dt.Rows[_p]["TotalInvPerDetail"].ToString();
                                _PreviewTable.Rows[_id]["Check Amount"] = Convert.ToDecimal(_dt.Rows[_p]["ChequeAmt"]).ToString("0.00");
                                _PreviewTable.Rows[_id]["Total Invoice Amount"] = Convert.ToDecimal(_dt.Rows[_p]["ChequeAmt"]).ToString("0.00");

                                _PreviewTable.Rows[_id]["Customer Code (T)"] = _PreviewTable.Rows[_id]["Customer Code (H)"];

                                if (_referenceFields.Count == 1 && _appendText.Count == 1)
                                {
                                    _PreviewTable.Rows[_id]["Invoice No."] = _appendText[0] + _PreviewTable.Rows[_id]["Invoice No."].ToString();
                                }
                            }
                        }

                    }
                }

                //Populating Reference ID for Masking
                foreach (DataRow _dr in _PreviewTable.Rows)
                {
                    // Unlike GenerateOutputFormat, all existing IDs are cleared first, so every
                    // row gets a new ID based on the current grouping.
                    _dr["Reference ID (D)"] = "";
                    _dr["Reference ID (I)"] = "";
                }

                int _counter = 1;
                int i = 0;
                // Same first-appearance numbering as GenerateOutputFormat, but the inner match
                // uses only the chosen keys. Row 0 gets counter 1, the smallest ID, so its group
                // sorts first.
                while (i <= _PreviewTable.Rows.Count - 1)
                {
                    if (_PreviewTable.Rows[i]["Reference ID (D)"].ToString() != "")
                    {
                        i++;
                        continue;
                    }
                    else
                    {
                        _strBC = _PreviewTable.Rows[i]["Beneficiary Code"].ToString();
                        _strPN = _PreviewTable.Rows[i]["Payee Name"].ToString();
                        // Same 25-character date-plus-counter format as in GenerateOutputFormat.
                        _CurrID = string.Format("{0}{1:00000000000000000}", _dueDateForId, _counter);
                        _counter++;
                        _PreviewTable.Rows[i]["Reference ID (D)"] = _CurrID;
                        _PreviewTable.Rows[i]["Reference ID (I)"] = _CurrID;
                        _id = i + 1;
                        while (_id <= _PreviewTable.Rows.Count - 1)
                        {
                            if (_PreviewTable.Rows[_id]["Reference ID (D)"].ToString() != "")
                            {
                                _id++;
                                continue;
                            }
                            else if (_groupby.Contains("Beneficiary Code") && _groupby.Contains("Payee Name"))
                            {
                                if (_strBC == _PreviewTable.Rows[_id]["Beneficiary Code"].ToString() &&
                                    _strPN == _PreviewTable.Rows[_id]["Payee Name"].ToString())
                                {
                                    _PreviewTable.Rows[_id]["Reference ID (D)"] = _CurrID;
                                    _PreviewTable.Rows[_id]["Reference ID (I)"] = _CurrID;
                                }
                            }
                            else if (_groupby.Contains("Beneficiary Code"))
                            {
                                if (_strBC == _PreviewTable.Rows[_id]["Beneficiary Code"].ToString())
                                {
                                    _PreviewTable.Rows[_id]["Reference ID (D)"] = _CurrID;
                                    _PreviewTable.Rows[_id]["Reference ID (I)"] = _CurrID;
                                }

                            }
                            else if (_groupby.Contains("Payee Name"))
                            {
                                if (_strPN == _PreviewTable.Rows[_id]["Payee Name"].ToString())
                                {
                                    _PreviewTable.Rows[_id]["Reference ID (D)"] = _CurrID;
                                    _PreviewTable.Rows[_id]["Reference ID (I)"] = _CurrID;
                                }
                            }
                            _id++;
                        }
                    }
                    i++;
                }
                // Sorting groups the rows by ID and replaces _PreviewTable with a new table, as in
                // GenerateOutputFormat.
                DataView _dv = _PreviewTable.DefaultView;
                _dv.Sort = "[Reference ID (D)] ASC";
                _PreviewTable = _dv.ToTable("PreviewData");

                //validate the data after consolidate process
                ValidationErrors.Clear();
                //Format the complete file
                FormatOutput();
                // Header and trailer are rebuilt after the sort and formatting, so they take
                // values from the new first row.
                GenerateHeader();
                GenerateTrailer();
                // Errors are cleared above before these run, so only errors for the consolidated
                // data remain.
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();

                // Both counts equal the row count because consolidation tags rows with group
                // figures but does not merge or remove any.
                _totalRecordCount = _PreviewTable.Rows.Count;
                _consolidatedRecordCount = _PreviewTable.Rows.Count;
            }
            catch (Exception ex)
            {
                throw new Exception("Error on Consolidating records: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the header, the detail and item lines, and the trailer as CRLF-separated text,
        /// then saves it through SaveTextToFile and returns its result. The master template must be
        /// exactly MasterTemplateNonFixed; because of the GetType equality test, a subclass is also
        /// rejected.
        /// </summary>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            string _Output = string.Empty;
            string _OutputDetail = string.Empty;
            string _enclosureCharacter;
            int _recordNo = 0;
            int _fieldNo = 0;
            int _lastRecord = _PreviewTable.Rows.Count - 1;
            string _strCurrID = string.Empty;

            try
            {
                MasterTemplateNonFixed _masterTemp;
                if (_objMaster.GetType() == typeof(MasterTemplateNonFixed))
                {
                    _masterTemp = (MasterTemplateNonFixed)_objMaster;
                }
                else
                {
                    throw new MagicException("Invalid master Template");
                }

                // An empty or missing enclosure character means values are written without quotes;
                // otherwise the trimmed text wraps every value.
                if (HelperModule.IsNothingOrEmptyString(_masterTemp.EnclosureCharacter))
                {
                    _enclosureCharacter = "";
                }
                else
                {
                    _enclosureCharacter = _masterTemp.EnclosureCharacter.Trim();
                }

                //Header
                GenerateHeader();

                // A header line is written only if GenerateHeader produced some text, followed by
                // CRLF.
                if (_Header != "")
                {
                    _Output = _Output + _Header + "\r\n";
                }

                foreach (DataRow _row in _PreviewTable.Rows)
                {
                    _OutputDetail = "";
                    _fieldNo = 0;
                    // Fields are chosen by position in TblBankFields.Keys: positions 4 to 14 are
                    // written and the others are skipped, so the order of that collection controls
                    // the output.
                    foreach (string _strFields in TblBankFields.Keys)
                    {
                        //added for record detail reference ID comparision
                        if (_fieldNo < 4 || _fieldNo > 14)
                        {
                            _fieldNo++;
                            continue;
                        }

                        // A row whose ID differs from the previous row starts a group. It writes
                        // positions 4 to 10 as the detail line, a line break, and then positions
                        // 11 to 14 as its item line.
                        if (_strCurrID != _row["Reference ID (D)"].ToString())
                        {
                            // No comma is added before position 11, because that position starts a
                            // new line. Example: a group of three rows produces one detail line
                            // and three item lines.
                            _OutputDetail = _OutputDetail + (_OutputDetail == "" ? "" : (_fieldNo == 11 ? "" : ",")) + _enclosureCharacter + _row[_strFields].ToString() + _enclosureCharacter;

                            if (_fieldNo == 10)
                            {
                                _OutputDetail = _OutputDetail + "\r\n";
                            }
                        }
                        else
                        {
                            // A later row in the same group writes only positions 11 to 14, its
                            // item line. This works only because the sort placed rows with the
                            // same ID together.
                            if (_fieldNo > 10)
                            {
                                _OutputDetail = _OutputDetail + (_OutputDetail == "" ? "" : (_fieldNo == 11 ? "" : ",")) + _enclosureCharacter + _row[_strFields].ToString() + _enclosureCharacter;
                            }
                        }
                        _fieldNo++;
                    }

                    // Rows are separated by CRLF, but none is added after the last row; the
                    // trailer adds its own leading CRLF.
                    _Output = _Output + _OutputDetail + (_recordNo == _lastRecord ? "" : "\r\n");

                    _recordNo++;
                    // Stores the ID for comparison with the next row. The first row is compared
                    // with an empty string.
                    _strCurrID = _row["Reference ID (D)"].ToString();
                }

                //Trailer
                GenerateTrailer();

                // The trailer is written only if GenerateTrailer produced text, so a file with no
                // trailer fields ends without a final line break.
                if (_Trailer != string.Empty)
                {
                    _Output = _Output + "\r\n" + _Trailer;
                }

                //save into file
                return SaveTextToFile(ref _Output, _outputFile);
            }
            catch (Exception ex)
            {
                throw new Exception("Error on file generation : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns the amount's text with at least two decimal places, leaving any extra precision
        /// in place. It looks for '.' in the current-culture text; if there is none, the "#0.00"
        /// branch is used.
        /// </summary>
        private string FormatAmount(decimal amount)
        {
            string _Result = string.Empty;

            // Example: 12.345 has three decimals and returns "12.345", 12.3 returns "12.30", and 5
            // returns "5.00".
            if (amount.ToString().IndexOf(".") > 0)
            {
                if (amount.ToString().Substring(amount.ToString().IndexOf(".") + 1).Length > 2)
                {
                    _Result = amount.ToString();
                }
                else
                {
                    // Pads to two decimals; with two or fewer digits after the point, nothing is
                    // lost.
                    _Result = amount.ToString("#0.00");
                }
            }
            else
            {
                _Result = amount.ToString("#0.00");
            }

            return _Result;
        }
    }
}
