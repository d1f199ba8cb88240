/*
 * Turns a preview table of payment rows into an iFTS-2 single-line text file. Each row holds one
 * payer record, up to three withholding-tax sets (W1–W3, each with three income sub-blocks) and up
 * to three invoice sets (I1–I3), stored as columns whose ordinals follow the _editableFields order
 * starting at ordinal 1. ApplyTranslation rewrites values from translator settings, FormatOutput
 * normalizes them, ValidateMandatoryFields and Validate record errors, GenerateOutputFormat
 * rescales cent amounts, and GenerateFile writes the text. GenerateConsolidatedData groups rows on
 * chosen fields and numbers them within each group, then reruns FormatOutput, GenerateHeader and
 * the three validations, in that order, on the sorted table. A tax or invoice set whose columns
 * are all empty counts as absent and is skipped by translation, validation and output.
 */
#region
using System;
using System.Collections.Generic;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
#endregion

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat;
/// <summary>
/// Rows are read both by column name and by column ordinal, so the names in the arrays below must
/// match the preview table's column names exactly, and the table's column order must match
/// _editableFields.
/// </summary>
public class iFTS2SingleLineFormat : BaseFileFormat
{
    /// <summary>
    /// This public constant is also what FileFormatName returns.
    /// </summary>
    public const string OutputFormatString = "iFTS-2 SingleLine";
    /// <summary>
    /// Lists the fields a user may group by. The same array is returned as ValidReferenceFields, so
    /// any of these fields can also be a reference field that gets prefixed text during
    /// consolidation.
    /// </summary>
    private static readonly string[] _validgroupbyFields =
    [
        "Record Type-P",
            "Beneficiary Name",
            "Account No.",
            "Bank Code",
            "Branch Code",
            "Bank Charge",
            "Service Type",
            "Gross Amount",
            "Fax No.",
            "E-mail Address",
            "Attention",
            "Message to Beneficiary",
            "WHT Delivery Method",
            "Consolidate Field"
    ];

    private static readonly string[] _editableFields =
    [
        "Record Type-P",
            "Beneficiary Name",
            "Account No.",
            "Bank Code",
            "Branch Code",
            "Bank Charge",
            "Service Type",
            "Gross Amount",
            "Fax No.",
            "E-mail Address",
            "Attention",
            "Message to Beneficiary",
            "WHT Delivery Method",
            "W1-Record Type-W",
            "W1-W/H Tax No.",
            "W1-Name",
            "W1-Address",
            "W1-Tax ID/ID Card No.",
            "W1-No. (in the form)",
            "W1-Tax Form",
            "W1-The Payer of Income",
            "W1-The Payer of Income Description ",
            "W1-Type of Income (1)",
            "W1-Type of Income (1) Description",
            "W1-Date (1)",
            "W1-Amount Paid (1)",
            "W1-Tax Rate (1)",
            "W1-WHT Amount (1)",
            "W1-Type of Income (2)",
            "W1-Type of Income (2) Description",
            "W1-Date (2)",
            "W1-Amount Paid (2)",
            "W1-Tax Rate (2)",
            "W1-WHT Amount (2)",
            "W1-Type of Income (3)",
            "W1-Type of Income (3) Description",
            "W1-Date (3)",
            "W1-Amount Paid (3)",
            "W1-Tax Rate (3)",
            "W1-WHT Amount (3)",
            "W2-Record Type-W",
            "W2-W/H Tax No.",
            "W2-Name",
            "W2-Address",
            "W2-Tax ID/ID Card No.",
            "W2-No. (in the form)",
            "W2-Tax Form",
            "W2-The Payer of Income",
            "W2-The Payer of Income Description ",
            "W2-Type of Income (1)",
            "W2-Type of Income (1) Description",
            "W2-Date (1)",
            "W2-Amount Paid (1)",
            "W2-Tax Rate (1)",
            "W2-WHT Amount (1)",
            "W2-Type of Income (2)",
            "W2-Type of Income (2) Description",
            "W2-Date (2)",
            "W2-Amount Paid (2)",
            "W2-Tax Rate (2)",
            "W2-WHT Amount (2)",
            "W2-Type of Income (3)",
            "W2-Type of Income (3) Description",
            "W2-Date (3)",
            "W2-Amount Paid (3)",
            "W2-Tax Rate (3)",
            "W2-WHT Amount (3)",
            "W3-Record Type-W",
            "W3-W/H Tax No.",
            "W3-Name",
            "W3-Address",
            "W3-Tax ID/ID Card No.",
            "W3-No. (in the form)",
            "W3-Tax Form",
            "W3-The Payer of Income",
            "W3-The Payer of Income Description ",
            "W3-Type of Income (1)",
            "W3-Type of Income (1) Description",
            "W3-Date (1)",
            "W3-Amount Paid (1)",
            "W3-Tax Rate (1)",
            "W3-WHT Amount (1)",
            "W3-Type of Income (2)",
            "W3-Type of Income (2) Description",
            "W3-Date (2)",
            "W3-Amount Paid (2)",
            "W3-Tax Rate (2)",
            "W3-WHT Amount (2)",
            "W3-Type of Income (3)",
            "W3-Type of Income (3) Description",
            "W3-Date (3)",
            "W3-Amount Paid (3)",
            "W3-Tax Rate (3)",
            "W3-WHT Amount (3)",
            "I1-Record Type-I",
            "I1-Invoice No.",
            "I1-Invoice Date",
            "I1-Description",
            "I1-Invoice Amount",
            "I1-VAT",
            "I1-Net Amount",
            "I2-Record Type-I",
            "I2-Invoice No.",
            "I2-Invoice Date",
            "I2-Description",
            "I2-Invoice Amount",
            "I2-VAT",
            "I2-Net Amount",
            "I3-Record Type-I",
            "I3-Invoice No.",
            "I3-Invoice Date",
            "I3-Description",
            "I3-Invoice Amount",
            "I3-VAT",
            "I3-Net Amount"
    ];

    private static readonly string[] _autoTrimmableFields =
    [
        "Beneficiary Name",
            "Fax No.",
            "E-mail Address",
            "Attention",
            "Message to Beneficiary",
            "W1-W/H Tax No.",
            "W2-W/H Tax No.",
            "W3-W/H Tax No.",
            "W1-Name",
            "W2-Name",
            "W3-Name",
            "W1-Address",
            "W2-Address",
            "W3-Address",
            "W1-No. (in the form)",
            "W2-No. (in the form)",
            "W3-No. (in the form)",
            "W1-The Payer of Income Description",
            "W2-The Payer of Income Description",
            "W3-The Payer of Income Description",
            "W1-Type of Income (1) Description",
            "W2-Type of Income (1) Description",
            "W3-Type of Income (1) Description",
            "W1-Type of Income (2) Description",
            "W2-Type of Income (2) Description",
            "W3-Type of Income (2) Description",
            "W1-Type of Income (3) Description",
            "W2-Type of Income (3) Description",
            "W3-Type of Income (3) Description",
            "I1-Description",
            "I2-Description",
            "I3-Description"
    ];

    /// <summary>
    /// ApplyTranslation uses this membership list to detect a setting aimed at the W1 set, so that
    /// it can skip the setting when the set holds no data. It contains the same 27 names that
    /// ordinals 14–40 cover.
    /// </summary>
    private static readonly string[] _fieldsTaxRecord1 =
    [
        "W1-Record Type-W",
            "W1-W/H Tax No.",
            "W1-Name",
            "W1-Address",
            "W1-Tax ID/ID Card No.",
            "W1-No. (in the form)",
            "W1-Tax Form",
            "W1-The Payer of Income",
            "W1-The Payer of Income Description ",
            "W1-Type of Income (1)",
            "W1-Type of Income (1) Description",
            "W1-Date (1)",
            "W1-Amount Paid (1)",
            "W1-Tax Rate (1)",
            "W1-WHT Amount (1)",
            "W1-Type of Income (2)",
            "W1-Type of Income (2) Description",
            "W1-Date (2)",
            "W1-Amount Paid (2)",
            "W1-Tax Rate (2)",
            "W1-WHT Amount (2)",
            "W1-Type of Income (3)",
            "W1-Type of Income (3) Description",
            "W1-Date (3)",
            "W1-Amount Paid (3)",
            "W1-Tax Rate (3)",
            "W1-WHT Amount (3)"
    ];

    /// <summary>
    /// This plays the same role for W2, matching ordinals 41–67.
    /// </summary>
    private static readonly string[] _fieldsTaxRecord2 =
    [
        "W2-Record Type-W",
            "W2-W/H Tax No.",
            "W2-Name",
            "W2-Address",
            "W2-Tax ID/ID Card No.",
            "W2-No. (in the form)",
            "W2-Tax Form",
            "W2-The Payer of Income",
            "W2-The Payer of Income Description ",
            "W2-Type of Income (1)",
            "W2-Type of Income (1) Description",
            "W2-Date (1)",
            "W2-Amount Paid (1)",
            "W2-Tax Rate (1)",
            "W2-WHT Amount (1)",
            "W2-Type of Income (2)",
            "W2-Type of Income (2) Description",
            "W2-Date (2)",
            "W2-Amount Paid (2)",
            "W2-Tax Rate (2)",
            "W2-WHT Amount (2)",
            "W2-Type of Income (3)",
            "W2-Type of Income (3) Description",
            "W2-Date (3)",
            "W2-Amount Paid (3)",
            "W2-Tax Rate (3)",
            "W2-WHT Amount (3)"
    ];

    /// <summary>
    /// This plays the same role for W3, matching ordinals 68–94.
    /// </summary>
    private static readonly string[] _fieldsTaxRecord3 =
    [
        "W3-Record Type-W",
            "W3-W/H Tax No.",
            "W3-Name",
            "W3-Address",
            "W3-Tax ID/ID Card No.",
            "W3-No. (in the form)",
            "W3-Tax Form",
            "W3-The Payer of Income",
            "W3-The Payer of Income Description ",
            "W3-Type of Income (1)",
            "W3-Type of Income (1) Description",
            "W3-Date (1)",
            "W3-Amount Paid (1)",
            "W3-Tax Rate (1)",
            "W3-WHT Amount (1)",
            "W3-Type of Income (2)",
            "W3-Type of Income (2) Description",
            "W3-Date (2)",
            "W3-Amount Paid (2)",
            "W3-Tax Rate (2)",
            "W3-WHT Amount (2)",
            "W3-Type of Income (3)",
            "W3-Type of Income (3) Description",
            "W3-Date (3)",
            "W3-Amount Paid (3)",
            "W3-Tax Rate (3)",
            "W3-WHT Amount (3)"
    ];

    /// <summary>
    /// These invoice-set counterparts are used by ApplyTranslation in the same way. Each set has 7
    /// names, and I1 matches ordinals 95–101.
    /// </summary>
    private static readonly string[] _fieldsInvoiceRecord1 =
    [
        "I1-Record Type-I",
            "I1-Invoice No.",
            "I1-Invoice Date",
            "I1-Description",
            "I1-Invoice Amount",
            "I1-VAT",
            "I1-Net Amount"
    ];

    /// <summary>
    /// This is the I2 list, matching ordinals 102–108.
    /// </summary>
    private static readonly string[] _fieldsInvoiceRecord2 =
    [
        "I2-Record Type-I",
            "I2-Invoice No.",
            "I2-Invoice Date",
            "I2-Description",
            "I2-Invoice Amount",
            "I2-VAT",
            "I2-Net Amount"
    ];

    /// <summary>
    /// This is the I3 list, matching ordinals 109–115.
    /// </summary>
    private static readonly string[] _fieldsInvoiceRecord3 =
    [
        "I3-Record Type-I",
            "I3-Invoice No.",
            "I3-Invoice Date",
            "I3-Description",
            "I3-Invoice Amount",
            "I3-VAT",
            "I3-Net Amount"
    ];

    /// <summary>
    /// This is the amount column. ConversionValidation length-checks it, GenerateConsolidatedData
    /// converts and optionally sums it through AmountFieldName, and GenerateFile formats it.
    /// </summary>
    private static string _amountFieldName = "Gross Amount";
    /// ----------------------------------------------------------------
    /// <summary>
    ///   Returns output total amount field name.
    /// </summary>
    /// ----------------------------------------------------------------
    protected override string AmountFieldName => _amountFieldName;

    /// ----------------------------------------------------------------
    /// <summary>
    ///   Returns output total file format name.
    /// </summary>
    /// ----------------------------------------------------------------
    protected override string FileFormatName => OutputFormatString;

    protected override string[] ValidGroupByFields => _validgroupbyFields;

