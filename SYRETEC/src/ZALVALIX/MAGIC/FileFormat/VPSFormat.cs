/*
 * Turns the preview table of payment rows into a fixed-width VPS payment file with a header line,
 * a first-record line per payment group, a second-record line per row, and a trailer line. Header
 * and trailer values sit on the first table row, and every row carries its own detail fields;
 * field order, lengths, data types and the Header, Trailer and Detail flags all come from
 * TblBankFields. GenerateOutputFormat numbers rows and derives signed amounts, FormatOutput pads
 * every field to its template length, GenerateHeader and GenerateTrailer join the first row's
 * header and trailer fields, and GenerateFile writes it all out. GenerateConsolidatedData instead
 * groups rows by chosen fields, renumbers and totals them, re-sorts the table and reruns the
 * header, trailer, formatting and validation steps. The validators mostly record FileFormatError
 * entries and set _ErrorAtMandatoryField instead of stopping, though a failed parse or lookup
 * throws.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Fixed-width VPS output format. The static field lists below reach the base class through the
    /// overridden properties. Each instance holds only the four cached default values and the
    /// amount field name.
    /// </summary>
    public class VPSFormat : BaseFileFormat
    {
        #region "Variables and Constants"

        /// <summary>
        /// Exposed through ValidGroupByFields as the fields a consolidation may group rows by.
        /// </summary>
        static string[] _validgroupbyFields = { "DeliveryMode"
                                                  , "VenCode"
                                                  , "DocNum"
                                                  , "VenName1"
                                                  , "VenName2"
                                                  , "VenAdd1"
                                                  , "VenAdd2"
                                                  , "VenAdd3"
                                                  , "VenAdd4"
                                                  , "InvNum"
                                                  };

        /// <summary>
        /// Exposed through ValidReferenceFields; in GenerateConsolidatedData each reference field
        /// is rewritten as its append-text prefix followed by the row's own value.
        /// </summary>
        static string[] _validreferenceFields = { "DocNum"
                                                  , "VenAdd1"
                                                  , "VenAdd2"
                                                  , "VenAdd3"
                                                  , "VenAdd4"
                                                  , "InvNum"
                                                  };

        /// <summary>
        /// Exposed publicly through EditableFields; being static, the one array is shared by every
        /// instance.
        /// </summary>
        static string[] _editableFields = { "PayMode"
                                            , "DeliveryMode"
                                            , "DocNum"
                                            , "VenAdd1"
                                            , "VenAdd2"
                                            , "VenAdd3"
                                            , "VenAdd4"
                                            , "InvNum"
                                            };

        /// <summary>
        /// Returned by AutoTrimmableFields: the vendor code, name and address lines and the
        /// document and invoice numbers.
        /// </summary>
        static string[] _autoTrimmableFields = { "VenCode"
                                                  , "DocNum"
                                                  , "VenName1"
                                                  , "VenName2"
                                                  , "VenAdd1"
                                                  , "VenAdd2"
                                                  , "VenAdd3"
                                                  , "VenAdd4"
                                                  , "InvNum"
                                                  };


        /// <summary>
        /// Holds one vendor's code and two name lines, built by GetVendorList. Because it is a
        /// struct, ArrayList.IndexOf compares entries field by field, so rows with identical code
        /// and names give a single entry.
        /// </summary>
        struct Vendor
        {
            public string venCode;
            public string venName1;
            public string venName2;
        }

        /// <summary>
        /// Returned through AmountFieldName; the methods below spell "InvAmt" directly, so changing
        /// this field alone changes only what AmountFieldName returns.
        /// </summary>
        string _amountFieldName = "InvAmt";

        #endregion

        #region "Properties"

        /// <summary>
        /// Cached defaults for header record type, pay type, pay mode and trailer record type.
        /// GenerateOutputFormat loads them from the template's DefaultValue, Validate overwrites
        /// each with the first comma-separated default entry, and FormatOutput uses them to fill
        /// blank cells, so one of the first two must run before FormatOutput.
        /// </summary>
        private string RECP_H, PAY_TYPE, PAY_MODE, RECP_T;

        /// <summary>
        /// Public format identifier, also returned by FileFormatName.
        /// </summary>
        public const string OutputFormatString = "VPS";

        /// <summary>
        /// These overrides hand the static lists above and the amount field name to the base class.
        /// </summary>
        protected override string[] AutoTrimmableFields
        {
            get { return _autoTrimmableFields; }
        }

        protected override string AmountFieldName
        {
            get { return _amountFieldName; }
        }

        protected override string FileFormatName
        {
            get { return VPSFormat.OutputFormatString; }
        }

        public static string[] EditableFields
        {
            get { return _editableFields; }
        }

        protected override string[] ValidGroupByFields
        {
            get { return _validgroupbyFields; }
        }

        protected override string[] ValidReferenceFields
        {
            get { return _validreferenceFields; }
        }

        #endregion

        #region "Constructor"

        public VPSFormat()
        {

        }

        #endregion

        #region "Validations"

        //Overrided by this class
        protected override void ValidateDataLength()
        {
            // Compares each cell's text length with its template DataLength, for fields whose
            // column ordinal is from 8 to 28. Header and trailer fields are checked only on the
            // first row. Currency fields written without an implied decimal get extra room for a
            // separator and the currency's decimal digits. Errors are collected in
            // _ValidationErrors.
            try
            {
                int rowNumber = 0;

                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    foreach (string key in TblBankFields.Keys)
                    {

                        // Rows after the first hold detail data only, so fields whose Detail flag
                        // is "No" (header and trailer fields) are checked once, on row 0.
                        if (rowNumber > 0)
                        {
                            if ("No".Equals(TblBankFields[key].Detail, StringComparison.InvariantCultureIgnoreCase))
                                continue;
                        }

                        // Columns outside ordinals 8 to 28 are not length-checked here.
                        if (_PreviewTable.Columns[key].Ordinal < 8 || _PreviewTable.Columns[key].Ordinal > 28)
                        {
                            continue;
                        }

                        if ("Currency".Equals(TblBankFields[key].DataType, StringComparison.InvariantCultureIgnoreCase) &&
                            "No".Equals(TblBankFields[key].IncludeDecimal, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Allowed length is DataLength, plus one for the separator unless
                            // DecimalSeparator is "No Separator", plus the currency's decimal
                            // length. Example: DataLength 10, a separator and 2 decimals allow 13
                            // characters, as in "0000001234.50".
                            if (dr[key].ToString().Length > TblBankFields[key].DataLength.Value +
                                (_DataModel.DecimalSeparator == "No Separator" ? 0 : 1) +
                                GetDecimalLengthForCurrency(dr["Currency"].ToString()))
                            {
                                FileFormatError fferror = new FileFormatError();
                                // Header and trailer fields report record 0 with an empty record
                                // slot in the message, and detail fields report the one-based row
                                // number.
                                if (TblBankFields[key].Header == true)
                                {
                                    fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020050"), "Header", "", key, TblBankFields[key].DataLength.Value);
                                    fferror.RecordNo = 0;
                                }
                                else if (TblBankFields[key].Trailer == true)
                                {
                                    fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020050"), "Trailer", "", key, TblBankFields[key].DataLength.Value);
                                    fferror.RecordNo = 0;
                                }
                                else
                                {
                                    fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020050"), "Record", rowNumber + 1, key, TblBankFields[key].DataLength.Value);
                                    fferror.RecordNo = rowNumber + 1;
                                }
                                fferror.ColumnName = key;
                                // ColumnOrdinalNo is one-based, one more than the DataColumn
                                // ordinal.
                                fferror.ColumnOrdinalNo = _PreviewTable.Columns[key].Ordinal + 1;
                                _ValidationErrors.Add(fferror);
                            }
                        }
                        else
                        {
                            if (dr[key].ToString().Length > TblBankFields[key].DataLength.Value)
                            {
                                FileFormatError fferror = new FileFormatError();
                                fferror.ColumnName = key;
                                fferror.ColumnOrdinalNo = _PreviewTable.Columns[key].Ordinal + 1;
                                if (TblBankFields[key].Header == true)
                                {
                                    fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020050"), "Header", "", key, TblBankFields[key].DataLength.Value);
                                    fferror.RecordNo = 0;
                                }
                                else if (TblBankFields[key].Trailer == true)
                                {
                                    fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020050"), "Trailer", "", key, TblBankFields[key].DataLength.Value);
                                    fferror.RecordNo = 0;
                                }
                                else
                                {
                                    fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020050"), "Record", rowNumber + 1, key, TblBankFields[key].DataLength.Value);
                                    fferror.RecordNo = rowNumber + 1;
                                }
                                _ValidationErrors.Add(fferror);
                                // Over-length auto-trimmable fields are still listed as errors,
                                // but only the other fields mark the run as having a
                                // mandatory-field error; the currency branch above never sets that
                                // flag.
                                if (!IsAutoTrimmable(key))
                                {
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                    }
                    // Incremented after all fields of a row, so rowNumber is zero-based while
                    // messages show rowNumber + 1.
                    rowNumber++;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a template key with no matching column or a DataLength with
                // no value, is rethrown as a MagicException carrying the original message.
                throw new MagicException("Error on validating Data Length: " + ex.Message.ToString());
            }
        }



        /// <summary>
        /// Normalizes number and currency cells in place. Currency cells are split at the dot, and
        /// their decimals are padded or cut to the currency's standard length. Each cell is then
        /// rebuilt either as digits only or with the template's separator. Returns 0 on success, or
        /// -1 when the user declines to cut excess decimals; rows already processed by then stay
        /// changed.
        /// </summary>
        protected override int FixNumericData()
        {
            try
            {
                foreach (var item in TblBankFields.Values)
                {
                    switch (item.DataType.ToUpper())
                    {

                        case "NUMBER":
                            foreach (DataRow dr in _PreviewTable.Rows)
                            {
                                // A blank or whitespace-only cell shorter than the data length
                                // becomes 0, for InvAmt and other number fields alike.
                                if (dr[item.BankField].ToString().Length < item.DataLength.Value)
                                {
                                    if (item.BankField.ToUpper() != ("InvAmt".ToUpper()))
                                    {
                                        if (dr[item.BankField].ToString().Trim() == string.Empty)
                                        {
                                            dr[item.BankField] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (dr[item.BankField].ToString().Trim() == string.Empty)
                                            dr[item.BankField] = 0;
                                    }
                                }
                            }
                            break;
                        case "CURRENCY":
                            foreach (DataRow dr in _PreviewTable.Rows)
                            {
                                // A value with exactly one dot splits into integer and decimal
                                // parts. With no dot, or more than one, the whole text becomes the
                                // integer part with no decimals.
                                string[] arAmtSplit = dr[item.BankField].ToString().Split('.');
                                string intValue, decValue;
                                int stndDecLength;
                                if (arAmtSplit.Length == 2)
                                {
                                    intValue = arAmtSplit[0];
                                    decValue = arAmtSplit[1];
                                }
                                else
                                {
                                    intValue = dr[item.BankField].ToString();
                                    decValue = "";
                                }

                                // A standard decimal length of 0 for the row's currency is treated
                                // as 2.
                                stndDecLength = GetDecimalLengthForCurrency(dr["Currency"].ToString());
                                if (stndDecLength == 0)
                                {
                                    stndDecLength = 2;
                                }
                                // Example with standard length 2: "12.5" gives decimals "50" and
                                // "12" gives "00".
                                if (decValue.Length < stndDecLength)
                                {
                                    decValue = decValue.PadRight(stndDecLength, '0');
                                }
                                else if (decValue.Length > stndDecLength)
                                {
                                    // The prompt appears for each row whose decimals are longer
                                    // than the standard length. Yes cuts them, so "12.345" keeps
                                    // "34". No abandons the whole method with -1.
                                    if (MessageBox.Show("Error, Decimal length is greater than decimal data length in master template." +
                                                "\rDo you want to cut or repair customer data ?\r\rClick 'Yes', if you want to cut customer data.\rClick 'No', if you want to repair customer data."
                                                , "Generate Common Transaction Template"
                                                , MessageBoxButtons.YesNo
                                                , MessageBoxIcon.Question) == DialogResult.Yes)
                                    {

                                        decValue = decValue.Substring(0, stndDecLength);
                                    }

                                    else
                                    {
                                        return -1;
                                    }
                                }
                                // With IncludeDecimal "Yes" the decimals are implied: "12.50" with
                                // DataLength 10 becomes "0000001250". With "No" only the integer
                                // part is zero-padded and the template's separator stays, giving
                                // "0000000012", the separator, then "50". Any other IncludeDecimal
                                // value leaves the cell unchanged.
                                if (item.IncludeDecimal == "Yes")
                                {
                                    intValue = intValue + decValue;
                                    if (item.DataLength.HasValue)
                                    {
                                        intValue = intValue.PadLeft(item.DataLength.Value, '0');
                                    }

                                    dr[item.BankField] = intValue;
                                }
                                else if (item.IncludeDecimal == "No")
                                {
                                    if (item.DataLength.HasValue)
                                    {
                                        intValue = intValue.PadLeft(item.DataLength.Value, '0');
                                    }
                                    dr[item.BankField] = intValue + item.DecimalSeparator + decValue;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

                // Any failure, such as a missing column or Currency cell, is rethrown as a plain
                // Exception with the original message appended.
                throw new Exception("Error on validating numeric data : " + ex.Message.ToString());
            }
            return 0;
        }


        #endregion

        #region "Core Methods"

        //Overrided by this class
        protected override void GenerateOutputFormat()
        {
            // Reads the four defaults before the try block, so a lookup failure here is not
            // wrapped by the catch blocks below. The method then checks that every InvAmt parses
            // as a decimal. It numbers the rows and turns amounts into unsigned integers with
            // separate sign columns. The row count and signed grand total go on the first row,
            // where the header and trailer read them.
            RECP_H = TblBankFields["RECP (H)"].DefaultValue.ToString().Trim();
            PAY_TYPE = TblBankFields["PayType"].DefaultValue.ToString().Trim();
            PAY_MODE = TblBankFields["PayMode"].DefaultValue.ToString().Trim();
            RECP_T = TblBankFields["RECP (T)"].DefaultValue.ToString().Trim();

            try
            {
                #region Validations
                int rowNumber = 0;
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    rowNumber++;
                    if (dr["InvAmt"] == null)
                    {
                        throw new MagicException(string.Format(BaseFileFormat.MsgReader.GetString("E09030200"), "Record ", rowNumber + 1, "InvAmt"));
                    }
                    else
                    {
                        // Every row is checked before any is modified, so a non-numeric amount
                        // aborts with a MagicException and leaves the table untouched.
                        if (!decimal.TryParse(dr["InvAmt"].ToString(), out decimal num))
                        {
                            throw new MagicException(string.Format(BaseFileFormat.MsgReader.GetString("E09030020"), "Record ", rowNumber + 1, "InvAmt"));
                        }
                    }
                }
                #endregion
                int rowCountVPS = 0;
                decimal grandAmount = 0;
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    rowCountVPS += 1;

                    // Without consolidation each row is its own group: both record parts use the
                    // running row count as their sequence, so RECP2.3 differs on every row and
                    // GenerateFile writes both record lines for each row.
                    dr["RECP1.1"] = "1";
                    dr["RECP1.2"] = "1";
                    dr["RECP1.3"] = rowCountVPS.ToString();
                    dr["RECP2.1"] = "2";
                    dr["RECP2.2"] = "1";
                    dr["RECP2.3"] = rowCountVPS.ToString();

                    decimal invAmt;
                    // Amounts in dollars are scaled to cents, so 12.34 becomes 1234; otherwise the
                    // value is taken as already being in the smallest unit.
                    if (_DataModel.IsAmountInDollars)
                    {
                        invAmt = Convert.ToDecimal(dr["InvAmt"].ToString()) * 100;
                    }
                    else
                    {
                        invAmt = Convert.ToDecimal(dr["InvAmt"].ToString());
                    }

                    if (invAmt >= 0)
                    {
                        dr["InvAmtSign"] = "+";
                    }
                    else
                    {
                        dr["InvAmtSign"] = "-";
                    }

                    // The custom format "#############" prints no decimals and gives an empty
                    // string for zero, so a zero amount is stored as 0 instead. Example: -5.00
                    // dollars becomes invAmt -500, sign "-" and InvAmt "500".
                    if (Convert.ToDecimal(dr["InvAmt"].ToString()) != 0)
                    {
                        dr["InvAmt"] = Math.Abs(invAmt).ToString("#############");
                    }
                    else
                    {
                        dr["InvAmt"] = 0;
                    }
                    // Without consolidation a row's total equals its own amount, so TotInvAmt
                    // mirrors InvAmt and has its own sign column.
                    decimal totinvAmt = invAmt;
                    dr["TotInvAmt"] = Math.Abs(totinvAmt).ToString("#############");
                    if (totinvAmt >= 0)
                    {
                        dr["TotInvAmtSign"] = "+";
                    }
                    else
                    {
                        dr["TotInvAmtSign"] = "-";
                    }
                    // The grand total is rebuilt from the stored unsigned InvAmt and its sign, so
                    // it sums the integer amounts written to the rows rather than the raw inputs.
                    if ((dr["InvAmtSign"].ToString()) == "-")
                        grandAmount -= Convert.ToDecimal(dr["InvAmt"].ToString());
                    else if ((dr["InvAmtSign"].ToString()) == "+")
                        grandAmount += Convert.ToDecimal(dr["InvAmt"].ToString());
                } 
                // Grand count and amount are stored on row 0 only, the row GenerateHeader and
                // GenerateTrailer read.
                _PreviewTable.Rows[0]["GrandNo"] = rowCountVPS.ToString();
                if (grandAmount >= 0)
                {
                    _PreviewTable.Rows[0]["GrandAmtSign"] = "+";
                }
                else
                {
                    _PreviewTable.Rows[0]["GrandAmtSign"] = "-";
                }
                _PreviewTable.Rows[0]["GrandAmt"] = Math.Abs(grandAmount).ToString("#############");
            }
            catch (MagicException ex)
            {
                // MagicException messages pass through unchanged; other failures get a prefix.
                throw new MagicException(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Pads every output field to its template DataLength. Record codes, counters and amounts
        /// are trimmed and left-padded with zeros, and text fields are right-padded with spaces.
        /// Blank header type, pay type, pay mode and trailer type cells are first filled from the
        /// cached defaults. Padding never shortens a value, so over-length cells stay over-length
        /// for the validators to report.
        /// </summary>
        protected override void FormatOutput()
        {
            string[] strVenName = new string[2];
            // Header and trailer fields are formatted on row 0 only, the row GenerateHeader and
            // GenerateTrailer read.
            if (HelperModule.IsNothingOrEmptyString(_PreviewTable.Rows[0]["RECP (H)"].ToString()))
            {
                _PreviewTable.Rows[0]["RECP (H)"] = RECP_H;
            }
            _PreviewTable.Rows[0]["RECP (H)"] = _PreviewTable.Rows[0]["RECP (H)"].ToString().Trim().PadLeft(TblBankFields["RECP (H)"].DataLength.Value, '0');
            _PreviewTable.Rows[0]["ACNO"] = _PreviewTable.Rows[0]["ACNO"].ToString().Trim().PadLeft(TblBankFields["ACNO"].DataLength.Value, '0');
            _PreviewTable.Rows[0]["Name"] = _PreviewTable.Rows[0]["Name"].ToString().PadRight(TblBankFields["Name"].DataLength.Value, ' ');
            if (HelperModule.IsNothingOrEmptyString(_PreviewTable.Rows[0]["PayType"].ToString()))
            {
                _PreviewTable.Rows[0]["PayType"] = PAY_TYPE;
            }
            _PreviewTable.Rows[0]["PayType"] = _PreviewTable.Rows[0]["PayType"].ToString().PadRight(TblBankFields["PayType"].DataLength.Value, ' ');
            // GrandNo and GrandAmt come from GenerateOutputFormat or consolidation; trimming
            // before padding keeps re-padding an already padded value unchanged.
            _PreviewTable.Rows[0]["GrandNo"] = _PreviewTable.Rows[0]["GrandNo"].ToString().Trim().PadLeft(TblBankFields["GrandNo"].DataLength.Value, '0');
            _PreviewTable.Rows[0]["GrandAmt"] = _PreviewTable.Rows[0]["GrandAmt"].ToString().Trim().PadLeft(TblBankFields["GrandAmt"].DataLength.Value, '0');
            // When PayDate is a valid date in the template format, its first eight characters are
            // sliced into four, two and two and joined with hyphens, the YYYY-MM-DD form that
            // Validate checks for.
            if (HelperModule.IsDateDataType(_PreviewTable.Rows[0]["PayDate"].ToString(), TblBankFields["PayDate"].DateFormat, false))
            {
                _PreviewTable.Rows[0]["PayDate"] = (_PreviewTable.Rows[0]["PayDate"].ToString().Substring(0, 4) +
                                                    "-" + _PreviewTable.Rows[0]["PayDate"].ToString().Substring(4, 2) +
                                                    "-" + _PreviewTable.Rows[0]["PayDate"].ToString().Substring(6, 2));
            }
            // Detail fields are padded on every row, including row 0, which holds both header and
            // detail values.
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                dr["RECP1.2"] = dr["RECP1.2"].ToString().Trim().PadLeft(TblBankFields["RECP1.2"].DataLength.Value, '0');
                dr["RECP1.3"] = dr["RECP1.3"].ToString().Trim().PadLeft(TblBankFields["RECP1.3"].DataLength.Value, '0');


                // Pay mode is a detail field, so a blank cell on any row takes the cached PAY_MODE
                // default.
                if (HelperModule.IsNothingOrEmptyString(dr["PayMode"].ToString()))
                {
                    dr["PayMode"] = PAY_MODE;
                }
                dr["PayMode"] = dr["PayMode"].ToString().PadRight(TblBankFields["PayMode"].DataLength.Value, ' ');

                dr["TotInvAmt"] = dr["TotInvAmt"].ToString().Trim().PadLeft(TblBankFields["TotInvAmt"].DataLength.Value, '0');


                dr["VenCode"] = dr["VenCode"].ToString().PadRight(TblBankFields["VenCode"].DataLength.Value, ' ');
                dr["DocNum"] = dr["DocNum"].ToString().PadRight(TblBankFields["DocNum"].DataLength.Value, ' ');
                dr["VenName1"] = dr["VenName1"].ToString().PadRight(TblBankFields["VenName1"].DataLength.Value, ' ');
                dr["VenName2"] = dr["VenName2"].ToString().PadRight(TblBankFields["VenName2"].DataLength.Value, ' ');
                dr["VenAdd1"] = dr["VenAdd1"].ToString().PadRight(TblBankFields["VenAdd1"].DataLength.Value, ' ');
                dr["VenAdd2"] = dr["VenAdd2"].ToString().PadRight(TblBankFields["VenAdd2"].DataLength.Value, ' ');
                dr["VenAdd3"] = dr["VenAdd3"].ToString().PadRight(TblBankFields["VenAdd3"].DataLength.Value, ' ');
                dr["VenAdd4"] = dr["VenAdd4"].ToString().PadRight(TblBankFields["VenAdd4"].DataLength.Value, ' ');

                dr["RECP2.2"] = dr["RECP2.2"].ToString().Trim().PadLeft(TblBankFields["RECP2.2"].DataLength.Value, '0');
                dr["RECP2.3"] = dr["RECP2.3"].ToString().Trim().PadLeft(TblBankFields["RECP2.3"].DataLength.Value, '0');

                dr["InvAmt"] = dr["InvAmt"].ToString().Trim().PadLeft(TblBankFields["InvAmt"].DataLength.Value, '0');
                dr["InvNum"] = dr["InvNum"].ToString().PadRight(TblBankFields["InvNum"].DataLength.Value, ' ');

                // Because PadRight never truncates, a name still longer than its data length is
                // split on word boundaries, and the two parts from SplitVenName replace VenName1
                // and VenName2.
                if ((dr["VenName1"].ToString()).Length > TblBankFields["VenName1"].DataLength.Value)
                {
                    strVenName = SplitVenName(dr["VenName1"].ToString(), TblBankFields["VenName1"].DataLength.Value);
                    dr["VenName1"] = strVenName[0];
                    dr["VenName2"] = strVenName[1];
                }

            }
            // The trailer record type is filled and zero-padded last, also on row 0.
            if (HelperModule.IsNothingOrEmptyString(_PreviewTable.Rows[0]["RECP (T)"].ToString()))
            {
                _PreviewTable.Rows[0]["RECP (T)"] = RECP_T;
            }
            _PreviewTable.Rows[0]["RECP (T)"] = _PreviewTable.Rows[0]["RECP (T)"].ToString().Trim().PadLeft(TblBankFields["RECP (T)"].DataLength.Value, '0');
        }

        /// <summary>
        /// Overwrites PayDate on every row with ValueDate. The template's date format has D mapped
        /// to d and Y to y so it reads as a .NET custom format: YYYYMMDD becomes yyyyMMdd. Month
        /// letters are left as they are, since in .NET MM already means month and mm would mean
        /// minutes.
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                foreach (DataRow drPreviewTable in _PreviewTable.Rows)
                {
                    drPreviewTable["PayDate"] = ValueDate.ToString(TblBankFields["PayDate"].DateFormat.Replace('D', 'd').Replace('Y', 'y'), HelperModule.enUSCulture);
                }
            }
            catch (Exception ex)
            {
                throw new MagicException(string.Format("Error on Applying Value Date: {0}", ex.Message));
            }
        }

        //Overrided by this class
        protected override void GenerateHeader()
        {
            // Builds the header line by joining, in TblBankFields enumeration order, the row-0
            // value of every field flagged Header. An over-length value is recorded as a mandatory
            // error and is still appended, so the line then comes out longer than the layout.
            try
            {
                // Reset first so that a repeated call, such as the rerun after consolidation, does
                // not append to an earlier header.
                _Header = string.Empty;
                foreach (MapBankField mapField in TblBankFields.Values)
                {
                    if (mapField.Header)
                    {
                        if (_PreviewTable.Rows[0][mapField.BankField].ToString().Length >
                            TblBankFields[mapField.BankField].DataLength.Value)
                        {
                            FileFormatError fferror = new FileFormatError();
                            fferror.ColumnName = mapField.BankField;
                            fferror.ColumnOrdinalNo = _PreviewTable.Columns[mapField.BankField].Ordinal + 1;
                            fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020050"), "Header", "", mapField.BankField,
                                                TblBankFields[mapField.BankField].DataLength.Value);
                            fferror.RecordNo = 0;
                            _ValidationErrors.Add(fferror);
                            _ErrorAtMandatoryField = true;
                        }
                        _Header += _PreviewTable.Rows[0][mapField.BankField].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating Header record : " + ex.Message.ToString());
            }
        }

        //Overrided by this class
        protected override void GenerateTrailer()
        {
            // Works like GenerateHeader for fields flagged Trailer: row-0 values are joined into
            // _Trailer in template order, and over-length values are reported but still appended.
            try
            {
                _Trailer = string.Empty;
                foreach (MapBankField mapField in TblBankFields.Values)
                {
                    if (mapField.Trailer)
                    {
                        if (_PreviewTable.Rows[0][mapField.BankField].ToString().Length >
                            TblBankFields[mapField.BankField].DataLength.Value)
                        {
                            FileFormatError fferror = new FileFormatError();
                            fferror.ColumnName = mapField.BankField;
                            fferror.ColumnOrdinalNo = _PreviewTable.Columns[mapField.BankField].Ordinal + 1;
                            fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020050"), "Trailer", "", mapField.BankField,
                                                TblBankFields[mapField.BankField].DataLength.Value);
                            fferror.RecordNo = 0;
                            _ValidationErrors.Add(fferror);
                            _ErrorAtMandatoryField = true;
                        }
                        _Trailer += _PreviewTable.Rows[0][mapField.BankField].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error on generating Trailer record : " + ex.Message.ToString());
            }
        }

        //Overrided by this class
        protected override void Validate()
        {
            // Checks the header fields on the first row and the detail fields on every row, adding
            // a FileFormatError and setting _ErrorAtMandatoryField for each failure. Expected
            // header type, pay type, pay mode and trailer type values are the first entry of the
            // comma-separated template default, and are cached into the shared fields. Non-numeric
            // text in a RECP counter makes double.Parse throw, which ends validation through the
            // catch at the end.
            FileFormatError fferror;
            int RecordNumber = 0, RECP_TCount = 0;
            decimal GrandAmt = 0;

            try
            {
                RecordNumber = 0;   //Count number of records
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    if (RecordNumber == 0)  //Validation for Header
                    {
                        // Only a non-blank cell is compared, so a blank header type is not
                        // reported here. Example: a default of "H,X" expects "H", compared
                        // ignoring case.
                        if (dr["RECP (H)"].ToString() != string.Empty)
                        {
                            if (!HelperModule.IsNothingOrEmptyString(TblBankFields["RECP (H)"].DefaultValue))
                            {
                                string[] tmpdefValue = TblBankFields["RECP (H)"].DefaultValue.Split(',');
                                RECP_H = tmpdefValue[0];
                                if (!dr["RECP (H)"].ToString().Equals(RECP_H, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    fferror = new FileFormatError();
                                    fferror.ColumnName = "RECP (H)";
                                    fferror.ColumnOrdinalNo = _PreviewTable.Columns["RECP (H)"].Ordinal + 1;
                                    fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09030140")
                                                            , "Header", "", "RECP (H)", RECP_H);
                                    fferror.RecordNo = RecordNumber;
                                    _ValidationErrors.Add(fferror);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        if (dr["PayType"].ToString() != string.Empty)
                        {
                            if (!HelperModule.IsNothingOrEmptyString(TblBankFields["PayType"].DefaultValue))
                            {
                                string[] tmpdefValue = TblBankFields["PayType"].DefaultValue.Split(',');
                                PAY_TYPE = tmpdefValue[0];
                                if (!dr["PayType"].ToString().Equals(PAY_TYPE, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    fferror = new FileFormatError();
                                    fferror.ColumnName = "PayType";
                                    fferror.ColumnOrdinalNo = _PreviewTable.Columns["PayType"].Ordinal + 1;
                                    fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09030140")
                                                                , "Header", "", "PayType", PAY_TYPE);
                                    fferror.RecordNo = RecordNumber;
                                    _ValidationErrors.Add(fferror);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        // A blank account number passes; a non-blank one must be numeric.
                        if ((dr["ACNO"].ToString().Trim() != string.Empty) && (!HelperModule.IsNumeric(dr["ACNO"].ToString().Trim())))
                        {
                            fferror = new FileFormatError();
                            fferror.ColumnName = "ACNO";
                            fferror.ColumnOrdinalNo = _PreviewTable.Columns["ACNO"].Ordinal + 1;
                            fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020010"), "Header", "", "ACNO");
                            fferror.RecordNo = RecordNumber;
                            _ValidationErrors.Add(fferror);
                            _ErrorAtMandatoryField = true;
                        }

                        DateTime dt;
                        // PayDate is checked twice: by a general DateTime.TryParse and by a strict
                        // YYYY-MM-DD format check. A value failing both gets two errors. The dt
                        // filled here, or by the format parse below, feeds the weekday check.
                        if (!DateTime.TryParse(dr["PayDate"].ToString(), out dt))
                        {
                            fferror = new FileFormatError();
                            fferror.ColumnName = "PayDate";
                            fferror.ColumnOrdinalNo = _PreviewTable.Columns["PayDate"].Ordinal + 1;
                            fferror.Description = string.Format("Header\tField : Pay Date must be a valid date.");
                            fferror.RecordNo = 0;
                            _ValidationErrors.Add(fferror);
                            _ErrorAtMandatoryField = true;
                        }

                        if (!HelperModule.IsDateDataType(dr["PayDate"].ToString(), "YYYY-MM-DD", false))
                        {
                            fferror = new FileFormatError();
                            fferror.ColumnName = "PayDate";
                            fferror.ColumnOrdinalNo = _PreviewTable.Columns["PayDate"].Ordinal + 1;
                            fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09030060"),
                                                    "Header", "", "PayDate", TblBankFields["PayDate"].DateFormat);
                            fferror.RecordNo = RecordNumber;
                            _ValidationErrors.Add(fferror);
                            _ErrorAtMandatoryField = true;
                        }
                        else
                        {
                            // Parses the hyphenated value into dt; a pay date of today or earlier
                            // is reported, so the payment date must lie in the future.
                            if (HelperModule.IsDateDataType(dr["PayDate"].ToString(), "-", "YYYYMMDD", ref dt, true))
                            {
                                if (DateTime.Compare(dt, DateTime.Today) <= 0)
                                {
                                    fferror = new FileFormatError();
                                    fferror.ColumnName = "PayDate";
                                    fferror.ColumnOrdinalNo = _PreviewTable.Columns["PayDate"].Ordinal + 1;
                                    fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020020"),
                                                            "Header", "", "PayDate");
                                    fferror.RecordNo = RecordNumber;
                                    _ValidationErrors.Add(fferror);
                                    _ErrorAtMandatoryField = true;
                                }
                            }

                            // Saturday and Sunday pay dates are rejected.
                            if (dt.DayOfWeek == DayOfWeek.Saturday || dt.DayOfWeek == DayOfWeek.Sunday)
                            {
                                fferror = new FileFormatError();
                                fferror.ColumnName = "PayDate";
                                fferror.ColumnOrdinalNo = _PreviewTable.Columns["PayDate"].Ordinal + 1;
                                fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020030"),
                                                        "Header", "", "PayDate");
                                fferror.RecordNo = RecordNumber;
                                _ValidationErrors.Add(fferror);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        if (dr["RECP (T)"].ToString() != string.Empty)
                        {
                            if (!HelperModule.IsNothingOrEmptyString(TblBankFields["RECP (T)"].DefaultValue))
                            {
                                string[] tmpdefValue = TblBankFields["RECP (T)"].DefaultValue.Split(',');
                                RECP_T = tmpdefValue[0];
                                if (!dr["RECP (T)"].ToString().Equals(RECP_T, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    fferror = new FileFormatError();
                                    fferror.ColumnName = "RECP (T)";
                                    fferror.ColumnOrdinalNo = _PreviewTable.Columns["RECP (T)"].Ordinal + 1;
                                    fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09030140"), "Trailer", "", "RECP (T)", RECP_T);
                                    fferror.RecordNo = RecordNumber;
                                    _ValidationErrors.Add(fferror);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                    }

                    // Pay mode is checked on every row, and errors are reported against the
                    // one-based record number.
                    if (dr["PayMode"].ToString() != string.Empty)
                    {
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["PayMode"].DefaultValue))
                        {
                            string[] tmpdefValue = TblBankFields["PayMode"].DefaultValue.Split(',');
                            PAY_MODE = tmpdefValue[0];
                            if (!dr["PayMode"].ToString().Equals(PAY_MODE, StringComparison.InvariantCultureIgnoreCase))
                            {
                                fferror = new FileFormatError();
                                fferror.ColumnName = "PayMode";
                                fferror.ColumnOrdinalNo = _PreviewTable.Columns["PayMode"].Ordinal + 1;
                                fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09030140"),
                                                        "Record", (RecordNumber + 1), "PayMode", PAY_MODE);
                                fferror.RecordNo = RecordNumber + 1;
                                _ValidationErrors.Add(fferror);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }

                    // Each row's total must carry a "+" sign. A blank sign or "-" is an error, so
                    // a row or group whose amounts net below zero fails here.
                    if ((dr["TotInvAmtSign"].ToString()).Trim() == string.Empty || (dr["TotInvAmtSign"].ToString()) == "-")
                    {
                        fferror = new FileFormatError();
                        fferror.ColumnName = "TotInvAmt";
                        fferror.ColumnOrdinalNo = _PreviewTable.Columns["TotInvAmt"].Ordinal + 1;
                        fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020070"),
                                                    "Record", (RecordNumber + 1), "TotInvAmt");
                        fferror.RecordNo = RecordNumber + 1;
                        _ValidationErrors.Add(fferror);
                        _ErrorAtMandatoryField = true;
                    }

                    // Delivery modes 0, 1 and 2 require a first address line; other modes may
                    // leave it blank.
                    if (((dr["VenAdd1"].ToString()).Trim() == string.Empty) && ((dr["DeliveryMode"].ToString()).Trim() == "0"
                        || (dr["DeliveryMode"].ToString()).Trim() == "1" || (dr["DeliveryMode"].ToString()).Trim() == "2"))
                    {
                        fferror = new FileFormatError();
                        fferror.ColumnName = "VenAdd1";
                        fferror.ColumnOrdinalNo = _PreviewTable.Columns["VenAdd1"].Ordinal + 1;
                        fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020060"),
                                                    "Record", (RecordNumber + 1), "VenAdd1");
                        fferror.RecordNo = RecordNumber + 1;
                        _ValidationErrors.Add(fferror);
                        _ErrorAtMandatoryField = true;
                    }

                    // RECP counters above 999 are rejected, which caps the row, group and position
                    // counts they hold at 999.
                    if ((dr["RECP1.2"].ToString()).Trim() != string.Empty)
                    {
                        if (double.Parse(dr["RECP1.2"].ToString()) > 999)
                        {
                            fferror = new FileFormatError();
                            fferror.ColumnName = "RECP1.2";
                            fferror.ColumnOrdinalNo = _PreviewTable.Columns["RECP1.2"].Ordinal + 1;
                            fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020040"),
                                                        "Record", (RecordNumber + 1), "RECP1.2", "999");
                            fferror.RecordNo = RecordNumber + 1;
                            _ValidationErrors.Add(fferror);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if ((dr["RECP1.3"].ToString()).Trim() != string.Empty)
                    {
                        if (double.Parse(dr["RECP1.3"].ToString()) > 999)
                        {
                            fferror = new FileFormatError();
                            fferror.ColumnName = "RECP1.3";
                            fferror.ColumnOrdinalNo = _PreviewTable.Columns["RECP1.3"].Ordinal + 1;
                            fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020040"),
                                                        "Record", (RecordNumber + 1), "RECP1.3", "999");
                            fferror.RecordNo = RecordNumber + 1;
                            _ValidationErrors.Add(fferror);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    // A non-blank delivery mode must equal, ignoring case, one of the
                    // comma-separated template defaults. Example: a default of "0,1,2" rejects
                    // "3".
                    if (dr["DeliveryMode"].ToString() != string.Empty)
                    {
                        if (TblBankFields["DeliveryMode"].DefaultValue.Length > 0)
                        {
                            string[] strVal;
                            bool IsDValid = false;
                            strVal = TblBankFields["DeliveryMode"].DefaultValue.Split(',');
                            foreach (string vla in strVal)
                            {
                                if (dr["DeliveryMode"].ToString().Equals(vla, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    IsDValid = true;
                                    break;
                                }

                            }
                            if (!IsDValid)
                            {
                                fferror = new FileFormatError();
                                fferror.ColumnName = "DeliveryMode";
                                fferror.ColumnOrdinalNo = _PreviewTable.Columns["DeliveryMode"].Ordinal + 1;
                                fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09030100"),
                                                        "Record", (RecordNumber + 1), "DeliveryMode");
                                fferror.RecordNo = RecordNumber + 1;
                                _ValidationErrors.Add(fferror);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }

                    if ((dr["RECP2.2"].ToString()).Trim() != string.Empty)
                    {
                        if (double.Parse(dr["RECP2.2"].ToString()) > 999)
                        {
                            fferror = new FileFormatError();
                            fferror.ColumnName = "RECP2.2";
                            fferror.ColumnOrdinalNo = _PreviewTable.Columns["RECP2.2"].Ordinal + 1;
                            fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020040"),
                                                        "Record", (RecordNumber + 1), "RECP2.2", "999");
                            fferror.RecordNo = RecordNumber + 1;
                            _ValidationErrors.Add(fferror);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if ((dr["RECP2.3"].ToString()).Trim() != string.Empty)
                    {
                        if (double.Parse(dr["RECP2.3"].ToString()) > 999)
                        {
                            fferror = new FileFormatError();
                            fferror.ColumnName = "RECP2.3";
                            fferror.ColumnOrdinalNo = _PreviewTable.Columns["RECP2.3"].Ordinal + 1;
                            fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020040"),
                                                        "Record", (RecordNumber + 1), "RECP2.3", "999");
                            fferror.RecordNo = RecordNumber + 1;
                            _ValidationErrors.Add(fferror);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    // Amounts are checked against their data lengths again because FormatOutput
                    // only pads and never cuts.
                    if (dr["InvAmt"].ToString().Trim() != string.Empty)
                    {
                        if ((dr["InvAmt"].ToString()).Length > TblBankFields["InvAmt"].DataLength.Value)
                        {
                            fferror = new FileFormatError();
                            fferror.ColumnName = "InvAmt";
                            fferror.ColumnOrdinalNo = _PreviewTable.Columns["InvAmt"].Ordinal + 1;
                            fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020050"),
                                                     "Record", (RecordNumber + 1), "InvAmt", TblBankFields["InvAmt"].DataLength.Value);
                            fferror.RecordNo = RecordNumber + 1;
                            _ValidationErrors.Add(fferror);
                            _ErrorAtMandatoryField = true;
                        }

                    }

                    if (dr["TotInvAmt"].ToString().Trim() != string.Empty)
                    {
                        if ((dr["TotInvAmt"].ToString()).Length > TblBankFields["TotInvAmt"].DataLength.Value)
                        {
                            fferror = new FileFormatError();
                            fferror.ColumnName = "TotInvAmt";
                            fferror.ColumnOrdinalNo = _PreviewTable.Columns["TotInvAmt"].Ordinal + 1;
                            fferror.Description = string.Format(BaseFileFormat.MsgReader.GetString("E09020050"),
                                                     "Record", (RecordNumber + 1), "TotInvAmt", TblBankFields["TotInvAmt"].DataLength.Value);
                            fferror.RecordNo = RecordNumber + 1;
                            _ValidationErrors.Add(fferror);
                            _ErrorAtMandatoryField = true;
                        }

                    }

                    // Validation on special character
                    string pattern = "[^0-9A-Za-z\\s" + Regex.Escape("@#%&*()_+;:\"'<>,.?/~`!$^[{}|\\") + "\\-\\=\\]]";
                    // The pattern matches any character other than letters, digits, whitespace and
                    // the listed punctuation, which includes hyphen, equals and closing bracket.
                    // One such character in any non-blank field of the row is an error.
                    Regex rgCheck = new Regex(pattern, RegexOptions.Compiled);
                    foreach (string key in TblBankFields.Keys)
                    {
                        if (dr[key].ToString().Trim().Length > 0)
                        {
                            if (rgCheck.IsMatch(dr[key].ToString()))
                            {
                                FileFormatError fferror1 = new FileFormatError();
                                fferror1.ColumnName = key;
                                fferror1.ColumnOrdinalNo = _PreviewTable.Columns[key].Ordinal + 1;
                                fferror1.Description = string.Format("Record: {0} Field: '{1}' contains invalid character.", (RecordNumber + 1), key);
                                fferror1.RecordNo = RecordNumber + 1;
                                _ValidationErrors.Add(fferror1);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }

                    // RecordNumber is zero-based, and detail messages add one to it.
                    RecordNumber++;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error on validating records : " + ex.Message.ToString());
            }
        }

        #endregion

        #region "File I/O"

        //Overrided by this class
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            // Writes the header, the detail rows and the trailer to _outputFile and returns
            // SaveTextToFile's result. Rows go out in table order, and a row starts a new group
            // when its RECP2.3 text differs from the previous row's. The first row of a group
            // writes the first record, a line break, then the second record; later rows of the
            // same group write only the second record.
            string strOutput = string.Empty;
            string row = string.Empty;
            int normalRowNum = 0;

            try
            {
                MasterTemplateFixed masterData;
                // Only an exact MasterTemplateFixed is accepted; comparing with GetType rejects
                // derived types as well.
                if (_objMaster.GetType() == typeof(MasterTemplateFixed))
                {
                    masterData = (MasterTemplateFixed)_objMaster;
                }
                else
                {
                    throw new Exception("Invalid Master Template");
                }


                if (Header != string.Empty)
                {
                    strOutput += Header + "\r\n";
                }
                string RECP23 = string.Empty;
                // groupRecordDone is true when a row repeats the group number of the row before it,
                // meaning it continues a group already opened in the file.
                bool groupRecordDone = false;
                bool doVPS = false;
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    row = "";
                    #region VPS Data
                    int irowCountVPS = 0;
                    groupRecordDone = false;
                    // The first row seeds RECP23 and always starts a group. After that, RECP2.3
                    // text equal to the previous row's means the row continues that group; the
                    // comparison is on text, not number.
                    if (doVPS == true)
                    {
                        if (RECP23 == dr["RECP2.3"].ToString())
                        {
                            groupRecordDone = true;
                        }
                        else
                        {
                            RECP23 = dr["RECP2.3"].ToString();
                            groupRecordDone = false;
                        }
                    }
                    else
                    {
                        doVPS = true;
                        RECP23 = dr["RECP2.3"].ToString();
                    }
                    #endregion
                    foreach (string key in TblBankFields.Keys)
                    {
                        #region VPS Data
                        if (TblBankFields[key].Detail.ToUpper() != "NO")
                        {
                            if (groupRecordDone == false)
                            {
                                // Number and Currency values are written as stored, already
                                // zero-padded by earlier steps, and other types are right-padded
                                // with spaces. The type names are compared case-sensitively here.
                                if (TblBankFields[key].DataType == "Number" ||
                                    TblBankFields[key].DataType == "Currency")
                                {
                                    row += dr[key].ToString();
                                }
                                else
                                {
                                    row += dr[key].ToString().PadRight(TblBankFields[key].DataLength.Value, ' ');
                                }
                                // irowCountVPS counts every template field, detail or not, so
                                // index 22 is the 23rd field in TblBankFields order. The
                                // first-record line ends after it, and the rest of this row forms
                                // the second record.
                                if (irowCountVPS == 22)
                                {
                                    groupRecordDone = true;  //Start of 2nd RECP
                                    row += "\r\n";
                                }
                            }
                            else
                            {
                                // Continuation rows skip the first 23 fields and emit only the
                                // second-record fields.
                                if (irowCountVPS > 22)
                                {
                                    if (TblBankFields[key].DataType == "Number" ||
                                        TblBankFields[key].DataType == "Currency")
                                    {
                                        row += dr[key].ToString();
                                    }
                                    else
                                    {
                                        row += dr[key].ToString().PadRight(TblBankFields[key].DataLength.Value, ' ');
                                    }
                                }
                            }
                        }
                        #endregion
                        irowCountVPS += 1;
                    }
                    // Rows are separated by CRLF when the template uses new lines, otherwise by
                    // its delimiter character. Nothing follows the last row, and the trailer adds
                    // its own leading CRLF.
                    if (masterData.NewLine)
                    {
                        if (normalRowNum < _PreviewTable.Rows.Count - 1)
                        {
                            strOutput += row + "\r\n";
                        }
                        else
                        {
                            strOutput += row;
                        }
                    }
                    else
                    {
                        if (normalRowNum < _PreviewTable.Rows.Count - 1)
                        {
                            strOutput += row + masterData.DelimiterCharacter;
                        }
                        else
                        {
                            strOutput += row;
                        }
                    }
                    normalRowNum++;
                }

                if (Trailer != string.Empty)
                {
                    strOutput += "\r\n" + Trailer;
                }

                if (SaveTextToFile(ref strOutput, _outputFile))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {

                throw new Exception("Error on file Generation : " + ex.Message.ToString());
            }
        }
        #endregion

        #region "Consolidation"

        /// <summary>
        /// Merges rows that share group-by values into payment groups without removing any row.
        /// Each group gets one sequence number, each member a position and the group total, and
        /// reference fields are rewritten with their append text. The table is then sorted by group
        /// and position, replaced, and run again through header, trailer, formatting and
        /// validation. Nothing happens when no group-by field is given.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> GroupByFields, List<string> ReferenceFields, List<string> AppendText)
        {
            if (GroupByFields.Count == 0)
            {
                return;
            }
            // The base call may change both lists, so they are copied into arrays only after it
            // returns.
            ValidateGroupByAndReferenceFields(ref GroupByFields, ref ReferenceFields);
            string[] strGroupfields = new string[GroupByFields.Count == 0 ? 0 : GroupByFields.Count];
            string[,] strRefFields = new string[ReferenceFields.Count == 0 ? 0 : ReferenceFields.Count, 2];
            if (ReferenceFields.Count > 0)
            {
                strRefFields[0, 0] = "";
                strRefFields[0, 1] = "";
            }

            for (int i = 0; i <= GroupByFields.Count - 1; i++)
            {
                strGroupfields[i] = GroupByFields[i];
            }

            // Each reference field pairs with the append text at the same index, and missing
            // entries get an empty prefix. Example: reference fields DocNum and InvNum with one
            // append text "A-" give prefixes "A-" and empty.
            for (int j = 0; j <= ReferenceFields.Count - 1; j++)
            {
                if (j < AppendText.Count)
                {
                    strRefFields[j, 0] = AppendText[j];
                }
                else
                {
                    strRefFields[j, 0] = "";
                }
                strRefFields[j, 1] = ReferenceFields[j];
            }
            string[] strings = new string[ReferenceFields.Count];



            try
            {

                #region Validations
                // All amounts are checked first, so a non-numeric InvAmt aborts before any column
                // is added or row changed.
                int rowN = 0;
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    rowN += 1;
                    if (dr["InvAmt"] == null)
                    {
                        throw new MagicException(string.Format(BaseFileFormat.MsgReader.GetString("E09030200"), "Record ", rowN + 1, "InvAmt"));
                    }
                    else
                    {
                        if (!decimal.TryParse(dr["InvAmt"].ToString(), out decimal num))
                        {
                            throw new MagicException(string.Format(BaseFileFormat.MsgReader.GetString("E09030020"), "Record ", rowN + 1, "InvAmt"));
                        }
                    }
                }

                // Requested names are replaced by the TblBankFields key that matches ignoring
                // case, so "docnum" becomes "DocNum"; unmatched names stay as typed and fail the
                // ContainsKey check below.
                for (int fieldPointer = 0; fieldPointer <= strGroupfields.GetUpperBound(0); fieldPointer++)
                {
                    if (strGroupfields[fieldPointer].Trim().Length != 0)
                    {
                        foreach (string key in TblBankFields.Keys)
                        {
                            if (key.ToUpper() == strGroupfields[fieldPointer].ToUpper())
                            {
                                strGroupfields[fieldPointer] = key;
                            }
                        }
                    }
                }

                foreach (string strField in strGroupfields)
                {
                    if (!TblBankFields.ContainsKey(strField))
                    {
                        throw new Exception("Group by field not defined in Master Template");
                    }
                }

                for (int fieldPointer = 0; fieldPointer <= strRefFields.GetUpperBound(0); fieldPointer++)
                {
                    if (strRefFields[fieldPointer, 1].Trim().Length != 0)
                    {
                        foreach (string key in TblBankFields.Keys)
                        {
                            if (key.ToUpper() == strRefFields[fieldPointer, 1].ToUpper())
                            {
                                strRefFields[fieldPointer, 1] = key;
                            }
                        }
                    }
                }

                // Blank reference names are skipped rather than rejected.
                for (int fieldPointer = 0; fieldPointer <= strRefFields.GetUpperBound(0); fieldPointer++)
                {
                    if (strRefFields[fieldPointer, 1].Trim().Length != 0)
                    {
                        if (!TblBankFields.ContainsKey(strRefFields[fieldPointer, 1].ToString()))
                        {
                            throw new Exception("Reference field not defined in Master Template");
                        }
                    }
                }
                #endregion
                int groupCount;
                int rowNumber;
                int i2;
                string strFilter;
                int RECP1Count = 0;
                // The view is the table's DefaultView, and AllowEdit lets the rows be changed
                // through the DataRowView entries below.
                DataView dv = _PreviewTable.DefaultView;
                dv.AllowEdit = true;
                decimal grandAmount = 0;
                //Adding additional column to know that the record got processed
                _PreviewTable.Columns.Add(new DataColumn("IsConsolidated", typeof(bool)));
                _PreviewTable.Columns["IsConsolidated"].ReadOnly = false;
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    dr["IsConsolidated"] = false;
                }
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    if (((bool)row["IsConsolidated"]))
                    {
                        continue;   //Already Consolidated
                    }
                    // Builds a RowFilter of equality terms joined by AND, one per group-by field,
                    // from this row's upper-cased values with quotes and column names escaped. The
                    // "1=1" placeholder is removed afterwards, leaving only the real terms.
                    strFilter = "1=1";
                    foreach (string strField in strGroupfields)
                    {
                        if (HelperModule.IsNothingOrEmptyString(strField))
                        {
                            continue;
                        }

                        strFilter = string.Format("{0} AND {1} = '{2}'", strFilter, HelperModule.EscapeSpecialCharsForColumnName(strField), HelperModule.EscapeSingleQuote(row[strField].ToString().ToUpper()));
                    }

                    strFilter = strFilter.Replace("1=1" + " AND ", "");

                    strFilter = strFilter.Replace("1=1", "");

                    // If no field added a term, the row is left out of any group.
                    if (strFilter == "")
                    {
                        continue;
                    }
                    // Because this is the DefaultView, the filter also narrows
                    // _PreviewTable.DefaultView until it is cleared after each group.
                    dv.RowFilter = String.Empty;
                    dv.RowFilter = strFilter;
                    groupCount = dv.Count;

                    rowNumber = 0;
                    // RECP1.2 holds the group size, RECP1.3 and RECP2.3 the group number, and
                    // RECP2.2 the position within the group. Example: a second group of three rows
                    // gets RECP1.3 and RECP2.3 of 2 and RECP2.2 of 1, 2 and 3, each zero-padded to
                    // its data length.
                    RECP1Count++;

                    i2 = RECP1Count;
                    decimal incAmount = 0;
                    foreach (DataRowView row1 in dv)
                    {
                        rowNumber += 1;
                        row1.BeginEdit();
                        row1["RECP1.1"] = "1";
                        row1["RECP1.2"] = groupCount.ToString().PadLeft(TblBankFields["RECP1.2"].DataLength.Value, '0');
                        row1["RECP1.3"] = RECP1Count.ToString().PadLeft(TblBankFields["RECP1.3"].DataLength.Value, '0');
                        row1["RECP2.1"] = "2";
                        row1["RECP2.2"] = rowNumber.ToString().PadLeft(TblBankFields["RECP2.2"].DataLength.Value, '0');
                        row1["RECP2.3"] = i2.ToString().PadLeft(TblBankFields["RECP2.3"].DataLength.Value, '0');

                        // The prefix buffers are reset for every row, so each reference cell
                        // becomes its own prefix plus its own value rather than collecting values
                        // across the group.
                        for (int fieldPointer = 0; fieldPointer <= strRefFields.GetUpperBound(0); fieldPointer++)
                        {
                            if (strRefFields[fieldPointer, 1].Trim().Length != 0)
                            {
                                strings[fieldPointer] = strRefFields[fieldPointer, 0].ToString();
                            }
                        }

                        if (row1["InvAmt"].ToString() != "")
                        {
                            row1["InvAmt"] = Convert.ToDecimal(row1["InvAmt"].ToString());
                            // The sign is flipped when the negative-payment option and the payment
                            // option disagree: option on with "+", or option off with "-". Other
                            // combinations keep the sign set earlier.
                            if (IsNegativePaymentOption && PaymentOption == "+")
                            {
                                if (row1["InvAmtSign"].ToString() == "+")
                                {
                                    row1["InvAmtSign"] = "-";
                                }
                                else if (row1["InvAmtSign"].ToString() == "-")
                                {
                                    row1["InvAmtSign"] = "+";
                                }
                            }
                            if (!IsNegativePaymentOption && PaymentOption == "-")
                            {
                                if (row1["InvAmtSign"].ToString() == "+")
                                {
                                    row1["InvAmtSign"] = "-";
                                }
                                else if (row1["InvAmtSign"].ToString() == "-")
                                {
                                    row1["InvAmtSign"] = "+";
                                }
                            }
                        }
                        // Amounts become unsigned integers as in GenerateOutputFormat, with zero
                        // stored as 0, and are then zero-padded; no dollar scaling happens here.
                        if (Convert.ToDecimal(row1["InvAmt"].ToString()) != 0)
                        {
                            row1["InvAmt"] = Math.Abs(Convert.ToDecimal(row1["InvAmt"].ToString())).ToString("#############");
                        }
                        else
                        {
                            row1["InvAmt"] = 0;
                        }
                        row1["InvAmt"] = row1["InvAmt"].ToString().PadLeft(TblBankFields["InvAmt"].DataLength.Value, '0');

                        // incAmount totals the current group and grandAmount all groups, both
                        // signed; a row with any other sign text adds nothing.
                        if ((row1["InvAmtSign"].ToString()) == "-")
                        {
                            incAmount -= Convert.ToDecimal(row1["InvAmt"].ToString());
                            grandAmount -= Convert.ToDecimal(row1["InvAmt"].ToString());
                        }
                        else if ((row1["InvAmtSign"].ToString()) == "+")
                        {
                            incAmount += Convert.ToDecimal(row1["InvAmt"].ToString());
                            grandAmount += Convert.ToDecimal(row1["InvAmt"].ToString());
                        }

                        for (int fieldPointer = 0; fieldPointer <= strRefFields.GetUpperBound(0); fieldPointer++)
                        {
                            if (strRefFields[fieldPointer, 1].Trim().Length != 0)
                            {
                                strings[fieldPointer] = strings[fieldPointer] + row1[strRefFields[fieldPointer, 1].ToString()]?.ToString();
                                row1[strRefFields[fieldPointer, 1].ToString()] = strings[fieldPointer];
                            }
                        }
                        row1["IsConsolidated"] = true;
                        row1.EndEdit();
                    }

                    // A second pass over the same filtered view writes the group total to every
                    // member, since the total is known only after the first pass. Example: members
                    // of 500 with "+" and 200 with "-" get TotInvAmt 300 with sign "+".
                    foreach (DataRowView row1 in dv)
                    {
                        row1.BeginEdit();
                        row1["TotInvAmt"] = incAmount;
                        if (incAmount >= 0)
                        {
                            row1["TotInvAmtSign"] = "+";
                        }
                        else
                        {
                            row1["TotInvAmtSign"] = "-";
                        }
                        row1["TotInvAmt"] = Math.Abs(incAmount).ToString("#############").PadLeft(TblBankFields["TotInvAmt"].DataLength.Value, '0');
                        row1.EndEdit();
                    }
                    // Clearing the filter lets the next group's filter start from the full table.
                    dv.RowFilter = String.Empty;
                }

                _PreviewTable.DefaultView.RowFilter = String.Empty;

                // After consolidation GrandNo counts groups, not rows. The grand amount is
                // formatted with plain ToString, not with the custom integer format used for the
                // row totals.
                _PreviewTable.Rows[0]["GrandNo"] = RECP1Count.ToString().PadLeft(TblBankFields["GrandNo"].DataLength.Value, '0');
                if (grandAmount >= 0)
                {
                    _PreviewTable.Rows[0]["GrandAmtSign"] = "+";
                }
                else
                {
                    _PreviewTable.Rows[0]["GrandAmtSign"] = "-";
                }
                _PreviewTable.Rows[0]["GrandAmt"] = Math.Abs(grandAmount).ToString().PadLeft(TblBankFields["GrandAmt"].DataLength.Value, '0');

                _PreviewTable.DefaultView.RowFilter = String.Empty;

                // The expression columns turn the padded text counters into integers so the sort
                // is numeric, putting group 10 after group 9. The sorted view is copied to a new
                // table and the helper columns are dropped from the copy. The copy then replaces
                // _PreviewTable, so later code sees rows in group order.
                _PreviewTable.Columns.Add(new DataColumn("RECP23", typeof(int)));
                _PreviewTable.Columns.Add(new DataColumn("RECP22", typeof(int)));
                _PreviewTable.Columns["RECP23"].Expression = "Convert([RECP2.3], 'System.Int32')";
                _PreviewTable.Columns["RECP22"].Expression = "Convert([RECP2.2], 'System.Int32')";
                DataView dvRecp = _PreviewTable.DefaultView;
                dvRecp.Sort = "RECP23 ASC, RECP22 ASC";
                DataTable dtTemporary = dvRecp.ToTable();
                dtTemporary.Columns.Remove("RECP22");
                dtTemporary.Columns.Remove("RECP23");
                dtTemporary.Columns.Remove("IsConsolidated");
                _PreviewTable = dtTemporary;
                dtTemporary.Dispose();


                //For Validation
                ValidationErrors.Clear();
                // The header and trailer are regenerated from the new table's first row, then
                // FormatOutput pads the fields and the three validators refill the cleared error
                // list.
                GenerateHeader();
                GenerateTrailer();
                FormatOutput();

                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();

                // Consolidation keeps every row, so the total and consolidated counts both equal
                // the row count.
                _totalRecordCount = _PreviewTable.Rows.Count;
                _consolidatedRecordCount = _PreviewTable.Rows.Count;
            }
            catch (MagicException ex)
            {
                throw new MagicException(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error on Consolidating records : " + ex.Message.ToString());
            }
            finally
            {
                // On success the replacement table has no helper column; this removes it from the
                // original table when an exception left it there.
                if (_PreviewTable.Columns.Contains("IsConsolidated"))
                {
                    _PreviewTable.Columns.Remove("IsConsolidated");
                }
            }

        }

        #endregion

        #region "Helpers"

        /// <summary>
        /// Collects distinct vendors from the table. Each row gives its code and names, and a
        /// VenName1 longer than its data length is split into two lines, both in the returned entry
        /// and in the row itself.
        /// </summary>
        private System.Collections.ArrayList GetVendorList()
        {
            System.Collections.ArrayList vendorList = new System.Collections.ArrayList();
            Vendor vendor;

            string[] strVenName = new string[2];

            foreach (DataRow dr in _PreviewTable.Rows)
            {
                vendor.venCode = string.Empty; vendor.venName1 = string.Empty; vendor.venName2 = string.Empty;
                vendor.venCode = dr["VenCode"].ToString();
                if ((dr["VenName1"].ToString()).Length > TblBankFields["VenName1"].DataLength.Value)
                {
                    strVenName = SplitVenName(dr["VenName1"].ToString(), TblBankFields["VenName1"].DataLength.Value);
                    vendor.venName1 = strVenName[0]; vendor.venName2 = strVenName[1];
                    dr["VenName1"] = strVenName[0];
                    dr["VenName2"] = strVenName[1];
                }
                else
                {
                    vendor.venName1 = dr["VenName1"].ToString();
                    if (dr["VenName2"].ToString() != string.Empty)
                    {
                        vendor.venName2 = dr["VenName2"].ToString();
                    }
                }
                // Struct equality makes this lookup compare the code and both name lines, so only
                // the first occurrence of each combination is added.
                if (vendorList.IndexOf(vendor) == -1)
                {
                    vendorList.Add(vendor);
                }
            }

            return vendorList;
        }

        /// <summary>
        /// Splits a name at spaces into two lines. Words go into the first line while the
        /// space-joined text stays within StringLength, and the word that would overflow goes into
        /// the second line with every word after it. The second line has no length limit. Example
        /// with StringLength 20: "ALPHA BETA GAMMA DELTA" gives "ALPHA BETA GAMMA" and "DELTA".
        /// </summary>
        private string[] SplitVenName(string VenName, int StringLength)
        {
            string[] Venames;
            string[] strV = new string[2];
            int y = 0; strV[0] = string.Empty; strV[1] = string.Empty;

            Venames = VenName.Split(' ');
            for (int i = 0; i <= Venames.Length - 1; i++)
            {
                if (Venames[i].Length <= StringLength)
                {
                    if (strV[0] == string.Empty)
                    {
                        strV[0] = Venames[i];
                    }
                    else
                    {
                        if ((strV[0] + " " + Venames[i]).Length <= StringLength)
                        {
                            strV[0] = strV[0] + " " + Venames[i];
                        }
                        else
                        {
                            y = i;
                            break;
                        }
                    }
                }
            }

            for (int j = y; j <= Venames.Length - 1; j++)
            {
                if (strV[1] == string.Empty)
                {
                    strV[1] = Venames[j];
                }
                else
                {
                    strV[1] = strV[1] + " " + Venames[j];
                }
            }

            return strV;
        }


        #endregion

    }
}
