/*
 * Loads a delimited text file or an Excel worksheet into a DataTable, shows it in a read-only
 * grid, and colours the rows that match an identifier pattern plus the cell picked for the current
 * column. ReadSourceFile decides the path from SourceFileType: "D" reads the text into the hidden
 * RichTextBox, then BuildRawDataTable and FillDataIntoDataTable split it, while "E" lists sheets
 * and reads one through ExcelReaderInterop. Both paths end in FillDataIntoGrid, then
 * FirstLineChange (which moves row 0 into the headers or back), then PaintIdentifier. Identifier
 * and Column objects come in through SetObjectPoint and are edited in place. The flags
 * isStillFillData, _stillFillData and notNeedToCheck stop event handlers from rebuilding or
 * repainting while values are set from code. CloseEdit writes the chosen settings back to the
 * converter.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Data;


using System.Drawing;
using Microsoft.Extensions.Logging;

using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter;
using SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter;

namespace SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls
{
    public partial class ucGridEditor : UserControl

    {

        /// <summary>
        /// Combo text read by DoingDelimiter before it is turned into delimiterCode.
        /// </summary>
        private string delimiterName;
        private string ExcelConncetionString;
        /// <summary>
        /// Separator passed to SplitString, derived from the delimiter combo text; for example
        /// "{,}" becomes "," and "{|}" becomes "|".
        /// </summary>
        private string delimiterCode;
        /// <summary>
        /// Quote character passed to SplitString; "{\"}" becomes a double quote and "{none}"
        /// becomes an empty string.
        /// </summary>
        private string textQualifierCode;
        /// <summary>
        /// DoTextQualifier puts this in place of each delimiter found inside a quoted segment.
        /// </summary>
        private string textQualifierReplaceCode = "~";
        /// <summary>
        /// Cell colours also serve as state: PaintIdentifier and the double-click handler compare a
        /// cell's BackColor with these two colours to tell which cells are already marked.
        /// </summary>
        private Color columnColor = Color.Yellow;
        private Color identifierColor = Color.LightSteelBlue;
        /// <summary>
        /// Set in the Load handler from the editor background colour and used to unpaint cells.
        /// </summary>
        private Color clearColor;
        private string _sourceFilePath;
        /// <summary>
        /// Data source of the grid. BuildRawDataTable and FillDataIntoDataTable rebuild it in
        /// place, and LoadDataFromSheet replaces it outright.
        /// </summary>
        private System.Data.DataTable editDataTable = new System.Data.DataTable();
        /// <summary>
        /// True while ReadSourceFile sets the combo values from code, so the delimiter, qualifier
        /// and sheet change handlers skip their rebuilds.
        /// </summary>
        private bool isStillFillData = false;
        /// <summary>
        /// Captured on Load and cast to frmMA5003 to call RefreshPropertyBox and GetNewIDNo.
        /// </summary>
        private object _parentForm;
        private ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter _unstructuredFileConverter;

        private System.Windows.Forms.DataGridViewCellStyle columnCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        private System.Windows.Forms.DataGridViewCellStyle identifierCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        private System.Windows.Forms.DataGridViewCellStyle ClearCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        /// <summary>
        /// True once FirstLineChange has taken row 0 out of the table and into the headers; it
        /// tells the checked branch whether there is a row to put back.
        /// </summary>
        private bool is_Remove_First_Line = false;
        /// <summary>
        /// Set around the programmatic Checked assignment in ReadSourceFile so CheckedChanged does
        /// not run FirstLineChange mid-load; ReadSourceFile then calls it once itself.
        /// </summary>
        private bool notNeedToCheck = false;
        /// <summary>
        /// Starts true, so PatternTextChange and PaintIdentifier do nothing until SetObjectPoint
        /// first clears it.
        /// </summary>
        private bool _stillFillData = true;
        /// <summary>
        /// RefreshIdentifierColumnCollection expects this tree to hold root nodes keyed
        /// "IdentifiersRootNode" and "ColumnsRootNode", and at least two roots.
        /// </summary>
        private System.Windows.Forms.TreeView ctl = new System.Windows.Forms.TreeView();
        private Column _column = new Column();
        private Identifier _identifier = new Identifier();
        private IdentifierCollection _identifierCollection = new IdentifierCollection();
        private ColumnCollection _columnCollection = new ColumnCollection();
        private readonly ILogger<ucGridEditor> _logger;
       
        /// <summary>
        /// CreateLogger is called on loggerFactory, so it must not be null. Handlers wired here run
        /// alongside those wired in InitializeComponent. Changing the line offset box therefore
        /// repaints just as the pattern box does.
        /// </summary>
        public ucGridEditor(ILoggerFactory loggerFactory)
        {
            InitializeComponent();
            _logger = loggerFactory.CreateLogger<ucGridEditor>();
            this.PatternLineNoTextbox.TextChanged += this.PatternTextChange;
            this.PatternLineNoTextbox.Validating += this.NumericOneValidate;
            this.IncludeFirstLineCheckBox.CheckedChanged += this.IncludeFirstLineChange;
        }

        /// <summary>
        /// ParentForm is only known once the control sits on a form, so it is captured on Load and
        /// not in the constructor.
        /// </summary>
        private void ucDelimiterWorkshop_Load(object sender, System.EventArgs e)
        {
            this.columnCellStyle.BackColor = Color.Yellow;
            this.identifierCellStyle.BackColor = Color.LightSteelBlue;
            this.ClearCellStyle.BackColor = clearColor;
            this._parentForm = this.ParentForm;

            this.clearColor = UnstructureFileConverterCommonFunc.EditorBackColor;
        }




        #region Events

        /// <summary>
        /// Filters keystrokes in the line offset box through the shared numeric validator.
        /// </summary>
        private void NumericKeyPressEvent(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            UnstructureFileConverterCommonFunc.NumericTextBox_Validate(sender, e, false, 10, 0, true);
        }

        /// <summary>
        /// Skipped while SetObjectPoint is loading the boxes. Otherwise it repaints, then asks the
        /// parent form to refresh its property box. Any exception from the cast or the call is
        /// caught and ignored.
        /// </summary>
        private void PatternTextChange(object sender, System.EventArgs e)
        {
            if (this._stillFillData == true)
            {
                return;
            }

            this.PaintIdentifier();
            try
            {
                ((frmMA5003)this._parentForm).RefreshPropertyBox();
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// On leaving the offset box, passes it to the shared default-value routine with 0 as the
        /// default.
        /// </summary>
        private void NumericOneValidate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UnstructureFileConverterCommonFunc.NumericTextBox_DefaultValue((System.Windows.Forms.TextBox)sender, 0);
        }

        /// <summary>
        /// Rebuilds the grid only when the typed qualifier is wrapped in braces, so part-typed text
        /// does not trigger a rebuild.
        /// </summary>
        private void TextQualifierChange(object sender, System.EventArgs e)
        {
            if (this.isStillFillData == true)
            {
                return;
            }

            System.Windows.Forms.ComboBox c = (System.Windows.Forms.ComboBox)sender;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.Refresh();
            // Requires "{" first and the first "}" last. "{'}" passes, "{'" fails (no "}"), and
            // "{}}" fails because the first "}" sits at index 1, not 2.
            if (c.Text.ToString().IndexOf("{") == 0 & c.Text.ToString().IndexOf("}") == (c.Text.ToString().Length - 1))
            {

                this.BuildRawDataTable();
                this.FillDataIntoDataTable();
                // DoingDelimiter maps the delimiter combo and then runs BuildRawDataTable and
                // FillDataIntoDataTable a second time.
                this.DoingDelimiter();
                this.FillDataIntoGrid();
                // The rebuilt table holds the first line as a data row again, so the flag is
                // cleared before FirstLineChange decides whether to lift it into the headers.
                this.is_Remove_First_Line = false;
                this.FirstLineChange();
                // The column count may have changed, so identifiers and columns are regenerated,
                // one Column per grid column.
                this.RefreshIdentifierColumnCollection();
            }

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Same brace check and rebuild as the qualifier handler, without the extra DoingDelimiter
        /// pass.
        /// </summary>
        private void DelimiterTextChange(object sender, System.EventArgs e)
        {
            if (this.isStillFillData == true)
            {
                return;
            }

            System.Windows.Forms.ComboBox c = (System.Windows.Forms.ComboBox)sender;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.Refresh();
            if (c.Text.ToString().IndexOf("{") == 0 & c.Text.ToString().IndexOf("}") == (c.Text.ToString().Length - 1))
            {
                this.BuildRawDataTable();
                this.FillDataIntoDataTable();
                this.FillDataIntoGrid();
                this.is_Remove_First_Line = false;
                this.FirstLineChange();
                this.RefreshIdentifierColumnCollection();
            }

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Reloads the chosen sheet and reapplies the first-line setting. Unlike the text handlers,
        /// it does not regenerate identifiers and columns.
        /// </summary>
        private void SheetNoChange(object sender, System.EventArgs e)
        {
            if (this.isStillFillData == true)
            {
                return;
            }

            this.LoadDataFromSheet();
            this.FillDataIntoGrid();
            this.is_Remove_First_Line = false;
            this.FirstLineChange();
        }

        private void IncludeFirstLineChange(object sender, System.EventArgs e)
        {
            this.FirstLineChange();
        }



        #endregion


        /// <summary>
        /// Unchecked: each header becomes "n : value" from row 0, and row 0 is removed. For
        /// example, row 0 ["Name","Age"] gives "1 : Name" and "2 : Age". Checked: the header text
        /// is turned back into a row and headers reset to "Column No:n". Every unchecked pass
        /// removes the current row 0, so it relies on a freshly built table or a real uncheck.
        /// </summary>
        private void FirstLineChange()
        {
            if (this.notNeedToCheck == true)
            {
                return;
            }

            bool checkNeedIncludeFirstLine = this.IncludeFirstLineCheckBox.Checked;
            if (checkNeedIncludeFirstLine == false)
            {
                // With no rows there is nothing to lift, and reading Rows[0] would fail.
                if (this.editDataTable.Rows.Count == 0)
                {
                    return;
                }

                int i = 0;
                while (i <= this.editDataTable.Columns.Count - 1)
                {
                    this.editDataTable.Columns[i].ColumnName = (i + 1).ToString() + " : " + this.editDataTable.Rows[0][i].ToString();
                    // Advances i by one; the Math.Min result is discarded. The same idiom drives
                    // every while loop in this file.
                    System.Math.Min(System.Threading.Interlocked.Increment(ref i), i - 1);
                }

                this.editDataTable.Rows.RemoveAt(0);
                this.is_Remove_First_Line = true;
            }
            else
            {
                DataRow r = this.editDataTable.NewRow();
                int i = 0;
                while (i <= this.editDataTable.Columns.Count - 1)
                {
                    string c = this.editDataTable.Columns[i].ColumnName;
                    // Parses the number before the colon and strips "d : " so "1 : Name" gives
                    // back "Name" when the parse yields 1. A header such as "Column No:1" has no "
                    // : " so the Replace leaves it whole.
                    int d = UnstructureFileConverterCommonFunc.IntegerParse(c.Split(new char[] { ':' })[0]);
                    string e = d.ToString();
                    try
                    {
                        r[i] = c.Replace(d.ToString() + " : ", "");
                    }
                    catch (System.Exception ex)
                    {
                    }

                    this.editDataTable.Columns[i].ColumnName = "Column No:" + (i + 1).ToString();
                    System.Math.Min(System.Threading.Interlocked.Increment(ref i), i - 1);
                }

                // The rebuilt row is put back only if an earlier unchecked pass removed one;
                // otherwise it is discarded and only the headers change.
                if (this.is_Remove_First_Line)
                {
                    this.editDataTable.Rows.InsertAt(r, 0);
                    this.is_Remove_First_Line = false;
                }

            }

            // Rebinds so the renamed columns show, then repaints because rebinding drops the cell
            // colours.
            this.FillDataIntoGrid();
            this.PaintIdentifier();
        }

        /// <summary>
        /// Resets each row's default background to clearColor; per-cell styles set by
        /// PaintIdentifier are not touched.
        /// </summary>
        private void CleanScreen()
        {
            int J = 0;
            while (J <= this.EditWorkShopGirdView.Rows.Count - 1)
            {
                this.EditWorkShopGirdView.Rows[J].DefaultCellStyle.BackColor = this.clearColor;
                System.Math.Min(System.Threading.Interlocked.Increment(ref J), J - 1);
            }
        }

        /// <summary>
        /// Marks rows that match the pattern. The offset box is read as a 1-based column number
        /// whose cell is tested with CheckCorrectLine. On a match, the row takes identifier colour,
        /// and the selected column's cell ColLineNo rows below takes column colour. Example: offset
        /// 2, ColNo "3", ColLineNo "1", match on row 4: row 4 turns blue and cell (row 5, index 2)
        /// turns yellow. Any exception ends painting early without a message.
        /// </summary>
        public void PaintIdentifier()
        {

            if (this._stillFillData)
            {
                return;
            }
            int LineOffset = UnstructureFileConverterCommonFunc.IntegerParse(this.PatternLineNoTextbox.Text);
            // SetObjectPoint stores the caller's Identifier reference, so these writes reach that
            // shared object as the user types.
            this.identifier.IDString = this.PatternTextBox.Text;
            this.identifier.LineOffset = LineOffset.ToString();
            string sData = this.PatternTextBox.Text;
            try
            {

                // Every cell is first reset to clearColor so marks from an earlier pattern or
                // column choice do not linger.
                int i = 0;
                while (i <= this.EditWorkShopGirdView.Rows.Count - 1)
                {
                    int yy = 0;
                    while (yy <= this.EditWorkShopGirdView.ColumnCount - 1)
                    {
                        this.EditWorkShopGirdView.Rows[i].Cells[yy].Style.BackColor = this.clearColor;
                        System.Math.Min(System.Threading.Interlocked.Increment(ref yy), yy - 1);
                    }

                    System.Math.Min(System.Threading.Interlocked.Increment(ref i), i - 1);
                }

                #region "Loop for painting "

                int j = 0;
                while (j <= this.EditWorkShopGirdView.Rows.Count - 1)
                {
                    // For offset 
                    if (LineOffset > 0)
                    {
                        string colData;
                        // Null cells from the DataTable are compared as an empty string.
                        if (this.EditWorkShopGirdView.Rows[j].Cells[LineOffset - 1].Value == System.DBNull.Value)
                        {
                            colData = "";
                        }
                        else
                        {
                            colData = this.EditWorkShopGirdView.Rows[j].Cells[LineOffset - 1].Value.ToString();
                        }

                        // The row index is passed as text alongside the cell value and the
                        // pattern.
                        if (UnstructureFileConverterCommonFunc.CheckCorrectLine(colData, sData, j.ToString()))
                        {
                            this.EditWorkShopGirdView.Rows[j].DefaultCellStyle.BackColor = this.identifierColor;

                            if (this.column != null)
                            {
                                int xx = 0;
                                while (xx <= this.EditWorkShopGirdView.ColumnCount - 1)
                                {
                                    // Clears the whole target row (j plus ColLineNo). With
                                    // ColLineNo "0" that is row j itself, which is then repainted
                                    // cell by cell.
                                    this.EditWorkShopGirdView.Rows[j + int.Parse(this.column.ColLineNo)].Cells[xx].Style.BackColor = this.clearColor;
                                    if (int.Parse(this.column.ColNo) - 1 == xx)
                                    {
                                        // A yellow cell left on this row by an earlier match,
                                        // ColLineNo rows above, is kept rather than overwritten
                                        // with identifier colour.
                                        if (this.EditWorkShopGirdView.Rows[j].Cells[xx].Style.BackColor != this.columnColor)
                                        {
                                            this.EditWorkShopGirdView.Rows[j].Cells[xx].Style.BackColor = this.identifierColor;
                                        }

                                        this.EditWorkShopGirdView.Rows[j + int.Parse(this.column.ColLineNo)].Cells[xx].Style.BackColor = this.columnColor;
                                    }
                                    else if (this.EditWorkShopGirdView.Rows[j].Cells[xx].Style.BackColor != this.columnColor)
                                    {
                                        this.EditWorkShopGirdView.Rows[j].Cells[xx].Style.BackColor = this.identifierColor;
                                    }

                                    System.Math.Min(System.Threading.Interlocked.Increment(ref xx), xx - 1);
                                }
                            }

                            else
                            {
                                int xx = 0;
                                while (xx <= this.EditWorkShopGirdView.ColumnCount - 1)
                                {
                                    this.EditWorkShopGirdView.Rows[j].Cells[xx].Style.BackColor = this.identifierColor;
                                    System.Math.Min(System.Threading.Interlocked.Increment(ref xx), xx - 1);
                                }
                            }
                        }
                        else
                        {
                            // Non-matching rows are cleared, but yellow cells placed by an earlier
                            // match are kept.
                            int xx = 0;
                            while (xx <= this.EditWorkShopGirdView.ColumnCount - 1)
                            {
                                if (this.EditWorkShopGirdView.Rows[j].Cells[xx].Style.BackColor != this.columnColor)
                                {
                                    this.EditWorkShopGirdView.Rows[j].Cells[xx].Style.BackColor = this.clearColor;
                                }

                                System.Math.Min(System.Threading.Interlocked.Increment(ref xx), xx - 1);
                            }
                        }

                    }
                    else
                    {
                        // With an offset of zero or less, no test is made and every row is treated
                        // as matching.
                        int xx = 0;
                        while (xx <= this.EditWorkShopGirdView.ColumnCount - 1)
                        {
                            if (this.column != null)
                            {
                                if (int.Parse(this.column.ColNo) - 1 == xx)
                                {
                                    this.EditWorkShopGirdView.Rows[j].Cells[xx].Style.BackColor = this.columnColor;
                                }
                                else
                                {
                                    this.EditWorkShopGirdView.Rows[j].Cells[xx].Style.BackColor = this.identifierColor;
                                }
                            }

                            else
                            {
                                this.EditWorkShopGirdView.Rows[j].Cells[xx].Style.BackColor = this.identifierColor;
                            }


                            System.Math.Min(System.Threading.Interlocked.Increment(ref xx), xx - 1);
                        }
                    }

                    System.Math.Min(System.Threading.Interlocked.Increment(ref j), j - 1);
                }
                #endregion
            }
            catch (System.Exception ex)
            {
            }
            // Runs even after an exception, so no selected-cell highlight covers the painted
            // colours.
            this.EditWorkShopGirdView.ClearSelection();
        }

        #region "Load Data"
        /// <summary>
        /// Fills the sheet combo and selects the first name, which raises SelectedIndexChanged.
        /// ReadSourceFile has isStillFillData set at that point, so SheetNoChange is skipped.
        /// Returns false only when an exception occurs; a file with no sheets still returns true
        /// with an empty combo.
        /// </summary>
        public bool DoingLoadingSheetCombo()
        {

            System.Data.DataTable WorkSheetTable = new System.Data.DataTable();
            bool sheetComboLoad = false;
            try
            {
                WorkSheetTable = this.GetWorksheetNames(this.unstructuredFileConverter.SourceFile);
                this.SheetComboBox.Items.Clear();
                foreach (DataRow r in WorkSheetTable.Rows)
                {
                    this.SheetComboBox.Items.Add(r[0]);
                }

                if (this.SheetComboBox.Items.Count > 0)
                {
                    this.SheetComboBox.SelectedIndex = 0;
                }


                sheetComboLoad = true;
            }
            catch (System.Exception ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                sheetComboLoad = false;
            }

            return sheetComboLoad;

        }


        /// <summary>
        /// Returns a one-column "WorksheetName" table; it is empty when the file is not a valid
        /// workbook or has no sheet names.
        /// </summary>
        public System.Data.DataTable GetWorksheetNames(string excelFile)
        {

            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("WorksheetName");
            dt.Rows.Clear();

            if (!Common.ExcelReaderInterop.IsValidExcelFile(excelFile)) return dt;
        

            string[] result = Common.ExcelReaderInterop.GetWorksheetNames(excelFile);
            if (result == null || result.Length == 0) return dt;

            
            for (int i = 0; i < result.Length; i++)
            {
                DataRow dr = dt.NewRow();
                
                dr["WorksheetName"] = result[i];
                
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Replaces editDataTable with the sheet named in the combo. If the read throws, the table
        /// becomes a new empty DataTable, so the grid shows nothing. Callers in this file ignore
        /// the result.
        /// </summary>
        private bool LoadDataFromSheet()
        {
            bool returnBool = false;

            try
            {
                try
                {
                    this.editDataTable = Common.ExcelReaderInterop.ExcelOpenSpreadsheets(
                        this.unstructuredFileConverter.SourceFile,
                        this.SheetComboBox.Text,
                        false);
                }
                catch (System.Exception ex)
                {
                    returnBool = false;
                    this.editDataTable = new System.Data.DataTable();

                }

            }
            finally
            {
            }

            return returnBool;

        }

        /// <summary>
        /// Shows the delimiter and qualifier controls for "D" or the sheet controls for "E", loads
        /// the data by that path, then applies ImportFirstLine. Returns false when sheet listing or
        /// file reading fails.
        /// </summary>
        public bool ReadSourceFile()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            bool isNeedDelimiter = this.unstructuredFileConverter.SourceFileType.ToUpper().Equals("D");
            bool isNeedExcel = this.unstructuredFileConverter.SourceFileType.ToUpper().Equals("E");
            this.DelimiterLabel.Visible = isNeedDelimiter;
            this.DelimiterComboBox.Visible = isNeedDelimiter;
            this.TextQualifierLabel.Visible = isNeedDelimiter;
            this.TextQualifierComboBox.Visible = isNeedDelimiter;

            this.SheetLabel.Visible = isNeedExcel;
            this.SheetComboBox.Visible = isNeedExcel;
            this.Refresh();

            switch (this.unstructuredFileConverter.SourceFileType)
            {
                //Excel File
                case "E":
                    {

                        this.isStillFillData = true;

                        if (!this.DoingLoadingSheetCombo()) return false;

                        // For Excel sources the converter's Delimiter field holds the sheet name;
                        // CloseEdit stores SheetComboBox.Text there.
                        if (this.unstructuredFileConverter.Delimiter != null)
                        {
                            this.SheetComboBox.Text = this.unstructuredFileConverter.Delimiter;
                        }

                        // Called directly because SheetNoChange is held back by isStillFillData.
                        this.LoadDataFromSheet();
                        this.isStillFillData = false;
                        break;
                    }

                //Data File
                case "D":
                    {
                        this.isStillFillData = true;
                        // Without a stored delimiter, index 1 of the designer list ("{space}") is
                        // used; without a stored qualifier, index 0 ("{\"}").
                        if (this.unstructuredFileConverter.Delimiter == null)
                        {
                            this.DelimiterComboBox.SelectedIndex = 1;
                        }
                        else
                        {
                            this.DelimiterComboBox.Text = this.unstructuredFileConverter.Delimiter;
                        }

                        if (this.unstructuredFileConverter.TextQualifier == null)
                        {
                            this.TextQualifierComboBox.SelectedIndex = 0;
                        }
                        else
                        {
                            this.TextQualifierComboBox.Text = this.unstructuredFileConverter.TextQualifier;
                        }

                        // Cleared before the file is read, so later user edits to the combos
                        // trigger rebuilds again.
                        this.isStillFillData = false;
                        try
                        {
                            Encoding IsoEncoding = HelperModule.GetFileEncoding(this.unstructuredFileConverter.SourceFile);
                            System.IO.StreamReader StreamReader = new System.IO.StreamReader(this.unstructuredFileConverter.SourceFile, IsoEncoding);
                            // Doubled carriage returns before a line feed collapse to one "\r"
                            // before the text is split into Lines.
                            this.RawTextRickTextBox.Text = StreamReader.ReadToEnd().Replace("\r\r\n", "\r");
                        }
                        catch (System.Exception ex)
                        {

                            return false;
                        }

                        this.BuildRawDataTable();
                        this.FillDataIntoDataTable();

                        break;
                    }

            }

            // Common tail for both source types. The checkbox is set from ImportFirstLine "Y" with
            // notNeedToCheck raised, then FirstLineChange runs once itself.
            this.FillDataIntoGrid();
            this.notNeedToCheck = true;
            this.IncludeFirstLineCheckBox.Checked = this.unstructuredFileConverter.ImportFirstLine == "Y";
            this.notNeedToCheck = false;
            this.FirstLineChange();
            this.Cursor = System.Windows.Forms.Cursors.Default;
            return true;

        }

        /// <summary>
        /// Reruns SetObjectPoint with the current objects, which reloads the pattern boxes and
        /// repaints.
        /// </summary>
        public void RefreshPaintScreen()
        {
            this.SetObjectPoint(this.identifier, this.column, this.identifierCollection, this.columnCollection, this.unstructuredFileConverter);
        }

        #endregion

        #region Build Data

        /// <summary>
        /// Maps the combo text to delimiterCode and rebuilds the table. Text without braces leaves
        /// the table as it is. "{}" maps to an empty code and also returns early, unlike
        /// GetDelimiterCode, which maps it to a backtick.
        /// </summary>
        public void DoingDelimiter()
        {
            if (this.RawTextRickTextBox.Lines.Length == 0)
            {
                return;
            }
            this.delimiterName = this.DelimiterComboBox.Text;
            switch (this.delimiterName)
            {
                case "{space}":
                    this.delimiterCode = " ";

                    break;
                case "{tab}":
                    // This literal is a tab character.
                    this.delimiterCode = "	";

                    break;
                case "{new line}":
                    this.delimiterCode = "\r\n";

                    break;
                case "{,}":
                    this.delimiterCode = ",";

                    break;
                default:
                    {
                        if (this.delimiterName.IndexOf("{") != -1 & this.delimiterName.IndexOf("}") != -1)
                            this.delimiterCode = this.delimiterName.Replace("{", "").Replace("}", "");
                        else
                            return;
                        break;
                    }
            }

            if (this.delimiterCode == "")
            {
                return;
            }

            this.BuildRawDataTable();
            this.FillDataIntoDataTable();
        }

        /// <summary>
        /// Column count comes from splitting only the first line. Columns are named "0", "1" and so
        /// on; FillDataIntoDataTable adds columns for wider lines and renames them all.
        /// </summary>
        public void BuildRawDataTable()
        {
            this.editDataTable.Columns.Clear();
            this.editDataTable.Rows.Clear();
            // Empty raw text leaves the table with no columns. DoingDelimiter checks
            // for empty text before calling this.
            if (this.RawTextRickTextBox.Lines.Length == 0)
            {
                return;
            }
            // Only the first line is split here, so its field count sets the starting columns.
            string sParameters = this.RawTextRickTextBox.Lines[0];

            this.GetDelimiterCode();
            this.GetTextQualifierCode();

            string[] splitColumn = this.unstructuredFileConverter.SplitString(sParameters, this.delimiterCode, this.textQualifierCode, true);
            int i = 0;
            while (i <= splitColumn.Length - 1)
            {
                this.editDataTable.Columns.Add(i.ToString());
                System.Math.Min(System.Threading.Interlocked.Increment(ref i), i - 1);
            }
        }

        /// <summary>
        /// Returns false and leaves delimiterCode unchanged when the text has no braces. The
        /// default branch strips the braces, so "{;}" gives ";".
        /// </summary>
        public bool GetDelimiterCode()
        {
            switch (this.DelimiterComboBox.Text)
            {
                case "{space}":
                    this.delimiterCode = " ";

                    break;
                case "{tab}":
                    this.delimiterCode = "	";

                    break;
                case "{new line}":
                    this.delimiterCode = "\r\n";

                    break;
                case "{,}":
                    this.delimiterCode = ",";

                    break;
                case "{}":
                    this.delimiterCode = "`";

                    break;
                default:
                    {
                        if (this.DelimiterComboBox.Text.IndexOf("{") > -1 & this.DelimiterComboBox.Text.IndexOf("}") > -1)
                            this.delimiterCode = this.DelimiterComboBox.Text.Replace("{", "").Replace("}", "");
                        else
                            return false;
                        break;
                    }
            }

            return true;

        }

        /// <summary>
        /// Returns false and leaves textQualifierCode unchanged when the text has no braces;
        /// otherwise it strips them, as GetDelimiterCode does.
        /// </summary>
        public bool GetTextQualifierCode()
        {
            switch (this.TextQualifierComboBox.Text)
            {
                case "{\"}":
                    this.textQualifierCode = "\"";

                    break;
                case "{'}":
                    this.textQualifierCode = "'";

                    break;
                case "{none}":
                    this.textQualifierCode = "";

                    break;
                default:
                    {
                        if (this.TextQualifierComboBox.Text.IndexOf("{") != -1 & this.TextQualifierComboBox.Text.IndexOf("}") != -1)
                            this.textQualifierCode = this.TextQualifierComboBox.Text.Replace("{", "").Replace("}", "");
                        else
                            return false;
                        break;
                    }
            }

            return true;

        }

        /// <summary>
        /// Splitting on the qualifier puts quoted text at the odd indexes. Each quoted piece,
        /// quotes included, is replaced by its body with delimiters swapped for "~". Example with
        /// "," and a double quote: a,"b,c",d splits to [a, | b,c | ,d] and becomes a,b~c,d. Returns
        /// unchanged when either code cannot be read.
        /// </summary>
        public void DoTextQualifier(ref string sourceParamenter)
        {
            if (!this.GetDelimiterCode())
            {
                return;
            }

            if (!this.GetTextQualifierCode())
            {
                return;
            }

            string[] splitTextQualifier = sourceParamenter.Split(new[] { this.textQualifierCode }, System.StringSplitOptions.None);
            int i = 1;
            while (i <= splitTextQualifier.Length - 1)
            {
                sourceParamenter = sourceParamenter.Replace(this.textQualifierCode + splitTextQualifier[i] + this.textQualifierCode, splitTextQualifier[i].Replace(this.delimiterCode, this.textQualifierReplaceCode));
                i += 2;
            }
        }

        public void FillDataIntoDataTable()
        {
            this.GetDelimiterCode();
            this.GetTextQualifierCode();

            string[] textLines = this.RawTextRickTextBox.Lines;

            //Clear the data from before
            this.editDataTable.Rows.Clear();

            int textLineNo = 0;
            while (textLineNo <= textLines.Length - 1)
            {
                if (textLineNo == 2000)
                    break;
                string sourceParamenter = textLines[textLineNo];
                // Logs each raw line at information level.
                if (_logger != null) _logger.LogInformation("[FillDataIntoDataTable] currentLineText={currentLineText}", sourceParamenter);
                this.editDataTable.Rows.Add();

                int rowNumber = this.editDataTable.Rows.Count - 1;

                string[] splitColumn = this.unstructuredFileConverter.SplitString(sourceParamenter, this.delimiterCode, this.textQualifierCode, true);
                int i = 0;
                while (i <= splitColumn.Length - 1)
                {
                    try
                    {
                        // i grows by one at a time, so adding one column whenever i reaches the
                        // count keeps the column ahead of the write.
                        if (i == (this.editDataTable.Columns.Count))
                        {
                            this.editDataTable.Columns.Add();
                        }

                        this.editDataTable.Rows[rowNumber][i] = splitColumn[i];
                    }
                    catch (System.Exception ex)
                    {
                    }

                    System.Math.Min(System.Threading.Interlocked.Increment(ref i), i - 1);
                }

                System.Math.Min(System.Threading.Interlocked.Increment(ref textLineNo), textLineNo - 1);
            }

            // Final headers are 1-based; FirstLineChange reads and rewrites this "Column No:n"
            // form.
            int i1 = 0;
            while (i1 <= this.editDataTable.Columns.Count - 1)
            {
                this.editDataTable.Columns[i1].ColumnName = "Column No:" + (i1 + 1).ToString();
                System.Math.Min(System.Threading.Interlocked.Increment(ref i1), i1 - 1);
            }


        }

        /// <summary>
        /// Sorting is turned off so grid row order stays equal to file line order, which
        /// PaintIdentifier and ColLineNo depend on.
        /// </summary>
        public void FillDataIntoGrid()
        {
            this.EditWorkShopGirdView.DataSource = this.editDataTable;
            this.EditWorkShopGirdView.RowsDefaultCellStyle.BackColor = Color.Gainsboro;

            foreach (DataGridViewColumn c in this.EditWorkShopGirdView.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

        }

        #endregion


        #region "Refresh Control to Correct Fields "


        /// <summary>
        /// Stores the caller's objects by reference, so later edits write straight into them. A
        /// null identifier returns before the boxes change, so the old pattern text stays.
        /// _stillFillData is raised while the boxes are filled, so their TextChanged handlers
        /// neither repaint nor call the parent; one explicit paint follows.
        /// </summary>
        public void SetObjectPoint(Identifier identifierParameter, Column columnParameter, IdentifierCollection identiferCollectionParameter, ColumnCollection columnCollectionParameter, ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter unstructuredFileConverterParameter)
        {
            this.identifier = identifierParameter;
            this.column = columnParameter;
            this.identifierCollection = identiferCollectionParameter;
            this.columnCollection = columnCollectionParameter;
            this.unstructuredFileConverter = unstructuredFileConverterParameter;
            if (this.identifier == null)
            {
                return;
            }

            this._stillFillData = true;

            this.PatternTextBox.Text = this.identifier.IDString;
            this.PatternLineNoTextbox.Text = this.identifier.LineOffset;

            this._stillFillData = false;

            this.PaintIdentifier();
            //is id frame
            this.PatternTextBox.Enabled = ((columnParameter == null) && identifier.IDNo != null);
            this.PatternLineNoTextbox.Enabled = ((columnParameter == null) && identifier.IDNo != null);
        }

        /// <summary>
        /// Writes the pattern, the offset and the source settings back. Identifier and converter
        /// must not be null. For "D" it stores the braced combo text, for "E" the sheet name in
        /// Delimiter. ImportFirstLine becomes "Y" or "N", the form ReadSourceFile reads.
        /// </summary>
        public void CloseEdit()
        {
            this.identifier.IDString = this.PatternTextBox.Text;
            this.identifier.LineOffset = this.PatternLineNoTextbox.Text;
            switch (this.unstructuredFileConverter.SourceFileType)
            {
                case "D":
                    {
                        this.unstructuredFileConverter.Delimiter = this.DelimiterComboBox.Text;
                        this.unstructuredFileConverter.TextQualifier = this.TextQualifierComboBox.Text;
                        break;
                    }

                case "E":
                    {
                        this.unstructuredFileConverter.Delimiter = this.SheetComboBox.Text;
                        break;
                    }

            }

            this.unstructuredFileConverter.ImportFirstLine = this.IncludeFirstLineCheckBox.Checked ? "Y" : "N";

        }

        #endregion

        #region "Tree " 

        public System.Windows.Forms.TreeView TreeView1
        {
            get
            {
                return ctl;
            }
            set
            {
                ctl = value;
            }
        }
        #endregion

        #region "Tree and Object and Properties Display"

        /// <summary>
        /// Appends one new identifier, with offset "1", type "D" and an IDNo from the parent form.
        /// It then adds a Column for each grid column, named Column1, Column2 and so on, with a
        /// 1-based ColNo and ColLineNo "0". Existing entries are kept.
        /// </summary>
        public void AutoCreateNew()
        {
            Identifier newIdentifier = new Identifier();
            newIdentifier.IDString = "";
            newIdentifier.LineOffset = "1";
            newIdentifier.IDType = "D";
            newIdentifier.IDNo = ((frmMA5003)this._parentForm).GetNewIDNo("ID", "Identifier");
            this.identifierCollection.Add(newIdentifier);
            this.identifier = newIdentifier;

            int i = 0;
            while (i <= this.EditWorkShopGirdView.ColumnCount - 1)
            {

                Column newColumn = new Column();
                newColumn.ColName = "Column" + (i + 1).ToString();
                newColumn.ColNo = (i + 1).ToString();
                newColumn.ColDataType = "T";
                newColumn.DataFormat = "Trim";
                newColumn.Repeat = "0";
                newColumn.ColLineNo = "0";
                newColumn.IDNo = this.identifier.IDNo;
                this.columnCollection.Add(newColumn);

                System.Math.Min(System.Threading.Interlocked.Increment(ref i), i - 1);
            }

        }

        /// <summary>
        /// Clears both collections and the children of the first two tree roots. It then rebuilds
        /// one identifier and its columns as AutoCreateNew does. The tree is filled from the
        /// converter's own IdentifierCollection and ColumnCollection, not from this control's
        /// collections.
        /// </summary>
        public void RefreshIdentifierColumnCollection()
        {
            this.identifierCollection.Clear();
            this.columnCollection.Clear();
            this.TreeView1.Nodes[0].Nodes.Clear();
            this.TreeView1.Nodes[1].Nodes.Clear();

            Identifier newIdentifier = new Identifier();
            newIdentifier.IDString = "";
            newIdentifier.LineOffset = "1";
            newIdentifier.IDType = "D";
            newIdentifier.IDNo = ((frmMA5003)this._parentForm).GetNewIDNo("ID", "Identifier");
            this.identifierCollection.Add(newIdentifier);
            this.identifier = newIdentifier;

            int i = 0;
            while (i <= this.EditWorkShopGirdView.ColumnCount - 1)
            {

                Column newColumn = new Column();
                newColumn.ColName = "Column" + (i + 1).ToString();
                newColumn.ColNo = (i + 1).ToString();
                newColumn.ColDataType = "T";
                newColumn.DataFormat = "Trim";
                newColumn.Repeat = "0";
                newColumn.ColLineNo = "0";
                newColumn.IDNo = this.identifier.IDNo;
                this.columnCollection.Add(newColumn);

                System.Math.Min(System.Threading.Interlocked.Increment(ref i), i - 1);
            }

            //Tree View
            System.Windows.Forms.TreeNode nodeIdentifiers = this.TreeView1.Nodes["IdentifiersRootNode"];
            foreach (Identifier identifier in this.unstructuredFileConverter.IdentifierCollection)
            {
                System.Windows.Forms.TreeNode nodeidentifier = nodeIdentifiers.Nodes.Add(this.BuildTreeNodeString("Identifier", identifier));
            }

            System.Windows.Forms.TreeNode nodeColumn = this.TreeView1.Nodes["ColumnsRootNode"];
            foreach (Column column in this.unstructuredFileConverter.ColumnCollection)
            {
                System.Windows.Forms.TreeNode nodecolumn = nodeColumn.Nodes.Add(this.BuildTreeNodeString("Column", column));
            }

        }

        /// <summary>
        /// Builds the node label; an identifier gives "IDNo || [ pattern , type name ]" and a
        /// column gives "ColName || [ IDNo , data type name ] ". Other node types return an empty
        /// string.
        /// </summary>
        private string BuildTreeNodeString(string nodeTypeParameter, object nodeObject, string newNameParameter = "")
        {
            string returnString = "";
            string NodeString = "";
            string splitString = "||";
            switch (nodeTypeParameter)
            {
                case "Identifier":
                    {
                        Identifier tmpIdentifier = (Identifier)nodeObject;
                        if (newNameParameter == "")
                            NodeString = tmpIdentifier.IDNo;
                        else
                            NodeString = newNameParameter;
                        returnString = tmpIdentifier.IDNo + " " + splitString + " [ " + tmpIdentifier.IDString.Trim() + " , " + UnstructureFileConverterCommonFunc.GetIdentifierTypeName(tmpIdentifier.IDType) + " ]";
                    }

                    break;
                case "Column":
                    {
                        Column tmpColumn = (Column)nodeObject;
                        if (newNameParameter == "")
                            NodeString = tmpColumn.ColName;
                        else
                            NodeString = newNameParameter;

                        returnString = tmpColumn.ColName + " " + splitString + " [ " + tmpColumn.IDNo + " , " + UnstructureFileConverterCommonFunc.GetColumnDataTypeName(tmpColumn.ColDataType) + " ] ";
                    }

                    break;
            }

            return returnString;

        }


        public ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter unstructuredFileConverter
        {
            get
            {
                return this._unstructuredFileConverter;
            }
            set
            {
                this._unstructuredFileConverter = value;
            }
        }

        public string sourceFilePath
        {
            get
            {
                return this._sourceFilePath;
            }
            set
            {
                this._sourceFilePath = value;
            }
        }

        /// <summary>
        /// Null means an identifier is being edited; SetObjectPoint then enables the pattern boxes,
        /// and painting skips the column cell.
        /// </summary>
        public Column column
        {
            get
            {
                return this._column;
            }
            set
            {
                this._column = value;
            }
        }

        public Identifier identifier
        {
            get
            {
                return this._identifier;
            }
            set
            {
                this._identifier = value;
            }
        }

        public IdentifierCollection identifierCollection
        {
            get
            {
                return this._identifierCollection;
            }
            set
            {
                this._identifierCollection = value;
            }
        }

        public ColumnCollection columnCollection
        {
            get
            {
                return this._columnCollection;
            }
            set
            {
                this._columnCollection = value;
            }
        }
        #endregion

        /// <summary>
        /// Points the current column at the clicked cell. ColNo becomes the 1-based column index.
        /// If the clicked cell is unmarked, the rows above are counted up to the nearest marked
        /// cell, and ColLineNo takes that distance. Example: marked row 3, click on row 5: k=4,
        /// j=1; row 4 is unmarked, so j=2, k=3; row 3 is marked, giving ColLineNo "2". A marked
        /// cell gives "0". Any exception is caught and ignored.
        /// </summary>
        private void EditWorkShopGirdView_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.column != null)
                {
                    this.column.ColNo = (e.ColumnIndex + 1).ToString();
                    DataGridViewCell iDataCell = this.EditWorkShopGirdView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (iDataCell.Style.BackColor != this.identifierColor && iDataCell.Style.BackColor != this.columnColor)
                    {
                        int k = e.RowIndex - 1;
                        int j = 1;
                        if (k >= 0)
                        {
                            DataGridViewCell jDataCell = this.EditWorkShopGirdView.Rows[k].Cells[e.ColumnIndex];
                            while (jDataCell.Style.BackColor != this.identifierColor && jDataCell.Style.BackColor != this.columnColor && k >= 0)
                            {
                                j += 1;
                                k -= 1;
                                jDataCell = this.EditWorkShopGirdView.Rows[k].Cells[e.ColumnIndex];
                            }

                        }
                        this.column.ColLineNo = j.ToString();

                    }
                    else
                    {
                        this.column.ColLineNo = "0";
                    }

                    ((frmMA5003)this._parentForm).RefreshPropertyBox();
                    // Repaints so the new column cell shows at once.
                    this.SetObjectPoint(this.identifier, this.column, this.identifierCollection, this.columnCollection, this.unstructuredFileConverter);
                }
            }
            catch (System.Exception ex)
            {
            }

        }
    }
}
