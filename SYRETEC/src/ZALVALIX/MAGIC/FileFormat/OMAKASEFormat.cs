using SYRETEC.ZALVALIX.MAGIC.Common;
using MyException = SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// File format whose preview rows are either payment (P) or invoice (I) rows in one wide table,
    /// with the header columns stored on the first row; the field-name arrays below decide which
    /// columns belong to which record kind.
    /// </summary>
    public class OMAKASEFormat: BaseFileFormat
    {
        private System.Data.DataTable _tblPayment;
        private System.Data.DataTable _tblInvoice;
        /// <summary>
        /// Detached copies of the model's source tables, linked on "ID"; ApplyLookup and
        /// ApplyCalculation read _tblPaymentSrc by P-row position, so its row order must match the
        /// order of P rows in the preview.
        /// </summary>
        private System.Data.DataTable _tblPaymentSrc;
        private System.Data.DataTable _tblInvoiceSrc;

        public const string OutputFormatString = "Mr.Omakase India";

        #region "Class Specific Variables"
        /// <summary>
        /// The P-record fields followed by the I-record fields, in the same order as
        /// _fieldsPaymentRecord and _fieldsInvoiceRecord; header fields are not listed here.
        /// </summary>
        private static string[] _editableFields = { "File Type-P", "Seq. No.-P", "Transaction Type(Payment Type)",
            "Beneficiary Bank Branch IFSC Code", "Beneficiary Bank Name", "Beneficiary Branch Name",
            "Beneficiary A/C No.", "Beneficiary Name", "Transaction Amount", "Remark", "Payee Name-1", "Payee Name-2", "Notice By",
            "Beneficiary Fax Area Code", "Beneficiary Fax No.", "Beneficiary E-mail Address",
            "Bene Address 1", "Bene Address 2", "Bene Address 3","Customer Reference 1", "Customer Reference 2",
            "VAT Amount-P", "Discount Amount", "Invoice Amount-P", "Commission Charge To",
            "Mailing Name", "Mailing Address1", "Mailing Address2", "Mailing Address3", "Reserve-P","Record Type-I","Seq. No.-I",
            "Invoice No.","Invoice Date","Invoice Description","Invoice Amount-I","VAT Amount-I","Payment ID",
            "Reserve-I"
        };

        /// <summary>
        /// Read-only access to the static array itself, so callers share one instance and a change
        /// to an element is seen by every instance of this format.
        /// </summary>
        public static string[] EditableFields { get => _editableFields; }

        protected override string[] AutoTrimmableFields { get => _autoTrimmableFields; }
        private static string[] _autoTrimmableFields = { "Debit Type","Fax Area Code", "Fax No.", "E-mail Address",
            "Contact Person","Batch ID", "Reserve-H", "Beneficiary Bank Name",
            "Beneficiary Branch Name", "Remark", "Payee Name-2",
            "Beneficiary Fax Area Code", "Beneficiary Fax No.", "Beneficiary E-mail Address",
            "Bene Address 2", "Bene Address 3","Customer Reference 2",
            "Mailing Name", "Mailing Address1", "Mailing Address2", "Mailing Address3", "Reserve-P",
            "Invoice Description", "Reserve-I"
        };

        /// <summary>
        /// Header columns in output order. GenerateHeader writes them in this order, and
        /// GenerateOutputFormat indexes its saved copy of them by position, so index 3 must stay
        /// "No. of Record" and index 4 "Total Amount".
        /// </summary>
        private static string[] _headerfields = { "File Type-H", "Account No", "Value Date", "No. of Record", "Total Amount", "Debit Type",
                                                       "Fax Area Code", "Fax No.", "E-mail Address", "Contact Person", "Customer ID", "Batch ID", "Reserve-H" };

        /// <summary>
        /// P-record columns in output order; this array also decides which mapped and translated
        /// fields count as P fields, which columns _tblPayment has, and what IdentifyRecordType
        /// checks to mark a row as P.
        /// </summary>
        private static string[] _fieldsPaymentRecord = {"File Type-P", "Seq. No.-P", "Transaction Type(Payment Type)", 
            "Beneficiary Bank Branch IFSC Code", "Beneficiary Bank Name", "Beneficiary Branch Name",
            "Beneficiary A/C No.", "Beneficiary Name", "Transaction Amount", "Remark", "Payee Name-1", "Payee Name-2", "Notice By",
            "Beneficiary Fax Area Code", "Beneficiary Fax No.", "Beneficiary E-mail Address",
            "Bene Address 1", "Bene Address 2", "Bene Address 3","Customer Reference 1", "Customer Reference 2",
            "VAT Amount-P", "Discount Amount", "Invoice Amount-P", "Commission Charge To", 
            "Mailing Name", "Mailing Address1", "Mailing Address2", "Mailing Address3", "Reserve-P"};

        /// <summary>
        /// I-record columns in output order; "Seq. No.-I" and "Payment ID" in this list are
        /// overwritten by JoinPaymentRecords.
        /// </summary>
        private static string[] _fieldsInvoiceRecord = {"Record Type-I","Seq. No.-I",
            "Invoice No.","Invoice Date","Invoice Description","Invoice Amount-I","VAT Amount-I","Payment ID",
            "Reserve-I"
        };

        /// <summary>
        /// Empty, so the base class is given no single amount column for this format; amounts are
        /// handled per field in the methods below.
        /// </summary>
        protected override string AmountFieldName { get => ""; }
        protected override string FileFormatName { get => OutputFormatString; }
        #endregion

        /// <summary>
        /// The staging tables must exist before ForkPaymentRecords clears and fills them, so they
        /// are created here once per instance.
        /// </summary>
        public OMAKASEFormat()
        {
            SetupPTITables();
        }

        protected override void ReadAllSourceData()
        {
            try
            {
                try
                {
                    // The model is tried first as the text template; if that cast fails, the inner
                    // catch retries it as the Excel template. A failure of the second cast falls
                    // to the outer InvalidCastException handler.
                    CommonTemplateTextDetail _tempmodel = (CommonTemplateTextDetail)_DataModel;
                    _tblPaymentSrc = _tempmodel._tblPaymentSrc.Copy();
                    _tblInvoiceSrc = _tempmodel._tblInvoiceSrc.Copy();
                }
                catch (InvalidCastException)
                {
                    // Both template types expose the same two source tables, so the rest of the
                    // method does not depend on which cast succeeded.
                    CommonTemplateExcelDetail _tempmodel1 = (CommonTemplateExcelDetail)_DataModel;
                    _tblPaymentSrc = _tempmodel1._tblPaymentSrc.Copy();
                    _tblInvoiceSrc = _tempmodel1._tblInvoiceSrc.Copy();
                }

                // Copies are used so these tables can be placed in a new DataSet and related
                // without adding relations or constraints to the model's own tables.
                DataSet dsSrcData = new DataSet();
                dsSrcData.Tables.Add(_tblPaymentSrc);
                dsSrcData.Tables.Add(_tblInvoiceSrc);
                // By default, adding this relation puts a unique constraint on payment "ID" and a
                // foreign key on invoice "ID". Duplicate payment IDs, or an invoice ID with no
                // matching payment, make Relations.Add throw, and the outer catch reports that
                // failure.
                DataRelation dRel = new DataRelation("PaymentInvoice", dsSrcData.Tables[0].Columns["ID"], dsSrcData.Tables[1].Columns["ID"]);
                dsSrcData.Relations.Add(dRel);

                // The payment row order is kept in the preview; later steps depend on P row k
                // pairing with _tblPaymentSrc row k.
                foreach (DataRow dR in dsSrcData.Tables[0].Rows)
                {
                    #region "Create P-Record"
                    foreach (MapBankField _item in TblBankFields.Values)
                    {
                        if (Array.IndexOf(_fieldsPaymentRecord, _item.BankField) == -1) { continue; }

                        foreach (MapSourceField _sourceitem in _item.MappedSourceFields)
                        {
                            // A source column found in the payment table wins; the continue stops
                            // the same source field from also being read from the invoice table.
                            if (_tblPaymentSrc.Columns.IndexOf(_sourceitem.SourceFieldName) != -1)
                            {
                                _sourceitem.SourceFieldValue = Convert.ToString(dR[_sourceitem.SourceFieldName]);
                                continue;
                            }
                            // A P field mapped to an invoice column takes its value from the first
                            // child invoice. With no children, the source field keeps the value it
                            // had from the previous row.
                            if (_tblInvoiceSrc.Columns.IndexOf(_sourceitem.SourceFieldName) != -1)
                            {
                                // Returns the invoice rows whose "ID" equals this payment's "ID",
                                // in their table order.
                                DataRow[] dlineRel = dR.GetChildRows("PaymentInvoice");
                                if(dlineRel.Length > 0)
                                {
                                    _sourceitem.SourceFieldValue = dlineRel[0][_sourceitem.SourceFieldName].ToString();
                                }                                
                            }
                        }
                    }

                    // Only P columns are set on this row. Header columns are not filled by this
                    // method, and every other column stays null until Validate blanks it.
                    DataRow dr1 = _PreviewTable.NewRow();

                    foreach (string P in _fieldsPaymentRecord)
                    {
                        // Every name in _fieldsPaymentRecord must be a key of TblBankFields and a
                        // column of _PreviewTable; otherwise the indexer throws and the outer
                        // catch reports it.
                        dr1[P] = TblBankFields[P].MappedValues;
                    }
                    _PreviewTable.Rows.Add(dr1);
                    #endregion

                    #region "Create I-Record(s)"

                    foreach (DataRow dline in dR.GetChildRows("PaymentInvoice"))
                    {
                        foreach (MapBankField _item in TblBankFields.Values)
                        {
                            if (Array.IndexOf(_fieldsInvoiceRecord, _item.BankField) == -1) { continue; }

                            foreach (MapSourceField _sourceitem in _item.MappedSourceFields)
                            {
                                if (_tblPaymentSrc.Columns.IndexOf(_sourceitem.SourceFieldName) != -1)
                                {
                                    _sourceitem.SourceFieldValue = Convert.ToString(dR[_sourceitem.SourceFieldName]);
                                    continue;
                                }
                                if (_tblInvoiceSrc.Columns.IndexOf(_sourceitem.SourceFieldName) != -1)
                                {                                    
                                    // Convert.ToString turns a DBNull cell into an empty string,
                                    // so a missing invoice value becomes "" rather than null.
                                    _sourceitem.SourceFieldValue = Convert.ToString(dline[_sourceitem.SourceFieldName]);
                                }
                            }
                        }

                        DataRow dr2 = _PreviewTable.NewRow();
                        foreach(string I in _fieldsInvoiceRecord)
                        {
                            dr2[I] = TblBankFields[I].MappedValues;
                        }

                        _PreviewTable.Rows.Add(dr2);
                    }
                }
                    #endregion

                // Dispose runs only on the success path; when an exception is thrown, it is
                // skipped.
                dsSrcData.Dispose();
            }
            catch (InvalidCastException)
            {
                // This handler is reached when the model is neither template type, because the
                // Excel cast in the inner catch throws outside that inner try.
                throw new MyException.MagicException("Unsupported Common Template for iFTS-2 MultiLine Format!");
            }
            catch (Exception ex)
            {
                // Any other failure, such as a failed relation or a missing column, is wrapped
                // with this method's name and its message kept.
                throw new MyException.MagicException("Error reading Source Data(ReadAllSourceData): " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// For each translator setting, overwrites the matching cell in every applicable preview
        /// row with BankValue. A setting with an empty CustomerValue always overwrites; otherwise
        /// the cell is replaced only on a case-insensitive match.
        /// </summary>
        protected override void ApplyTranslation()
        {
            int _sourceindex = 0;
            string _pindicator = "";
            string _iindicator = "";

            try
            {
                CommonTemplateTextDetail _tempmodel = (CommonTemplateTextDetail)_DataModel;
                _pindicator = _tempmodel.PIndicator;
                _iindicator = _tempmodel.IIndicator;
            }
            catch (InvalidCastException)
            {
                // Same fallback from text to Excel model as in ReadAllSourceData; an
                // InvalidCastException here is not caught inside this method.
                CommonTemplateExcelDetail _tempmodel1 = (CommonTemplateExcelDetail)_DataModel;
                _pindicator = _tempmodel1.PIndicator;
                _iindicator = _tempmodel1.IIndicator;
            }

            try
            {

                // Settings are applied in list order, so a later setting sees values already
                // changed by earlier ones. For example, one setting can turn "X" into "Y", and a
                // second can then match "Y".
                foreach (TranslatorSetting _setting in _DataModel.TranslatorSettings)
                {
                    _sourceindex = 0;
                    foreach (DataRow dr in _PreviewTable.Rows)
                    {
                        // A P-field setting applies only to rows whose "File Type-P" equals the P
                        // indicator or "P", ignoring case. A field in neither list, such as a
                        // header field, is applied to every row.
                        if (Array.IndexOf(_fieldsPaymentRecord, _setting.BankFieldName) != -1)
                        {
                            // Accepting both the customer indicator and "P" means a translation of
                            // "File Type-P" itself still lets later P-field settings reach that
                            // row.
                            if (!(_pindicator.Equals(dr["File Type-P"].ToString(), StringComparison.InvariantCultureIgnoreCase)) && !("P".Equals(dr["File Type-P"].ToString(), StringComparison.InvariantCultureIgnoreCase)))
                            {
                                continue;
                            }
                        }
                        else if (Array.IndexOf(_fieldsInvoiceRecord, _setting.BankFieldName) != -1)
                        {
                            if (!(_iindicator.Equals(dr["Record Type-I"].ToString(), StringComparison.InvariantCultureIgnoreCase)) && !("I".Equals(dr["Record Type-I"].ToString(), StringComparison.InvariantCultureIgnoreCase)))
                            {
                                continue;
                            }
                        }
                        
                        // An empty CustomerValue acts as a fill: the bank value is written
                        // regardless of what the cell holds.
                        if (_setting.CustomerValue == string.Empty)
                        {
                            dr[_setting.BankFieldName] = _setting.BankValue;
                        }
                        else
                        {
                            // The cell is compared as text. A null cell gives "" through ToString
                            // on DBNull, so only a setting whose CustomerValue is empty can fill
                            // it, and that case is handled above.
                            if (_setting.CustomerValue.Equals(dr[_setting.BankFieldName].ToString(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                dr[_setting.BankFieldName] = _setting.BankValue;
                            }
                        }
                        _sourceindex++;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error applying Translation Settings(ApplyTranslation) : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Replaces P-row fields with values from a lookup table, keyed by a column of the matching
        /// payment source row. Only P rows are processed, and the position of each P row selects
        /// the row of _tblPaymentSrc.
        /// </summary>
        protected override void ApplyLookup()
        {
            int _loopCount = 0;
            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    // The comparison is exact and case-sensitive, so this must run after "File
                    // Type-P" already holds "P" (for example after translation); rows with the
                    // customer's own code are skipped here.
                    if (dr["File Type-P"].ToString() != "P") { continue; }
                    foreach (LookupSetting _setting in _DataModel.LookupSettings)
                    {
                        if (Array.IndexOf(_fieldsPaymentRecord,_setting.BankFieldName) == -1) { continue; }

                        // LookupValue and LookupKey are cut at the first '-'; for example,
                        // "CODE-Description" passes "CODE". The source value comes from
                        // _tblPaymentSrc at the P-row position, not from the preview row.
                        dr[_setting.BankFieldName] = GetLookupValue(_setting.TableName, _tblPaymentSrc.Rows[_loopCount][_setting.SourceFieldName].ToString(),
                            _setting.LookupValue.Split('-')[0], _setting.LookupKey.Split('-')[0]);
                    }
                    // The counter advances only on P rows, so it is the zero-based P-row index
                    // used above and in the error message.
                    _loopCount++;
                }
            }
            catch (Exception ex)
            {
                // The record number in this message is the zero-based position among P rows, not a
                // row number in the preview.
                throw new MyException.MagicException(string.Format("Error applying Lookup Settings(ApplyLookup) at Recod: {0} Error: {1}", _loopCount, ex.Message));
            }
        }

        /// <summary>
        /// Computes P fields as Operand1 ± Operand2, optionally ± Operand3, reading all operands
        /// from the matching payment source row. For example, with 100, 20 and 5, Operator1 "-" and
        /// Operator2 "+", the result is 100 − 20 + 5 = 85, stored as the string "85".
        /// </summary>
        protected override void ApplyCalculation()
        {
            int _loopCount = 0;
            decimal _result = 0;

            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    if (dr["File Type-P"].ToString() != "P") { continue; }
                    foreach (CalculatedField _setting in _DataModel.CalculatedFields)
                    {
                        if (Array.IndexOf(_fieldsPaymentRecord, _setting.BankFieldName) == -1) { continue; }

                        // Operator1 is only tested for "+"; any other value, including an empty
                        // one, subtracts Operand2.
                        if (_setting.Operator1 == "+")
                        {
                            _result = Convert.ToDecimal(_tblPaymentSrc.Rows[_loopCount][_setting.Operand1]) + Convert.ToDecimal(_tblPaymentSrc.Rows[_loopCount][_setting.Operand2]);
                        }
                        else
                        {
                            _result = Convert.ToDecimal(_tblPaymentSrc.Rows[_loopCount][_setting.Operand1]) - Convert.ToDecimal(_tblPaymentSrc.Rows[_loopCount][_setting.Operand2]);
                        }

                        // Operator2 is optional: a value other than "+" or "-" leaves the
                        // two-operand result unchanged and Operand3 is not read.
                        if (_setting.Operator2 == "+")
                        {
                            _result += Convert.ToDecimal(_tblPaymentSrc.Rows[_loopCount][_setting.Operand3]);
                        }
                        else if (_setting.Operator2 == "-")
                        {
                            _result -= Convert.ToDecimal(_tblPaymentSrc.Rows[_loopCount][_setting.Operand3]);
                        }

                        // The result goes in as text. A non-numeric or DBNull operand makes
                        // Convert.ToDecimal throw, which ends the method with the P-row index in
                        // the message.
                        dr[_setting.BankFieldName] = _result.ToString();
                    }
                    // Only P rows advance the counter, keeping the source row aligned with the
                    // preview's P rows.
                    _loopCount++;
                }
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(string.Format("Error applying Calculation Settings(ApplyCalculation) at Recod: {0} Error: {1}", _loopCount, ex.Message));
            }
        }

        /// <summary>
        /// Applies text functions to preview cells, one setting at a time over every applicable
        /// row. Positions are 1-based: on "ABCDEF", SUBSTRING with start 2 and count 3 gives "BCD",
        /// LEFT 2 gives "AB", RIGHT 2 gives "EF", and REMOVE LAST 2 gives "ABCD".
        /// </summary>
        protected override void ApplyStringManipulation()
        {
            try
            {
                string _result;
                foreach (StringManipulation _setting in _DataModel.StringManipulations)
                {
                    foreach (DataRow dr in _PreviewTable.Rows)
                    {
                        // Row filtering follows the same field lists as translation but compares
                        // with literal "P" and "I" only; fields in neither list are edited on
                        // every row.
                        if (Array.IndexOf(_fieldsPaymentRecord, _setting.BankFieldName) != -1)
                        {
                            if (dr["File Type-P"].ToString() != "P") { continue; }
                        }
                        else if (Array.IndexOf(_fieldsInvoiceRecord, _setting.BankFieldName) != -1)
                        {
                            if (dr["Record Type-I"].ToString() != "I") { continue; }
                        }


                        _result = dr[_setting.BankFieldName].ToString();

                        // Empty cells are skipped, so these functions never run on "".
                        if (_result == string.Empty) { continue; }

                        // An unknown FunctionName matches no case, and the value is written back
                        // unchanged.
                        switch (_setting.FunctionName)
                        {
                            case "LEFT":
                                // Substring throws when the count is larger than the text, such as
                                // LEFT 5 on "ABC"; the catch below wraps that as a plain
                                // Exception, ending the whole step.
                                _result = _result.Substring(0, _setting.NumberOfCharacters.Value);
                                break;
                            case "RIGHT":
                                // Length minus the count is the start index: RIGHT 2 on "ABCDEF"
                                // starts at index 4 and gives "EF". A count larger than the length
                                // gives a negative start and throws.
                                _result = _result.Substring(_result.Length - _setting.NumberOfCharacters.Value);
                                break;
                            case "SUBSTRING":
                                // StartingPosition is 1-based, hence the −1 to get .NET's
                                // zero-based index.
                                _result = _result.Substring(_setting.StartingPosition.Value - 1, _setting.NumberOfCharacters.Value);
                                break;
                            case "REMOVE":
                                // The substring at the given position is removed with Replace, so
                                // every occurrence of that text in the value is removed, not just
                                // the one at the given position; for example, removing position 1,
                                // count 1 from "ABAB" gives "BB".
                                _result = _result.Replace(_result.Substring(_setting.StartingPosition.Value - 1, _setting.NumberOfCharacters.Value), "");
                                break;
                            case "REMOVE LAST":
                                // Guarded so that a count at or beyond the length clears the value
                                // instead of throwing: REMOVE LAST 6 on "ABCDEF" gives "".
                                if (_result.Length > _setting.NumberOfCharacters.Value)
                                {
                                    _result = _result.Substring(0, _result.Length - _setting.NumberOfCharacters.Value);
                                }
                                else
                                {
                                    _result = "";
                                }
                                break;
                        }

                        dr[_setting.BankFieldName] = _result;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error applying String Manipulation Settings(ApplyStringManipulation) : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Builds _Header from the header columns of the first preview row only, joined by '|' and
        /// ending with CRLF. With an empty table, _Header is just "\r\n".
        /// </summary>
        protected override void GenerateHeader()
        {
            _Header = string.Empty;

            foreach (DataRow dr in _PreviewTable.Rows)
            {
                foreach (string _field in _headerfields)
                {
                    // The separator is added only once the header is non-empty. For example, "H",
                    // "123", "" gives "H|" then "H|123|" then "H|123||", and trimming one trailing
                    // '|' leaves "H|123|", so an empty last field keeps its slot. Empty values at
                    // the start add nothing.
                    _Header += dr[_field].ToString();
                    _Header += (_Header == string.Empty) ? "" : "|";
                }

                // Only the single trailing separator is removed; an empty last field still leaves
                // one '|' behind, as in the example above.
                if (_Header.EndsWith("|"))
                {
                    _Header = _Header.Substring(0,_Header.Length - 1);
                }

                //only process header row
                break;
            }
            // The line break is added even with no rows, so GenerateFile always starts record text
            // on a new line.
            _Header += "\r\n";
        }
        /// <summary>
        /// Writes the run's ValueDate into the first preview row, which carries the header fields.
        /// The template's date format is turned into a .NET pattern by lowering D and Y, so
        /// "DDMMYYYY" becomes "ddMMyyyy" and a date such as 5 March 2024 becomes "05032024".
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                foreach (DataRow _row in _PreviewTable.Rows)
                {
                    // The en-US culture fixes month and day names and digits, so the text does not
                    // depend on the machine's regional settings.
                    _row["Value Date"] = ValueDate.ToString(TblBankFields["Value Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);

                    // Only process "first" Dtl row with Value Date(ValueDate only overwrite once)
                    break;
                }
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(string.Format("Error on Applying Value Date: {0}", ex.Message));
            }
        }
        /// <summary>
        /// Normalises preview values before the file is written: header cleanup on the first row,
        /// then P-row and I-row rules chosen by the literal "P" in "File Type-P" or "I" in "Record
        /// Type-I". Amounts pass through FormatAmount, so 1234.5 becomes "1234.50".
        /// </summary>
        protected override void FormatOutput()
        {
            int rowCount = 0;
            decimal _decTryParse;

            List<string> _payeeName = new List<string>();

            foreach (DataRow dr in _PreviewTable.Rows)
            {
                #region "Header"
                // The header lives on row 0, which is also the first P row, so both this block and
                // the P-record block below run on that row.
                if (rowCount == 0)
                {
                    if (dr["Contact Person"] != "")
                    {
                        dr["Contact Person"] = dr["Contact Person"].ToString().ToUpper();
                    }
                    if (dr["Total Amount"] != "" && decimal.TryParse(dr["Total Amount"].ToString(), out _decTryParse))
                    {
                        dr["Total Amount"] = FormatAmount(Convert.ToDecimal(dr["Total Amount"].ToString()));
                    }
                    if (dr["Debit Type"] != "")
                    {
                        if (dr["Debit Type"].ToString() != "1" && dr["Debit Type"].ToString() != "0")
                        {
                            dr["Debit Type"] = "";
                        }
                    }

                    //update Batch ID to blank
                    dr["Batch ID"] = "";
                }
                #endregion
                if (dr["File Type-P"].ToString() == "P")
                {
                    #region "P-record"
                    if (dr["Transaction Amount"] != "" && decimal.TryParse(dr["Transaction Amount"].ToString(), out _decTryParse))
                    {
                        // The minus sign and thousands separators are stripped before formatting,
                        // so "-1,234.5" becomes "1234.5" and then "1234.50". A negative P amount
                        // therefore leaves here as a positive value.
                        dr["Transaction Amount"] = dr["Transaction Amount"].ToString().Replace("-","").Replace(",","");
                        dr["Transaction Amount"] = FormatAmount(Convert.ToDecimal(dr["Transaction Amount"].ToString()));
                    }

                    if (dr["VAT Amount-P"] != "" && decimal.TryParse(dr["VAT Amount-P"].ToString(), out _decTryParse))
                    {
                        dr["VAT Amount-P"] = FormatAmount(Convert.ToDecimal(dr["VAT Amount-P"].ToString()));
                    }

                    if (dr["Discount Amount"] != "" && decimal.TryParse(dr["Discount Amount"].ToString(), out _decTryParse))
                    {
                        dr["Discount Amount"] = FormatAmount(Convert.ToDecimal(dr["Discount Amount"].ToString()));
                    }

                    if (dr["Invoice Amount-P"] != "" && decimal.TryParse(dr["Invoice Amount-P"].ToString(), out _decTryParse))
                    {
                        dr["Invoice Amount-P"] = FormatAmount(Convert.ToDecimal(dr["Invoice Amount-P"].ToString()));
                    }

                    #region "Transaction Type"
                    // Payment type "A" is resolved automatically. If the bank name is ZALVALIX and
                    // the branch is also ZALVALIX, it becomes 3. If the bank is ZALVALIX with
                    // another branch, it becomes 4. Otherwise an amount above 100000 becomes 1,
                    // and up to and including 100000 becomes 2. If "A" cannot be parsed, it stays
                    // "A".
                    if ("A".Equals(dr["Transaction Type(Payment Type)"].ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        if ("ZALVALIX".Equals(dr["Beneficiary Bank Name"].ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            if ("ZALVALIX".Equals(dr["Beneficiary Branch Name"].ToString(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                dr["Transaction Type(Payment Type)"] = "3";
                            }
                            else
                            {
                                dr["Transaction Type(Payment Type)"] = "4";
                            }
                        }
                        else
                        {
                            if (decimal.TryParse(dr["Transaction Amount"].ToString(), out _decTryParse))
                            {
                                if (_decTryParse > 100000) { dr["Transaction Type(Payment Type)"] = "1"; }
                                else { dr["Transaction Type(Payment Type)"] = "2"; }
                            }
                        }
                    }
                    #endregion

                    // Runs after the automatic type choice above, so an "A" that became "1" to "4"
                    // follows the default branch and has its payee names cleared.
                    switch (dr["Transaction Type(Payment Type)"].ToString())
                    {
                        case "5":
                            dr["Beneficiary A/C No."] = "";
                            dr["Beneficiary Name"] = "";
                            dr["Mailing Name"] = "";
                            dr["Commission Charge To"] = "A";
                            break;

                        case "6":
                        case "7":
                            dr["Beneficiary A/C No."] = "";
                            break;

                        default:
                            dr["Payee Name-1"] = "";
                            dr["Payee Name-2"] = "";
                            break;
                    }

                    // "Notice By" values other than 01–04 are rewritten to "01". For 02 and 04,
                    // empty beneficiary fax fields take the header fax area code and number from
                    // the first row.
                    switch (dr["Notice By"].ToString())
                    {
                        case "01":
                        case "03":
                            break;
                        case "02":
                        case "04":
                            if (HelperModule.IsNothingOrEmptyString(dr["Beneficiary Fax Area Code"]))
                            {
                                // Row 0 holds the header columns, so this copies the company fax
                                // into each P row that asks for fax notice without its own.
                                dr["Beneficiary Fax Area Code"] = _PreviewTable.Rows[0]["Fax Area Code"].ToString();
                            }
                            if (HelperModule.IsNothingOrEmptyString(dr["Beneficiary Fax No."]))
                            {
                                dr["Beneficiary Fax No."] = _PreviewTable.Rows[0]["Fax No."].ToString();
                            }
                            break;
                        default:
                            //update mode to 01 if mode is not 01, 02, 03 or 04
                            dr["Notice By"] = "01";
                            break;
                    }

                    // Split Field "Payee Name-1" and Assign it to Field "Payee Name-2" for overflow
                    if (dr["Payee Name-1"].ToString().Length > 80)
                    {
                        // A "Payee Name-1" longer than 80 characters is split on spaces. The first
                        // part holds whole words up to 80 characters, and the rest goes to "Payee
                        // Name-2", replacing its previous value.
                        _payeeName = SplitPayeeName(dr["Payee Name-1"].ToString(), 80);
                        dr["Payee Name-1"] = _payeeName[0];
                        dr["Payee Name-2"] = _payeeName[1];
                    }

                    //update mailing name if empty to beneficiary name
                    if(dr["Mailing Name"].ToString() == "")
                    {
                        // Each mailing field falls back to its beneficiary counterpart only when
                        // it is empty, so a value the user supplied is kept.
                        dr["Mailing Name"] = dr["Beneficiary Name"];
                    }
                    //update mailing address if empty to beneficiary address
                    if (dr["Mailing Address1"].ToString() == "")
                    {
                        dr["Mailing Address1"] = dr["Bene Address 1"];
                    }
                    if (dr["Mailing Address2"].ToString() == "")
                    {
                        dr["Mailing Address2"] = dr["Bene Address 2"];
                    }
                    if (dr["Mailing Address3"].ToString() == "")
                    {
                        dr["Mailing Address3"] = dr["Bene Address 3"];
                    }                   

                    // The value is trimmed only for the comparison. An empty or blank value
                    // becomes "A"; any other value, valid or not, is left for Validate to report.
                    switch (dr["Commission Charge To"].ToString().Trim())
                    {
                        case "A":
                        case "B":
                            break; //do nothing
                        case "":
                            dr["Commission Charge To"] = "A";
                            break;
                    }
                    #endregion
                }
                else if (dr["Record Type-I"].ToString() == "I")
                {
                    #region "I-record"

                    // The same sign and comma stripping as the P amount: "-2,000" becomes "2000"
                    // and then "2000.00".
                    if (dr["Invoice Amount-I"] != "" && decimal.TryParse(dr["Invoice Amount-I"].ToString(), out _decTryParse))
                    {
                        // Only the invoice amount is made positive here; "VAT Amount-I" keeps its
                        // sign and is only formatted.
                        dr["Invoice Amount-I"] = dr["Invoice Amount-I"].ToString().Replace("-", "").Replace(",", "");
                        dr["Invoice Amount-I"] = FormatAmount(Convert.ToDecimal(dr["Invoice Amount-I"].ToString()));
                    }

                    if (dr["VAT Amount-I"] != "" && decimal.TryParse(dr["VAT Amount-I"].ToString(), out _decTryParse))
                    {
                        dr["VAT Amount-I"] = FormatAmount(Convert.ToDecimal(dr["VAT Amount-I"].ToString()));   
                    }
                    #endregion
                }
                // The counter counts every row, so only the very first row gets the header
                // treatment.
                rowCount++;
            }
        }

        /// <summary>
        /// Splits a name at word boundaries into two strings. The first is built greedily from
        /// whole words while its length stays within StringLength, and the second holds every word
        /// from the first one that did not fit. For example, "AB CD EF" with length 5 gives "AB CD"
        /// and "EF".
        /// </summary>
        private List<string> SplitPayeeName(string VenName, int StringLength) //StringLength = max length to split, eg 80
        {
            List<string> _payeeName = new List<string>();
            int _fullNamePos = 0;
            _payeeName.Add("");
            _payeeName.Add("");

            // A plain split on single spaces: two spaces in a row produce an empty word, which
            // then adds an extra space when the words are joined.
            string[] _subName = VenName.Split(' ');
            for (int i1 = 0; i1 <= (_subName.Length - 1); i1++)
            {
                // Words longer than the limit are never placed in the first part; this loop skips
                // them.
                if (!(_subName[i1].Length > StringLength))
                {
                    if (_payeeName[0] == string.Empty)
                    {
                        _payeeName[0] = _subName[i1];
                    }
                    else
                    {
                        // found the position where Full Name Part will be splitted
                        if ((_payeeName[0] + " " + _subName[i1]).Length > StringLength)
                        {
                            // Remembers the index of the first word that would push the first part
                            // past the limit; the second loop starts from this word.
                            _fullNamePos = i1;
                            break;
                        }
                        else
                        {
                            _payeeName[0] = _payeeName[0] + " " + _subName[i1];
                        }
                    }
                }
            }

            // fill in the rest of the portion
            for (int i2 = _fullNamePos; i2 <= (_subName.Length - 1); i2++)
            {
                // The first word is taken without a leading space; each later word is joined with
                // one space.
                if (_payeeName[1] == string.Empty)
                {         // skip welcomming space
                    _payeeName[1] = _subName[i2];
                }
                else
                {
                    _payeeName[1] = _payeeName[1] + " " + _subName[i2];
                }
            }

            return _payeeName;
        }

        /// <summary>
        /// Reports empty required fields. Header fields are checked on row 0; P-record and I-record
        /// fields are checked on each row, by kind, as decided by IdentifyRecordType. Some P fields
        /// are required only for certain payment types or notice modes.
        /// </summary>
        protected override void ValidateMandatoryFields()
        {
            int rowCount = 0;
            bool IsPRecord = false;
            bool IsIRecord = false;

            try
            {
                // Validation of Header Record Type
                foreach(string _headerField in new string[] { "File Type-H", "Account No", "Value Date", "No. of Record", "Total Amount","Customer ID" })
                {
                    // Header errors pass 0 as the record number. The column number given is the
                    // 1-based ordinal of the column in the preview table.
                    if (HelperModule.IsNothingOrEmptyString(_PreviewTable.Rows[0][_headerField].ToString()))
                    {
                        AddValidationError(_headerField, _PreviewTable.Columns[_headerField].Ordinal + 1,
                            string.Format(MsgReader.GetString("E09030160"), "Header", "", _headerField), 0, true);
                    }
                }
                
                // Validation of Payment or Invoice Record Type
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    IdentifyRecordType(dr,out IsPRecord,out IsIRecord);

                    if (IsPRecord)
                    {
                        foreach (string _paymentField in new string[] {"File Type-P", "Seq. No.-P", "Transaction Type(Payment Type)",
                            "Transaction Amount", "Notice By","Bene Address 1","Customer Reference 1",
                            "VAT Amount-P", "Discount Amount", "Invoice Amount-P", "Commission Charge To"}) 
                        {
                            if (HelperModule.IsNothingOrEmptyString(dr[_paymentField].ToString()))
                            {
                                AddValidationError(_paymentField, _PreviewTable.Columns[_paymentField].Ordinal + 1,
                                    string.Format(MsgReader.GetString("E09030160"), "Record",rowCount + 1, _paymentField), rowCount + 1, true);
                            }
                        }

                        // Types 1 to 4 need the IFSC code and account number. Types 5 to 7 need
                        // "Payee Name-1" instead, matching FormatOutput, which clears payee names
                        // for the other types.
                        switch (dr["Transaction Type(Payment Type)"].ToString())
                        {
                            case "1":
                            case "2":
                            case "3":
                            case "4":
                                if (HelperModule.IsNothingOrEmptyString(dr["Beneficiary Bank Branch IFSC Code"].ToString()))
                                {
                                    AddValidationError("Beneficiary Bank Branch IFSC Code", _PreviewTable.Columns["Beneficiary Bank Branch IFSC Code"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09050010"), "Record", rowCount + 1, "Beneficiary Bank Branch IFSC Code", "'Transaction Type(Payment Type)' is '1', '2', '3' or '4'"), rowCount + 1, true);
                                }
                                if (HelperModule.IsNothingOrEmptyString(dr["Beneficiary A/C No."].ToString()))
                                {
                                    AddValidationError("Beneficiary A/C No.", _PreviewTable.Columns["Beneficiary A/C No."].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09050010"), "Record", rowCount + 1, "Beneficiary A/C No.", "'Transaction Type(Payment Type)' is '1', '2', '3' or '4'"), rowCount + 1, true);
                                }
                                break;

                            case "5":
                            case "6":
                            case "7":
                                if (HelperModule.IsNothingOrEmptyString(dr["Payee Name-1"].ToString()))
                                {
                                    AddValidationError("Payee Name-1", _PreviewTable.Columns["Payee Name-1"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09050010"), "Record", rowCount + 1, "Payee Name-1", "'Transaction Type(Payment Type)' is '5', '6' or '7'"), rowCount + 1, true);
                                }
                                break;
                        }

                        // Beneficiary and mailing names are required for every type except "5",
                        // which FormatOutput blanks for that type.
                        if (HelperModule.IsNothingOrEmptyString(dr["Beneficiary Name"].ToString()) && !(dr["Transaction Type(Payment Type)"].ToString() == "5"))
                        {
                            AddValidationError("Beneficiary Name", _PreviewTable.Columns["Beneficiary Name"].Ordinal + 1,
                                string.Format(MsgReader.GetString("E09050010"), "Record", rowCount + 1, "Beneficiary Name", "'Transaction Type(Payment Type)' is '1', '2', '3', '4', '6' or '7'"), rowCount + 1, true);
                        }
                        if (HelperModule.IsNothingOrEmptyString(dr["Mailing Name"].ToString()) && !(dr["Transaction Type(Payment Type)"].ToString() == "5"))
                        {
                            AddValidationError("Mailing Name", _PreviewTable.Columns["Mailing Name"].Ordinal + 1,
                                string.Format(MsgReader.GetString("E09050010"), "Record", rowCount + 1, "Mailing Name", "'Transaction Type(Payment Type)' is '1', '2', '3', '4', '6' or '7'"), rowCount + 1, true);
                        }

                        // Notice modes 02 and 04 need fax details. FormatOutput has already tried
                        // to fill these from the header, so an error here means the header fax was
                        // empty too.
                        switch (dr["Notice By"].ToString())
                        {
                            case "02":
                            case "04":
                                if (HelperModule.IsNothingOrEmptyString(dr["Beneficiary Fax Area Code"].ToString()))
                                {
                                    AddValidationError("Beneficiary Fax Area Code", _PreviewTable.Columns["Beneficiary Fax Area Code"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030160"), "Record", rowCount + 1, "Beneficiary Fax Area Code"), rowCount + 1, true);
                                }
                                if (HelperModule.IsNothingOrEmptyString(dr["Beneficiary Fax No."].ToString()))
                                {
                                    AddValidationError("Beneficiary Fax No.", _PreviewTable.Columns["Beneficiary Fax No."].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030160"), "Record", rowCount + 1, "Beneficiary Fax No."), rowCount + 1, true);
                                }
                                break;
                        }

                        // Modes 03 and 04 need an e-mail address. 04 appears in both switches, so
                        // it needs fax and e-mail.
                        switch (dr["Notice By"].ToString())
                        {
                            case "03":
                            case "04":
                                if (HelperModule.IsNothingOrEmptyString(dr["Beneficiary E-mail Address"].ToString()))
                                {
                                    AddValidationError("Beneficiary E-mail Address", _PreviewTable.Columns["Beneficiary E-mail Address"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09050010"), "Record", rowCount + 1, "Beneficiary E-mail Address", "the P-record Field: 'Notice By' is '03' or '04'"), rowCount + 1, true);
                                }
                                break;
                        }
                    }
                    else if (IsIRecord)
                    {
                        // "Invoice Description" and "Reserve-I" are absent from this list, so they
                        // may be empty.
                        foreach (string _invoiceField in new string[] { "Record Type-I", "Seq. No.-I",
                            "Invoice No.","Invoice Date","Invoice Amount-I","VAT Amount-I","Payment ID"})
                        {
                            if (HelperModule.IsNothingOrEmptyString(dr[_invoiceField].ToString()))
                            {
                                AddValidationError(_invoiceField, _PreviewTable.Columns[_invoiceField].Ordinal + 1,
                                    string.Format(MsgReader.GetString("E09030160"),"Record", rowCount + 1, _invoiceField), rowCount + 1, true);
                            }
                        }
                    }
                    rowCount++;
                }
            }
            catch (Exception ex) 
            {
                throw new MagicException("Error on validating Mandatory Fields: " + ex.Message.ToString());
            }
        }

        protected override void Validate()
        {
            bool IsPRecord = false;
            bool IsIRecord = false;
            int rowCount = 0;
            decimal _decTryParse;
            string _diseditfield = string.Empty;
            DateTime _dtTryParse = new DateTime();

            // This regex matches any character that is not an ASCII letter or digit, so IsMatch
            // being true means the value contains something else, such as a space or '-'.
            Regex AlphaNumRegexwithoutSpace = new Regex(@"[^0-9A-Za-z]", RegexOptions.Compiled);
            // Matches any non-digit, so a true result flags a field that must be numeric; "022"
            // passes and "022-1" fails.
            Regex NumRegex = new Regex(@"[^0-9]", RegexOptions.Compiled);
            Regex EmailRegex = new Regex(@"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*", RegexOptions.Compiled);

            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    #region "Replace NULL with Blanks"
                    // Blanks every mapped field before the checks, so the "" comparisons below
                    // treat null and DBNull as empty.
                    foreach (string col in TblBankFields.Keys)
                    {
                        if (HelperModule.IsNothingOrEmptyString(dr[col]))
                        {
                            dr[col] = "";
                        }
                        if (dr[col] == DBNull.Value)
                        {
                            dr[col] = "";
                        }
                    }
                    #endregion

                    IdentifyRecordType(dr, out IsPRecord, out IsIRecord);

                    if (IsPRecord == IsIRecord)
                    {
                        AddValidationError("", 1, string.Format(MsgReader.GetString("E09030221"), rowCount + 1), rowCount + 1, true);
                    }
                    else
                    {
                        #region "Validate Header Record Type"
                        // rowCount advances only in this branch, so row 0 here is the first row
                        // that classified cleanly, and later row numbers count only such rows.
                        if (rowCount == 0)
                        {
                            //-- Values
                            if ((dr["File Type-H"]?.ToString() ?? "").ToUpper() != "H")
                            {
                                AddValidationError("File Type-H", _PreviewTable.Columns["File Type-H"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030050"), "Record", rowCount + 1, "File Type-H", "'H'"), 0, true);
                            }

                            //-- Length and Datatype
                            //Account No
                            if (dr["Account No"] != "")
                            {
                                // The account number must be exactly 19 characters, letters and
                                // digits only, and end with "INR"; each failing rule adds its own
                                // error.
                                if (dr["Account No"].ToString().Length != 19)
                                {
                                    AddValidationError("Account No", _PreviewTable.Columns["Account No"].Ordinal + 1,
                                     string.Format(MsgReader.GetString("E09050040"), "Header", "", "Account No", 19), 0, true);
                                }
                                if (AlphaNumRegexwithoutSpace.IsMatch(dr["Account No"].ToString()))
                                {
                                    AddValidationError("Account No", _PreviewTable.Columns["Account No"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09060020"), "Header", "", "Account No"), 0, true);
                                }
                                if (!dr["Account No"].ToString().EndsWith("INR"))
                                {
                                    AddValidationError("Account No", _PreviewTable.Columns["Account No"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09060011"), "Header", "", "Account No"), 0, true);
                                }
                            }
                            //Value Date
                            if (dr["Value Date"] != "")
                            {
                                if(HelperModule.IsDateDataType(dr["Value Date"].ToString(), TblBankFields["Value Date"].DateFormat, true))
                                {
                                    // IsDateDataType has already accepted the text, so ParseExact
                                    // here is expected to succeed. The pattern "YYYYMMDD" becomes
                                    // "yyyyMMdd".
                                    _dtTryParse = DateTime.ParseExact(dr["Value Date"].ToString(), TblBankFields["Value Date"].DateFormat.Replace("YY", "yy").Replace("DD", "dd"), null);
                                    // The date must fall from today to 14 days ahead, both ends
                                    // included. For example, with today the 1st, the 15th passes
                                    // and the 16th fails.
                                    if(_dtTryParse < DateTime.Today || _dtTryParse > DateTime.Today.AddDays(14))
                                    {
                                        AddValidationError("Value Date", _PreviewTable.Columns["Value Date"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030071"), "Header", "", "Value Date"), 0, true);
                                    }
                                }
                                else
                                {
                                    AddValidationError("Value Date", _PreviewTable.Columns["Value Date"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09040020"), "Header", "", "Value Date"), 0, true);
                                }
                            }
                            //Fax Area Code
                            if (dr["Fax Area Code"] != "")
                            {
                                if (NumRegex.IsMatch(dr["Fax Area Code"].ToString()))
                                {
                                    AddValidationError("Fax Area Code", _PreviewTable.Columns["Fax Area Code"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030020"), "Header", "", "Fax Area Code"), 0, true);
                                }
                            }
                            //Fax No.
                            if (dr["Fax No."] != "")
                            {
                                if (NumRegex.IsMatch(dr["Fax No."].ToString()))
                                {
                                    AddValidationError("Fax No.", _PreviewTable.Columns["Fax No."].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030020"), "Header", "", "Fax No."), 0, true);
                                }
                            }
                            //E-mail Address
                            if (dr["E-mail Address"] != "")
                            {
                                if (!EmailRegex.IsMatch(dr["E-mail Address"].ToString()))
                                {
                                    AddValidationError("E-mail Address", _PreviewTable.Columns["E-mail Address"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030022"), "Header", "", "E-mail Address"), 0, true);
                                }
                            }
                            if (dr["Contact Person"] != "")
                            {
                                // Spaces are removed before the test, so "JOHN DOE" passes while
                                // "J.DOE" fails on the dot.
                                if (AlphaNumRegexwithoutSpace.IsMatch(dr["Contact Person"].ToString().Replace(" ","")))
                                {
                                    AddValidationError("Contact Person", _PreviewTable.Columns["Contact Person"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09060020"), "Header", "", "Contact Person"), 0, true);
                                }
                            }
                            if (dr["Customer ID"] != "")
                            {
                                if (NumRegex.IsMatch(dr["Customer ID"].ToString()))
                                {
                                    AddValidationError("Customer ID", _PreviewTable.Columns["Customer ID"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030020"), "Header", "", "Customer ID"), 0, true);
                                }
                            }

                            //-- Row Specific
                            if (rowCount == 0 && !IsPRecord)
                            {
                                // Row 0 carries the header and must also be a P row; an invoice
                                // row first in the table is reported against "File Type-P".
                                AddValidationError("File Type-P", _PreviewTable.Columns["File Type-P"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030050"), "Record", rowCount + 1, "File Type-P", "'P'"), rowCount + 1, true);
                            }
                        }
                        #endregion
                        if (IsPRecord) 
                        {
                            #region "Validate Payment Record Type"
                            //-- Values
                            if (dr["File Type-P"].ToString() != "" && dr["File Type-P"].ToString().ToUpper() != "P")
                            {
                                // After translation this should be "P"; any other non-empty value,
                                // compared without case, is reported as invalid.
                                AddValidationError("File Type-P", _PreviewTable.Columns["File Type-P"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030050"), "Record", rowCount + 1, "File Type-P", "'P'"), rowCount + 1, true);
                            }

                            //-- Length and Datatype

                            if (dr["Transaction Amount"] != "")
                            {
                                if (!decimal.TryParse(dr["Transaction Amount"].ToString(), out _decTryParse))
                                {
                                    AddValidationError("Transaction Amount", _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030020"), "Record", rowCount + 1, "Transaction Amount"), rowCount + 1, true);
                                }
                                else
                                {
                                    // A decimal keeps the scale of its text, so "10.100" parses to
                                    // 10.100 and shows three digits after the point. Here it is
                                    // reported as having more than two decimals, even though its
                                    // value needs two.
                                    if (_decTryParse.ToString().IndexOf(".") > 0)
                                    {
                                        // Counts the digits after the first '.' of the parsed
                                        // value's text; "12.345" gives 3, which is over the limit
                                        // of 2.
                                        if (_decTryParse.ToString().Substring(_decTryParse.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError("Transaction Amount", _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09050070"), "Record", rowCount + 1, "Transaction Amount"), rowCount + 1, true);
                                        }
                                    }
                                }
                            }
                            if (dr["VAT Amount-P"] != "")
                            {
                                if (!decimal.TryParse(dr["VAT Amount-P"].ToString(), out _decTryParse))
                                {
                                    AddValidationError("VAT Amount-P", _PreviewTable.Columns["VAT Amount-P"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030020"), "Record", rowCount + 1, "VAT Amount-P"), rowCount + 1, true);
                                }
                                else
                                {
                                    if (_decTryParse.ToString().IndexOf(".") > 0)
                                    {
                                        if (_decTryParse.ToString().Substring(_decTryParse.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError("VAT Amount-P", _PreviewTable.Columns["VAT Amount-P"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09050070"), "Record", rowCount + 1, "VAT Amount-P"), rowCount + 1, true);
                                        }
                                    }
                                }
                            }
                            if (dr["Discount Amount"] != "")
                            {
                                if (!decimal.TryParse(dr["Discount Amount"].ToString(), out _decTryParse))
                                {
                                    AddValidationError("Discount Amount", _PreviewTable.Columns["Discount Amount"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030020"), "Record", rowCount + 1, "Discount Amount"), rowCount + 1, true);
                                }
                                else
                                {
                                    if (_decTryParse.ToString().IndexOf(".") > 0)
                                    {
                                        if (_decTryParse.ToString().Substring(_decTryParse.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError("Discount Amount", _PreviewTable.Columns["Discount Amount"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09050070"), "Record", rowCount + 1, "Discount Amount"), rowCount + 1, true);
                                        }
                                    }
                                }
                            }
                            if (dr["Invoice Amount-P"] != "")
                            {
                                if (!decimal.TryParse(dr["Invoice Amount-P"].ToString(), out _decTryParse))
                                {
                                    AddValidationError("Invoice Amount-P", _PreviewTable.Columns["Invoice Amount-P"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030020"), "Record", rowCount + 1, "Invoice Amount-P"), rowCount + 1, true);
                                }
                                else
                                {
                                    if (_decTryParse.ToString().IndexOf(".") > 0)
                                    {
                                        if (_decTryParse.ToString().Substring(_decTryParse.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError("Invoice Amount-P", _PreviewTable.Columns["Invoice Amount-P"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09050070"), "Record", rowCount + 1, "Invoice Amount-P"), rowCount + 1, true);
                                        }
                                    }
                                }
                            }

                            if (dr["Transaction Type(Payment Type)"] != "")
                            {
                                // The cell object is matched against string constants, so only
                                // string cells equal to "1" to "7" pass; everything else is
                                // reported as an invalid value.
                                switch (dr["Transaction Type(Payment Type)"])
                                {
                                    case "1":
                                    case "2":
                                    case "3":
                                    case "4":
                                    case "5":
                                    case "6":
                                    case "7":
                                        break;

                                    default:
                                        AddValidationError("Transaction Type(Payment Type)", _PreviewTable.Columns["Transaction Type(Payment Type)"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030100"), "Record", rowCount + 1, "Transaction Type(Payment Type)"), rowCount + 1, true);
                                        break;
                                }
                            }


                            //-- Row Specific
                            if (dr["Transaction Type(Payment Type)"] != "")
                            {
                                // Types 3 and 4 need an IFSC code beginning with the literal
                                // "BOTM"; the check is case-sensitive.
                                if(dr["Transaction Type(Payment Type)"].ToString() == "3" || dr["Transaction Type(Payment Type)"].ToString() == "4")
                                {
                                    // The empty case is tested first so that it is reported under
                                    // this same message, together with a wrong prefix.
                                    if (dr["Beneficiary Bank Branch IFSC Code"] == "" || !dr["Beneficiary Bank Branch IFSC Code"].ToString().StartsWith("BOTM"))
                                    {
                                        AddValidationError("Beneficiary Bank Branch IFSC Code", _PreviewTable.Columns["Beneficiary Bank Branch IFSC Code"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09050061"), "Record", rowCount + 1, "Beneficiary Bank Branch IFSC Code", "Transaction Type(Payment Type) is '3' or '4'"), rowCount + 1, true);
                                    }
                                }
                            }

                            if (dr["Beneficiary A/C No."] != "")
                            {
                                if (AlphaNumRegexwithoutSpace.IsMatch(dr["Beneficiary A/C No."].ToString()))
                                {
                                    AddValidationError("Beneficiary A/C No.", _PreviewTable.Columns["Beneficiary A/C No."].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09060020"), "Record", rowCount + 1, "Beneficiary A/C No."), rowCount + 1, true);
                                }
                            }

                            // Not guarded by an empty check, but the field was blanked above and
                            // NumRegex does not match "", so an empty fax passes.
                            if (NumRegex.IsMatch(dr["Beneficiary Fax Area Code"].ToString()))
                            {
                                AddValidationError("Beneficiary Fax Area Code", _PreviewTable.Columns["Beneficiary Fax Area Code"].Ordinal + 1,
                                string.Format(MsgReader.GetString("E09030020"), "Record", rowCount + 1, "Beneficiary Fax Area Code"), rowCount + 1, true);
                            }

                            if (NumRegex.IsMatch(dr["Beneficiary Fax No."].ToString()))
                            {
                                AddValidationError("Beneficiary Fax No.", _PreviewTable.Columns["Beneficiary Fax No."].Ordinal + 1,
                                string.Format(MsgReader.GetString("E09030020"), "Record", rowCount + 1, "Beneficiary Fax No."), rowCount + 1, true);
                            }

                            if (dr["Beneficiary E-mail Address"] != "")
                            {
                                if(dr["Beneficiary E-mail Address"].ToString().Split(',').Length > 2)
                                {
                                    AddValidationError("Beneficiary E-mail Address", _PreviewTable.Columns["Beneficiary E-mail Address"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030021"), "Record", rowCount + 1, "Beneficiary E-mail Address"), rowCount + 1, true);
                                }
                            }
                            // The regex needs only one address-like part anywhere, so a
                            // two-address value passes when either part matches.
                            if (dr["Beneficiary E-mail Address"] != "")
                            {
                                if(!EmailRegex.IsMatch(dr["Beneficiary E-mail Address"].ToString()))
                                {
                                    AddValidationError("Beneficiary E-mail Address", _PreviewTable.Columns["Beneficiary E-mail Address"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030022"), "Record", rowCount + 1, "Beneficiary E-mail Address"), rowCount + 1, true);
                                }
                            }

                            if (dr["Commission Charge To"] != "")
                            {
                                switch (dr["Commission Charge To"])
                                {
                                    case "A":
                                    case "B":
                                        break;
                                    default:
                                        AddValidationError("Commission Charge To)", _PreviewTable.Columns["Commission Charge To"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030100"), "Record", rowCount + 1, "Commission Charge To"), rowCount + 1, true);
                                        break;
                                }
                            }
                            #endregion
                        }
                        else if (IsIRecord)
                        {
                            #region "Validate Invoice Record Type"
                            //-- Values
                            if (dr["Record Type-I"].ToString() != "" && dr["Record Type-I"].ToString().ToUpper() != "I")
                            {
                                AddValidationError("Record Type-I", _PreviewTable.Columns["Record Type-I"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030050"), "Record", rowCount + 1, "Record Type-I", "'I'"), rowCount + 1, true);
                            }

                            //-- Length and Datatype
                            if (dr["Invoice No."] != "")
                            {
                                if (AlphaNumRegexwithoutSpace.IsMatch(dr["Invoice No."].ToString()))
                                {
                                    AddValidationError("Invoice No.", _PreviewTable.Columns["Invoice No."].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09060020"), "Record", rowCount + 1, "Invoice No."), rowCount + 1, true);
                                }
                            }
                            if (dr["Invoice Date"] != "")
                            {
                                if (!HelperModule.IsDateDataType(dr["Invoice Date"].ToString(), TblBankFields["Invoice Date"].DateFormat, true)
                                    && !HelperModule.IsDateDataType(dr["Invoice Date"].ToString(), "", "yMMdd",ref _dtTryParse ,true))
                                {
                                    AddValidationError("Invoice Date", _PreviewTable.Columns["Invoice Date"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09040020"), "Record", rowCount + 1, "Invoice Date"), rowCount + 1, true);
                                }
                            }
                            if (dr["Invoice Amount-I"] != "")
                            {
                                if (!decimal.TryParse(dr["Invoice Amount-I"].ToString(), out _decTryParse))
                                {
                                    AddValidationError(_diseditfield, _PreviewTable.Columns["Invoice Amount-I"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030020"), "Record", rowCount + 1, "Invoice Amount-I"), rowCount + 1, true);
                                }
                                else
                                {
                                    if (_decTryParse.ToString().IndexOf(".") > 0)
                                    {
                                        if (_decTryParse.ToString().Substring(_decTryParse.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError("Invoice Amount-I", _PreviewTable.Columns["Invoice Amount-I"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09050070"), "Record", rowCount + 1, "Invoice Amount-I"), rowCount + 1, true);
                                        }
                                    }
                                }
                            }
                            if (dr["VAT Amount-I"] != "")
                            {
                                if (!decimal.TryParse(dr["VAT Amount-I"].ToString(), out _decTryParse))
                                {
                                    AddValidationError(_diseditfield, _PreviewTable.Columns["VAT Amount-I"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030020"), "Record", rowCount + 1, "VAT Amount-I"), rowCount + 1, true);
                                }
                                else
                                {
                                    if (_decTryParse.ToString().IndexOf(".") > 0)
                                    {
                                        if (_decTryParse.ToString().Substring(_decTryParse.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError("VAT Amount-I", _PreviewTable.Columns["VAT Amount-I"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09050070"), "Record", rowCount + 1, "VAT Amount-I"), rowCount + 1, true);
                                        }
                                    }
                                }
                            }
                            #endregion
                        }

                        #region "Validate Non-ASCII Character"
                        // Output fields are joined with '|', so a '|' inside a value would shift
                        // the columns. These header fields are checked on every row, with errors
                        // reported as header errors.
                        foreach(string _editfield in new string[] { "E-mail Address", "Reserve-H" })
                        {
                            if (!HelperModule.IsNothingOrEmptyString(dr[_editfield]))
                            {
                                if (dr[_editfield].ToString().Contains("|"))
                                {
                                    AddValidationError(_editfield, _PreviewTable.Columns[_editfield].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09020100"), "Header", 0, _editfield), 0, true);
                                }
                            }
                        }

                        // These names are looked up in the row by name, so each must be an
                        // existing preview column.
                        foreach (string _editfield in new string[] {"Beneficiary Bank Branch IFSC Code",
                            "Beneficiary Bank Name","Beneficiary Branch Name",
                            "Beneficiary Name","Remark","Payee Name-1","Payee Name-2", 
                            "Beneficiary E-mail address","Bene Address 1","Bene Address 2","Bene Address 3",
                            "Customer Reference 1","Customer Reference 2",
                            "Mailing Name","Mailing Address1","Mailing Address2","Mailing Address3",
                            "Reserve-P"})
                        {
                            if (!HelperModule.IsNothingOrEmptyString(dr[_editfield]))
                            {
                                if (dr[_editfield].ToString().Contains("|"))
                                {
                                    AddValidationError(_editfield, _PreviewTable.Columns[_editfield].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09020100"), "Record", rowCount + 1, _editfield), rowCount + 1, true);
                                }
                            }
                        }

                        foreach (string _editfield in new string[] {"Invoice No.","Invoice Description","Reserve-I" })
                        {
                            if (!HelperModule.IsNothingOrEmptyString(dr[_editfield]))
                            {
                                if (dr[_editfield].ToString().Contains("|"))
                                {
                                    AddValidationError(_editfield, _PreviewTable.Columns[_editfield].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09020100"), "Record", rowCount + 1, _editfield), rowCount + 1, true);
                                }
                            }
                        }

                        // Every mapped field is checked for non-ASCII characters. This call passes
                        // false as the last argument, unlike the other checks, and uses each
                        // field's Header flag to label the error "Header" or "Record".
                        foreach (string _editfield in TblBankFields.Keys)
                        {
                            if (HelperModule.ContainsNonASCIIChar(dr[_editfield].ToString()))
                            {
                                AddValidationError(_editfield, _PreviewTable.Columns[_editfield].Ordinal + 1,
                                    string.Format(MsgReader.GetString("E09020100"), (TblBankFields[_editfield].Header ? "Header" : "Record"), rowCount + 1, _editfield), rowCount + 1, false);
                            }
                        }
                        #endregion

                        #region "Validate Total Amount"
                        // The header total is checked on the first cleanly classified row only,
                        // with the same parse and two-decimal rule as the record amounts.
                        if (rowCount == 0)
                        {
                            if (dr["Total Amount"] != "")
                            {
                                if (!decimal.TryParse(dr["Total Amount"].ToString(), out _decTryParse))
                                {
                                    AddValidationError(_diseditfield, _PreviewTable.Columns["Total Amount"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030020"), "Header", rowCount + 1, "Total Amount"), rowCount + 1, true);
                                }
                                else
                                {
                                    if (_decTryParse.ToString().IndexOf(".") > 0)
                                    {
                                        if (_decTryParse.ToString().Substring(_decTryParse.ToString().IndexOf(".") + 1).Length > 2)
                                        {
                                            AddValidationError("Total Amount", _PreviewTable.Columns["Total Amount"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09050070"), "Header", rowCount + 1, "Total Amount"), rowCount + 1, true);
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        // Rows that failed classification do not advance this counter; see the
                        // note on row 0 above.
                        rowCount++;
                    }
                }              
            }
            catch (Exception ex)
            {
                throw new MagicException("Error on validating Records: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Prepares the final records. It first checks and normalises amounts, with an optional
        /// cents conversion, then splits the preview into payments and invoices. It copies each
        /// payment's invoice sums into its VAT and invoice amounts, fills the header count and
        /// total, renumbers the sequences, rejoins the rows and finally runs FormatOutput.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            // With no rows there is no header row to read or write back, so the method does
            // nothing.
            if (_PreviewTable.Rows.Count == 0)
                return;

                #region "Step 1: Pre-Processing - Abs(TransactionAmount) when --negtv setting is enabled"
                // One-based row counter, used only in the error messages of this loop.
                int _loopcount = 0;
                decimal _decTryParse;

                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    _loopcount++;

                    // A DataRow cell returns DBNull rather than null, so the parse checks that
                    // follow are the ones that reject empty amounts: an empty "Transaction Amount"
                    // on a P row throws here.
                    if (dr["File Type-P"].ToString() == "P" && dr["Transaction Amount"] == null)
                    {
                        throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _loopcount, "Transaction Amount"));
                    }

                    // Parse failures throw at once, ending the step on the first bad row instead
                    // of collecting errors as Validate does.
                    if (dr["File Type-P"].ToString() == "P" && !decimal.TryParse(dr["Transaction Amount"].ToString(), out _decTryParse))
                    {
                        throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _loopcount, "Transaction Amount"));
                    }

                    if (dr["File Type-P"].ToString() == "P" && dr["Discount Amount"] == null)
                    {
                        throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _loopcount, "Discount Amount"));
                    }

                    if (dr["File Type-P"].ToString() == "P" && !decimal.TryParse(dr["Discount Amount"].ToString(), out _decTryParse))
                    {
                        throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _loopcount, "Discount Amount"));
                    }

                    if (dr["Record Type-I"].ToString() == "I" && dr["Invoice Amount-I"] == null)
                    {
                        throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _loopcount, "Invoice Amount-I"));
                    }

                    if (dr["Record Type-I"].ToString() == "I" && !decimal.TryParse(dr["Invoice Amount-I"].ToString(), out _decTryParse))
                    {
                        throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _loopcount, "Invoice Amount-I"));
                    }

                    if (dr["Record Type-I"].ToString() == "I" && dr["VAT Amount-I"] == null)
                    {
                        throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _loopcount, "VAT Amount-I"));
                    }

                    if (dr["Record Type-I"].ToString() == "I" && !decimal.TryParse(dr["VAT Amount-I"].ToString(), out _decTryParse))
                    {
                        throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _loopcount, "VAT Amount-I"));
                    }

                    if (!HelperModule.IsNothingOrEmptyString(dr["Transaction Amount"]))
                    {
                        if (decimal.TryParse(dr["Transaction Amount"].ToString(), out _decTryParse))
                        {
                            // With IsAmountInCents set, the stored amount is divided by 100 after
                            // taking its absolute value: "-12345" becomes "123.45". Discount and
                            // VAT are divided too but keep their sign.
                            if (_DataModel.IsAmountInCents)
                            {
                                dr["Transaction Amount"] = (Math.Abs(_decTryParse) / 100).ToString();
                            }
                            else
                            {
                                dr["Transaction Amount"] = Math.Abs(_decTryParse).ToString();
                            }
                        }
                    }
                    // The discount is converted to units but not made positive, so "-500" in cents
                    // becomes "-5".
                    if (!HelperModule.IsNothingOrEmptyString(dr["Discount Amount"]))
                    {
                        if (decimal.TryParse(dr["Discount Amount"].ToString(), out _decTryParse))
                        {
                            if (_DataModel.IsAmountInCents)
                            {
                                dr["Discount Amount"] = (_decTryParse / 100).ToString();
                            }
                            else
                            {
                                dr["Discount Amount"] = _decTryParse.ToString();
                            }
                        }
                    }

                    // Invoice amounts are made positive like the transaction amount, while "VAT
                    // Amount-I" below keeps its sign.
                    if (!HelperModule.IsNothingOrEmptyString(dr["Invoice Amount-I"]))
                    {
                        if (decimal.TryParse(dr["Invoice Amount-I"].ToString(), out _decTryParse))
                        {
                            if (_DataModel.IsAmountInCents)
                            {
                                dr["Invoice Amount-I"] = (Math.Abs(_decTryParse) / 100).ToString();
                            }
                            else
                            {
                                dr["Invoice Amount-I"] = Math.Abs(_decTryParse).ToString();
                            }
                        }
                    }

                    if (!HelperModule.IsNothingOrEmptyString(dr["VAT Amount-I"]))
                    {
                        if (decimal.TryParse(dr["VAT Amount-I"].ToString(), out _decTryParse))
                        {
                            if (_DataModel.IsAmountInCents)
                            {
                                dr["VAT Amount-I"] = (_decTryParse / 100).ToString();
                            }
                            else
                            {
                                dr["VAT Amount-I"] = _decTryParse.ToString();
                            }
                        }
                    }

                }
                #endregion

                #region "Step 3: Create a Copy of Source records and move to the staging table"
            // Header values are saved before the fork, because JoinPaymentRecords clears the
            // preview, and are written back onto the new first row at the end.
            DataSetHelper _dataSetHelper = new DataSetHelper();
            DataSet _dsPreviews = new DataSet("PreviewDataSet");            
            List<string> _headerValues = new List<string>();

            if (_PreviewTable.Rows.Count > 0)
            {
                // The values are kept in _headerfields order, so position 3 is "No. of Record" and
                // position 4 is "Total Amount", as used below.
                foreach (string _field in _headerfields)
                {
                    _headerValues.Add(_PreviewTable.Rows[0][_field].ToString());
                }
            }

            try
            {
                #region "Fork"
                // After this, _tblPayment has one row per P row with IDs "1", "2"..., and each
                // invoice carries the ID of the P row above it.
                ForkPaymentRecords();
                #endregion

                #region "Total Invoice Amount"
                // The group-by works on a copy placed in its own DataSet, leaving _tblInvoice
                // unchanged for JoinPaymentRecords.
                _dsPreviews.Tables.Add(_tblInvoice.Copy());
                _dataSetHelper.ds = _dsPreviews;
                decimal _invoicetotal = 0;
                // Groups invoices by ID and sums VAT and invoice amounts. For example, invoices of
                // 100 and 50 under ID "2" give one row: ID "2", Invoice Amount-I 150.
                DataTable _tblInvoices = _dataSetHelper.SelectGroupByInto2("output", _dsPreviews.Tables[0], "ID, sum{VAT Amount-I}=VAT Amount-I, SUM{Invoice Amount-I}=Invoice Amount-I", "", "ID", false, "", ref _invoicetotal);

                DataSet _dsPaymentInvoice = new DataSet();
                _dsPaymentInvoice.Tables.Add(_tblPayment.Copy());
                _dsPaymentInvoice.Tables.Add(_tblInvoices.Copy());
                // The relation links each payment to at most one grouped row, since grouping left
                // one row per ID.
                _dsPaymentInvoice.Relations.Add(new DataRelation("PaymentGrpInvoice", 
                    _dsPaymentInvoice.Tables[0].Columns["ID"], _dsPaymentInvoice.Tables[1].Columns["ID"]));

                foreach(DataRow dR in _dsPaymentInvoice.Tables[0].Rows)
                {
                    DataRow[] _invRows = dR.GetChildRows("PaymentGrpInvoice");
                    if(_invRows.Length > 0)
                    {
                        // The payment's "VAT Amount-P" and "Invoice Amount-P" are replaced by its
                        // invoice sums. A payment with no invoices keeps its own values.
                        dR["VAT Amount-P"] = _invRows[0]["VAT Amount-I"];
                        dR["Invoice Amount-P"] = _invRows[0]["Invoice Amount-I"];
                    }
                }

                // The updated copy replaces _tblPayment, and it carries the unique constraint the
                // relation put on its ID column.
                _tblPayment = _dsPaymentInvoice.Tables[0].Copy();

                // Removes the relation and then the foreign-key constraint it created on the
                // grouped table, both named "PaymentGrpInvoice", before the set is disposed.
                _dsPaymentInvoice.Tables[1].ParentRelations.Remove("PaymentGrpInvoice");
                _dsPaymentInvoice.Tables[1].Constraints.Remove("PaymentGrpInvoice");
                _dsPaymentInvoice.AcceptChanges();
                _dsPaymentInvoice.Dispose();

                #endregion

                #region "Total Payment Amount"
                // "ID" cannot be removed while a constraint uses it; the copy's only constraint,
                // the unique key added by the relation, is at index 0.
                _tblPayment.Constraints.RemoveAt(0);
                _tblPayment.Columns.Remove("ID");
                // The new "ID" column is added as the last column and starts empty in every row.
                _tblPayment.Columns.Add("ID", typeof(string));

                _dsPreviews = new DataSet("PreviewDataSet");
                _dsPreviews.Tables.Add(_tblPayment.Copy());

                //update all id to the same value in order to group by sum of amount
                foreach (DataRow dr in _tblPayment.Rows)
                {
                    // A single ID value makes the group-by below produce one row, whose count is
                    // the number of payments and whose sum is the total transaction amount.
                    dr["ID"] = "1";
                }
                _dataSetHelper.ds = _dsPreviews;
                // The result's "TOTALPRECORDS" and "Transaction Amount" columns feed the header's
                // "No. of Record" and "Total Amount" below.
                DataTable _tblPayments = _dataSetHelper.SelectGroupByInto2("output", _dsPreviews.Tables[0], "count{ID}=totalprecords, sum{Transaction Amount}=Transaction Amount", "", "ID", false, "", ref _invoicetotal);

                //redo the id for sequence number
                int x = 1;
                foreach (DataRow dr in _tblPayment.Rows)
                {
                    // IDs are given back in order 1, 2, 3.... These are the values
                    // ForkPaymentRecords gave, so invoices still match their payment in
                    // JoinPaymentRecords.
                    dr["ID"] = x.ToString();
                    x++;
                }
                #endregion

                #region "Update Header fields: No. of Record, Total Amount"
                decimal _totalAmount = 0;
                // Count is 13 whenever the preview had rows, so this mainly guards against an
                // empty group-by result.
                if (_headerValues.Count > 4 && _tblPayments.Rows.Count > 0)
                {
                    // For example, three payments of 100, 250.5 and 49.5 give "No. of Record" "3"
                    // and "Total Amount" "400.00" after FormatAmount.
                    _headerValues[3] = _tblPayments.Rows[0]["TOTALPRECORDS"].ToString();
                    if (decimal.TryParse(_tblPayments.Rows[0]["Transaction Amount"].ToString(), out _totalAmount))
                    {
                        _headerValues[4] = FormatAmount(_totalAmount);
                    }                    
                }
                _dsPreviews.Dispose();
                #endregion

                #region "Update Seq. No." 
                //update the seq. no
                x = 1;
                foreach (DataRow dr in _tblPayment.Rows)
                {
                    // The "0000#" pattern pads to five digits: 1 becomes "00001" and 123 becomes
                    // "00123"; JoinPaymentRecords copies this value into each invoice's "Payment
                    // ID".
                    dr["Seq. No.-P"] = x.ToString("0000#");
                    x++;
                }

                #endregion

                #region "Merge"
                // Rebuilds the preview as each payment followed by its invoices; header columns
                // are empty on every new row until the write-back below.
                JoinPaymentRecords();
                #endregion

                #region "Replace table header fields back to preview table"
                if (_PreviewTable.Rows.Count > 0)
                {
                    int ctr1 = 0;
                    foreach (string _field in _headerfields)
                    {
                        // The header values go back into the first rebuilt row, which is the first
                        // payment row, where GenerateHeader and FormatOutput expect them.
                        _PreviewTable.Rows[0][_field] = _headerValues[ctr1];
                        ctr1++;
                    }
                }
                #endregion

                #region "Format Data"               
                // FormatOutput runs last, so the amounts and totals computed above get their final
                // text form.
                FormatOutput();
                #endregion
            }
            catch (ArgumentException)
            {
                // An ArgumentException usually comes from a column that does not exist in one of
                // the tables, which this message puts down to unmapped or untranslated record
                // types.
                throw new MyException.MagicException("Record Type is not recognizable ! Make sure the File Type-P and Record Type-I are Mapped to the correct ('P'/'I') values. If the field values is anything other than the default value, it must be translated.");
            }
            catch(Exception ex)
            {
                throw new MyException.MagicException("Error while generating output records: " + ex.Message.ToString());
            }
                #endregion
        }

        /// <summary>
        /// Same pipeline as GenerateOutputFormat except for step 1. No cents conversion is applied,
        /// and only "Transaction Amount" and "Invoice Amount-I" are made positive; discount and VAT
        /// values are checked but left unchanged.
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            if (_PreviewTable.Rows.Count == 0)
                return;

            #region "Step 1: Pre-Processing - Abs(TransactionAmount) when --negtv setting is enabled"
            int _loopcount = 0;
            decimal _decTryParse;
            
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                _loopcount++;

                if (dr["File Type-P"].ToString() == "P" && dr["Transaction Amount"] == null)
                {
                    throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _loopcount, "Transaction Amount"));
                }

                if (dr["File Type-P"].ToString() == "P" && !decimal.TryParse(dr["Transaction Amount"].ToString(), out _decTryParse))
                {
                    throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _loopcount, "Transaction Amount"));
                }

                if (dr["File Type-P"].ToString() == "P" && dr["Discount Amount"] == null)
                {
                    throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _loopcount, "Discount Amount"));
                }

                if (dr["File Type-P"].ToString() == "P" && !decimal.TryParse(dr["Discount Amount"].ToString(), out _decTryParse))
                {
                    throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _loopcount, "Discount Amount"));
                }

                if (dr["Record Type-I"].ToString() == "I" && dr["Invoice Amount-I"] == null)
                {
                    throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _loopcount, "Invoice Amount-I"));
                }

                if (dr["Record Type-I"].ToString() == "I" && !decimal.TryParse(dr["Invoice Amount-I"].ToString(), out _decTryParse))
                {
                    throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _loopcount, "Invoice Amount-I"));
                }
                if (dr["Record Type-I"].ToString() == "I" && dr["VAT Amount-I"] == null)
                {
                    throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", _loopcount, "VAT Amount-I"));
                }

                if (dr["Record Type-I"].ToString() == "I" && !decimal.TryParse(dr["VAT Amount-I"].ToString(), out _decTryParse))
                {
                    throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", _loopcount, "VAT Amount-I"));
                }

                // Only the absolute value is stored; "-250.75" becomes "250.75", and the scale of
                // the text is kept.
                if (!HelperModule.IsNothingOrEmptyString(dr["Transaction Amount"]))
                {
                    if(decimal.TryParse(dr["Transaction Amount"].ToString(), out _decTryParse))
                    {
                        dr["Transaction Amount"] = Math.Abs(_decTryParse).ToString();
                    }
                }

                if (!HelperModule.IsNothingOrEmptyString(dr["Invoice Amount-I"]))
                {
                    if (decimal.TryParse(dr["Invoice Amount-I"].ToString(), out _decTryParse))
                    {
                        dr["Invoice Amount-I"] = Math.Abs(_decTryParse).ToString();
                    }
                }

            }
            #endregion

            #region "Step 3: Create a Copy of Source records and move to the staging table"
            DataSetHelper _dataSetHelper = new DataSetHelper();
            DataSet _dsPreviews = new DataSet("PreviewDataSet");
            List<string> _headerValues = new List<string>();

            if (_PreviewTable.Rows.Count > 0)
            {
                foreach (string _field in _headerfields)
                {
                    _headerValues.Add(_PreviewTable.Rows[0][_field].ToString());
                }
            }

            try
            {
                #region "Fork"
                // The fork and the later steps are the same as in GenerateOutputFormat, including
                // the ID numbering that links invoices to payments.
                ForkPaymentRecords();
                #endregion

                #region "Total Invoice Amount"
                _dsPreviews.Tables.Add(_tblInvoice.Copy());
                _dataSetHelper.ds = _dsPreviews;
                decimal _invoicetotal = 0;
                // Sums VAT and invoice amounts per payment ID; see the example in
                // GenerateOutputFormat.
                DataTable _tblInvoices = _dataSetHelper.SelectGroupByInto2("output", _dsPreviews.Tables[0], "ID, sum{VAT Amount-I}=VAT Amount-I, SUM{Invoice Amount-I}=Invoice Amount-I", "", "ID", false, "", ref _invoicetotal);

                DataSet _dsPaymentInvoice = new DataSet();
                _dsPaymentInvoice.Tables.Add(_tblPayment.Copy());
                _dsPaymentInvoice.Tables.Add(_tblInvoices.Copy());
                _dsPaymentInvoice.Relations.Add(new DataRelation("PaymentGrpInvoice",
                    _dsPaymentInvoice.Tables[0].Columns["ID"], _dsPaymentInvoice.Tables[1].Columns["ID"]));

                foreach (DataRow dR in _dsPaymentInvoice.Tables[0].Rows)
                {
                    DataRow[] _invRows = dR.GetChildRows("PaymentGrpInvoice");
                    if (_invRows.Length > 0)
                    {
                        dR["VAT Amount-P"] = _invRows[0]["VAT Amount-I"];
                        dR["Invoice Amount-P"] = _invRows[0]["Invoice Amount-I"];
                    }
                }

                // The copy keeps the relation's unique constraint on ID, which is removed below
                // before the column is dropped.
                _tblPayment = _dsPaymentInvoice.Tables[0].Copy();

                _dsPaymentInvoice.Tables[1].ParentRelations.Remove("PaymentGrpInvoice");
                _dsPaymentInvoice.Tables[1].Constraints.Remove("PaymentGrpInvoice");
                _dsPaymentInvoice.AcceptChanges();
                _dsPaymentInvoice.Dispose();

                #endregion

                #region "Total Payment Amount"
                // Drops the unique constraint at index 0 so the "ID" column can be removed and
                // added again.
                _tblPayment.Constraints.RemoveAt(0);
                _tblPayment.Columns.Remove("ID");
                _tblPayment.Columns.Add("ID", typeof(string));

                _dsPreviews = new DataSet("PreviewDataSet");
                _dsPreviews.Tables.Add(_tblPayment.Copy());

                //update all id to the same value in order to group by sum of amount
                foreach (DataRow dr in _tblPayment.Rows)
                {
                    dr["ID"] = "1";
                }
                _dataSetHelper.ds = _dsPreviews;
                DataTable _tblPayments = _dataSetHelper.SelectGroupByInto2("output", _dsPreviews.Tables[0], "count{ID}=totalprecords, sum{Transaction Amount}=Transaction Amount", "", "ID", false, "", ref _invoicetotal);

                //redo the id
                int x = 1;
                // Gives back the IDs 1, 2, 3... in order, matching the invoice IDs set by
                // ForkPaymentRecords.
                foreach (DataRow dr in _tblPayment.Rows)
                {
                    dr["ID"] = x.ToString();
                    x++;
                }
                #endregion

                #region "Update header fields"
                decimal _totalAmount = 0;
                // Index 3 and 4 of the saved header values are "No. of Record" and "Total Amount".
                if (_headerValues.Count > 4 && _tblPayments.Rows.Count > 0)
                {
                    _headerValues[3] = _tblPayments.Rows[0]["TOTALPRECORDS"].ToString();
                    if (decimal.TryParse(_tblPayments.Rows[0]["Transaction Amount"].ToString(), out _totalAmount))
                    {
                        _headerValues[4] = FormatAmount(_totalAmount);
                    }
               
                }

                _dsPreviews.Dispose();
                #endregion

                #region "Update Seq. No." 
                //update the seq. no
                x = 1;
                foreach (DataRow dr in _tblPayment.Rows)
                {
                    // Five-digit padded sequence: 7 becomes "00007".
                    dr["Seq. No.-P"] = x.ToString("0000#");
                    x++;
                }
                #endregion

                #region "Merge"
                // Rebuilds the preview with the header columns empty until the write-back below.
                JoinPaymentRecords();
                #endregion

                #region "Replace table header fields back to preview table"
                if (_PreviewTable.Rows.Count > 0)
                {
                    int ctr1 = 0;
                    foreach (string _field in _headerfields)
                    {
                        _PreviewTable.Rows[0][_field] = _headerValues[ctr1];
                        ctr1++;
                    }
                }
                #endregion

                #region "Format Data"               
                // The final formatting pass; it also applies the automatic payment type and the
                // notice-mode defaults.
                FormatOutput();
                #endregion
            }
            catch (ArgumentException)
            {
                throw new MyException.MagicException("Record Type is not recognizable ! Make sure the File Type-P and Record Type-I are Mapped/Translated to the correct ('P'/'I') values.");
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException("Error while generating output records: " + ex.Message.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Consolidation is not offered for this format; every call throws, so the caller must
        /// handle the exception.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText)
        {
            throw new MyException.MagicException(string.Format("File Format '{0}' does not support Data Consolidation", FileFormatName));
        }

        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            string _textValue = string.Empty;
            string txtLine = string.Empty;
            string _enclosurechar;
            MasterTemplateNonFixed MstExcel;
            int RecCount = 0;
            // Index of the last row, used to leave out the line break after the final record; with
            // no rows it is −1 and never matched.
            int RecCountMax = _PreviewTable.Rows.Count - 1;

            #region "required objects"
            // The exact type is required: GetType equality rejects a subclass of
            // MasterTemplateNonFixed as well as any other template.
            if ((_objMaster.GetType() == typeof(MasterTemplateNonFixed)))
            {
                MstExcel = (MasterTemplateNonFixed)_objMaster;
            }
            else
            {
                throw new MyException.MagicException("Invalid master Template");
            }

            // For 1: Get Enclosure Character in the Customer Master Template
            if (HelperModule.IsNothingOrEmptyString(MstExcel.EnclosureCharacter))
            {
                _enclosurechar = "";
            }
            else
            {
                // The enclosure character is trimmed, so an enclosure made only of spaces becomes
                // "" and values are written bare.
                _enclosurechar = MstExcel.EnclosureCharacter.Trim();
            }


            #endregion

            try
            {
                #region "Header Row"
                // GenerateHeader reads row 0 of the preview, so it must run before any row changes
                // order; its text already ends with CRLF.
                GenerateHeader();

                _textValue = _Header;
                #endregion

                #region "Detail Row(s)"
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    txtLine = "";
                    // Record kind is chosen by the exact values "P" and "I", as in FormatOutput; a
                    // row with both values is written as a P record.
                    if (dr["File Type-P"].ToString() == "P")
                    {
                        #region "P-Record"
                        if (dr["Transaction Amount"].ToString() != "")
                        {
                            if (dr["Transaction Amount"].ToString().StartsWith("-"))
                            {
                                // Rounds to two decimals with at least one integer digit:
                                // "-1234.567" becomes "-1234.57" and "5" becomes "5.00". The sign
                                // is read from the text and put back in front.
                                dr["Transaction Amount"] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(dr["Transaction Amount"])), 2).ToString("############0.00");
                            }
                            else
                            {
                                dr["Transaction Amount"] = Math.Round(Math.Abs(Convert.ToDecimal(dr["Transaction Amount"])), 2).ToString("############0.00");
                            }
                        }

                        foreach (string _field in _fieldsPaymentRecord)
                        {
                            // Empty fields get no enclosure, so with enclosure '"' a line looks
                            // like "P"|"00001"||"500.00".
                            if (dr[_field].ToString() == "")
                            {                                
                                txtLine = txtLine + (txtLine == "" ? "" : "|") + dr[_field].ToString();
                            }
                            else
                            {                               
                                // Fields are joined by '|' in _fieldsPaymentRecord order, which
                                // fixes the column order of every P line.
                                txtLine = txtLine + (txtLine == "" ? "" : "|") + _enclosurechar + dr[_field].ToString() + _enclosurechar; ;
                            }
                        }
                        #endregion
                    }
                    else if (dr["Record Type-I"].ToString() == "I")
                    {
                        #region "I-Record"                        
                        // Invoice and VAT amounts get the same two-decimal rounding and sign
                        // handling as the transaction amount.
                        if (dr["Invoice Amount-I"].ToString() != "")
                        {
                            if (dr["Invoice Amount-I"].ToString().StartsWith("-"))
                            {
                                dr["Invoice Amount-I"] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(dr["Invoice Amount-I"])), 2).ToString("############0.00");
                            }
                            else
                            {
                                dr["Invoice Amount-I"] = Math.Round(Math.Abs(Convert.ToDecimal(dr["Invoice Amount-I"])), 2).ToString("############0.00");
                            }
                        }

                        if (dr["VAT Amount-I"].ToString() != "")
                        {
                            if (dr["VAT Amount-I"].ToString().StartsWith("-"))
                            {
                                dr["VAT Amount-I"] = "-" + Math.Round(Math.Abs(Convert.ToDecimal(dr["VAT Amount-I"])), 2).ToString("############0.00");
                            }
                            else
                            {
                                dr["VAT Amount-I"] = Math.Round(Math.Abs(Convert.ToDecimal(dr["VAT Amount-I"])), 2).ToString("############0.00");
                            }
                        }

                        foreach (string _field in _fieldsInvoiceRecord)
                        {
                            if (dr[_field].ToString() == "")
                            {
                                txtLine = txtLine + (txtLine == "" ? "" : "|") + dr[_field].ToString();
                            }
                            else
                            {
                                txtLine = txtLine + (txtLine == "" ? "" : "|") + _enclosurechar + dr[_field].ToString() + _enclosurechar; ;
                            }
                        }
                        #endregion
                    }

                    // Set Text for the detail record 
                    _textValue = _textValue + txtLine + (RecCount == RecCountMax ? "" : "\r\n");
                    RecCount = RecCount + 1;
                }
                #endregion

                #region "Create Text File"

                // The requested path is kept, because encryption writes the final file under it.
                string _outputfile1 = _outputFile;
                if (_outputFile.Length > MstExcel.CustomerOutputExtension.Length)
                {
                    // Drops the extension and its dot, then appends "FYI." and the extension:
                    // "pay.txt" with extension "txt" becomes "pay" plus "FYI.txt", giving
                    // "payFYI.txt".
                    _outputFile = _outputFile.Substring(0, _outputFile.Length - (MstExcel.CustomerOutputExtension.Length + 1)) + "FYI." + MstExcel.CustomerOutputExtension;
                }
                else
                {
                    // A name no longer than the extension is replaced outright by "FYI." plus the
                    // extension.
                    _outputFile = "FYI." + MstExcel.CustomerOutputExtension;
                }

                // The plain text is always saved first; when encryption is on, both the plain file
                // and the encrypted file end up on disk.
                SaveTextToFile(ref _textValue, _outputFile);

                // The saved plain file is the input and the originally requested path is the
                // output of encryption.
                if (MstExcel.EncryptCustomerOutputFile)
                {
                    EncryptOmakase(GnuPG147, _outputFile, _outputfile1);
                }
                #endregion

                return true;
            }
            catch (FormatException)
            {
                // Convert.ToDecimal throws FormatException on a non-numeric amount. RecCount is
                // then the zero-based index of the failing row, since it counts the rows already
                // written.
                throw new MyException.MagicException(string.Format("Record: {0} Amount Field has invalid numeric value", RecCount));
            }
            catch (Exception ex)
            {
                throw new Exception("Error on file generation: " + ex.Message.ToString());
            }
        }

        #region "Support Functions"
        /// <summary>
        /// Gives a decimal two decimal places unless it already has more: 12.5 becomes "12.50", 7
        /// becomes "7.00", and 1.234 stays "1.234". Nothing is rounded.
        /// </summary>
        private string FormatAmount(decimal amount) 
        {
            string _formattedValue = string.Empty;
            // The test looks for '.' in the current-culture text; a culture with a comma decimal
            // separator takes the else branch.
            if (amount.ToString().IndexOf(".") > 0)
            {
                if (!(amount.ToString().Substring(amount.ToString().IndexOf(".") + 1).Length > 2))
                {
                    _formattedValue = amount.ToString("#0.00");
                }
                else
                {
                    _formattedValue = amount.ToString();
                }
            }
            else
            {
                // Whole numbers get ".00": 100 becomes "100.00".
                _formattedValue = amount.ToString("#0.00");
            }

            return _formattedValue;
        }        

        /// <summary>
        /// True when the trimmed text's bytes in code page 874 all fall within 33–126 or 161–251,
        /// or when the text is empty. A space inside the text encodes as 32 and gives false.
        /// </summary>
        private bool IsValidiFTS2Text(string textValue)
        {
            //if value is nothing or empty string then it does not fail ASCII test
            if (HelperModule.IsNothingOrEmptyString(textValue))
            {
                return true;
            }

            // trim blank
            textValue = textValue.Trim();

            // Each character is encoded to bytes and tested one byte at a time; a character that
            // the code page cannot encode is replaced by a fallback byte before the test.
            Encoding textEncoding = Encoding.GetEncoding(874);
            foreach (byte b in textEncoding.GetBytes(textValue))
            {
                // Both bounds are exclusive: byte 32 (space) and 127 fail, as do 160 and 252 and
                // above.
                if ((b > 32 && b < 127) || (b > 160 && b < 252))
                    continue;

                return false;
            }
            return true;
        }
        /// <summary>
        /// Both staging tables get a string "ID" first, then one string column per field name, so
        /// the record columns can be copied by name from the preview.
        /// </summary>
        private void SetupPTITables()
        {
            _tblPayment = new DataTable("TPayment");
            _tblPayment.Columns.Add(new DataColumn("ID", System.Type.GetType("System.String")));
            foreach (string _s in _fieldsPaymentRecord)
            {
                _tblPayment.Columns.Add(new DataColumn(_s, System.Type.GetType("System.String")));
            }

            _tblInvoice = new DataTable("TInvoice");
            _tblInvoice.Columns.Add(new DataColumn("ID", System.Type.GetType("System.String")));
            foreach (string _s in _fieldsInvoiceRecord)
            {
                _tblInvoice.Columns.Add(new DataColumn(_s, System.Type.GetType("System.String")));
            }
        }

        private void ForkPaymentRecords()
        {
            // Clearing first lets the method be called more than once without keeping rows from an
            // earlier run.
            _tblPayment.Rows.Clear();
            _tblInvoice.Rows.Clear();

            int ctr = 0;
            DataRow dr;
            foreach (DataRow dr1 in _PreviewTable.Rows)
            {
                // The P test comes first, so a row with both "P" and "I" is taken as a payment.
                if (dr1["File Type-P"].ToString() == "P")
                {
                    ctr++;

                    dr = _tblPayment.NewRow();
                    // The counter starts at 0 and is raised before use, so the first payment gets
                    // "1".
                    dr["ID"] = ctr.ToString();
                    foreach (DataColumn dc1 in _tblPayment.Columns)
                    {
                        if (dc1.ColumnName == "ID") { continue; }
                        dr[dc1.ColumnName] = dr1[dc1.ColumnName];
                    }
                    _tblPayment.Rows.Add(dr);
                }
                else if (dr1["Record Type-I"].ToString() == "I")
                {
                    dr = _tblInvoice.NewRow();
                    // An invoice that comes before any payment gets ID "0", which matches no
                    // payment, so JoinPaymentRecords never reaches it.
                    dr["ID"] = ctr.ToString();
                    foreach (DataColumn dc1 in _tblInvoice.Columns)
                    {
                        if (dc1.ColumnName == "ID") { continue; }
                        dr[dc1.ColumnName] = dr1[dc1.ColumnName];
                    }
                    _tblInvoice.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Rebuilds the preview from the staging tables: each payment row in order, followed by its
        /// invoices, with invoice sequence numbers restarting at "00001" for each payment and
        /// "Payment ID" set to "P" plus the payment's sequence.
        /// </summary>
        private void JoinPaymentRecords()
        {
            // Clearing drops every preview row, including the header values on the old first row;
            // callers must restore those values after the join.
            _PreviewTable.Rows.Clear();

            DataSet dsPaymentInvoice = new DataSet();
            dsPaymentInvoice.Tables.Add(_tblPayment.Copy());
            dsPaymentInvoice.Tables.Add(_tblInvoice.Copy());
            // The relation requires unique payment IDs and needs every invoice ID to exist among
            // them; adding it throws otherwise.
            DataRelation dRel = new DataRelation("PaymentInvoice", dsPaymentInvoice.Tables["TPayment"].Columns["ID"], dsPaymentInvoice.Tables["TInvoice"].Columns["ID"]);
            dsPaymentInvoice.Relations.Add(dRel);

            int dline;
            DataRow dr;
            foreach (DataRow dR in dsPaymentInvoice.Tables["TPayment"].Rows)
            {
                dr = _PreviewTable.NewRow();

                foreach (DataColumn dc1 in dsPaymentInvoice.Tables["TPayment"].Columns)
                {
                    if (dc1.ColumnName == "ID") { continue; }
                    dr[dc1.ColumnName] = dR[dc1.ColumnName];
                }
                _PreviewTable.Rows.Add(dr);

                // The invoice counter restarts for each payment, so numbering is per payment and
                // not across the file.
                dline = 0;

                foreach (DataRow dline1 in dR.GetChildRows("PaymentInvoice"))
                {
                    dline++;

                    dr = _PreviewTable.NewRow();

                    foreach (DataColumn dc1 in dsPaymentInvoice.Tables["TInvoice"].Columns)
                    {
                        if (dc1.ColumnName == "ID") { continue; }
                        else if ("Seq. No.-I".Equals(dc1.ColumnName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Padded to five digits: the second invoice of a payment gets "00002".
                            dr[dc1.ColumnName] = dline.ToString("0000#");
                        }
                        else if ("Payment ID".Equals(dc1.ColumnName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Built from the payment's already renumbered sequence, so the
                            // invoices of payment "00003" get "P00003".
                            dr[dc1.ColumnName] = string.Format("P{0}", dR["Seq. No.-P"]);
                        }
                        else
                        {
                            dr[dc1.ColumnName] = dline1[dc1.ColumnName];
                        }
                    }
                    _PreviewTable.Rows.Add(dr);
                }
            }

            dsPaymentInvoice.Dispose();
        }

        private void IdentifyRecordType(DataRow row, out bool IsPRecord, out bool IsIRecord)
        {
            IsPRecord = false;
            IsIRecord = false;

            // The loop stops at the first non-empty field; the order of the fields only affects
            // speed.
            foreach (string _paymentField in _fieldsPaymentRecord)
            {
                if (HelperModule.IsNothingOrEmptyString(row[_paymentField]))
                {
                    continue;
                }

                IsPRecord = true;
                break;
            }

            // Checked on its own, after the P loop, so a row can come back with both flags set.
            foreach (string _invoiceField in _fieldsInvoiceRecord)
            {
                if (HelperModule.IsNothingOrEmptyString(row[_invoiceField]))
                {
                    continue;
                }

                IsIRecord = true;
                break;
            }
        }

        /// <summary>
        /// Runs the external program whose path is GnuPG147, with arguments from
        /// GnuPGEncryptArguments, waits for it to finish and throws when its exit code is not zero.
        /// </summary>
        private void EncryptOmakase(string GnuPg147, string argInputFile, string argOutputFile)
        {
            // The keyring directory is the public key's folder. Encryption is to the
            // "OmakaseIndia" recipient. A non-zero exit code fails the file generation.
            ProcessStartInfo _startInfo = new ProcessStartInfo(GnuPg147);
            // The input and output paths go to GnuPGEncryptArguments unchanged, with false as its
            // third argument.
            _startInfo.Arguments = GnuPGEncryptArguments(argInputFile, argOutputFile, false);
            Process _process = Process.Start(_startInfo);
            // The exit code can only be read after the process has ended, so the call blocks until
            // the program exits.
            _process.WaitForExit();

            // On a non-zero exit code the throw skips Close and Dispose. GenerateFile then wraps
            // the error as a file-generation failure.
            if (_process.ExitCode != 0)
            {
                throw new Exception("Failed to encrypt output file!");
            }

            _process.Close();
            _process.Dispose();
        }
        #endregion
    }
}
