/*
 * Turns a preview table into a comma-separated FPS payment file. The first row supplies the header
 * values and every row supplies one payment record. FormatOutput pads bank numbers and fills in
 * blank beneficiary IDs. ValidateMandatoryFields and Validate add entries to _ValidationErrors and
 * set _ErrorAtMandatoryField, and Validate also rewrites dates and amounts in place.
 * GenerateOutputFormat scales and reformats amounts before writing. GenerateConsolidatedData swaps
 * the table for grouped rows and runs formatting and the validations again on the result.
 * GenerateFile writes a quoted header line and one line per row, and can pass the text to GnuPG,
 * deleting the unencrypted copy once that call returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat;

/// <summary>
/// Header values come only from the first preview row, while record columns come from every row.
/// The field names used here serve both as column names of _PreviewTable and as keys into
/// TblBankFields.
/// </summary>
public class FPSFormat : BaseFileFormat
{
    private DataTable _tblPayment;

    private DataTable _tblPaymentSrc;

    public const string OutputFormatString = "FPS";

    /// <summary>
    /// Nothing in this class assigns it, so IsSameDateValue reports true here.
    /// </summary>
    private static bool _IsSameDateValue = true;

    /// <summary>
    /// The nine record columns a user may edit. The trim, group-by and body lists below hold the
    /// same nine names in the same order.
    /// </summary>
    private static string[] _editableFields = new string[9]
    {
        "Beneficiary / Debtor ID", "Counter Party Name", "Bank Number", "Account Number", "Transaction Amount",
        "Our Reference", "Message to Beneficiary", "Email Address", "Notification Detail"
    };

    /// <summary>
    /// Returned through AmountFieldName. Validate and GenerateOutputFormat rewrite its text, and
    /// GenerateConsolidatedData passes it to the grouping helper as the amount column.
    /// </summary>
    private static string _amountFieldName = "Transaction Amount";

    private static string[] _autoTrimmableFields = new string[9]
    {
        "Beneficiary / Debtor ID", "Counter Party Name", "Bank Number", "Account Number", "Transaction Amount",
        "Our Reference", "Message to Beneficiary", "Email Address", "Notification Detail"
    };

    /// <summary>
    /// Serves both ValidGroupByFields and ValidReferenceFields, so any of the nine record columns
    /// can be used to group or to reference.
    /// </summary>
    private static string[] _validgroupbyFields = new string[9]
    {
        "Beneficiary / Debtor ID", "Counter Party Name", "Bank Number", "Account Number", "Transaction Amount",
        "Our Reference", "Message to Beneficiary", "Email Address", "Notification Detail"
    };

    /// <summary>
    /// Header columns in the order GenerateHeader writes them, each read from the first row only.
    /// </summary>
    private static string[] _headerfields = new string[11]
    {
        "Payment Mode", "Payment Date", "Currency", "Principal Account Number", "Principal Reference",
        "Instruction Remarks", "Purpose of Transfer", "Charges Borne By", "Charge Account", "Security Group",
        "Template Name"
    };

    /// <summary>
    /// Record columns in the order GenerateFile writes them on each body line.
    /// </summary>
    private static string[] _fieldsBody = new string[9]
    {
        "Beneficiary / Debtor ID", "Counter Party Name", "Bank Number", "Account Number", "Transaction Amount",
        "Our Reference", "Message to Beneficiary", "Email Address", "Notification Detail"
    };

    public static bool IsSameDateValue => _IsSameDateValue;

    protected override string[] AutoTrimmableFields => _autoTrimmableFields;

    public static string[] EditableFields => _editableFields;

    protected override string AmountFieldName => _amountFieldName;

    protected override string FileFormatName => "FPS";

    protected override string[] ValidGroupByFields => _validgroupbyFields;

    protected override string[] ValidReferenceFields => _validgroupbyFields;

    /// <summary>
    /// Builds _Header from the first row as the 11 header values, each in double quotes, separated
    /// by commas and ended by CRLF; GenerateFile calls this before writing the body.
    /// </summary>
    protected override void GenerateHeader()
    {
        // Cleared first so that a second call starts a fresh header instead of appending to the
        // previous one.
        _Header = string.Empty;
        string quote = "\"";
        IEnumerator enumerator = default(IEnumerator);
        try
        {
            // Only the first row is read. An empty table skips the loop and leaves the header as a
            // bare line break.
            enumerator = _PreviewTable.Rows.GetEnumerator();
            if (enumerator.MoveNext())
            {
                DataRow firstRow = (DataRow)enumerator.Current;
                string[] headerFields = _headerfields;
                foreach (string key in headerFields)
                {
                    // Every value is wrapped in double quotes whatever enclosure the master
                    // template sets, and a DBNull value concatenates as empty, giving "". For
                    // example, the values A and B produce "A","B".
                    _Header = _Header + quote + firstRow[key] + quote;
                    _Header += ",";
                }

                // Removes the comma left after the last of the 11 fields.
                if (_Header.EndsWith(","))
                {
                    _Header = _Header.Substring(0, _Header.Length - 1);
                }
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }

        // The line break is added even when there are no rows, so the body text GenerateFile
        // appends always starts on a new line.
        _Header += "\r\n";
    }

    /// <summary>
    /// Writes ValueDate into the first row's Payment Date, formatted with the bank field's date
    /// pattern. An empty table returns without changes.
    /// </summary>
    protected override void ApplyValueDate()
    {
        try
        {
            IEnumerator enumerator = default(IEnumerator);
            try
            {
                enumerator = _PreviewTable.Rows.GetEnumerator();
                if (!enumerator.MoveNext())
                {
                    return;
                }

                DataRow dataRow = (DataRow)enumerator.Current;
                // Bank patterns use upper-case D and Y, which .NET custom formats don't read as
                // day and year. Lowering them turns DD/MM/YYYY into dd/MM/yyyy while MM stays as
                // month, and en-US culture makes '/' come out as a slash.
                dataRow["Payment Date"] = ValueDate.ToString(TblBankFields["Payment Date"].DateFormat
                        .Replace("D", "d").Replace("Y", "y"),
                    HelperModule.enUSCulture);
            }
            finally
            {
                if (enumerator is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            // Any failure in the field lookup or the formatting surfaces as a MagicException that
            // carries the original message.
            throw new Common.MyException.MagicException($"Error on Applying Value Date: {ex.Message}");
        }
    }

    /// <summary>
    /// Prepares record columns before validation: it zero-pads non-blank Bank Numbers and gives
    /// each blank Beneficiary / Debtor ID a generated value.
    /// </summary>
    protected override void FormatOutput()
    {
        int rowIndex = 0;
        long generatedIdCount = 0L;
        try
        {
            // Rows are reached through rowIndex, which advances once per loop pass and so always
            // points at the current row.
            foreach (DataRow _ in _PreviewTable.Rows)
            {
                if (Operators.CompareString(_PreviewTable.Rows[rowIndex]["Bank Number"].ToString().Trim(),
                        string.Empty, false) != 0)
                {
                    // Left-pads with zeros to the bank field's DataLength, so with length 3 the
                    // value 7 becomes 007. Longer values stay whole because PadLeft never
                    // truncates, and blank numbers stay blank.
                    _PreviewTable.Rows[rowIndex]["Bank Number"] = _PreviewTable.Rows[rowIndex]["Bank Number"].ToString().Trim()
                        .PadLeft((int)TblBankFields["Bank Number"].DataLength, '0');
                }

                if (Operators.CompareString(_PreviewTable.Rows[rowIndex]["Beneficiary / Debtor ID"].ToString().Trim(),
                        string.Empty, false) == 0)
                {
                    // The counter counts only the rows it fills. The first blank ID becomes
                    // A0000001 and the next A0000002, even when rows with their own IDs lie
                    // between them. A generated ID that equals a typed one is reported later by
                    // the uniqueness check in Validate.
                    generatedIdCount++;
                    _PreviewTable.Rows[rowIndex]["Beneficiary / Debtor ID"] = $"A{generatedIdCount:0000000}";
                }

                rowIndex++;
            }
        }
        finally
        {
        }
    }

    /// <summary>
    /// Reports required values that are missing. Four header fields are checked on the first row
    /// and Transaction Amount on every row, unless the first row names a Template Name.
    /// </summary>
    protected override void ValidateMandatoryFields()
    {
        var rowIndex = 0;
        var isTemplateNameProvided = false;
        try
        {
            // Rows[0] throws on an empty table, and the catch below turns that into a
            // MagicException. A non-empty Template Name on the first row turns off every check in
            // this method.
            if (Operators.CompareString(_PreviewTable.Rows[0]["Template Name"].ToString(), string.Empty, false) !=
                0)
            {
                isTemplateNameProvided = true;
            }

            var headerMandatoryFields = new[]
            {
                "Payment Mode",
                "Currency",
                "Principal Account Number",
                "Purpose of Transfer"
            };
            // Header errors carry record number 0 and the column's 1-based ordinal, formatted
            // through message E09050010 with the word Header.
            foreach (var field in headerMandatoryFields)
            {
                // The non-short-circuit & evaluates both sides, but an error is added only when
                // the value is empty and no Template Name was given.
                if (HelperModule.IsNothingOrEmptyString(_PreviewTable.Rows[0][field].ToString()) &
                    !isTemplateNameProvided)
                {
                    AddValidationError(field, _PreviewTable.Columns[field].Ordinal + 1,
                        string.Format(MsgReader.GetString("E09050010"), "Header",
                            _PreviewTable.Columns[field].Ordinal + 1, field, "'Template Name' is not provided"), 0,
                        true);
                }
            }

            // Each row's Transaction Amount is required, and errors carry rowIndex + 1, so the
            // first row is record 1.
            foreach (DataRow _ in _PreviewTable.Rows)
            {
                // The array is rebuilt on every pass and holds only Transaction Amount.
                var recordMandatoryFields = new[]
                {
                    "Transaction Amount"
                };
                foreach (var field in recordMandatoryFields)
                {
                    if (HelperModule.IsNothingOrEmptyString(_PreviewTable.Rows[rowIndex][field].ToString()) &
                        !isTemplateNameProvided)
                    {
                        AddValidationError(field, _PreviewTable.Columns[field].Ordinal + 1,
                            string.Format(MsgReader.GetString("E09050010"), "Record",
                                _PreviewTable.Columns[field].Ordinal + 1, field, "'Template Name' is not provided"),
                            rowIndex + 1, true);
                    }
                }

                rowIndex++;
            }
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            throw new Common.MyException.MagicException(
                "Error on validating Mandatory Fields: " + ex.Message);
        }
    }

    /// <summary>
    /// Checks every row's content against the bank rules. Each failure adds a FileFormatError with
    /// a 1-based record number and sets _ErrorAtMandatoryField. Along the way it normalises Payment
    /// Date separators and rewrites Transaction Amount to a fixed number of decimals.
    /// </summary>
    protected override void Validate()
    {
        var headerValue = string.Empty;
        var recordNo = 0;
        var currency = string.Empty;
        // Each character-class pattern reports a forbidden character when it matches anywhere in
        // the value. The patterns are built once per Validate call and shared by all rows.
        var nonAlphanumericRegex = new Regex("[^0-9A-Za-z]", RegexOptions.Compiled);
        var nonLetterRegex = new Regex("[^A-Za-z]", RegexOptions.Compiled);
        var nonDigitRegex = new Regex("[^0-9]", RegexOptions.Compiled);
        var emailRegex = new Regex("\\w+([-+.']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*", RegexOptions.Compiled);
        // Matches a double quote, pipe, backslash, square bracket or caret, none of which
        // Beneficiary / Debtor ID may contain.
        var invalidIdCharRegex = new Regex("[\"|\\\\\\[\\]\\^]", RegexOptions.Compiled);
        // Security Group may hold only letters, digits, underscore and space.
        var securityGroupRegex = new Regex("[^0-9a-zA-Z_ ]", RegexOptions.Compiled);
        try
        {
            foreach (DataRow dataRow in _PreviewTable.Rows)
            {
                try
                {
                    // Empty, null or DBNull values in every bank field become empty strings, so
                    // the ToString comparisons below see "" rather than DBNull.
                    IEnumerator fieldEnumerator = TblBankFields.Keys.GetEnumerator();
                    while (fieldEnumerator.MoveNext())
                    {
                        var field = (string)fieldEnumerator.Current;
                        if (HelperModule.IsNothingOrEmptyString(RuntimeHelpers.GetObjectValue(dataRow[field])))
                        {
                            dataRow[field] = "";
                        }

                        if (dataRow[field] == DBNull.Value)
                        {
                            dataRow[field] = "";
                        }
                    }
                }
                finally
                {
                }

                // Header fields are validated on the first row only, matching GenerateHeader,
                // which writes only that row's header values.
                if (recordNo == 0)
                {
                    if (Operators.CompareString(dataRow["Payment Mode"].ToString(), string.Empty, false) !=
                        0)
                    {
                        if ((recordNo == 0) | (Operators.CompareString(headerValue, string.Empty, false) == 0))
                        {
                            headerValue = dataRow["Payment Mode"].ToString();
                        }

                        var isValidPaymentMode = false;
                        // DefaultValue holds the permitted values as a comma list, and when it is
                        // empty the value isn't checked. The match ignores case, but Split doesn't
                        // trim spaces, so with the list MODE1,MODE2 the value mode2 passes while a
                        // list written as MODE1, MODE2 rejects MODE2.
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Payment Mode"].DefaultValue) &&
                            (TblBankFields["Payment Mode"].DefaultValue.Length > 0))
                        {
                            var allowedValues = TblBankFields["Payment Mode"].DefaultValue.Split(',');
                            foreach (var allowedValue in allowedValues)
                            {
                                if (!dataRow["Payment Mode"].ToString()
                                        .Equals(allowedValue, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    continue;
                                }

                                isValidPaymentMode = true;
                                break;
                            }

                            if (!isValidPaymentMode)
                            {
                                _ValidationErrors.Add(new FileFormatError
                                {
                                    ColumnName = "Payment Mode",
                                    ColumnOrdinalNo = _PreviewTable.Columns["Payment Mode"].Ordinal + 1,
                                    Description = "Record: " + (recordNo + 1) +
                                                  " Field: 'Payment Mode' is not a valid " +
                                                  "Payment " + "Mode" + ".",
                                    RecordNo = recordNo + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }

                    // For a non-blank date, dashes and dots become slashes, so DD-MM-YYYY turns
                    // into DD/MM/YYYY. The same rewrite is repeated below for every row.
                    if ((Operators.CompareString(dataRow["Payment Date"].ToString().Trim(),
                            string.Empty, false) != 0) &
                        (~Strings.InStr(dataRow["Payment Date"].ToString(), "/") != 0))
                    {
                        dataRow["Payment Date"] = dataRow["Payment Date"].ToString().Replace("-", "/")
                            .Replace(".", "/");
                    }

                    // Currency uses the same comma-list test as Payment Mode.
                    if (Operators.CompareString(dataRow["Currency"].ToString(), string.Empty, false) != 0)
                    {
                        if ((recordNo == 0) | (Operators.CompareString(headerValue, string.Empty, false) == 0))
                        {
                            headerValue = dataRow["Currency"].ToString();
                        }

                        // Kept for the amount checks of all later rows, so only the first row's
                        // Currency decides the decimal rule. When it is blank, every row falls
                        // under the two-decimal rule.
                        currency = dataRow["Currency"].ToString();
                        var isValidCurrency = false;
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue) &&
                            (TblBankFields["Currency"].DefaultValue.Length > 0))
                        {
                            var allowedValues = TblBankFields["Currency"].DefaultValue.Split(',');
                            foreach (var allowedValue in allowedValues)
                            {
                                if (!dataRow["Currency"].ToString()
                                        .Equals(allowedValue, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    continue;
                                }

                                isValidCurrency = true;
                                break;
                            }

                            if (!isValidCurrency)
                            {
                                _ValidationErrors.Add(new FileFormatError
                                {
                                    ColumnName = "Currency",
                                    ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1,
                                    Description = "Record: " + (recordNo + 1) +
                                                  " Field: 'Currency' is not a valid " + "Currency" + ".",
                                    RecordNo = recordNo + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }

                    // Purpose of Transfer uses the same comma-list test against its bank field's
                    // DefaultValue.
                    if (Operators.CompareString(dataRow["Purpose of Transfer"].ToString(), string.Empty, false) !=
                        0)
                    {
                        if ((recordNo == 0) | (Operators.CompareString(headerValue, string.Empty, false) == 0))
                        {
                            headerValue = dataRow["Purpose of Transfer"].ToString();
                        }

                        var isValidPurpose = false;
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Purpose of Transfer"]
                                .DefaultValue) &&
                            (TblBankFields["Purpose of Transfer"].DefaultValue.Length > 0))
                        {
                            var allowedValues = TblBankFields["Purpose of Transfer"].DefaultValue.Split(',');
                            foreach (var allowedValue in allowedValues)
                            {
                                if (!dataRow["Purpose of Transfer"].ToString()
                                        .Equals(allowedValue, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    continue;
                                }

                                isValidPurpose = true;
                                break;
                            }

                            if (!isValidPurpose)
                            {
                                _ValidationErrors.Add(new FileFormatError
                                {
                                    ColumnName = "Purpose of Transfer",
                                    ColumnOrdinalNo =
                                        _PreviewTable.Columns["Purpose of Transfer"].Ordinal + 1,
                                    Description = "Record: " + (recordNo + 1) +
                                                  " Field: 'Purpose of Transfer' is not a valid " +
                                                  "Purpose of Transfer" + ".",
                                    RecordNo = recordNo + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }

                    // Charges Borne By uses the same comma-list test; later it is also limited to
                    // letters only.
                    if (Operators.CompareString(dataRow["Charges Borne By"].ToString(), string.Empty, false) !=
                        0)
                    {
                        if ((recordNo == 0) | (Operators.CompareString(headerValue, string.Empty, false) == 0))
                        {
                            headerValue = dataRow["Charges Borne By"].ToString();
                        }

                        var isValidChargesBorneBy = false;
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Charges Borne By"].DefaultValue) &&
                            (TblBankFields["Charges Borne By"].DefaultValue.Length > 0))
                        {
                            var allowedValues = TblBankFields["Charges Borne By"].DefaultValue.Split(',');
                            foreach (var allowedValue in allowedValues)
                            {
                                if (!dataRow["Charges Borne By"].ToString()
                                        .Equals(allowedValue, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    continue;
                                }

                                isValidChargesBorneBy = true;
                                break;
                            }

                            if (!isValidChargesBorneBy)
                            {
                                _ValidationErrors.Add(new FileFormatError
                                {
                                    ColumnName = "Charges Borne By",
                                    ColumnOrdinalNo = _PreviewTable.Columns["Charges Borne By"].Ordinal + 1,
                                    Description = "Record: " + (recordNo + 1) +
                                                  " Field: 'Charges Borne By' is not a valid " +
                                                  "Charges" + " " + "Borne By" + ".",
                                    RecordNo = recordNo + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }

                    if (Operators.CompareString(dataRow["Security Group"].ToString().Trim(),
                            string.Empty, false) != 0)
                    {
                        if ((recordNo == 0) | (Operators.CompareString(headerValue, string.Empty, false) == 0))
                        {
                            headerValue = dataRow["Security Group"].ToString();
                        }

                        // A value with any character outside letters, digits, underscore and space
                        // is reported, except the exact strings N/A and n/a. The comparison is
                        // case-sensitive, so N/a is still reported.
                        if (securityGroupRegex.IsMatch(dataRow["Security Group"].ToString()) &
                            (Operators.CompareString(dataRow["Security Group"].ToString(), "N/A", false) !=
                             0) & (Operators.CompareString(dataRow["Security Group"].ToString(), "n/a", false) !=
                                   0))
                        {
                            _ValidationErrors.Add(new FileFormatError
                            {
                                ColumnName = "Security Group",
                                ColumnOrdinalNo = _PreviewTable.Columns["Security Group"].Ordinal + 1,
                                Description = string.Format(MsgReader.GetString("E09060020"), "Record", recordNo + 1,
                                    "Security Group"),
                                RecordNo = recordNo + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }
                }

                // Blank IDs skip both checks. In GenerateConsolidatedData, FormatOutput runs first
                // and fills them.
                if (Operators.CompareString(dataRow["Beneficiary / Debtor ID"].ToString(), "", false) != 0)
                {
                    var isDuplicate = false;
                    var otherIndex = -1;
                    try
                    {
                        // Compares this row against every row. For n rows that means n²
                        // comparisons, and both rows of a duplicated pair get an error. The
                        // comparison is ordinal and case-sensitive, so A1 and a1 are distinct.
                        IEnumerator rowEnumerator = _PreviewTable.Rows.GetEnumerator();
                        while (rowEnumerator.MoveNext())
                        {
                            var otherRow = (DataRow)rowEnumerator.Current;
                            otherIndex++;
                            if ((otherIndex == recordNo) || !dataRow["Beneficiary / Debtor ID"].ToString()
                                    .Equals(otherRow["Beneficiary / Debtor ID"].ToString()))
                            {
                                continue;
                            }

                            isDuplicate = true;
                            break;
                        }
                    }
                    finally
                    {
                    }

                    if (isDuplicate)
                    {
                        _ValidationErrors.Add(new FileFormatError
                        {
                            ColumnName = "Beneficiary / Debtor ID",
                            ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary / Debtor ID"].Ordinal + 1,
                            Description = "Record: " + (recordNo + 1) + " Field: 'Beneficiary / Debtor ID'" +
                                          " must be unique.",
                            RecordNo = recordNo + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }

                    if (invalidIdCharRegex.IsMatch(dataRow["Beneficiary / Debtor ID"].ToString()))
                    {
                        _ValidationErrors.Add(new FileFormatError
                        {
                            ColumnName = "Beneficiary / Debtor ID",
                            ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary / Debtor ID"].Ordinal + 1,
                            Description = "Record: " + (recordNo + 1) + " Field: 'Beneficiary / Debtor ID'" +
                                          " contains" + " " + "invalid characters" + ".",
                            RecordNo = recordNo + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }
                }

                // Repeats the date rewrite for every row. On the first row the value is already
                // slash-separated, so it passes through unchanged.
                if ((Operators.CompareString(dataRow["Payment Date"].ToString().Trim(), string.Empty, false) !=
                     0) & (~Strings.InStr(dataRow["Payment Date"].ToString(), "/") != 0))
                {
                    dataRow["Payment Date"] = dataRow["Payment Date"].ToString().Replace("-", "/")
                        .Replace(".", "/");
                }

                if (Operators.CompareString(dataRow["Transaction Amount"].ToString(), "", false) != 0)
                {
                    // TryParse uses the current culture. A zero or negative amount is reported but
                    // is still formatted by the steps below.
                    if (decimal.TryParse(dataRow["Transaction Amount"].ToString(), out var amount))
                    {
                        if (decimal.Compare(amount, decimal.Zero) <= 0)
                        {
                            _ValidationErrors.Add(new FileFormatError
                            {
                                ColumnName = "Transaction Amount",
                                ColumnOrdinalNo = _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                Description = string.Format(MsgReader.GetString("E09050080"), "Record",
                                    recordNo + 1, "Transaction Amount"),
                                RecordNo = recordNo + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }

                        // When the first row's currency is KWD, 12.5 becomes 12.500 and 1.2345 is
                        // reported.
                        var currencyCode = currency.ToUpper();
                        if (Operators.CompareString(currencyCode, "KWD", false) == 0)
                        {
                            if (NumberOfDecimalPlaces(dataRow["Transaction Amount"].ToString()) <= 3)
                            {
                                dataRow["Transaction Amount"] = amount.ToString("###########0.000");
                            }
                            else
                            {
                                _ValidationErrors.Add(new FileFormatError
                                {
                                    ColumnName = "Transaction Amount",
                                    ColumnOrdinalNo =
                                        _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                    Description = "Record: " + (recordNo + 1) +
                                                  " Field: 'Transaction Amount' is not a valid format, three" +
                                                  " " + "decimal places required.",
                                    RecordNo = recordNo + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                        }
                        else if ((Operators.CompareString(currencyCode, "JPY", false) == 0) |
                                 (Operators.CompareString(currencyCode, "KRW", false) == 0) |
                                 (Operators.CompareString(currencyCode, "IDR", false) == 0) |
                                 (Operators.CompareString(currencyCode, "ARS", false) == 0))
                        {
                            // An amount with a fractional part is reported for these currencies.
                            // A whole amount, such as "100.00" written by GenerateOutputFormat, is
                            // rewritten with no decimals.
                            if (decimal.Truncate(amount) != amount)
                            {
                                _ValidationErrors.Add(new FileFormatError
                                {
                                    ColumnName = "Transaction Amount",
                                    ColumnOrdinalNo =
                                        _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                    Description = "Record: " + (recordNo + 1) +
                                                  " Field: 'Transaction Amount' is not a valid format, no" +
                                                  " " + "decimal places required.",
                                    RecordNo = recordNo + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                            else
                            {
                                dataRow["Transaction Amount"] = amount.ToString("###########0");
                            }
                        }
                        else if (NumberOfDecimalPlaces(dataRow["Transaction Amount"].ToString()) <= 2)
                        {
                            dataRow["Transaction Amount"] = amount.ToString("###########0.00");
                        }
                        else
                        {
                            _ValidationErrors.Add(new FileFormatError
                            {
                                ColumnName = "Transaction Amount",
                                ColumnOrdinalNo =
                                    _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                                Description = "Record: " + (recordNo + 1) +
                                              " Field: 'Transaction Amount' is not a valid format, two decimal" +
                                              " " + "places required.",
                                RecordNo = recordNo + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    else
                    {
                        // Text that doesn't parse as a decimal, such as 12a, is reported.
                        _ValidationErrors.Add(new FileFormatError
                        {
                            ColumnName = "Transaction Amount",
                            ColumnOrdinalNo = _PreviewTable.Columns["Transaction Amount"].Ordinal + 1,
                            Description = "Record: " + (recordNo + 1) + " Field: 'Transaction Amount' is not a" +
                                          " " + "valid Transaction Amount" + ".",
                            RecordNo = recordNo + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }
                }

                if (Operators.CompareString(dataRow["Email Address"].ToString(), string.Empty, false) != 0)
                {
                    // A leading or trailing semicolon is reported on its own, and the address
                    // check runs only when neither is present.
                    if (dataRow["Email Address"].ToString().StartsWith(";") |
                        dataRow["Email Address"].ToString().EndsWith(";"))
                    {
                        _ValidationErrors.Add(new FileFormatError
                        {
                            ColumnName = "Email Address",
                            ColumnOrdinalNo = _PreviewTable.Columns["Email Address"].Ordinal + 1,
                            Description = "Record: " + (recordNo + 1) +
                                          " Field: 'Email Address' Semicolon(;) should not be inputted as" +
                                          " first or" + " " + "last character of this field",
                            RecordNo = recordNo + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }
                    else
                    {
                        var allEmailsValid = true;
                        var emails = dataRow["Email Address"].ToString().Split(';');
                        foreach (var email in emails)
                        {
                            // The pattern is not anchored, so an entry passes when it merely
                            // contains an address-shaped part. An empty entry from ;; fails, since
                            // the pattern needs word characters on both sides of @.
                            if (emailRegex.IsMatch(email))
                            {
                                continue;
                            }

                            allEmailsValid = false;
                            break;
                        }

                        if (!allEmailsValid)
                        {
                            _ValidationErrors.Add(new FileFormatError
                            {
                                ColumnName = "Email Address",
                                ColumnOrdinalNo = _PreviewTable.Columns["Email Address"].Ordinal + 1,
                                Description = "Record: " + (recordNo + 1) + " Field: 'Email Address' is not" +
                                              " a" + " " + "valid Email Address" + ".",
                                RecordNo = recordNo + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }
                }

                if (Operators.CompareString(dataRow["Notification Detail"].ToString().Trim(), string.Empty, false) !=
                    0)
                {
                    var isTooLong = false;
                    // The limit is counted as lines of 80 characters. More than 5000 characters
                    // fails at once. Text with line breaks is split on \n, and each line longer
                    // than 80 characters adds one extra line for every further 80 characters.
                    if (dataRow["Notification Detail"].ToString().Length <= 5000)
                    {
                        if (dataRow["Notification Detail"].ToString().Contains("\r\n") |
                            dataRow["Notification Detail"].ToString().Contains("\r") |
                            dataRow["Notification Detail"].ToString().Contains("\n"))
                        {
                            var lines = dataRow["Notification Detail"].ToString().Split('\n');
                            if (lines.Length > 5000)
                            {
                                isTooLong = true;
                            }
                            else if (lines.Length > 1)
                            {
                                short lineIndex = 0;
                                var extraLines = 0;
                                unchecked
                                {
                                    object totalLines = 0;
                                    while (!isTooLong && (lineIndex < lines.Length))
                                    {
                                        if (lines[lineIndex].Length > 80)
                                        {
                                            // Counts wrapped lines. A 170-character line gives 2
                                            // extra (170 > 80, then 90 > 80, then 10 stops), so
                                            // together with itself it counts as 3 lines.
                                            for (var remaining = (short)lines[lineIndex].Length; 80 < remaining; remaining -= 80)
                                            {
                                                extraLines++;
                                            }

                                            lineIndex++;
                                        }
                                        else
                                        {
                                            lineIndex++;
                                        }
                                    }

                                    // totalLines stays 0 when no line exceeds 80 characters, so
                                    // only text with wrapping can reach the 5000 comparison.
                                    if (extraLines != 0)
                                    {
                                        totalLines = extraLines + lines.Length;
                                    }

                                    if (Operators.ConditionalCompareObjectGreater(totalLines, 5000, false))
                                    {
                                        isTooLong = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        isTooLong = true;
                    }

                    if (isTooLong)
                    {
                        _ValidationErrors.Add(new FileFormatError
                        {
                            ColumnName = "Notification Detail",
                            ColumnOrdinalNo = _PreviewTable.Columns["Notification Detail"].Ordinal + 1,
                            Description = string.Format(MsgReader.GetString("E09020040"), "Record", recordNo + 1,
                                "Notification Detail", "5000 lines of 80 characters"),
                            RecordNo = recordNo + 1
                        });
                        _ErrorAtMandatoryField = true;
                    }
                }

                try
                {
                    var fieldEnumerator = TblBankFields.Keys.GetEnumerator();
                    while (fieldEnumerator.MoveNext())
                    {
                        var field = fieldEnumerator.Current;
                        // The first branch takes the fields named in this list, compared exactly
                        // and case-sensitively, plus Instruction Remarks, and allows only
                        // printable ASCII from space to tilde. Of the other fields, only
                        // Notification Detail is checked, and it may also contain line breaks.
                        if (!((Operators.CompareString(field, "Payment Mode", false) != 0) &
                              (Operators.CompareString(field, "Currenecy", false) != 0) &
                              (Operators.CompareString(field, "Principal Reference", false) != 0) &
                              (Operators.CompareString(field, "Template Name", false) != 0) &
                              (Operators.CompareString(field, "Beneficiary / Debtor ID", false) != 0) &
                              (Operators.CompareString(field, "Counter Party Name", false) != 0) &
                              (Operators.CompareString(field, "Our Reference", false) != 0) &
                              (Operators.CompareString(field, "Message to Beneficiary", false) != 0) &
                              (Operators.CompareString(field, "Email Address", false) != 0)) |
                            (Operators.CompareString(field, "Instruction Remarks", false) == 0))
                        {
                            // The length test is joined with a non-short-circuit &, so
                            // ContainsInvlidISO still runs on blank values. Its true result for
                            // empty text is masked because the length test is false.
                            if ((dataRow[field].ToString().Trim().Length > 0) &
                                ContainsInvlidISO(dataRow[field].ToString()))
                            {
                                _ValidationErrors.Add(new FileFormatError
                                {
                                    ColumnName = field,
                                    ColumnOrdinalNo = _PreviewTable.Columns[field].Ordinal + 1,
                                    Description = "Record: " + (recordNo + 1) + " Field: '" + field +
                                                  "' contains" + " " + "invalid characters" + ".",
                                    RecordNo = recordNo + 1
                                });
                                _ErrorAtMandatoryField = true;
                            }
                        }
                        else if ((dataRow[field].ToString().Trim().Length > 0) &
                                 (Operators.CompareString(field, "Notification Detail", false) == 0) &&
                                 ContainsInvlidISO1(dataRow[field].ToString()))
                        {
                            _ValidationErrors.Add(new FileFormatError
                            {
                                ColumnName = field,
                                ColumnOrdinalNo = _PreviewTable.Columns[field].Ordinal + 1,
                                Description = "Record: " + (recordNo + 1) + " Field: '" + field + "' contains" +
                                              " " + "invalid" + " " + "characters" + ".",
                                RecordNo = recordNo + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }
                }
                finally
                {
                }

                try
                {
                    using var fieldEnumerator = TblBankFields.Keys.GetEnumerator();
                    while (fieldEnumerator.MoveNext())
                    {
                        var field = fieldEnumerator.Current;
                        // Account Number must be letters and digits only, so spaces or dashes are
                        // reported.
                        if ((Operators.CompareString(field, "Account Number", false) == 0) &
                            (dataRow[field].ToString().Trim().Length > 0) &&
                            nonAlphanumericRegex.IsMatch(dataRow[field].ToString()))
                        {
                            _ValidationErrors.Add(new FileFormatError
                            {
                                ColumnName = field,
                                ColumnOrdinalNo = _PreviewTable.Columns[field].Ordinal + 1,
                                Description = "Record: " + (recordNo + 1) + " Field: '" + field + "' contains" +
                                              " " + "invalid characters" + ".",
                                RecordNo = recordNo + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }
                }
                finally
                {
                }

                try
                {
                    using var fieldEnumerator = TblBankFields.Keys.GetEnumerator();
                    while (fieldEnumerator.MoveNext())
                    {
                        var field = fieldEnumerator.Current;
                        // Purpose of Transfer and Charges Borne By may hold letters only, so
                        // digits or spaces are reported.
                        if (((Operators.CompareString(field, "Purpose of Transfer", false) == 0) |
                             (Operators.CompareString(field, "Charges Borne By", false) == 0)) &&
                            (dataRow[field].ToString().Trim().Length > 0) &&
                            nonLetterRegex.IsMatch(dataRow[field].ToString()))
                        {
                            _ValidationErrors.Add(new FileFormatError
                            {
                                ColumnName = field,
                                ColumnOrdinalNo = _PreviewTable.Columns[field].Ordinal + 1,
                                Description = "Record: " + (recordNo + 1) + " Field: '" + field + "' contains" +
                                              " " + "invalid characters" + ".",
                                RecordNo = recordNo + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }
                }
                finally
                {
                }

                try
                {
                    var fieldEnumerator = TblBankFields.Keys.GetEnumerator();
                    while (fieldEnumerator.MoveNext())
                    {
                        var field = fieldEnumerator.Current;
                        // These three fields accept digits only. Zero padding from FormatOutput
                        // keeps Bank Number within that rule.
                        if (((Operators.CompareString(field, "Principal Account Number", false) == 0) |
                             (Operators.CompareString(field, "Charge Account", false) == 0) |
                             (Operators.CompareString(field, "Bank Number", false) == 0)) &&
                            (dataRow[field].ToString().Trim().Length > 0) &&
                            nonDigitRegex.IsMatch(dataRow[field].ToString()))
                        {
                            _ValidationErrors.Add(new FileFormatError
                            {
                                ColumnName = field,
                                ColumnOrdinalNo = _PreviewTable.Columns[field].Ordinal + 1,
                                Description = "Record: " + (recordNo + 1) + " Field: '" + field + "' contains" +
                                              " " + "invalid characters" + ".",
                                RecordNo = recordNo + 1
                            });
                            _ErrorAtMandatoryField = true;
                        }
                    }
                }
                finally
                {
                }

                // recordNo is the 0-based row index used by the first-row block and by the
                // duplicate scan, and it advances once per row.
                recordNo++;
            }
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            throw new Common.MyException.MagicException(
                "Error on validating Records: " + ex.Message);
        }
    }

    /// <summary>
    /// Rewrites each non-blank Transaction Amount into the text form written to the file. Blank
    /// amounts are left blank.
    /// </summary>
    protected override void GenerateOutputFormat()
    {
        var rowNo = 0;
        try
        {
            foreach (DataRow dataRow in _PreviewTable.Rows)
            {
                rowNo++;
                if (Operators.CompareString(dataRow["Transaction Amount"].ToString(), string.Empty, false) !=
                    0)
                {
                    // When amounts are held in cents they are divided by 100, so 12345 becomes
                    // 123.45. Unlike Validate, the decimal rule here reads each row's own
                    // Currency.
                    if (!_DataModel.IsAmountInDollars)
                    {
                        dataRow["Transaction Amount"] =
                            decimal.Divide(Convert.ToDecimal(dataRow["Transaction Amount"].ToString()),
                                new decimal(100));
                    }

                    // The written amount always has two decimals, three for KWD, for example 123.4
                    // becomes "123.40". It has no thousands separators and at least one integer
                    // digit.
                    dataRow["Transaction Amount"] =
                        Convert.ToDecimal(dataRow["Transaction Amount"].ToString()).ToString(dataRow["Currency"].ToString().ToUpper() == "KWD" ? "########0.000" : "########0.00");
                }
            }
        }
        finally
        {
        }
    }

    /// <summary>
    /// Does nothing for this format.
    /// </summary>
    protected override void GenerateOutputFormat1()
    {
    }

    /// <summary>
    /// Groups the preview rows by the chosen fields and replaces the table with the result. It then
    /// runs formatting and all checks again on the grouped rows.
    /// </summary>
    public override void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields,
        List<string> _appendText)
    {
        // Without group-by fields the table is left as it is and no validation runs.
        if (_groupByFields.Count == 0)
        {
            return;
        }

        var rowNo = 0;
        try
        {
            // Every amount must parse before grouping. The first one that doesn't aborts with its
            // 1-based row number, and that exception is not wrapped by the catch further down.
            foreach (DataRow dataRow in _PreviewTable.Rows)
            {
                rowNo++;
                if (dataRow["Transaction Amount"] == null)
                {
                    throw new Common.MyException.MagicException(string.Format(
                        MsgReader.GetString("E09030200"), "Record ", rowNo, "Transaction Amount"));
                }

                var value = dataRow["Transaction Amount"].ToString();
                var result = default(decimal);
                if (!decimal.TryParse(value, out result))
                {
                    throw new Common.MyException.MagicException(string.Format(
                        MsgReader.GetString("E09030020"), "Record ", rowNo, "Transaction Amount"));
                }
            }
        }
        finally
        {
        }

        ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);
        var dataSetHelper = new DataSetHelper();
        var dataSet = new DataSet("PreviewDataSet");
        try
        {
            // The helper works on a copy inside a named DataSet, so the preview table stays
            // untouched until the grouped table is ready.
            dataSet.Tables.Add(_PreviewTable.Copy());
            dataSetHelper.ds = dataSet;
            var dataTable = dataSetHelper.SelectGroupByInto3("output", dataSet.Tables[0], ref _groupByFields,
                ref _referenceFields, ref _appendText, "Transaction Amount");
            // The grouped row count is kept, then the preview table is replaced by a copy of the
            // grouped result in its default view order.
            _consolidatedRecordCount = dataTable.Rows.Count;
            _PreviewTable.Rows.Clear();
            _PreviewTable = dataTable.DefaultView.ToTable();
            // Earlier errors referred to the ungrouped rows, so they are cleared. FormatOutput
            // runs first so that blank IDs and short bank numbers are filled before the length,
            // mandatory and content checks.
            ValidationErrors.Clear();
            FormatOutput();
            ValidateDataLength();
            ValidateMandatoryFields();
            Validate();
            ConversionValidation();
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            // Any failure in this block, including one raised by a validation step, becomes a
            // plain Exception with its message prefixed.
            throw new Exception("Error while consolidating records: " + ex.Message);
        }
    }

    /// <summary>
    /// Writes the header and body text to the output path and optionally encrypts it. It returns
    /// true on success and throws on any failure.
    /// </summary>
    public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
    {
        var rowIndex = 0;
        var lastRowIndex = _PreviewTable.Rows.Count - 1;
        // The exact type is compared, so a subclass of MasterTemplateNonFixed is refused as well.
        if (_objMaster.GetType() != typeof(MasterTemplateNonFixed))
        {
            throw new Common.MyException.MagicException("Invalid master Template");
        }

        var masterTemplateNonFixed = (MasterTemplateNonFixed)_objMaster;
        // The trimmed enclosure wraps non-empty body values only, since the header always uses
        // double quotes.
        var enclosure = !HelperModule.IsNothingOrEmptyString(masterTemplateNonFixed.EnclosureCharacter)
            ? masterTemplateNonFixed.EnclosureCharacter.Trim()
            : "";
        try
        {
            GenerateHeader();
            var output = _Header;
            try
            {
                foreach (DataRow dataRow in _PreviewTable.Rows)
                {
                    var line = "";
                    var bodyFields = _fieldsBody;
                    foreach (var key in bodyFields)
                    {
                        // A comma goes before every value except when the line so far is empty.
                        // Empty values are written bare, so with the enclosure " the fields A,
                        // blank, B give "A",,"B".
                        if (Operators.CompareString(dataRow[key].ToString(), "", false) != 0)
                        {
                            line = Conversions.ToString(Operators.ConcatenateObject(
                                Operators.ConcatenateObject(
                                    Operators.ConcatenateObject(
                                        Operators.ConcatenateObject(line,
                                            RuntimeHelpers.GetObjectValue(Interaction.IIf(
                                                Operators.CompareString(line, "", false) == 0, "", ","))), enclosure),
                                    dataRow[key].ToString()), enclosure));
                        }
                        else
                        {
                            line = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(
                                    line, RuntimeHelpers.GetObjectValue(Interaction.IIf(
                                        Operators.CompareString(line, "", false) == 0, "", ","))),
                                dataRow[key].ToString()));
                        }
                    }

                    // Rows are joined by CRLF with none after the last row. For an empty table
                    // lastRowIndex is -1, no row is written and the output is the header alone.
                    output = Conversions.ToString(Operators.ConcatenateObject(output + line,
                        RuntimeHelpers.GetObjectValue(Interaction.IIf(rowIndex == lastRowIndex, "", "\r\n"))));
                    rowIndex++;
                }
            }
            finally
            {
            }

            var outputFile = _outputFile;
            if (masterTemplateNonFixed.EncryptCustomerOutputFile)
            {
                // With encryption, the plain text goes to a side file: the extension and the
                // character before it are cut, then FYI. and the extension are appended. So
                // out.txt with extension txt becomes outFYI.txt, and a path no longer than the
                // extension becomes just FYI.txt.
                _outputFile = _outputFile.Length <= masterTemplateNonFixed.CustomerOutputExtension.Length
                    ? "FYI." + masterTemplateNonFixed.CustomerOutputExtension
                    : _outputFile.Substring(0, _outputFile.Length -
                                               masterTemplateNonFixed.CustomerOutputExtension.Length - 1) +
                      "FYI." + masterTemplateNonFixed.CustomerOutputExtension;
            }

            SaveTextToFile(ref output, _outputFile);
            if (masterTemplateNonFixed.EncryptCustomerOutputFile)
            {
                // Encrypts the side file into the requested output path. The side file is deleted
                // only after EncryptFPS returns.
                EncryptFPS(GnuPG147, _outputFile, outputFile);

                var fileInfo = new FileInfo(_outputFile);
                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                }
            }

            return true;
        }
        catch (FormatException ex)
        {
            // A FormatException becomes a MagicException naming rowIndex, the number of rows
            // already written when it was thrown.
            ProjectData.SetProjectError(ex);
            throw new Common.MyException.MagicException(
                $"Record: {rowIndex} Amount Field has invalid numeric value");
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            throw new Exception("Error on file generation: " + ex.Message);
        }
    }

    /// <summary>
    /// Keeps amounts that have more than two decimals and pads the rest to two: 1.5 gives 1.50, 7
    /// gives 7.00 and 1.234 stays 1.234. The dot is looked for in current-culture text, so a
    /// comma-decimal culture always takes the #0.00 path.
    /// </summary>
    private string FormatAmount(decimal amount)
    {
        return amount.ToString().IndexOf(".") > 0
            ? (amount.ToString().Substring(amount.ToString().IndexOf(".") + 1).Length > 2
                ? Conversions.ToString(amount)
                : amount.ToString("#0.00"))
            : amount.ToString("#0.00");
    }

    /// <summary>
    /// Runs the GnuPG executable with arguments from GnuPGEncryptArguments and treats any non-zero
    /// exit code as a failure.
    /// </summary>
    private void EncryptFPS(string GnuPg147, string argInputFile, string argOutputFile)
    {
        // Paths are quoted, so paths containing spaces reach GnuPG as single arguments.
        var startInfo = new ProcessStartInfo(GnuPg147);
        // The GnuPG home directory is the folder that holds the public key (GnuPG147_PubKey),
        // beside gpg.exe in a Windows install. The recipient key name is fixed, so the encrypted
        // file can only be opened by the holder of that key.
        startInfo.Arguments = GnuPGEncryptArguments(argInputFile, argOutputFile, true);
        // WaitForExit blocks until the process ends, so the encrypted file is complete before
        // GenerateFile deletes its input.
        var process = Process.Start(startInfo);
        process.WaitForExit();
        if (process.ExitCode != 0)
        {
            throw new Exception("Failed to encrypt output file!");
        }

        process.Close();
        process.Dispose();
    }


    /// <summary>
    /// Each of the 21 listed characters becomes a space, so the length stays the same: a_b#c
    /// becomes a b c.
    /// </summary>
    private string ReplaceNonPermitCharWithSpace(string fieldstr)
    {
        var nonPermitChars = new[]
        {
            '{',
            '}',
            '!',
            '@',
            '$',
            '#',
            '%',
            '^',
            '&',
            '*',
            '=',
            '~',
            '<',
            '>',
            ';',
            '"',
            '\\',
            '[',
            ']',
            '|',
            '_'
        };
        var result = fieldstr;
        for (short lastIndex = (short)(nonPermitChars.Length - 1), index = 0; index <= lastIndex; index = (short)(index + 1))
        {
            result = result.Replace(nonPermitChars[index], ' ');
        }

        return result;
    }

    /// <summary>
    /// Returns true when the trimmed text has any character outside space to tilde, the printable
    /// ASCII range, so tabs and accented letters such as é count as invalid. Empty or null text
    /// also returns true.
    /// </summary>
    private bool ContainsInvlidISO(string textvalue)
    {
        if (HelperModule.IsNothingOrEmptyString(textvalue))
        {
            return true;
        }

        textvalue = textvalue.Trim();
        foreach (var ch in textvalue)
        {
            if (ch is < ' ' or > '~')
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same test as ContainsInvlidISO, except that carriage returns and line feeds pass, which
    /// allows multi-line Notification Detail.
    /// </summary>
    private bool ContainsInvlidISO1(string textvalue)
    {
        if (HelperModule.IsNothingOrEmptyString(textvalue))
        {
            return true;
        }

        textvalue = textvalue.Trim();
        foreach (var ch in textvalue)
        {
            if (ch is < ' ' or > '~')
            {
                if (ch is '\n' or '\r')
                {
                    continue;
                }

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Counts every character after the first dot, not just digits: 12.345 gives 3, 12. gives 0 and
    /// 12 gives 0.
    /// </summary>
    private int NumberOfDecimalPlaces(string textvalue)
    {
        var dotIndex = textvalue.IndexOf(".");
        return dotIndex != -1 ? textvalue.Substring(dotIndex + 1).Length : 0;
    }
}
