using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    /// <summary>
    /// The parts of a common template that do not depend on where its source comes from: the
    /// template file, validation over the setting collections, and the row filtering, formatting,
    /// record-type split and duplicate check that prepare the source rows for preview. The Excel
    /// and text templates both call these.
    /// </summary>
    internal static class CommonTemplateShared
    {
        /// <summary>
        /// Message texts are looked up here by code; every rule failure and most errors raised in
        /// this class take their text from it.
        /// </summary>
        static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        /// <summary>
        /// Writes an envelope that holds two AES-encrypted XML strings: DetailValue is the whole
        /// template, ListValue the list entry. The old file is deleted before the new one is
        /// written. If writing fails after this point, neither file remains.
        /// </summary>
        internal static void SaveTemplateFile(object template, object listItem, string filename, string filetobedeleted)
        {
            // A blank name means there is no old file to remove, so the delete step is skipped.
            if (filetobedeleted.Trim().Length > 0)
            {
                if (File.Exists(filetobedeleted))
                {
                    File.Delete(filetobedeleted);
                }
            }

            // The envelope is the only thing written to disk; it carries both encrypted strings as
            // ordinary members.
            MagicFileTemplate mft = new MagicFileTemplate();

            // The serializers are built from the runtime types, so a derived template or list
            // class is written with all of its own members.
            XmlSerializer serializer = new XmlSerializer(template.GetType());
            XmlSerializer serializerList = new XmlSerializer(listItem.GetType());
            XmlSerializer serializerHeader = new XmlSerializer(typeof(MagicFileTemplate));
            MemoryStream mStream = new MemoryStream();

            // FileMode.Create makes a new file or empties an existing one at filename before any
            // content is produced.
            FileStream hStream = File.Open(filename, FileMode.Create);

            serializer.Serialize(mStream, template);
            // The XML bytes are decoded as UTF-8 before encryption. LoadTemplateFile reverses this
            // with UTF8.GetBytes after decryption.
            mft.DetailValue = HelperModule.AESEncrypt(Encoding.UTF8.GetString(mStream.ToArray()));
            mStream.Close();
            // A fresh stream is needed because the first one was closed; writing to a closed
            // MemoryStream throws.
            mStream = new MemoryStream();
            serializerList.Serialize(mStream, listItem);
            mft.ListValue = HelperModule.AESEncrypt(Encoding.UTF8.GetString(mStream.ToArray()));
            mStream.Close();

            // Only the two inner values are encrypted; the envelope itself is plain XML, which is
            // what lets LoadTemplateFile reach DetailValue with XPath.
            serializerHeader.Serialize(hStream, mft);

            hStream.Close();
        }

        /// <summary>
        /// Reads only DetailValue of a template file and returns the template it holds.
        /// </summary>
        internal static T LoadTemplateFile<T>(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            string xmlvalue;
            XPathDocument doc = new XPathDocument(filename);
            XPathNavigator nav = doc.CreateNavigator();
            // The path must match the element names the header serializer writes in
            // SaveTemplateFile; renaming MagicFileTemplate or DetailValue breaks loading of files
            // written before and after the change.
            XPathNodeIterator iteratorDetail = nav.Select("/MagicFileTemplate/DetailValue");

            // Only the first DetailValue node is read; ListValue is never decrypted here.
            iteratorDetail.MoveNext();
            xmlvalue = iteratorDetail.Current.Value;
            String value = HelperModule.AESDecrypt(xmlvalue);

            MemoryStream newStream = new MemoryStream(Encoding.UTF8.GetBytes(value));
            newStream.Position = 0;

            XmlReaderSettings settings = new XmlReaderSettings();
            // Whitespace nodes are kept, so element content made only of spaces reaches the
            // serializer instead of being dropped as insignificant.
            settings.IgnoreWhitespace = false;

            XmlReader oReader = XmlReader.Create(newStream, settings);
            // T must be the template type the file was saved with; if the root element does not
            // match it, Deserialize throws.
            T newCommonTemplate = (T)serializer.Deserialize(oReader);
            newStream.Close();
            oReader.Close();
            return newCommonTemplate;
        }

        /// <summary>
        /// Passes when either separator is empty; fails only when both are single characters and
        /// equal after trimming. Example: "." and "." fails, "," and "." passes, and "No Separator"
        /// for both passes because its length is not 1.
        /// </summary>
        internal static bool DecimalSep(object target, ValidationArgs e)
        {
            ICommonTemplate t = (ICommonTemplate)target;
            if (HelperModule.IsNothingOrEmptyString(t.DecimalSeparator) || HelperModule.IsNothingOrEmptyString(t.ThousandSeparator)) return true;
            if (t.DecimalSeparator.Trim().Length == 1 && t.ThousandSeparator.Trim().Length == 1 && t.DecimalSeparator.Trim() == t.ThousandSeparator.Trim())
            {
                e.Description = MsgReader.GetString("E02000070");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the property named by e.PropertyName through CallByName, so one handler serves any
        /// string property; the value is required only while IsAdviceRecordAfterChar is set, and
        /// any value passes otherwise. The cast to string throws if the named property holds a
        /// non-string value.
        /// </summary>
        internal static bool AdviceChar(object target, ValidationArgs e)
        {
            ICommonTemplate t = (ICommonTemplate)target;
            string strOut = HelperModule.NoNullString((string)HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
            if (t.IsAdviceRecordAfterChar && HelperModule.IsNothingOrEmptyString(strOut))
            {
                e.Description = String.Format(MsgReader.GetString("E02000270"), ValidationArgs.GetFriendlyPropertyName(e));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same pattern as AdviceChar, with IsAdviceRecordDelimited as the switch that makes the
        /// named property required.
        /// </summary>
        internal static bool AdviceDelimiter(object target, ValidationArgs e)
        {
            ICommonTemplate t = (ICommonTemplate)target;
            string strOut = HelperModule.NoNullString((string)HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get));
            if (t.IsAdviceRecordDelimited && HelperModule.IsNothingOrEmptyString(strOut))
            {
                e.Description = String.Format(MsgReader.GetString("E02000280"), ValidationArgs.GetFriendlyPropertyName(e));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only checks that both mapping collections hold at least one item; whether each bank
        /// field is actually mapped to a source field is not tested here.
        /// </summary>
        internal static bool ValidateMapping(object target, ValidationArgs e)
        {
            ICommonTemplate t = (ICommonTemplate)target;
            if (t.MapBankFields.Count == 0 || t.MapSourceFields.Count == 0)
            {
                e.Description = MsgReader.GetString("E02000320");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The items of the eight setting collections: filters, source fields, bank fields,
        /// translations, editable settings, lookups, calculated fields, string manipulations.
        /// </summary>
        private static IEnumerable<BusinessBase> SettingItems(ICommonTemplate t)
        {
            // The sequence is lazy, so each enumeration reads the collections as they are at that
            // moment; the order of the Concat calls is the order in which items are validated and
            // checked.
            return t.Filters.Cast<BusinessBase>().Concat(t.MapSourceFields).Concat(t.MapBankFields).Concat(t.TranslatorSettings)
                .Concat(t.EditableSettings).Concat(t.LookupSettings).Concat(t.CalculatedFields).Concat(t.StringManipulations);
        }

        /// <summary>
        /// Re-runs the rules of every item in every collection.
        /// </summary>
        internal static void ValidateSettings(ICommonTemplate t)
        {
            // Validate is run on every item, valid or not, so each IsValid reflects the template's
            // current values before AreSettingsValid reads it.
            foreach (BusinessBase item in SettingItems(t))
            {
                item.Validate();
            }
        }

        /// <summary>
        /// Returns false at the first invalid item found.
        /// </summary>
        internal static bool AreSettingsValid(ICommonTemplate t)
        {
            // All stops at the first item whose IsValid is false, in the collection order of
            // SettingItems; empty collections count as valid.
            return SettingItems(t).All(item => item.IsValid);
        }

        /// <summary>
        /// Filters the source rows and formats their dates and numbers for the bank fields. For
        /// formats that use record types, the rows are the payment table; the invoice rows of
        /// filtered-out payments are dropped, and the tax and invoice rows are formatted too.
        /// </summary>
        internal static void FilterAndFormatSource(ICommonTemplate t, bool usesRecordTypes, string transactionStartRow,
            ref DataTable source, ref DataView filtered, ref DataTable paySrc, ref DataTable taxSrc, ref DataTable invSrc)
        {
            // The finally block runs whether or not an exception is on its way out, so with record
            // types the payment, tax and invoice tables are rebuilt and formatted in both cases.
            try
            {
                // The prefix also controls row numbering in the format helpers: only "Record"
                // counts from transactionStartRow, every other prefix counts from row 1.
                string ErrorPrefix = "Record";
                if (usesRecordTypes)
                {
                    // With record types the incoming source is discarded and a copy of the payment
                    // table is worked on, leaving paySrc itself untouched until the finally block.
                    source = paySrc.Copy();
                    ErrorPrefix = "Payment Record";
                }
                filtered = source.DefaultView;
                // Clearing the filter makes the view count every row, in case the table's
                // DefaultView still carries an earlier filter.
                filtered.RowFilter = ("");

                // ApplyRowFilters gives a new table, so both source and filtered are replaced.
                if (t.Filters.Count > 0) { source = ApplyRowFilters(t, source); filtered = source.DefaultView; }
                //End of Filter Function
                if (filtered.Count == 0)
                {
                    // Raised both when filters remove every row and when the source was empty to
                    // begin with; the catch below rewraps it.
                    throw (new MagicException("No source record is found."));
                }

                // Dates are formatted before numbers; both helpers overwrite cells of source in
                // place.
                FormatDateValuesToBankFieldDateFormat(t, source, ErrorPrefix, transactionStartRow);
                FormatNumberValuesToBankFieldNumberFormat(t, source, ErrorPrefix, transactionStartRow);
            }
            catch (Exception ex)
            {
                // Every failure, including the MagicException thrown above, leaves as a new
                // MagicException that keeps only the message text.
                throw (new MagicException(ex.Message));
            }
            finally
            {
                if (usesRecordTypes)
                {
                    // paySrc now holds only the payments that survived filtering, with formatted
                    // dates and numbers.
                    paySrc = source.Copy();
                    string strFilter = string.Empty;
                    foreach (DataRow row in paySrc.Rows)
                    {
                        // Builds a comma list of the surviving payment numbers; payments 1 and 3
                        // give "1,3", which becomes "ID in (1,3)" below.
                        strFilter = strFilter + (strFilter == string.Empty ? "" : ",") + row["ID"].ToString();
                    }
                    // With no surviving payments the list stays empty, the invoice view's filter
                    // is cleared, and every invoice row is kept.
                    if (!HelperModule.IsNothingOrEmptyString(strFilter))
                    {
                        strFilter = "ID in (" + strFilter + ")";
                    }
                    DataView dvInvView = invSrc.DefaultView;
                    dvInvView.RowFilter = strFilter;
                    // ToTable yields a new table holding only the invoice rows the filter let
                    // through.
                    invSrc = dvInvView.ToTable();
                    source = new DataTable("SourceData");
                    // The format helpers work on one table at a time. Each child table is swapped in,
                    // formatted, and copied back out.
                    source = taxSrc.Copy();
                    // The "Tax Record" prefix makes error row numbers count from 1 within the tax
                    // table.
                    FormatDateValuesToBankFieldDateFormat(t, source, "Tax Record", transactionStartRow);
                    FormatNumberValuesToBankFieldNumberFormat(t, source, "Tax Record", transactionStartRow);
                    taxSrc = source.Copy();

                    source = new DataTable("SourceData");
                    source = invSrc.Copy();
                    // The same swap as for tax rows: invoice cells are formatted on source and
                    // then copied back into invSrc.
                    FormatDateValuesToBankFieldDateFormat(t, source, "Invoice Record", transactionStartRow);
                    FormatNumberValuesToBankFieldNumberFormat(t, source, "Invoice Record", transactionStartRow);
                    invSrc = source.Copy();
                }
            }
        }

        /// <summary>
        /// For each non-empty cell whose column is mapped to a DateTime bank field, parses the text
        /// with the template's date separator, date type and zeros setting, then writes it back as
        /// text in the bank field's format using en-US culture.
        /// </summary>
        internal static void FormatDateValuesToBankFieldDateFormat(ICommonTemplate t, DataTable data, string errorPrefix, string transactionStartRow)
        {
            DateTime tempDate = new DateTime();

            // With the "Record" prefix the counter starts at transactionStartRow - 1 so that i + 1
            // in messages is the sheet row: a start row of "5" reports the first data row as row
            // 5. transactionStartRow must be numeric even when the counter is reset below, or
            // Convert.ToInt32 throws.
            int i = Convert.ToInt32(transactionStartRow) - 1;
            if (!errorPrefix.Equals("Record", StringComparison.InvariantCultureIgnoreCase))
            {
                i = 0;
            }

            foreach (DataRow i_DataRow in data.Rows)
            {
                foreach (DataColumn i_DataColumn in data.Columns)
                {
                    // The MapSourceField exists only to carry the column name and cell value into
                    // the IsFound lookup.
                    MapSourceField SrcField = new MapSourceField();
                    SrcField.SourceFieldName = i_DataColumn.ColumnName;
                    if (HelperModule.IsNothingOrEmptyString(i_DataRow[i_DataColumn])) continue;
                    SrcField.SourceFieldValue = i_DataRow[i_DataColumn].ToString();
                    string s = GetBankFieldDateFormatForSourceField(t, SrcField);
                    // An empty format means no DateTime bank field maps this column, so the cell
                    // is left as it is.
                    if (s == "") continue;
                    // One unparseable date stops the whole table; the message gets the row number,
                    // column name and record type.
                    if (!HelperModule.IsDateDataType(i_DataRow[i_DataColumn].ToString(), t.DateSeparator, t.DateType, ref tempDate, t.IsZerosInDate))
                        throw new Exception(String.Format(MsgReader.GetString("E0005100"), (i + 1), i_DataColumn.ColumnName, errorPrefix));
                    i_DataRow[i_DataColumn] = tempDate.ToString(s, HelperModule.enUSCulture);
                }
                i = i + 1;
            }
        }

        /// <summary>
        /// Mirrors the date helper for columns mapped to Number or Currency bank fields, with the
        /// same row counting from transactionStartRow for the "Record" prefix and from 1 otherwise.
        /// </summary>
        internal static void FormatNumberValuesToBankFieldNumberFormat(ICommonTemplate t, DataTable data, string errorPrefix, string transactionStartRow)
        {
            decimal tempNumber = 0;
            int i = System.Convert.ToInt32(transactionStartRow) - 1;
            if (!errorPrefix.Equals("Record", StringComparison.InvariantCultureIgnoreCase))
            {
                i = 0;
            }

            foreach (DataRow i_DataRow in data.Rows)
            {
                foreach (DataColumn i_DataColumn in data.Columns)
                {
                    MapSourceField SrcField = new MapSourceField();
                    SrcField.SourceFieldName = i_DataColumn.ColumnName;
                    if (!HelperModule.IsNothingOrEmptyString(i_DataRow[i_DataColumn]))
                    {
                        SrcField.SourceFieldValue = i_DataRow[i_DataColumn].ToString();
                        if (IsMappedBankFieldDataTypeNumber(t, SrcField))
                        {
                            if (!HelperModule.IsNothingOrEmptyString(i_DataRow[i_DataColumn].ToString()))
                            {
                                // A trailing minus is moved to the front before parsing, so
                                // "125.00-" becomes "-125.00".
                                if (i_DataRow[i_DataColumn].ToString().EndsWith("-"))
                                {
                                    i_DataRow[i_DataColumn] = "-" + i_DataRow[i_DataColumn].ToString().Substring(0, i_DataRow[i_DataColumn].ToString().Length - 1);
                                }
                                // Parsing follows the template's decimal and thousand separators;
                                // a failure stops the table with the row, column and record type
                                // in the message.
                                if (!HelperModule.IsDecimalDataType(i_DataRow[i_DataColumn].ToString(), t.DecimalSeparator, t.ThousandSeparator, ref tempNumber))
                                    throw (new Exception(String.Format(MsgReader.GetString("E0005110"), i + 1, i_DataColumn.ColumnName, errorPrefix)));
                                // The parsed decimal replaces the text in the cell; how it is held
                                // then depends on the column's data type.
                                i_DataRow[i_DataColumn] = tempNumber;
                            }
                        }
                    }
                }
                i = i + 1;
            }
        }

        /// <summary>
        /// Filters by swapping in typed columns: each Numeric or Date filter field is renamed to
        /// Field_0, a Decimal or DateTime column takes the original name and is filled with
        /// converted values, the filter expression runs against those, and the renames are undone.
        /// The filtered rows come back as a new table while the input table is disposed, so callers
        /// must use the return value.
        /// </summary>
        internal static DataTable ApplyRowFilters(ICommonTemplate t, DataTable data)
        {
            // The saved culture is put back both on success and in the catch block, so the thread
            // keeps its culture after this call.
            object OldCulture = Thread.CurrentThread.CurrentCulture;
            try
            {

                // Get US culture and set to Thread.CurrentCulture
                CultureInfo UsCulture = new CultureInfo("en-US", (true));
                // "No Separator" maps to "." for decimals and "" for grouping; any other value is
                // used as given. Example: with "," decimal and "." thousand, "1.234,5" parses as
                // 1234.5 in the conversions below.
                if (t.DecimalSeparator == "No Separator")
                    UsCulture.NumberFormat.NumberDecimalSeparator = ".";
                else
                    UsCulture.NumberFormat.NumberDecimalSeparator = t.DecimalSeparator;
                if (t.ThousandSeparator == "No Separator")
                    UsCulture.NumberFormat.NumberGroupSeparator = "";
                else
                    UsCulture.NumberFormat.NumberGroupSeparator = t.ThousandSeparator;

                // Short and long date patterns both follow the template's layout, so culture-based
                // date handling while the culture is active reads dates the way the template
                // writes them.
                UsCulture.DateTimeFormat.ShortDatePattern = HelperModule.GetDateFormatPattern(t.DateSeparator, t.DateType);
                UsCulture.DateTimeFormat.LongDatePattern = UsCulture.DateTimeFormat.ShortDatePattern;
                Thread.CurrentThread.CurrentCulture = UsCulture;

                // Create temporary columns of type Number/DateTime for columns with filter Type Date/Numeric
                decimal tempNumber;
                DateTime tempDate;

                foreach (RowFilter i_RowFilter in t.Filters)
                {
                    // A field already split by an earlier filter (both Field and Field_0 exist) is
                    // skipped, so two filters on one field do not rename it twice.
                    if (data.Columns.IndexOf(i_RowFilter.FilterField) > -1 && data.Columns.IndexOf(i_RowFilter.FilterField + "_0") > -1) continue;

                    if (i_RowFilter.FilterType.Equals("Numeric", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The original text is kept under Field_0 and the typed column takes the
                        // original name, which is the name the condition string compares against.
                        data.Columns[i_RowFilter.FilterField].ColumnName = i_RowFilter.FilterField + "_0";
                        data.Columns.Add(i_RowFilter.FilterField, typeof(System.Decimal));
                    }
                    else if (i_RowFilter.FilterType.Equals("Date", StringComparison.InvariantCultureIgnoreCase))
                    {
                        data.Columns[i_RowFilter.FilterField].ColumnName = i_RowFilter.FilterField + "_0";
                        data.Columns.Add(i_RowFilter.FilterField, typeof(System.DateTime));
                        DateTime fDate = new DateTime(0);
                        DateTime tDate = new DateTime(0);
                        // A Date filter with no value still gets its typed column, but no
                        // temporary date string.
                        if (i_RowFilter.FilterValue == null) continue;
                        string[] Filterarray = i_RowFilter.FilterValue.Split(new[] { "\\|\\|" }, StringSplitOptions.None);
                        if (Filterarray.Length > 0 && HelperModule.IsDateDataType(Filterarray[0], t.DateSeparator, t.DateType, ref fDate, t.IsZerosInDate))
                        {
                            // Filter bounds are stored in the fixed yyyy/MM/dd form, independent
                            // of the template's date layout; the second call below replaces the
                            // first with a "from||to" pair.
                            i_RowFilter.setTempDateString(fDate.ToString("yyyy/MM/dd"));
                        }
                        if (Filterarray.Length > 1 && HelperModule.IsDateDataType(Filterarray[1], t.DateSeparator, t.DateType, ref tDate, t.IsZerosInDate))
                        {
                            i_RowFilter.setTempDateString(fDate.ToString("yyyy/MM/dd") + "||" + tDate.ToString("yyyy/MM/dd"));
                        }
                    }
                }

                // Fill the temporary columns with converted values
                foreach (DataRow i_Row in data.Rows)
                {
                    foreach (RowFilter i_RowFilter in t.Filters)
                    {
                        // Filter types other than Numeric and Date fall to the default case and
                        // leave the row untouched.
                        switch (i_RowFilter.FilterType.ToUpper())
                        {
                            case "NUMERIC":
                                string numValue;
                                if (i_Row[i_RowFilter.FilterField + "_0"] != DBNull.Value)
                                    numValue = i_Row[i_RowFilter.FilterField + "_0"].ToString();
                                else
                                    numValue = "";
                                // TryParse and Convert.ToDecimal both read the text under the
                                // swapped culture; empty or unparseable text becomes DBNull, so
                                // the row does not match a comparison on that field.
                                if (decimal.TryParse(numValue, out tempNumber))
                                {
                                    i_Row[i_RowFilter.FilterField] = System.Convert.ToDecimal(i_Row[i_RowFilter.FilterField + "_0"]);
                                }
                                else
                                {
                                    i_Row[i_RowFilter.FilterField] = DBNull.Value;
                                }
                                break;
                            case "DATE":
                                tempDate = new DateTime(0);
                                string dateStr;
                                if (i_Row[i_RowFilter.FilterField + "_0"] != DBNull.Value)
                                    dateStr = i_Row[i_RowFilter.FilterField + "_0"].ToString();
                                else
                                    dateStr = "";
                                // Dates are read with the same template rules as in
                                // FormatDateValuesToBankFieldDateFormat; a failure stores DBNull
                                // instead of throwing.
                                if (HelperModule.IsDateDataType(dateStr, t.DateSeparator, t.DateType, ref tempDate, t.IsZerosInDate))
                                {
                                    i_Row[i_RowFilter.FilterField] = tempDate;
                                }
                                else
                                {
                                    i_Row[i_RowFilter.FilterField] = DBNull.Value;
                                }
                                break;
                            default:
                                // continue here moves on to the next filter for the same row.
                                continue;
                        }
                    }
                }

                // Apply Filters
                DataView dv_Filter = data.DefaultView;
                // IsFilterConditionAND decides whether the separate filter conditions must all
                // hold or any one is enough.
                dv_Filter.RowFilter = t.Filters.ConditionString(t.IsFilterConditionAND ? "AND" : "OR");

                // The culture goes back as soon as the filter expression is set; the remaining
                // steps only move columns and copy rows.
                Thread.CurrentThread.CurrentCulture = (CultureInfo)OldCulture;

                foreach (RowFilter i_RowFilter in t.Filters)
                {
                    // Text filters never got a typed column and are skipped; once a field is
                    // restored, a second filter on it finds no Field_0 and is skipped as well.
                    if (data.Columns.IndexOf(i_RowFilter.FilterField) == -1) continue;
                    if (data.Columns.IndexOf(i_RowFilter.FilterField + "_0") == -1) continue;
                    data.Columns.Remove(i_RowFilter.FilterField);
                    // The renamed original column gets its name back, so the returned table has
                    // the original columns with their original text.
                    data.Columns[i_RowFilter.FilterField + "_0"].ColumnName = i_RowFilter.FilterField;
                }

                // The filtered rows become the new data. _FilteredSourceData is rebuilt on
                // it with no filter, because the rows are already reduced.
                DataTable dtToSource = dv_Filter.ToTable();
                dv_Filter.Dispose();
                // The input table is disposed here; FilterAndFormatSource reassigns source to the
                // returned table for this reason.
                data.Dispose();
                return dtToSource;
                // End of Filter Settings Part
            }
            catch (Exception ex)
            {
                Thread.CurrentThread.CurrentCulture = (CultureInfo)OldCulture;
                // The original exception survives only as text after the prefix.
                throw (new Exception("Error applying Filter Settings : " + Environment.NewLine + ex.Message.ToString()));
            }
        }

        /// <summary>
        /// For each preview row, builds an equality filter over every non-empty reference field; if
        /// more than one row matches, every matching row is reported and an exception is thrown.
        /// Example: with only Field1 set to column Ref and values A, B, A, the first row's filter
        /// matches rows 1 and 3, and both are listed.
        /// </summary>
        internal static void ApplyReferenceFieldSetting(ICommonTemplate t, DataTable preview, string fileFormat)
        {
            string errorRecType = "";

            try
            {
                if (HelperModule.IsFileFormatUsingRecordTypes(fileFormat))
                {
                    errorRecType = "Payment Record";
                }
                else
                {
                    errorRecType = "Record";
                }

                // Trim(',') drops commas only at the ends, so all three empty gives "" and the
                // method returns; "", "Ref2", "" gives "Ref2", while "Ref1", "", "Ref3" keeps the
                // inner ",," and is simply non-empty.
                string ReferenceFields = string.Format("{0},{1},{2}", t.TransactionReferenceField1, t.TransactionReferenceField2, t.TransactionReferenceField3).Trim(',');

                int currentRowCount = preview.Rows.Count;
                if (currentRowCount == 0 || ReferenceFields == "") return;

                string filterDup = "";
                for (int int_Row = 0; int_Row <= currentRowCount - 1; int_Row++)
                {
                    // The "1=1" seed lets each set field be appended with the same " AND ..."
                    // form, e.g. " 1=1 AND Ref='A'".
                    filterDup = "1=1";
                    if (t.TransactionReferenceField1 != "")
                    {
                        // The column name is escaped for the expression syntax and single quotes
                        // in the value are escaped, so a value such as it's does not end the
                        // string literal early.
                        filterDup = string.Format(" {0} AND {1}='{2}'",
                                                        filterDup,
                                                        HelperModule.EscapeSpecialCharsForColumnName(t.TransactionReferenceField1),
                                                        HelperModule.EscapeSingleQuote(preview.Rows[int_Row][t.TransactionReferenceField1].ToString()));
                    }
                    if (t.TransactionReferenceField2 != "")
                    {
                        filterDup = string.Format(" {0} AND {1}='{2}'",
                                                        filterDup,
                                                        HelperModule.EscapeSpecialCharsForColumnName(t.TransactionReferenceField2),
                                                        HelperModule.EscapeSingleQuote(preview.Rows[int_Row][t.TransactionReferenceField2].ToString()));
                    }
                    if (t.TransactionReferenceField3 != "")
                    {
                        filterDup = string.Format(" {0} AND {1}='{2}'",
                                                        filterDup,
                                                        HelperModule.EscapeSpecialCharsForColumnName(t.TransactionReferenceField3),
                                                        HelperModule.EscapeSingleQuote(preview.Rows[int_Row][t.TransactionReferenceField3].ToString()));
                    }

                    DataView currentDv = preview.DefaultView;
                    currentDv.RowFilter = filterDup;
                    // A count of one means the row matched only itself, so there is no duplicate.
                    if (currentDv.Count <= 1)
                    {
                        currentDv.RowFilter = String.Empty;
                        continue;
                    }

                    StringBuilder errorMsg = new StringBuilder();

                    foreach (DataRowView i_DataRowView in currentDv)
                    {
                        // The reported number is the 1-based position of the matching row in
                        // preview.
                        int currentRow = preview.Rows.IndexOf(i_DataRowView.Row) + 1;

                        if (errorRecType.Equals("Payment Record", StringComparison.InvariantCultureIgnoreCase))
                        {
                            currentRow = preview.Rows.IndexOf(i_DataRowView.Row) + 1;
                        }
                        else
                        {
                            currentRow = preview.Rows.IndexOf(i_DataRowView.Row) + 1;
                        }

                        // The message code follows which of the three fields are set; the seven
                        // branches cover every non-empty combination, since all three empty
                        // returned earlier.
                        if (t.TransactionReferenceField1 != "" && t.TransactionReferenceField2 != "" && t.TransactionReferenceField3 != "")
                        {
                            errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005020"), currentRow, t.TransactionReferenceField1, t.TransactionReferenceField2, t.TransactionReferenceField3, errorRecType));
                        }
                        else if (t.TransactionReferenceField1 != "" && t.TransactionReferenceField2 != "" && t.TransactionReferenceField3 == "")
                        {
                            errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005030"), currentRow, t.TransactionReferenceField1, t.TransactionReferenceField2, errorRecType));
                        }
                        else if (t.TransactionReferenceField1 != "" && t.TransactionReferenceField2 == "" && t.TransactionReferenceField3 != "")
                        {
                            errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005040"), currentRow, t.TransactionReferenceField1, t.TransactionReferenceField3, errorRecType));
                        }
                        else if (t.TransactionReferenceField1 == "" && t.TransactionReferenceField2 != "" && t.TransactionReferenceField3 != "")
                        {
                            errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005050"), currentRow, t.TransactionReferenceField2, t.TransactionReferenceField3, errorRecType));
                        }
                        else if (t.TransactionReferenceField1 != "" && t.TransactionReferenceField2 == "" && t.TransactionReferenceField3 == "")
                        {
                            errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005060"), currentRow, t.TransactionReferenceField1, errorRecType));
                        }
                        else if (t.TransactionReferenceField1 == "" && t.TransactionReferenceField2 != "" && t.TransactionReferenceField3 == "")
                        {
                            errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005070"), currentRow, t.TransactionReferenceField2, errorRecType));
                        }
                        else if (t.TransactionReferenceField1 == "" && t.TransactionReferenceField2 == "" && t.TransactionReferenceField3 != "")
                        {
                            errorMsg.AppendLine(string.Format(MsgReader.GetString("E0005080"), currentRow, t.TransactionReferenceField3, errorRecType));
                        }
                    }
                    // The check stops at the first group of duplicates; rows after it are not
                    // examined. The filter is cleared first because DefaultView belongs to the
                    // preview table and would stay filtered for every later user.
                    if (errorMsg.ToString() != String.Empty)
                    {
                        currentDv.RowFilter = String.Empty;
                        throw (new Exception(errorMsg.ToString()));
                    }
                    currentDv.RowFilter = String.Empty;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the duplicate report, leaves with this prefix and the
                // original message text.
                throw (new Exception("Error applying Reference Field Settings : " + Environment.NewLine + ex.Message.ToString()));
            }
        }

        /// <summary>
        /// The first DateTime bank field whose mapping contains the source field decides the
        /// format; "DD/MM/YYYY" becomes "dd/MM/yyyy", and uppercase M stays because it means month
        /// in .NET format strings.
        /// </summary>
        private static string GetBankFieldDateFormatForSourceField(ICommonTemplate t, MapSourceField SrcField)
        {
            foreach (MapBankField i_MapBankField in t.MapBankFields)
            {
                if (i_MapBankField.DataType == "DateTime")
                {
                    if (i_MapBankField.MappedSourceFields.IsFound(SrcField))
                    {
                        return i_MapBankField.DateFormat.Replace("D", "d").Replace("Y", "y");
                    }
                }
            }
            return "";

        }

        /// <summary>
        /// Splits the source rows into payment, tax and invoice tables by the record type
        /// indicator in their P, W and I columns (0-based; W and I optional). Each table has an ID
        /// column, the number of the payment the row belongs to, then P-Field1.., W-Field1.. or
        /// I-Field1...
        /// </summary>
        internal static void SplitRecordTypes(DataTable worksheetDataTable, int plPColumn, int? plWColumn, int? plIColumn, string transactionStartRow,
            string pIndicator, string wIndicator, string iIndicator, out DataTable paySrc, out DataTable taxSrc, out DataTable invSrc)
        {
            string RecordTypeFound = "";
            int PRecordID = 0;
            paySrc = new DataTable("Payment");
            taxSrc = new DataTable("PaymentTax");
            invSrc = new DataTable("PaymentInvoice");
            // ID is a string column, so payment numbers are held as text.
            paySrc.Columns.Add(new DataColumn("ID", typeof(System.String)));
            taxSrc.Columns.Add(new DataColumn("ID", typeof(System.String)));
            invSrc.Columns.Add(new DataColumn("ID", typeof(System.String)));

            // Each output table has one field column per worksheet column, all typed String, after
            // the ID column.
            for (int k = 0; k <= worksheetDataTable.Columns.Count - 1; k++)
            {
                paySrc.Columns.Add(new DataColumn("P-Field" + (k + 1).ToString(), typeof(System.String)));
            }
            for (int k = 0; k <= worksheetDataTable.Columns.Count - 1; k++)
            {
                taxSrc.Columns.Add(new DataColumn("W-Field" + (k + 1).ToString(), typeof(System.String)));
            }
            for (int k = 0; k <= worksheetDataTable.Columns.Count - 1; k++)
            {
                invSrc.Columns.Add(new DataColumn("I-Field" + (k + 1).ToString(), typeof(System.String)));
            }

            int currentRow = System.Convert.ToInt32(transactionStartRow);
            // The worksheet table is read from its first row, so that row has to carry the payment
            // indicator in the P column.
            if (HelperModule.IsNothingOrEmptyString(worksheetDataTable.Rows[0][plPColumn]))
            {
                throw (new MagicException("\'Transaction Start Row\' must be a valid P-record."));
            }
            if (!pIndicator.Equals(worksheetDataTable.Rows[0][plPColumn].ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                throw (new MagicException("\'Transaction Start Row\' must be a valid P-record."));
            }

            DataRow newrow;
            foreach (DataRow row in worksheetDataTable.Rows)
            {
                // Empty indicator cells are written back as "" in the worksheet table itself, so
                // the caller's table is changed.
                if (HelperModule.IsNothingOrEmptyString(row[plPColumn]))
                {
                    row[plPColumn] = "";
                }
                if (plWColumn != null)
                {
                    if (HelperModule.IsNothingOrEmptyString(row[(int)plWColumn]))
                    {
                        row[(int)plWColumn] = "";
                    }
                }
                if (plIColumn != null)
                {
                    if (HelperModule.IsNothingOrEmptyString(row[(int)plIColumn]))
                    {
                        row[(int)plIColumn] = "";
                    }
                }

                RecordTypeFound = "";
                // The P column is tested first, then W, then I, so a row that carries several
                // indicators is taken by the first match; only the indicator columns that were
                // given take part.
                if (plWColumn != null && plIColumn != null)
                {
                    if (row[plPColumn].ToString().Trim().Equals(pIndicator, StringComparison.InvariantCultureIgnoreCase))
                    {
                        RecordTypeFound = pIndicator;
                    }
                    else if (row[(int)plWColumn].ToString().Trim().Equals(wIndicator, StringComparison.InvariantCultureIgnoreCase))
                    {
                        RecordTypeFound = wIndicator;
                    }
                    else if (row[(int)plIColumn].ToString().Trim().Equals(iIndicator, StringComparison.InvariantCultureIgnoreCase))
                    {
                        RecordTypeFound = iIndicator;
                    }
                    else
                    {
                        // A row matching none of the enabled indicators stops the split with an
                        // error.
                        throw (new MagicException(string.Format(MsgReader.GetString("E02010080"), currentRow)));
                    }
                }
                else if (plWColumn != null)
                {
                    if (row[plPColumn].ToString().Trim().Equals(pIndicator, StringComparison.InvariantCultureIgnoreCase))
                    {
                        RecordTypeFound = pIndicator;
                    }
                    else if (row[(int)plWColumn].ToString().Trim().Equals(wIndicator, StringComparison.InvariantCultureIgnoreCase))
                    {
                        RecordTypeFound = wIndicator;
                    }
                    else
                    {
                        throw (new MagicException(string.Format(MsgReader.GetString("E02010080"), currentRow)));
                    }
                }
                else if (plIColumn != null)
                {
                    if (row[plPColumn].ToString().Trim().Equals(pIndicator, StringComparison.InvariantCultureIgnoreCase))
                    {
                        RecordTypeFound = pIndicator;
                    }
                    else if (row[(int)plIColumn].ToString().Trim().Equals(iIndicator, StringComparison.InvariantCultureIgnoreCase))
                    {
                        RecordTypeFound = iIndicator;
                    }
                    else
                    {
                        throw (new MagicException(string.Format(MsgReader.GetString("E02010080"), currentRow)));
                    }
                }
                else if (plWColumn == null && plIColumn == null)
                {
                    if (row[plPColumn].ToString().Trim().Equals(pIndicator, StringComparison.InvariantCultureIgnoreCase))
                    {
                        RecordTypeFound = pIndicator;
                    }
                    else
                    {
                        throw (new MagicException(string.Format(MsgReader.GetString("E02010080"), currentRow)));
                    }
                }

                // The var patterns compare against the indicator values; if two indicators are the
                // same text, the first matching case takes the row.
                switch (RecordTypeFound)
                {
                    case var p when p == pIndicator:
                        PRecordID += 1;
                        newrow = paySrc.NewRow();
                        newrow[0] = PRecordID;
                        for (int i = 0; i <= worksheetDataTable.Columns.Count - 1; i++)
                        {
                            // Worksheet column i goes to field i + 1 because position 0 is the ID
                            // column.
                            newrow[(i + 1)] = row[i].ToString();
                        }
                        paySrc.Rows.Add(newrow);
                        break;

                    case var w when w == wIndicator:
                        newrow = taxSrc.NewRow();
                        newrow[0] = PRecordID;
                        for (int i = 0; i <= worksheetDataTable.Columns.Count - 1; i++)
                        {
                            newrow[(i + 1)] = row[i].ToString();
                        }
                        taxSrc.Rows.Add(newrow);
                        break;

                    case var inv when inv == iIndicator:
                        newrow = invSrc.NewRow();
                        newrow[0] = PRecordID;
                        for (int i = 0; i <= worksheetDataTable.Columns.Count - 1; i++)
                        {
                            newrow[i + 1] = row[i].ToString();
                        }
                        invSrc.Rows.Add(newrow);
                        break;
                    default:

                        break;
                }
            }
        }

        /// <summary>
        /// True when any Number or Currency bank field maps the source field; the first match ends
        /// the search.
        /// </summary>
        private static bool IsMappedBankFieldDataTypeNumber(ICommonTemplate t, MapSourceField SrcField)
        {
            foreach (MapBankField i_MapBankField in t.MapBankFields)
            {
                if (i_MapBankField.DataType == "Number" || i_MapBankField.DataType == "Currency")
                {
                    if (i_MapBankField.MappedSourceFields.IsFound(SrcField))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reloads the output template's master file from MasterTemplateViewFolder plus the
        /// template name and extension, then copies master settings onto each bank field of the
        /// same name; bank fields with no counterpart in the master keep their values.
        /// </summary>
        internal static void RefreshBankFields(ICommonTemplate objtemplate)
        {
            MasterTemplateSharedFunction properties = new MasterTemplateSharedFunction();
            // The name decides between fixed and non-fixed masters; a name that is neither leaves
            // the bank fields unchanged.
            if (MasterTemplateSharedFunction.IsFixedMasterTemplate(objtemplate.OutputTemplateName))
            {
                MasterTemplateFixed ExcelPaymentFixedDetailDataContainer = new MasterTemplateFixed();
                // LoadFromFile2 returns the loaded object, which replaces the empty instance used
                // only to call it.
                ExcelPaymentFixedDetailDataContainer = ExcelPaymentFixedDetailDataContainer.LoadFromFile2(string.Format("{0}{1}", Path.Combine(properties.MasterTemplateViewFolder, objtemplate.OutputTemplateName), properties.MasterTemplateFileExtension));

                foreach (MasterTemplateFixedDetail freshfieldset in ExcelPaymentFixedDetailDataContainer.MasterTemplateFixedDetailCollection)
                {
                    foreach (MapBankField objmapbankfield in objtemplate.MapBankFields)
                    {
                        // Names are compared with ==, so the match is exact and case-sensitive;
                        // every bank field with the name is updated.
                        if (objmapbankfield.BankField == freshfieldset.FieldName)
                        {
                            objmapbankfield.DefaultValue = freshfieldset.DefaultValue;
                            objmapbankfield.DataLength = freshfieldset.DataLength;
                            objmapbankfield.Mandatory = freshfieldset.Mandatory;
                            objmapbankfield.IncludeDecimal = freshfieldset.IncludeDecimal;
                            objmapbankfield.DecimalSeparator = freshfieldset.DecimalSeparator;
                            objmapbankfield.Header = freshfieldset.Header;
                            objmapbankfield.Detail = freshfieldset.Detail;
                            objmapbankfield.Trailer = freshfieldset.Trailer;
                            // A missing or empty sample in the master is stored as "".
                            if (HelperModule.IsNothingOrEmptyString(freshfieldset.DataSample))
                            {
                                objmapbankfield.BankSampleValue = "";
                            }
                            else
                            {
                                objmapbankfield.BankSampleValue = freshfieldset.DataSample;
                            }
                        }
                    }
                }
            }
            else if (MasterTemplateSharedFunction.IsNonFixedMasterTemplate(objtemplate.OutputTemplateName))
            {
                MasterTemplateNonFixed ExcelPaymentNonFixedDetailDataContainer = new MasterTemplateNonFixed();
                ExcelPaymentNonFixedDetailDataContainer = ExcelPaymentNonFixedDetailDataContainer.LoadFromFile2(string.Format("{0}{1}", Path.Combine(properties.MasterTemplateViewFolder, objtemplate.OutputTemplateName), properties.MasterTemplateFileExtension));
                // When the template has exactly one bank field fewer than the master, a
                // "Consolidate Field" is added; with 10 master fields and 9 bank fields it is
                // appended, otherwise nothing is added.
                if (objtemplate.MapBankFields.Count == ExcelPaymentNonFixedDetailDataContainer.MasterTemplateNonFixedDetailCollection.Count - 1)
                {
                    MapBankField objmapbankfield_new = new MapBankField();
                    objmapbankfield_new.BankField = "Consolidate Field";
                    objmapbankfield_new.DataLength = 255;
                    objmapbankfield_new.DataType = "Text";
                    // The Detail value depends on the master's output format; formats not listed
                    // get "Yes".
                    switch (ExcelPaymentNonFixedDetailDataContainer.OutputFormat)
                    {
                        case "iFTS-2 MultiLine":
                        case "iFTS-2 SingleLine":
                            objmapbankfield_new.Detail = "Payment";
                            break;
                        case "iRTMSCI":
                            objmapbankfield_new.Detail = "Transaction";
                            break;
                        case "iRTMSGC":
                            objmapbankfield_new.Detail = "Transaction";
                            break;
                        case "iRTMSGD":
                            objmapbankfield_new.Detail = "Transaction";
                            break;
                        case "iRTMSRM":
                            objmapbankfield_new.Detail = "Transaction";
                            break;
                        default:
                            objmapbankfield_new.Detail = "Yes";
                            break;
                    }
                    objtemplate.MapBankFields.Add(objmapbankfield_new);
                }
                // Unlike the fixed branch, IncludeDecimal and DecimalSeparator are not copied
                // here; a bank field added above is also updated if the master has a field of that
                // name.
                foreach (MasterTemplateNonFixedDetail freshfieldset in ExcelPaymentNonFixedDetailDataContainer.MasterTemplateNonFixedDetailCollection)
                {
                    foreach (MapBankField objmapbankfield in objtemplate.MapBankFields)
                    {
                        if (objmapbankfield.BankField == freshfieldset.FieldName)
                        {
                            objmapbankfield.DefaultValue = freshfieldset.DefaultValue;
                            objmapbankfield.DataLength = freshfieldset.DataLength;
                            objmapbankfield.Mandatory = freshfieldset.Mandatory;
                            objmapbankfield.Header = freshfieldset.Header;
                            objmapbankfield.Detail = freshfieldset.Detail;
                            objmapbankfield.Trailer = freshfieldset.Trailer;
                            if (HelperModule.IsNothingOrEmptyString(freshfieldset.DataSample))
                            {
                                objmapbankfield.BankSampleValue = "";
                            }
                            else
                            {
                                objmapbankfield.BankSampleValue = freshfieldset.DataSample;
                            }
                        }
                    }
                }
            }
        }
    }
}
