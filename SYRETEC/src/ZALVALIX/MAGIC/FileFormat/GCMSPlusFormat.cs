/*
 * Turns the rows of a preview DataTable into a comma-separated remittance file whose columns are
 * the keys of TblBankFields. Much of the behaviour branches on the first '|' segment of the "Local
 * Country" sample value, with separate rules for Hong Kong, Taiwan, Indonesia and a group of other
 * countries. GenerateSectorSelection fills a blank payment type, GenerateOutputFormat or the
 * lighter GenerateOutputFormat1 rewrites field text and derives values, and Validate adds a
 * FileFormatError for every broken rule. GenerateConsolidatedData merges rows that share the
 * group-by values and reruns formatting and validation on the merged table, and GenerateFile
 * writes the result, optionally as 1000-row slices. All of these work in place on the shared
 * _PreviewTable, _ValidationErrors and _ErrorAtMandatoryField of the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using SYRETEC.ZALVALIX.MAGIC.Common;
using MyException = SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;


namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    public class GCMSPlusFormat : BaseFileFormat
    {
        /// <summary>
        /// The column summed per group in GenerateConsolidatedData and checked against its template
        /// DataLength in ConversionValidation. The base class reads it through AmountFieldName.
        /// Most other methods here spell out "Remittance Amount" directly, so changing this value
        /// alone would split the two sets of lookups onto different columns.
        /// </summary>
        static string _amountFieldName = "Remittance Amount";
        /// <summary>
        /// Exposed publicly through EditableFields. It holds the same thirty entries as the
        /// group-by list below, without "Consolidate Field".
        /// </summary>
        static string[] _editableFields = new string[]
        {
            "Settlement Account No",
            "Value Date",
            "Customer Reference",
            "Payment Type/Sector Selection",
            "Currency",
            "Remittance Amount",
            "Exchange Method",
            "Forward Contract Number",
            "Intermediary Bank/Branch/Address",
            "Intermediary Bank Master Code",
            "Beneficiary Bank/Branch/Address",
            "Beneficiary Bank Master Code",
            "Beneficiary Account No",
            "Beneficiary Name/Address",
            "Message To Beneficiary",
            "Purpose of Remittance",
            "Information To Remitting Bank",
            "Bank Charges",
            "Charges Account Number",
            "IBAN Flag",
            "Option 1",
            "Option 2",
            "Option 3",
            "Option 4",
            "Option 5",
            "Option 6",
            "Option 7",
            "Option 8",
            "Option 9",
            "Option 10"
        };
        /// <summary>
        /// Serves as both ValidGroupByFields and ValidReferenceFields, so any column that may group
        /// rows during consolidation may also be gathered into a reference. It is the editable list
        /// plus "Consolidate Field", a column that GenerateFile never writes to the output.
        /// </summary>
        static string[] _validgroupbyFields = new string[]
        {
            "Settlement Account No",
            "Value Date",
            "Customer Reference",
            "Payment Type/Sector Selection",
            "Currency",
            "Remittance Amount",
            "Exchange Method",
            "Forward Contract Number",
            "Intermediary Bank/Branch/Address",
            "Intermediary Bank Master Code",
            "Beneficiary Bank/Branch/Address",
            "Beneficiary Bank Master Code",
            "Beneficiary Account No",
            "Beneficiary Name/Address",
            "Message To Beneficiary",
            "Purpose of Remittance",
            "Information To Remitting Bank",
            "Bank Charges",
            "Charges Account Number",
            "IBAN Flag",
            "Option 1",
            "Option 2",
            "Option 3",
            "Option 4",
            "Option 5",
            "Option 6",
            "Option 7",
            "Option 8",
            "Option 9",
            "Option 10",
            "Consolidate Field"
        };
        /// <summary>
        /// Handed to the base class through AutoTrimmableFields. Account numbers, the date,
        /// currency, amount, exchange method, forward contract number, bank charges and charges
        /// account are not in the set; this class compares their text or checks their length
        /// itself.
        /// </summary>
        static string[] _autoTrimmableFields = new string[]
        {
            "Customer Reference",
            "Intermediary Bank/Branch/Address",
            "Intermediary Bank Master Code",
            "Beneficiary Bank/Branch/Address",
            "Beneficiary Bank Master Code",
            "Beneficiary Name/Address",
            "Message To Beneficiary",
            "Purpose of Remittance",
            "Information To Remitting Bank",
            "IBAN Flag",
            "Option 1",
            "Option 2",
            "Option 3",
            "Option 4",
            "Option 5",
            "Option 6",
            "Option 7",
            "Option 8",
            "Option 9",
            "Option 10"
        };

        /// <summary>
        /// Also returned as FileFormatName, so the name the base class reports and the public
        /// constant always agree.
        /// </summary>
        public const string OutputFormatString = "GCMSPlus";
        protected override string[] AutoTrimmableFields
        { 
            get 
            {
                return _autoTrimmableFields;
            }
        }

        public static string[] EditableFields
        {
            get { return _editableFields; }
        }

        /// <summary>
        /// Two-letter codes that Validate accepts as the 3rd and 4th characters of a "C:" bank
        /// field. The comparison is exact and case-sensitive, so "C:AU123" passes and "C:au123"
        /// does not.
        /// </summary>
        string[] nationalClearingCodes = { "AT", "AU", "BL", "CC", "CH", "CP", "ES", "FW", "GR", "HK", "IE", "IN", "IT", "NZ", "PL", "PT", "RU", "SC", "SW" };
        string[] MandatoryFields = { "Settlement Account No", "Value Date", "Payment Type/Sector Selection", "Currency", "Remittance Amount", "Beneficiary Account No", "Beneficiary Name/Address", "Bank Charges" };

        protected override string AmountFieldName { get { return _amountFieldName; } }
        protected override string FileFormatName { get { return OutputFormatString; } }

        protected override string[] ValidGroupByFields { get { return _validgroupbyFields; } }

        protected override string[] ValidReferenceFields { get { return _validgroupbyFields; } }


        /// <summary>
        /// Static, so one setting is shared by every instance in the process. GenerateFile splits
        /// its output only when this is true and the output file name also contains an underscore.
        /// </summary>
        static bool _splitFile = false;
        public static bool SplitFile { get { return _splitFile; } set { _splitFile = value; } }

        #region Methods

        /// <summary>
        /// Writes the single ValueDate into every preview row, using the template's date format
        /// with D and Y lower-cased. For example, "DD/MM/YYYY" becomes "dd/MM/yyyy", and M is kept
        /// so it still means month. Formatting uses enUSCulture, and any failure is rethrown as a
        /// MagicException that carries the original message.
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                foreach (DataRow eachRow in _PreviewTable.Rows)
                {
                    eachRow["Value Date"] = ValueDate.ToString(TblBankFields["Value Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);
                }
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(string.Format("Error on Applying Value Date: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Merges preview rows that share the values of GroupByFields into one row. The merged row
        /// holds the group's total amount, and each reference column holds the group's values
        /// joined by commas after the matching AppendText prefix. The merged table then replaces
        /// _PreviewTable, and header, trailer, formatting and every validation are run again so
        /// that errors describe merged rows.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> GroupByFields, List<string> ReferenceFields, List<string> AppendText)
        {
            // With no grouping fields nothing is merged and no validation is rerun, so
            // _ValidationErrors keeps whatever an earlier pass left in it.
            if (GroupByFields.Count == 0)
            {
                return;
            }

            string[] groupFieldArray = new string[(GroupByFields.Count == 0) ? 0 : GroupByFields.Count];
            // Column 0 of each row holds the prefix text for one reference field, and column 1
            // holds that field's name.
            string[,] refrenceFieldArray = new string[(ReferenceFields.Count == 0) ? 0 : ReferenceFields.Count, 2];
            if (ReferenceFields.Count > 0)
            {
                refrenceFieldArray[0, 0] = "";
                refrenceFieldArray[0, 1] = "";
            }
            for (int x = 0; x <= GroupByFields.Count - 1; x++)
            {
                groupFieldArray[x] = GroupByFields[x];
            }
            // Prefixes pair with reference fields by position, and any missing prefix becomes
            // empty. With ReferenceFields {"Customer Reference", "Option 1"} and AppendText
            // {"REF:"}, the pairs are ("REF:", "Customer Reference") and ("", "Option 1").
            for (int i = 0; i <= ReferenceFields.Count - 1; i++)
            {
                if (i < AppendText.Count)
                {
                    refrenceFieldArray[i, 0] = AppendText[i];
                }
                else
                {
                    refrenceFieldArray[i, 0] = "";
                }

                refrenceFieldArray[i, 1] = ReferenceFields[i];
            }
            string tempFilter = string.Empty;
            List<string> uniqueFilter = new List<string>();
            decimal TotalAmount = 0;
            // One accumulator per reference field. Each is reseeded with its prefix for every
            // group before that group's values are appended.
            string[] refernceString = new string[ReferenceFields.Count];
            int redundantRowCount = 0;
            try
            {
                // The view is the preview table's DefaultView. Setting RowFilter further down
                // narrows it to one group's rows at a time.
                _consolidatedDataView = _PreviewTable.DefaultView;
                // Every column is recreated as a string column with the same name. This lets new
                // rows be filled by column name and lets the summed, formatted amount be stored as
                // text.
                _consolidatedData = new DataTable();
                foreach (DataColumn eachColumn in _PreviewTable.Columns)
                {
                    _consolidatedData.Columns.Add(eachColumn.ColumnName, typeof(string));
                }

                #region Mapping datafields with bank defined fields
                // Renames each grouping field to the exact spelling of the matching template key,
                // compared case-insensitively. For example, "currency" becomes "Currency" when
                // that is the key. Blank names are left as they are.
                for (int col = 0; col <= groupFieldArray.GetUpperBound(0); col++)
                {
                    if (groupFieldArray[col].Trim().Length.Equals(0))
                    {
                        continue;
                    }
                    else
                    {
                        foreach (string eachBankField in TblBankFields.Keys)
                        {
                            if (eachBankField.ToUpper().Equals(groupFieldArray[col].ToUpper()))
                            {
                                groupFieldArray[col] = eachBankField;
                            }
                        }
                    }
                }
                // Every entry in the array, renamed or not, must now be a template key. Otherwise
                // consolidation stops with the wrapped "Group by field not defined" message.
                foreach (string filter in groupFieldArray)
                {
                    if (!TblBankFields.ContainsKey(filter))
                    {
                        throw new Exception("Group by field not defined in Master Template");
                    }
                }
                // Builds one RowFilter expression per preview row from its group values, joined
                // with AND and escaped through HelperModule. Grouping on Currency and Bank Charges
                // for a row holding USD and OUR gives Currency = 'USD' AND Bank Charges = 'OUR' in
                // escaped form.
                foreach (DataRow eachRow in _PreviewTable.Rows)
                {
                    // The "1=1" seed lets every term start with " AND ". Both forms of the seed
                    // are stripped again once the loop has finished.
                    tempFilter = "1=1";
                    foreach (string filterField in groupFieldArray)
                    {
                        if (HelperModule.IsNothingOrEmptyString(filterField))
                        {
                            continue;
                        }
                        tempFilter = String.Format("{0} AND {1} = '{2}'", tempFilter, HelperModule.EscapeSpecialCharsForColumnName(filterField), HelperModule.EscapeSingleQuote(eachRow[filterField].ToString()));
                    }
                    tempFilter = tempFilter.Replace("1=1 AND ", "");
                    tempFilter = tempFilter.Replace("1=1", "");
                    // Happens only when every grouping name is blank. Such a row contributes no
                    // group.
                    if (tempFilter.Equals(""))
                    {
                        continue;
                    }
                    // Rows with identical group values produce the same expression, which
                    // HasGroupFilter keeps out of the list. The list is re-sorted after each
                    // addition, so merged rows come out in the sort order of their filter text,
                    // not in the order the groups first appear.
                    if (!HasGroupFilter(uniqueFilter, tempFilter))
                    {
                        uniqueFilter.Add(tempFilter);
                        uniqueFilter.Sort();
                    }
                }
                #endregion

                #region Mapping refrence field values with bank fields
                // Applies the same case-insensitive renaming to the reference field names held in
                // column 1.
                for (int Refer = 0; Refer <= refrenceFieldArray.GetUpperBound(0); Refer++)
                {
                    if (refrenceFieldArray[Refer, 1].Trim().Length.Equals(0))
                    {
                        continue;
                    }
                    else
                    {
                        foreach (string eachBankField in TblBankFields.Keys)
                        {
                            if (eachBankField.ToUpper().Equals(refrenceFieldArray[Refer, 1].ToUpper()))
                            {
                                refrenceFieldArray[Refer, 1] = eachBankField;
                            }
                        }
                    }
                }
                // Unlike the group check, blank reference names are skipped here. Only named
                // reference fields must exist in the template.
                for (int i = 0; i <= refrenceFieldArray.GetUpperBound(0); i++)
                {
                    if (refrenceFieldArray[i, 1].Trim().Length.Equals(0))
                    {
                        continue;
                    }
                    else
                    {
                        if (!TblBankFields.ContainsKey(refrenceFieldArray[i, 1]))
                        {
                            throw new Exception("Reference field not defined in Master Template");
                        }
                    }
                }
                #endregion

                DataRow newRow;
                // Each unique filter produces exactly one merged row.
                foreach (string filterVal in uniqueFilter)
                {
                    // Clearing the filter first resets the view before the next group's expression
                    // is applied.
                    _consolidatedDataView.RowFilter = string.Empty;
                    _consolidatedDataView.RowFilter = filterVal;
                    if (_consolidatedDataView.Count > 0)
                    {
                        // Seeds each named reference accumulator with its prefix text for the
                        // current group.
                        for (int x = 0; x <= refrenceFieldArray.GetUpperBound(0); x++)
                        {
                            if (!refrenceFieldArray[x, 1].Equals(""))
                            {
                                refernceString[x] = refrenceFieldArray[x, 0].ToString();
                            }
                        }
                        // The total restarts for each group and becomes the sum over every row the
                        // filter selects.
                        TotalAmount = 0;
                        foreach (DataRowView drView in _consolidatedDataView)
                        {
                            // Amounts are parsed with Convert.ToDecimal. A non-numeric amount
                            // throws and ends the whole consolidation through the outer catch.
                            TotalAmount = TotalAmount + Convert.ToDecimal(drView[_amountFieldName].ToString());
                            for (int i = 0; i <= refrenceFieldArray.GetUpperBound(0); i++)
                            {
                                if (refrenceFieldArray[i, 1].Trim().Length.Equals(0))
                                {
                                    continue;
                                }
                                else
                                {
                                    // Appends each row's value followed by a comma. With prefix
                                    // "REF:" and two rows holding A1 and A2, the accumulator reads
                                    // "REF:A1,A2,".
                                    refernceString[i] = refernceString[i] + drView[refrenceFieldArray[i, 1].ToString()]?.ToString() + ",";
                                }
                            }
                        }
                    }
                    newRow = _consolidatedData.NewRow();

                    // Every template column is copied from the first row of the group, so columns
                    // that are neither grouped nor referenced take that row's value. The amount is
                    // then replaced by the group total and formatted. This work repeats once per
                    // key but gives the same result each time.
                    foreach (string eachrow in TblBankFields.Keys)
                    {
                        newRow[eachrow] = _consolidatedDataView[0][eachrow];
                        newRow[_amountFieldName] = TotalAmount.ToString();
                        if (newRow[_amountFieldName].ToString() != string.Empty)
                        {
                            // Uses three decimals for TND, KWD, BHD and OMR, none for TWD, JPY,
                            // KRW, VND and CLP, and two otherwise. The pattern has no thousands
                            // separator and keeps one leading zero, so 1234.5 in KWD becomes
                            // "1234.500" and 0.5 in USD becomes "0.50".
                            switch (newRow["Currency"].ToString().ToUpper())
                            {
                                case "TND":
                                case "KWD":
                                case "BHD":
                                case "OMR":
                                    newRow["Remittance Amount"] = Convert.ToDecimal(newRow["Remittance Amount"].ToString()).ToString("###########0.000");
                                    break;
                                case "TWD":
                                case "JPY":
                                case "KRW":
                                case "VND":
                                case "CLP":
                                    newRow["Remittance Amount"] = Convert.ToDecimal(newRow["Remittance Amount"].ToString()).ToString("###########0");
                                    break;
                                default:
                                    newRow["Remittance Amount"] = Convert.ToDecimal(newRow["Remittance Amount"].ToString()).ToString("###########0.00");
                                    break;
                            }
                        }
                    }
                    // Each named reference column overwrites the value copied from the first row
                    // with the accumulated text.
                    for (int refCount = 0; refCount <= refrenceFieldArray.GetUpperBound(0); refCount++)
                    {
                        if (!refrenceFieldArray[refCount, 1].Trim().Length.Equals(0))
                        {
                            // Drops the comma after the last value, so "REF:A1,A2," becomes
                            // "REF:A1,A2".
                            newRow[refrenceFieldArray[refCount, 1]] = refernceString[refCount].Substring(0, refernceString[refCount].Length - 1);
                        }
                    }
                    _consolidatedData.Rows.Add(newRow);
                }

                // The row count before merging. _consolidatedRecordCount below holds the count
                // after merging.
                _totalRecordCount = _PreviewTable.Rows.Count;
                // The preview is replaced only when at least one group was produced. Otherwise the
                // original rows stay and the consolidated count is zero.
                if (_consolidatedData.Rows.Count > 0)
                {
                    _consolidatedRecordCount = _consolidatedData.Rows.Count;
                    _PreviewTable.Rows.Clear();
                    // The preview becomes a separate copy of the merged table with its all-string
                    // columns, so later edits to _PreviewTable do not reach _consolidatedData.
                    _PreviewTable = _consolidatedData.Copy();
                }
                else
                {
                    _consolidatedRecordCount = 0;
                }
                // Errors from the earlier pass described rows that no longer exist, so they are
                // cleared first. Header, trailer, formatting and the length check then run on the
                // merged rows, followed by the mandatory-field, field-rule and amount-length
                // validations.
                ValidationErrors.Clear();
                GenerateHeader();
                GenerateTrailer();
                FormatOutput();
                ValidateDataLength();

                #region Validation changes for backend(Consolidation process) since this method is called twice(once in schedular to consolidate data, next time to validate and generate).
                ValidateMandatoryFields();
                Validate();
                ConversionValidation();
                #endregion
            }
            catch (Exception exception)
            {
                // Every failure, including those thrown by the validation calls above, becomes a
                // plain Exception with a prefixed message. Callers therefore never see the
                // original exception type.
                throw new Exception("Error on Consolidating records : " + exception.Message.ToString());
            }
        }
        /// <summary>
        /// Prepares each preview row for output. It derives a blank exchange method and builds the
        /// combined intermediary bank, beneficiary bank and beneficiary fields from their separate
        /// name, address, country, SWIFT BIC and clearing-code columns. It also clears redundant
        /// charges accounts, scales and formats the amount, and finally cleans characters by column
        /// position. Hong Kong and Taiwan build fixed 35+70+35 blocks with no separators, while
        /// other countries build space-separated blocks of the same total width.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            // Zero-based index of the row in progress. The amount error messages report it plus
            // one.
            int recordNumber = -1;
            bool hasIntm, hasIntmAdd, hasIntmCountry;
            bool hasBeneBank, hasBeneBankAdd, hasBeneBankCountry;
            bool hasBene, hasBeneAdd, hasBeneCountry;
            hasIntmAdd = hasIntmCountry = false;
            hasBeneBankAdd = hasBeneBankCountry = false;
            hasBeneAdd = hasBeneCountry = false;
            hasIntm = hasBeneBank = hasBene = false;
            string fieldValue;
            int namePos;
            // Defaults to a one-element array holding an empty string.
            string[] arrTemp = "".Split('|');
            string strLocCountry = "";

            // The local country is the first '|' segment of the "Local Country" sample value,
            // upper-cased before the array is sorted, so sorting does not change it. Without that
            // key or value it stays empty, and every country test below takes its generic branch.
            if (TblBankFields.ContainsKey("Local Country"))
            {
                if (TblBankFields["Local Country"].BankSampleValue != null)
                {
                    arrTemp = TblBankFields["Local Country"].BankSampleValue.Split('|');
                    strLocCountry = arrTemp[0].ToUpper();
                    Array.Sort(arrTemp);
                }
            }

            try
            {
                foreach (DataRow eachRow in _PreviewTable.Rows)
                {
                    recordNumber += 1;
                    //Customer Reference
                    object crcolValue = null;

                    // Looks the column up by name, so a template without "Customer Reference"
                    // skips the next step instead of failing. A column that exists yields a value
                    // or DBNull, never null.
                    foreach (DataColumn crcol in _PreviewTable.Columns)
                    {
                        if ("Customer Reference".Equals(crcol.ColumnName))
                        {
                            crcolValue = eachRow[crcol.ColumnName];
                            break;
                        }
                    }
                    if (crcolValue != null)
                    {
                        // A leading colon or hyphen is replaced by one space, keeping the length,
                        // so ":ABC" becomes " ABC".
                        if ((eachRow["Customer Reference"].ToString().Length > 0) && ((eachRow["Customer Reference"].ToString().StartsWith(":")) || (eachRow["Customer Reference"].ToString().StartsWith("-"))))
                        {
                            eachRow["Customer Reference"] = " " + eachRow["Customer Reference"].ToString().Substring(1);
                        }
                    }
                    // The exchange method is derived only when it is blank and both columns exist.
                    // A value entered in the source is kept as it is.
                    if (eachRow.Table.Columns.Contains("Exchange Method") && eachRow.Table.Columns.Contains("Settlement Account No"))
                    {
                        if (eachRow["Exchange Method"].ToString() == "")
                        {
                            // Hong Kong reads the account's currency from the AccountCcyMapping
                            // table. A match with the payment currency means no conversion and a
                            // blank method; otherwise the method is SPOT without a forward
                            // contract number and CONT with one. An account missing from the table
                            // returns an empty string, which never matches a non-empty currency.
                            if (strLocCountry.ToUpper().Contains("HONG KONG"))
                            {
                                if (GetCcyFromAccountCcyMapping(eachRow["Settlement Account No"].ToString()).Equals(eachRow["Currency"].ToString().ToUpper(), StringComparison.CurrentCultureIgnoreCase))
                                {
                                    eachRow["Exchange Method"] = "";
                                }
                                else
                                {
                                    if (eachRow["Forward Contract Number"].ToString() == "")
                                    {
                                        eachRow["Exchange Method"] = "SPOT";
                                    }
                                    else
                                    {
                                        eachRow["Exchange Method"] = "CONT";
                                    }
                                }
                            }
                            else
                            {
                                // Elsewhere the currency is read from the account text itself. An
                                // account under 7 characters that does not end with the currency
                                // is left unchecked, which also keeps Substring(4, 3) away from
                                // values too short for it. Otherwise the method is blank when the
                                // account ends with the currency or holds it at characters 5 to 7,
                                // as in "1234USD5678" with USD.
                                if ((!eachRow["Settlement Account No"].ToString().EndsWith(eachRow["Currency"].ToString(), StringComparison.CurrentCultureIgnoreCase)) && (eachRow["Settlement Account No"].ToString().Length < 7))
                                {
                                    //No Checking
                                }
                                else if ((eachRow["Settlement Account No"].ToString().EndsWith(eachRow["Currency"].ToString(), StringComparison.CurrentCultureIgnoreCase)))
                                {
                                    eachRow["Exchange Method"] = "";
                                }
                                else if (((eachRow["Settlement Account No"].ToString().Substring(4, 3).ToUpper()).Equals(eachRow["Currency"].ToString().ToUpper())))
                                {
                                    eachRow["Exchange Method"] = "";
                                }
                                else
                                {
                                    // SPOT or CONT is chosen only by whether a forward contract
                                    // number is present, the same rule as in the Hong Kong branch.
                                    if (eachRow["Forward Contract Number"].ToString() == "")
                                    {
                                        eachRow["Exchange Method"] = "SPOT";
                                    }
                                    else
                                    {
                                        eachRow["Exchange Method"] = "CONT";
                                    }
                                }
                            }
                        }
                    }
                    #region Intermediary Bank
                    // Intermediary Bank Name+Branch+'Address - Optional
                    hasIntm = false;
                    hasIntmAdd = false;
                    hasIntmCountry = false;
                    // Stays null only when the template has no "Intm SWIFT BIC" column. The
                    // condition below checks this before reading that column.
                    object intmbicValue = null;

                    foreach (DataColumn bicintm in _PreviewTable.Columns)
                    {
                        if ("Intm SWIFT BIC".Equals(bicintm.ColumnName))
                        {
                            intmbicValue = eachRow[bicintm.ColumnName];
                            break;
                        }
                    }

                    // Outside Hong Kong and Taiwan, a non-blank BIC is written in front of the
                    // intermediary bank name whenever any name, address or country part exists.
                    // For example, "ABCDEFGH" and "X BANK" give "ABCDEFGH X BANK", so the BIC
                    // travels inside the combined field's name block.
                    if (!strLocCountry.ToUpper().Contains("HONG KONG") && !strLocCountry.ToUpper().Contains("TAIWAN") && intmbicValue!=null && eachRow["Intm SWIFT BIC"].ToString().Trim() != "" && (eachRow["Intermediary Bank Name"].ToString() != "" || eachRow["Intermediary Bank Address"].ToString() != "" || eachRow["Intermediary Bank Country"].ToString() != ""))
                    {
                        eachRow["Intermediary Bank Name"] = eachRow["Intm SWIFT BIC"].ToString() + " " + eachRow["Intermediary Bank Name"].ToString();
                      
                    }

                    // Name text swaps '&' for "AND" and '@' for "AT". Hong Kong and Taiwan pad it
                    // to 35 characters. Elsewhere shorter names are padded to 34, so the space
                    // added when combining makes a block of 35.
                    if (eachRow["Intermediary Bank Name"].ToString() != "")
                    {
                        hasIntm = true;
                        eachRow["Intermediary Bank Name"] = eachRow["Intermediary Bank Name"].ToString().Replace("&", "AND");
                        eachRow["Intermediary Bank Name"] = eachRow["Intermediary Bank Name"].ToString().Replace("@", "AT");
                        if ((strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN")))
                        {
                            fieldValue = eachRow["Intermediary Bank Name"].ToString();
                            // PadTrailingSpaces never shortens, so a Hong Kong or Taiwan name of
                            // more than 35 characters stays whole and pushes the address and
                            // country blocks along.
                            PadTrailingSpaces(ref fieldValue, 35);
                            eachRow["Intermediary Bank Name"] = fieldValue;
                        }
                        else
                        {
                            if (eachRow["Intermediary Bank Name"].ToString().Length < 35)
                            {
                                fieldValue = eachRow["Intermediary Bank Name"].ToString();
                                PadTrailingSpaces(ref fieldValue, 34);
                                eachRow["Intermediary Bank Name"] = fieldValue;
                            }
                            else
                            {
                                // Names of 35 or more characters are cut back to the last space
                                // within their first 35, the rest is dropped, and the result is
                                // padded to 34. A 40-character name with spaces as its 11th and
                                // 28th characters keeps its first 28 characters.
                                fieldValue = eachRow["Intermediary Bank Name"].ToString().Substring(0, 35);

                                // If the 35th character is already a space, the name is left at
                                // its full length. The combined-field step below then trims the
                                // overlong text rather than padding it.
                                if (fieldValue[34].Equals(' '))
                                {
                                }
                                else
                                {
                                    namePos = fieldValue.LastIndexOf(" ");
                                    fieldValue = eachRow["Intermediary Bank Name"].ToString().Substring(namePos + 1);

                                    // With no space in the first 35 characters there is nowhere to
                                    // cut, and the name is kept whole.
                                    if (namePos > -1)
                                    {
                                        eachRow["Intermediary Bank Name"] = eachRow["Intermediary Bank Name"].ToString().Substring(0, namePos + 1);
                                    }

                                    fieldValue = eachRow["Intermediary Bank Name"].ToString();
                                    PadTrailingSpaces(ref fieldValue, 34);
                                    eachRow["Intermediary Bank Name"] = fieldValue;
                                }
                            }
                        }
                    }

                    // Addresses also lose CR and LF characters so the combined field stays on one
                    // output line. Hong Kong and Taiwan pad to 70. Elsewhere shorter addresses are
                    // padded to 69 so the separating space makes 70, longer ones are cut to 70,
                    // and exactly 70 is kept.
                    if (eachRow["Intermediary Bank Address"].ToString() != "")
                    {
                        hasIntmAdd = true;
                        eachRow["Intermediary Bank Address"] = eachRow["Intermediary Bank Address"].ToString().Replace("&", "AND");
                        eachRow["Intermediary Bank Address"] = eachRow["Intermediary Bank Address"].ToString().Replace("@", "AT");
                        eachRow["Intermediary Bank Address"] = eachRow["Intermediary Bank Address"].ToString().Replace("\r", "").Replace("\n", "");
                        if ((strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN")))
                        {
                            fieldValue = eachRow["Intermediary Bank Address"].ToString();
                            PadTrailingSpaces(ref fieldValue, 70);
                            eachRow["Intermediary Bank Address"] = fieldValue;
                        }
                        else
                        {
                            if (eachRow["Intermediary Bank Address"].ToString().Length < 70)
                            {
                                fieldValue = eachRow["Intermediary Bank Address"].ToString();
                                PadTrailingSpaces(ref fieldValue, 69);
                                eachRow["Intermediary Bank Address"] = fieldValue;
                            }
                            else if (eachRow["Intermediary Bank Address"].ToString().Length > 70)
                            {
                                eachRow["Intermediary Bank Address"] = eachRow["Intermediary Bank Address"].ToString().Substring(0, 70);
                            }
                        }
                    }

                    // A country whose trimmed text is under 35 characters is padded to 35, and any
                    // other is cut to its first 35 characters. Unlike names and addresses, the
                    // country is handled the same way for every local country.
                    if (eachRow["Intermediary Bank Country"].ToString() != "")
                    {
                        hasIntmCountry = true;
                        eachRow["Intermediary Bank Country"] = eachRow["Intermediary Bank Country"].ToString().Replace("&", "AND");
                        eachRow["Intermediary Bank Country"] = eachRow["Intermediary Bank Country"].ToString().Replace("@", "AT");
                        if (eachRow["Intermediary Bank Country"].ToString().Trim().Length < 35)
                        {
                            fieldValue = eachRow["Intermediary Bank Country"].ToString();
                            PadTrailingSpaces(ref fieldValue, 35);
                            eachRow["Intermediary Bank Country"] = fieldValue;
                        }
                        else
                        {
                            eachRow["Intermediary Bank Country"] = eachRow["Intermediary Bank Country"].ToString().Substring(0, 35);
                        }
                    }

                    // With a BIC present, Hong Kong and Taiwan send only "A:" plus the BIC, and
                    // the name, address and country parts are not used.
                    if ((strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN")) && hasIntm && eachRow["Intm SWIFT BIC"].ToString() != "")
                    {
                        eachRow["Intermediary Bank/Branch/Address"] = "A:" + eachRow["Intm SWIFT BIC"].ToString();
                    }
                    else if (hasIntm)
                    {
                        // Fixed layout: a 35-character name, a 70-character address and a
                        // 35-character country, with spaces filling any missing part. This gives
                        // 140 characters when each part is within its width.
                        if (strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN"))
                        {
                            eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intermediary Bank Name"].ToString();
                            if (hasIntmAdd)
                            {
                                eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intermediary Bank/Branch/Address"].ToString() + eachRow["Intermediary Bank Address"].ToString();
                            }
                            else
                            {
                                fieldValue = "";
                                PadTrailingSpaces(ref fieldValue, 70);
                                eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intermediary Bank/Branch/Address"].ToString() + fieldValue;
                            }

                            if (hasIntmCountry)
                            {
                                eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intermediary Bank/Branch/Address"].ToString() + eachRow["Intermediary Bank Country"].ToString();
                            }
                            else
                            {
                                fieldValue = "";
                                PadTrailingSpaces(ref fieldValue, 35);
                                eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intermediary Bank/Branch/Address"].ToString() + fieldValue;
                            }

                        }
                        else
                        {
                            // Space-separated layout: the name plus a space gives 35 characters,
                            // the address plus a space brings the total to 105, and the country to
                            // 140. For "X BANK", "1 ROAD" and "SG" the running text is padded to
                            // 35, 105 and 140.
                            eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intermediary Bank Name"].ToString() + " ";
                            if (eachRow["Intermediary Bank/Branch/Address"].ToString().Length > 35)
                            {
                                // Only an overlong name reaches this trim. Trimming removes the
                                // separating space just added and any leading spaces.
                                eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intermediary Bank/Branch/Address"].ToString().Trim();
                            }
                            if (hasIntmAdd)
                            {
                                eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intermediary Bank/Branch/Address"].ToString() + eachRow["Intermediary Bank Address"].ToString() + " ";
                                // A 70-character address plus its space overruns 105, so the text
                                // is trimmed rather than padded. The country then follows directly
                                // after the last address character.
                                if (eachRow["Intermediary Bank/Branch/Address"].ToString().Length > 105)
                                {
                                    eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intermediary Bank/Branch/Address"].ToString().Trim();
                                }
                            }
                            else
                            {
                                // With no address, the 70-character address block is filled by
                                // padding the running text to 105.
                                fieldValue = eachRow["Intermediary Bank/Branch/Address"].ToString();
                                PadTrailingSpaces(ref fieldValue, 105);
                                eachRow["Intermediary Bank/Branch/Address"] = fieldValue;
                            }
                            if (hasIntmCountry)
                            {
                                eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intermediary Bank/Branch/Address"].ToString() + eachRow["Intermediary Bank Country"].ToString();
                            }
                            else
                            {
                                fieldValue = eachRow["Intermediary Bank/Branch/Address"].ToString();
                                // With no country, the 35-character country block is filled by
                                // padding to 140.
                                PadTrailingSpaces(ref fieldValue, 140);
                                eachRow["Intermediary Bank/Branch/Address"] = fieldValue;
                            }
                        }
                    }
                    else if (eachRow["Intermediary Bank/Branch/Address"].ToString() != "")
                    {
                        if (eachRow["Intm SWIFT BIC"].ToString() != "")
                        {
                            if (strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN"))
                            {
                                eachRow["Intermediary Bank/Branch/Address"] = "A:" + eachRow["Intm SWIFT BIC"].ToString();
                            }
                            else
                            {
                                eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intm SWIFT BIC"].ToString() + " " + eachRow["Intermediary Bank/Branch/Address"].ToString();
                            }
                        }
                        else
                        {
                            eachRow["Intermediary Bank/Branch/Address"] = eachRow["Intermediary Bank/Branch/Address"].ToString();
                        }
                    }
                    else
                    {
                        if (eachRow["Intm SWIFT BIC"].ToString() != "")
                        {
                            eachRow["Intermediary Bank/Branch/Address"] = "A:" + eachRow["Intm SWIFT BIC"].ToString();
                        }
                        else if (eachRow["Intm National Clearing Code"].ToString() != "")
                        {
                            eachRow["Intermediary Bank/Branch/Address"] = "C:" + eachRow["Intm National Clearing Code"].ToString();
                        }
                    }

                    // At each position listed in ReplaceCharLocs, a hyphen or colon becomes a
                    // space. Positions beyond the end are skipped, so short values pass through
                    // unchanged.
                    StringBuilder tempVal;
                    tempVal = new StringBuilder(eachRow["Intermediary Bank/Branch/Address"].ToString());

                    foreach (Int32 ctr in ReplaceCharLocs)
                    {
                        if (ctr < tempVal.Length)
                        {
                            if (((tempVal[ctr] == '-') || (tempVal[ctr] == ':')))
                            {
                                tempVal[ctr] = ' ';
                            }
                        }
                    }

                    // The rebuilt text is written back into the same column.
                    eachRow["Intermediary Bank/Branch/Address"] = tempVal;
                    #endregion
                    #region Beneficiary Bank/Branch/Address

                    // Follows the same steps as the intermediary bank, except that the beneficiary
                    // BIC column is read without first checking that it exists.
                    hasBeneBank = false;
                    hasBeneBankAdd = false;
                    hasBeneBankCountry = false;
                    if (!strLocCountry.ToUpper().Contains("HONG KONG") && !strLocCountry.ToUpper().Contains("TAIWAN") && eachRow["Bene SWIFT BIC"].ToString().Trim() != "" && (eachRow["Bene Bank Name"].ToString() != "" || eachRow["Bene Bank Address"].ToString() != "" || eachRow["Bene Bank Country"].ToString() != ""))
                    {
                        // For example, a BIC of "ABCDEFGH" and a name of "Y BANK" give "ABCDEFGH Y
                        // BANK" before the name is padded or cut.
                        eachRow["Bene Bank Name"] = eachRow["Bene SWIFT BIC"].ToString() + " " + eachRow["Bene Bank Name"].ToString();
                      
                    }

                    if (eachRow["Bene Bank Name"].ToString() != "")
                    {
                        hasBeneBank = true;
                        eachRow["Bene Bank Name"] = eachRow["Bene Bank Name"].ToString().Replace("&", "AND");
                        eachRow["Bene Bank Name"] = eachRow["Bene Bank Name"].ToString().Replace("@", "AT");
                        if (strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN"))
                        {
                            fieldValue = eachRow["Bene Bank Name"].ToString();
                            PadTrailingSpaces(ref fieldValue, 35);
                            eachRow["Bene Bank Name"] = fieldValue;
                        }
                        else
                        {
                            if (eachRow["Bene Bank Name"].ToString().Length < 35)
                            {
                                fieldValue = eachRow["Bene Bank Name"].ToString();
                                PadTrailingSpaces(ref fieldValue, 34);
                                eachRow["Bene Bank Name"] = fieldValue;
                            }
                            else
                            {
                                // Uses the same word-boundary cut as the intermediary name: within
                                // the first 35 characters, everything after the last space is
                                // dropped, unless the 35th character is a space or there is no
                                // space.
                                fieldValue = eachRow["Bene Bank Name"].ToString().Substring(0, 35);

                                if (fieldValue[34].Equals(' '))
                                {
                                    //Don't Do Any thing
                                }
                                else
                                {
                                    namePos = fieldValue.LastIndexOf(" ");
                                    fieldValue = eachRow["Bene Bank Name"].ToString().Substring(namePos + 1);

                                    if (namePos > -1)
                                    {
                                        eachRow["Bene Bank Name"] = eachRow["Bene Bank Name"].ToString().Substring(0, namePos + 1);
                                    }

                                    fieldValue = eachRow["Bene Bank Name"].ToString();
                                    PadTrailingSpaces(ref fieldValue, 34);
                                    eachRow["Bene Bank Name"] = fieldValue;
                                }
                            }
                        }
                    }

                    if (eachRow["Bene Bank Address"].ToString() != "")
                    {
                        hasBeneBankAdd = true;
                        eachRow["Bene Bank Address"] = eachRow["Bene Bank Address"].ToString().Replace("&", "AND");
                        eachRow["Bene Bank Address"] = eachRow["Bene Bank Address"].ToString().Replace("@", "AT");
                        // As with the intermediary address, line breaks are removed before padding
                        // so the 70-character block is measured without them.
                        eachRow["Bene Bank Address"] = eachRow["Bene Bank Address"].ToString().Replace("\r", "").Replace("\n", "");
                        if (strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN"))
                        {
                            fieldValue = eachRow["Bene Bank Address"].ToString();
                            PadTrailingSpaces(ref fieldValue, 70);
                            eachRow["Bene Bank Address"] = fieldValue;
                        }
                        else
                        {
                            if (eachRow["Bene Bank Address"].ToString().Length < 70)
                            {
                                fieldValue = eachRow["Bene Bank Address"].ToString();
                                PadTrailingSpaces(ref fieldValue, 69);
                                eachRow["Bene Bank Address"] = fieldValue;
                            }
                            else if (eachRow["Bene Bank Address"].ToString().Length > 70)
                            {
                                eachRow["Bene Bank Address"] = eachRow["Bene Bank Address"].ToString().Substring(0, 70);
                            }
                        }
                    }

                    if (eachRow["Bene Bank Country"].ToString() != "")
                    {
                        hasBeneBankCountry = true;
                        eachRow["Bene Bank Country"] = eachRow["Bene Bank Country"].ToString().Replace("&", "AND");
                        eachRow["Bene Bank Country"] = eachRow["Bene Bank Country"].ToString().Replace("@", "AT");
                        if (eachRow["Bene Bank Country"].ToString().Length < 35)
                        {
                            fieldValue = eachRow["Bene Bank Country"].ToString();
                            PadTrailingSpaces(ref fieldValue, 35);
                            eachRow["Bene Bank Country"] = fieldValue;
                        }
                        else
                        {
                            eachRow["Bene Bank Country"] = eachRow["Bene Bank Country"].ToString().Substring(0, 35);
                        }
                    }

                    // Hong Kong and Taiwan again replace the whole field with "A:" plus the BIC
                    // when both a name and a BIC exist.
                    if ((strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN")) && hasBeneBank && eachRow["Bene SWIFT BIC"].ToString() != "")
                    {
                        eachRow["Beneficiary Bank/Branch/Address"] = "A:" + eachRow["Bene SWIFT BIC"].ToString();
                    }
                    else if (hasBeneBank)
                    {
                        if (strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN"))
                        {
                            eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Bene Bank Name"].ToString();
                            if (hasBeneBankAdd)
                            {
                                eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Beneficiary Bank/Branch/Address"].ToString() + eachRow["Bene Bank Address"].ToString();
                            }
                            else
                            {
                                fieldValue = "";
                                PadTrailingSpaces(ref fieldValue, 70);
                                eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Beneficiary Bank/Branch/Address"].ToString() + fieldValue;
                            }
                            if (hasBeneBankCountry)
                            {
                                eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Beneficiary Bank/Branch/Address"].ToString() + eachRow["Bene Bank Country"].ToString();
                            }
                            else
                            {
                                fieldValue = "";
                                PadTrailingSpaces(ref fieldValue, 35);
                                eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Beneficiary Bank/Branch/Address"].ToString() + fieldValue;
                            }
                        }
                        else
                        {
                            // Builds the same 35/105/140 space-separated layout as the
                            // intermediary bank, trimming instead of padding when a part overran
                            // its width.
                            eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Bene Bank Name"].ToString() + " ";
                            if (eachRow["Beneficiary Bank/Branch/Address"].ToString().Length > 35)
                            {
                                eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Beneficiary Bank/Branch/Address"].ToString().Trim();
                            }
                            if (hasBeneBankAdd)
                            {
                                eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Beneficiary Bank/Branch/Address"].ToString() + eachRow["Bene Bank Address"].ToString() + " ";
                                if (eachRow["Beneficiary Bank/Branch/Address"].ToString().Length > 105)
                                {
                                    eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Beneficiary Bank/Branch/Address"].ToString().Trim();
                                }
                            }
                            else
                            {
                                fieldValue = eachRow["Beneficiary Bank/Branch/Address"].ToString();
                                PadTrailingSpaces(ref fieldValue, 105);
                                eachRow["Beneficiary Bank/Branch/Address"] = fieldValue;
                            }
                            if (hasBeneBankCountry)
                            {
                                eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Beneficiary Bank/Branch/Address"].ToString() + eachRow["Bene Bank Country"].ToString();
                            }
                            else
                            {
                                fieldValue = eachRow["Beneficiary Bank/Branch/Address"].ToString();
                                PadTrailingSpaces(ref fieldValue, 140);
                                eachRow["Beneficiary Bank/Branch/Address"] = fieldValue;
                            }
                        }
                    }
                    else if (eachRow["Beneficiary Bank/Branch/Address"].ToString() != "")
                    {
                        if (eachRow["Bene SWIFT BIC"].ToString() != "")
                        {
                            if (strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN"))
                            {
                                eachRow["Beneficiary Bank/Branch/Address"] = "A:" + eachRow["Bene SWIFT BIC"].ToString();
                            }
                            else
                            {
                                eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Bene SWIFT BIC"].ToString() + " " + eachRow["Beneficiary Bank/Branch/Address"].ToString();
                            }
                        }
                        else
                        {
                            eachRow["Beneficiary Bank/Branch/Address"] = eachRow["Beneficiary Bank/Branch/Address"].ToString();
                        }
                    }
                    else
                    {
                        // Uses the same fallback order as the intermediary bank: the SWIFT BIC
                        // first, then the national clearing code, each with the prefix Validate
                        // expects.
                        if (eachRow["Bene SWIFT BIC"].ToString() != "")
                        {
                            eachRow["Beneficiary Bank/Branch/Address"] = "A:" + eachRow["Bene SWIFT BIC"].ToString();
                        }
                        else if (eachRow["Bene National Clearing Code"].ToString() != "")
                        {
                            eachRow["Beneficiary Bank/Branch/Address"] = "C:" + eachRow["Bene National Clearing Code"].ToString();
                        }
                    }

                    tempVal = new StringBuilder(eachRow["Beneficiary Bank/Branch/Address"].ToString());
                    foreach (Int32 ctr in ReplaceCharLocs)
                    {
                        if (ctr < tempVal.Length)
                        {
                            if (((tempVal[ctr] == '-') || (tempVal[ctr] == ':')))
                            {
                                tempVal[ctr] = ' ';
                            }
                        }
                    }

                    eachRow["Beneficiary Bank/Branch/Address"] = tempVal;
                    #endregion
                    #region Beneficiary Name/Address

                    // The beneficiary's own name and address use the same widths. There is no BIC
                    // prefix and no "A:" or "C:" fallback, and without a name the combined field
                    // is left exactly as supplied.
                    hasBene = false;
                    hasBeneAdd = false;
                    hasBeneCountry = false;
                    if (eachRow["Bene Name"].ToString() != "")
                    {
                        hasBene = true;
                        eachRow["Bene Name"] = eachRow["Bene Name"].ToString().Replace("&", "AND");
                        eachRow["Bene Name"] = eachRow["Bene Name"].ToString().Replace("@", "AT");
                        if (strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN"))
                        {
                            fieldValue = eachRow["Bene Name"].ToString();
                            PadTrailingSpaces(ref fieldValue, 35);
                            eachRow["Bene Name"] = fieldValue;
                        }
                        else
                        {
                            if (eachRow["Bene Name"].ToString().Length < 35)
                            {
                                fieldValue = eachRow["Bene Name"].ToString();
                                PadTrailingSpaces(ref fieldValue, 34);
                                eachRow["Bene Name"] = fieldValue;
                            }
                            else
                            {
                                // Long beneficiary names are cut at the last space within the
                                // first 35 characters, like the bank names.
                                fieldValue = eachRow["Bene Name"].ToString().Substring(0, 35);

                                if (fieldValue[34].Equals(' '))
                                {
                                }
                                else
                                {
                                    namePos = fieldValue.LastIndexOf(" ");
                                    fieldValue = eachRow["Bene Name"].ToString().Substring(namePos + 1);

                                    if (namePos > -1)
                                    {
                                        eachRow["Bene Name"] = eachRow["Bene Name"].ToString().Substring(0, namePos + 1);
                                    }

                                    fieldValue = eachRow["Bene Name"].ToString();
                                    PadTrailingSpaces(ref fieldValue, 34);
                                    eachRow["Bene Name"] = fieldValue;
                                }
                            }

                        }
                    }

                    if (eachRow["Bene Address"].ToString() != "")
                    {
                        hasBeneAdd = true;
                        eachRow["Bene Address"] = eachRow["Bene Address"].ToString().Replace("&", "AND");
                        eachRow["Bene Address"] = eachRow["Bene Address"].ToString().Replace("@", "AT");
                        // Line breaks are removed from the beneficiary address before it is padded
                        // or cut.
                        eachRow["Bene Address"] = eachRow["Bene Address"].ToString().Replace("\r", "").Replace("\n", "");
                        if (strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN"))
                        {
                            fieldValue = eachRow["Bene Address"].ToString();
                            PadTrailingSpaces(ref fieldValue, 70);
                            eachRow["Bene Address"] = fieldValue;
                        }
                        else
                        {
                            if (eachRow["Bene Address"].ToString().Length < 70)
                            {
                                fieldValue = eachRow["Bene Address"].ToString();
                                PadTrailingSpaces(ref fieldValue, 69);
                                eachRow["Bene Address"] = fieldValue;
                            }
                            else if (eachRow["Bene Address"].ToString().Length > 70)
                            {
                                eachRow["Bene Address"] = eachRow["Bene Address"].ToString().Substring(0, 70);
                            }
                        }
                    }

                    if (eachRow["Bene Country"].ToString() != "")
                    {
                        hasBeneCountry = true;
                        eachRow["Bene Country"] = eachRow["Bene Country"].ToString().Replace("&", "AND");
                        eachRow["Bene Country"] = eachRow["Bene Country"].ToString().Replace("@", "AT");
                        if (eachRow["Bene Country"].ToString().Length < 35)
                        {
                            fieldValue = eachRow["Bene Country"].ToString();
                            PadTrailingSpaces(ref fieldValue, 35);
                            eachRow["Bene Country"] = fieldValue;
                        }
                        else
                        {
                            eachRow["Bene Country"] = eachRow["Bene Country"].ToString().Substring(0, 35);
                        }
                    }

                    if (hasBene)
                    {
                        // Hong Kong and Taiwan concatenate name, address and country blocks with
                        // no separator, filling a missing address with 70 spaces and a missing
                        // country with 35.
                        if (strLocCountry.ToUpper().Contains("HONG KONG") || strLocCountry.ToUpper().Contains("TAIWAN"))
                        {
                            eachRow["Beneficiary Name/Address"] = eachRow["Bene Name"];
                            if (hasBeneAdd)
                            {
                                eachRow["Beneficiary Name/Address"] = eachRow["Beneficiary Name/Address"]?.ToString() + eachRow["Bene Address"].ToString();
                            }
                            else
                            {
                                fieldValue = "";
                                PadTrailingSpaces(ref fieldValue, 70);
                                eachRow["Beneficiary Name/Address"] = eachRow["Beneficiary Name/Address"]?.ToString() + fieldValue;
                            }
                            if (hasBeneCountry)
                            {
                                eachRow["Beneficiary Name/Address"] = eachRow["Beneficiary Name/Address"]?.ToString() + eachRow["Bene Country"].ToString();
                            }
                            else
                            {
                                fieldValue = "";
                                PadTrailingSpaces(ref fieldValue, 35);
                                eachRow["Beneficiary Name/Address"] = eachRow["Beneficiary Name/Address"]?.ToString() + fieldValue;
                            }
                        }
                        else
                        {
                            // Other countries use the space-separated layout, with the same trims
                            // for parts that overrun their width.
                            eachRow["Beneficiary Name/Address"] = eachRow["Bene Name"].ToString() + " ";
                            if (eachRow["Beneficiary Name/Address"].ToString().Length > 35)
                            {
                                eachRow["Beneficiary Name/Address"] = eachRow["Beneficiary Name/Address"].ToString().Trim();
                            }

                            if (hasBeneAdd)
                            {
                                eachRow["Beneficiary Name/Address"] = eachRow["Beneficiary Name/Address"]?.ToString() + eachRow["Bene Address"].ToString() + " ";
                                if (eachRow["Beneficiary Name/Address"].ToString().Length > 105)
                                {
                                    eachRow["Beneficiary Name/Address"] = eachRow["Beneficiary Name/Address"].ToString().Trim();
                                }
                            }
                            else
                            {
                                fieldValue = eachRow["Beneficiary Name/Address"].ToString();
                                PadTrailingSpaces(ref fieldValue, 105);
                                eachRow["Beneficiary Name/Address"] = fieldValue;
                            }

                            if (hasBeneCountry)
                            {
                                eachRow["Beneficiary Name/Address"] = eachRow["Beneficiary Name/Address"]?.ToString() + eachRow["Bene Country"].ToString();
                            }
                            else
                            {
                                fieldValue = eachRow["Beneficiary Name/Address"].ToString();
                                PadTrailingSpaces(ref fieldValue, 140);
                                eachRow["Beneficiary Name/Address"] = fieldValue;
                            }
                        }
                    }

                    // Position-based replacement runs only on a non-empty value.
                    if (eachRow["Beneficiary Name/Address"].ToString() != "")
                    {
                        tempVal = new StringBuilder(eachRow["Beneficiary Name/Address"].ToString());
                        foreach (Int32 ctr in ReplaceCharLocs)
                        {
                            if (ctr < tempVal.Length)
                            {
                                if (((tempVal[ctr] == '-') || (tempVal[ctr] == ':')))
                                {
                                    tempVal[ctr] = ' ';
                                }
                            }
                        }

                        eachRow["Beneficiary Name/Address"] = tempVal;
                    }
                    #endregion
                    #region Message to Beneficiary, Purpose of Remittance, Information to Remittance
                    if (eachRow["Message To Beneficiary"].ToString() != "")
                    {
                        tempVal = new StringBuilder(eachRow["Message To Beneficiary"].ToString());
                        foreach (Int32 ctr in ReplaceCharLocs)
                        {
                            if (ctr < tempVal.Length)
                            {
                                if (((tempVal[ctr] == '-') || (tempVal[ctr] == ':')))
                                {
                                    tempVal[ctr] = ' ';
                                }
                            }
                        }

                        eachRow["Message To Beneficiary"] = tempVal;
                    }
                    // Only a leading hyphen or colon is replaced here. Later characters of the
                    // purpose keep theirs unless the column-position cleaning at the end of the
                    // row removes them.
                    if (eachRow["Purpose of Remittance"].ToString() != "")
                    {
                        tempVal = new StringBuilder(eachRow["Purpose of Remittance"].ToString());
                        if (tempVal[0] == '-' || tempVal[0] == ':')
                        {
                            tempVal[0] = ' ';
                        }

                        eachRow["Purpose of Remittance"] = tempVal;
                    }
                    // Indonesia checks the 27th and 62nd characters, which are 35 apart. Other
                    // countries check the 1st, 36th and 71st, the first character of each
                    // 35-character block.
                    if (eachRow["Information To Remitting Bank"].ToString() != "")
                    {
                        tempVal = new StringBuilder(eachRow["Information To Remitting Bank"].ToString());
                        if (strLocCountry.ToUpper().Contains("INDONESIA"))
                        {
                            // Each position is changed only when the text is long enough to reach
                            // it.
                            if (!(tempVal.Length < 27))
                            {
                                if (((tempVal[26] == '-') || (tempVal[26] == ':')))
                                {
                                    tempVal[26] = ' ';
                                }
                            }
                            if (!(tempVal.Length < 62))
                            {
                                if (((tempVal[61] == '-') || (tempVal[61] == ':')))
                                {
                                    tempVal[61] = ' ';
                                }
                            }
                        }
                        else
                        {
                            if (tempVal.Length > 0)
                            {
                                if (((tempVal[0] == '-') || (tempVal[0] == ':')))
                                {
                                    tempVal[0] = ' ';
                                }
                            }
                            if (!(tempVal.Length < 36))
                            {
                                if (((tempVal[35] == '-') || (tempVal[35] == ':')))
                                {
                                    tempVal[35] = ' ';
                                }
                            }
                            if (!(tempVal.Length < 71))
                            {
                                if (((tempVal[70] == '-') || (tempVal[70] == ':')))
                                {
                                    tempVal[70] = ' ';
                                }
                            }
                        }
                        eachRow["Information To Remitting Bank"] = tempVal;
                    }

                    // A beneficiary-paid charge clears the charges account. Shared or
                    // remitter-paid charges clear it only when it equals the settlement account,
                    // ignoring case, so "acct1" against "ACCT1" is cleared.
                    if ((eachRow["Bank Charges"].ToString().Equals("Ben", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("Beneficiary", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        eachRow["Charges Account Number"] = "";
                    }
                    else if ((eachRow["Bank Charges"].ToString().Equals("SHA", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("Share", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("OUR", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("Applicant", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        eachRow["Charges Account Number"] = (eachRow["Charges Account Number"].ToString().Equals(eachRow["Settlement Account No"].ToString(), StringComparison.CurrentCultureIgnoreCase)) ? "" : eachRow["Charges Account Number"].ToString();
                    }

                    // When the data model says amounts are not in dollars, the value is divided by
                    // 100, so "12345" becomes 123.45. It is then formatted to the currency's
                    // decimals with the same patterns as consolidation. A non-numeric amount
                    // raises FormatException and an out-of-range one raises OverflowException;
                    // both are caught below with the record number.
                    if (eachRow["Remittance Amount"].ToString() != string.Empty)
                    {
                        if (!(_DataModel.IsAmountInDollars))
                        {
                            eachRow["Remittance Amount"] = Convert.ToDecimal(eachRow["Remittance Amount"].ToString()) / 100;
                        }
                        switch (eachRow["Currency"].ToString().ToUpper())
                        {
                            case "TND":
                            case "KWD":
                            case "BHD":
                            case "OMR":
                                // Three-decimal currencies: 12.5 in BHD is written as "12.500".
                                eachRow["Remittance Amount"] = Convert.ToDecimal(eachRow["Remittance Amount"].ToString()).ToString("###########0.000");
                                break;
                            case "TWD":
                            case "JPY":
                            case "KRW":
                            case "VND":
                            case "CLP":
                                // Whole-unit currencies get no decimal part and no decimal point.
                                eachRow["Remittance Amount"] = Convert.ToDecimal(eachRow["Remittance Amount"].ToString()).ToString("###########0");
                                break;
                            default:
                                eachRow["Remittance Amount"] = Convert.ToDecimal(eachRow["Remittance Amount"].ToString()).ToString("###########0.00");
                                break;
                        }
                    }
                    #endregion
                    //Beneficiary A/C Number.
                    //If it starts with colon(:) or hyphen(-), replace that character with one space.
                    if ((eachRow["Beneficiary Account No"].ToString().Length > 0) && ((eachRow["Beneficiary Account No"].ToString().StartsWith(":")) || (eachRow["Beneficiary Account No"].ToString().StartsWith("-"))))
                    {
                        eachRow["Beneficiary Account No"] = " " + eachRow["Beneficiary Account No"].ToString().Substring(1);
                    }

                    // The first twenty columns are handled by ordinal, so what each position means
                    // depends on the preview table's column order. Every one gets '&' and '@'
                    // replaced, and all except ordinals 1, 5, 9, 11 and 18 also go through
                    // RemoveHyphenColon.
                    for (int i = 0; i <= 19; i++)
                    {
                        eachRow[i] = eachRow[i].ToString().Replace("&", "AND");
                        eachRow[i] = eachRow[i].ToString().Replace("@", "AT");
                        switch (i)
                        {
                            //Do not remove "-" and ":" from these bank fields
                            case 1:
                            case 5:
                            case 9:
                            case 11:
                            case 18:
                                break;
                            default:
                                eachRow[i] = RemoveHyphenColon(eachRow[i].ToString()); ;
                                break;
                        }
                    }
                    // After the skipped cases, only ordinals 7, 9, 11 and 16 in this range pass
                    // through RemoveGCMSPlusInvalidCharacters.
                    for (int i = 7; i <= 16; i++)
                    {
                        switch (i)
                        {
                            case 8:
                            case 10:
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                                break;
                            default:
                                eachRow[i] = RemoveGCMSPlusInvalidCharacters(eachRow[i].ToString());
                                break;
                        }
                    }

                }
            }
            catch (ArithmeticException )
            {
                throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", recordNumber + 1, "Remittance Amount"));
            }
            catch (FormatException)
            {
                throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030190"), "Record ", recordNumber + 1, "Remittance Amount"));
            }
            catch (Exception exception)
            {
                throw new Exception("Error on generating records : " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// A lighter form of GenerateOutputFormat for rows whose combined bank and beneficiary
        /// fields are already filled. It derives the exchange method, applies the position-based
        /// hyphen and colon replacement, clears redundant charges accounts and cleans characters,
        /// but neither builds combined fields nor converts the amount. Every column is read
        /// directly, so each named column must exist in the preview table.
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            int recordNumber = -1;
            bool hasIntm, hasIntmAdd, hasIntmCountry;
            bool hasBeneBank, hasBeneBankAdd, hasBeneBankCountry;
            bool hasBene, hasBeneAdd, hasBeneCountry;
            hasIntmAdd = hasIntmCountry = false;
            hasBeneBankAdd = hasBeneBankCountry = false;
            hasBeneAdd = hasBeneCountry = false;
            hasIntm = hasBeneBank = hasBene = false;

            string[] arrTemp = "".Split('|');
            string strLocCountry = "";

            // Reads the local country from the first '|' segment of the "Local Country" sample
            // value, as GenerateOutputFormat does.
            if (TblBankFields.ContainsKey("Local Country"))
            {
                if (TblBankFields["Local Country"].BankSampleValue != null)
                {
                    arrTemp = TblBankFields["Local Country"].BankSampleValue.Split('|');
                    strLocCountry = arrTemp[0].ToUpper();
                    Array.Sort(arrTemp);

                }
            }

            try
            {
                foreach (DataRow eachRow in _PreviewTable.Rows)
                {
                    // Counts rows for the amount error messages in the catch blocks below.
                    recordNumber += 1;
                    // Reads "Customer Reference" directly, so a template without that column makes
                    // the row fail rather than skip this step.
                    if ((eachRow["Customer Reference"].ToString().Length > 0) && ((eachRow["Customer Reference"].ToString().StartsWith(":")) || (eachRow["Customer Reference"].ToString().StartsWith("-"))))
                    {
                        eachRow["Customer Reference"] = " " + eachRow["Customer Reference"].ToString().Substring(1);
                    }
                    // Follows the same exchange-method derivation as GenerateOutputFormat, without
                    // checking that the columns exist.
                    if (eachRow["Exchange Method"].ToString() == "")
                    {
                        if (strLocCountry.ToUpper().Contains("HONG KONG"))
                        {
                            if (GetCcyFromAccountCcyMapping(eachRow["Settlement Account No"].ToString()).Equals(eachRow["Currency"].ToString().ToUpper(), StringComparison.CurrentCultureIgnoreCase))
                            {
                                eachRow["Exchange Method"] = "";
                            }
                            else
                            {
                                if (eachRow["Forward Contract Number"].ToString() == "")
                                {
                                    eachRow["Exchange Method"] = "SPOT";
                                }
                                else
                                {
                                    eachRow["Exchange Method"] = "CONT";
                                }
                            }
                        }
                        else
                        {
                            if ((!eachRow["Settlement Account No"].ToString().EndsWith(eachRow["Currency"].ToString(), StringComparison.CurrentCultureIgnoreCase)) && (eachRow["Settlement Account No"].ToString().Length < 7))
                            {
                                //No Checking
                            }
                            else if ((eachRow["Settlement Account No"].ToString().EndsWith(eachRow["Currency"].ToString(), StringComparison.CurrentCultureIgnoreCase)))
                            {
                                eachRow["Exchange Method"] = "";
                            }
                            else if (((eachRow["Settlement Account No"].ToString().Substring(4, 3).ToUpper()).Equals(eachRow["Currency"].ToString().ToUpper())))
                            {
                                eachRow["Exchange Method"] = "";
                            }
                            else
                            {
                                if (eachRow["Forward Contract Number"].ToString() == "")
                                {
                                    eachRow["Exchange Method"] = "SPOT";
                                }
                                else
                                {
                                    eachRow["Exchange Method"] = "CONT";
                                }
                            }
                        }
                    }

                    StringBuilder tempVal;
                    // The combined fields are taken as supplied and only have hyphens and colons
                    // replaced at the ReplaceCharLocs positions.
                    tempVal = new StringBuilder(eachRow["Intermediary Bank/Branch/Address"].ToString());

                    foreach (Int32 ctr in ReplaceCharLocs)
                    {
                        if (ctr < tempVal.Length)
                        {
                            if (((tempVal[ctr] == '-') || (tempVal[ctr] == ':')))
                            {
                                tempVal[ctr] = ' ';
                            }
                        }
                    }

                    eachRow["Intermediary Bank/Branch/Address"] = tempVal;

                    tempVal = new StringBuilder(eachRow["Beneficiary Bank/Branch/Address"].ToString());
                    foreach (Int32 ctr in ReplaceCharLocs)
                    {
                        if (ctr < tempVal.Length)
                        {
                            if (((tempVal[ctr] == '-') || (tempVal[ctr] == ':')))
                            {
                                tempVal[ctr] = ' ';
                            }
                        }
                    }

                    eachRow["Beneficiary Bank/Branch/Address"] = tempVal;

                    // The beneficiary field is changed only when it is non-empty, as in the fuller
                    // method.
                    if (eachRow["Beneficiary Name/Address"].ToString() != "")
                    {
                        tempVal = new StringBuilder(eachRow["Beneficiary Name/Address"].ToString());
                        foreach (Int32 ctr in ReplaceCharLocs)
                        {
                            if (ctr < tempVal.Length)
                            {
                                if (((tempVal[ctr] == '-') || (tempVal[ctr] == ':')))
                                {
                                    tempVal[ctr] = ' ';
                                }
                            }
                        }

                        eachRow["Beneficiary Name/Address"] = tempVal;
                    }

                    if (eachRow["Message To Beneficiary"].ToString() != "")
                    {
                        tempVal = new StringBuilder(eachRow["Message To Beneficiary"].ToString());
                        foreach (Int32 ctr in ReplaceCharLocs)
                        {
                            if (ctr < tempVal.Length)
                            {
                                if (((tempVal[ctr] == '-') || (tempVal[ctr] == ':')))
                                {
                                    tempVal[ctr] = ' ';
                                }
                            }
                        }
                        eachRow["Message To Beneficiary"] = tempVal;
                    }

                    if (eachRow["Purpose of Remittance"].ToString() != "")
                    {
                        tempVal = new StringBuilder(eachRow["Purpose of Remittance"].ToString());

                        if (tempVal[0] == '-' || tempVal[0] == ':')
                        {
                            tempVal[0] = ' ';
                        }
                        eachRow["Purpose of Remittance"] = tempVal;
                    }

                    if (eachRow["Information To Remitting Bank"].ToString() != "")
                    {
                        tempVal = new StringBuilder(eachRow["Information To Remitting Bank"].ToString());
                        if (strLocCountry.ToUpper().Contains("INDONESIA"))
                        {
                            if (!(tempVal.Length < 27))
                            {
                                if ((tempVal[26] == '-') || (tempVal[26] == ':'))
                                {
                                    tempVal[26] = ' ';
                                }
                            }

                            if (!(tempVal.Length < 62))
                            {
                                if ((tempVal[61] == '-') || (tempVal[61] == ':'))
                                {
                                    tempVal[61] = ' ';
                                }
                            }
                        }
                        else
                        {
                            // The field is known to be non-empty here, so its first character can
                            // be read without a length check.
                            if ((tempVal[0] == '-') || (tempVal[0] == ':'))
                            {
                                tempVal[0] = ' ';
                            }

                            if (!(tempVal.Length < 36))
                            {
                                if ((tempVal[35] == '-') || (tempVal[35] == ':'))
                                {
                                    tempVal[35] = ' ';
                                }
                            }
                            if (!(tempVal.Length < 71))
                            {
                                if ((tempVal[70] == '-') || (tempVal[70] == ':'))
                                {
                                    tempVal[70] = ' ';
                                }
                            }
                        }
                        eachRow["Information To Remitting Bank"] = tempVal;
                    }

                    // Clears the charges account under the same rules as the fuller method: always
                    // for beneficiary-paid charges, and for shared or remitter-paid charges only
                    // when it equals the settlement account.
                    if ((eachRow["Bank Charges"].ToString().Equals("Ben", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("Beneficiary", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        eachRow["Charges Account Number"] = "";
                    }
                    else if ((eachRow["Bank Charges"].ToString().Equals("SHA", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("Share", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("OUR", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("Applicant", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        eachRow["Charges Account Number"] = (eachRow["Charges Account Number"].ToString().Equals(eachRow["Settlement Account No"].ToString(), StringComparison.CurrentCultureIgnoreCase)) ? "" : eachRow["Charges Account Number"].ToString();
                    }

                    //Beneficiary A/C Number.
                    //If it starts with colon(:) or hyphen(-), replace that character with one space.
                    if ((eachRow["Beneficiary Account No"].ToString().Length > 0) && ((eachRow["Beneficiary Account No"].ToString().StartsWith(":")) || (eachRow["Beneficiary Account No"].ToString().StartsWith("-"))))
                    {
                        eachRow["Beneficiary Account No"] = " " + eachRow["Beneficiary Account No"].ToString().Substring(1);
                    }

                    // Commas separating Option 9 addresses become semicolons, the only separator
                    // that Validate accepts between its two addresses.
                    if (eachRow["Option 9"].ToString().Contains(","))
                    {
                        eachRow["Option 9"] = eachRow["Option 9"].ToString().Replace(",", ";");
                    }

                    //Replace & and @, and remove hyphen/colon from edited fields
                    for (int i = 0; i <= 19; i++)
                    {
                        // Processes the first twenty columns by ordinal with the same exceptions
                        // as GenerateOutputFormat.
                        eachRow[i] = eachRow[i].ToString().Replace("&", "AND");
                        eachRow[i] = eachRow[i].ToString().Replace("@", "AT");

                        switch (i)
                        {
                            //Do not remove "-" and ":" from these bank fields
                            case 1:
                            case 5:
                            case 9:
                            case 11:
                            case 18:
                                break;

                            default:
                                eachRow[i] = RemoveHyphenColon(eachRow[i].ToString()); ;
                                break;
                        }
                    }

                    // Ordinal 2 is cleaned here as well. Every ordinal from 7 to 16 is cleaned
                    // with no exceptions in this variant.
                    eachRow[2] = RemoveGCMSPlusInvalidCharacters(eachRow[2].ToString());

                    for (int i = 7; i <= 16; i++)
                    {
                        eachRow[i] = RemoveGCMSPlusInvalidCharacters(eachRow[i].ToString());

                    }


                }
            }
            catch (ArithmeticException)
            {
                // These messages match the fuller method, so callers see the same wording
                // whichever variant ran.
                throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", recordNumber + 1, "Remittance Amount"));

            }
            catch (FormatException)
            {
                throw new MyException.MagicException(string.Format(MsgReader.GetString("E09030190"), "Record ", recordNumber + 1, "Remittance Amount"));

            }
            catch (Exception exception)
            {
                throw new Exception("Error on generating records : " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Checks each preview row field by field and adds a FileFormatError for every broken rule,
        /// so one row can produce several errors. Several of the errors built directly here also
        /// set _ErrorAtMandatoryField, while the amount errors do not. A few corrections are
        /// written back: the trimmed settlement account, an upper-cased valid exchange method, and
        /// a charges account without its leading colon or hyphen.
        /// </summary>
        protected override void Validate()
        {
            try
            {
                // The email pattern is not anchored, so IsMatch succeeds when any part of the text
                // looks like an address.
                Regex filter = new Regex(@"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*", RegexOptions.Compiled);
                string[] emails;
                // Both patterns match a forbidden character, so IsMatch returning true means the
                // value is invalid. onlyNumbers allows only digits and whitespace, and
                // Alphanumeric also allows letters.
                Regex onlyNumbers = new Regex("[^0-9\\s]", RegexOptions.Compiled);
                Regex Alphanumeric = new Regex("[^0-9A-Za-z\\s]", RegexOptions.Compiled);
                // Zero-based row index, reported as currentId + 1 in every message and advanced at
                // the end of each row.
                int currentId = 0;
                string acNo;

                // Uses the same local-country reading as the formatting methods; only the first
                // '|' segment matters.
                string[] arrTemp = "".Split('|');
                string strLocCountry = "";
                if (TblBankFields.ContainsKey("Local Country"))
                {
                    if (TblBankFields["Local Country"].BankSampleValue != null)
                    {
                        arrTemp = TblBankFields["Local Country"].BankSampleValue.Split('|');
                        strLocCountry = arrTemp[0].ToUpper();
                        Array.Sort(arrTemp); //sort it ascending

                    }
                }

                bool isValidCurrency;
                bool isValidAccountFormat;
                DateTime valueDate;
                // With the comparison below, value dates must fall from today through today plus
                // 20 days.
                int NoOfDaysToAdd = 21;
                Regex invalidchar;

                foreach (DataRow eachRow in _PreviewTable.Rows)
                {
                    isValidCurrency = true;
                    isValidAccountFormat = true;

                    //One. Settlement Account No
                    if (eachRow["Settlement Account No"].ToString() != "")
                    {
                        acNo = eachRow["Settlement Account No"].ToString();
                        acNo = acNo.Trim();
                        // Any character other than a digit or whitespace is an error. The trimmed
                        // value is written back either way.
                        if (onlyNumbers.IsMatch(acNo))
                        {
                            AddValidationError("Settlement Account No", _PreviewTable.Columns["Settlement Account No"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", currentId + 1, "Settlement Account No"), currentId + 1, true);
                        }
                        eachRow["Settlement Account No"] = acNo.Trim();

                        // Hong Kong accounts must be 11 characters long and present in
                        // AccountCcyMapping.
                        if (strLocCountry.ToUpper().Contains("HONG KONG"))
                        {
                            if (acNo.Length != 11)
                            {
                                AddValidationError("Settlement Account No", _PreviewTable.Columns["Settlement Account No"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' Invalid format.", currentId + 1, "Settlement Account No"), currentId + 1, true);
                            }
                            else
                            {
                                if ((HelperModule.IsNothingOrEmptyString(GetCcyFromAccountCcyMapping(acNo))))
                                {
                                    AddValidationError("Settlement Account No", _PreviewTable.Columns["Settlement Account No"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' No currency found from Table AccountCcyMapping.", currentId + 1, "Settlement Account No"), currentId + 1, true);
                                }
                            }
                        }

                        // Taiwan accounts must be 19 characters long, and their 5th to 7th
                        // characters must be one of the template's currencies.
                        if (strLocCountry.ToUpper().Contains("TAIWAN"))
                        {
                            if (acNo.Length != 19)
                            {
                                AddValidationError("Settlement Account No", _PreviewTable.Columns["Settlement Account No"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' Invalid format.", currentId + 1, "Settlement Account No"), currentId + 1, true);
                            }
                            else
                            {
                                if ((!IsValidSettlementAC(eachRow["Settlement Account No"].ToString().Substring(4, 3))))
                                {
                                    FileFormatError fError = new FileFormatError();
                                    fError.ColumnName = "Settlement Account No";
                                    fError.ColumnOrdinalNo = _PreviewTable.Columns["Settlement Account No"].Ordinal + 1;
                                    fError.Description = string.Format("Record: {0} Field: 'Settlement Account No' is not a valid 'Settlement Account No'. Currency Code in 'Settlement Account No' is invalid.", currentId + 1);
                                    fError.RecordNo = currentId + 1;
                                    _ValidationErrors.Add(fError);
                                    _ErrorAtMandatoryField = true;
                                    isValidAccountFormat = false;
                                }
                            }
                        }
                    }

                    //Two. Value Date
                    valueDate = new DateTime();
                    // The date is parsed with the template's format. A date before today, or 21 or
                    // more days ahead, is rejected, so with today as 1 March, 21 March passes and
                    // 22 March fails.
                    if (HelperModule.IsDateDataType(eachRow["Value Date"].ToString(), "", TblBankFields["Value Date"].DateFormat, ref valueDate, true))
                    {
                        if (valueDate < DateTime.Today || valueDate >= DateTime.Today.AddDays(NoOfDaysToAdd))
                        {
                            FileFormatError fError = new FileFormatError();
                            fError.ColumnName = "Value Date";
                            fError.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;
                            fError.Description = string.Format("Record: {0} Field: 'Value Date' should be equal to or greater than today and less than 21 calendar days from today's date.", currentId + 1);
                            fError.RecordNo = currentId + 1;
                            _ValidationErrors.Add(fError);
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    else
                    {
                        // A value that does not parse with the template's format gets its own
                        // error instead of the range check.
                        FileFormatError fError = new FileFormatError();
                        fError.ColumnName = "Value Date";
                        fError.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;
                        fError.Description = string.Format("Record: {0} Field: 'Value Date' should be a valid date.", currentId + 1);
                        fError.RecordNo = currentId + 1;
                        _ValidationErrors.Add(fError);
                        _ErrorAtMandatoryField = true;
                    }

                    //Three. Customer Reference
                    if (eachRow["Customer Reference"].ToString() != "")
                    {
                        acNo = eachRow["Customer Reference"].ToString();

                        // The '|' operator evaluates both sides, which is harmless because the
                        // value is known to be non-empty. Slashes at either end, a double slash
                        // and a leading colon or hyphen are each reported separately.
                        if ((acNo[0] == '/') | (acNo[acNo.Length - 1] == '/'))
                        {
                            AddValidationError("Customer Reference", _PreviewTable.Columns["Customer Reference"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not start or end with a single slash(/).", currentId + 1, "Customer Reference"), currentId + 1, true);
                        }
                        if (acNo.Contains("//"))
                        {
                            AddValidationError("Customer Reference", _PreviewTable.Columns["Customer Reference"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not contain double slashes(//).", currentId + 1, "Customer Reference"), currentId + 1, true);
                        }
                        if ((acNo[0] == ':') | (acNo[0] == '-'))
                        {
                            AddValidationError("Customer Reference", _PreviewTable.Columns["Customer Reference"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not start with Colon(:) or hyphen(-).", currentId + 1, "Customer Reference"), currentId + 1, true);
                        }
                    }

                    //Four. Payment Type/Sector Selection
                    if (eachRow["Payment Type/Sector Selection"].ToString() != "")
                    {
                        bool isPresent = false;

                        // The payment type must equal one entry of the comma-separated
                        // DefaultValue list, ignoring case. When that list is empty, both this
                        // check and the domestic currency rule below are skipped.
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Payment Type/Sector Selection"].DefaultValue))
                        {
                            if (TblBankFields["Payment Type/Sector Selection"].DefaultValue.Length > 0)
                            {
                                string[] autDefaults = TblBankFields["Payment Type/Sector Selection"].DefaultValue.Split(',');

                                foreach (string autDefault in autDefaults)
                                {
                                    if (eachRow["Payment Type/Sector Selection"].ToString().Equals(autDefault, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        isPresent = true;
                                        break;
                                    }
                                }
                                if (!isPresent)
                                {
                                    FileFormatError fError = new FileFormatError();
                                    fError.ColumnName = "Payment Type/Sector Selection";
                                    fError.ColumnOrdinalNo = _PreviewTable.Columns["Payment Type/Sector Selection"].Ordinal + 1;
                                    fError.Description = string.Format("Record: {0} Field: 'Payment Type/Sector Selection is not a valid 'Payment Type/Sector Selection'.", currentId + 1);
                                    fError.RecordNo = currentId + 1;
                                    _ValidationErrors.Add(fError);
                                    _ErrorAtMandatoryField = true;
                                }

                                // A domestic payment, entered as text or as "2", limits the
                                // currency to HKD, USD or CNY in Hong Kong and to TWD in Taiwan.
                                if ((eachRow["Payment Type/Sector Selection"].ToString().ToUpper() == "DOMESTIC") || (eachRow["Payment Type/Sector Selection"].ToString() == "2"))
                                {
                                    if (strLocCountry.ToUpper().Contains("HONG KONG"))
                                    {
                                        if ((eachRow["Currency"].ToString().ToUpper() != "HKD") && (eachRow["Currency"].ToString().ToUpper() != "USD") && (eachRow["Currency"].ToString().ToUpper() != "CNY"))
                                        {
                                            FileFormatError fError = new FileFormatError();
                                            fError.ColumnName = "Payment Type/Sector Selection";
                                            fError.ColumnOrdinalNo = _PreviewTable.Columns["Payment Type/Sector Selection"].Ordinal + 1;
                                            fError.Description = string.Format("Record: {0} Field: 'For Payment type is Domestic, currency must be HKD/USD/CNY'.", currentId + 1);
                                            fError.RecordNo = currentId + 1;
                                            _ValidationErrors.Add(fError);
                                            _ErrorAtMandatoryField = true;
                                        }
                                    }
                                    else if (strLocCountry.ToUpper().Contains("TAIWAN"))
                                    {
                                        if (eachRow["Currency"].ToString().ToUpper() != "TWD")
                                        {
                                            FileFormatError aError = new FileFormatError();
                                            aError.ColumnName = "Payment Type/Sector Selection";
                                            aError.ColumnOrdinalNo = _PreviewTable.Columns["Payment Type/Sector Selection"].Ordinal + 1;
                                            aError.Description = string.Format("Record: {0} Field: 'For Payment type is Domestic, currency must either be TWD'.", currentId + 1);
                                            aError.RecordNo = currentId + 1;
                                            _ValidationErrors.Add(aError);
                                            _ErrorAtMandatoryField = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //Five. Currency
                    if (eachRow["Currency"].ToString() != "")
                    {
                        bool isPresent = false;
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue))
                        {
                            if (TblBankFields["Currency"].DefaultValue.Length > 0)
                            {
                                string[] autDefaults = TblBankFields["Currency"].DefaultValue.Split(',');

                                foreach (string autDefault in autDefaults)
                                {
                                    if (eachRow["Currency"].ToString().Equals(autDefault, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        isPresent = true;
                                        break;
                                    }
                                }
                                if (!isPresent)
                                {
                                    FileFormatError fError = new FileFormatError();
                                    fError.ColumnName = "Currency";
                                    fError.ColumnOrdinalNo = _PreviewTable.Columns["Currency"].Ordinal + 1;
                                    fError.Description = string.Format("Record: {0} Field: 'Currency' is not a valid 'Currency'.", currentId + 1);
                                    fError.RecordNo = currentId + 1;
                                    _ValidationErrors.Add(fError);
                                    _ErrorAtMandatoryField = true;
                                    isValidCurrency = false;
                                }

                            }
                        }
                    }

                    //Six. Remittance Amount
                    if ((IsConsolidated == false) && (eachRow["Remittance Amount"].ToString() != "") && (double.Parse(eachRow["Remittance Amount"].ToString()) <= 0))
                    {
                        FileFormatError fError = new FileFormatError();
                        fError.ColumnName = "Remittance Amount";
                        fError.ColumnOrdinalNo = _PreviewTable.Columns["Remittance Amount"].Ordinal + 1;
                        fError.Description = string.Format("Record: {0} Field: 'Remittance Amount' should not be zero or negative.", currentId + 1);
                        fError.RecordNo = currentId + 1;
                        _ValidationErrors.Add(fError);
                    }
                    else
                    {
                        //check the format of decimals
                        string decimalFieldValue = eachRow["Remittance Amount"].ToString();
                        // A trailing decimal point is rejected even for consolidated data, but a
                        // leading one only outside consolidation.
                        if (((IsConsolidated == false) && decimalFieldValue.StartsWith(".")) || decimalFieldValue.EndsWith("."))
                        {
                            FileFormatError fError = new FileFormatError();
                            fError.ColumnName = "Remittance Amount";
                            fError.ColumnOrdinalNo = _PreviewTable.Columns["Remittance Amount"].Ordinal + 1;
                            fError.Description = string.Format("Record: {0} Field: 'Remittance Amount' should not start or end with decimal point(.)", currentId + 1);
                            fError.RecordNo = currentId + 1;
                            _ValidationErrors.Add(fError);
                        }

                        string exchCurrency = eachRow["Currency"].ToString().ToUpper();

                        if ((IsConsolidated == false) && ((exchCurrency == "JPY") || (exchCurrency == "VND") || (exchCurrency == "KRW") || (exchCurrency == "TWD")))  //do not allow decimals for JPY, VND, KRW and TWD
                        {
                            if (decimalFieldValue.Contains("."))
                            {
                                FileFormatError fError = new FileFormatError();
                                fError.ColumnName = "Remittance Amount";
                                fError.ColumnOrdinalNo = _PreviewTable.Columns["Remittance Amount"].Ordinal + 1;
                                fError.Description = string.Format("Record: {0} Field: 'Remittance Amount' should not contain decimal point(.) for currency JPY, VND, TWD and KRW", currentId + 1);
                                fError.RecordNo = currentId + 1;
                                _ValidationErrors.Add(fError);
                            }
                        }

                        try
                        {
                            // After normalising through decimal, the digits before the point set
                            // how many may follow. Up to 10 digits allow 4 decimals, 11 allow 3,
                            // 12 allow 2, 13 allow 1 and 14 allow none, and a whole number may
                            // have at most 14 digits. For example, "12345678901.123" passes and
                            // "12345678901.1234" fails.
                            decimalFieldValue = Convert.ToDecimal(decimalFieldValue).ToString();
                            string[] tmpValues;
                            Boolean result = true;

                            tmpValues = decimalFieldValue.Split('.');

                            if (tmpValues.Length == 2)
                            {
                                if (tmpValues[0].Length <= 10)
                                {
                                    if (tmpValues[1].Length > 4)
                                    {
                                        result = false;
                                    }
                                }
                                else if (tmpValues[0].Length == 11)
                                {
                                    if (tmpValues[1].Length > 3)
                                    {
                                        result = false;
                                    }
                                }
                                else if (tmpValues[0].Length == 12)
                                {
                                    if (tmpValues[1].Length > 2)
                                    {
                                        result = false;
                                    }
                                }
                                else if (tmpValues[0].Length == 13)
                                {
                                    if (tmpValues[1].Length > 1)
                                    {
                                        result = false;
                                    }
                                }
                                else if (tmpValues[0].Length == 14)
                                {
                                    if (tmpValues[1].Length > 0)
                                    {
                                        result = false;
                                    }
                                }

                            }
                            else if (tmpValues.Length > 2)
                            {
                                result = false;
                            }
                            else if (tmpValues.Length == 1)
                            {
                                if (tmpValues[0].Length > 14)
                                {
                                    result = false;
                                }
                            }


                            if (result == false)
                            {
                                FileFormatError fError = new FileFormatError();
                                fError.ColumnName = "Remittance Amount";
                                fError.ColumnOrdinalNo = _PreviewTable.Columns["Remittance Amount"].Ordinal + 1;
                                fError.Description = string.Format("Record: {0} Field: 'Remittance Amount' data error", currentId + 1);
                                fError.RecordNo = currentId + 1;
                                _ValidationErrors.Add(fError);
                            }
                        }
                        catch (Exception)
                        {
                            FileFormatError fError = new FileFormatError();
                            fError.ColumnName = "Remittance Amount";
                            fError.ColumnOrdinalNo = _PreviewTable.Columns["Remittance Amount"].Ordinal + 1;
                            fError.Description = string.Format("Record: {0} Field: 'Remittance Amount' data error", currentId + 1);
                            fError.RecordNo = currentId + 1;
                            _ValidationErrors.Add(fError);
                        }
                    }

                    //Seven. Exchange Method
                    if (eachRow["Exchange Method"].ToString() != "")
                    {
                        bool isPresent = false;
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Exchange Method"].DefaultValue))
                        {
                            if (TblBankFields["Exchange Method"].DefaultValue.Length > 0)
                            {
                                string[] autDefaults = TblBankFields["Exchange Method"].DefaultValue.Split(',');
                                foreach (string autDefault in autDefaults)
                                {
                                    if (eachRow["Exchange Method"].ToString().Equals(autDefault, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        isPresent = true;
                                        break;
                                    }
                                }
                                if (!isPresent)
                                {
                                    AddValidationError("Exchange Method", _PreviewTable.Columns["Exchange Method"].Ordinal + 1, string.Format("Record: {0} Field: 'Exchange Method' is not a valid 'Exchange Method'.", currentId + 1), currentId + 1, true);
                                }
                                else
                                {
                                    // Exchange Method should be in uppercase
                                    eachRow["Exchange Method"] = eachRow["Exchange Method"].ToString().ToUpper();
                                }
                            }
                        }
                    }

                    // A settlement account shorter than 7 characters holds no currency code to
                    // compare, so the exchange method is not checked against it.
                    if (strLocCountry.ToUpper().Contains("TAIWAN") && eachRow["Settlement Account No"].ToString().Length >= 7)
                    {
                        // Taiwan takes the account currency from characters 5 to 7 and compares it
                        // exactly, including case, with the Currency column. Equal currencies
                        // require a blank method; otherwise the method must be SPOT without a
                        // forward contract number and CONT with one.
                        string strAccountCurrency = eachRow["Settlement Account No"].ToString().Substring(4, 3);
                        if (strAccountCurrency == eachRow["Currency"].ToString())
                        {
                            if (eachRow["Exchange Method"].ToString() != "")
                            {
                                AddValidationError("Exchange Method", _PreviewTable.Columns["Exchange Method"].Ordinal + 1, string.Format("Record: {0} Field: 'Exchange Method' should be empty for Settlement currency = Remittance currency.", currentId + 1), currentId + 1, true);
                            }
                        }
                        else if (eachRow["Forward Contract Number"].ToString() == "")
                        {
                            if (!eachRow["Exchange Method"].ToString().Equals("SPOT", StringComparison.CurrentCultureIgnoreCase))
                            {
                                AddValidationError("Exchange Method", _PreviewTable.Columns["Exchange Method"].Ordinal + 1, string.Format("Record: {0} Field: 'Exchange Method' must be SPOT if Forward Contract Number is empty.", currentId + 1), currentId + 1, true);
                            }
                        }
                        else if (eachRow["Forward Contract Number"].ToString() != "")
                        {
                            if (!eachRow["Exchange Method"].ToString().Equals("CONT", StringComparison.CurrentCultureIgnoreCase))
                            {
                                AddValidationError("Exchange Method", _PreviewTable.Columns["Exchange Method"].Ordinal + 1, string.Format("Record: {0} Field: 'Exchange Method' must be CONT if Forward Contract Number is not empty.", currentId + 1), currentId + 1, true);
                            }
                        }
                    }
                    else if (strLocCountry.ToUpper().Contains("HONG KONG"))
                    {
                        // Hong Kong applies the same rule using the currency from
                        // AccountCcyMapping. An unmapped account gives an empty string, which
                        // never equals a filled currency.
                        string accCurrency = GetCcyFromAccountCcyMapping(eachRow["Settlement Account No"].ToString());
                        if (accCurrency == eachRow["Currency"].ToString())
                        {
                            if (eachRow["Exchange Method"].ToString() != "")
                            {
                                AddValidationError("Exchange Method", _PreviewTable.Columns["Exchange Method"].Ordinal + 1, string.Format("Record: {0} Field: 'Exchange Method' should be empty for Settlement currency = Remittance currency.", currentId + 1), currentId + 1, true);
                            }
                        }
                        else if (eachRow["Forward Contract Number"].ToString() == "")
                        {
                            if (!eachRow["Exchange Method"].ToString().Equals("SPOT", StringComparison.CurrentCultureIgnoreCase))
                            {
                                AddValidationError("Exchange Method", _PreviewTable.Columns["Exchange Method"].Ordinal + 1, string.Format("Record: {0} Field: 'Exchange Method' must be SPOT if Forward Contract Number is empty.", currentId + 1), currentId + 1, true);
                            }
                        }
                        else if (eachRow["Forward Contract Number"].ToString() != "")
                        {
                            if (!eachRow["Exchange Method"].ToString().Equals("CONT", StringComparison.CurrentCultureIgnoreCase))
                            {
                                AddValidationError("Exchange Method", _PreviewTable.Columns["Exchange Method"].Ordinal + 1, string.Format("Record: {0} Field: 'Exchange Method' must be CONT if Forward Contract Number is not empty.", currentId + 1), currentId + 1, true);
                            }
                        }
                    }

                    //Eight. Forward Contract Number
                    if (!isValidCurrency)
                    {
                        AddValidationError("Exchange Method", _PreviewTable.Columns["Exchange Method"].Ordinal + 1, string.Format("Record: {0} Value of 'Currency' is invalid. Validation to 'Exchange method' and 'Forward Contract Number' cannot be performed.", currentId + 1), currentId + 1, true);
                    }
                    else
                    {
                        // CONT needs a forward contract number, and a forward contract number
                        // needs CONT, so SPOT or a blank method with a number is also an error.
                        if ((eachRow["Forward Contract Number"].ToString() == "") && eachRow["Exchange Method"].ToString().Equals("Cont", StringComparison.CurrentCultureIgnoreCase))
                        {
                            FileFormatError fError = new FileFormatError();
                            fError.ColumnName = "Forward Contract Number";
                            fError.ColumnOrdinalNo = _PreviewTable.Columns["Forward Contract Number"].Ordinal + 1;
                            fError.Description = string.Format("Record: {0}, Field: 'Forward Contract Number' must not be empty if Exchange Method is CONT", currentId + 1);
                            fError.RecordNo = currentId + 1;
                            _ValidationErrors.Add(fError);
                            _ErrorAtMandatoryField = true;
                        }
                        if ((eachRow["Forward Contract Number"].ToString() != "") && (eachRow["Exchange Method"].ToString().Equals("SPOT", StringComparison.CurrentCultureIgnoreCase) || HelperModule.IsNothingOrEmptyString(eachRow["Exchange Method"].ToString())))
                        {
                            FileFormatError fError = new FileFormatError();
                            fError.ColumnName = "Forward Contract Number";
                            fError.ColumnOrdinalNo = _PreviewTable.Columns["Forward Contract Number"].Ordinal + 1;
                            fError.Description = string.Format("Record: {0}, Field: 'Forward Contract Number' must be empty if Exchange Method is SPOT or empty.", currentId + 1);
                            fError.RecordNo = currentId + 1;
                            _ValidationErrors.Add(fError);
                            _ErrorAtMandatoryField = true;
                        }
                        if (eachRow["Forward Contract Number"].ToString() != "")
                        {
                            acNo = eachRow["Forward Contract Number"].ToString();
                            // A forward contract number follows the same slash rules as the
                            // customer reference.
                            if ((acNo[0] == '/') | (acNo[acNo.Length - 1] == '/'))
                            {
                                AddValidationError("Forward Contract Number", _PreviewTable.Columns["Forward Contract Number"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not start or end with a single slash(/).", currentId + 1, "Forward Contract Number"), currentId + 1, true);
                            }
                            if (acNo.Contains("//"))
                            {
                                AddValidationError("Forward Contract Number", _PreviewTable.Columns["Forward Contract Number"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not contain double slashes(//).", currentId + 1, "Forward Contract Number"), currentId + 1, true);
                            }
                        }
                    }

                    //Nine. Intermediary Bank/Branch/Address
                    if (eachRow["Intermediary Bank/Branch/Address"].ToString() != "")
                    {
                        acNo = eachRow["Intermediary Bank/Branch/Address"].ToString();
                        if (acNo.Contains("//"))
                        {
                            AddValidationError("Intermediary Bank/Branch/Address", _PreviewTable.Columns["Intermediary Bank/Branch/Address"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not contain double slashes(//).", currentId + 1, "Intermediary Bank/Branch/Address"), currentId + 1, true);
                        }
                        // An "A:" value, trimmed, must be 10 or 13 characters long: the prefix
                        // plus an 8- or 11-character SWIFT code.
                        if (eachRow["Intermediary Bank/Branch/Address"].ToString().StartsWith("A:"))
                        {
                            acNo = eachRow["Intermediary Bank/Branch/Address"].ToString().Trim();
                            if ((acNo.Length != 10) && (acNo.Length != 13))
                            {
                                AddValidationError("Intermediary Bank/Branch/Address", _PreviewTable.Columns["Intermediary Bank/Branch/Address"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' SWIFT code must be exactly 8 or 11 characters.", currentId + 1, "Intermediary Bank/Branch/Address"), currentId + 1, true);
                            }
                        }
                        else if (eachRow["Intermediary Bank/Branch/Address"].ToString().StartsWith("C:"))
                        {
                            // A "C:" value must have one of nationalClearingCodes as its 3rd and
                            // 4th characters, so "C:AU..." passes.
                            string nationalClearingCode = eachRow["Intermediary Bank/Branch/Address"].ToString().Substring(2, 2);
                            bool isNationalClearingCode = false;
                            foreach (string natClrCode in nationalClearingCodes)
                            {
                                if (nationalClearingCode == natClrCode)
                                {
                                    isNationalClearingCode = true;
                                }
                            }
                            if (!isNationalClearingCode)
                            {
                                AddValidationError("Intermediary Bank/Branch/Address", _PreviewTable.Columns["Intermediary Bank/Branch/Address"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' Invalid National Clearing Code.", currentId + 1, "Intermediary Bank/Branch/Address"), currentId + 1, true);
                            }
                        }
                    }

                    //Ten. Beneficiary Bank/Branch/Address
                    if (eachRow["Beneficiary Bank/Branch/Address"].ToString() != "")
                    {
                        acNo = eachRow["Beneficiary Bank/Branch/Address"].ToString();
                        if (acNo.Contains("//"))
                        {
                            AddValidationError("Beneficiary Bank/Branch/Address", _PreviewTable.Columns["Beneficiary Bank/Branch/Address"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not contain double slashes(//).", currentId + 1, "Beneficiary Bank/Branch/Address"), currentId + 1, true);
                        }
                        // The beneficiary bank, unlike the intermediary, may also not start with a
                        // colon or hyphen.
                        if ((acNo[0] == ':') | (acNo[0] == '-'))
                        {
                            AddValidationError("Beneficiary Bank/Branch/Address", _PreviewTable.Columns["Beneficiary Bank/Branch/Address"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not start with Colon(:) or hyphen(-).", currentId + 1, "Beneficiary Bank/Branch/Address"), currentId + 1, true);
                        }
                        if (eachRow["Beneficiary Bank/Branch/Address"].ToString().StartsWith("A:"))
                        {
                            acNo = eachRow["Beneficiary Bank/Branch/Address"].ToString().Trim();

                            if ((acNo.Length != 10) && (acNo.Length != 13))
                            {
                                AddValidationError("Beneficiary Bank/Branch/Address", _PreviewTable.Columns["Beneficiary Bank/Branch/Address"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' SWIFT code must be exactly 8 or 11 characters.", currentId + 1, "Beneficiary Bank/Branch/Address"), currentId + 1, true);
                            }
                            
                        }
                        else if (eachRow["Beneficiary Bank/Branch/Address"].ToString().StartsWith("C:"))
                        {
                            string nationalClearingCode = eachRow["Beneficiary Bank/Branch/Address"].ToString().Substring(2, 2);
                            bool isNationalClearingCode = false;
                            foreach (string natClrCode in nationalClearingCodes)
                            {
                                if (nationalClearingCode == natClrCode)
                                {
                                    isNationalClearingCode = true;
                                }
                            }
                            if (!isNationalClearingCode)
                            {
                                AddValidationError("Beneficiary Bank/Branch/Address", _PreviewTable.Columns["Beneficiary Bank/Branch/Address"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' Invalid National Clearing Code.", currentId + 1, "Beneficiary Bank/Branch/Address"), currentId + 1, true);
                            }
                        }
                    }

                    //Eleven. Beneficiary Bank Master Code
                    if (eachRow["Beneficiary Bank Master Code"].ToString() != "")
                    {
                        // The master code must be numeric, not negative and exactly 8 characters
                        // long, and each failure is a separate error.
                        if ((!HelperModule.IsNumeric(eachRow["Beneficiary Bank Master Code"].ToString())) || (double.Parse(eachRow["Beneficiary Bank Master Code"].ToString()) < 0))
                        {
                            AddValidationError("Beneficiary Bank Master Code", _PreviewTable.Columns["Beneficiary Bank Master Code"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must be numeric characters.", currentId + 1, "Beneficiary Bank Master Code"), currentId + 1, true);
                        }
                        if (!(eachRow["Beneficiary Bank Master Code"].ToString().Length == 8))
                        {
                            AddValidationError("Beneficiary Bank Master Code", _PreviewTable.Columns["Beneficiary Bank Master Code"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must be exactly 8 characters.", currentId + 1, "Beneficiary Bank Master Code"), currentId + 1, true);
                        }
                    }

                    //Twelve. Beneficiary Account No
                    if (eachRow["Beneficiary Account No"].ToString() != "")
                    {
                        // Any character other than letters, digits or whitespace is an error.
                        if (Alphanumeric.IsMatch(eachRow["Beneficiary Account No"].ToString()))
                        {
                            AddValidationError("Settlement Account No", _PreviewTable.Columns["Beneficiary Account No"].Ordinal + 1, string.Format(MsgReader.GetString("E09060020"), "Record", currentId + 1, "Beneficiary Account No"), currentId + 1, true);
                        }
                        // With IBAN Flag "1", the account must be 15 to 31 characters long and
                        // pass the mod-97 check in IsValidIBANAccount. The length test comes
                        // first, so a shorter value never reaches that method.
                        if ((eachRow["IBAN Flag"].ToString() != "") && (eachRow["IBAN Flag"].ToString() == "1"))
                        {
                            if ((eachRow["Beneficiary Account No"].ToString().Length < 15) || (eachRow["Beneficiary Account No"].ToString().Length > 31))
                            {
                                AddValidationError("Beneficiary Account No", _PreviewTable.Columns["Beneficiary Account No"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' length is invalid for 'IBAN Account No' checking.", currentId + 1, "Beneficiary Account No"), currentId + 1, true);
                            }
                            else if (!IsValidIBANAccount(eachRow["Beneficiary Account No"].ToString()))
                            {
                                AddValidationError("Beneficiary Account No", _PreviewTable.Columns["Beneficiary Account No"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must be a valid IBAN Account No when 'IBAN Flag' is 1.", currentId + 1, "Beneficiary Account No"), currentId + 1, true);
                            }
                        }
                    }

                    //Thirteen. Beneficiary Name/Address
                    if (eachRow["Beneficiary Name/Address"].ToString() != "")
                    {
                        acNo = eachRow["Beneficiary Name/Address"].ToString();
                        if (acNo.Contains("//"))
                        {
                            AddValidationError("Beneficiary Name/Address", _PreviewTable.Columns["Beneficiary Name/Address"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not contain double slashes(//).", currentId + 1, "Beneficiary Name/Address"), currentId + 1, true);
                        }
                        // The country looked up is Bene Country when it is filled, otherwise the
                        // combined Beneficiary Name/Address text. International payments, entered
                        // as "3" or as text, need that value found in the CountryCode table, and a
                        // blank payment type is an error on its own.
                        if (eachRow["Bene Country"].ToString() != "")
                        {
                            acNo = eachRow["Bene Country"].ToString();
                        }
                        if (eachRow["Payment Type/Sector Selection"].ToString() != "")
                        {
                            if ((eachRow["Payment Type/Sector Selection"].ToString() == "3" || eachRow["Payment Type/Sector Selection"].ToString().ToUpper() == "INTERNATIONAL") && !IsValidCountry(acNo))
                            {
                                AddValidationError("Beneficiary Name/Address", _PreviewTable.Columns["Beneficiary Name/Address"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' Bene Country must be input when payment type is 3 or International.", currentId + 1, "Beneficiary Name/Address"), currentId + 1, true);
                            }
                        }
                        else
                        {
                            AddValidationError("Beneficiary Name/Address", _PreviewTable.Columns["Beneficiary Name/Address"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' Bene Country must be mapped.", currentId + 1, "Beneficiary Name/Address"), currentId + 1, true);
                        }
                    }

                    //Fourteen. Message To Beneficiary
                    if (eachRow["Message To Beneficiary"].ToString() != "")
                    {
                        acNo = eachRow["Message To Beneficiary"].ToString();
                        if ((acNo[0] == ':') | (acNo[0] == '-'))
                        {
                            AddValidationError("Purpose of Remittance", _PreviewTable.Columns["Message To Beneficiary"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not start with Colon(:) or hyphen(-).", currentId + 1, "Message To Beneficiary"), currentId + 1, true);
                        }
                    }

                    //Fifteen. Purpose of Remittance
                    if (eachRow["Purpose of Remittance"].ToString() != "")
                    {
                        acNo = eachRow["Purpose of Remittance"].ToString();
                        if ((acNo[0] == ':') | (acNo[0] == '-'))
                        {
                            AddValidationError("Purpose of Remittance", _PreviewTable.Columns["Purpose of Remittance"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not start with Colon(:) or hyphen(-).", currentId + 1, "Purpose of Remittance"), currentId + 1, true);
                        }
                    }

                    //Sixteen. Information To Remitting Bank
                    if (eachRow["Information To Remitting Bank"].ToString() != "")
                    {
                        // Length limits depend on whether Purpose of Remittance is filled.
                        // Indonesia allows 61 characters with a purpose and 96 without; other
                        // countries allow 70 and 105. An 80-character text therefore passes
                        // outside Indonesia only when no purpose is given.
                        string remarks = eachRow["Information To Remitting Bank"].ToString();

                        if (strLocCountry.ToUpper().Contains("INDONESIA"))
                        {

                            if ((!HelperModule.IsNothingOrEmptyString(eachRow["Purpose of Remittance"]) && remarks.Length > 61))
                            {
                                AddValidationError("Information To Remitting Bank", _PreviewTable.Columns["Information To Remitting Bank"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' cannot contain more than 61 characters when 'Purpose of Remittance' is given.", currentId + 1, "Information To Remitting Bank"), currentId + 1, true);
                            }
                            else if (HelperModule.IsNothingOrEmptyString(eachRow["Purpose of Remittance"]) && remarks.Length > 96)
                            {
                                AddValidationError("Information To Remitting Bank", _PreviewTable.Columns["Information To Remitting Bank"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' cannot contain more than 96 characters.", currentId + 1, "Information To Remitting Bank"), currentId + 1, true);

                            }
                        }
                        else
                        {
                            if (!HelperModule.IsNothingOrEmptyString(eachRow["Purpose of Remittance"]))
                            {
                                if (remarks.Length > 70)
                                {
                                    AddValidationError("Information To Remitting Bank", _PreviewTable.Columns["Information To Remitting Bank"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' cannot contain more than 70 characters when 'Purpose of Remittance' is given.", currentId + 1, "Information To Remitting Bank"), currentId + 1, true);
                                }
                            }
                            else
                            {
                                if (remarks.Length > 105)
                                {
                                    AddValidationError("Information To Remitting Bank", _PreviewTable.Columns["Information To Remitting Bank"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' cannot contain more than 105 characters.", currentId + 1, "Information To Remitting Bank"), currentId + 1, true);

                                }
                            }

                        }


                        // The first-character check runs after the length checks; the text is
                        // known to be non-empty here.
                        if ((remarks[0] == ':') | (remarks[0] == '-'))
                        {
                            AddValidationError("Information To Remitting Bank", _PreviewTable.Columns["Information To Remitting Bank"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not start with Colon(:) or hyphen(-).", currentId + 1, "Information To Remitting Bank"), currentId + 1, true);
                        }

                    }

                    //Seventeen. Bank Charges
                    if (eachRow["Bank Charges"].ToString() != "")
                    {
                        // Bank Charges must match an entry of its comma-separated DefaultValue
                        // list, ignoring case.
                        bool isPresent = false;
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Bank Charges"].DefaultValue))
                        {
                            if (TblBankFields["Bank Charges"].DefaultValue.Length > 0)
                            {
                                string[] autDefaults = TblBankFields["Bank Charges"].DefaultValue.Split(',');
                                foreach (string autDefault in autDefaults)
                                {
                                    if (eachRow["Bank Charges"].ToString().Equals(autDefault, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        isPresent = true;
                                        break;
                                    }
                                }
                                if (!isPresent)
                                {
                                    AddValidationError("Bank Charges", _PreviewTable.Columns["Bank Charges"].Ordinal + 1, string.Format("Record: {0} Field: 'Bank Charges' is not a valid 'Bank Charges'.", currentId + 1), currentId + 1, true);
                                }
                            }
                        }

                        // In Indonesia, book transfers and domestic payments, written as text or
                        // as "1" and "2", must carry OUR or Applicant charges.
                        if (strLocCountry.ToUpper().Contains("INDONESIA") && eachRow["Payment Type/Sector Selection"].ToString() != "")
                        {
                            switch(eachRow["Payment Type/Sector Selection"].ToString().ToUpper())
                            {
                                case "BOOK TRANSFER":
                                case "DOMESTIC":
                                case "1":
                                case "2":
                                    if (!(eachRow["Bank Charges"].ToString().ToUpper().Equals("OUR")) && !(eachRow["Bank Charges"].ToString().ToUpper().Equals("APPLICANT")))
                                    {
                                        AddValidationError("Bank Charges", _PreviewTable.Columns["Bank Charges"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must be 'OUR' or 'Applicant' when 'Payment Type/Sector Selection' is 'Book Transfer' or 'Domestic'.", currentId + 1, "Bank Charges"), currentId + 1, true);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    //Eighteen. Charges Account Number
                    string chargeAC = eachRow["Charges Account Number"].ToString();
                    // A single leading colon or hyphen is removed and the shorter value written
                    // back before the other checks, so ":12345" is checked and output as "12345".
                    if (chargeAC != "")
                    {
                        if ((chargeAC[0] == ':') || (chargeAC[0] == '-'))
                        {
                            if (chargeAC.Length > 1)
                            {
                                chargeAC = chargeAC.Substring(1);
                            }
                            else
                            {
                                chargeAC = "";
                            }
                            eachRow["Charges Account Number"] = chargeAC;
                        }
                        // The charges account then follows the settlement account's rules: only
                        // digits and whitespace, 11 characters in Hong Kong, and 19 characters in
                        // Taiwan with a known currency at characters 5 to 7.
                        if (onlyNumbers.IsMatch(eachRow["Charges Account Number"].ToString()))
                        {
                            AddValidationError("Charges Account Number", _PreviewTable.Columns["Charges Account Number"].Ordinal + 1, string.Format(MsgReader.GetString("E09030020"), "Record", currentId + 1, "Charges Account Number"), currentId + 1, true);
                        }
                        if (strLocCountry.ToUpper().Contains("HONG KONG"))
                        {
                            if (chargeAC.Length != 11)
                            {
                                AddValidationError("Charges Account Number", _PreviewTable.Columns["Charges Account Number"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' Invalid format.", currentId + 1, "Charges Account Number"), currentId + 1, true);
                            }

                        }

                        if (strLocCountry.ToUpper().Contains("TAIWAN"))
                        {
                            if (chargeAC.Length != 19)
                            {
                                AddValidationError("Charges Account Number", _PreviewTable.Columns["Charges Account Number"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' Invalid format.", currentId + 1, "Charges Account Number"), currentId + 1, true);
                            }
                            else
                            {
                                if ((!IsValidSettlementAC(chargeAC.Substring(4, 3))))
                                {
                                    FileFormatError fError = new FileFormatError();
                                    fError.ColumnName = "Charges Account Number";
                                    fError.ColumnOrdinalNo = _PreviewTable.Columns["Charges Account Number"].Ordinal + 1;
                                    fError.Description = string.Format("Record: {0} Field: 'Charges Account Number' is not a valid 'Charges Account Number'. Currency Code in 'Charges Account Number' is invalid.", currentId + 1);
                                    fError.RecordNo = currentId + 1;
                                    _ValidationErrors.Add(fError);
                                    _ErrorAtMandatoryField = true;
                                    isValidAccountFormat = false;
                                } 
                            }
                        }
                    }

                    // A beneficiary-paid charge with any charges account left filled is an error.
                    if (((eachRow["Bank Charges"].ToString().Equals("BEN", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("Beneficiary", StringComparison.CurrentCultureIgnoreCase))) && (eachRow["Charges Account Number"].ToString() != ""))
                    {
                        FileFormatError fError = new FileFormatError();
                        fError.ColumnName = "Charges Account Number";
                        fError.ColumnOrdinalNo = _PreviewTable.Columns["Charges Account Number"].Ordinal + 1;
                        fError.Description = string.Format("Record: {0}, Field: 'Charges Account Number' should be blank if 'Bank Charges' is 'BEN'.", currentId + 1);
                        fError.RecordNo = currentId + 1;
                        _ValidationErrors.Add(fError);
                        _ErrorAtMandatoryField = true;
                    }

                    //Charges account number should be blank if same as settlement account no
                    if (eachRow["Charges Account Number"].ToString().Equals(eachRow["Settlement Account No"].ToString()))
                    {
                        acNo = eachRow["Charges Account Number"].ToString();
                        if (!string.IsNullOrEmpty(acNo) && ((acNo[0] == ':') || (acNo[0] == '-')))
                        {
                            AddValidationError("Charges Account Number", _PreviewTable.Columns["Charges Account Number"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' must not start with Colon(:) or hyphen(-).", currentId + 1, "Charges Account Number"), currentId + 1, true);
                        }

                        if (eachRow["Charges Account Number"].ToString() != "")
                        {
                            FileFormatError fError = new FileFormatError();
                            fError.ColumnName = "Charges Account Number";
                            fError.ColumnOrdinalNo = _PreviewTable.Columns["Charges Account Number"].Ordinal + 1;
                            fError.Description = string.Format("Record: {0}, Field: 'Charges Account Number' should be blank if equal to Settlement A/C Number.", currentId + 1);
                            fError.RecordNo = currentId + 1;
                            _ValidationErrors.Add(fError);
                            _ErrorAtMandatoryField = true;

                        }
                    }

                    if (((eachRow["Bank Charges"].ToString().Equals("SHA", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("Share", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("OUR", StringComparison.CurrentCultureIgnoreCase)) || (eachRow["Bank Charges"].ToString().Equals("Applicant", StringComparison.CurrentCultureIgnoreCase))))
                    {
                        if ((eachRow["Charges Account Number"].ToString() != "") && (eachRow["Charges Account Number"].ToString().Equals(eachRow["Settlement Account No"].ToString())))
                        {
                            FileFormatError fError = new FileFormatError();
                            fError.ColumnName = "Charges Account Number";
                            fError.ColumnOrdinalNo = _PreviewTable.Columns["Charges Account Number"].Ordinal + 1;
                            fError.Description = string.Format("Record: {0}, Field: 'Charges Account Number' should be blank if 'Bank Charges' is 'SHA' or 'OUR'.", currentId + 1);
                            fError.RecordNo = currentId + 1;
                            _ValidationErrors.Add(fError);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    //Nineteen. IBAN Flag
                    if ((eachRow["IBAN Flag"].ToString() != "") && (eachRow["IBAN Flag"].ToString() != "1"))
                    {
                        AddValidationError("IBAN Flag", _PreviewTable.Columns["IBAN Flag"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' is not a valid '{1}'.", currentId + 1, "IBAN Flag"), currentId + 1, true);
                    }

                    //Twenty. Option 1 to Option 4
                    for (int counter = 1; counter <= 4; counter++)
                    {
                        string option = "Option " + counter;
                        if (eachRow[option].ToString() != "")
                        {
                            bool isPresent = false;
                            if (!HelperModule.IsNothingOrEmptyString(TblBankFields[option].DefaultValue))
                            {
                                if (TblBankFields[option].DefaultValue.Length > 0)
                                {
                                    string[] autDefaults = TblBankFields[option].DefaultValue.Split(',');
                                    foreach (string autDefault in autDefaults)
                                    {
                                        if (eachRow[option].ToString().Equals(autDefault, StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            isPresent = true;
                                            break;
                                        }
                                    }
                                    if (!isPresent)
                                    {
                                        AddValidationError(option, _PreviewTable.Columns[option].Ordinal + 1, string.Format("Record: {0} Field: '{1}' is not a valid '{1}'.", currentId + 1, option), currentId + 1, true);
                                    }
                                }
                            }
                        }
                    }

                    //Twenty-One. Option 9 (email addresses)
                    if (eachRow["Option 9"].ToString() != "")
                    {
                        if (eachRow["Option 9"].ToString().Split(';').Length > 2 || (eachRow["Option 9"].ToString().Split(',').Length > 2))
                        {
                            AddValidationError("Option 9", _PreviewTable.Columns["Option 9"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' should not include more than two email addresses.", currentId + 1, "Option 9"), currentId + 1, true);
                        }

                        if (eachRow["Option 9"].ToString().Split(';').Length > 1 || (eachRow["Option 9"].ToString().Split(',').Length > 1))
                        {
                            emails = eachRow["Option 9"].ToString().Split(';');
                            for (int emailCounter = 0; emailCounter <= emails.Length - 1; emailCounter++)
                            {
                                if ((!filter.IsMatch(emails[emailCounter])) || (emails[emailCounter].IndexOf("@@") > 0))
                                {
                                    AddValidationError("Option 9", _PreviewTable.Columns["Option 9"].Ordinal + 1, string.Format("Record: {0} Field: '{1}' is not separated by ;", currentId + 1, "Option 9"), currentId + 1, true);
                                    break;
                                }
                            }
                            if (eachRow["Option 9"].ToString().Split(',').Length > 1)
                            {
                                AddValidationError("Option 9", _PreviewTable.Columns["Option 9"].Ordinal + 1, string.Format(MsgReader.GetString("E09030022"), "Record", currentId + 1, "Option 9"), currentId + 1, true);

                            }
                        }
                        else
                        {
                            // A single address must match the pattern and have no "@@" after its
                            // first character.
                            if ((!filter.IsMatch(eachRow["Option 9"].ToString())) | (eachRow["Option 9"].ToString().IndexOf("@@") > 0))
                            {
                                AddValidationError("Option 9", _PreviewTable.Columns["Option 9"].Ordinal + 1, string.Format(MsgReader.GetString("E09030022"), "Record", currentId + 1, "Option 9"), currentId + 1, true);
                            }
                        }


                    }

                    //Twenty-Two. Invalid Chars
                    invalidchar = new Regex("[^0-9A-Za-z/?(),.'+:\\-\\s]", RegexOptions.Compiled);

                    foreach (string eachrow in TblBankFields.Keys)
                    {
                        switch (eachrow.ToUpper())
                        {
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
                                
                                break;
                            default:

                                if (eachRow[eachrow].ToString().Trim().Length > 0)
                                {
                                    if (invalidchar.IsMatch(eachRow[eachrow].ToString()))
                                    {
                                        FileFormatError fError = new FileFormatError();
                                        fError.ColumnName = eachrow;
                                        fError.ColumnOrdinalNo = _PreviewTable.Columns[eachrow].Ordinal + 1;
                                        fError.Description = string.Format("Record: {0} Field: '{1}' contains invalid character.", currentId + 1, eachrow);
                                        fError.RecordNo = currentId + 1;
                                        _ValidationErrors.Add(fError);
                                        _ErrorAtMandatoryField = true;
                                    }
                                }
                                break;
                        }
                    }

                    currentId++;
                }
            }
            catch (OverflowException exception)
            {
                throw new Exception("Error on IBAN Validation : " + exception.Message.ToString());
            }
            catch (Exception exception)
            {
                throw new Exception("Error on validation : " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Fills a blank Payment Type/Sector Selection only for the named local countries. It uses
        /// four '|'-separated lists taken from the sample values of Temp1, Temp2, Local Country and
        /// Local Currency, each sorted so HelperModule.BinarySearchCI can search it.
        /// </summary>
        protected override void GenerateSectorSelection()
        {
            string[] arrField1, arrField2, arrField3, arrField4;
            bool isVal1, isVal2, isLocal, isLocalCur;
            arrField1 = "".Split('|');
            arrField2 = "".Split('|');
            arrField3 = "".Split('|');
            arrField4 = "".Split('|');
            string strLocCountry = "";
            try
            {
                // Runs only when the template has Temp1 or Temp2 as well as the payment type
                // field; otherwise every row is left as it is.
                if ((TblBankFields.ContainsKey("Temp1") || TblBankFields.ContainsKey("Temp2")) && (TblBankFields.ContainsKey("Payment Type/Sector Selection")))
                {
                    if (TblBankFields.ContainsKey("Temp1"))
                    {
                        if (TblBankFields["Temp1"].BankSampleValue != null)
                        {
                            arrField1 = TblBankFields["Temp1"].BankSampleValue.Split('|');
                            Array.Sort(arrField1);
                        }

                    }

                    if (TblBankFields.ContainsKey("Temp2"))
                    {
                        if (TblBankFields["Temp2"].BankSampleValue != null)
                        {
                            arrField2 = TblBankFields["Temp2"].BankSampleValue.Split('|');
                            Array.Sort(arrField2);

                        }
                    }
                    if (TblBankFields.ContainsKey("Local Country"))
                    {
                        if (TblBankFields["Local Country"].BankSampleValue != null)
                        {
                            arrField3 = TblBankFields["Local Country"].BankSampleValue.Split('|');
                            // The switch value is taken before sorting. For example,
                            // "SINGAPORE|SG" gives "SINGAPORE" and a sorted list of {"SG",
                            // "SINGAPORE"}.
                            strLocCountry = arrField3[0].ToUpper();
                            Array.Sort(arrField3);
                        }
                    }

                    if (TblBankFields.ContainsKey("Local Currency"))
                    {
                        if (TblBankFields["Local Currency"].BankSampleValue != null)
                        {
                            arrField4 = TblBankFields["Local Currency"].BankSampleValue.Split('|');
                            Array.Sort(arrField4);
                        }
                    }

                    switch (strLocCountry)
                    {
                        case "INDONESIA":
                        case "SINGAPORE":
                        case "MALAYSIA":
                        case "THAILAND":
                        case "AUSTRALIA":
                        case "PHILIPPINES":
                            foreach (DataRow eachRow in _PreviewTable.Rows)
                            {

                                // Rows that already carry a payment type keep it.
                                if (eachRow["Payment Type/Sector Selection"].ToString() == "")
                                {
                                    // A row whose Temp1 and Temp2 values are both found in their
                                    // lists is a book transfer. The & operator evaluates both
                                    // lookups.
                                    isVal1 = HelperModule.BinarySearchCI(arrField1, TempValue(eachRow, "Temp1")) >= 0;
                                    isVal2 = HelperModule.BinarySearchCI(arrField2, TempValue(eachRow, "Temp2")) >= 0;

                                    if ((isVal1 & isVal2))
                                    {
                                        eachRow["Payment Type/Sector Selection"] = "Book Transfer";
                                    }
                                    else
                                    {
                                        // Otherwise the payment is domestic only when its currency
                                        // is in the local currency list and its Local Country
                                        // value is in the local country list; anything else is
                                        // international.
                                        isLocalCur = (HelperModule.BinarySearchCI(arrField4, eachRow["Currency"].ToString())) >= 0;
                                        isLocal = (HelperModule.BinarySearchCI(arrField3, eachRow["Local Country"].ToString())) >= 0;
                                        eachRow["Payment Type/Sector Selection"] = (isLocalCur & isLocal) ? "Domestic" : "International";

                                    }
                                }
                            }
                            break;
                        case "VIETNAM":
                            foreach (DataRow eachRow in _PreviewTable.Rows)
                            {
                                if (eachRow["Payment Type/Sector Selection"].ToString() == "")
                                {
                                    // Vietnam decides domestic from the country alone, without a
                                    // currency test.
                                    isVal1 = HelperModule.BinarySearchCI(arrField1, TempValue(eachRow, "Temp1")) >= 0;
                                    isVal2 = HelperModule.BinarySearchCI(arrField2, TempValue(eachRow, "Temp2")) >= 0;

                                    if ((isVal1 & isVal2))
                                    {
                                        eachRow["Payment Type/Sector Selection"] = "Book Transfer";
                                    }
                                    else
                                    {
                                        isLocal = HelperModule.BinarySearchCI(arrField3, eachRow["Local Country"].ToString()) >= 0;
                                        eachRow["Payment Type/Sector Selection"] = isLocal ? "Domestic" : "International";
                                    }
                                }
                            }
                            break;
                        // Any other local country, or none, leaves the payment type blank.
                        default:
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new Exception("Error on generating Sector Selection : " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Rounds amounts to each currency's decimals and writes payment type, exchange method and
        /// bank charges in their canonical spelling. Unrecognised values are left unchanged.
        /// </summary>
        protected override void FormatOutput()
        {
            int j = 0;
            try
            {
                foreach (DataRow eachRow in _PreviewTable.Rows)
                {
                    if (TblBankFields.ContainsKey("Currency"))
                    {
                        // Blank or non-numeric amounts are skipped here rather than rejected.
                        // Math.Round uses banker's rounding by default, so 10.125 in USD becomes
                        // "10.12" and 2.5 in JPY becomes "2".
                        if (eachRow["Remittance Amount"].ToString().Trim() != string.Empty && HelperModule.IsNumeric(eachRow["Remittance Amount"].ToString().Trim()))
                        {
                            string strAmount = eachRow["Currency"].ToString().ToUpper();
                            switch (strAmount)
                            {
                                case "TND":
                                case "KWD":
                                case "BHD":
                                case "OMR":
                                    eachRow["Remittance Amount"] = Math.Round(Convert.ToDecimal(eachRow["Remittance Amount"].ToString()), 3).ToString("###########0.000");
                                    break;
                                case "TWD":
                                case "JPY":
                                case "KRW":
                                case "CLP":
                                case "VND":
                                    eachRow["Remittance Amount"] = Math.Round(Convert.ToDecimal(eachRow["Remittance Amount"].ToString())).ToString("###########0");
                                    break;
                                default:
                                    eachRow["Remittance Amount"] = Math.Round(Convert.ToDecimal(eachRow["Remittance Amount"].ToString()), 2).ToString("###########0.00");
                                    break;
                            }
                        }
                    }

                    // Matching ignores case, so "domestic" is rewritten as "Domestic" and "spot"
                    // as "SPOT".
                    if (eachRow["Payment Type/Sector Selection"].ToString().Equals("Book Transfer", StringComparison.InvariantCultureIgnoreCase))
                    {
                        eachRow["Payment Type/Sector Selection"] = "Book Transfer";
                    }
                    else if (eachRow["Payment Type/Sector Selection"].ToString().Equals("Domestic", StringComparison.InvariantCultureIgnoreCase))
                    {
                        eachRow["Payment Type/Sector Selection"] = "Domestic";
                    }
                    else if (eachRow["Payment Type/Sector Selection"].ToString().Equals("International", StringComparison.InvariantCultureIgnoreCase))
                    {
                        eachRow["Payment Type/Sector Selection"] = "International";
                    }
                    if (eachRow["Exchange Method"].ToString().Equals("SPOT", StringComparison.InvariantCultureIgnoreCase))
                    {
                        eachRow["Exchange Method"] = "SPOT";
                    }
                    else if (eachRow["Exchange Method"].ToString().Equals("CONT", StringComparison.InvariantCultureIgnoreCase))
                    {
                        eachRow["Exchange Method"] = "CONT";
                    }
                    if (eachRow["Bank Charges"].ToString().Equals("SHA", StringComparison.InvariantCultureIgnoreCase))
                    {
                        eachRow["Bank Charges"] = "SHA";
                    }
                    else if (eachRow["Bank Charges"].ToString().Equals("Share", StringComparison.InvariantCultureIgnoreCase))
                    {
                        eachRow["Bank Charges"] = "Share";
                    }
                    else if (eachRow["Bank Charges"].ToString().Equals("OUR", StringComparison.InvariantCultureIgnoreCase))
                    {
                        eachRow["Bank Charges"] = "OUR";
                    }
                    else if (eachRow["Bank Charges"].ToString().Equals("Applicant", StringComparison.InvariantCultureIgnoreCase))
                    {
                        eachRow["Bank Charges"] = "Applicant";
                    }
                    else if (eachRow["Bank Charges"].ToString().Equals("BEN", StringComparison.InvariantCultureIgnoreCase))
                    {
                        eachRow["Bank Charges"] = "BEN";
                    }
                    else if (eachRow["Bank Charges"].ToString().Equals("Beneficiary", StringComparison.InvariantCultureIgnoreCase))
                    {
                        eachRow["Bank Charges"] = "Beneficiary";
                    }

                    j++;
                }
            }
            catch (Exception exception)
            {
                throw new Exception("Error on Conversion : " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the preview rows as comma-separated lines in template key order and returns the
        /// result of SaveTextToFile.
        /// </summary>
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            string strDoc = string.Empty;
            string strRow = string.Empty;
            int count = 0;
            int fileNo = 0;
            int recordIndex;
            string enclosureChar;
            DataTable fieldTable = new DataTable();
            try
            {
                MasterTemplateNonFixed nonFixMaster;
                // The master must be exactly MasterTemplateNonFixed, because GetType equality
                // rejects subclasses.
                if (_objMaster.GetType() == typeof(MasterTemplateNonFixed))
                {
                    nonFixMaster = (MasterTemplateNonFixed)_objMaster;
                }
                else
                {
                    throw new Exception("Invalid master Template");
                }

                // A blank enclosure character means values are written bare. A set one is trimmed
                // and written on both sides of every value.
                if (HelperModule.IsNothingOrEmptyString(nonFixMaster.EnclosureCharacter))
                {
                    enclosureChar = "";
                }
                else
                {
                    enclosureChar = nonFixMaster.EnclosureCharacter.Trim();
                }

                int lastRecord;
                // With splitting on, the single character after the first underscore of the output
                // name selects a 1000-row slice. "out_2.txt" gives file 2, rows 1001 to 2000,
                // ending early if fewer rows exist. Only that one character is read.
                if ((_splitFile) && (_outputFile.Contains("_")))
                {
                    fileNo = int.Parse(_outputFile.Substring(_outputFile.IndexOf("_") + 1, 1));
                    lastRecord = (_PreviewTable.Rows.Count < (fileNo * 1000)) ? _PreviewTable.Rows.Count : (fileNo * 1000);
                }
                else
                {
                    // Without splitting, fileNo stays 0, so no row is skipped and every row is
                    // written.
                    lastRecord = _PreviewTable.Rows.Count;
                }

                foreach (DataRow eachRow in _PreviewTable.Rows)
                {
                    // Skips the rows that belong to earlier slices, the first 1000 for file 2.
                    if (count < ((fileNo * 1000) - 1000))
                    {
                        count++;
                        continue;
                    }
                    string fieldColValue = "";
                    recordIndex = 0;

                    foreach (string eachRecord in TblBankFields.Keys)
                    {
                        // Fields with Detail "NO" are left out, and only the first 30 template
                        // keys by position are considered, counted whether or not they are
                        // written.
                        if (!TblBankFields[eachRecord].Detail.ToUpper().Equals("NO"))
                        {
                            if (recordIndex < 30)
                            {
                                if (eachRecord.ToUpper() == "Remittance Amount".ToUpper())
                                {
                                    // The amount is rebuilt from its absolute value with the sign
                                    // put back and rounded to the currency's decimals. "-12.345"
                                    // in KWD stays "-12.345", and 7.005 in USD becomes "7.00"
                                    // under banker's rounding. A non-numeric amount ends
                                    // generation through the catch below.
                                    decimal amt = Math.Abs(Convert.ToDecimal(eachRow["Remittance Amount"].ToString()));
                                    switch (eachRow["Currency"].ToString().ToUpper())
                                    {
                                        case "TND":
                                        case "KWD":
                                        case "BHD":
                                        case "OMR":
                                            if ((eachRow["Remittance Amount"].ToString().StartsWith("-")))
                                            {
                                                eachRow["Remittance Amount"] = "-" + Math.Round(amt, 3).ToString("###########0.000");
                                            }
                                            else
                                            {
                                                eachRow["Remittance Amount"] = Math.Round(amt, 3).ToString("###########0.000");
                                            }

                                            break;
                                        case "TWD":
                                        case "JPY":
                                        case "KRW":
                                        case "VND":
                                        case "CLP":

                                            if ((eachRow["Remittance Amount"].ToString().StartsWith("-")))
                                            {
                                                eachRow["Remittance Amount"] = "-" + Math.Round(amt).ToString("###########0");

                                            }
                                            else
                                            {
                                                eachRow["Remittance Amount"] = Math.Round(amt).ToString("###########0");
                                            }

                                            break;
                                        default:
                                            if ((eachRow["Remittance Amount"].ToString().StartsWith("-")))
                                            {
                                                eachRow["Remittance Amount"] = "-" + Math.Round(amt, 2).ToString("###########0.00");
                                            }
                                            else
                                            {
                                                eachRow["Remittance Amount"] = Math.Round(amt, 2).ToString("###########0.00");
                                            }
                                            break;
                                    }
                                }

                                // "Consolidate Field" is never written. Values are joined with
                                // commas and written as they are, so a value holding a comma or
                                // the enclosure character is not altered.
                                if (!eachRecord.Equals("Consolidate Field"))
                                {
                                    if (enclosureChar.Trim() == string.Empty)
                                    {
                                        if (fieldColValue == "")
                                        {
                                            fieldColValue = eachRow[eachRecord].ToString();
                                        }
                                        else
                                        {
                                            fieldColValue = fieldColValue + "," + eachRow[eachRecord].ToString();
                                        }
                                    }
                                    else
                                    {
                                        if (fieldColValue == "")
                                        {
                                            fieldColValue = fieldColValue + enclosureChar + eachRow[eachRecord].ToString() + enclosureChar;
                                        }
                                        else
                                        {
                                            fieldColValue = fieldColValue + "," + enclosureChar + eachRow[eachRecord].ToString() + enclosureChar;
                                        }
                                    }
                                }
                            }
                        }
                        recordIndex++;
                    }
                    // Each line ends with CRLF except the last record of the slice.
                    if (!(count == (lastRecord - 1)))
                    {
                        strDoc = strDoc + fieldColValue + "\r\n";
                    }
                    else
                    {
                        strDoc = strDoc + fieldColValue;
                    }
                    // Stops once the row at lastRecord - 1 has been written, so later rows belong
                    // to other slices.
                    count++;
                    if ((count > (lastRecord - 1)))
                    {
                        break;
                    }
                }

                return SaveTextToFile(ref strDoc, _outputFile);
            }
            catch (Exception exception)
            {
                throw new Exception("Error on file generation : " + exception.Message.ToString());
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns true when cur equals, ignoring case, an entry of the Currency field's
        /// comma-separated DefaultValue. An empty list makes every code invalid. Validate uses this
        /// on characters 5 to 7 of Taiwan accounts.
        /// </summary>
        private bool IsValidSettlementAC(string cur)
        {
            bool retVal = false;
            if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Currency"].DefaultValue))
            {
                if (TblBankFields["Currency"].DefaultValue.Length > 0)
                {
                    string[] autDefaults = TblBankFields["Currency"].DefaultValue.Split(',');

                    foreach (string autDefault in autDefaults)
                    {
                        if (cur.Equals(autDefault, StringComparison.InvariantCultureIgnoreCase))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Sets _ErrorAtMandatoryField, without adding an error entry, when a numeric amount's text
        /// is longer than the amount field's DataLength. Non-numeric amounts are left to other
        /// checks.
        /// </summary>
        protected override void ConversionValidation()
        {
            decimal amt;
            amt = 0;
            int currentId = 0;
            foreach (DataRow eachRow in _PreviewTable.Rows)
            {
                if (decimal.TryParse(eachRow[_amountFieldName].ToString(), out amt))
                {
                    if (eachRow[_amountFieldName].ToString().Length > TblBankFields[_amountFieldName].DataLength.Value)
                    {
                        _ErrorAtMandatoryField = true;

                    }
                }
                currentId++;
            }
        }
        /// <summary>
        /// Returns true when the trimmed, upper-cased name equals column B, C or D of a CountryCode
        /// row, with the table side also upper-cased, so " sg " is looked up as "SG". Single quotes
        /// are doubled for the query, and a failed query counts as not found.
        /// </summary>
        private bool IsValidCountry(string countryStr)
        {
            bool retVal = false;
            string strTemp;
            strTemp = countryStr.Trim();
            strTemp = strTemp.Trim().ToUpper().Replace("'", "''");
            var queryString = "select A from CountryCode where (('" + strTemp + "' = UPPER(B)) or ('" + strTemp + "' = UPPER(C)) or ('" + strTemp + "' = UPPER(D)))";
            string queryResult = "";

            try
            {
                queryResult = HelperModule.QueryTable(queryString.ToString());
            }
            catch (Exception)
            {

            }
            if (queryResult == "")
                retVal = false;
            else
                retVal = true;
            return retVal;
        }

        /// <summary>
        /// Checks an IBAN by mod 97. The first four characters move to the end, letters A to Z
        /// become 10 to 35, and the final remainder must be 1. Only upper-case letters are
        /// converted, so any other non-digit makes long.Parse throw.
        /// </summary>
        private bool IsValidIBANAccount(string AcNo)
        {
            bool retVal = false;
            string Rearrangedstr;
            StringBuilder tempstr;

            int Count = 0;
            char charValue = 'A';

            Rearrangedstr = AcNo.Substring(4) + AcNo.Substring(0, 4);
            tempstr = new StringBuilder(Rearrangedstr);
            for (Count = 10; Count <= 35; Count++)
            {
                // StringBuilder.Replace changes every occurrence of the letter, so "GB" becomes
                // "1611", with G as 16 and B as 11.
                tempstr.Replace(charValue.ToString(), Count.ToString());
                charValue = (char)(charValue + 1);
            }
            long res;
            string val1;
            string rem;
            val1 = tempstr.ToString();
            // Reduces the digits five at a time by putting each remainder in front of the rest.
            // For 1234567890: 12345 mod 97 is 26, giving "2667890"; 26678 mod 97 is 3, giving
            // "390"; and 390 mod 97 is 2, so the value is not valid.
            do
            {
                rem = val1.Substring(0, 5);
                if (val1.Length > 5)
                {
                    // The expression equals Substring(5), dropping the five digits just reduced.
                    val1 = val1.Substring((val1.Length - (val1.Length - 5)));
                }
                res = long.Parse(rem);
                val1 = (res % 97).ToString() + val1;
            } while (val1.Length > 5);
            res = long.Parse(val1);
            if ((res % 97) == 1)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Returns true only for the currency "MYR" exactly, with case mattering, and an amount
        /// above sampleAmt.
        /// </summary>
        private bool isPurposeRequired(string cur, double Amt, double sampleAmt)
        {
            if (cur.Equals("MYR") && Convert.ToDouble(Amt) > sampleAmt)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends spaces until src reaches max_len and never shortens it, so "AB" with 5 gives "AB
        /// " and a 6-character value is left alone.
        /// </summary>
        private void PadTrailingSpaces(ref string src, int max_len)
        {
            int ctr = 0;
            int len = max_len - src.Length;
            for (ctr = 1; ctr <= len; ctr++)
            {
                src = src + " ";
            }
        }

        /// <summary>
        /// Performs the same five-digit mod-97 reduction as IsValidIBANAccount on a string that is
        /// already all digits, without moving or converting any characters, and returns true when
        /// the final remainder is 1.
        /// </summary>
        private bool validate_iban(string myaccount)
        {
            bool retVal = false;
            long res;
            string val1 = myaccount;
            string rem;
            do
            {
                rem = val1.Substring(0, 5);
                if (val1.Length > 5)
                {
                    val1 = val1.Substring((val1.Length - (val1.Length - 5)));
                }
                res = long.Parse(rem);
                val1 = (res % 97).ToString() + val1;
            } while (val1.Length > 5);
            res = long.Parse(val1);
            if ((res % 97) == 1)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Returns column B of the AccountCcyMapping row whose column A equals the account, with
        /// quotes doubled. An empty string means either no matching row or a failed query, since
        /// errors are swallowed.
        /// </summary>
        private string GetCcyFromAccountCcyMapping( string accountNoStr)
        {
            object queryString = "select B from AccountCcyMapping where ( A = '" + accountNoStr.Replace("'", "''") + "' )";
            string queryResult = "";

            try
            {
                queryResult = HelperModule.QueryTable(queryString.ToString());
            }
            catch (Exception)
            {
            }


            return queryResult;
        }

        #endregion

    }
}
