/*
 * Validates, consolidates and writes a comma-separated payment file, and writes a companion
 * checksum file beside it. All methods work on the shared _PreviewTable and TblBankFields
 * inherited from BaseFileFormat. Findings go into _ValidationErrors, and _ErrorAtMandatoryField is
 * set for them. GenerateConsolidatedData first checks that every amount parses. It then regroups
 * the rows and runs the formatting and validation steps again in a fixed order, ending with
 * Validate and ConversionValidation. GenerateFile walks the bank fields for each row to build the
 * output text. After saving it, it re-reads the file to compute a CRC-32 value, which it saves
 * under the same name with a .txt extension.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common.Security;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Abstract base for this format family; subclasses add their own checks through
    /// CustomRTMSValidate, which Validate calls last.
    /// </summary>
    public abstract class HKRTMSFormat : BaseFileFormat
    {
        /// <summary>
        /// Public and static, so one value is shared by every instance and subclass; reassigning it
        /// changes the amount column used by all of them, including AmountFieldName below.
        /// </summary>
        public static string _amountFieldName = "Transaction Amount";
        protected override string AmountFieldName => _amountFieldName;

        /// <summary>
        /// Flags amounts whose text is longer than the bank field's DataLength, e.g. DataLength 10
        /// and "1234567.891" (11 characters) sets the flag. It sets only _ErrorAtMandatoryField and
        /// adds no FileFormatError, so the cause is not listed.
        /// </summary>
        protected override void ConversionValidation()
        {
            decimal d_Value = 0.00M;

            int intRecordCount = 0;

            foreach (DataRow dr in _PreviewTable.Rows)
            {
                // Rows whose amount does not parse as a decimal are skipped here; only parseable
                // amounts are length-checked.
                if (decimal.TryParse(dr[_amountFieldName].ToString(), out d_Value))
                {
                    // The length is taken from the raw text, so signs, separators and decimal
                    // points count. DataLength must have a value, or .Value throws.
                    if (dr[_amountFieldName].ToString().Length > TblBankFields[_amountFieldName].DataLength.Value)
                    {
                        _ErrorAtMandatoryField = true;
                    }
                }
                intRecordCount++;
            }
        }

        public override void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText)
        {
            // With no grouping fields, nothing is consolidated and the preview table is left as it
            // is.
            if (_groupByFields.Count == 0) return;
            int intRecordCount = 0;
            decimal d_Value;
            // First pass: every row's amount has to parse before any grouping is attempted; the
            // first bad row aborts with its 1-based record number.
            foreach (DataRow drCheck in _PreviewTable.Rows)
            {
                intRecordCount++;
                if (drCheck[_amountFieldName] == null)
                {
                    // Message E09030200 is filled with the prefix "Record ", the record number and
                    // the field name.
                    throw new MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", intRecordCount, _amountFieldName));
                }
                else
                {
                    if (!decimal.TryParse(drCheck[_amountFieldName].ToString(), out d_Value))
                    {
                        throw new MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", intRecordCount, _amountFieldName));
                    }
                }
            }
            // Both lists are passed by ref, so this call may change what the grouping below
            // receives.
            ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);
            DataSetHelper objDataSetHelper = new DataSetHelper();
            DataSet _newDs = new DataSet("PreviewDataSet");

            try
            {
                // A copy is added because a DataTable can belong to only one DataSet; the copy
                // also leaves _PreviewTable untouched until the grouped result is ready.
                _newDs.Tables.Add(_PreviewTable.Copy());
                objDataSetHelper.ds = _newDs;
                // Groups the copied rows into a new table named "output", using the grouping,
                // reference and append-text lists and the amount column name.
                DataTable _dataTable = objDataSetHelper.SelectGroupByInto3("output", _newDs.Tables[0],
                    ref _groupByFields, ref _referenceFields, ref _appendText, _amountFieldName);
                // The grouped row count is kept as the consolidated record count before the
                // preview is replaced.
                _consolidatedRecordCount = _dataTable.Rows.Count;
                _PreviewTable.Rows.Clear();
                DataView dv = _dataTable.DefaultView;
                // The preview becomes a fresh table built from the grouped result's default view.
                _PreviewTable = dv.ToTable();
                // Errors are cleared because their record numbers refer to the rows before
                // grouping. The steps below then rebuild them against the new rows in this order:
                // format, lengths, mandatory fields, format rules, amount lengths.
                ValidationErrors.Clear();
                FormatOutput();
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();
                ConversionValidation();
            }
            catch (Exception ex)
            {
                // Any failure, including a MagicException from the steps above, is rethrown as a
                // plain Exception keeping only the message text.
                throw new Exception("Error while consolidating records: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Generates the File
        /// </summary>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _masterTemplate)
        {
            string outBuffer = "";   // Define an empty string
            string recordBuffer = "";  // Define Record Buffer  
            int _loopCount = 0;
            string enclosureCharacter;
            string _headerLine = "";
            string _summaryHeader = "";
            bool success1, success2;
            success1 = success2 = false;
            try
            {
                MasterTemplateNonFixed _template;
                // The check is an exact type comparison, so an object of a type derived from
                // MasterTemplateNonFixed is rejected as well. A null template throws before the
                // check and is wrapped by the catch below.
                if (_masterTemplate.GetType() == typeof(MasterTemplateNonFixed))
                {
                    _template = (MasterTemplateNonFixed)_masterTemplate;
                }
                else
                {
                    throw new Exception("Invalid master Template");
                }
                foreach (DataColumn _dataColumn in _PreviewTable.Columns)
                {
                    if (!_dataColumn.ColumnName.ToUpper().Equals("CONSOLIDATE FIELD"))
                    {
                        _headerLine = _headerLine + "\"" + _dataColumn.ColumnName + "\"" + ",";
                    }
                }
                _headerLine = _headerLine.Remove(_headerLine.LastIndexOf(","), 1);

                // A whitespace-only enclosure trims to "" and is treated as no enclosure.
                if (!HelperModule.IsNothingOrEmptyString(_template.EnclosureCharacter))
                {
                    enclosureCharacter = _template.EnclosureCharacter.Trim();
                }
                else
                {
                    enclosureCharacter = "";
                }
                foreach (DataRow outEnum in _PreviewTable.Rows)
                {
                    recordBuffer = null; // null until the first field is written, so an empty first field keeps its comma
                    // Column order in the output follows the order of TblBankFields.Keys, not the
                    // table's columns. Fields whose Detail is "NO" (any case) are left out, and so
                    // is "Consolidate Field", which is matched case-sensitively here.
                    foreach (string _fieldname in TblBankFields.Keys)
                    {
                        if (TblBankFields[_fieldname].Detail.ToUpper() != "NO")
                        {
                            if (!_fieldname.Equals("Consolidate Field"))
                            {
                                // Without an enclosure, values are joined as they are, e.g. 1, ABC
                                // and 100.50 give 1,ABC,100.50.
                                if (enclosureCharacter.Trim() == "")
                                {
                                    if (recordBuffer == null)
                                    {
                                        recordBuffer += outEnum[_fieldname].ToString();
                                    }
                                    else
                                    {
                                        recordBuffer = recordBuffer + "," + outEnum[_fieldname].ToString();
                                    }
                                }
                                else
                                {
                                    if (recordBuffer == null)
                                    {
                                        // With an enclosure such as a double quote, each value is
                                        // wrapped, e.g. "1","ABC","100.50"; values are not
                                        // escaped.
                                        recordBuffer = recordBuffer + enclosureCharacter + outEnum[_fieldname].ToString() + enclosureCharacter;
                                    }
                                    else
                                    {
                                        recordBuffer = recordBuffer + "," + enclosureCharacter + outEnum[_fieldname].ToString() + enclosureCharacter;
                                    }
                                }
                            }
                        }
                    }
                    // A newline goes after every record except the last, so three rows give two
                    // line breaks and no trailing newline.
                    if (_loopCount != (_PreviewTable.Rows.Count - 1))
                    {
                        outBuffer = outBuffer + recordBuffer + System.Environment.NewLine;
                    }
                    else
                    {
                        outBuffer += recordBuffer;
                    }
                    _loopCount++;
                }
                // The outcome of the first save is kept in success1 and only combined at the end,
                // so a failed save does not stop the checksum step.
                success1 = SaveTextToFile(ref outBuffer, _outputFile);
                FHK_CRC32 crc = new FHK_CRC32();
                // The running CRC starts at all ones and is inverted after the last character;
                // this is the usual CRC-32 pre- and post-conditioning.
                ulong retcrc = 0xffffffff;
                using (FileStream fs = File.Open(_outputFile, FileMode.Open))
                {
                    // Open file for reading
                    StreamReader sread = new StreamReader(fs);

                    // The file is read back as decoded characters, not raw bytes; each character
                    // from Read is converted and fed to update_crc_32 until Peek reports the end.
                    while (sread.Peek() >= 0)
                    {
                        retcrc = crc.update_crc_32(retcrc, Convert.ToChar(sread.Read()));
                    }
                    sread.Close();
                    sread = null;
                    fs.Close();
                }

                // Final inversion of the running value gives the checksum that is written out.
                retcrc ^= 0xffffffff;
                // Zero-pads to at least ten digits, enough for any 32-bit value (up to
                // 4294967295); e.g. 12345 becomes "0000012345".
                string str = retcrc.ToString("0000000000");
                // Drops the last four characters of the path and appends ".txt", e.g. pay.csv
                // becomes pay.txt; a path shorter than four characters throws.
                _outputFile = _outputFile.Remove(_outputFile.Length - 4, 4) + ".txt";
                success2 = SaveTextToFile(ref str, _outputFile);
                // True only when both the data file and the checksum file were reported saved.
                return (success1 && success2);
            }
            catch (Exception ex)
            {
                throw new Exception("Error on file generation : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the chosen value date into every row's Payment Date column, overwriting what was
        /// imported.
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    // The bank format is lowercased for D and Y only, so "DD/MM/YYYY" becomes
                    // "dd/MM/yyyy", where MM stays the month. Formatting uses en-US culture. A
                    // null ValueDate makes the cast throw.
                    dr["Payment Date"] = ((DateTime)ValueDate).ToString(TblBankFields["Payment Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);
                }
            }
            catch (Exception ex)
            {
                // The failure is reported as a MagicException carrying only the original message.
                throw new MagicException(string.Format("Error on Applying Payment Date: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Validate
        /// </summary>
        protected override void Validate()
        {
            // Each check below that fails adds one FileFormatError with a 1-based record number
            // and sets _ErrorAtMandatoryField. Validation goes on to the next check and row
            // instead of stopping.
            FileFormatError FFError = default(FileFormatError);
            int rowNo = 0;
            System.Data.DataTable _Table = new System.Data.DataTable();

            // These hold the first non-empty value seen for each field that must match across all
            // rows; later non-empty values are compared against them.
            string _GroupID = string.Empty, _PrevGroupID = string.Empty;
            DateTime _PaymentDate = DateTime.MinValue, _CurrPaymentDate;
            string _Currency = string.Empty;
            string _PrincipalAccountNumber = string.Empty;
            string _PrincipalReference = string.Empty;
            string _InstructionId = string.Empty;
            string _InstructionRemarks = string.Empty;

            Regex exNonDigit, exNonAlphaNum, exNonAlphaNumSpChar;
            exNonDigit = new Regex("[^0-9]", RegexOptions.Compiled);
            exNonAlphaNum = new Regex(@"[^0-9a-zA-Z]", RegexOptions.Compiled);
            exNonAlphaNumSpChar = new Regex(@"[^0-9a-zA-Z/?(),.:'+\-\s]", RegexOptions.Compiled);
            rowNo = 0;
            try
            {
                // Empty values skip all checks for that field; other validation steps handle
                // required fields.
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    if (dr["Group ID"].ToString().Trim() != string.Empty)
                    {
                        // The reference value is taken from the first row that has one. E.g. if
                        // rows 1 and 2 are blank and row 3 has D001, D001 becomes the value later
                        // rows must equal.
                        if (rowNo == 0 || _PrevGroupID == string.Empty)
                        {
                            _PrevGroupID = dr["Group ID"].ToString().Trim();
                        }
                        // Length is measured on the untrimmed text. Below 4 is rejected, e.g.
                        // "D12"; at exactly 4 the two checks below apply.
                        if (dr["Group ID"].ToString().Length < 4)
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Group ID";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Group ID"].Ordinal + 1;
                            FFError.Description = string.Format("Record: {0} Field: 'Group ID' must start with 'D' and followed by 3-digits.", rowNo + 1);
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                        // E.g. "X123" fails here because of the first letter (D in any case
                        // passes), and "D1A3" fails the digit check on the last three characters.
                        if (dr["Group ID"].ToString().Length == 4 && !dr["Group ID"].ToString().StartsWith("D", StringComparison.InvariantCultureIgnoreCase))
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Group ID";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Group ID"].Ordinal + 1;
                            FFError.Description = string.Format("Record: {0} Field: 'Group ID' must start with 'D' and followed by 3-digits.", rowNo + 1);
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                        else if (dr["Group ID"].ToString().Length == 4 && exNonDigit.IsMatch(dr["Group ID"].ToString().Substring(1)))
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Group ID";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Group ID"].Ordinal + 1;
                            FFError.Description = string.Format("Record: {0} Field: 'Group ID' must start with 'D' and followed by 3-digits.", rowNo + 1);
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                        // The Group ID is compared trimmed and case-sensitively against the
                        // reference, so "d001" differs from "D001".
                        if (!_PrevGroupID.Equals(dr["Group ID"].ToString().Trim()))
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Group ID";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Group ID"].Ordinal + 1;
                            FFError.Description = string.Format("Record: {0} Field: 'Group ID' must be same for all records", rowNo + 1);
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    _CurrPaymentDate = DateTime.MinValue;
                    if (dr["Payment Date"].ToString().Trim() != string.Empty)
                    {
                        // Parses using the bank field's DateFormat; an unparseable value is
                        // reported in the else branch instead.
                        if (HelperModule.IsDateDataType(dr["Payment Date"].ToString(), "", TblBankFields["Payment Date"].DateFormat, ref _CurrPaymentDate, true))
                        {
                            // Only successfully parsed dates can become the reference date.
                            if (rowNo == 0 || _PaymentDate.Equals(DateTime.MinValue))
                            {
                                _PaymentDate = _CurrPaymentDate;
                            }
                            // Only a date strictly after today's local date passes, so today
                            // itself is rejected.
                            if (_CurrPaymentDate <= DateTime.Today)
                            {
                                FFError = new FileFormatError();
                                FFError.ColumnName = "Payment Date";
                                FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Payment Date"].Ordinal + 1;
                                FFError.Description = string.Format("Record: {0} Field: 'Payment Date' cannot be a past date or today's date.", rowNo + 1);
                                FFError.RecordNo = rowNo + 1;
                                _ValidationErrors.Add(FFError);
                                _ErrorAtMandatoryField = true;
                            }
                            // Saturday and Sunday are rejected whatever the date; message
                            // E09020030 is filled with "Record", the record number and the field
                            // name.
                            if (_CurrPaymentDate.DayOfWeek == DayOfWeek.Saturday || _CurrPaymentDate.DayOfWeek == DayOfWeek.Sunday)
                            {
                                FFError = new FileFormatError();
                                FFError.ColumnName = "Payment Date";
                                FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Payment Date"].Ordinal + 1;
                                FFError.Description = string.Format(MsgReader.GetString("E09020030"), "Record", rowNo + 1, "Payment Date");
                                FFError.RecordNo = rowNo + 1;
                                _ValidationErrors.Add(FFError);
                                _ErrorAtMandatoryField = true;
                            }
                            // Every row's date is compared with the first valid one; the first row
                            // always matches itself.
                            if (_PaymentDate != DateTime.MinValue && _PaymentDate != _CurrPaymentDate)
                            {
                                FFError = new FileFormatError();
                                FFError.ColumnName = "Payment Date";
                                FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Payment Date"].Ordinal + 1;
                                FFError.Description = string.Format("Record: {0} Field: 'Payment Date' must be same for all records", rowNo + 1);
                                FFError.RecordNo = rowNo + 1;
                                _ValidationErrors.Add(FFError);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                        else
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Payment Date";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Payment Date"].Ordinal + 1;
                            FFError.Description = string.Format("Record: {0} Field: 'Payment Date' should be a valid date.", rowNo + 1);
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (dr["Currency"].ToString() != string.Empty)
                    {
                        if (rowNo == 0 || _Currency == string.Empty)
                        {
                            _Currency = dr["Currency"].ToString();
                        }
                        bool IsValid = false;
                        // The allowed currencies come from the field's DefaultValue as a
                        // comma-separated list, e.g. "HKD,USD". Matching is case-insensitive
                        // against each entry as written, without trimming. With no DefaultValue,
                        // any currency passes this check.
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue))
                        {
                            if (TblBankFields["Currency"].DefaultValue.Length > 0)
                            {
                                string[] _currency = TblBankFields["Currency"].DefaultValue.Split(',');
                                foreach (string _cur in _currency)
                                {
                                    if (dr["Currency"].ToString().Equals(_cur, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        IsValid = true;
                                        break;
                                    }
                                }
                                if (!IsValid)
                                {
                                    FFError = new FileFormatError();
                                    FFError.ColumnName = "Currency";
                                    FFError.ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1;
                                    FFError.Description = string.Format("Record: {0} Field: 'Currency' is not a valid Currency.", rowNo + 1);
                                    FFError.RecordNo = rowNo + 1;
                                    _ValidationErrors.Add(FFError);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                        // The same-currency check is case-sensitive and untrimmed, so "hkd" after
                        // "HKD" is reported even though both pass the list check.
                        if (dr["Currency"].ToString().Trim() != string.Empty && !_Currency.Equals(dr["Currency"].ToString()))
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Currency";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Currency"].Ordinal + 1;
                            FFError.Description = string.Format("Record: {0} Field: 'Currency' must be same for all records", rowNo + 1);
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (dr["Principal Account Number"].ToString().Trim() != string.Empty)
                    {
                        if (rowNo == 0 || _PrincipalAccountNumber == string.Empty)
                        {
                            _PrincipalAccountNumber = dr["Principal Account Number"].ToString();
                        }
                        // Any non-digit, including a space or hyphen, is rejected; message
                        // E09030020 receives "Record", the record number and the field name.
                        if (exNonDigit.IsMatch(dr["Principal Account Number"].ToString()))
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Principal Account Number";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Principal Account Number"].Ordinal + 1;
                            FFError.Description = string.Format(MsgReader.GetString("E09030020"), "Record", rowNo + 1, "Principal Account Number");
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                        // Compared untrimmed and case-sensitively with the first non-empty value.
                        if (dr["Principal Account Number"].ToString().Trim() != string.Empty && !_PrincipalAccountNumber.Equals(dr["Principal Account Number"].ToString()))
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Principal Account Number";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Principal Account Number"].Ordinal + 1;
                            FFError.Description = string.Format("Record: {0} Field: 'Principal Account Number' must be same for all records", rowNo + 1);
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (dr["Principal Reference"].ToString().Trim() != string.Empty)
                    {
                        if (rowNo == 0 || _PrincipalReference == string.Empty)
                        {
                            _PrincipalReference = dr["Principal Reference"].ToString();
                        }
                        if (dr["Principal Reference"].ToString().Trim() != string.Empty && !_PrincipalReference.Equals(dr["Principal Reference"].ToString()))
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Principal Reference";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Principal Reference"].Ordinal + 1;
                            FFError.Description = string.Format("Record: {0} Field: 'Principal Reference' must be same for all records", rowNo + 1);
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (dr["Instruction ID"].ToString().Trim() != string.Empty)
                    {
                        if (rowNo == 0 || _InstructionId == string.Empty)
                        {
                            _InstructionId = dr["Instruction ID"].ToString();
                        }
                        // The length must be exactly 3 on the untrimmed text; E09050040 gets the
                        // required length "3" as its last argument.
                        if (dr["Instruction ID"].ToString().Length != 3)
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Instruction ID";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Instruction ID"].Ordinal + 1;
                            FFError.Description = string.Format(MsgReader.GetString("E09050040"), "Record", rowNo + 1, "Instruction ID", "3");
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                        if (dr["Instruction ID"].ToString().Trim() != string.Empty && !_InstructionId.Equals(dr["Instruction ID"].ToString()))
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Instruction ID";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Instruction ID"].Ordinal + 1;
                            FFError.Description = string.Format("Record: {0} Field: 'Instruction ID' must be same for all records", rowNo + 1);
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (dr["Instruction Remarks"].ToString().Trim() != string.Empty)
                    {
                        if (rowNo == 0 || _InstructionRemarks == string.Empty)
                        {
                            _InstructionRemarks = dr["Instruction Remarks"].ToString();
                        }
                        // Instruction Remarks only has to match the first non-empty value,
                        // compared untrimmed and case-sensitively.
                        if (dr["Instruction Remarks"].ToString().Trim() != string.Empty && !_InstructionRemarks.Equals(dr["Instruction Remarks"].ToString()))
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Instruction Remarks";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Instruction Remarks"].Ordinal + 1;
                            FFError.Description = string.Format("Record: {0} Field: 'Instruction Remarks' must be same for all records", rowNo + 1);
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (dr["Identifier"].ToString().Trim() != string.Empty)
                    {
                        // Compares this row's Identifier with every other row, skipping itself by
                        // index, so the scan grows with the square of the row count. Both rows of
                        // a duplicate pair are reported: if records 2 and 5 both hold "a1" and
                        // "A1", each gets an error.
                        bool IsDup = false;
                        int rec = -1;
                        foreach (DataRow orderDataRow in _PreviewTable.Rows)
                        {
                            rec++;
                            if (rec == rowNo)
                            {
                                continue;
                            }
                            else if (dr["Identifier"].ToString().Equals(orderDataRow["Identifier"].ToString(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                IsDup = true;
                                break;
                            }
                        }
                        if (IsDup)
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Identifier";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Identifier"].Ordinal + 1;
                            FFError.Description = string.Format("Record: {0} Field: 'Identifier' must be unique.", rowNo + 1);
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    // Only a non-empty Account Number is checked, and it must be digits only; no
                    // same-for-all rule applies to it.
                    if (dr["Account Number"].ToString().Trim() != string.Empty)
                    {
                        if (exNonDigit.IsMatch(dr["Account Number"].ToString()))
                        {
                            FFError = new FileFormatError();
                            FFError.ColumnName = "Account Number";
                            FFError.ColumnOrdinalNo = this._PreviewTable.Columns["Account Number"].Ordinal + 1;
                            FFError.Description = string.Format(MsgReader.GetString("E09030020"), "Record", rowNo + 1, "Account Number");
                            FFError.RecordNo = rowNo + 1;
                            _ValidationErrors.Add(FFError);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    // The counter advances once per row; the record numbers above use it plus one.
                    rowNo++;
                }

            }
            catch (Exception ex)
            {
                // A missing column, such as no "Identifier", throws while reading the row. It is
                // rethrown with this prefix, and then CustomRTMSValidate is not reached.
                throw new Exception("Error on Validation : " + ex.Message.ToString());
            }

            // Runs only after every row has been checked without an exception, so subclass checks
            // can add to the errors already collected.
            CustomRTMSValidate();
        }

        /// <summary>
        /// Empty by default; derived formats override it to add their own rules after the shared
        /// ones.
        /// </summary>
        protected virtual void CustomRTMSValidate()
        { }
    }
}
