/*
 * Turns a table of payment rows, with optional withholding-tax columns, into a comma-separated
 * text file in the iFTS layout. Every method reads and rewrites the shared _PreviewTable, and
 * TblBankFields supplies each column's length and mandatory flag. FormatOutput normalises values:
 * it strips punctuation, zero-pads codes and gives amounts two decimals. ApplyValueDate stamps the
 * date, and GenerateOutputFormat converts amounts held in cents. ValidateMandatoryFields, Validate
 * and ConversionValidation record per-row problems through AddValidationError or an error flag.
 * GenerateConsolidatedData groups rows, then reruns formatting and every check on the grouped
 * table. GenerateFile writes the fields in TblBankFields key order.
 */
using System;
using System.Data;
using SYRETEC.ZALVALIX.MAGIC.Common;
using System.Text.RegularExpressions;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using System.Collections.Generic;
using System.Text;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    public class iFTSFormat : BaseFileFormat
    {
        /// <summary>
        /// The default Output File Format
        /// </summary>
        public const string OutputFormatString = "iFTS";
        /// <summary>
        /// Column whose value is the payment amount; AmountFieldName hands it to the base class,
        /// and ConversionValidation checks its formatted length against the column's DataLength.
        /// </summary>
        private static string _amountFieldName = "Gross Amount";

        /// <summary>
        /// Twenty-three columns the user may edit. The same array also serves as the valid group-by
        /// and reference list, so any editable column can be used to consolidate. If the preview
        /// columns follow this order, positions 10 to 22 (zero-based) are the thirteen tax columns
        /// from "W/H Tax No." to "WHT Amount" that ValidateMandatoryFields treats as conditional.
        /// </summary>
        private static string[] _editableFields = new string[] { "Beneficiary Name", "Account No.", "Bank Code", "Branch Code", "Less Charge", "Service Type", "Gross Amount", "Fax Notice", "Fax No.", "Message To Beneficiary", "W/H Tax No.", "Name (TH)", "Address (TH)", "Tax ID", "No. in the form", "Tax Form", "The Payer of Income", "Other Payer of Income", "Type of Income", "Other Type of Income", "Date", "Amount Paid", "WHT Amount" };
        /// <summary>
        /// Free-text columns only; codes, amounts and numbers are left out of the auto-trim list.
        /// </summary>
        private static string[] _autoTrimmableFields = new string[] { "Beneficiary Name", "Message To Beneficiary", "W/H Tax No.", "Name (TH)", "Address (TH)", "Other Payer of Income", "Other Type of Income" };

        protected override string[] AutoTrimmableFields
        {
            get
            {
                return _autoTrimmableFields;
            }
        }

        protected override string AmountFieldName
        {
            get
            {
                return _amountFieldName;
            }
        }

        protected override string FileFormatName
        {
            get
            {
                return OutputFormatString;
            }
        }

        public static string[] EditableFields
        {
            get
            {
                return _editableFields;
            }
        }

        /// <summary>
        /// Grouping is allowed on the same columns as editing, so this shares the editable array
        /// and does not keep its own list.
        /// </summary>
        protected override string[] ValidGroupByFields
        {
            get
            {
                return _editableFields;
            }
        }

        protected override string[] ValidReferenceFields
        {
            get
            {
                return _editableFields;
            }
        }

        /// <summary>
        /// Normalises each row in place so the later checks see canonical values. It strips
        /// separators from phone-like and account numbers, zero-pads codes to their defined length
        /// and writes numeric amounts with exactly two decimals. Validate compares exact strings,
        /// such as Service Type "01", so it depends on this padding having run first.
        /// </summary>
        protected override void FormatOutput()
        {
            decimal decValue;
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                if (dr["Account No."] != "")
                {
                    // Parentheses, dashes and outer spaces are removed, so "(123)-456-789 "
                    // becomes "123456789" before Validate's digits-only check.
                    dr["Account No."] = dr["Account No."].ToString().Replace("(", "").Replace(")", "").Replace("-", "").Trim();
                }
                if (dr["Bank Code"].ToString().Trim() != "")
                {
                    // Left-pads with zeros to the column's DataLength: if that length is 3, "7"
                    // becomes "007". PadLeft never shortens, so a longer value is left as it is
                    // for the length check to report.
                    dr["Bank Code"] = dr["Bank Code"].ToString().PadLeft(TblBankFields["Bank Code"].DataLength.Value, '0');
                }
                if (dr["Branch Code"].ToString().Trim() != "")
                {
                    dr["Branch Code"] = dr["Branch Code"].ToString().PadLeft(TblBankFields["Branch Code"].DataLength.Value, '0');
                }

                // Format of Service Type
                if (dr["Service Type"].ToString().Trim() != "")
                {
                    // With a defined length of 2, an entry of "1" becomes "01" and then matches
                    // the allowed list in Validate.
                    dr["Service Type"] = dr["Service Type"].ToString().PadLeft(TblBankFields["Service Type"].DataLength.Value, '0');
                }


                if (dr["Fax No."] != "")
                {
                    dr["Fax No."] = dr["Fax No."].ToString().Replace("(", "").Replace(")", "").Replace("-", "").Trim();
                }
                if (dr["No. in the form"] != "")
                {
                    // Both commas and dots are dropped, so "1,234" becomes "1234" and "12.5"
                    // becomes "125". This is the value that Validate range-checks from 1 to
                    // 9999999999.
                    dr["No. in the form"] = dr["No. in the form"].ToString().Replace(",", "").Replace(".", "");
                }
                // Only values that parse are rewritten, for example "1234.5" to "1234.50". Text
                // that does not parse is left unchanged so Validate can report it. "#0.00" gives
                // no group separators and at least one integer digit.
                if (dr["Gross Amount"] != "" && decimal.TryParse(dr["Gross Amount"].ToString(), out decValue))
                {
                    dr["Gross Amount"] = Convert.ToDecimal(dr["Gross Amount"]).ToString("#0.00");
                }
                if (dr["Amount Paid"] != "" && decimal.TryParse(dr["Amount Paid"].ToString(), out decValue))
                {
                    dr["Amount Paid"] = Convert.ToDecimal(dr["Amount Paid"]).ToString("#0.00");
                }
                if (dr["WHT Amount"] != "" && decimal.TryParse(dr["WHT Amount"].ToString(), out decValue))
                {
                    dr["WHT Amount"] = Convert.ToDecimal(dr["WHT Amount"]).ToString("#0.00");
                }

            }

        }

        /// <summary>
        /// Writes the same value date into every row's Date column. The result is two-digit year,
        /// month and day ("yyMMdd"), formatted with the en-US culture so the output does not depend
        /// on the machine's culture. Any failure is rethrown as a MagicException that carries the
        /// original message.
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    dr["Date"] = ValueDate.ToString("yyMMdd", HelperModule.enUSCulture);
                }
            }
            catch (Exception ex)
            {
                throw new MagicException(string.Format("Error on Applying Value Date: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Reports each required column that is blank. A column is required when TblBankFields
        /// marks it mandatory or when IsMandatoryTaxField lists it. The tax-section columns are
        /// skipped entirely when the whole tax section of the row is empty, so a payment without
        /// withholding tax does not demand tax details.
        /// </summary>
        protected override void ValidateMandatoryFields()
        {
            int intCounter = 0;
            string concatValue;
            int forPushMandatoryErr = 0;
            //Mandatory Fields should also contain the Conditional Fields.

            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    // Concatenates columns 10 to 22 of the row. The result is empty only when
                    // every one of these conditional tax columns is empty.
                    concatValue = "";
                    //Check if the fields from index 10 - 22 of the datarow(Conditional Taxation Fields) is empty
                    for (forPushMandatoryErr = 10; forPushMandatoryErr <= 22; forPushMandatoryErr++)
                    {
                        concatValue += dr[forPushMandatoryErr].ToString();
                    }

                    // From here the same variable counts positions in TblBankFields.Keys, so
                    // "position 10 or later" stands for the tax section. This holds only while the
                    // key order matches the column order used in the concatenation above.
                    forPushMandatoryErr = 0;    // Reset Counter to 0
                    foreach (string strKey in TblBankFields.Keys)
                    {
                        if (concatValue == "" && forPushMandatoryErr >= 10) // Validate if conditional fields are empty
                        {
                            continue;
                        }
                        // IsNothingOrEmptyString is called on the ToString() text of the cell, so
                        // a DBNull cell counts as blank here as well.
                        if ((TblBankFields[strKey].Mandatory || IsMandatoryTaxField(strKey)) && (HelperModule.IsNothingOrEmptyString(dr[strKey].ToString())))
                        {
                            // Error positions are 1-based: the column ordinal plus one and the
                            // record counter plus one. The first row of the table is therefore
                            // reported as Record 1.
                            AddValidationError(strKey, _PreviewTable.Columns[strKey].Ordinal + 1, string.Format(MsgReader.GetString("E09030160"), "Record", (intCounter + 1), (strKey)), intCounter + 1, true);
                        }
                        forPushMandatoryErr++;
                    }
                    intCounter++;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error on validating Mandatory Fields: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// When the data model says amounts are held in cents, each numeric amount is divided by
        /// 100 and rewritten with two decimals: "12345" becomes "123.45". Values that do not parse,
        /// and every value when IsAmountInCents is false, are left unchanged.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            decimal decChkNumAmt;
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                if (dr["Gross Amount"] != "" && decimal.TryParse(dr["Gross Amount"].ToString(), out decChkNumAmt))
                {
                    if (_DataModel.IsAmountInCents)
                    {
                        // Amount is in cents. Divide.
                        dr["Gross Amount"] = (Convert.ToDecimal(dr["Gross Amount"]) / 100).ToString("#0.00");
                    }
                }
                if (dr["Amount Paid"] != "" && decimal.TryParse(dr["Amount Paid"].ToString(), out decChkNumAmt))
                {
                    if (_DataModel.IsAmountInCents)
                    {
                        // Amount is in cents. Divide.
                        dr["Amount Paid"] = (Convert.ToDecimal(dr["Amount Paid"]) / 100).ToString("#0.00");
                    }
                }
                if (dr["WHT Amount"] != "" && decimal.TryParse(dr["WHT Amount"].ToString(), out decChkNumAmt))
                {
                    if (_DataModel.IsAmountInCents)
                    {
                        // Amount is in cents. Divide.
                        dr["WHT Amount"] = (Convert.ToDecimal(dr["WHT Amount"]) / 100).ToString("#0.00");
                    }
                }
            }
        }

        /// <summary>
        /// Runs the per-field format and business-rule checks on every row and records each failure
        /// with its 1-based record and column numbers. A check is applied only when its field is
        /// non-empty, because blanks are reported by ValidateMandatoryFields. Several checks depend
        /// on the normalisation FormatOutput has already applied.
        /// </summary>
        protected override void Validate()
        {
            int intCounter = 0;
            decimal decTestValue = default(decimal);
            // The pattern matches any single non-digit character, so IsMatch returning true means
            // the value contains something other than 0-9.
            Regex rgxNumberOnly = new Regex("[^0-9]", RegexOptions.Compiled);
            DateTime dtTestValue = new DateTime();
            bool blnFlag = false;
            string[] valErr;    // Valid Service Type values.

            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    if (dr["Account No."] != "")
                    {
                        if (rgxNumberOnly.IsMatch(dr["Account No."].ToString()))
                        {
                            AddValidationError("Account No.", _PreviewTable.Columns["Account No."].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", intCounter + 1, ("Account No.")), intCounter + 1, true);
                        }
                    }

                    if (dr["Less Charge"].ToString() != "")
                    {
                        // Case-insensitive: "ben", "Our" and "OUR" pass; any other non-empty text
                        // is an error.
                        if (dr["Less Charge"].ToString().ToUpper() != "BEN" && dr["Less Charge"].ToString().ToUpper() != "OUR")
                        {
                            AddValidationError("Less Charge", _PreviewTable.Columns["Less Charge"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", intCounter + 1, ("Less Charge")), intCounter + 1, true);
                        }
                    }

                    // Validate Service Type
                    if (dr["Service Type"].ToString() != "")
                    {
                        blnFlag = false;

                        // Allowed Service Type codes, compared as exact strings. "1" passes only
                        // after FormatOutput has padded it to "01".
                        valErr = new string[] {"01",
                              "02",
                              "03",
                              "04",
                              "05",
                              "06",
                              "07",
                              "59"};

                        //Compare the value against the list
                        foreach (var item in valErr)
                        {
                            if (dr["Service Type"].ToString() == item)
                            {
                                blnFlag = true;
                                break;
                            }
                        }

                        //To add a field in validation error display
                        if (blnFlag == false)
                        {
                            AddValidationError("Service Type", _PreviewTable.Columns["Service Type"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", intCounter + 1, ("Service Type")), intCounter + 1, true);
                        }

                    }

                    if (dr["Gross Amount"].ToString() != "")
                    {
                        if (!decimal.TryParse(dr["Gross Amount"].ToString(), out decTestValue))
                        {
                            AddValidationError("Gross Amount", _PreviewTable.Columns["Gross Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", intCounter + 1, ("Gross Amount")), intCounter + 1, true);
                        }
                    }


                    //Validate Fax Notice
                    if (dr["Fax Notice"].ToString() != "")
                    {
                        // Only F or N (in either case) is accepted.
                        if (dr["Fax Notice"].ToString().ToUpper() != "F" && dr["Fax Notice"].ToString().ToUpper() != "N")
                        {
                            AddValidationError("Fax Notice", _PreviewTable.Columns["Fax Notice"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", intCounter + 1, ("Fax Notice")), intCounter + 1, true);
                        }
                    }

                    if ((dr["Fax Notice"]) != "")
                    {
                        // Fax notice "F" makes Fax No. required, and the error message names that
                        // condition.
                        if ((dr["Fax Notice"].ToString().ToUpper() == "F") && HelperModule.IsNothingOrEmptyString(dr["Fax No."]))
                        {
                            AddValidationError("Fax No.", _PreviewTable.Columns["Fax No."].Ordinal + 1, string.Format(MsgReader.GetString("E09050010"), "Record", intCounter + 1, ("Fax No."), "'Fax Notice' is 'F' or 'f'"), intCounter + 1, true);
                        }
                    }
                    if (!HelperModule.IsNothingOrEmptyString(dr["Fax No."]))
                    {
                        // The check runs on the number after FormatOutput removed punctuation, so
                        // "(02)123-4567" is checked as "021234567": nine digits, which passes both
                        // the 8-to-10 length rule and the digits-only rule.
                        if ((dr["Fax No."].ToString().Length < 8) || (dr["Fax No."].ToString().Length > 10))
                        {
                            AddValidationError("Fax No.", _PreviewTable.Columns["Fax No."].Ordinal + 1, string.Format(MsgReader.GetString("E09050020"), "Record", intCounter + 1, ("Fax No.")), intCounter + 1, true);
                        }
                        if (rgxNumberOnly.IsMatch(dr["Fax No."].ToString()))
                        {
                            AddValidationError("Fax No.", _PreviewTable.Columns["Fax No."].Ordinal + 1, string.Format(MsgReader.GetString("E09050030"), "Record", intCounter + 1, ("Fax No.")), intCounter + 1, true);
                        }
                    }


                    if (dr["Tax ID"].ToString() != "")
                    {
                        if (rgxNumberOnly.IsMatch(dr["Tax ID"].ToString()))
                        {
                            AddValidationError("Tax ID", _PreviewTable.Columns["Tax ID"].Ordinal + 1, string.Format(MsgReader.GetString("E09050030"), "Record", intCounter + 1, ("Tax ID")), intCounter + 1, true);
                        }
                        // Tax ID must be exactly 10 characters. Combined with the previous check,
                        // that means ten digits.
                        if ((dr["Tax ID"].ToString().Length != 10))
                        {
                            AddValidationError("Tax ID", _PreviewTable.Columns["Tax ID"].Ordinal + 1, string.Format(MsgReader.GetString("E09050040"), "Record", intCounter + 1, ("Tax ID"), 10), intCounter + 1, true);
                        }
                    }

                    // Separators were already removed by FormatOutput. The remaining value must
                    // parse as a number from 1 to 9999999999, so "0" and "10000000000" are both
                    // rejected.
                    if (dr["No. in the form"].ToString() != "")
                    {
                        // An error is raised when the value is not a number from 1 to 9999999999.
                        if (!decimal.TryParse(dr["No. in the form"].ToString(), out decTestValue) || decTestValue < 1 || decTestValue > 9999999999)
                        {
                            AddValidationError("No. in the form", _PreviewTable.Columns["No. in the form"].Ordinal + 1, string.Format(MsgReader.GetString("E09050050"), "Record", intCounter + 1, ("No. in the form"), "1", "9999999999"), intCounter + 1, true);
                        }
                    }


                    if (dr["Tax Form"].ToString() != "")
                    {
                        // A value that parses must lie between 1 and 7 inclusive; a value that
                        // does not parse gets the same error.
                        if (decimal.TryParse(dr["Tax Form"].ToString(), out decTestValue))
                        {
                            if (decTestValue > 7 || decTestValue < 1)
                            {
                                AddValidationError("Tax Form", _PreviewTable.Columns["Tax Form"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", intCounter + 1, ("Tax Form")), intCounter + 1, true);
                            }
                        }
                        else
                        {
                            AddValidationError("Tax Form", _PreviewTable.Columns["Tax Form"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", intCounter + 1, ("Tax Form")), intCounter + 1, true);
                        }
                    }


                    if (!HelperModule.IsNothingOrEmptyString(dr["The Payer of Income"]))
                    {
                        //Parses to ensure it is a numeric value.
                        if (decimal.TryParse(dr["The Payer of Income"].ToString(), out decTestValue))
                        {
                            // The payer code must be numeric and between 1 and 4.
                            if (decTestValue > 4 || decTestValue < 1)
                            {
                                AddValidationError("The Payer of Income", _PreviewTable.Columns["The Payer of Income"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", intCounter + 1, ("The Payer of Income")), intCounter + 1, true);
                            }
                        }
                        else
                        {
                            AddValidationError("The Payer of Income", _PreviewTable.Columns["The Payer of Income"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", intCounter + 1, ("The Payer of Income")), intCounter + 1, true);
                        }
                        // "Other Payer of Income" is required when the payer code is exactly "4",
                        // and it must be empty for any other code.
                        if (dr["The Payer of Income"].ToString() == "4")
                        {
                            if (HelperModule.IsNothingOrEmptyString(dr["Other Payer of Income"]))
                            {
                                AddValidationError("Other Payer of Income", _PreviewTable.Columns["Other Payer of Income"].Ordinal + 1, string.Format(MsgReader.GetString("E09050010"), "Record", intCounter + 1, ("Other Payer of Income"), "'The Payer of Income' is '4'"), intCounter + 1, true);
                            }
                        }
                        else
                        {
                            if ((dr["Other Payer of Income"].ToString()) != "")
                            {
                                AddValidationError("Other Payer of Income", _PreviewTable.Columns["Other Payer of Income"].Ordinal + 1, string.Format(MsgReader.GetString("E09050060"), "Record", intCounter + 1, ("Other Payer of Income"), "'The Payer of Income' is not '4'"), intCounter + 1, true);
                            }
                        }
                    }


                    if (!HelperModule.IsNothingOrEmptyString(dr["Type of Income"]))
                    {
                        //Check if Type of Income field is within valid values.
                        blnFlag = false;
                        // Allowed income-type codes, compared as exact strings, so "01" does not
                        // match "1".
                        string[] typeOfIncome = new string[] {"1",
                            "2",
                            "3",
                            "41",
                            "42",
                            "43",
                            "44",
                            "45",
                            "46",
                            "47",
                            "51",
                            "6"};
                        foreach (var income in typeOfIncome)
                        {
                            if (dr["Type of Income"].ToString() == income)
                            {
                                blnFlag = true;
                                break;
                            }
                        }
                        if (blnFlag == false)
                        {
                            AddValidationError("Type of Income", _PreviewTable.Columns["Type of Income"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", intCounter + 1, ("Type of Income")), intCounter + 1, true);
                        }
                        // Code "6" requires the free-text "Other Type of Income".
                        if (dr["Type of Income"].ToString() == "6")
                        {
                            //Check if Other Type of Income is not empty if Type of Income = 6.
                            if (HelperModule.IsNothingOrEmptyString(dr["Other Type of Income"]))
                            {
                                AddValidationError("Other Type of Income", _PreviewTable.Columns["Other Type of Income"].Ordinal + 1, string.Format(MsgReader.GetString("E09050010"), "Record", intCounter + 1, ("Other Type of Income"), "'Type of Income' is '6'"), intCounter + 1, true);
                            }
                        }
                    }

                    //Validation Of Date field: it must follow the format "yyMMdd"
                    if (dr["Date"].ToString() != "")
                    {
                        // The Date text must parse in the "yyMMdd" layout that ApplyValueDate
                        // writes.
                        if (!HelperModule.IsDateDataType(dr["Date"].ToString(), "", "yyMMdd", ref dtTestValue, true))
                        {
                            AddValidationError("Date", _PreviewTable.Columns["Date"].Ordinal + 1, string.Format(MsgReader.GetString("E09040020"), "Record", intCounter + 1, ("Date")), intCounter + 1, true);
                        }
                    }

                    // When both amounts are numeric, the withholding amount may not exceed the
                    // amount paid. With Amount Paid 1000.00, a WHT Amount of 30.00 passes and
                    // 1200.00 is an error on WHT Amount.
                    if ((dr["Amount Paid"] != "") && decimal.TryParse(dr["Amount Paid"].ToString(), out decTestValue) && (dr["WHT Amount"] != "") && decimal.TryParse(dr["WHT Amount"].ToString(), out decTestValue))
                    {
                        if (decimal.Parse(dr["Amount Paid"].ToString()) < decimal.Parse(dr["WHT Amount"].ToString()))
                        {
                            AddValidationError("WHT Amount", _PreviewTable.Columns["WHT Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09030120"), "Record", intCounter + 1, ("WHT Amount"), ("Amount Paid")), intCounter + 1, true);
                        }

                    }

                    else
                    {
                        // Reached when at least one amount is blank or not numeric. Each non-empty
                        // amount that does not parse is reported separately.
                        if (dr["Amount Paid"].ToString() != "")
                        {
                            if (!decimal.TryParse(dr["Amount Paid"].ToString(), out decTestValue))
                            {
                                AddValidationError("Amount Paid", _PreviewTable.Columns["Amount Paid"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", intCounter + 1, ("Amount Paid")), intCounter + 1, true);
                            }
                        }
                        if (dr["WHT Amount"].ToString() != "")
                        {
                            if (!decimal.TryParse(dr["WHT Amount"].ToString(), out decTestValue))
                            {
                                AddValidationError("WHT Amount", _PreviewTable.Columns["WHT Amount"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", intCounter + 1, ("WHT Amount")), intCounter + 1, true);
                            }
                        }
                    }
                    //Check if Bank Code(Recipient's Local Clearing Code) only contains digits.
                    //Return Validation Error if a non-numeric character is seen.

                    if (dr["Bank Code"] != "")
                    {
                        // Bank and branch codes must be digits only. Zero padding in FormatOutput
                        // does not change this check.
                        if (rgxNumberOnly.IsMatch(dr["Bank Code"].ToString()))
                        {
                            AddValidationError("Bank Code", _PreviewTable.Columns["Bank Code"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", intCounter + 1, ("Bank Code")), intCounter + 1, true);
                        }
                    }
                    if (dr["Branch Code"] != "")
                    {
                        //Check if Branch Code(Recipient's Local Branch Code) only contains digits.
                        //Return Validation Error if a non-numeric character is seen.
                        if (rgxNumberOnly.IsMatch(dr["Branch Code"].ToString()))
                        {
                            AddValidationError("Branch Code", _PreviewTable.Columns["Branch Code"].Ordinal + 1, string.Format(MsgReader.GetString("E09030100"), "Record", intCounter + 1, ("Branch Code")), intCounter + 1, true);
                        }
                    }
                    // Row counter for messages; it is reported plus one, so the first row is
                    // Record 1.
                    intCounter++;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error on validating Records: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Merges rows that share the chosen group-by fields and then replaces the preview table
        /// with the merged rows. With no group-by fields it does nothing. Every Gross Amount must
        /// be numeric before grouping starts; the first bad row stops the call with a
        /// MagicException. Afterwards the validation errors are cleared and the whole formatting
        /// and validation chain runs again on the new rows.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText)
        {
            if (_groupByFields.Count == 0)
                return;

            int intRecordCounter = 0;
            decimal decDumpVal;
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                intRecordCounter += 1;
                // Counted from 1, so the message names the record as the user sees it. A null cell
                // and a non-numeric amount raise different messages.
                if (dr["Gross Amount"] == null)
                    throw new MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", intRecordCounter, "Gross Amount"));
                if (!decimal.TryParse(dr["Gross Amount"].ToString(), out decDumpVal))
                    throw new MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", intRecordCounter, "Gross Amount"));
            }

            // Group-by and reference lists are passed by reference, so the call may adjust the
            // caller's lists before they are used for grouping.
            ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);
            DataSetHelper objDS = new DataSetHelper();
            var ds = new DataSet("PreviewDataSet");
            try
            {
                // Grouping works on a copy inside a new DataSet. This is needed because
                // _PreviewTable itself is cleared and replaced by the grouped result below.
                ds.Tables.Add(_PreviewTable.Copy());
                objDS.ds = ds;
                var dtbl = objDS.SelectGroupByInto3("output", ds.Tables[0], ref _groupByFields, ref _referenceFields, ref _appendText, "Gross Amount");
                // The count of grouped rows is kept so the consolidated record total can be shown.
                _consolidatedRecordCount = dtbl.Rows.Count;
                _PreviewTable.Rows.Clear();
                var dv = dtbl.DefaultView;
                _PreviewTable = dv.ToTable();
                // Errors from the ungrouped rows would no longer match any row, so they are
                // cleared. Every check then runs again in formatting-first order, so the grouped
                // amounts and values are validated in their final form.
                ValidationErrors.Clear();
                FormatOutput();
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();
                ConversionValidation();
            }
            catch (Exception ex)
            {
                throw new Exception("Error while consolidating records: " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Writes one line per row with the fields in TblBankFields key order. Each value is
        /// wrapped in the template's enclosure character and separated from the next by a comma.
        /// Lines are joined with CRLF, and there is none after the last row. Only a template whose
        /// type is exactly MasterTemplateNonFixed is accepted. The text is saved through
        /// SaveTextToFile, whose result is returned.
        /// </summary>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            string strTxt = string.Empty;
            string strText = string.Empty;
            var EnclosureChar = default(string);
            int intRowCounter = 0;
            // For an empty table this is -1; the loop does not run and the file holds only the
            // leading blank line.
            int intLastRow = _PreviewTable.Rows.Count - 1;
            MasterTemplateNonFixed objMTFixed;
            // The comparison is an exact type match, so a subclass of MasterTemplateNonFixed is
            // also rejected.
            if (_objMaster.GetType() == typeof(MasterTemplateNonFixed))
            {
                objMTFixed = (MasterTemplateNonFixed)_objMaster;
            }
            else
            {
                throw new MagicException("Invalid master Template");
            }
            // With no enclosure character configured, values are written bare; otherwise the
            // trimmed character is placed on both sides of each value, for example a double quote
            // turns A into "A".
            if (HelperModule.IsNothingOrEmptyString(objMTFixed.EnclosureCharacter))
            {
                EnclosureChar = "";
            }
            else
            {
                EnclosureChar = objMTFixed.EnclosureCharacter.Trim();
            }

            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    strText = "";
                    foreach (string strKey in TblBankFields.Keys)
                    {
                        // The amount is rounded to two places and written without group
                        // separators, keeping its sign. "-12.346" becomes "-12.35" and "1234.5"
                        // becomes "1234.50". The rewritten value is stored back in the row.
                        if (strKey.Equals("Gross Amount", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (dr[strKey].ToString().StartsWith("-"))
                            {
                                dr[strKey] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(dr[strKey])), 2).ToString("############0.00");
                            }
                            else
                            {
                                dr[strKey] = Math.Round(Math.Abs(Convert.ToDecimal(dr[strKey])), 2).ToString("############0.00");
                            }
                        }
                        // A comma is inserted only once the line already holds text, so no
                        // separator comes before the first value.
                        strText = strText + (strText == "" ? "" : ",") + EnclosureChar + dr[strKey].ToString() + EnclosureChar;
                    }
                    // CRLF is added after every row except the last one.
                    strTxt = strTxt + strText + (intRowCounter == intLastRow ? "" : "\r\n");
                    intRowCounter += 1;
                }

                strTxt = "\r\n" + strTxt; // Ensure there is always an empty line at the top
                return SaveTextToFile(ref strTxt, (_outputFile));

            }
            catch (FormatException)
            {
                // Amount text that Convert.ToDecimal cannot read lands here. The record number is
                // the zero-based index of the row being built when the failure happened.
                throw new MagicException(string.Format("Record: {0} Field: 'Gross Amount' has invalid value", intRowCounter));
            }
            catch (Exception ex)
            {
                throw new Exception("Error on file generation: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sets the shared _ErrorAtMandatoryField flag when any row's formatted amount is longer
        /// than the amount column's DataLength. For example "1234567.89" is 10 characters and
        /// exceeds a defined length of 9. The flag is only ever set here, never cleared.
        /// </summary>
        protected override void ConversionValidation()
        {
            int intRowCount = 0;
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                if (dr[_amountFieldName].ToString().Length > TblBankFields[_amountFieldName].DataLength.Value)
                {
                    //Check if size of Gross Amount exceeds the field's data length
                    _ErrorAtMandatoryField = true;
                }
                intRowCount += 1;
            }
        }
        /// <summary>
        /// Nine tax columns treated as required on top of the table's own mandatory flags. Matching
        /// ignores case. Through the skip in ValidateMandatoryFields, those in the tax section are
        /// demanded only when some tax column in the row holds a value.
        /// </summary>
        private bool IsMandatoryTaxField(string strColumn)
        {
            string[] strMandatoryTax = new string[] { "W/H Tax No.", "Name (TH)", "Address (TH)", "Tax ID", "Tax Form", "Type of Income", "Date", "Amount Paid", "WHT Amount" };
            foreach (string strTax in strMandatoryTax)
            {
                if (strTax.Equals(strColumn, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
