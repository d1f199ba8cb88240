/*
 * Prepares and checks AutoCheque payment records held in the inherited preview table, adding a
 * FileFormatError for each rule a row breaks. GenerateOutputFormat and GenerateOutputFormat1
 * rewrite rows in place: they upper-case bank fields, blank the routing fields, format amounts,
 * and pad long remarks and addresses to fixed widths. GenerateConsolidatedData checks that every
 * amount parses, groups a copy of the table through DataSetHelper, rewraps each grouped row's
 * advice text into at most 25 lines, and swaps the grouped rows in as the new preview table. It
 * then reruns the inherited formatting and validation passes. Validate checks each row and ends by
 * calling CustomRTMSValidate. These methods share the preview table, the validation error list and
 * the error flag from the base class, and Validate rewrites amount text that GenerateOutputFormat
 * wrote earlier.
 */
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Linq;
using System.Text;

using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using SYRETEC.ZALVALIX.MAGIC.Common;
using System.Text.RegularExpressions;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Derives from HKRTMSFormat and fills in its format-specific hooks: the field lists exposed
    /// through the overridden properties, and the consolidation, row-formatting and validation
    /// steps below. Rows live in the inherited _PreviewTable, and every check appends to
    /// _ValidationErrors.
    /// </summary>
    public class AutoChequeFormatII : HKRTMSFormat
    {
        /// <summary>
        /// Also returned by FileFormatName below, so public access and the overridden property give
        /// the same text.
        /// </summary>
        public const string OutputFormatString = "AutoCheque ACMS";
        public AutoChequeFormatII()
        {
        }

        #region "Constant"


        #endregion

        #region "Attributes & Properties"


        #region Implements Virtual Properties


        /// <summary>
        /// Static and returns the array itself, so every instance and caller shares one list;
        /// changing an element changes it for all of them.
        /// </summary>
        public static string[] EditableFields
        {
            get
            {
                return _editableFields;
            }
        }

        /// <summary>
        /// Gives the same nineteen names as the editable list, in the same order, from a separate
        /// array.
        /// </summary>
        protected override string[] ValidGroupByFields
        {
            get
            {
                return _validgroupbyFields;
            }
        }

        /// <summary>
        /// Uses the group-by array too, so any field that may be grouped on may also be chosen as a
        /// reference field.
        /// </summary>
        protected override string[] ValidReferenceFields
        {
            get
            {
                return _validgroupbyFields;
            }
        }

        /// <summary>
        /// Leaves out Group ID, Counter Party Name and Transaction Amount, which are in the
        /// editable list, so whatever trimming the base class applies does not reach those three.
        /// </summary>
        protected override string[] AutoTrimmableFields
        {
            get
            {
                return _autoTrimmableFields;
            }
        }

        /// <summary>
        /// Returns the constant above, so the format name is defined in one place.
        /// </summary>
        protected override string FileFormatName
        {
            get
            {
                return OutputFormatString;
            }
        }
        #endregion



        #endregion

        #region "Methods"
        #region Implements Abstract Methods

        /// <summary>
        /// Consolidates preview rows by the chosen group-by fields and then revalidates the result.
        /// Before grouping, the amount column must parse as a decimal on every row, and a bad row
        /// stops the run with a MagicException naming its 1-based record number.
        /// </summary>
        public override void GenerateConsolidatedData(List<String> _groupByFields, List<String> _referenceFields, List<String> _appendText)
        {
            // An empty group-by list means no consolidation: the preview table is left as it is
            // and no validation is rerun.
            if (_groupByFields.Count == 0)
                return;
            // 1-based record counter, used only in the error messages of the loop below.
            int index = 0;
            try
            {
                // This pre-check is outside the later try/catch, so its MagicException reaches the
                // caller unwrapped, whereas errors after it are rewrapped as a plain Exception.
                foreach (DataRow item in _PreviewTable.Rows)
                {
                    index++;
                    if (item[_amountFieldName] == null)
                        throw new Common.MyException.MagicException(string.Format(BaseFileFormat.MsgReader.GetString("E09030200"), "Record ", index, _amountFieldName));

                    string _amount = item[_amountFieldName].ToString();

                    decimal _x = default(decimal);

                    // decimal.TryParse uses the current culture, and an empty cell fails here; for
                    // example, record 3 with an empty amount raises E09030020 with "Record ", 3
                    // and the amount field name.
                    if (!decimal.TryParse(_amount, out _x))
                        throw new Common.MyException.MagicException(string.Format(BaseFileFormat.MsgReader.GetString("E09030020"), "Record ", index, _amountFieldName));
                }
            }
            finally
            {
            }

            // Both lists are passed by ref, so this inherited step may change them before they
            // reach the grouping helper.
            ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);
            var helper = new DataSetHelper();
            var _dset = new DataSet("PreviewDataSet");

            try
            {
                // The helper works on a copy inside its own DataSet, so a failure while grouping
                // leaves _PreviewTable's rows intact; they are cleared only further down, after
                // the advice text has been rebuilt.
                _dset.Tables.Add(_PreviewTable.Copy());
                helper.ds = _dset;
                // Builds the consolidated table from the copy, with the amount column name passed
                // along; its rows later replace the preview rows, and their count is stored as the
                // consolidated record count.
                var _tbl = helper.SelectGroupByInto3("output", _dset.Tables[0], ref _groupByFields, ref _referenceFields, ref _appendText, _amountFieldName);

                this._consolidatedRecordCount = _tbl.Rows.Count;
                try
                {
                    foreach (DataRow _row in _tbl.Rows)
                    {
                        // The advice column of a grouped row is treated as comma-separated pieces.
                        // Each piece has its line breaks turned into spaces and a comma appended
                        // before it is cut into words, so every piece ends in a word that carries
                        // its comma. Example: "PAY A,INV 7" gives the words "PAY", "A,", "INV",
                        // "7,".
                        string[] _advice = _row["AutoCheque Advice Information"].ToString().Split(',');
                        var _adviceLine = new List<string>();
                        foreach (string _append in _advice)
                        {
                            // Consecutive spaces give empty words; they are kept, so those spaces
                            // survive into the rebuilt text.
                            string[] _parts = (_append.Replace("\r\n", " ").Replace("\n", " ") + ",").Split(' ');
                            for (int _ix = 0; _ix < _parts.Length; _ix++)
                            {
                                string _part = _parts[_ix];
                                _adviceLine.Add(_part);
                            }
                        }
                        // Greedy word wrap into _lines. _flag marks that the current line is still
                        // empty, so the first word is taken without a leading space.
                        var _lines = new List<string>();
                        string _appendTxt = string.Empty;
                        var _flag = true;
                        foreach (string _current in _adviceLine)
                        {
                            // A word joins the current line when the two lengths add up to at most
                            // 79, so with the separating space a line holds at most 80 characters,
                            // the advice line width Validate checks. Example: a 70-character line
                            // plus a 9-character word gives 80.
                            if (((_appendTxt.Length) + (_current.Length)) <= 79)
                            {
                                if (_flag)
                                {
                                    _appendTxt = _current;
                                    _flag = false;
                                }
                                else
                                    _appendTxt = _appendTxt + " " + _current;
                            }
                            else if (_flag)
                            {
                                // A first word longer than 79 characters is still placed whole on
                                // its own line, so such a line can exceed 80 characters.
                                _appendTxt = _current;
                                _flag = false;
                            }
                            else
                            {
                                // The full line is closed and the word starts the next one.
                                _lines.Add(_appendTxt);
                                _appendTxt = _current;
                            }
                        }
                        // Adds the line that was still being built when the words ran out.
                        _lines.Add(_appendTxt);
                        // Lines past the 25th are dropped without any error, removing from the end
                        // backwards so the remaining indices stay valid.
                        if (_lines.Count > 25)
                        {
                            for (int _i = _lines.Count - 1; _i >= 25; _i += -1)
                            {
                                _lines.RemoveAt(_i);
                            }
                        }

                        // Lines are joined with a bare "\n", which Validate splits on when it
                        // counts advice lines.
                        string _newappendTxt = string.Join("\n", _lines.ToArray());
                        // Only the comma appended to the final piece is removed; if the text was
                        // cut at 25 lines, the last kept line may not end in that comma, and
                        // nothing is trimmed. An empty advice value becomes the single word ","
                        // and ends up empty again.
                        if (_newappendTxt.EndsWith(","))
                            _newappendTxt = _newappendTxt.Substring(0, _newappendTxt.Length - 1);
                        _row["AutoCheque Advice Information"] = _newappendTxt;
                    }
                }
                finally
                {
                }

                // The old rows are cleared before the preview table is replaced by a table built
                // from the consolidated rows.
                _PreviewTable.Rows.Clear();

                // DataView.ToTable copies the view into a new DataTable, so later edits to preview
                // rows do not touch _tbl.
                _PreviewTable = _tbl.DefaultView.ToTable();
                // Errors from any earlier validation are dropped, and the chain below reruns on
                // the consolidated rows: formatting, length and mandatory checks, Validate (which
                // itself runs CustomRTMSValidate), then ConversionValidation.
                ValidationErrors.Clear();
                FormatOutput();
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();
                ConversionValidation();
            }
            catch (Exception ex)
            {
                // Any failure in grouping, rewrapping or revalidation, MagicException included, is
                // rethrown as a plain Exception with a prefixed message; the original exception is
                // not attached as an inner exception.
                throw  new Exception("Error while consolidating records: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Rewrites each preview row in place for output. It upper-cases bank fields, numbers rows
        /// that have no Identifier, blanks the three routing fields, converts and formats the
        /// amount, and pads long Transaction Remarks into 70-character lines. Conversion failures
        /// on the amount become MagicException messages carrying the 1-based record number.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            // Starts at -1 and is incremented at the top of each row, so it holds the 0-based
            // index of the current row, and +1 gives the record number in error messages.
            int _recCounter = -1;
            // Sequence for generated identifiers; it counts only rows that needed one, not all
            // rows.
            long _id = 0;

            try
            {
                foreach (DataRow _row in _PreviewTable.Rows)
                {

                    _recCounter += 1;

                    try
                    {
                        // Every non-blank field named in TblBankFields is upper-cased; if a key
                        // has no matching column, the DataRow indexer throws and the run ends with
                        // "Error on generating records".
                        foreach (string _field in TblBankFields.Keys)
                        {
                            if (_row[_field].ToString().Trim().Length > 0)
                                _row[_field] = _row[_field].ToString().ToUpper();
                        }
                    }
                    finally
                    {
                    }
                    // A blank Identifier gets "A" followed by a seven-digit sequence, so the third
                    // row lacking one becomes "A0000003". Identifiers already present on other
                    // rows are not compared here; Validate reports duplicates.
                    if (_row["Identifier"].ToString().Trim() == string.Empty)
                    {
                        _id += 1;
                        _row["Identifier"] = "A" + _id.ToString("0000000");
                    }

                    // Bank Number, Branch Number and Account Number are cleared whenever they hold
                    // text; a value made only of spaces is left as it is.
                    if (_row["Bank Number"].ToString().Trim() != string.Empty)
                        _row["Bank Number"] = string.Empty;
                    if (_row["Branch Number"].ToString().Trim() != string.Empty)
                        _row["Branch Number"] = string.Empty;
                    if (_row["Account Number"].ToString().Trim() != string.Empty)
                        _row["Account Number"] = string.Empty;

                    // An empty amount is skipped here, so Validate can report it under its own
                    // mandatory rule.
                    if (_row["Transaction Amount"].ToString() != string.Empty)
                    {
                        // When the data model says amounts are not in dollars, the value is taken
                        // as cents and divided by 100, so "12345" becomes 123.45.
                        if (!_DataModel.IsAmountInDollars)
                            _row["Transaction Amount"] = (Convert.ToDecimal(_row["Transaction Amount"].ToString()) / 100);
                        // The "0.00" format writes two decimals, three for KWD, so zero-decimal
                        // currencies are changed again by Validate, not here.
                        _row["Transaction Amount"] = Convert.ToDecimal(_row["Transaction Amount"].ToString()).ToString(_row["Currency"].ToString() == "KWD" ? "########0.000" : "########0.00");

                    }
                    string _counterPartyAddress = string.Empty;
                    var _addressLine = new StringBuilder();

                    // Remarks over 70 characters get a line break made of spaces: the text up to
                    // the last space in the first 70 characters is padded to exactly 70, and the
                    // rest follows, starting at the second 70-character line.
                    if (_row["Transaction Remarks"].ToString() != string.Empty & _row["Transaction Remarks"].ToString().Length > 70)
                    {
                        string tmpStr = _row["Transaction Remarks"].ToString().Substring(0, 70);
                        if (!tmpStr[69].Equals(" "))
                        {
                            // LastIndexOf gives -1 when the first 70 characters contain no space;
                            // the cast to short keeps that value.
                            short _chkLength = (short)tmpStr.LastIndexOf(" ");

                            // With no space, or a space only at index 0, the remarks are left as
                            // they are.
                            if (_chkLength > 0)
                            {
                                // The break space itself is dropped and replaced by (70 minus its
                                // index) spaces. Example: a last space at index 64 gives 64
                                // characters plus 6 spaces, so the remainder begins at index 70.
                                StringBuilder sb = new StringBuilder(_row["Transaction Remarks"].ToString().Substring(0, _chkLength));
                                string remainingString = _row["Transaction Remarks"].ToString().Substring(_chkLength + 1);

                                for (int _x = 70 - _chkLength, _z = 1, _loop_to = _x; _z <= _loop_to; _z++)
                                {
                                    sb.Append(" ");
                                }

                                sb.Append(remainingString);

                                _row["Transaction Remarks"] = sb.ToString();

                            }

                        }
                    }


                }
            }
            catch (ArithmeticException _ex)
            {
                // An ArithmeticException, such as an overflow from Convert.ToDecimal, maps to
                // message E09030180 for this record's Transaction Amount.
                throw new Common.MyException.MagicException(string.Format(BaseFileFormat.MsgReader.GetString("E09030180"), "Record ", (_recCounter + 1), "Transaction Amount"));
            }
            catch (FormatException _ex)
            {
                // A FormatException arises when the amount text is not numeric; message E09030191
                // names the record.
                throw new Common.MyException.MagicException(string.Format(BaseFileFormat.MsgReader.GetString("E09030191"), "Record ", (_recCounter + 1), "Transaction Amount"));
            }
            catch (Exception ex)
            {
                // Any other failure, such as a column missing from the row, is rethrown as a plain
                // Exception with a prefixed message.
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }


        }
        /// <summary>
        /// Variant of GenerateOutputFormat that leaves Identifier and Transaction Amount untouched
        /// and also wraps a single-line Counter Party Address into 60-character segments.
        /// Upper-casing, clearing of the routing fields and the 70-character remarks padding work
        /// as in GenerateOutputFormat.
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            int _recCounter = -1;


            try
            {
                foreach (DataRow _row in _PreviewTable.Rows)
                {

                    _recCounter += 1;

                    try
                    {
                        foreach (string _field in TblBankFields.Keys)
                        {
                            if (_row[_field].ToString().Trim().Length > 0)
                                _row[_field] = _row[_field].ToString().ToUpper();
                        }
                    }
                    finally
                    {
                    }


                    // As in GenerateOutputFormat, routing fields holding text are blanked.
                    if (_row["Bank Number"].ToString().Trim() != string.Empty)
                        _row["Bank Number"] = string.Empty;
                    if (_row["Branch Number"].ToString().Trim() != string.Empty)
                        _row["Branch Number"] = string.Empty;
                    if (_row["Account Number"].ToString().Trim() != string.Empty)
                        _row["Account Number"] = string.Empty;

                    string _counterPartyAddress = string.Empty;
                    var _addressLine = new StringBuilder();

                    if (_row["Counter Party Address"].ToString() != string.Empty)
                    {
                        // Only an address with no "\n" is wrapped; an address already split into
                        // lines is kept as entered.
                        if (_row["Counter Party Address"].ToString().Split('\n').Length == 1)
                        {
                            string tmpStr = _row["Counter Party Address"].ToString();
                            // Each pass handles one more 60-character segment while the text is
                            // longer than the segments covered so far. The text grows as padding
                            // is added, so the bound is checked against the new length each time.
                            for (short _i = 1; tmpStr.Length > (60 * _i); _i += 1)
                            {
                                // Searches the whole prefix up to the current segment end for its
                                // last space and breaks there.
                                string tmpStr2 = tmpStr.Substring(0, 60 * _i);
                                if (!tmpStr2[((60 * _i) - 1)].Equals(" "))
                                {
                                    short _chkLength = (short)tmpStr2.LastIndexOf(" ");
                                    if (_chkLength > 0)
                                    {
                                        // As with remarks, the break space is dropped and the gap
                                        // is padded so the rest starts exactly at the segment
                                        // boundary. Example: a 100-character address whose last
                                        // space in the first 60 is at index 52 becomes 52
                                        // characters, 8 spaces and the remaining 47 characters,
                                        // 107 in all; the loop then stops because 107 is not over
                                        // 120.
                                        StringBuilder sb = new StringBuilder(tmpStr.Substring(0, _chkLength));
                                        string remainingString = tmpStr.Substring(_chkLength + 1);

                                        for (int _x = (60 * _i) - _chkLength, _z = 1, _loop_to = _x; _z <= _loop_to; _z++)
                                        {
                                            sb.Append(" ");
                                        }

                                        sb.Append(remainingString);

                                        tmpStr = sb.ToString();

                                    }

                                }

                            }



                            // _addressLine is always empty here because it is created fresh for
                            // each row, so the wrapped text is stored as it stands.
                            if (_addressLine.Length == 0)
                                _addressLine.Append(tmpStr);
                            else
                                _addressLine.Append("\n").Append(tmpStr);

                            _row["Counter Party Address"] = _addressLine.ToString();

                        }
                    }

                    // Same 70-character remarks padding as in GenerateOutputFormat.
                    if (_row["Transaction Remarks"].ToString() != string.Empty & _row["Transaction Remarks"].ToString().Length > 70)
                    {
                        string tmpStr = _row["Transaction Remarks"].ToString().Substring(0, 70);
                        if (!tmpStr[69].Equals(" "))
                        {
                            short _chkLength = (short)tmpStr.LastIndexOf(" ");

                            if (_chkLength > 0)
                            {
                                StringBuilder sb = new StringBuilder(_row["Transaction Remarks"].ToString().Substring(0, _chkLength));
                                string remainingString = _row["Transaction Remarks"].ToString().Substring(_chkLength + 1);

                                for (int _x = 70 - _chkLength, _z = 1, _loop_to = _x; _z <= _loop_to; _z++)
                                {
                                    sb.Append(" ");
                                }

                                sb.Append(remainingString);

                                _row["Transaction Remarks"] = sb.ToString();

                            }

                        }
                    }


                }
            }
            catch (ArithmeticException _ex)
            {
                // An ArithmeticException or FormatException raised above is reported with the same
                // Transaction Amount messages that GenerateOutputFormat uses.
                throw new Common.MyException.MagicException(string.Format(BaseFileFormat.MsgReader.GetString("E09030180"), "Record ", (_recCounter + 1), "Transaction Amount"));
            }
            catch (FormatException _ex)
            {
                throw new Common.MyException.MagicException(string.Format(BaseFileFormat.MsgReader.GetString("E09030191"), "Record ", (_recCounter + 1), "Transaction Amount"));
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }


        }

        /// <summary>
        /// Checks each preview row against the field rules. Each breach adds a FileFormatError and
        /// sets _ErrorAtMandatoryField, and checking goes on, so one row can produce several
        /// errors. Group ID, Currency, Principal Account Number and Transaction Amount are
        /// mandatory only when Template Name is blank. The method also rewrites Payment Date
        /// separators and Transaction Amount text in place, then runs CustomRTMSValidate.
        /// </summary>
        protected override void Validate()
        {
            var _tmpDT = new DataTable();
            // Holds the Group ID of record 1, which every later record must match.
            string _groupId = string.Empty;
            string _currency = string.Empty;
            string _accountNo = string.Empty;
            string _principalRef = string.Empty;
            string _secGrp = string.Empty;
            string _instRemarks = string.Empty;

            // Matches any character other than a digit, so IsMatch means the text is not all
            // digits; an empty string never matches.
            Regex _isNonDigits = new Regex(@"[^0-9]", RegexOptions.Compiled);
            Regex _isNonISOAlphaNum = new Regex(@"[^0-9a-zA-Z]", RegexOptions.Compiled);
            Regex _isDoubleQuoted = new System.Text.RegularExpressions.Regex(@"[\""]", RegexOptions.Compiled);
            int _index = 0;
            // Allows letters, digits, underscore and space; used for Security Group.
            Regex _isNonAlphaNumUnderscoreSpace = new Regex(@"[^0-9a-zA-Z_ ]", RegexOptions.Compiled);



            try
            {
                // _index is the 0-based row position, and +1 gives the record number in every
                // message; it advances only at the end of the row.
                foreach (DataRow _row in _PreviewTable.Rows)
                {
                    // Group ID rules: a value under 4 characters fails; a 4-character value must
                    // be "D" (either case) plus three digits; and every value must equal record
                    // 1's trimmed value. Example: "D12" fails on length, "X123" on its first
                    // letter, and "D1A3" on its digits.
                    if (_row["Group ID"].ToString().Trim() != string.Empty)
                    {
                        // The reference comes only from record 1; if that record's Group ID is
                        // blank, the reference stays empty and every later non-blank Group ID is
                        // reported as different.
                        if (_index == 0)
                            _groupId = _row["Group ID"].ToString().Trim();
                        // Length is measured on the untrimmed text, so surrounding spaces count;
                        // lengths above 4 are not reported by these three format tests.
                        if (_row["Group ID"].ToString().Length < 4)
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Group ID",
                                ColumnOrdinalNo = _PreviewTable.Columns["Group ID"].Ordinal + 1,
                                Description = string.Format("Record: {0} Field: 'Group ID' must start with 'D' and followed by 3-digits.", _index + 1),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                        // Because the digit test is an else-if after the "D" test, a 4-character
                        // value gets at most one format error, and a short value fails only the
                        // length test.
                        if (_row["Group ID"].ToString().Length == 4 & !_row["Group ID"].ToString().StartsWith("D", StringComparison.InvariantCultureIgnoreCase))
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Group ID",
                                ColumnOrdinalNo = _PreviewTable.Columns["Group ID"].Ordinal + 1,
                                Description = string.Format("Record: {0} Field: 'Group ID' must start with 'D' and followed by 3-digits.", _index + 1),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                        else if (_row["Group ID"].ToString().Length == 4 & _isNonDigits.IsMatch(_row["Group ID"].ToString().Substring(1)))
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Group ID",
                                ColumnOrdinalNo = _PreviewTable.Columns["Group ID"].Ordinal + 1,
                                Description = string.Format("Record: {0} Field: 'Group ID' must start with 'D' and followed by 3-digits.", _index + 1),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                        // Compared after trimming and with case; record 1 always matches itself.
                        if (!_groupId.Equals(_row["Group ID"].ToString().Trim()))
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Group ID",
                                ColumnOrdinalNo = _PreviewTable.Columns["Group ID"].Ordinal + 1,
                                Description = string.Format("Record: {0} Field: 'Group ID' must be same for all records", _index + 1),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }

                    }
                    else if (_row["Template Name"].ToString().Trim() == string.Empty)
                    {
                        // A blank Group ID is allowed only when a Template Name is given;
                        // Currency, Principal Account Number and Transaction Amount follow the
                        // same rule below.
                        _ValidationErrors.Add(new FileFormatError()
                        {
                            ColumnName = "Group ID",
                            ColumnOrdinalNo = _PreviewTable.Columns["Group ID"].Ordinal + 1,
                            Description = string.Format("Record: {0} Field: 'Group ID' must be mandatory as 'Template Name' is not provided", _index + 1),
                            RecordNo = _index + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }

                    // Payment Date must parse with the date format set for the field, be today or
                    // later, and not fall on a Saturday or Sunday.
                    if (_row["Payment Date"].ToString().Trim() != string.Empty)
                    {
                        // Dashes and dots are replaced with slashes so the text is parsed with "/"
                        // separators.
                        if (~Strings.InStr(_row["Payment Date"].ToString(), "/", CompareMethod.Binary) != 0)
                            _row["Payment Date"] = _row["Payment Date"].ToString().Replace("-", "/").Replace(".", "/");

                        DateTime _paymentdate = new DateTime(0);
                        // HelperModule.IsDateDataType gets the field's DateFormat and fills
                        // _paymentdate by ref when the text parses.
                        if (HelperModule.IsDateDataType(_row["Payment Date"].ToString(), "", TblBankFields["Payment Date"].DateFormat, ref _paymentdate, true))
                        {
                            DateTime _chkDate = new DateTime(0);
                            if (_index == 0 | _chkDate == DateTime.MinValue)
                                _chkDate = _paymentdate;

                            // Dates before DateTime.Today, which has no time part, are rejected;
                            // today itself passes.
                            if (DateTime.Compare(_paymentdate, DateTime.Today) < 0)
                            {
                                _ValidationErrors.Add(new FileFormatError()
                                {
                                    ColumnName = "Payment Date",
                                    ColumnOrdinalNo = _PreviewTable.Columns["Payment Date"].Ordinal + 1,
                                    Description = string.Format("Record: {0} Field: 'Payment Date' cannot be a past date.", _index + 1),
                                    RecordNo = _index + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                            // With Sunday as the first day, Weekday returns 1 for Sunday and 7 for
                            // Saturday, so both weekend days are rejected.
                            if (DateAndTime.Weekday(_paymentdate, FirstDayOfWeek.Sunday) == 1 | DateAndTime.Weekday(_paymentdate, FirstDayOfWeek.Sunday) == 7)
                            {
                                _ValidationErrors.Add(new FileFormatError()
                                {
                                    ColumnName = "Payment Date",
                                    ColumnOrdinalNo = _PreviewTable.Columns["Payment Date"].Ordinal + 1,
                                    Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020030"), "Record", _index + 1, "Payment Date"),
                                    RecordNo = _index + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                        }
                        else
                        {
                            // Text that does not parse is reported here instead of going through
                            // the past-date and weekend checks.
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Payment Date",
                                ColumnOrdinalNo = _PreviewTable.Columns["Payment Date"].Ordinal + 1,
                                Description = string.Format("Record: {0} Field: 'Payment Date' should be a valid date.", _index + 1),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }

                    }

                    if (_row["Currency"].ToString() != string.Empty)
                    {
                        if (_index == 0 | _currency == string.Empty)
                            _currency = _row["Currency"].ToString();

                        var _validCcy = false;

                        // Currency must match, ignoring case, one entry of the comma-separated
                        // list in the field's DefaultValue. Entries are not trimmed, so an entry
                        // written with a space after its comma does not match. With no
                        // DefaultValue set, any currency passes.
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue) && TblBankFields["Currency"].DefaultValue.Length > 0)
                        {
                            string[] _tblCur = TblBankFields["Currency"].DefaultValue.Split(',');
                            foreach (string _tbl in _tblCur)
                            {

                                if (_row["Currency"].ToString().Equals(_tbl, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    _validCcy = true;
                                    break;
                                }
                            }
                            if (!_validCcy)
                            {
                                _ValidationErrors.Add(new FileFormatError()
                                {
                                    ColumnName = "Currency",
                                    ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1,
                                    Description = string.Format("Record: {0} Field: 'Currency' is not a valid Currency.", _index + 1),
                                    RecordNo = _index + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }
                    else if (_row["Template Name"].ToString().Trim() == string.Empty)
                    {
                        _ValidationErrors.Add(new FileFormatError()
                        {
                            ColumnName = "Currency",
                            ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1,
                            Description = string.Format("Record: {0} Field: 'Currency' must be mandatory as 'Template Name' is not provided", _index + 1),
                            RecordNo = _index + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }

                    if (_row["Principal Account Number"].ToString().Trim() != string.Empty)
                    {
                        if (_index == 0 | _accountNo == string.Empty)
                            _accountNo = _row["Principal Account Number"].ToString();
                        // Principal Account Number must be digits only, with no spaces or
                        // separators.
                        if (_isNonDigits.IsMatch(_row["Principal Account Number"].ToString()))
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Principal Account Number",
                                ColumnOrdinalNo = _PreviewTable.Columns["Principal Account Number"].Ordinal + 1,
                                Description = string.Format(BaseFileFormat.MsgReader.GetString("E09030020"), "Record", _index + 1, "Principal Account Number"),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    else if (_row["Template Name"].ToString().Trim() == string.Empty)
                    {
                        _ValidationErrors.Add(new FileFormatError()
                        {
                            ColumnName = "Principal Account Number",
                            ColumnOrdinalNo = _PreviewTable.Columns["Principal Account Number"].Ordinal + 1,
                            Description = string.Format("Record: {0} Field: 'Principal Account Number' must be mandatory as 'Template Name' is not provided", _index + 1),
                            RecordNo = _index + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }

                    if (_row["Principal Reference"].ToString().Trim() != string.Empty)
                    {
                        if (_index == 0 | _principalRef == string.Empty)
                            _principalRef = _row["Principal Reference"].ToString();
                        // Principal Reference may hold printable ASCII characters 32 to 126,
                        // except the double quote.
                        if (ContainsISOButDoubleQuote(_row["Principal Reference"].ToString()))
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Principal Reference",
                                ColumnOrdinalNo = _PreviewTable.Columns["Principal Reference"].Ordinal + 1,
                                Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020100"), "Record", _index + 1, "Principal Reference"),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (_row["Security Group"].ToString().Trim() != string.Empty)
                    {
                        if (_index == 0 | _secGrp == string.Empty)
                            _secGrp = _row["Security Group"].ToString();
                        // Security Group allows letters, digits, underscore and space; the literal
                        // "N/A" or "n/a" is also accepted, but a mixed case such as "N/a" is not.
                        if (_isNonAlphaNumUnderscoreSpace.IsMatch(_row["Security Group"].ToString()) && _row["Security Group"].ToString() != "N/A" & _row["Security Group"].ToString() != "n/a")
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Security Group",
                                ColumnOrdinalNo = _PreviewTable.Columns["Security Group"].Ordinal + 1,
                                Description = string.Format(BaseFileFormat.MsgReader.GetString("E09060020"), "Record", _index + 1, "Security Group"),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (_row["Instruction Remarks"].ToString().Trim() != string.Empty)
                    {
                        if (_index == 0 | _instRemarks == string.Empty)
                            _instRemarks = _row["Instruction Remarks"].ToString();
                        // Instruction Remarks must be printable ASCII, 32 to 126.
                        if (ContainsInvlidISO(_row["Instruction Remarks"].ToString()))
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Instruction Remarks",
                                ColumnOrdinalNo = _PreviewTable.Columns["Instruction Remarks"].Ordinal + 1,
                                Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020100"), "Record", _index + 1, "Instruction Remarks"),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (_row["Identifier"].ToString().Trim() != string.Empty)
                    {
                        // Identifier must be printable ASCII; identifiers generated as "A" plus
                        // digits pass this test.
                        if (ContainsInvlidISO(_row["Identifier"].ToString()))
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Identifier",
                                ColumnOrdinalNo = _PreviewTable.Columns["Identifier"].Ordinal + 1,
                                Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020100"), "Record", _index + 1, "Identifier"),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                        // Identifier must be unique
                        bool _isDuplicate = false;
                        // Each Identifier is compared, ignoring case, with the untrimmed
                        // Identifier of every other row, skipping its own position. Both rows of a
                        // duplicate pair are reported, and the check scans the whole table once
                        // per row.
                        int _idx = -1;
                        foreach (DataRow _rowLoop in _PreviewTable.Rows)
                        {
                            _idx += 1;
                            if (_idx != _index &&
                            _row["Identifier"].ToString().Equals(_rowLoop["Identifier"].ToString(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                _isDuplicate = true;
                                break;
                            }
                        }
                        if (_isDuplicate)
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Identifier",
                                ColumnOrdinalNo = _PreviewTable.Columns["Identifier"].Ordinal + 1,
                                Description = string.Format("Record: {0} Field: 'Identifier' must be unique.", _index + 1),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }

                    }

                    // Counter Party Name, when present, must be printable ASCII without the
                    // characters | " [ \ ] ^.
                    if (_row["Counter Party Name"].ToString().Trim() != string.Empty && ContainsISOButDoubleQuoteAndMore(_row["Counter Party Name"].ToString()))
                    {
                        _ValidationErrors.Add(new FileFormatError()
                        {
                            ColumnName = "Counter Party Name",
                            ColumnOrdinalNo = _PreviewTable.Columns["Counter Party Name"].Ordinal + 1,
                            Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020100"), "Record", _index + 1, "Counter Party Name"),
                            RecordNo = _index + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }
                    // Account Number, when present, must be digits only; GenerateOutputFormat and
                    // GenerateOutputFormat1 blank this field when they process a row.
                    if (_row["Account Number"].ToString().Trim() != string.Empty && _isNonDigits.IsMatch(_row["Account Number"].ToString()))
                    {
                        _ValidationErrors.Add(new FileFormatError()
                        {
                            ColumnName = "Account Number",
                            ColumnOrdinalNo = _PreviewTable.Columns["Account Number"].Ordinal + 1,
                            Description = string.Format(BaseFileFormat.MsgReader.GetString("E09030020"), "Record", _index + 1, "Account Number"),
                            RecordNo = _index + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }

                    // Transaction Amount
                    if (_row["Transaction Amount"].ToString().Trim() != string.Empty)
                    {
                        decimal _x;
                        // An amount that does not parse adds no error here; only parseable amounts
                        // are checked for sign and precision and then rewritten.
                        if (decimal.TryParse(_row["Transaction Amount"].ToString(), out _x))
                        {
                            // Zero and negative amounts are rejected with E09050080.
                            if (decimal.Compare(_x, 0.00m) <= 0)
                            {
                                _ValidationErrors.Add(new FileFormatError()
                                {
                                    ColumnName = "Transaction Amount",
                                    ColumnOrdinalNo = _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                    Description = string.Format(BaseFileFormat.MsgReader.GetString("E09050080"), "Record", _index + 1, "Transaction Amount"),
                                    RecordNo = _index + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }

                            // Currency is upper-cased only for this comparison, so "kwd" also
                            // selects the three-decimal rule.
                            string _chkCurrency = _row["Currency"].ToString().ToUpper();
                            if (_chkCurrency == "KWD")
                            {
                                // KWD amounts may have up to three decimals and are rewritten with
                                // exactly three, so "5.5" becomes "5.500"; four or more decimals
                                // are reported.
                                if (NumberOfDecimalPlaces(_row["Transaction Amount"].ToString()) <= 3)
                                {
                                    _row["Transaction Amount"] = _x.ToString("###########0.000");

                                }
                                else
                                {
                                    _ValidationErrors.Add(new FileFormatError()
                                    {
                                        ColumnName = "Transaction Amount",
                                        ColumnOrdinalNo = _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                        Description = string.Format("Record: {0} Field: 'Transaction Amount' is not a valid format, three decimal places required.", _index + 1),
                                        RecordNo = _index + 1
                                    });
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                            else if (_chkCurrency == "JPY" | _chkCurrency == "KRW" |
                            _chkCurrency == "IDR" | _chkCurrency == "ARS")
                            {
                                // An amount with a fractional part is reported for these
                                // currencies. A whole amount, such as "100.00" written by
                                // GenerateOutputFormat, is rewritten with no decimals.
                                if (decimal.Truncate(_x) != _x)
                                {
                                    _ValidationErrors.Add(new FileFormatError()
                                    {
                                        ColumnName = "Transaction Amount",
                                        ColumnOrdinalNo = _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                        Description = string.Format("Record: {0} Field: 'Transaction Amount' is not a valid format, no decimal places required.", _index + 1),
                                        RecordNo = _index + 1
                                    });
                                    _ErrorAtMandatoryField = true;
                                }
                                else
                                    _row["Transaction Amount"] = _x.ToString("###########0");
                            }
                            else if (NumberOfDecimalPlaces(_row["Transaction Amount"].ToString()) <= 2)
                            {
                                // Other currencies allow up to two decimals and are rewritten with
                                // two, so "12.5" becomes "12.50"; "12.345" is reported.
                                _row["Transaction Amount"] = _x.ToString("###########0.00");
                            }
                            else
                            {
                                _ValidationErrors.Add(new FileFormatError()
                                {
                                    ColumnName = "Transaction Amount",
                                    ColumnOrdinalNo = _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                    Description = string.Format("Record: {0} Field: 'Transaction Amount' is not a valid format, two decimal places required.", _index + 1),
                                    RecordNo = _index + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                        }

                    }
                    else if (_row["Template Name"].ToString().Trim() == string.Empty)
                    {
                        _ValidationErrors.Add(new FileFormatError()
                        {
                            ColumnName = "Transaction Amount",
                            ColumnOrdinalNo = _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                            Description = string.Format("Record: {0} Field: 'Transaction Amount' must be mandatory as 'Template Name' is not provided", _index + 1),
                            RecordNo = _index + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }

                    // Our Reference follows the same character rule as Counter Party Name.
                    if (_row["Our Reference"].ToString().Trim() != string.Empty & ContainsISOButDoubleQuoteAndMore(_row["Our Reference"].ToString()))
                    {
                        _ValidationErrors.Add(new FileFormatError()
                        {
                            ColumnName = "Our Reference",
                            ColumnOrdinalNo = _PreviewTable.Columns["Our Reference"].Ordinal + 1,
                            Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020100"), "Record", _index + 1, "Our Reference"),
                            RecordNo = _index + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }



                    // Template Name, when given, must be printable ASCII; the & operator evaluates
                    // both sides, so ContainsInvlidISO also runs for a blank name, but that result
                    // is discarded.
                    if (_row["Template Name"].ToString().Trim() != string.Empty & ContainsInvlidISO(_row["Template Name"].ToString()))
                    {
                        _ValidationErrors.Add(new FileFormatError()
                        {
                            ColumnName = "Template Name",
                            ColumnOrdinalNo = _PreviewTable.Columns["Template Name"].Ordinal + 1,
                            Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020100"), "Record", _index + 1, "Template Name"),
                            RecordNo = _index + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }


                    // Counter Party Address may hold 4 lines of 60 characters: at most 240
                    // characters in all, or 243 when it contains line breaks, which leaves room
                    // for three separators.
                    if (_row["Counter Party Address"].ToString().Trim() != string.Empty)
                    {
                        bool _boolmaxLength = false;

                        object _maxLength = 240;
                        if (_row["Counter Party Address"].ToString().Contains("\r\n") | _row["Counter Party Address"].ToString().Contains("\r") | _row["Counter Party Address"].ToString().Contains("\n"))
                            _maxLength = 243;

                        // The int length is compared numerically with the boxed limit; an address
                        // over the limit is reported without its lines being counted.
                        if (Operators.ConditionalCompareObjectLessEqual(_row["Counter Party Address"].ToString().Length, _maxLength, false))
                        {
                            if (_row["Counter Party Address"].ToString().Contains("\r\n") | _row["Counter Party Address"].ToString().Contains("\r") | _row["Counter Party Address"].ToString().Contains("\n"))
                            {
                                // Splitting on "\n" alone leaves a "\r" at the end of each line of
                                // "\r\n" text, and it counts toward that line's length. An address
                                // broken only by "\r" gives one line and skips the line count.
                                string[] _lines = _row["Counter Party Address"].ToString().Split('\n');

                                // More than 4 lines is an error whatever their lengths.
                                if (_lines.Length > 4)
                                    _boolmaxLength = true;
                                else if (_lines.Length > 1)
                                {
                                    short _lineCtr = 0;
                                    short _linemax = 0;
                                    object _total = 0;
                                    while (_boolmaxLength == false && _lineCtr < _lines.Length)
                                    {
                                        if (_lines[_lineCtr].Length > 60)
                                        {
                                            // For each line over 60 characters, this loop
                                            // subtracts 60 until under 60 and adds one to _linemax
                                            // each time, which adds the length divided by 60,
                                            // rounded down. Example: a 130-character line adds 2
                                            // (130, 70, then 10).
                                            for (short _j = (short)_lines[_lineCtr].Length; 60 <= _j; _linemax = (short)(_linemax + 1))
                                            {
                                                _j = (short)(_j - 60);
                                            }
                                            _lineCtr = (short)(_lineCtr + 1);
                                        }
                                        else
                                        {
                                            _lineCtr = (short)(_lineCtr + 1);
                                        }
                                    }

                                    // Extra wrapped lines plus the real line count must not exceed
                                    // 4. Example: 3 lines with one of 130 characters give 2 + 3 =
                                    // 5, which is an error. When no line exceeds 60, _total stays
                                    // 0 and the address passes.
                                    if (_linemax != 0)
                                        _total = _linemax + _lines.Length;

                                    if (Operators.ConditionalCompareObjectGreater(_total, 4, false))
                                        _boolmaxLength = true;
                                }
                            }
                        }
                        else
                            _boolmaxLength = true;
                        if (_boolmaxLength)
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Counter Party Address",
                                ColumnOrdinalNo = _PreviewTable.Columns["Counter Party Address"].Ordinal + 1,
                                Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020040"), "Record", _index + 1, "Counter Party Address", "4 lines of 60 characters"),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (_row["Transaction Remarks"].ToString().Trim() != string.Empty)
                    {
                        bool _boolmaxLength = false;

                        // Transaction Remarks may hold 2 lines of 70 characters: at most 140 in
                        // all and, when it contains breaks, at most 2 lines after splitting on
                        // "\n". Remarks without breaks, such as those padded by
                        // GenerateOutputFormat, are checked only against the 140 total.
                        if (_row["Transaction Remarks"].ToString().Length <= 140)
                        {
                            if (_row["Transaction Remarks"].ToString().Contains("\r\n") | _row["Transaction Remarks"].ToString().Contains("\r") | _row["Transaction Remarks"].ToString().Contains("\n"))
                            {
                                string[] _lines = _row["Transaction Remarks"].ToString().Split('\n');
                                if (_lines.Length > 2)
                                    _boolmaxLength = true;
                                else if (!(_lines.Length < 1))
                                {

                                    short _lineCtr = 0;
                                    object _maxLength = 0;
                                    while (_boolmaxLength == false && _lineCtr < _lines.Length)
                                    {
                                        // Any one line over 70 fails; a "\r" left before the "\n"
                                        // counts toward the 70.
                                        if (_lines[_lineCtr].Length > 70)
                                            _boolmaxLength = true;
                                        else
                                            _lineCtr = (short)(_lineCtr + 1);
                                    }
                                }
                            }
                        }
                        else
                            _boolmaxLength = true;
                        if (_boolmaxLength)
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "Transaction Remarks",
                                ColumnOrdinalNo = _PreviewTable.Columns["Transaction Remarks"].Ordinal + 1,
                                Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020040"), "Record", _index + 1, "Transaction Remarks", "2 lines of 70 characters"),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }

                    }

                    if (_row["AutoCheque Advice Information"].ToString().Trim() != string.Empty)
                    {
                        bool _boolmaxLength = false;

                        // AutoCheque Advice Information allows 25 lines of 80 characters: at most
                        // 2000 characters, and when broken into lines, at most 25, with overflow
                        // counted as for the address but in 80-character steps.
                        // GenerateConsolidatedData builds consolidated advice as "\n"-joined lines
                        // of this width, at most 25.
                        if (_row["AutoCheque Advice Information"].ToString().Length <= 2000)
                        {
                            if (_row["AutoCheque Advice Information"].ToString().Contains("\r\n") | _row["AutoCheque Advice Information"].ToString().Contains("\r") | _row["AutoCheque Advice Information"].ToString().Contains("\n"))
                            {
                                string[] _lines = _row["AutoCheque Advice Information"].ToString().Split('\n');
                                if (_lines.Length > 25)
                                    _boolmaxLength = true;
                                else if (_lines.Length > 1)
                                {
                                    short _lineCtr = 0;
                                    short _linemax = 0;
                                    object _total = 0;
                                    while (_boolmaxLength == false && _lineCtr < _lines.Length)
                                    {
                                        if (_lines[_lineCtr].Length > 80)
                                        {
                                            // Example: a 170-character line adds 2 (170, 90, then
                                            // 10), so 24 lines with one such line total 26 and are
                                            // reported.
                                            for (short _j = (short)_lines[_lineCtr].Length; 80 <= _j; _linemax = (short)(_linemax + 1))
                                            {
                                                _j = (short)(_j - 80);
                                            }

                                            _lineCtr = (short)(_lineCtr + 1);
                                        }
                                        else
                                        {
                                            _lineCtr = (short)(_lineCtr + 1);
                                        }
                                    }

                                    if (_linemax != 0)
                                        _total = _linemax + _lines.Length;

                                    if (Operators.ConditionalCompareObjectGreater(_total, 25, false))
                                        _boolmaxLength = true;
                                }
                            }
                        }
                        else
                            _boolmaxLength = true;
                        if (_boolmaxLength)
                        {
                            _ValidationErrors.Add(new FileFormatError()
                            {
                                ColumnName = "AutoCheque Advice Information",
                                ColumnOrdinalNo = _PreviewTable.Columns["AutoCheque Advice Information"].Ordinal + 1,
                                Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020040"), "Record", _index + 1, "AutoCheque Advice Information", "25 lines of 80 characters"),
                                RecordNo = _index + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }

                    }

                    // Transaction Remarks must be printable ASCII without the double quote, but CR
                    // and LF are allowed so multi-line remarks pass.
                    if (_row["Transaction Remarks"].ToString().Trim() != string.Empty & ContainsISOButDoubleQuote1(_row["Transaction Remarks"].ToString()))
                    {
                        _ValidationErrors.Add(new FileFormatError()
                        {
                            ColumnName = "Transaction Remarks",
                            ColumnOrdinalNo = _PreviewTable.Columns["Transaction Remarks"].Ordinal + 1,
                            Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020100"), "Record", _index + 1, "Transaction Remarks"),
                            RecordNo = _index + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }

                    // Advanced after all checks, so every message for this row shows the same
                    // record number.
                    _index += 1;


                }
            }
            catch (Exception ex)
            {
                // Exceptions inside the row loop, such as a missing column, are rethrown as a
                // plain Exception with a prefixed message.
                throw new Exception("Error on Validation : " + ex.Message.ToString());
            }

            // Runs after the loop and outside the try, so its exceptions do not get the "Error on
            // Validation" prefix.
            CustomRTMSValidate();
        }

        /// <summary>
        /// Second validation pass over the preview rows: character rules for the multi-line Counter
        /// Party Address and AutoCheque Advice Information, plus the Delivery Option check. Its
        /// errors use the same record numbering and error flag as Validate.
        /// </summary>
        protected override void CustomRTMSValidate()
        {
            int _index = 0;
            Regex _isDoubleQuoted = new System.Text.RegularExpressions.Regex(@"[\""]", RegexOptions.Compiled);
            try
            {
                foreach (DataRow _row in _PreviewTable.Rows)
                {


                    // Both multi-line fields may contain CR and LF but otherwise only printable
                    // ASCII, excluding | " [ \ ] ^.
                    if (_row["Counter Party Address"].ToString().Trim() != string.Empty & ContainsISOButDoubleQuoteAndMore1(_row["Counter Party Address"].ToString()))
                    {
                        _ValidationErrors.Add(new FileFormatError()
                        {
                            ColumnName = "Counter Party Address",
                            ColumnOrdinalNo = _PreviewTable.Columns["Counter Party Address"].Ordinal + 1,
                            Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020100"), "Record", _index + 1, "Counter Party Address"),
                            RecordNo = _index + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }

                    if (_row["AutoCheque Advice Information"].ToString().Trim() != string.Empty & ContainsISOButDoubleQuoteAndMore1(_row["AutoCheque Advice Information"].ToString()))
                    {
                        _ValidationErrors.Add(new FileFormatError()
                        {
                            ColumnName = "AutoCheque Advice Information",
                            ColumnOrdinalNo = _PreviewTable.Columns["AutoCheque Advice Information"].Ordinal + 1,
                            Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020100"), "Record", _index + 1, "AutoCheque Advice Information"),
                            RecordNo = _index + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }

                    // A blank Delivery Option is filled in rather than reported: "BANK" when the
                    // row has no Counter Party Address, otherwise "BENE". So this pass changes
                    // data as well as checking it, and the filled-in value is not checked against
                    // the list below.
                    if (_row["Delivery Option"].ToString() != string.Empty)
                    {
                        bool _validDS = false;
                        // A non-blank Delivery Option must match, ignoring case, one
                        // comma-separated entry of the field's DefaultValue; with no DefaultValue
                        // set, any value passes.
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Delivery Option"].DefaultValue) && TblBankFields["Delivery Option"].DefaultValue.Length > 0)
                        {
                            string[] _tblDS = TblBankFields["Delivery Option"].DefaultValue.Split(',');
                            foreach (string _tbl in _tblDS)
                            {

                                if (_row["Delivery Option"].ToString().Equals(_tbl, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    _validDS = true;
                                    break;
                                }
                            }
                            if (!_validDS)
                            {
                                _ValidationErrors.Add(new FileFormatError()
                                {
                                    ColumnName = "Delivery Option",
                                    ColumnOrdinalNo = _PreviewTable.Columns["Delivery Option"].Ordinal + 1,
                                    Description = string.Format("Record: {0} Field: 'Delivery Option' is not a valid Delivery Option.", _index + 1),
                                    RecordNo = _index + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }
                    else
                    _row["Delivery Option"] = _row["Counter Party Address"].ToString().Trim() == string.Empty? "BANK" : "BENE";

                    // Advanced at the end of each row, so record numbers match those in Validate.
                    _index += 1;
                }
            }
            finally
            {
            }


        }

        /// <summary>
        /// Returns true when the trimmed value has a character outside printable ASCII (32 to 126),
        /// so a tab or line break inside the text fails. A value that
        /// HelperModule.IsNothingOrEmptyString accepts also returns true; callers pair this test
        /// with a non-blank test, so that case raises no error.
        /// </summary>
        private bool ContainsInvlidISO(string textvalue)
        {
            if (HelperModule.IsNothingOrEmptyString(textvalue))
                return true;
            // Trimming first means leading and trailing whitespace, line breaks included, is never
            // examined; the other helpers below do the same.
            textvalue = textvalue.Trim();
            foreach (char achar in textvalue)
            {

                // Tests the UTF-16 code unit, so any non-ASCII letter, such as "é" (233), fails.
                if (Convert.ToInt32(achar) < 32 | Convert.ToInt32(achar) > 126)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same as ContainsInvlidISO, but it also rejects the double quote, code 34.
        /// </summary>
        private bool ContainsISOButDoubleQuote(string textvalue)
        {
            if (HelperModule.IsNothingOrEmptyString(textvalue))
                return true;
            textvalue = textvalue.Trim();
            foreach (char achar in textvalue)
            {
                if (Convert.ToInt32(achar) < 32 || Convert.ToInt32(achar) > 126 || Convert.ToInt32(achar) == 34)
                    return true;
            }
            return false;
        }
  
        /// <summary>
        /// Like ContainsISOButDoubleQuote, but it lets LF (10) and CR (13) through for text that
        /// may span lines; other control characters still fail.
        /// </summary>
        private bool ContainsISOButDoubleQuote1(string textvalue)
        {
            if (HelperModule.IsNothingOrEmptyString(textvalue))
                return true;
            textvalue = textvalue.Trim();
            foreach (char achar in textvalue)
            {
                if (((Convert.ToInt32(achar) < 32 || Convert.ToInt32(achar) > 126) && !(Convert.ToInt32(achar) == 10 | Convert.ToInt32(achar) == 13)) || Convert.ToInt32(achar) == 34)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Printable ASCII without the double quote (34), | (124), [ (91), \ (92), ] (93) and ^
        /// (94). The | operator binds tighter than ||, so the six code tests form one group.
        /// </summary>
        private bool ContainsISOButDoubleQuoteAndMore(string textvalue)
        {
            if (HelperModule.IsNothingOrEmptyString(textvalue))
                return true;
            textvalue = textvalue.Trim();
            foreach (char achar in textvalue)
            {
                if (Convert.ToInt32(achar) < 32 || Convert.ToInt32(achar) > 126 || Convert.ToInt32(achar) == 124 | Convert.ToInt32(achar) == 34 | Convert.ToInt32(achar) == 91 | Convert.ToInt32(achar) == 92 | Convert.ToInt32(achar) == 93 | Convert.ToInt32(achar) == 94)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Combines the character set of ContainsISOButDoubleQuoteAndMore with the CR/LF allowance
        /// of ContainsISOButDoubleQuote1.
        /// </summary>
        private bool ContainsISOButDoubleQuoteAndMore1(string textvalue)
        {
            if (HelperModule.IsNothingOrEmptyString(textvalue))
                return true;
            textvalue = textvalue.Trim();
            foreach (char achar in textvalue)
            {
                if (((Convert.ToInt32(achar) < 32 || Convert.ToInt32(achar) > 126) && !(Convert.ToInt32(achar) == 10 | Convert.ToInt32(achar) == 13)) || Convert.ToInt32(achar) == 124 | Convert.ToInt32(achar) == 34 | Convert.ToInt32(achar) == 91 | Convert.ToInt32(achar) == 92 | Convert.ToInt32(achar) == 93 | Convert.ToInt32(achar) == 94)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Counts every character after the first ".", so "12.50" gives 2 and "12" gives 0; it
        /// works on the raw text, so trailing zeros count.
        /// </summary>
        private int NumberOfDecimalPlaces(string textvalue)
        {
            int pointIndex = textvalue.IndexOf(".");
            if (pointIndex == -1)
                return 0;

            return textvalue.Substring(pointIndex + 1).Length;
        }
        #endregion

        #endregion

        #region "Data Members"

        /// <summary>
        /// Nineteen field names, returned as they are by the static EditableFields property.
        /// </summary>
        private static string[] _editableFields = new string[] {
        "Group ID",
        "Payment Date",
        "Currency",
        "Principal Account Number",
        "Principal Reference",
        "Security Group",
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
        "Delivery Option" };

        /// <summary>
        /// Sixteen field names, returned by AutoTrimmableFields.
        /// </summary>
        private static string[] _autoTrimmableFields = new string[] {
        "Payment Date",
        "Currency",        
        "Principal Account Number",
        "Principal Reference",
        "Security Group",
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
        "Delivery Option"  };

        /// <summary>
        /// The same nineteen names in the same order as _editableFields, kept as a separate array
        /// and used for both group-by and reference fields.
        /// </summary>
        private static string[] _validgroupbyFields = new string[] {
        "Group ID",
        "Payment Date",
        "Currency",
        "Principal Account Number",
        "Principal Reference",
        "Security Group",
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

        #endregion

    }
}
