/*
 * Provides the shared validation, formatting, consolidation and output for the iRTMS
 * comma-separated payment formats. It works on the rows of _PreviewTable, keyed by the field names
 * in TblBankFields. Validate checks value dates, amount precision per currency and non-ASCII text,
 * then calls the CustomiRTMSValidate hook that subclasses may override; ValidateDataLength and
 * ConversionValidation check field widths. Currency rules depend on FileFormatName: a format named
 * iRTMSRM treats JPY, KRW and TWD as whole-number currencies, while any other name uses JPY and
 * IDR. GenerateConsolidatedData groups the rows, replaces _PreviewTable with the grouped table and
 * reruns formatting and every validation on it. GenerateFile then writes one transaction line per
 * row, plus one line per advice piece, and saves the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRETEC.ZALVALIX.MAGIC.Common;
using MyException = SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using System.Data;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.Extractor;
using NPOI.XSSF.UserModel;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.SS.UserModel;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Subclasses supply FileFormatName and the field lists. The fixed names used here ("Value
    /// Date", "Currency", "Amount", "Transaction Advice") must exist as _PreviewTable columns, or
    /// the DataRow indexers throw; the names looked up in TblBankFields ("Value Date", "Amount")
    /// must also exist as its keys.
    /// </summary>
    public abstract class iRTMSFormat : BaseFileFormat
    {
        #region Properties

        /// <summary>
        /// Name of the amount column, shared by every subclass; Validate and ConversionValidation
        /// read it directly instead of through the property.
        /// </summary>
        private static string _amountFieldName = "Amount";
        protected override string AmountFieldName
        {
            get { return _amountFieldName; }
        }

        #endregion

        /// <summary>
        /// Compares each value's text length with its field's DataLength and records one error per
        /// overlong value, with a 1-based record number; "Account Currency" is never checked. An
        /// overlong value in a field other than the amount also sets _ErrorAtMandatoryField, unless
        /// IsAutoTrimmable accepts the key. Any exception, such as a missing column or a field
        /// whose DataLength has no value, is rethrown as a MagicException carrying the original
        /// message.
        /// </summary>
        protected override void ValidateDataLength()
        {
            try
            {
                // r is the zero-based row index; messages and error entries show r + 1.
                int r = 0;
                List<string> list = new List<string>();
                string msg = "";
                int _maxFilds = 0;

                foreach (DataRow row in _PreviewTable.Rows)
                {
                    // The list holds the advice pieces of the current row only, so it is emptied
                    // before each row.
                    list.Clear();
                    foreach (string key in TblBankFields.Keys)
                    {
                        if (key == "Account Currency")
                        {
                            continue;
                        }

                        // Advice text is checked piece by piece, split the same way GenerateFile
                        // splits it into output lines, so the limit applies to each line rather
                        // than to the whole text.
                        if (key == "Transaction Advice")
                        {
                            if (HelperModule.IsNothingOrEmptyString(row[key]))
                                continue;

                            // If none of the three advice modes is set, the list stays empty and
                            // no advice length is checked.
                            if (_DataModel.IsAdviceRecordForEveryRow)
                                list.Add(row[key].ToString());

                            else if (_DataModel.IsAdviceRecordAfterChar)
                            {
                                msg = row[key].ToString();

                                // Cuts the text into chunks as long as the AdviceRecordChar text:
                                // with a length of 3, "abcdefg" gives "abc", "def" and "g". The
                                // tail left after the loop is added only when it is non-empty.
                                while (msg.Length > _DataModel.AdviceRecordChar.Length)
                                {
                                    list.Add(msg.Substring(0, _DataModel.AdviceRecordChar.Length));
                                    msg = msg.Remove(0, _DataModel.AdviceRecordChar.Length);
                                }

                                if (msg.Length > 0)
                                    list.Add(msg);
                            }
                            else if (_DataModel.IsAdviceRecordDelimited)
                                list.AddRange(row[key].ToString().Split(new string[] { _DataModel.AdviceRecordDelimiter }, StringSplitOptions.None));

                            foreach (string s in list)
                            {
                                if (s.Length > TblBankFields[key].DataLength.Value)
                                {
                                    AddValidationError(key, _PreviewTable.Columns[key].Ordinal + 1
                                        , string.Format(MsgReader.GetString("E09020050"), "Record", r + 1, key, TblBankFields[key].DataLength.Value), (r + 1));
                                }
                            }

                            // Advice never reaches the general length check below, so its full,
                            // unsplit text may exceed DataLength.
                            continue;
                        }

                        // An amount without a decimal point is allowed three characters fewer,
                        // leaving room for the ".00" that FormatAmount adds: with DataLength 15, a
                        // 13-digit amount fails against 12. An amount that already has a point
                        // takes the general check at full length. Neither amount path sets
                        // _ErrorAtMandatoryField.
                        if (key.Equals(AmountFieldName) && !row[key].ToString().Contains("."))
                        {
                            if (row[key].ToString().Length > TblBankFields[key].DataLength.Value - 3)
                            {
                                AddValidationError(key, _PreviewTable.Columns[key].Ordinal + 1, string.Format(MsgReader.GetString("E09020051"), "Record", r + 1, key, TblBankFields[key].DataLength.Value - 3), (r + 1));
                            }
                        }
                        else if (row[key].ToString().Length > TblBankFields[key].DataLength.Value)
                        {
                            AddValidationError(key, _PreviewTable.Columns[key].Ordinal + 1, string.Format(MsgReader.GetString("E09020050"), "Record", r + 1, key, TblBankFields[key].DataLength.Value), (r + 1));

                            if (!key.Equals(AmountFieldName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (!IsAutoTrimmable(key))
                                    _ErrorAtMandatoryField = true;
                            }
                        }
                    }
                    // Advances the record counter after all fields of the row are checked.
                    r++;
                }
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException("Error on validating Data Length: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Checks each row's content and adds every error with a 1-based record number and the
        /// trailing true flag; the subclass hook runs once, after every row has been checked.
        /// </summary>
        protected override void Validate()
        {
            int r = 0;
            decimal outAmount = 0;
            // Receives the parsed date through the ref argument of IsDateDataType.
            DateTime dateTime = new DateTime();

            //Validate value date and Amount
            foreach (DataRow row in _PreviewTable.Rows)
            {
                //Validate Value Date
                if (HelperModule.IsDateDataType(row["Value Date"].ToString(), "", TblBankFields["Value Date"].DateFormat, ref dateTime, true))
                {
                    //Check not before today
                    if (dateTime.CompareTo(DateTime.Today) < 0)
                    {
                        // Only a parsed date that compares earlier than DateTime.Today fails; a
                        // date equal to today passes.
                        AddValidationError("Value Date", _PreviewTable.Columns["Value Date"].Ordinal + 1,
                            string.Format(MsgReader.GetString("E09030070"), "Record", r + 1, "Value Date"), (r + 1), true);
                    }
                }
                else
                {
                    // Text that IsDateDataType rejects for the field's DateFormat is reported as
                    // an invalid date.
                    AddValidationError("Value Date", _PreviewTable.Columns["Value Date"].Ordinal + 1,
                        string.Format(MsgReader.GetString("E09040020"), "Record", r + 1, "Value Date"), (r + 1), true);
                }

                //Validate Amount
                if (row[_amountFieldName].ToString() != "")
                {
                    // An empty amount skips every amount check in this method; text that does not
                    // parse as a decimal gets E09030020.
                    if (decimal.TryParse(row[_amountFieldName].ToString(), out outAmount))
                    {
                        // The iRTMSRM rule set applies only when Currency is filled and the format
                        // name matches case-insensitively. An empty Currency always falls to the
                        // second set, where it meets the default two-decimal rule.
                        if (!HelperModule.IsNothingOrEmptyString(row["Currency"]) && FileFormatName.ToUpper() == "iRTMSRM".ToUpper() )
                        {
                            switch (row["Currency"] as string)
                            {
                                case "JPY":
                                case "KRW":
                                case "TWD":
                                    // A decimal keeps the trailing zeros it was parsed with, so
                                    // "100.00" still contains a point and fails for these
                                    // currencies, while "100" passes.
                                    if (outAmount.ToString().IndexOf(".") > 0)
                                    {
                                        AddValidationError("Amount", _PreviewTable.Columns["Amount"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09050072"), "Record", r + 1, "Amount"), (r + 1), true);
                                    }
                                    break;
                                default:
                                    if (outAmount.ToString().IndexOf(".") > 0)
                                    {
                                        // Counts the digits after the point: "12.345" has three
                                        // and fails, while "12.3" passes.
                                        if (outAmount.ToString().Substring(outAmount.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError("Amount", _PreviewTable.Columns["Amount"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09050070"), "Record", r + 1, "Amount"), (r + 1), true);
                                        }
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // Second rule set: JPY and IDR take no decimals, and every other
                            // currency takes at most two.
                            switch (row["Currency"] as string)
                            {
                                case "JPY":
                                case "IDR":
                                    if (outAmount.ToString().IndexOf(".") > 0)
                                    {
                                        AddValidationError("Amount", _PreviewTable.Columns["Amount"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09050072"), "Record", r + 1, "Amount"), (r + 1), true);
                                    }
                                    break;
                                default:
                                    if (outAmount.ToString().IndexOf(".") > 0)
                                    {
                                        if (outAmount.ToString().Substring(outAmount.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError("Amount", _PreviewTable.Columns["Amount"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09050070"), "Record", r + 1, "Amount"), (r + 1), true);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        AddValidationError(_amountFieldName, _PreviewTable.Columns[_amountFieldName].Ordinal + 1,
                                    string.Format(MsgReader.GetString("E09030020"), "Record", r + 1, _amountFieldName), (r + 1), true);
                    }
                }


                // Every bank field of the row, including amount and date, is checked for non-ASCII
                // characters.
                foreach (string s in TblBankFields.Keys)
                {
                    if (HelperModule.ContainsNonASCIIChar(row[s].ToString()))
                    {
                        AddValidationError(s, _PreviewTable.Columns[s].Ordinal + 1, string.Format(MsgReader.GetString("E09020100"),
                            "Record", r + 1, s), (r + 1), true);
                    }
                }

                r++;
            }

            // Runs after the loop so a subclass can add its own row errors; the base body is
            // empty.
            CustomiRTMSValidate();
        }
        protected virtual void CustomiRTMSValidate()
 {
 }

        /// <summary>
        /// Overwrites Value Date on every row with the single ValueDate. The field's DateFormat is
        /// turned into a .NET pattern by lowering D and Y only, so "YYYYMMDD" becomes "yyyyMMdd",
        /// and upper M keeps meaning month. Any failure is rethrown as a MagicException.
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    row["Value Date"] = ValueDate.ToString(TblBankFields["Value Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);
                }
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(string.Format("Error on Applying Value Date: {0}", ex.Message ));
            }
        }

        /// <summary>
        /// Rewrites each amount that parses as a decimal through FormatAmount, using the row's
        /// Currency; rows whose amount does not parse are left as they are.
        /// </summary>
        protected override void FormatOutput()
        {
            decimal dclTemp;

            foreach (DataRow row in _PreviewTable.Rows)
            {
                if (!decimal.TryParse(row["Amount"].ToString(), out dclTemp)) continue;

                if (_DataModel.ThousandSeparator != "")
                    row["Amount"] = row["Amount"].ToString().Replace(_DataModel.ThousandSeparator, "");

                row["Amount"] = FormatAmount(row["Currency"].ToString(), dclTemp);
            }
        }
        /// <summary>
        /// When IsAmountInCents is set, divides each parseable amount by 100, so "12345" becomes
        /// 123.45; empty or unparseable amounts are skipped. Because r is incremented before the
        /// checks, the record number in both error messages is 1-based.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            int r = 0;
            try
            {
                decimal tempDecimal;
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    r++;

                    if (HelperModule.IsNothingOrEmptyString(row["Amount"]))
                        continue;

                    if (!decimal.TryParse(row["Amount"].ToString(), out tempDecimal)) continue;


                    if (_DataModel.IsAmountInCents)
                    {
                        // Convert.ToDecimal parses the cell text again, and the cell then holds a
                        // decimal value, not text.
                        row["Amount"] = Convert.ToDecimal(row["Amount"].ToString()) / 100;
                    }
                }

            }
            catch (ArithmeticException)
            {
                throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030180"),
                            "Record ", r, " Amount"));
            }
            catch (FormatException)
            {
                throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030190"),
                            "Record ", r, " Amount"));
            }
        }

        /// <summary>
        /// Does nothing without group-by fields. Otherwise every amount must parse before any
        /// grouping, or a MagicException names the 1-based record and the preview table is left
        /// unchanged.
        /// </summary>
        public override void GenerateConsolidatedData(
            List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText)
        {
            if (_groupByFields.Count == 0) return;
            int r = 0;

            foreach (DataRow row in _PreviewTable.Rows)
            {
                r++;
                if (row["Amount"] == null)
                {
                    throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030200"),
                            "Record ", r, "Amount"));
                }


                decimal tempDecimal;
                if (!decimal.TryParse(row["Amount"].ToString(), out tempDecimal))
                {
                    throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030020"),
                            "Record ", r, "Amount"));
                }

            }

            // Both lists are passed by reference, so this call may change them before they reach
            // the grouping helper.
            ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);

            ZALVALIX.MAGIC.Common.DataSetHelper dh = new ZALVALIX.MAGIC.Common.DataSetHelper();
            DataSet ds = new DataSet("PreviewDataSet");

            try
            {
                // Works on a copy inside a named DataSet, so the helper groups a table that is
                // separate from _PreviewTable.
                ds.Tables.Add(_PreviewTable.Copy());

                dh.ds = ds;

                DataTable table;

                // IsCheckedSumAmount chooses SelectGroupByInto3 over SelectGroupByInto4; both
                // receive "Amount" as the amount column.
                if (IsCheckedSumAmount)
                {
                    table = dh.SelectGroupByInto3("output", ds.Tables[0]
                            , ref _groupByFields, ref _referenceFields, ref _appendText, "Amount");
                }
                else
                {
                    table = dh.SelectGroupByInto4("output", ds.Tables[0]
                            , ref _groupByFields, ref _referenceFields, ref _appendText, "Amount");
                }

                _consolidatedRecordCount = table.Rows.Count;

                _PreviewTable.Rows.Clear();
                DataView dv = table.DefaultView;
                // The grouped result replaces the preview table, so every later step, GenerateFile
                // included, sees only the grouped rows.
                _PreviewTable = dv.ToTable();

                // Errors from the ungrouped rows are dropped, and the checks below run again in
                // this order on the grouped rows. FormatOutput comes first, so lengths and
                // precision are judged on formatted amounts.
                ValidationErrors.Clear();

                FormatOutput();
                GenerateHeader();
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();
            }
            catch (Exception ex)
            {
                // Any failure, including a MagicException from the checks above, is rethrown as a
                // plain Exception with its message prefixed.
                throw new Exception("Error while consolidating records: " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Builds the whole output text in memory and returns whatever SaveTextToFile returns.
        /// _objMaster must be exactly a MasterTemplateNonFixed, since a subclass fails the GetType
        /// comparison and raises a MagicException.
        /// </summary>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            string msg = "";
            string tmp = "";
            int i = 0;
            List<string> CRL = new List<string>();
            string rec = "";
            MasterTemplate.MasterTemplateNonFixed tblMaster;
            string _enclosure;
            int a = 0;
            // Index of the last row, used to leave out the line break after it.
            int _maxA = _PreviewTable.Rows.Count - 1;

            if (_objMaster.GetType() == typeof(MasterTemplate.MasterTemplateNonFixed))
                tblMaster = (MasterTemplate.MasterTemplateNonFixed)_objMaster;
            else
                throw new MyException.MagicException("Invalid master Template"); 


            // The trimmed enclosure wraps every written value; when none is set, values are
            // written bare.
            if ( HelperModule.IsNothingOrEmptyString( tblMaster.EnclosureCharacter ) )
                _enclosure = "";
            else
                _enclosure = tblMaster.EnclosureCharacter.Trim();


            foreach ( DataRow row in _PreviewTable.Rows ) 
            {
                CRL.Clear();
                i = 0;
                msg = "" ;

                // Walks the fields in TblBankFields order. i is the position later used as the
                // first column of advice lines, and the continue for "Account Currency" skips its
                // increment.
                foreach (string s in TblBankFields.Keys)
                {
                    // Formats the amount into the row itself, so the preview table keeps the
                    // formatted text. Convert.ToDecimal throws on an empty or non-numeric amount.
                    if (s == "Amount")
                        row[s] = FormatAmount(row["Currency"].ToString(), Convert.ToDecimal(row[s].ToString()));

                    if (s == "Account Currency")
                    {
                        continue;
                    }

                    // Transaction fields form the first line, comma-joined and each enclosed: with
                    // enclosure " and values 1 and ABC, it reads "1","ABC". "Consolidate Field" is
                    // left out.
                    if (TblBankFields[s].Detail == "Transaction")
                    {
                        if (s != "Consolidate Field")
                            msg += (msg == "" ? "" : ",") + _enclosure + row[s].ToString() + _enclosure;
                    }
                    else if (TblBankFields[s].Detail == "Advice")
                    {
                        // Advice lines are produced only when the loop reaches "Serial No. AR" and
                        // advice text exists; the text is split the same three ways as in
                        // ValidateDataLength.
                        if (s == "Serial No. AR" && !HelperModule.IsNothingOrEmptyString(row["Transaction Advice"]))
                        {
                            if (_DataModel.IsAdviceRecordForEveryRow)
                                CRL.Add(row["Transaction Advice"].ToString());

                            else if (_DataModel.IsAdviceRecordAfterChar)
                            {
                                rec = row["Transaction Advice"].ToString();

                                while (rec.Length > _DataModel.AdviceRecordChar.Length)
                                {
                                    CRL.Add(rec.Substring(0, _DataModel.AdviceRecordChar.Length));
                                    rec = rec.Remove(0, _DataModel.AdviceRecordChar.Length);
                                }

                                if (rec.Length > 0)
                                    CRL.Add(rec);
                            }
                            else if (_DataModel.IsAdviceRecordDelimited)
                                CRL.AddRange(row["Transaction Advice"].ToString().Split(new string[] { _DataModel.AdviceRecordDelimiter }, StringSplitOptions.None));

                            foreach (string ss in CRL)
                            {
                                // Each piece becomes its own line: the row's columns from index i
                                // up to the fourth-from-last column, followed by the piece as the
                                // final value.
                                msg += "\r\n";
                                for (int j = i; j <= _PreviewTable.Columns.Count - 1 - 3; j++)
                                {
                                    msg += ((j == i) ? "" : ",") + _enclosure + row[j].ToString() + _enclosure;
                                }
                                msg += "," + _enclosure + ss + _enclosure;
                            }
                        }
                    }
                    i += 1;
                }

                // Rows are separated by CRLF, with none after the last row; advice lines already
                // begin with their own CRLF.
                tmp += msg + ((a == _maxA) ? "" : "\r\n");
                a++;
            }

            return SaveTextToFile(ref tmp, _outputFile);
        }

        /// <summary>
        /// Only sets _ErrorAtMandatoryField when a parseable amount's text is longer than the
        /// Amount field's DataLength. It adds no error entry and uses the full length, without the
        /// three-character allowance used in ValidateDataLength.
        /// </summary>
        protected override void ConversionValidation()
        {
            decimal dclTemp = 0;
            int r = 0;
            foreach (DataRow er in _PreviewTable.Rows)
            {
                if (decimal.TryParse(er[_amountFieldName].ToString(), out dclTemp))
                {
                    if (er[_amountFieldName].ToString().Length > TblBankFields[_amountFieldName].DataLength.Value)
                    {
                        _ErrorAtMandatoryField = true;
                    }
                }

                r++;
            }
        }

        /// <summary>
        /// Chooses the amount's output text by currency, using the same currency groups as
        /// Validate. The fixed patterns use no group separator and always keep at least one integer
        /// digit.
        /// </summary>
        private string FormatAmount(string currency, decimal amount)
        {

            string newClaim = string.Empty;
            if (FileFormatName.ToUpper() == "iRTMSRM".ToUpper())
            {
                switch (currency)
                {
                    case "JPY":
                    case "KRW":
                    case "TWD":
                        // Only text that begins with a point takes the integer pattern; otherwise
                        // the decimal's own text is kept, trailing zeros included.
                        if (amount.ToString().IndexOf(".") == 0)
                            newClaim = amount.ToString("###########0");
                        else
                            newClaim = amount.ToString();
                        break;
                    default:
                        if (amount.ToString().IndexOf(".") > 0)
                        {
                            // More than two decimals are kept as they are ("12.345" stays);
                            // otherwise two decimals are forced, so 12.5 gives "12.50".
                            if (amount.ToString().Substring(amount.ToString().IndexOf(".") + 1).Length > 2)
                                newClaim = amount.ToString();
                            else
                                newClaim = amount.ToString("###########0.00");
                        }
                        else
                            newClaim = amount.ToString("###########0.00");
                        // Also reached for an empty or unknown currency code.
                        break;
                }
            }
            else
            {
                // Same logic for every other format name, with JPY and IDR as the whole-number
                // currencies.
                switch (currency)
                {
                    case "JPY":
                    case "IDR":
                        if (amount.ToString().IndexOf(".") == 0)
                            newClaim = amount.ToString("###########0");
                        else
                            newClaim = amount.ToString();
                        break;
                    default:
                        if (amount.ToString().IndexOf(".") > 0)
                        {
                            // As above: 7 with no point gives "7.00", while 1.2345 keeps all four
                            // decimals.
                            if (amount.ToString().Substring(amount.ToString().IndexOf(".") + 1).Length > 2)
                                newClaim = amount.ToString();
                            else
                                newClaim = amount.ToString("###########0.00");
                        }
                        else
                            newClaim = amount.ToString("###########0.00");
                        break;
                }
            }
            return newClaim;
        }

 

    }
}
