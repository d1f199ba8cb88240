/*
 * Rewrites and checks Auto Debit payment rows held in the inherited preview table before they are
 * written out. Static field-name arrays tell the base class which columns may be edited,
 * auto-trimmed, grouped on or used as references. The two generation routines walk every row,
 * rewriting values in place: they uppercase bank fields, zero-pad bank and branch numbers,
 * normalise the amount, blank unused columns and break long remarks. The validation routine walks
 * the same rows and only appends FileFormatError entries to the shared error list, also raising
 * the mandatory-field error flag.
 */
using System;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// A subclass of the HKRTMSFormat for handling Auto Debit output file format.
    /// </summary>
    public class AutoDebitFormat : HKRTMSFormat
    {
        #region Constants and readonly fields

        /// <summary>
        /// Unique name of the output format
        /// </summary>
        public const string OutputFormatString = "AutoDebit";
        /// <summary>
        /// Nineteen column names exposed through EditableFields; the group-by list repeats all of
        /// them and adds "Consolidate Field".
        /// </summary>
        private static string[] _editableFields = { "Group ID"
                                                  , "Payment Date"
                                                  , "Currency"
                                                  , "Principal Account Number"
                                                  , "Principal Reference"
                                                  , "Instruction ID"
                                                  , "Instruction Remarks"
                                                  , "Identifier"
                                                  , "Counter Party Name"
                                                  , "Bank Number"
                                                  , "Branch Number"
                                                  , "Account Number"
                                                  , "Transaction Amount"
                                                  , "Our Reference"
                                                  , "Advice Template"
                                                  , "Counter Party Address"
                                                  , "Transaction Remarks"
                                                  , "AutoCheque Advice Information"
                                                  , "Delivery Option"
                                                  };
        /// <summary>
        /// Omits Group ID, Counter Party Name, Bank Number, Branch Number, Account Number and
        /// Transaction Amount, so those six columns are not listed for auto-trimming.
        /// </summary>
        private static string[] _autoTrimmableFields = { "Payment Date"
                                                        , "Currency"
                                                        , "Principal Account Number"
                                                        , "Principal Reference"
                                                        , "Instruction ID"
                                                        , "Instruction Remarks"
                                                        , "Identifier"
                                                        , "Our Reference"
                                                        , "Advice Template"
                                                        , "Counter Party Address"
                                                        , "Transaction Remarks"
                                                        , "AutoCheque Advice Information"
                                                        , "Delivery Option"
                                                        };
        /// <summary>
        /// Backs both ValidGroupByFields and ValidReferenceFields, so any change here alters both
        /// lists at once.
        /// </summary>
        private static string[] _validgroupbyFields = { "Group ID"
                                                      , "Payment Date"
                                                      , "Currency"
                                                      , "Principal Account Number"
                                                      , "Principal Reference"
                                                      , "Instruction ID"
                                                      , "Instruction Remarks"
                                                      , "Identifier"
                                                      , "Counter Party Name"
                                                      , "Bank Number"
                                                      , "Branch Number"
                                                      , "Account Number"
                                                      , "Transaction Amount"
                                                      , "Our Reference"
                                                      , "Advice Template"
                                                      , "Counter Party Address"
                                                      , "Transaction Remarks"
                                                      , "AutoCheque Advice Information"
                                                      , "Delivery Option"
                                                      , "Consolidate Field"
                                                      };
        #endregion

        #region Class Properties
        /// <summary>
        /// Returns the static array itself rather than a copy, so changing an element changes it
        /// for every caller and instance.
        /// </summary>
        public static string[] EditableFields
        {
            get
            {
                return _editableFields;
            }
        }
        /// <summary>
        /// Get the array of valid group by field names
        /// </summary>
        protected override string[] ValidGroupByFields
        {
            get
            {
                return _validgroupbyFields;
            }
        }
        /// <summary>
        /// Get the array of valid reference field names
        /// </summary>
        protected override string[] ValidReferenceFields
        {
            // Deliberately the same array as the group-by list, so every group-by field is also
            // accepted as a reference field.
            get
            {
                return _validgroupbyFields;
            }
        }

        /// <summary>
        /// Gets the array of fields to be auto-trimmed
        /// </summary>
        protected override string[] AutoTrimmableFields
        {
            get
            {
                return _autoTrimmableFields;
            }
        }

        /// <summary>
        /// Returns the same text as the public OutputFormatString constant, so both names stay in
        /// step.
        /// </summary>
        protected override string FileFormatName
        {
            get
            {
                return OutputFormatString;
            }
        }
        #endregion

        #region Overridden Event Handler
        /// <summary>
        /// Generate fields for output file
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            // Zero-based index of the row being processed, starting at -1 so the first increment
            // gives 0; the catch blocks report it plus one as the record number.
            int count = -1;
            // Counts only rows whose Identifier was blank, so the third blank row gets A000003
            // even if it is the tenth row in the table.
            long identifierCount = 0;
            
            try
            {
                // Each row is modified in place, so the preview table itself carries the output
                // values afterwards.
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    count++;

                    //Convert to upper for the stated mandatory fields
                    foreach (string sKey in TblBankFields.Keys)
                    {
                        // Only non-blank values are uppercased; blank or whitespace-only values in
                        // TblBankFields columns are left exactly as they were.
                        if (dr[sKey].ToString().Trim().Length > 0)
                        {
                            //Convert to upper
                            dr[sKey] = dr[sKey].ToString().ToUpper();
                        }
                    }

                    //If "Identifier" is empty, set to "A" with 6-digit counter
                    //e.g.  A000001
                    if (dr["Identifier"].ToString().Trim() == string.Empty)
                    {
                        // Incremented before use, so the first generated identifier is A000001;
                        // the format pads to six digits but does not cap, so a millionth blank row
                        // gives A1000000.
                        identifierCount++;
                        dr["Identifier"] = "A" + identifierCount.ToString("000000");
                    }

                    //Format Bank Number to 3 digits with leading zero(s)
                    if (dr["Bank Number"].ToString().Trim() != string.Empty
                     && dr["Bank Number"].ToString().Length < 3
                     && HelperModule.IsNumeric(dr["Bank Number"].ToString()))
                    {
                        // Padding applies only when the raw, untrimmed text is shorter than three
                        // characters: "47" becomes "047" and "7" becomes "007", while "0047" is
                        // left alone because its length is four.
                        dr["Bank Number"] = double.Parse(dr["Bank Number"].ToString()).ToString("000");
                    }

                    //Format Branch Number to 3 digits with leading zero(s)
                    if (dr["Branch Number"].ToString().Trim() != string.Empty
                     && dr["Branch Number"].ToString().Length < 3
                     && HelperModule.IsNumeric(dr["Branch Number"].ToString()))
                    {
                        // Same rule as Bank Number: "5" becomes "005", and values already three or
                        // more characters long are not reparsed.
                        dr["Branch Number"] = double.Parse(dr["Branch Number"].ToString()).ToString("000");
                    }

                    // Unlike the other checks this one does not trim, so a whitespace-only amount
                    // still reaches Convert.ToDecimal and fails with a FormatException.
                    if (dr["Transaction Amount"].ToString() != string.Empty)
                    {
						
						// When amounts arrive in cents they are divided by 100 first, so "12345"
						// becomes 123.45 before formatting.
						if ( !_DataModel.IsAmountInDollars )
						{
							dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()) / 100;
						}
						// The pattern always gives two decimals and at least one integer digit: 5
						// becomes "5.00" and 0.5 becomes "0.50". A non-numeric value throws
						// FormatException and an out-of-range one throws OverflowException, which
						// are mapped to messages below.
						dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()).ToString("########0.00");
                    }

                    // Non-blank addresses are always cleared; a whitespace-only value is left
                    // untouched because of the Trim test.
                    if (dr["Counter Party Address"].ToString().Trim() != String.Empty)
                    {
                        dr["Counter Party Address"] = String.Empty;
                    }

                    //wrap transaction remarks at a word boundary within 70 chars
                    string strTempOut = String.Empty;
                    int lastpos = 0;
                    StringBuilder sbRemarks = new StringBuilder();
                    // Only remarks longer than 70 characters are changed; shorter ones pass
                    // through unchanged.
                    if (dr["Transaction Remarks"].ToString() != String.Empty
                    && dr["Transaction Remarks"].ToString().Length > 70)
                    {
                        strTempOut = dr["Transaction Remarks"].ToString().Substring(0, 70);
                        if (!strTempOut[69].Equals(" "))
                        {
                            // Looks for the last space within the first 70 characters; if there is
                            // none (-1) or it is at position 0, the remarks are left as they were.
                            lastpos = strTempOut.LastIndexOf(" ");
                            if (lastpos > 0)
                            {
                                // Keeps the text before the space; the space itself is dropped
                                // because the remainder is taken from lastpos + 1.
                                sbRemarks = new StringBuilder(dr["Transaction Remarks"].ToString().Substring(0, lastpos));
                                strTempOut = dr["Transaction Remarks"].ToString().Substring(lastpos + 1);
                                // Pads the first part to exactly 70 characters so the remainder
                                // starts at position 71. For example, a space at index 65 keeps 65
                                // characters and adds 5 spaces.
                                for (int s = 1; s <= (70 - lastpos); s++)
                                {
                                    sbRemarks.Append(" ");
                                }
                                // Only one break is made; a remainder longer than 70 characters is
                                // appended as is, without further wrapping.
                                sbRemarks.Append(strTempOut);
                                dr["Transaction Remarks"] = sbRemarks.ToString();
                            }
                        }
                    }

                    
                    // As with the address, any non-blank advice information and, below, any
                    // non-blank delivery option is cleared, so neither reaches the output.
                    if (dr["AutoCheque Advice Information"].ToString().Trim() != String.Empty)
                    {
                        dr["AutoCheque Advice Information"] = string.Empty;
                    }

                    if (dr["Delivery Option"].ToString().Trim() != String.Empty)
                    {
                        dr["Delivery Option"] = string.Empty;
                    }
                }
            }
            catch (ArithmeticException )
            {
                // OverflowException derives from ArithmeticException, so an amount too large for
                // decimal lands here. The message names Transaction Amount and the one-based
                // record number.
                throw new MagicException(String.Format(MsgReader.GetString("E09030180"),
                                                            "Record ",
                                                            (count + 1).ToString(),
                                                            "Transaction Amount"));
            }
            catch (FormatException )
            {
                // Any FormatException raised in the loop is reported against Transaction Amount,
                // using the one-based record number from count.
                throw new MagicException(String.Format(MsgReader.GetString("E09030191"),
                                                            "Record ",
                                                            (count + 1).ToString(),
                                                            "Transaction Amount"));
            }
            catch (Exception ex)
            {
                // Every other failure is rethrown as a plain Exception carrying only the original
                // message, so the original exception type and stack trace are not passed on.
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Generate fields for output file 1
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            // Same row walk as GenerateOutputFormat, but with no Identifier generation and no
            // cents-to-dollars division. Bank and branch numbers are reformatted at any length.
            int count = -1;

            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    count++;

                    //Convert to upper for the stated mandatory fields
                    foreach (string sKey in TblBankFields.Keys)
                    {
                        if (dr[sKey].ToString().Trim().Length > 0)
                        {
                            //Convert to upper
                            dr[sKey] = dr[sKey].ToString().ToUpper();
                        }
                    }


                    //Format Bank Number to 3 digits with leading zero(s)
                    if (dr["Bank Number"].ToString().Trim() != string.Empty
                     && HelperModule.IsNumeric(dr["Bank Number"].ToString()))
                    {
                        // Without the length test, every numeric value is reparsed: "0047" becomes
                        // "047", "5" becomes "005", and "1234" stays "1234" because "000" sets
                        // only a minimum width.
                        dr["Bank Number"] = double.Parse(dr["Bank Number"].ToString()).ToString("000");
                    }

                    //Format Branch Number to 3 digits with leading zero(s)
                    if (dr["Branch Number"].ToString().Trim() != string.Empty
                     && HelperModule.IsNumeric(dr["Branch Number"].ToString()))
                    {
                        dr["Branch Number"] = double.Parse(dr["Branch Number"].ToString()).ToString("000");
                    }

                    if (dr["Transaction Amount"].ToString() != string.Empty)
                    {
                        // The amount is formatted as given, with no division by 100: "12345"
                        // becomes "12345.00".
                        dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()).ToString("########0.00");
                    }

                    if (dr["Counter Party Address"].ToString().Trim() != String.Empty)
                    {
                        dr["Counter Party Address"] = String.Empty;
                    }

                    //wrap transaction remarks at a word boundary within 70 chars
                    string strTempOut = String.Empty;
                    int lastpos = 0;
                    StringBuilder sbRemarks = new StringBuilder();
                    // Same single-break wrap as in GenerateOutputFormat: text before the last
                    // space in the first 70 characters, padded to 70, then the rest.
                    if (dr["Transaction Remarks"].ToString() != String.Empty
                    && dr["Transaction Remarks"].ToString().Length > 70)
                    {
                        strTempOut = dr["Transaction Remarks"].ToString().Substring(0, 70);
                        if (!strTempOut[69].Equals(" "))
                        {
                            lastpos = strTempOut.LastIndexOf(" ");
                            if (lastpos > 0)
                            {
                                sbRemarks = new StringBuilder(dr["Transaction Remarks"].ToString().Substring(0, lastpos));
                                strTempOut = dr["Transaction Remarks"].ToString().Substring(lastpos + 1);
                                for (int s = 1; s <= (70 - lastpos); s++)
                                {
                                    sbRemarks.Append(" ");
                                }
                                sbRemarks.Append(strTempOut);
                                dr["Transaction Remarks"] = sbRemarks.ToString();
                            }
                        }
                    }

                    
                    // Advice information and delivery option are blanked here too, matching the
                    // first routine.
                    if (dr["AutoCheque Advice Information"].ToString().Trim() != String.Empty)
                    {
                        dr["AutoCheque Advice Information"] = string.Empty;
                    }

                    if (dr["Delivery Option"].ToString().Trim() != String.Empty)
                    {
                        dr["Delivery Option"] = string.Empty;
                    }
                }
            }
            catch (ArithmeticException )
            {
                // Error mapping is identical to GenerateOutputFormat: overflow goes to E09030180,
                // format errors to E09030191, and anything else is rewrapped.
                throw new MagicException(String.Format(MsgReader.GetString("E09030180"),
                                                            "Record ",
                                                            (count + 1).ToString(),
                                                            "Transaction Amount"));
            }
            catch (FormatException )
            {
                throw new MagicException(String.Format(MsgReader.GetString("E09030191"),
                                                            "Record ",
                                                            (count + 1).ToString(),
                                                            "Transaction Amount"));
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Custom validation for Auto Debit
        /// </summary>
        protected override void CustomRTMSValidate()
        {
            // Zero-based row index, advanced at the end of each pass; errors use intCount + 1 so
            // record numbers start at 1.
            int intCount = 0;
            // Matches any single non-digit character, so a value fails if it contains a space,
            // sign, decimal point or letter anywhere.
            Regex rxNonNumeric = new Regex("[^0-9]", RegexOptions.Compiled);
            FileFormatError fileValidateError;

            // Validation never stops early. One row can add up to three errors (bank number,
            // branch number, account number), and all rows are checked.
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                //Validate numeric fields
                if(dr["Bank Number"].ToString().Trim() != string.Empty
                && rxNonNumeric.IsMatch(dr["Bank Number"].ToString()))
                {
                    fileValidateError = new FileFormatError();
                    fileValidateError.ColumnName = "Bank Number";
                    // The column position is stored one-based, like RecordNo, by adding one to the
                    // DataColumn ordinal.
                    fileValidateError.ColumnOrdinalNo = _PreviewTable.Columns["Bank Number"].Ordinal + 1;
                    fileValidateError.Description = string.Format(MsgReader.GetString("E09030020"),
                                                                 "Record",
                                                                 intCount + 1,
                                                                 "Bank Number");
                    fileValidateError.RecordNo = intCount + 1;
                    _ValidationErrors.Add(fileValidateError);
                    // Besides recording the error, this sets the shared flag that marks a
                    // mandatory-field failure for the whole table.
                    _ErrorAtMandatoryField = true;
                }

                // The blank test trims but the regex runs on the untrimmed value, so " 12" with a
                // leading space is flagged as non-numeric.
                if(dr["Branch Number"].ToString().Trim() != string.Empty
                && rxNonNumeric.IsMatch(dr["Branch Number"].ToString()))
                {
                    fileValidateError = new FileFormatError();
                    fileValidateError.ColumnName = "Branch Number";
                    fileValidateError.ColumnOrdinalNo = _PreviewTable.Columns["Branch Number"].Ordinal + 1;
                    fileValidateError.Description = string.Format(MsgReader.GetString("E09030020"),
                                                                 "Record",
                                                                 intCount + 1,
                                                                 "Branch Number");
                    fileValidateError.RecordNo = intCount + 1;
                    _ValidationErrors.Add(fileValidateError);
                    _ErrorAtMandatoryField = true;
                }


                // The account-length rule runs only when a bank number is present. A blank bank
                // number skips it whatever the account length.
                if (dr["Bank Number"].ToString().Trim() != string.Empty)
                {
                    //Bank Number is not '047', then field "Account Number" is restricted to maximum of 9 Digits
                    if (!dr["Bank Number"].ToString().Equals("047")
                     && dr["Account Number"].ToString().Trim().Length > 9)
                    {
                        // The test is an exact, untrimmed string compare, so "47" or " 047" does
                        // not count as "047" and gets the 9-character limit. Length is counted in
                        // trimmed characters, not digits.
                        fileValidateError = new FileFormatError();
                        fileValidateError.ColumnName = "Account Number";
                        fileValidateError.ColumnOrdinalNo = _PreviewTable.Columns["Account Number"].Ordinal + 1;

                        fileValidateError.Description = string.Format(MsgReader.GetString("E09020040"),
                                                                    new string[] {"Record",
                                                                                (intCount + 1).ToString(),
                                                                                "Account Number",
                                                                                "9-digits when 'Bank Number' is not '047'"});
                        fileValidateError.RecordNo = intCount + 1;
                        _ValidationErrors.Add(fileValidateError);
                        _ErrorAtMandatoryField = true;
                    }
                    else
                    {
                        //Bank Number is '047', then field "Account Number" is restricted to maximum of 11 Digits
                        if (dr["Account Number"].ToString().Trim().Length > 11)
                        {
                            // Reached only when the bank number is exactly "047"; then up to 11
                            // trimmed characters are allowed, so a 10-character account passes
                            // here but would fail under any other bank number.
                            fileValidateError = new FileFormatError();
                            fileValidateError.ColumnName = "Account Number";
                            fileValidateError.ColumnOrdinalNo = _PreviewTable.Columns["Account Number"].Ordinal + 1;

                            fileValidateError.Description = string.Format(MsgReader.GetString("E09020050"),
                                                                        new string[] {"Record",
                                                                                (intCount + 1).ToString(),
                                                                                "Account Number",
                                                                                "11"});
                            fileValidateError.RecordNo = intCount + 1;
                            _ValidationErrors.Add(fileValidateError);
                            _ErrorAtMandatoryField = true;
                        }
                    }
                }


                // Advanced on every row, including rows with errors, so record numbers stay
                // aligned with row positions in the preview table.
                intCount += 1;
            }
        }
        #endregion
    }
}
