/*
 * Implements the "GCMSPlus ISO20022" comma-separated payment file format as overrides of
 * BaseFileFormat hooks that all work on the shared _PreviewTable, whose columns are named after
 * the template fields in TblBankFields. ApplyValueDate, GenerateOutputFormat or
 * GenerateOutputFormat1, GenerateSectorSelection and FormatOutput rewrite cell values in place.
 * Validate reports problems into _ValidationErrors, and ConversionValidation only raises
 * _ErrorAtMandatoryField. GenerateConsolidatedData can replace the preview with one row per group,
 * summing amounts and joining reference values, and then clears the errors and reruns formatting
 * and validation on the new rows. GenerateFile writes the rows as comma-separated lines, or only
 * one 1000-row slice when the static SplitFile flag is set and the output name allows it, and
 * country, account-currency and ISO purpose lookups go through HelperModule.QueryTable with any
 * failed query treated as no match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using SYRETEC.ZALVALIX.MAGIC.Common;
using MyException = SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using System.Text.RegularExpressions;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{

    /// <summary>
    /// The format name, the field lists and the amount column name are static, so every instance
    /// shares them; only inherited members such as _PreviewTable and TblBankFields differ per
    /// instance.
    /// </summary>
    public class GCMSPlusISO20022Format : BaseFileFormat
    {
        #region "Declaration"

        string[] nationalClearingCodes = new string[] { "AT", "AU", "BL", "CC", "CH", "CP", "ES", "FW", "GR", "HK", "IE", "IN", "IT", "NZ", "PL", "PT", "RU", "SC", "SW" };
        private string[] MandatoryFields = new string[] { "Payment Type", "Value Date", "Currency", "Amount", "Bank Charges", "Beneficiary Name", "Beneficiary Account No" };
        private List<string> ExchangeMethodFromImport = new List<string>();
        /// <summary>
        /// This is the amount column name used by ConversionValidation and
        /// GenerateConsolidatedData, and it is exposed as AmountFieldName for GenerateFile. It has
        /// to exist both as a TblBankFields key and as a preview column, or those methods throw.
        /// </summary>
        private static string _amountFieldName = "Amount";

        /// <summary>
        /// These names must match the preview column names exactly, including their existing
        /// spelling.
        /// </summary>
        static string[] _editableFields = { "Settlement Account No - IBAN", "Settlement Account No - Other", "Settlement Account Currency - IBAN",
                                            "Payment Type", "Value Date", "Currency","Amount",
                                            "Exchange Method","Forward Contract Number","Purpose Type - Trade","Purpose Type - Intermediary Trade",
                                            "Purpose Type - Non Trade","Purpose of Remittance","Purpose of Remittance - ISO Code","End to End Identification",
                                            "Urgent","Bank Charges","Charges Account Number - IBAN","Charges Account Number","Charges Account Currency","Beneficiary Name","Bene Postal Addr - Address / Street Name",
                                            "Bene Postal Addr - City / Town Name","Bene Postal Addr - Country","Bene Postal Addr - Post Code","Bene Postal Addr - Sub Department","Bene Postal Addr - Department","Bene Postal Addr - Town Location Name","Bene Postal Addr - District Name",
                                            "Bene Postal Addr - Country Sub Division","Beneficiary Country of Residence","Beneficiary LEI","Beneficiary Account No","IBAN Flag",
                                            "Bene Bank - SWIFT BIC","Bene Bank - Bank Name","Bene Bank - NCC",
                                            "Bene Bank - Address / Street Name","Bene Bank - City / Town Name","Bene Bank - Country","Bene Bank - Post Code",
                                            "Bene Bank - Sub Department","Bene Bank - Department","Bene Bank - Town Location Name","Bene Bank - District Name","Bene Bank - Country Sub Division",
                                            "Intm Bank - SWIFT BIC","Intm Bank - Bank Name","Intm Bank - Address / Street Name","Intm Bank - City / Town Name","Intm Bank - Country",
                                            "Intm Bank - Post Code","Intm Bank - Sub Department","Intm Bank - Department","Intm Bank - Town Location Name","Intm Bank - District Name",
                                            "Intm Bank - Country Sub Division",
                                            "Utlimate Debt Name","Utlimate Debt Postal Addr - Address / Street","Utlimate Debt Postal Addr - City / Town Name",
                                            "Utlimate Debt Postal Addr - Country","Utlimate Debt Postal Addr - Post Code","Utlimate Debt Postal Addr - Sub Department",
                                            "Utlimate Debt Postal Addr - Department","Utlimate Debt Postal Addr - Town Location Name","Utlimate Debt Postal Addr - District Name",
                                            "Utlimate Debt Postal Addr - Country Sub Division","Utlimate Debt Country of Resident","Utlimate Debt LEI",
                                            "Utlimate Cred Name","Utlimate Cred Postal Addr - Address / Street","Utlimate Cred Postal Addr - City / Town Name",
                                            "Utlimate Cred Postal Addr - Country","Utlimate Cred Postal Addr - Post Code","Utlimate Cred Postal Addr - Sub Department",
                                            "Utlimate Cred Postal Addr - Department","Utlimate Cred Postal Addr - Town Location Name","Utlimate Cred Postal Addr - District Name",
                                            "Utlimate Cred Postal Addr - Country Sub Division","Utlimate Cred Country of Resident","Utlimate Cred LEI",
                                            "Reg Rept Info to Debt Agent 1","Reg Rept Info to Debt Agent 2","Reg Rept Info to Debt Agent 3","Reg Rept Info to Debt Agent 4","Reg Rept Info to Debt Agent 5",
                                            "Reg Rept Info to Debt Agent 6","Reg Rept Info to Debt Agent 7","Reg Rept Info to Debt Agent 8",
                                            "Reg Rept Info to Debt Agent 9","Reg Rept Info to Debt Agent 10","Reg Rept Info to Debt Agent 11",
                                            "Reg Rept Info to Debt Agent 12","Reg Rept Info to Debt Agent 13","Reg Rept Info to Debt Agent 14","Reg Rept Info to Cred Agent 1",
                                            "Reg Rept Info to Cred Agent 2","Reg Rept Info to Cred Agent 3","Reg Rept Info to Cred Agent 4",
                                            "Reg Rept Info to Cred Agent 5","Reg Rept Info to Cred Agent 6","Reg Rept Info to Cred Agent 7",
                                            "Reg Rept Info to Cred Agent 8","Reg Rept Info to Cred Agent 9","Reg Rept Info to Cred Agent 10","Message To Beneficiary",
                                            "Instruction for Debt Agent","Relationship","Bene e-mail Addr","Contents","Aapplierr's Comments","Option 1"
                                              ,"Option 2","Option 3","Option 4","Option 5","Option 6","Option 7"
                                              ,"Option 8","Option 9","Option 10","Option 11","Option 12","Option 13","Option 14","Option 15","Option 16","Option 17"
                                              ,"Option 18","Option 19","Option 20"};

        /// <summary>
        /// Also used as the list of valid reference fields, so any group-by field can be picked as
        /// a reference.
        /// </summary>
        static string[] _validgroupbyFields = {"Settlement Account No - IBAN", "Settlement Account No - Other", "Settlement Account Currency - IBAN",
                                               "Value Date","Payment Type","Currency","Amount",
                                            "Exchange Method","Forward Contract Number",
                                            "Intm Bank - SWIFT BIC","Intm Bank - Bank Name","Intm Bank - Address / Street Name","Intm Bank - City / Town Name","Intm Bank - Country",
                                            "Intm Bank - Post Code","Intm Bank - Sub Department","Intm Bank - Department","Intm Bank - Town Location Name","Intm Bank - District Name",
                                            "Intm Bank - Country Sub Division",
                                            "Beneficiary Name","Bene Postal Addr - Address / Street Name",
                                            "Bene Postal Addr - City / Town Name","Bene Postal Addr - Country","Bene Postal Addr - Post Code","Bene Postal Addr - Sub Department","Bene Postal Addr - Department","Bene Postal Addr - Town Location Name","Bene Postal Addr - District Name",
                                            "Bene Postal Addr - Country Sub Division","Beneficiary Country of Residence","Beneficiary LEI","Beneficiary Account No","Message To Beneficiary","Purpose of Remittance","Purpose of Remittance - ISO Code",
                                            "Bank Charges","Charges Account Number - IBAN","Charges Account Number","Charges Account Currency","IBAN Flag",
                                            "Option 1","Option 2","Option 3","Option 4","Option 5","Option 6","Option 7"
                                              ,"Option 8","Option 9","Option 10","Option 11","Option 12","Option 13","Option 14","Option 15","Option 16","Option 17"
                                              ,"Option 18","Option 19","Option 20"};

        /// <summary>
        /// Handed to the base class through AutoTrimmableFields. It covers the beneficiary bank,
        /// intermediary bank, message, purpose, IBAN Flag and Option columns, but none of the
        /// settlement, amount, beneficiary name or beneficiary account columns.
        /// </summary>
        private static string[] _autoTrimmableFields = {"Bene Bank - SWIFT BIC","Bene Bank - Bank Name","Bene Bank - NCC",
                                            "Bene Bank - Address / Street Name","Bene Bank - City / Town Name","Bene Bank - Country","Bene Bank - Post Code",
                                            "Bene Bank - Sub Department","Bene Bank - Department","Bene Bank - Town Location Name","Bene Bank - District Name","Bene Bank - Country Sub Division",
                                            "Intm Bank - SWIFT BIC","Intm Bank - Bank Name","Intm Bank - Address / Street Name","Intm Bank - City / Town Name","Intm Bank - Country",
                                            "Intm Bank - Post Code","Intm Bank - Sub Department","Intm Bank - Department","Intm Bank - Town Location Name","Intm Bank - District Name",
                                            "Intm Bank - Country Sub Division",
                                            "Message To Beneficiary","Purpose of Remittance","Purpose of Remittance - ISO Code","IBAN Flag",
                                            "Option 1","Option 2","Option 3","Option 4","Option 5","Option 6","Option 7"
                                              ,"Option 8","Option 9","Option 10","Option 11","Option 12","Option 13","Option 14","Option 15","Option 16","Option 17"
                                              ,"Option 18","Option 19","Option 20"};
        /// <summary>
        /// Public constant so callers can name this format; FileFormatName returns exactly this
        /// text.
        /// </summary>
        public const string OutputFormatString = "GCMSPlus ISO20022";

        /// <summary>
        /// Static, so a split setting made for one export is seen by every instance until it is
        /// changed.
        /// </summary>
        static bool _splitFile = false;
        #endregion

        #region "Properties"

        #region AutoTrimmableFields
        /// <summary>
        /// Returns the shared static array itself, not a copy, so a change to its elements is seen
        /// by every instance.
        /// </summary>
        protected override string[] AutoTrimmableFields
        {
            get { return _autoTrimmableFields; }
        }
        #endregion

        /// <summary>
        /// Public and static, so it can be read without an instance of the format; like the other
        /// list properties it hands out the array itself.
        /// </summary>
        public static string[] EditableFields { get { return _editableFields; } }
        /// <summary>
        /// Lets the base class and GenerateFile find the amount column through one name, which has
        /// to match both the template key and the preview column.
        /// </summary>
        protected override string AmountFieldName { get { return _amountFieldName; } }

        protected override string FileFormatName
        {
            get
            {
                return OutputFormatString;
            }
        }

        protected override string[] ValidGroupByFields
        {
            get { return _validgroupbyFields; }
        }
        /// <summary>
        /// Returns the very same array as ValidGroupByFields, so adding a field to
        /// _validgroupbyFields makes it both groupable and usable as a reference at once.
        /// </summary>
        protected override string[] ValidReferenceFields
        {
            get { return _validgroupbyFields; }
        }
        /// <summary>
        /// GenerateFile splits its output into 1000-row slices only when this is true and the
        /// output file name also contains an underscore; either condition alone writes every row.
        /// </summary>
        public static bool SplitFile
        {
            get
            {
                return _splitFile;
            }
            set
            {
                _splitFile = value;
            }
        }
        #endregion

        #region "ValueDate"

        /// <summary>
        /// Gives every preview row the same value date, taken from the ValueDate member rather than
        /// from the imported data, so any per-row Value Date is replaced. Validate later parses
        /// this column strictly as yyMMdd, so a template date format other than YYMMDD produces
        /// values that Validate reports as invalid.
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                // An empty preview table leaves nothing to change and raises no error.
                foreach (DataRow row in this._PreviewTable.Rows)
                {
                    // The template date format is lower-cased for D and Y because .NET custom date
                    // formats use "dd" and "yy". "YYMMDD" becomes "yyMMdd". Months keep their
                    // uppercase "MM".
                    row["Value Date"] = ValueDate.ToString(TblBankFields["Value Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a template without a "Value Date" field or without a date
                // format, is rethrown as MagicException carrying only the inner message text.
                throw new MyException.MagicException("Error on Applying Value Date: " + ex.Message);
            }
        }
        #endregion

        #region "GenerateOutputFormat"
        /// <summary>
        /// Prepares each preview row for output in one pass. It derives IBAN Flag, fills blank
        /// charge accounts from the settlement accounts, clears Exchange Method when both
        /// currencies match, converts and formats Amount per currency, and then cleans text in the
        /// first twenty columns by position. Rows are changed in place, so running it twice divides
        /// minor-unit amounts by 100 a second time. A conversion error stops the whole pass and is
        /// reported with the 1-based record number.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            // Starts at -1 because it is incremented at the top of each iteration, so inside the
            // loop it is the zero-based index of the current row and the catch blocks report
            // record + 1.
            int record = -1;
            bool error1; bool error2;
            bool CurrencyCheck = false;
            error2 = false; error1 = false;
            string output = "";
            string[] sectionSelectionList = "".Split('|');

            try
            {
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    record++;
                    error1 = false;
                    error2 = false;
                    CurrencyCheck = false;

                    #region "Validations for IBAN"
                    // IBAN Flag is derived from the settlement IBAN alone, so any imported value
                    // is overwritten.
                    if (row["Settlement Account No - IBAN"].ToString() != string.Empty)
                    {
                        // No trimming is applied, so a settlement IBAN made only of spaces still
                        // counts as present and sets the flag to "1".
                        row["IBAN Flag"] = "1";
                    }
                    else
                    {
                        row["IBAN Flag"] = "";
                    }

                    #endregion
                    #region "Validation for Charges"

                    // if Bank Charges is not set to "BENEFICIARY" and Charges A/cNo.(IBAN) is empty but Settlement A/cNo.(IBAN) is set, 
                    // then use the value in "Settlement A/cNo.(IBAN)" for "Charges A/cNo.(IBAN)"
                    if ((row["Bank Charges"].ToString().ToUpper() != "BENEFICIARY" && row["Bank Charges"].ToString().ToUpper() != "CRED") &&
                        row["Charges Account Number - IBAN"].ToString() == "" &&
                            row["Settlement Account No - IBAN"].ToString() != "")
                    {
                        // Upper-casing makes "beneficiary" and "cred" match too, so for either
                        // charge code the charge IBAN keeps whatever was imported, even when it is
                        // empty.
                        row["Charges Account Number - IBAN"] = row["Settlement Account No - IBAN"].ToString();
                    }

                    // Falls back to the non-IBAN settlement account for charges only when no
                    // settlement IBAN exists, so the two charge account fields are never both
                    // filled from settlement data.
                    if (!((row["Bank Charges"].ToString().ToUpper() == "BENEFICIARY") || (row["Bank Charges"].ToString().ToUpper() == "CRED")))
                    {
                        // For example, with Bank Charges "SHAR", Settlement Account No - Other
                        // "123" and no settlement IBAN, an empty Charges Account Number becomes
                        // "123". With a settlement IBAN present, this branch is skipped and only
                        // the IBAN copy above applies.
                        if (row["Charges Account Number"].ToString() == "" && row["Settlement Account No - Other"].ToString() != ""
                            && row["Settlement Account No - IBAN"].ToString() == "")
                        {
                            row["Charges Account Number"] = row["Settlement Account No - Other"].ToString();
                        }
                    }
                    #endregion
                    #region "Replace & with AND,@ with AT"
                    // When the payment and charge currencies match, no exchange is needed, so any
                    // Exchange Method is cleared. Comparison is case-sensitive after trimming.
                    if (row["Currency"].ToString().Trim() == row["Charges Account Currency"].ToString().Trim())
                    {
                        // Two empty strings also compare equal, so a row with neither Currency nor
                        // Charges Account Currency loses its Exchange Method as well.
                        row["Exchange Method"] = "";
                    }

                    // An empty amount is left empty here, and Validate later reports it as an
                    // Amount data error. Text that is not a number makes Convert.ToDecimal throw
                    // FormatException, which the catch turns into message E09030190 for this
                    // record.
                    if (row["Amount"].ToString() != string.Empty)
                    {
                        // A value that already has decimals is divided all the same, so "12.50"
                        // becomes 0.125 and then, for USD, "0.13" after the formatting below.
                        if (_DataModel.IsAmountInDollars == false)
                        {
                            // When the source holds minor units, divides by 100 first, so 12345
                            // becomes 123.45, and only then applies the currency's decimal places.
                            row["Amount"] = (Convert.ToDecimal(row["Amount"].ToString()) / 100);
                        }
                        // Decimal places per currency: three for TND, KWD, BHD and OMR, none for
                        // TWD, JPY, KRW, VND and CLP, and two otherwise. 1.5 KWD becomes "1.500",
                        // and 1234.5 JPY is rounded by the format to "1235".
                        switch (row["Currency"].ToString().ToUpper())
                        {
                            case "TND":
                            case "KWD":
                            case "BHD":
                            case "OMR":
                                // The mask keeps at least one integer digit, so 0.25 becomes
                                // "0.250" and not ".250".
                                row["Amount"] = Convert.ToDecimal(row["Amount"].ToString()).ToString("###########0.000");
                                break;
                            case "TWD":
                            case "JPY":
                            case "KRW":
                            case "VND":
                            case "CLP":
                                row["Amount"] = Convert.ToDecimal(row["Amount"].ToString()).ToString("###########0");
                                break;
                            default:
                                // Any other code, including an empty Currency, gets two decimals,
                                // so 7 becomes "7.00".
                                row["Amount"] = Convert.ToDecimal(row["Amount"].ToString()).ToString("###########0.00");
                                break;
                        }
                    }

                    // Works by column position, not name. Columns 0 to 19 must keep their template
                    // order or the wrong fields get rewritten.
                    for (int index = 0; index <= 19; index++)
                    {
                        // Replaces & with "AND" and @ with "AT" before the hyphen and colon
                        // removal below, so the inserted words are never touched by it.
                        row[index] = row[index].ToString().Replace("&", "AND");
                        // The hyphen and colon removal below runs only after both replacements, so
                        // a value such as "A&B-C" in a stripped column ends as "AANDBC".
                        row[index] = row[index].ToString().Replace("@", "AT");
                        // Columns 1, 5, 9, 11 and 18 keep their hyphens and colons. Every other
                        // column from 0 to 19 has them removed.
                        if (!(index == 1 || index == 5 || index == 9 || index == 11 || index == 18))
                        {
                            row[index] = RemoveHyphenColon(row[index].ToString());
                        }
                    }
                    // Within columns 7 to 16, only 7, 9, 11 and 16 go through the
                    // invalid-character filter.
                    for (int index = 7; index <= 16; index++)
                    {
                        // This loop runs after the first one, so these columns are filtered with
                        // "AND" and "AT" already in place of the symbols. The empty branch leaves
                        // columns 8, 10 and 12 to 15 as the first loop left them.
                        if (index == 8 || index == 10 || index == 12 || index == 13 || index == 15 || index == 14)
                        {
                        }
                        else
                            row[index] = RemoveGCMSPlusInvalidCharacters(row[index].ToString());
                    }

                    #endregion
                }
            }
            catch (ArithmeticException)
            {
                // ArithmeticException also covers OverflowException, so an amount too large for
                // decimal is reported as E09030180 with the 1-based record number and the field
                // name "Amount".
                throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", record + 1, "Amount"));
            }
            catch (FormatException)
            {
                // Amount conversion is the only parsing in this loop, so a FormatException is
                // always reported against the Amount field.
                throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030190"), "Record ", record + 1, "Amount"));
            }
            catch (Exception ex)
            {
                // Any other failure, such as a missing column name, loses its type and is rethrown
                // as a plain Exception with the message prefixed.
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }

        #region GenerateOutputFormat1
        /// <summary>
        /// Same row preparation as GenerateOutputFormat, but amounts are not converted or rounded
        /// here. Column 2 is filtered as well, and all columns 7 to 16 go through the
        /// invalid-character filter.
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            // Same counter scheme as GenerateOutputFormat: -1 before the loop, incremented first
            // in each iteration, and reported as record + 1.
            int record = -1;
            bool error1; bool error2;
            bool CurrencyCheck = false;
            error2 = false; error1 = false;

            string output = "";
            string[] sectionSelectionList = "".Split('|');

            try
            {
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    record++;

                    #region "Validations for IBAN"
                    // Same rule as GenerateOutputFormat. The flag reflects only whether a
                    // settlement IBAN is present, and any imported IBAN Flag is replaced.
                    if (row["Settlement Account No - IBAN"].ToString() != string.Empty)
                    {
                        row["IBAN Flag"] = "1";
                    }
                    else
                    {
                        row["IBAN Flag"] = "";
                    }

                    #endregion
                    #region "Validation for Charges"

                    // if Bank Charges is not set to "BENEFICIARY" and Charges A/cNo.(IBAN) is empty but Settlement A/cNo.(IBAN) is set, 
                    // then use the value in "Settlement A/cNo.(IBAN)" for "Charges A/cNo.(IBAN)"
                    if ((row["Bank Charges"].ToString().ToUpper() != "BENEFICIARY" && row["Bank Charges"].ToString().ToUpper() != "CRED") &&
                        row["Charges Account Number - IBAN"].ToString() == "" &&
                            row["Settlement Account No - IBAN"].ToString() != "")
                    {
                        // "BENEFICIARY" and "CRED", in any case, skip this copy, exactly as in
                        // GenerateOutputFormat.
                        row["Charges Account Number - IBAN"] = row["Settlement Account No - IBAN"].ToString();
                    }

                    if (!((row["Bank Charges"].ToString().ToUpper() == "BENEFICIARY") || (row["Bank Charges"].ToString().ToUpper() == "CRED")))
                    {
                        if (row["Charges Account Number"].ToString() == "" && row["Settlement Account No - Other"].ToString() != ""
                            && row["Settlement Account No - IBAN"].ToString() == "")
                        {
                            // Filled from the non-IBAN settlement account only when there is no
                            // settlement IBAN, so at most one charge account field is derived per
                            // row.
                            row["Charges Account Number"] = row["Settlement Account No - Other"].ToString();
                        }
                    }
                    #endregion

                    #region "Replace & with AND,@ with AT"
                    // Equal currencies, including two empty ones, clear Exchange Method as in
                    // GenerateOutputFormat.
                    if (row["Currency"].ToString().Trim() == row["Charges Account Currency"].ToString().Trim())
                    {
                        row["Exchange Method"] = "";
                    }

                    // Positional like GenerateOutputFormat, so columns 0 to 19 must keep the
                    // template order. Columns 1, 5, 9, 11 and 18 keep their hyphens and colons.
                    for (int index = 0; index <= 19; index++)
                    {
                        row[index] = row[index].ToString().Replace("&", "AND");                        
                        row[index] = row[index].ToString().Replace("@", "AT");
                        if (!(index == 1 || index == 5 || index == 9 || index == 11 || index == 18))
                        {
                            row[index] = RemoveHyphenColon(row[index].ToString());
                        }
                    }
                    // Column 2 is filtered only in this method, after its hyphens and colons are
                    // gone; GenerateOutputFormat leaves it as the replacement loop left it.
                    row[2] = RemoveGCMSPlusInvalidCharacters(row[2].ToString());
                    for (int index = 7; index <= 16; index++)
                    {
                        // Every column from 7 to 16 is filtered here, including 8, 10 and 12 to
                        // 15, which GenerateOutputFormat skips.
                        row[index] = RemoveGCMSPlusInvalidCharacters(row[index].ToString());
                    }

                    #endregion
                }

            }
            catch (ArithmeticException)
            {
                throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", record + 1, "Amount"));
            }
            catch (FormatException)
            {
                throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030190"), "Record ", record + 1, "Amount"));
            }
            catch (Exception ex)
            {
                // Any failure in this pass, for example a missing column, is rethrown as a plain
                // Exception with the prefixed message.
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }
        #endregion

        #endregion

        #region "Validate"
        /// <summary>
        /// Checks each preview row field by field and records every problem as a FileFormatError,
        /// either added directly or through AddValidationError, without changing any cell. All
        /// checks run for every row, so one row can gather many errors. Most direct additions also
        /// set _ErrorAtMandatoryField, but the amount checks do not. An exception that escapes the
        /// inner handlers, for example from a template field with no preview column, ends the whole
        /// call as a plain Exception.
        /// </summary>
        protected override void Validate()
        {
            #region Local Variable
            string EMAIL_REGEX = @"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$";
            // Zero-based index of the row being checked. It advances only after all checks for
            // that row have run.
            int eachRecord = 0;
            string localCountry = "";
            string[] emailAddressList;
            string sectionSelectionStr = "";
            // Splitting an empty string gives one empty entry, so this array is never empty even
            // when no Local Country is configured.
            string[] sectionSelectionCountryList = "".Split('|');
            bool currencyOk;
            bool recordOk;
            #endregion
            try
            {
                // Local Country is optional. Without the key, or with a null sample value, the
                // list keeps its single empty entry.
                if (TblBankFields.ContainsKey("Local Country"))
                {
                    if (TblBankFields["Local Country"].BankSampleValue != null)
                    {
                        sectionSelectionCountryList = TblBankFields["Local Country"].BankSampleValue.Split('|');
                        // The first configured local country is kept before sorting, so the
                        // configured order decides which one is "local".
                        localCountry = sectionSelectionCountryList[0].ToUpper();
                        // Sorted so later lookups can use binary search.
                        Array.Sort(sectionSelectionCountryList);
                    }
                }

                #region Settlement A/C No. Validation

                // Rows are checked in table order, which is the order used in record numbers.
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    currencyOk = true;
                    recordOk = true;

                    // At least one settlement account is required. When both are empty, both
                    // columns are flagged so the user sees either option.
                    if (row["Settlement Account No - IBAN"].ToString() == "" && row["Settlement Account No - Other"].ToString() == "")
                    {
                        AddValidationError("Settlement Account No - IBAN", _PreviewTable.Columns["Settlement Account No - IBAN"].Ordinal + 1,
                                                String.Format("{0}: {1} Field: '{2}' Please provide one of the settlement account No.", "Record", eachRecord +1
                                                    , "Settlement Account No - IBAN"), eachRecord + 1, true);
                        AddValidationError("Settlement Account No - Other", _PreviewTable.Columns["Settlement Account No - Other"].Ordinal + 1,
                                              String.Format("{0}: {1} Field: '{2}' Please provide one of the settlement account No.", "Record", eachRecord +1
                                                  , "Settlement Account No - Other"), eachRecord + 1, true);
                    }
                    else
                    {
                        // A settlement account is valid only if it appears in AccountCcyMapping. A
                        // failed lookup counts as invalid.
                        if (row["Settlement Account No - IBAN"].ToString() != "" && !CheckValidCcyAccount(row["Settlement Account No - IBAN"].ToString()))
                        {
                            AddValidationError("Settlement Account No - IBAN", _PreviewTable.Columns["Settlement Account No - IBAN"].Ordinal + 1,
                                                    String.Format("{0}: {1} Field: '{2}' Please make sure the settlement account No. are valid.", "Record", eachRecord + 1
                                                        , "Settlement Account No - IBAN"), eachRecord + 1, true);
                        }
                        // The two accounts are looked up independently, so a row with both filled
                        // can get an error on each column.
                        if (row["Settlement Account No - Other"].ToString() != "" && !CheckValidCcyAccount(row["Settlement Account No - Other"].ToString()))
                        {
                            AddValidationError("Settlement Account No - Other", _PreviewTable.Columns["Settlement Account No - Other"].Ordinal + 1,
                                                    String.Format("{0}: {1} Field: '{2}' Please make sure the settlement account No. are valid.", "Record", eachRecord + 1
                                                        , "Settlement Account No - Other"), eachRecord + 1, true);
                        }
                    }

                    //if IBAN ACCOUNT NO EXIST ,  CCY - IBAN SHOULD EXIST
                    if (row["Settlement Account No - IBAN"].ToString() != "" && row["Settlement Account Currency - IBAN"].ToString() == "")
                    {
                        // No matching currency requirement exists for Settlement Account No -
                        // Other. Its currency is only looked up in AccountCcyMapping for the
                        // Exchange Method check below.
                        AddValidationError("Settlement Account Currency - IBAN", _PreviewTable.Columns["Settlement Account Currency - IBAN"].Ordinal + 1,
                                                    String.Format("{0}: {1} Field: '{2}' must be provide when settlement account No. - IBAN is provided.", "Record", eachRecord + 1
                                                        , "Settlement Account Currency - IBAN"), eachRecord + 1, true);
                    }
                    #endregion
                    #region Payment Type Validation

                    // An empty value is reported through message E09030200 in the else branch, and
                    // any non-empty value goes through the switch.
                    if (row["Payment Type"].ToString() != "")
                    {
                        // Accepted payment types are matched case-insensitively, either by name or
                        // by the codes 1 to 3.
                        switch (row["Payment Type"].ToString().ToUpper())
                        {
                            // ToUpper makes "Book Transfer", "book transfer" and "BOOK TRANSFER"
                            // equivalent. Surrounding spaces are not trimmed, so " 1" is rejected.
                            case "BOOK TRANSFER":
                            case "1":
                            case "DOMESTIC":
                            case "2":
                            case "INTERNATIONAL":
                            case "3":                                
                                break;
                            default:
                                // Unknown payment types are reported directly rather than through
                                // AddValidationError, and they set _ErrorAtMandatoryField.
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Payment Type";

                                error.ColumnOrdinalNo = _PreviewTable.Columns["Payment Type"].Ordinal + 1;

                                error.Description = string.Format("Record: {0} Field: 'Payment Type' is not a valid 'Payment Type'.", eachRecord + 1);
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                                break;
                        }
                    }
                    else
                    {
                        AddValidationError("Payment Type", _PreviewTable.Columns["Payment Type"].Ordinal + 1, string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Payment Type"), eachRecord + 1, true);
                    }
                    #endregion
                    #region Value Date Validation

                    // Placeholder for the out parameter. TryParseExact always assigns it, and it
                    // is compared only after a successful parse.
                    DateTime output = new DateTime(0);
                    // An empty date is reported as missing through message E09030200 and skips the
                    // range checks.
                    if (row["Value Date"].ToString() == "")
                    {
                        AddValidationError("Value Date", _PreviewTable.Columns["Value Date"].Ordinal + 1, string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Value Date"), eachRecord + 1, true);
                    }
                    else
                    {
                        // Value Date must be yyMMdd here, whatever format the template declares.
                        if (DateTime.TryParseExact(row["Value Date"].ToString(), "yyMMdd",
                                       CultureInfo.InvariantCulture, DateTimeStyles.None, out output))
                        {
                            // The allowed window is today up to 19 days ahead. With today on the
                            // 1st, the 20th passes and the 21st fails.
                            if (output < DateTime.Today)
                            {
                                // Compared with DateTime.Today, which has no time part, so today's
                                // date itself passes this check.
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Value Date";

                                error.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;

                                error.Description = string.Format("Record: {0} Field: 'Value Date' cannot be set to a date before the current date.", eachRecord + 1);
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }
                            if (output >= DateTime.Today.AddDays(20))
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Value Date";

                                error.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;

                                error.Description = string.Format("Record: {0} Field: 'Value Date' must be within 20 calendar days from the current date.", eachRecord + 1);
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                        else
                        {
                            // Reached for text that is not six digits in yyMMdd order or that
                            // names an impossible day, for example "251301" with month 13 or
                            // "250230" with February 30.
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Value Date";

                            error.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;

                            error.Description = string.Format("Record: {0} Field: 'Value Date' should be a valid date, input date format should be YYMMdd", eachRecord + 1);
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    #endregion
                    #region Currency Validation
                    // An empty Currency is reported as missing in the else branch and skips the
                    // allow-list check.
                    if (row["Currency"].ToString() != "")
                    {
                        bool validCurrency = false;

                        // The currency check applies only when the template gives a
                        // comma-separated allow list in the Currency default value. With no list,
                        // any non-empty currency passes.
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue))
                        {
                            if (TblBankFields["Currency"].DefaultValue.Length > 0)
                            {
                                // The entries are compared as they stand, without trimming, so the
                                // list has to be written without spaces. With "USD, EUR" the
                                // second entry is " EUR", and a row with EUR fails.
                                string[] code = TblBankFields["Currency"].DefaultValue.Split(',');

                                foreach (string item in code)
                                {
                                    // The comparison ignores case, so "usd" matches an entry
                                    // "USD".
                                    if (row["Currency"].ToString().Equals(item, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        validCurrency = true;
                                        break;
                                    }
                                }

                                if (!validCurrency)
                                {
                                    FileFormatError error = new FileFormatError();

                                    error.ColumnName = "Currency";

                                    error.ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1;

                                    error.Description = string.Format("Record: {0} Field: 'Currency' is not a valid 'Currency'.", eachRecord + 1);
                                    error.RecordNo = eachRecord + 1;
                                    _ValidationErrors.Add(error);
                                    _ErrorAtMandatoryField = true;
                                    currencyOk = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        AddValidationError("Currency", _PreviewTable.Columns["Currency"].Ordinal + 1, string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Currency"), eachRecord + 1, true);
                    }
                    #endregion
                    #region Amount Validation
                    // double.Parse throws on non-numeric text. That ends the whole Validate call
                    // through the outer catch, not just this record. Consolidated data skips the
                    // positive-amount check.
                    if (!IsConsolidated && row["Amount"].ToString() != "" && double.Parse(row["Amount"].ToString()) <= 0)
                    {
                        // Zero or negative amounts are reported without setting
                        // _ErrorAtMandatoryField, unlike most checks in this method.
                        FileFormatError error = new FileFormatError();
                        error.ColumnName = "Amount";

                        error.ColumnOrdinalNo = _PreviewTable.Columns["Amount"].Ordinal + 1;

                        error.Description = string.Format("Record: {0} Field: 'Amount' should not be zero or negative.", eachRecord + 1);
                        error.RecordNo = eachRecord + 1;
                        _ValidationErrors.Add(error);
                    }
                    else
                    {
                        // Reached for empty, positive or consolidated amounts. An empty amount
                        // fails Convert.ToDecimal below and is reported as an "'Amount' data
                        // error".
                        string output1 = row["Amount"].ToString();
                        string currency;
                        // Because of operator precedence, the trailing-dot check applies even to
                        // consolidated data. Only the leading-dot check is skipped there.
                        if (((!IsConsolidated) && output1.StartsWith(".")) || output1.EndsWith("."))
                        {
                            // For example, ".5" fails only outside consolidated data, while "5."
                            // fails in both cases.
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Amount";

                            error.ColumnOrdinalNo = _PreviewTable.Columns["Amount"].Ordinal + 1;

                            error.Description = string.Format("Record: {0} Field: 'Amount' should not start or end with decimal point(.)", eachRecord + 1);
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                        }
                        // Upper-cased, so "jpy" is handled like "JPY".
                        currency = row["Currency"].ToString().ToUpper();
                        // Zero-decimal currencies reject any decimal point, except in consolidated
                        // data. CLP is not in this list even though it is formatted without
                        // decimals elsewhere.
                        if ((!IsConsolidated) &&
                         (((currency == "JPY") || (currency == "VND") || (currency == "KRW")) || (currency == "TWD")))
                        {
                            // For example, "1000.0" in JPY is rejected here even though its
                            // decimal part is zero.
                            if (output1.Contains("."))
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Amount";

                                error.ColumnOrdinalNo = _PreviewTable.Columns["Amount"].Ordinal + 1;

                                error.Description = string.Format("Record: {0} Field: 'Amount' should not contain decimal point(.) for currency JPY, VND, TWD and KRW", eachRecord + 1);
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                            }
                        }

                        // Any conversion failure is handled here as a data error for this record,
                        // so unlike double.Parse above it does not end the Validate call.
                        try
                        {
                            // The round trip through decimal drops leading zeros and a plus sign
                            // but keeps trailing fraction zeros, so "0012.50" is measured as
                            // "12.50" and "+5" as "5".
                            output1 = (Convert.ToDecimal(output1)).ToString();
                            bool isValid = true;
                            // The total digit budget is 14. Up to 10 integer digits allow 4
                            // decimals, and each extra integer digit removes one decimal place.
                            // 12345678901.123 passes, 12345678901.1234 fails, and 15 integer
                            // digits always fail. A minus sign counts toward the integer length.
                            string[] strToken = output1.Split('.');
                            if (strToken.Length == 2)
                            {
                                if (strToken[0].Length <= 10)
                                {
                                    if (strToken[1].Length > 4)
                                        isValid = false;
                                }
                                else if (strToken[0].Length == 11)
                                {
                                    if (strToken[1].Length > 3)
                                        isValid = false;
                                }
                                else if (strToken[0].Length == 12)
                                {
                                    if (strToken[1].Length > 2)
                                        isValid = false;
                                }
                                else if (strToken[0].Length == 13)
                                {
                                    if (strToken[1].Length > 1)
                                        isValid = false;
                                }
                                else if (strToken[0].Length == 14)
                                {
                                    if (strToken[1].Length > 0)
                                        isValid = false;
                                }
                            }
                            else if (strToken.Length > 2) isValid = false;
                            else if (strToken.Length == 1)
                            {
                                if (strToken[0].Length > 14)
                                    isValid = false;
                            }
                            // Length errors are reported with the generic "data error" text and do
                            // not set _ErrorAtMandatoryField.
                            if (!isValid)
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Amount";

                                error.ColumnOrdinalNo = _PreviewTable.Columns["Amount"].Ordinal + 1;

                                error.Description = string.Format("Record: {0} Field: 'Amount' data error", eachRecord + 1);
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                            }
                        }
                        catch (Exception)
                        {

                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Amount";

                            error.ColumnOrdinalNo = _PreviewTable.Columns["Amount"].Ordinal + 1;

                            error.Description = string.Format("Record: {0} Field: 'Amount' data error", eachRecord + 1);
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                        }
                    }
                    #endregion
                    #region Exchange Method Vadldation
                    // The settlement IBAN takes precedence over the other account when deriving
                    // the account currency.
                    string accountNumberCheck = row["Settlement Account No - IBAN"].ToString() != "" ? row["Settlement Account No - IBAN"].ToString() : row["Settlement Account No - Other"].ToString();

                    // With both settlement accounts empty this block is skipped, because that case
                    // was already reported at the top of the row.
                    if (accountNumberCheck != "")
                    {
                        // An unmapped account returns an empty currency. That never equals a
                        // filled Currency, so such rows need an Exchange Method.
                        if (GetCcyFromAccountCcyMapping(accountNumberCheck).ToUpper() != row["Currency"].ToString().ToUpper() &&
                            row["Exchange Method"].ToString() == "")
                        {
                            // For example, a settlement account mapped to USD, Currency "EUR" and
                            // no Exchange Method gives this error. The same row with Exchange
                            // Method "SPOT" passes this check.
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Exchange Method";

                            error.ColumnOrdinalNo = _PreviewTable.Columns["Exchange Method"].Ordinal + 1;

                            error.Description =
                                string.Format(
                                    "Record: {0} Field: 'Exchange Method' is mandatory when settlement account currency not equal to  'Currency'.",
                                    eachRecord + 1);
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        // The mapping is queried again here, so each row with an account runs a
                        // separate lookup for each of these currency comparisons.
                        if (GetCcyFromAccountCcyMapping(accountNumberCheck).ToUpper() == row["Currency"].ToString().ToUpper() &&
                            row["Exchange Method"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Exchange Method";

                            error.ColumnOrdinalNo = _PreviewTable.Columns["Exchange Method"].Ordinal + 1;

                            error.Description =
                                string.Format(
                                    "Record: {0} Field: 'Exchange Method' is no need to provide when settlement account currency equal to  'Currency'.",
                                    eachRecord + 1);
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    // Both long and short exchange method codes are accepted, in any case.
                    if (row["Exchange Method"].ToString() != "")
                    {
                        // An empty Exchange Method is skipped here, because whether one is needed
                        // was decided above.
                        switch (row["Exchange Method"].ToString().ToUpper())
                        {
                            case "SPOT RATE":
                            case "SPOT":
                            case "AGREED RATE":
                            case "AGRD":
                                break;
                            default:
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Exchange Method";

                                error.ColumnOrdinalNo = _PreviewTable.Columns["Exchange Method"].Ordinal + 1;

                                error.Description =
                                    string.Format(
                                        "Record: {0} Field: 'Exchange Method' is not a valid 'Exchange Method'.",
                                        eachRecord + 1);
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                                break;
                        }
                    }
                    #endregion
                    #region Forward contract Number Validation
                    // Reuses the account chosen for the Exchange Method check, with the settlement
                    // IBAN taking precedence.
                    if (accountNumberCheck != "")
                    {
                        // This check comes on top of the exchange-method checks below, so one row
                        // can collect more than one Forward Contract Number error.
                        if (GetCcyFromAccountCcyMapping(accountNumberCheck).ToUpper() == row["Currency"].ToString().ToUpper() &&
                       row["Forward Contract Number"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Forward Contract Number";

                            error.ColumnOrdinalNo = _PreviewTable.Columns["Forward Contract Number"].Ordinal + 1;

                            error.Description =
                                string.Format(
                                    "Record: {0} Field: 'Forward Contract Number' is no need to provide when settlement account currency equal to  'Currency'.",
                                    eachRecord + 1);
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    // A forward contract number is required exactly for agreed-rate exchange and
                    // forbidden for spot-rate exchange.
                    if (row["Forward Contract Number"].ToString() == "")
                    {
                       
                        // For example, Exchange Method "agrd" with an empty contract number is
                        // reported, because the method is upper-cased before it is compared.
                        if (row["Exchange Method"].ToString().ToUpper() == "AGREED RATE" || row["Exchange Method"].ToString().ToUpper() == "AGRD")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Forward Contract Number";

                            error.ColumnOrdinalNo = _PreviewTable.Columns["Forward Contract Number"].Ordinal + 1;

                            error.Description = string.Format("Record: {0} Field: 'Forward Contract Number' need to provide when exchange method is 'AGRD' or 'AGREED RATE'.", eachRecord + 1);
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (row["Forward Contract Number"].ToString() != "")
                    {
                        // A contract number with "SPOT" or "SPOT RATE" is reported. With no
                        // Exchange Method at all, the number is only checked against the account
                        // currency above and the format check below.
                        if (row["Exchange Method"].ToString().ToUpper() == "SPOT RATE" || row["Exchange Method"].ToString().ToUpper() == "SPOT")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Forward Contract Number";

                            error.ColumnOrdinalNo = _PreviewTable.Columns["Forward Contract Number"].Ordinal + 1;

                            error.Description = string.Format("Record: {0} Field: 'Forward Contract Number' no need to provide when exchange method is 'SPOT' or 'SPOT RATE'.", eachRecord + 1);
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    if (row["Forward Contract Number"].ToString() != "")
                    {
                        // The forward contract number may contain only ASCII letters and digits,
                        // and no spaces.
                        string inputFFC = "^[a-zA-Z0-9]*$";
                        // For example, "FC12345" passes, while "FC-12345" and "FC 12345" fail.
                        if (!Regex.IsMatch(row["Forward Contract Number"].ToString(), inputFFC)) {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Forward Contract Numberd";

                            error.ColumnOrdinalNo = _PreviewTable.Columns["Forward Contract Number"].Ordinal + 1;

                            error.Description = string.Format("Record: {0} Field: 'Forward Contract Number' is not a valid format.", eachRecord + 1);
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    #endregion
                    #region Purpose Type & Purpose of Remittance Validation
                    //Purpose Type Validation
                    //Firstly Check for unwanted values 
                    if (row["Purpose Type - Trade"].ToString() != "" && row["Purpose Type - Trade"].ToString() != "0" && row["Purpose Type - Trade"].ToString() != "1") 
                    {
                        // Each purpose type flag accepts only empty, "0" or "1", compared exactly,
                        // so "01", " 1" or "Y" are reported.
                        FileFormatError error = new FileFormatError();
                        error.ColumnName = "Purpose Type - Trade";

                        error.ColumnOrdinalNo = _PreviewTable.Columns["Purpose Type - Trade"].Ordinal + 1;

                        error.Description = string.Format("Record: {0} Field: 'Purpose Type - Trade is not a valid 'Purpose Type - Trade'.", eachRecord + 1);
                        error.RecordNo = eachRecord + 1;
                        _ValidationErrors.Add(error);
                        _ErrorAtMandatoryField = true;
                    }
                    if (row["Purpose Type - Intermediary Trade"].ToString() != "" && row["Purpose Type - Intermediary Trade"].ToString() != "0" && row["Purpose Type - Intermediary Trade"].ToString() != "1")
                    {
                        FileFormatError error = new FileFormatError();
                        error.ColumnName = "Purpose Type - Intermediary Trade";

                        error.ColumnOrdinalNo = _PreviewTable.Columns["Purpose Type - Intermediary Trade"].Ordinal + 1;

                        error.Description = string.Format("Record: {0} Field: 'Purpose Type - Intermediary Trade is not a valid 'Purpose Type - Intermediary Trade'.", eachRecord + 1);
                        error.RecordNo = eachRecord + 1;
                        _ValidationErrors.Add(error);
                        _ErrorAtMandatoryField = true;
                    }
                    if (row["Purpose Type - Non Trade"].ToString() != "" && row["Purpose Type - Non Trade"].ToString() != "0" && row["Purpose Type - Non Trade"].ToString() != "1")
                    {
                        FileFormatError error = new FileFormatError();
                        error.ColumnName = "Purpose Type - Non Trade";

                        error.ColumnOrdinalNo = _PreviewTable.Columns["Purpose Type - Non Trade"].Ordinal + 1;

                        error.Description = string.Format("Record: {0} Field: 'Purpose Type - Non Trade is not a valid 'Purpose Type - Non Trade'.", eachRecord + 1);
                        error.RecordNo = eachRecord + 1;
                        _ValidationErrors.Add(error);
                        _ErrorAtMandatoryField = true;
                    }
                    // Only the free-text purpose satisfies this check. Together with the
                    // either-one rule below, a CNY row passes only with free text and no ISO code.
                    if (row["Currency"].ToString().ToUpper() == "CNY" && row["Purpose of Remittance"].ToString() == "")
                    {
                        AddValidationError("Purpose of Remittance", _PreviewTable.Columns["Purpose of Remittance"].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' is mandatory when currency is CNY.", "Record", eachRecord + 1
                                                        , "Purpose of Remittance"), eachRecord + 1, true);
                    }

                    // At most one of the free-text purpose and the ISO purpose code may be given.
                    // The ISO code is checked against the ISOCode table only when it stands alone.
                    if (row["Purpose of Remittance"].ToString() != "" && row["Purpose of Remittance - ISO Code"].ToString() != "")
                    {
                        AddValidationError("Purpose of Remittance", _PreviewTable.Columns["Purpose of Remittance"].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' Only allow to input either one of 'Purpose of Remittance' or 'Purpose of Remittance - ISO Code'.", "Record", eachRecord + 1
                                                        , "Purpose of Remittance"), eachRecord + 1, true);
                        AddValidationError("Purpose of Remittance - ISO Code", _PreviewTable.Columns["Purpose of Remittance - ISO Code"].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' Only allow to input either one of 'Purpose of Remittance' or 'Purpose of Remittance - ISO Code'.", "Record", eachRecord + 1
                                                        , "Purpose of Remittance - ISO Code"), eachRecord + 1, true);
                    }
                    else if (row["Purpose of Remittance - ISO Code"].ToString() != "")
                    {
                        // The code must match column A of the ISOCode table. A failed query counts
                        // as no match and is reported here.
                        if (!CheckValidISOCode(row["Purpose of Remittance - ISO Code"].ToString()))
                        {
                            AddValidationError("Purpose of Remittance - ISO Code", _PreviewTable.Columns["Purpose of Remittance - ISO Code"].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' is not a valid ISO Code.", "Record", eachRecord + 1
                                                            , "Purpose of Remittance - ISO Code"), eachRecord + 1, true);
                        }


                    }

                    #endregion
                    #region Bank Charges Validation
                    // Both long and short charge codes are accepted, in any case. An empty value
                    // is reported as a missing mandatory field.
                    if (row["Bank Charges"].ToString() != "")
                    {
                        // Codes are accepted in long and short pairs, SHARE with SHAR, BENEFICIARY
                        // with CRED and APPLICANT with DEBT. ToUpper makes "share" equal to
                        // "SHARE".
                        switch (row["Bank Charges"].ToString().ToUpper())
                        {
                            case "SHARE":
                            case "SHAR":
                            case "BENEFICIARY":
                            case "CRED":
                            case "APPLICANT":
                            case "DEBT":
                                break;
                            default:
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Bank Charges";

                                error.ColumnOrdinalNo = _PreviewTable.Columns["Bank Charges"].Ordinal + 1;

                                error.Description = string.Format("Record: {0} Field: 'Bank Charges' is not a valid 'Bank Charges'.", eachRecord + 1);
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                                break;
                        }
                    }
                    else
                    {
                        // An empty value is reported with message E09030200. The switch below then
                        // finds no charge code and adds nothing more.
                        FileFormatError error = new FileFormatError();
                        error.ColumnName = "Bank Charges";
                        error.ColumnOrdinalNo = _PreviewTable.Columns["Bank Charges"].Ordinal + 1;
                        error.Description = string.Format(MsgReader.GetString("E09030200"), new object[] { "Record", eachRecord + 1, "Bank Charges", eachRecord + 1 });
                        error.RecordNo = eachRecord + 1;
                        _ValidationErrors.Add(error);
                        _ErrorAtMandatoryField = true;
                    }
                    // Runs even when Bank Charges was invalid or empty; those values reach the
                    // default case and add nothing.
                    switch (row["Bank Charges"].ToString().ToUpper())
                    {
                        case "BENEFICIARY":
                        case "CRED":
                            // Only the non-IBAN charge account is checked here, so a filled
                            // Charges Account Number - IBAN with "BENEFICIARY" is not reported by
                            // this case.
                            if (row["Charges Account Number"].ToString() != "")
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Charges Account Number";

                                error.ColumnOrdinalNo = _PreviewTable.Columns["Charges Account Number"].Ordinal + 1;

                                error.Description = string.Format("Record: {0} Please do not fill '{1}' when bank charges equal to 'BENEFICIARY' or 'CRED'.", eachRecord + 1, "Charges Account Number", "Settlement Account No - IBAN");
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }
                            break;
                        default:
                            break;
                    }
                    // A settlement IBAN pairs only with an IBAN charge account, and a non-IBAN
                    // settlement account pairs only with a non-IBAN charge account.
                    if (row["Settlement Account No - IBAN"].ToString() != "" && row["Charges Account Number"].ToString() != "")
                    {
                        // Together with the next check, a row holding both settlement accounts
                        // must leave both charge account fields empty, because filling either one
                        // trips one of the two errors.
                        FileFormatError error = new FileFormatError();

                        error.ColumnName = "Charges Account Number";

                        error.ColumnOrdinalNo = _PreviewTable.Columns["Charges Account Number"].Ordinal + 1;

                        error.Description = string.Format("Record: {0} Please do not fill '{1}' when field '{2}' is filled.", eachRecord + 1, "Charges Account Number", "Settlement Account No - IBAN");
                        error.RecordNo = eachRecord + 1;
                        _ValidationErrors.Add(error);
                        _ErrorAtMandatoryField = true;
                    }
                    if (row["Settlement Account No - Other"].ToString() != "" && row["Charges Account Number - IBAN"].ToString() != "")
                    {
                        FileFormatError error = new FileFormatError();

                        error.ColumnName = "Charges Account Number - IBAN";;

                        error.ColumnOrdinalNo = _PreviewTable.Columns["Charges Account Number - IBAN"].Ordinal + 1;

                        error.Description = string.Format("Record: {0} Please do not fill '{1}' when field '{2}' is filled.", eachRecord + 1, "Charges Account Number - IBAN", "Settlement Account No");
                        error.RecordNo = eachRecord + 1;
                        _ValidationErrors.Add(error);
                        _ErrorAtMandatoryField = true;
                    }
                    // An IBAN charge account needs its currency, because GenerateOutputFormat
                    // compares that currency with the payment currency.
                    if (row["Charges Account Number - IBAN"].ToString() != "" && row["Charges Account Currency"].ToString() == "")
                    {
                        FileFormatError error = new FileFormatError();

                        error.ColumnName = "Charges Account Currency";;

                        error.ColumnOrdinalNo = _PreviewTable.Columns["Charges Account Currency"].Ordinal + 1;

                        error.Description = string.Format("Record: {0} Please fill in '{1}' when field '{2}' is filled.", eachRecord + 1, "Charges Account Currency", "Charges Account Number - IBAN");
                        error.RecordNo = eachRecord + 1;
                        _ValidationErrors.Add(error);
                        _ErrorAtMandatoryField = true;
                    }

                    #endregion
                    #region Beneficiary Name Validation
                    if (row["Beneficiary Name"].ToString() != "")
                    {
                        sectionSelectionStr = row["Beneficiary Name"].ToString();
                        // For example, "AB//CD" is reported, while a single slash as in "A/B"
                        // passes.
                        if (sectionSelectionStr.Contains("//"))
                        {
                            AddValidationError("Beneficiary Name", _PreviewTable.Columns["Beneficiary Name"].Ordinal + 1
                              , string.Format("Record: {0} Field: '{1}' must not contain double slashes(//).", eachRecord + 1, "Beneficiary Name")
                              , eachRecord + 1, true);
                        }
                    }
                    #endregion
                    #region Beneficiary and Bank Party Validation

                     // Beneficiary city and a resolvable country are required for Domestic and
                     // International payments, by name or by code. Book transfers skip this check.
                     switch (((row["Payment Type"].ToString().ToUpper())))
                     {
                         case "DOMESTIC":
                         case "INTERNATIONAL":
                         case "2":
                         case "3":
                             // The following field is required for Payment Type = DOMESTIC or INTERNATIONAL
                             if (row["Bene Postal Addr - City / Town Name"].ToString() == "")
                             {
                                 // For example, an International row with an empty city gets this
                                 // error, while a Book Transfer row with the same gap passes.
                                 FileFormatError error = new FileFormatError();
                                 error.ColumnName = "Bene Postal Addr - City / Town Name";
                                 error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Postal Addr - City / Town Name"].Ordinal + 1;
                                 error.Description = string.Format("{0}: {1} Field: '{2}' is required for foreign or domestic remittance.", "Record", eachRecord + 1, "Bene Postal Addr - City / Town Name");
                                 error.RecordNo = eachRecord + 1;
                                 _ValidationErrors.Add(error);
                                 _ErrorAtMandatoryField = true;
                             }
                             
                             // sectionSelectionStr is reused as scratch text by the country checks
                             // that follow, and each check reassigns it before use.
                             sectionSelectionStr = row["Bene Postal Addr - Country"].ToString();

                             // An empty country also fails IsValidCountry, so this check covers
                             // both missing and unknown values.
                             if (!IsValidCountry(sectionSelectionStr))
                             {
                                 FileFormatError error = new FileFormatError();
                                 error.ColumnName = "Bene Postal Addr - Country";

                                 error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Postal Addr - Country"].Ordinal + 1;

                                 error.Description = string.Format("{0}: {1} Field: '{2}' is required for foreign or domestic remittance.", "Record", eachRecord + 1, "Bene Postal Addr - Country");
                                 error.RecordNo = eachRecord + 1;
                                 _ValidationErrors.Add(error);
                                 _ErrorAtMandatoryField = true;
                             }                            

                             break;
                         default:
                             break;
                     } 
                    
                    // Beneficiary Country of Residence
                    if (row["Beneficiary Country of Residence"].ToString() != "")
                    {
                        // Optional: checked only when filled, and for every payment type.
                        sectionSelectionStr = row["Beneficiary Country of Residence"].ToString();
                        if (!IsValidCountry(sectionSelectionStr))
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Beneficiary Country of Residence";

                            error.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Country of Residence"].Ordinal + 1;

                            error.Description = string.Format(MsgReader.GetString("E09030101"), "Record", eachRecord + 1, "Beneficiary Country of Residence", "Beneficiary Country of Residence");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                    }


                    switch (((row["Payment Type"].ToString().ToUpper())))
                    {
                        case "INTERNATIONAL":
                        case "3":
                            #region SWIFT BIC recommended for "INTERNATIONAL"
                            // For International payments without a BIC, the bank name, country and
                            // city together are accepted instead of the BIC.
                            if ((row["Bene Bank - SWIFT BIC"].ToString() == ""))
                            {
                                // The empty branch is the accepting case. For Domestic and Book
                                // Transfer payments this switch requires no BIC or bank details at
                                // all.
                                if (row["Bene Bank - Bank Name"].ToString() != "" && row["Bene Bank - Country"].ToString() != ""
                                    && row["Bene Bank - City / Town Name"].ToString() != "")
                                {
                                }
                                else
                                {
                                    FileFormatError error = new FileFormatError();
                                    error.ColumnName = "Bene Bank - SWIFT BIC";
                                    error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - SWIFT BIC"].Ordinal + 1;
                                    error.Description = string.Format("{0}: {1} Field: '{2}' recommended to use the SWIFT BIC for foreign remittance.", "Record", eachRecord + 1, "Bene Bank - SWIFT BIC");
                                    error.RecordNo = eachRecord + 1;
                                    _ValidationErrors.Add(error);
                                    _ErrorAtMandatoryField = true;
                                }
                            }

                            break;

                        #endregion
                        default:
                            break;
                    }
                    // With no BIC, any beneficiary bank detail makes name, city and country
                    // mandatory. With a BIC, every address field, the name and the NCC must be
                    // empty.
                    if (row["Bene Bank - SWIFT BIC"].ToString() == "")
                    {
                        // Street name and NCC are not in this trigger list. A row whose only
                        // beneficiary bank detail is a street name or an NCC therefore needs no
                        // name, city or country here.
                        if ((row["Bene Bank - Bank Name"].ToString() != ""
                        || row["Bene Bank - City / Town Name"].ToString() != "" || row["Bene Bank - Country"].ToString() != "" || row["Bene Bank - Post Code"].ToString() != ""
                        || row["Bene Bank - Sub Department"].ToString() != "" || row["Bene Bank - Department"].ToString() != "" || row["Bene Bank - Town Location Name"].ToString() != "" || row["Bene Bank - District Name"].ToString() != ""
                        || row["Bene Bank - Country Sub Division"].ToString() != ""))
                        {
                            if (row["Bene Bank - Bank Name"].ToString() == "")
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Bene Bank - Bank Name";
                                error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - Bank Name"].Ordinal + 1;
                                error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Bene Bank - Bank Name", "Bene Bank - Bank Name");
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }

                            if (row["Bene Bank - City / Town Name"].ToString() == "")
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Bene Bank - City / Town Name";
                                error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - City / Town Name"].Ordinal + 1;
                                error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Bene Bank - City / Town Name", "Bene Bank - City / Town Name");
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }

                            if (row["Bene Bank - Country"].ToString() == "")
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Bene Bank - Country";
                                error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - Country"].Ordinal + 1;
                                error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Bene Bank - Country", "Bene Bank - Country");
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }
                            else
                            {
                                // The country is checked against the CountryCode table only when
                                // filled, because an empty one was already reported just above.
                                sectionSelectionStr = row["Bene Bank - Country"].ToString();
                                if (!IsValidCountry(sectionSelectionStr))
                                {
                                    FileFormatError error = new FileFormatError();
                                    error.ColumnName = "Bene Bank - Country";
                                    error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - Country"].Ordinal + 1;
                                    error.Description = string.Format(MsgReader.GetString("E09030101"), "Record", eachRecord + 1, "Bene Bank - Country", "Bene Bank - Country");
                                    error.RecordNo = eachRecord + 1;
                                    _ValidationErrors.Add(error);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Bene Bank - SWIFT Bic is present then only mandatory fields = Bene Bank - SWIFT Bic
                        // Validation failed if Any of the following fields are present. 

                        if (row["Bene Bank - Bank Name"].ToString() != "")
                        {
                            // Every filled field gets its own error, so a BIC with bank name and
                            // country also filled yields two errors for the row.
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Bene Bank - Bank Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - Bank Name"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Bene Bank - Bank Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        
                        if (row["Bene Bank - NCC"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Bene Bank - NCC";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - NCC"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Bene Bank - NCC");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Bene Bank - Address / Street Name"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Bene Bank - Address / Street Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - Address / Street Name"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Bene Bank - Address / Street Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Bene Bank - City / Town Name"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Bene Bank - City / Town Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - City / Town Name"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Bene Bank - City / Town Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Bene Bank - Country"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Bene Bank - Country";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - Country"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Bene Bank - Country");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Bene Bank - Post Code"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Bene Bank - Post Code";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - Post Code"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Bene Bank - Post Code");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Bene Bank - Sub Department"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Bene Bank - Sub Department";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - Sub Department"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Bene Bank - Sub Department");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Bene Bank - Department"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Bene Bank - Department";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - Department"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Bene Bank - Department");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Bene Bank - Town Location Name"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Bene Bank - Town Location Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - Town Location Name"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Bene Bank - Town Location Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Bene Bank - District Name"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Bene Bank - District Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - District Name"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Bene Bank - District Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Bene Bank - Country Sub Division"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Bene Bank - Country Sub Division";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Bene Bank - Country Sub Division"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Bene Bank - Country Sub Division");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    // The intermediary bank follows the same rule as the beneficiary bank: either
                    // a BIC alone, or a name, city and country. Intermediary bank has no NCC
                    // field.
                    if (row["Intm Bank - SWIFT BIC"].ToString() == "")
                    {
                        // Unlike the beneficiary bank list, the street name counts here as
                        // intermediary bank detail that triggers the name, city and country
                        // requirement.
                        if (row["Intm Bank - SWIFT BIC"].ToString() == "" && (row["Intm Bank - Bank Name"].ToString() != "" || row["Intm Bank - Address / Street Name"].ToString() != "" || row["Intm Bank - City / Town Name"].ToString() != ""
                        || row["Intm Bank - Country"].ToString() != "" || row["Intm Bank - Post Code"].ToString() != ""
                        || row["Intm Bank - Sub Department"].ToString() != "" || row["Intm Bank - Department"].ToString() != "" || row["Intm Bank - Town Location Name"].ToString() != "" || row["Intm Bank - District Name"].ToString() != ""
                        || row["Intm Bank - Country Sub Division"].ToString() != ""))
                        {
                            if (row["Intm Bank - Bank Name"].ToString() == "")
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Intm Bank - Bank Name";
                                error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - Bank Name"].Ordinal + 1;
                                error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Intm Bank - Bank Name", "Intm Bank - Bank Name");
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }
                                                     
                            if (row["Intm Bank - City / Town Name"].ToString() == "")
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Intm Bank - City / Town Name";
                                error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - City / Town Name"].Ordinal + 1;
                                error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Intm Bank - City / Town Name", "Intm Bank - City / Town Name");
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }
                                                       
                            if (row["Intm Bank - Country"].ToString() == "")
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Intm Bank - Country";
                                error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - Country"].Ordinal + 1;
                                error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Intm Bank - Country", "Intm Bank - Country");
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }
                            else
                            {
                                sectionSelectionStr = row["Intm Bank - Country"].ToString();
                                if (!IsValidCountry(sectionSelectionStr))
                                {
                                    FileFormatError error = new FileFormatError();
                                    error.ColumnName = "Intm Bank - Country";
                                    error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - Country"].Ordinal + 1;
                                    error.Description = string.Format(MsgReader.GetString("E09030101"), "Record", eachRecord + 1, "Intm Bank - Country", "Intm Bank - Country");
                                    error.RecordNo = eachRecord + 1;
                                    _ValidationErrors.Add(error);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Intm Bank - SWIFT Bic is present then only mandatory fields = Intm Bank - SWIFT Bic
                        // Validation failed if Any of the following fields are present. 

                        if (row["Intm Bank - Bank Name"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Intm Bank - Bank Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - Bank Name"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Intm Bank - Bank Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Intm Bank - Address / Street Name"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Intm Bank - Address / Street Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - Address / Street Name"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Intm Bank - Address / Street Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Intm Bank - City / Town Name"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Intm Bank - City / Town Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - City / Town Name"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Intm Bank - City / Town Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Intm Bank - Country"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Intm Bank - Country";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - Country"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Intm Bank - Country");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Intm Bank - Post Code"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Intm Bank - Post Code";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - Post Code"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Intm Bank - Post Code");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Intm Bank - Sub Department"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Intm Bank - Sub Department";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - Sub Department"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Intm Bank - Sub Department");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Intm Bank - Department"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Intm Bank - Department";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - Department"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Intm Bank - Department");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Intm Bank - Town Location Name"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Intm Bank - Town Location Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - Town Location Name"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Intm Bank - Town Location Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Intm Bank - District Name"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Intm Bank - District Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - District Name"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Intm Bank - District Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Intm Bank - Country Sub Division"].ToString() != "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Intm Bank - Country Sub Division";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Intm Bank - Country Sub Division"].Ordinal + 1;
                            error.Description = string.Format("{0}: {1} Field: '{2}' Do not need to input this field when bene bank - SWIFT BIC has values.", "Record", eachRecord + 1, "Intm Bank - Country Sub Division");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    // Filling any ultimate debtor field, including the LEI, makes the name, city
                    // and a valid country mandatory. Country of residence is checked on its own
                    // whenever it is given.
                    if ((row["Utlimate Debt Name"].ToString() != "" || row["Utlimate Debt Postal Addr - Address / Street"].ToString() != "" || row["Utlimate Debt Postal Addr - City / Town Name"].ToString() != ""
                        || row["Utlimate Debt Postal Addr - Country"].ToString() != "" || row["Utlimate Debt Postal Addr - Post Code"].ToString() != ""
                        || row["Utlimate Debt Postal Addr - Sub Department"].ToString() != "" || row["Utlimate Debt Postal Addr - Department"].ToString() != "" || row["Utlimate Debt Postal Addr - Town Location Name"].ToString() != "" || row["Utlimate Debt Postal Addr - District Name"].ToString() != ""
                        || row["Utlimate Debt Postal Addr - Country Sub Division"].ToString() != "" || row["Utlimate Debt Country of Resident"].ToString() != "") || row["Utlimate Debt LEI"].ToString() != "")
                    {
                        // Name, city and country are checked separately, so a row with only an
                        // ultimate debtor LEI gets all three errors.
                        if (row["Utlimate Debt Name"].ToString() == "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Utlimate Debt Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Utlimate Debt Name"].Ordinal + 1;
                            error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Utlimate Debt Name", "Utlimate Debt Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Utlimate Debt Postal Addr - City / Town Name"].ToString() == "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Utlimate Debt Postal Addr - City / Town Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Utlimate Debt Postal Addr - City / Town Name"].Ordinal + 1;
                            error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Utlimate Debt Postal Addr - City / Town Name", "Utlimate Debt Postal Addr - City / Town Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }                        
                        if (row["Utlimate Debt Postal Addr - Country"].ToString() == "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Utlimate Debt Postal Addr - Country";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Utlimate Debt Postal Addr - Country"].Ordinal + 1;
                            error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Utlimate Debt Postal Addr - Country", "Utlimate Debt Postal Addr - Country");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        else
                        {
                            sectionSelectionStr = row["Utlimate Debt Postal Addr - Country"].ToString();
                            bool CCYFlag = false;
                            if (!IsValidCountry(sectionSelectionStr))
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Utlimate Debt Postal Addr - Country";
                                error.ColumnOrdinalNo = _PreviewTable.Columns["Utlimate Debt Postal Addr - Country"].Ordinal + 1;
                                error.Description = string.Format(MsgReader.GetString("E09030101"), "Record", eachRecord + 1, "Utlimate Debt Postal Addr - Country", "Utlimate Debt Postal Addr - Country");
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }
                    // A filled country of residence also triggers the block above, so such a row
                    // is checked for name, city and postal country as well as for this value.
                    if (row["Utlimate Debt Country of Resident"].ToString() != "")
                    {
                        sectionSelectionStr = row["Utlimate Debt Country of Resident"].ToString();
                        bool CCYFlag = false;
                        if (!IsValidCountry(sectionSelectionStr))
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Utlimate Debt Country of Resident";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Utlimate Debt Country of Resident"].Ordinal + 1;
                            error.Description = string.Format(MsgReader.GetString("E09030101"), "Record", eachRecord + 1, "Utlimate Debt Country of Resident", "Utlimate Debt Country of Resident");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    // Ultimate creditor follows the same all-or-nothing rule as the ultimate
                    // debtor.
                    if ((row["Utlimate Cred Name"].ToString() != "" || row["Utlimate Cred Postal Addr - Address / Street"].ToString() != "" || row["Utlimate Cred Postal Addr - City / Town Name"].ToString() != ""
                        || row["Utlimate Cred Postal Addr - Country"].ToString() != "" || row["Utlimate Cred Postal Addr - Post Code"].ToString() != ""
                        || row["Utlimate Cred Postal Addr - Sub Department"].ToString() != "" || row["Utlimate Cred Postal Addr - Department"].ToString() != "" || row["Utlimate Cred Postal Addr - Town Location Name"].ToString() != "" || row["Utlimate Cred Postal Addr - District Name"].ToString() != ""
                        || row["Utlimate Cred Postal Addr - Country Sub Division"].ToString() != "" || row["Utlimate Cred Country of Resident"].ToString() != "") || row["Utlimate Cred LEI"].ToString() != "")
                    {
                        // As for the ultimate debtor, an LEI alone triggers all three
                        // required-field errors.
                        if (row["Utlimate Cred Name"].ToString() == "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Utlimate Cred Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Utlimate Cred Name"].Ordinal + 1;
                            error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Utlimate Cred Name", "Utlimate Cred Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        if (row["Utlimate Cred Postal Addr - City / Town Name"].ToString() == "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Utlimate Cred Postal Addr - City / Town Name";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Utlimate Cred Postal Addr - City / Town Name"].Ordinal + 1;
                            error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Utlimate Cred Postal Addr - City / Town Name", "Utlimate Cred Postal Addr - City / Town Name");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        
                        if (row["Utlimate Cred Postal Addr - Country"].ToString() == "")
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Utlimate Cred Postal Addr - Country";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Utlimate Cred Postal Addr - Country"].Ordinal + 1;
                            error.Description = string.Format(MsgReader.GetString("E09030200"), "Record", eachRecord + 1, "Utlimate Cred Postal Addr - Country", "Utlimate Cred Postal Addr - Country");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                        else
                        {
                            sectionSelectionStr = row["Utlimate Cred Postal Addr - Country"].ToString();
                            bool CCYFlag = false;
                            if (!IsValidCountry(sectionSelectionStr))
                            {
                                FileFormatError error = new FileFormatError();
                                error.ColumnName = "Utlimate Cred Postal Addr - Country";
                                error.ColumnOrdinalNo = _PreviewTable.Columns["Utlimate Cred Postal Addr - Country"].Ordinal + 1;
                                error.Description = string.Format(MsgReader.GetString("E09030101"), "Record", eachRecord + 1, "Utlimate Cred Postal Addr - Country", "Utlimate Cred Postal Addr - Country");
                                error.RecordNo = eachRecord + 1;
                                _ValidationErrors.Add(error);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }
                    if (row["Utlimate Cred Country of Resident"].ToString() != "")
                    {
                        sectionSelectionStr = row["Utlimate Cred Country of Resident"].ToString();
                        bool CCYFlag = false;
                        if (!IsValidCountry(sectionSelectionStr))
                        {
                            FileFormatError error = new FileFormatError();
                            error.ColumnName = "Utlimate Cred Country of Resident";
                            error.ColumnOrdinalNo = _PreviewTable.Columns["Utlimate Cred Country of Resident"].Ordinal + 1;
                            error.Description = string.Format(MsgReader.GetString("E09030101"), "Record", eachRecord + 1, "Utlimate Cred Country of Resident", "Utlimate Cred Country of Resident");
                            error.RecordNo = eachRecord + 1;
                            _ValidationErrors.Add(error);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    #endregion
                    #region Regulatory Reporting

                    // Regulatory fields are tied to the purpose flags. Debtor-agent fields 1 to 5
                    // go with Trade, 6 to 13 with Intermediary Trade, and 14 with Non Trade. They
                    // are mandatory when the flag is "1" and forbidden otherwise.
                    string[] rp_list_debitparty = new string[] { "Reg Rept Info to Debt Agent 1", "Reg Rept Info to Debt Agent 2", "Reg Rept Info to Debt Agent 3", "Reg Rept Info to Debt Agent 4", "Reg Rept Info to Debt Agent 5" };
                    // For example, Trade "1" with Debt Agent 3 empty gives one error for Agent 3,
                    // and Trade "0" or empty with Debt Agent 2 filled gives one error for Agent 2.
                    if (row["Purpose Type - Trade"].ToString() == "1")
                    {
                        foreach (string item in rp_list_debitparty)
                        {
                            // Each required field is reported separately, so Trade "1" with all
                            // five fields empty yields five errors.
                            if (row[item].ToString() == "")
                            {
                                AddValidationError(item, _PreviewTable.Columns[item].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' must be provide when Purpose Type - Trade is '1'.", "Record", eachRecord + 1, item), eachRecord + 1, true);
                            }
                        }
                    }
                    else
                    {
                        // Any value other than exactly "1" takes this branch, including invalid
                        // flags already reported above.
                        foreach (string item in rp_list_debitparty)
                        {
                            if (row[item].ToString() != "")
                            {
                                AddValidationError(item, _PreviewTable.Columns[item].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' not allow to input when Purpose Type - Trade is not selected.", "Record", eachRecord + 1, item), eachRecord + 1, true);
                            }
                        }
                    }

                    string[] rp_list_intermediary = new string[] { "Reg Rept Info to Debt Agent 6", "Reg Rept Info to Debt Agent 7", "Reg Rept Info to Debt Agent 8", "Reg Rept Info to Debt Agent 9", "Reg Rept Info to Debt Agent 10", "Reg Rept Info to Debt Agent 11", "Reg Rept Info to Debt Agent 12", "Reg Rept Info to Debt Agent 13"};
                    // With Intermediary Trade "1", all eight of Debt Agent 6 to 13 must be filled.
                    if (row["Purpose Type - Intermediary Trade"].ToString() == "1")
                    {
                        foreach (string item in rp_list_intermediary)
                        {
                            if (row[item].ToString() == "")
                            {
                                AddValidationError(item, _PreviewTable.Columns[item].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' must be provide when Purpose Type - Intermediary Trade is '1'.", "Record", eachRecord + 1, item), eachRecord + 1, true);
                            }
                        }
                    }
                    else
                    {
                        foreach (string item in rp_list_intermediary)
                        {
                            if (row[item].ToString() != "")
                            {
                                AddValidationError(item, _PreviewTable.Columns[item].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' not allow to input when Purpose Type - Intermediary Trade is not selected.", "Record", eachRecord + 1, item), eachRecord + 1, true);
                            }
                        }
                    }

                    // Non Trade controls only Debt Agent 14, in the same mandatory-or-forbidden
                    // way.
                    if (row["Purpose Type - Non Trade"].ToString() == "1")
                    {
                        if (row["Reg Rept Info to Debt Agent 14"].ToString() == "")
                        {
                            AddValidationError("Reg Rept Info to Debt Agent 14", _PreviewTable.Columns["Reg Rept Info to Debt Agent 14"].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' must be provide when Purpose Type - Non Trade is '1'.", "Record", eachRecord + 1, "Reg Rept Info to Debt Agent 14"), eachRecord + 1, true);
                        }
                    }
                    else
                    {
                        if (row["Reg Rept Info to Debt Agent 14"].ToString() != "")
                        {
                            AddValidationError("Reg Rept Info to Debt Agent 14", _PreviewTable.Columns["Reg Rept Info to Debt Agent 14"].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' not allow to input when Purpose Type - Non Trade is not selected.", "Record", eachRecord + 1, "Reg Rept Info to Debt Agent 14"), eachRecord + 1, true);
                        }
                    }
                    #endregion
                    #region Message to Beneficiary Validation
                    
                    if (row["Message To Beneficiary"].ToString() != "")
                    {
                        sectionSelectionStr = row["Message To Beneficiary"].ToString();
                        // Indexing the first character is safe because the value was checked
                        // non-empty above.
                        if (sectionSelectionStr[0] == ':' || sectionSelectionStr[0] == '-')
                        {
                            AddValidationError("Purpose of Remittance", _PreviewTable.Columns["Message To Beneficiary"].Ordinal + 1
                            , string.Format("Record: {0} Field: '{1}' must not start with Colon(:) or hyphen(-).", eachRecord + 1, "Message To Beneficiary")
                            , eachRecord + 1, true);
                        }
                    }
                    #endregion
                    #region Validation of BENE EMAIL

                    if (row["Bene e-mail Addr"].ToString() != "")
                    {
                        // Up to two addresses separated by ";". A trailing ";" produces an empty
                        // entry that fails the pattern.
                        emailAddressList = row["Bene e-mail Addr"].ToString().Split(';');
                        if (emailAddressList.Length > 2)
                        {
                            AddValidationError("Bene e-mail Addr", _PreviewTable.Columns["Bene e-mail Addr"].Ordinal + 1
                                , string.Format("Record: {0} Field: '{1}' should not include more than two email addresses.", eachRecord + 1, "Bene e-mail Addr")
                                , eachRecord + 1, true);
                        }

                        if (emailAddressList.Length > 0 && emailAddressList.Length <= 2)
                        {
                            for (int i = 0; i <= emailAddressList.Length - 1; i++)
                            {
                                if (!Regex.IsMatch(emailAddressList[i].Trim(), EMAIL_REGEX))
                                {
                                    AddValidationError("Bene e-mail Addr", _PreviewTable.Columns["Bene e-mail Addr"].Ordinal + 1
                                    , string.Format(MsgReader.GetString("E09030022"), "Record", eachRecord + 1, "Bene e-mail Addr")
                                    , eachRecord + 1, true);
                                    // Stops at the first bad address, so a row gets at most one
                                    // pattern error however many entries fail.
                                    break;
                                }
                            }
                        }
                    }

                    // Contents alone requires an address, while an address without contents is
                    // accepted.
                    if (row["Contents"].ToString() != "" && row["Bene e-mail Addr"].ToString() == "")
                    {
                        AddValidationError("Bene e-mail Addr", _PreviewTable.Columns["Bene e-mail Addr"].Ordinal + 1
                            , string.Format("Record: {0} Field: '{1}' please provide Bene e-mail Addr when email content is inputted.", eachRecord + 1, "Bene e-mail Addr")
                            , eachRecord + 1, true);
                    }
                    #endregion

                    // Values outside letters, digits, whitespace and / ? ( ) , . ' + : - are
                    // rejected.
                    Regex onlyValidSwiftCharacterRegex = new Regex(@"[^0-9A-Za-z/?(),.'+:\-\s]", RegexOptions.Compiled);
                    // Check invalid characters for STP data
                    foreach (string fieldName in TblBankFields.Keys)
                    {
                        // The listed fields are exempt from the character check. Every other
                        // template field must exist as a column in the preview table.
                        switch (fieldName.ToUpper())
                        {
                            // Names are matched in upper case, so template keys such as "Temp1" or
                            // "Local Country" hit these cases whatever their spelling.
                            case "TEMP1":
                            case "TEMP2":
                            case "LOCAL COUNTRY":
                            case "LOCAL CURRENCY":
                            case "CONSOLIDATE FIELD":
                            case "OPTION 9":
                            case "BENE BANK NAME":
                            case "BENE BANK ADDRESS":
                            case "BENE BANK COUNTRY":
                            case "INTERMEDIARY BANK NAME":
                            case "INTERMEDIARY BANK ADDRESS":
                            case "INTERMEDIARY BANK COUNTRY":
                            case "BENE NAME":
                            case "BENE ADDRESS":
                            case "BENE COUNTRY":
                            case "BENE SWIFT BIC":
                            case "INTM SWIFT BIC":
                            case "FORWARD CONTRACT NUMBER":
                            case "INTERMEDIARY BANK MASTER CODE":
                            case "BENEFICIARY BANK MASTER CODE":
                            case "BENEFICIARY ACCOUNT NO":
                            case "INFORMATION TO REMITTING BANK":
                            case "BENE E-MAIL ADDR":
                                break;
                            default:
                                // For example, a city "Zürich" is reported because of the ü, while
                                // "ST. JOHN'S (EAST)" passes. One disallowed character anywhere is
                                // enough for a match.
                                if (row[fieldName].ToString().Trim().Length > 0 && onlyValidSwiftCharacterRegex.IsMatch(row[fieldName].ToString()))
                                {
                                    FileFormatError error = new FileFormatError();
                                    error.ColumnName = fieldName;
                                    error.ColumnOrdinalNo = _PreviewTable.Columns[fieldName].Ordinal + 1;
                                    error.Description = string.Format("Record: {0} Field: '{1}' contains invalid character.", eachRecord + 1, fieldName);
                                    error.RecordNo = eachRecord + 1;
                                    _ValidationErrors.Add(error);
                                    _ErrorAtMandatoryField = true;
                                }
                                break;
                        }
                    }

                    // Record numbers in messages are 1-based: eachRecord + 1.
                    eachRecord++;
                }
            }
            catch (OverflowException ex)
            {
                // An OverflowException that escapes the row checks gets this prefix instead of the
                // general one; both handlers drop the original exception type.
                throw new Exception("Error on IBAN Validation : " + ex.Message.ToString());
            }
            catch (Exception ex)
            {
                // Any other escaping exception, such as a template field with no matching preview
                // column, is rethrown as a plain Exception with the "Error on validation" prefix.
                throw new Exception("Error on validation : " + ex.Message.ToString());
            }
        }
        #endregion

        #region GenerateSectorSelection

        /// <summary>
        /// Fills the "Payment Type/Sector Selection" column for rows that have none, using the
        /// Temp1, Temp2, Local Country and Local Currency lists from the template. The first
        /// configured local country picks the rule set. Six countries use both currency and
        /// country, Vietnam uses the country only, and any other value, including an empty one,
        /// changes nothing.
        /// </summary>
        protected override void GenerateSectorSelection()
        {
            string[] tblTemp1, tblTemp2, tblLocalCountry, tblLocalCurrency;
            bool currencyFlag, countryFlag, temp1Flag, temp2Flag;
            string val1 = "";
            try
            {
                // Derives the sector only when the template has Temp1 or Temp2 plus the sector
                // column. Rows that already have a sector are left as they are.
                if ((TblBankFields.ContainsKey("Temp1") || TblBankFields.ContainsKey("Temp2")) && TblBankFields.ContainsKey("Payment Type/Sector Selection"))
                {
                    // Each list starts as one empty entry, so the lookups below still get a sorted
                    // array when the template lacks that field.
                    tblTemp1 = "".Split('|');
                    tblTemp2 = "".Split('|');
                    tblLocalCountry = "".Split('|');
                    tblLocalCurrency = "".Split('|');

                    // A template may define Temp1 without Temp2 or the reverse; the missing one
                    // keeps its single empty entry.
                    if (TblBankFields.ContainsKey("Temp1"))
                    {
                        if (TblBankFields["Temp1"].BankSampleValue != null)
                        {
                            tblTemp1 = TblBankFields["Temp1"].BankSampleValue.Split('|');
                            // Each lookup list is sorted because BinarySearchCI needs sorted
                            // input.
                            Array.Sort(tblTemp1);
                        }
                    }

                    if (TblBankFields.ContainsKey("Temp2"))
                    {
                        if (TblBankFields["Temp2"].BankSampleValue != null)
                        {
                            tblTemp2 = TblBankFields["Temp2"].BankSampleValue.Split('|');
                            Array.Sort(tblTemp2);
                        }
                    }

                    // Without a Local Country value, val1 stays empty and the switch below takes
                    // the default case, so no sector is derived.
                    if (TblBankFields.ContainsKey("Local Country"))
                    {
                        if (TblBankFields["Local Country"].BankSampleValue != null)
                        {
                            tblLocalCountry = TblBankFields["Local Country"].BankSampleValue.Split('|');
                            // The first local country entry, taken before sorting, decides which
                            // derivation rule applies.
                            val1 = tblLocalCountry[0].ToUpper();
                            Array.Sort(tblLocalCountry);
                        }
                    }

                    if (TblBankFields.ContainsKey("Local Currency"))
                    {
                        if (TblBankFields["Local Currency"].BankSampleValue != null)
                        {
                            tblLocalCurrency = TblBankFields["Local Currency"].BankSampleValue.Split('|');
                            Array.Sort(tblLocalCurrency);
                        }
                    }
                    // Compared against full upper-case country names, so a first entry of
                    // "Singapore" matches while a code such as "SG" does not.
                    switch (val1)
                    {
                        case "INDONESIA":
                        case "SINGAPORE":
                        case "MALAYSIA":
                        case "THAILAND":
                        case "AUSTRALIA":
                        case "PHILIPPINES":
                            foreach (DataRow row in _PreviewTable.Rows)
                            {
                                if (row["Payment Type/Sector Selection"].ToString() == "")
                                {
                                    // Each row value comes from TempValue and counts as found when
                                    // the search result is zero or more.
                                    temp1Flag = HelperModule.BinarySearchCI(tblTemp1, TempValue(row, "Temp1")) >= 0;
                                    temp2Flag = HelperModule.BinarySearchCI(tblTemp2, TempValue(row, "Temp2")) >= 0;
                                    // Matches on both Temp values mean a book transfer. Otherwise
                                    // a matching local currency and local country means Domestic,
                                    // and anything else is International.
                                    if (temp1Flag == true && temp2Flag == true)
                                    {
                                        row["Payment Type/Sector Selection"] = "Book Transfer";
                                    }
                                    else
                                    {
                                        // For example, with Local Currency "SGD" and Local Country
                                        // "SINGAPORE", a row with Currency "SGD" and Local Country
                                        // "SINGAPORE" becomes Domestic, while the same row in USD
                                        // becomes International.
                                        currencyFlag = HelperModule.BinarySearchCI(tblLocalCurrency, row["Currency"].ToString()) >= 0;
                                        countryFlag = HelperModule.BinarySearchCI(tblLocalCountry, row["Local Country"].ToString()) >= 0;
                                        row["Payment Type/Sector Selection"] = currencyFlag && countryFlag ? "Domestic" : "International";
                                    }
                                }
                            }
                            break;
                        case "VIETNAM":
                            foreach (DataRow row in _PreviewTable.Rows)
                            {
                                if (row["Payment Type/Sector Selection"].ToString() == "")
                                {
                                    temp1Flag = HelperModule.BinarySearchCI(tblTemp1, TempValue(row, "Temp1")) >= 0;
                                    temp2Flag = HelperModule.BinarySearchCI(tblTemp2, TempValue(row, "Temp2")) >= 0;
                                    if (temp1Flag == true && temp2Flag == true)
                                    {
                                        row["Payment Type/Sector Selection"] = "Book Transfer";
                                    }
                                    else
                                    {
                                        // For this country, only the local country decides between
                                        // Domestic and International. The currency is not
                                        // considered.
                                        countryFlag = HelperModule.BinarySearchCI(tblLocalCountry, row["Local Country"].ToString()) >= 0;
                                        // For example, a VND row and a USD row whose Local Country
                                        // is in the list both become Domestic.
                                        row["Payment Type/Sector Selection"] = countryFlag ? "Domestic" : "International";
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating Sector Selection : " + ex.Message.ToString());
            }
        }



        #endregion

        #region FormatOutput

        /// <summary>
        /// Normalises values in place. Amounts are rounded and formatted to the currency's decimal
        /// places when the template has a Currency field and the amount is numeric. Payment Type,
        /// Exchange Method and Bank Charges values are rewritten in a fixed spelling when they
        /// match a known value, ignoring case. Calling it again leaves rows that are already
        /// formatted unchanged.
        /// </summary>
        protected override void FormatOutput()
        {
            int record = 0;
            try
            {
                foreach (DataRow row in this._PreviewTable.Rows)
                {
                    // Decimal amount as per currency
                    if (TblBankFields.ContainsKey("Currency"))
                    {
                        // Empty or non-numeric amounts are left as they are, instead of making
                        // Convert.ToDecimal throw.
                        if (row["Amount"].ToString().Trim() != string.Empty && HelperModule.IsNumeric(row["Amount"].ToString().Trim()))
                        {
                            string currencyCode = row["Currency"].ToString().ToUpper();
                            switch (currencyCode)
                            {
                                case "TND":// Tunisian Dinar
                                case "KWD":// Kuwaiti Dinar
                                case "BHD":// Bahraini Dinar
                                case "OMR":// Omani Rial
                                    // Math.Round defaults to banker's rounding, so 2.345 becomes
                                    // 2.34 and 2.355 becomes 2.36 before formatting.
                                    row["Amount"] = Math.Round(Convert.ToDecimal(row["Amount"].ToString()), 3).ToString("###########0.000");
                                    break;
                                case "TWD":// Taiwan, Province of China New Taiwan Dollar
                                case "JPY":// Japan Yen
                                case "KRW":// Korea, Republic of South Korean Won
                                case "VND":// Viet Nam Dong
                                case "CLP":// Chilean Peso
                                    // For example, 1234.5 JPY rounds to the even neighbour and
                                    // gives "1234", while 1235.5 gives "1236".
                                    row["Amount"] = Math.Round(Convert.ToDecimal(row["Amount"].ToString()), 0).ToString("###########0");
                                    break;
                                default:
                                    // For example, 10.005 in USD becomes "10.00" because 0 is the
                                    // even neighbour, and 10.015 becomes "10.02".
                                    row["Amount"] = Math.Round(Convert.ToDecimal(row["Amount"].ToString()), 2).ToString("###########0.00");
                                    break;
                            }
                        }
                    }
                    // Matched values are rewritten in their canonical spelling. Values that match
                    // none are left as they are.
                    if (row["Payment Type"].ToString().Equals("Book Transfer", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Only the names are rewritten, so the codes "1", "2" and "3" accepted by
                        // Validate stay as typed.
                        row["Payment Type"] = "Book Transfer";
                    }
                    else if (row["Payment Type"].ToString().Equals("Domestic", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row["Payment Type"] = "Domestic";
                    }
                    else if (row["Payment Type"].ToString().Equals("International", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row["Payment Type"] = "International";
                    }

                    if (row["Exchange Method"].ToString().Equals("Spot Rate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row["Exchange Method"] = "Spot Rate";
                    }
                    else if (row["Exchange Method"].ToString().Equals("Agreed Rate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row["Exchange Method"] = "Agreed Rate";
                    }

                    // SPOT and AGRD exchange method support
                    if (row["Exchange Method"].ToString().Equals("SPOT", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row["Exchange Method"] = "SPOT";
                    }
                    else if (row["Exchange Method"].ToString().Equals("AGRD", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row["Exchange Method"] = "AGRD";
                    }


                    // Bank Charges recognises both ISO-style and descriptive codes here. SHAR,
                    // CRED and DEBT are not rewritten.
                    if (row["Bank Charges"].ToString().Equals("SHA", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // For example, "share" becomes "Share", "applicant" becomes "Applicant"
                        // and "sha" becomes "SHA".
                        row["Bank Charges"] = "SHA";
                    }
                    else if (row["Bank Charges"].ToString().Equals("Share", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row["Bank Charges"] = "Share";
                    }
                    else if (row["Bank Charges"].ToString().Equals("OUR", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row["Bank Charges"] = "OUR";
                    }
                    else if (row["Bank Charges"].ToString().Equals("Applicant", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row["Bank Charges"] = "Applicant";
                    }
                    else if (row["Bank Charges"].ToString().Equals("BEN", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row["Bank Charges"] = "BEN";
                    }
                    else if (row["Bank Charges"].ToString().Equals("Beneficiary", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row["Bank Charges"] = "Beneficiary";
                    }

                    record++;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error on Conversion : " + ex.Message.ToString());
            }
        }

        #endregion

        #region Generate File
        /// <summary>
        /// Builds the whole output text in memory, one comma-separated line per preview row, and
        /// hands it to SaveTextToFile, whose result it returns. Fields are taken in TblBankFields
        /// key order, limited to those whose Detail is not "NO". The amount cell is rounded and
        /// rewritten in the row itself while the line is built. Every failure, including the
        /// template type check, surfaces as a plain Exception prefixed "Error on file generation".
        /// </summary>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            string strResult = string.Empty;
            string record = string.Empty;
            int eachRecord = 0;
            int outputFileNo = 0;
            // Exclusive upper bound on the row indexes written: the table size, or in split mode
            // the capped end of the slice.
            int recordCount = 0;
            string EncloseChar;
            DataTable _BankChargesTable = new DataTable();

            try
            {
                // Requires exactly MasterTemplateNonFixed. A subclass fails this comparison.
                if (_objMaster.GetType() != typeof(MasterTemplateNonFixed))
                {
                    // Checked before anything is built, so a wrong template type produces no
                    // output and surfaces as "Error on file generation : Invalid master Template".
                    throw new Exception("Invalid master Template");
                }
                MasterTemplateNonFixed objMaster = (MasterTemplateNonFixed)_objMaster;

                // A blank enclosure character means values are written bare.
                if (HelperModule.IsNothingOrEmptyString(objMaster.EnclosureCharacter))
                {
                    EncloseChar = "";
                }
                else
                {
                    // Trimmed, so surrounding spaces in the setting never reach the file.
                    EncloseChar = objMaster.EnclosureCharacter.Trim();
                }
                // In split mode, the digit right after the first underscore of the output file
                // name picks a 1000-row slice. "out_2.txt" gives slice 2, so rows 1000 to 1999 are
                // written. Only one digit is read, so slices above 9 cannot be addressed.
                if (_splitFile && _outputFile.Contains("_"))
                {
                    // A non-digit after the underscore makes Int32.Parse throw FormatException,
                    // which ends the call through the catch below, so "out_x.txt" cannot be
                    // written in split mode.
                    outputFileNo = Int32.Parse(_outputFile.Substring(_outputFile.IndexOf("_") + 1, 1));
                    // The last row index written is capped at the table size. With 1500 rows and
                    // slice 2, recordCount is 1500.
                    recordCount = _PreviewTable.Rows.Count < outputFileNo * 1000 ? _PreviewTable.Rows.Count : outputFileNo * 1000;
                }
                else
                {
                    // Without split mode every row is written, and outputFileNo stays 0.
                    recordCount = _PreviewTable.Rows.Count;
                }

                // eachRecord counts every row visited, skipped ones included, so it always equals
                // the current row's zero-based index.
                foreach (DataRow row in this._PreviewTable.Rows)
                {
                    // When not splitting, outputFileNo stays 0, so the threshold is -1000 and no
                    // row is skipped.
                    if (eachRecord < ((outputFileNo * 1000) - 1000))
                    {
                        eachRecord++;
                        continue;
                    }

                    record = null; // null until the first field is written, so an empty first field keeps its comma
                    int fieldPosition = 0;
                    // Key order decides column order, so reordering template fields changes the
                    // file layout.
                    foreach (string key in TblBankFields.Keys)
                    {
                        // Only template fields whose Detail is not "NO" are written. Output column
                        // order follows the order of TblBankFields keys.
                        if (TblBankFields[key].Detail.ToUpper() != "NO")
                        {
                            #region "Amount Field Formatting"

                            // The amount field is matched by name, ignoring case.
                            // Convert.ToDecimal throws on an empty or non-numeric amount, which
                            // aborts the whole file.
                            if (key.ToUpper() == this.AmountFieldName.ToUpper())
                            {
                                // The sign is taken off before rounding and added back from the
                                // original text, so "-12.345" in USD becomes "-12.35", and the
                                // format mask never has to handle a minus.
                                decimal _amountvalue = Math.Abs(Convert.ToDecimal(row[AmountFieldName].ToString()));
                                // The decimal places follow the row's Currency cell, as in
                                // FormatOutput. Rounding here uses Math.Round's default to-even
                                // mode on the absolute value.
                                switch (row["Currency"].ToString().ToUpper())
                                {
                                    case "TND":// Tunisian Dinar
                                    case "KWD":// Kuwaiti Dinar
                                    case "BHD":// Bahraini Dinar
                                    case "OMR":// Omani Rial
                                        row[AmountFieldName] = (row[AmountFieldName].ToString().StartsWith("-") ? "-" : "") + Math.Round(_amountvalue, 3).ToString("###########0.000");
                                        break;
                                    case "TWD":// Taiwan, Province of China New Taiwan Dollar
                                    case "JPY":// Japan Yen
                                    case "KRW":// Korea, Republic of South Korean Won
                                    case "VND":// Viet Nam Dong
                                    case "CLP":// Chilean Peso
                                        row[AmountFieldName] = (row[AmountFieldName].ToString().StartsWith("-") ? "-" : "") + Math.Round(_amountvalue, 0).ToString("###########0");
                                        break;
                                    default:
                                        row[AmountFieldName] = (row[AmountFieldName].ToString().StartsWith("-") ? "-" : "") + Math.Round(_amountvalue, 2).ToString("###########0.00");
                                        break;
                                }
                            }
                            #endregion
                            #region "Enclosure Character "

                            // "Consolidate Field" is a working column and is never written to the
                            // file.
                            if (!key.Equals("Consolidate Field"))
                            {
                                // Fields are comma-separated. Values are not escaped, so a comma
                                // or an enclosure character inside a value reaches the file
                                // unchanged.
                                if (EncloseChar.Trim() == String.Empty)
                                {
                                    // With no enclosure, concatenating onto null yields just the
                                    // value. For example, fields "" and "B" give ",B".
                                    if (record == null)
                                    {
                                        record += row[key].ToString();
                                    }
                                    else
                                    {
                                        record = record + "," + row[key].ToString();
                                    }
                                }
                                else
                                {
                                    // For example, with enclosure " and fields A and B the line is
                                    // "A","B", each value wrapped and separated by a comma.
                                    if (record == null)
                                    {
                                        record = record + EncloseChar + row[key].ToString() + EncloseChar;
                                    }
                                    else
                                    {
                                        record = record + "," + EncloseChar + row[key].ToString() + EncloseChar;
                                    }
                                }
                            }
                            #endregion
                        }
                        fieldPosition++;
                    }

                    // The final record gets no trailing CRLF, so the file does not end with an
                    // empty line.
                    if (eachRecord == recordCount - 1)
                    {
                        // Every other line ends in CRLF whatever the platform, while this last one
                        // ends with no line break.
                        strResult = strResult + record;
                    }
                    else
                    {
                        strResult = strResult + record + "\r\n";
                    }

                    // Counts written rows too, so it reaches recordCount exactly after the last
                    // row of the slice.
                    eachRecord++;
                    // Stops once the slice's upper bound is reached, so later slices are left for
                    // other calls.
                    if (eachRecord > recordCount - 1)
                    {
                        break;
                    }
                }
                // The text is passed by reference, as SaveTextToFile requires.
                return SaveTextToFile(ref strResult, _outputFile);
            }
            catch (Exception ex)
            {
                throw new Exception("Error on file generation : " + ex.Message.ToString());
            }
        }
        #endregion

        #region GenerateConsolidatedData

        /// <summary>
        /// Collapses preview rows that share the same values in every group-by field into one row
        /// per group. Each output row copies the template fields of the group's first row, holds
        /// the summed amount formatted by currency, and puts comma-joined values, with optional
        /// prefix text, into each reference field. When at least one group results, the preview is
        /// replaced by the new rows. Afterwards the error list is cleared, and header, trailer,
        /// formatting and all validations run again on the current preview.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> GroupByFields, List<string> ReferenceFields, List<string> AppendText)
        {
            #region Local Variables
            // With no group fields, the data stays as it is and nothing is re-validated.
            if (GroupByFields.Count == 0)
            {
                return;
            }

            // One slot per group field, filled by index from GroupByFields.
            string[] strGroup = new string[GroupByFields.Count == 0 ? 0 : GroupByFields.Count];
            // With no reference fields this array has zero rows, so GetUpperBound(0) is -1 and
            // every reference loop is skipped.
            string[,] strRef = new string[ReferenceFields.Count == 0 ? 0 : ReferenceFields.Count, 2];
            if (ReferenceFields.Count > 0)
            {
                strRef[0, 0] = "";
                strRef[0, 1] = "";
            }
            string s;
            List<string> _TempGroup;

            Decimal sum;

            string[] strGrpRefCsv;

            int referenceCount;
            #endregion

            #region To Generate Different Groups
            for (int i = 0; i <= GroupByFields.Count - 1; i++)
            {
                strGroup[i] = GroupByFields[i];
            }
            // AppendText pairs with ReferenceFields by index, and missing entries become empty
            // prefixes. For example, references "Invoice" and "PO" with AppendText ["INV:"] give
            // prefix "INV:" for Invoice and "" for PO.
            for (int i = 0; i <= ReferenceFields.Count - 1; i++)
            {
                if (i < AppendText.Count)
                {
                    strRef[i, 0] = AppendText[i];
                }
                else
                {
                    strRef[i, 0] = "";
                }
                strRef[i, 1] = ReferenceFields[i];
            }
            #endregion
            try
            {
                // The preview's default view is reused. Its RowFilter is changed for each group
                // below and stays set to the last group afterwards.
                _consolidatedDataView = _PreviewTable.DefaultView;
                _consolidatedData = new DataTable();

                foreach (DataColumn tableColumn in _PreviewTable.Columns)
                {
                    // Every column of the consolidated table is typed string, whatever its type in
                    // the preview, so summed amounts are stored as text.
                    _consolidatedData.Columns.Add(tableColumn.ColumnName, typeof(string));
                }

                s = string.Empty;
                _TempGroup = new List<string>();
                sum = 0;
                // One accumulator per reference field, rebuilt for each group.
                strGrpRefCsv = new string[ReferenceFields.Count];
                referenceCount = 0;

                #region Actual Data Consolidation Process
                // For example, a group field typed "currency" becomes the template key "Currency".
                // If several keys differ only by case, the last one in key order wins.
                for (int i = 0; i <= strGroup.GetUpperBound(0); i++)
                {
                    // Group field names are mapped to the template's own spelling, so later column
                    // lookups match case-insensitively entered names.
                    if (strGroup[i].Trim().Length != 0)
                    {
                        foreach (string key in TblBankFields.Keys)
                        {
                            if (key.ToUpper() == strGroup[i].ToUpper())
                            {
                                strGroup[i] = key;
                            }
                        }
                    }
                }

                // Every group name, after the mapping above, must be a TblBankFields key, or
                // consolidation stops with this exception before any row is grouped.
                foreach (string strgroup in strGroup)
                {
                    if (!TblBankFields.ContainsKey(strgroup))
                    {
                        throw new Exception("Group by field not defined in Master Template");
                    }
                }

                foreach (DataRow row in _PreviewTable.Rows)
                {
                    // Builds one DataView filter per row from its group values. Single quotes are
                    // escaped and column names bracketed. Duplicate filters collapse into one
                    // group.
                    s = "1=1";
                    foreach (string strgroup in strGroup)
                    {

                        if (HelperModule.IsNothingOrEmptyString(strgroup))
                        {
                            continue;
                        }
                        // For example, with the single group field Currency and a row in USD, s
                        // goes from "1=1" to "1=1 AND <escaped Currency> = 'USD'", and the
                        // replacement below leaves "<escaped Currency> = 'USD'".
                        s = string.Format(
                            "{0} AND {1} = '{2}'",
                            s,
                                HelperModule.EscapeSpecialCharsForColumnName(strgroup),
                                HelperModule.EscapeSingleQuote(row[strgroup].ToString()));
                    }

                    s = s
                        .Replace("1=1 AND ", "")
                        .Replace("1=1", "");

                    // Group fields that are all blank produce no filter, and such rows are dropped
                    // from the consolidated data.
                    if (s == "")
                    {
                        continue;
                    }

                    if (!HasGroupFilter(_TempGroup, s))
                    {
                        _TempGroup.Add(s);
                        // Sorting keeps the consolidated output in filter-string order, not in
                        // import order.
                        _TempGroup.Sort();
                    }
                }

                // Reference names are normalised to the template spelling in the same way as group
                // names.
                for (int i = 0; i <= strRef.GetUpperBound(0); i++)
                {
                    if (strRef[i, 1].Trim().Length != 0)
                    {
                        foreach (string key in TblBankFields.Keys)
                        {
                            if (key.ToUpper() == strRef[i, 1].ToUpper())
                            {
                                strRef[i, 1] = key;
                            }
                        }
                    }
                }

                // Blank reference names are allowed and simply skipped, while any other name must
                // be a template key.
                for (int i = 0; i <= strRef.GetUpperBound(0); i++)
                {
                    if (strRef[i, 1].Trim().Length != 0)
                    {
                        if (!TblBankFields.ContainsKey(strRef[i, 1].ToString()))
                        {
                            throw new Exception("Reference field not defined in Master Template");
                        }
                    }
                }

                foreach (string strgrp in _TempGroup)
                {
                    // The filter is cleared first so each group is selected on its own.
                    _consolidatedDataView.RowFilter = string.Empty;
                    _consolidatedDataView.RowFilter = strgrp;

                    if (_consolidatedDataView.Count > 0)
                    {
                        for (int i = 0; i <= strRef.GetUpperBound(0); i++)
                        {
                            if (strRef[i, 1] != "")
                            {
                                // Each group's accumulator restarts from its prefix, so values
                                // from the previous group are not carried over.
                                strGrpRefCsv[i] = strRef[i, 0].ToString();
                            }
                        }
                        sum = 0;
                        // Rows are visited in the view's order, and reference values are joined in
                        // that same order.
                        for (int i = 0; i <= _consolidatedDataView.Count - 1; i++)
                        {
                            // Group amounts are added as decimals. A non-numeric amount throws and
                            // aborts consolidation.
                            sum += Convert.ToDecimal(_consolidatedDataView[i][_amountFieldName].ToString());
                            // For example, prefix "INV:" and a group whose rows hold "A1" and "A2"
                            // build "INV:A1,A2,", which is cut to "INV:A1,A2" when the row is
                            // filled.
                            for (int j = 0; j <= strRef.GetUpperBound(0); j++)
                            {
                                if (strRef[j, 1].Trim().Length != 0)
                                {
                                    // Reference values from every row in the group are joined with
                                    // commas after the optional prefix text. The trailing comma is
                                    // trimmed below.
                                    strGrpRefCsv[j] = strGrpRefCsv[j] + _consolidatedDataView[i][strRef[j, 1].ToString()]?.ToString() + ",";
                                }
                            }
                        }
                    }

                    DataRow row = _consolidatedData.NewRow();

                    // All non-amount fields come from the first row of the group. Only template
                    // fields are copied, so other columns stay empty.
                    foreach (string key in TblBankFields.Keys)
                    {
                        // Copies by template key, so every template field must also be a preview
                        // column; a key without one throws and stops consolidation.
                        row[key] = _consolidatedDataView[0][key];
                        // Reset to the raw sum on every key iteration, so the final formatting
                        // uses the first row's Currency once all keys have been copied. For
                        // example, KWD amounts 1.2 and 2.3 sum to 3.5 and end as "3.500".
                        row[AmountFieldName] = sum.ToString();
                        if (row[_amountFieldName].ToString() != string.Empty)
                        {
                            switch (row["Currency"].ToString().ToUpper())
                            {
                                case "TND":// Tunisian Dinar
                                case "KWD":// Kuwaiti Dinar
                                case "BHD":// Bahraini Dinar
                                case "OMR":// Omani Rial
                                    row["Amount"] = Convert.ToDecimal(row["Amount"].ToString()).ToString("###########0.000");
                                    break;
                                case "TWD":// Taiwan, Province of China New Taiwan Dollar
                                case "JPY":// Japan Yen
                                case "KRW":// Korea, Republic of South Korean Won
                                case "VND":// Viet Nam Dong
                                case "CLP":// Chilean Peso
                                    row["Amount"] = Convert.ToDecimal(row["Amount"].ToString()).ToString("###########0");
                                    break;
                                default:
                                    row["Amount"] = Convert.ToDecimal(row["Amount"].ToString()).ToString("###########0.00");
                                    break;
                            }
                        }
                    }

                    for (int i = 0; i <= strRef.GetUpperBound(0); i++)
                    {
                        if (strRef[i, 1].Trim().Length != 0)
                        {
                            // Drops the trailing comma added after the last value.
                            row[strRef[i, 1]] = strGrpRefCsv[i].Substring(0, strGrpRefCsv[i].Length - 1);
                        }
                    }

                    _consolidatedData.Rows.Add(row);

                }

                // Recorded before the preview is replaced, so it is the number of rows that went
                // into consolidation.
                _totalRecordCount = _PreviewTable.Rows.Count;

                if (_consolidatedData.Rows.Count > 0)
                {
                    _consolidatedRecordCount = _consolidatedData.Rows.Count;
                    // The preview is replaced only when at least one group was produced.
                    _PreviewTable.Rows.Clear();
                    // The preview becomes a copy of the consolidated table, including its
                    // string-typed columns.
                    _PreviewTable = _consolidatedData.Copy();
                }
                else
                {
                    // With no groups, the preview keeps its original rows.
                    _consolidatedRecordCount = 0;
                }
                #endregion

                // Consolidated rows go back through formatting and all validations, because sums
                // can change length and decimals.
                ValidationErrors.Clear();
                // Errors found before consolidation were discarded by the Clear call above, so
                // afterwards the list reflects only this rerun.
                GenerateHeader();
                GenerateTrailer();
                // FormatOutput rounds the summed amounts first, and Validate and
                // ConversionValidation then judge the new values, including their length.
                FormatOutput();
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();
                ConversionValidation();
            }
            catch (Exception ex)
            {
                throw new Exception("Error on Consolidating records : " + ex.Message.ToString());
            }

        }
        #endregion

        #region ConverstionValidation

        /// <summary>
        /// Sets _ErrorAtMandatoryField when any numeric amount is longer, as text, than the
        /// template's DataLength for Amount. Amounts that do not parse as decimal are skipped
        /// without an error. The method never adds an error entry and never clears the flag.
        /// </summary>
        protected override void ConversionValidation()
        {
            decimal tempResult;
            tempResult = 0;
            int recordCount = 0;

            foreach (DataRow row in _PreviewTable.Rows)
            {
                if (decimal.TryParse(row[_amountFieldName].ToString(), out tempResult))
                {
                    if (IsConsolidated)
                    {
                    }
                    else
                    {
                    }


                    // Flags an amount that, once formatted, exceeds the template length. No error
                    // entry is added, only the mandatory-field flag.
                    if (row[_amountFieldName].ToString().Length > TblBankFields[_amountFieldName].DataLength.Value)
                    {
                        // For example, with DataLength 10, "12345678.90" has 11 characters and
                        // sets the flag; a minus sign and the decimal point both count toward the
                        // length.
                        _ErrorAtMandatoryField = true;
                    }
                }
                recordCount++;
            }
        }
        #endregion


        #region Validation Methods
        /// <summary>
        /// Checks the given value against the comma-separated list in the Currency field's default
        /// value, ignoring case, and returns true only on a match. Unlike the Currency check in
        /// Validate, an empty list returns false here.
        /// </summary>
        private bool IsValidSettlementAC(string cur)
        {
            bool validCurrency = false;
            if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue))
            {
                if (TblBankFields["Currency"].DefaultValue.Length > 0)
                {
                    string[] code = TblBankFields["Currency"].DefaultValue.Split(',');
                    foreach (string item in code)
                    {
                        if (cur.Equals(item, StringComparison.InvariantCultureIgnoreCase))
                        {
                            validCurrency = true;
                            break;
                        }
                    }
                }
            }
            return validCurrency;
        }

        /// <summary>
        /// A country matches by any of the codes or names in columns B, C or D, compared in upper
        /// case. Quotes are doubled to keep the literal intact.
        /// </summary>
        private bool IsValidCountry(string countryStr)
        {
            bool validCCY = false;
            string countryCode;
            bool flag = true;
            // A null argument throws here, outside the try, so the exception goes to the caller.
            countryCode = countryStr.Trim();

            countryCode = countryCode.Trim().ToUpper().Replace("'", "''");
            // For example, the input " sg " is trimmed and upper-cased to "SG" before it goes into
            // the query.
            object sqlSelectStmt = "select A from CountryCode where ((\'" + countryCode + "\' = UPPER(B)) or (\'" + countryCode + "\' = UPPER(C)) or (\'" + countryCode + "\' = UPPER(D)))";

            string outputvalue = "";
            try
            {
                // A failed lookup counts as an invalid country.
                outputvalue = HelperModule.QueryTable(sqlSelectStmt.ToString());
            }
            catch (Exception)
            {
            }

            // An empty result, whether from no match or from a failed query, means invalid.
            if (outputvalue == "")
            {
                validCCY = false;
            }
            else
            {
                validCCY = true;
            }
            return validCCY;
        }

        /// <summary>
        /// Returns true when AcNo passes the mod-97 check described below. Only uppercase letters
        /// are converted, so a lowercase letter or any other non-digit left in the text makes
        /// Int64.Parse throw, and an input shorter than four characters makes Substring throw.
        /// Neither exception is caught here.
        /// </summary>
        private bool IsValidIBANAccount(string AcNo)
        {
            bool retFlag = false;

            string ibanNumber;
            StringBuilder numericText;
            int eachIBANChar = 0;
            char converter = 'A';
            Int64 validIBAN;

            // Standard IBAN mod-97 check. The first four characters move to the end, each
            // uppercase letter A to Z becomes 10 to 35, and the resulting digit string must leave
            // remainder 1 when divided by 97.
            ibanNumber = AcNo.Substring(4) + AcNo.Substring(0, 4);
            numericText = new StringBuilder(ibanNumber);
            // Starts at 10 to pair with 'A', and converter and eachIBANChar advance together.
            eachIBANChar = 10;

            // Replaces A with 10, B with 11 and so on up to Z with 35, so the loop runs exactly 26
            // times. Only uppercase letters are matched.
            do
            {
                numericText.Replace(converter.ToString(), eachIBANChar.ToString());
                converter += (char)1;
                eachIBANChar++;
            } while (eachIBANChar <= 35);

            string tempIBAN = numericText.ToString();
            // Reduces the long number five digits at a time so every step fits in Int64. For
            // "1234567", 12345 % 97 = 26, which leaves "2667", and 2667 % 97 = 48.
            do
            {
                // Assumes at least five characters. A shorter string makes Substring throw.
                string tempPrefix = tempIBAN.Substring(0, 5);
                if (tempIBAN.Length > 5)
                {
                    // Equivalent to dropping the first five characters, which were just taken as
                    // tempPrefix.
                    tempIBAN = tempIBAN.Substring(tempIBAN.Length - (tempIBAN.Length - 5));
                }
                validIBAN = Int64.Parse(tempPrefix);
                // Prepending the remainder keeps the number congruent modulo 97 while shortening
                // the string.
                tempIBAN = (validIBAN % 97).ToString() + tempIBAN;
            } while (tempIBAN.Length > 5);

            // The last chunk has at most five digits, so it always fits in Int64.
            validIBAN = Int64.Parse(tempIBAN);
            // Remainder 1 is the only value accepted as a valid check.
            if ((validIBAN % 97) == 1)
            {
                retFlag = true;
            }
            else
            {
                retFlag = false;
            }

            return retFlag;
        }
        /// <summary>
        /// Purpose is required only for MYR amounts strictly above the threshold.
        /// </summary>
        private bool isPurposeRequired(string cur, double Amt, double sampleAmt)
        {
            // For example, MYR with Amt 50000.01 and threshold 50000 returns true. Exactly 50000,
            // or "myr" in lower case, returns false because the comparison is exact.
            if (cur.Equals("MYR") && Convert.ToDouble(Amt) > sampleAmt)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pads the string with spaces up to max_len. A longer string is left unchanged.
        /// </summary>
        private void PadTrailingSpaces(ref string src, int max_len)
        {
            int size = 0;
            int trails;
            // Negative when src is already longer, so the loop does not run. For example, "AB"
            // with 5 becomes "AB   ".
            trails = max_len - src.Length;

            for (size = 1; size <= trails; size++)
                src = src + " ";
        }

        /// <summary>
        /// Runs the same chunked mod-97 reduction, but expects an input that is already rearranged
        /// and all digits. Letters make Int64.Parse throw.
        /// </summary>
        private bool validate_iban(string myaccount)
        {
            bool validIBAN = false;
            Int64 mm97;
            string tempIBAN = myaccount;
            do
            {
                string tempPrefix = tempIBAN.Substring(0, 5);
                if (tempIBAN.Length > 5)
                {
                    tempIBAN = tempIBAN.Substring(tempIBAN.Length - (tempIBAN.Length - 5));
                }
                mm97 = Int64.Parse(tempPrefix);
                tempIBAN = (mm97 % 97).ToString() + tempIBAN;
            } while (tempIBAN.Length > 5);

            mm97 = Int64.Parse(tempIBAN);
            if ((mm97 % 97) == 1)
            {
                validIBAN = true;
            }
            else
            {
                validIBAN = false;
            }
            return validIBAN;
        }

        /// <summary>
        /// Returns an empty string when the account is unmapped or the query fails.
        /// </summary>
        private string GetCcyFromAccountCcyMapping(string accountNoStr)
        {
            // The account must match column A exactly. Single quotes are doubled so that a quote
            // in the number stays part of the literal.
            object sqlSelectStmt = "select B from AccountCcyMapping where ( A = '" + accountNoStr.Replace("'", "''") + "' )";
            string outputvalue = "";
            try
            {
                outputvalue = HelperModule.QueryTable(sqlSelectStmt.ToString());
            }
            catch (Exception)
            {
            }
            return outputvalue;
        }

        /// <summary>
        /// Returns one column of the SettlementAccountOffice row for the given account office, or
        /// an empty string when nothing matches or the query fails. colName is matched ignoring
        /// case, so "Domestic" selects column D.
        /// </summary>
        private string GetSettlementAccountOffice(string settlementAccountOffice, string colName = "")
        {
            string selectCol;
            // Unknown column names fall back to the region column B.
            switch (colName.ToUpper())
            {
                case "REGION":
                    selectCol = "B";
                    break;
                case "FOREIGN REMITTANCE":
                    selectCol = "C";
                    break;
                case "DOMESTIC":
                    selectCol = "D";
                    break;
                case "BOOK TRANSFER":
                    selectCol = "E";
                    break;
                default:
                    selectCol = "B";
                    break;
            }

            object sqlSelectStmt = "select " + selectCol + " from SettlementAccountOffice where ( A = '" + settlementAccountOffice.Replace("'", "''") + "' )";
            string outputvalue = "";
            try
            {
                outputvalue = HelperModule.QueryTable(sqlSelectStmt.ToString());
            }
            catch (Exception)
            {
            }
            return outputvalue;
        }

        private bool CheckValidISOCode(string ISOCodeIn)
        {
            // Quotes are doubled, as in the other lookups.
            object sqlSelectStmt = "select  A  from ISOCode where ( A = '" + ISOCodeIn.Replace("'", "''") + "' )";
            bool outputvalue = false;
            try
            {
                // Any non-empty query result counts as a match. A failed query counts as no match.
                outputvalue = (HelperModule.QueryTable(sqlSelectStmt.ToString())).Count() > 0;
            }
            catch (Exception)
            {
            }
            return outputvalue;
        }

        /// <summary>
        /// Returns true when the account number appears in column A of AccountCcyMapping. Validate
        /// uses it to accept a settlement account, and a query failure counts as not found.
        /// </summary>
        private bool CheckValidCcyAccount(string CcyAccountNumberIn)
        {

            object sqlSelectStmt = "select  A  from AccountCcyMapping where ( A = '" + CcyAccountNumberIn.Replace("'", "''") + "' )";
            bool outputvalue = false;
            try
            {
                // Count() here is the LINQ extension over the returned string, so it counts
                // characters and any non-empty result means found.
                outputvalue = (HelperModule.QueryTable(sqlSelectStmt.ToString())).Count() > 0;
            }
            catch (Exception)
            {
            }
            return outputvalue;
        }

        #endregion

    }
}
