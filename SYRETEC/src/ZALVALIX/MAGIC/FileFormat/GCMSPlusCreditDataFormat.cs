/*
 * Turns the rows of a shared preview DataTable of credit transactions into a comma-separated text
 * file. It does this by overriding BaseFileFormat hooks that format amounts by currency, check
 * field content and fill in the payment sector. Each step edits the same _PreviewTable rows in
 * place. GenerateOutputFormat scales and formats Amount, GenerateSectorSelection fills an empty
 * Payment Type/Sector Selection and FormatOutput rounds amounts, while Validate and
 * ConversionValidation record problems in _ValidationErrors or _ErrorAtMandatoryField.
 * GenerateConsolidatedData merges rows that share the chosen group-by values, summing Amount and
 * joining reference fields, then swaps in the merged table and reruns header, trailer, formatting
 * and validation in a fixed order. GenerateFile writes the rows out, and when the static SplitFile
 * switch is on it writes only a 1000-row slice chosen from the output file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{    
    public class GCMSPlusCreditDataFormat : BaseFileFormat
    {
        /// <summary>
        /// Returned as FileFormatName, so this string identifies the format to the base class.
        /// </summary>
        public const string OutputFormatString = "GCMSPlusCreditData";
        /// <summary>
        /// Column summed during consolidation and length-checked in ConversionValidation. It is
        /// static, so every instance shares it.
        /// </summary>
        private static string _amountFieldName = "Amount";
        /// <summary>
        /// Fields a user may edit, exposed publicly through EditableFields.
        /// </summary>
        private static string[] _editableFields = new string[] { "Record Type", "Bank Name", "Branch Name", "Account Type", "Currency", "Account No", "Account Name", "Booking Date", "Value Date", "Transaction Type Name", "Debit Credit", "Amount", "Customer Reference", "Detail Information", "Bank Reference" };
        /// <summary>
        /// The editable fields plus "Consolidate Field". The same array serves as both the group-by
        /// list and the reference list.
        /// </summary>
        private static string[] _validgroupbyFields = new string[] { "Record Type", "Bank Name", "Branch Name", "Account Type", "Currency", "Account No", "Account Name", "Booking Date", "Value Date", "Transaction Type Name", "Debit Credit", "Amount", "Customer Reference", "Detail Information", "Bank Reference","Consolidate Field" };

        /// <summary>
        /// Free-text fields that may be trimmed automatically. Currency, Account No, both dates and
        /// Amount are not in it, so their values keep their spacing.
        /// </summary>
        private static string[] _autoTrimmableFields = new string[] { "Record Type", "Bank Name", "Branch Name", "Account Type","Account Name", "Transaction Type Name", "Debit Credit", "Customer Reference", "Detail Information", "Bank Reference" };

        protected override string[] AutoTrimmableFields
        {
            get
            {
                return _autoTrimmableFields;
            }
        }

        public static string[] EditableFields
        {
            get
            {
                return _editableFields;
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
                return GCMSPlusCreditDataFormat.OutputFormatString;
            }
        }

        protected override string[] ValidGroupByFields
        {
            get
            {
                return _validgroupbyFields;
            }
        }

        protected override string[] ValidReferenceFields
        {
            get
            {
                return _validgroupbyFields;
            }
        }

        /// <summary>
        /// Static, so setting SplitFile changes the behaviour of GenerateFile for every instance
        /// until it is set again.
        /// </summary>
        private static bool _splitFile = false;
        public static bool SplitFile
        {
            get
            {
                return GCMSPlusCreditDataFormat._splitFile;
            }
            set
            {
                GCMSPlusCreditDataFormat._splitFile = value;
            }
        }

        /// <summary>
        /// Stamps the single ValueDate into every row, using the date format of the template's
        /// "Value Date" field. Uppercase D and Y become .NET lowercase day and year specifiers, so
        /// "DD/MM/YYYY" becomes "dd/MM/yyyy", while MM stays the month.
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    dr["Value Date"] = ValueDate.ToString(TblBankFields["Value Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);
                }
            }
            catch (Exception ex)
            {
                // A missing "Value Date" template entry or a bad format string ends up here,
                // wrapped with only the original message kept.
                throw new Common.MyException.MagicException(string.Format("Error on Applying Value Date: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Prepares each row for output: it adjusts a leading character in Customer Reference and
        /// turns Amount into a currency-specific fixed-decimal string. It must run at most once per
        /// table, because amounts held in cents are divided by 100 on every call.
        /// </summary>
        protected override void GenerateOutputFormat()
        {

            // j is the row index used in error messages. It starts at -1 and is raised before any
            // work, so the first row is 0 and is reported as record 1.
            int j = -1;

            string[] SGDG3Ccy = {"".Split('|')[0]};
            string curLocal = "";

            if (!TblBankFields.ContainsKey("Local Country")) { }
            else
            {
                if (TblBankFields["Local Country"].BankSampleValue != null)
                {
                    SGDG3Ccy = TblBankFields["Local Country"].BankSampleValue.Split('|');
                    curLocal = SGDG3Ccy[0].ToUpper();
                    Array.Sort(SGDG3Ccy);
                }
            }
            
               
            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    j = j + 1;

                    // A reference starting with ':' or '-' keeps its length but has that first
                    // character replaced by a space, so ":ABC" becomes " ABC".
                    if (dr["Customer Reference"].ToString() != "" && (dr["Customer Reference"].ToString().StartsWith(":")||dr["Customer Reference"].ToString().StartsWith("-"))) {
                        dr["Customer Reference"] = ' ' + dr["Customer Reference"].ToString().Substring(1);

                    }


                    // Empty amounts are left as they are. Any other value must convert to a
                    // decimal under the current culture, or a FormatException is reported against
                    // this record.
                    if (dr["Amount"].ToString() != string.Empty)
                    {
                        // When amounts are not held in dollars they are taken as cents, so "12345"
                        // becomes 123.45 before formatting.
                        if (!_DataModel.IsAmountInDollars)
                            dr["Amount"] = (Convert.ToDecimal(dr["Amount"].ToString()) / 100);

                        // Decimal places follow the currency: three for TND, KWD, BHD and OMR,
                        // none for TWD, JPY, KRW, VND and CLP, and two for any other code,
                        // including an empty one. For example 123.45 in JPY is written with no
                        // decimal part, while in USD it is written "123.45".
                        switch (dr["Currency"].ToString().ToUpper())
                        {
                            case "TND":
                            case "KWD":
                            case "BHD":
                            case "OMR":
                                dr["Amount"] = (Convert.ToDecimal(dr["Amount"].ToString())).ToString("###########0.000");
                                break;
                            case "TWD":
                            case "JPY":
                            case "KRW":
                            case "VND":
                            case "CLP":
                                dr["Amount"] = (Convert.ToDecimal(dr["Amount"].ToString())).ToString("###########0");
                                break;
                            default:
                                dr["Amount"] = (Convert.ToDecimal(dr["Amount"].ToString())).ToString("###########0.00");
                                break;
                        }
                       
                    }
                }
                
            }
            catch (ArithmeticException)
            {
                // OverflowException derives from ArithmeticException, so an amount too large for
                // decimal lands here. The message is filled with "Record ", the 1-based row number
                // and the field name "Amount".
                throw new Common.MyException.MagicException(string.Format(GCMSPlusCreditDataFormat.MsgReader.GetString("E09030180"), "Record ", j + 1, "Amount"));
            }
            catch (FormatException)
            {
                throw new Common.MyException.MagicException(string.Format(GCMSPlusCreditDataFormat.MsgReader.GetString("E09030190"), "Record ", j + 1, "Amount"));
            }
            catch (Exception ex)
            {
                // Every other failure, such as a missing Customer Reference or Currency column, is
                // rethrown as a plain Exception carrying only the original message.
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }



        }

        /// <summary>
        /// Variant of GenerateOutputFormat that only rewrites a leading ':' or '-' in Customer
        /// Reference. Amount keeps its raw value here, so any rounding is left to FormatOutput.
        /// </summary>
        protected override void GenerateOutputFormat1()
        {

            int j = -1;

            
            string[] SGDG3Ccy = { "".Split('|')[0] };
            string curLocal = "";

            if (!TblBankFields.ContainsKey("Local Country")) { }
            else
            {
                if (TblBankFields["Local Country"].BankSampleValue != null)
                {
                    SGDG3Ccy = TblBankFields["Local Country"].BankSampleValue.Split('|');
                    curLocal = SGDG3Ccy[0].ToUpper();
                    Array.Sort(SGDG3Ccy);
                }
            }

            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    j = j + 1;

                    // Same rule as in GenerateOutputFormat: the first character becomes a space
                    // and the length is kept.
                    if (dr["Customer Reference"].ToString() != "" && (dr["Customer Reference"].ToString().StartsWith(":") || dr["Customer Reference"].ToString().StartsWith("-")))
                    {
                        dr["Customer Reference"] = ' ' + dr["Customer Reference"].ToString().Substring(1);

                    }


                   
                }

               
                
            }
            catch (ArithmeticException)
            {
                throw new Common.MyException.MagicException(string.Format(GCMSPlusCreditDataFormat.MsgReader.GetString("E09030180"), "Record ", j + 1, "Amount"));
            }
            catch (FormatException)
            {
                throw new Common.MyException.MagicException(string.Format(GCMSPlusCreditDataFormat.MsgReader.GetString("E09030190"), "Record ", j + 1, "Amount"));
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }

        }
        /// <summary>
        /// Checks every preview row and records problems instead of throwing. Slash misuse in
        /// Customer Reference goes through AddValidationError, while an unlisted currency or a
        /// disallowed character adds a FileFormatError and sets _ErrorAtMandatoryField. Only
        /// unexpected failures, such as a template field with no matching column, stop the run.
        /// </summary>
        protected override void Validate()
        {

            int rowCount;
            string tempStr;
            string[] SGDG3Ccy = { "".Split('|')[0] };
            string curLocal = "";
            try
            {

                // rowCount is the 0-based index of the current row, and messages report rowCount +
                // 1.
                rowCount = 0;


                if (!TblBankFields.ContainsKey("Local Country")) { }
                else
                {
                    if (TblBankFields["Local Country"].BankSampleValue != null)
                    {
                        SGDG3Ccy = TblBankFields["Local Country"].BankSampleValue.Split('|');
                        curLocal = SGDG3Ccy[0].ToUpper();
                        Array.Sort(SGDG3Ccy);

                    }
                }
                

                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    if (dr["Customer Reference"].ToString() != "")
                    {
                        tempStr = dr["Customer Reference"].ToString();

                        // The string is known to be non-empty here, so index 0 and the last index
                        // are both valid. "/ABC" and "ABC/" are each reported once.
                        if (tempStr[0] == '/' ||
                            tempStr[tempStr.Length - 1] == '/')
                        {
                            // Column numbers in errors are 1-based: the DataTable ordinal plus 1.
                            AddValidationError("Customer Reference",
                                            _PreviewTable.Columns["Customer Reference"].Ordinal + 1,
                                            string.Format("Record: {0} Field: '{1}' must not start or end with a single slash(/).",
                                                        (rowCount + 1),
                                                        "Customer Reference"),
                                            rowCount + 1, true);
                        }

                        // Checked separately from the start/end rule, so "/A//B" produces two
                        // errors for the same record.
                        if (tempStr.Contains("//"))
                        {
                            AddValidationError("Customer Reference",
                                            _PreviewTable.Columns["Customer Reference"].Ordinal + 1,
                                            string.Format("Record: {0} Field: '{1}' must not contain double slashes(//).",
                                                        (rowCount + 1),
                                                        "Customer Reference"),
                                            rowCount + 1, true);
                        }
                    }

                    if (dr["Currency"].ToString() != "")
                    {
                        bool isValidCurr = false;
                        // The Currency template entry's DefaultValue is a comma-separated
                        // whitelist, for example "SGD,USD". When it is empty, any currency passes.
                        // Entries are compared case-insensitively but are not trimmed, so a space
                        // after a comma becomes part of the entry.
                        if (HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue) == false)
                        {
                            if (TblBankFields["Currency"].DefaultValue.Length > 0)
                            {
                                string[] tempArray = TblBankFields["Currency"].DefaultValue.Split(',');
                                foreach (string DefCur in tempArray)
                                {
                                    if (dr["Currency"].ToString().Equals(DefCur, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        isValidCurr = true;
                                        break;
                                    }
                                }

                                // The row's currency matched no whitelist entry, so it is recorded
                                // as an error at a mandatory field.
                                if (!isValidCurr)
                                {
                                    FileFormatError FFError = new FileFormatError();
                                    FFError.ColumnName = "Currency";
                                    FFError.ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1;
                                    FFError.Description = string.Format("Record: {0} Field: 'Currency' is not a valid 'Currency'.",
                                                                (rowCount + 1));
                                    FFError.RecordNo = rowCount + 1;
                                    _ValidationErrors.Add(FFError);
                                    _ErrorAtMandatoryField = true;
                                    
                                }
                            }
                        }
                    }

                    // Allowed characters are digits, ASCII letters, whitespace and / ? ( ) , . ' +
                    // : -. Any other character in a checked field makes IsMatch true.
                    Regex invalidChars = (new Regex("[^0-9A-Za-z/?(),.'+:\\-\\s]",
                                    RegexOptions.Compiled));
                    // Every template field is looked up as a row column, so each key in
                    // TblBankFields must exist in _PreviewTable or the whole validation fails.
                    foreach (string columnName in TblBankFields.Keys)
                    {

                        // The listed free-text fields are exempt from the character check. Every
                        // other field, Amount and the dates included, must use only the allowed
                        // characters.
                        switch (columnName.ToUpper())
                        {
                            case "RECORD TYPE":
                            case "BANK NAME":
                            case "BRANCH NAME":
                            case "ACCOUNT NAME":
                            case "TRANSACTION TYPE NAME":
                            case "DEBIT CREDIT":
                            case "CUSTOMER REFERENCE":
                            case "DETAIL INFORMATION":
                            case "BANK REFERENCE":
                                break;
                            
                            default:
                                // Blank or whitespace-only values are skipped, so an empty
                                // optional field never triggers the character error.
                                if (dr[columnName].ToString().Trim().Length > 0 && invalidChars.IsMatch(dr[columnName].ToString()))
                                {
                                    FileFormatError FFError = new FileFormatError();
                                    FFError.ColumnName = columnName;
                                    FFError.ColumnOrdinalNo = _PreviewTable.Columns[columnName].Ordinal + 1;
                                    FFError.Description = string.Format("Record: {0} Field: '{1}' contains invalid character.", rowCount + 1, columnName);
                                    FFError.RecordNo = rowCount + 1;
                                    _ValidationErrors.Add(FFError);
                                    _ErrorAtMandatoryField = true;
                                }
                                break;
                        }
                    };

                    // Advanced only at the end of each row, so every error in the row shares one
                    // record number.
                    rowCount = rowCount + 1;


                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error on validation : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Fills an empty Payment Type/Sector Selection with "Book Transfer", "Domestic" or
        /// "International". Rows that already have a value are left untouched. The value lists come
        /// from the BankSampleValue of the Temp1, Temp2, Local Country and Local Currency template
        /// entries, each written as '|'-separated text.
        /// </summary>
        protected override void GenerateSectorSelection()
        {
            string[] TempCcy1Ctry, TempCcy2Ctry, LocalCountry, LocalCurrency;
            bool InsideCountryA, InsideCurrencyB, InsideCountryA2, InsideCurrencyB2;
            string curLocal = "";

            try
            {
                //Auto Sector Selection
                if ((TblBankFields.ContainsKey("Temp1") ||
                TblBankFields.ContainsKey("Temp2")) &&
                  TblBankFields.ContainsKey("Payment Type/Sector Selection"))
                {
                    // These start as one-element arrays holding an empty string, so a missing list
                    // only matches rows whose value is empty; a missing Temp column reads as empty.
                    TempCcy1Ctry = "".Split('|');
                    TempCcy2Ctry = "".Split('|');
                    LocalCountry = "".Split('|');
                    LocalCurrency = "".Split('|');

                    if (TblBankFields.ContainsKey("Temp1"))
                    {
                        if (TblBankFields["Temp1"].BankSampleValue != null)
                        {
                            TempCcy1Ctry = TblBankFields["Temp1"].BankSampleValue.Split('|');
                            // HelperModule.BinarySearchCI is a binary search, so each list is
                            // sorted before it is searched.
                            Array.Sort(TempCcy1Ctry);
                        }
                    }

                    if (TblBankFields.ContainsKey("Temp2"))
                    {
                        if (TblBankFields["Temp2"].BankSampleValue != null)
                        {
                            TempCcy2Ctry = TblBankFields["Temp2"].BankSampleValue.Split('|');
                            Array.Sort(TempCcy2Ctry);
                        }
                    }

                    if (TblBankFields.ContainsKey("Local Country"))
                    {
                        if (TblBankFields["Local Country"].BankSampleValue != null)
                        {
                            LocalCountry = TblBankFields["Local Country"].BankSampleValue.Split('|');
                            // The branch is chosen from the first entry as written, before
                            // sorting. With "SINGAPORE|MALAYSIA" the country is SINGAPORE, and the
                            // sorted list becomes MALAYSIA, SINGAPORE.
                            curLocal = LocalCountry[0].ToUpper();
                            Array.Sort(LocalCountry);
                        }
                    }

                    if (TblBankFields.ContainsKey("Local Currency"))
                    {
                        if (TblBankFields["Local Currency"].BankSampleValue != null)
                        {
                            LocalCurrency = TblBankFields["Local Currency"].BankSampleValue.Split('|');
                            Array.Sort(LocalCurrency);
                        }
                    }


                    // Only the listed countries get automatic sectors. Any other first entry, or
                    // an empty one when Local Country is absent, leaves every row unchanged.
                    switch (curLocal)
                    {
                        case "INDONESIA":
                        case "SINGAPORE":
                        case "MALAYSIA":
                        case "THAILAND":
                        case "AUSTRALIA":
                        case "PHILIPPINES":

                            foreach (DataRow dr in _PreviewTable.Rows)
                            {
                                if (dr["Payment Type/Sector Selection"].ToString() == "")
                                {
                                    InsideCountryA = HelperModule.BinarySearchCI(TempCcy1Ctry, TempValue(dr, "Temp1")) >= 0;
                                    InsideCurrencyB = HelperModule.BinarySearchCI(TempCcy2Ctry, TempValue(dr, "Temp2")) >= 0;

                                    // A row is a book transfer only when its Temp1 value is in the
                                    // Temp1 list and its Temp2 value is in the Temp2 list.
                                    if (InsideCountryA & InsideCurrencyB)
                                        dr["Payment Type/Sector Selection"] = "Book Transfer";

                                    else
                                    {
                                        // Outside a book transfer, the row is Domestic only when
                                        // both its Currency and its own Local Country column are
                                        // found in the local lists. Otherwise it is International.
                                        // Both columns must exist in the table.
                                        InsideCurrencyB2 = HelperModule.BinarySearchCI(LocalCurrency, dr["Currency"].ToString()) >= 0;
                                        InsideCountryA2 = HelperModule.BinarySearchCI(LocalCountry, dr["Local Country"].ToString()) >= 0;

                                        dr["Payment Type/Sector Selection"] = (InsideCurrencyB2 & InsideCountryA2) ? "Domestic" : "International";
                                    }
                                }
                            }
                            break;

                        // For Vietnam the row's currency is ignored: a local country alone makes
                        // the row Domestic.
                        case "VIETNAM":

                            foreach (DataRow dr in _PreviewTable.Rows)
                            {
                                if (dr["Payment Type/Sector Selection"].ToString() == "")
                                {
                                    InsideCountryA = HelperModule.BinarySearchCI(TempCcy1Ctry, TempValue(dr, "Temp1")) >= 0;
                                    InsideCurrencyB = HelperModule.BinarySearchCI(TempCcy2Ctry, TempValue(dr, "Temp2")) >= 0;

                                    if (InsideCountryA & InsideCurrencyB)
                                        dr["Payment Type/Sector Selection"] = "Book Transfer";

                                    else
                                    {
                                        InsideCountryA2 = HelperModule.BinarySearchCI(LocalCountry, dr["Local Country"].ToString()) >= 0;
                                        dr["Payment Type/Sector Selection"] = InsideCountryA2 ? "Domestic" : "International";
                                    }
                                }
                            }

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing Local Country column, is rethrown with only its
                // message kept.
                throw new Exception("Error on generating Sector Selection : " + ex.Message.ToString());
            }

        }



        /// <summary>
        /// Rounds and reformats Amount by currency, using the same decimal places as
        /// GenerateOutputFormat. It runs only when the template has a Currency field, and only on
        /// non-blank amounts that HelperModule.IsNumeric accepts, so other amounts stay as they are
        /// for validation to catch.
        /// </summary>
        protected override void FormatOutput()
        {
            int rowCount = 0;
            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    if (TblBankFields.ContainsKey("Currency") == true)
                    {
                        if (dr["Amount"].ToString().Trim() != string.Empty && HelperModule.IsNumeric(dr["Amount"].ToString().Trim()) == true)
                        {
                            switch (dr["Currency"].ToString().ToUpper())
                            {
                                case "TND":
                                case "KWD":
                                case "BHD":
                                case "OMR":
                                    // Math.Round on a decimal rounds halves to even by default, so
                                    // for example 10.125 in USD becomes 10.12 and 10.135 becomes
                                    // 10.14, before the format string fixes the digit count.
                                    dr["Amount"] = Math.Round(Convert.ToDecimal(dr["Amount"].ToString()), 3).ToString("###########0.000");
                                    break;
                                case "TWD":
                                case "JPY":
                                case "KRW":
                                case "VND":
                                case "CLP":
                                    dr["Amount"] = Math.Round(Convert.ToDecimal(dr["Amount"].ToString()), 0).ToString("###########0");
                                    break;
                                default:
                                    dr["Amount"] = Math.Round(Convert.ToDecimal(dr["Amount"].ToString()), 2).ToString("###########0.00");
                                    break;
                            }
                        }
                    }
                    rowCount = rowCount + 1;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error on Conversion : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Builds the whole output as one string and hands it to SaveTextToFile. Each row is a
        /// comma-separated line of the template fields that are marked as detail fields. Lines end
        /// in CRLF except the last one written. The master template must be exactly
        /// MasterTemplateNonFixed; any other type, derived types included, is rejected.
        /// </summary>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {

            string strFile = string.Empty;
            string dataRow = string.Empty;
            int rowCount = 0;
            int recSplitCount = 0;
            int recCount;
            string TextQualifier;

            try
            {

                MasterTemplateNonFixed objMasterTemplate;

                if (_objMaster.GetType() == typeof(MasterTemplateNonFixed))
                {
                    objMasterTemplate = (MasterTemplateNonFixed)_objMaster;
                }
                else
                {
                    throw new Exception("Invalid master Template");
                }
                // The enclosure character, trimmed, wraps every value when present. Otherwise
                // values are written bare.
                if (HelperModule.IsNothingOrEmptyString(objMasterTemplate.EnclosureCharacter))
                {
                    TextQualifier = "";
                }
                else
                {
                    TextQualifier = objMasterTemplate.EnclosureCharacter.Trim();
                }
                // In split mode the digit right after the first '_' in the output path selects a
                // 1000-row slice. For "out_2", recSplitCount is 2 and recCount is min(rows, 2000),
                // so rows 1000 to 1999 are written. A non-digit there makes Convert.ToInt32 throw.
                if (_splitFile && _outputFile.Contains("_"))
                {
                    recSplitCount = Convert.ToInt32(_outputFile.Substring(_outputFile.IndexOf("_") + 1, 1));
                    recCount = _PreviewTable.Rows.Count < (recSplitCount * 1000) ? _PreviewTable.Rows.Count : (recSplitCount * 1000);

                }
                else
                {
                    // Without splitting, recSplitCount stays 0, so the threshold below is -1000
                    // and every row is written.
                    recCount = _PreviewTable.Rows.Count;

                }
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    // Rows before the slice start, (recSplitCount - 1) * 1000, are skipped but
                    // still counted.
                    if(rowCount >= ((recSplitCount*1000)-1000))
                    {
                        dataRow = "";
                        int col = 0;
                        foreach (string columnName in TblBankFields.Keys)
                        {
                            if (TblBankFields[columnName].Detail.ToUpper() != "NO")
                            {
                                // col counts every template key, detail or not, so only the first
                                // 30 keys of TblBankFields can be written.
                                if (col < 30)
                                {
                                    // A Remittance Amount is rounded by magnitude and its sign is
                                    // put back from the original text. For example -12.345 in USD
                                    // gives temp 12.345, rounded half-to-even to 12.34, and is
                                    // written "-12.34".
                                    if (columnName.ToUpper() == "Remittance Amount".ToUpper())
                                    {
                                        decimal temp = Math.Abs(Convert.ToDecimal(dr["Remittance Amount"].ToString()));
                                        switch (dr["Currency"].ToString().ToUpper())
                                        {
                                            case "TND":
                                            case "KWD":
                                            case "BHD":
                                            case "OMR":
                                                if (dr["Remittance Amount"].ToString().StartsWith("-"))
                                                {
                                                    dr["Remittance Amount"] = "-" + Math.Round(temp, 3).ToString("###########0.000");
                                                }
                                                else
                                                {
                                                    dr["Remittance Amount"] = Math.Round(temp, 3).ToString("###########0.000");
                                                }

                                                break;
                                            case "TWD":
                                            case "JPY":
                                            case "KRW":
                                            case "VND":
                                            case "CLP":
                                                if (dr["Remittance Amount"].ToString().StartsWith("-"))
                                                {
                                                    dr["Remittance Amount"] = "-" + Math.Round(temp).ToString("###########0");

                                                }
                                                else
                                                {
                                                    dr["Remittance Amount"] = Math.Round(temp).ToString("###########0");
                                                }

                                                break;
                                            default:
                                                if (dr["Remittance Amount"].ToString().StartsWith("-"))
                                                {
                                                    dr["Remittance Amount"] = "-" + Math.Round(temp, 2).ToString("###########0.00");
                                                }
                                                else
                                                {
                                                    dr["Remittance Amount"] = Math.Round(temp, 2).ToString("###########0.00");
                                                }
                                                break;
                                        }
                                    }
                                    // "Consolidate Field" is never written, although it is a valid
                                    // group-by field.
                                    if (!columnName.Equals("Consolidate Field"))
                                    {
                                        if (TextQualifier.Trim() == string.Empty)
                                        {
                                            if ((dataRow == ""))
                                            {
                                                dataRow += dr[columnName].ToString();
                                            }
                                            else
                                            {
                                                dataRow = dataRow + ',' + dr[columnName].ToString();
                                            }
                                        }
                                        else
                                        {
                                            if ((dataRow == ""))
                                            {
                                                // Values are wrapped in the qualifier as they are. A
                                                // qualifier character inside a value is not doubled.
                                                dataRow = dataRow + TextQualifier + dr[columnName].ToString() + TextQualifier;
                                            }
                                            else
                                            {
                                                dataRow = dataRow + ',' + TextQualifier + dr[columnName].ToString() + TextQualifier;
                                            }
                                        }
                                    }
                                }
                            }
                            col++;

                        }
                        // The last row of the run, index recCount - 1, gets no trailing line
                        // break.
                        if (!(rowCount == (recCount - 1)))
                        {
                            strFile = strFile + dataRow + "\r\n";
                        }
                        else
                        {
                            strFile = strFile + dataRow;
                        }
                    }
                    rowCount = rowCount + 1;
                    // Stops once recCount rows have been passed, which ends a split slice at its
                    // upper bound.
                    if (rowCount > (recCount - 1))
                    {
                        break;
                    }
                }
                // Writes the file through SaveTextToFile and returns its result.
                return SaveTextToFile(ref strFile, _outputFile);
            }

            catch (Exception ex)
            {
                throw new Exception("Error on file generation : " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Merges rows that share the same values in the GroupByFields. Each merged row takes its
        /// columns from the first row of its group, the summed Amount, and for each reference field
        /// the group's values joined with commas and prefixed by the matching AppendText entry. The
        /// merged table then replaces _PreviewTable, and formatting and validation are rerun on it.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> GroupByFields, List<string> ReferenceFields, List<string> AppendText)
        {
            // Without group-by fields nothing is merged, and the preview table and its errors stay
            // as they were.
            if (GroupByFields.Count == 0)
            {
                return;
            }
            string[] _consolidatedDataFields = new string[(GroupByFields.Count == 0) ? 0 : GroupByFields.Count];
            string[,] _consolidatedReferenceFields = new string[(ReferenceFields.Count == 0) ? 0 : ReferenceFields.Count, 2];
            if (ReferenceFields.Count > 0)
            {
                _consolidatedReferenceFields[0, 0] = "";
                _consolidatedReferenceFields[0, 1] = "";
            }

            for (int i = 0; i <= GroupByFields.Count - 1; i++)
            {
                _consolidatedDataFields[i] = GroupByFields[i];
            }

            // Reference field i is paired with AppendText[i] as its prefix. When AppendText is
            // shorter, the extra fields get an empty prefix.
            for (int i = 0; i <= ReferenceFields.Count - 1; ++i)
            {
                if (i < AppendText.Count)
                {
                    _consolidatedReferenceFields[i, 0] = AppendText[i];
                }
                else
                {
                    _consolidatedReferenceFields[i, 0] = "";
                }

                _consolidatedReferenceFields[i, 1] = ReferenceFields[i];
            }

            string _strFilter = string.Empty;
            var _filterOptions = new List<string>();
            decimal totalAmount = 0;
            string[] RefTemp = new string[ReferenceFields.Count];

            try
            {

                _consolidatedDataView = _PreviewTable.DefaultView;
                _consolidatedData = new DataTable();

                // Every column of the merged table is a string, which the (string) casts on Amount
                // below rely on.
                foreach (DataColumn dc in _PreviewTable.Columns)
                {
                    _consolidatedData.Columns.Add(dc.ColumnName, typeof(string));
                }


                // Names are rewritten to the casing used in TblBankFields, so "currency" matches
                // the "Currency" key.
                for (var i = 0; i <= _consolidatedDataFields.GetUpperBound(0); i++)
                {
                    if (_consolidatedDataFields[i].Trim().Length != 0)
                    {
                        foreach (string col in TblBankFields.Keys)
                        {
                            if (col.ToUpper() == _consolidatedDataFields[i].ToUpper())
                            {
                                _consolidatedDataFields[i] = col;
                            }
                        }
                    }
                }

                // Each group-by name, after normalising, must be a template key; otherwise the
                // whole consolidation fails.
                foreach (string str in _consolidatedDataFields)
                {
                    if (TblBankFields.ContainsKey(str) == false)
                    {
                        throw new Exception("Group by field not defined in Master Template");
                    }
                }

                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    // The filter starts as "1=1" so each condition can be appended with " AND ".
                    // The prefix is stripped afterwards, leaving conditions such as Currency =
                    // 'USD' AND Account No = '123', with names and quotes escaped by HelperModule.
                    _strFilter = "1=1";
                    foreach (string fieldname in _consolidatedDataFields)
                    {
                        if (HelperModule.IsNothingOrEmptyString(fieldname))
                        {
                            continue;
                        }
                        _strFilter = string.Format("{0} AND {1} = '{2}'", _strFilter, HelperModule.EscapeSpecialCharsForColumnName(fieldname), HelperModule.EscapeSingleQuote(dr[fieldname].ToString()));
                    }

                    _strFilter = _strFilter.Replace("1=1 AND ", "");
                    _strFilter = _strFilter.Replace("1=1", "");

                    // A row whose group-by names are all blank gives an empty filter and is left
                    // out of every group.
                    if (_strFilter == "")
                    {
                        continue;
                    }
                    else if (!HasGroupFilter(_filterOptions, _strFilter))
                    {
                        // Each distinct filter is kept once, which defines one output row per
                        // group. Sorting fixes the order of the merged rows.
                        _filterOptions.Add(_strFilter);
                        _filterOptions.Sort();
                    }
                }

                for (var i = 0; i <= _consolidatedReferenceFields.GetUpperBound(0); i++)
                {
                    if (_consolidatedReferenceFields[i, 1].Trim().Length != 0)
                    {
                        foreach (string col in TblBankFields.Keys)
                        {
                            if (col.ToUpper() == _consolidatedReferenceFields[i, 1].ToUpper())
                            {
                                _consolidatedReferenceFields[i, 1] = col;
                            }
                        }
                    }
                }


                // Non-blank reference names must also be template keys.
                for (var i = 0; i <= _consolidatedReferenceFields.GetUpperBound(0); i++)
                {
                    if (_consolidatedReferenceFields[i, 1].Trim().Length != 0)
                    {
                        if (!TblBankFields.ContainsKey(_consolidatedReferenceFields[i, 1].ToString()))
                        {
                            throw new Exception("Reference field not defined in Master Template");
                        }
                    }
                }


                foreach (string _strFilter2 in _filterOptions)
                {
                    // The view is built on the preview table's DefaultView, so each filter selects
                    // the original rows of one group.
                    _consolidatedDataView.RowFilter = string.Empty;
                    _consolidatedDataView.RowFilter = _strFilter2;
                    if (_consolidatedDataView.Count > 0)
                    {
                        for (var x = 0; x <= _consolidatedReferenceFields.GetUpperBound(0); x++)
                        {
                            if (_consolidatedReferenceFields[x, 1] != "")
                            {
                                // Each group's reference text starts from its prefix. Values are
                                // appended with a trailing comma, which is trimmed when the row is
                                // built.
                                RefTemp[x] = _consolidatedReferenceFields[x, 0].ToString();
                            }
                        }
                        totalAmount = 0;
                        foreach (DataRowView r in _consolidatedDataView)
                        {
                            // The group total is the decimal sum of every member's Amount text,
                            // for example "10.50" + "4.25" = 14.75. A non-numeric amount aborts
                            // consolidation.
                            totalAmount = totalAmount + Convert.ToDecimal(r[_amountFieldName].ToString());
                            for (var x = 0; x <= _consolidatedReferenceFields.GetUpperBound(0); x++)
                            {
                                if (_consolidatedReferenceFields[x, 1].Trim().Length != 0)
                                {
                                    RefTemp[x] = RefTemp[x] + r[_consolidatedReferenceFields[x, 1].ToString()] + ",";
                                }
                            }
                        }
                    }

                    // Columns are copied from the first row of the group.
                    DataRow newRow = _consolidatedData.NewRow();
                    foreach (string col in TblBankFields.Keys)
                    {
                        newRow[col] = _consolidatedDataView[0][col];
                        // Amount is reset to the total and reformatted on each pass of this loop.
                        // The value kept is the one formatted on the last pass, after Currency has
                        // been copied, so 14.75 in JPY is written with no decimals and in USD as
                        // "14.75".
                        newRow[GCMSPlusCreditDataFormat._amountFieldName] = totalAmount.ToString();
                        if (newRow[GCMSPlusCreditDataFormat._amountFieldName].ToString() != string.Empty)
                        {
                            switch (newRow["Currency"].ToString().ToUpper())
                            {
                                case "TND":
                                case "KWD":
                                case "BHD":
                                case "OMR":
                                    newRow[GCMSPlusCreditDataFormat._amountFieldName] = (Convert.ToDecimal((string)newRow[GCMSPlusCreditDataFormat._amountFieldName])).ToString("###########0.000");
                                    break;
                                case "TWD":
                                case "JPY":
                                case "KRW":
                                case "VND":
                                case "CLP":
                                    newRow[GCMSPlusCreditDataFormat._amountFieldName] = (Convert.ToDecimal((string)newRow[GCMSPlusCreditDataFormat._amountFieldName])).ToString("###########0");
                                    break;
                                default:
                                    newRow[GCMSPlusCreditDataFormat._amountFieldName] = (Convert.ToDecimal((string)newRow[GCMSPlusCreditDataFormat._amountFieldName])).ToString("###########0.00");
                                    break;
                            }
                        }
                    }
                    for (var x = 0; x <= _consolidatedReferenceFields.GetUpperBound(0); x++)
                    {
                        if (_consolidatedReferenceFields[x, 1].Trim().Length != 0)
                        {
                            // Drops the trailing comma, so prefix "REF:" with members "A" and "B"
                            // gives "REF:A,B".
                            newRow[_consolidatedReferenceFields[x, 1]] = RefTemp[x].Substring(0, RefTemp[x].Length - 1);
                        }
                    }
                    _consolidatedData.Rows.Add(newRow);
                }
                // _totalRecordCount keeps the pre-merge row count. The preview table is replaced
                // only when at least one merged row exists.
                _totalRecordCount = _PreviewTable.Rows.Count;
                if (_consolidatedData.Rows.Count > 0)
                {
                    _consolidatedRecordCount = _consolidatedData.Rows.Count;
                    _PreviewTable.Rows.Clear();

                    _PreviewTable = _consolidatedData.Copy();
                }
                else
                {
                    _consolidatedRecordCount = 0;
                }
                // The order is deliberate: errors are cleared, header and trailer are rebuilt,
                // amounts are reformatted, and only then are lengths, mandatory fields, content
                // and amount lengths checked on the merged rows.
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
                throw new Exception("Error on Consolidating records : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sets _ErrorAtMandatoryField when a numeric Amount string is longer than the Amount
        /// field's DataLength in the template. No error entry is added. For example "12345678.90"
        /// has 11 characters and fails a length of 10. Non-numeric amounts are skipped here.
        /// </summary>
        protected override void ConversionValidation()
        {
            decimal TempValue;
            TempValue = default(decimal);
            int rowCount = 0;
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                if (decimal.TryParse(dr[_amountFieldName].ToString(), out TempValue))
                {
                    if (dr[_amountFieldName].ToString().Length > TblBankFields[_amountFieldName].DataLength.Value)
                    {
                        _ErrorAtMandatoryField = true;
                    }
                }
                rowCount++;
            }


        }

        /// <summary>
        /// Returns true only when cur matches, ignoring case, one comma-separated entry of the
        /// Currency field's DefaultValue. An empty default list gives false.
        /// </summary>
        private bool IsValidSettlementAC(string cur)
        {

            bool isValidCurr = false;
            if (HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue) == false)
            {
                if (TblBankFields["Currency"].DefaultValue.Length > 0)
                {
                    string[] tempArray = TblBankFields["Currency"].DefaultValue.Split(',');
                    foreach (string DefCur in tempArray)
                    {
                        if (cur.Equals(DefCur, StringComparison.InvariantCultureIgnoreCase))
                        {
                            isValidCurr = true;
                            break;
                        }

                    }
                }
            }

            return isValidCurr;
        }


        /// <summary>
        /// Applies the mod-97 account check: the first four characters are moved to the end,
        /// uppercase letters become numbers, and the digit string must leave remainder 1 when
        /// divided by 97. AcNo needs at least four characters, and any character other than a digit
        /// or an uppercase letter makes long.Parse throw.
        /// </summary>
        private bool IsValidIBANAccount(string AcNo)
        {

            bool isValid = false;
            string input;
            var output = new StringBuilder();
            int y = 0;
            char x = 'A';
            input = (AcNo.Substring(4) + AcNo.Substring(0, 4));
            output = new StringBuilder(input);

            // A becomes 10, B becomes 11 and so on up to Z as 35, so "GB" turns into "1611".
            for (y = 10; y <= 35; y++)
            {
                output.Replace(x.ToString(), y.ToString());
                x += (char)1;
            }

            long L;
            string temp = output.ToString();

            //keep dividing 
            do
            {
                // Long division in five-digit chunks keeps every value within a long. For
                // "1234567": 12345 % 97 = 26, so temp becomes "2667", and 2667 % 97 = 48, which is
                // 1234567 % 97.
                string t = temp.Substring(0, 5);

                if (temp.Length > 5)
                {
                    // ignore the first 5 numbers.
                    temp = temp.Substring(temp.Length - (temp.Length - 5));
                }
                L = long.Parse(t);

                //get the remainder and add it back to t
                temp = (L % 97).ToString() + temp;

            } while (temp.Length > 5);
            L = long.Parse(temp);

            // if the divisor is 1, then it is a valid IBAN number.
            if ((L % 97) == 1)
            {
                // Remainder 1 is the only passing value of the mod-97 check.
                isValid = true;
            }
            else
            {
                isValid = false;
            }

            return isValid;

        }



        /// <summary>
        /// Returns true only for currency "MYR", matched case-sensitively, with Amt strictly
        /// greater than sampleAmt.
        /// </summary>
        private bool isPurposeRequired(string cur, double Amt, double sampleAmt)
        {

            if (cur.Equals("MYR") && Convert.ToDouble(Amt) > sampleAmt)
                return true;

            {
                return false;
            }

        }



        /// <summary>
        /// Appends spaces to src until it reaches max_len. A string already at or over max_len is
        /// left unchanged.
        /// </summary>
        private void PadTrailingSpaces(ref string src, int max_len)
        {
            int i = 0;
            int padLen = max_len - src.Length;

            for (i = 1; i <= padLen; i++)
            {
                src = src + " ";
            }

        }

        /// <summary>
        /// The same chunked mod-97 remainder check as IsValidIBANAccount, applied to a string that
        /// must already be all digits.
        /// </summary>
        private bool validate_iban(string myaccount)
        {
            bool isValid = false;
            long L;
            string temp = myaccount;

            //keep dividing 
            do
            {
                string t = temp.Substring(0, 5);

                if (temp.Length > 5)
                {
                    // ignore the first 5 numbers.
                    temp = temp.Substring(temp.Length - (temp.Length - 5));
                }
                L = long.Parse(t);

                //get the remainder and add it back to t
                temp = (L % 97).ToString() + temp;

            } while (temp.Length > 5);
            L = long.Parse(temp);

            // if the divisor is 1, then it is a valid IBAN number.
            if ((L % 97) == 1)
            {
                isValid = true;
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }


        /// <summary>
        /// Field names listed as mandatory. Compared with the editable list it leaves out Record
        /// Type, Branch Name, Account Type and Transaction Type Name.
        /// </summary>
        private string[] MandatoryFields = new string[] { "Bank Name", "Currency", "Account No", "Account Name", "Booking Date", "Value Date", "Debit Credit", "Amount", "Customer Reference", "Detail Information", "Bank Reference" };

    }
}
