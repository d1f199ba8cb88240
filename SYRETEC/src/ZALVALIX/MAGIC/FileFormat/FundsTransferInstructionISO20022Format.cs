/*
 * Takes preview rows of funds transfer instructions held in _PreviewTable and turns them into a
 * delimited text file plus a companion checksum file. GenerateOutputFormat or
 * GenerateOutputFormat1 first normalises currency codes and amount decimals and fills a blank
 * charge account. Validate then walks every row and appends FileFormatError entries instead of
 * throwing, using lookups in the CountryCode, AccountCcyMapping, BOCCode and ISOCode tables
 * through HelperModule.QueryTable. GenerateConsolidatedData can group rows, repack Message to
 * Beneficiary and rerun the whole validation chain on the grouped rows. GenerateFile writes the
 * rows in TblBankFields key order and stores a CRC-32 of the saved text as ten decimal digits. All
 * these steps read and change the shared _PreviewTable, _ValidationErrors, _ErrorAtMandatoryField
 * and TblBankFields from the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common.Security;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    /// <summary>
    /// The FTI ISO 20022 file format: validates the preview rows against the bank rules, groups
    /// them when asked, and writes the delimited output plus a ten-digit CRC-32 checksum file.
    /// </summary>
    public class FundsTransferInstructionISO20022Format : BaseFileFormat
    {
        #region Properties

        /// <summary>
        /// Handed to the base class through the AmountFieldName override below. Many methods in
        /// this class also index the column with the literal text "Transaction Amount", so the two
        /// spellings must stay identical or the lookups will disagree.
        /// </summary>
        private static string _amountFieldName = "Transaction Amount";

        /// <summary>
        /// Column names must match the preview table exactly, including the odd spacing in "City/
        /// Town", because the validation looks columns up by name.
        /// </summary>
        private static string[] _editableFields = new string[] { "Template Name", "Security Group", "Orderer", "Settlement Account", "Payment Mode", "Value Date", "Transaction Currency", "Transaction Amount", "Charge Borne By", "Charge Account", "End to End Identification / Customer Reference (BT)", "Purpose of Remittance - ISO code", "Purpose of Remittance - Contents", "Beneficiary ID", "Beneficiary Name / Beneficiary Name and Address Line 1 and 2 (BT)", "Beneficiary account no", "Beneficiary City/ Town Name / Beneficiary Name and Address Line 4 (BT)", "Beneficiary Country", "Beneficiary LEI", "Beneficiary Department", "Beneficiary Sub Department", "Beneficiary Street Name / Benefificary Name and Address Line 3 (BT)", "Beneficiary Building Number", "Beneficiary Building Name", "Beneficiary Floor", "Beneficiary Post Box", "Beneficiary Room", "Beneficiary Post Code", "Beneficiary Town Location Name", "Beneficiary District Name", "Beneficiary Country Sub Division", "Beneficiary Country of Residence", "Option 1", "Option 2", "Beneficiary Bank BIC", "Beneficiary Bank Name", "Beneficiary Bank City/ Town Name", "Beneficiary Bank Country", "Beneficiary Bank LEI", "Beneficiary Bank Department", "Beneficiary Bank Sub Department", "Beneficiary Bank Street Name", "Beneficiary Bank Building Number", "Beneficiary Bank Building Name", "Beneficiary Bank Floor", "Beneficiary Bank Post Box", "Beneficiary Bank Room", "Beneficiary Bank Post Code", "Beneficiary Bank Town Location Name", "Beneficiary Bank District Name", "Beneficiary Bank Country Sub Division", "Option 3", "Option 4", "Message to Beneficiary", "Instruction to Debtor Agent", "Email address", "Notification Detail", "Exchange Method", "Contract No", "Internal Remarks", "Intermediary Bank BIC", "Intermediary Bank Name", "Intermediary Bank City/ Town Name", "Intermediary Bank Country", "Intermediary Bank Department", "Intermediary Bank Sub Department", "Intermediary Bank Street Name", "Intermediary Bank Building Number", "Intermediary Bank Building Name", "Intermediary Bank Floor", "Intermediary Bank Post Box", "Intermediary Bank Room", "Intermediary Bank Post Code", "Intermediary Bank Town Location Name", "Intermediary Bank District Name", "Intermediary Bank Country Sub Division", "Option 5", "Option 6", "Ultimate Debtor Name", "Ultimate Debtor City/ Town Name", "Ultimate Debtor Country", "Ultimate Debtor LEI", "Ultimate Debtor Department", "Ultimate Debtor Sub Department", "Ultimate Debtor Street Name", "Ultimate Debtor Building Number", "Ultimate Debtor Building Name", "Ultimate Debtor Floor", "Ultimate Debtor Post Box", "Ultimate Debtor Room", "Ultimate Debtor Post Code", "Ultimate Debtor Town Location Name", "Ultimate Debtor District Name", "Ultimate Debtor Country Sub Division", "Ultimate Debtor Country of Residence", "Option 7", "Option 8", "Ultimate Creditor Name", "Ultimate Creditor City/ Town Name", "Ultimate Creditor Country", "Ultimate Creditor LEI", "Ultimate Creditor Department", "Ultimate Creditor Sub Department", "Ultimate Creditor Street Name", "Ultimate Creditor Building Number", "Ultimate Creditor Building Name", "Ultimate Creditor Floor", "Ultimate Creditor Post Box", "Ultimate Creditor Room", "Ultimate Creditor Post Code", "Ultimate Creditor Town Location Name", "Ultimate Creditor District Name", "Ultimate Creditor Country Sub Division", "Ultimate Creditor Country of Residence", "Option 9", "Option 10", "Information to Debtor Agent 1", "Information to Debtor Agent 2", "Information to Debtor Agent 3", "Information to Debtor Agent 4", "Information to Debtor Agent 5", "Information to Debtor Agent 6", "Information to Debtor Agent 7", "Information to Debtor Agent 8", "Information to Debtor Agent 9", "Information to Debtor Agent 10", "Information to Creditor Agent 1", "Information to Creditor Agent 2", "Information to Creditor Agent 3", "Information to Creditor Agent 4", "Information to Creditor Agent 5", "Information to Creditor Agent 6", "Information to Creditor Agent 7", "Information to Creditor Agent 8", "Information to Creditor Agent 9", "Information to Creditor Agent 10" };

        /// <summary>
        /// Static and public, so the list can be read without an instance. The getter hands out the
        /// array itself, not a copy, so a caller that writes into one of its elements changes the
        /// list seen by every user of this class.
        /// </summary>
        public static string[] EditableFields
        {
            get
            {
                return _editableFields;
            }
        }

        /// <summary>
        /// These six column names are returned by the AutoTrimmableFields override. The list is
        /// shared by all instances because the field is static.
        /// </summary>
        private static string[] _autoTrimmableFields = new string[] { "Template Name", "Value Date", "Charge Account", "Exchange Method", "Orderer", "Message to Beneficiary" };

        /// <summary>
        /// The same list is used both for grouping and for reference fields.
        /// </summary>
        private static string[] _validgroupbyFields = new string[] { "Template Name", "Value Date", "Transaction Currency", "Transaction Amount", "Beneficiary account no", "Beneficiary Bank Name", "Settlement Account", "Charge Account", "Exchange Method", "Contract No", "Orderer", "Message to Beneficiary" };

        /// <summary>
        /// ValidGroupByFields and ValidReferenceFields return the very same array instance. Any
        /// column allowed for grouping is therefore also allowed as a reference field, and a change
        /// to one list is a change to both.
        /// </summary>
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

        /// <summary>
        /// This name is also compared in GenerateFile to decide that no header line is written.
        /// </summary>
        public const string OutputFormatString = "FTI ACMS ISO20022";

        /// <summary>
        /// Returns the public constant, so the name reported to the base class and the name
        /// GenerateFile compares with the template's OutputFormat can never drift apart.
        /// </summary>
        protected override string FileFormatName
        {
            get
            {
                return OutputFormatString;
            }
        }

        #endregion

        #region Methods

        #region Overridable Methods

        /// <summary>
        /// The single chosen ValueDate overwrites Value Date on every preview row.
        /// </summary>
        protected override void ApplyValueDate()
        {
            try
            {
                // Every row is overwritten, including rows that already carried a date of their
                // own; the loop never reads the old value before replacing it.
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    // The bank's date format uses upper-case day and year letters, such as
                    // "DD/MM/YYYY". .NET needs lower case for these, so the pattern becomes
                    // "dd/MM/yyyy". Month letters are left alone, since lower-case "mm" means
                    // minutes. The en-US culture fixes month names and digits whatever the machine
                    // locale is.
                    dr["Value Date"] = ValueDate.ToString(TblBankFields["Value Date"].DateFormat.Replace("D", "d").Replace("Y", "y"), HelperModule.enUSCulture);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the loop, such as a missing column or a missing date format,
                // is rewrapped as a MagicException that keeps only the inner message text, so the
                // original exception and its stack trace are not passed on.
                throw new MagicException(string.Format("Error on Applying Value Date: {0}", ex.Message));
            }
        }

        /// <summary>
        /// The lists are parameters passed by value and then handed on by ref to the helper calls.
        /// The helpers may replace the local references, but the caller's own variables are not
        /// affected, because the parameters of this method are not ref themselves.
        /// </summary>
        public override void GenerateConsolidatedData(List<string> _groupByFields, List<string> _referenceFields, List<string> _appendText)
        {
            // Without group-by fields the preview table is left as it is, and none of the
            // re-validation below runs.
            if (_groupByFields.Count == 0)
            {
                return;
            }

            // i is the 1-based record number used in the amount error messages. It is increased
            // before each row is tested, so the first row is reported as record 1.
            int i = 0;

            // Every amount must parse as a decimal before any grouping starts, so a bad value is
            // reported with its record number instead of failing inside the grouping. The record
            // number counts from 1.
            foreach (DataRow dr in _PreviewTable.Rows)
            {
                i += 1;
                if (dr["Transaction Amount"] == null)
                {
                    throw new MagicException(string.Format(MsgReader.GetString("E09030200"), "Record ", i, "Transaction Amount"));
                }
                // An empty cell reads back as DBNull.Value, whose ToString is an empty string.
                // Such a row therefore reaches the TryParse test below and is reported with
                // E09030020 rather than with the null message above.
                string strValue = dr["Transaction Amount"].ToString();
                decimal d;
                // Check if value is decimal
                if (!decimal.TryParse(strValue, out d))
                {
                    // The first amount that fails to parse throws at once, so only one bad record
                    // is reported per call and no grouping is attempted at all.
                    throw new MagicException(string.Format(MsgReader.GetString("E09030020"), "Record ", i, "Transaction Amount"));
                }
            }

            //validate if there is any duplicated values in groupby and reference fields
            ValidateGroupByAndReferenceFields(ref _groupByFields, ref _referenceFields);

            DataSetHelper dsHelper = new DataSetHelper();
            DataSet ds = new DataSet("PreviewDataSet");

            try
            {
                ds.Tables.Add(_PreviewTable.Copy());
                dsHelper.ds = ds;
                // The grouping works on a copy inside a new DataSet, so _PreviewTable is not
                // changed until grouping has fully succeeded. "Transaction Amount" is passed as
                // the amount column of the grouped output.
                DataTable dtPreview = dsHelper.SelectGroupByInto3("output", ds.Tables[0], ref _groupByFields, ref _referenceFields, ref _appendText, "Transaction Amount");

                // The count is stored as soon as grouping succeeds and before the message
                // repacking and revalidation run. If one of those later steps throws, this count
                // has already changed even though _PreviewTable may not have been replaced yet.
                _consolidatedRecordCount = dtPreview.Rows.Count;

                // Each grouped row's Message to Beneficiary is rebuilt into short lines. The text
                // is first cut at every comma, then each piece is broken into words, and the words
                // are packed greedily into lines of at most 35 characters.
                foreach (DataRow dr in dtPreview.Rows)
                {
                    //hack for message to beneficiary trim character count <= 35

                    string[] mbTmp = dr["Message to Beneficiary"].ToString().Split(',');
                    // Collects every word from every comma piece in order. Double spaces inside a
                    // piece produce empty words here, because Split on a single space keeps empty
                    // entries; each empty word later adds one extra space when lines are joined.
                    List<string> mbwithoutCommaList = new List<string>();
                    foreach (string mb in mbTmp)
                    {
                        // Line breaks inside a piece become spaces, so words are packed afresh.
                        // The comma appended here puts the separator back onto the last word of
                        // each piece, e.g. "Invoice 123" becomes the words "Invoice" and "123,". A
                        // piece that starts with a space yields an empty first word, which later
                        // adds one extra space when joined.
                        string[] mbTmpWithoutComma = (mb.Replace(Environment.NewLine, " ").Replace("\n", " ") + ",").Split(' ');

                        // Example: the message "Pay inv 1,Thanks" is cut into the pieces "Pay inv
                        // 1" and "Thanks", which give the words "Pay", "inv", "1," and "Thanks,"
                        // in that order, each piece's last word carrying the comma back.
                        for (int x = 0; x < mbTmpWithoutComma.Length; x++)
                        {
                            string mbTmpwithoutBreakChar = mbTmpWithoutComma[x];
                            mbwithoutCommaList.Add(mbTmpwithoutBreakChar);
                        }
                    }
                    // mbTrimList gathers finished lines and textTrimStr holds the line being
                    // built. isStart is true only until the very first word of the whole message
                    // is placed; after that every new line begins in the overflow branch below.
                    List<string> mbTrimList = new List<string>();
                    string textTrimStr = string.Empty;
                    bool isStart = true;

                    // Example with a 20-character word followed by a 14-character word: 0 + 20 is
                    // at most 34, so the line becomes the first word; then 20 + 14 = 34, still
                    // allowed, giving 20 + 1 + 14 = 35 characters. A following 5-character word
                    // gives 35 + 5 > 34, so that 35-character line is closed and the 5-character
                    // word starts the next.
                    foreach (string trim in mbwithoutCommaList)
                    {
                        // Words are packed greedily. A word joins the current line while the line
                        // length plus the word length is at most 34; with the joining space this
                        // keeps a line at 35 characters or fewer. The first word on a line is
                        // always accepted whatever its size, so a single word longer than the
                        // limit is kept whole, not split.
                        if ((textTrimStr.Length + trim.Length) <= 34)
                        {
                            if (isStart)
                            {
                                textTrimStr = trim;
                                isStart = false;
                            }
                            else
                            {
                                textTrimStr = textTrimStr + " " + trim;
                            }
                        }
                        else if (isStart)
                        {
                            // Reached only when the very first word is longer than 34 characters.
                            // That word becomes the first line as it is, without being split.
                            textTrimStr = trim;
                            isStart = false;
                        }
                        else
                        {
                            // A word that does not fit closes the current line and starts the next
                            // one.
                            mbTrimList.Add(textTrimStr);
                            textTrimStr = trim;
                        }
                    }
                    // The last partly filled line is kept here, since the loop only adds a line
                    // when a later word overflows it.
                    mbTrimList.Add(textTrimStr);

                    // if trim more than 4 list, system will remove extra
                    if (mbTrimList.Count > 4)
                    {
                        for (int i2 = mbTrimList.Count - 1; i2 >= 3; i2--)
                        {
                            mbTrimList.RemoveAt(i2);
                        }
                    }

                    // Example: the words "Pay", "inv", "1," and "Thanks," all fit on one line,
                    // "Pay inv 1, Thanks,", and removing the final comma below leaves "Pay inv 1,
                    // Thanks".
                    string[] adjMBAry = mbTrimList.ToArray();
                    // Lines are joined with a bare "\n", not Environment.NewLine.
                    string adjMB = string.Join("\n", adjMBAry);
                    // The last character removed here is the comma that line 148 appended after
                    // the final piece. This keeps the written text from ending in a stray comma.
                    // An empty result is left as it is.
                    if (adjMB.EndsWith(",")) adjMB = adjMB.Substring(0, adjMB.Length - 1);
                    // The repacked text goes into the grouped table, which becomes _PreviewTable
                    // below, so the formatting and every check that runs afterwards sees the new
                    // line breaks rather than the grouped text.
                    dr["Message to Beneficiary"] = adjMB;
                }

                // The grouped rows replace the preview rows. Rows from before consolidation no
                // longer exist after this, so the record numbers in later errors refer to
                // consolidated rows.
                _PreviewTable.Rows.Clear();
                // DefaultView.ToTable copies the rows through the view, in the view's order, into
                // a new table that replaces the field. The old table object was emptied just
                // before, so any other reference still holding it sees no rows.
                _PreviewTable = dtPreview.DefaultView.ToTable();

                // Old errors are cleared first, so they never point at rows that no longer exist.
                // The whole chain then runs again on the consolidated data: format first, then
                // length, mandatory-field, business-rule and conversion checks. Formatting must
                // come first because the later checks read the formatted amounts.
                ValidationErrors.Clear();
                FormatOutput();
                ValidateDataLength();
                ValidateMandatoryFields();
                Validate();
                // ConversionValidation runs last, after Validate has already rewritten amounts to
                // their required number of decimal places, so it reads those rewritten values.
                ConversionValidation();
            }
            catch (Exception ex)
            {
                // Any failure, including a MagicException with its coded message, is rethrown as a
                // plain Exception with a prefix. Callers therefore only see the message text.
                throw new Exception("Error while consolidating records: " + ex.Message.ToString());
            }
        }

        //To create final output file
        public override bool GenerateFile(string _userName, string _sourceFile, string _outputFile, object _objMaster)
        {
            // The whole file text is built in memory in strData, saved, read back from disk for
            // the checksum, and then the checksum is saved beside it. j counts written rows so
            // that the last row can be written without a trailing line break.
            string strData = string.Empty;
            string strDatawithCrc = string.Empty;
            int j = 0;
            string strColumns = string.Empty;
            string strSample = string.Empty;
            // Holds the trimmed enclosure character, or an empty string when the template sets
            // none; it decides below whether each value is wrapped.
            string CTMEnclose;
            Regex regexItem = new Regex("[^0-9]", RegexOptions.Compiled);
            bool isCrc32 = false;
            bool textCrc32Ok = !isCrc32;
            try
            {
                // The type must match exactly, so a subclass of MasterTemplateNonFixed is rejected
                // too.
                if (_objMaster.GetType() != typeof(MasterTemplateNonFixed))
                {
                    throw new Exception("Invalid master Template");
                }

                // From here on the template supplies two things: the enclosure character for data
                // values and the output format name that decides whether a header line is written.
                MasterTemplateNonFixed objMaster = (MasterTemplateNonFixed)_objMaster;

                //
                //Add Headers
                //
                foreach (DataColumn dc in _PreviewTable.Columns)
                {
                    // The header skips this column by comparing in upper case, so any spelling of
                    // "Consolidate Field" is left out; the data loop below skips only the exact
                    // key "Consolidate Field".
                    if (!dc.ColumnName.ToUpper().Equals("CONSOLIDATE FIELD"))
                    {
                        // Header names are always wrapped in double quotes, whatever enclosure
                        // character the template sets. Example: columns A and B give "A","B", with
                        // a trailing comma that is removed next.
                        strColumns += "\"" + dc.ColumnName + "\",";
                    }
                }

                // Removes the comma after the last header. If no column was added, LastIndexOf
                // returns -1 and Remove throws, which is caught and rethrown below.
                string strHeaders = strColumns.Remove(strColumns.LastIndexOf(","), 1);

                // When the template gives an enclosure character it is trimmed before use;
                // otherwise values are written bare and separated by commas only.
                if (HelperModule.IsNothingOrEmptyString(objMaster.EnclosureCharacter) == false)
                {
                    CTMEnclose = objMaster.EnclosureCharacter.Trim();
                }
                else
                {
                    CTMEnclose = "";
                }

                // Each preview row becomes one output line, built field by field in the order of
                // TblBankFields keys.
                foreach (DataRow row in _PreviewTable.Rows)
                {
                    string strRow = null; // null until the first field is written, so empty first fields keep their commas
                    // Output values follow the key order of TblBankFields, while the header line
                    // follows the preview table's column order. Only fields whose Detail is not
                    // "NO" are written.
                    foreach (string key in TblBankFields.Keys)
                    {
                        // Detail is compared in upper case, so "No", "no" and "NO" all suppress
                        // the field; any other text, including an empty string, lets it be
                        // written.
                        if (TblBankFields[key].Detail.ToUpper() != "NO")
                        {
                            // The padding below writes the new text back into the _PreviewTable
                            // cell itself, so after GenerateFile has run the table keeps the
                            // padded amount.
                            if (key.ToUpper() == "Transaction Amount".ToUpper())
                            {
                                // The amount is padded once more before writing: KWD to three
                                // decimals and others to two, only when it has fewer places.
                                decimal dblAmount = Convert.ToDecimal(row["Transaction Amount"].ToString());
                                if (row["Transaction Currency"].ToString().ToUpper() == "KWD")
                                {
                                    //###########0.000
                                    if (NumberOfDecimalPlaces(row["Transaction Amount"].ToString()) < 3)
                                    {
                                        row["Transaction Amount"] = dblAmount.ToString("###########0.000");
                                    }
                                }
                                else
                                {
                                    //###########0.00
                                    if (NumberOfDecimalPlaces(row["Transaction Amount"].ToString()) < 2)
                                    {
                                        row["Transaction Amount"] = dblAmount.ToString("###########0.00");
                                    }
                                }
                            }

                            // The Consolidate Field column is left out of the data rows, as it is
                            // from the header.
                            if (!key.Equals("Consolidate Field"))
                            {
                                // Without an enclosure character the values are joined by bare
                                // commas; with one, each value is wrapped in it.
                                if (string.Compare(CTMEnclose.Trim(), string.Empty, false) == 0)
                                {
                                    // Concatenating a null string with text yields the text alone,
                                    // so the first value needs no special handling; every later
                                    // value gets a leading comma.
                                    strRow = strRow != null ? strRow + "," + row[key].ToString() : strRow + row[key].ToString();
                                }
                                else
                                {
                                    if (strRow == null)
                                    {
                                        // Example with the enclosure character '"' and the values
                                        // A and B: the finished row reads "A","B", each value
                                        // wrapped on both sides and the wrapped values joined by
                                        // commas.
                                        strRow = strRow + CTMEnclose + row[key].ToString() + CTMEnclose;
                                    }
                                    else
                                    {
                                        strRow = strRow + "," + CTMEnclose + row[key].ToString() + CTMEnclose;
                                    }
                                }
                            }
                        }
                    }

                    // Rows are separated by CRLF, and the last row has no line break after it.
                    strData = j == _PreviewTable.Rows.Count - 1 ? strData + strRow : strData + strRow + "\r\n";
                    j += 1;
                }

                // The header line is added only when the template's output format is not this
                // format's own name. This format's files carry data rows only.
                if (!objMaster.OutputFormat.Equals(OutputFormatString))
                {
                    strData = strHeaders + "\r\n" + strData;
                }

                //
                //Save output file to text file
                bool bReturn = SaveTextToFile(ref strData, _outputFile);

                // FHK_CRC32 supplies the per-character update step; the start value and the final
                // XOR are applied here in this method, around the read loop.
                FHK_CRC32 theCrc32Service = new FHK_CRC32();
                // The register starts at all ones and is XORed with all ones again after the loop.
                // This is the usual CRC-32 pre- and post-conditioning; dropping either step gives
                // a different value from the one the receiver expects.
                ulong theCrcComputed = 0xFFFFFFFFUL;
                // The output file is opened again by its path after saving. FileMode.Open throws
                // if the file does not exist, and that failure is reported through the catch
                // below.
                using (FileStream theFile = File.Open(_outputFile, FileMode.Open))
                {
                    StreamReader theReader = new StreamReader(theFile);
                    // Peek returns -1 at the end of the stream, so the loop stops right after the
                    // last decoded character has been fed into the checksum.
                    while (theReader.Peek() >= 0)
                    {
                        // The checksum is taken over the characters read back from the saved file,
                        // not over strData in memory, so it covers exactly what SaveTextToFile
                        // wrote after the StreamReader decodes it. Each char goes through
                        // update_crc_32 one at a time, so multi-byte text is hashed as decoded
                        // characters, not raw bytes.
                        theCrcComputed = theCrc32Service.update_crc_32(theCrcComputed, Convert.ToChar(theReader.Read()));
                    }
                    theReader.Close();
                    theFile.Close();
                }
                // Example: if the register ends at 0xEDCBA987, XOR with all ones gives 0x12345678,
                // which is 305419896 in decimal and is the value formatted below.
                ulong text01 = theCrcComputed ^ 0xFFFFFFFFUL;
                // The checksum file name is made by dropping the last four characters of the
                // output path and adding ".txt". This assumes a dot plus a three-letter extension,
                // so "out.csv" gives "out.txt". A path with a longer or missing extension loses
                // other characters instead.
                _outputFile = _outputFile.Remove(_outputFile.Length - 4, 4) + ".txt";
                // The CRC is written as a zero-padded decimal of ten digits, not as hex. The
                // largest 32-bit value, 4294967295, has exactly ten digits, so nothing is ever cut
                // off. For example 305419896 is written as "0305419896".
                string strDatacrc32 = text01.ToString("0000000000");
                // strDatacrc32 holds just the ten digits with no line break, and it is saved
                // through the same SaveTextToFile helper used for the data file.
                bool bReturncrc32 = SaveTextToFile(ref strDatacrc32, _outputFile);
                // The single & evaluates both results. Both files have already been written by
                // this point, so the return value only reports whether both saves succeeded.
                return bReturn & bReturncrc32;
            }
            catch (Exception ex)
            {
                // Header errors, parse errors and file errors all end here; the message is
                // prefixed and the original exception type is not kept.
                throw new Exception("Error on file generation : " + ex.Message.ToString());
            }
        }

        protected override void GenerateOutputFormat()
        {
            // i is the zero-based index of the current row, raised at the start of each pass, so
            // the catch blocks report i + 1 as the record number.
            int i = -1;
            long j = 0;
            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    i += 1;

                    //To Upper
                    dr["Transaction Currency"] = dr["Transaction Currency"].ToString().ToUpper();
                    // An empty amount is skipped here; whether it is required is decided later in
                    // Validate.
                    if (dr["Transaction Amount"].ToString() != string.Empty)
                    {
                        // IsAmountInDollars comes from the data model and applies to every row
                        // alike; GenerateOutputFormat1 below is the variant that never divides.
                        if (!_DataModel.IsAmountInDollars)
                        {
                            // When the source amounts are not in whole currency units they are
                            // treated as hundredths, e.g. 12345 becomes 123.45. This happens
                            // before the currency formatting below, so a three-decimal currency
                            // gets "123.450".
                            dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()) / 100;
                        }
                        // The number of decimals depends on the currency: TND and KWD get three,
                        // TWD, JPY, KRW and VND get none, and all others get two. The format
                        // string rounds, so a value with more decimals than allowed is rounded,
                        // not rejected. For example 1234.5 in JPY is written with no decimal part.
                        switch (dr["Transaction Currency"].ToString().ToUpper())
                        {
                            // Example: 12.3456 in KWD or TND is written "12.346", because the
                            // three-decimal format rounds rather than cuts.
                            case "TND":
                            case "KWD":
                                // Need format to 3 decimal places
                                dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()).ToString("##########0.000");
                                break;
                            // Example: 99.4 in any of these four currencies is written "99", the
                            // fractional part rounded away by the format.
                            case "TWD":
                            case "JPY":
                            case "KRW":
                            case "VND":
                                // No decimal
                                dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()).ToString("##############0");
                                break;
                            // Example: 7 becomes "7.00" and 7.125 becomes "7.13", since the
                            // two-decimal format rounds to the nearest hundredth.
                            default:
                                // Need format to 2 decimal places
                                dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()).ToString("###########0.00");
                                break;
                        }
                    }

                    //
                    //The bank system involves additional mapping function to Account no. / Charge Account. When Charge Borne By = "Our" or "Sha", the default charge account should be same as Settlement account.
                    if (dr["Charge Account"].ToString().Trim() == string.Empty)
                    {
                        // Only an all-blank Charge Account is filled. The Charge Borne By test
                        // ignores case, so "our" and "Sha" also copy the settlement account, while
                        // BEN or any other value leaves the charge account empty.
                        switch (dr["Charge Borne By"].ToString().ToUpper())
                        {
                            case "OUR":
                            case "SHA":
                                // The settlement cell is assigned as it is, so an empty settlement
                                // account leaves the charge account empty as well.
                                dr["Charge Account"] = dr["Settlement Account"];
                                break;
                        }
                    }
                }
            }
            catch (ArithmeticException)
            {
                // Decimal overflow, such as an amount beyond the range of decimal, raises an
                // OverflowException, which derives from ArithmeticException, so it is reported as
                // E09030180 with the 1-based record number.
                throw new MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", (i + 1), "Transaction Amount"));
            }
            catch (FormatException)
            {
                // Text that Convert.ToDecimal cannot read, such as "12a", raises a FormatException
                // and is reported as E09030191 for that record.
                throw new MagicException(string.Format(MsgReader.GetString("E09030191"), "Record ", (i + 1), "Transaction Amount"));
            }
            catch (Exception ex)
            {
                // Anything else, such as a column missing from the preview table, becomes a plain
                // Exception with the generating prefix and no record number.
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// This does the same as GenerateOutputFormat but never divides by 100. It is for amounts
        /// that are already in whole currency units.
        /// </summary>
        protected override void GenerateOutputFormat1()
        {
            // Same zero-based row counter as in GenerateOutputFormat; the catch blocks below
            // report it as i + 1.
            int i = -1;
            long j = 0;

            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    i += 1;

                    //To Upper
                    dr["Transaction Currency"] = dr["Transaction Currency"].ToString().ToUpper();
                    // Amounts are taken as already in whole currency units. Example: 12345 in HKD
                    // becomes "12345.00" here, where GenerateOutputFormat with IsAmountInDollars
                    // false would give "123.45".
                    if (dr["Transaction Amount"].ToString() != string.Empty)
                    {
                        switch (dr["Transaction Currency"].ToString().ToUpper())
                        {
                            case "TND":
                            case "KWD":
                                // Need format to 3 decimal places
                                dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()).ToString("##########0.000");
                                break;
                            case "TWD":
                            case "JPY":
                            case "KRW":
                            case "VND":
                                // No decimal
                                dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()).ToString("##############0");
                                break;
                            default:
                                // Need format to 2 decimal places
                                dr["Transaction Amount"] = Convert.ToDecimal(dr["Transaction Amount"].ToString()).ToString("###########0.00");
                                break;
                        }
                    }

                    //
                    //The bank system involves additional mapping function to Account no. / Charge Account. When Charge Borne By = "Our" or "Sha", the default charge account should be same as Settlement account.
                    if (dr["Charge Account"].ToString().Trim() == string.Empty)
                    {
                        // As in GenerateOutputFormat, a blank charge account is filled from the
                        // settlement account when Charge Borne By is OUR or SHA in any letter
                        // case.
                        switch (dr["Charge Borne By"].ToString().ToUpper())
                        {
                            case "OUR":
                            case "SHA":
                                dr["Charge Account"] = dr["Settlement Account"];
                                break;
                        }
                    }
                }
            }
            catch (ArithmeticException)
            {
                // The same error mapping as in GenerateOutputFormat: overflow maps to E09030180
                // and unparsable text to E09030191.
                throw new MagicException(string.Format(MsgReader.GetString("E09030180"), "Record ", (i + 1), "Transaction Amount"));
            }
            catch (FormatException)
            {
                throw new MagicException(string.Format(MsgReader.GetString("E09030191"), "Record ", (i + 1), "Transaction Amount"));
            }
            catch (Exception ex)
            {
                // Other failures are rewrapped with the same prefix as in GenerateOutputFormat, so
                // callers cannot tell which of the two variants failed.
                throw new Exception("Error on generating records : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Checks each preview row against the bank rules and adds one FileFormatError per broken
        /// rule; it does not stop at the first one. Each error sets _ErrorAtMandatoryField. Rows
        /// with a Template Name only get the printable-ASCII check and the character set check; all
        /// other rules below apply only to rows without a template.
        /// </summary>
        protected override void Validate()
        {
            // err is reused for every rule, but each rule creates a fresh FileFormatError before
            // filling it, so entries already in the list are never changed.
            FileFormatError err;
            int i = 0;
            DataTable dtErrors = new DataTable();
            string sErrors = string.Empty;

            string[] checkBox = null;
            // dateNow is taken once per call, so every row is compared with the same day for the
            // Option rules; the Value Date check below reads DateTime.Today again for each row.
            DateTime dateNow = DateTime.Today;
            // The cutoff used by the Option 1 to 10 blank rule further down; it is compared only
            // with dateNow.
            DateTime dateinterfaceDateLimit = new DateTime(2026, 1, 1);
            bool isDateLimitOver = false;

            // Matches any character other than ASCII letters, digits, underscore and space, so a
            // match means the value holds something not allowed in a Security Group.
            Regex containsAlphaNumericOnly = new Regex("[^0-9a-zA-Z_ ]", RegexOptions.Compiled);
            string patternEmail = "^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\\.[a-zA-Z]{2,}$";

            i = 0;
            try
            {
                foreach (DataRow dr in _PreviewTable.Rows)
                {
                    // The name is only checked when it has non-space content. ContainsInvlidISO
                    // itself treats an empty value as invalid, so this guard keeps blank names
                    // from being flagged.
                    if (!(string.Compare(dr["Template Name"].ToString().Trim(), string.Empty, false) == 0))
                    {
                        // The name must be printable ASCII after trimming. A name with an inner
                        // tab or with any Chinese character gets E09020100.
                        if (ContainsInvlidISO(dr["Template Name"].ToString()))
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Template Name";
                            // DataColumn.Ordinal is zero-based, so adding 1 reports the first
                            // column of the preview table as column 1; every rule below does the
                            // same.
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Template Name"].Ordinal + 1;
                            err.Description = string.Format(MsgReader.GetString("E09020100"), "Record", i + 1, "Template Name");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }
                    }

                    // Everything from here to the character set check applies only to rows with an
                    // empty Template Name. The empty check here is exact, while the one above
                    // trims, so a name made only of spaces skips both blocks.
                    if (dr["Template Name"].ToString() == "")
                    {
                        //
                        //Mandatory Field Not Provided
                        //
                        //Security Group

                        if (!(string.Compare(dr["Security Group"].ToString().Trim(), string.Empty, false) == 0))
                        {
                            // Security Group may hold only letters, digits, underscore and space.
                            // The exact values "N/A" and "n/a" are the only exceptions, since they
                            // contain a slash.
                            if (containsAlphaNumericOnly.IsMatch(dr["Security Group"].ToString()))
                            {
                                // The exception is an exact match: "N/A" and "n/a" pass, while
                                // "N/a" or " N/A" are reported, because they still contain the
                                // slash and differ from both allowed values.
                                if (!(dr["Security Group"].ToString() == "N/A") && !(dr["Security Group"].ToString() == "n/a"))
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Security Group";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Security Group"].Ordinal + 1;
                                    err.Description = string.Format(MsgReader.GetString("E09060020"), "Record", i + 1, "Security Group");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        // Text with any Chinese character gets a limit of 7 characters per line
                        // instead of 35.
                        int intOrderLength = 35;
                        // The Chinese test looks at the whole Orderer text, so one such character
                        // anywhere lowers the limit to 7 for every line of it.
                        if (IsContainsChinese(dr["Orderer"].ToString()))
                        {
                            intOrderLength = 7;
                        }

                        // The Orderer limits apply only to Book Transfer, matched without regard
                        // to case: at most two lines, each within the limit. A value without line
                        // breaks is checked as one line.
                        if (dr["Payment Mode"].ToString().ToLower() == "book transfer")
                        {
                            // A blank or space-only Orderer is not measured at all; only filled
                            // values are checked against the line rules.
                            if (!(string.Compare(dr["Orderer"].ToString().Trim(), string.Empty, false) == 0))
                            {
                                bool orderListInv = false;
                                if (isMultLine(dr["Orderer"].ToString()))
                                {
                                    //validate by split with \r\n \r \n
                                    string orderListOfString = MultLineReplace(dr["Orderer"].ToString());
                                    // The split is on the two-character text backslash-n that
                                    // MultLineReplace produced, not on a real newline. For example
                                    // "ABC\r\nDEF" becomes "ABC\\nDEF" and then ["ABC", "DEF"].
                                    string[] orderListOfStringArray = orderListOfString.Split(new[] { "\\n" }, StringSplitOptions.None);

                                    // Example: "A\nB\nC" splits into three parts and fails
                                    // whatever the line lengths; "A\nB" passes as long as both
                                    // parts stay within the limit.
                                    if (orderListOfStringArray.Length > 2)
                                    {
                                        orderListInv = true;
                                    }
                                    else if (orderListOfStringArray.Length >= 1)
                                    {
                                        short countSub = 0;

                                        // The loop stops at the first part over the limit, because
                                        // one error for the field is all that is reported.
                                        while (!orderListInv && countSub < orderListOfStringArray.Length)
                                        {
                                            if (orderListOfStringArray[countSub].Length > intOrderLength)
                                            {
                                                orderListInv = true;
                                            }
                                            countSub += 1;
                                        }
                                    }
                                }
                                else
                                {
                                    // A single-line Orderer of 36 plain characters fails, and so
                                    // does one of 8 characters when a Chinese character is
                                    // present.
                                    if (dr["Orderer"].ToString().Length > intOrderLength)
                                    {
                                        orderListInv = true;
                                    }
                                }

                                if (orderListInv)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Orderer";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Orderer"].Ordinal + 1;
                                    // The message always says "2 lines" together with the limit
                                    // that applied, such as "2 lines of 7 characters" for Chinese
                                    // text.
                                    err.Description = string.Format(MsgReader.GetString("E09020040"), "Record", i + 1, "Orderer",
                                                  "2 lines of " + intOrderLength.ToString() + " characters");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        if (dr["Settlement Account"].ToString() != "")
                        {
                            // An empty Settlement Account skips this lookup, so this method raises
                            // no error for a missing settlement account.
                            if (!CheckValidCcyAccount(dr["Settlement Account"].ToString()))
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Settlement Account";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Settlement Account"].Ordinal + 1;
                                err.Description = string.Format("{0}: {1} Field: '{2}' Please make sure the settlement account No. are valid.", "Record", i + 1, "Settlement Account");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        //Payment Mode

                        if (string.Compare(dr["Template Name"].ToString().Trim(), string.Empty, false) == 0 && string.Compare(dr["Payment Mode"].ToString().Trim(), string.Empty, false) == 0)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Payment Mode";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Payment Mode"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' Payment Mode is mandatory if template name is not provided.", "Record", i + 1, "Payment Mode");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        if (!(string.Compare(dr["Payment Mode"].ToString().Trim(), string.Empty, false) == 0))
                        {
                            // The mode is matched after lower-casing and trimming, so any spelling
                            // of the three modes passes. Several later checks compare Payment Mode
                            // case-sensitively with "Book Transfer". Only that exact spelling
                            // takes their book-transfer branch there.
                            switch (dr["Payment Mode"].ToString().ToLower().Trim())
                            {
                                case "fr iso20022":
                                case "book transfer":
                                case "dt iso20022":
                                    break;
                                default:
                                    err = new FileFormatError();
                                    err.ColumnName = "Payment Mode";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Payment Mode"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' invaild payment mode.", "Record", i + 1, "Payment Mode");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                    break;
                            }
                        }

                        // dtTmp starts at DateTime.MinValue and receives the parsed date through
                        // the ref argument of IsDateDataType.
                        DateTime dtTmp = new DateTime(0);
                        if (dr["Value Date"].ToString().Trim() != "")
                        {
                            // The date is parsed with the bank's own date format. Today is
                            // accepted, and only dates before today are rejected. Text that does
                            // not parse gives its own error.
                            if (HelperModule.IsDateDataType(dr["Value Date"].ToString().Trim(), "",
                                TblBankFields["Value Date"].DateFormat, ref dtTmp, true))
                            {
                                if (dtTmp < DateTime.Today)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Value Date";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;
                                    err.Description = string.Format("Record: {0} Field: 'Value Date' cannot be a past date.", i + 1);
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                            else
                            {
                                // Text that the bank format cannot parse, such as "tomorrow", gets
                                // this error instead of the past-date one, so one row never gets
                                // both.
                                err = new FileFormatError();
                                err.ColumnName = "Value Date";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Value Date"].Ordinal + 1;
                                err.Description = string.Format("Record: {0} Field: 'Value Date' should be a valid date.", i + 1);
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        //Transaction Currency

                        if (!(string.Compare(dr["Transaction Currency"].ToString().Trim(), string.Empty, false) == 0))
                        {
                            // For domestic transfers only HKD, USD and CNY are accepted.
                            if (dr["Payment Mode"].ToString().ToLower().Equals("dt iso20022"))
                            {
                                // The currency is compared in upper case, so "hkd" passes; rows in
                                // any other payment mode skip this currency list entirely.
                                switch (dr["Transaction Currency"].ToString().ToUpper())
                                {
                                    case "HKD":
                                    case "USD":
                                    case "CNY":
                                        break;
                                    default:
                                        err = new FileFormatError();
                                        err.ColumnName = "Transaction Currency";
                                        err.ColumnOrdinalNo = _PreviewTable.Columns["Transaction Currency"].Ordinal + 1;
                                        err.Description = string.Format("Record: {0} Field: 'Transaction Currency' is not a valid Currency for domestic transfer iso20022 payment.", i + 1);
                                        err.RecordNo = i + 1;
                                        _ValidationErrors.Add(err);
                                        _ErrorAtMandatoryField = true;
                                        break;
                                }
                            }
                        }

                        if (!(string.Compare(dr["Transaction Amount"].ToString().Trim(), string.Empty, false) == 0))
                        {
                            decimal iTmp;
                            decimal.TryParse(dr["Transaction Amount"].ToString(), out iTmp);
                            // ccy is upper-cased once here and used by the three currency branches
                            // that follow.
                            string ccy = dr["Transaction Currency"].ToString().ToUpper();
                            // A KWD or TND amount with at most three decimals is rewritten to
                            // exactly three, e.g. "5.5" becomes "5.500"; more than three
                            // decimals is an error. The value written is the one parsed by
                            // TryParse.
                            if (string.Compare(ccy, "KWD", false) == 0 || string.Compare(ccy, "TND", false) == 0)
                            {
                                if (!(NumberOfDecimalPlaces(dr["Transaction Amount"].ToString()) > 3))
                                {
                                    //###########0.000
                                    dr["Transaction Amount"] = iTmp.ToString("###########0.000");
                                }
                                else
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Transaction Amount";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Transaction Amount"].Ordinal + 1;
                                    err.Description = string.Format("Record: {0} Field: 'Transaction Amount' is not a valid format, three decimal places required.", (i + 1));
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                            else if (string.Compare(ccy, "JPY", false) == 0 || string.Compare(ccy, "KRW", false) == 0 || string.Compare(ccy, "IDR", false) == 0 || string.Compare(ccy, "ARS", false) == 0)
                            {
                                // An amount with a fractional part is reported; a whole amount
                                // such as "100.00", which GenerateOutputFormat writes for IDR and
                                // ARS, passes.
                                if (decimal.Truncate(iTmp) != iTmp)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Transaction Amount";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Transaction Amount"].Ordinal + 1;
                                    err.Description = string.Format("Record: {0} Field: 'Transaction Amount' is not a valid format, no decimal places required.", (i + 1));
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                            else
                            {
                                //###########0.00
                                if (!(NumberOfDecimalPlaces(dr["Transaction Amount"].ToString()) > 2))
                                {
                                    // Example: "10" becomes "10.00" and "10.5" becomes "10.50";
                                    // "10.555" has three places and gets the two-decimal error
                                    // instead.
                                    dr["Transaction Amount"] = iTmp.ToString("###########0.00");
                                }
                                else
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Transaction Amount";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Transaction Amount"].Ordinal + 1;
                                    err.Description = string.Format("Record: {0} Field: 'Transaction Amount' is not a valid format, two decimal places required.", (i + 1));
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                        else
                        {
                            // Template Name is known to be empty in this block, so an empty amount
                            // here always produces the mandatory error E09050010.
                            if (string.Compare(dr["Template Name"].ToString().Trim(), string.Empty, false) == 0)
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Transaction Amount";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Transaction Amount"].Ordinal + 1;
                                err.Description = string.Format(MsgReader.GetString("E09050010"), "Record", i + 1, "Transaction Amount", "'Template Name' is not provided");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        //Charge Borne By

                        if (!(string.Compare(dr["Charge Borne By"].ToString().Trim(), string.Empty, false) == 0))
                        {
                            // Only BEN, OUR and SHA are accepted, matched without regard to case.
                            // Book Transfer must leave the field empty; every other mode must fill
                            // it.
                            switch (dr["Charge Borne By"].ToString().Trim().ToUpper())
                            {
                                case "BEN":
                                case "OUR":
                                case "SHA":
                                    if (dr["Payment Mode"].ToString().Equals("Book Transfer"))
                                    {
                                        // The arguments mirror the fields set on FileFormatError
                                        // in the direct blocks: column name, 1-based ordinal,
                                        // message and 1-based record number.
                                        AddValidationError("Charge Borne By", _PreviewTable.Columns["Charge Borne By"].Ordinal + 1,
                                            string.Format("{0}: {1} Field: '{2}' Please do not input 'Charge Borne By' when payment mode equals to 'Book Transfer'.", "Record", i + 1, "Charge Borne By"),
                                            i + 1, true);
                                    }
                                    break;
                                default:
                                    err = new FileFormatError();
                                    err.ColumnName = "Charge Borne By";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Charge Borne By"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' invaild 'Charge Borne By'.", "Record", i + 1, "Charge Borne By");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                    break;
                            }
                        }
                        else
                        {
                            // An empty Charge Borne By passes only when Payment Mode is exactly
                            // "Book Transfer"; the same text in lower case is reported here.
                            if (!dr["Payment Mode"].ToString().Equals("Book Transfer"))
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Charge Borne By";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Charge Borne By"].Ordinal + 1;
                                err.Description = string.Format("{0}: {1} Field: '{2}' Please provide 'Charge Borne By' when payment mode not equals to 'Book Transfer'.", "Record", i + 1, "Charge Borne By");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        // When charge is OUR or SHA, the charge account must exist in
                        // AccountCcyMapping. When charge is BEN it must be blank. Any other Charge
                        // Borne By value has already been reported above, so it gets no check
                        // here.
                        if (dr["Charge Account"].ToString() != "")
                        {
                            // The test ignores case, as the defaulting in GenerateOutputFormat
                            // does, so an account copied there from Settlement Account is looked
                            // up in AccountCcyMapping here as well.
                            if ((dr["Charge Borne By"].ToString().ToUpper() == "OUR") || (dr["Charge Borne By"].ToString().ToUpper() == "SHA"))
                            {
                                if (!CheckValidCcyAccount(dr["Charge Account"].ToString()))
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Charge Account";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Charge Account"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' Please make sure the settlement account No. are valid.", "Record", i + 1, "Charge Account");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                            else if (dr["Charge Borne By"].ToString().ToUpper() == "BEN")
                            {
                                // A blank Charge Account together with BEN passes, because this
                                // whole block is entered only when the account is filled.
                                err = new FileFormatError();
                                err.ColumnName = "Charge Account";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Charge Account"].Ordinal + 1;
                                err.Description = string.Format("{0}: {1} Field: '{2}' must be blank when charge borne by 'BEN'.", "Record", i + 1, "Charge Account");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        if (dr["Payment Mode"].ToString().Equals("Book Transfer"))
                        {
                            // Book Transfer limits the customer reference to 16 characters; other
                            // modes get no length check here.
                            if (dr["End to End Identification / Customer Reference (BT)"].ToString().Length > 16)
                            {
                                err = new FileFormatError();
                                err.ColumnName = "End to End Identification / Customer Reference (BT)";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["End to End Identification / Customer Reference (BT)"].Ordinal + 1;
                                err.Description = string.Format(MsgReader.GetString("E09020040"), "Record", i + 1, "End to End Identification / Customer Reference (BT)",
                                "16-characters when 'Payment Mode' is 'Book Transfer'");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        // The ISO code and the free-text contents cannot both be given; when both
                        // are, each of the two fields gets its own error.
                        if (dr["Purpose of Remittance - ISO code"].ToString() != "" && dr["Purpose of Remittance - Contents"].ToString() != "")
                        {
                            AddValidationError("Purpose of Remittance - ISO code", _PreviewTable.Columns["Purpose of Remittance - ISO code"].Ordinal + 1,
                                  string.Format("{0}: {1} Field: '{2}' Only allow to input either one of 'Purpose of Remittance - ISO code' or 'Purpose of Remittance - Contents'.", "Record", i + 1, "Purpose of Remittance - ISO code"),
                                  i + 1, true);
                            AddValidationError("Purpose of Remittance - Contents", _PreviewTable.Columns["Purpose of Remittance - Contents"].Ordinal + 1,
                                  string.Format("{0}: {1} Field: '{2}' Only allow to input either one of 'Purpose of Remittance - ISO code' or 'Purpose of Remittance - Contents'.", "Record", i + 1, "Purpose of Remittance - Contents"),
                                  i + 1, true);
                        }
                        else
                        {
                            // Reached only when at most one of the two purpose fields is filled; a
                            // row with both was handled by the branch above.
                            if (!dr["Payment Mode"].ToString().Equals("Book Transfer"))
                            {
                                // Outside Book Transfer, CNY needs an ISO purpose code.
                                if (dr["Transaction Currency"].ToString().ToUpper() == "CNY" && dr["Purpose of Remittance - ISO code"].ToString() == "")
                                {
                                    AddValidationError("Purpose of Remittance - ISO Code", _PreviewTable.Columns["Purpose of Remittance - ISO code"].Ordinal + 1,
                                        string.Format("{0}: {1} Field: '{2}' is mandatory when Transaction Currency equal 'CNY'.", "Record", i + 1, "Purpose of Remittance - ISO code"),
                                        i + 1, true);
                                }
                            }

                            if (dr["Purpose of Remittance - ISO code"].ToString() != "")
                            {
                                // CNY codes are looked up in the BOCCode table and all other
                                // currencies in the ISOCode table. A failed query counts as not
                                // found.
                                if (dr["Transaction Currency"].ToString().ToUpper() == "CNY")
                                {
                                    // The code is passed exactly as entered, with no trimming, so
                                    // leading or trailing spaces become part of the lookup value.
                                    if (!CheckValidCode("BOCCode", dr["Purpose of Remittance - ISO code"].ToString()))
                                    {
                                        AddValidationError("Purpose of Remittance - ISO Code", _PreviewTable.Columns["Purpose of Remittance - ISO code"].Ordinal + 1,
                                            string.Format("{0}: {1} Field: '{2}' is not a valid BOC Code.", "Record", i + 1, "Purpose of Remittance - ISO code"),
                                            i + 1, true);
                                    }
                                }
                                else
                                {
                                    if (!CheckValidCode("ISOCode", dr["Purpose of Remittance - ISO code"].ToString()))
                                    {
                                        AddValidationError("Purpose of Remittance - ISO Code", _PreviewTable.Columns["Purpose of Remittance - ISO code"].Ordinal + 1,
                                            string.Format("{0}: {1} Field: '{2}' is not a valid ISO Code.", "Record", i + 1, "Purpose of Remittance - ISO code"),
                                            i + 1, true);
                                    }
                                }
                            }
                        }

                        // Outside Book Transfer, CNY must use the code, never free-text contents.
                        if (dr["Transaction Currency"].ToString().ToUpper().Trim() == "CNY")
                        {
                            if (!dr["Payment Mode"].ToString().Equals("Book Transfer"))
                            {
                                // A contents value made only of spaces is not reported, because it
                                // is trimmed before the comparison.
                                if (dr["Purpose of Remittance - Contents"].ToString().Trim() != "")
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Purpose of Remittance - Contents";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Purpose of Remittance - Contents"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' not allow to input '{2}' when transaction currency is CNY.", "Record", i + 1, "Purpose of Remittance - Contents");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        // All beneficiary and beneficiary bank checks are skipped when a
                        // Beneficiary ID is given, so those details come from elsewhere.
                        if (dr["Beneficiary ID"].ToString() == "")
                        {
                            if (dr["Beneficiary LEI"].ToString() != "")
                            {
                                // An LEI must be exactly 20 characters: 18 upper-case letters or
                                // digits followed by 2 digits. Lower-case input is rejected, since
                                // nothing upper-cases it first.
                                string pattern = "^[A-Z0-9]{18}[0-9]{2}$";
                                // Example: 18 letters or digits followed by two digits passes; a
                                // 19- or 21-character value fails, since the pattern is anchored
                                // at both ends.
                                if (!Regex.IsMatch(dr["Beneficiary LEI"].ToString(), pattern))
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Beneficiary LEI";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary LEI"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' Please make sure the beneficiary LEI are in correct format.", "Record", i + 1, "Beneficiary LEI");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }

                            // intOrderLength is shared with the Orderer check and is set back to
                            // 35 here before the street field is measured.
                            intOrderLength = 35;
                            // For Book Transfer this field is address line 3, limited to 35
                            // characters, or 7 when it holds Chinese characters.
                            if (IsContainsChinese(dr["Beneficiary Street Name / Benefificary Name and Address Line 3 (BT)"].ToString()))
                            {
                                intOrderLength = 7;
                            }
                            if (dr["Payment Mode"].ToString().Equals("Book Transfer"))
                            {
                                // The length is measured over the whole value, so any line breaks
                                // inside it count as characters towards the limit.
                                if (dr["Beneficiary Street Name / Benefificary Name and Address Line 3 (BT)"].ToString().Length > intOrderLength)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Beneficiary Street Name / Benefificary Name and Address Line 3 (BT)";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Street Name / Benefificary Name and Address Line 3 (BT)"].Ordinal + 1;
                                    err.Description = string.Format(MsgReader.GetString("E09020040"), "Record", i + 1, "Beneficiary Street Name / Benefificary Name and Address Line 3 (BT)",
                                    intOrderLength.ToString() + " characters");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }

                            if (!(string.Compare(dr["Beneficiary account no"].ToString().Trim(), string.Empty, false) == 0))
                            {
                                if (dr["Payment Mode"].ToString().Equals("Book Transfer"))
                                {
                                    // A Book Transfer beneficiary account must be 11, 12 or 15
                                    // characters long; other lengths are rejected.
                                    if (dr["Beneficiary account no"].ToString().Length != 11 && dr["Beneficiary account no"].ToString().Length != 12 && dr["Beneficiary account no"].ToString().Length != 15)
                                    {
                                        // Example: a 13-character account fails; the length counts
                                        // every character, so spaces or dashes inside the number
                                        // also count.
                                        err = new FileFormatError();
                                        err.ColumnName = "Beneficiary account no";
                                        err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary account no"].Ordinal + 1;
                                        err.Description = string.Format("{0}: {1} Field: '{2}' are only accept 11 / 12 / 15 characters when 'Payment Mode' is 'Book Transfer'.", "Record", i + 1, "Beneficiary account no");
                                        err.RecordNo = i + 1;
                                        _ValidationErrors.Add(err);
                                        _ErrorAtMandatoryField = true;
                                    }
                                }
                            }

                            if (!dr["Payment Mode"].ToString().Equals("Book Transfer"))
                            {
                                // Outside Book Transfer the beneficiary city is required.
                                if (dr["Beneficiary City/ Town Name / Beneficiary Name and Address Line 4 (BT)"].ToString() == "")
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Beneficiary City/ Town Name / Beneficiary Name and Address Line 4 (BT)";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary City/ Town Name / Beneficiary Name and Address Line 4 (BT)"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' are mandatory when payment mode equals to 'FR' or 'DT'.", "Record", i + 1, "Beneficiary City/ Town Name / Beneficiary Name and Address Line 4 (BT)");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }

                            // The country is required and must match the CountryCode table.
                            if (dr["Beneficiary Country"].ToString() != "")
                            {
                                // IsValidCountry trims and upper-cases the value first, so
                                // lower-case or space-padded codes can still match the table.
                                if (!IsValidCountry(dr["Beneficiary Country"].ToString()))
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Beneficiary Country";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Country"].Ordinal + 1;
                                    err.Description = string.Format(MsgReader.GetString("E09030101"), "Record", i + 1, "Beneficiary Country", "Beneficiary Country");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                            else
                            {
                                // Unlike the other country fields, this one is required whenever
                                // Beneficiary ID is empty, in every payment mode.
                                err = new FileFormatError();
                                err.ColumnName = "Beneficiary Country";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Country"].Ordinal + 1;
                                err.Description = string.Format("{0}: {1} Field: '{2}' is mandatory.", "Record", i + 1, "Beneficiary Country");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }

                            // Country of residence is optional and is looked up only when it is
                            // filled.
                            if (dr["Beneficiary Country of Residence"].ToString() != "")
                            {
                                if (!IsValidCountry(dr["Beneficiary Country of Residence"].ToString()))
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Beneficiary Country of Residence";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Country of Residence"].Ordinal + 1;
                                    err.Description = string.Format(MsgReader.GetString("E09030101"), "Record", i + 1, "Beneficiary Country of Residence", "Beneficiary Country of Residence");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }

                            // Before the fixed cutoff date the Option fields must stay blank. On
                            // or after that date these checks no longer run.
                            if (dateNow < dateinterfaceDateLimit)
                            {
                                if (dr["Option 1"].ToString() != "")
                                {
                                    if (!isDateLimitOver)
                                    {
                                        err = new FileFormatError();
                                        err.ColumnName = "Option 1";
                                        err.ColumnOrdinalNo = _PreviewTable.Columns["Option 1"].Ordinal + 1;
                                        err.Description = string.Format("{0}: {1} Field: '{2}' : leave blank for option 1 to 10.", "Record", i + 1, "Option 1");
                                        err.RecordNo = i + 1;
                                        _ValidationErrors.Add(err);
                                        _ErrorAtMandatoryField = true;
                                    }
                                }
                            }

                            // The same cutoff rule as for Option 1, compared with the dateNow
                            // taken once at the start of the call.
                            if (dateNow < dateinterfaceDateLimit)
                            {
                                if (dr["Option 2"].ToString() != "")
                                {
                                    if (!isDateLimitOver)
                                    {
                                        err = new FileFormatError();
                                        err.ColumnName = "Option 2";
                                        err.ColumnOrdinalNo = _PreviewTable.Columns["Option 2"].Ordinal + 1;
                                        err.Description = string.Format("{0}: {1} Field: '{2}' : leave blank for option 1 to 10.", "Record", i + 1, "Option 2");
                                        err.RecordNo = i + 1;
                                        _ValidationErrors.Add(err);
                                        _ErrorAtMandatoryField = true;
                                    }
                                }
                            }

                            // A beneficiary bank can be given by BIC or by name and address, not
                            // both. When a BIC is set, every name and address field in the list
                            // below must be blank.
                            if (dr["Beneficiary Bank Name"].ToString() != "" && dr["Beneficiary Bank BIC"].ToString() != "")
                            {
                                // Only the BIC column is flagged here. The name is flagged again
                                // by the list loop below, so a row with both name and BIC gets two
                                // errors.
                                err = new FileFormatError();
                                err.ColumnName = "Beneficiary Bank BIC";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Bank BIC"].Ordinal + 1;
                                err.Description = string.Format("{0}: {1} Field: '{2}' should be leave blank when beneficiary bank name is inputted.", "Record", i + 1, "Beneficiary Bank BIC");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }

                            checkBox = new string[] {
                                "Beneficiary Bank Name", "Beneficiary Bank City/ Town Name", "Beneficiary Bank Country", "Beneficiary Bank Department",
                                "Beneficiary Bank Sub Department", "Beneficiary Bank Street Name", "Beneficiary Bank Building Number", "Beneficiary Bank Building Name",
                                "Beneficiary Bank Floor", "Beneficiary Bank Post Box", "Beneficiary Bank Room", "Beneficiary Bank Post Code",
                                "Beneficiary Bank Town Location Name", "Beneficiary Bank District Name", "Beneficiary Bank Country Sub Division",
                                "Option 3", "Option 4"
                            };

                            // Each filled field in the list gives its own error, so a BIC together
                            // with three filled address fields produces three entries for the row.
                            foreach (string ckField in checkBox)
                            {
                                if (dr["Beneficiary Bank BIC"].ToString() != "" && dr[ckField].ToString() != "")
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = ckField;
                                    err.ColumnOrdinalNo = _PreviewTable.Columns[ckField].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' should be leave blank when beneficiary bank BIC is inputted.", "Record", i + 1, ckField);
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }

                            // Outside Book Transfer, at least a BIC or a bank name is required.
                            if (!dr["Payment Mode"].ToString().Equals("Book Transfer"))
                            {
                                if (dr["Beneficiary Bank BIC"].ToString() == "" && dr["Beneficiary Bank Name"].ToString() == "")
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Beneficiary Bank Name";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Bank Name"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' is mandatory when beneficiary bank BIC is empty.", "Record", i + 1, "Beneficiary Bank Name");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }

                            // An optional country, looked up only when present, in the same way as
                            // the beneficiary's country of residence.
                            if (dr["Beneficiary Bank Country"].ToString() != "")
                            {
                                if (!IsValidCountry(dr["Beneficiary Bank Country"].ToString()))
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Beneficiary Bank Country";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Bank Country"].Ordinal + 1;
                                    err.Description = string.Format(MsgReader.GetString("E09030101"), "Record", i + 1, "Beneficiary Bank Country", "Beneficiary Bank Country");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }

                            if (dr["Beneficiary Bank LEI"].ToString() != "")
                            {
                                // The same anchored 20-character pattern as for Beneficiary LEI,
                                // applied to the bank's LEI.
                                string pattern = "^[A-Z0-9]{18}[0-9]{2}$";
                                if (!Regex.IsMatch(dr["Beneficiary Bank LEI"].ToString(), pattern))
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Beneficiary Bank LEI";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Beneficiary Bank LEI"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' Please make sure the beneficiary Bank LEI are in correct format.", "Record", i + 1, "Beneficiary Bank LEI");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }

                            // Option 3 and Option 4 are also in the BIC blank list above, so
                            // before the cutoff a filled Option 3 on a row with a BIC gets two
                            // errors.
                            if (dateNow < dateinterfaceDateLimit)
                            {
                                if (dr["Option 3"].ToString() != "")
                                {
                                    if (!isDateLimitOver)
                                    {
                                        err = new FileFormatError();
                                        err.ColumnName = "Option 3";
                                        err.ColumnOrdinalNo = _PreviewTable.Columns["Option 3"].Ordinal + 1;
                                        err.Description = string.Format("{0}: {1} Field: '{2}' : leave blank for option 1 to 10.", "Record", i + 1, "Option 3");
                                        err.RecordNo = i + 1;
                                        _ValidationErrors.Add(err);
                                        _ErrorAtMandatoryField = true;
                                    }
                                }
                            }

                            if (dateNow < dateinterfaceDateLimit)
                            {
                                if (dr["Option 4"].ToString() != "")
                                {
                                    if (!isDateLimitOver)
                                    {
                                        err = new FileFormatError();
                                        err.ColumnName = "Option 4";
                                        err.ColumnOrdinalNo = _PreviewTable.Columns["Option 4"].Ordinal + 1;
                                        err.Description = string.Format("{0}: {1} Field: '{2}' : leave blank for option 1 to 10.", "Record", i + 1, "Option 4");
                                        err.RecordNo = i + 1;
                                        _ValidationErrors.Add(err);
                                        _ErrorAtMandatoryField = true;
                                    }
                                }
                            }
                        }

                        // The Chinese test again covers the whole message, so one such character
                        // sets the limit for every line of it to 7.
                        int intMsgLength = 35;
                        if (IsContainsChinese(dr["Message to Beneficiary"].ToString()))
                        {
                            intMsgLength = 7;
                        }
                        // For Book Transfer the message may have at most two lines, each within 35
                        // characters, or 7 when it holds Chinese characters. Other modes are not
                        // checked here.
                        if (dr["Payment Mode"].ToString().ToLower() == "book transfer")
                        {
                            if (!(string.Compare(dr["Message to Beneficiary"].ToString().Trim(), string.Empty, false) == 0))
                            {
                                bool MbListInv = false;

                                if (isMultLine(dr["Message to Beneficiary"].ToString()))
                                {
                                    //validate by split with \r\n \r \n
                                    string mbList = MultLineReplace(dr["Message to Beneficiary"].ToString());
                                    // Example: "Line one\r\nLine two" becomes two parts after
                                    // MultLineReplace, and each part is measured against
                                    // intMsgLength.
                                    string[] mbArray = mbList.Split(new[] { "\\n" }, StringSplitOptions.None);

                                    if (mbArray.Length > 2)
                                    {
                                        MbListInv = true;
                                    }
                                    else if (mbArray.Length >= 1)
                                    {
                                        short countSub2 = 0;

                                        while (!MbListInv && countSub2 < mbArray.Length)
                                        {
                                            if (mbArray[countSub2].Length > intMsgLength)
                                            {
                                                MbListInv = true;
                                            }
                                            countSub2 += 1;
                                        }
                                    }
                                }
                                else
                                {
                                    if (dr["Message to Beneficiary"].ToString().Length > intMsgLength)
                                    {
                                        MbListInv = true;
                                    }
                                }

                                if (MbListInv)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Message to Beneficiary";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Message to Beneficiary"].Ordinal + 1;
                                    err.Description = string.Format(MsgReader.GetString("E09020040"), "Record", i + 1, "Message to Beneficiary",
                                                  "4 lines of " + intMsgLength.ToString() + " characters");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        // intOrderLength is set back to 35 so the result of the street-field test
                        // does not carry over into this check.
                        intOrderLength = 35;
                        if (IsContainsChinese(dr["Instruction to Debtor Agent"].ToString()))
                        {
                            intOrderLength = 7;
                        }
                        // The same two-line rule as for Orderer applies to the instruction under
                        // Book Transfer.
                        if (dr["Payment Mode"].ToString().ToLower() == "book transfer")
                        {
                            if (!(string.Compare(dr["Instruction to Debtor Agent"].ToString().Trim(), string.Empty, false) == 0))
                            {
                                bool InsListInv = false;

                                if (isMultLine(dr["Instruction to Debtor Agent"].ToString()))
                                {
                                    //validate by split with \r\n \r \n
                                    string mbList = MultLineReplace(dr["Instruction to Debtor Agent"].ToString());
                                    string[] mbArray = mbList.Split(new[] { "\\n" }, StringSplitOptions.None);

                                    if (mbArray.Length > 2)
                                    {
                                        InsListInv = true;
                                    }
                                    else if (mbArray.Length >= 1)
                                    {
                                        short countSub2 = 0;

                                        while (!InsListInv && countSub2 < mbArray.Length)
                                        {
                                            if (mbArray[countSub2].Length > intOrderLength)
                                            {
                                                InsListInv = true;
                                            }
                                            countSub2 += 1;
                                        }
                                    }
                                }
                                else
                                {
                                    if (dr["Instruction to Debtor Agent"].ToString().Length > intOrderLength)
                                    {
                                        InsListInv = true;
                                    }
                                }

                                if (InsListInv)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Instruction to Debtor Agent";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Instruction to Debtor Agent"].Ordinal + 1;
                                    err.Description = string.Format(MsgReader.GetString("E09020040"), "Record", i + 1, "Instruction to Debtor Agent",
                                                  "2 lines of " + intOrderLength.ToString() + " characters");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        //Email address

                        string strEmailAddress = dr["Email address"].ToString();
                        // An empty email field is allowed; only a filled value is checked for
                        // separators and address format.
                        if (strEmailAddress != "")
                        {
                            //first character last character cant be ;
                            char firstChar = strEmailAddress[0];
                            char lastChar = strEmailAddress[strEmailAddress.Length - 1];
                            if (strEmailAddress[0].Equals(';') || strEmailAddress[strEmailAddress.Length - 1].Equals(';'))
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Email address";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Email address"].Ordinal + 1;
                                err.Description = string.Format("{0}: {1} Field: '{2}' First or last character should not be ';'.", "Record", i + 1, "Email address");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                            else
                            {
                                checkBox = dr["Email address"].ToString().Split(';');

                                if (checkBox.Length != 0)
                                {
                                    for (int c = 0; c <= checkBox.Length - 1; c++)
                                    {
                                        if (!Regex.IsMatch(checkBox[c].Trim(), patternEmail))
                                        {
                                            err = new FileFormatError();
                                            err.ColumnName = "Email address";
                                            err.ColumnOrdinalNo = _PreviewTable.Columns["Email address"].Ordinal + 1;
                                            err.Description = string.Format(MsgReader.GetString("E09030022"), "Record", i + 1, "Email address");
                                            err.RecordNo = i + 1;
                                            _ValidationErrors.Add(err);
                                            _ErrorAtMandatoryField = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        //Notification detail:

                        if (!(string.Compare(dr["Notification Detail"].ToString().Trim(), string.Empty, false) == 0))
                        {
                            bool notificationInv = false;

                            // Only multi-line values are checked: up to 5000 lines of at most 80
                            // characters each. A single line gets no length check here.
                            if (isMultLine(dr["Notification Detail"].ToString()))
                            {
                                string notificationDetail = MultLineReplace(dr["Notification Detail"].ToString());
                                string[] notificationDetailArray = notificationDetail.Split(new[] { "\\n" }, StringSplitOptions.None);

                                // Example: 5001 lines fail at once; 5000 lines of 80 characters
                                // each pass.
                                if (notificationDetailArray.Length > 5000)
                                {
                                    notificationInv = true;
                                }
                                else if (notificationDetailArray.Length >= 1)
                                {
                                    short countSub = 0;

                                    while (!notificationInv && countSub < notificationDetailArray.Length)
                                    {
                                        // A line of exactly 80 characters passes and one of 81
                                        // fails.
                                        if (notificationDetailArray[countSub].Length > 80)
                                        {
                                            notificationInv = true;
                                        }
                                        countSub += 1;
                                    }
                                }
                            }

                            if (notificationInv)
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Notification Detail";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Notification Detail"].Ordinal + 1;
                                err.Description = string.Format(MsgReader.GetString("E09020040"), "Record", i + 1, "Notification Detail",
                                                  "each lines of 80 characters");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        //Exchange Method
                        if (!(string.Compare(dr["Exchange Method"].ToString().Trim(), string.Empty, false) == 0))
                        {
                            switch (dr["Exchange Method"].ToString().Trim().ToLower())
                            {
                                // Matched after trim and lower-casing, so "Spot" and " CONTRACT "
                                // both pass.
                                case "spot":
                                case "contract":
                                    break;
                                // "No Exchange" is allowed only when the settlement account's
                                // currency from AccountCcyMapping equals the transaction currency.
                                // If the lookup finds nothing it returns an empty string, which
                                // fails unless the currency is also empty.
                                case "no exchange":
                                    // The settlement account is passed untrimmed;
                                    // GetCcyFromAccountCcyMapping trims it before the lookup.
                                    string theAcctCcy = GetCcyFromAccountCcyMapping(dr["Settlement Account"].ToString());
                                    //account currency not equal to transaction currency, no exchange validation error.
                                    if (theAcctCcy.ToUpper() != dr["Transaction Currency"].ToString().ToUpper())
                                    {
                                        AddValidationError("Exchange Method", _PreviewTable.Columns["Exchange Method"].Ordinal + 1,
                                            string.Format("{0}: {1} Field: '{2}' is not allow set as 'No Exchange' when account ccy not equal to transaction currency.", "Record", i + 1, "Exchange Method"),
                                            i + 1, true);
                                    }
                                    break;
                                default:
                                    err = new FileFormatError();
                                    err.ColumnName = "Exchange Method";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Exchange Method"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' invaild exchange method.", "Record", i + 1, "Exchange Method");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                    break;
                            }
                        }

                        // A contract exchange needs a contract number.
                        if (dr["Exchange Method"].ToString().ToLower().Trim() == "contract" && dr["Contract No"].ToString().Trim() == "")
                        {
                            // Contract No is required only for "contract"; a spot or no-exchange
                            // row may still carry a contract number without error.
                            err = new FileFormatError();
                            err.ColumnName = "Contract No";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Contract No"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' Please input contract No. when exchange method is contract.", "Record", i + 1, "Contract No");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        // Name and BIC cannot both be given for the intermediary bank. With a BIC,
                        // the address detail fields must be blank; city, country and options are
                        // not in that list.
                        if (dr["Intermediary Bank Name"].ToString() != "" && dr["Intermediary Bank BIC"].ToString() != "")
                        {
                            // Unlike the beneficiary bank, Intermediary Bank Name is not in the
                            // BIC blank list below, so a row with both name and BIC gets only this
                            // one error.
                            err = new FileFormatError();
                            err.ColumnName = "Intermediary Bank BIC";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Intermediary Bank BIC"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' should be leave blank when intermediary bank name is inputted.", "Record", i + 1, "Intermediary Bank BIC");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        checkBox = new string[] {
                            "Intermediary Bank Department",
                            "Intermediary Bank Sub Department", "Intermediary Bank Street Name", "Intermediary Bank Building Number",
                            "Intermediary Bank Building Name", "Intermediary Bank Floor", "Intermediary Bank Post Box", "Intermediary Bank Room",
                            "Intermediary Bank Post Code", "Intermediary Bank Town Location Name", "Intermediary Bank District Name",
                            "Intermediary Bank Country Sub Division"
                        };

                        // The intermediary rules sit outside the Beneficiary ID block, so they run
                        // in every payment mode and even when a Beneficiary ID is given.
                        foreach (string ckField in checkBox)
                        {
                            if (dr["Intermediary Bank BIC"].ToString() != "" && dr[ckField].ToString() != "")
                            {
                                err = new FileFormatError();
                                err.ColumnName = ckField;
                                err.ColumnOrdinalNo = _PreviewTable.Columns[ckField].Ordinal + 1;
                                err.Description = string.Format("{0}: {1} Field: '{2}' should be leave blank when intermediary bank BIC is inputted.", "Record", i + 1, ckField);
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        // This list, used only for the name rule, leaves out Intermediary Bank
                        // Name itself, because the rule fires when the name is empty.
                        checkBox = new string[] {
                            "Intermediary Bank City/ Town Name",
                            "Intermediary Bank Country", "Intermediary Bank Department",
                            "Intermediary Bank Sub Department", "Intermediary Bank Street Name", "Intermediary Bank Building Number",
                            "Intermediary Bank Building Name", "Intermediary Bank Floor", "Intermediary Bank Post Box",
                            "Intermediary Bank Room", "Intermediary Bank Post Code", "Intermediary Bank Town Location Name", "Intermediary Bank District Name",
                            "Intermediary Bank Country Sub Division",
                            "Option 5", "Option 6"
                        };

                        // Without a BIC, filling any intermediary bank field makes name, city and
                        // country all required. Each of the three is checked against its own list
                        // of fields.
                        bool istCheckbox = false;
                        // The loop does not stop at the first hit; istCheckbox only records
                        // whether any listed field has a value.
                        foreach (string ckField in checkBox)
                        {
                            if (dr[ckField].ToString() != "")
                            {
                                istCheckbox = true;
                            }
                        }

                        // Example: only Intermediary Bank Country filled, with no BIC and no name,
                        // raises the name error here and the city error below as well.
                        if (dr["Intermediary Bank Name"].ToString() == "" && dr["Intermediary Bank BIC"].ToString() == "" && istCheckbox)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Intermediary Bank Name";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Intermediary Bank Name"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' is mandatory when intermediary bank BIC is blank and one of the intermediary bank adderss fields has value.", "Record", i + 1, "Intermediary Bank Name");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        // This list includes the name, so a row with only a name and no BIC still
                        // needs a city and a country.
                        checkBox = new string[] {
                            "Intermediary Bank Name", "Intermediary Bank City/ Town Name",
                            "Intermediary Bank Country", "Intermediary Bank Department",
                            "Intermediary Bank Sub Department", "Intermediary Bank Street Name", "Intermediary Bank Building Number",
                            "Intermediary Bank Building Name", "Intermediary Bank Floor", "Intermediary Bank Post Box",
                            "Intermediary Bank Room", "Intermediary Bank Post Code", "Intermediary Bank Town Location Name", "Intermediary Bank District Name",
                            "Intermediary Bank Country Sub Division",
                            "Option 5", "Option 6"
                        };

                        istCheckbox = false;
                        foreach (string ckField in checkBox)
                        {
                            if (dr[ckField].ToString() != "")
                            {
                                istCheckbox = true;
                            }
                        }

                        if (dr["Intermediary Bank City/ Town Name"].ToString() == "" && dr["Intermediary Bank BIC"].ToString() == "" && istCheckbox)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Intermediary Bank City/ Town Name";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Intermediary Bank City/ Town Name"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' is mandatory when intermediary bank BIC is blank and one of the intermediary bank adderss fields has value.", "Record", i + 1, "Intermediary Bank City/ Town Name");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        // The country is looked up whenever it is present, even when a BIC is also
                        // given.
                        if (dr["Intermediary Bank Country"].ToString() != "")
                        {
                            if (!IsValidCountry(dr["Intermediary Bank Country"].ToString()))
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Intermediary Bank Country";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Intermediary Bank Country"].Ordinal + 1;
                                err.Description = string.Format(MsgReader.GetString("E09030101"), "Record", i + 1, "Intermediary Bank Country", "Intermediary Bank Country");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        checkBox = new string[] {
                            "Intermediary Bank Name", "Intermediary Bank City/ Town Name",
                            "Intermediary Bank Country", "Intermediary Bank Department",
                            "Intermediary Bank Sub Department", "Intermediary Bank Street Name", "Intermediary Bank Building Number",
                            "Intermediary Bank Building Name", "Intermediary Bank Floor", "Intermediary Bank Post Box",
                            "Intermediary Bank Room", "Intermediary Bank Post Code", "Intermediary Bank Town Location Name", "Intermediary Bank District Name",
                            "Intermediary Bank Country Sub Division",
                            "Option 5", "Option 6"
                        };

                        istCheckbox = false;
                        foreach (string ckField in checkBox)
                        {
                            if (dr[ckField].ToString() != "")
                            {
                                istCheckbox = true;
                            }
                        }

                        if (dr["Intermediary Bank Country"].ToString() == "" && dr["Intermediary Bank BIC"].ToString() == "" && istCheckbox)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Intermediary Bank Country";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Intermediary Bank Country"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' is mandatory when intermediary bank BIC is blank and one of the intermediary bank adderss fields has value.", "Record", i + 1, "Intermediary Bank Country");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        // Before the cutoff Option 5 and 6 must be blank, yet a filled one still
                        // counts towards making intermediary name, city and country required.
                        if (dateNow < dateinterfaceDateLimit)
                        {
                            if (dr["Option 5"].ToString() != "")
                            {
                                if (!isDateLimitOver)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Option 5";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Option 5"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' : leave blank for option 1 to 10.", "Record", i + 1, "Option 5");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        if (dateNow < dateinterfaceDateLimit)
                        {
                            if (dr["Option 6"].ToString() != "")
                            {
                                if (!isDateLimitOver)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Option 6";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Option 6"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' : leave blank for option 1 to 10.", "Record", i + 1, "Option 6");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        // Ultimate debtor fields have no BIC alternative, so any filled field in
                        // this list, the name included, starts the required-field rules below.
                        checkBox = new string[] {
                            "Ultimate Debtor Name", "Ultimate Debtor City/ Town Name", "Ultimate Debtor Country", "Ultimate Debtor LEI", "Ultimate Debtor Department",
                            "Ultimate Debtor Sub Department", "Ultimate Debtor Street Name", "Ultimate Debtor Building Number",
                            "Ultimate Debtor Building Name", "Ultimate Debtor Floor", "Ultimate Debtor Post Box", "Ultimate Debtor Room", "Ultimate Debtor Post Code",
                            "Ultimate Debtor Town Location Name", "Ultimate Debtor District Name", "Ultimate Debtor Country Sub Division",
                            "Ultimate Debtor Country of Residence", "Option 7", "Option 8"
                        };

                        // If any ultimate debtor field is filled, name, city and country are all
                        // required.
                        istCheckbox = false;
                        foreach (string ckField in checkBox)
                        {
                            if (dr[ckField].ToString() != "")
                            {
                                istCheckbox = true;
                            }
                        }

                        // Example: only Ultimate Debtor Post Code filled gives three errors, one
                        // each for name, city and country.
                        if (dr["Ultimate Debtor Name"].ToString() == "" && istCheckbox)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Ultimate Debtor Name";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Debtor Name"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' is mandatory when one of the ultimate debtor adderss fields has value.", "Record", i + 1, "Ultimate Debtor Name");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        if (dr["Ultimate Debtor City/ Town Name"].ToString() == "" && istCheckbox)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Ultimate Debtor City/ Town Name";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Debtor City/ Town Name"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' is mandatory when one of the ultimate debtor adderss fields has value.", "Record", i + 1, "Ultimate Debtor City/ Town Name");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        if (dr["Ultimate Debtor Country"].ToString() != "")
                        {
                            if (!IsValidCountry(dr["Ultimate Debtor Country"].ToString()))
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Ultimate Debtor Country";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Debtor Country"].Ordinal + 1;
                                err.Description = string.Format(MsgReader.GetString("E09030101"), "Record", i + 1, "Ultimate Debtor Country", "Ultimate Debtor Country");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        // Validity and presence are checked apart: an invalid country gets only
                        // the lookup error, and an empty one only the mandatory error.
                        if (dr["Ultimate Debtor Country"].ToString() == "" && istCheckbox)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Ultimate Debtor Country";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Debtor Country"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' is mandatory when one of the ultimate debtor adderss fields has value.", "Record", i + 1, "Ultimate Debtor Country");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        if (dr["Ultimate Debtor Country of Residence"].ToString() != "")
                        {
                            if (!IsValidCountry(dr["Ultimate Debtor Country of Residence"].ToString()))
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Ultimate Debtor Country of Residence";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Debtor Country of Residence"].Ordinal + 1;
                                err.Description = string.Format(MsgReader.GetString("E09030101"), "Record", i + 1, "Ultimate Debtor Country of Residence", "Ultimate Debtor Country of Residence");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        if (dateNow < dateinterfaceDateLimit)
                        {
                            if (dr["Option 7"].ToString() != "")
                            {
                                if (!isDateLimitOver)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Option 7";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Option 7"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' : leave blank for option 1 to 10.", "Record", i + 1, "Option 7");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        if (dateNow < dateinterfaceDateLimit)
                        {
                            if (dr["Option 8"].ToString() != "")
                            {
                                if (!isDateLimitOver)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Option 8";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Option 8"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' : leave blank for option 1 to 10.", "Record", i + 1, "Option 8");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        // The same anchored pattern as Beneficiary LEI; a filled LEI also counts
                        // as a filled ultimate debtor field in the rule above.
                        if (dr["Ultimate Debtor LEI"].ToString() != "")
                        {
                            string pattern = "^[A-Z0-9]{18}[0-9]{2}$";
                            if (!Regex.IsMatch(dr["Ultimate Debtor LEI"].ToString(), pattern))
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Ultimate Debtor LEI";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Debtor LEI"].Ordinal + 1;
                                err.Description = string.Format("{0}: {1} Field: '{2}' Please make sure the Ultimate Debtor LEI are in correct format.", "Record", i + 1, "Ultimate Debtor LEI");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        // The ultimate creditor list mirrors the debtor list field for field,
                        // including its own pair of Option fields.
                        checkBox = new string[] {
                            "Ultimate Creditor Name", "Ultimate Creditor City/ Town Name", "Ultimate Creditor Country", "Ultimate Creditor LEI", "Ultimate Creditor Department",
                            "Ultimate Creditor Sub Department", "Ultimate Creditor Street Name", "Ultimate Creditor Building Number",
                            "Ultimate Creditor Building Name", "Ultimate Creditor Floor", "Ultimate Creditor Post Box", "Ultimate Creditor Room", "Ultimate Creditor Post Code",
                            "Ultimate Creditor Town Location Name", "Ultimate Creditor District Name", "Ultimate Creditor Country Sub Division",
                            "Ultimate Creditor Country of Residence", "Option 9", "Option 10"
                        };

                        // If any ultimate creditor field is filled, name, city and country are all
                        // required.
                        istCheckbox = false;
                        foreach (string ckField in checkBox)
                        {
                            if (dr[ckField].ToString() != "")
                            {
                                istCheckbox = true;
                            }
                        }

                        // Example: only Ultimate Creditor LEI filled, even with a valid code,
                        // still requires name, city and country.
                        if (dr["Ultimate Creditor Name"].ToString() == "" && istCheckbox)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Ultimate Creditor Name";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Creditor Name"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' is mandatory when one of the ultimate creditor adderss fields has value.", "Record", i + 1, "Ultimate Creditor Name");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        if (dr["Ultimate Creditor City/ Town Name"].ToString() == "" && istCheckbox)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Ultimate Creditor City/ Town Name";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Creditor City/ Town Name"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' is mandatory when one of the ultimate creditor adderss fields has value.", "Record", i + 1, "Ultimate Creditor City/ Town Name");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        if (dr["Ultimate Creditor Country"].ToString() != "")
                        {
                            if (!IsValidCountry(dr["Ultimate Creditor Country"].ToString()))
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Ultimate Creditor Country";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Creditor Country"].Ordinal + 1;
                                err.Description = string.Format(MsgReader.GetString("E09030101"), "Record", i + 1, "Ultimate Creditor Country", "Ultimate Creditor Country");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        if (dr["Ultimate Creditor Country"].ToString() == "" && istCheckbox)
                        {
                            err = new FileFormatError();
                            err.ColumnName = "Ultimate Creditor Country";
                            err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Creditor Country"].Ordinal + 1;
                            err.Description = string.Format("{0}: {1} Field: '{2}' is mandatory when one of the ultimate creditor adderss fields has value.", "Record", i + 1, "Ultimate Creditor Country");
                            err.RecordNo = i + 1;
                            _ValidationErrors.Add(err);
                            _ErrorAtMandatoryField = true;
                        }

                        if (dr["Ultimate Creditor LEI"].ToString() != "")
                        {
                            string pattern = "^[A-Z0-9]{18}[0-9]{2}$";
                            if (!Regex.IsMatch(dr["Ultimate Creditor LEI"].ToString(), pattern))
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Ultimate Creditor LEI";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Creditor LEI"].Ordinal + 1;
                                err.Description = string.Format("{0}: {1} Field: '{2}' Please make sure the ultimate creditor LEI are in correct format.", "Record", i + 1, "Ultimate Creditor LEI");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        if (dr["Ultimate Creditor Country of Residence"].ToString() != "")
                        {
                            if (!IsValidCountry(dr["Ultimate Creditor Country of Residence"].ToString()))
                            {
                                err = new FileFormatError();
                                err.ColumnName = "Ultimate Creditor Country of Residence";
                                err.ColumnOrdinalNo = _PreviewTable.Columns["Ultimate Creditor Country of Residence"].Ordinal + 1;
                                err.Description = string.Format(MsgReader.GetString("E09030101"), "Record", i + 1, "Ultimate Creditor Country of Residence", "Ultimate Creditor Country of Residence");
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        if (dateNow < dateinterfaceDateLimit)
                        {
                            if (dr["Option 9"].ToString() != "")
                            {
                                if (!isDateLimitOver)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Option 9";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Option 9"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' : leave blank for option 1 to 10.", "Record", i + 1, "Option 9");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        if (dateNow < dateinterfaceDateLimit)
                        {
                            if (dr["Option 10"].ToString() != "")
                            {
                                if (!isDateLimitOver)
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = "Option 10";
                                    err.ColumnOrdinalNo = _PreviewTable.Columns["Option 10"].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' : leave blank for option 1 to 10.", "Record", i + 1, "Option 10");
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }

                        // Each entry is "column|limit". The limit applies only when the value
                        // holds a Chinese character, e.g. "Beneficiary Department|14" allows 14
                        // such characters. Plain text is left to ValidateDataLength.
                        string[] lineCkFields = new string[] {
                            "Beneficiary Name / Beneficiary Name and Address Line 1 and 2 (BT)|28", "Beneficiary City/ Town Name / Beneficiary Name and Address Line 4 (BT)|7", "Beneficiary Department|14", "Beneficiary Sub Department|14", "Beneficiary Street Name / Benefificary Name and Address Line 3 (BT)|14",
                            "Beneficiary Building Name|7", "Beneficiary Town Location Name|7", "Beneficiary District Name|7", "Beneficiary Country Sub Division|7",
                            "Option 1|14", "Option 2|14",
                            "Beneficiary Bank Name|28", "Beneficiary Bank City/ Town Name|7", "Beneficiary Bank Department|14", "Beneficiary Bank Sub Department|14", "Beneficiary Bank Street Name|14",
                            "Beneficiary Bank Building Name|7", "Beneficiary Bank Town Location Name|7", "Beneficiary Bank District Name|7", "Beneficiary Bank Country Sub Division|7",
                            "Option 3|14", "Option 4|14",
                            "Message to Beneficiary|28",
                            "Instruction to Debtor Agent|28",
                            "Intermediary Bank Name|28", "Intermediary Bank City/ Town Name|28", "Intermediary Bank Department|14", "Intermediary Bank Sub Department|14", "Intermediary Bank Street Name|14",
                            "Intermediary Bank Building Name|7", "Intermediary Bank Town Location Name|7", "Intermediary Bank District Name|7", "Intermediary Bank Country Sub Division|7",
                            "Option 5|14", "Option 6|14",
                            "Ultimate Debtor Name|28", "Ultimate Debtor City/ Town Name|7", "Ultimate Debtor Department|14", "Ultimate Debtor Sub Department|14", "Ultimate Debtor Street Name|14",
                            "Ultimate Debtor Town Location Name|7", "Ultimate Debtor District Name|7", "Ultimate Debtor Country Sub Division|7",
                            "Option 7|14", "Option 8|14",
                            "Ultimate Creditor Name|28", "Ultimate Creditor City/ Town Name|7", "Ultimate Creditor LEI|20", "Ultimate Creditor Department|14", "Ultimate Creditor Sub Department|14", "Ultimate Creditor Street Name|14",
                            "Ultimate Creditor Building Name|7", "Ultimate Creditor Town Location Name|7", "Ultimate Creditor District Name|7", "Ultimate Creditor Country Sub Division|7",
                            "Option 9|14", "Option 10|14",
                            "Information to Debtor Agent 1|7", "Information to Debtor Agent 2|7", "Information to Debtor Agent 3|7", "Information to Debtor Agent 4|7", "Information to Debtor Agent 5|7",
                            "Information to Debtor Agent 6|7", "Information to Debtor Agent 7|7", "Information to Debtor Agent 8|7", "Information to Debtor Agent 9|7", "Information to Debtor Agent 10|7",
                            "Information to Creditor Agent 1|7", "Information to Creditor Agent 2|7", "Information to Creditor Agent 3|7", "Information to Creditor Agent 4|7",
                            "Information to Creditor Agent 5|7", "Information to Creditor Agent 6|7", "Information to Creditor Agent 7|7", "Information to Creditor Agent 8|7", "Information to Creditor Agent 9|7", "Information to Creditor Agent 10|7"
                        };

                        // Each entry is split on '|' and its number parsed on every row; every
                        // entry in the list has a numeric part, so int.Parse succeeds.
                        foreach (string lineCkField in lineCkFields)
                        {
                            string[] lineTmpStrs = lineCkField.Split('|');
                            string ckField = lineTmpStrs[0];
                            int limitLen = int.Parse(lineTmpStrs[1]);
                            // Example: "Beneficiary Department|14" with 15 characters, one of them
                            // Chinese, fails; 15 plain letters pass this check.
                            if (IsContainsChinese(dr[ckField].ToString()) && dr[ckField].ToString().Length > limitLen)
                            {
                                err = new FileFormatError();
                                err.ColumnName = ckField;
                                err.ColumnOrdinalNo = _PreviewTable.Columns[ckField].Ordinal + 1;
                                err.Description = string.Format("{0}: {1} Field: '{2}' The length limitation of '{2}' were {3} characters if input contains chinese characters.",
                                    "Record", i + 1, ckField, limitLen.ToString());
                                err.RecordNo = i + 1;
                                _ValidationErrors.Add(err);
                                _ErrorAtMandatoryField = true;
                            }
                        }

                        // The fields a Book Transfer row must leave empty: both purpose fields,
                        // beneficiary details other than name, street, city, account and country,
                        // every beneficiary bank, intermediary and ultimate party field, and all
                        // Information fields.
                        string[] checkstr = new string[] {
                            "Purpose of Remittance - ISO code", "Purpose of Remittance - Contents",
                            "Beneficiary LEI", "Beneficiary Department", "Beneficiary Sub Department", "Beneficiary Building Number", "Beneficiary Building Name", "Beneficiary Floor", "Beneficiary Post Box", "Beneficiary Room",
                            "Beneficiary Post Code", "Beneficiary Town Location Name", "Beneficiary District Name", "Beneficiary Country Sub Division",
                            "Beneficiary Country of Residence",
                            "Option 1", "Option 2",
                            "Beneficiary Bank BIC", "Beneficiary Bank Name", "Beneficiary Bank City/ Town Name", "Beneficiary Bank Country", "Beneficiary Bank LEI", "Beneficiary Bank Department",
                            "Beneficiary Bank Sub Department", "Beneficiary Bank Street Name",
                            "Beneficiary Bank Building Number", "Beneficiary Bank Building Name", "Beneficiary Bank Floor", "Beneficiary Bank Post Box", "Beneficiary Bank Room",
                            "Beneficiary Bank Post Code", "Beneficiary Bank Town Location Name", "Beneficiary Bank District Name", "Beneficiary Bank Country Sub Division",
                            "Option 3", "Option 4",
                            "Intermediary Bank BIC", "Intermediary Bank Name", "Intermediary Bank City/ Town Name", "Intermediary Bank Country", "Intermediary Bank Department",
                            "Intermediary Bank Sub Department", "Intermediary Bank Street Name",
                            "Intermediary Bank Building Number", "Intermediary Bank Building Name", "Intermediary Bank Floor", "Intermediary Bank Post Box", "Intermediary Bank Room",
                            "Intermediary Bank Post Code", "Intermediary Bank Town Location Name", "Intermediary Bank District Name", "Intermediary Bank Country Sub Division",
                            "Option 5", "Option 6",
                            "Ultimate Debtor Name", "Ultimate Debtor City/ Town Name", "Ultimate Debtor Country", "Ultimate Debtor LEI", "Ultimate Debtor Department", "Ultimate Debtor Sub Department", "Ultimate Debtor Street Name",
                            "Ultimate Debtor Building Number", "Ultimate Debtor Building Name", "Ultimate Debtor Floor", "Ultimate Debtor Post Box", "Ultimate Debtor Room",
                            "Ultimate Debtor Post Code", "Ultimate Debtor Town Location Name", "Ultimate Debtor District Name", "Ultimate Debtor Country Sub Division",
                            "Ultimate Debtor Country of Residence", "Option 7", "Option 8",
                            "Ultimate Creditor Name", "Ultimate Creditor City/ Town Name", "Ultimate Creditor Country", "Ultimate Creditor LEI", "Ultimate Creditor Department", "Ultimate Creditor Sub Department",
                            "Ultimate Creditor Street Name",
                            "Ultimate Creditor Building Number", "Ultimate Creditor Building Name", "Ultimate Creditor Floor", "Ultimate Creditor Post Box", "Ultimate Creditor Room",
                            "Ultimate Creditor Post Code", "Ultimate Creditor Town Location Name", "Ultimate Creditor District Name", "Ultimate Creditor Country Sub Division",
                            "Ultimate Creditor Country of Residence", "Option 9", "Option 10",
                            "Information to Debtor Agent 1", "Information to Debtor Agent 2", "Information to Debtor Agent 3", "Information to Debtor Agent 4", "Information to Debtor Agent 5",
                            "Information to Debtor Agent 6", "Information to Debtor Agent 7", "Information to Debtor Agent 8", "Information to Debtor Agent 9", "Information to Debtor Agent 10",
                            "Information to Creditor Agent 1", "Information to Creditor Agent 2", "Information to Creditor Agent 3", "Information to Creditor Agent 4", "Information to Creditor Agent 5",
                            "Information to Creditor Agent 6", "Information to Creditor Agent 7", "Information to Creditor Agent 8", "Information to Creditor Agent 9", "Information to Creditor Agent 10"
                        };

                        // Book Transfer must leave every field in this list empty; each filled one
                        // is its own error. The case-sensitive mode match applies here too.
                        if (dr["Payment Mode"].ToString().Equals("Book Transfer"))
                        {
                            // The purpose fields are in this list, so a Book Transfer row with an
                            // ISO code gets this error on top of any code lookup error above.
                            foreach (string ckField in checkstr)
                            {
                                if (dr[ckField].ToString() != "")
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = ckField;
                                    err.ColumnOrdinalNo = _PreviewTable.Columns[ckField].Ordinal + 1;
                                    err.Description = string.Format("{0}: {1} Field: '{2}' not allow to input when payment mode equals to book transfer",
                                        "Record", i + 1, ckField);
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                            }
                        }
                    }

                    // Character Set checking

                    Regex containsInvalidChar = new Regex("[^0-9A-Za-z/?(),.:'+\\-\\s]", RegexOptions.Compiled);
                    // The character set check runs for every row, with or without a template, but
                    // only for keys present in TblBankFields; just the twelve names in the case
                    // list are tested.
                    foreach (string field in TblBankFields.Keys)
                    {
                        switch (field)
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
                            case "Message to Bank":
                            case "Security Group":
                                // Allowed are letters, digits, / ? ( ) , . : ' + - and whitespace.
                                // Example: "A&B" fails on the ampersand, and a blank value is
                                // skipped.
                                if (dr[field].ToString().Trim().Length > 0 && containsInvalidChar.IsMatch(dr[field].ToString()))
                                {
                                    err = new FileFormatError();
                                    err.ColumnName = field;
                                    err.ColumnOrdinalNo = _PreviewTable.Columns[field].Ordinal + 1;
                                    err.Description = string.Format("Record: {0} Field: '{1}' contains invalid characters.", (i + 1), field);
                                    err.RecordNo = i + 1;
                                    _ValidationErrors.Add(err);
                                    _ErrorAtMandatoryField = true;
                                }
                                break;
                        }
                    }
                    // The counter is only increased at the end of each row, so every error above
                    // uses i + 1 as a 1-based record number.
                    i += 1;
                }
            }
            catch (Exception ex)
            {
                // An exception in any row, such as a missing column, stops validation there;
                // errors already added stay in _ValidationErrors.
                throw new Exception("Error on Validation : " + ex.Message.ToString());
            }
        }

        private static bool IsContainsChinese(string input)
        {
            // The range U+4E00 to U+9FA5 covers the common CJK ideographs. Chinese punctuation and
            // characters outside this range do not count, so they do not lower the length limits.
            string pattern = "[\\u4e00-\\u9fa5]";
            // Example: "ABC" returns false, while one ideograph anywhere in a long English text
            // returns true.
            bool check = Regex.IsMatch(input, pattern);
            return check;
        }

        /// <summary>
        /// A country is valid when the CountryCode query returns any non-empty text.
        /// </summary>
        private bool IsValidCountry(string countryStr)
        {
            bool result = false;
            string CcyIn;

            bool WHEREClause = true;
            CcyIn = countryStr.Trim();

            // Single quotes are doubled, because the value is placed inside a SQL string literal.
            // The code matches any of columns B, C or D, compared in upper case.
            CcyIn = CcyIn.Trim().ToUpper().Replace("'", "''");

            // Example: the input " o'x " is trimmed, upper-cased and quoted to O''X before it is
            // placed in each of the three comparisons.
            object strSQL = "select A from CountryCode where (('" + CcyIn + "' = UPPER(B)) or ('" + CcyIn + "' = UPPER(C)) or ('" + CcyIn + "' = UPPER(D)))";
            string sResult = "";

            try
            {
                // A failed query leaves the result empty, so the country counts as invalid, not as
                // an exception.
                sResult = HelperModule.QueryTable(strSQL.ToString());
            }
            catch (Exception)
            {
            }

            // Any non-empty result counts as a match, whatever column A holds.
            if (sResult == "")
            {
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Sets Funds Transfer Type only on rows where it is empty, and only when the bank's field
        /// table defines it and a bank or branch name list. The bank sample values are
        /// '|'-separated lists.
        /// </summary>
        protected override void GenerateSectorSelection()
        {
            try
            {
                if ((TblBankFields.ContainsKey("ZALVALIX Bank Name") || TblBankFields.ContainsKey("ZALVALIX Branch Name"))
                    && TblBankFields.ContainsKey("Funds Transfer Type"))
                {
                    // Each list starts as an array with one empty string, which stays in use when
                    // the bank field or its sample value is missing.
                    string[] beneficiaryBankNames = "".Split('|');
                    string[] beneficiaryBANKS = "".Split('|');
                    string[] beneficiaryBankBICS = "".Split('|');
                    string[] localCurrency = "".Split('|');
                    if (TblBankFields.ContainsKey("ZALVALIX Bank Name"))
                    {
                        if (TblBankFields["ZALVALIX Bank Name"].BankSampleValue != null)
                        {
                            beneficiaryBankNames = TblBankFields["ZALVALIX Bank Name"].BankSampleValue.Split('|');
                            // Each list is sorted because rows are matched with BinarySearchCI,
                            // which needs sorted input.
                            Array.Sort(beneficiaryBankNames);
                        }
                    }
                    if (TblBankFields.ContainsKey("ZALVALIX Branch Name"))
                    {
                        if (TblBankFields["ZALVALIX Branch Name"].BankSampleValue != null)
                        {
                            beneficiaryBANKS = TblBankFields["ZALVALIX Branch Name"].BankSampleValue.Split('|');
                            Array.Sort(beneficiaryBANKS);
                        }
                    }
                    if (TblBankFields.ContainsKey("ZALVALIX Address"))
                    {
                        if (TblBankFields["ZALVALIX Address"].BankSampleValue != null)
                        {
                            beneficiaryBankBICS = TblBankFields["ZALVALIX Address"].BankSampleValue.Split('|');
                            Array.Sort(beneficiaryBankBICS);
                        }
                    }

                    if (TblBankFields.ContainsKey("Local Currency"))
                    {
                        if (TblBankFields["Local Currency"].BankSampleValue != null)
                        {
                            localCurrency = TblBankFields["Local Currency"].BankSampleValue.Split('|');
                            Array.Sort(localCurrency);
                        }
                    }

                    foreach (DataRow dr in _PreviewTable.Rows)
                    {
                        // Rows that already have a Funds Transfer Type keep it, so a second run
                        // changes nothing on those rows.
                        if (dr["Funds Transfer Type"].ToString() == "")
                        {
                            bool dr_Match1 = HelperModule.BinarySearchCI(beneficiaryBankNames, dr["Beneficiary Bank Name"].ToString()) >= 0;
                            bool dr_Match2 = HelperModule.BinarySearchCI(beneficiaryBANKS, dr["Beneficiary Branch"].ToString()) >= 0;
                            bool dr_Match3 = HelperModule.BinarySearchCI(beneficiaryBankBICS, dr["Beneficiary Bank Address"].ToString()) >= 0;

                            // A row is a Book Transfer when the bank name matches and the branch
                            // or address also matches. Otherwise it is CHATS when the settlement
                            // currency is local and the address matches, and Foreign Remittance in
                            // all other cases.
                            if (dr_Match1 && (dr_Match2 || dr_Match3))
                            {
                                dr["Funds Transfer Type"] = "Book Transfer";
                            }
                            else
                            {
                                // Example: bank name not matched, settlement currency in the local
                                // list and address matched gives CHATS; the same row with a
                                // currency outside the list gives Foreign Remittance.
                                bool dr_Match4 = HelperModule.BinarySearchCI(localCurrency, dr["Settlement Currency"].ToString()) >= 0;
                                dr["Funds Transfer Type"] = (dr_Match4 && dr_Match3) ? "CHATS" : "Foreign Remittance";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing row column, is rewrapped with a prefix naming the
                // Funds Transfer Type step.
                throw new Exception("Error on generating Funds Transfer Type : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// codeTable goes into the SQL as a table name without quoting. The shown callers pass only
        /// the constants "BOCCode" and "ISOCode". A null code is treated as empty, and any query
        /// error returns false.
        /// </summary>
        private bool CheckValidCode(string codeTable, string CodeIn)
        {
            string safeCodeIn = (CodeIn ?? string.Empty).Replace("'", "''");
            object strSQL = "select  A  from " + codeTable + " where ( A = '" + safeCodeIn + "' )";

            bool @checked = false;
            try
            {
                // QueryTable's text result is counted character by character through LINQ, so any
                // non-empty result means the code exists.
                @checked = (HelperModule.QueryTable(strSQL.ToString()).Count() > 0);
            }
            catch (Exception)
            {
            }
            return @checked;
        }

        private bool ContainsInvlidISO(string textvalue)
        {
            // Null or empty counts as invalid. Otherwise every character must be printable ASCII,
            // 32 to 126. Trimming first drops tabs or line breaks at the ends, so only inner ones
            // cause an error.
            if (HelperModule.IsNothingOrEmptyString(textvalue)) return true;
            textvalue = textvalue.Trim();

            foreach (char ch in textvalue)
            {
                // Example: "ABC" returns false; "A\tB" returns true because the tab is character
                // 9.
                if (Convert.ToInt32(ch) < 32 || Convert.ToInt32(ch) > 126)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The account must appear in column A of AccountCcyMapping. A null value is treated as
        /// empty, and a query error returns false.
        /// </summary>
        private bool CheckValidCcyAccount(string CcyAccountNumberIn)
        {
            string safeAccountNumber = (CcyAccountNumberIn ?? string.Empty).Replace("'", "''");
            object strSQL = "select  A  from AccountCcyMapping where ( A = '" + safeAccountNumber + "' )";

            bool @checked = false;
            try
            {
                // As in CheckValidCode, the count is of characters in the returned text, so any
                // non-empty result means the account exists.
                @checked = (HelperModule.QueryTable(strSQL.ToString()).Count() > 0);
            }
            catch (Exception)
            {
            }
            return @checked;
        }

        /// <summary>
        /// Returns column B for the account, or an empty string when nothing is found or the query
        /// fails.
        /// </summary>
        private string GetCcyFromAccountCcyMapping(string accountNoStr)
        {
            // The account is trimmed first, so "123 " and "123" look up the same row.
            string accountNoStrStr = accountNoStr.Trim();
            accountNoStrStr = accountNoStrStr.Replace("'", "''");

            object strSQLCt = "select B from AccountCcyMapping where ( A = '" + accountNoStrStr + "' )";
            string sResultCt = "";
            try
            {
                // The returned column B text is compared by the caller with the transaction
                // currency without regard to case.
                sResultCt = HelperModule.QueryTable(strSQLCt.ToString());
            }
            catch (Exception)
            {
            }

            return sResultCt;
        }

        private int NumberOfDecimalPlaces(string textvalue)
        {
            // Counts every character after the first '.', e.g. "12.50" gives 2 and "12" gives 0.
            // Trailing zeros count, and a sign or exponent is not parsed.
            int decimalIndex = textvalue.IndexOf(".");
            // Example: "1.2.3" gives 3, since every character after the first point counts, digits
            // or not.
            if (decimalIndex != -1)
            {
                return textvalue.Substring(decimalIndex + 1).Length;
            }
            else
            {
                return 0;
            }
        }

        private bool isMultLine(string strIn)
        {
            // A value counts as multi-line if it holds a real line break, or the literal escape
            // text "\r" or "\n" typed as backslash plus letter. Both forms are later treated as
            // line separators.
            if (strIn.ToString().Contains("\\r\\n") || strIn.ToString().Contains("\\r") || strIn.ToString().Contains("\\n")
                || strIn.ToString().Contains(Environment.NewLine) || strIn.ToString().Contains("\r") || strIn.ToString().Contains("\n"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Example: "A\r\nB\rC" becomes A, backslash-n, B, backslash-n, C, which the callers split
        /// into three lines.
        /// </summary>
        private string MultLineReplace(string strIn)
        {
            // The order of the replacements matters. Two-character breaks ("\\r\\n" as text, and
            // Environment.NewLine) must be turned into the "\\n" token before the lone "\r" or
            // "\\r" are replaced. Otherwise one break would become two tokens, and an empty extra
            // line would count against the line limits. All breaks end up as the two-character
            // text backslash-n, not a real newline.
            return strIn.Replace("\\r\\n", "\\n").Replace("\\r", "\\n").Replace(Environment.NewLine, "\\n").Replace("\r", "\\n").Replace("\n", "\\n");
        }

        private static string WordWrap(string text, int maxLineLength)
        {
            // Null, blank or short text is returned unchanged, so no line break is added.
            if (string.IsNullOrWhiteSpace(text) || text.Length <= maxLineLength)
            {
                return text;
            }

            // Breaks only once, at the last space at or before the limit. With no such space it
            // cuts at the limit itself. For example "ABCD EFGH" with limit 6 gives "ABCD" and
            // "EFGH" on two lines. The second part is not wrapped again.
            int index = text.LastIndexOf(' ', maxLineLength);

            // Example: "ABCDEFGHIJ" with limit 4 has no space, so it splits into "ABCD" and
            // "EFGHIJ".
            if (index == -1)
            {
                index = maxLineLength;
            }

            string line1 = text.Substring(0, index);
            // Trim removes the space at the break point, so the second part does not start with a
            // blank.
            string line2 = text.Substring(index).Trim();

            // Environment.NewLine is used here, unlike the bare "\n" that the consolidation writes
            // between message lines.
            return line1 + Environment.NewLine + line2;
        }

        #endregion

        #endregion
    }
}
