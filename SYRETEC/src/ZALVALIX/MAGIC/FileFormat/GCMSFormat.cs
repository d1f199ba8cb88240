/*
 * Turns the rows of a preview table into a comma-separated GCMS remittance file. It supplies the
 * field lists and amount field the base class asks for, and overrides the base steps that set the
 * value date, derive Sector Selection, tidy and round each record, validate it and write it out.
 * Every step reads and rewrites the shared _PreviewTable in place, keyed by field names from
 * TblBankFields. Failures are collected in _ValidationErrors and also raise
 * _ErrorAtMandatoryField. Amounts get three decimals for TND and KWD, none for TWD, JPY, KRW and
 * VND, and two otherwise, and each step that touches Remittance Amount repeats this rule.
 * GenerateConsolidatedData merges rows that share chosen group-by values, replaces the preview
 * table with the merged rows, then reruns the header, trailer, formatting and validation steps so
 * the results describe the merged rows.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using MyException = SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;

#endregion

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    ///     Class to represent a GCMS Format
    /// </summary>
    public class GCMSFormat : BaseFileFormat
    {
        /// <summary>
        /// Column holding the money value. It is returned through AmountFieldName and is also read
        /// directly when GenerateConsolidatedData sums each group and when ConversionValidation
        /// compares its text length with the configured data length.
        /// </summary>
        private static string _amountFieldName = "Remittance Amount";

        /// <summary>
        /// Fields the user may edit, exposed through the static EditableFields property. The names
        /// and order are the same as in _validgroupbyFields, which adds Consolidate Field as its
        /// last entry.
        /// </summary>
        private static string[] _editableFields = new[]
        {
            "Settlement Account No",
            "Value Date",
            "Customer Reference",
            "Sector Selection",
            "Currency",
            "Remittance Amount",
            "Exchange Method",
            "Contract Number",
            "Intermediary Bank/Branch",
            "Intermediary Bank Master Code",
            "Beneficiary Bank",
            "Beneficiary Bank Master Code",
            "Beneficiary A/C No",
            "Beneficiary Name",
            "Message To Beneficiary",
            "Purpose of Remittance",
            "Information To Remitting Bank",
            "Bank Charges",
            "Charges Account Number"
        };

        /// <summary>
        /// Names offered as group-by fields and, through ValidReferenceFields, as reference fields
        /// too, so both lists of choices are identical. GenerateConsolidatedData still checks each
        /// chosen name against TblBankFields, so a name listed here but absent from the loaded
        /// template makes consolidation throw.
        /// </summary>
        private static string[] _validgroupbyFields = new[]
        {
            "Settlement Account No",
            "Value Date",
            "Customer Reference",
            "Sector Selection",
            "Currency",
            "Remittance Amount",
            "Exchange Method",
            "Contract Number",
            "Intermediary Bank/Branch",
            "Intermediary Bank Master Code",
            "Beneficiary Bank",
            "Beneficiary Bank Master Code",
            "Beneficiary A/C No",
            "Beneficiary Name",
            "Message To Beneficiary",
            "Purpose of Remittance",
            "Information To Remitting Bank",
            "Bank Charges",
            "Charges Account Number",
            "Consolidate Field"
        };

        /// <summary>
        /// Fields the base class may trim automatically. Settlement Account No, Remittance Amount,
        /// Beneficiary A/C No and Charges Account Number are editable but not listed here. Local
        /// Country is listed here although it is not editable.
        /// </summary>
        private static string[] _autoTrimmableFields = new[]
        {
            "Value Date", "Customer Reference", "Sector Selection", "Currency",
            "Exchange Method", "Contract Number", "Intermediary Bank/Branch",
            "Intermediary Bank Master Code", "Beneficiary Bank",
            "Beneficiary Bank Master Code", "Beneficiary Name",
            "Message To Beneficiary", "Purpose of Remittance",
            "Local Country", "Information To Remitting Bank", "Bank Charges"
        };

        /// <summary>
        ///     Constant data indicating what the Output Format is calleds
        /// </summary>
        public const string OutputFormatString = "GCMS";

        /// <summary>
        /// The four names that Validate scans, at each offset in BaseFileFormat.ReplaceCharLocs,
        /// for a hyphen or colon. Validate reads each one by column name, so all four must exist as
        /// preview-table columns; otherwise the DataRow lookup throws and validation fails with a
        /// wrapped exception.
        /// </summary>
        private string[] MandatoryFields = new string[]
        {
            "Beneficiary Bank",
            "Beneficiary Name",
            "Message To Beneficiary",
            "Information To Remitting Bank"
        };

        protected override string[] AutoTrimmableFields
        {
            get { return _autoTrimmableFields; }
        }

        /// <summary>
        ///     Returns the array of editable fields for the Output File Format
        /// </summary>
        public static string[] EditableFields
        {
            // Static, so callers can read the editable list without creating a GCMSFormat
            // instance.
            get { return _editableFields; }
        }

        protected override string AmountFieldName
        {
            get { return _amountFieldName; }
        }

        /// <summary>
        ///     Returns the File Format name
        /// </summary>
        protected override string FileFormatName
        {
            // The format name is the public OutputFormatString constant, so code outside the class
            // can compare against the same text without an instance.
            get { return OutputFormatString; }
        }

        protected override string[] ValidGroupByFields
        {
            get { return _validgroupbyFields; }
        }

        protected override string[] ValidReferenceFields
        {
            // Reference fields reuse the group-by list, so any field that can group rows can also
            // be gathered into a merged reference value.
            get { return _validgroupbyFields; }
        }

        /// <summary>
        ///     Handles Sequence No.
        /// </summary>
        private void FormatSequenceNo()
        {
            // Called only from GenerateSectorSelection, and only for fixed master templates, after
            // Sector Selection has been filled in. It keeps only Domestic and Book Transfer rows,
            // blanks the account column that does not apply to each, and numbers each of the two
            // groups separately in table order. Any failure is rethrown as a plain Exception
            // carrying the original message.
            try
            {
                #region declarations

                // Separate running counters for the Domestic and Book Transfer sequences. Both
                // restart at 1 on every call, so running this step again renumbers from the start.
                int intSeqNoUSA = 1;
                int intSeqNoEUR = 1;

                #endregion

                // Without a Sector Selection field in the template, no row is removed or numbered.
                if (TblBankFields.ContainsKey("Sector Selection"))
                {
                    for (int i = 0; i < _PreviewTable.Rows.Count; i++)
                    {
                        // The warning is shown once for each International row, just before the
                        // switch below removes that row. A file with several such rows therefore
                        // raises several message boxes in a row.
                        if (_PreviewTable.Rows[i]["Sector Selection"].ToString() == "International")
                        {
                            MessageBox.Show(
                                "There is [Sector Selection] = 'International'. So the row which contains [Sector Selection] = 'International' will not be previewed or converted.",
                                "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // The match is exact and case-sensitive on the stored text. Only Domestic
                        // and Book Transfer keep a row. Anything else, including International, an
                        // empty value or a different casing such as domestic, falls to the default
                        // branch and is removed.
                        switch (_PreviewTable.Rows[i]["Sector Selection"].ToString())
                        {
                            case "Domestic":
                                if (TblBankFields.ContainsKey("FT Beneficiary Account No"))
                                {
                                    // Domestic rows carry no FT Beneficiary Account No, so that
                                    // value is blanked whenever the template defines the field.
                                    _PreviewTable.Rows[i]["FT Beneficiary Account No"] = "";
                                }

                                if (TblBankFields.ContainsKey("Sequence No"))
                                {
                                    // The number is the prefix A01 plus the counter padded to six
                                    // digits, so the third Domestic row gets A01000003. PadLeft
                                    // never shortens, so a counter past 999999 gives a longer
                                    // value instead of wrapping.
                                    _PreviewTable.Rows[i]["Sequence No"] = "A01" + intSeqNoUSA.ToString().PadLeft(6,'0');

                                    // The counter advances only when a number was actually
                                    // written, which keeps the numbers consecutive within the
                                    // Domestic group.
                                    intSeqNoUSA = intSeqNoUSA + 1;
                                }

                                break;
                            case "Book Transfer":
                                if (TblBankFields.ContainsKey("LLG Beneficiary Account No"))
                                {
                                    // Book Transfer rows blank LLG Beneficiary Account No, the
                                    // counterpart of the Domestic branch clearing FT Beneficiary
                                    // Account No.
                                    _PreviewTable.Rows[i]["LLG Beneficiary Account No"] = "";
                                }

                                if (TblBankFields.ContainsKey("Sequence No"))
                                {
                                    // Book Transfer numbering uses the prefix A02 with its own
                                    // counter. The first Book Transfer row becomes A02000001
                                    // however many Domestic rows came before it.
                                    _PreviewTable.Rows[i]["Sequence No"] = "A02" + intSeqNoEUR.ToString().PadLeft(6,'0');

                                    intSeqNoEUR = intSeqNoEUR + 1;
                                }

                                break;
                            default:
                                // RemoveAt shifts every later row up one place, so i is stepped
                                // back to visit the same index again. Without the decrement, the
                                // row after each removed one would be skipped. Rows.Count is
                                // reread on every loop test, so the loop stops correctly as the
                                // table shrinks.
                                _PreviewTable.Rows.RemoveAt(i);
                                i--;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message text is carried into the new exception; the original exception
                // type and stack trace are not kept.
                throw new Exception("Error on formatting Sequence No : " + ex.Message);
            }
        }

        /// <summary>
        ///     Applies value date to the preview grid
        /// </summary>
        protected override void ApplyValueDate()
        {
            // Overwrites Value Date in every row with the single ValueDate property. It is
            // formatted with the template's date pattern after D is turned into d and Y into y, so
            // a pattern such as DD/MM/YYYY becomes dd/MM/yyyy for .NET formatting. The en-US
            // culture fixes the separators and month names used, whatever the machine's regional
            // settings.
            try
            {
                foreach (DataRow record in _PreviewTable.Rows)
                {
                    record["Value Date"] = ValueDate.ToString(
                        TblBankFields["Value Date"].DateFormat.Replace("D", "d").Replace("Y", "y"),
                        HelperModule.enUSCulture);
                }
            }
            catch (Exception ex)
            {
                // Unlike most other steps in this class, errors here are rethrown as
                // MagicException, with the original message appended.
                throw new MyException.MagicException(
                    string.Format("Error on Applying Value Date: {0}", ex.Message));
            }
        }

        /// <summary>
        ///     Generates output Format, converting amounts from cents when required
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            // Starts at -1 so that the increment at the top of each pass makes it the zero-based
            // index of the current row. The catch blocks add one to report the record number a
            // user sees.
            int recordIndex = -1;
            // For each row, derives Exchange Method from whether Settlement Account No carries the
            // transaction currency and blanks fields that must not go with the chosen values. It
            // then converts Remittance Amount from cents when the data model says amounts are not
            // in dollars, formats it to the currency's decimal places, and strips non-SWIFT
            // characters from most of the first nineteen columns. GenerateOutputFormat1 below
            // differs only in skipping the cents conversion.
            try
            {
                foreach (DataRow record in _PreviewTable.Rows)
                {
                    recordIndex++;

                    // Fields Formatting
                    if (TblBankFields.ContainsKey("Exchange Method") && TblBankFields.ContainsKey("Contract Number"))
                    {
                        // Accounts shorter than seven characters that do not end with the currency
                        // are left alone, because the Substring(4, 3) test below needs at least
                        // seven characters; Validate reports such accounts instead. A short
                        // account that does end with the currency still enters the else branch,
                        // and the || below stops before Substring is reached.
                        if (!record["Settlement Account No"].ToString().EndsWith(record["Currency"].ToString(), StringComparison.CurrentCultureIgnoreCase) && record["Settlement Account No"].ToString().Length < 7)
                        {
                        }
                        else
                        {
                            // Exchange Method
                            if (record["Settlement Account No"].ToString().EndsWith(record["Currency"].ToString(), StringComparison.CurrentCultureIgnoreCase) || record["Settlement Account No"].ToString().Substring(4, 3).ToUpper().Equals(record["Currency"].ToString().ToUpper()))
                            {
                                // The currency is found either at the end of the account or at
                                // zero-based positions 4 to 6, and then no exchange is needed, so
                                // Exchange Method is blanked. For example, account 0001JPY0099
                                // with currency JPY matches on the middle test.
                                record["Exchange Method"] = "";
                            }
                            else
                            {
                                // Otherwise a contract number selects Cont and an empty one
                                // selects Spot, overwriting whatever the input held.
                                record["Exchange Method"] = record["Contract Number"].ToString() == "" ? "Spot" : "Cont";
                            }

                            // Ben in any case blanks the charges account, which is the same
                            // condition Validate later reports if a charges account is still
                            // present.
                            if (record["Bank Charges"].ToString().Equals("Ben", StringComparison.CurrentCultureIgnoreCase))
                            {
                                record["Charges Account Number"] = "";
                            }

                            // This runs after Exchange Method has been set above, so a blank or
                            // Spot result always drops the contract number and only Cont rows keep
                            // it.
                            if (record["Exchange Method"].ToString() == "" || record["Exchange Method"].ToString().Equals("Spot", StringComparison.CurrentCultureIgnoreCase))
                            {
                                record["Contract Number"] = "";
                            }
                        }
                    }

                    // Empty amounts are passed through untouched. Any other text must parse as a
                    // decimal, or the FormatException handler reports the record.
                    if (record["Remittance Amount"].ToString() != string.Empty)
                    {
                        if (!_DataModel.IsAmountInDollars)
                        {
                            // Amounts held in cents are divided by 100, so 12345 becomes 123.45.
                            // This happens before the currency formatting below, so for JPY the
                            // same input then becomes 123.
                            record["Remittance Amount"] = Convert.ToDecimal(record["Remittance Amount"].ToString()) / 100;
                        }

                        // The currency decides the decimal places: TND and KWD keep three, TWD,
                        // JPY, KRW and VND none, and every other code two. The custom format
                        // rounds to those places and uses the current culture's decimal separator;
                        // for example 1234.5 in KWD becomes 1234.500.
                        switch (record["Currency"].ToString().ToUpper())
                        {
                            case "TND":
                            case "KWD":
                                record["Remittance Amount"] = Convert.ToDecimal(record["Remittance Amount"].ToString()).ToString("###########0.000");
                                break;
                            case "TWD":
                            case "JPY":
                            case "KRW":
                            case "VND":
                                record["Remittance Amount"] = Convert.ToDecimal(record["Remittance Amount"].ToString()).ToString("###########0");
                                break;
                            default:
                                record["Remittance Amount"] = Convert.ToDecimal(record["Remittance Amount"].ToString()).ToString("###########0.00");
                                break;
                        }
                    }
                    // Columns are chosen by position, not by name. Ordinals 0 to 18 except 1 and 5
                    // pass through RemoveNonSWIFTCharacters, so the result depends on the preview
                    // table's column order and on it having at least nineteen columns.
                    for (int col = 0; col <= 18; col++)
                    {
                        if (col != 1 && col != 5)
                        {
                            record[col] = RemoveNonSWIFTCharacters(record[col].ToString());
                        }
                    }
                }
            }
            catch (ArithmeticException aex)
            {
                // Overflow while converting the amount lands here, because OverflowException
                // derives from ArithmeticException. Message template E09030180 is filled with the
                // label, the one-based record number and the field name.
                throw new MyException.MagicException(string.Format(
                    MsgReader.GetString("E09030180"), @"Record ",
                    recordIndex + 1, @"Remittance Amount"));
            }
            catch (FormatException ex)
            {
                // Amount text that is not a number, such as 12a, ends here and is reported with
                // message E09030190 for the same record.
                throw new MyException.MagicException(string.Format(
                    MsgReader.GetString("E09030190"), @"Record ",
                    recordIndex + 1, @"Remittance Amount"));
            }
            catch (Exception ex)
            {
                // Any other failure, such as a column name missing from the preview table, is
                // rethrown as a plain Exception carrying only the original message.
                throw new Exception("Error on generating records : " + ex.Message);
            }
        }

        /// <summary>
        ///     Generates output Format with amounts taken as they are
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            int recordIndex = -1;
            // Same steps and error handling as GenerateOutputFormat, except that Remittance Amount
            // is taken as already being in whole currency units. An input of 12345 stays 12345 and
            // is only formatted, giving 12345.00 for a two-decimal currency.
            try
            {
                foreach (DataRow record in _PreviewTable.Rows)
                {
                    recordIndex++;

                    // Fields Formatting
                    if (TblBankFields.ContainsKey("Exchange Method") && TblBankFields.ContainsKey("Contract Number"))
                    {
                        // The same short-account guard as in GenerateOutputFormat. If the account
                        // neither ends with the currency nor reaches seven characters, the row
                        // keeps its Exchange Method and Contract Number as given.
                        if (!record["Settlement Account No"].ToString().EndsWith(record["Currency"].ToString(), StringComparison.CurrentCultureIgnoreCase) && record["Settlement Account No"].ToString().Length < 7)
                        {
                        }
                        else
                        {
                            // Exchange Method
                            if (record["Settlement Account No"].ToString().EndsWith(record["Currency"].ToString(), StringComparison.CurrentCultureIgnoreCase) || record["Settlement Account No"].ToString().Substring(4, 3).ToUpper().Equals(record["Currency"].ToString().ToUpper()))
                            {
                                record["Exchange Method"] = "";
                            }
                            else
                            {
                                // Spot or Cont is chosen from whether Contract Number is empty,
                                // exactly as in the cents-based variant.
                                record["Exchange Method"] = record["Contract Number"].ToString() == "" ? "Spot" : "Cont";
                            }

                            if (record["Bank Charges"].ToString().Equals("Ben", StringComparison.CurrentCultureIgnoreCase))
                            {
                                record["Charges Account Number"] = "";
                            }

                            if (record["Exchange Method"].ToString() == "" || record["Exchange Method"].ToString().Equals("Spot", StringComparison.CurrentCultureIgnoreCase))
                            {
                                record["Contract Number"] = "";
                            }
                        }
                    }
                    // There is no division by 100 here; the amount is only rounded to the
                    // currency's decimal places by the custom format string.
                    if (record["Remittance Amount"].ToString() != string.Empty)
                    {
                        switch (record["Currency"].ToString().ToUpper())
                        {
                            case "TND":
                            case "KWD":
                                record["Remittance Amount"] = Convert.ToDecimal(record["Remittance Amount"].ToString()).ToString("###########0.000");
                                break;
                            case "TWD":
                            case "JPY":
                            case "KRW":
                            case "VND":
                                record["Remittance Amount"] = Convert.ToDecimal(record["Remittance Amount"].ToString()).ToString("###########0");
                                break;
                            default:
                                record["Remittance Amount"] = Convert.ToDecimal(record["Remittance Amount"].ToString()).ToString("###########0.00");
                                break;
                        }
                    }
                    // The same positional SWIFT-character cleanup as the other variant, so
                    // changing the column order of the preview table changes which fields are
                    // cleaned.
                    for (int col = 0; col <= 18; col++)
                    {
                        if (col != 1 && col != 5)
                        {
                            record[col] = RemoveNonSWIFTCharacters(record[col].ToString());
                        }
                    }
                }
            }
            catch (ArithmeticException aex)
            {
                // The error messages match the other variant, so users see the same text whichever
                // path produced the output.
                throw new MyException.MagicException(string.Format(
                    MsgReader.GetString("E09030180"), "Record ",
                    recordIndex + 1, "Remittance Amount"));
            }
            catch (FormatException ex)
            {
                throw new MyException.MagicException(string.Format(
                    MsgReader.GetString("E09030190"), "Record ",
                    recordIndex + 1, "Remittance Amount"));
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating records : " + ex.Message);
            }
        }

        /// <summary>
        ///     Validates the data in the preview table to the standard
        ///     Validations include =
        ///     1) Settlement Account No must carry a valid currency code
        ///     2) Bank Charges should be = BEN/OUR/SHA
        ///     3) Value Date cannot be older than today or more than 21 days ahead.
        ///     4) Invalid Lengths
        ///     5) Invalid characters
        /// </summary>
        protected override void Validate()
        {
            // Checks every preview row and adds one FileFormatError for each failed rule. Each
            // error carries the column name, the column's one-based position and the one-based
            // record number, and every failure also sets _ErrorAtMandatoryField. Rules are not
            // short-circuited, so one row can produce several errors. Besides checking, the method
            // rewrites Bank Charges to upper case in each row.
            try
            {
                //------Validations on Settlement A/C NO-------
                int intRowNo = 0;
                // intRowNo advances only at the bottom of this loop, so every message raised for
                // one row reports the same record number.
                foreach (DataRow record in _PreviewTable.Rows)
                {
                    // Validate Settlement A/C NO
                    if (record["Settlement Account No"].ToString() != "")
                    {
                        // Seven characters are needed because the currency is looked for both at
                        // the end and at zero-based positions 4 to 6. An empty account skips both
                        // Settlement Account No checks.
                        if (record["Settlement Account No"].ToString().Length < 7)
                        {
                            FileFormatError err = new FileFormatError();
                            err.ColumnName = "Settlement Account No";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Settlement Account No"].Ordinal + 1;
                            err.Description = string.Format(
                                "Record: {0} Field: Invalid Settlement Account No. Data length is too short to verify the Currency Code.",
                                intRowNo + 1);
                            err.RecordNo = intRowNo + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }
                        else
                        {
                            // Either place may hold a currency from the configured list: the last
                            // three characters or the three starting at index 4. For 0001JPY0099
                            // the tail 099 fails but JPY passes when listed, so no error is
                            // raised. With no currency list configured, IsValidSettlementAC
                            // returns false for both, and every account of seven or more
                            // characters is reported.
                            if (!IsValidSettlementAC(
                                record["Settlement Account No"].ToString().Substring(
                                    record["Settlement Account No"].ToString().Length - 3, 3)) && !IsValidSettlementAC(
                                        record["Settlement Account No"].ToString().Substring(4, 3)))
                            {
                                FileFormatError err = new FileFormatError();
                                err.ColumnName = "Settlement Account No";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Settlement Account No"].Ordinal + 1;
                                err.Description =
                                    string.Format(
                                        "Record: {0} Field: Invalid Settlement Account No Currency Code.",
                                        intRowNo + 1);
                                err.RecordNo = intRowNo + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }

                    //' Mandatory Fields Validation for following fields
                    //Beneficiary Bank
                    //Beneficiary Name
                    //Message To Beneficiary
                    //Information To Remitting Bank
                    foreach (string MandatoryField in MandatoryFields)
                    {
                        // Each value is checked only at the character offsets in
                        // BaseFileFormat.ReplaceCharLocs. Offsets past the end of the text are
                        // ignored, so a short value cannot fail this rule. One error is added per
                        // offending offset, so a value with two bad offsets yields two errors.
                        string csString = record[MandatoryField].ToString();
                        foreach (int i in BaseFileFormat.ReplaceCharLocs)
                        {
                            if (i < csString.Length)
                            {
                                if ((csString[i] == '-') || (csString[i] == ':'))
                                {
                                    FileFormatError err = new FileFormatError();
                                    err.ColumnName = MandatoryField;
                                    err.ColumnOrdinalNo = _PreviewTable.Columns[MandatoryField].Ordinal + 1;
                                    err.Description =
                                        string.Format(
                                            "Record: {0} Field: '{1}' cannot contain hyphen[-] or colon[:] at positions 1/36/71/106.",
                                            intRowNo + 1, MandatoryField);
                                    err.RecordNo = intRowNo + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                    }

                    // Validate Information To Remitting Bank
                    if (record["Purpose of Remittance"].ToString() != "" && record["Information To Remitting Bank"].ToString().Length > 70)
                    {
                        // The 70-character limit on Information To Remitting Bank applies only
                        // when Purpose of Remittance is filled in. Without a purpose, longer text
                        // passes this rule.
                        FileFormatError err = new FileFormatError();
                        err.ColumnName = "Information To Remitting Bank";
                        err.ColumnOrdinalNo = _PreviewTable.Columns["Information To Remitting Bank"].Ordinal + 1;
                        err.Description =
                            string.Format(
                                "Record: {0} Field: 'Information To Remitting Bank' cannot contain more than 70 characters when 'Purpose of Remittance' is given.",
                                intRowNo + 1);
                        err.RecordNo = intRowNo + 1;
                        _ValidationErrors.Add(err);
                        _ErrorAtMandatoryField = true;
                    }

                    //--End Mandatory Field Validation-------

                    if ((record["Bank Charges"].ToString().Equals("OUR", StringComparison.CurrentCultureIgnoreCase) || record["Bank Charges"].ToString().Equals("SHA", StringComparison.CurrentCultureIgnoreCase)) && record["Charges Account Number"].ToString().Equals(record["Settlement Account No"].ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        // For OUR or SHA, in any case, the charges account may not equal the
                        // settlement account, and the comparison ignores case. With BEN this rule
                        // does not apply; a later rule requires the charges account to be blank
                        // instead.
                        FileFormatError err = new FileFormatError();
                        err.ColumnName = "Charges Account Number";
                        err.ColumnOrdinalNo = _PreviewTable.Columns["Charges Account Number"].Ordinal + 1;
                        err.Description =
                            string.Format(
                                "Record: {0} Field: 'Charges Account Number' cannot be same as the 'Settlement Account No.' when 'Bank Charges' is 'OUR' or 'SHA'.",
                                intRowNo + 1);
                        err.RecordNo = intRowNo + 1;
                        _ValidationErrors.Add(err);
                        _ErrorAtMandatoryField = true;
                    }

                    // Check for Funds Settlement Date
                    DateTime dtAsOfDate = new DateTime(0);
                    // The Value Date text is parsed with the template's date format. A value that
                    // does not parse gets a should-be-a-valid-date error in the else branch
                    // instead of the range check.
                    if (
                        HelperModule.IsDateDataType(record["Value Date"].ToString(), "", TblBankFields["Value Date"].DateFormat,
                            ref dtAsOfDate, true))
                    {
                        // The accepted range is today through today plus 21 days, both ends
                        // included. Run on the 1st of a month, a date on the 22nd passes and one
                        // on the 23rd fails.
                        if (dtAsOfDate < DateTime.Today || dtAsOfDate > DateTime.Today.AddDays(21))
                        {
                            FileFormatError err = new FileFormatError();
                            err.ColumnName = "Value Date";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;
                            err.Description =
                                string.Format(
                                    "Record: {0} Field: 'Value Date' should be equal to or greater than today and less than 21 calendar days from today's date.",
                                    intRowNo + 1);
                            err.RecordNo = intRowNo + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    else
                    {
                        FileFormatError err = new FileFormatError();
                        err.ColumnName = "Value Date";
                        err.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;
                        err.Description = string.Format("Record: {0} Field: 'Value Date' should be a valid date.",
                            intRowNo + 1);
                        err.RecordNo = intRowNo + 1;
                        _ValidationErrors.Add(err);
                        _ErrorAtMandatoryField = true;
                    }

                    //Validate Currency
                    if (record["Currency"].ToString() != string.Empty)
                    {
                        // Currency is checked only when both the row value and the template's
                        // Currency DefaultValue are non-empty. The default value is read as a
                        // comma-separated list and matched ignoring case, so with USD,EUR a row
                        // value of usd passes and GBP fails. Entries are not trimmed, so a space
                        // after a comma becomes part of the code.
                        bool IsValidCurrency = false;
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue))
                        {
                            if (TblBankFields["Currency"].DefaultValue.Length > 0)
                            {
                                string[] CurrencyList = (TblBankFields["Currency"].DefaultValue.Split(new[] { "," }, StringSplitOptions.None));
                                foreach (string Curr in CurrencyList)
                                {
                                    if (record["Currency"].ToString().Equals(Curr, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        IsValidCurrency = true;
                                        break;
                                    }
                                }
                                if (!IsValidCurrency)
                                {
                                    FileFormatError err = new FileFormatError();
                                    err.ColumnName = "Currency";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1;
                                    err.Description = string.Format("Record: {0} Field: 'Currency' is not a valid 'Currency'.", intRowNo + 1);
                                    err.RecordNo = intRowNo + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                    }
                    //Validate Sector Selection
                    if (record["Sector Selection"].ToString() != string.Empty)
                    {
                        // Sector Selection follows the same pattern against its own
                        // comma-separated DefaultValue list. The loop variable keeps the name Curr
                        // but holds sector names.
                        bool IsValidSectorSelection = false;
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Sector Selection"].DefaultValue))
                        {
                            if (TblBankFields["Sector Selection"].DefaultValue.Length > 0)
                            {
                                string[] SectorSelectionList = (TblBankFields["Sector Selection"].DefaultValue.Split(new[] { "," }, StringSplitOptions.None));
                                foreach (string Curr in SectorSelectionList)
                                {
                                    if (record["Sector Selection"].ToString().Equals(Curr, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        IsValidSectorSelection = true;
                                        break;
                                    }
                                }
                                if (!IsValidSectorSelection)
                                {
                                    FileFormatError err = new FileFormatError();
                                    err.ColumnName = "Sector Selection";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Sector Selection"].Ordinal + 1;
                                    err.Description = string.Format("Record: {0} Field: 'Sector Selection' is not a valid 'Sector Selection'.", intRowNo + 1);
                                    err.RecordNo = intRowNo + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                    }
                    //Validate Bank Charges
                    if (record["Bank Charges"].ToString().ToUpper() != "BEN" && record["Bank Charges"].ToString().ToUpper() != "OUR" && record["Bank Charges"].ToString().ToUpper() != "SHA")
                    {
                        // Bank Charges must be BEN, OUR or SHA in any case, so an empty value
                        // fails this rule.
                        FileFormatError err = new FileFormatError();
                        err.ColumnName = "Bank Charges";
                        err.ColumnOrdinalNo = _PreviewTable.Columns["Bank Charges"].Ordinal + 1;
                        err.Description =
                            string.Format(
                                "Record: {0}, Field: 'Bank Charges' should be either 'BEN' or 'SHA' or 'OUR'.",
                                intRowNo + 1);
                        err.RecordNo = intRowNo + 1;
                        _ValidationErrors.Add(err);
                        _ErrorAtMandatoryField = true;
                    }
                    //Validate If Bank Charges Is BEN then Charges Account Number Should Be Blank
                    if (record["Bank Charges"].ToString().ToUpper() == "BEN" && record["Charges Account Number"].ToString() != "")
                    {
                        // This is the same condition under which the output-format steps blank the
                        // charges account.
                        FileFormatError err = new FileFormatError();
                        err.ColumnName = "Charges Account Number";
                        err.ColumnOrdinalNo = _PreviewTable.Columns["Charges Account Number"].Ordinal + 1;
                        err.Description =
                            string.Format(
                                "Record: {0}, Field: 'Charges Account Number' should be blank if 'Bank Charges' is 'BEN'.",
                                intRowNo + 1);
                        err.RecordNo = intRowNo + 1;
                        _ValidationErrors.Add(err);
                        _ErrorAtMandatoryField = true;
                    }
                    // Upper-casing happens after the two Bank Charges rules, which compare
                    // upper-cased copies. From here on the stored value is upper case, so sha is
                    // written out as SHA.
                    record["Bank Charges"] = record["Bank Charges"].ToString().ToUpper();

                    //Validate Exchange Method
                    if (record["Settlement Account No"].ToString().Length < 7)
                    {
                        // For accounts under seven characters, including empty ones, the currency
                        // cannot be located, so only the contract rule applies. A Contract Number
                        // requires Cont and no Contract Number requires Spot, both compared
                        // ignoring case.
                        if (record["Contract Number"].ToString() != "" && record["Exchange Method"].ToString().ToUpper() != "CONT")
                        {
                            FileFormatError err = new FileFormatError();
                            err.ColumnName = "Exchange Method";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Exchange Method"].Ordinal + 1;
                            err.Description =
                                string.Format(
                                    "Record: {0}, Field: 'Exchange Method' should be 'Cont'.",
                                    intRowNo + 1);
                            err.RecordNo = intRowNo + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }
                        if (record["Contract Number"].ToString() == "" && record["Exchange Method"].ToString().ToUpper() != "SPOT")
                        {
                            FileFormatError err = new FileFormatError();
                            err.ColumnName = "Exchange Method";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Exchange Method"].Ordinal + 1;
                            err.Description =
                                string.Format(
                                    "Record: {0}, Field: 'Exchange Method' should be 'Spot'.",
                                    intRowNo + 1);
                            err.RecordNo = intRowNo + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    else
                    {
                        // From seven characters on, the same end-or-index-4 currency test used in
                        // GenerateOutputFormat decides which rules apply, here with both sides
                        // upper-cased.
                        if ((record["Settlement Account No"].ToString().ToUpper().EndsWith(record["Currency"].ToString().ToUpper()) || record["Settlement Account No"].ToString().Substring(4, 3).ToUpper().Equals(record["Currency"].ToString().ToUpper())))
                        {
                            // When the currency matches, Exchange Method must be blank.
                            if (record["Exchange Method"].ToString() != "")
                            {
                                FileFormatError err = new FileFormatError();
                                err.ColumnName = "Exchange Method";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Exchange Method"].Ordinal + 1;
                                err.Description =
                                    string.Format(
                                        "Record: {0}, Field: 'Exchange Method' should be blank if the currency in 'Settlement A/C No.' is the same as the transaction currency.",
                                        intRowNo + 1);
                                err.RecordNo = intRowNo + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                        // When the currency does not match, the Cont and Spot rules from the
                        // short-account branch apply.
                        if (!(record["Settlement Account No"].ToString().ToUpper().EndsWith(record["Currency"].ToString().ToUpper()) || record["Settlement Account No"].ToString().Substring(4, 3).ToUpper().Equals(record["Currency"].ToString().ToUpper())))
                        {
                            if (record["Contract Number"].ToString() != "" && record["Exchange Method"].ToString().ToUpper() != "CONT")
                            {
                                FileFormatError err = new FileFormatError();
                                err.ColumnName = "Exchange Method";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Exchange Method"].Ordinal + 1;
                                err.Description =
                                    string.Format(
                                        "Record: {0}, Field: 'Exchange Method' should be 'Cont'.",
                                        intRowNo + 1);
                                err.RecordNo = intRowNo + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                            if (record["Contract Number"].ToString() == "" && record["Exchange Method"].ToString().ToUpper() != "SPOT")
                            {
                                FileFormatError err = new FileFormatError();
                                err.ColumnName = "Exchange Method";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Exchange Method"].Ordinal + 1;
                                err.Description =
                                    string.Format(
                                        "Record: {0}, Field: 'Exchange Method' should be 'Spot'.",
                                        intRowNo + 1);
                                err.RecordNo = intRowNo + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                        // A matching currency also forbids a Contract Number, so one row can
                        // collect both a non-blank Exchange Method error and a Contract Number
                        // error.
                        if ((record["Settlement Account No"].ToString().ToUpper().EndsWith(record["Currency"].ToString().ToUpper()) || record["Settlement Account No"].ToString().Substring(4, 3).ToUpper().Equals(record["Currency"].ToString().ToUpper())))
                        {
                            if (record["Contract Number"].ToString() != "")
                            {
                                FileFormatError err = new FileFormatError();
                                err.ColumnName = "Contract Number";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Contract Number"].Ordinal + 1;
                                err.Description =
                                    string.Format(
                                        "Record: {0}, Field: 'Contract Number' should be blank if the currency in 'Settlement A/C No.' is the same as the transaction currency.",
                                        intRowNo + 1);
                                err.RecordNo = intRowNo + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }
                    // Allowed characters are digits, ASCII letters, / ? ( ) , . ' + : - and
                    // whitespace; any other character anywhere in the value makes it an error.
                    Regex r = new Regex(@"[^0-9A-Za-z/?(),.'+:\-\s]", RegexOptions.Compiled);
                    // Every template field is checked except Temp1, Temp2, Temp3, Local Country,
                    // Local Currency and Consolidate Field, matched ignoring case; continue inside
                    // the switch moves on to the next field. Values that are blank after trimming
                    // are skipped, while the pattern is tested against the untrimmed text.
                    foreach (string fieldname in TblBankFields.Keys)
                    {
                        switch (fieldname.ToUpper())
                        {
                            case "TEMP1":
                            case "TEMP2":
                            case "TEMP3":
                            case "LOCAL COUNTRY":
                            case "LOCAL CURRENCY":
                            case "CONSOLIDATE FIELD":
                                continue;
                            default:
                                if (record[fieldname].ToString().Trim().Length > 0)
                                {
                                    if (r.IsMatch(record[fieldname].ToString()))
                                    {
                                        FileFormatError err = new FileFormatError();
                                        err.ColumnName = fieldname;
                                        err.ColumnOrdinalNo = _PreviewTable.Columns[fieldname].Ordinal + 1;
                                        err.Description =
                                            string.Format(
                                                "Record: {0} Field: '{1}' contains invalid character.",
                                                intRowNo + 1, fieldname);
                                        err.RecordNo = intRowNo + 1;
                                        _ValidationErrors.Add(err);
                                        _ErrorAtMandatoryField = true;
                                    }
                                }
                                break;
                        }
                    }
                    intRowNo = intRowNo + 1;
                }
            }
            catch (Exception ex)
            {
                // Wrapped as a plain Exception. A column referenced by name above but missing from
                // the preview table, such as one of MandatoryFields, also ends here.
                throw new Exception("Error on validation : " + ex.Message);
            }
        }

        /// <summary>
        ///     Handles generation of Sector selection when the standard format begins with Temp1 and Temp2.
        /// </summary>
        protected override void GenerateSectorSelection()
        {
            // Sets Sector Selection to Book Transfer, Domestic or International for every row. It
            // looks values up in lists held in the BankSampleValue of the Temp1, Temp2, Temp3,
            // Local Country and Local Currency fields, with rules chosen by the first entry of the
            // Local Country list. Rows are untouched unless the template has Temp1 or Temp2
            // together with Sector Selection. For fixed master templates it then calls
            // FormatSequenceNo, which drops every row not labelled Domestic or Book Transfer and
            // numbers the rest.
            string[] national_Temp1;
            string[] national_Temp2;
            string[] international_Temp3;
            string[] localCountry;
            string[] localCurrency;
            string localHomeCountry = "";
            try
            {
                // This guard covers only the lookup part; the IsFixed check after this block runs
                // either way.
                if ((TblBankFields.ContainsKey("Temp1") || TblBankFields.ContainsKey("Temp2")) &&
                    TblBankFields.ContainsKey("Sector Selection"))
                {

                    national_Temp1 = "".Split(new[] { "|" }, StringSplitOptions.None);
                    national_Temp2 = "".Split(new[] { "|" }, StringSplitOptions.None);
                    international_Temp3 = "".Split(new[] { "|" }, StringSplitOptions.None);
                    localCountry = "".Split(new[] { "|" }, StringSplitOptions.None);
                    localCurrency = "".Split(new[] { "|" }, StringSplitOptions.None);

                    if (TblBankFields.ContainsKey("Temp1"))
                    {
                        if (TblBankFields["Temp1"].BankSampleValue != null)
                        {
                            // Sample values are pipe-separated and sorted before use, because
                            // HelperModule.BinarySearchCI performs a binary search. A result of 0
                            // or more is treated as found throughout this method.
                            national_Temp1 =
                                (TblBankFields["Temp1"].BankSampleValue.Split(new[] { "|" }, StringSplitOptions.None));
                            Array.Sort(national_Temp1);
                        }
                    }
                    if (TblBankFields.ContainsKey("Temp2"))
                    {
                        if (TblBankFields["Temp2"].BankSampleValue != null)
                        {
                            national_Temp2 =
                                (TblBankFields["Temp2"].BankSampleValue.Split(new[] { "|" }, StringSplitOptions.None));
                            Array.Sort(national_Temp2);
                        }
                    }
                    if (TblBankFields.ContainsKey("Temp3"))
                    {
                        if (TblBankFields["Temp3"].BankSampleValue != null)
                        {
                            international_Temp3 =
                                (TblBankFields["Temp3"].BankSampleValue.Split(new[] { "|" }, StringSplitOptions.None));
                            Array.Sort(international_Temp3);
                        }
                    }
                    if (TblBankFields.ContainsKey("Local Country"))
                    {
                        if (TblBankFields["Local Country"].BankSampleValue != null)
                        {
                            localCountry =
                                (TblBankFields["Local Country"].BankSampleValue.Split(new[] { "|" }, StringSplitOptions.None));
                            // The home country is read before sorting, so it is the first entry as
                            // written in the template, not the alphabetically first one. Moving
                            // this after Array.Sort would change which set of rules applies.
                            localHomeCountry = localCountry[0].ToUpper();
                            Array.Sort(localCountry);
                        }
                    }
                    if (TblBankFields.ContainsKey("Local Currency"))
                    {
                        if (TblBankFields["Local Currency"].BankSampleValue != null)
                        {
                            localCurrency =
                                (TblBankFields["Local Currency"].BankSampleValue.Split(new[] { "|" }, StringSplitOptions.None));
                            Array.Sort(localCurrency);
                        }
                    }
                    bool Temp1IsDomestic;
                    bool Temp2IsDomestic;
                    bool IsDomestic;
                    // A home country not listed in this switch leaves Sector Selection unchanged
                    // on every row.
                    switch (localHomeCountry)
                    {
                        case "INDONESIA":
                            foreach (DataRow record in _PreviewTable.Rows)
                            {
                                Temp1IsDomestic = HelperModule.BinarySearchCI(national_Temp1, TempValue(record, "Temp1")) >= 0;
                                Temp2IsDomestic = HelperModule.BinarySearchCI(national_Temp2, TempValue(record, "Temp2")) >= 0;
                                // For Indonesia, either Temp1 or Temp2 being found in its list is
                                // enough for Book Transfer. Otherwise only the currency matters:
                                // Domestic when it is in the Local Currency list, International
                                // when it is not.
                                if ((Temp1IsDomestic || Temp2IsDomestic))
                                {
                                    record["Sector Selection"] = "Book Transfer";
                                }
                                else
                                {
                                    record["Sector Selection"] = (HelperModule.BinarySearchCI(localCurrency, record["Currency"].ToString()) >= 0 ? "Domestic" : "International");
                                }
                            }
                            break;
                        case "SINGAPORE":
                        case "MALAYSIA":
                        case "THAILAND":
                        case "AUSTRALIA":
                            foreach (DataRow record in _PreviewTable.Rows)
                            {
                                Temp1IsDomestic = HelperModule.BinarySearchCI(national_Temp1, TempValue(record, "Temp1")) >= 0;
                                Temp2IsDomestic = HelperModule.BinarySearchCI(national_Temp2, TempValue(record, "Temp2")) >= 0;
                                // In this group both Temp1 and Temp2 must be found for Book
                                // Transfer.
                                if ((Temp1IsDomestic && Temp2IsDomestic))
                                {
                                    record["Sector Selection"] = "Book Transfer";
                                }
                                else
                                {
                                    // Domestic needs the currency in the Local Currency list and
                                    // the row's Local Country in the Local Country list;
                                    // Temp2IsDomestic is reused to hold the country result.
                                    IsDomestic = HelperModule.BinarySearchCI(localCurrency, record["Currency"].ToString()) >= 0;
                                    Temp2IsDomestic =
                                        HelperModule.BinarySearchCI(localCountry, record["Local Country"].ToString()) >= 0;
                                    record["Sector Selection"] = (IsDomestic && Temp2IsDomestic ? "Domestic" : "International");
                                }
                            }
                            break;
                        case "VIETNAM":
                            foreach (DataRow record in _PreviewTable.Rows)
                            {
                                Temp1IsDomestic = HelperModule.BinarySearchCI(national_Temp1, TempValue(record, "Temp1")) >= 0;
                                Temp2IsDomestic = HelperModule.BinarySearchCI(national_Temp2, TempValue(record, "Temp2")) >= 0;
                                // Vietnam also requires both Temp1 and Temp2 to be found for Book
                                // Transfer.
                                if ((Temp1IsDomestic && Temp2IsDomestic))
                                {
                                    record["Sector Selection"] = "Book Transfer";
                                }
                                else
                                {
                                    Temp2IsDomestic =
                                        HelperModule.BinarySearchCI(localCountry, record["Local Country"].ToString()) >= 0;
                                    // Vietnam ignores the currency: a row is Domestic when its
                                    // Local Country matches or its Temp3 value is in the Temp3
                                    // list, otherwise International.
                                    IsDomestic = HelperModule.BinarySearchCI(international_Temp3, TempValue(record, "Temp3")) >= 0;
                                    record["Sector Selection"] = (Temp2IsDomestic || IsDomestic ? "Domestic" : "International");
                                }
                            }
                            break;
                        case "PHILIPPINES":
                            foreach (DataRow record in _PreviewTable.Rows)
                            {
                                Temp1IsDomestic = HelperModule.BinarySearchCI(national_Temp1, TempValue(record, "Temp1")) >= 0;
                                Temp2IsDomestic = HelperModule.BinarySearchCI(national_Temp2, TempValue(record, "Temp2")) >= 0;
                                // The Philippines uses the same rules as the Singapore group: both
                                // Temp values found gives Book Transfer, otherwise Domestic only
                                // when both currency and country match.
                                if ((Temp1IsDomestic && Temp2IsDomestic))
                                {
                                    record["Sector Selection"] = "Book Transfer";
                                }
                                else
                                {
                                    IsDomestic = HelperModule.BinarySearchCI(localCurrency, record["Currency"].ToString()) >= 0;
                                    Temp2IsDomestic =
                                        HelperModule.BinarySearchCI(localCountry, record["Local Country"].ToString()) >= 0;
                                    record["Sector Selection"] = (Temp2IsDomestic && IsDomestic ? "Domestic" : "International");
                                }
                            }
                            break;
                        case "INDIA":
                            foreach (DataRow record in _PreviewTable.Rows)
                            {
                                // India tests in order. A currency outside the Local Currency
                                // list, or a country outside the Local Country list, gives
                                // International. A Temp1 value outside its list gives Domestic.
                                // Only after that does the account prefix decide.
                                IsDomestic = HelperModule.BinarySearchCI(localCurrency, record["Currency"].ToString()) >= 0;
                                Temp2IsDomestic = HelperModule.BinarySearchCI(localCountry, record["Local Country"].ToString()) >= 0;
                                Temp1IsDomestic = HelperModule.BinarySearchCI(national_Temp1, TempValue(record, "Temp1")) >= 0;

                                if (!IsDomestic)
                                {
                                    record["Sector Selection"] = "International";
                                }
                                else if (!Temp2IsDomestic)
                                {
                                    record["Sector Selection"] = "International";
                                }
                                else if (!Temp1IsDomestic)
                                {
                                    record["Sector Selection"] = "Domestic";
                                }
                                else if (!HelperModule.IsNothingOrEmptyString(record["Settlement Account No"]))
                                {
                                    // Prefixes 611, 612 and 613 are paired with the Temp2 values
                                    // New Delhi, Mumbai and Chennai, compared ignoring case. A 612
                                    // account with Temp2 mumbai becomes Book Transfer, and the
                                    // same account with any other Temp2 becomes Domestic. An empty
                                    // account or any other prefix leaves Sector Selection as it
                                    // was.
                                    if (record["Settlement Account No"].ToString().Trim().StartsWith("611"))
                                    {
                                        record["Sector Selection"] =
                                            (String.Equals(TempValue(record, "Temp2"), "New Delhi",
                                                StringComparison.InvariantCultureIgnoreCase)
                                                ? "Book Transfer"
                                                : "Domestic");
                                    }
                                    else if (record["Settlement Account No"].ToString().Trim().StartsWith("612"))
                                    {
                                        record["Sector Selection"] =
                                            (String.Equals(TempValue(record, "Temp2"), "Mumbai",
                                                StringComparison.InvariantCultureIgnoreCase)
                                                ? "Book Transfer"
                                                : "Domestic");
                                    }
                                    else if (record["Settlement Account No"].ToString().Trim().StartsWith("613"))
                                    {
                                        record["Sector Selection"] =
                                            (String.Equals(TempValue(record, "Temp2"), "Chennai",
                                                StringComparison.InvariantCultureIgnoreCase)
                                                ? "Book Transfer"
                                                : "Domestic");
                                    }
                                }
                            }
                            break;
                    }
                }
                // Sequence numbering applies only to fixed master templates. It runs after the
                // labels are set, because it filters and numbers rows by those labels.
                if (_MasterTemplateList.IsFixed)
                {
                    FormatSequenceNo();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from FormatSequenceNo are wrapped a second time, so their message
                // appears after this prefix.
                throw new Exception("Error on generating Sector Selection : " + ex.Message);
            }
        }

        /// <summary>
        ///     Format the conversion to the required standard
        /// </summary>
        protected override void FormatOutput()
        {
            int recordIndex = 0;
            // Rounds Remittance Amount to the currency's decimal places with Math.Round, which by
            // default rounds halves to the even digit, and then formats it. For USD, 2.345 becomes
            // 2.34 and 2.355 becomes 2.36. Amounts that are blank or not numeric per
            // HelperModule.IsNumeric are left as they are, and no amount changes when the template
            // has no Currency field. The method also rewrites Exchange Method spelled SPOT or CONT
            // in any case as Spot or Cont.
            try
            {
                foreach (DataRow record in _PreviewTable.Rows)
                {
                    if (TblBankFields.ContainsKey("Currency"))
                    {
                        if (record["Remittance Amount"].ToString().Trim() != string.Empty && HelperModule.IsNumeric(record["Remittance Amount"].ToString().Trim()))
                        {
                            switch (record["Currency"].ToString().ToUpper())
                            {
                                case "TND":
                                case "KWD":
                                    record["Remittance Amount"] = Math.Round(Convert.ToDecimal(record["Remittance Amount"].ToString()), 3).ToString("###########0.000");
                                    break;
                                case "TWD":
                                case "JPY":
                                case "KRW":
                                case "VND":
                                    record["Remittance Amount"] = Math.Round(Convert.ToDecimal(record["Remittance Amount"].ToString()), 0).ToString("###########0");
                                    break;
                                default:
                                    record["Remittance Amount"] = Math.Round(Convert.ToDecimal(record["Remittance Amount"].ToString()), 2).ToString("###########0.00");
                                    break;
                            }
                        }
                    }

                    // Only spot and cont spellings, ignoring case, are rewritten. Other values are
                    // kept as they are, and Validate reports any that break its rules.
                    if (record["Exchange Method"].ToString().ToUpper() == "SPOT")
                    {
                        record["Exchange Method"] = "Spot";
                    }
                    if (record["Exchange Method"].ToString().ToUpper() == "CONT")
                    {
                        record["Exchange Method"] = "Cont";
                    }

                    recordIndex = recordIndex + 1;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error on Conversion : " + ex.Message);
            }
        }

        /// <summary>
        ///     Generates the file based on the Input / Output Files, File Format
        /// </summary>
        /// <param name="_userName"></param>
        /// <param name="_sourceFile"></param>
        /// <param name="_outputFile"></param>
        /// <param name="_objMaster"></param>
        /// <returns></returns>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            // Writes each preview row as one comma-separated line of template fields, in the order
            // TblBankFields enumerates its keys, then saves the text through SaveTextToFile and
            // returns its result. Fields whose Detail is NO are left out. So are Temp1 to Temp3,
            // Local Country, Local Currency and Consolidate Field. Lines are joined with CRLF and
            // the last line has no line break; i tracks the row index for that.
            string fileContents = string.Empty;
            string lineStr = string.Empty;
            int i = 0;

            try
            {
                string enclosedCharacter;
                MasterTemplateNonFixed objMasterTmpDetail;
                // The exact runtime type must be MasterTemplateNonFixed, so a subclass or any
                // other template type is rejected with an exception, which the outer catch wraps.
                if (_objMaster.GetType() == typeof(MasterTemplateNonFixed))
                {
                    objMasterTmpDetail = (MasterTemplateNonFixed)_objMaster;
                }
                else
                {
                    throw new Exception("Invalid master Template");
                }

                // A blank enclosure character means values are written bare. Otherwise the trimmed
                // character is placed on both sides of every value, so with a double quote the
                // value ABC is written as "ABC".
                if (HelperModule.IsNothingOrEmptyString(objMasterTmpDetail.EnclosureCharacter))
                {
                    enclosedCharacter = "";
                }
                else
                {
                    enclosedCharacter = objMasterTmpDetail.EnclosureCharacter.Trim();
                }

                foreach (DataRow row in _PreviewTable.Rows)
                {
                    lineStr = "";
                    foreach (string fieldName in TblBankFields.Keys)
                    {
                        // Detail is compared ignoring case, so No and NO both exclude the field.
                        if (TblBankFields[fieldName].Detail.ToUpper() != "NO")
                        {
                            if ((fieldName.ToUpper() != "Temp1".ToUpper()) 
                                && (fieldName.ToUpper() != "Temp2".ToUpper()) 
                                && (fieldName.ToUpper() != "Temp3".ToUpper())
                                && (fieldName.ToUpper() != "Local Country".ToUpper())
                                && (fieldName.ToUpper() != "Local Currency".ToUpper()))
                            {
                                if (fieldName.ToUpper() == "Remittance Amount".ToUpper())
                                {
                                    // The amount must parse as a decimal here. An empty amount
                                    // throws, and the whole file generation fails with the wrapped
                                    // message.
                                    decimal absValue = Math.Abs(Convert.ToDecimal(row["Remittance Amount"].ToString()));
                                    switch (row["Currency"].ToString().ToUpper())
                                    {
                                        case "TND":
                                        case "KWD":
                                            // The sign is handled separately: the absolute value
                                            // is rounded, halves to even, and formatted, then a
                                            // leading minus is put back. For example, -12.345 in
                                            // USD becomes -12.34. The preview-table cell itself is
                                            // rewritten, so the stored amount changes too.
                                            if (row["Remittance Amount"].ToString().StartsWith("-"))
                                            {
                                                row["Remittance Amount"] = "-" + Math.Round(absValue, 3).ToString("###########0.000");
                                            }
                                            else
                                            {
                                                row["Remittance Amount"] = Math.Round(absValue, 3).ToString("###########0.000");
                                            }
                                            break;
                                        case "TWD":
                                        case "JPY":
                                        case "KRW":
                                        case "VND":
                                            if (row["Remittance Amount"].ToString().StartsWith("-"))
                                            {
                                                row["Remittance Amount"] = "-" + Math.Round(absValue, 0).ToString("###########0");
                                            }
                                            else
                                            {
                                                row["Remittance Amount"] = Math.Round(absValue, 0).ToString("###########0");
                                            }
                                            break;
                                        default:
                                            if (row["Remittance Amount"].ToString().StartsWith("-"))
                                            {
                                                row["Remittance Amount"] = "-" + Math.Round(absValue, 2).ToString("###########0.00");
                                            }
                                            else
                                            {
                                                row["Remittance Amount"] = Math.Round(absValue, 2).ToString("###########0.00");
                                            }
                                            break;
                                    }
                                   
                                    // Numeric amounts longer than 15 characters are cut to their
                                    // first 15, and if that leaves a trailing point it is dropped
                                    // as well. For example, 1234567890123.45 (16 characters)
                                    // becomes 1234567890123.4, and 12345678901234.56 becomes
                                    // 12345678901234.
                                    if (row["Remittance Amount"].ToString().Trim() != string.Empty && HelperModule.IsNumeric(row["Remittance Amount"].ToString().Trim())
                                        && row["Remittance Amount"].ToString().Length > 15)
                                    {
                                        row["Remittance Amount"] = row["Remittance Amount"].ToString().Substring(0, 15);
                                        if (row["Remittance Amount"].ToString().EndsWith("."))
                                        {
                                            row["Remittance Amount"] = row["Remittance Amount"].ToString().Substring(0, 14);
                                        }
                                    }
                                }
                                // Consolidate Field is matched here with exact case, unlike the
                                // upper-cased checks above.
                                if (!(fieldName.Equals("Consolidate Field")))
                                {
                                    if (enclosedCharacter.Trim() == string.Empty)
                                    {
                                        // The first value on a line gets no leading comma, and
                                        // every later value is preceded by one.
                                        if (lineStr == "")
                                        {
                                            lineStr = lineStr + row[fieldName].ToString();
                                        }
                                        else
                                        {
                                            lineStr = lineStr + "," + row[fieldName].ToString();
                                        }
                                    }
                                    else
                                    {
                                        if (lineStr == "")
                                        {
                                            lineStr = lineStr + enclosedCharacter + row[fieldName].ToString() + enclosedCharacter;
                                        }
                                        else
                                        {
                                            lineStr = lineStr + "," + enclosedCharacter + row[fieldName].ToString() + enclosedCharacter;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // i counts rows in the same order as the foreach, so only the final row is
                    // written without a trailing CRLF.
                    if ((i != _PreviewTable.Rows.Count - 1))
                    {
                        fileContents = fileContents + lineStr + "\r\n";
                    }
                    else
                    {
                        fileContents = fileContents + lineStr;
                    }
                    i++;
                }

                //Create the specified output file with the filecontents string
                return SaveTextToFile(ref fileContents, _outputFile);
            }
            catch (Exception ex)
            {
                // The wrap keeps only the message, so the caller sees the original failure text
                // after this prefix.
                throw new Exception("Error on file generation : " + ex.Message);
            }
        }

        /// <summary>
        ///     Generates consolidated report.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> GroupByFields, List<string> ReferenceFields,
            List<string> AppendText)
        {
            // Merges preview rows that share the same values in all group-by fields into one row.
            // The merged row's Remittance Amount is the group total, and its reference fields list
            // each merged row's value after the matching append text. The method then replaces
            // _PreviewTable with the merged rows and reruns header, trailer, formatting and
            // validation. An empty group-by list returns at once and leaves the table unchanged.
            if (GroupByFields.Count == 0)
            {
                return;
            }

            string[] strGroupByfields = new string[GroupByFields.Count == 0 ? 0 : GroupByFields.Count];
            // Each reference entry pairs an append text in column 0 with a field name in column 1.
            // When AppendText has fewer items than ReferenceFields, the remaining prefixes are
            // blank.
            string[,] arrReferencefields = new string[ReferenceFields.Count == 0 ? 0 : ReferenceFields.Count, 2];
            if (ReferenceFields.Count > 0)
            {
                arrReferencefields[0, 0] = "";
                arrReferencefields[0, 1] = "";
            }

            string strFilter;
            List<string> distinctRows;
            decimal decsum;
            string[] strReferenceValue = new string[ReferenceFields.Count];
            int count = 0;


            for (int loopercount = 0; loopercount <= GroupByFields.Count - 1; loopercount++)
            {
                strGroupByfields[loopercount] = GroupByFields[loopercount];
            }

            int loopertextreference = 0;

            while ((loopertextreference <= ReferenceFields.Count - 1))
            {
                if (loopertextreference < AppendText.Count)
                {
                    arrReferencefields[loopertextreference, 0] = AppendText[loopertextreference];
                }
                else
                {
                    arrReferencefields[loopertextreference, 0] = "";
                }
                arrReferencefields[loopertextreference, 1] = ReferenceFields[loopertextreference];
                loopertextreference++;
            }


            strFilter = string.Empty;
            distinctRows = new List<string>();
            decsum = 0;
            strReferenceValue = new string[ReferenceFields.Count];
            count = 0;


            try
            {
                _consolidatedDataView = _PreviewTable.DefaultView;

                _consolidatedData = new DataTable();

                foreach (DataColumn col in _PreviewTable.Columns)
                {
                    _consolidatedData.Columns.Add(col.ColumnName, typeof(string));
                }

                // User-supplied names are matched against the template ignoring case and replaced
                // by the template's own spelling, so later column lookups and ContainsKey use the
                // exact key.
                for (int i = 0; i <= strGroupByfields.GetUpperBound(0); i++)
                {
                    if (strGroupByfields[i].Trim().Length != 0)
                    {
                        foreach (string fieldname in TblBankFields.Keys)
                        {
                            if (fieldname.ToUpper() == strGroupByfields[i].ToUpper())
                            {
                                strGroupByfields[i] = fieldname;
                            }
                        }
                    }
                }

                // After that renaming, every group-by name must be a template key, or
                // consolidation throws.
                foreach (string fieldname in strGroupByfields)
                {
                    if (!(TblBankFields.ContainsKey(fieldname)))
                    {
                        throw new Exception("Group by field not defined in Master Template");
                    }
                }

                // One RowFilter expression is built per row from its group values, shaped as
                // column = 'value' pairs joined by AND, with column names and single quotes
                // escaped by HelperModule. The 1=1 seed only makes joining with AND uniform and is
                // stripped afterwards.
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    strFilter = "1=1";
                    foreach (string fieldname in strGroupByfields)
                    {
                        if (HelperModule.IsNothingOrEmptyString(fieldname))
                        {
                            continue;
                        }
                        strFilter = string.Format("{0} AND {1} = '{2}'", strFilter,
                            HelperModule.EscapeSpecialCharsForColumnName(fieldname),
                            HelperModule.EscapeSingleQuote(row[fieldname].ToString()));
                    }
                    strFilter = strFilter.Replace("1=1 AND ", "");
                    strFilter = strFilter.Replace("1=1", "");
                    if (strFilter == "")
                    {
                        continue;
                    }
                    // Filters not already found by HasGroupFilter are added, and the list is
                    // re-sorted after every addition. Merged rows therefore come out in the sorted
                    // order of their filter text rather than in input order.
                    if (!HasGroupFilter(distinctRows, strFilter))
                    {
                        distinctRows.Add(strFilter);
                        distinctRows.Sort();
                    }
                }

                // Reference field names get the same case renaming and existence check as group-by
                // names, except that blank names are allowed and skipped.
                for (int columnLooper = 0; columnLooper <= arrReferencefields.GetUpperBound(0); columnLooper++)
                {
                    if (arrReferencefields[columnLooper, 1].Trim().Length != 0)
                    {
                        foreach (string fieldname in TblBankFields.Keys)
                        {
                            if (fieldname.ToUpper() == arrReferencefields[columnLooper, 1].ToUpper())
                            {
                                arrReferencefields[columnLooper, 1] = fieldname;
                            }
                        }
                    }
                }

                for (int columnLooper = 0; columnLooper <= arrReferencefields.GetUpperBound(0); columnLooper++)
                {
                    if (arrReferencefields[columnLooper, 1].Trim().Length != 0)
                    {
                        if (!TblBankFields.ContainsKey(arrReferencefields[columnLooper, 1].ToString()))
                        {
                            throw new Exception(
                                "Reference field not defined in Master Template");
                        }
                    }
                }

                foreach (string uniquefieldvalue in distinctRows)
                {
                    _consolidatedDataView.RowFilter = string.Empty;
                    // Setting RowFilter narrows the preview table's DefaultView to the rows of one
                    // group.
                    _consolidatedDataView.RowFilter = uniquefieldvalue;

                    if (_consolidatedDataView.Count > 0)
                    {
                        for (int columnLooper = 0; columnLooper <= arrReferencefields.GetUpperBound(0); columnLooper++)
                        {
                            if (arrReferencefields[columnLooper, 1] != "")
                            {
                                // Each reference value starts from its append text; the group's
                                // row values are then added, each followed by a comma.
                                strReferenceValue[columnLooper] = arrReferencefields[columnLooper, 0].ToString();
                            }
                        }


                        decsum = 0;
                        foreach (DataRowView row in _consolidatedDataView)
                        {
                            // The group total is the decimal sum of the Remittance Amount text, so
                            // 100.00 and 25.50 give 125.50. A blank or non-numeric amount throws
                            // and aborts the consolidation.
                            decsum += Convert.ToDecimal(row[_amountFieldName].ToString());
                            for (int columnLooper = 0;
                                columnLooper <= arrReferencefields.GetUpperBound(0);
                                columnLooper++)
                            {
                                if (arrReferencefields[columnLooper, 1].Trim().Length != 0)
                                {
                                    strReferenceValue[columnLooper] = strReferenceValue[columnLooper] +
                                                                      row[arrReferencefields[columnLooper, 1].ToString
                                                                          ()]
                                                                          ?.ToString() + ",";
                                }
                            }
                        }
                    }

                    // The merged row takes every template field from the group's first row. It
                    // then overwrites Remittance Amount with the total formatted for the currency:
                    // a JPY total of 1500 stays 1500, and a KWD total of 2.5 becomes 2.500.
                    DataRow drConsolidated = _consolidatedData.NewRow();

                    foreach (string fieldname in TblBankFields.Keys)
                    {
                        drConsolidated[fieldname] = _consolidatedDataView[0][fieldname];
                        drConsolidated[_amountFieldName] = decsum.ToString();

                        if (drConsolidated[_amountFieldName].ToString() != string.Empty)
                        {
                            switch (drConsolidated["Currency"].ToString().ToUpper())
                            {
                                case "TND":
                                case "KWD":
                                    drConsolidated["Remittance Amount"] = Convert.ToDecimal(drConsolidated["Remittance Amount"].ToString()).ToString("###########0.000");
                                    break;
                                case "TWD":
                                case "JPY":
                                case "KRW":
                                case "VND":
                                    drConsolidated["Remittance Amount"] = Convert.ToDecimal(drConsolidated["Remittance Amount"].ToString()).ToString("###########0");
                                    break;
                                default:
                                    drConsolidated["Remittance Amount"] = Convert.ToDecimal(drConsolidated["Remittance Amount"].ToString()).ToString("###########0.00");
                                    break;
                            }
                        }
                    }
                    for (int columnLooper = 0; columnLooper <= arrReferencefields.GetUpperBound(0); columnLooper++)
                    {
                        if (arrReferencefields[columnLooper, 1].Trim().Length != 0)
                        {
                            // The trailing comma is removed, so append text REF: with row values A
                            // and B becomes REF:A,B.
                            drConsolidated[arrReferencefields[columnLooper, 1]] =
                                strReferenceValue[columnLooper].Substring(
                                    0, strReferenceValue[columnLooper].Length - 1);
                        }
                    }


                    _consolidatedData.Rows.Add(drConsolidated);
                }
                // Counts are recorded before the table is swapped: _totalRecordCount is the input
                // row count and _consolidatedRecordCount the merged row count.
                _totalRecordCount = _PreviewTable.Rows.Count;

                if (_consolidatedData.Rows.Count > 0)
                {
                    _consolidatedRecordCount = _consolidatedData.Rows.Count;
                    // The preview table is replaced by a copy of the merged table, whose columns
                    // are all strings. If no merged rows were produced, the original rows stay.
                    _PreviewTable.Rows.Clear();
                    _PreviewTable = _consolidatedData.Copy();
                }
                else
                {

                    _consolidatedRecordCount = 0;
                }

                // Earlier validation errors are discarded, and the whole chain runs again on the
                // merged rows. Formatting runs before validation so amounts are checked in their
                // final form.
                ValidationErrors.Clear();
                GenerateHeader();
                GenerateTrailer();
                FormatOutput();
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();
                ConversionValidation();
            }
            catch (Exception ex)
            {
                throw new Exception("Error on Consolidating records : " + ex.Message);
            }
        }

        protected override void ConversionValidation()
        {
            // Sets _ErrorAtMandatoryField when a parsable Remittance Amount is longer, as text,
            // than the template's DataLength for that field; for example, 1234567.89 (10
            // characters) fails against a length of 9. No FileFormatError is added, so only the
            // flag records the problem. Amounts that do not parse are skipped.
            decimal tmp;
            tmp = 0;
            int intCount = 0;
            foreach (DataRow record in _PreviewTable.Rows)
            {
                if (decimal.TryParse(record[_amountFieldName].ToString(), out tmp))
                {
                    if (record[_amountFieldName].ToString().Length > TblBankFields[_amountFieldName].DataLength.Value)
                    {
                        _ErrorAtMandatoryField = true;
                    }
                }
                intCount = intCount + 1;
            }
        }

        private bool IsValidSettlementAC(string cur)
        {
            // Returns true when cur equals one entry of the template's comma-separated Currency
            // DefaultValue, compared ignoring case with invariant rules; with no list configured
            // it returns false. Validate calls it for the last three characters of an account and
            // for the three starting at index 4.
            bool isValidCurr = false;
            if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue))
            {
                if (TblBankFields["Currency"].DefaultValue.Length > 0)
                {
                    string[] CurrencyList = (TblBankFields["Currency"].DefaultValue.Split(new[] { "," }, StringSplitOptions.None));
                    foreach (string Curr in CurrencyList)
                    {
                        if (cur.Equals(Curr, StringComparison.InvariantCultureIgnoreCase))
                        {
                            isValidCurr = true;
                            break;
                        }
                    }
                }
            }
            return isValidCurr;
        }
    }
}
