/*
 * Turns a sample source text file into source fields and maps them onto the bank fields of a
 * master template. Header and sample rows are picked by the 1-based row numbers in txtHeaderRowNo
 * and txtSampleRow and split into parallel name and value lists, for delimited or fixed-width
 * layouts. The bank fields are loaded into _dataModel.MapBankFields, and default values become
 * translator settings. Dragging a row from one grid onto the other links a source field to a bank
 * field. Row indices from the grids are used directly as indexes into _dataModel.MapSourceFields
 * and _dataModel.MapBankFields, so each grid's row order must match its collection.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;

using System.Drawing;
using MyException = SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
    {

        /// <summary>
        /// Fills the three duplicate-reference combo boxes with the same source field names, in
        /// collection order. The blank entry is inserted only after the loop so that it ends up
        /// first, letting the user pick no field; an empty collection leaves just that blank. When
        /// there is no data model the boxes are left untouched, old items included.
        /// </summary>
        private void PopulateReferenceFieldCollection(MapSourceFieldCollection mapsourcFields)
        {
            if (_dataModel == null) return;

            cboDuplicateTxnRefField1.Items.Clear();
            cboDuplicateTxnRefField2.Items.Clear();
            cboDuplicateTxnRefField3.Items.Clear();

            foreach (MapSourceField item in mapsourcFields)
            {
                cboDuplicateTxnRefField1.Items.Add(item.SourceFieldName);
                cboDuplicateTxnRefField2.Items.Add(item.SourceFieldName);
                cboDuplicateTxnRefField3.Items.Add(item.SourceFieldName);
            }

            cboDuplicateTxnRefField1.Items.Insert(0, "");
            cboDuplicateTxnRefField2.Items.Insert(0, "");
            cboDuplicateTxnRefField3.Items.Insert(0, "");
        }

        /// <summary>
        /// Regex.Escape makes the delimiter match literally, so characters such as "|" or "." are
        /// not treated as regex syntax. The result is true if the delimiter occurs anywhere in the
        /// sample row.
        /// </summary>
        private bool IsDelimitedValueFound(string sCustomerFieldValue, string sDelimiter)
        {
            return Regex.IsMatch(sCustomerFieldValue, Regex.Escape(sDelimiter));
        }

        /// <summary>
        /// True when two enclosure characters appear with anything between them, escaped the same
        /// way. For example, a,"b",c with a double quote matches on "b".
        /// </summary>
        private bool IsEnclosedValueFound(string sCustomerFieldValue, string sEnclosureCharacter)
        {
            return Regex.IsMatch(sCustomerFieldValue, Regex.Escape(sEnclosureCharacter) + ".*?" + Regex.Escape(sEnclosureCharacter));
        }

        /// <summary>
        /// Both outputs are reset to empty first, so a row number beyond the end of the file leaves
        /// that output empty rather than stale; the caller relies on this to detect that nothing
        /// was found. Line numbers count from 1, matching the numbers typed into the row boxes.
        /// </summary>
        private void getCustomerFieldNamesAndFieldValues(string filename, ref string sCustomerFieldName, ref string sCustomerFieldValue , string sOutputFileFormat )
        {
            int iLineNo = 0;

            sCustomerFieldValue = string.Empty;
            sCustomerFieldName = string.Empty;

            // A header row number of 0 means the file has no header, so only the sample row is
            // read, in the else branch.
            if (Convert.ToInt32(txtHeaderRowNo.Number) != 0)
            {
                iLineNo = 1;
                using (StreamReader reader = new StreamReader(filename, HelperModule.GetFileEncoding(filename)))
                {
                    string sLine;

                    // The cases below expect the -1, 0 or 1 that Int32.CompareTo gives, telling
                    // which of the two rows comes first in the file.
                    int sCompare = System.Convert.ToInt32(this.txtHeaderRowNo.Number).CompareTo(System.Convert.ToInt32(this.txtSampleRow.Number));

                    while (!reader.EndOfStream)
                    {
                        sLine = reader.ReadLine();

                        switch (sCompare)
                        {
                            case -1: //header row number < seleted row number

                                    if (iLineNo == System.Convert.ToInt32(this.txtHeaderRowNo.Number))
                                    {
                                        sCustomerFieldName = sLine;
                                    }
                                    else if (iLineNo == System.Convert.ToInt32(this.txtSampleRow.Number))
                                    {
                                        sCustomerFieldValue = sLine;
                                        return;
                                    }                               
                                break;

                            // A single line serves as both names and values, so the method can
                            // return as soon as that line is reached.
                            case 0: //header row number = seleted row number

                                if (iLineNo == System.Convert.ToInt32(this.txtHeaderRowNo.Number))
                                {
                                    sCustomerFieldName = sLine;
                                    sCustomerFieldValue = sLine;
                                    return;
                                }
                                break;

                            case 1:  //header row number > selected row number

                                    if (iLineNo == System.Convert.ToInt32(this.txtSampleRow.Number))
                                    {
                                        sCustomerFieldValue = sLine;
                                    }
                                    else if (iLineNo == System.Convert.ToInt32(this.txtHeaderRowNo.Number))
                                    {
                                        sCustomerFieldName = sLine;
                                        return;
                                    }                              
                                break;
                        }

                        // Counted for every line read, matched or not, so iLineNo always equals
                        // the number of the line just read.
                        iLineNo++;
                    }
                }
            }
            else
            {
                iLineNo = 1;
                using (StreamReader reader = new StreamReader(filename, HelperModule.GetFileEncoding(filename)))
                {
                    string sLine;

                    while (!reader.EndOfStream)
                    {
                        sLine = reader.ReadLine();

                        // With no header, only the sample row matters; the name stays empty.
                        if (iLineNo == System.Convert.ToInt32(this.txtSampleRow.Number))
                        {
                            sCustomerFieldValue = sLine;
                            return;
                        }
                        iLineNo++;
                    }
                }
            }
        }

        /// <summary>
        /// Appends field names and sample values for a delimited file to the caller's lists, which
        /// are not cleared here. Returns false after a warning when no row was found or the
        /// delimiter does not occur in the sample row. Throws UnequalNumberOfFields when the header
        /// and sample rows split into different counts.
        /// </summary>
        private bool SeparateNonFixedWidthFile(string filename, List<string> names, List<string> values,string sOutputFileFormat)
        {
            string sCustomerFieldName = string.Empty;
            string sCustomerFieldValue = string.Empty;
            
            string delimiter;
            string enclosureCharacter;
            bool valueFoundFlag = false;

            this.getCustomerFieldNamesAndFieldValues(filename, ref sCustomerFieldName, ref sCustomerFieldValue ,sOutputFileFormat );

            // Both rows come back empty when the file is shorter than the requested rows or when
            // both lines are blank.
            if (sCustomerFieldName == string.Empty && sCustomerFieldValue == string.Empty)
            {
                // The cursor is set back to the default before each warning, because the method
                // returns early afterwards.
                this.Cursor = Cursors.Default;
                MessageBox.Show( ucCommonTemplateTextDetail.MsgReader.GetString("E10000058"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Translates the combo box labels into the actual delimiter text. Any other entry,
            // such as "," or ";", is used exactly as shown.
            switch (this.cboDelimiter.Text)
            {
                case "Other":
                    delimiter = this.txtOtherDelimiter.Text;
                    break;
                case "<Tab>":
                    delimiter = "\t";
                    break;
                case "<Space>":
                    delimiter = " ";
                    break;
                default:
                    delimiter = this.cboDelimiter.Text;
                    break;
            }

            // Only the sample row is checked for the delimiter; a header row without it is still
            // split later.
            valueFoundFlag =  this.IsDelimitedValueFound( sCustomerFieldValue, delimiter);

            if (!valueFoundFlag)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ucCommonTemplateTextDetail.MsgReader.GetString("E10000057") , "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.cboDelimiter.Focus();
                return false;
            }

            // Any selection other than "None" means an enclosure; every label except the
            // single-quote one is treated as a double quote.
            if (this.cboEnclosureChar.Text != "None") //With enclosure character
            {
                if (this.cboEnclosureChar.Text == "Single Quote(')")
                {
                    enclosureCharacter = "'";
                }
                else
                {
                    enclosureCharacter = "\"";
                }

                valueFoundFlag = this.IsEnclosedValueFound(sCustomerFieldValue, enclosureCharacter);

                // The enclosure character is passed to HelperModule.Split along with the
                // delimiter.
                values.AddRange(HelperModule.Split(sCustomerFieldValue, delimiter, enclosureCharacter));

                // Header text becomes the field names only when the box is ticked and a header row
                // exists. Otherwise one generic name is made per value, so 3 values give "Field
                // 1", "Field 2", "Field 3".
                if (this.chkHeaderAsField.Checked && Convert.ToInt32(txtHeaderRowNo.Number) != 0)
                {
                    names.AddRange(HelperModule.Split(sCustomerFieldName, delimiter, enclosureCharacter));
                    HelperModule.FormatMapSourceFields(ref names);
                }
                else
                {
                    for (int i = 1; i <= values.Count; i++)
                    {
                        names.Add($"Field {i}");
                    }
                }
            }
            else //Without enclosure character
            {              
                // A null enclosure is passed so the row is split on the delimiter alone.
                values.AddRange(HelperModule.Split(sCustomerFieldValue, delimiter, null));

                if (this.chkHeaderAsField.Checked && Convert.ToInt32(txtHeaderRowNo.Number) != 0)
                {
                    names.AddRange(HelperModule.Split(sCustomerFieldName, delimiter, null));
                    HelperModule.FormatMapSourceFields(ref names);
                }
                else
                {
                    for (int i = 1; i <= values.Count; i++)
                    {
                        names.Add($"Field {i}");
                    }
                }
            }

            // Reached when, for example, the header splits into 4 names but the sample row splits
            // into 5 values.
            if (names.Count != values.Count)
            {          
                throw new MyException.UnequalNumberOfFields(ucCommonTemplateTextDetail.MsgReader.GetString("E10000054")); 
            }

            return true;
        }

        /// <summary>
        /// Cuts fixed-width rows into fields by inserting ";" at each position in delIndices and
        /// then splitting on ";". In carriage-return mode the header and sample rows are chosen by
        /// row number. In delimited mode the first line supplies the names, and the value is the
        /// part of that line given by a starting character and a length. Results are appended to
        /// the caller's lists, and a count mismatch throws UnequalNumberOfFields.
        /// </summary>
        private bool SeparateFixedWidthFile(string filename, List<string> names, List<string> values, List<int> delIndices)
        {
            
            string sCustomerFieldName = string.Empty;    
            string sCustomerFieldValue = string.Empty;
            
            string sLine = "";

            int iLineNo = 0;

            // Unlike the delimited reader, this loop reads to the end of the file without
            // returning early; since each row number matches only one line, the result is the
            // same.
            if (this.rdoCarriageReturn.Checked)
            {
                iLineNo = 1;

                using (StreamReader reader = new StreamReader(filename, HelperModule.GetFileEncoding(filename)))
                {
                    int sCompare = System.Convert.ToInt32(this.txtHeaderRowNo.Number).CompareTo(System.Convert.ToInt32(this.txtSampleRow.Number));

                    while (!reader.EndOfStream)
                    {
                        sLine = reader.ReadLine();

                        switch (sCompare)
                        {
                            // Header before sample: each row is stored when its line number comes
                            // up.
                            case -1:
                                if (iLineNo == Convert.ToInt32(this.txtHeaderRowNo.Number))
                                {
                                    sCustomerFieldName = sLine;
                                }
                                else if (iLineNo == System.Convert.ToInt32(this.txtSampleRow.Number))
                                {
                                    sCustomerFieldValue = sLine;
                                }
                                break;

                            // Header and sample are the same line, so both strings receive it.
                            case 0:
                                if (iLineNo == System.Convert.ToInt32(this.txtHeaderRowNo.Number))
                                {
                                    sCustomerFieldName = sLine;
                                    sCustomerFieldValue = sLine;
                                }
                                break;

                            // Sample before header: the rows are stored in the reverse order of
                            // the first case.
                            case 1:
                                if (iLineNo == System.Convert.ToInt32(this.txtSampleRow.Number))
                                {
                                    sCustomerFieldValue = sLine;
                                }
                                else if (iLineNo == Convert.ToInt32(this.txtHeaderRowNo.Number))
                                {
                                    sCustomerFieldName = sLine;
                                }
                                break;
                        }

                        iLineNo++;
                    }
                }

                // Each insert shifts the rest of the string right by one, so every later index
                // counts the separators already added. For example, "AAABBBCC" with indices 3 and
                // 7 becomes "AAA;BBBCC", then "AAA;BBB;CC". An index at or past the current length
                // is skipped, so a short line gives fewer pieces.
                if (!HelperModule.IsNothingOrEmptyString(sCustomerFieldName))
                {
                    for (int i = 0; i < delIndices.Count; i++)
                    {
                        if (delIndices[i] < sCustomerFieldName.Length)
                        {
                            sCustomerFieldName = sCustomerFieldName.Insert(delIndices[i], ";");
                        }
                    }
                }

                // Fields are produced only when a sample row was found. With an empty sample, both
                // lists stay empty and the count check below passes.
                if (!HelperModule.IsNothingOrEmptyString(sCustomerFieldValue))
                {
                    for (int i = 0; i < delIndices.Count; i++)
                    {
                        if (delIndices[i] < sCustomerFieldValue.Length)
                        {
                            sCustomerFieldValue = sCustomerFieldValue.Insert(delIndices[i], ";");
                        }
                    }

                    // Splits on the inserted ";" with no enclosure; the null check guards the loop
                    // below.
                    string[] sValues = HelperModule.Split(sCustomerFieldValue, ";", null);

                    if (sValues != null)
                    {
                        foreach (string sVal in sValues)
                        {
                            values.Add(sVal);
                        }
                    }

                    // Same rule as for delimited files: header names only when the box is ticked
                    // and a header row is set, otherwise generic "Field n" names.
                    if (this.chkHeaderAsField.Checked && Convert.ToInt32(txtHeaderRowNo.Number) != 0)
                    {
                        names.AddRange(HelperModule.Split(sCustomerFieldName, ";", null));
                        HelperModule.FormatMapSourceFields(ref names);
                    }
                    else
                    {
                        // iLineNo is reused here as the counter for the generic names.
                        iLineNo = 1;

                        for (; iLineNo <= values.Count; iLineNo++)
                        {
                            names.Add(string.Format("Field {0}", iLineNo));
                        }
                    }
                }
            }
            else if (this.rdoDelimited.Checked)
            {
                using (StreamReader reader = new StreamReader(filename, HelperModule.GetFileEncoding(filename)))
                {           
                    // Only the first line of the file is read in this mode; it is both the name
                    // source and the record holding the value.
                    sLine = reader.ReadLine();
                    reader.Close();
                    sCustomerFieldName = sLine;

                    // The starting character is 1-based. A start beyond the line's end fails at
                    // once.
                    if (Convert.ToInt32(this.txtStartingChar.Number) > sLine.Length)
                    {
                        throw new MyException.MagicException(ucCommonTemplateTextDetail.MsgReader.GetString("E10000055"));
                    }
                    else if (Convert.ToInt32(this.txtStartingChar.Number) - 1 + Convert.ToInt32(this.txtLenOfChar.Number) > sLine.Length)
                    {
                        throw new MyException.MagicException(ucCommonTemplateTextDetail.MsgReader.GetString("E10000056"));
                    }
                    else
                    {
                        sCustomerFieldValue = sLine.Substring(Convert.ToInt32(this.txtStartingChar.Number) - 1, Convert.ToInt32(this.txtLenOfChar.Number));
                    }

                    // The same positions are applied to the whole line for names and to the
                    // extracted value below, so each index is relative to the start of the string
                    // it cuts.
                    if (!HelperModule.IsNothingOrEmptyString(sCustomerFieldName))
                    {
                        for (int i = 0; i < delIndices.Count; i++)
                        {
                            if (delIndices[i] < sCustomerFieldName.Length)
                            {
                                sCustomerFieldName = sCustomerFieldName.Insert(delIndices[i], ";");
                            }
                        }
                    }

                    if (!HelperModule.IsNothingOrEmptyString(sCustomerFieldValue))
                    {
                        for (int i = 0; i < delIndices.Count; i++)
                        {
                            if (delIndices[i] < sCustomerFieldValue.Length)
                            {
                                sCustomerFieldValue = sCustomerFieldValue.Insert(delIndices[i], ";");
                            }
                        }
                    }

                    string[] sValues = HelperModule.Split(sCustomerFieldValue, ";", null);

                    if (sValues != null)
                    {
                        foreach (string sVal in sValues)
                        {
                            values.Add(sVal);
                        }
                    }

                    // Here header names depend on the starting character being after the first
                    // column, not on the header row number used in the other mode.
                    if (this.chkHeaderAsField.Checked && Convert.ToInt32(this.txtStartingChar.Number) > 1)
                    {
                        names.AddRange(HelperModule.Split(sCustomerFieldName, ";", null));
                        HelperModule.FormatMapSourceFields(ref names);
                    }
                    else
                    {
                        iLineNo = 1;
                        for (; iLineNo <= values.Count; iLineNo++)
                        {
                            names.Add(string.Format("Field {0}", iLineNo));
                        }
                    }
                }
            }

            // Both fixed-width modes end in the same count check; if neither mode is selected,
            // both lists stay as they were and the check compares their existing counts.
            if (names.Count != values.Count) throw new MyException.UnequalNumberOfFields(ucCommonTemplateTextDetail.MsgReader.GetString("E10000054"));
            return true;
        }

        /// <summary>
        /// Loads the master template selected in cboOutputTemplate and appends one MapBankField per
        /// detail to the data model, without clearing it first. Each bank field that has a default
        /// value then gets a translator setting. Any failure is shown as a warning and not
        /// rethrown, so fields added before the failure remain.
        /// </summary>
        private void PopulateMapBankField()
        {
            try
            {
                // Nothing is loaded until a data model exists and an output template is selected
                // in the binding source.
                if (this._dataModel == null || this.bindingSrcOutputTemplate.Current == null)
                {
                    return;
                }

                MasterTemplateList masterTemplateList = (MasterTemplateList)this.bindingSrcOutputTemplate.Current;
                MapBankField collclnew;
                MasterTemplateSharedFunction MstTemplateSharefunctions = new MasterTemplateSharedFunction();

                if (masterTemplateList.IsFixed)
                {
                    MasterTemplateFixed mstTempFixedLoaded = new MasterTemplateFixed();

                    // The path is the template folder combined with the name shown in the combo
                    // box, with the template file extension appended to it.
                    mstTempFixedLoaded = mstTempFixedLoaded.LoadFromFile2 (Path.Combine(MstTemplateSharefunctions.MasterTemplateViewFolder, this.cboOutputTemplate.Text) + $"{MstTemplateSharefunctions.MasterTemplateFileExtension}"); 

                    foreach (MasterTemplateFixedDetail item in mstTempFixedLoaded.MasterTemplateFixedDetailCollection)
                    {
                        collclnew = new MapBankField();
                        collclnew.Position = item.Position;
                        collclnew.BankField = item.FieldName;
                        collclnew.Mandatory = item.Mandatory;
                        collclnew.Header = (item.Header);
                        collclnew.Detail = item.Detail;
                        collclnew.Trailer = item.Trailer;

                        // Null separators and samples are stored as empty strings, so later code
                        // can use them without null checks.
                        if (item.MapSeparator == null)
                        {
                            collclnew.MapSeparator = "";
                        }
                        else
                        {
                            collclnew.MapSeparator = item.MapSeparator;
                        }

                        if (item.DataSample == null)
                        {
                            collclnew.BankSampleValue = "";
                        }
                        else
                        {
                            collclnew.BankSampleValue = item.DataSample;
                        }

                        collclnew.DataType = item.DataType;
                        collclnew.DateFormat = item.DateFormat;
                        collclnew.DataLength = item.DataLength;
                        collclnew.DefaultValue = item.DefaultValue;
                        // Only fixed-width templates carry the decimal settings; the non-fixed
                        // branch below copies every other property the same way.
                        collclnew.IncludeDecimal = item.IncludeDecimal;
                        collclnew.DecimalSeparator = item.DecimalSeparator;
                        this._dataModel.MapBankFields.Add(collclnew);
                    }
                }
                else
                {
                    MasterTemplateNonFixed mstTempNonFixedLoaded = new MasterTemplateNonFixed();

                    mstTempNonFixedLoaded = mstTempNonFixedLoaded.LoadFromFile2( Path.Combine(MstTemplateSharefunctions.MasterTemplateViewFolder, this.cboOutputTemplate.Text) + $"{MstTemplateSharefunctions.MasterTemplateFileExtension}");

                    foreach (MasterTemplateNonFixedDetail item in mstTempNonFixedLoaded.MasterTemplateNonFixedDetailCollection)
                    {
                        collclnew = new MapBankField();
                        collclnew.Position = item.Position;
                        collclnew.BankField = item.FieldName;
                        collclnew.Mandatory = item.Mandatory;
                        collclnew.Header = (item.Header);
                        collclnew.Detail = item.Detail;
                        collclnew.Trailer = (item.Trailer);
                        // Same null-to-empty rule as the fixed branch, written with conditional
                        // expressions.
                        collclnew.MapSeparator = item.MapSeparator == null ? "" : item.MapSeparator;
                        collclnew.BankSampleValue = item.DataSample == null ? "" : item.DataSample;
                        collclnew.DataType = item.DataType;
                        collclnew.DateFormat = item.DateFormat;
                        collclnew.DataLength = item.DataLength;
                        collclnew.DefaultValue = item.DefaultValue;
                        this._dataModel.MapBankFields.Add(collclnew);
                    }
                }

                // Change notifications of the grid's source are paused while translator rows are
                // added in bulk. ResetBindings then refreshes the grid once; with the metadata it
                // rebuilds its rows before its position moves, so Mono does not take the new row of
                // an empty grid for one the user entered.
                this.translatorSettingsBindingSource.RaiseListChangedEvents = false;

                // Covers every bank field in the model, including any present before this call.
                // Fields without a default value get no translator setting.
                foreach (MapBankField collclNew in this._dataModel.MapBankFields)
                {
                    if (string.IsNullOrEmpty(collclNew.DefaultValue)) continue;
                    TranslatorSetting translatorSetting = new TranslatorSetting()
                    {
                        BankFieldName = collclNew.BankField,
                        DefaultValues = collclNew.DefaultValue
                    };

                    this._dataModel.TranslatorSettings.Add(translatorSetting);
                }

                this.translatorSettingsBindingSource.RaiseListChangedEvents = true;
                this.translatorSettingsBindingSource.ResetBindings(true);
                // Called after the translator settings have been added, so the default translation
                // is set up over the complete list.
                this._dataModel.SetDefaultTranslation();
            }
            catch (Exception ex)
            {
                // The message is shown as a warning rather than an error, and the control stays
                // usable.
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Any mouse press on a source row starts a drag whose payload is "SourceFields;&lt;row
        /// index&gt;". A press on a header or on empty space gives -1 and starts nothing.
        /// </summary>
        private void dgvSource_MouseDown(object sender, MouseEventArgs e)
        {
            int index = dgvSource.HitTest(e.X, e.Y).RowIndex;
            if (index > -1) dgvBank.DoDragDrop(string.Format("SourceFields;{0}", index), DragDropEffects.Copy);
        }

        /// <summary>
        /// Only payloads from the source grid are accepted. The drop point is in screen coordinates
        /// and is converted to grid coordinates before the hit test. A drop outside any row gives
        /// -1, which DoMapping ignores.
        /// </summary>
        private void dgvBank_DragDrop(object sender, DragEventArgs e)
        {
            string data = (string)e.Data.GetData(typeof(string));
            if (!data.StartsWith("SourceFields")) return;

            int rowIndexSourceFieldsDataGrid = Convert.ToInt32(data.Split(';')[1]);
            Point point = dgvBank.PointToClient(new Point(e.X, e.Y));
            int rowIndexBankFieldsDataGrid = dgvBank.HitTest(point.X, point.Y).RowIndex;

            DoMapping(rowIndexSourceFieldsDataGrid, rowIndexBankFieldsDataGrid);
            return;
        }

        /// <summary>
        /// Shows the copy cursor only for source-grid payloads; the as-cast turns any non-string
        /// data into null, which is refused.
        /// </summary>
        private void dgvBank_DragOver(object sender, DragEventArgs e)
        {
            string data = e.Data.GetData(typeof(string)) as string;
            if (data != null && data.StartsWith("SourceFields")) e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;

        }

        /// <summary>
        /// Mirror of the source grid's handler, with the payload "BankFields;&lt;row index&gt;" for
        /// dragging a bank field onto a source field.
        /// </summary>
        private void dgvBank_MouseDown(object sender, MouseEventArgs e)
        {
            int index = dgvBank.HitTest(e.X, e.Y).RowIndex;
            if (index > -1) dgvSource.DoDragDrop(string.Format("BankFields;{0}", index), DragDropEffects.Copy);
        }

        /// <summary>
        /// Mirror of the bank drop; the arguments are still passed as source row first, then bank
        /// row.
        /// </summary>
        private void dgvSource_DragDrop(object sender, DragEventArgs e)
        {
            string data = (string)e.Data.GetData(typeof(string));
            if (!data.StartsWith("BankFields")) return;

            int rowIndexBankFieldsDataGrid = Convert.ToInt32(data.Split(';')[1]);
            Point point = dgvSource.PointToClient(new Point(e.X, e.Y));
            int rowIndexSourceFieldsDataGrid = dgvSource.HitTest(point.X, point.Y).RowIndex;

            DoMapping(rowIndexSourceFieldsDataGrid, rowIndexBankFieldsDataGrid);
        }

        /// <summary>
        /// Accepts only bank-grid payloads, using the same as-cast rule as the bank grid.
        /// </summary>
        private void dgvSource_DragOver(object sender, DragEventArgs e)
        {
            string data = e.Data.GetData(typeof(string)) as string;
            if (data != null && data.StartsWith("BankFields")) e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;

        }

        /// <summary>
        /// Links one source field to one bank field. Duplicates are refused, then the cross-mapping
        /// check and the type check run, and only after those is a new MapSourceField holding the
        /// source's name and value added to the bank field. Matching translator settings are then
        /// filled with default customer values. Errors are logged and shown instead of being
        /// thrown.
        /// </summary>
        private void DoMapping(int _rowIndexSourceFieldsDataGrid, int _rowIndexBankFieldsDataGrid)
        {
            // -1 comes from a hit test outside any row; either side missing means there is nothing
            // to map.
            if (_rowIndexBankFieldsDataGrid == -1 || _rowIndexSourceFieldsDataGrid == -1) return;
            try
            {
                if (_dataModel.MapBankFields != null)
                {
                    MapBankField oMapBankField = _dataModel.MapBankFields[_rowIndexBankFieldsDataGrid];

                    if (_dataModel.MapSourceFields != null)
                    {
                        MapSourceField oMapSourceFieldBeforeMapping = _dataModel.MapSourceFields[_rowIndexSourceFieldsDataGrid];
                        MapSourceField oMapSourceFieldAfterMapping = new MapSourceField
                        {
                            SourceFieldName = oMapSourceFieldBeforeMapping.SourceFieldName,
                            SourceFieldValue = oMapSourceFieldBeforeMapping.SourceFieldValue
                        };

                        // Mapping the same source field twice to one bank field is refused with a
                        // warning.
                        if (oMapBankField.MappedSourceFields.IsFound(oMapSourceFieldBeforeMapping))
                        {
                            MessageBox.Show(ucCommonTemplateTextDetail.MsgReader.GetString("E02000340"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else if (!VerifyCrossMapping(oMapSourceFieldAfterMapping.SourceFieldName, oMapBankField))
                        {
                            // Only two output formats get a message when the cross-mapping check
                            // fails; for any other format the mapping is dropped silently.
                            if (getOutputFileFormat() == "Mr.Omakase India")
                            {
                                MessageBox.Show(ucCommonTemplateTextDetail.MsgReader.GetString("E02010121"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else if (getOutputFileFormat() == "iFTS-2 MultiLine")
                            {
                                MessageBox.Show(ucCommonTemplateTextDetail.MsgReader.GetString("E02010120"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            return;
                        }
                        else
                        {
                            // Nothing is added when the types do not fit;
                            // ValidateTypeOfMappedFields decides this.
                            if (ValidateTypeOfMappedFields(oMapBankField, oMapSourceFieldAfterMapping))
                            {
                                oMapBankField.MappedSourceFields.Add(oMapSourceFieldAfterMapping);
                                oMapBankField.MappingChanged();
                                dgvBank.Refresh();

                                //Populate the previous mapped source fields to the translation table
                                foreach (TranslatorSetting tranSetttingItem in _dataModel.TranslatorSettings)
                                {
                                    // Only settings for this bank field with no bank value, no
                                    // customer value and BankValueEmpty unset are filled, so rows
                                    // the user has already edited are kept.
                                    if (tranSetttingItem.BankFieldName == oMapBankField.BankField && HelperModule.IsNothingOrEmptyString(tranSetttingItem.BankValue) &&
                                          HelperModule.IsNothingOrEmptyString(tranSetttingItem.CustomerValue) && !tranSetttingItem.BankValueEmpty)
                                    {
                                        tranSetttingItem.SetDefaultCustomerValue(tranSetttingItem.BankFieldName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyException.ZALVALIXExceptionManager.LogAndShowError("Error while Mapping : ", ex.Message);
            }
        }

        /// <summary>
        /// Removes the mapping between the current source row and the current bank row. Both grids
        /// need a current row; otherwise the user is asked to choose a field.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            bool blnSelected = false;

            if (dgvSource.CurrentRow != null)
            {
                if (dgvSource.CurrentRow.Index != -1)
                {
                    if (dgvBank.CurrentRow != null && dgvBank.CurrentRow.Index != -1)
                    {
                        blnSelected = true;
                        // The indices of the current rows are used directly on the model
                        // collections, relying on the same row order as in DoMapping.
                        if (_dataModel.MapBankFields[dgvBank.CurrentRow.Index].MappedSourceFields.IsFound(_dataModel.MapSourceFields[dgvSource.CurrentRow.Index]))
                        {
                            _dataModel.MapBankFields[dgvBank.CurrentRow.Index].MappedSourceFields.Remove(_dataModel.MapSourceFields[dgvSource.CurrentRow.Index]);
                            dgvBank.Refresh();
                            _dataModel.MapBankFields[dgvBank.CurrentRow.Index].MappingChanged();
                        }
                        else
                        {
                            MessageBox.Show("Fields are not mapped to each other.", "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            if (!blnSelected)
            {
                MessageBox.Show("Please choose the field to be removed.", "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Empties the mapped source fields of every bank field and raises MappingChanged for each
        /// one; the grid is refreshed once per field.
        /// </summary>
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            foreach (MapBankField item in _dataModel.MapBankFields)
            {
                item.MappedSourceFields.Clear();
                dgvBank.Refresh();
                item.MappingChanged();
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // The preview runs only when CanSaveCleanData approves the current settings, and only
            // when an output template is selected.
            if (CanSaveCleanData())
            {
                if (this.bindingSrcOutputTemplate.Current == null) return;

                MasterTemplateList masterTemplateList = (MasterTemplateList)this.bindingSrcOutputTemplate.Current;

                try
                {
                    // The file format object comes from the template's output format. The settings
                    // below fix the preview to no end rows removed, no eliminated characters and
                    // no value date.
                    BaseFileFormat baseFileFormat = BaseFileFormat.CreateFileFormat(masterTemplateList.OutputFormat);
                    baseFileFormat.CommonTemplateName = this._dataModel.CommonTemplateName;
                    baseFileFormat.MasterTemplateName = this._dataModel.OutputTemplateName;
                    baseFileFormat.SourceFileName = this._dataModel.SourceFileName;
                    baseFileFormat.TransactionEndRow = 0;
                    baseFileFormat.RemoveRowsFromEnd = 0;
                    baseFileFormat.EliminatedCharacter = "";
                    baseFileFormat.UseValueDate = false;
                    baseFileFormat.ValueDate = DateTime.Today;

                    frmPreview preview = new frmPreview();
                    // A ref argument must be a variable of exactly the parameter's type, so the
                    // model is passed through an ICommonTemplate local.
                    ICommonTemplate tmpData = _dataModel;
                    preview.ShowPreview(ref tmpData, ref masterTemplateList, false, null, baseFileFormat);
                    // Consolidate and convert are hidden, leaving the preview window for viewing
                    // only.
                    preview.UcCommonTemplatePreview1.btnConsolidate.Visible = false;
                    preview.UcCommonTemplatePreview1.btnConvert.Visible = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", 0, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Fills the translator's combo editor with the default values of the bank field named in
        /// column 1 of the current row. The comma-separated list becomes the items, so "A,B,C"
        /// gives three entries. The search stops at the first bank field with that name, and a
        /// field without default values adds nothing.
        /// </summary>
        private void dgvTranslator_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Make sure that the operation is for the ComboBox control, else Exit.
            if (e.Control.GetType() != typeof(DataGridViewComboEditingControl) ||
               dgvTranslator[1, dgvTranslator.CurrentRow.Index].Value == null) return;

            foreach (MapBankField tempVariable in _dataModel.MapBankFields)
            {
                // Locate the corresponding MapBankField for populating the ComboBox
                if (tempVariable.BankField == dgvTranslator[1, dgvTranslator.CurrentRow.Index].Value.ToString())
                {
                    if (tempVariable.DefaultValue != string.Empty)
                    {
                        DataGridViewComboEditingControl cboTranslationValue = (DataGridViewComboEditingControl)e.Control;
                        cboTranslationValue.AddItems(tempVariable.DefaultValue.Split(','), true);
                    }
                    break;
                }
            }
        }
    }
}
