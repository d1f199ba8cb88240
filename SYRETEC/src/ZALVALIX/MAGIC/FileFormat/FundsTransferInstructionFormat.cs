/*
 * Turns funds-transfer instruction rows held in the inherited _PreviewTable into a comma-separated
 * output file plus a companion file that holds a checksum of it. GenerateOutputFormat and
 * GenerateOutputFormat1 normalise each row: currency case, amount scale and decimals, and fields
 * cleared or defaulted by Funds Transfer Type. GenerateSectorSelection fills in a blank transfer
 * type from bank lists, and Validate adds per-row errors to _ValidationErrors.
 * GenerateConsolidatedData can replace the table with grouped rows, wrap the two message fields,
 * and rerun formatting and validation. GenerateFile writes the header and records, reads the file
 * back for a CRC-32 value and saves that value beside the output.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Text.RegularExpressions;

using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common.Security;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// Supplies the field-name lists through overrides and implements the format-specific steps.
    /// Every step reads and writes the shared _PreviewTable and looks up field settings such as
    /// DateFormat, DefaultValue, Detail and BankSampleValue in TblBankFields.
    /// </summary>
    public class FundsTransferInstructionFormat : BaseFileFormat
    {
        #region Constructor & Properties
        /// <summary>
        /// Column that holds the amounts, returned through AmountFieldName. The same literal is
        /// also written out directly in the methods below, so renaming the column means changing
        /// both places.
        /// </summary>
        static string _amountFieldName = "Settlement Amount";
        
        /// <summary>
        /// Columns a user may edit. "Consolidate Field" is left out here and appears only in the
        /// group-by list.
        /// </summary>
        static string[] _editableFields = 
        {
                      "Template ID"
                    
                    , "Value Date"
                    , "Transaction Reference"
                    , "Settlement Currency"
                    , "Settlement Amount"
                    , "Beneficiary"
                    , "Beneficiary Address"
                    , "Beneficiary Account"
                    , "Beneficiary Account GL"
                    , "Beneficiary Bank Name"
                    , "Beneficiary Branch"
                    , "Beneficiary Bank Address"
                    , "Province"
                    , "City"
                    , "Settlement Account"
                    , "Charge Account"
                    , "Funds Transfer Type"
                    , "Exchange Method"
                    , "Contract No"
                    , "Other Banks' Charge"
                    , "Priority"
                    , "Orderer"
                    , "Message to Bank"
                    , "Message to Beneficiary"
                    , "Remark/ Remittance Usage"
                    , "Security Group"
        };
        /// <summary>
        /// Short name of this format, returned as FileFormatName. Because it is a const, its value
        /// is compiled into any caller that reads it.
        /// </summary>
        public const string OutputFormatString = "FTI";
        /// <summary>
        /// Returns the static array itself, not a copy, so a caller that changes an element changes
        /// it for every instance and every later reader.
        /// </summary>
        public static string[] EditableFields
        {
            get
            {
                return _editableFields;
            }
        }

        /// <summary>
        /// Subset of the editable columns offered as trimmable. It leaves out Transaction
        /// Reference, both Settlement fields other than account, Beneficiary, Beneficiary Address,
        /// Beneficiary Account, bank name and branch, Settlement Account, Funds Transfer Type and
        /// Contract No.
        /// </summary>
        static string[] _autoTrimmableFields =
        {
                "Template ID"
                , "Value Date"
                , "Beneficiary Account GL"
                , "Beneficiary Bank Address"
                , "Province"
                , "City"
                , "Charge Account"
                , "Exchange Method"
                , "Other Banks' Charge"
                , "Priority"
                , "Orderer"
                , "Message to Bank"
                , "Message to Beneficiary"
                , "Remark/ Remittance Usage"
                , "Security Group"
        };

        /// <summary>
        /// Every editable column plus "Consolidate Field". Through ValidReferenceFields it is both
        /// the allowed group-by list and the allowed reference list.
        /// </summary>
        static string[] _validgroupbyFields = 
            {
                  "Template ID"
                    , "Value Date"
                    , "Transaction Reference"
                    , "Settlement Currency"
                    , "Settlement Amount"
                    , "Beneficiary"
                    , "Beneficiary Address"
                    , "Beneficiary Account"
                    , "Beneficiary Account GL"
                    , "Beneficiary Bank Name"
                    , "Beneficiary Branch"
                    , "Beneficiary Bank Address"
                    , "Province"
                    , "City"
                    , "Settlement Account"
                    , "Charge Account"
                    , "Funds Transfer Type"
                    , "Exchange Method"
                    , "Contract No"
                    , "Other Banks' Charge"
                    , "Priority"
                    , "Orderer"
                    , "Message to Bank"
                    , "Message to Beneficiary"
                    , "Remark/ Remittance Usage"
            		, "Security Group"
            		, "Consolidate Field"
            };

        protected override string[] ValidGroupByFields
        {
            get
            {
                return _validgroupbyFields;
            }
        }

        /// <summary>
        /// Returns the same array as the group-by list, so any column allowed for grouping is also
        /// allowed as a reference field, and a change to one list changes both.
        /// </summary>
        protected override string[] ValidReferenceFields
        {
            get
            {
                return _validgroupbyFields;
            }
        }

        protected override string AmountFieldName
        {
            get
            {
                return _amountFieldName;
            }
        }

        protected override string[] AutoTrimmableFields
        {
            get
            {
                return _autoTrimmableFields;
            }
        }

        protected override string FileFormatName
        {
            get
            {
                return OutputFormatString;
            }
        }

        #endregion Constructor & Properties

        #region SetValueDate
        /// <summary>
        /// Writes the single ValueDate into every row using the bank field's date pattern, with
        /// upper-case D and Y lowered so .NET reads them as day and year; for example "DD/MM/YYYY"
        /// becomes "dd/MM/yyyy". Formatting uses the en-US culture, so any month names come out in
        /// English.
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                foreach (DataRow drow in _PreviewTable.Rows)
                {
                    drow["Value Date"] = ValueDate.ToString(TblBankFields["Value Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);
                }
            }
            catch (Exception ex)
            {
                // Any failure while formatting surfaces as a MagicException that carries only the
                // inner message.
                throw new MagicException(string.Format("Error on Applying Value Date: {0}", ex.Message));
            }
        }
        #endregion

        #region "Generate Consolidated Data"
        /// <summary>
        /// Groups the preview rows on the chosen fields and replaces _PreviewTable with the grouped
        /// result. The steps run in a set order. Amounts are checked first, so an unparsable amount
        /// stops the run before any grouping. Then the field lists are validated, the grouped table
        /// is built from a copy, and the two message columns are wrapped. Only then is the table
        /// swapped in, formatted and revalidated starting from a cleared error list. The three
        /// lists are passed by ref and may be changed by the methods they are handed to.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText)
        {
            // With no group-by fields nothing is consolidated, and the table, the record count and
            // the errors stay as they were.
            if (_groupByFields.Count == 0)
            {
                return;
            }
            // Record numbers in the messages below are 1-based because the counter is incremented
            // before each row is checked.
            int iRecNo = 0;

            foreach (DataRow drow in _PreviewTable.Rows)
            {
                iRecNo = iRecNo + 1;
                if (drow["Settlement Amount"] == null)
                {
                    throw new MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", iRecNo, "Settlement Amount"));
                }
                else
                {
                    decimal num;
                    // decimal.TryParse uses the current culture by default; for instance
                    // "1,234.50" passes under en-US, while "12a" raises E09030020 with its record
                    // number. These checks sit outside the try below, so their MagicException
                    // reaches the caller unchanged.
                    if (!decimal.TryParse(drow["Settlement Amount"].ToString(), out num))
                    {
                        throw new MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", iRecNo, "Settlement Amount"));
                    }
                }
            }

            // Runs after the amount check and may adjust both lists through ref before they reach
            // the grouping helper.
            ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);

            DataSetHelper oDataSetHelper = new DataSetHelper();
            DataSet PreviewDataSet = new DataSet("PreviewDataSet");
            try
            {
                // Grouping works on a copy inside a new DataSet, so _PreviewTable keeps its own
                // rows until the grouped result is ready.
                PreviewDataSet.Tables.Add(_PreviewTable.Copy());

                oDataSetHelper.ds = PreviewDataSet;

                // SelectGroupByInto3 builds the grouped table named "output" from the copy. It
                // uses the group-by, reference and append-text lists, with "Settlement Amount" as
                // the amount column, and its row count becomes _consolidatedRecordCount.
                DataTable dtSelected = oDataSetHelper.SelectGroupByInto3("output", PreviewDataSet.Tables[0], ref _groupByFields, ref _referenceFields, ref _appendText, "Settlement Amount");
                _consolidatedRecordCount = dtSelected.Rows.Count;

                #region "Populate message to bank field"
                // Rewraps "Message to Bank" into at most two lines. The text is split at commas,
                // line breaks inside each piece become spaces, a comma is put back on each piece,
                // and the pieces are split into words. Words are packed greedily: a word joins the
                // current line when the line's length plus the word's length is at most 34, not
                // counting the joining space; otherwise the line is closed and the word starts a
                // new one.
                foreach (DataRow drow in dtSelected.Rows)
                {
                    string[] strArrayTextFirstLevel = drow["Message to Bank"].ToString().Split(',');
                    List<string> iListStringSecondLevel = new List<string>();

                    foreach (string textFirstLevel in strArrayTextFirstLevel)
                    {
                        string newTextFirstLevel = textFirstLevel.Replace("\r\n", " ").Replace("\n", " ") + ",";
                        // Splitting on single spaces keeps empty words wherever spaces lead or
                        // repeat, such as the space that usually follows a comma. These empty
                        // words are packed like any other word.
                        string[] strArrayTextSecondLevel = newTextFirstLevel.Split(' ');
                        foreach (string textSecondLevel in strArrayTextSecondLevel)
                        {
                            iListStringSecondLevel.Add(textSecondLevel);
                        }
                    }

                    List<string> iListStringResult = new List<string>();
                    string sTempStringResult = string.Empty;
                    // Stays true until the first word is placed, so the first line never begins
                    // with a separating space.
                    bool blFirstWord = true;

                    foreach (string text in iListStringSecondLevel)
                    {
                        if (sTempStringResult.Length + text.Length <= 34)
                        {
                            if (blFirstWord)
                            {
                                sTempStringResult = text;
                                blFirstWord = false;
                            }
                            else
                            {
                                sTempStringResult = sTempStringResult + " " + text;
                            }
                        }
                        else
                        {
                            // Only the very first word can reach this branch with blFirstWord
                            // still set. It becomes the line as it is, even when it is longer than
                            // 34 characters.
                            if (blFirstWord)
                            {
                                sTempStringResult = text;
                                blFirstWord = false;
                            }
                            else
                            {
                                iListStringResult.Add(sTempStringResult);
                                sTempStringResult = text;
                            }
                        }
                    }
                    // The last open line is always added, so the list has at least one entry even
                    // for an empty message.
                    iListStringResult.Add(sTempStringResult);

                    // Drops every line after the second, and that text is lost; for example, five
                    // packed lines keep only lines one and two.
                    if (iListStringResult.Count > 2)
                    {
                        // Counts down from the last index to 2, so each removal leaves the indexes
                        // still to be visited unchanged.
                        for (int i = iListStringResult.Count - 1; i > 2 - 1; i--)
                        {
                            iListStringResult.RemoveAt(i);
                        }
                    }

                    // Lines are joined with a bare "\n". Short trace: "A,B" gives the words "A,"
                    // and "B,", which pack to "A, B," and end as "A, B" once the trailing comma
                    // goes.
                    string result = string.Join("\n", iListStringResult.ToArray());
                    // Removes the last character, which is the comma appended to the final piece.
                    // For example, "PAY INV 1, PAY INV 2," becomes "PAY INV 1, PAY INV 2", and an
                    // empty message becomes empty again.
                    if (result.EndsWith(","))
                    {
                        result = result.Substring(0, result.Length - 1);
                    }

                    drow["Message to Bank"] = result;
                }
                #endregion

                #region "Populate message to beneficiary field"
                // Same wrapping for "Message to Beneficiary", using the same 34-character packing
                // test but keeping up to four lines instead of two.
                foreach (DataRow drow in dtSelected.Rows)
                {
                    string[] strArrayTextFirstLevel = drow["Message to Beneficiary"].ToString().Split(',');
                    List<string> iListStringSecondLevel = new List<string>();

                    foreach (string textFirstLevel in strArrayTextFirstLevel)
                    {
                        string newTextFirstLevel = textFirstLevel.Replace("\r\n", " ").Replace("\n", " ") + ",";
                        string[] strArrayTextSecondLevel = newTextFirstLevel.Split(' ');
                        foreach (string textSecondLevel in strArrayTextSecondLevel)
                        {
                            iListStringSecondLevel.Add(textSecondLevel);
                        }
                    }

                    List<string> iListStringResult = new List<string>();
                    string sTempStringResult = string.Empty;
                    bool blFirstWord = true;

                    foreach (string text in iListStringSecondLevel)
                    {
                        if (sTempStringResult.Length + text.Length <= 34)
                        {
                            if (blFirstWord)
                            {
                                sTempStringResult = text;
                                blFirstWord = false;
                            }
                            else
                            {
                                sTempStringResult = sTempStringResult + " " + text;
                            }
                        }
                        else
                        {
                            if (blFirstWord)
                            {
                                sTempStringResult = text;
                                blFirstWord = false;
                            }
                            else
                            {
                                iListStringResult.Add(sTempStringResult);
                                sTempStringResult = text;
                            }
                        }
                    }
                    iListStringResult.Add(sTempStringResult);

                    // Keeps the first four lines; for example, six packed lines lose the fifth and
                    // the sixth.
                    if (iListStringResult.Count > 4)
                    {
                        for (int i = iListStringResult.Count - 1; i > 4 - 1; i--)
                        {
                            iListStringResult.RemoveAt(i);
                        }
                    }

                    string result = string.Join("\n", iListStringResult.ToArray());
                    // Removes the comma added to the final piece, so an empty message ends as an
                    // empty string.
                    if (result.EndsWith(","))
                    {
                        result = result.Substring(0, result.Length - 1);
                    }

                    drow["Message to Beneficiary"] = result;
                }
                #endregion

                // The old rows are cleared, then _PreviewTable is rebound to a fresh table built
                // from the grouped table's default view. Later steps therefore see only
                // consolidated rows with the grouped table's columns.
                _PreviewTable.Rows.Clear();
                DataView dv = dtSelected.DefaultView;
                _PreviewTable = dv.ToTable();

                // Errors found on the unconsolidated rows are discarded before the consolidated
                // rows are formatted and checked again.
                ValidationErrors.Clear();

                // FormatOutput runs before the checks. Validate here is the override below, and it
                // adds its row errors after the length and mandatory-field checks.
                FormatOutput();

                ValidateDataLength();
                ValidateMandatoryFields();

                Validate();
                ConversionValidation();

            }
            catch (Exception ex)
            {
                // Failures inside this block, including a MagicException, are rethrown as a plain
                // Exception with a prefixed message. The original exception is not attached as the
                // inner exception.
                throw new Exception(@"Error while consolidating records: " + ex.Message.ToString());
            }
        }
        #endregion

        #region "GenerateFile"
        /// <summary>
        /// Writes _PreviewTable as text to _outputFile and writes a checksum file beside it,
        /// returning true only when both saves report success.
        /// </summary>
        public override bool GenerateFile( string _userName, string _sourceFile, string _outputFile , Object _objMaster)
        {
            string sContent = string.Empty;
            string sLine = string.Empty;
            int iIndex = 0;
            string sFieldEncloseChar = string.Empty;
            string sHeader = string.Empty;
            bool blResult = false;
            bool blResult1 = false;

            blResult = false;

            try
            {
                MasterTemplateNonFixed objMaster;

                // The template type is compared with ==, so it must be exactly
                // MasterTemplateNonFixed; an instance of a subclass is rejected as an invalid
                // master template.
                if (_objMaster.GetType() == typeof(MasterTemplateNonFixed))
                {
                    objMaster = (MasterTemplateNonFixed)_objMaster;
                }
                else
                {
                    throw new Exception("Invalid master Template");
                }

                // The header lists every table column except the consolidation column, compared
                // case-insensitively, and always wraps each name in double quotes whatever the
                // enclosure setting. Records below follow the TblBankFields keys whose Detail is
                // not "NO" instead, so both must give the same columns in the same order for the
                // header to label the values.
                foreach (DataColumn col in _PreviewTable.Columns)
                {
                    if (!col.ColumnName.ToUpper().Equals("CONSOLIDATE FIELD"))
                    {
                        sHeader = sHeader + "\"" + (col.ColumnName) + "\"" + ",";
                    }
                }
                // Drops the comma left after the last quoted name, so "A","B", becomes "A","B".
                sHeader = sHeader.Remove(sHeader.LastIndexOf(","), 1);

                // An empty enclosure setting means values are written bare; otherwise the trimmed
                // setting is placed before and after each value. Values are not escaped, so a
                // comma or enclosure character inside a value is written as it is.
                if (HelperModule.IsNothingOrEmptyString(objMaster.EnclosureCharacter))
                {
                    sFieldEncloseChar = "";
                }
                else
                {
                    sFieldEncloseChar = objMaster.EnclosureCharacter.Trim();
                }

                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    sLine = "";
                    bool isFirstField = true;

                    // Each record takes the bank fields whose Detail is not "NO" in any case,
                    // skipping "Consolidate Field" by its exact, case-sensitive name.
                    foreach (string sFieldName in TblBankFields.Keys)
                    {
                        if (TblBankFields[sFieldName].Detail.ToUpper() != "NO")
                        {
                            // Rounds the amount by currency and writes it back into the row before
                            // the line reads it, so the row keeps the rounded text. TND and KWD
                            // keep three decimals; TWD, JPY, KRW and VND keep none; all other
                            // currencies keep two. Math.Round uses banker's rounding: in USD,
                            // 2.345 gives 2.34 and 2.355 gives 2.36, and in JPY 1234.5 gives 1234.
                            if (sFieldName.ToUpper() == ("Settlement Amount").ToUpper())
                            {
                                // Convert.ToDecimal uses the current culture and throws on an
                                // empty or non-numeric amount, which ends the whole file
                                // generation.
                                decimal decSetdAmt = Convert.ToDecimal(dr["Settlement Amount"].ToString());
                                switch (dr["Settlement Currency"].ToString().ToUpper())
                                {
                                    case "TND":
                                    case "KWD":
                                        dr["Settlement Amount"] = Math.Round(decSetdAmt, 3).ToString("###########0.000");
                                        break;
                                    case "TWD":
                                    case "JPY":
                                    case "KRW":
                                    case "VND":
                                        dr["Settlement Amount"] = Math.Round(decSetdAmt).ToString("###########0");
                                        break;
                                    default:
                                        dr["Settlement Amount"] = Math.Round(decSetdAmt, 2).ToString("###########0.00");
                                        break;
                                }
                            }

                            if (!sFieldName.Equals("Consolidate Field"))
                            {
                                // Fields are joined with commas, and isFirstField keeps a comma
                                // off the front of each line.
                                if (sFieldEncloseChar.Trim() == string.Empty)
                                {
                                    if (isFirstField)
                                    {
                                        sLine = sLine + dr[sFieldName].ToString();
                                    }
                                    else
                                    {
                                        sLine = sLine + "," + dr[sFieldName].ToString();
                                    }
                                }
                                else
                                {
                                    if (isFirstField)
                                    {
                                        sLine = sLine + sFieldEncloseChar + dr[sFieldName].ToString() + sFieldEncloseChar;
                                    }
                                    else
                                    {
                                        sLine = sLine + "," + sFieldEncloseChar + dr[sFieldName].ToString() + sFieldEncloseChar;
                                    }
                                }
                                isFirstField = false;
                            }
                        }
                    }

                    // Records are separated by CRLF with no line break after the last one; iIndex
                    // tracks the position so the last row can be recognised.
                    if (iIndex != _PreviewTable.Rows.Count - 1)
                    {
                        sContent = sContent + sLine + "\r\n";
                    }
                    else
                    {
                        sContent = sContent + sLine;
                    }
                    iIndex = iIndex + 1;

                }

                #region "Add header"

                // WritesHeaderLine returns true in this class; a subclass can override it to leave
                // the header out.
                if (WritesHeaderLine(objMaster))
                    sContent = sHeader + "\r\n" + sContent;


                #endregion

                // The text must be saved before the checksum is computed, because the checksum is
                // read from the saved file rather than from sContent.
                blResult = SaveTextToFile(ref sContent, _outputFile);

                #region "get crc and save into output file"
                // Computes CRC-32 in its usual form: the register starts as all ones, each
                // character read back is fed through update_crc_32, and the result is inverted at
                // the end. Characters come from a StreamReader, so they are decoded text rather
                // than raw bytes.
                FHK_CRC32 crc = new FHK_CRC32();
                ulong crc_val = 0xFFFFFFFF;

                // The file is reopened with FileMode.Open, so it must exist once the save above
                // has run.
                using (var fs = File.Open(_outputFile, FileMode.Open))
                {
                    StreamReader sr = new StreamReader(fs);

                    while (sr.Peek() >= 0)
                    {
                        crc_val = crc.update_crc_32(crc_val, Convert.ToChar(sr.Read()));
                    }
                    crc_val ^= (uint)0xFFFFFFFF;

                    sr.Close();
                    sr = null;
                    fs.Close();
                }

                #endregion

                #region "Save result into output file"
                //Remove .csv from end of file name
                _outputFile = _outputFile.Remove(_outputFile.Length - 4, 4) + ".txt";
                string sTempContent;

                //convert to string
                sTempContent = crc_val.ToString("0000000000");

                // The companion file takes the output name with its last four characters swapped
                // for ".txt", so "out.csv" becomes "out.txt". It holds only the checksum as a
                // zero-padded decimal of at least ten digits, such as 0000012345 for 12345.
                blResult1 = SaveTextToFile(ref sTempContent, _outputFile);

                #endregion

                // Both saves have already run by this point; the result is true only if both
                // reported success.
                return blResult & blResult1;
            }
            catch (Exception ex)
            {
                // Any failure, including a rejected template or an unreadable amount, is rethrown
                // as a plain Exception with a prefixed message.
                throw new Exception(@"Error on file generation : " + ex.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Whether GenerateFile puts the quoted column header line above the records.
        /// </summary>
        protected virtual bool WritesHeaderLine(MasterTemplateNonFixed objMaster)
        {
            return true;
        }

        #region "GenerateOutputFormat"
        /// <summary>
        /// Normalises each row when amounts may arrive in cents. Blank transaction references get
        /// sequential values "A000001", "A000002" and so on, counting only the blank rows.
        /// </summary>
        protected override void GenerateOutputFormat()
        {
            int iRecordNo = -1;
            long lNextVal = 0;
            try
            {
                foreach (DataRow drow in _PreviewTable.Rows)
                {
                    iRecordNo += 1;


                    if ((drow["Transaction Reference"]).ToString().Trim() == String.Empty)
                    {
                        lNextVal += 1;
                        drow["Transaction Reference"] = "A" + lNextVal.ToString("000000");
                    }

                    // Currency is upper-cased first, so the currency switch and the later checks
                    // all see one spelling.
                    drow["Settlement Currency"] = drow["Settlement Currency"].ToString().ToUpper();

                    #region "Convert to dollars"
                    // Empty amounts are left empty. A non-numeric amount throws FormatException,
                    // which is reported below as E09030191 for that record.
                    if ((drow["Settlement Amount"]).ToString() != String.Empty)
                    {
                        // When the data model says amounts are not in dollars, the value is taken
                        // as cents and divided by 100. For example, "12345" becomes 123.45,
                        // printed "123.45" for USD, "123.450" for KWD and "123" for JPY.
                        if (!_DataModel.IsAmountInDollars)
                            drow["Settlement Amount"] = (Convert.ToDecimal(drow["Settlement Amount"].ToString())) / (decimal)(100);

                        switch (drow["Settlement Currency"].ToString().ToUpper())
                        {
                            case "TND":
                            case "KWD":
                                drow["Settlement Amount"] = Convert.ToDecimal(drow["Settlement Amount"].ToString()).ToString("##########0.000");
                                break;
                            case "TWD":
                            case "JPY":
                            case "KRW":
                            case "VND":
                                drow["Settlement Amount"] = Convert.ToDecimal(drow["Settlement Amount"].ToString()).ToString("##############0");
                                break;
                            default:
                                drow["Settlement Amount"] = Convert.ToDecimal(drow["Settlement Amount"].ToString()).ToString("###########0.00");
                                break;
                        }
                    }

                    #endregion

                    #region "To Format output field value"

                    // Clears fields by transfer type: a Demand Draft has no beneficiary account,
                    // and a Demand Draft or Book Transfer has no beneficiary bank name, branch or
                    // bank address. Type names are compared exactly, case included, so "book
                    // transfer" clears nothing.
                    if (drow["Funds Transfer Type"].ToString() != string.Empty && drow["Funds Transfer Type"].ToString().Equals("Demand Draft"))
                    {
                        drow["Beneficiary Account"] = string.Empty;
                    }

                    if (drow["Funds Transfer Type"].ToString() != string.Empty && (drow["Funds Transfer Type"].ToString().Equals("Demand Draft") || drow["Funds Transfer Type"].ToString().Equals("Book Transfer")))
                    {
                        drow["Beneficiary Bank Name"] = string.Empty;
                    }

                    if (drow["Funds Transfer Type"].ToString() != string.Empty && (drow["Funds Transfer Type"].ToString().Equals("Demand Draft") || drow["Funds Transfer Type"].ToString().Equals("Book Transfer")))
                    {
                        drow["Beneficiary Branch"] = string.Empty;
                    }

                    if (drow["Funds Transfer Type"].ToString() != string.Empty && (drow["Funds Transfer Type"].ToString().Equals("Demand Draft") || drow["Funds Transfer Type"].ToString().Equals("Book Transfer")))
                    {
                        drow["Beneficiary Bank Address"] = string.Empty;
                    }

                    // Province, City, Priority and Remark are emptied in every row whatever the
                    // input.
                    drow["Province"] = string.Empty;
                    drow["City"] = string.Empty;
                    // A blank charge account takes the settlement account, and a blank Other
                    // Banks' Charge takes "Beneficiary's Account". Validate later checks that
                    // value against the allowed list in TblBankFields, so the list must include it
                    // for defaulted rows to pass.
                    if ((drow["Charge Account"]).ToString().Trim() == string.Empty)
                    {
                        drow["Charge Account"] = drow["Settlement Account"];
                    }

                    if ((drow["Other Banks' Charge"]).ToString().Trim() == string.Empty)
                    {
                        drow["Other Banks' Charge"] = "Beneficiary's Account";
                    }

                    drow["Priority"] = string.Empty;
                    drow["Remark/ Remittance Usage"] = string.Empty;

                    #endregion
                }
            }
            catch (ArithmeticException ex)
            {
                // ArithmeticException covers the OverflowException that Convert.ToDecimal throws
                // for values outside the decimal range. The record number shown is 1-based.
                throw new MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", iRecordNo + 1, "Settlement Amount"));
            }
            catch (FormatException FEx)
            {
                // FormatException comes from a non-numeric amount.
                throw new MagicException(string.Format(MsgReader.GetString("E09030191"), "Record ", iRecordNo + 1, "Settlement Amount"));
            }
            catch (Exception ex)
            {
                // Other failures, such as a missing column in the row, are rethrown as a plain
                // Exception.
                throw new Exception(@"Error on generating records : " + ex.Message.ToString());
            }
        }
        #endregion

        #region "GenerateOutputFormat1"
        /// <summary>
        /// Same normalisation as GenerateOutputFormat, except that blank transaction references
        /// stay blank and amounts are never divided by 100. An amount of "12345" stays 12345 and is
        /// printed "12345.00" for USD.
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            int iRecordNo = -1;
            long lNextVal = 0;
            try
            {
                foreach (DataRow drow in _PreviewTable.Rows)
                {
                    iRecordNo += 1;

                    drow["Settlement Currency"] = drow["Settlement Currency"].ToString().ToUpper();

                    #region "Convert to dollars"
                    if (drow["Settlement Amount"].ToString() != String.Empty)
                    {
                        switch (drow["Settlement Currency"].ToString().ToUpper())
                        {
                            case "TND":
                            case "KWD":
                                drow["Settlement Amount"] = Convert.ToDecimal(drow["Settlement Amount"].ToString()).ToString("##########0.000");
                                break;
                            case "TWD":
                            case "JPY":
                            case "KRW":
                            case "VND":
                                drow["Settlement Amount"] = Convert.ToDecimal(drow["Settlement Amount"].ToString()).ToString("##############0");
                                break;
                            default:
                                drow["Settlement Amount"] = Convert.ToDecimal(drow["Settlement Amount"].ToString()).ToString("###########0.00");
                                break;
                        }
                    }

                    #endregion

                    #region "To Format output field value"

                    if (drow["Funds Transfer Type"].ToString() != string.Empty && drow["Funds Transfer Type"].ToString().Equals("Demand Draft"))
                    {
                        drow["Beneficiary Account"] = string.Empty;
                    }

                    if (drow["Funds Transfer Type"].ToString() != string.Empty && (drow["Funds Transfer Type"].ToString().Equals("Demand Draft") || drow["Funds Transfer Type"].ToString().Equals("Book Transfer")))
                    {
                        drow["Beneficiary Bank Name"] = string.Empty;
                    }

                    if (drow["Funds Transfer Type"].ToString() != string.Empty && (drow["Funds Transfer Type"].ToString().Equals("Demand Draft") || drow["Funds Transfer Type"].ToString().Equals("Book Transfer")))
                    {
                        drow["Beneficiary Branch"] = string.Empty;
                    }

                    if (drow["Funds Transfer Type"].ToString() != string.Empty && (drow["Funds Transfer Type"].ToString().Equals("Demand Draft") || drow["Funds Transfer Type"].ToString().Equals("Book Transfer")))
                    {
                        drow["Beneficiary Bank Address"] = string.Empty;
                    }

                    drow["Province"] = string.Empty;
                    drow["City"] = string.Empty;
                    if ((drow["Charge Account"]).ToString().Trim() == string.Empty)
                    {
                        drow["Charge Account"] = drow["Settlement Account"];
                    }

                    if ((drow["Other Banks' Charge"]).ToString().Trim() == string.Empty)
                    {
                        drow["Other Banks' Charge"] = "Beneficiary's Account";
                    }

                    drow["Priority"] = string.Empty;
                    drow["Remark/ Remittance Usage"] = string.Empty;

                    #endregion
                }
            }
            catch (ArithmeticException ex)
            {
                throw new MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", iRecordNo + 1, "Settlement Amount"));
            }
            catch (FormatException FEx)
            {
                throw new MagicException(string.Format(MsgReader.GetString("E09030191"), "Record ", iRecordNo + 1, "Settlement Amount"));
            }
            catch (Exception ex)
            {
                throw new Exception(@"Error on generating records : " + ex.Message.ToString());
            }
        }
        #endregion

        #region "Validate"
        /// <summary>
        /// Checks each preview row and adds a FileFormatError for every problem instead of stopping
        /// at the first, so one row can gather several errors. Every error added here also sets
        /// _ErrorAtMandatoryField, whatever the field. Allowed-value lists come from the
        /// comma-separated DefaultValue of the field in TblBankFields, and an empty list skips that
        /// check.
        /// </summary>
        protected override void Validate()
        {
            FileFormatError err;
            int iRecordNo = 0;
            DataTable dtSelected = new DataTable();
            string Text;
            // A match means the value is not purely digits.
            Regex NonDigit = new Regex("[^0-9]", RegexOptions.Compiled);

            // Record numbers in the messages and in RecordNo are iRecordNo + 1, with iRecordNo
            // incremented at the end of each row.
            iRecordNo = 0;
            try
            {
                foreach (DataRow drow in _PreviewTable.Rows)
                {

                    #region "Value Date"
                    // The date is read with the bank field's own pattern. A date that is both past
                    // and on a weekend gets two errors, while an unreadable one gets a single
                    // "valid date" error.
                    DateTime dMsgValueDate = new DateTime();
                    if (drow["Value Date"].ToString().Trim() != string.Empty)
                    {
                        if (HelperModule.IsDateDataType(drow["Value Date"].ToString().Trim(), "", TblBankFields["Value Date"].DateFormat,
                            ref dMsgValueDate, true))
                        {
                            // Compared with DateTime.Today, so today's date is accepted and
                            // yesterday's is not.
                            if (dMsgValueDate < DateTime.Today)
                            {
                                //If date is past date.
                                FileFormatError err1 = new FileFormatError();
                                err1.ColumnName = "Value Date";
                                err1.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;
                                err1.Description = string.Format("Record: {0} Field: 'Value Date' cannot be a past date.", iRecordNo + 1);
                                err1.RecordNo = iRecordNo + 1;
                                _ValidationErrors.Add(err1);
                                _ErrorAtMandatoryField = true;
                            }

                            if (dMsgValueDate.DayOfWeek == DayOfWeek.Saturday || dMsgValueDate.DayOfWeek == DayOfWeek.Sunday)
                            {
                                //If date is a weekend.
                                FileFormatError err1 = new FileFormatError();
                                err1.ColumnName = "Value Date";
                                err1.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;
                                err1.Description = string.Format(MsgReader.GetString("E09020030"), "Record", iRecordNo + 1, "Value Date");
                                err1.RecordNo = iRecordNo + 1;
                                _ValidationErrors.Add(err1);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                        else
                        {
                            FileFormatError err1 = new FileFormatError();
                            err1.ColumnName = "Value Date";
                            err1.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;
                            err1.Description = string.Format("Record: {0} Field: 'Value Date' should be a valid date.", iRecordNo + 1);
                            err1.RecordNo = iRecordNo + 1;
                            _ValidationErrors.Add(err1);
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    #endregion

                    #region "Settlement Currency"
                    // Currency must match one list entry, ignoring case. Entries are not trimmed,
                    // so with the list "USD,HKD" the value "hkd" passes, but a list written "USD,
                    // HKD" only accepts its second entry with the leading space.
                    if (drow["Settlement Currency"].ToString().Trim() != string.Empty)
                    {
                        bool bFound = false;
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Settlement Currency"].DefaultValue))
                        {
                            if (TblBankFields["Settlement Currency"].DefaultValue.Length > 0)
                            {
                                string[] arrCode = TblBankFields["Settlement Currency"].DefaultValue.Split(',');
                                foreach (string code in arrCode)
                                {
                                    if (drow["Settlement Currency"].ToString().Equals(code, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        bFound = true;
                                        break;
                                    }
                                }
                            }
                            if (!bFound)
                            {
                                FileFormatError err1 = new FileFormatError();
                                err1.ColumnName = "Settlement Currency";
                                err1.ColumnOrdinalNo = _PreviewTable.Columns["Settlement Currency"].Ordinal + 1;
                                err1.Description = string.Format("Record: {0} Field: 'Settlement Currency' is not a valid Currency.", iRecordNo + 1);
                                err1.RecordNo = iRecordNo + 1;
                                _ValidationErrors.Add(err1);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }
                    #endregion

                    #region validation if consolidated
                    if (IsConsolidated)
                    {
                        if (drow["Settlement Amount"].ToString().Trim() != string.Empty)
                        {
                            decimal amt;
                            if (decimal.TryParse(drow["Settlement Amount"].ToString(), out amt))
                            {
                            }
                        }
                    }
                    #endregion

                    #region "Beneficiary Address"
                    // Beneficiary Address is required for Foreign Remittance and Demand Draft,
                    // with type names matched exactly.
                    if (drow["Funds Transfer Type"].ToString().Equals("Foreign Remittance") || drow["Funds Transfer Type"].ToString().Equals("Demand Draft"))
                    {
                        if (drow["Beneficiary Address"].ToString().Trim() == string.Empty)
                        {

                            err = new FileFormatError();
                            err.ColumnName = "Beneficiary Address";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Address"].Ordinal + 1;
                            err.Description = string.Format(MsgReader.GetString("E09050010"), "Record", iRecordNo + 1, "Beneficiary Address", "'Funds Transfer Type' is 'Foreign Remittance' or 'Demand Draft'");
                            err.RecordNo = iRecordNo + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                    }
                    #endregion

                    #region "Beneficiary Account"
                    // Beneficiary Account is required for Foreign Remittance, Book Transfer and
                    // CHATS. Demand Draft rows have it cleared during formatting and are not asked
                    // for it.
                    if (drow["Funds Transfer Type"].ToString().Equals("Foreign Remittance") || drow["Funds Transfer Type"].ToString().Equals("Book Transfer") || drow["Funds Transfer Type"].ToString().Equals("CHATS"))
                    {
                        if (drow["Beneficiary Account"].ToString().Trim() == string.Empty)
                        {

                            err = new FileFormatError();
                            err.ColumnName = "Beneficiary Account";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Account"].Ordinal + 1;
                            err.Description = string.Format(MsgReader.GetString("E09050010"), "Record", iRecordNo + 1, "Beneficiary Account", "'Funds Transfer Type' is 'Foreign Remittance', 'CHATS' or 'Book Transfer'");
                            err.RecordNo = iRecordNo + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    // Length limits use the untrimmed value: at most 20 characters for Book
                    // Transfer and CHATS, and at most 34 for every other type, including a blank
                    // type.
                    if (drow["Beneficiary Account"].ToString().Trim() != string.Empty)
                    {
                        if (drow["Funds Transfer Type"].ToString().Equals("Book Transfer") || drow["Funds Transfer Type"].ToString().Equals("CHATS"))
                        {
                            if (drow["Beneficiary Account"].ToString().Length > 20)
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Beneficiary Account";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Account"].Ordinal + 1;
                                err.Description = string.Format(MsgReader.GetString("E09020040"), "Record", iRecordNo + 1, "Beneficiary Account", "20-characters when 'Funds Transfer Type' is 'Book Transfer' or 'CHATS'");
                                err.RecordNo = iRecordNo + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                        else
                        {
                            if (drow["Beneficiary Account"].ToString().Length > 34)
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Beneficiary Account";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Account"].Ordinal + 1;
                                err.Description = string.Format(MsgReader.GetString("E09020050"), "Record", iRecordNo + 1, "Beneficiary Account", "34");
                                err.RecordNo = iRecordNo + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }
                    #endregion

                    #region "Beneficiary Account GL"
                    // Only digits are allowed; "12-34" and "12 34" both fail because NonDigit
                    // finds the dash or the space.
                    if (drow["Beneficiary Account GL"].ToString().Trim() != string.Empty)
                    {
                        if (NonDigit.IsMatch(drow["Beneficiary Account GL"].ToString()))
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Beneficiary Account GL";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Account GL"].Ordinal + 1;
                            err.Description = string.Format(MsgReader.GetString("E09030020"), "Record", iRecordNo + 1, "Beneficiary Account GL");
                            err.RecordNo = iRecordNo + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                    }
                    #endregion

                    #region "Beneficiary Bank Name"
                    // Bank name and branch are each required only for Foreign Remittance and
                    // CHATS.
                    if ((drow["Funds Transfer Type"].ToString().Equals("Foreign Remittance") || drow["Funds Transfer Type"].ToString().Equals("CHATS")) && drow["Beneficiary Bank Name"].ToString().Trim() == string.Empty)
                    {
                        err = new FileFormatError();
                        err.ColumnName = "Beneficiary Bank Name";
                        err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Bank Name"].Ordinal + 1;
                        err.Description = string.Format(MsgReader.GetString("E09050010"), "Record", iRecordNo + 1, "Beneficiary Bank Name", "'Funds Transfer Type' is 'Foreign Remittance' or 'CHATS'");
                        err.RecordNo = iRecordNo + 1;
                        _ValidationErrors.Add(err);
                        _ErrorAtMandatoryField = true;
                    }
                    #endregion

                    #region "Beneficiary Branch"
                    if ((drow["Funds Transfer Type"].ToString().Equals("Foreign Remittance") || drow["Funds Transfer Type"].ToString().Equals("CHATS")) && drow["Beneficiary Branch"].ToString().Trim() == string.Empty)
                    {
                        err = new FileFormatError();
                        err.ColumnName = "Beneficiary Branch";
                        err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Branch"].Ordinal + 1;
                        err.Description = string.Format(MsgReader.GetString("E09050010"), "Record", iRecordNo + 1, "Beneficiary Branch", "'Funds Transfer Type' is 'Foreign Remittance' or 'CHATS'");
                        err.RecordNo = iRecordNo + 1;
                        _ValidationErrors.Add(err);
                        _ErrorAtMandatoryField = true;
                    }
                    #endregion

                    #region "Settlement Account"
                    // Settlement Account must be all digits and exactly 10 or 11 characters long.
                    // A 12-digit value passes the digit test but fails the length test, giving one
                    // error, while "12345abcde" fails only the digit test.
                    if (drow["Settlement Account"].ToString().Trim() != string.Empty)
                    {
                        if (NonDigit.IsMatch(drow["Settlement Account"].ToString()))
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Settlement Account";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Settlement Account"].Ordinal + 1;
                            err.Description = string.Format(MsgReader.GetString("E09030020"), "Record", iRecordNo + 1, "Settlement Account");
                            err.RecordNo = iRecordNo + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        if (drow["Settlement Account"].ToString().Length != 10 && drow["Settlement Account"].ToString().Length != 11)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Settlement Account";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Settlement Account"].Ordinal + 1;
                            err.Description = string.Format(MsgReader.GetString("E09050041"), "Record", iRecordNo + 1, "Settlement Account", "10 or 11");
                            err.RecordNo = iRecordNo + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        #region "Charge Account"
                        // This check runs only when Settlement Account is not blank, as do the
                        // Funds Transfer Type and Exchange Method checks that follow. Charge
                        // Account must then be digits only; GenerateOutputFormat fills a blank one
                        // with the settlement account.
                        if (drow["Charge Account"].ToString().Trim() != string.Empty)
                        {
                            if (NonDigit.IsMatch(drow["Charge Account"].ToString()))
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Charge Account";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Charge Account"].Ordinal + 1;
                                err.Description = string.Format(MsgReader.GetString("E09030020"), "Record", iRecordNo + 1, "Charge Account");
                                err.RecordNo = iRecordNo + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                        #endregion

                        #region "Funds Transfer Type"
                        // Transfer type must equal a list entry exactly, case included, unlike
                        // currency and exchange method.
                        if (drow["Funds Transfer Type"].ToString().Trim() != string.Empty)
                        {
                            bool bFound = false;
                            if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Funds Transfer Type"].DefaultValue))
                            {
                                if (TblBankFields["Funds Transfer Type"].DefaultValue.Length > 0)
                                {
                                    string[] arrCode = TblBankFields["Funds Transfer Type"].DefaultValue.Split(',');
                                    foreach (string code in arrCode)
                                    {
                                        if (drow["Funds Transfer Type"].ToString().Equals(code))
                                        {
                                            bFound = true;
                                            break;
                                        }
                                    }
                                }
                                if (!bFound)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Funds Transfer Type";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Funds Transfer Type"].Ordinal + 1;
                                    err.Description = string.Format("Record: {0} Field: 'Funds Transfer Type' is not a valid 'Funds Transfer Type'.", iRecordNo + 1);
                                    err.RecordNo = iRecordNo + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                        #endregion

                        #region "Exchange Method"
                        // Exchange method is matched against its list ignoring case.
                        if (drow["Exchange Method"].ToString().Trim() != string.Empty)
                        {
                            bool bFound = false;
                            if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Exchange Method"].DefaultValue))
                            {
                                if (TblBankFields["Exchange Method"].DefaultValue.Length > 0)
                                {
                                    string[] arrCode = TblBankFields["Exchange Method"].DefaultValue.Split(',');
                                    foreach (string code in arrCode)
                                    {
                                        if (drow["Exchange Method"].ToString().Equals(code, StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            bFound = true;
                                            break;
                                        }
                                    }
                                }
                                if (!bFound)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Exchange Method";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Exchange Method"].Ordinal + 1;
                                    err.Description = string.Format("Record: {0} Field: 'Exchange Method' is not a valid 'Exchange Method'.", iRecordNo + 1);
                                    err.RecordNo = iRecordNo + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                        #endregion

                    }
                    #endregion

                    #region "Contract No"
                    // Contract No is required when Exchange Method is "Contract" in any case and
                    // must be blank otherwise, so each row gets at most one of these two errors.
                    if (drow["Exchange Method"].ToString().Equals("Contract", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (drow["Contract No"].ToString().Trim() == string.Empty)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Contract No";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Contract No"].Ordinal + 1;
                            err.Description = string.Format(MsgReader.GetString("E09050010"), "Record", iRecordNo + 1, "Contract No", "'Exchange Method' is 'Contract'");
                            err.RecordNo = iRecordNo + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    if (!drow["Exchange Method"].ToString().Equals("Contract", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (drow["Contract No"].ToString().Trim() != string.Empty)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Contract No";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Contract No"].Ordinal + 1;
                            err.Description = string.Format(MsgReader.GetString("E09050011"), "Record", iRecordNo + 1, "Contract No", "'Exchange Method' is not 'Contract'");
                            err.RecordNo = iRecordNo + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }
                    }
                    #endregion

                    #region "Other Banks' Charge"
                    // Other Banks' Charge must equal a list entry exactly, case included.
                    if (drow["Other Banks' Charge"].ToString().Trim() != string.Empty)
                    {
                        bool bFound = false;
                        if (!HelperModule.IsNothingOrEmptyString(TblBankFields["Other Banks' Charge"].DefaultValue))
                        {
                            if (TblBankFields["Other Banks' Charge"].DefaultValue.Length > 0)
                            {
                                string[] arrCode = TblBankFields["Other Banks' Charge"].DefaultValue.Split(',');
                                foreach (string code in arrCode)
                                {
                                    if (drow["Other Banks' Charge"].ToString().Equals(code))
                                    {
                                        bFound = true;
                                        break;
                                    }
                                }
                            }
                            if (!bFound)
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Other Banks' Charge";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Other Banks' Charge"].Ordinal + 1;
                                err.Description = string.Format("Record: {0} Field: 'Other Banks' Charge' is not a valid 'Other Banks' Charge'.", iRecordNo + 1);
                                err.RecordNo = iRecordNo + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }
                    }
                    #endregion

                    #region "Field Validation"
                    // Matches any character other than digits, ASCII letters, whitespace and / ? (
                    // ) , . : ' + -; a match in one of the free-text fields listed below is an
                    // error. For example, "Smith & Co" fails on the ampersand, while line breaks
                    // in a message pass because they count as whitespace.
                    Regex IsAlphaNumericRegex = new Regex(@"[^0-9A-Za-z/?(),.:'+\-\s]", RegexOptions.Compiled);

                    // Only keys present in TblBankFields are checked, so a listed column missing
                    // from the bank fields is never tested, and blank values are skipped.
                    foreach (string key in TblBankFields.Keys)
                    {
                        switch (key)
                        {
                            case "Template ID":
                            case "Transaction Reference":
                            case "Beneficiary":
                            case "Beneficiary Address":
                            case "Beneficiary Account":
                            case "Beneficiary Bank Name":
                            case "Beneficiary Branch":
                            case "Beneficiary Bank Address":
                            case "Contract No":
                            case "Other Banks' Charge":
                            case "Orderer":
                            case "Message to Bank":
                            case "Message to Beneficiary":
                            case "Security Group":
                                if (drow[key].ToString().Trim().Length > 0 && IsAlphaNumericRegex.IsMatch(drow[key].ToString()))
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = key;
                                    err.ColumnOrdinalNo = _PreviewTable.Columns[key].Ordinal + 1;
                                    err.Description = string.Format("Record: {0} Field: '{1}' contains invalid characters.", iRecordNo + 1, key);
                                    err.RecordNo = iRecordNo + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                                break;
                        }
                    }
                    #endregion

                    iRecordNo += 1;
                }
            }
            catch (Exception ex)
            {
                // Any exception during checking, such as a missing column, is rethrown as a plain
                // Exception, and the errors already added stay in _ValidationErrors.
                throw new Exception(@"Error on Validation : " + ex.Message.ToString());
            }
        }
        #endregion

        #region "GenerateSectorSelection"

        /// <summary>
        /// Fills a blank Funds Transfer Type using lists of the bank's own names, branches and
        /// addresses and of local currencies, each held as a '|'-separated BankSampleValue string.
        /// It runs only when the bank fields include "Funds Transfer Type" and at least one of the
        /// bank-name and branch-name fields. Rows that already have a type are left alone.
        /// </summary>
        protected override void GenerateSectorSelection()
        {
            try
            {
                if ((TblBankFields.ContainsKey("ZALVALIX Bank Name") || TblBankFields.ContainsKey("ZALVALIX Branch Name")) && TblBankFields.ContainsKey("Funds Transfer Type"))
                {
                    // Each list starts as the split of an empty literal, so every lookup below has
                    // an array even when a field is absent or has no sample value.
                    string[] arrZALVALIXBankName = "".Split('|');
                    string[] arrZALVALIXBranchName = "".Split('|');
                    string[] arrZALVALIXAddress = "".Split('|');
                    string[] arrLocalCurrency = "".Split('|');

                    if (TblBankFields.ContainsKey("ZALVALIX Bank Name"))
                    {
                        if (TblBankFields["ZALVALIX Bank Name"].BankSampleValue != null)
                        {
                            arrZALVALIXBankName = TblBankFields["ZALVALIX Bank Name"].BankSampleValue.Split('|');
                            // Each list is sorted before the lookups, which treat any result of
                            // zero or more from BinarySearchCI as found.
                            Array.Sort(arrZALVALIXBankName);
                        }
                    }
                    if (TblBankFields.ContainsKey("ZALVALIX Branch Name"))
                    {
                        if (TblBankFields["ZALVALIX Branch Name"].BankSampleValue != null)
                        {
                            arrZALVALIXBranchName = TblBankFields["ZALVALIX Branch Name"].BankSampleValue.Split('|');
                            Array.Sort(arrZALVALIXBranchName);
                        }
                    }
                    if (TblBankFields.ContainsKey("ZALVALIX Address"))
                    {
                        if (TblBankFields["ZALVALIX Address"].BankSampleValue != null)
                        {
                            arrZALVALIXAddress = TblBankFields["ZALVALIX Address"].BankSampleValue.Split('|');
                            Array.Sort(arrZALVALIXAddress);
                        }
                    }
                    if (TblBankFields.ContainsKey("Local Currency"))
                    {
                        if (TblBankFields["Local Currency"].BankSampleValue != null)
                        {
                            arrLocalCurrency = TblBankFields["Local Currency"].BankSampleValue.Split('|');
                            Array.Sort(arrLocalCurrency);
                        }
                    }

                    foreach (DataRow dRow in _PreviewTable.Rows)
                    {
                        if (dRow["Funds Transfer Type"].ToString() == "")
                        {
                            bool bBTMUBANK = false, bBranchName = false, bAddress = false, bLocalCurrency = false;

                            bBTMUBANK = (HelperModule.BinarySearchCI(arrZALVALIXBankName, dRow["Beneficiary Bank Name"].ToString()) >= 0);
                            bBranchName = (HelperModule.BinarySearchCI(arrZALVALIXBranchName, dRow["Beneficiary Branch"].ToString()) >= 0);
                            bAddress = (HelperModule.BinarySearchCI(arrZALVALIXAddress, dRow["Beneficiary Bank Address"].ToString()) >= 0);

                            // For a blank type, a found bank name plus a found branch or address
                            // gives Book Transfer; otherwise a local currency plus a found address
                            // gives CHATS, and anything else gives Foreign Remittance. For
                            // example, a known bank name and address with an unknown branch gives
                            // Book Transfer, while an unknown bank name with a known address and a
                            // local currency gives CHATS.
                            if (bBTMUBANK && (bBranchName || bAddress))
                            {
                                dRow["Funds Transfer Type"] = "Book Transfer";
                            }
                            else
                            {
                                bLocalCurrency = (HelperModule.BinarySearchCI(arrLocalCurrency, dRow["Settlement Currency"].ToString()) >= 0);
                                dRow["Funds Transfer Type"] = (bLocalCurrency && bAddress ? "CHATS" : "Foreign Remittance");
                            }
                        }
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a plain Exception with a prefixed message, without the
                // original as inner exception.
                throw new Exception(@"Error on generating Funds Transfer Type : " + ex.Message.ToString());
            }
        }
        #endregion
    }
}
