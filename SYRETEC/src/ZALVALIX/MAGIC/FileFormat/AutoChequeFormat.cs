/*
 * Builds and checks the AutoCheque payment file on top of HKRTMSFormat. Static field lists say
 * which columns may be edited, trimmed, grouped or used as references, and the overrides reshape
 * and check the rows held in the inherited _PreviewTable. GenerateConsolidatedData checks every
 * amount and groups the rows through DataSetHelper.SelectGroupByInto3. It then rewraps each
 * group's advice text, swaps the grouped table into _PreviewTable and runs FormatOutput,
 * ValidateDataLength, ValidateMandatoryFields, Validate and ConversionValidation in that order.
 * The two output overrides upper-case bank fields, blank bank numbers, format amounts and pad long
 * addresses and remarks into fixed-width columns. Validate and CustomRTMSValidate collect every
 * problem as a FileFormatError and also fill in a default Delivery Option.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;

using SYRETEC.ZALVALIX.MAGIC;
using SYRETEC.ZALVALIX.MAGIC.Common;


namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// The class declares no instance fields of its own. Every override reads and writes inherited
    /// state (_PreviewTable, TblBankFields, _DataModel, _ValidationErrors, _ErrorAtMandatoryField),
    /// so each one works on whatever rows the base currently holds, and the order in which they are
    /// called decides what each one sees.
    /// </summary>
    public class AutoChequeFormat : HKRTMSFormat
    {
        /// <summary>
        /// FileFormatName returns this constant, so this exact string is the name the base class
        /// gets for this format.
        /// </summary>
        public const string OutputFormatString = "AutoCheque";

        /// <summary>
        /// There are nineteen editable columns. They are the group-by list below without its last
        /// entry, Consolidate Field.
        /// </summary>
        private static string[] _editableFields = new string[] {   "Group ID",
                                                                   "Payment Date",
                                                                   "Currency",
                                                                   "Principal Account Number",
                                                                   "Principal Reference",
                                                                   "Instruction ID",
                                                                   "Instruction Remarks",
                                                                   "Identifier",
                                                                   "Counter Party Name",
                                                                   "Bank Number",
                                                                   "Branch Number",
                                                                   "Account Number",
                                                                   "Transaction Amount",
                                                                   "Our Reference",
                                                                   "Advice Template",
                                                                   "Counter Party Address",
                                                                   "Transaction Remarks",
                                                                   "AutoCheque Advice Information",
                                                                   "Delivery Option"
                                                               };
        /// <summary>
        /// This returns the shared static array itself rather than a copy, so a caller that writes
        /// into an element changes the list for every instance and every later call.
        /// </summary>
        public static string[] EditableFields
        {
            get { return AutoChequeFormat._editableFields; }
        }

        /// <summary>
        /// ValidGroupByFields and ValidReferenceFields return the very same array, so every field
        /// allowed for grouping is also offered as a reference field.
        /// </summary>
        protected override string[] ValidGroupByFields
        {
            get
            {
                return AutoChequeFormat._validgroupbyFields;
            }
        }

        /// <summary>
        /// This shares _validgroupbyFields with ValidGroupByFields, so editing that one array
        /// changes both lists at once.
        /// </summary>
        protected override string[] ValidReferenceFields
        {
            get
            {
                return AutoChequeFormat._validgroupbyFields;
            }
        }

        /// <summary>
        /// The trim list is every editable column except Group ID, Counter Party Name and
        /// Transaction Amount. Those three are therefore not named as auto-trimmable by this
        /// format.
        /// </summary>
        private static string[] _autoTrimmableFields = new string[] { 
                                                                   "Payment Date",
                                                                   "Currency",
                                                                   "Principal Account Number",
                                                                   "Principal Reference",
                                                                   "Instruction ID",
                                                                   "Instruction Remarks",
                                                                   "Identifier",
                                                                   "Bank Number",
                                                                   "Branch Number",
                                                                   "Account Number",
                                                                   "Our Reference",
                                                                   "Advice Template",
                                                                   "Counter Party Address",
                                                                   "Transaction Remarks",
                                                                   "AutoCheque Advice Information",
                                                                   "Delivery Option"
                                                               };

        protected override string[] AutoTrimmableFields
        {
            get { return AutoChequeFormat._autoTrimmableFields; }
        }

        /// <summary>
        /// The group-by and reference candidates are the nineteen editable columns plus Consolidate
        /// Field. Consolidate Field appears in neither the editable list nor the trim list.
        /// </summary>
        private static string[] _validgroupbyFields = new string[] {   "Group ID",
                                                                       "Payment Date",
                                                                       "Currency",
                                                                       "Principal Account Number",
                                                                       "Principal Reference",
                                                                       "Instruction ID",
                                                                       "Instruction Remarks",
                                                                       "Identifier",
                                                                       "Counter Party Name",
                                                                       "Bank Number",
                                                                       "Branch Number",
                                                                       "Account Number",
                                                                       "Transaction Amount",
                                                                       "Our Reference",
                                                                       "Advice Template",
                                                                       "Counter Party Address",
                                                                       "Transaction Remarks",
                                                                       "AutoCheque Advice Information",
                                                                       "Delivery Option",
                                                                       "Consolidate Field"
                                                               };

        /// <summary>
        /// The base class gets this format's name through OutputFormatString.
        /// </summary>
        protected override string FileFormatName
        {
            get { return OutputFormatString; }
        }

        /// <summary>
        /// With an empty group-by list this returns at once and leaves _PreviewTable and the error
        /// list as they were. The amount checks run before the try block, so their MagicExceptions
        /// reach the caller with their own type. Anything thrown inside the try, including failures
        /// from the validation calls, comes back as a plain Exception carrying only the original
        /// message.
        /// </summary>
        public override void GenerateConsolidatedData
        (
            List<string> _groupByFields,
            List<string> _referenceFields,
            List<string> _appendText
        )
        {
            if (_groupByFields.Count == 0)
                return;

            // record_no is incremented before the checks, so error messages number records from 1.
            int record_no = 0;
            // Every preview row is checked before any grouping starts, so one bad amount stops the
            // whole consolidation and _PreviewTable is left untouched.
            foreach (DataRow pr_datarow in _PreviewTable.Rows)
            {
                record_no++;

                // A null amount cell is reported with E09030200, naming the record and the column
                // held in HKRTMSFormat._amountFieldName.
                if (pr_datarow[HKRTMSFormat._amountFieldName] == null)
                    throw new Common.MyException.MagicException(
                               string.Format(MsgReader.GetString("E09030200"), "Record ", record_no, HKRTMSFormat._amountFieldName)
                               );
                decimal _result;
                // The amount text must parse as a decimal under the current culture, because this
                // column is handed to SelectGroupByInto3 below. With an en-US culture "1,234.50"
                // parses, while "12A" fails and is reported with E09030020.
                if (!decimal.TryParse(pr_datarow[HKRTMSFormat._amountFieldName].ToString(), out _result))
                {
                    throw new Common.MyException.MagicException(
                              string.Format(MsgReader.GetString("E09030020"), "Record ", record_no, HKRTMSFormat._amountFieldName)
                              );
                }
            }

            //Check And Make sure the field selected for Store By and For Group By Function
            //cannot be present in the Reference Field's List
            ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);

            // Grouping works on a copy of the preview table inside a fresh DataSet. _PreviewTable
            // keeps its old rows until the grouped table replaces it further down.
            Common.DataSetHelper dsh = new ZALVALIX.MAGIC.Common.DataSetHelper();

            DataSet ds = new DataSet("PreviewDataSet");
            try
            {
                ds.Tables.Add(_PreviewTable.Copy());
                dsh.ds = ds;

                // The three lists are passed by ref, as they were to
                // ValidateGroupByAndReferenceFields, so any list the helper swaps in is the one
                // used for the rest of this method. The amount column name is passed separately
                // from the group-by and reference lists.
                DataTable dt = dsh.SelectGroupByInto3
                                      (
                                          "output", ds.Tables[0],
                                          ref _groupByFields, ref _referenceFields, ref _appendText,
                                          HKRTMSFormat._amountFieldName
                                      );
                
                // The consolidated count is the number of grouped rows. It is taken before the
                // advice text is rewrapped, which changes text only, never the number of rows.
                _consolidatedRecordCount = dt.Rows.Count;

                foreach (DataRow dr in dt.Rows)
                {

                    // The advice text is cut at commas. Each piece gets its line breaks turned
                    // into spaces and a comma put back on its end, and is then cut into words at
                    // single spaces. For "PAY TO,ROOM 5" the words are "PAY", "TO,", "ROOM" and
                    // "5,". Two spaces in a row give an empty word, which later shows up as an
                    // extra space.
                    string[] _spiltedstr = dr["AutoCheque Advice Information"].ToString().Split(',');
                    List<string> _splitcomma = new List<string>();
                    foreach (string str in _spiltedstr)
                    {
                        // \r\n is replaced before \n so that a Windows line break becomes a single
                        // space rather than leaving a stray \r in the word.
                        string newstr = str.Replace("\r\n", " ").Replace("\n", " ") + ",";
                        string[] str_newline = newstr.Split(' ');
                        foreach (string str2 in str_newline)
                        {
                            _splitcomma.Add(str2);
                        }
                    }
                    
                    // This is a greedy wrap. A word joins the current line while the line's length
                    // plus the word's length is at most 79; otherwise the line is stored and the
                    // word starts a new one.
                    List<string> _listoflines = new List<string>();
                    string _newline = string.Empty;
                    bool _firstword = true;

                    // Break Long Text
                    foreach (string _each_line in _splitcomma)
                    {
                        // The joining space is not counted in the test. A 70-character line plus a
                        // 9-character word gives 79, passes, and is stored as an 80-character
                        // line.
                        if ((_newline.Length + _each_line.Length) <= 79)
                        {
                            if (_firstword)
                            {
                                _newline = _each_line;
                                _firstword = false;
                            }
                            else
                            {
                                _newline = _newline + " " + _each_line;
                            }
                        }
                        else
                        {
                            // A first word longer than 79 characters is taken whole as the line.
                            // Words are never cut, so one very long word makes a line longer than
                            // 79.
                            if (_firstword)
                            {
                                _newline = _each_line;
                                _firstword = false;
                            }
                            else
                            {
                                // A word that does not fit closes the current line. The word
                                // itself opens the next line even if it is longer than 79 on its
                                // own.
                                _listoflines.Add(_newline);
                                _newline = _each_line;
                            }
                        }
                    }
                    // The last partial line is always added, so even empty advice text yields one
                    // line, holding a lone comma, which the strip below removes.
                    _listoflines.Add(_newline);

                    // At Most 25 Lines
                    if (_listoflines.Count > 25)
                    {
                        // Lines past the 25th are removed from the end. With 30 lines, indexes 25
                        // to 29 go and the dropped text is lost without any error being recorded.
                        for (int i = _listoflines.Count - 1; i >= 25; i--)
                        {
                            _listoflines.RemoveAt(i);
                        }
                    }

                    // Remove last Char "," 
                    string _showedstr = string.Join("\n", _listoflines.ToArray());

                    // This strips the trailing comma added to the last piece, so an empty advice
                    // becomes empty again.
                    if (_showedstr.EndsWith(","))
                    {
                        // Only the final character is removed. The commas ending the other pieces
                        // stay and bring back the original separators, so "A,B" comes back as "A,
                        // B". When lines were dropped, the comma removed is one that sat between
                        // two pieces.
                        _showedstr = _showedstr.Substring(0, _showedstr.Length - 1);
                    }
                    // The rewrapped text is written into the grouped table, not into
                    // _PreviewTable, which is replaced next.
                    dr["AutoCheque Advice Information"] = _showedstr;

                }


                // The old table's rows are cleared before the field is pointed at a new table
                // built from the grouped table's default view. Anything still holding the old
                // table object therefore sees it empty, and _PreviewTable takes on the grouped
                // table's columns and rows.
                _PreviewTable.Rows.Clear();
                DataView dv = dt.DefaultView;
                _PreviewTable = dv.ToTable();

                // ValidationErrors is emptied so the checks that follow report only on the
                // consolidated rows. Validate, and through it CustomRTMSValidate, runs after
                // FormatOutput and the length and mandatory checks.
                ValidationErrors.Clear();

                FormatOutput();
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();
                ConversionValidation();
            }
            catch (Exception ex)
            {
                // Every failure inside the try, MagicException included, becomes a plain Exception
                // with the consolidation prefix. The original type and stack are not kept, so a
                // caller catching MagicException will not see these.
                throw new Exception("Error while consolidating records: " + ex.Message.ToString());
            }

        } //end of GenerateConsolidatedData
        
        /// <summary>
        /// This prepares each preview row for output in place. GenerateOutputFormat1 does the same,
        /// except that it leaves blank identifiers alone and never divides amounts by 100.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            // record_counter starts at -1 and goes up at the top of each row, so when a catch runs
            // it holds the 0-based index of the failing row, and the messages add 1.
            int record_counter = -1;
            // The counter for generated identifiers is local to this call. Numbering restarts at
            // A000001 on every call and takes no account of identifiers that other rows already
            // carry.
            long _autochequelastnum = 0;

            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    record_counter++;

                     // Each column named as a key of TblBankFields is upper-cased when it holds
                     // non-blank text. Whitespace-only values are left as they are.
                     foreach (string _tblfield in TblBankFields.Keys)
                     {
                         if (dr[_tblfield].ToString().Trim().Length > 0)
                             dr[_tblfield] = dr[_tblfield].ToString().ToUpper();
                     }

                     // A blank or whitespace-only identifier is replaced. The "000000" format pads
                     // to six digits, so the third blank identifier becomes A000003.
                     if (dr["Identifier"].ToString().Trim() == string.Empty)
                     {
                         _autochequelastnum++;
                         dr["Identifier"] = "A" + _autochequelastnum.ToString("000000");
                     }

                     // Bank, branch and account numbers are emptied on every row. The non-blank
                     // test only spares cells holding nothing but whitespace, and those keep that
                     // whitespace.
                     if (dr["Bank Number"].ToString().Trim() != string.Empty)
                        dr["Bank Number"] = string.Empty;


                    if (dr["Branch Number"].ToString().Trim() != string.Empty)
                        dr["Branch Number"] = string.Empty;

                    if (dr["Account Number"].ToString().Trim() != string.Empty)
                        dr["Account Number"] = string.Empty;

                    // An empty amount is left empty. Any other text must convert with
                    // Convert.ToDecimal, which raises FormatException or OverflowException, and
                    // those are turned into record-numbered messages below.
                    if (dr["Transaction Amount"].ToString() != string.Empty)
                    {
                        // When the data model says amounts are not in dollars, they are taken as
                        // cents: "12345" becomes 123.45.
                        if (!_DataModel.IsAmountInDollars)
                        {
                            dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()) / 100;
                        }

                        // The "########0.00" pattern gives at least one integer digit, exactly two
                        // decimals and no group separators, so 0.5 becomes "0.50" and 1234567
                        // becomes "1234567.00". The current culture's decimal separator is used.
                        dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()).ToString("########0.00");
                    }

                    // _dividedtext, _dividenum and _sb are shared by the address step and the
                    // remarks step that follow.
                    string _dividedtext = string.Empty;
                    int _dividenum = 0;

                    StringBuilder _sb = new StringBuilder();

                    // Only a single-line address is reshaped. One that already holds \n is left as
                    // typed, and Validate then checks it as up to four lines of 60 characters.
                    if (dr["Counter Party Address"].ToString() != string.Empty)
                    {
                        string[] _splitusingn = dr["Counter Party Address"].ToString().Split('\n');
                        if (_splitusingn.Length == 1)
                        {
                            string _addsb = dr["Counter Party Address"].ToString();

                            int _removecount = 1;
                            // The address is treated as fixed 60-character segments. While text
                            // runs past the end of segment k (60 times k), the last space inside
                            // the first 60k characters is replaced by enough spaces to push the
                            // next word to column 60k.
                            while (_addsb.Length > (60 * _removecount))
                            {
                                _dividedtext = _addsb.Substring(0, (60 * _removecount));

                                if (_dividedtext[(60) * (_removecount) - 1].Equals(" "))
                                {
                                    // Do Nothing, Considered as a whole.
                                } 
                                else
                                {
                                    // Take a 75-character address whose last space before column
                                    // 60 is at index 52. The first 52 characters are kept, 8
                                    // spaces follow, and the word after the space starts at index
                                    // 60, giving 82 characters. That is not over 120, so the loop
                                    // ends.
                                    _dividenum = _dividedtext.LastIndexOf(" ");

                                    // With no space in the segment (LastIndexOf gives -1), or only
                                    // one at index 0, nothing moves and the word runs across the
                                    // segment boundary. k still advances, so the loop moves on.
                                    if (_dividenum > 0)
                                    {
                                        StringBuilder _dividesb = new StringBuilder(_addsb.Substring(0, _dividenum));
                                        _dividedtext = _addsb.Substring(_dividenum + 1);
                                        // Exactly 60k minus _dividenum spaces are added. The kept
                                        // text plus the padding is therefore 60k characters, and
                                        // the dropped space is made up for by the padding.
                                        for (int i = (1); i <= ((60 * _removecount) - _dividenum); i++)
                                        {
                                            _dividesb.Append(" ");
                                        }
                                        _dividesb.Append(_dividedtext);
                                        _addsb = _dividesb.ToString();
                                        
                                    }
                                }
                                // k advances on every pass, so each 60-character boundary is
                                // handled once, from left to right, on the text as padded so far.
                                _removecount++;
                            }

                            if (_sb.Length == 0)
                            {
                                _sb.Append(_addsb);
                            }
                            else
                            {
                                _sb.Append("\n").Append(_addsb);
                            }
                            // The padded single-line address replaces the original in the row.
                            dr["Counter Party Address"] = _sb.ToString();
                        }
                    }

                    if (dr["Transaction Remarks"].ToString() != string.Empty)
                    {
                        // Remarks longer than 70 characters get one split at the last space within
                        // the first 70 and are padded so the rest starts at column 70. A
                        // 100-character remark with that space at 64 keeps 64 characters, adds 6
                        // spaces and appends the 35 after the space, 105 in all. Unlike the
                        // address, this happens only once.
                        if (dr["Transaction Remarks"].ToString().Length > 70)
                        {
                            _dividedtext = dr["Transaction Remarks"].ToString().Substring(0, 70);

                            if (_dividedtext[69].Equals(" "))
                            {
                                // Do Nothing, Considered as a whole.
                            }
                            else
                            {
                                _dividenum = _dividedtext.LastIndexOf(" ");

                                if (_dividenum > 0)
                                {
                                    // _sb is replaced here, not appended to, so nothing built for
                                    // the address carries into the remarks.
                                    _sb = new StringBuilder(dr["Transaction Remarks"].ToString().Substring(0, _dividenum));
                                    _dividedtext = dr["Transaction Remarks"].ToString().Substring(_dividenum + 1);
                                    for (int i = (1); i <= (70 - _dividenum); i++)
                                    {
                                        _sb.Append(" ");
                                    }
                                    _sb.Append(_dividedtext);
                                    dr["Transaction Remarks"] = _sb.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (ArithmeticException)
            {
                // OverflowException derives from ArithmeticException, so an amount too large for a
                // decimal is reported here with E09030180, numbered from 1.
                throw new Common.MyException.MagicException(
                          string.Format(MsgReader.GetString("E09030180"), "Record ", record_counter + 1, "Transaction Amount")
                          );
            }
            catch (FormatException)
            {
                // Amount text that Convert.ToDecimal cannot read lands here and is reported as
                // E09030191.
                throw new Common.MyException.MagicException(
                          string.Format(MsgReader.GetString("E09030191"), "Record ", record_counter + 1, "Transaction Amount")
                          );
            }
            catch (Exception ex)
            {
                // Any other failure, such as a TblBankFields key with no matching column in the
                // row, is rethrown as a plain Exception carrying only its message.
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// This variant does no identifier numbering and no scaling of amounts. The rest of its
        /// steps match GenerateOutputFormat one for one, including the 60-column address padding
        /// and the single 70-column remarks split.
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            int record_counter = -1;

            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    // record_counter follows the same 0-based scheme as in GenerateOutputFormat,
                    // so messages report the failing row plus 1.
                    record_counter++;
                    foreach (string _tblfield in TblBankFields.Keys)
                    {
                        if (dr[_tblfield].ToString().Trim().Length > 0)
                            dr[_tblfield] = dr[_tblfield].ToString().ToUpper();
                    }

                    if (dr["Bank Number"].ToString().Trim() != string.Empty)
                        dr["Bank Number"] = string.Empty;

                    if (dr["Branch Number"].ToString().Trim() != string.Empty)
                        dr["Branch Number"] = string.Empty;

                    if (dr["Account Number"].ToString().Trim() != string.Empty)
                        dr["Account Number"] = string.Empty;

                    // Amounts are only reformatted here, with no division by 100 whatever
                    // _DataModel says, so "12345" becomes "12345.00".
                    if (dr["Transaction Amount"].ToString() != string.Empty)
                        dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()).ToString("########0.00");

                    string _dividedtext = string.Empty;
                    int _dividenum = 0;

                    StringBuilder _sb = new StringBuilder();

                    if (dr["Counter Party Address"].ToString() != string.Empty)
                    {
                        string[] _splitusingn = dr["Counter Party Address"].ToString().Split('\n');
                        if (_splitusingn.Length == 1)
                        {
                            string _addsb = dr["Counter Party Address"].ToString();

                            int _removecount = 1;
                            // Consider a 130-character address with spaces at 58 and 110. The
                            // first pass adds 2 spaces at 58, moving the second space to 111. The
                            // second pass finds it in the first 120 characters, adds 9 spaces
                            // there, and the last word starts at column 120.
                            while (_addsb.Length > (60 * _removecount))
                            {
                                _dividedtext = _addsb.Substring(0, (60 * _removecount));

                                if (_dividedtext[(60) * (_removecount) - 1].Equals(" "))
                                {
                                    // Do Nothing, Considered as a whole.
                                }
                                else
                                {
                                    _dividenum = _dividedtext.LastIndexOf(" ");

                                    if (_dividenum > 0)
                                    {
                                        StringBuilder _dividesb = new StringBuilder(_addsb.Substring(0, _dividenum));
                                        _dividedtext = _addsb.Substring(_dividenum + 1);
                                        for (int i = (1); i <= ((60 * _removecount) - _dividenum); i++)
                                        {
                                            _dividesb.Append(" ");
                                        }
                                        _dividesb.Append(_dividedtext);
                                        _addsb = _dividesb.ToString();

                                    }
                                }
                                _removecount++;
                            }

                            if (_sb.Length == 0)
                            {
                                _sb.Append(_addsb);
                            }
                            else
                            {
                                _sb.Append("\n").Append(_addsb);
                            }
                            dr["Counter Party Address"] = _sb.ToString();
                        }
                    }

                    if (dr["Transaction Remarks"].ToString() != string.Empty)
                    {
                        // This is the same one-time split at column 70 as in GenerateOutputFormat,
                        // so remarks beyond 140 characters get no further padding.
                        if (dr["Transaction Remarks"].ToString().Length > 70)
                        {
                            _dividedtext = dr["Transaction Remarks"].ToString().Substring(0, 70);

                            if (_dividedtext[69].Equals(" "))
                            {
                                // Do Nothing, Considered as a whole.
                            }
                            else
                            {
                                _dividenum = _dividedtext.LastIndexOf(" ");

                                if (_dividenum > 0)
                                {
                                    _sb = new StringBuilder(dr["Transaction Remarks"].ToString().Substring(0, _dividenum));
                                    _dividedtext = dr["Transaction Remarks"].ToString().Substring(_dividenum + 1);
                                    for (int i = (1); i <= (70 - _dividenum); i++)
                                    {
                                        _sb.Append(" ");
                                    }
                                    _sb.Append(_dividedtext);
                                    dr["Transaction Remarks"] = _sb.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (ArithmeticException)
            {
                // Only Convert.ToDecimal on the amount can reach these two typed catches, so the
                // messages always name Transaction Amount.
                throw new Common.MyException.MagicException(
                          string.Format(MsgReader.GetString("E09030180"), "Record ", record_counter + 1, "Transaction Amount")
                          );
            }
            catch (FormatException)
            {
                throw new Common.MyException.MagicException(
                          string.Format(MsgReader.GetString("E09030191"), "Record ", record_counter + 1, "Transaction Amount")
                          );
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Checks every preview row and adds one FileFormatError per problem, with the column name,
        /// its 1-based ordinal and a 1-based record number, setting _ErrorAtMandatoryField each
        /// time. The list is not cleared here. Header fields must repeat the value taken from the
        /// first row (Group ID) or the first non-blank value (the others), so a file holds one
        /// batch header.
        /// </summary>
        protected override void Validate()
        {
            FileFormatError ffe;
            int record_no = 0;
            DataTable dtMain = new DataTable();

            // These hold the reference values for the header fields. An empty string or
            // DateTime.MinValue means no reference has been taken yet.
            string _last_groupid = string.Empty;
            DateTime _last_paymentdate = DateTime.MinValue;
            string _last_currency = string.Empty;
            string _last_principalaccountnum = string.Empty;
            string _last_principalref = string.Empty;
            string _last_instructionid = string.Empty;
            string _last_instructionremarks = string.Empty;
            
            // nonNumericMatch finds any character that is not a digit, so a match means the value
            // is not all digits. nonAllowCharacterMatch finds a double quote, the character the
            // free-text fields may not contain.
            Regex nonNumericMatch = new Regex("[^0-9]", RegexOptions.Compiled); 
            Regex nonNumericAndLetterMatch = new Regex("[^0-9a-zA-Z]", RegexOptions.Compiled);
            Regex nonAllowCharacterMatch = new Regex("[\"]", RegexOptions.Compiled);

            record_no = 0;
            try
            {
                // record_no goes up only at the end of the loop body, so inside it the row number
                // is 0-based and every message adds 1.
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    if (dr["Group ID"].ToString().Trim() != string.Empty)
                    {
                        // Only the first row sets the Group ID reference. If that row's Group ID
                        // is blank, the reference stays empty and every later non-blank Group ID
                        // is flagged as different.
                        if (record_no == 0)
                        {
                            _last_groupid = dr["Group ID"].ToString().Trim();
                        }

                        // The format checks use the untrimmed value: "D12" is too short, "X123"
                        // fails the prefix, "DX23" fails the digits, and "d123" passes because the
                        // D test ignores case. Values longer than four characters pass all three
                        // checks.
                        if ((dr["Group ID"].ToString().Length < 4))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Group ID";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Group ID"].Ordinal + 1;
                            ffe.Description = string.Format("Record: {0} Field: 'Group ID' must start with 'D' and followed by 3-digits.", record_no + 1);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }

                        // The else-if means a value with the wrong prefix is reported once, not a
                        // second time for its digits.
                        if ((dr["Group ID"].ToString().Length == 4) && (!dr["Group ID"].ToString().StartsWith("D", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Group ID";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Group ID"].Ordinal + 1;
                            ffe.Description = string.Format("Record: {0} Field: 'Group ID' must start with 'D' and followed by 3-digits.", record_no + 1);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                        else if ((dr["Group ID"].ToString().Length == 4) && nonNumericMatch.IsMatch(dr["Group ID"].ToString().Substring(1)))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Group ID";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Group ID"].Ordinal + 1;
                            ffe.Description = string.Format("Record: {0} Field: 'Group ID' must start with 'D' and followed by 3-digits.", record_no + 1);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }

                        // The sameness test trims the value but is case-sensitive, so "d123" after
                        // "D123" is flagged.
                        if (!_last_groupid.Equals(dr["Group ID"].ToString().Trim()))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Group ID";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Group ID"].Ordinal + 1;
                            ffe.Description = string.Format("Record: {0} Field: 'Group ID' must be same for all records", record_no + 1);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    DateTime _paymentdate = DateTime.MinValue;

                    if (dr["Payment Date"].ToString().Trim() != string.Empty)
                    {
                        // The date text is checked against the DateFormat configured in
                        // TblBankFields for Payment Date. _paymentdate is passed by ref and used
                        // below as the parsed date.
                        if (HelperModule.IsDateDataType(dr["Payment Date"].ToString(), "", TblBankFields["Payment Date"].DateFormat, ref _paymentdate, true)) 
                        {
                            // The first valid date becomes the reference, and only the row that
                            // sets it is tested against today and the weekend. Later rows must
                            // equal it, so they inherit the same outcome through the equality
                            // test.
                            if ((record_no == 0) || (_last_paymentdate == DateTime.MinValue))
                            {
                                _last_paymentdate = _paymentdate;

                                // A date on or before DateTime.Today, which is midnight of the
                                // local date, fails, so the earliest date accepted is tomorrow.
                                if (_paymentdate <= DateTime.Today)
                                {
                                    ffe = new FileFormatError();
                                    ffe.ColumnName = "Payment Date";
                                    ffe.ColumnOrdinalNo = _PreviewTable.Columns["Payment Date"].Ordinal + 1;
                                    ffe.Description = string.Format("Record: {0} Field: 'Payment Date' cannot be a past date or today's date.", record_no + 1);
                                    ffe.RecordNo = record_no + 1;
                                    _ValidationErrors.Add(ffe);
                                    _ErrorAtMandatoryField = true;
                                }

                                // Saturday and Sunday are rejected with E09020030. No other
                                // non-working days are checked here.
                                if (_paymentdate.DayOfWeek == DayOfWeek.Saturday || _paymentdate.DayOfWeek == DayOfWeek.Sunday)
                                {
                                    ffe = new FileFormatError();
                                    ffe.ColumnName = "Payment Date";
                                    ffe.ColumnOrdinalNo = _PreviewTable.Columns["Payment Date"].Ordinal + 1;
                                    ffe.Description = string.Format(MsgReader.GetString("E09020030"), "Record", record_no + 1, "Payment Date");
                                    ffe.RecordNo = record_no + 1;
                                    _ValidationErrors.Add(ffe);
                                    _ErrorAtMandatoryField = true;
                                }
                            }

                            // A row whose date differs from the reference fails. The row that set
                            // the reference always passes this test.
                            if ((_last_paymentdate != DateTime.MinValue) && (_last_paymentdate != _paymentdate))
                            {
                                ffe = new FileFormatError();
                                ffe.ColumnName = "Payment Date";
                                ffe.ColumnOrdinalNo = _PreviewTable.Columns["Payment Date"].Ordinal + 1;
                                ffe.Description = string.Format("Record: {0} Field: 'Payment Date' must be same for all records", record_no + 1);
                                ffe.RecordNo = record_no + 1;
                                _ValidationErrors.Add(ffe);
                                _ErrorAtMandatoryField = true;
                            }
                        } 
                        else
                        {
                            // Text that is not a valid date in the configured format gets its own
                            // error and never becomes the reference, so a later valid row can
                            // still set it.
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Payment Date";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Payment Date"].Ordinal + 1;
                            ffe.Description = string.Format("Record: {0} Field: 'Payment Date' should be a valid date.", record_no + 1);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    // Currency tests use the untrimmed value, so " HKD" is not blank, is not in a
                    // list holding "HKD", and differs from a reference of "HKD".
                    if (dr["Currency"].ToString() != string.Empty)
                    {
                        if ((record_no == 0) || (_last_currency == string.Empty))
                        {
                            _last_currency = dr["Currency"].ToString();
                        }

                        bool _foundvalidcurrency = false;

                        // Allowed currencies come from the Currency field's DefaultValue, split at
                        // commas without trimming. Matching ignores case, so with "HKD,USD" the
                        // value "usd" passes. An empty DefaultValue turns the list check off.
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue))
                        {
                            if (TblBankFields["Currency"].DefaultValue.Length > 0)
                            {
                                string[] lst_currency = TblBankFields["Currency"].DefaultValue.Split(',');

                                foreach (string str in lst_currency)
                                {
                                    if (dr["Currency"].ToString().Equals(str, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        _foundvalidcurrency = true;
                                        break;
                                    }
                                }
                                if (!_foundvalidcurrency)
                                {
                                    ffe = new FileFormatError();
                                    ffe.ColumnName = "Currency";
                                    ffe.ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1;
                                    ffe.Description = string.Format("Record: {0} Field: 'Currency' is not a valid Currency.", record_no + 1);
                                    ffe.RecordNo = record_no + 1;
                                    _ValidationErrors.Add(ffe);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        // The sameness test is case-sensitive. "HKD" on the first row and "hkd" on
                        // a later one both pass the list, but the later row is flagged here.
                        if ((dr["Currency"].ToString().Trim() != string.Empty) && (!_last_currency.Equals(dr["Currency"].ToString())))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Currency";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1;
                            ffe.Description = string.Format("Record: {0} Field: 'Currency' must be same for all records", record_no + 1);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }

                    }

                    // The first non-blank Principal Account Number becomes the reference.
                    if (dr["Principal Account Number"].ToString().Trim() != string.Empty)
                    {
                        if ((record_no == 0) || (_last_principalaccountnum == string.Empty))
                        {
                            _last_principalaccountnum = dr["Principal Account Number"].ToString();
                        }


                        // The untrimmed value must be digits only, so "12-345" or a trailing space
                        // fails with E09030020.
                        if (nonNumericMatch.IsMatch(dr["Principal Account Number"].ToString()))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Principal Account Number";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Principal Account Number"].Ordinal + 1;
                            ffe.Description = string.Format(MsgReader.GetString("E09030020"), "Record", record_no + 1, "Principal Account Number");
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }

                        if ((dr["Principal Account Number"].ToString().Trim() != string.Empty) && (!_last_principalaccountnum.Equals(dr["Principal Account Number"].ToString())))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Principal Account Number";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Principal Account Number"].Ordinal + 1;
                            ffe.Description = string.Format("Record: {0} Field: 'Principal Account Number' must be same for all records", record_no + 1);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                    }


                    if (dr["Principal Reference"].ToString().Trim() != string.Empty)
                    {
                        if ((record_no == 0) || (_last_principalref == string.Empty))
                        {
                            _last_principalref = dr["Principal Reference"].ToString();
                        }


                        // Principal Reference may not contain a double quote (E09020100), and it
                        // must match the first non-blank value exactly, case included.
                        if (nonAllowCharacterMatch.IsMatch(dr["Principal Reference"].ToString()))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Principal Reference";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Principal Reference"].Ordinal + 1;
                            ffe.Description = string.Format(MsgReader.GetString("E09020100"), "Record", record_no + 1, "Principal Reference");
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }

                        if ((dr["Principal Reference"].ToString().Trim() != string.Empty) && (!_last_principalref.Equals(dr["Principal Reference"].ToString())))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Principal Reference";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Principal Reference"].Ordinal + 1;
                            ffe.Description = string.Format("Record: {0} Field: 'Principal Reference' must be same for all records", record_no + 1);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (dr["Instruction ID"].ToString().Trim() != string.Empty)
                    {
                        if ((record_no == 0) || (_last_instructionid == string.Empty))
                        {
                            _last_instructionid = dr["Instruction ID"].ToString();
                        }

                        // Instruction ID must be exactly three characters long, spaces included,
                        // and only the length is checked: "A1 " passes, "AB" fails with E09050040.
                        if (!((dr["Instruction ID"].ToString().Length == 3)))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Instruction ID";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Instruction ID"].Ordinal + 1;
                            ffe.Description = string.Format(MsgReader.GetString("E09050040"), "Record", (record_no + 1), "Instruction ID", 3);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }


                        // Instruction ID must match the first non-blank value exactly, case
                        // included.
                        if ((dr["Instruction ID"].ToString().Trim() != string.Empty) && (!_last_instructionid.Equals(dr["Instruction ID"].ToString())))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Instruction ID";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Instruction ID"].Ordinal + 1;
                            ffe.Description = string.Format("Record: {0} Field: 'Instruction ID' must be same for all records", record_no + 1);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (dr["Instruction Remarks"].ToString().Trim() != string.Empty)
                    {
                        if ((record_no == 0) || (_last_instructionremarks == string.Empty))
                        {
                            _last_instructionremarks = dr["Instruction Remarks"].ToString();
                        }

                        // Instruction Remarks follow the same rules as Principal Reference: no
                        // double quote, and the same text on every row.
                        if (nonAllowCharacterMatch.IsMatch(dr["Instruction Remarks"].ToString()))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Instruction Remarks";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Instruction Remarks"].Ordinal + 1;
                            ffe.Description = string.Format(MsgReader.GetString("E09020100"), "Record", record_no + 1, "Instruction Remarks");
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }


                        if ((dr["Instruction Remarks"].ToString().Trim() != string.Empty) && (!_last_instructionremarks.Equals(dr["Instruction Remarks"].ToString())))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Instruction Remarks";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Instruction Remarks"].Ordinal + 1;
                            ffe.Description = string.Format("Record: {0} Field: 'Instruction Remarks' must be same for all records", record_no + 1);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    // Uniqueness is found by scanning every other row and comparing without regard
                    // to case. Both rows of a duplicate pair are flagged, so "A000001" and
                    // "a000001" each get an error. The scan makes one pass over the table for each
                    // non-blank identifier.
                    if (dr["Identifier"].ToString().Trim() != string.Empty)
                    {
                        bool _foundduplicate = false;
                        int _subrecordnum = -1;

                        foreach (DataRow subdr in _PreviewTable.Rows)
                        {
                            _subrecordnum++;
                            // _subrecordnum counts in step with record_no, so this skips the row
                            // being checked. That holds because both loops walk _PreviewTable.Rows
                            // in the same order.
                            if (_subrecordnum == (record_no))
                                continue;
                            if (dr["Identifier"].ToString().Equals(subdr["Identifier"].ToString(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                _foundduplicate = true;
                                break;
                            }
                        }
                        if (_foundduplicate)
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Identifier";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Identifier"].Ordinal + 1;
                            ffe.Description = string.Format("Record: {0} Field: 'Identifier' must be unique.", record_no + 1);
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }

                    }

                    if (dr["Counter Party Name"].ToString().Trim() != string.Empty)
                    {
                        // Counter Party Name may not contain a double quote. It has no sameness
                        // rule, so it may differ from row to row.
                        if (nonAllowCharacterMatch.IsMatch(dr["Counter Party Name"].ToString()))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Counter Party Name";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Counter Party Name"].Ordinal + 1;
                            ffe.Description = string.Format(MsgReader.GetString("E09020100"), "Record", record_no + 1, "Counter Party Name");
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (dr["Account Number"].ToString().Trim() != string.Empty)
                    {
                        // When present, Account Number must be digits only, tested untrimmed.
                        if (nonNumericMatch.IsMatch(dr["Account Number"].ToString()))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Account Number";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Account Number"].Ordinal + 1;
                            ffe.Description = string.Format(MsgReader.GetString("E09030020"), "Record", record_no + 1, "Account Number");
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                    }


                    if (dr["Our Reference"].ToString().Trim() != string.Empty)
                    {
                        // Our Reference may not contain a double quote.
                        if (nonAllowCharacterMatch.IsMatch(dr["Our Reference"].ToString()))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Our Reference";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Our Reference"].Ordinal + 1;
                            ffe.Description = string.Format(MsgReader.GetString("E09020100"), "Record", record_no + 1, "Our Reference");
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (dr["Counter Party Address"].ToString().Trim() != string.Empty)
                    {
                        // A multi-line address may have at most four lines of 60 characters each.
                        // The split is on \n only, so a \r left before the break counts toward the
                        // 60. A single line passes here at any length.
                        string[] strItem = dr["Counter Party Address"].ToString().Split('\n');
                        bool _isError = false;
                        // Five or more lines fail without any line being measured.
                        if (strItem.Length > 4)
                        {
                            _isError = true;
                        }
                        else if (strItem.Length > 1)
                        {
                            int i = 0;
                            // The loop stops at the first overlong line, so one error is raised
                            // per address however many lines are too long.
                            while ((!_isError) && (i < strItem.Length))
                            {
                                if (strItem[i].Length > 60)
                                {
                                    _isError = true;
                                }
                                else
                                {
                                    i++;
                                }
                            }
                        }
                        if (_isError)
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Counter Party Address";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Counter Party Address"].Ordinal + 1;
                            ffe.Description = string.Format(MsgReader.GetString("E09020040"), "Record", (record_no + 1), "Counter Party Address", "4 lines of 60 characters");
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (dr["Transaction Remarks"].ToString().Trim() != string.Empty)
                    {
                        // Transaction Remarks may not contain a double quote. Their length is not
                        // checked here.
                        if (nonAllowCharacterMatch.IsMatch(dr["Transaction Remarks"].ToString()))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "Transaction Remarks";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["Transaction Remarks"].Ordinal + 1;
                            ffe.Description = string.Format(MsgReader.GetString("E09020100"), "Record", record_no + 1, "Transaction Remarks");
                            ffe.RecordNo = record_no + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    record_no++;
                }
            }
            catch (Exception ex)
            {
                // An unexpected failure, such as a column missing from _PreviewTable, is rethrown
                // with only its message, and CustomRTMSValidate is then not reached.
                throw new Exception("Error on Validation : " + ex.Message.ToString());
            }
            // The extra checks run only after the per-row loop has finished without throwing.
            CustomRTMSValidate();
        } //End of Validate

        /// <summary>
        /// This second pass over the rows checks the address and the advice text for double quotes,
        /// checks Delivery Option against a list, and writes a default into the row when Delivery
        /// Option is empty. Its counter i is 0-based like record_no in Validate, so record numbers
        /// in messages match.
        /// </summary>
        protected  override void CustomRTMSValidate()
        {
            int i = 0;
            FileFormatError ffe;
            Regex nonAllowCharacterMatch = new Regex("[\"]", RegexOptions.Compiled);
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                if (dr["Counter Party Address"].ToString().Trim() != string.Empty)
                {
                    // The address quote check is made here rather than in Validate, on the address
                    // text as it stands when this runs.
                    if (nonAllowCharacterMatch.IsMatch(dr["Counter Party Address"].ToString()))
                    {
                        ffe = new FileFormatError();
                        ffe.ColumnName = "Counter Party Address";
                        ffe.ColumnOrdinalNo = _PreviewTable.Columns["Counter Party Address"].Ordinal + 1;
                        ffe.Description = string.Format(MsgReader.GetString("E09020100"), "Record", i + 1, "Counter Party Address");
                        ffe.RecordNo = i + 1;
                        _ValidationErrors.Add(ffe);
                        _ErrorAtMandatoryField = true;
                    }
                }

                if (dr["AutoCheque Advice Information"].ToString().Trim() != string.Empty)
                {
                    // When called from GenerateConsolidatedData, this sees the advice text after
                    // it was rewrapped into lines.
                    if (nonAllowCharacterMatch.IsMatch(dr["AutoCheque Advice Information"].ToString()))
                        {
                            ffe = new FileFormatError();
                            ffe.ColumnName = "AutoCheque Advice Information";
                            ffe.ColumnOrdinalNo = _PreviewTable.Columns["AutoCheque Advice Information"].Ordinal + 1;
                            ffe.Description = string.Format(MsgReader.GetString("E09020100"), "Record", i + 1, "AutoCheque Advice Information");
                            ffe.RecordNo = i + 1;
                            _ValidationErrors.Add(ffe);
                            _ErrorAtMandatoryField = true;
                        }
                }

                // Delivery Option is tested untrimmed, so a value made only of spaces is checked
                // against the list rather than given a default.
                if (dr["Delivery Option"].ToString() != string.Empty)
                {
                    bool _foundvalidddeliveryoption = false;

                    if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Delivery Option"].DefaultValue))
                    {
                        if (TblBankFields["Delivery Option"].DefaultValue.Length > 0)
                        {
                            // Allowed options come from the Delivery Option field's DefaultValue,
                            // split at commas without trimming and matched ignoring case. An empty
                            // DefaultValue allows any value.
                            string[] lst_deliveryoption = TblBankFields["Delivery Option"].DefaultValue.Split(',');

                            foreach (string str in lst_deliveryoption)
                            {
                                if (dr["Delivery Option"].ToString().Equals(str, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    _foundvalidddeliveryoption = true;
                                    break;
                                }
                            }
                            if (!_foundvalidddeliveryoption)
                            {
                                ffe = new FileFormatError();
                                ffe.ColumnName = "Delivery Option";
                                ffe.ColumnOrdinalNo = _PreviewTable.Columns["Delivery Option"].Ordinal + 1;
                                ffe.Description = string.Format("Record: {0} Field: 'Delivery Option' is not a valid Delivery Option.", i + 1);
                                ffe.RecordNo = i + 1;
                                _ValidationErrors.Add(ffe);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }
                }
                else
                {
                    // An empty option is filled in rather than reported: BENE when the row has a
                    // non-blank address, BANK otherwise. The value is written into the row, so a
                    // later run of these checks tests it against the list.
                    if (dr["Counter Party Address"].ToString().Trim() != string.Empty)
                    {
                        dr["Delivery Option"] = "BENE";
                    }
                    else
                    {
                        dr["Delivery Option"] = "BANK";
                    }
                }
                // i goes up once per row whatever was found, keeping record numbers aligned with
                // row positions.
                i++;
            }
        }

        /// <summary>
        /// Does nothing beyond the base constructor. The field lists are static and are set once
        /// for the type, not per instance.
        /// </summary>
        public AutoChequeFormat()
            : base()
        {
            // Do nothing
        }

    }

} //end of namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