    /// <summary>
    /// Reference fields are checked against the same list as group-by fields.
    /// </summary>
    protected override string[] ValidReferenceFields => _validgroupbyFields;
    /// ----------------------------------------------------------------
    /// <summary>
    ///   Contains editable column names row data
    /// </summary>
    /// ----------------------------------------------------------------
    public static string[] EditableFields => _editableFields;
    protected override string[] AutoTrimmableFields => _autoTrimmableFields;

    /// ----------------------------------------------------------------
    /// <summary>
    ///   Applies transalation
    /// </summary>
    /// ----------------------------------------------------------------
    protected override void ApplyTranslation()
    {
        // One flag is shared by every branch through ref. Each TaxRecordExists or
        // InvoiceRecordExists call resets it to false before scanning, so a result from an earlier
        // setting or row cannot carry into the next check.
        bool recordExists = false;
        try
        {
            foreach (DataRow dataRow in _PreviewTable.Rows)
            {
                foreach (TranslatorSetting translatorSetting in _DataModel.TranslatorSettings)
                {
                    // A setting aimed at a W1 field is skipped when all 27 W1 columns are empty.
                    // Without this, a mapping with an empty CustomerValue would write a bank value
                    // into an unused set, and validation and GenerateFile would then treat that
                    // set as present.
                    if (Array.IndexOf(_fieldsTaxRecord1, translatorSetting.BankFieldName) != -1)
                    {
                        // Perform check to see if any data attached to the tax set, if non then no checking required as entire tax set is empty
                        TaxRecordExists(dataRow, ref recordExists, 1);
                        if (!recordExists)
                            continue;

                        // Inside a used set, sub-blocks (2) and (3) are optional. Translating
                        // their Type of Income code is skipped when none of that sub-block's six
                        // fields has a value. The other fields of those sub-blocks are not gated
                        // this way.
                        if (translatorSetting.BankFieldName.Equals("W1-Type of Income (2)", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!DoTypeofIncomeFieldsHaveValue(dataRow, 1, 2))
                                continue;
                        }
                        if (translatorSetting.BankFieldName.Equals("W1-Type of Income (3)", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!DoTypeofIncomeFieldsHaveValue(dataRow, 1, 3))
                                continue;
                        }
                    }
                    else if (Array.IndexOf(_fieldsTaxRecord2, translatorSetting.BankFieldName) != -1)
                    {
                        // Perform check to see if any data attached to the tax set, if non then no checking required as entire tax set is empty
                        TaxRecordExists(dataRow, ref recordExists, 2);
                        if (!recordExists)
                            continue;

                        if (translatorSetting.BankFieldName.Equals("W2-Type of Income (2)", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!DoTypeofIncomeFieldsHaveValue(dataRow, 2, 2))
                                continue;
                        }
                        if (translatorSetting.BankFieldName.Equals("W2-Type of Income (3)", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!DoTypeofIncomeFieldsHaveValue(dataRow, 2, 3))
                                continue;
                        }
                    }
                    else if (Array.IndexOf(_fieldsTaxRecord3, translatorSetting.BankFieldName) != -1)
                    {
                        // Perform check to see if any data attached to the tax set, if non then no checking required as entire tax set is empty
                        TaxRecordExists(dataRow, ref recordExists, 3);
                        if (!recordExists)
                            continue;

                        if (translatorSetting.BankFieldName.Equals("W3-Type of Income (2)", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!DoTypeofIncomeFieldsHaveValue(dataRow, 3, 2))
                                continue;
                        }
                        if (translatorSetting.BankFieldName.Equals("W3-Type of Income (3)", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!DoTypeofIncomeFieldsHaveValue(dataRow, 3, 3))
                                continue;
                        }
                    }
                    else if (Array.IndexOf(_fieldsInvoiceRecord1, translatorSetting.BankFieldName) != -1)
                    {
                        // Perform check to see if any data attached to the invoice set, if non then no checking required as entire invoice set is empty
                        InvoiceRecordExists(dataRow, ref recordExists, 1);
                        // Invoice sets have no optional sub-blocks, so whether the whole set is
                        // empty is the only gate.
                        if (!recordExists)
                            continue;
                    }
                    else if (Array.IndexOf(_fieldsInvoiceRecord2, translatorSetting.BankFieldName) != -1)
                    {
                        // Perform check to see if any data attached to the invoice set, if non then no checking required as entire invoice set is empty
                        InvoiceRecordExists(dataRow, ref recordExists, 2);
                        if (!recordExists)
                            continue;
                    }
                    else if (Array.IndexOf(_fieldsInvoiceRecord3, translatorSetting.BankFieldName) != -1)
                    {
                        // Perform check to see if any data attached to the invoice set, if non then no checking required as entire invoice set is empty
                        InvoiceRecordExists(dataRow, ref recordExists, 3);
                        if (!recordExists)
                            continue;
                    }

                    // An empty CustomerValue means an unconditional mapping: the bank value
                    // overwrites the column on every row that passed the gates above. For example,
                    // CustomerValue "" with BankValue "OUR" for Bank Charge writes OUR into every
                    // row.
                    if (translatorSetting.CustomerValue == string.Empty)
                    {
                        dataRow[translatorSetting.BankFieldName] = translatorSetting.BankValue;
                    }
                    else
                    {
                        // Otherwise only a whole-value, case-insensitive match is replaced. For
                        // example, CustomerValue "ben" matches a cell holding "BEN" and replaces
                        // it, while a cell holding "BEN " with a trailing space is left unchanged.
                        if (translatorSetting.CustomerValue.Equals(dataRow[translatorSetting.BankFieldName].ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            dataRow[translatorSetting.BankFieldName] = translatorSetting.BankValue;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The failure is rethrown as a plain Exception whose message carries the inner message
            // after a fixed prefix. The inner exception object itself is not attached.
            throw new Exception($"Error applying Translation Settings(ApplyTranslation) : {ex.Message}");
        }
    }
    /// ----------------------------------------------------------------
    /// <summary>
    ///   Process common fields before generate header, like paging.
    ///   Header is output text on first line of output file, depends on file format.
    /// </summary>
    /// ----------------------------------------------------------------
    protected override void GenerateHeader()
    {
        // The header comes from the first row's File Format Type only, and later rows' values are
        // ignored. With no rows the header is empty, and GenerateFile still writes that empty
        // header as the first line.
        if (_PreviewTable.Rows.Count > 0)
        {
            _Header = _PreviewTable.Rows[0]["File Format Type"].ToString();
        }
        else
        {
            _Header = "";
        }
    }
    /// ----------------------------------------------------------------
    /// <summary>
    ///   Formats output base on bank layout
    /// </summary>
    /// ----------------------------------------------------------------
    protected override void FormatOutput()
    {
        string sFieldName = string.Empty;
        string sAmountPaidFieldName = string.Empty;
        string sTaxRateFieldName = string.Empty;
        string sTaxAmountFieldName = string.Empty;
        decimal dValue;

        // Normalizes every row in place so that Validate and GenerateFile see cleaned values.
        // GenerateConsolidatedData calls this again on the sorted table; stripping, uppercasing,
        // padding and recomputing leave already-normalized values unchanged on that second pass.
        foreach (DataRow excelRow in _PreviewTable.Rows)
        {
            // Payer cleanup runs only when Record Type-P is exactly the uppercase text "P". Any
            // other value, including a lowercase p, skips every payer step in this block.
            if (excelRow["Record Type-P"].ToString() == "P")
            {
                if (!excelRow["Bank Charge"].IsNothingOrEmptyString())
                {
                    // Bank Charge is uppercased so that typed values such as "ben" reach Validate
                    // as BEN.
                    excelRow["Bank Charge"] = excelRow["Bank Charge"].ToString().ToUpper();
                }
                if (!excelRow["Service Type"].IsNothingOrEmptyString())
                {
                    // Service Type is left-padded with zeros to the master template length. For
                    // example, "1" with DataLength 2 becomes "01", the form that Validate's
                    // exact-string list of service types expects.
                    excelRow["Service Type"] = excelRow["Service Type"].ToString().PadLeft(TblBankFields["Service Type"].DataLength.Value, '0');
                }
                if (!excelRow["WHT Delivery Method"].IsNothingOrEmptyString())
                {
                    excelRow["WHT Delivery Method"] = excelRow["WHT Delivery Method"].ToString().ToUpper().Replace("\"", "");
                }
                // An empty delivery method defaults to "C". Otherwise the value is uppercased with
                // double quotes removed, which the previous block has already done, so a quoted
                // lowercase r ends up as R.
                if (excelRow["WHT Delivery Method"].IsNothingOrEmptyString())
                {
                    excelRow["WHT Delivery Method"] = "C";
                }
                else
                {
                    excelRow["WHT Delivery Method"] = excelRow["WHT Delivery Method"].ToString().ToUpper().Replace("\"", "");
                }
                // Account numbers lose parentheses, hyphens and surrounding spaces. For example,
                // "(02)-123-4567" becomes "021234567", which can then pass Validate's digits-only
                // check.
                if (excelRow["Account No."] != string.Empty)
                {
                    excelRow["Account No."] = excelRow["Account No."].ToString().Replace("(", "").Replace(")", "").Replace("-", "").Trim();
                }
                // The separator is removed only when the text already parses as a decimal.
                // decimal.TryParse accepts group separators by default, so with a comma
                // ThousandSeparator, "1,234.50" parses and is stored as "1234.50".
                if (excelRow["Gross Amount"] != string.Empty && decimal.TryParse(excelRow["Gross Amount"].ToString(), out dValue))
                {
                    excelRow["Gross Amount"] = excelRow["Gross Amount"].ToString().Replace(_DataModel.ThousandSeparator, "");
                }
                // Fax numbers get the same cleanup as account numbers, so "(02) 555-0100" becomes
                // "02 5550100". Inner spaces stay, and Validate then rejects them.
                if (excelRow["Fax No."] != string.Empty)
                {
                    excelRow["Fax No."] = excelRow["Fax No."].ToString().Replace("(", "").Replace(")", "").Replace("-", "").Trim();
                }
                if (excelRow["E-mail Address"] != string.Empty)
                {
                    excelRow["E-mail Address"] = excelRow["E-mail Address"].ToString().Replace(",", ";");
                    StringBuilder sbEmail = new();
                    foreach (string s in excelRow["E-mail Address"].ToString().Split(';'))
                    {
                        sbEmail.Append(s.Trim());
                        sbEmail.Append(";");
                    }
                    // This drops the semicolon appended after the last address. The builder always
                    // ends with one, because Split returns at least one element even for text
                    // without separators.
                    excelRow["E-mail Address"] = sbEmail.ToString()[..^1];
                }
            }
            // Runs for every row regardless of Record Type-P, uppercasing each set's record type
            // so that a typed w is written as W.
            for (int i = 1; i <= 3; i++)
            {
                if (!excelRow[string.Format("W{0}-Record Type-W", i)].IsNothingOrEmptyString())
                {
                    excelRow[string.Format("W{0}-Record Type-W", i)] = excelRow[string.Format("W{0}-Record Type-W", i)].ToString().ToUpper();
                }
            }
            // For each of the 3 tax sets and each of the 3 income sub-blocks (9 combinations),
            // this cleans Amount Paid and derives WHT Amount from it.
            for (int i = 1; i <= 3; i++)
            {
                for (int j = 1; j <= 3; j++)
                {
                    sAmountPaidFieldName = string.Format("W{0}-Amount Paid ({1})", i, j);
                    sTaxRateFieldName = string.Format("W{0}-Tax Rate ({1})", i, j);
                    sTaxAmountFieldName = string.Format("W{0}-WHT Amount ({1})", i, j);
                    if (excelRow[sAmountPaidFieldName].ToString() != string.Empty)
                    {
                        // Only Amount Paid has its thousands separator removed here. Tax Rate is
                        // used as typed, so a rate containing a separator will not parse and
                        // blocks the recomputation below.
                        excelRow[sAmountPaidFieldName] = excelRow[sAmountPaidFieldName].ToString().Replace(_DataModel.ThousandSeparator, "");
                    }
                    // The WHT amount is recomputed only when the rate is present and both the
                    // amount and the rate parse. The shared out variable is overwritten by the
                    // second TryParse; only the two boolean results decide the branch.
                    if (excelRow[sTaxRateFieldName] != string.Empty && decimal.TryParse(excelRow[sAmountPaidFieldName].ToString(), out dValue) && decimal.TryParse(excelRow[sTaxRateFieldName].ToString(), out dValue))
                    {
                        // WHT Amount = Amount Paid × Tax Rate / 100, replacing any typed value.
                        // For example, 15000 × 3 / 100 gives "450.00", and 1000.55 × 3 / 100 =
                        // 30.0165 gives "30.02". The "#.00" format omits a zero integer part, so
                        // 0.5 is written as ".50".
                        excelRow[sTaxAmountFieldName] = ((decimal.Parse(excelRow[sAmountPaidFieldName].ToString()) * decimal.Parse(excelRow[sTaxRateFieldName].ToString())) / 100).ToString("#.00");
                    }
                }
            }
        }
    }
    /// ----------------------------------------------------------------
    /// <summary>
    ///   Mandatory field validations
    /// </summary>
    /// ----------------------------------------------------------------
    protected override void ValidateMandatoryFields()
    {
        // iRecord counts the rows already checked. Messages and error rows use iRecord + 1, so the
        // first data row is reported as record 1.
        int iRecord = 0;
        bool recordExists = false;
        bool invoiceRecordExists = false;
        int iWChildRow = 0;
        try
        {
            #region Mandatory Header
            // This indexes Rows[0] directly, so an empty table throws here and surfaces as the
            // MagicException below rather than as a validation error.
            if (_PreviewTable.Rows[0]["File Format Type"].ToString().IsNothingOrEmptyString())
            {
                // The header check is reported against row 1 with the column's 1-based ordinal,
                // and the message's record-number slot is left blank.
                AddValidationError("File Format Type",
                                   _PreviewTable.Columns["File Format Type"].Ordinal + 1,
                                   string.Format(MsgReader.GetString("E09030160"), "Header", "", "File Format Type"),
                                   iRecord + 1, true);
            }
            #endregion Mandatory Header
            #region Mandatory Columns for Payer Record
            #region Check Empty Fields - General
            // Each row is checked on its own, and each missing field adds one error per row. The
            // same column can therefore appear many times in ValidationErrors.
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                // These payer fields are required on every row, even when Record Type-P is not P.
                // Beneficiary Name, Fax No., E-mail Address, Attention, Message to Beneficiary and
                // WHT Delivery Method may stay empty here.
                foreach (string s in new string[]{
                "Record Type-P",
                    "Account No.",
                    "Bank Code",
                    "Branch Code",
                    "Bank Charge",
                    "Service Type",
                    "Gross Amount"
                })
                {
                    if (dr[s].ToString().IsNothingOrEmptyString())
                    {
                        AddValidationError(
                            s,
                            _PreviewTable.Columns[s].Ordinal + 1,
                            string.Format(MsgReader.GetString("E09030160"), "Record", iRecord + 1, s),
                            iRecord + 1, true);
                    }
                }
                // These W fields are required only for sets that hold some value. Once any column
                // of a set is filled, Amount Paid and WHT Amount become required for all three
                // sub-blocks, while Type of Income is required for sub-block (1) only.
                foreach (string s in new string[]{
                    "W1-Record Type-W",
                    "W1-W/H Tax No.",
                    "W1-Name",
                    "W1-Address",
                    "W1-Tax ID/ID Card No.",
                    "W1-Tax Form",
                    "W1-Type of Income (1)",
                    "W1-Amount Paid (1)",
                    "W1-WHT Amount (1)",
                    "W1-Amount Paid (2)",
                    "W1-WHT Amount (2)",
                    "W1-Amount Paid (3)",
                    "W1-WHT Amount (3)",

                    "W2-Record Type-W",
                    "W2-W/H Tax No.",
                    "W2-Name",
                    "W2-Address",
                    "W2-Tax ID/ID Card No.",
                    "W2-Tax Form",
                    "W2-Type of Income (1)",
                    "W2-Amount Paid (1)",
                    "W2-WHT Amount (1)",
                    "W2-Amount Paid (2)",
                    "W2-WHT Amount (2)",
                    "W2-Amount Paid (3)",
                    "W2-WHT Amount (3)",

                    "W3-Record Type-W",
                    "W3-W/H Tax No.",
                    "W3-Name",
                    "W3-Address",
                    "W3-Tax ID/ID Card No.",
                    "W3-Tax Form",
                    "W3-Type of Income (1)",
                    "W3-Amount Paid (1)",
                    "W3-WHT Amount (1)",
                    "W3-Amount Paid (2)",
                    "W3-WHT Amount (2)",
                    "W3-Amount Paid (3)",
                    "W3-WHT Amount (3)"
                })
                {
                    // The set number comes from the field's prefix, so every name must keep the
                    // W1/W2/W3 form for TaxRecordExists to scan the matching ordinal range.
                    if (s.StartsWith("W1"))
                    {
                        iWChildRow = 1;
                    }
                    else if (s.StartsWith("W2"))
                    {
                        iWChildRow = 2;
                    }
                    else if (s.StartsWith("W3"))
                    {
                        iWChildRow = 3;
                    }

                    // The existence scan is repeated for each of the 39 names, giving the same
                    // answer for the 13 names of one set.
                    TaxRecordExists(dr, ref recordExists, iWChildRow);

                    // If all fields of the tax set are empty, then tax set is not in use and will continue loop
                    if (recordExists == false)
                        continue;
                    else
                    {
                        // Within a used set, blank text counts as missing just like an empty cell.
                        if (dr[s].ToString().IsNothingOrEmptyString())
                        {
                            AddValidationError(
                                s,
                                _PreviewTable.Columns[s].Ordinal + 1,
                                string.Format(MsgReader.GetString("E09030160"), "Record", iRecord + 1, s),
                                iRecord + 1, true);
                        }

                    }

                }
                // For used invoice sets, the record type, number, date and net amount are
                // required. Description, Invoice Amount and VAT may stay empty.
                foreach (string s in new string[]{
                    "I1-Record Type-I",
                    "I1-Invoice No.",
                    "I1-Invoice Date",
                    "I1-Net Amount",

                     "I2-Record Type-I",
                    "I2-Invoice No.",
                    "I2-Invoice Date",
                    "I2-Net Amount",

                     "I3-Record Type-I",
                    "I3-Invoice No.",
                    "I3-Invoice Date",
                    "I3-Net Amount"
                })
                {
                    // As with the W names, the I1/I2/I3 prefix selects which ordinal range
                    // InvoiceRecordExists scans.
                    if (s.StartsWith("I1"))
                    {
                        iWChildRow = 1;
                    }
                    else if (s.StartsWith("I2"))
                    {
                        iWChildRow = 2;
                    }
                    else if (s.StartsWith("I3"))
                    {
                        iWChildRow = 3;
                    }

                    // This uses its own flag, invoiceRecordExists, although each call resets
                    // whichever flag it is given.
                    InvoiceRecordExists(dr, ref invoiceRecordExists, iWChildRow);

                    // If all fields of the invoice set are empty, then invoice set is not in use and will continue loop
                    if (invoiceRecordExists == false)
                        continue;
                    else
                    {
                        if (dr[s].ToString().IsNothingOrEmptyString())
                        {
                            AddValidationError(
                                s,
                                _PreviewTable.Columns[s].Ordinal + 1,
                                string.Format(MsgReader.GetString("E09030160"), "Record", iRecord + 1, s),
                                iRecord + 1, true);
                        }

                    }

                }

                // The counter advances only after all checks for the row, so every error from one
                // row carries the same record number.
                iRecord++;
            }
            #endregion Check Empty Fields - General
            #endregion Mandatory Columns for Payer Record
        }
        catch (Exception ex)
        {
            // Any failure here, including a lookup of a column name that is not in the table, is
            // rethrown as a MagicException carrying the inner message.
            throw new MagicException("Error on validating Mandatory Fields: " + ex.Message.ToString());
        }
    }
    /// ----------------------------------------------------------------
    /// <summary>
    ///   Validate data
    /// </summary>
    /// ----------------------------------------------------------------
    protected override void Validate()
    {
        bool recordExists = false;
        bool invoiceRecordExists = false;
        int iRecord = 0;
        string sFieldName = string.Empty;
        bool valueExists;
        decimal numValue = 0;
        decimal cmpValue;
        // IsDateDataType fills dateValue through ref. Only its boolean result is used in this
        // method.
        DateTime dateValue = new(0);

        // Each of the first two patterns matches a single forbidden character, so IsMatch means
        // the value is invalid. rgxNumeric finds any non-digit, and rgxAlphaNumeric finds anything
        // other than an ASCII letter or digit.
        Regex rgxAlphaNumeric = new("[^0-9A-Za-z]", RegexOptions.Compiled);
        Regex rgxNumeric = new("[^0-9]", RegexOptions.Compiled);
        Regex rgxEmail = new(@"^[a-z0-9_-]+(\.[a-z0-9_-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);//regular expression for email validation

        try
        {
            // Besides recording errors, this loop writes a default Attention value into rows, so
            // it changes data as well as checking it.
            foreach (DataRow excelRow in _PreviewTable.Rows)
            {
                // The format type is checked on the first row only, case-insensitively against F2.
                // This error is added with row 0, whereas the row checks below use iRecord + 1.
                if (iRecord == 0)
                {
                    if ((excelRow["File Format Type"]?.ToString() ?? "").ToString().ToUpper() != "F2")
                    {
                        AddValidationError("File Format Type",
                                       _PreviewTable.Columns["File Format Type"].Ordinal + 1,
                                       string.Format(MsgReader.GetString("E09030050"), "Header", "", "File Format Type", "'F2'"),
                                       0, true);
                    }
                }

                // An empty record type is left to ValidateMandatoryFields, and only a non-empty
                // value other than P or p is reported here. The checks below follow the same
                // split: empty values are skipped, and only malformed ones are reported.
                if (excelRow["Record Type-P"].ToString() != string.Empty &&
                    excelRow["Record Type-P"].ToString().ToUpper() != "P")
                {
                    AddValidationError("Record Type-P",
                                       _PreviewTable.Columns["Record Type-P"].Ordinal + 1,
                                       string.Format(MsgReader.GetString("E09030050"), "Record", iRecord + 1, "Record Type-P", "'P'"),
                                       iRecord + 1, true);
                }
                if (!excelRow["Account No."].ToString().Equals(String.Empty))
                {
                    // Any non-digit fails the check. "123-456" fails unless FormatOutput has
                    // already removed the hyphen, and a space left inside the number also fails.
                    if (rgxNumeric.IsMatch(excelRow["Account No."].ToString()))
                    {
                        AddValidationError("Account No.",
                                            _PreviewTable.Columns["Account No."].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, "Account No."),
                                            iRecord + 1, true);
                    }
                }
                if (!excelRow["Bank Code"].ToString().Equals(String.Empty))
                {
                    // Bank Code and Branch Code must be digits only. Their lengths are not checked
                    // here.
                    if (rgxNumeric.IsMatch(excelRow["Bank Code"].ToString()))
                    {
                        AddValidationError("Bank Code",
                                            _PreviewTable.Columns["Bank Code"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, "Bank Code"),
                                            iRecord + 1, true);
                    }
                }
                if (!excelRow["Branch Code"].ToString().Equals(String.Empty))
                {
                    if (rgxNumeric.IsMatch(excelRow["Branch Code"].ToString()))
                    {
                        AddValidationError("Branch Code",
                                            _PreviewTable.Columns["Branch Code"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, "Branch Code"),
                                            iRecord + 1, true);
                    }
                }
                if (!excelRow["Bank Charge"].ToString().Equals(String.Empty))
                {
                    // Bank Charge must be BEN or OUR in any letter case. FormatOutput has already
                    // uppercased it on rows whose Record Type-P is exactly P.
                    if (!excelRow["Bank Charge"].ToString().ToUpper().Equals("BEN"))
                    {
                        if (!excelRow["Bank Charge"].ToString().ToUpper().Equals("OUR"))
                        {
                            AddValidationError("Bank Charge",
                                            _PreviewTable.Columns["Bank Charge"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030100"), "Record", iRecord + 1, "Bank Charge"),
                                            iRecord + 1, true);
                        }
                    }
                }
                if (!excelRow["Service Type"].ToString().Equals(String.Empty))
                {
                    valueExists = false;
                    // Values are compared as exact strings, so "1" fails unless FormatOutput
                    // padded it to "01". The accepted codes are 01–07 and 59.
                    foreach (string _value in new string[] { "01", "02", "03", "04", "05", "06", "07", "59" })
                    {
                        if (excelRow["Service Type"].ToString() == _value)
                        {
                            valueExists = true;
                            break;
                        }
                    }
                    if (!valueExists)
                    {
                        AddValidationError("Service Type",
                                            _PreviewTable.Columns["Service Type"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030100"), "Record", iRecord + 1, "Service Type"),
                                            iRecord + 1, true);
                    }
                }
                if (!excelRow["Gross Amount"].ToString().Equals(String.Empty))
                {
                    // The amount must parse, have at most two decimals and at most 13 integer
                    // digits, judged from the decimal's string form. 1234.5 passes, 12.345 fails
                    // on decimals, and 12345678901234 fails on length. decimal keeps trailing
                    // zeros from the input, so "10.500" counts as three decimals.
                    if (decimal.TryParse(excelRow["Gross Amount"].ToString(), out numValue))
                    {
                        // IndexOf returning more than 0 means the string form contains a decimal
                        // point. In that case the digits before and after the point are measured
                        // separately.
                        if (numValue.ToString().IndexOf(".") > 0)
                        {
                            if (numValue.ToString().Substring(numValue.ToString().IndexOf(".") + 1).Length > 2)
                            {
                                AddValidationError("Gross Amount",
                                                _PreviewTable.Columns["Gross Amount"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09050070"), "Record", iRecord + 1, "Gross Amount"),
                                                iRecord + 1, true);
                            }
                            if (numValue.ToString().Substring(0, numValue.ToString().IndexOf(".")).Length > 13)
                            {
                                AddValidationError("Gross Amount",
                                                _PreviewTable.Columns["Gross Amount"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, "Gross Amount", 13),
                                                iRecord + 1, true);
                            }
                        }
                        else
                        {
                            if (numValue.ToString().Length > 13)
                            {
                                AddValidationError("Gross Amount",
                                                _PreviewTable.Columns["Gross Amount"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, "Gross Amount", 13),
                                                iRecord + 1, true);
                            }
                        }
                    }
                    else
                    {
                        // Text that does not parse as a decimal uses the same message key as the
                        // digits-only checks above.
                        AddValidationError("Gross Amount",
                                        _PreviewTable.Columns["Gross Amount"].Ordinal + 1,
                                        string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, "Gross Amount"),
                                        iRecord + 1, true);
                    }
                }
                if (!excelRow["Fax No."].ToString().Equals(String.Empty))
                {
                    if (rgxNumeric.IsMatch(excelRow["Fax No."].ToString()))
                    {
                        AddValidationError("Fax No.",
                                            _PreviewTable.Columns["Fax No."].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, "Fax No."),
                                            iRecord + 1, true);
                    }
                }
                if (!excelRow["WHT Delivery Method"].ToString().Equals(String.Empty))
                {
                    // The method must be C, R or M in any letter case. FormatOutput defaults an
                    // empty value to C on P rows, so on those rows only typed values reach this
                    // check.
                    if (!excelRow["WHT Delivery Method"].ToString().ToUpper().Equals("C"))
                    {
                        if (!excelRow["WHT Delivery Method"].ToString().ToUpper().Equals("R"))
                        {
                            if (!excelRow["WHT Delivery Method"].ToString().ToUpper().Equals("M"))
                            {
                                AddValidationError("WHT Delivery Method",
                                                _PreviewTable.Columns["WHT Delivery Method"].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09030100"), "Record", iRecord + 1, "WHT Delivery Method"),
                                                iRecord + 1, true);
                            }
                        }
                    }
                }
                // These free-text payer fields must encode into the byte ranges that
                // IsValidiFTS2Text allows.
                foreach (string fn in new string[]{
                        "Beneficiary Name",
                        "E-mail Address",
                        "Attention",
                        "Message to Beneficiary"
                    })
                {
                    if (!excelRow[fn].ToString().Equals(String.Empty))
                    {
                        if (!IsValidiFTS2Text(excelRow[fn].ToString()))
                        {
                            AddValidationError(fn,
                                            _PreviewTable.Columns[fn].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09020100"), "Record", iRecord + 1, fn),
                                            iRecord + 1, true);
                        }

                    }
                }
                // Each semicolon-separated address must match rgxEmail, and only the first bad
                // address per row is reported. A comma-separated list passes only after
                // FormatOutput has turned the commas into semicolons, and an empty segment, such
                // as one left by a trailing ";", fails the pattern.
                if (!excelRow["E-mail Address"].ToString().Equals(String.Empty))
                {
                    foreach (string s in excelRow["E-mail Address"].ToString().Split(';'))
                    {
                        if (!(rgxEmail.IsMatch(s)))
                        {
                            AddValidationError("E-mail Address",
                                            _PreviewTable.Columns["E-mail Address"].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030022"), "Record", iRecord + 1, "E-mail Address"),
                                            iRecord + 1, true);
                            break;
                        }
                    }
                }
                // Writes a fixed default into an empty Attention. No other method in this class
                // sets that default.
                if (excelRow["Attention"].IsNothingOrEmptyString())
                {
                    excelRow["Attention"] = "Finance and Accounting Manager";
                }
                // Tax-set rules run only for sets with some value, so a fully empty set produces
                // no errors at all.
                for (int i = 1; i <= 3; i++)
                {
                    TaxRecordExists(excelRow, ref recordExists, i);

                    // If all fields of the tax set are empty, then tax set is not in use and will not check the record for data errors
                    if (recordExists == false)
                        continue;

                    #region W-Record
                    #region W-Record Type-W
                    sFieldName = string.Format("W{0}-Record Type-W", i);
                    if (excelRow[sFieldName].ToString() != string.Empty &&
                        excelRow[sFieldName].ToString().ToUpper() != "W")
                    {
                        AddValidationError(sFieldName,
                                            _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030050"), "Record", iRecord + 1, sFieldName, "'W'"),
                                            iRecord + 1, true);
                    }
                    #endregion W-Record Type-W
                    #region W-Tax ID/ID Card No.
                    // The Tax ID must be digits only and exactly 10 or 13 characters long. One
                    // value can trigger both errors; "12-34" fails the digits check and the length
                    // check.
                    sFieldName = string.Format("W{0}-Tax ID/ID Card No.", i);
                    if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                    {
                        if (rgxNumeric.IsMatch(excelRow[sFieldName].ToString()))
                        {
                            AddValidationError(sFieldName,
                                               _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                               string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, sFieldName),
                                               iRecord + 1, true);
                        }
                        if (excelRow[sFieldName].ToString().Length != 10 && excelRow[sFieldName].ToString().Length != 13)
                        {
                            AddValidationError(sFieldName,
                                               _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                               string.Format(MsgReader.GetString("E09060010"), "Record", iRecord + 1, sFieldName),
                                               iRecord + 1, true);
                        }
                    }

                    #endregion W-Tax ID/ID Card No.
                    #region W1-"No. (in the form)"
                    // The form number must be digits only. Its length is not limited here.
                    sFieldName = string.Format("W{0}-No. (in the form)", i);
                    if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                    {
                        if (rgxNumeric.IsMatch(excelRow[sFieldName].ToString()))
                        {
                            AddValidationError(sFieldName,
                                               _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                               string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, sFieldName),
                                               iRecord + 1, true);
                        }
                    }

                    #endregion W-"No. (in the form)"
                    #region W-Tax Form
                    sFieldName = string.Format("W{0}-Tax Form", i);
                    if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                    {
                        // The Tax Form must parse and lie in 1–7, compared numerically so that
                        // "07" counts as 7. Non-numeric text and out-of-range values share the
                        // same error key.
                        if (decimal.TryParse(excelRow[sFieldName].ToString(), out numValue))
                        {
                            if (numValue < 1 || numValue > 7)
                            {
                                AddValidationError(sFieldName,
                                                    _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030100"), "Record", iRecord + 1, sFieldName),
                                                    iRecord + 1, true);
                            }
                        }
                        else
                        {
                            AddValidationError(sFieldName,
                                               _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                               string.Format(MsgReader.GetString("E09030100"), "Record", iRecord + 1, sFieldName),
                                               iRecord + 1, true);
                        }
                    }
                    #endregion W-Tax Form
                    #region W-The Payer of Income
                    sFieldName = string.Format("W{0}-The Payer of Income", i);
                    if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                    {
                        // The payer-of-income code must be 1–4. Code 4 requires a non-blank
                        // description, and any other code forbids one. A value of 2 with a
                        // description therefore reports against the description column.
                        if (decimal.TryParse(excelRow[sFieldName].ToString(), out numValue))
                        {
                            if (numValue < 1 || numValue > 4)
                            {
                                AddValidationError(sFieldName,
                                                    _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030100"), "Record", iRecord + 1, sFieldName),
                                                    iRecord + 1, true);
                            }
                            if (numValue == 4)
                            {
                                string sFieldName1 = string.Format("W{0}-The Payer of Income Description", i); ;
                                if (excelRow[sFieldName1].ToString().Trim() == "")
                                {
                                    AddValidationError(sFieldName1,
                                                        _PreviewTable.Columns[sFieldName1].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050010"), "Record", iRecord + 1, sFieldName1, "'" + sFieldName + "' is '4'"),
                                                        iRecord + 1, true);
                                }
                            }
                            else
                            {
                                string sFieldName1 = string.Format("W{0}-The Payer of Income Description", i); ;
                                if (!excelRow[sFieldName1].IsNothingOrEmptyString())
                                {
                                    AddValidationError(sFieldName1,
                                                        _PreviewTable.Columns[sFieldName1].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050011"), "Record", iRecord + 1, sFieldName1, "'" + sFieldName + "' is not '4'"),
                                                        iRecord + 1, true);
                                }
                            }
                        }
                        else
                        {
                            AddValidationError(sFieldName,
                                               _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                               string.Format(MsgReader.GetString("E09030100"), "Record", iRecord + 1, sFieldName),
                                               iRecord + 1, true);
                        }
                    }
                    #endregion W-The Payer of Income
                    #region W1, W2, W3-Type of Income (1), (2), (3)
                    // Each of the three sub-blocks runs through type code, tax rate, WHT amount,
                    // date and amount paid. Empty fields are skipped, so an unused sub-block in a
                    // used set produces no errors here.
                    for (int j = 1; j <= 3; j++)
                    {
                        sFieldName = string.Format("W{0}-Type of Income ({1})", i, j);
                        if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                        {
                            if (decimal.TryParse(excelRow[sFieldName].ToString(), out numValue))
                            {
                                // Duplicate income types within a set are detected only while
                                // checking sub-block (1), and only when (1) holds a numeric code.
                                // With (1)=41 and (2)=41 the error lands on (1). With (1)=41 and
                                // (2)=(3)=42 it lands on (2). If (1) is empty, a clash between (2)
                                // and (3) is not checked.
                                if (j == 1)
                                {
                                    if (!excelRow[string.Format("W{0}-Type of Income (2)", i)].ToString().Equals(String.Empty))
                                    {
                                        if (decimal.TryParse(excelRow[string.Format("W{0}-Type of Income (2)", i)].ToString(), out cmpValue))
                                        {
                                            if (numValue == decimal.Parse(excelRow[string.Format("W{0}-Type of Income (2)", i)].ToString()))
                                            {
                                                AddValidationError(sFieldName,
                                                                _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                                string.Format(MsgReader.GetString("E09020202"), "Record", iRecord + 1, sFieldName),
                                                                iRecord + 1, true);
                                            }
                                            if (decimal.TryParse(excelRow[string.Format("W{0}-Type of Income (3)", i)].ToString(), out cmpValue))
                                            {
                                                if (numValue == decimal.Parse(excelRow[string.Format("W{0}-Type of Income (3)", i)].ToString()))
                                                {
                                                    AddValidationError(sFieldName,
                                                                    _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                                    string.Format(MsgReader.GetString("E09020202"), "Record", iRecord + 1, sFieldName),
                                                                    iRecord + 1, true);
                                                }
                                                if (decimal.Parse(excelRow[string.Format("W{0}-Type of Income (2)", i)].ToString()) ==
                                                    decimal.Parse(excelRow[string.Format("W{0}-Type of Income (3)", i)].ToString()))
                                                {
                                                    AddValidationError(string.Format("W{0}-Type of Income (2)", i),
                                                                _PreviewTable.Columns[string.Format("W{0}-Type of Income (2)", i)].Ordinal + 1,
                                                                string.Format(MsgReader.GetString("E09020202"), "Record", iRecord + 1, string.Format("W{0}-Type of Income (2)", i)),
                                                                iRecord + 1, true);
                                                }
                                            }
                                        }
                                    }
                                    // This compares (1) with (3) whether or not (2) has a value.
                                    if (!excelRow[string.Format("W{0}-Type of Income (3)", i)].ToString().Equals(String.Empty))
                                    {
                                        if (decimal.TryParse(excelRow[string.Format("W{0}-Type of Income (3)", i)].ToString(), out cmpValue))
                                        {
                                            if (numValue == decimal.Parse(excelRow[string.Format("W{0}-Type of Income (3)", i)].ToString()))
                                            {
                                                AddValidationError(sFieldName,
                                                                _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                                string.Format(MsgReader.GetString("E09020202"), "Record", iRecord + 1, sFieldName),
                                                                iRecord + 1, true);
                                            }
                                        }
                                    }
                                }
                                valueExists = false;
                                // The allowed type codes are 1, 2, 3, 41–47, 51, 52, 61 and 62.
                                // They are compared numerically against the parsed value, so "041"
                                // counts as 41.
                                foreach (int _value in new int[] { 1, 2, 3, 41, 42, 43, 44, 45, 46, 47, 51, 52, 61, 62 })
                                {
                                    if (numValue == _value)
                                    {
                                        valueExists = true;
                                        break;
                                    }
                                }
                                if (!valueExists)
                                {
                                    AddValidationError(sFieldName,
                                                    _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030100"), "Record", iRecord + 1, sFieldName),
                                                    iRecord + 1, true);
                                }

                                // Codes 51, 52, 61 and 62 always need a description for their
                                // sub-block. Any other code needs one only when the set's Tax Form
                                // text is exactly "4" or "7".
                                switch (excelRow[sFieldName].ToString())
                                {
                                    case "51":
                                    case "52":
                                    case "61":
                                    case "62":
                                        if (excelRow[string.Format("W{0}-Type of Income ({1}) Description", i, j)].ToString().IsNothingOrEmptyString())
                                        {
                                            AddValidationError(string.Format("W{0}-Type of Income ({1}) Description", i, j),
                                                _PreviewTable.Columns[string.Format("W{0}-Type of Income ({1}) Description", i, j)].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030160"), "Record", iRecord + 1, string.Format("W{0}-Type of Income ({1}) Description", i, j)),
                                                    iRecord + 1, true);
                                        }
                                        break;
                                    default:
                                        if ((excelRow[string.Format("W{0}-Tax Form", i)].ToString() == "4") || (excelRow[string.Format("W{0}-Tax Form", i)].ToString() == "7"))
                                        {
                                            if (excelRow[string.Format("W{0}-Type of Income ({1}) Description", i, j)].ToString().IsNothingOrEmptyString())
                                            {
                                                AddValidationError(string.Format("W{0}-Type of Income ({1}) Description", i, j),
                                                _PreviewTable.Columns[string.Format("W{0}-Type of Income ({1}) Description", i, j)].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030160"), "Record", iRecord + 1, string.Format("W{0}-Type of Income ({1}) Description", i, j)),
                                                    iRecord + 1, true);
                                            }
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                AddValidationError(sFieldName,
                                                   _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                   string.Format(MsgReader.GetString("E09030100"), "Record", iRecord + 1, sFieldName),
                                                   iRecord + 1, true);
                            }
                        }
                        #region W-Tax Rate
                        // The tax rate must lie in 0.01–100.00, with at most two decimals and at
                        // most three integer digits. 3 and 0.75 pass, while 0 and 150 fail the
                        // range.
                        sFieldName = string.Format("W{0}-Tax Rate ({1})", i, j);
                        if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                        {
                            if (decimal.TryParse(excelRow[sFieldName].ToString(), out numValue))
                            {
                                if (numValue < 0.01M || numValue > 100.00M)
                                {
                                    AddValidationError(sFieldName,
                                                       _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                       string.Format(MsgReader.GetString("E09050050"), "Record", iRecord + 1, sFieldName, "0.01", "100.00"),
                                                       iRecord + 1, true);
                                }
                                if (numValue.ToString().IndexOf(".") > 0)
                                {
                                    if (numValue.ToString().Substring(numValue.ToString().IndexOf(".") + 1).Length > 2)
                                    {
                                        AddValidationError(sFieldName,
                                                        _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050070"), "Record", iRecord + 1, sFieldName),
                                                        iRecord + 1, true);
                                    }
                                    if (numValue.ToString().Substring(0, numValue.ToString().IndexOf(".")).Length > 3)
                                    {
                                        AddValidationError(sFieldName,
                                                        _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 3),
                                                        iRecord + 1, true);
                                    }
                                }
                                else
                                {
                                    if (numValue.ToString().Length > 3)
                                    {
                                        AddValidationError(sFieldName,
                                                        _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 3),
                                                        iRecord + 1, true);
                                    }

                                }
                            }
                            else
                            {
                                AddValidationError(sFieldName,
                                                   _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, sFieldName),
                                                    iRecord + 1, true);
                            }
                        }
                        #endregion W-Tax Rate
                        #region W-WHT Amount
                        // The WHT amount may not exceed Amount Paid when both parse; paid 1000
                        // with WHT 1200 fails. It also follows the two-decimal, 13-integer-digit
                        // rule used for Gross Amount.
                        sFieldName = string.Format("W{0}-WHT Amount ({1})", i, j);
                        if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                        {
                            if (decimal.TryParse(excelRow[sFieldName].ToString(), out numValue))
                            {
                                // When Amount Paid does not parse, the comparison is skipped and
                                // only the WHT value's own format is checked.
                                if (decimal.TryParse(excelRow[string.Format("W{0}-Amount Paid ({1})", i, j)].ToString(), out cmpValue))
                                {
                                    if (numValue > decimal.Parse(excelRow[string.Format("W{0}-Amount Paid ({1})", i, j)].ToString()))
                                    {
                                        AddValidationError(sFieldName,
                                                        _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09020201"), "Record", iRecord + 1, sFieldName),
                                                        iRecord + 1, true);
                                    }
                                }
                                if (numValue.ToString().IndexOf(".") > 0)
                                {
                                    if (numValue.ToString().Substring(numValue.ToString().IndexOf(".") + 1).Length > 2)
                                    {
                                        AddValidationError(sFieldName,
                                                        _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050070"), "Record", iRecord + 1, sFieldName),
                                                        iRecord + 1, true);
                                    }
                                    if (numValue.ToString().Substring(0, numValue.ToString().IndexOf(".")).Length > 13)
                                    {
                                        AddValidationError(sFieldName,
                                                        _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 13),
                                                        iRecord + 1, true);
                                    }
                                }
                                else
                                {
                                    if (numValue.ToString().Length > 13)
                                    {
                                        AddValidationError(sFieldName,
                                                        _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 13),
                                                        iRecord + 1, true);
                                    }

                                }
                            }
                            else
                            {
                                AddValidationError(sFieldName,
                                                   _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, sFieldName),
                                                    iRecord + 1, true);
                            }
                        }
                        #endregion W-WHT Amount
                        #region W-Date
                        // A date passes if it matches either the master template's DateFormat for
                        // this field or the fallback pattern yMMdd.
                        sFieldName = string.Format("W{0}-Date ({1})", i, j);
                        if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                        {
                            if (!
                                 (HelperModule.IsDateDataType(excelRow[sFieldName].ToString(), "", TblBankFields[sFieldName].DateFormat, ref dateValue, true) ||
                                  HelperModule.IsDateDataType(excelRow[sFieldName].ToString(), "", "yMMdd", ref dateValue, true)))
                            {
                                AddValidationError(sFieldName,
                                                   _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09040020"), "Record", iRecord + 1, sFieldName),
                                                    iRecord + 1, true);
                            }
                        }
                        #endregion W-Date
                        #region W-Amount Paid
                        // Amount Paid follows the same parse, two-decimal and 13-digit rules as
                        // Gross Amount.
                        sFieldName = string.Format("W{0}-Amount Paid ({1})", i, j);
                        if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                        {
                            if (decimal.TryParse(excelRow[sFieldName].ToString(), out numValue))
                            {
                                if (numValue.ToString().IndexOf(".") > 0)
                                {
                                    if (numValue.ToString().Substring(numValue.ToString().IndexOf(".") + 1).Length > 2)
                                    {
                                        AddValidationError(sFieldName,
                                                        _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050070"), "Record", iRecord + 1, sFieldName),
                                                        iRecord + 1, true);
                                    }
                                    if (numValue.ToString().Substring(0, numValue.ToString().IndexOf(".")).Length > 13)
                                    {
                                        AddValidationError(sFieldName,
                                                        _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 13),
                                                        iRecord + 1, true);
                                    }
                                }
                                else
                                {
                                    if (numValue.ToString().Length > 13)
                                    {
                                        AddValidationError(sFieldName,
                                                        _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 13),
                                                        iRecord + 1, true);
                                    }

                                }
                            }
                            else
                            {
                                AddValidationError(sFieldName,
                                                   _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                    string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, sFieldName),
                                                    iRecord + 1, true);
                            }
                        }
                        #endregion W-Amount Paid
                    }
                    #endregion W1, W2, W3-Type of Income (1), (2), (3)
                    #endregion W-Record
                }
                // These W text fields are checked for every set, used or not. Empty values are
                // skipped, so only text that is actually present is checked.
                foreach (string sField in new string[]{
                "W1-W/H Tax No.",
                    "W1-Name",
                    "W1-Address",
                    "W1-The Payer of Income Description",
                    "W1-Type of Income (1) Description",
                    "W1-Type of Income (2) Description",
                    "W1-Type of Income (3) Description",

                    "W2-W/H Tax No.",
                    "W2-Name",
                    "W2-Address",
                    "W2-The Payer of Income Description",
                    "W2-Type of Income (1) Description",
                    "W2-Type of Income (2) Description",
                    "W2-Type of Income (3) Description",

                    "W3-W/H Tax No.",
                    "W3-Name",
                    "W3-Address",
                    "W3-The Payer of Income Description",
                    "W3-Type of Income (1) Description",
                    "W3-Type of Income (2) Description",
                    "W3-Type of Income (3) Description"
                })
                {
                    if (!excelRow[sField].ToString().Equals(String.Empty))
                    {
                        if (!IsValidiFTS2Text(excelRow[sField].ToString()))
                        {
                            AddValidationError(sField,
                                               _PreviewTable.Columns[sField].Ordinal + 1,
                                               string.Format(MsgReader.GetString("E09020100"), "Record", iRecord + 1, sField),
                                               iRecord + 1, true);
                        }
                    }
                }
                // Invoice-set rules run only for sets with some value in their seven columns.
                for (int i = 1; i <= 3; i++)
                {
                    InvoiceRecordExists(excelRow, ref invoiceRecordExists, i);


                    // If all fields of the invoice set are empty, then invoice set is not in use and will continue loop
                    if (invoiceRecordExists == false)
                        continue;

                    #region I-Record
                    #region I-Record Type-I
                    sFieldName = string.Format("I{0}-Record Type-I", i);
                    if (excelRow[sFieldName].ToString() != string.Empty &&
                        excelRow[sFieldName].ToString().ToUpper() != "I")
                    {
                        AddValidationError(sFieldName,
                                            _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                            string.Format(MsgReader.GetString("E09030050"), "Record", iRecord + 1, sFieldName, "'I'"),
                                            iRecord + 1, true);
                    }
                    #endregion I-Record Type-I
                    #region I-Invoice No.
                    sFieldName = string.Format("I{0}-Invoice No.", i);
                    // The invoice number may contain only ASCII letters and digits, so "INV001"
                    // passes and "INV-001" fails.
                    if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                    {
                        if (rgxAlphaNumeric.IsMatch(excelRow[sFieldName].ToString()))
                        {
                            AddValidationError(sFieldName,
                                               _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                               string.Format(MsgReader.GetString("E09060020"), "Record", iRecord + 1, sFieldName),
                                               iRecord + 1, true);
                        }
                    }

                    #endregion I-Invoice No.
                    #region I-Invoice Date
                    // Invoice dates accept the same two patterns as the W dates.
                    sFieldName = string.Format("I{0}-Invoice Date", i);
                    if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                    {
                        if (!
                                 (HelperModule.IsDateDataType(excelRow[sFieldName].ToString(), "", TblBankFields[sFieldName].DateFormat, ref dateValue, true) ||
                                  HelperModule.IsDateDataType(excelRow[sFieldName].ToString(), "", "yMMdd", ref dateValue, true)))
                        {
                            AddValidationError(sFieldName,
                                               _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09040020"), "Record", iRecord + 1, sFieldName),
                                                iRecord + 1, true);
                        }
                    }
                    #endregion I-Invoice Date
                    #region I-Invoice Amount
                    // Invoice Amount and VAT allow at most two decimals and 13 integer digits.
                    sFieldName = string.Format("I{0}-Invoice Amount", i);
                    if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                    {
                        if (decimal.TryParse(excelRow[sFieldName].ToString(), out numValue))
                        {
                            if (numValue.ToString().IndexOf(".") > 0)
                            {
                                if (numValue.ToString().Substring(numValue.ToString().IndexOf(".") + 1).Length > 2)
                                {
                                    AddValidationError(sFieldName,
                                                       _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050070"), "Record", iRecord + 1, sFieldName),
                                                        iRecord + 1, true);
                                }
                                if (numValue.ToString().Substring(0, numValue.ToString().IndexOf(".")).Length > 13)
                                {
                                    AddValidationError(sFieldName,
                                                       _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 13),
                                                        iRecord + 1, true);
                                }
                            }
                            else
                            {
                                if (numValue.ToString().Length > 13)
                                {
                                    AddValidationError(sFieldName,
                                                       _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 13),
                                                        iRecord + 1, true);
                                }

                            }
                        }
                        else
                        {
                            AddValidationError(sFieldName,
                                               _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, sFieldName),
                                                iRecord + 1, true);
                        }
                    }
                    #endregion I-Invoice Amount
                    #region I-VAT
                    sFieldName = string.Format("I{0}-VAT", i);
                    if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                    {
                        if (decimal.TryParse(excelRow[sFieldName].ToString(), out numValue))
                        {
                            if (numValue.ToString().IndexOf(".") > 0)
                            {
                                if (numValue.ToString().Substring(numValue.ToString().IndexOf(".") + 1).Length > 2)
                                {
                                    AddValidationError(sFieldName,
                                                       _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050070"), "Record", iRecord + 1, sFieldName),
                                                        iRecord + 1, true);
                                }
                                if (numValue.ToString().Substring(0, numValue.ToString().IndexOf(".")).Length > 13)
                                {
                                    AddValidationError(sFieldName,
                                                       _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 13),
                                                        iRecord + 1, true);
                                }
                            }
                            else
                            {
                                if (numValue.ToString().Length > 13)
                                {
                                    AddValidationError(sFieldName,
                                                       _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 13),
                                                        iRecord + 1, true);
                                }

                            }
                        }
                        else
                        {
                            AddValidationError(sFieldName,
                                               _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, sFieldName),
                                                iRecord + 1, true);
                        }
                    }
                    #endregion I-VAT
                    #region I-Net Amount
                    // Net Amount allows 14 integer digits, one more than Invoice Amount and VAT.
                    sFieldName = string.Format("I{0}-Net Amount", i);
                    if (!excelRow[sFieldName].ToString().Equals(String.Empty))
                    {
                        if (decimal.TryParse(excelRow[sFieldName].ToString(), out numValue))
                        {
                            if (numValue.ToString().IndexOf(".") > 0)
                            {
                                if (numValue.ToString().Substring(numValue.ToString().IndexOf(".") + 1).Length > 2)
                                {
                                    AddValidationError(sFieldName,
                                                       _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050070"), "Record", iRecord + 1, sFieldName),
                                                        iRecord + 1, true);
                                }
                                if (numValue.ToString().Substring(0, numValue.ToString().IndexOf(".")).Length > 14)
                                {
                                    AddValidationError(sFieldName,
                                                       _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 14),
                                                        iRecord + 1, true);
                                }
                            }
                            else
                            {
                                if (numValue.ToString().Length > 14)
                                {
                                    AddValidationError(sFieldName,
                                                       _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09050071"), "Record", iRecord + 1, sFieldName, 14),
                                                        iRecord + 1, true);
                                }

                            }
                        }
                        else
                        {
                            AddValidationError(sFieldName,
                                               _PreviewTable.Columns[sFieldName].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09030020"), "Record", iRecord + 1, sFieldName),
                                                iRecord + 1, true);
                        }
                    }
                    #endregion I-Net Amount
                    // Two cross-field rules apply: VAT may not exceed Invoice Amount, and Invoice
                    // Amount may not exceed Net Amount. Each is checked only when both of its
                    // values parse. Invoice 1000, VAT 70, net 1070 passes; net 900 reports on
                    // Invoice Amount.
                    string sFieldName1 = string.Format("I{0}-Net Amount", i);
                    string sFieldName2 = string.Format("I{0}-VAT", i);
                    string sFieldName3 = string.Format("I{0}-Invoice Amount", i);

                    // cmpValue only receives the TryParse outputs. The values are parsed again for
                    // the comparison itself.
                    if ((decimal.TryParse(excelRow[sFieldName3].ToString(), out cmpValue)) && (decimal.TryParse(excelRow[sFieldName2].ToString(), out cmpValue)))
                    {
                        if (decimal.Parse(excelRow[sFieldName2].ToString()) > decimal.Parse(excelRow[sFieldName3].ToString()))
                        {
                            AddValidationError(sFieldName2,
                                                        _PreviewTable.Columns[sFieldName2].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09020199"), "Record", iRecord + 1, sFieldName2),
                                                        iRecord + 1, true);
                        }
                    }
                    if ((decimal.TryParse(excelRow[sFieldName3].ToString(), out cmpValue)) && (decimal.TryParse(excelRow[sFieldName1].ToString(), out cmpValue)))
                    {
                        if (decimal.Parse(excelRow[sFieldName3].ToString()) > decimal.Parse(excelRow[sFieldName1].ToString()))
                        {
                            AddValidationError(sFieldName3,
                                                        _PreviewTable.Columns[sFieldName3].Ordinal + 1,
                                                        string.Format(MsgReader.GetString("E09020200"), "Record", iRecord + 1, sFieldName3),
                                                        iRecord + 1, true);
                        }
                    }

                    #endregion I-Record
                }
                // The invoice number and description go through the same code-page check as the
                // other text fields. The number is also restricted to letters and digits above.
                foreach (string sField in new string[]{
                    "I1-Invoice No.",
                        "I1-Description",  
                      
                        "I2-Invoice No.",
                        "I2-Description",
                   
                        "I3-Invoice No.",
                        "I3-Description"
                    })
                {
                    // Empty text is skipped here, although IsValidiFTS2Text would also accept it.
                    if (excelRow[sField].ToString().Equals(String.Empty))
                        continue;

                    if (!IsValidiFTS2Text(excelRow[sField].ToString()))
                    {
                        AddValidationError(sField,
                                           _PreviewTable.Columns[sField].Ordinal + 1,
                                           string.Format(MsgReader.GetString("E09020100"), "Record", iRecord + 1, sField),
                                           iRecord + 1, true);
                    }
                }
                // This final sweep covers every column of the row, including columns added during
                // consolidation. GenerateFile writes values between enclosure characters without
                // escaping, and this check reports any value that contains a double quote.
                foreach (DataColumn dc in _PreviewTable.Columns)
                {
                    if (!excelRow[dc].IsNothingOrEmptyString())
                    {
                        if (excelRow[dc].ToString().Contains("\""))
                        {
                            AddValidationError(dc.ColumnName,
                                                _PreviewTable.Columns[dc.ColumnName].Ordinal + 1,
                                                string.Format(MsgReader.GetString("E09020100"), "Record", iRecord + 1, dc.ColumnName),
                                                iRecord + 1, true);
                        }
                    }
                }


                // The record counter advances once per row, after every check for that row.
                iRecord++;
            }
        }
        catch (Exception ex)
        {
            // Any failure during the row checks, such as a missing column, is rethrown as a
            // MagicException carrying the inner message.
            throw new MagicException("Error on validating Records: " + ex.Message.ToString());
        }
    }
    /// ----------------------------------------------------------------
    /// <summary>
    ///   Conversion validations
    /// </summary>
    /// ----------------------------------------------------------------
    protected override void ConversionValidation()
    {
        int iRecord = 0;

        foreach (DataRow excelRow in _PreviewTable.Rows)
        {
            #region Amount
            // Sets _ErrorAtMandatoryField when the Gross Amount text is longer than the master
            // template's DataLength. No message is added, and one long row is enough. With
            // DataLength 16, "12345678901234.50" (17 characters) sets the flag.
            if (excelRow[_amountFieldName].ToString().Length > TblBankFields[_amountFieldName].DataLength.Value)
            {
                _ErrorAtMandatoryField = true;
            }
            #endregion Amount
            iRecord++;
        }
    }

    /// ---------------------------------------------------------------
    /// <summary>
    ///     This function generates Bank file on the basis of rules
    /// </summary>
    /// ---------------------------------------------------------------
    protected override void GenerateOutputFormat() {
        string sField = "";

        foreach (DataRow dr in _PreviewTable.Rows) {

            // When the source gives amounts in cents, every amount column is divided by 100 in
            // place, so "123456" becomes "1234.56". Each call divides again, so the conversion
            // must run once per data set.
            if (_DataModel.IsAmountInCents) {
                // Gross Amount is converted on every row without an emptiness check. The other
                // amounts below are converted only when non-empty.
                dr["Gross Amount"] = (Convert.ToDecimal(dr["Gross Amount"]) / 100).ToString();

                // A single loop over i handles W set i and invoice set i together, since there are
                // three of each. Tax rates are not rescaled.
                for (int i = 1; i <= 3; i++) {
                    sField = string.Format("W{0}-Amount Paid (1)", i);
                    if (!dr[sField].IsNothingOrEmptyString())
                        dr[sField] = (Convert.ToDecimal(dr[sField]) / 100).ToString();

                    sField = string.Format("W{0}-WHT Amount (1)", i);
                    if (!dr[sField].IsNothingOrEmptyString())
                        dr[sField] = (Convert.ToDecimal(dr[sField]) / 100).ToString();


                    sField = string.Format("W{0}-Amount Paid (2)", i);
                    if (!dr[sField].IsNothingOrEmptyString())
                        dr[sField] = (Convert.ToDecimal(dr[sField]) / 100).ToString();

                    sField = string.Format("W{0}-WHT Amount (2)", i);
                    if (!dr[sField].IsNothingOrEmptyString())
                        dr[sField] = (Convert.ToDecimal(dr[sField]) / 100).ToString();

                    sField = string.Format("W{0}-Amount Paid (3)", i);
                    if (!dr[sField].IsNothingOrEmptyString())
                        dr[sField] = (Convert.ToDecimal(dr[sField]) / 100).ToString();

                    sField = string.Format("W{0}-WHT Amount (3)", i);
                    if (!dr[sField].IsNothingOrEmptyString())
                        dr[sField] = (Convert.ToDecimal(dr[sField]) / 100).ToString();

                    // I-Records
                    sField = string.Format("I{0}-Invoice Amount", i);
                    if (!dr[sField].IsNothingOrEmptyString())
                        dr[sField] = (Convert.ToDecimal(dr[sField]) / 100).ToString();

                    sField = string.Format("I{0}-VAT", i);
                    if (!dr[sField].IsNothingOrEmptyString())
                        dr[sField] = (Convert.ToDecimal(dr[sField]) / 100).ToString();

                    sField = string.Format("I{0}-Net Amount", i);
                    if (!dr[sField].IsNothingOrEmptyString())
                        dr[sField] = (Convert.ToDecimal(dr[sField]) / 100).ToString();
                }
            }
        }
    }

    /// ---------------------------------------------------------------
    /// <summary>
    ///     This function groups data based on group by property
    /// </summary>
    /// ---------------------------------------------------------------
    public override void GenerateConsolidatedData(List<string> GroupByFields, List<string> ReferenceFields, List<string> AppendText)
    {
        // With no group-by fields the table is left as it is, including its errors, and nothing is
        // revalidated.
        if (GroupByFields.Count == 0)
        {
            return;
        }
        int iRecords = 0;
        decimal dValue;
        // Every P row must have a Gross Amount that parses before grouping, because amounts are
        // converted and may be summed below. The first failure throws with its 1-based record
        // number.
        foreach (DataRow dr in _PreviewTable.Rows)
        {
            #region Data validation
            iRecords++;
            if (dr["Record Type-P"].ToString() == "P")
            {
                if (dr["Gross Amount"] == null)
                {
                    throw new MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", iRecords, "Gross Amount"));
                }
                else if (!decimal.TryParse(dr["Gross Amount"].ToString(), out dValue))
                {
                    throw new MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", iRecords, "Gross Amount"));
                }
            }
            #endregion Data validation
        }
        // The lists are passed by ref, so they are copied into the arrays below only after this
        // call has had the chance to change them.
        ValidateGroupByAndReferenceFields(ref GroupByFields, ref ReferenceFields);

        string[] sGroupBy = new string[GroupByFields.Count == 0 ? 0 : GroupByFields.Count];
        string[,] sReferenceFields = new string[ReferenceFields.Count == 0 ? 0 : ReferenceFields.Count, 2];

        if (ReferenceFields.Count > 0)
        {
            sReferenceFields[0, 0] = "";//#:=# Group By Clause appended text against Reference Field
            sReferenceFields[0, 1] = "";//#:=# Group By Clause Reference Field Name
        }
        for (int i = 0; i <= GroupByFields.Count - 1; i++)
        {
            sGroupBy[i] = GroupByFields[i];
        }
        // Pairs each reference field with the append text at the same index, and a missing text
        // becomes empty. Two reference fields with one text give ("X", ref1) and ("", ref2).
        for (int i = 0; i <= ReferenceFields.Count - 1; i++)
        {
            if (i < AppendText.Count)
            {
                sReferenceFields[i, 0] = AppendText[i];//#:=# Group By Clause appended text against Reference Field
            }
            else
            {
                sReferenceFields[i, 0] = "";//#:=# Group By Clause appended text against Reference Field
            }
            sReferenceFields[i, 1] = ReferenceFields[i];//#:=# Group By Clause Reference Field Name
        }

        string[] sOldReference;
        int iRecordNumber = 0;
        int iGroupNumber = 0;

        // sOldReference holds, for each reference field, the text being built for the current row.
        sOldReference = new string[ReferenceFields.Count];
        try
        {
            //////Convert into uppercase as per master
            for (int i = 0; i <= sGroupBy.GetUpperBound(0); i++)
            {
                // Field names are matched case-insensitively against the master template keys and
                // replaced by the key's exact spelling. "bank code" becomes "Bank Code" when that
                // key exists.
                if (sGroupBy[i].Trim().Length != 0)
                {
                    foreach (string sKey in TblBankFields.Keys)
                    {
                        if (sKey.ToUpper() == sGroupBy[i].ToUpper())
                        {
                            sGroupBy[i] = sKey;
                        }
                    }
                }
            }
            ////// Validate Group By Field
            foreach (string sField in sGroupBy)
            {
                // Any group-by name still missing from the master template after the case fix
                // aborts consolidation.
                if (!TblBankFields.ContainsKey(sField))
                {
                    throw new Exception("Group by field not defined in Master Template");
                }
            }


            //////Convert into uppercase as per master
            for (int i = 0; i <= sReferenceFields.GetUpperBound(0); i++)
            {
                // Reference names get the same case fix. Empty reference entries are skipped here
                // and in the check that follows.
                if (sReferenceFields[i, 1].Trim().Length != 0)
                {
                    foreach (string sKey in TblBankFields.Keys)
                    {
                        if (sKey.ToUpper() == sReferenceFields[i, 1].ToUpper())
                        {
                            sReferenceFields[i, 1] = sKey;
                        }
                    }
                }
            }
            ////// Validate Reference Field
            for (int i = 0; i <= sReferenceFields.GetUpperBound(0); i++)
            {
                if (sReferenceFields[i, 1].Trim().Length != 0)
                {
                    if (!TblBankFields.ContainsKey(sReferenceFields[i, 1].ToString()))
                    {
                        throw new Exception("Reference field not defined in Master Template");
                    }
                }
            }
            ////////// -- Instantiate --
            DataView dvExcel = _PreviewTable.DefaultView;

            ////////// -- Start --

            dvExcel.AllowEdit = true;
            //////Add Columns for Consolidation
            if (_PreviewTable.Columns.IndexOf("IsConsolidated") < 0)
            {
                // Three helper columns are added once. IsConsolidated marks rows already placed in
                // a group. P_grp_no and P_rec_no hold the group number and the position within it,
                // used later for sorting and by GenerateFile.
                _PreviewTable.Columns.Add(new DataColumn("IsConsolidated", typeof(bool)));
                _PreviewTable.Columns["IsConsolidated"].ReadOnly = false;
            }
            if (_PreviewTable.Columns.IndexOf("P_rec_no") < 0)
            {
                _PreviewTable.Columns.Add(new DataColumn("P_rec_no", typeof(int)));
                _PreviewTable.Columns["P_rec_no"].ReadOnly = false;
            }
            if (_PreviewTable.Columns.IndexOf("P_grp_no") < 0)
            {
                _PreviewTable.Columns.Add(new DataColumn("P_grp_no", typeof(int)));
                _PreviewTable.Columns["P_grp_no"].ReadOnly = false;
            }

            //////Set Consolidated Flag
            foreach (DataRow drGrp in _PreviewTable.Rows)
            {
                // Every row starts unassigned, including rows from an earlier consolidation run.
                drGrp["IsConsolidated"] = false;
            }
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                #region Add New Group
                // A row already pulled into an earlier group is skipped, so each group is opened
                // by its first row in table order.
                if ((bool)dr["IsConsolidated"] != true)
                {
                    #region PreProcess SQL
                    // Builds a row filter that equates each group-by column with this row's
                    // uppercased value. Bank Code 004 and Branch Code 0001 give "<Bank Code> =
                    // '004' AND <Branch Code> = '0001'" with escaped column names. DataView string
                    // comparison follows the table's CaseSensitive setting, which is false by
                    // default.
                    string sSQL = "1=1";
                    foreach (string sGroupByField in sGroupBy)
                    {
                        if (sGroupByField.IsNothingOrEmptyString())
                            continue;

                        sSQL = string.Format("{0} AND {1} = '{2}'", sSQL,
                                HelperModule.EscapeSpecialCharsForColumnName(sGroupByField),
                                 HelperModule.EscapeSingleQuote(dr[sGroupByField].ToString().ToUpper()));
                    }
                    // Seeding with "1=1" means the first condition needs no special handling.
                    // Removing the seed leaves only the real conditions, or an empty filter when
                    // every group-by name was blank.
                    sSQL = sSQL.Replace("1=1 AND ", "");
                    sSQL = sSQL.Replace("1=1", "");

                    // With no usable condition, the row stays unconsolidated and gets no group
                    // number.
                    if (sSQL == "")
                    {
                        continue;
                    }
                    #endregion PreProcess SQL
                    dvExcel.RowFilter = string.Empty;
                    dvExcel.RowFilter = sSQL;

                    // Group numbers start at 1 and rise in the order in which each group's first
                    // row appears. Record numbers restart at 1 for each group.
                    iGroupNumber = iGroupNumber + 1;
                    iRecordNumber = 0;
                    decimal Group_total_amount = 0;

                    // The filtered view includes the current row itself, so the row that opens a
                    // group always gets P_rec_no 1 only if it is first in view order.
                    foreach (DataRowView drRow in dvExcel)
                    {
                        iRecordNumber = iRecordNumber + 1;
                        drRow.BeginEdit();
                        drRow["P_grp_no"] = iGroupNumber;
                        drRow["P_rec_no"] = iRecordNumber;

                        // Each reference buffer is reset to its append text for every row, so the
                        // prefix is added once per row rather than accumulating across the group.
                        // Append "INV-" with value "77" gives "INV-77". The result is written
                        // back, so running consolidation again adds the prefix again.
                        for (int i = 0; i <= sReferenceFields.GetUpperBound(0); i++)
                        {
                            if (sReferenceFields[i, 1].Trim().Length != 0)
                            {
                                sOldReference[i] = sReferenceFields[i, 0].ToString();//#:=#Even Index = appended text string
                            }
                        }
                        // A non-empty, non-zero amount is stored back as a decimal value. Empty or
                        // zero amounts keep their original content.
                        if (drRow[AmountFieldName].ToString() != "" && Convert.ToDecimal(drRow[AmountFieldName].ToString()) != 0)
                        {
                            drRow[AmountFieldName] = Convert.ToDecimal(drRow[AmountFieldName].ToString());
                        }

                        // With IsCheckedSumAmount, the group's amounts are totalled and the total
                        // is then written to every member, so 100 and 250 both become 350.
                        // GenerateFile writes the P line only for the member with P_rec_no 1.
                        if (IsCheckedSumAmount)
                        {
                            Group_total_amount += Convert.ToDecimal(drRow[AmountFieldName].ToString());
                        }

                        for (int i = 0; i <= sReferenceFields.GetUpperBound(0); i++)
                        {
                            if (sReferenceFields[i, 1].Trim().Length != 0)
                            {
                                sOldReference[i] = sOldReference[i] + drRow[sReferenceFields[i, 1].ToString()];//#:=#(Even index)+(Reference Field Data)
                                drRow[sReferenceFields[i, 1].ToString()] = sOldReference[i]; //#:=#(Reference Field) = (Even index)+(Reference Field Data)

                            }
                        }
                        // Marking the row stops the outer loop from opening another group for it.
                        drRow["IsConsolidated"] = true;
                        drRow.EndEdit();
                    }

                    //'***************************************************'
                    //'* Sum Total Amount *'
                    if (IsCheckedSumAmount)
                    {
                        foreach (DataRowView drRow in dvExcel)
                        {
                            drRow.BeginEdit();
                            {
                                drRow[AmountFieldName] = Group_total_amount;
                            }
                            drRow.EndEdit();
                        }
                    }
                    //'===================================================*'
                    dvExcel.RowFilter = string.Empty;
                }
                #endregion Add New Group
            }
            //////Sort based on serial no
            DataView dvNew = _PreviewTable.DefaultView;
            // Sorting by group, then by position, puts each group's members together with the
            // first member leading, which is the order GenerateFile relies on when it writes a P
            // line only for P_rec_no 1.
            dvNew.Sort = "P_grp_no ASC, P_rec_no ASC";
            DataTable dtSorted = dvNew.ToTable();
            // The sorted copy replaces _PreviewTable. DataRow references taken before this point
            // belong to the old table.
            _PreviewTable = dtSorted;
            dtSorted.Dispose();
            ////// -- Revalidate Fields --
            ValidationErrors.Clear();

            // Errors from before consolidation are cleared and the pipeline reruns on the new
            // table. Formatting comes first and the checks follow, because the checks rely on
            // normalized values such as the padded Service Type.
            FormatOutput();
            GenerateHeader();

            ValidateDataLength();
            ValidateMandatoryFields();
            Validate();
        }
        catch (Exception ex)
        {
            // Any failure during consolidation, including an unknown field name, is rethrown as a
            // MagicException.
            throw new MagicException("Error while consolidating records: " + ex.Message.ToString());
        }
    }

    /// ---------------------------------------------------------------
    /// <summary>
    ///     This function creates Output file for data storing
    /// </summary>
    /// <param name="_userName">User name</param>
    /// <param name="_sourceFile">Source file path</param>
    /// <param name="_outputFile">Destination file path</param>
    /// <param name="_objMaster">Master internal object</param>
    /// <returns>File generation Status</returns>
    /// ---------------------------------------------------------------
    public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
    {
        string sFieldName = string.Empty;
        string sText = string.Empty;
        string sLine = string.Empty;
        string sEnclosureChar;
        int iRecord = 0;
        string sSubLine = "";

        MasterTemplate.MasterTemplateNonFixed oMaster;

        #region Get Master Config
        // Only an object whose runtime type is exactly MasterTemplateNonFixed is accepted, because
        // an exact type comparison rejects subclass instances.
        if (_objMaster.GetType() == typeof(MasterTemplateNonFixed))
        {
            oMaster = (MasterTemplateNonFixed)_objMaster;
        }
        else
        {
            throw new MagicException("Invalid master Template");
        }
        #endregion Get Master Config
        // A blank enclosure setting means values are written bare. Otherwise the trimmed setting
        // wraps each non-empty value on both sides.
        if (HelperModule.IsNothingOrEmptyString(oMaster.EnclosureCharacter))
        {
            sEnclosureChar = "";
        }
        else
        {
            sEnclosureChar = oMaster.EnclosureCharacter.Trim();
        }
        try
        {
            #region Generate File here 

            #region Generate Header here
            // The file opens with the header line followed by three empty lines, all ending in
            // CRLF.
            sText = _Header + "\r\n";
            sText += "\r\n\r\n\r\n";
            #endregion Generate Header here

            // Ensures P_rec_no exists so the consolidation test below can read it on tables that
            // were never consolidated. There the cell holds DBNull, which reads as an empty
            // string.
            if (_PreviewTable.Columns.IndexOf("P_rec_no") < 0)
            {
                _PreviewTable.Columns.Add(new DataColumn("P_rec_no", typeof(int)));
                _PreviewTable.Columns["P_rec_no"].ReadOnly = false;
            }

            foreach (DataRow dr in _PreviewTable.Rows)
            {
                sLine = "";
                if (dr["Gross Amount"].ToString() != string.Empty)
                {
                    // Gross Amount becomes an absolute value rounded to two places, so -1234.5 is
                    // written as "1234.50". Math.Round defaults to banker's rounding, so 10.005
                    // becomes "10.00". The formatted text is written back into the row.
                    dr["Gross Amount"] = Math.Round(Math.Abs(Convert.ToDecimal(dr["Gross Amount"])), 2).ToString("############0.00");
                }

                if (IsConsolidated == true && !dr["P_rec_no"].ToString().Equals("1"))
                {
                }
                else
                {
                    #region Generate payee details
                    // Ordinals 1–13 are the payer fields in _editableFields order, joined with
                    // commas. Empty values are written without enclosure, so with a quote
                    // enclosure the line reads like "P",,"123".
                    for (int i = 1; i <= 13; i++)//Record Type-P to Fax No.
                    {
                        if (dr[i].ToString() == "")
                        {
                            sLine = sLine + (i == 1 ? "" : ",") + dr[i].ToString();
                        }
                        else
                        {
                            sLine = sLine + (i == 1 ? "" : ",") + sEnclosureChar + dr[i].ToString() + sEnclosureChar;
                        }

                    }
                    #region Amount Format
                    // W amounts are formatted and written back into the row before the W lines are
                    // built. Amount Paid and WHT Amount become absolute two-decimal values, and
                    // Tax Rate uses "##0.00", so 3 becomes "3.00".
                    for (int i = 1; i <= 3; i++)
                    for (int j = 1; j <= 3; j++)
                    {
            
                        sFieldName = string.Format("W{0}-Amount Paid ({1})", i, j);
                        if (dr[sFieldName].ToString() != string.Empty)
                        {
                            dr[sFieldName] = Math.Round(Math.Abs(Convert.ToDecimal(dr[sFieldName])), 2).ToString("############0.00");
                        }
                        sFieldName = string.Format("W{0}-Tax Rate ({1})", i, j);
                        if (dr[sFieldName].ToString() != string.Empty)
                        {
                            dr[sFieldName] = Math.Round(Math.Abs(Convert.ToDecimal(dr[sFieldName])), 2).ToString("##0.00");
                        }
                        sFieldName = string.Format("W{0}-WHT Amount ({1})", i, j);
                        if (dr[sFieldName].ToString() != string.Empty)
                        {
                            dr[sFieldName] = Math.Round(Math.Abs(Convert.ToDecimal(dr[sFieldName])), 2).ToString("############0.00");
                        }

                    }
                    #endregion Amount Format
                    sLine += "\r\n";
                    #region Generate W-Record
                    // Generate W1
                    sSubLine = "";
                    // W1 takes ordinals 14–40. Here the comma follows each field except the last,
                    // whereas the P line puts it before each field except the first.
                    for (int i = 14; i <= 40; i++)//"W1-Record Type-W" to "W1-Type of Income (3) Description"
                    {
                        if (dr[i].ToString() != "")
                        {
                            sSubLine = sSubLine + sEnclosureChar + dr[i].ToString() + sEnclosureChar + (i == 40 ? "" : ",");
                        }
                        else
                        {
                            sSubLine = sSubLine + dr[i].ToString() + (i == 40 ? "" : ",");
                        }

                    }
                    // Removing commas leaves nothing only when all 27 fields were empty. Without
                    // this test an unused set would be written as a line of 26 commas.
                    if (sSubLine.Replace(",", "").Length > 0)
                    {
                        sLine = sLine + sSubLine + "\r\n";
                    }

                    // Generate W2
                    sSubLine = "";
                    // W2 takes ordinals 41–67 and follows the same empty-set rule.
                    for (int i = 41; i <= 67; i++)//"W2-Record Type-W" to "W2-Type of Income (3) Description"
                    {
                        if (dr[i].ToString() != "")
                        {
                            sSubLine = sSubLine + sEnclosureChar + dr[i].ToString() + sEnclosureChar + (i == 67 ? "" : ",");
                        }
                        else
                        {
                            sSubLine = sSubLine + dr[i].ToString() + (i == 67 ? "" : ",");
                        }

                    }
                    if (sSubLine.Replace(",", "").Length > 0)
                    {
                        sLine = sLine + sSubLine + "\r\n";
                    }

                    // Generate W3
                    sSubLine = "";
                    // W3 takes ordinals 68–94 and follows the same empty-set rule.
                    for (int i = 68; i <= 94; i++)//"W3-Record Type-W" to "W3-Type of Income (3) Description"
                    {
                        if (dr[i].ToString() != "")
                        {
                            sSubLine = sSubLine + sEnclosureChar + dr[i].ToString() + sEnclosureChar + (i == 94 ? "" : ",");
                        }
                        else
                        {
                            sSubLine = sSubLine + dr[i].ToString() + (i == 94 ? "" : ",");
                        }

                    }
                    if (sSubLine.Replace(",", "").Length > 0)
                    {
                        sLine = sLine + sSubLine + "\r\n";
                    }
                    #endregion Generate W-Record





                    #endregion Generate payee details

                }


                #region Amount Format
                for (int i = 1; i <= 3; i++)
                {

                    sFieldName = string.Format("I{0}-Invoice Amount", i);
                    if (dr[sFieldName].ToString() != string.Empty)
                    {
                        dr[sFieldName] = Math.Round(Math.Abs(Convert.ToDecimal(dr[sFieldName])), 2).ToString("############0.00");
                    }
                    sFieldName = string.Format("I{0}-VAT", i);
                    if (dr[sFieldName].ToString() != string.Empty)
                    {
                        dr[sFieldName] = Math.Round(Math.Abs(Convert.ToDecimal(dr[sFieldName])), 2).ToString("############0.00");
                    }
                    sFieldName = string.Format("I{0}-Net Amount", i);
                    if (dr[sFieldName].ToString() != string.Empty)
                    {
                        dr[sFieldName] = Math.Round(Math.Abs(Convert.ToDecimal(dr[sFieldName])), 2).ToString("#############0.00");
                    }
                }
                #endregion Amount Format

                #region Generate I-Record
                // Generate I1-Record
                sSubLine = "";
                // I1 takes ordinals 95–101. A fully empty set would be six commas and is omitted.
                for (int i = 95; i <= 101; i++)//"I1-Record Type-I" to "I1-Net Amount"
                {
                    if (dr[i].ToString() != "")
                    {
                        sSubLine = sSubLine + sEnclosureChar + dr[i].ToString() + sEnclosureChar + (i == 101 ? "" : ",");
                    }
                    else
                    {
                        sSubLine = sSubLine + dr[i].ToString() + (i == 101 ? "" : ",");
                    }

                }
                if (sSubLine.Replace(",", "").Length > 0)
                {
                    sLine = sLine + sSubLine + "\r\n";
                }

                // Generate I2-Record
                sSubLine = "";
                // I2 takes ordinals 102–108 and follows the same rule.
                for (int i = 102; i <= 108; i++)//"I2-Record Type-I" to "I2-Net Amount"
                {
                    if (dr[i].ToString() != "")
                    {
                        sSubLine = sSubLine + sEnclosureChar + dr[i].ToString() + sEnclosureChar + (i == 108 ? "" : ",");
                    }
                    else
                    {
                        sSubLine = sSubLine + dr[i].ToString() + (i == 108 ? "" : ",");
                    }

                }
                if (sSubLine.Replace(",", "").Length > 0)
                {
                    sLine = sLine + sSubLine + "\r\n";
                }

                // Generate I3-Record
                sSubLine = "";
                // I3 takes ordinals 109–115 and follows the same rule.
                for (int i = 109; i <= 115; i++)//"I3-Record Type-I" to "I3-Net Amount"
                {
                    if (dr[i].ToString() != "")
                    {
                        sSubLine = sSubLine + sEnclosureChar + dr[i].ToString() + sEnclosureChar + (i == 115 ? "" : ",");
                    }
                    else
                    {
                        sSubLine = sSubLine + dr[i].ToString() + (i == 115 ? "" : ",");
                    }

                }
                if (sSubLine.Replace(",", "").Length > 0)
                {
                    sLine = sLine + sSubLine + "\r\n";
                }
                #endregion Generate I-Record

                // The whole file is built as one string. iRecord counts the rows finished so far,
                // for the error message below.
                sText = sText + sLine;
                iRecord += 1;

            }
            // Removes the final Environment.NewLine so that, where that value is CRLF, the last
            // record line carries no terminator.
            if (sText.Length > 0)
            {
                if (sText.EndsWith(Environment.NewLine))
                {
                    sText = sText.Remove(sText.Length - Environment.NewLine.Length);
                }
            }


            #endregion Generate File here

            // SaveTextToFile receives the complete text by ref, and its result is returned as the
            // generation status.
            return SaveTextToFile(ref sText, _outputFile);
        }
        catch (FormatException)
        {
            // A FormatException comes from an amount that Convert.ToDecimal cannot parse. iRecord
            // then equals the zero-based index of the failing row.
            throw new MagicException(String.Format("Record: {0} Amount Field has invalid numeric value", iRecord));
        }
        catch (Exception ex)
        {
            // Any other failure is rethrown as a plain Exception with the inner message.
            throw new Exception("Error on file generation: " + ex.Message.ToString());
        }
    }

    /// <summary>
    /// Checks text against the allowed byte ranges after encoding it with code page 874 (Windows
    /// Thai): printable ASCII 32–126 and bytes 161–251. Null or empty text counts as valid, and the
    /// text is trimmed first, so leading or trailing whitespace such as a tab does not matter.
    /// </summary>
    private bool IsValidiFTS2Text(string textValue)
    {
        if (textValue.IsNothingOrEmptyString())
            return true;

        textValue = textValue.Trim();

        Byte[] byteData = System.Text.Encoding.GetEncoding(874).GetBytes(textValue);

        foreach (byte c in byteData)
        {
            // Bytes below 32, 127 through 160, and 252 and above reject the value, so a tab inside
            // the text returns false.
            if ((c >= 32 && c < 127) || (c > 160 && c < 252))
            {
                continue;
            }
            else
                return false;
        }
        return true;
    }

    private bool ContainsInvalidCharacters(string textvalue)
    {
        if (textvalue.IsNothingOrEmptyString())
            return true;

        textvalue = textvalue.Trim();
        foreach (char c in textvalue)
        {
            if ((Convert.ToInt32(c) >= 32 && Convert.ToInt32(c) <= 126))
            {
                if (Convert.ToInt32(c) == 34)
                {
                    return true;
                }
            }
            else
            {

                return true;
            }
        }


        return false;
    }

    /// <summary>
    /// Sets the flag when any column in the set's ordinal range holds a value: W1 14–40, W2 41–67,
    /// W3 68–94. An unknown set number leaves the flag false. The result goes out through ref,
    /// which lets callers reuse one bool across calls.
    /// </summary>
    private void TaxRecordExists(DataRow row, ref bool TRecordExists, int TaxSetNo)
    {
        TRecordExists = false;
        int firstCellIndex = 0;
        int lastCellIndex = 0;

        switch (TaxSetNo)
        {
            case 1:
                firstCellIndex = 14;
                lastCellIndex = 40;
                break;
            case 2:
                firstCellIndex = 41;
                lastCellIndex = 67;
                break;
            case 3:
                firstCellIndex = 68;
                lastCellIndex = 94;
                break;
            default:
                return;
        }

        // The scan stops at the first non-empty cell, so the cost depends on where the first value
        // sits.
        for (int i = firstCellIndex; i <= lastCellIndex; i++)
        {
            if (row[i].IsNothingOrEmptyString())
                continue;
            else
            {
                TRecordExists = true;
                return;
            }
        }
    }

    /// <summary>
    /// Works the same way for invoice sets: I1 covers ordinals 95–101, I2 102–108 and I3 109–115.
    /// Any other number leaves the flag false.
    /// </summary>
    private void InvoiceRecordExists(DataRow row, ref bool IRecordExists, int InvoiceSetNo)
    {
        IRecordExists = false;
        int firstCellIndex = 0;
        int lastCellIndex = 0;

        switch (InvoiceSetNo)
        {
            case 1:
                firstCellIndex = 95;
                lastCellIndex = 101;
                break;
            case 2:
                firstCellIndex = 102;
                lastCellIndex = 108;
                break;
            case 3:
                firstCellIndex = 109;
                lastCellIndex = 115;
                break;
            default:
                return;
        }

        // Stops at the first non-empty cell.
        for (int i = firstCellIndex; i <= lastCellIndex; i++)
        {
            if (row[i].IsNothingOrEmptyString())
                continue;
            else
            {
                IRecordExists = true;
                return;
            }
        }
    }
    /// <summary>
    /// Returns true when any of the six fields of sub-block isetid in tax set wsetid has a value.
    /// (1, 2) checks W1's Type of Income (2), its description, date, amount paid, tax rate and WHT
    /// amount. Unlike the scans above, it looks columns up by name.
    /// </summary>
    private bool DoTypeofIncomeFieldsHaveValue(DataRow row, int wsetid, int isetid)
    {
        foreach (string sField in new string[]{
            "W" + wsetid.ToString() + "-Type of Income (" + isetid.ToString() + ")", 
            "W" + wsetid.ToString() + "-Type of Income (" + isetid.ToString() + ") Description", 
            "W" + wsetid.ToString() + "-Date (" + isetid.ToString() + ")",
            "W" + wsetid.ToString() + "-Amount Paid (" + isetid.ToString() + ")",
            "W" + wsetid.ToString() + "-Tax Rate (" + isetid.ToString() + ")",
            "W" + wsetid.ToString() + "-WHT Amount (" + isetid.ToString() + ")"
        })
        {
            if (!row[sField].IsNothingOrEmptyString())
                return true;
        }
        return false;
    }
}
