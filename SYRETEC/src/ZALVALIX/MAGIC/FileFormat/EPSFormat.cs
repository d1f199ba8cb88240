/*
 * Turns the rows of a preview DataTable into a fixed-width EPS payment file made of one header
 * record, one detail record per row and one trailer record. Header and trailer values are read
 * from the first row only, while detail values come from every row. The BaseFileFormat hooks
 * overridden here do the work: numbers and currencies are normalised, amounts are summed into the
 * trailer totals, fields are padded and BSBs get a dash, and header and trailer strings are built.
 * Lengths and field rules are then checked, with failures added to _ValidationErrors; some
 * failures also set _ErrorAtMandatoryField. GenerateConsolidatedData can merge rows by key fields
 * and re-run formatting and validation before GenerateFile writes header, details and trailer,
 * encrypting the text when the master template asks for it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
	/// <summary>
	/// Overrides hooks of BaseFileFormat and works on state inherited from it: _PreviewTable,
	/// TblBankFields, _DataModel, _ValidationErrors, _ErrorAtMandatoryField, _Header and _Trailer.
	/// </summary>
	public class EPSFormat : BaseFileFormat
	{
        //Header Section
        private const string RECORD_TYPE_H = "0";
        /// <summary>
        /// Validate requires the trimmed header "Reel Sequence" to equal this value; a mismatch is
        /// an error and sets the mandatory-field flag.
        /// </summary>
        private const string REEL_SEQUENCE = "01";
        /// <summary>
        /// Validate requires the trimmed header "Financial Institution" to equal this value
        /// exactly, compared with case.
        /// </summary>
        private const string FINANCIAL_INSTITUITON = "WBC";
        //Record Section
        private const string RECORD_TYPE_D = "1";
        /// <summary>
        /// Each detail row's trimmed "WHT" must equal this eight-character string of zeros, or
        /// Validate reports the row.
        /// </summary>
        private const string WHT = "00000000";
        //Trailer Section
        private const string RECORD_TYPE_T = "7";
        /// <summary>
        /// The trimmed trailer "Filler 1" must match this text exactly, including the hyphen.
        /// </summary>
        private const string FILLER_1 = "999-999";

		/// <summary>
		/// Public so other code can name the format; FileFormatName returns the same value.
		/// </summary>
		public const string OutputFormatString = "EPS";
        /// <summary>
        /// Filled once per instance by Validate from the comma-separated DefaultValue of the
        /// "Indicator" field; it is reloaded only while the list is empty.
        /// </summary>
        protected List<string> indicatorList = new List<string>();  
        /// <summary>
        /// Filled once per instance by Validate from the "Transaction Code" field's comma-separated
        /// DefaultValue, the same way as indicatorList.
        /// </summary>
        protected List<string> transactionCodeList = new List<string>();

        /// <summary>
        /// Column that GenerateConsolidatedData sums for each group and overwrites with the group
        /// total.
        /// </summary>
        private static string _amountFieldName = "Amount";

        /// <summary>
        /// The thirteen detail-record columns, from "Record Type D" through "WHT"; header and
        /// trailer columns are not in this list.
        /// </summary>
        private static string[] _editableFields = new string[] { "Record Type D", "BSB", "ACNO", "Indicator", "Transaction Code", "Amount", "Beneficiary", "Lodgement Reference", "Settlement Account BSB", "Settlement Account", "Settlement Account Suffix", "Remitter", "WHT" };

        /// <summary>
        /// Free-text and blank columns; ValidateDataLength checks IsAutoTrimmable against these, so
        /// an over-long value here adds an error without setting _ErrorAtMandatoryField.
        /// </summary>
        private static string[] _autoTrimmableFields = new string[] { "Beneficiary", "Lodgement Reference", "Remitter", "Blank Field H1", "Blank Field H2", "Blank Field H3", "Blank Field T1", "Blank Field T2", "Blank Field T3" };

        /// <summary>
        /// All 33 columns in record order: ten header fields, thirteen detail fields, then ten
        /// trailer fields. If the preview columns follow this order, ordinals 10 to 22 are exactly
        /// the detail fields that ValidateDataLength checks.
        /// </summary>
        private static string[] _validGroupByFields = new string[] { "Record Type H", "Blank Field H1", "Reel Sequence", "Financial Institution", "Blank Field H2", "Customer Name", "APCA ID", "Description of file", "Value Date", "Blank Field H3", "Record Type D", "BSB", "ACNO", "Indicator", "Transaction Code", "Amount", "Beneficiary", "Lodgement Reference", "Settlement Account BSB", "Settlement Account", "Settlement Account Suffix", "Remitter", "WHT", "Record Type T", "Filler 1", "Blank Field T1", "Total Amount", "Credit Amount", "Debit Amount", "Blank Field T2", "Record Count", "Blank Field T3" };

        //Declared to get list of fields which can be excluded in template
        public static string[] EditableFields
        {
            get { return _editableFields; }
        }

        //Declared and overrided to handle enforced from key fields
        protected override string[] ValidGroupByFields
        {
            get { return _validGroupByFields; }
        }

        //Declared and overrided to handle enforced reference key fields
        protected override string[] ValidReferenceFields
        {
            // Reference fields reuse the group-by list, so any column allowed as a group key may
            // also be merged as a reference.
            get { return _validGroupByFields; }
        }

        //Declared and overrided to get the field name which contains amount
        protected override string AmountFieldName
        {
            get { return _amountFieldName; }
        }

        //Declared and overrided to get the output file format name
        protected override string FileFormatName
        {
            get { return OutputFormatString; }
        } 
  
        //Declared and overrided to get the list of auto trimmable fields
        protected override string[] AutoTrimmableFields
        {
            get { return _autoTrimmableFields; }
        } 

        /// <summary>
        /// Validate Field Length
        /// </summary>
        protected override void ValidateDataLength()
        {
            // Only ordinals 10 to 22 pass the window test below, so header and trailer lengths are
            // left to GenerateHeader and GenerateTrailer.
            try
            {
                // Zero-based row counter; zero marks the first row, and the value plus one is the
                // record number shown in messages.
                int recordCount = 0;

                foreach (DataRow row in this._PreviewTable.Rows)
                {
                    foreach (string field in this.TblBankFields.Keys)
                    {
                        //Header and trailer fields are only checked on the first record
                        if ((recordCount > 0) && ("No".Equals(this.TblBankFields[field].Detail, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            // After the first row, fields whose Detail is "No" (header and trailer
                            // fields) are skipped, since only row 0 carries their values.
                            continue;
                        }

                        //In EPS, TBA field is only from field 10 to 22
                        //From 10 to 22, field is fixed length and padded with space to match with EPS Frame
                        if ((this._PreviewTable.Columns[field].Ordinal < 10) || (this._PreviewTable.Columns[field].Ordinal > 22))
                        {
                            // Columns outside ordinals 10 to 22 are skipped on every row, whatever
                            // their Detail setting.
                            continue;
                        }

                        //Data Length validation for Currency type Column which has Include Decimal parameter Value = No    
                        if ("Currency".Equals(this.TblBankFields[field].DataType, StringComparison.InvariantCultureIgnoreCase) &&
                            "No".Equals(this.TblBankFields[field].IncludeDecimal, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Allowed length is DataLength plus one for the separator (unless the
                            // model says "No Separator") plus the row currency's decimal digits.
                            // For example, DataLength 10, a '.' separator and two decimals allow
                            // 13 characters, such as "0000012345.67". A missing "Currency" column
                            // throws, which the catch below turns into a MagicException.
                            if (row[field].ToString().Length > (this.TblBankFields[field].DataLength.Value + ((this._DataModel.DecimalSeparator == "No Separator") ? 0 : 1) + this.GetDecimalLengthForCurrency(row["Currency"].ToString())))
                            {
                                FileFormatError error = new FileFormatError();

                                // Header and trailer errors carry RecordNo 0 and an empty record
                                // number in the message; detail errors are numbered from 1.
                                if (this.TblBankFields[field].Header == true)
                                {
                                    error.Description = String.Format(MsgReader.GetString("E09020050"), "Header", "", field, this.TblBankFields[field].DataLength.Value);
                                    error.RecordNo = 0;
                                }
                                else if (this.TblBankFields[field].Trailer == true)
                                {
                                    error.Description = String.Format(MsgReader.GetString("E09020050"), "Trailer", "", field, this.TblBankFields[field].DataLength.Value);
                                    error.RecordNo = 0;
                                }
                                else
                                {
                                    // recordCount is zero-based, so the first detail row is
                                    // reported as record 1.
                                    error.Description = String.Format(MsgReader.GetString("E09020050"), "Record", recordCount + 1, field, this.TblBankFields[field].DataLength.Value);
                                    error.RecordNo = recordCount + 1;
                                }

                                error.ColumnName = field;
                                // ColumnOrdinalNo is one-based, so the first column reports 1.
                                error.ColumnOrdinalNo = this._PreviewTable.Columns[field].Ordinal + 1;

                                this._ValidationErrors.Add(error);
                            }
                        }
                        else
                        {
                            //When entry field length is more than available data field length 
                            if (row[field].ToString().Length > this.TblBankFields[field].DataLength.Value)
                            {
                                FileFormatError error = new FileFormatError();

                                error.ColumnName = field;
                                error.ColumnOrdinalNo = this._PreviewTable.Columns[field].Ordinal + 1;

                                if (this.TblBankFields[field].Header == true)
                                {
                                    error.Description = String.Format(MsgReader.GetString("E09020050"), "Header", "", field, this.TblBankFields[field].DataLength.Value);
                                    error.RecordNo = 0;
                                }
                                else if (this.TblBankFields[field].Trailer == true)
                                {
                                    error.Description = String.Format(MsgReader.GetString("E09020050"), "Trailer", "", field, this.TblBankFields[field].DataLength.Value);
                                    error.RecordNo = 0;
                                }
                                else
                                {
                                    error.Description = String.Format(MsgReader.GetString("E09020050"), "Record", recordCount + 1, field, this.TblBankFields[field].DataLength.Value);
                                    error.RecordNo = recordCount + 1;
                                }

                                this._ValidationErrors.Add(error);

                                // Over-long free-text fields are only reported; any other field
                                // that is too long also marks the data as failing on a mandatory
                                // field.
                                if (IsAutoTrimmable(field) == false)
                                {
                                    this._ErrorAtMandatoryField = true;
                                }
                            }
                        }
                    }

                    recordCount += 1;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing column or a null DataLength, is rethrown as a
                // MagicException that carries the original message text.
                throw new MagicException("Error on validating Data Length: " + ex.Message.ToString());
            }
        }

        //When need to store amount in cents, amount field need to be adjusted based on decimal separtor 
        //eg: Decimal 20.25, Decimal sperator '.' -> 2025
        //eg: When decimal field length is less than decimal separator field length, value need to paded with '0'

        /// <summary>
        /// Function to Fix Numeric data
        /// </summary>
        /// <returns>-1 when the user chooses to repair the data, otherwise 0</returns>
        protected override int FixNumericData()
        {
            // Changes values in place, row by row and field by field. An early return of -1 leaves
            // every change made before it in the table.
            try
            {
                string dollar;
                string amount;
                // Number of decimal digits for the current row's currency, recomputed for each
                // row.
                int decimal_length = 0;

                // Walks every mapped field; only the NUMBER and CURRENCY types are changed, and
                // the type is matched without case.
                foreach (MapBankField field in this.TblBankFields.Values)
                {
                    switch (field.DataType.ToUpper())
                    {
                        // NUMBER values shorter than DataLength are left-padded. Amount is padded
                        // with spaces and other fields with zeros; for example, "123" with length
                        // 6 becomes "000123". Values at or above the length are left as they are.
                        case "NUMBER":

                            foreach (DataRow row in this._PreviewTable.Rows)
                            {
                                if (row[field.BankField].ToString().Length < field.DataLength.Value)
                                {
                                    //Amount need to be exclude while padding number data
                                    if (field.BankField.ToUpper() == "Amount".ToUpper())
                                    {
                                        // A blank amount is set to 0 first, so with length 6 it
                                        // becomes "     0" rather than six spaces.
                                        if (row[field.BankField].ToString().Trim() == String.Empty)
                                        {
                                            row[field.BankField] = 0;
                                        }
                                        row[field.BankField] = row[field.BankField].ToString().PadLeft(field.DataLength.Value, ' ');
                                    }
                                    else
                                    {
                                        row[field.BankField] = row[field.BankField].ToString().PadLeft(field.DataLength.Value, '0');
                                    }
                                }
                            }

                            break;

                        case "CURRENCY":
                            // CURRENCY values are rebuilt from a whole part and a decimal part for
                            // every row.
                            foreach (DataRow row in this._PreviewTable.Rows)
                            {
                                //Splitting value on separator
                                string[] values = row[field.BankField].ToString().Split('.');

                                if (values.Length == 2)
                                {
                                    dollar = values[0];
                                    amount = values[1];
                                }
                                else
                                {
                                    dollar = row[field.BankField].ToString();
                                    amount = "";
                                }

                                //padding with zero to match decimal separator length
                                decimal_length = GetDecimalLengthForCurrency(row["Currency"].ToString());

                                if (decimal_length == 0)
                                {
                                    decimal_length = 2;
                                }

                                // A short decimal part is right-padded with zeros: "20.5" with 2
                                // digits gives "50".
                                if (amount.Length < decimal_length)
                                {
                                    amount = amount.PadRight(decimal_length, '0');
                                }
                                else if (amount.Length > decimal_length)
                                {
                                    // Too many decimals prompt the user. Yes truncates without
                                    // rounding ("20.257" with 2 digits keeps "25"); No stops at
                                    // once and returns -1.
                                    if (MessageBox.Show("Error, Decimal length is greater than decimal data length in master template.\rDo you want to cut or repair customer data ?\r\rClick 'Yes', if you want to cut customer data.\rClick 'No', if you want to repair customer data.", "Generate Common Transaction Template", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    {
                                        amount = amount.Substring(0, decimal_length);
                                    }
                                    else
                                    {
                                        return -1;
                                    }
                                }

                                // With IncludeDecimal "Yes", the digits are joined with no
                                // separator and zero-padded: "7.5" with DataLength 8 becomes "750"
                                // and then "00000750".
                                if (field.IncludeDecimal == "Yes")
                                {
                                    dollar += amount;

                                    if ((field.DataLength != null))
                                    {
                                        dollar = dollar.PadLeft(field.DataLength.Value, '0');
                                    }

                                    row[field.BankField] = dollar;
                                }
                                else if (field.IncludeDecimal == "No")
                                {
                                    if ((field.DataLength != null))
                                    {
                                        dollar = dollar.PadLeft(field.DataLength.Value, '0');
                                    }

                                    row[field.BankField] = dollar + field.DecimalSeparator + amount;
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
                // Failures here surface as a plain Exception, not a MagicException.
                throw new Exception("Error on validating numeric data : " + ex.Message.ToString());
            }

            // 0 means every CURRENCY and NUMBER value was processed without the user stopping the
            // run.
            return 0;
        }

        //Generated Data record in file record format
		protected override void GenerateOutputFormat()
		{
            // Running total of detail amounts, written to the first row's trailer totals at the
            // end.
            decimal amount;
            amount = 0;

            int currentRowIndex = 0;
            
            try
            {
                currentRowIndex = 0;            
                // First pass only checks that every amount parses, so a bad value stops the run
                // before any row is changed.
                foreach (DataRow row in this._PreviewTable.Rows)
                {
                    currentRowIndex += 1;

                    // DBNull is not null; its text is empty, so it fails TryParse below and gets
                    // the not-numeric message instead.
                    if (row["Amount"] == null)
                    {
                        throw new MagicException(String.Format(MsgReader.GetString("E09030200"), "Record ", currentRowIndex + 1, "Amount"));
                    }
                    else if (!decimal.TryParse(row["Amount"].ToString(), out var itest1))
                    {
                        throw new MagicException(String.Format(MsgReader.GetString("E09030020"), "Record ", currentRowIndex + 1, "Amount"));
                    }
                }

                currentRowIndex = 0;            
                foreach (DataRow row in this._PreviewTable.Rows)
                {
                    // When amounts are in dollars they are scaled to cents and formatted as a
                    // whole number, so "12.34" becomes "1234". Zero is written as 0 because the
                    // "#" format turns zero into an empty string.
                    if (this._DataModel.IsAmountInDollars == true)
                    {
                        if (Convert.ToDecimal(row["Amount"].ToString()) == 0)
                        {
                            row["Amount"] = 0;
                        }
                        else
                        {
                            row["Amount"] = (Convert.ToDecimal(row["Amount"].ToString()) * 100).ToString("##########");
                        }
                    }

                    // The sum uses the value just stored, so it totals cents when scaling
                    // happened.
                    amount += Convert.ToDecimal(row["Amount"].ToString());

                    // An empty indicator becomes a single space, so the field still takes one
                    // position; other values are trimmed and upper-cased.
                    if (HelperModule.IsNothingOrEmptyString(row["Indicator"].ToString()))
                    {
                        row["Indicator"] = " ";
                    }
                    else
                    {
                        row["Indicator"] = row["Indicator"].ToString().Trim().ToUpper();
                    }

                    // Hyphens are removed only when the account number is longer than its
                    // DataLength: "12-345-678" (10 characters) with length 9 becomes "12345678".
                    if (row["ACNO"].ToString().Length > this.TblBankFields["ACNO"].DataLength.Value)
                    {
                        row["ACNO"] = row["ACNO"].ToString().Trim().Replace("-", "");
                    }

                    currentRowIndex += 1;
                }

                // Totals and the count go only on row 0, where GenerateTrailer reads them. Credit
                // Amount repeats the total; Debit Amount is set later in FormatOutput. An empty
                // table throws here and the error is wrapped by the last catch.
                this._PreviewTable.Rows[0]["Total Amount"] = amount.ToString("##########");
                this._PreviewTable.Rows[0]["Credit Amount"] = amount.ToString("##########");
                this._PreviewTable.Rows[0]["Record Count"] = this._PreviewTable.Rows.Count.ToString();
            }
            catch (ArithmeticException)
            {
                // Arithmetic failures, including decimal overflow during scaling or summing, are
                // reported as a MagicException for the Amount field.
                throw new MagicException(String.Format(MsgReader.GetString("E09030180"), "Record ", currentRowIndex + 1, "Amount"));
            }
            catch (FormatException)
            {
                throw new MagicException(String.Format(MsgReader.GetString("E09030190"), "Record ", currentRowIndex + 1, "Amount"));
            }
            catch (MagicException ex)
            {
                // Listed before the general catch so that the first pass's MagicException keeps
                // its type and is not prefixed with "Error on generating records".
                throw new MagicException(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
		}

        /// <summary>
        /// Generate Output Format without converting the amount to cents
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            // Same two passes as GenerateOutputFormat but with no scaling, so amounts must already
            // be in cents.
            decimal amount;
            amount = 0;

            int currentRowIndex = 0;

            try
            {
                currentRowIndex = 0;
                // Validates every amount before any row is modified.
                foreach (DataRow row in this._PreviewTable.Rows)
                {
                    currentRowIndex += 1;

                    if (row["Amount"] == null)
                    {
                        throw new MagicException(String.Format(MsgReader.GetString("E09030200"), "Record ", currentRowIndex + 1, "Amount"));
                    }
                    else if (!decimal.TryParse(row["Amount"].ToString().ToString(), out _))
                    {
                        throw new MagicException(String.Format(MsgReader.GetString("E09030020"), "Record ", currentRowIndex + 1, "Amount"));
                    }
                }

                currentRowIndex = 0;
                foreach (DataRow row in this._PreviewTable.Rows)
                {
                    // Zero is written as 0 because the "##########" format makes zero empty.
                    if (Convert.ToDecimal(row["Amount"].ToString()) == 0)
                    {
                        row["Amount"] = 0;
                    }
                    else
                    {
                        // Formatting to a whole number drops the fraction by rounding, so "12.34"
                        // is stored as "12".
                        row["Amount"] = (Convert.ToDecimal(row["Amount"].ToString().ToString())).ToString("##########");
                    }

                    // The total is built from the whole-number values just stored.
                    amount += Convert.ToDecimal(row["Amount"].ToString());

                    if (HelperModule.IsNothingOrEmptyString(row["Indicator"].ToString()))
                    {
                        row["Indicator"] = " ";
                    }
                    else
                    {
                        row["Indicator"] = row["Indicator"].ToString().Trim().ToUpper();
                    }

                    // Hyphens are stripped from an over-long account number, as in
                    // GenerateOutputFormat.
                    if (row["ACNO"].ToString().Length > this.TblBankFields["ACNO"].DataLength.Value)
                    {
                        row["ACNO"] = row["ACNO"].ToString().Trim().Replace("-", "");
                    }

                    currentRowIndex += 1;
                }

                // Total, credit and count go on row 0 only, which is the row the trailer is built
                // from.
                this._PreviewTable.Rows[0]["Total Amount"] = amount.ToString("##########");
                this._PreviewTable.Rows[0]["Credit Amount"] = amount.ToString("##########");
                this._PreviewTable.Rows[0]["Record Count"] = this._PreviewTable.Rows.Count.ToString();
            }
            catch (ArithmeticException)
            {
                throw new MagicException(String.Format(MsgReader.GetString("E09030180"), "Record ", currentRowIndex + 1, "Amount"));
            }
            catch (FormatException)
            {
                throw new MagicException(String.Format(MsgReader.GetString("E09030190"), "Record ", currentRowIndex + 1, "Amount"));
            }
            catch (MagicException ex)
            {
                throw new MagicException(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }

        //Apply value date to Column Field
		protected override void ApplyValueDate()
		{
            // Writes the same value date into every row; the header reads it from row 0.
            try
            {
                foreach (DataRow row in this._PreviewTable.Rows)
                {
                    // Upper-case D and Y in the configured format become .NET day and year
                    // specifiers, so "DDMMYY" becomes "ddMMyy"; the date is written with the en-US
                    // culture.
                    row["Value Date"] = this.ValueDate.ToString(this.TblBankFields["Value Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);
                }              
            }
            catch (Exception ex)
            {
                // A missing "Value Date" mapping or column, or an invalid format string, is
                // reported as a MagicException.
                throw new MagicException(String.Format("Error on Applying Value Date: {0}", ex.Message));
            }
		}
       		
        //Which field to padd with space, which field to padd with zero and BSB separator insertion

		protected override void FormatOutput()
		{
            // Pads every row in place to DataLength. Text fields are right-padded with spaces;
            // APCA ID and Record Count are trimmed and left-padded with zeros; ACNO is
            // right-aligned with spaces. Padding never shortens a value, so over-long ones stay
            // for the length checks. GenerateConsolidatedData calls this before the header, the
            // trailer and validation, so their checks see padded values.
            decimal amountTotal;

            decimal check;
            foreach (DataRow row in this._PreviewTable.Rows)
            {
                // Header and trailer columns are padded on every row, although only row 0 supplies
                // the header and trailer text.
                row["Blank Field H1"] = row["Blank Field H1"].ToString().PadRight(this.TblBankFields["Blank Field H1"].DataLength.Value, ' ');
                row["Blank Field H2"] = row["Blank Field H2"].ToString().PadRight(this.TblBankFields["Blank Field H2"].DataLength.Value, ' ');
                row["Customer Name"] = row["Customer Name"].ToString().PadRight(this.TblBankFields["Customer Name"].DataLength.Value, ' ');
                row["APCA ID"] = row["APCA ID"].ToString().Trim().PadLeft(this.TblBankFields["APCA ID"].DataLength.Value, '0');
                row["Description of file"] = row["Description of file"].ToString().PadRight(this.TblBankFields["Description of file"].DataLength.Value, ' ');
                row["Blank Field H3"] = row["Blank Field H3"].ToString().PadRight(this.TblBankFields["Blank Field H3"].DataLength.Value, ' ');

                // ACNO is left-padded with spaces; Validate trims before its character check, so
                // the leading spaces pass.
                row["ACNO"] = row["ACNO"].ToString().PadLeft(this.TblBankFields["ACNO"].DataLength.Value, ' ');
                row["Beneficiary"] = row["Beneficiary"].ToString().PadRight(this.TblBankFields["Beneficiary"].DataLength.Value, ' ');
                row["Lodgement Reference"] = row["Lodgement Reference"].ToString().PadRight(this.TblBankFields["Lodgement Reference"].DataLength.Value, ' ');
                row["Settlement Account"] = row["Settlement Account"].ToString().PadRight(this.TblBankFields["Settlement Account"].DataLength.Value, ' ');
                row["Remitter"] = row["Remitter"].ToString().PadRight(this.TblBankFields["Remitter"].DataLength.Value, ' ');

                row["Blank Field T1"] = row["Blank Field T1"].ToString().PadRight(this.TblBankFields["Blank Field T1"].DataLength.Value, ' ');
                row["Blank Field T2"] = row["Blank Field T2"].ToString().PadRight(this.TblBankFields["Blank Field T2"].DataLength.Value, ' ');
                // Record Count is trimmed first so any surrounding spaces do not count toward its
                // zero-padded width: "3" with length 6 becomes "000003".
                row["Record Count"] = row["Record Count"].ToString().Trim().PadLeft(this.TblBankFields["Record Count"].DataLength.Value, '0');
                row["Blank Field T3"] = row["Blank Field T3"].ToString().PadRight(this.TblBankFields["Blank Field T3"].DataLength.Value, ' ');

                // Indicator normalisation is repeated here because rows can arrive here without
                // going through GenerateOutputFormat, such as consolidated rows.
                if (HelperModule.IsNothingOrEmptyString(row["Indicator"].ToString()))
                {
                    row["Indicator"] = " ";
                }
                else
                {
                    row["Indicator"] = row["Indicator"].ToString().Trim().ToUpper();
                }

                //Make Settlement Account BSB a 3 digits format with '-' like xxx-xxx

                if (this.TblBankFields.ContainsKey("Settlement Account BSB"))
                {
                    if(Decimal.TryParse(row["Settlement Account BSB"].ToString(), out check) == true 
                        &&  row["Settlement Account BSB"].ToString().Length  > 3)
                    {
                        row["Settlement Account BSB"] = String.Format("{0}-{1}", row["Settlement Account BSB"].ToString().Substring(0, 3), row["Settlement Account BSB"].ToString().Substring(3));
                    }
                }

               // BSB uses the same rule; Validate later requires the ddd-ddd form this produces.
               if (Decimal.TryParse(row["BSB"].ToString(),out check) == true && row["BSB"].ToString().Length > 3)
                {                  
                    row["BSB"] = String.Format("{0}-{1}", row["BSB"].ToString().Substring(0, 3), row["BSB"].ToString().Substring(3));                 
                }


            }

            //When total amount is less then '0' need to convert it into absolute value and carry '-' sign at front of values  

            amountTotal = Convert.ToDecimal(this._PreviewTable.Rows[0]["Total Amount"].ToString());
            // The total is parsed from row 0 and zero-padded. Zero formats as empty and pads to
            // "0000000000". A negative total keeps its sign in front of the padding: -1500 with
            // length 10 gives "-0000001500", which is 11 characters, and GenerateTrailer's length
            // check then reports it.
            if (amountTotal < 0)
            {
                amountTotal = Math.Abs(amountTotal);
                //Padding

                this._PreviewTable.Rows[0]["Total Amount"] = amountTotal.ToString("##########").PadLeft(this.TblBankFields["Total Amount"].DataLength.Value, '0');
                this._PreviewTable.Rows[0]["Total Amount"] = "-" + this._PreviewTable.Rows[0]["Total Amount"].ToString();

                // Credit Amount is derived from the same total as Total Amount, so both fields get
                // the same sign and padding.
                this._PreviewTable.Rows[0]["Credit Amount"] = amountTotal.ToString("##########").PadLeft(this.TblBankFields["Credit Amount"].DataLength.Value, '0');
                this._PreviewTable.Rows[0]["Credit Amount"] = "-" + this._PreviewTable.Rows[0]["Credit Amount"].ToString();
            }
            else
            {
                this._PreviewTable.Rows[0]["Total Amount"] = amountTotal.ToString("##########").PadLeft(this.TblBankFields["Total Amount"].DataLength.Value, '0');

                this._PreviewTable.Rows[0]["Credit Amount"] = amountTotal.ToString("##########").PadLeft(this.TblBankFields["Credit Amount"].DataLength.Value, '0');
            }

            // Debit Amount is fixed at ten zeros; Validate requires it to parse to zero.
            this._PreviewTable.Rows[0]["Debit Amount"] = "0000000000";

        }

        //Generated Header record in file record format
		protected override void GenerateHeader()
		{
            // Builds the header line from row 0 by joining every field whose Header flag is set,
            // in TblBankFields order. FormatOutput must run first so the pieces are already
            // padded. An over-long value is still appended after its error is recorded.
            try
            {
                // Cleared first so that calling it again, as consolidation does, does not append a
                // second header.
                this._Header = string.Empty;

                FileFormatError error;

				foreach (MapBankField field in this.TblBankFields.Values)
				{
					if (field.Header == true)
					{
						if (this._PreviewTable.Rows[0][field.BankField].ToString().Length > this.TblBankFields[field.BankField].DataLength.Value)
						{
							error = new FileFormatError();

							//Record Type Error
							error.ColumnName = field.BankField;
							error.ColumnOrdinalNo = this._PreviewTable.Columns[field.BankField].Ordinal + 1;
							error.Description = String.Format(MsgReader.GetString("E09020050"), "Header ", "", field.BankField, this.TblBankFields[field.BankField].DataLength.Value);
							error.RecordNo = 0;
							this._ValidationErrors.Add(error);

							// Only Customer Name, APCA ID and Description of file raise the
							// mandatory-field flag when too long; other header fields only add an
							// error.
							switch (field.BankField)
							{
								case "Customer Name":
								case "APCA ID":
								case "Description of file":

									this._ErrorAtMandatoryField = true;
									break;
							}
						}

						// Each piece is taken as stored, with no further padding, so the header's
						// width depends on FormatOutput's padding.
						this._Header += this._PreviewTable.Rows[0][field.BankField].ToString();
                    }
				}
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating Header Record : " + ex.Message.ToString());
            }
		}

        //Generated trailor record in file record format
		protected override void GenerateTrailer()
		{
            // Builds the trailer line from row 0 in the same way from fields flagged Trailer.
            // Totals must already be set by GenerateOutputFormat or consolidation, and padded by
            // FormatOutput.
            try
            {
                // Reset so repeated calls start from an empty trailer.
                this._Trailer = string.Empty;

                FileFormatError error;

                foreach (MapBankField field in this.TblBankFields.Values)
                {
                    if (field.Trailer == true)
                    {
                        if (this._PreviewTable.Rows[0][field.BankField].ToString().Length > this.TblBankFields[field.BankField].DataLength.Value)
                        {
                            error = new FileFormatError();

                            //Record Type Error
                            error.ColumnName = field.BankField;
                            error.ColumnOrdinalNo = this._PreviewTable.Columns[field.BankField].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09020050"), "Trailer ", "", field.BankField, this.TblBankFields[field.BankField].DataLength.Value);
                            error.RecordNo = 0;
                            this._ValidationErrors.Add(error);

                            // An over-long Total Amount or Credit Amount, such as a negative total
                            // that carries a sign, marks the data as failing on a mandatory field.
                            switch (field.BankField)
                            {
                                case "Total Amount":
                                case "Credit Amount":

                                    this._ErrorAtMandatoryField = true;
                                    break;
                            }
                        }

                        // Row 0's value is appended even when it is too long, so the trailer
                        // mirrors what was reported.
                        this._Trailer += this._PreviewTable.Rows[0][field.BankField].ToString();
                    }
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Error on Conversion(GenerateTrailer) : " + ex.Message.ToString());
            }
		}

		//Validate the ouput records on file format level 
        protected override void Validate()
        {
            // Ten nines, the largest value that fits ten digits; amounts and totals above it are
            // errors.
            double AMOUNT_MAX_NUMERIC_VALUE = 9999999999;
            // Passed to the Debit Amount message as the required value.
            string DEBIT_AMOUNT_LEN = "0";

            FileFormatError error;
            int recordCount = 0;

            decimal amount;

            amount = 0;
            recordCount = 0;
            // Matches any character other than a digit or hyphen, so a match means the account
            // number is invalid.
            Regex accountNoregex = new Regex(@"[^0-9\-]", RegexOptions.Compiled);
            // Anchored only at the start, so it requires the first seven characters to be three
            // digits, a dash and three digits.
            Regex bsbregex3 = new Regex(@"^\d{3}-\d{3}", RegexOptions.Compiled);

            //Loading the valid Indicator and Transaction Code values
            if (this.TblBankFields.ContainsKey("Indicator") && (this.indicatorList.Count == 0))
            {
                // Entries are split on commas without trimming, so "N, W" yields "N" and " W".
                this.indicatorList.AddRange(this.TblBankFields["Indicator"].DefaultValue.Split(','));
            }

            if (this.TblBankFields.ContainsKey("Transaction Code") && (this.transactionCodeList.Count == 0))
            {
                this.transactionCodeList.AddRange(this.TblBankFields["Transaction Code"].DefaultValue.Split(','));
            }

            try
            {
                //Validating Header Record
                decimal temp;
				// The header and the trailer are both checked on the first row, since row 0 holds
				// their values; every row, including row 0, then gets the detail checks.
				foreach (DataRow row in this._PreviewTable.Rows)
                {
                    //HEADER RECORD
                    if (recordCount == 0)
                    {
                        // Record Type H must be exactly "0" after trimming; the empty-string test
                        // is also covered by the inequality.
                        if (row["Record Type H"].ToString().Trim() == String.Empty || row["Record Type H"].ToString().Trim() != RECORD_TYPE_H)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Record Type H";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Record Type H"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030050"), "Header", "", "Record Type H", RECORD_TYPE_H);
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);

                            this._ErrorAtMandatoryField = true;
                        }

                        // Blank fields pass if they hold only spaces, so FormatOutput's padding is
                        // accepted. H1 and H2 only add an error, while H3 also sets the mandatory
                        // flag.
                        if (row["Blank Field H1"].ToString().Trim() != String.Empty)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Blank Field H1";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Blank Field H1"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030040"), "Header", "", "Blank Field H1");
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);
                        }

                        if (row["Reel Sequence"].ToString().Trim() == String.Empty || row["Reel Sequence"].ToString().Trim() != REEL_SEQUENCE)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Reel Sequence";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Reel Sequence"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030050"), "Header", "", "Reel Sequence", REEL_SEQUENCE);
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);

                            this._ErrorAtMandatoryField = true;
                        }

                        if (row["Financial Institution"].ToString().Trim() == String.Empty || row["Financial Institution"].ToString().Trim() != FINANCIAL_INSTITUITON)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Financial Institution";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Financial Institution"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030050"), "Header", "", "Financial Institution", FINANCIAL_INSTITUITON);
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);

                            this._ErrorAtMandatoryField = true;
                        }

                        if (row["Blank Field H2"].ToString().Trim() != String.Empty)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Blank Field H2";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Blank Field H2"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030040"), "Header", "", "Blank Field H2");
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);
                        }

                        // Customer Name must contain at least one non-space character.
                        if (row["Customer Name"].ToString().Trim() == String.Empty)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Customer Name";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Customer Name"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030010"), "Header", "", "Customer Name");
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);

                            this._ErrorAtMandatoryField = true;
                        }

                        // APCA ID must be present and numeric by HelperModule.IsNumeric, after
                        // trimming away any padding.
                        if (row["APCA ID"].ToString().Trim() == String.Empty || !HelperModule.IsNumeric(row["APCA ID"].ToString().Trim()))
                        {
                            error = new FileFormatError();
                            error.ColumnName = "APCA ID";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["APCA ID"].Ordinal + 1;
                            error.Description = "Header : \t" + String.Format(MsgReader.GetString("E09030020"), "Header", "", "APCA ID");
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);

                            this._ErrorAtMandatoryField = true;
                        }

                        // Description of file must have at least one non-space character.
                        if (row["Description Of file"].ToString().Trim() == String.Empty)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Description Of file";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Description Of file"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030010"), "Header", "", "Description Of file");
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);

                            this._ErrorAtMandatoryField = true;
                        }

                        // The first check only tests the format. The second parse fills valueDate,
                        // which is then compared with today and tested for a weekend. If the
                        // second parse returns false, valueDate keeps its default of 1 January
                        // 0001, a Monday, so no weekend error is raised.
                        if (HelperModule.IsDateDataType(row["Value Date"].ToString(), this.TblBankFields["Value Date"].DateFormat, false) == false)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Value Date";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Value Date"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030060"), "Header", "", "Value Date", this.TblBankFields["Value Date"].DateFormat);
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);

                            this._ErrorAtMandatoryField = true;
                        }
                        else
                        {
                            DateTime valueDate = new DateTime();
                            if (HelperModule.IsDateDataType(row["Value Date"].ToString(), "", this.TblBankFields["Value Date"].DateFormat, ref valueDate, true) == true)
                            {
                                //Value Date Should not be less then Local Date
                                if (DateTime.Compare(valueDate, DateTime.Today) < 0)
                                {
                                    error = new FileFormatError();
                                    error.ColumnName = "Value Date";
                                    error.ColumnOrdinalNo = this._PreviewTable.Columns["Value Date"].Ordinal + 1;
                                    error.Description = String.Format(MsgReader.GetString("E09030070"), "Header", "", "Value Date");
                                    error.RecordNo = recordCount;
                                    this._ValidationErrors.Add(error);

                                    this._ErrorAtMandatoryField = true;
                                }
                            }

                            // Saturday and Sunday value dates are rejected, and the mandatory flag
                            // is set.
                            if (valueDate.DayOfWeek == DayOfWeek.Saturday || valueDate.DayOfWeek == DayOfWeek.Sunday)
                            {
                                error = new FileFormatError();
                                error.ColumnName = "Value Date";
                                error.ColumnOrdinalNo = this._PreviewTable.Columns["Value Date"].Ordinal + 1;
                                error.Description = String.Format(MsgReader.GetString("E09020030"), "Header", "", "Value Date");
                                error.RecordNo = recordCount;
                                this._ValidationErrors.Add(error);

                                this._ErrorAtMandatoryField = true;
                            }
                        }

                        if (row["Blank Field H3"].ToString().Trim() != String.Empty)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Blank Field H3";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Blank Field H3"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030040"), "Header", "", "Blank Field H3");
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);

                            this._ErrorAtMandatoryField = true;
                        }

                        //TRAILOR RECORD TO BE VALIDATED IN HEADER BECAUSE WE DIDNOT FOUN ANY END OF LOOP TO SET TRAILOR VALIDATION
                        if (row["Record Type T"].ToString().Trim() == String.Empty || row["Record Type T"].ToString().Trim() != RECORD_TYPE_T)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Record Type T";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Record Type T"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030050"), "Trailer", "", "Record Type T", RECORD_TYPE_T);
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);

                            this._ErrorAtMandatoryField = true;
                        }

                        if (row["Filler 1"].ToString().Trim() == String.Empty || row["Filler 1"].ToString().Trim() != FILLER_1)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Filler 1";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Filler 1"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030050"), "Trailer", "", "Filler 1", FILLER_1);
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);

                            this._ErrorAtMandatoryField = true;
                        }

                        if (row["Blank Field T1"].ToString().Trim() != String.Empty)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Blank Field T1";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Blank Field T1"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030040"), "Trailer", "", "Blank Field T1");
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);
                        }

                        // double.Parse accepts a leading minus, so a negative total does not fail
                        // this check. An empty or non-numeric value throws and ends validation
                        // with "Error on Validation".
                        if (double.Parse(row["Total Amount"].ToString().Trim()) > AMOUNT_MAX_NUMERIC_VALUE)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Total Amount";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Total Amount"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030120"), "Trailer", "", "Total Amount", AMOUNT_MAX_NUMERIC_VALUE.ToString());
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);
                            this._ErrorAtMandatoryField = true;
                        }

                        // Credit Amount is checked against the same ceiling as Total Amount.
                        if (double.Parse(row["Credit Amount"].ToString().Trim()) > AMOUNT_MAX_NUMERIC_VALUE)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Credit Amount";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Credit Amount"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030120"), "Trailer", "", "Credit Amount", AMOUNT_MAX_NUMERIC_VALUE.ToString());
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);
                            this._ErrorAtMandatoryField = true;
                        }

                        // Debit Amount must be present and numerically zero; "0000000000" from
                        // FormatOutput passes, but this error does not set the mandatory flag.
                        if (row["Debit Amount"].ToString().Trim() == "" || double.Parse(row["Debit Amount"].ToString().Trim()) != 0)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Debit Amount";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Debit Amount"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030140"), "Trailer", "", "Debit Amount", DEBIT_AMOUNT_LEN);
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);
                        }

                        if (row["Blank Field T2"].ToString().Trim() != String.Empty)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Blank Field T2";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Blank Field T2"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030040"), "Trailer", "", "Blank Field T2");
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);
                        }
            
                        // More than 999999 records is reported but does not set the mandatory
                        // flag.
                        if (double.Parse(row["Record Count"].ToString().Trim()) > 999999)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Record Count";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Record Count"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09020040"), "Trailer", "", "Record Count", "999999");
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);
                        }

                        if (row["Blank Field T3"].ToString().Trim() != String.Empty)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Blank Field T3";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Blank Field T3"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030040"), "Trailer", "", "Blank Field T3");
                            error.RecordNo = recordCount;
                            this._ValidationErrors.Add(error);
                        }
                    }


                    //RECORD D
                    if (row["Record Type D"].ToString().Trim() == String.Empty || row["Record Type D"].ToString().Trim() != RECORD_TYPE_D)
                    {
                        // Record Type D must be "1" in every row; the message numbers rows from 1.
                        error = new FileFormatError();
                        error.ColumnName = "Record Type D";
                        error.ColumnOrdinalNo = this._PreviewTable.Columns["Record Type D"].Ordinal + 1;
                        error.Description = String.Format(MsgReader.GetString("E09030050"), "Record", recordCount + 1, "Record Type D", RECORD_TYPE_D);
                        error.RecordNo = recordCount + 1;
                        this._ValidationErrors.Add(error);

                        this._ErrorAtMandatoryField = true;
                    }

                    // BSB must already be in ddd-ddd form, which FormatOutput produces from six
                    // digits; "123456" on its own fails.
                    if (!bsbregex3.IsMatch(row["BSB"].ToString().Trim()))
                    {
                        error = new FileFormatError();
                        error.ColumnName = "BSB";
                        error.ColumnOrdinalNo = this._PreviewTable.Columns["BSB"].Ordinal + 1;
                        error.Description = String.Format(MsgReader.GetString("E09030090"), "Record", recordCount + 1, "BSB");
                        error.RecordNo = recordCount + 1;
                        this._ValidationErrors.Add(error);

                        this._ErrorAtMandatoryField = true;
                    }

                    // Leading padding spaces are trimmed first; any letter or other symbol left in
                    // the account number is an error.
                    if (accountNoregex.IsMatch(row["ACNO"].ToString().Trim()))
                    {
                        error = new FileFormatError();
                        error.ColumnName = "ACNO";
                        error.ColumnOrdinalNo = this._PreviewTable.Columns["ACNO"].Ordinal + 1;
                        error.Description = String.Format(MsgReader.GetString("E09030100"), "Record", recordCount + 1, "ACNO");
                        error.RecordNo = recordCount + 1;
                        this._ValidationErrors.Add(error);

                        this._ErrorAtMandatoryField = true;
                    }

                    // The upper-cased, untrimmed indicator must appear exactly in indicatorList,
                    // so a blank indicator (stored as " ") passes only if the list holds a
                    // single-space entry.
                    if (this.indicatorList.IndexOf(row["Indicator"].ToString().ToUpper()) == -1)
                    {
                        error = new FileFormatError();
                        error.ColumnName = "Indicator";
                        error.ColumnOrdinalNo = this._PreviewTable.Columns["Indicator"].Ordinal + 1;
                        error.Description = String.Format(MsgReader.GetString("E09030100"), "Record", recordCount + 1, "Indicator");
                        error.RecordNo = recordCount + 1;
                        this._ValidationErrors.Add(error);

                        this._ErrorAtMandatoryField = true;
                    }

                    //Transaction Code Should be 50 or 53
                    if (row["Transaction Code"].ToString().Trim() != "50" && row["Transaction Code"].ToString().Trim() != "53")
                    {
                        // Any trimmed Transaction Code other than those two values is reported
                        // with the same message used for an invalid indicator.
                        error = new FileFormatError();
                        error.ColumnName = "Transaction Code";
                        error.ColumnOrdinalNo = this._PreviewTable.Columns["Transaction Code"].Ordinal + 1;
                        error.Description = String.Format(MsgReader.GetString("E09030100"), "Record", recordCount + 1, "Transaction Code");
                        error.RecordNo = recordCount + 1;
                        this._ValidationErrors.Add(error);

                        this._ErrorAtMandatoryField = true;
                    }

                    // Amounts here are the stored strings; a value above ten nines is an error,
                    // and an empty string throws.
                    if (double.Parse(row["Amount"].ToString().Trim()) > AMOUNT_MAX_NUMERIC_VALUE)
                    {
                        error = new FileFormatError();
                        error.ColumnName = "Amount";
                        error.ColumnOrdinalNo = this._PreviewTable.Columns["Amount"].Ordinal + 1;
                        error.Description = String.Format(MsgReader.GetString("E09030120"), "Record", recordCount + 1, "Amount",AMOUNT_MAX_NUMERIC_VALUE.ToString());
                        error.RecordNo = recordCount + 1;
                        this._ValidationErrors.Add(error);

                        this._ErrorAtMandatoryField = true;
                    }


                    // Beneficiary must contain at least one non-space character.
                    if (row["Beneficiary"].ToString().Trim() == String.Empty)
                    {
                        error = new FileFormatError();
                        error.ColumnName = "Beneficiary";
                        error.ColumnOrdinalNo = this._PreviewTable.Columns["Beneficiary"].Ordinal + 1;
                        error.Description = String.Format(MsgReader.GetString("E09030010"),"Record", recordCount + 1, "Beneficiary");
                        error.RecordNo = recordCount + 1;
                        this._ValidationErrors.Add(error);

                        this._ErrorAtMandatoryField = true;
                    }

                    // Lodgement Reference must contain at least one non-space character.
                    if (row["Lodgement Reference"].ToString().Trim() == String.Empty)
                    {
                        error = new FileFormatError();
                        error.ColumnName = "Lodgement Reference";
                        error.ColumnOrdinalNo = this._PreviewTable.Columns["Lodgement Reference"].Ordinal + 1;
                        error.Description = String.Format(MsgReader.GetString("E09030010"), "Record", recordCount+1, "Lodgement Reference");
                        error.RecordNo = recordCount+1;
                        this._ValidationErrors.Add(error);

                        this._ErrorAtMandatoryField = true;
                    }

                    // Settlement Account BSB is optional: it is checked only when mapped and not
                    // empty, and it must then be in ddd-ddd form.
                    if (this.TblBankFields.ContainsKey("Settlement Account BSB"))
                    {
                        if (HelperModule.IsNothingOrEmptyString(row["Settlement Account BSB"]) == false)
                        {
                            if (bsbregex3.IsMatch(row["Settlement Account BSB"].ToString().Trim()) == false)
                            {
                                error = new FileFormatError();
                                error.ColumnName = "Settlement Account BSB";
                                error.ColumnOrdinalNo = this._PreviewTable.Columns["Settlement Account BSB"].Ordinal + 1;
                                error.Description = String.Format(MsgReader.GetString("E09030090"), "Record", recordCount + 1, "Settlement Account BSB");
                                error.RecordNo = recordCount + 1;
                                this._ValidationErrors.Add(error);

                                this._ErrorAtMandatoryField = true;
                            }
                        }
                    }

                    // Hyphens are removed before the numeric test, so "123-456" is accepted as
                    // 123456.
                    if (HelperModule.IsNothingOrEmptyString(row["Settlement Account"]) == false)
                    {
                        if (decimal.TryParse(row["Settlement Account"].ToString().Replace("-", ""), out temp) == false)
                        {
                            error = new FileFormatError();
                            error.ColumnName = "Settlement Account";
                            error.ColumnOrdinalNo = this._PreviewTable.Columns["Settlement Account"].Ordinal + 1;
                            error.Description = String.Format(MsgReader.GetString("E09030020"), "Record", recordCount + 1, "Settlement Account");
                            error.RecordNo = recordCount + 1;
                            this._ValidationErrors.Add(error);

                            this._ErrorAtMandatoryField = true;
                        }
                    }

                    // The suffix is checked only when mapped and present, and it must parse as a
                    // number.
                    if (this.TblBankFields.ContainsKey("Settlement Account Suffix"))
                    {
                        if (HelperModule.IsNothingOrEmptyString(row["Settlement Account Suffix"]) == false)
                        {
                            if (decimal.TryParse(row["Settlement Account Suffix"].ToString(), out temp) == false)
                            {
                                error = new FileFormatError();
                                error.ColumnName = "Settlement Account Suffix";
                                error.ColumnOrdinalNo = this._PreviewTable.Columns["Settlement Account Suffix"].Ordinal + 1;
                                error.Description = String.Format(MsgReader.GetString("E09030020"), "Record", recordCount + 1, "Settlement Account Suffix");
                                error.RecordNo = recordCount + 1;
                                this._ValidationErrors.Add(error);

                                this._ErrorAtMandatoryField = true;
                            }
                        }
                    }

                    // Remitter needs at least two non-space characters; an empty value fails the
                    // same length test.
                    if (row["Remitter"].ToString().Trim() == String.Empty || row["Remitter"].ToString().Trim().Length < 2)
                    {
                        error = new FileFormatError();
                        error.ColumnName = "Remitter";
                        error.ColumnOrdinalNo = this._PreviewTable.Columns["Remitter"].Ordinal + 1;
                        error.Description = String.Format(MsgReader.GetString("E09030130"), "Record", recordCount + 1, "Remitter", "two");
                        error.RecordNo = recordCount + 1;
                        this._ValidationErrors.Add(error);

                        this._ErrorAtMandatoryField = true;
                    }

                            // WHT is compared after trimming with the eight-zero constant.
                            if (row["WHT"].ToString().Trim() == String.Empty || row["WHT"].ToString().Trim() != WHT)
                            {
                                error = new FileFormatError();
                                error.ColumnName = "WHT";
                                error.ColumnOrdinalNo = this._PreviewTable.Columns["WHT"].Ordinal + 1;
                                error.Description = String.Format(MsgReader.GetString("E09030050"), "Record", recordCount + 1, "WHT", WHT);
                                error.RecordNo = recordCount + 1;
                                this._ValidationErrors.Add(error);

                                this._ErrorAtMandatoryField = true;
                            }

                            // Builds a character class of everything except letters, digits,
                            // whitespace and the listed punctuation. A match means the value
                            // contains a character outside that set. The regex is rebuilt for each
                            // row.
                            string pattern = "[^0-9A-Za-z\\s" + Regex.Escape("@#%&*()_+;:\"'<>,.?/~`!$^[{}|\\") + @"\-\=\]"+"]";
                            Regex regex = new Regex(pattern, RegexOptions.Compiled);

                            //--Validating all column which following format(excluding special character)
                            foreach (string key in this.TblBankFields.Keys)
                            {
                                // Every mapped field is scanned on every row, including header and
                                // trailer columns; fields that are only spaces are skipped.
                                if (row[key].ToString().Trim().Length > 0 && regex.IsMatch(row[key].ToString()))
                                {
                                    error = new FileFormatError();
                                    error.ColumnName = key;
                                    error.ColumnOrdinalNo = this._PreviewTable.Columns[key].Ordinal + 1;
                                    error.Description = $"Record: {recordCount + 1}, Field: '{key}' contains invalid character.";
                                    error.RecordNo = recordCount + 1;
                                    this._ValidationErrors.Add(error);

                                    this._ErrorAtMandatoryField = true;
                                }
                            }

                            // Advances the zero-based counter used for record numbers in messages.
                            recordCount += 1;
                }
            }
            catch(Exception ex)
            {
                // Any failure, such as double.Parse throwing on an empty total, ends validation as
                // a plain Exception carrying the message.
                throw new Exception("Error on Validation : " + ex.Message.ToString());
            }
        }

        //generated consolidated data as per group by condition, total by amount and reference to have merge data and other as is
        public override void GenerateConsolidatedData(List<string> GroupByFields, List<string> ReferenceFields, List<string> AppendText)
        {
            // With no group-by fields nothing is merged and none of the later formatting or
            // validation is re-run.
            if (GroupByFields.Count == 0)
            {
                return;
            }

            // Both lists are passed by ref to the base check, so what it leaves in them is what is
            // copied below.
            ValidateGroupByAndReferenceFields(ref GroupByFields, ref ReferenceFields);

            string[] groupByField = new string[(GroupByFields.Count == 0) ? 0 : GroupByFields.Count];
            // Column 0 holds the text placed in front of each merged reference, taken from
            // AppendText; column 1 holds the reference field name.
            string[,] referenceField = new string[(ReferenceFields.Count == 0) ? 0 : ReferenceFields.Count, 2];
            if (ReferenceFields.Count > 0)
            {
                referenceField[0, 0] = "";
                referenceField[0, 1] = "";
            }

            string key;
            List<string> tempKey;
            decimal amount;
            string[] reference;
            decimal totalAmountProcessed;
            int currentRowIndex = 0;

            for (int index = 0; index <= GroupByFields.Count - 1; index++)
            {
                groupByField[index] = GroupByFields[index];
            }

            for (int index = 0; index <= ReferenceFields.Count - 1; index++)
            {
                // When AppendText is shorter than ReferenceFields, the remaining references get an
                // empty prefix.
                if (index < AppendText.Count)
                {
                    referenceField[index, 0] = AppendText[index];
                }
                else
                {
                    referenceField[index, 0] = "";
                }

                referenceField[index, 1] = ReferenceFields[index];
            }

            key = string.Empty;
            tempKey = new List<string>();
            amount = 0;
            // One buffer per reference field, reset to its prefix at the start of each group.
            reference = new string[ReferenceFields.Count];
            totalAmountProcessed = 0;

            currentRowIndex = 0;

            //Need to out put error if amount field is not a valid numeric value
            foreach (DataRow row in this._PreviewTable.Rows)
            {
                currentRowIndex += 1;

                // Checks every amount before any grouping, so a bad value stops the run with the
                // table unchanged.
                if (row["Amount"] == null)
                {
                    throw new MagicException(String.Format(MsgReader.GetString("E09030200"), "Record ", currentRowIndex + 1, "Amount"));
                }
                else if (!decimal.TryParse(row["Amount"].ToString(), out var result))
                {
                    throw new MagicException(String.Format(MsgReader.GetString("E09030020"), "Record ", currentRowIndex + 1, "Amount"));
                }
            }

            try
            {
                // The view is the preview table's default view, so the RowFilter set below also
                // filters that table's default view.
                this._consolidatedDataView = _PreviewTable.DefaultView;

                // The new table copies column names only, with every column typed as string.
                this._consolidatedData = new DataTable();

                foreach (DataColumn col in _PreviewTable.Columns)
                {
                    this._consolidatedData.Columns.Add(col.ColumnName, typeof(string));
                }

                //converting Display Name to BANK Field  to avoid confusion while building Select statement
                for (int i = 0; i <= groupByField.GetUpperBound(0); i++)
                {
                    // Group names are swapped for the exact-case bank field names, matched without
                    // case, so the filter uses real column names.
                    if (groupByField[i].Trim().Length > 0)
                    {
                        foreach (string BankField in this.TblBankFields.Keys)
                        {
                            if (BankField.ToUpper() == groupByField[i].ToUpper())
                            {
                                groupByField[i] = BankField;
                            }
                        }
                    }
                }

                //Preparing the filters which will identify the consolidated row i.e. group by
                foreach (DataRow row in this._PreviewTable.Rows)
                {
                    // Each row gets a filter from its group values, roughly "BSB = '123-456' AND
                    // ACNO = '12345678'", with names escaped by HelperModule and quotes in values
                    // escaped. The "1=1" seed is then stripped off.
                    key = "1=1";

                    foreach (string field in groupByField)
                    {
                        if (HelperModule.IsNothingOrEmptyString(field))
                        {
                            continue;
                        }

                        key = string.Format("{0} AND {1} = '{2}'",
                            key, HelperModule.EscapeSpecialCharsForColumnName(field),
                            HelperModule.EscapeSingleQuote(row[field].ToString()));
                    }

                    key = key.Replace("1=1 AND ", "");
                    key = key.Replace("1=1", "");
                    // The key is empty only when every group field name is blank; such rows
                    // produce no filter.
                    if (key == "")
                        continue;

                    // A filter is added only if HasGroupFilter does not already report it, and the
                    // list is re-sorted after each add, so groups come out in sorted filter-text
                    // order.
                    if (!HasGroupFilter(tempKey, key))
                    {
                        tempKey.Add(key);
                        tempKey.Sort();
                    }
                }

                //converting Display Name to BANK Field  to avoid confusion while building Select statement
                for (int i = 0; i <= referenceField.GetUpperBound(0); i++)
                {
                    // Reference field names are normalised to exact-case bank field names, like
                    // the group fields.
                    if (referenceField[i, 1].Trim().Length > 0)
                    {
                        foreach (string BankField in this.TblBankFields.Keys)
                        {
                            if (BankField.ToUpper() == referenceField[i, 1].ToUpper())
                            {
                                referenceField[i, 1] = BankField;
                            }
                        }
                    }
                }

                totalAmountProcessed = 0;

                //Preparing the consolidated data
                foreach (string filter in tempKey)
                {
                    // The filter is cleared before the new one is applied.
                    _consolidatedDataView.RowFilter = string.Empty;
                    _consolidatedDataView.RowFilter = filter;

                    if (_consolidatedDataView.Count > 0)
                    {
                        for (int i = 0; i <= referenceField.GetUpperBound(0); i++)
                        {
                            if (referenceField[i, 1].Trim().Length > 0)
                            {
                                // Each reference buffer restarts from its prefix text for the new
                                // group.
                                reference[i] = referenceField[i, 0].ToString();
                            }
                        }

                        amount = 0;

                        foreach (DataRowView rowView in _consolidatedDataView)
                        {
                            // Group amounts are summed as decimals from their current text.
                            amount += Convert.ToDecimal(rowView[_amountFieldName].ToString());

                            for (int i = 0; i <= referenceField.GetUpperBound(0); i++)
                            {
                                if (referenceField[i, 1].Trim().Length > 0)
                                {
                                    // Each row's reference value is appended with a trailing
                                    // comma: prefix "Ref:" with rows "A" and "B" gives "Ref:A,B,".
                                    reference[i] = reference[i] + rowView[referenceField[i, 1].ToString()]?.ToString() + ",";
                                }
                            }
                        }

                        DataRow row = _consolidatedData.NewRow();

                        foreach (string BankField in this.TblBankFields.Keys)
                        {
                            // Non-amount fields are taken from the group's first row; the amount
                            // is then overwritten with the group total.
                            row[BankField] = _consolidatedDataView[0][BankField];
                            row[_amountFieldName] = amount.ToString();
                        }

                        for (int i = 0; i <= referenceField.GetUpperBound(0); i++)
                        {
                            if (referenceField[i, 1].Trim().Length > 0)
                            {
                                // Drops the final comma, so "Ref:A,B," becomes "Ref:A,B".
                                row[referenceField[i, 1]] = reference[i].Substring(0, reference[i].Length - 1);
                            }
                        }

                        this._consolidatedData.Rows.Add(row);

                        // Adds each group's total to the grand total used for the trailer.
                        totalAmountProcessed += amount;
                    }
                }

                // Keeps the row count from before merging.
                this._totalRecordCount = this._PreviewTable.Rows.Count;

                // Sorted group order means consolidated row 0 need not come from the original
                // first row, so header values are copied from the original row 0 and the trailer
                // totals are recomputed.
                if (_consolidatedData.Rows.Count > 0)
                {
                    //Adding Header
                    _consolidatedData.Rows[0]["Record Type H"] = _PreviewTable.Rows[0]["Record Type H"].ToString();
                    _consolidatedData.Rows[0]["Blank Field H1"] = _PreviewTable.Rows[0]["Blank Field H1"].ToString();
                    _consolidatedData.Rows[0]["Reel Sequence"] = _PreviewTable.Rows[0]["Reel Sequence"].ToString();
                    _consolidatedData.Rows[0]["Financial Institution"] = _PreviewTable.Rows[0]["Financial Institution"].ToString();
                    _consolidatedData.Rows[0]["Blank Field H2"] = _PreviewTable.Rows[0]["Blank Field H2"].ToString();
                    _consolidatedData.Rows[0]["Customer Name"] = _PreviewTable.Rows[0]["Customer Name"].ToString();
                    _consolidatedData.Rows[0]["APCA ID"] = _PreviewTable.Rows[0]["APCA ID"].ToString();
                    _consolidatedData.Rows[0]["Description of file"] = _PreviewTable.Rows[0]["Description of file"].ToString();
                    _consolidatedData.Rows[0]["Value Date"] = _PreviewTable.Rows[0]["Value Date"].ToString();
                    _consolidatedData.Rows[0]["Blank Field H3"] = _PreviewTable.Rows[0]["Blank Field H3"].ToString();

                    //Adding Trailer
                    _consolidatedData.Rows[0]["Total Amount"] = totalAmountProcessed.ToString("##########");
                    _consolidatedData.Rows[0]["Credit Amount"] = totalAmountProcessed.ToString("##########");
                    // The record count is the number of merged rows, stored as an int in a string
                    // column; FormatOutput pads it later.
                    _consolidatedData.Rows[0]["Record Count"] = _consolidatedData.Rows.Count;

                    this._consolidatedRecordCount = _consolidatedData.Rows.Count;

                    // The merged copy becomes the preview table, so every later step works on
                    // merged rows.
                    this._PreviewTable.Rows.Clear();
                    this._PreviewTable = _consolidatedData.Copy();
                }
                else
                {
                    // When no group matched, the preview table is left as it was.
                    this._consolidatedRecordCount = 0;
                }

                // Old errors are cleared, then padding, header, trailer, length, mandatory and
                // format checks run in that order. Padding and the BSB dashes must come before the
                // header and trailer strings and the regex checks. GenerateOutputFormat is not
                // re-run, so amounts are not scaled again.
                this.ValidationErrors.Clear();

                this.FormatOutput();

                this.GenerateHeader();

                this.GenerateTrailer();

                this.ValidateDataLength();

                this.ValidateMandatoryFields();

                this.Validate();
            }
            catch (MagicException ex)
            {
                // Rethrown as a MagicException with the same message, so amount errors keep their
                // type.
                throw new MagicException(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                // Other failures are wrapped with a consolidation prefix.
                throw new Exception("Error on Consolidatiing records : " + ex.Message.ToString());
            }
        }

        //generated output file based on the the file format specified
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object objMaster)
        {
            string record = string.Empty;
            string resultString = string.Empty;
            int recordCount = 0;

            try
            {
                MasterTemplateFixed mt;
                // Only an exact MasterTemplateFixed is accepted; a derived type also fails this
                // check.
                if (objMaster.GetType() == typeof(MasterTemplateFixed))
                {
                    mt = (MasterTemplateFixed)objMaster;
                }
                else
                {
                    throw new Exception("Invalid Master Template");
                }

                // A non-empty header is written first, followed by a line break.
                if (this.Header != string.Empty)
                {
                    record += this.Header + "\r\n";
                }

                foreach (DataRow row in this._PreviewTable.Rows)
                {
                    resultString = "";
                    // Only fields whose Detail is not "NO" go into the detail line, in
                    // TblBankFields order.
                    foreach (string field in this.TblBankFields.Keys)
                    {
                        if (this.TblBankFields[field].Detail.ToUpper() != "NO")
                        {
                            // The amount is made a positive whole number and zero-padded, with a
                            // minus sign in front of the padding when it was negative: -1500 with
                            // length 10 gives "-0000001500". Zero formats as empty and pads to all
                            // zeros.
                            if (field.ToUpper() == "Amount".ToUpper())
                            {
                                if (row[field].ToString().StartsWith("-"))
                                {
                                    row[field] = Math.Abs(Convert.ToDecimal(row[field].ToString())).ToString("##########");
                                    row[field] = "-" + row[field].ToString().PadLeft(this.TblBankFields[field].DataLength.Value, '0');
                                }
                                else
                                {
                                    row[field] = Math.Abs(Convert.ToDecimal(row[field].ToString())).ToString("##########");
                                    row[field] = row[field].ToString().PadLeft(this.TblBankFields[field].DataLength.Value, '0');
                                }
                            }

                            // Number and Currency fields are written as stored, since earlier
                            // steps padded them. Other fields are left-padded with spaces to
                            // DataLength. This type test is case-sensitive, unlike
                            // FixNumericData's.
                            if (this.TblBankFields[field].DataType == "Number" || this.TblBankFields[field].DataType == "Currency")
                            {
                                resultString += row[field].ToString();
                            }
                            else
                            {
                                resultString += row[field].ToString().PadLeft(this.TblBankFields[field].DataLength.Value, ' ');
                            }
                        }
                    }

                    // With NewLine set, records are joined by CRLF; otherwise by the template's
                    // delimiter. No separator follows the last record.
                    if (mt.NewLine)
                    {
                        if(recordCount < _PreviewTable.Rows.Count - 1)
                        {
                            record += resultString + "\r\n";
                        }
                        else
                        {
                            record += resultString;
                        }

                    }
                    else
                    {
                        if(recordCount < _PreviewTable.Rows.Count - 1)
                        {
                            record += resultString + mt.DelimiterCharacter;

                        }
                        else
                        {
                            record += resultString;
                        }
                    }

                    recordCount++;
                }

                // The trailer always follows a CRLF, whichever joining mode was used for the
                // records.
                if (this.Trailer != string.Empty)
                {
                    record += "\r\n" + this.Trailer;
                }

                if (mt.EncryptCustomerOutputFile)
                {
                    // When the template asks for it, the whole text is encrypted with the GnuPG
                    // helper using GnuPG_Home.
                    record = HelperModule.EncrypteClientFileUsingGnuPGWrapper(record, GnuPG_Home);
                }

                // The result of SaveTextToFile is returned as the success value.
                return SaveTextToFile(ref record, _outputFile);
            }
            catch (Exception ex)
            {
                // Any failure, including an invalid master template, is rethrown with a
                // file-generation prefix.
                throw new Exception("Error on file generation : " + ex.Message.ToString());
            }
        }
    }
}
