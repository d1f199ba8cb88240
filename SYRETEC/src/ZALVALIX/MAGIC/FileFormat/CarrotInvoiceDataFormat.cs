/*
 * Prepares invoice rows held in the inherited `_PreviewTable` for a delimited output file, using
 * per-field settings in `TblBankFields` (date format, data length, default value). The overrides
 * round each "Amount of Invoice" to the number of decimals its currency uses. They also stamp the
 * value date into "Invoice Date", check lengths, dates, currency codes and amount digits, and
 * record failures in `_ValidationErrors`. `GenerateConsolidatedData` groups rows into a new
 * `_PreviewTable` and then reruns formatting and validation in a fixed order. `GenerateFile`
 * writes each row as comma-joined, optionally enclosed values, with CRLF between rows, through
 * `SaveTextToFile`.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Xml.Schema;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    public class CarrotInvoiceDataFormat : BaseFileFormat
    {
        /// <summary>
        /// Public constant that the class also returns as its `FileFormatName`.
        /// </summary>
        public const string OutputFormatString = "CARROTInvoice";

        /// <summary>
        /// Group-by candidates; unlike the reference and editable lists, this one also allows
        /// "Consolidate Field".
        /// </summary>
        private static string[] _validgroupbyFields = {
            "Invoice Date", "Invoice No", "Customer Code", "Customer Name", "Currency", "Account No", "Due Date", "Amount of Invoice", "Note", "Consolidate Field"
        };
        /// <summary>
        /// Reference candidates; same nine columns as the editable list, without "Consolidate
        /// Field".
        /// </summary>
        private static string[] _validreferenceFields = {
            "Invoice Date", "Invoice No",
            "Customer Code", "Customer Name", "Currency", "Account No", "Due Date", "Amount of Invoice", "Note"};

        private static string[] _editableFields = {
            "Invoice Date", "Invoice No",
            "Customer Code", "Customer Name", "Currency", "Account No", "Due Date", "Amount of Invoice", "Note"};


        /// <summary>
        /// Contains list of fields to auto trim
        /// </summary>
        private static string[] _autoTrimmableFields = {
            "Invoice No", "Currency", "Customer Code", "Customer Name", "Account No", "Note"
        };
        
        /// <summary>
        /// `ValidateDataLength` consults this list through `IsAutoTrimmable`: an over-length value
        /// in one of these fields is still reported, but does not set `_ErrorAtMandatoryField`.
        /// </summary>
        protected override string[] AutoTrimmableFields
        {
            get { return _autoTrimmableFields; }
        }

        public static string[] EditableFields
        {
            get { return _editableFields; }
        }

        /// <summary>
        /// Same literal that the methods below use directly as a column name, so renaming the
        /// column means changing both.
        /// </summary>
        private string _amountFieldName = "Amount of Invoice";

        protected override string AmountFieldName
        {
            get
            {
                return _amountFieldName;
            }
        }

        protected override string FileFormatName
        {
            get { return OutputFormatString; }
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
                return _validreferenceFields;
            }
        }

        /// <summary>
        /// Rounds and re-formats the amount of every row whose currency is set, but only when the
        /// template defines a "Currency" field and `HelperModule.IsNumeric` accepts the amount.
        /// Rows failing either test keep their text unchanged. Any exception is rethrown as a plain
        /// `Exception` carrying only the original message.
        /// </summary>
        protected override void FormatOutput()
        {
            int i = 0;
            try
            {
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    // `&&` short-circuits, so the row's "Currency" cell is read only when the
                    // template has that field.
                    if ((TblBankFields.ContainsKey("Currency")) && (row["Currency"].ToString().Trim() != ""))
                    {
                        if (row["Amount of Invoice"].ToString().Trim() != string.Empty && HelperModule.IsNumeric(row["Amount of Invoice"].ToString()))
                        {
                            // `ToUpper` lets "kwd" match "KWD". BHD, KWD, OMR and TND get 3
                            // decimals, TWD, JPY, KRW, VND and CLP get none, and any other code
                            // gets 2. For example, 12.3456 in KWD becomes "12.346" and 7 in USD
                            // becomes "7.00". `Math.Round` on decimal rounds halves to even, so
                            // 1234.5 JPY gives "1234" while 1235.5 gives "1236". The format keeps
                            // at least one integer digit and adds no group separators.
                            switch (row["Currency"].ToString().ToUpper())
                            {
                                case "BHD":
                                case "KWD":
                                case "OMR":
                                case "TND":
                                    row["Amount of Invoice"] = Math.Round(Convert.ToDecimal(row["Amount of Invoice"].ToString()), 3).ToString("##############0.000");
                                    break;
                                case "TWD":
                                case "JPY":
                                case "KRW":
                                case "VND":
                                case "CLP":
                                    row["Amount of Invoice"] = Math.Round(Convert.ToDecimal(row["Amount of Invoice"].ToString()), 0).ToString("##############0");
                                    break;
                                default:
                                    row["Amount of Invoice"] = Math.Round(Convert.ToDecimal(row["Amount of Invoice"].ToString()), 2).ToString("##############0.00");
                                    break;
                            }
                        }
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error on Conversion : " + ex.Message.ToString());
            }
        }



        /// <summary>
        /// Overwrites "Invoice Date" on every row with `ValueDate`. The field's configured format
        /// has "D" and "Y" lowered to .NET's "d" and "y", and "M" stays as is, so "DD/MM/YYYY"
        /// becomes "dd/MM/yyyy". Formatting uses the en-US culture. A missing field or a bad format
        /// is rethrown as a `MagicException`.
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                foreach (DataRow row in _PreviewTable.Rows)
                {    
                    row["Invoice Date"] = ValueDate.ToString(TblBankFields["Invoice Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);    
                }
            }
            catch (Exception ex)
            {
                throw new MagicException(string.Format("Error on Applying Value Date: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Used when amounts may arrive in cents. When `IsAmountInDollars` is false, each non-empty
        /// amount is first divided by 100, so "12345" becomes 123.45 and then "123.45" for USD.
        /// Unlike `FormatOutput`, this method does not check `TblBankFields` or `IsNumeric`. A
        /// non-numeric amount surfaces as a `FormatException` and becomes message E09030190, and an
        /// overflow surfaces as an `ArithmeticException` and becomes E09030180.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            // Starts at -1 because it is incremented at the top of the loop. Inside the loop it is
            // therefore the zero-based index of the current row, and messages report it as `i +
            // 1`.
            int i = -1;
            try
            {
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    i++;
                    if (row["Amount of Invoice"].ToString() != string.Empty)
                    {
                        if (!_DataModel.IsAmountInDollars)
                            row["Amount of Invoice"] = Convert.ToDecimal(row["Amount of Invoice"].ToString()) / 100;


                        // With a blank currency the divided amount is stored back unrounded and
                        // unformatted.
                        if (row["Currency"].ToString().Trim() != "")
                        {
                            switch (row["Currency"].ToString().ToUpper())
                            {
                                case "BHD":
                                case "KWD":
                                case "OMR":
                                case "TND":
                                    row["Amount of Invoice"] = Math.Round(Convert.ToDecimal(row["Amount of Invoice"].ToString()), 3).ToString("##############0.000");
                                    break;
                                case "TWD":
                                case "JPY":
                                case "KRW":
                                case "VND":
                                case "CLP":
                                    row["Amount of Invoice"] = Math.Round(Convert.ToDecimal(row["Amount of Invoice"].ToString()), 0).ToString("##############0");
                                    break;
                                default:
                                    row["Amount of Invoice"] = Math.Round(Convert.ToDecimal(row["Amount of Invoice"].ToString()), 2).ToString("##############0.00");
                                    break;
                            }

                        }
                    }
                }
            }
            catch (ArithmeticException)
            {
                throw new MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", i + 1, "Amount of Invoice"));
            }
            catch (FormatException)
            {
                throw new MagicException(string.Format(MsgReader.GetString("E09030190"), "Record ", i + 1, "Amount of Invoice"));
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Same rounding and error mapping as `GenerateOutputFormat`, but with no division by 100,
        /// so amounts are taken as already being in whole units.
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            int i = -1;
            try
            {
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    i++;
                    if (row["Amount of Invoice"].ToString() != string.Empty)
                    {
                        if (row["Currency"].ToString().Trim() != "")
                        {
                            switch (row["Currency"].ToString().ToUpper())
                            {
                                case "BHD":
                                case "KWD":
                                case "OMR":
                                case "TND":
                                    row["Amount of Invoice"] = Math.Round(Convert.ToDecimal(row["Amount of Invoice"].ToString()), 3).ToString("##############0.000");
                                    break;
                                case "TWD":
                                case "JPY":
                                case "KRW":
                                case "VND":
                                case "CLP":
                                    row["Amount of Invoice"] = Math.Round(Convert.ToDecimal(row["Amount of Invoice"].ToString()), 0).ToString("##############0");
                                    break;
                                default:
                                    row["Amount of Invoice"] = Math.Round(Convert.ToDecimal(row["Amount of Invoice"].ToString()), 2).ToString("##############0.00");
                                    break;
                            }

                        }
                    }
                }
            }
            catch (ArithmeticException)
            {
                throw new MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", i + 1, "Amount of Invoice"));
            }
            catch (FormatException)
            {
                throw new MagicException(string.Format(MsgReader.GetString("E09030190"), "Record ", i + 1, "Amount of Invoice"));
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Compares the text length of every template field except "Amount of Invoice" against its
        /// `DataLength` for each row. It adds one error per over-long cell and keeps going rather
        /// than stopping at the first. Each template key must also exist as a column in
        /// `_PreviewTable`, otherwise the row lookup throws and the failure is rethrown as a
        /// `MagicException`.
        /// </summary>
        protected override void ValidateDataLength()
        {
            try
            {

                int index = 0;

                foreach (DataRow row in _PreviewTable.Rows)
                {

                    foreach (string key in TblBankFields.Keys)
                    {
                        if (key.Equals("Amount of Invoice"))
                        { }
                        else if (row[key].ToString().Length > TblBankFields[key].DataLength.Value)
                        {
    

                            FileFormatError errObj = new FileFormatError();
                            errObj.ColumnName = key;
                            // Column ordinals and record numbers are reported 1-based.
                            errObj.ColumnOrdinalNo = _PreviewTable.Columns[key].Ordinal + 1;
                            errObj.Description = string.Format(MsgReader.GetString("E09020050"), "Record",  (index + 1), key, TblBankFields[key].DataLength.Value);
                            errObj.RecordNo = index + 1;
                            _ValidationErrors.Add(errObj);
                            if (!IsAutoTrimmable(key))
                                _ErrorAtMandatoryField = true;
                        }
                    }
                    index++;
                }
            }
            catch (Exception ex)
            {
                throw new MagicException("Error on validating Data Length: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Per row, checks that both dates parse with their field's format, that the currency is in
        /// the configured list, and that the amount parses within the digit limits. Empty cells
        /// skip their check. Each failure is recorded and the loop continues. `dt` and `d` are
        /// reused for every row as parse outputs only.
        /// </summary>
        protected override void Validate()
        {
            int i = 0;
            decimal d;
            Regex r = new Regex(@"[^0-9A-Za-z]", RegexOptions.Compiled);
            DateTime dt = new DateTime();
            try
            {
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    if (row["Invoice Date"].ToString() != "")
                    {
                        if (!HelperModule.IsDateDataType(row["Invoice Date"].ToString(), "", TblBankFields["Invoice Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), ref dt, true))
                        {                            
                            AddValidationError("Invoice Date", _PreviewTable.Columns["Invoice Date"].Ordinal + 1, string.Format(MsgReader.GetString("E09040020"), "Record", i + 1, "Invoice Date"), i + 1, true);
                        }
                    }

                    if (row["Currency"].ToString() != string.Empty)
                    {
                        bool found = false;
                        // The currency list is checked only when the field's `DefaultValue` is
                        // non-empty. With no list configured, any currency text passes.
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue))
                        {
                            if (TblBankFields["Currency"].DefaultValue.Length > 0)
                            {
                                // Entries are compared exactly as split, with case ignored but no
                                // trimming. With "USD,SGD", the value "sgd" matches; with "USD,
                                // SGD", the entry is " SGD" and "SGD" does not match.
                                string[] currencies = TblBankFields["Currency"].DefaultValue.Split(',');
                                foreach (string currency in currencies)
                                {
                                    if (row["Currency"].ToString().Equals(currency, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    FileFormatError fe1 = new FileFormatError();
                                    fe1.ColumnName = "Currency";
                                    fe1.ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1;
                                    fe1.Description = string.Format("Record: {0} Field: 'Currency' is not a valid 'Currency'.", i + 1);
                                    fe1.RecordNo = i + 1;
                                
                                    _ValidationErrors.Add(fe1);
                                    // Set directly here, since this error is added to
                                    // `_ValidationErrors` without going through
                                    // `AddValidationError`.
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                    }

                    if (row["Due Date"].ToString() != "")
                    {
                        if (!HelperModule.IsDateDataType(row["Due Date"].ToString(), "", TblBankFields["Due Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), ref dt, true))
                        {
                            AddValidationError("Due Date", _PreviewTable.Columns["Due Date"].Ordinal + 1, string.Format(MsgReader.GetString("E09040020"), "Record", i + 1, "Due Date"), i + 1, true);
                        }
                    }
                    if (row["Amount of Invoice"].ToString() != "")
                    {
                        if (!decimal.TryParse(row["Amount of Invoice"].ToString(), out d))
                        {
                            AddValidationError("Amount of Invoice", _PreviewTable.Columns["Amount of Invoice"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", i + 1, "Amount of Invoice"), i + 1, true);
                        }
                        else
                        {
                            // The split uses the parsed decimal's own text, and decimal keeps the
                            // input's scale. "1234.5678" has 4 integer digits and 4 decimals,
                            // which fails the 3-decimal rule. "1.5000" also fails, because it
                            // stays "1.5000". A whole number has no point, so it skips both checks
                            // here.
                            if (d.ToString().IndexOf(".") > 0)
                            {
                                if ((d.ToString().Substring(0, d.ToString().IndexOf(".")).Length) > 15)
                                {
                                    AddValidationError("Amount of Invoice", _PreviewTable.Columns["Amount of Invoice"].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' should not include more than 15 integers.", "Record", i + 1, "Amount of Invoice"), i + 1, true);
                                }
                                if ((d.ToString().Substring(d.ToString().IndexOf(".") + 1).Length) > 3)
                                {
                                    AddValidationError("Amount of Invoice", _PreviewTable.Columns["Amount of Invoice"].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' should not include more than 3 decimal places.", "Record", i + 1, "Amount of Invoice"), i + 1, true);
                                }
                            }
                            // For zero-decimal currencies the raw cell text is limited to 15
                            // characters. A sign or point counts toward the limit, so
                            // "-123456789012345" (16 characters) is rejected.
                            if (row["Currency"].ToString().ToUpper() == "VND" || row["Currency"].ToString().ToUpper() == "JPY" || row["Currency"].ToString().ToUpper() == "KRW" || row["Currency"].ToString().ToUpper() == "CLP" || row["Currency"].ToString().ToUpper() == "TWD")
                            {
                                if (row["Amount of Invoice"].ToString().Length > 15)
                                {
                                    AddValidationError("Amount of Invoice", _PreviewTable.Columns["Amount of Invoice"].Ordinal + 1, string.Format("{0}: {1} Field: '{2}' should not include more than 15 integers.", "Record", i + 1, "Amount of Invoice"), i + 1, true);
                                }
                            }
                        }
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error on validating Records: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Does nothing when no group-by fields are given. It first requires every amount to parse:
        /// an empty or DBNull cell converts to "" and fails `TryParse`. The first such row aborts
        /// with E09030020 and its 1-based position.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText)
        {
            if (_groupByFields.Count == 0)
                return;

            int ind = 0;
            foreach (DataRow row in _PreviewTable.Rows)
            {
                ind++;
                if (row["Amount of Invoice"] == null)
                {
                    throw new MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", ind, "Amount of Invoice"));
                }
                else
                {
                    decimal dcsless;

                    if (!decimal.TryParse(row["Amount of Invoice"].ToString(), out dcsless))
                    {
                        throw new MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", ind, "Amount of Invoice"));
                    }
                }
            }

            // Passed by ref, so the lists used for grouping are the ones this call leaves behind.
            ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);
            DataSetHelper dSet = new DataSetHelper();
            DataSet ds = new DataSet("PreviewDataSet");
            try
            {
                // The copy keeps `_PreviewTable` itself out of the temporary DataSet that the
                // grouping helper reads.
                ds.Tables.Add(_PreviewTable.Copy());
                dSet.ds = ds;
                // Groups by the chosen fields, carries the reference fields and append texts, and
                // aggregates on "Amount of Invoice". The result's row count becomes
                // `_consolidatedRecordCount`.
                DataTable dt = dSet.SelectGroupByInto3("output", ds.Tables[0], ref _groupByFields, ref _referenceFields, ref _appendText, "Amount of Invoice");
                _consolidatedRecordCount = dt.Rows.Count;
                //Re-load the Data to datarow
                _PreviewTable.Rows.Clear();
                DataView dv = dt.DefaultView;
                // `_PreviewTable` is replaced by a new table built from the grouped result.
                // Callers holding the old table object keep the cleared rows.
                _PreviewTable = dv.ToTable();
            
                ValidationErrors.Clear();
                // Reruns the checks on the grouped rows. `FormatOutput` goes first so the
                // aggregated amounts are rounded strings before `Validate` counts their digits.
                // `ApplyValueDate` and the `GenerateOutputFormat` methods are not rerun here.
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
        /// Builds the whole output in one string and saves it with `SaveTextToFile`, returning that
        /// method's result. Fields follow `TblBankFields` key order, skip "Consolidate Field", and
        /// are each wrapped in the trimmed enclosure character, which may be empty. An empty table
        /// gives an empty string.
        /// </summary>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            string str = string.Empty;
            string _fieldString = string.Empty;
            string _enclosureCharacter;
            int i = 0;
            int lastIndex = _PreviewTable.Rows.Count - 1;
            MasterTemplate.MasterTemplateNonFixed objMaster;
        
            // An exact type comparison, so a subclass of `MasterTemplateNonFixed` is rejected too.
            // The check runs before the try block, so its exception is not wrapped.
            if (_objMaster.GetType() == typeof(MasterTemplate.MasterTemplateNonFixed))
            {
            
                objMaster = (MasterTemplate.MasterTemplateNonFixed)_objMaster;
            }
            else
            {
                throw new MagicException("Invalid master Template");
            }

            if (HelperModule.IsNothingOrEmptyString(objMaster.EnclosureCharacter))
            {
                _enclosureCharacter = "";
            }
            else
            {
                _enclosureCharacter = objMaster.EnclosureCharacter.Trim();
            }
        
            try
            {

                foreach (DataRow row in _PreviewTable.Rows)
                {
                    _fieldString = "";
                    bool _firstField = true;

                    foreach (string key in TblBankFields.Keys)
                    {
                        if (key.Equals("Consolidate Field", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Do Nothing with Consolidate Field
                        }
                        else
                        {
                             if (key.Equals("Amount of Invoice", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Rewrites the amount in the row itself as the decimal's plain
                                // text with the sign kept. "-0012.50" becomes "-12.50" and
                                // "0012.50" becomes "12.50", with no group separators. A
                                // non-numeric amount throws a `FormatException`, reported as a
                                // `MagicException` naming the value of `i`.
                                if (row[key].ToString().StartsWith("-"))
                                {
                                    row[key] = "-" + Math.Abs(Convert.ToDecimal(row[key])).ToString();
                                }
                                else
                                {
                                    row[key] = Math.Abs(Convert.ToDecimal(row[key])).ToString();
                                }
                         
                            }
                   
                            _fieldString = _fieldString + (_firstField ? "" : ",") + _enclosureCharacter + row[key].ToString() + _enclosureCharacter;
                            _firstField = false;
                        }
                    }
                    // CRLF goes between rows only, so the last line has no trailing line break.
                    str = str + _fieldString + (i == lastIndex ? "" : "\r\n");
                    i++;
                }
        
                return SaveTextToFile(ref str, _outputFile);
            }
            catch (FormatException)
            {
                throw new MagicException(string.Format("Record: {0} Field: 'Amount of Invoice' has invalid value", i));
            }
            catch (Exception ex)
            {
                throw new Exception("Error on file generation: " + ex.Message.ToString());
            }
        }

    }

}
