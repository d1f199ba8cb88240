/*
 * Turns a table of payment rows into a bank upload file. The file has one header line, built from
 * the first row, and one record line per payment, with fields joined by "|". The file can then be
 * encrypted with GnuPG. The overridden steps work on the shared _PreviewTable and use
 * TblBankFields for lengths, date formats and sample values. The validators add errors through
 * AddValidationError rather than throwing. GenerateOutputFormat and GenerateOutputFormat1
 * normalise amounts, totals and sequence numbers and then call FormatOutput.
 * GenerateConsolidatedData groups rows, replaces _PreviewTable and runs the header, formatting and
 * validation steps again. GenerateFile writes the result.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Column names are plain strings shared by the static arrays at the end of the class, the
    /// TblBankFields keys and the _PreviewTable columns. Renaming a column in one place without the
    /// others makes the row indexers throw, and every method here wraps that in its own error
    /// message.
    /// </summary>
    public class OMAKASEFormatII : BaseFileFormat
    {
        #region Private Variables

        /// <summary>
        /// Holds a table named "TPayment", built by SetupPTable: one string "ID" column, then every
        /// payment record column in output order.
        /// </summary>
        private DataTable _tblPayment;
        private DataTable _tblPaymentSrc;

        #endregion

        #region Public Constants

        /// <summary>
        /// Returned by FileFormatName as the display name of this format.
        /// </summary>
        public const string OutputFormatString = "Mr.Omakase India II";

        #endregion

        #region Static Properties

        /// <summary>
        /// Gets Value Date is Same For All Records
        /// </summary>
        public static bool IsSameDateValue { get { return _IsSameDateValue; } }

        /// <summary>
        /// Only free-text fields are listed here, such as contact, names, remarks, addresses,
        /// references, mailing and reserve fields. Codes, dates and amounts are not listed, so they
        /// reach the validators with whatever spaces they came with.
        /// </summary>
        protected override string[] AutoTrimmableFields
        {
            get
            {
                return _autoTrimmableFields;
            }
        }

        /// <summary>
        /// Gets The Editable Fields
        /// </summary>
        public static string[] EditableFields { get { return _editableFields; } }

        /// <summary>
        /// Gets Amount Field Name
        /// </summary>
        protected override string AmountFieldName { get { return ""; } }

        /// <summary>
        /// Returns the same text as OutputFormatString, so changing the constant also changes the
        /// format name reported to the base class.
        /// </summary>
        protected override string FileFormatName
        {
            get
            {
                return OutputFormatString;
            }
        }

        /// <summary>
        /// This list has the same 30 record columns, in the same order, as _fieldsPaymentRecord and
        /// _editableFields. Header columns such as Account No or Value Date cannot be chosen as
        /// group-by fields.
        /// </summary>
        protected override string[] ValidGroupByFields { get { return _validgroupbyFields; } }

        /// <summary>
        /// Reference fields share the group-by list, so any record column can be grouped on or
        /// concatenated in GenerateConsolidatedData.
        /// </summary>
        protected override string[] ValidReferenceFields { get { return _validgroupbyFields; } }

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// The payment table is built at construction, so its column set always matches
        /// _fieldsPaymentRecord as that static array stands when the object is created.
        /// </summary>
        public OMAKASEFormatII()
        {
            SetupPTable();
        }

        #endregion

        #region Public Static Methods
        #endregion

        #region Overriden Methods

        /// <summary>
        /// Builds _Header from the first preview row only, taking the _headerfields values in their
        /// array order. Each value is followed by "|", and the trailing "|" is cut off. For values
        /// H, 1234, 0 the text grows to "H|1234|0|" and ends as "H|1234|0". After the loop "\r\n"
        /// is added, so with no rows the header is just a line break. GenerateFile places this text
        /// before the first record line.
        /// </summary>
        protected override void GenerateHeader()
        {
            _Header = string.Empty;
            foreach (DataRow _row in _PreviewTable.Rows)
            {
                foreach (var field in _headerfields)
                {
                    _Header += _row[field].ToString();
                    // The separator is appended only once _Header already holds text, so it goes
                    // after the value just added, not before it.
                    _Header += (_Header == string.Empty) ? "" : "|";
                }
                if (_Header.EndsWith("|"))
                    _Header = _Header.Substring(0, _Header.Length - 1);

                // The break stops after the first row, because the header values are read only
                // from row 0 and the other rows are ignored.
                break;
            }
            // Added outside the loop, so the header always ends with a line break even when the
            // table is empty.
            _Header += "\r\n";
        }

        /// <summary>
        /// Writes the chosen ValueDate into the first row only, because the header is read from row
        /// 0 alone. Any failure, such as a missing "Value Date" entry or a bad pattern, is rethrown
        /// as MagicException with the original message.
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                foreach (DataRow _row in _PreviewTable.Rows)
                {
                    // The bank date format uses capital letters and is turned into a .NET pattern
                    // by changing D to d and Y to y. For example, "DDMMYYYY" becomes "ddMMyyyy",
                    // and the value is formatted with the en-US culture from HelperModule.
                    _row["Value Date"] = ValueDate.ToString(TblBankFields["Value Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);
                    break;
                }
            }
            catch (Exception er)
            {
                throw new Common.MyException.MagicException(string.Format("Error on Applying Value Date: {0}", er.Message));
            }
        }

        /// <summary>
        /// Rewrites every preview row into the form the file needs. On row 0 it normalises header
        /// values. On every row it formats amounts and puts "0.00" in empty optional amounts. It
        /// blanks the fields that do not belong to the row's transaction type, fills defaults for
        /// Notice By and Commission Charge To, and cleans text fields for types 1, 2 and A. Both
        /// output generators and GenerateConsolidatedData call it, so it must be safe to run on
        /// rows it has already formatted.
        /// </summary>
        protected override void FormatOutput()
        {
            string strDelimiters = string.Empty;
            int _recordCount = 0;
            decimal _transactionamount = 0;
            List<string> filterchr = new List<string>();
            // These are the start positions of six 35-character blocks of the remark (0, 35, ...
            // 175). Only the character at the start of each block is checked for ':' or '-' below.
            int[] charpos = { 0, 35, 70, 105, 140, 175 };

            foreach (DataRow _row in _PreviewTable.Rows)
            {
                // Only the first row holds the header values that GenerateHeader reads, so header
                // defaults are applied only there.
                if (_recordCount == 0)
                {
                    if (!HelperModule.IsNothingOrEmptyString(_row["Contact Person"].ToString()))
                        _row["Contact Person"] = _row["Contact Person"].ToString().ToUpper();

                    // An empty record count defaults to the number of preview rows. For example, a
                    // table of 12 rows writes 12.
                    if (HelperModule.IsNothingOrEmptyString(_row["No. of Record"].ToString()))
                        _row["No. of Record"] = _PreviewTable.Rows.Count;

                    // After consolidation _consolidatedRecordCount holds the number of grouped
                    // rows. A larger count, such as 12 against 4 groups, is cut down to 4. When
                    // the count is zero the value is left as it is.
                    if ((_consolidatedRecordCount > 0) && (Convert.ToInt32(_row["No. of Record"]) > _consolidatedRecordCount))
                        _row["No. of Record"] = _consolidatedRecordCount;

                    if ((_row["Total Amount"] != "") && (decimal.TryParse(_row["Total Amount"].ToString(), out _transactionamount)))
                    {
                        _row["Total Amount"] = FormatAmount(Convert.ToDecimal(_row["Total Amount"].ToString()));
                    }

                    if (HelperModule.IsNothingOrEmptyString(_row["Debit Type"].ToString()))
                        _row["Debit Type"] = "0";  //default debit transaction charge to remitter
                }

                #region Format Output
                //transaction amount
                if ((_row["Transaction Amount"] != "") && (decimal.TryParse(_row["Transaction Amount"].ToString(), out _transactionamount)))
                {
                    // The minus sign and thousands separators are removed before formatting, so
                    // "-1,250.5" passes the parse above and is written as "1250.50". The file
                    // amount is therefore always unsigned.
                    _row["Transaction Amount"] = _row["Transaction Amount"].ToString().Replace("-", "").Replace(",", "");
                    _row["Transaction Amount"] = FormatAmount(Convert.ToDecimal(_row["Transaction Amount"].ToString()));
                }

                //VAT Amount
                if ((_row["VAT Amount-P"] != "") && (decimal.TryParse(_row["VAT Amount-P"].ToString(), out _transactionamount)))
                {
                    _row["VAT Amount-P"] = FormatAmount(Convert.ToDecimal(_row["VAT Amount-P"].ToString()));
                }
                else
                {
                    // Empty or unparseable VAT values become "0.00". These three amount fields are
                    // mandatory in ValidateMandatoryFields, so the default keeps them from failing
                    // there.
                    _row["VAT Amount-P"] = "0.00";
                }

                //Dicount Amount
                if ((_row["Discount Amount"] != "") && (decimal.TryParse(_row["Discount Amount"].ToString(), out _transactionamount)))
                {
                    _row["Discount Amount"] = FormatAmount(Convert.ToDecimal(_row["Discount Amount"].ToString()));
                }
                else
                {
                    _row["Discount Amount"] = "0.00";
                }

                //Invoice Amount
                if ((_row["Invoice Amount-P"] != "") && (decimal.TryParse(_row["Invoice Amount-P"].ToString(), out _transactionamount)))
                {
                    _row["Invoice Amount-P"] = FormatAmount(Convert.ToDecimal(_row["Invoice Amount-P"].ToString()));
                }
                else
                {
                    _row["Invoice Amount-P"] = "0.00";
                }

                #endregion

                // Types 5, 6 and 7 are payee-based, so the beneficiary bank and account columns
                // are cleared. Every other type, including an empty or unknown type, clears both
                // payee names instead.
                switch (_row["Transaction Type"].ToString())
                {
                    case "5":
                    case "6":
                    case "7":
                        _row["Beneficiary Bank Branch IFSC Code"] = "";
                        _row["Beneficiary Bank Name"] = "";
                        _row["Beneficiary Branch Name"] = "";
                        _row["Beneficiary A/C No."] = "";
                        _row["Beneficiary Name"] = "";
                        break;

                    default:
                        _row["Payee Name-1"] = "";
                        _row["Payee Name-2"] = "";
                        break;

                }

                // Defaults fill empty values with "01" and "A". These are values that Validate
                // accepts for Notice By and Commission Charge To.
                if (HelperModule.IsNothingOrEmptyString(_row["Notice By"]))
                {
                    _row["Notice By"] = "01";
                }

                if (HelperModule.IsNothingOrEmptyString(_row["Commission Charge To"]))
                {
                    _row["Commission Charge To"] = "A";

                }

                // Text clean-up runs only for transaction types 1, 2 and A. For other types the
                // name, remark, address and reference fields are written unchanged.
                switch (_row["Transaction Type"].ToString())
                {
                    case "1":
                    case "2":
                    case "A":
                        if (!HelperModule.IsNothingOrEmptyString(_row["Beneficiary Name"]))
                        {
                            // A leading ':' or '-' is replaced by a space rather than removed, so
                            // the field keeps its length. For example, "-ABC" becomes " ABC".
                            if (_row["Beneficiary Name"].ToString().StartsWith(":") || _row["Beneficiary Name"].ToString().StartsWith("-")) //Build 3
                                _row["Beneficiary Name"] = " " + _row["Beneficiary Name"].ToString().Remove(0, 1);

                            // ReplaceNonPermitCharWithSpace also swaps each character one for one,
                            // so the cleaned name still fits the length the bank allows.
                            _row["Beneficiary Name"] = ReplaceNonPermitCharWithSpace(_row["Beneficiary Name"].ToString()); //Build 3
                        }

                        if (!HelperModule.IsNothingOrEmptyString(_row["Remark / Sender to Receiver Information"]))
                        {
                            string strRemark = _row["Remark / Sender to Receiver Information"].ToString();

                            // Each block start inside the remark is checked. For a remark of 40
                            // characters only positions 0 and 35 exist, and the later positions
                            // are skipped by the length test.
                            foreach (int i in charpos)
                            {
                                if (i < strRemark.Length)
                                {
                                    if (strRemark[i] == ':' || strRemark[i] == '-')
                                    {
                                        // Remove followed by Insert at the same index replaces one
                                        // character. This keeps the positions of the later block
                                        // starts unchanged for the next pass of the loop.
                                        strRemark = strRemark.Remove(i, 1);
                                        strRemark = strRemark.Insert(i, " "); // Replace with Space
                                    }
                                }
                            }

                            _row["Remark / Sender to Receiver Information"] = strRemark;
                            _row["Remark / Sender to Receiver Information"] = ReplaceNonPermitCharWithSpace(_row["Remark / Sender to Receiver Information"].ToString()); //Build 3
                        }

                        //Address 1/Payee Address 1, address 2/Payee Address 2 and address 3 / Payable At cannot start with ':'
                        if (!HelperModule.IsNothingOrEmptyString(_row["Bene Address 1 / Payee Address 1"]))
                        {
                            if (_row["Bene Address 1 / Payee Address 1"].ToString().StartsWith(":") || _row["Bene Address 1 / Payee Address 1"].ToString().StartsWith("-")) //Build 3
                                _row["Bene Address 1 / Payee Address 1"] = " " + _row["Bene Address 1 / Payee Address 1"].ToString().Remove(0, 1);

                            _row["Bene Address 1 / Payee Address 1"] = ReplaceNonPermitCharWithSpace(_row["Bene Address 1 / Payee Address 1"].ToString()); //Build 3
                        }
                        if (!HelperModule.IsNothingOrEmptyString(_row["Bene Address 2 / Payee Address 2"]))
                        {
                            if (_row["Bene Address 2 / Payee Address 2"].ToString().StartsWith(":") || _row["Bene Address 2 / Payee Address 2"].ToString().StartsWith("-")) //Build 3
                                _row["Bene Address 2 / Payee Address 2"] = " " + _row["Bene Address 2 / Payee Address 2"].ToString().Remove(0, 1);

                            _row["Bene Address 2 / Payee Address 2"] = ReplaceNonPermitCharWithSpace(_row["Bene Address 2 / Payee Address 2"].ToString());//Build 3

                        }
                        if (!HelperModule.IsNothingOrEmptyString(_row["Bene Address 3 / Payable At"]))
                        {
                            if (_row["Bene Address 3 / Payable At"].ToString().StartsWith(":") || _row["Bene Address 3 / Payable At"].ToString().StartsWith("-")) //Build 3
                                _row["Bene Address 3 / Payable At"] = " " + _row["Bene Address 3 / Payable At"].ToString().Remove(0, 1);

                            _row["Bene Address 3 / Payable At"] = ReplaceNonPermitCharWithSpace(_row["Bene Address 3 / Payable At"].ToString());//Build 3
                        }

                        // Transaction type 2 leaves both customer reference fields as they are.
                        // Only types 1 and A get the leading-character and non-permitted-character
                        // clean-up.
                        if (!_row["Transaction Type"].ToString().Equals("2"))
                        {
                            if (!HelperModule.IsNothingOrEmptyString(_row["Customer Reference 1 / Detail of Payment 1"]))
                            {
                                if (_row["Customer Reference 1 / Detail of Payment 1"].ToString().StartsWith(":") || _row["Customer Reference 1 / Detail of Payment 1"].ToString().StartsWith("-")) //Build 3
                                    _row["Customer Reference 1 / Detail of Payment 1"] = " " + _row["Customer Reference 1 / Detail of Payment 1"].ToString().Remove(0, 1);

                                _row["Customer Reference 1 / Detail of Payment 1"] = ReplaceNonPermitCharWithSpace(_row["Customer Reference 1 / Detail of Payment 1"].ToString());//Build 3
                            }

                            if (!HelperModule.IsNothingOrEmptyString(_row["Customer Reference 2 / Detail of Payment 2"]))
                            {
                                if (_row["Customer Reference 2 / Detail of Payment 2"].ToString().StartsWith(":") || _row["Customer Reference 2 / Detail of Payment 2"].ToString().StartsWith("-")) //Build 3
                                    _row["Customer Reference 2 / Detail of Payment 2"] = " " + _row["Customer Reference 2 / Detail of Payment 2"].ToString().Remove(0, 1);

                                _row["Customer Reference 2 / Detail of Payment 2"] = ReplaceNonPermitCharWithSpace(_row["Customer Reference 2 / Detail of Payment 2"].ToString());//Build 3
                            }

                        }
                        break;
                }


                // Contact fields get the leading ':' or '-' treatment for every transaction type,
                // but no non-permitted-character replacement.
                if (!HelperModule.IsNothingOrEmptyString(_row["Applicant Mobile No"]))
                {
                    if (_row["Applicant Mobile No"].ToString().StartsWith(":") || _row["Applicant Mobile No"].ToString().StartsWith("-")) //Build 3
                        _row["Applicant Mobile No"] = " " + _row["Applicant Mobile No"].ToString().Remove(0, 1);
                }

                if (!HelperModule.IsNothingOrEmptyString(_row["Applicant E-mail Address"]))
                {
                    if (_row["Applicant E-mail Address"].ToString().StartsWith(":") || _row["Applicant E-mail Address"].ToString().StartsWith("-")) //Build 3
                        _row["Applicant E-mail Address"] = " " + _row["Applicant E-mail Address"].ToString().Remove(0, 1);
                }

                //Only either mobile or email to be sent
                if (!HelperModule.IsNothingOrEmptyString(_row["Applicant Mobile No"]) && !HelperModule.IsNothingOrEmptyString(_row["Applicant E-mail Address"]))
                {
                    // When both are filled the mobile number is blanked and the e-mail address is
                    // kept, so at most one of the two reaches the file.
                    _row["Applicant Mobile No"] = "";
                }

                _recordCount++;

            }
        }

        /// <summary>
        /// Takes the whole text of "Bene Address 1 / Payee Address 1" and spreads it over the
        /// address columns, using the lengths defined in TblBankFields. Any text already in address
        /// 2 or 3 is overwritten. Rows with an empty Transaction Type are skipped.
        /// </summary>
        protected override void BeneAddressStringManipulation()
        {
            string strDelimiters = string.Empty;
            int _recordCount = 0;
            foreach (DataRow _row in _PreviewTable.Rows)
            {
                if (!HelperModule.IsNothingOrEmptyString(_row["Transaction Type"]))
                {
                    string strBeneAdd = _row["Bene Address 1 / Payee Address 1"].ToString();

                    // DataLength is nullable and read with .Value, so each of the three address
                    // fields must have a length in the bank field table. If one has none, the
                    // first row with a transaction type throws InvalidOperationException.
                    int bene1_Length = TblBankFields["Bene Address 1 / Payee Address 1"].DataLength.Value;
                    int bene2_Length = TblBankFields["Bene Address 2 / Payee Address 2"].DataLength.Value;
                    int bene3_Length = TblBankFields["Bene Address 3 / Payable At"].DataLength.Value;

                    switch (_row["Transaction Type"].ToString())
                    {
                        case "1":
                        case "2":
                        case "3":
                        case "4":
                        case "A":
                            // Bank types 1 to 4 and A use all three fields. With lengths of 35
                            // each, an 80-character address is split into characters 0–34, 35–69
                            // and 70–79. Any text past 105 characters stays in field 3, which is
                            // longer than its limit, and is left for the length checks.
                            if (strBeneAdd.Length > (bene1_Length + bene2_Length))
                            {
                                _row["Bene Address 1 / Payee Address 1"] = strBeneAdd.Substring(0, bene1_Length);
                                _row["Bene Address 2 / Payee Address 2"] = strBeneAdd.Substring(bene1_Length, bene2_Length);
                                _row["Bene Address 3 / Payable At"] = strBeneAdd.Substring(bene1_Length + bene2_Length);
                            }
                            else
                            {
                                if (strBeneAdd.Length > bene1_Length)
                                {
                                    _row["Bene Address 1 / Payee Address 1"] = strBeneAdd.Substring(0, bene1_Length);
                                    _row["Bene Address 2 / Payee Address 2"] = strBeneAdd.Substring(bene1_Length);
                                    _row["Bene Address 3 / Payable At"] = "";
                                }
                                else
                                {
                                    _row["Bene Address 1 / Payee Address 1"] = strBeneAdd;
                                    _row["Bene Address 2 / Payee Address 2"] = "";
                                    _row["Bene Address 3 / Payable At"] = "";
                                }
                            }
                            break;
                        // Other types, such as 5 to 7 or unknown codes, split into two fields
                        // only. Address 3 is left alone because it holds the Payable At value.
                        // Everything past the first length goes into field 2, whatever its size.
                        default:
                            if (strBeneAdd.Length > bene1_Length)
                            {
                                _row["Bene Address 1 / Payee Address 1"] = strBeneAdd.Substring(0, bene1_Length);
                                _row["Bene Address 2 / Payee Address 2"] = strBeneAdd.Substring(bene1_Length);
                            }
                            else
                            {
                                _row["Bene Address 1 / Payee Address 1"] = strBeneAdd;
                                _row["Bene Address 2 / Payee Address 2"] = "";
                            }
                            break;
                    }
                }
            }

        }

        private List<string> SplitPayeeName(string VenName, int StringLength)
        {
            string[] var_arr;
            List<string> var_names = new List<string>();
            int Restart = 0;

            var_names.Add("");
            var_names.Add("");
            var_arr = VenName.Split(' ');
            for (int i = 0; i <= var_arr.Length - 1; i++)
            {
                if (var_arr[i].Length <= StringLength)
                {
                    if (var_names[0] == string.Empty)
                    {
                        var_names[0] = var_arr[i];
                    }
                    else
                    {
                        if ((var_names[0] + " " + var_arr[i]).Length <= StringLength)
                        {
                            var_names[0] = var_names[0] + " " + var_arr[i];
                        }
                        else
                        {
                            Restart = i;
                            break;
                        }
                    }
                }
            }
            for (int i = Restart; i <= var_arr.Length - 1; i++)
            {
                if (var_names[1] == string.Empty)
                {
                    var_names[1] = var_arr[i];
                }
                else
                {
                    var_names[1] = var_names[1] + " " + var_arr[i];
                }
            }
            return var_names;
        }

        /// <summary>
        /// Reports empty required fields as validation errors instead of throwing. Any unexpected
        /// exception, such as an empty table or a missing column, is rethrown as MagicException.
        /// </summary>
        protected override void ValidateMandatoryFields()
        {
            int _recordCount = 0;

            try
            {
                #region Header - Mandatory Fields

                // Header fields are checked on row 0 only and reported with row number 0. If the
                // table is empty, Rows[0] throws and the catch below rethrows it.
                string[] HeaderMandatoryFields = new string[] { "File Type-H", "Account No", "Value Date", "No. of Record", "Total Amount", "Customer ID" };
                foreach (var RecField in HeaderMandatoryFields)
                {
                    if (HelperModule.IsNothingOrEmptyString(_PreviewTable.Rows[0][RecField].ToString())) //Don't use '==" "' 
                    {
                        AddValidationError(RecField, _PreviewTable.Columns[RecField].Ordinal + 1,
                                             string.Format(MsgReader.GetString("E09030160"), "Header", _recordCount + 1, RecField), 0, true);
                    }
                }
                #endregion

                #region Record Mandatory Fields

                foreach (DataRow _row in _PreviewTable.Rows)
                {
                    // Fields required on every record are checked on each row, and the errors
                    // carry the 1-based record number.
                    string[] RecordMandatoryFields = new string[] { "File Type-P", "Seq. No.-P", "Transaction Type", "Transaction Amount", "Notice By", "Bene Address 1 / Payee Address 1", "Customer Reference 1 / Detail of Payment 1", "VAT Amount-P", "Discount Amount", "Invoice Amount-P", "Commission Charge To" };
                    foreach (var RecField in RecordMandatoryFields)
                    {
                        if (HelperModule.IsNothingOrEmptyString(_row[RecField].ToString())) //Don't use '==" "' 
                        {
                            AddValidationError(RecField, _PreviewTable.Columns[RecField].Ordinal + 1,
                                                 string.Format(MsgReader.GetString("E09030160"), "Record", _recordCount + 1, RecField), _recordCount + 1, true);
                        }
                    }

                    // Which beneficiary or payee fields are required depends on the transaction
                    // type. Bank-transfer types (1–4, A) need the IFSC code, account number and
                    // name. Types 5–7 need Payee Name-1 and Payable At. Other types add no extra
                    // requirement here.
                    switch (_row["Transaction Type"].ToString())
                    {
                        case "1":
                        case "2":
                        case "3":
                        case "4":
                        case "A":
                            #region Markup
                            if (HelperModule.IsNothingOrEmptyString(_row["Beneficiary Bank Branch IFSC Code"].ToString())) //Don't use '==" "' 
                            {
                                AddValidationError("Beneficiary Bank Branch IFSC Code", _PreviewTable.Columns["Beneficiary Bank Branch IFSC Code"].Ordinal + 1,
                                                   string.Format(MsgReader.GetString("E09050010"), "Record", _recordCount + 1, "Beneficiary Bank Branch IFSC Code", "'Transaction Type' is '1', '2', '3' , '4' or 'A'"), _recordCount + 1, true);
                            }

                            if (HelperModule.IsNothingOrEmptyString(_row["Beneficiary A/C No."].ToString())) //Don't use '==" "' 
                            {
                                AddValidationError("Beneficiary A/C No.", _PreviewTable.Columns["Beneficiary A/C No."].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09050010"), "Record", _recordCount + 1, "Beneficiary A/C No.", "'Transaction Type' is '1', '2', '3' , '4' or 'A'"), _recordCount + 1, true);
                            }

                            if (HelperModule.IsNothingOrEmptyString(_row["Beneficiary Name"].ToString())) //Don't use '==" "' 
                            {
                                AddValidationError("Beneficiary Name", _PreviewTable.Columns["Beneficiary Name"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09050010"), "Record", _recordCount + 1, "Beneficiary Name", "'Transaction Type' is '1', '2', '3', '4' or 'A'"), _recordCount + 1, true);
                            }
                            #endregion
                            break;

                        case "5":
                        case "6":
                        case "7":
                            #region Markup
                            if (HelperModule.IsNothingOrEmptyString(_row["Payee Name-1"].ToString())) //Don't use '==" "' 
                            {
                                AddValidationError("Payee Name-1", _PreviewTable.Columns["Payee Name-1"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09050010"), "Record", _recordCount + 1, "Payee Name-1", "'Transaction Type' is '5', '6' or '7'"), _recordCount + 1, true);
                            }

                            if (HelperModule.IsNothingOrEmptyString(_row["Bene Address 3 / Payable At"].ToString())) //Don't use '==" "' 
                            {
                                AddValidationError("Bene Address 3 / Payable At", _PreviewTable.Columns["Bene Address 3 / Payable At"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09050010"), "Record", _recordCount + 1, "Bene Address 3 / Payable At", "'Transaction Type' is '5', '6' or '7'"), _recordCount + 1, true);
                            }
                            #endregion

                            break;

                    }

                    #region Markup for Transaction Type is 2 and A Validation

                    // For types 2 and A, exactly one of mobile number and e-mail must be filled.
                    // Both empty and both filled each raise their own error against the mobile
                    // number column.
                    if (_row["Transaction Type"].ToString() == "2" || _row["Transaction Type"].ToString() == "A")
                    {
                        if (HelperModule.IsNothingOrEmptyString(_row["Applicant Mobile No"].ToString())
                            && HelperModule.IsNothingOrEmptyString(_row["Applicant E-mail Address"].ToString()))
                        {
                            AddValidationError("Applicant Mobile No", _PreviewTable.Columns["Applicant Mobile No"].Ordinal + 1,
                                                (string.Format(MsgReader.GetString("E09060030"), "Record", _recordCount + 1, "Applicant Mobile No", "Applicant E-mail Address", "'Transaction Type' is '2' or 'A'")), _recordCount + 1, true);
                        }

                        if ((!HelperModule.IsNothingOrEmptyString(_row["Applicant Mobile No"].ToString())) && (!HelperModule.IsNothingOrEmptyString(_row["Applicant E-mail Address"].ToString())))
                        {
                            AddValidationError("Applicant Mobile No", _PreviewTable.Columns["Applicant Mobile No"].Ordinal + 1,
                                                (string.Format(MsgReader.GetString("E09060050"), "Record", _recordCount + 1, "Applicant Mobile No", "Applicant E-mail Address", "'Transaction Type' is '2' or 'A'")), _recordCount + 1, true);
                        }
                    }
                    #endregion


                    _recordCount++;

                }

                #endregion
            }
            catch (Exception er)
            {
                // Every failure inside the checks comes out as this one MagicException type, with
                // the first message inside it.
                throw new Common.MyException.MagicException("Error on validating Mandatory Fields: " + er.Message.ToString());
            }
        }

        /// <summary>
        /// Checks the format of each field row by row and records every problem through
        /// AddValidationError, so one run can report many errors. It also records, in the static
        /// _IsSameDateValue, whether every row shares row 0's Value Date. Header checks run only on
        /// the first row.
        /// </summary>
        protected override void Validate()
        {
            decimal _amount = 0;
            bool _amountCheck;
            int _recordCount = 0;
            decimal _transactionamount = 0;
            string _fieldInError = string.Empty;
            DateTime _tempDate;

            // "[^0-9A-Za-z]" finds any character that is not a letter or digit, so IsMatch being
            // true means the value is invalid. An empty string never matches, so empty values pass
            // the alphanumeric and numeric checks.
            Regex _patternCheckAlnum = new Regex("[^0-9A-Za-z]", RegexOptions.Compiled);
            Regex _patternCheckNumeric = new Regex("[^0-9]", RegexOptions.Compiled);
            // The pattern has no anchors, so IsMatch is true when any substring looks like an
            // address. Extra text around a valid address is not caught by this test alone.
            Regex _emailRegex = new System.Text.RegularExpressions.Regex(@"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*", RegexOptions.Compiled);
            string strValueDate = "";
            // Reset at the start of each run, because the value is static and would otherwise keep
            // a false result from an earlier file.
            _IsSameDateValue = true;

            string strAccountNo = "";

            // This is the looser set for type 2 account numbers: letters, digits, '.', ',', space
            // and '-'.
            Regex _patternCheckOnlyAlnum = new Regex("[^0-9A-Za-z., -]", RegexOptions.Compiled);

            try
            {
                foreach (DataRow _row in _PreviewTable.Rows)
                {
                    // Null and DBNull values in every bank field become "". After this pass the
                    // checks below can call ToString and compare with "" without testing for null
                    // first.
                    foreach (string key in TblBankFields.Keys)
                    {
                        if (HelperModule.IsNothingOrEmptyString(_row[key]))
                            _row[key] = "";
                        if (_row[key] == DBNull.Value)
                            _row[key] = "";
                    }

                    // The sample Transaction Amount from the bank field table sets the minimum
                    // amount for type 1. If it is null or does not parse, _amount stays 0
                    // (TryParse sets 0 on failure), so any non-negative amount passes.
                    if (TblBankFields["Transaction Amount"].BankSampleValue != null)
                    {
                        decimal.TryParse(TblBankFields["Transaction Amount"].BankSampleValue, out _amount);
                    }

                    #region Section: Mandatory Fields for Header
                    if (_recordCount == 0)
                    {
                        #region Validate File Type-H

                        // The check ignores case, so "h" is accepted. A null value becomes "" here
                        // and fails.
                        if ((_row["File Type-H"]?.ToString() ?? "").ToString().ToUpper() != "H")
                        {
                            AddValidationError("File Type-H", _PreviewTable.Columns["File Type-H"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09030050"), "Header", "", "File Type-H", "'H'"), _recordCount, true);
                        }
                        #endregion

                        #region Validate Account No
                        if (_row["Account No"] != "")
                        {
                            // Account No must be exactly 19 characters, letters and digits only,
                            // and must end with "INR". Each rule reports its own error, so one bad
                            // value can raise all three.
                            if (_row["Account No"].ToString().Length != 19)
                            {
                                AddValidationError("Account No", _PreviewTable.Columns["Account No"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09050040"), "Header", "", "Account No", "19"), _recordCount, true);
                            }
                            if (_patternCheckAlnum.IsMatch(_row["Account No"].ToString()))
                            {
                                AddValidationError("Account No", _PreviewTable.Columns["Account No"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09060020"), "Header", "", "Account No"), _recordCount, true);
                            }

                            #region Validation logic for 'Account No.'
                            if (!_row["Account No"].ToString().EndsWith("INR"))
                            {
                                AddValidationError("Account No", _PreviewTable.Columns["Account No"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09060011"), "Header", "", "Account No"), _recordCount, true);
                            }
                            // Row 0's account number is kept, and every row, including row 0
                            // itself, is later compared with it.
                            strAccountNo = _row["Account No"].ToString();
                            #endregion
                        }
                        #endregion

                        #region Validate Value Date
                        if (_row["Value Date"] != "")
                        {
                            // IsDateDataType checks the value first. Only after that does
                            // ParseExact run, with "YY" and "DD" changed to their .NET lowercase
                            // forms, so a value that does not match the pattern gets the format
                            // error instead of an exception.
                            if (Common.HelperModule.IsDateDataType(_row["Value Date"].ToString(), TblBankFields["Value Date"].DateFormat, true))
                            {
                                _tempDate = DateTime.ParseExact(_row["Value Date"].ToString(), TblBankFields["Value Date"].DateFormat.Replace("YY", "yy").Replace("DD", "dd"), null);
                                // The date must lie from today through 21 days ahead, inclusive.
                                // If today is the 10th of a 31-day month, the 31st passes and the
                                // 1st of the next month fails.
                                if (_tempDate < DateTime.Today || _tempDate > DateTime.Today.AddDays(21))
                                {
                                    AddValidationError("Value Date", _PreviewTable.Columns["Value Date"].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09030072"), "Header", "", "Value Date"), _recordCount, true);
                                }
                            }
                            else
                            {
                                AddValidationError("Value Date", _PreviewTable.Columns["Value Date"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09040020"), "Header", "", "Value Date"), _recordCount, true);
                            }

                            #region Validation logic for 'Value Date'
                            // Row 0's date is kept, and each row's Value Date is compared with it
                            // at the end of the loop to set _IsSameDateValue.
                            strValueDate = _row["Value Date"].ToString();
                            #endregion
                        }
                        #endregion

                        #region Validate Debit Type
                        // Debit Type is trimmed and must be "0" or "1". FormatOutput puts "0" in
                        // an empty value, but Validate may see it empty first, and an empty value
                        // falls to the default branch here.
                        switch (_row["Debit Type"].ToString().Trim())
                        {
                            case "0":
                            case "1":
                                break;
                            default:
                                AddValidationError("Debit Type", _PreviewTable.Columns["Debit Type"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09060040"), "Header", "", "Debit Type"), _recordCount, true);
                                break;
                        }
                        #endregion

                        #region Validate Fax Area Code
                        // The fax fields and Customer ID may hold digits only. Any other
                        // character, including a space or '+', raises the numeric error.
                        if (_row["Fax Area Code"] != "")
                        {
                            if (_patternCheckNumeric.IsMatch(_row["Fax Area Code"].ToString()))
                            {
                                AddValidationError("Fax Area Code", _PreviewTable.Columns["Fax Area Code"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030020"), "Header", "", "Fax Area Code"), _recordCount, true);
                            }
                        }
                        #endregion

                        #region Validate Fax No.
                        if (_row["Fax No."] != "")
                        {
                            if (_patternCheckNumeric.IsMatch(_row["Fax No."].ToString()))
                            {
                                AddValidationError("Fax No.", _PreviewTable.Columns["Fax No."].Ordinal + 1,
                                                   string.Format(MsgReader.GetString("E09030020"), "Header", "", "Fax No."), _recordCount, true);
                            }
                        }
                        #endregion

                        #region Validate E-mail Address
                        if (_row["E-mail Address"] != "")
                        {
                            if (!_emailRegex.IsMatch(_row["E-mail Address"].ToString()))
                            {
                                AddValidationError("E-mail Address", _PreviewTable.Columns["E-mail Address"].Ordinal + 1,
                                                   string.Format(MsgReader.GetString("E09030022"), "Header", "", "E-mail Address"), _recordCount, true);
                            }
                            else
                            {
                                if ((_row["E-mail Address"].ToString().IndexOf(",") > 1) || (_row["E-mail Address"].ToString().IndexOf(";") > 1)) // allow multiple emails is clients use it
                                { }
                                else
                                {
                                    // Splitting on '@' gives more than two parts when two or more
                                    // '@' characters are present. For example, "a@@b.com" gives
                                    // three parts and is rejected.
                                    if ((_row["E-mail Address"].ToString().Split('@').Length > 2)) // no email with '@@'
                                    {
                                        AddValidationError("E-mail Address", _PreviewTable.Columns["E-mail Address"].Ordinal + 1,
                                                           string.Format(MsgReader.GetString("E09030022"), "Header", "", "E-mail Address"), _recordCount, true);
                                    }
                                }
                            }
                        }
                        #endregion

                        #region Validate Contact Person
                        if (_row["Contact Person"] != "")
                        {

                            // Spaces are removed before the check, so "JOHN SMITH" passes while a
                            // name with '.' or '-' fails.
                            if (_patternCheckAlnum.IsMatch(_row["Contact Person"].ToString().Replace(" ", "")))
                            {
                                AddValidationError("Contact Person", _PreviewTable.Columns["Contact Person"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09060020"), "Header", "", "Contact Person"), _recordCount, true);
                            }
                        }
                        #endregion

                        #region Validate Customer ID
                        if (_row["Customer ID"] != "")
                        {
                            if (_patternCheckNumeric.IsMatch(_row["Customer ID"].ToString()))
                            {
                                AddValidationError("Customer ID", _PreviewTable.Columns["Customer ID"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030020"), "Header", "", "Customer ID"), _recordCount, true);
                            }
                        }
                        #endregion

                        #region Validate Total Amount
                        if (_row["Total Amount"] != "")
                        {
                            if (!decimal.TryParse(_row["Total Amount"].ToString(), out _transactionamount))
                            {
                                AddValidationError(_fieldInError, _PreviewTable.Columns["Total Amount"].Ordinal + 1,
                                                    (string.Format(MsgReader.GetString("E09030020"), "Header", "", "Total Amount")), _recordCount + 1, true);
                            }
                            else
                            {
                                // A value that parses as decimal keeps the scale it was typed
                                // with, so "10.500" gives the text "10.500". The part after '.'
                                // has three digits, more than two, so it is rejected even though
                                // the value equals 10.50.
                                if (_transactionamount.ToString().IndexOf(".") > 0) //Customisation Build 2
                                {
                                    if (_transactionamount.ToString().Substring(_transactionamount.ToString().IndexOf(".") + 1).Length > 2)
                                    {
                                        AddValidationError("Total Amount", _PreviewTable.Columns["Total Amount"].Ordinal + 1,
                                                            string.Format(MsgReader.GetString("E09050070"), "Header", "", "Total Amount"), _recordCount + 1, true);
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #region Section: Mandatory Fields for Record

                    #region Validate File Type-P
                    // An empty File Type-P passes here, because emptiness is reported by
                    // ValidateMandatoryFields. Any other value must be "P", in either case.
                    if (_row["File Type-P"].ToString() != "" && _row["File Type-P"].ToString().ToUpper() != "P")
                    {
                        AddValidationError("File Type-P", _PreviewTable.Columns["File Type-P"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030050"), "Record", _recordCount + 1, "File Type-P", "'P'"), _recordCount + 1, true);
                    }
                    #endregion

                    #region Validate Transaction Type
                    if (_row["Transaction Type"] != "")
                    {
                        // The switch compares the boxed cell value with string constants. A
                        // non-string value would not match any case and is reported as invalid.
                        switch (_row["Transaction Type"])
                        {
                            case "1":
                            case "2":
                            case "3":
                            case "4":
                            case "5":
                            case "6":
                            case "7":
                            case "A":
                                break;
                            default:
                                AddValidationError("Transaction Type", _PreviewTable.Columns["Transaction Type"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030100"), "Record", _recordCount + 1, "Transaction Type"), _recordCount + 1, true);
                                break;
                        }
                    }
                    #endregion

                    #region Markup
                    if (_row["Transaction Type"] != "")
                    {
                        if (_row["Transaction Type"].ToString() == "3" || _row["Transaction Type"].ToString() == "4")
                        {
                            // For types 3 and 4 the IFSC code must be present and start with
                            // "BOTM". The prefix check is case-sensitive, so "botm..." fails.
                            if (_row["Beneficiary Bank Branch IFSC Code"] == "" || !_row["Beneficiary Bank Branch IFSC Code"].ToString().StartsWith("BOTM")) //Customisation Build 3
                            {
                                AddValidationError("Beneficiary Bank Branch IFSC Code", _PreviewTable.Columns["Beneficiary Bank Branch IFSC Code"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09050061"), "Record", _recordCount + 1, "Beneficiary Bank Branch IFSC Code", "Transaction Type is '3' or '4'"), _recordCount + 1, true);

                            }
                        }
                    }
                    #endregion

                    #region Validate Beneficiary Bank Branch IFSC Code
                    // This runs for every row whatever the type. Empty values pass, but any space
                    // or symbol in the IFSC code is an error.
                    if (_patternCheckAlnum.IsMatch(_row["Beneficiary Bank Branch IFSC Code"].ToString()))
                    {
                        AddValidationError("Beneficiary Bank Branch IFSC Code", _PreviewTable.Columns["Beneficiary Bank Branch IFSC Code"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09060020"), "Record", _recordCount + 1, "Beneficiary Bank Branch IFSC Code"), _recordCount + 1, true);
                    }
                    #endregion Validate Beneficiary Bank Branch IFSC Code

                    #region Validate Beneficiary A/C No.
                    if (_row["Beneficiary A/C No."] != "")
                    {
                        //FEEDBACK_2021: Remove validation for Transaction Codes - Alphabetical Characters Removed.
                        switch (_row["Transaction Type"].ToString())
                        {
                            // Type 2 accepts the looser character set but may not start with '-'.
                            // Types 1, 3, 4 and A need letters and digits only. Other types get no
                            // character check on the account number.
                            case "2":
                                if (_patternCheckOnlyAlnum.IsMatch(_row["Beneficiary A/C No."].ToString()))
                                {
                                    AddValidationError("Beneficiary A/C No.", _PreviewTable.Columns["Beneficiary A/C No."].Ordinal + 1,
                                                        (string.Format(MsgReader.GetString("E09060021"), "Record", _recordCount + 1, "Beneficiary A/C No.", "'Transaction Type' is 2")), _recordCount + 1, true);                        //Build 3
                                }
                                if (_row["Beneficiary A/C No."].ToString().StartsWith("-")) //Build 3
                                {
                                    AddValidationError("Beneficiary A/C No.", _PreviewTable.Columns["Beneficiary A/C No."].Ordinal + 1,
                                                        (string.Format(MsgReader.GetString("E09060022"), "Record", _recordCount + 1, "Beneficiary A/C No.", "'Transaction Type' is 2")), _recordCount + 1, true);                        //Build 3
                                }
                                break;

                            case "1":
                            case "3":
                            case "4":
                            case "A":
                                if (_patternCheckAlnum.IsMatch(_row["Beneficiary A/C No."].ToString()))
                                {
                                    AddValidationError("Beneficiary A/C No.", _PreviewTable.Columns["Beneficiary A/C No."].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09060020"), "Record", _recordCount + 1, "Beneficiary A/C No."), _recordCount + 1, true);
                                }
                                break;
                        }

                        // Types 3 and 4 also limit the account number to 6 characters. For
                        // example, "1234567" raises the length error.
                        if ((_row["Transaction Type"].ToString() == "3" || _row["Transaction Type"].ToString() == "4") && _row["Beneficiary A/C No."].ToString().Length > 6)
                        {
                            AddValidationError("Beneficiary A/C No.", _PreviewTable.Columns["Beneficiary A/C No."].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09020040"), "Record", _recordCount + 1, "Beneficiary A/C No.", "6 digits"), _recordCount + 1, true);
                        }

                    }

                    #endregion

                    #region Validate Transaction Amount
                    //Customisation Consolidation Build 3
                    if (_row["Transaction Amount"] != "")
                    {
                        if (!decimal.TryParse(_row["Transaction Amount"].ToString(), out _transactionamount))
                        {
                            AddValidationError("Transaction Amount", _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                                (string.Format(MsgReader.GetString("E09030020"), "Record", _recordCount + 1, "Transaction Amount")), _recordCount + 1, true);

                        }
                        else
                        {
                            // The same two-decimal rule as Total Amount applies here. For example,
                            // "99.999" fails, while "99.9" and "99" pass.
                            if (_transactionamount.ToString().IndexOf(".") > 0)
                            {
                                if (_transactionamount.ToString().Substring(_transactionamount.ToString().IndexOf(".") + 1).Length > 2)
                                {
                                    AddValidationError("Transaction Amount", _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                                        (string.Format(MsgReader.GetString("E09050070"), "Record", _recordCount + 1, "Transaction Amount")), _recordCount + 1, true);
                                }
                            }


                            //SGXCC_OMAKASEINDIA-1
                            //Transaction Type 1 (NEFT) - Minimum transaction amount is the bank sample value.
                            if (_row["Transaction Type"].ToString() == "1")
                            {
                                // Only type 1 has the minimum. With a sample value of 1.00, an
                                // amount of 0.50 is reported, and the message includes the
                                // minimum.
                                if (_transactionamount < _amount)
                                {
                                    AddValidationError("Transaction Amount", _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050073"), "Record", _recordCount + 1, "Transaction Amount", _amount, "'Transaction Type' is '1'"), _recordCount + 1, true);
                                }
                            }
                        }
                    }
                    #endregion

                    #region Validate Notice By
                    //Customisation (to accept empty, 01-04)
                    if (_row["Notice By"] != "")
                    {
                        // When filled, Notice By must be exactly "01" to "04" with the leading
                        // zero, so "1" is rejected.
                        switch (_row["Notice By"].ToString())
                        {
                            case "01":
                            case "02":
                            case "03":
                            case "04":
                                break;
                            default:
                                AddValidationError("Notice By", _PreviewTable.Columns["Notice By"].Ordinal + 1,
                                                    (string.Format(MsgReader.GetString("E09030101"), "Record", _recordCount + 1, _row["Notice By"].ToString(), "Notice By")), _recordCount + 1, true);
                                break;
                        }
                    }
                    #endregion

                    #region Validate Beneficiary Fax Area Code
                    // These checks have no emptiness guard. An empty string has no non-digit
                    // character and passes.
                    if (_patternCheckNumeric.IsMatch(_row["Beneficiary Fax Area Code"].ToString()))
                    {
                        AddValidationError("Beneficiary Fax Area Code", _PreviewTable.Columns["Beneficiary Fax Area Code"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030020"), "Record", _recordCount + 1, "Beneficiary Fax Area Code"), _recordCount + 1, true);
                    }
                    #endregion

                    #region Validate Applicant Mobile No
                    if (_patternCheckNumeric.IsMatch(_row["Applicant Mobile No"].ToString()))
                    {
                        AddValidationError("Applicant Mobile No", _PreviewTable.Columns["Applicant Mobile No"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030020"), "Record", _recordCount + 1, "Applicant Mobile No"), _recordCount + 1, true);
                    }
                    if (!HelperModule.IsNothingOrEmptyString(_row["Applicant Mobile No"]))
                    {
                        // A filled mobile number must have exactly 10 characters. Together with
                        // the digit check, this means 10 digits.
                        if (_row["Applicant Mobile No"].ToString().Length != 10)
                        {
                            AddValidationError("Applicant Mobile No", _PreviewTable.Columns["Applicant Mobile No"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09050041"), "Record", _recordCount + 1, "Applicant Mobile No", "10"), _recordCount + 1, true);
                        }
                    }
                    #endregion

                    #region Validate Applicant E-mail Address
                    if (_row["Applicant E-mail Address"] != "")
                    {
                        if (!_emailRegex.IsMatch(_row["Applicant E-mail Address"].ToString()))
                        {
                            AddValidationError("Applicant E-mail Address", _PreviewTable.Columns["Applicant E-mail Address"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09030022"), "Record", _recordCount + 1, "Applicant E-mail Address"), _recordCount + 1, true);
                        }
                        //Customisation Build 2

                        if (_row["Applicant E-mail Address"].ToString().Split('@').Length > 2 || _row["Applicant E-mail Address"].ToString().IndexOf("@@") > 0)
                        {
                            AddValidationError("Applicant E-mail Address", _PreviewTable.Columns["Applicant E-mail Address"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09030023"), "Record", _recordCount + 1, "Applicant E-mail Address"), _recordCount + 1, true);
                        }

                        if (_row["Applicant E-mail Address"].ToString().Split(',').Length > 1 || _row["Applicant E-mail Address"].ToString().Split(';').Length > 1) // no more than one email
                        {
                            AddValidationError("Applicant E-mail Address", _PreviewTable.Columns["Applicant E-mail Address"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09030023"), "Record", _recordCount + 1, "Applicant E-mail Address"), _recordCount + 1, true);
                        }

                    }
                    #endregion

                    #region Validate VAT Amount
                    if (_row["VAT Amount-P"] != "")
                    {
                        if (!decimal.TryParse(_row["VAT Amount-P"].ToString(), out _transactionamount))
                        {
                            AddValidationError("VAT Amount-P", _PreviewTable.Columns["VAT Amount-P"].Ordinal + 1,
                                                (string.Format(MsgReader.GetString("E09030020"), "Record", _recordCount + 1, "VAT Amount-P")), _recordCount + 1, true);

                        }
                        else
                        {
                            if (_transactionamount.ToString().IndexOf(".") > 0)
                            {
                                if (_transactionamount.ToString().Substring(_transactionamount.ToString().IndexOf(".") + 1).Length > 2)
                                {
                                    AddValidationError("VAT Amount-P", _PreviewTable.Columns["VAT Amount-P"].Ordinal + 1,
                                                        (string.Format(MsgReader.GetString("E09050070"), "Record", _recordCount + 1, "VAT Amount-P")), _recordCount + 1, true);
                                }
                            }
                        }
                    }
                    #endregion

                    #region Validate Dicount Amount
                    if (_row["Discount Amount"] != "")
                    {
                        if (!decimal.TryParse(_row["Discount Amount"].ToString(), out _transactionamount))
                        {
                            AddValidationError("Discount Amount", _PreviewTable.Columns["Discount Amount"].Ordinal + 1,
                                                (string.Format(MsgReader.GetString("E09030020"), "Record", _recordCount + 1, "Discount Amount")), _recordCount + 1, true);

                        }
                        else
                        {
                            if (_transactionamount.ToString().IndexOf(".") > 0)
                            {
                                if (_transactionamount.ToString().Substring(_transactionamount.ToString().IndexOf(".") + 1).Length > 2)
                                {
                                    AddValidationError("Discount Amount", _PreviewTable.Columns["Discount Amount"].Ordinal + 1,
                                                        (string.Format(MsgReader.GetString("E09050070"), "Record", _recordCount + 1, "Discount Amount")), _recordCount + 1, true);
                                }
                            }
                        }
                    }
                    #endregion

                    #region Validate Invoice Amount
                    if (_row["Invoice Amount-P"] != "")
                    {
                        if (!decimal.TryParse(_row["Invoice Amount-P"].ToString(), out _transactionamount))
                        {
                            AddValidationError("Invoice Amount-P", _PreviewTable.Columns["Invoice Amount-P"].Ordinal + 1,
                                                (string.Format(MsgReader.GetString("E09030020"), "Record", _recordCount + 1, "Invoice Amount-P")), _recordCount + 1, true);

                        }
                        else
                        {
                            if (_transactionamount.ToString().IndexOf(".") > 0)
                            {
                                if (_transactionamount.ToString().Substring(_transactionamount.ToString().IndexOf(".") + 1).Length > 2)
                                {
                                    AddValidationError("Invoice Amount-P", _PreviewTable.Columns["Invoice Amount-P"].Ordinal + 1,
                                                        (string.Format(MsgReader.GetString("E09050070"), "Record", _recordCount + 1, "Invoice Amount-P")), _recordCount + 1, true);
                                }
                            }
                        }
                    }
                    #endregion

                    #region Validate Commission Charge To
                    if (_row["Commission Charge To"] != "")
                    {
                        // The switch compares the cell's string value with "A" and "B". Lowercase
                        // "a" falls to the default branch and is reported.
                        switch (_row["Commission Charge To"])
                        {
                            case "A":
                            case "B":
                                break;
                            default:
                                AddValidationError("Commission Charge To)", _PreviewTable.Columns["Commission Charge To"].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030100"), "Record", _recordCount + 1, "Commission Charge To"), _recordCount + 1, true);
                                break;

                        }
                    }
                    #endregion
                    #endregion

                    #region '|'

                    // '|' separates the fields of every output line, so a '|' inside any bank
                    // field would shift the columns. The field's Header flag decides whether the
                    // message says Header or Record.
                    foreach (string key in TblBankFields.Keys)
                    {
                        if (!HelperModule.IsNothingOrEmptyString(_row[key]))
                        {
                            if (_row[key].ToString().Contains("|"))
                            {
                                AddValidationError(key, _PreviewTable.Columns[key].Ordinal + 1,
                                                    String.Format(MsgReader.GetString("E09020100"), (TblBankFields[key].Header ? "Header" : "Record"), _recordCount + 1, key), _recordCount + 1, true);
                            }
                        }
                    }
                    #endregion

                    #region Validation logic for 'Account No.'
                    // Every row's Account No must equal row 0's value. A row holding an empty
                    // account number is reported as well.
                    if (!_row["Account No"].ToString().Equals(strAccountNo))
                    {
                        AddValidationError("Account No", _PreviewTable.Columns["Account No"].Ordinal + 1,
                                            (string.Format(MsgReader.GetString("E09060012"), "Record", _recordCount + 1, "Account No")), _recordCount + 1, true);
                    }
                    #endregion

                    #region Validation logic for 'Value Date'
                    if (!_row["Value Date"].ToString().Equals(strValueDate))
                    {
                        // _IsSameDateValue is static. Validate sets it to true before checking
                        // each file, so it reflects only the current file.
                        _IsSameDateValue = false;
                    }
                    #endregion

                    _recordCount++;
                }
            }
            catch (Exception er)
            {
                // Any exception thrown during the checks, for example from a missing column or an
                // unparseable date, stops validation and is rethrown as MagicException.
                throw new Common.MyException.MagicException("Error on validating Records: " + er.Message.ToString());
            }
        }

        /// <summary>
        /// Converts every amount column (dividing by 100 when the data model stores cents) and
        /// makes Transaction Amount positive. It sums the converted Transaction Amounts, writes
        /// sequence numbers and the grand total into every row, and finally calls FormatOutput. An
        /// empty table returns straight away.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            if (_PreviewTable.Rows.Count == 0) return;
            decimal dcTotal = 0;
            int _recordCount = 0;

            # region Calculate Total for each Column

            bool _rst;
            decimal _amount;

            foreach (DataRow _row in _PreviewTable.Rows)
            {
                _recordCount++;

                if (_row["Transaction Amount"] == null)
                {
                    throw new Common.MyException.MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _recordCount, "Transaction Amount"));
                }

                // A Transaction Amount that does not parse, including "", throws at once. This
                // stops the whole generation for the first bad row, with its 1-based number.
                _rst = decimal.TryParse(_row["Transaction Amount"].ToString(), out _amount);

                if (!_rst)
                {
                    throw new Common.MyException.MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _recordCount, "Transaction Amount"));
                }

                if (!HelperModule.IsNothingOrEmptyString(_row["Transaction Amount"]))
                {
                    if (decimal.TryParse(_row["Transaction Amount"].ToString(), out _amount))
                    {
                        // In cents mode 12550 becomes 125.5. The sign is dropped from Transaction
                        // Amount only, so a discount of -300 becomes -3.
                        if (_DataModel.IsAmountInCents) _row["Transaction Amount"] = (Math.Abs(_amount) / 100).ToString();
                        else _row["Transaction Amount"] = Math.Abs(_amount).ToString();
                    }
                }

                if (!HelperModule.IsNothingOrEmptyString(_row["Discount Amount"]))
                {
                    if (decimal.TryParse(_row["Discount Amount"].ToString(), out _amount))
                    {
                        if (_DataModel.IsAmountInCents) _row["Discount Amount"] = (_amount / 100).ToString();
                        else _row["Discount Amount"] = _amount.ToString();
                    }
                }

                if (!HelperModule.IsNothingOrEmptyString(_row["VAT Amount-P"]))
                {
                    if (decimal.TryParse(_row["VAT Amount-P"].ToString(), out _amount))
                    {
                        if (_DataModel.IsAmountInCents) _row["VAT Amount-P"] = (_amount / 100).ToString();
                        else _row["VAT Amount-P"] = _amount.ToString();
                    }
                }

                if (!HelperModule.IsNothingOrEmptyString(_row["Invoice Amount-P"]))
                {
                    if (decimal.TryParse(_row["Invoice Amount-P"].ToString(), out _amount))
                    {
                        if (_DataModel.IsAmountInCents) _row["Invoice Amount-P"] = (_amount / 100).ToString();
                        else _row["Invoice Amount-P"] = _amount.ToString();
                    }
                }
                // The total adds the already-converted positive amounts, so rows of 100 and -50
                // (not in cents) give 150.
                dcTotal += Convert.ToDecimal(_row["Transaction Amount"].ToString());
            }


            #endregion

            DataSetHelper oDS = new DataSetHelper();
            DataSet oDataSet = new DataSet("PreviewDataSet");

            try
            {

                int i = 1;

                #region Update Record Sequence

                i = 1;

                //Build 2
                foreach (DataRow _row in _PreviewTable.Rows)
                {
                    // The "0000#" pattern always gives at least five digits: 1 becomes "00001" and
                    // 123 becomes "00123". Numbers run in table order from 1.
                    _row["Seq. No.-P"] = (i++).ToString("0000#");
                    // Every row gets the same total. FormatAmount gives two decimals, so 150 is
                    // written as "150.00".
                    _row["Total Amount"] = FormatAmount(dcTotal);
                }


                #endregion

                // FormatOutput runs last, after the amounts are converted, so its formatting
                // applies to the final values.
                FormatOutput();

            }

            catch (Exception er)
            {
                throw new Common.MyException.MagicException("Error while generating output records: " + er.Message.ToString());
            }

        }

        /// <summary>
        /// Works like GenerateOutputFormat but never divides by 100. Amounts are re-parsed and
        /// rewritten as decimals, and only Transaction Amount loses its sign before totalling,
        /// numbering and FormatOutput.
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            if (_PreviewTable.Rows.Count == 0) return;
            decimal dcTotal = 0;
            int _recordCount = 0;

            # region Calculate Total for each Column

            bool _rst;
            decimal _amount;

            foreach (DataRow _row in _PreviewTable.Rows)
            {
                _recordCount++;

                if (_row["Transaction Amount"] == null)
                {
                    throw new Common.MyException.MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _recordCount, "Transaction Amount"));
                }

                _rst = decimal.TryParse(_row["Transaction Amount"].ToString(), out _amount);

                if (!_rst)
                {
                    throw new Common.MyException.MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _recordCount, "Transaction Amount"));
                }

                if (!HelperModule.IsNothingOrEmptyString(_row["Transaction Amount"]))
                {
                    if (decimal.TryParse(_row["Transaction Amount"].ToString(), out _amount))
                        _row["Transaction Amount"] = Math.Abs(_amount).ToString();
                }

                if (!HelperModule.IsNothingOrEmptyString(_row["Discount Amount"]))
                {
                    if (decimal.TryParse(_row["Discount Amount"].ToString(), out _amount))
                        _row["Discount Amount"] = _amount.ToString();
                }

                if (!HelperModule.IsNothingOrEmptyString(_row["VAT Amount-P"]))
                {
                    if (decimal.TryParse(_row["VAT Amount-P"].ToString(), out _amount))
                        _row["VAT Amount-P"] = _amount.ToString();
                }

                if (!HelperModule.IsNothingOrEmptyString(_row["Invoice Amount-P"]))
                {
                    if (decimal.TryParse(_row["Invoice Amount-P"].ToString(), out _amount))
                        _row["Invoice Amount-P"] = _amount.ToString();
                }
                // The amount added here is the absolute value stored just above, so the total
                // never falls because of negative input.
                dcTotal += Convert.ToDecimal(_row["Transaction Amount"].ToString());
            }


            #endregion

            DataSetHelper oDS = new DataSetHelper();
            DataSet oDataSet = new DataSet("PreviewDataSet");

            try
            {

                int i = 1;

                #region Update Record Sequence

                i = 1;

                //Build 2
                foreach (DataRow _row in _PreviewTable.Rows)
                {
                    _row["Seq. No.-P"] = (i++).ToString("0000#");
                    _row["Total Amount"] = FormatAmount(dcTotal);
                }


                #endregion

                FormatOutput();

            }

            catch (Exception er)
            {
                throw new Common.MyException.MagicException("Error while generating output records: " + er.Message.ToString());
            }

        }

        /// <summary>
        /// Merges preview rows that share the same values in GroupByFields into one row per group,
        /// with the Transaction Amount summed. Each reference field becomes a comma-joined list of
        /// the group's values, prefixed with the matching AppendText entry. The merged table
        /// replaces _PreviewTable, and the header, trailer, format and validation steps run again
        /// on it. With no group-by fields nothing happens.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> GroupByFields, List<string> ReferenceFields, List<string> AppendText)
        {
            if (GroupByFields.Count == 0) return;
            string[] arrFld = new string[GroupByFields.Count == 0 ? 0 : GroupByFields.Count];
            string[,] arrRef = new string[ReferenceFields.Count == 0 ? 0 : ReferenceFields.Count, 2];

            if (ReferenceFields.Count > 0)
            {
                arrRef[0, 0] = "";
                arrRef[0, 1] = "";
            }
            string strGroup;
            List<string> arrGroup;
            decimal amount;
            string[] arrValue;
            int i;
            int iField;
            decimal total;

            for (i = 0; i <= GroupByFields.Count - 1; i++)
            {
                arrFld[i] = GroupByFields[i];
            }
            // AppendText is matched to ReferenceFields by position. A reference field with no
            // matching entry gets "" as its prefix.
            for (iField = 0; iField <= ReferenceFields.Count - 1; iField++)
            {
                if (iField < AppendText.Count)
                {
                    arrRef[iField, 0] = AppendText[iField];
                }
                else
                {
                    arrRef[iField, 0] = "";
                }
                arrRef[iField, 1] = ReferenceFields[iField];
            }

            strGroup = string.Empty;
            arrGroup = new List<string>();
            amount = 0;
            total = 0;
            arrValue = new string[ReferenceFields.Count];
            i = 0;

            try
            {
                _consolidatedDataView = _PreviewTable.DefaultView;
                _consolidatedData = new DataTable();
                foreach (DataColumn dc in _PreviewTable.Columns)
                {
                    _consolidatedData.Columns.Add(dc.ColumnName, System.Type.GetType("System.String"));
                }


                // Group-by names are matched to TblBankFields keys ignoring case and replaced by
                // the key's exact spelling. For example, "transaction type" becomes "Transaction
                // Type", so later row lookups use the real column name.
                for (i = 0; i <= arrFld.GetUpperBound(0); i++)
                {
                    if (arrFld[i].Trim().Length != 0)
                    {
                        foreach (string key in TblBankFields.Keys)
                        {
                            if (key.ToUpper() == arrFld[i].ToUpper())
                            {
                                arrFld[i] = key;
                            }
                        }
                    }
                }


                // Any group-by name that still matches no bank field stops consolidation with an
                // exception, which the catch below wraps.
                foreach (string key in arrFld)
                {
                    if (!TblBankFields.ContainsKey(key))
                    {
                        throw new Exception("Group by field not defined in Master Template");
                    }
                }

                // Each row yields a DataView filter built from its group-by values. Grouping on
                // Transaction Type and Beneficiary Name gives something like [Transaction Type] =
                // '1' AND [Beneficiary Name] = 'O''Neil' after escaping. The "1=1" seed and the
                // Replace calls remove the leading AND.
                foreach (DataRow _row in _PreviewTable.Rows)
                {
                    strGroup = "1=1";
                    foreach (string key in arrFld)
                    {
                        if (HelperModule.IsNothingOrEmptyString(key)) continue;
                        strGroup = string.Format("{0} AND {1} = '{2}'", strGroup, HelperModule.EscapeSpecialCharsForColumnName(key), HelperModule.EscapeSingleQuote(_row[key].ToString()));
                    }
                    strGroup = strGroup.Replace("1=1 AND ", "");
                    strGroup = strGroup.Replace("1=1", "");
                    if (strGroup == "") continue;
                    // HasGroupFilter skips filters already collected, so each distinct value
                    // combination appears once. Sorting after each add keeps the group order, and
                    // so the output row order, sorted by filter text.
                    if (!HasGroupFilter(arrGroup, strGroup))
                    {
                        arrGroup.Add(strGroup);
                        arrGroup.Sort();
                    }
                }
                for (iField = 0; iField <= arrRef.GetUpperBound(0); iField++)
                {
                    if (arrRef[iField, 1].Trim().Length != 0)
                    {
                        foreach (string key in TblBankFields.Keys)
                        {
                            if (key.ToUpper() == arrRef[iField, 1].ToUpper())
                            {
                                arrRef[iField, 1] = key;
                            }
                        }
                    }
                }

                for (iField = 0; iField <= arrRef.GetUpperBound(0); iField++)
                {
                    if (arrRef[iField, 1].Trim().Length != 0)
                    {
                        if (!(TblBankFields.ContainsKey(arrRef[iField, 1].ToString())))
                        {
                            throw new Exception("Reference field not defined in Master Template");
                        }
                    }
                }
                total = 0;
                // For each group the shared DefaultView is filtered to the group's rows. The
                // amount and reference values are collected from that filtered view.
                foreach (string key in arrGroup)
                {
                    _consolidatedDataView.RowFilter = string.Empty;
                    _consolidatedDataView.RowFilter = key;
                    if (_consolidatedDataView.Count > 0)
                    {
                        for (iField = 0; iField <= arrRef.GetUpperBound(0); iField++)
                        {
                            if (arrRef[iField, 1] != "")
                            {
                                // Each reference value starts as its AppendText prefix, and the
                                // group's values are appended to it with a trailing comma.
                                arrValue[iField] = arrRef[iField, 0].ToString();
                            }
                        }
                        amount = 0;
                        foreach (DataRowView _row in _consolidatedDataView)
                        {

                            // The sum uses the amount column named by _amountFieldName
                            // ("Transaction Amount"), not AmountFieldName. Each value must convert
                            // with Convert.ToDecimal, or consolidation fails.
                            amount += Convert.ToDecimal(_row[_amountFieldName].ToString());
                            for (iField = 0; iField <= arrRef.GetUpperBound(0); iField++)
                            {
                                if (arrRef[iField, 1].Trim().Length != 0)
                                {
                                    arrValue[iField] = arrValue[iField] + _row[arrRef[iField, 1].ToString()] + ",";
                                }
                            }
                        }
                    }
                    DataRow rw = _consolidatedData.NewRow();

                    foreach (string fieldName in TblBankFields.Keys)
                    {
                        // All bank fields are copied from the group's first row, so non-grouped,
                        // non-reference fields keep that row's values. The amount is then
                        // overwritten with the group sum.
                        rw[fieldName] = _consolidatedDataView[0][fieldName];
                        rw[_amountFieldName] = amount.ToString();
                    }

                    for (int k = 0; k <= arrRef.GetUpperBound(0); k++)
                    {
                        if (arrRef[k, 1].Trim().Length != 0)
                        {
                            // The last character is cut off to drop the trailing comma. With
                            // prefix "INV:" and values A1 and A2, the text "INV:A1,A2," becomes
                            // "INV:A1,A2".
                            rw[arrRef[k, 1]] = arrValue[k].Substring(0, arrValue[k].Length - 1);
                        }
                    }
                    _consolidatedData.Rows.Add(rw);
                    total += amount;
                }
                // The count of rows before consolidation is kept here, before the preview table is
                // replaced.
                _totalRecordCount = _PreviewTable.Rows.Count;
                if (_consolidatedData.Rows.Count > 0)
                {
                    // Header values live on row 0. Grouping may put a different source row first,
                    // so they are copied from the original first row.
                    _consolidatedData.Rows[0]["File Type-H"] = _PreviewTable.Rows[0]["File Type-H"].ToString();
                    _consolidatedData.Rows[0]["Account No"] = _PreviewTable.Rows[0]["Account No"].ToString();
                    _consolidatedData.Rows[0]["Value Date"] = _PreviewTable.Rows[0]["Value Date"].ToString();
                    // The header record count becomes the number of groups. For example, 12 rows
                    // in 4 groups gives 4.
                    _consolidatedData.Rows[0]["No. of Record"] = _consolidatedData.Rows.Count;
                    _consolidatedData.Rows[0]["Total Amount"] = FormatAmount(total);
                    _consolidatedData.Rows[0]["Debit Type"] = _PreviewTable.Rows[0]["Debit Type"].ToString();
                    _consolidatedData.Rows[0]["Fax Area Code"] = _PreviewTable.Rows[0]["Fax Area Code"].ToString();
                    _consolidatedData.Rows[0]["Fax No."] = _PreviewTable.Rows[0]["Fax No."].ToString();
                    _consolidatedData.Rows[0]["E-mail Address"] = _PreviewTable.Rows[0]["E-mail Address"].ToString();
                    _consolidatedData.Rows[0]["Contact Person"] = _PreviewTable.Rows[0]["Contact Person"].ToString();
                    _consolidatedData.Rows[0]["Customer ID"] = _PreviewTable.Rows[0]["Customer ID"].ToString();
                    _consolidatedData.Rows[0]["Batch ID"] = _PreviewTable.Rows[0]["Batch ID"].ToString();
                    _consolidatedData.Rows[0]["Reserve-H"] = _PreviewTable.Rows[0]["Reserve-H"].ToString();
                    // FormatOutput later uses this count to cap "No. of Record". It is set to 0
                    // when no groups were produced.
                    _consolidatedRecordCount = _consolidatedData.Rows.Count;

                    i = 1;

                    foreach (DataRow _row in _consolidatedData.Rows)
                    {
                        _row["Seq. No.-P"] = (i++).ToString("0000#");
                    }

                    // The consolidated table is copied in as the new preview table. All later
                    // steps and GenerateFile then see only the grouped rows.
                    _PreviewTable.Rows.Clear();
                    _PreviewTable = _consolidatedData.Copy();
                }
                else
                {
                    _consolidatedRecordCount = 0;
                }
                // Old errors are cleared and the whole pipeline runs again in this order, because
                // header text, row formats and validation results all depend on the replaced rows.
                ValidationErrors.Clear();
                GenerateHeader();
                GenerateTrailer();
                FormatOutput();
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();
                ConversionValidation();

            }
            catch (Exception er)
            {
                // Every failure, including the missing-field exceptions above, comes out as a
                // plain Exception with this prefix.
                throw new Exception("Error on Consolidating records : " + er.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the header and one line per row, joined by "\r\n", to the output file. When the
        /// template asks for encryption, the plain text is first written under a modified name,
        /// then encrypted to the requested path, and the plain file is deleted. It returns true on
        /// success and throws otherwise.
        /// </summary>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            string strLine = string.Empty;
            string strHeader = string.Empty;
            string strRecord = string.Empty;
            string strEnclosureChar;
            int iCount = 0;
            // This is the index of the last row, used to leave the line break off the final
            // record. With no rows it is -1 and the loop does not run.
            int iCountX = _PreviewTable.Rows.Count - 1; //Build 2
            string _encrytOutput = string.Empty;
            MasterTemplate.MasterTemplateNonFixed _masterNonFix;

            // Only a non-fixed master template is accepted. It supplies the enclosure character
            // and the encryption settings, and any other template type is rejected before anything
            // is written.
            if (_objMaster.GetType() == typeof(MasterTemplate.MasterTemplateNonFixed))  //Omakase new format -OMKSINF001O-P.fmt
            {
                _masterNonFix = (MasterTemplate.MasterTemplateNonFixed)_objMaster;
            }
            else
            {
                throw new Common.MyException.MagicException("Invalid master Template");
            }

            // An empty enclosure character means values are written bare. Otherwise the trimmed
            // character wraps every non-empty field value.
            if (HelperModule.IsNothingOrEmptyString(_masterNonFix.EnclosureCharacter))
            {
                strEnclosureChar = "";
            }
            else
            {
                strEnclosureChar = _masterNonFix.EnclosureCharacter.Trim();
            }

            try
            {
                //Header
                GenerateHeader();
                // The header text already ends with "\r\n", so record lines are appended straight
                // after it.
                strHeader = _Header;

                //Record
                foreach (DataRow _row in _PreviewTable.Rows)
                {
                    strRecord = "";

                    #region Format 'Transaction Amount' and assembling 'application record'

                    //Customisation Consolidation Build 3 -amount should be in rupees not in cents,
                    //but as to the language specifications, the amount from the extracted data
                    //will be multiple by 100.
                    //e.g: 110 = Rs 1.10
                    if (_row["File Type-P"].ToString().ToUpper() == "P")
                    {
                        // The sign is kept here and the value is rounded to two decimals with at
                        // least one integer digit. For example, 1234.567 becomes "1234.57" and -5
                        // becomes "-5.00". A value Convert.ToDecimal cannot read raises
                        // FormatException, which the catch below reports.
                        if (_row["Transaction Amount"].ToString() != "")
                        {
                            if (_row["Transaction Amount"].ToString().StartsWith("-"))
                                _row["Transaction Amount"] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(_row["Transaction Amount"])), 2).ToString("############0.00");
                            else
                                _row["Transaction Amount"] = Math.Round(Math.Abs(Convert.ToDecimal(_row["Transaction Amount"])), 2).ToString("############0.00");
                        }

                        // Fields are written in _fieldsPaymentRecord order. Empty fields are
                        // written without enclosure characters, so with '"' a row gives
                        // P|"00001"||... with nothing between the pipes for an empty field.
                        foreach (string fieldname in _fieldsPaymentRecord)
                        {
                            if (_row[fieldname].ToString() == "")
                            {
                                strRecord = strRecord + (strRecord == "" ? "" : "|") + _row[fieldname].ToString();
                            }
                            else
                            {
                                strRecord = strRecord + (strRecord == "" ? "" : "|") + strEnclosureChar + _row[fieldname].ToString() + strEnclosureChar;
                            }
                        }
                    }
                    // Rows whose File Type-P is not "P" still add a line, an empty one. Every line
                    // but the last ends with "\r\n", so three rows give breaks after the first and
                    // second only.
                    strHeader = strHeader + strRecord + (iCount == iCountX ? "" : "\r\n"); //Build 2
                    //Build 2
                    iCount++;
                    #endregion
                }

                // The requested path is kept, because with encryption it becomes the path of the
                // encrypted file.
                string strTempOutput = _outputFile;

                if (_masterNonFix.EncryptCustomerOutputFile)
                {
                    // The dot and extension are removed and "FYI." plus the extension is added.
                    // For "pay.txt" with extension "txt", the plain file is written as
                    // "payFYI.txt" and the encrypted one as "pay.txt".
                    if (_outputFile.Length > _masterNonFix.CustomerOutputExtension.Length)
                    {
                        _outputFile = _outputFile.Substring(0, _outputFile.Length - (_masterNonFix.CustomerOutputExtension.Length + 1)) + "FYI." + _masterNonFix.CustomerOutputExtension;
                    }
                    else
                    {
                        _outputFile = "FYI." + _masterNonFix.CustomerOutputExtension;
                    }
                }

                // The header variable now holds the whole file text and is saved in one call.
                SaveTextToFile(ref strHeader, _outputFile);

                if (_masterNonFix.EncryptCustomerOutputFile)
                {
                    //Encrypt file through GnuPG
                    EncryptOmakase(FileFormat.BaseFileFormat.GnuPG147, _outputFile, strTempOutput);


                    //Delete plain file 
                    System.IO.FileInfo oFileInfo = new System.IO.FileInfo(_outputFile);
                    // The plain copy is removed only after EncryptOmakase returns. If encryption
                    // throws, this step is not reached.
                    if (oFileInfo.Exists)
                    {
                        oFileInfo.Delete();
                    }

                }

                return true;
            }

            catch (FormatException)
            {
                // iCount counts rows from zero, so the row in the message is 0-based, unlike the
                // 1-based numbers used in validation errors.
                throw new Common.MyException.MagicException(string.Format("Record: {0} Amount Field has invalid numeric value", iCount));
            }

            catch (Exception er)
            {
                throw new Exception("Error on file generation: " + er.Message.ToString());
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Formats amount to XXX.XX Pattern
        /// </summary>
        /// <param name="amount">Amount To Format</param>
        /// <returns>Formatted Amount</returns>
        private string FormatAmount(decimal amount)
        {
            string strAmount = string.Empty;

            // Values with more than two decimals are returned unchanged, so Validate can still
            // report them. Shorter values are padded to two places. For example, 12 becomes
            // "12.00", 12.5 becomes "12.50" and 12.345 stays "12.345".
            if (amount.ToString().IndexOf(".") > 0)
            {
                if (amount.ToString().Substring(amount.ToString().IndexOf(".") + 1).Length > 2)
                {
                    strAmount = amount.ToString();
                }
                else
                {
                    strAmount = amount.ToString("#0.00");
                }
            }
            else
            {
                strAmount = amount.ToString("#0.00");
            }
            return strAmount;
        }

        /// <summary>
        /// Adds an "ID" column and then one string column per payment record field to the
        /// "TPayment" table, in the order of _fieldsPaymentRecord.
        /// </summary>
        private void SetupPTable()
        {
            _tblPayment = new DataTable("TPayment");

            _tblPayment.Columns.Add(new DataColumn("ID", typeof(string)));
            foreach (string fieldname in _fieldsPaymentRecord)
            {
                _tblPayment.Columns.Add(new DataColumn(fieldname, typeof(string)));
            }
        }

        /// <summary>
        /// Runs the GnuPG executable given by the first argument, with arguments from
        /// GnuPGEncryptArguments, and waits for it to finish.
        /// </summary>
        private void EncryptOmakase(string GnuPg147, string argInputFile, string argOutputFile) //Omakase GNUG Codes
        {
            // The gpg home directory is the folder that holds the public key (beside gpg.exe in
            // a Windows install). "-er" combines encrypt (-e) with recipient (-r); the key name
            // is looked up in that home directory.
            ProcessStartInfo _startInfo = new ProcessStartInfo(GnuPg147);
            _startInfo.Arguments = GnuPGEncryptArguments(argInputFile, argOutputFile, true);
            Process _proc = System.Diagnostics.Process.Start(_startInfo); //Runs this exe
            _proc.WaitForExit();
            // A non-zero exit code means the encrypted output cannot be relied on, so an exception
            // is thrown. GenerateFile then skips deleting the plain file.
            if (_proc.ExitCode != 0)
            {
                throw new Exception("Failed to encrypt output file!");
            }
            _proc.Close();
            _proc.Dispose();
        }

        /// <summary>
        /// Swaps each listed character for a space and returns a string of the same length. For
        /// example, "A&amp;B_C" becomes "A B C". '|' is in the list, so this also keeps the output
        /// delimiter out of the cleaned fields.
        /// </summary>
        private string ReplaceNonPermitCharWithSpace(string fieldstr)
        {
            char[] chartoreplace = new char[] { '{', '}', '!', '@', '$', '#', '%', '^', '&', '*', '=', '~', '<', '>', ';', '"', '\\', '[', ']', '|', '_' };
            string strDefaultStr = string.Empty;

            strDefaultStr = fieldstr;

            for (int i = 0; i <= chartoreplace.Length - 1; i++)
            {
                strDefaultStr = strDefaultStr.Replace(chartoreplace[i], ' ');
            }

            return strDefaultStr;

        }

        #endregion

        #region Public Properties
        #endregion

        #region Private Static Variables

        //Customisation Build 2 
        private static bool _IsSameDateValue = true;
        /// <summary>
        /// These are the payment record columns a user may edit. The list matches
        /// _fieldsPaymentRecord, so no header field is editable.
        /// </summary>
        private static string[] _editableFields = new string[] { "File Type-P", "Seq. No.-P", "Transaction Type", "Beneficiary Bank Branch IFSC Code", "Beneficiary Bank Name", "Beneficiary Branch Name", "Beneficiary A/C No.", "Beneficiary Name", "Transaction Amount", "Remark / Sender to Receiver Information", "Payee Name-1", "Payee Name-2", "Notice By", "Beneficiary Fax Area Code", "Applicant Mobile No", "Applicant E-mail Address", "Bene Address 1 / Payee Address 1", "Bene Address 2 / Payee Address 2", "Bene Address 3 / Payable At", "Customer Reference 1 / Detail of Payment 1", "Customer Reference 2 / Detail of Payment 2", "VAT Amount-P", "Discount Amount", "Invoice Amount-P", "Commission Charge To", "Mailing Name", "Mailing Address1", "Mailing Address2", "Mailing Address3", "Reserve-P" };
        private static string _amountFieldName = "Transaction Amount";
        /// <summary>
        /// Header free-text fields (Contact Person, Reserve-H) and record free-text fields are both
        /// listed, so trimming covers both kinds of line.
        /// </summary>
        private static string[] _autoTrimmableFields = new string[] { "Contact Person", "Reserve-H", "Beneficiary Bank Name", "Beneficiary Branch Name", "Beneficiary Name", "Remark / Sender to Receiver Information", "Bene Address 1 / Payee Address 1", "Bene Address 2 / Payee Address 2", "Bene Address 3 / Payable At", "Customer Reference 1 / Detail of Payment 1", "Customer Reference 2 / Detail of Payment 2", "Mailing Name", "Mailing Address1", "Mailing Address2", "Mailing Address3", "Reserve-P" };
                  
        /// <summary>
        /// Group-by and reference choices are checked against this list through ValidGroupByFields
        /// and ValidReferenceFields.
        /// </summary>
        private static string[] _validgroupbyFields = new string[] { "File Type-P", "Seq. No.-P", "Transaction Type", "Beneficiary Bank Branch IFSC Code", "Beneficiary Bank Name", "Beneficiary Branch Name", "Beneficiary A/C No.", "Beneficiary Name", "Transaction Amount", "Remark / Sender to Receiver Information", "Payee Name-1", "Payee Name-2", "Notice By", "Beneficiary Fax Area Code", "Applicant Mobile No", "Applicant E-mail Address", "Bene Address 1 / Payee Address 1", "Bene Address 2 / Payee Address 2", "Bene Address 3 / Payable At", "Customer Reference 1 / Detail of Payment 1", "Customer Reference 2 / Detail of Payment 2", "VAT Amount-P", "Discount Amount", "Invoice Amount-P", "Commission Charge To", "Mailing Name", "Mailing Address1", "Mailing Address2", "Mailing Address3", "Reserve-P" };

        //Customisation Consolidation Build 3
        private static string[] _headerfields = new string[] { "File Type-H", "Account No", "Value Date", "No. of Record", "Total Amount", "Debit Type", "Fax Area Code", "Fax No.", "E-mail Address", "Contact Person", "Customer ID", "Batch ID", "Reserve-H" };
        /// <summary>
        /// This order sets both the columns of each record line in GenerateFile and the columns of
        /// the payment table. Reordering it changes the file layout.
        /// </summary>
        private static string[] _fieldsPaymentRecord = new string[] { "File Type-P", "Seq. No.-P", "Transaction Type", "Beneficiary Bank Branch IFSC Code", "Beneficiary Bank Name", "Beneficiary Branch Name", "Beneficiary A/C No.", "Beneficiary Name", "Transaction Amount", "Remark / Sender to Receiver Information", "Payee Name-1", "Payee Name-2", "Notice By", "Beneficiary Fax Area Code", "Applicant Mobile No", "Applicant E-mail Address", "Bene Address 1 / Payee Address 1", "Bene Address 2 / Payee Address 2", "Bene Address 3 / Payable At", "Customer Reference 1 / Detail of Payment 1", "Customer Reference 2 / Detail of Payment 2", "VAT Amount-P", "Discount Amount", "Invoice Amount-P", "Commission Charge To", "Mailing Name", "Mailing Address1", "Mailing Address2", "Mailing Address3", "Reserve-P" };

        #endregion

    }
}
