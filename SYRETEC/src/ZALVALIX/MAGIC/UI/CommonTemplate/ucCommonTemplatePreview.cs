/*
 * Shows a source file before conversion and drives the convert and consolidate steps. ShowPreview
 * stores the template model, master template list and format object, has the model prepare its
 * source, runs DoPreview, then PrepareGridForDisplay binds PreviewDataTable to dgvPreview and the
 * format object to the header, trailer, count and error controls. Validation errors are grouped by
 * record number in _errorList, which the formatting and painting handlers read to colour error
 * rows and cells. Convert runs a duplicate check and DoConvert, then a chain of format-specific
 * prompts and limits before ConversionModule.GenerateFile runs; Consolidate hands the same objects
 * to an MDI child form instead. ShowPreview must run before any button or grid event, since every
 * handler reads the fields it sets.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.Configuration.models;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.ManualConversion;
using SYRETEC.Forms.ZALVALIX.Magic.UI.Excel2DB;
using SYRETEC.Forms.Main;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplatePreview : UserControl
    {
        protected frmPreview myContainer;

        /// <summary>
        /// Format object shared by every handler; ShowPreview sets it, and it supplies
        /// PreviewDataTable, ValidationErrors and the bank field table the grid is built from.
        /// </summary>
        private FileFormat.BaseFileFormat _objPreview;
        private ICommonTemplate _objDataModel;
        private MasterTemplateList _objMasterTemplateList;
        /// <summary>
        /// Set to true once ConsolidateData opens the consolidate form, after which ConvertData no
        /// longer offers to consolidate; nothing in this class sets it back to false.
        /// </summary>
        public bool _isConsolidated = false;
        /// <summary>
        /// Copied from the setup in ShowPreview; when it and _isQuickConversion are both true,
        /// ConvertData truncates over-length data without asking.
        /// </summary>
        private bool _trimData = false;
        private bool _consolidateData = false;
        /// <summary>
        /// Quick conversion skips the consolidation offer in ConvertData, enables silent truncation
        /// together with _trimData, and is passed on to GenerateFile.
        /// </summary>
        private bool _isQuickConversion = false;
        /// <summary>
        /// Sits between dgvPreview and PreviewDataTable, so the table can be swapped or its
        /// list-change events paused during conversion without changing the grid's DataSource.
        /// </summary>
        public BindingSource _previewDataBindingSource = new BindingSource();
        private frmConsolidate frmConsolidate;
        /// <summary>
        /// Validation errors keyed by RecordNo, which the grid handlers treat as a one-based row
        /// number; each key holds a list, so a row with several bad columns keeps all of them.
        /// Rebuilt in PrepareGridForDisplay.
        /// </summary>
        private SortedDictionary<int, List<FileFormatError>> _errorList = new SortedDictionary<int, List<FileFormatError>>();

        public ucCommonTemplatePreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer container owns both binding sources created with it, so disposing it
        /// releases them before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Entry point that must run before the control is used. The fields are captured before
        /// DoPreview, which takes the model and list by ref; if it replaced either reference, the
        /// fields would still hold the earlier objects.
        /// </summary>
        public void ShowPreview(
            ref ICommonTemplate ObjDataModel,
            ref MasterTemplateList ObjMasterTemplateList,
            bool isQuickConversion,
            SetupModel Setup,
            ref FileFormat.BaseFileFormat ObjPreview)
        {
            _objDataModel = ObjDataModel;
            _objMasterTemplateList = ObjMasterTemplateList;
            _isQuickConversion = isQuickConversion;
            // A null setup leaves _trimData as it was, which is false on a new control.
            if (Setup != null)
                _trimData = Setup.TrimData;

            _objPreview = ObjPreview;
            // When an intermediary file name is set, the model is prepared from that file instead
            // of the source file; worksheet, end row and rows-to-remove are passed the same way in
            // both cases.
            if (string.IsNullOrEmpty(_objPreview.IntermediaryFileName))
            {
                ObjDataModel.PrepareForPreview(ObjMasterTemplateList.OutputFormat,
                    _objPreview.SourceFileName, _objPreview.WorksheetName, _objPreview.TransactionEndRow, _objPreview.RemoveRowsFromEnd);
            }
            else
            {
                ObjDataModel.PrepareForPreview(ObjMasterTemplateList.OutputFormat, _objPreview.IntermediaryFileName,
                                               _objPreview.WorksheetName, _objPreview.TransactionEndRow, _objPreview.RemoveRowsFromEnd);
            }

            // PrepareGridForDisplay runs after DoPreview because it reads PreviewDataTable,
            // ValidationErrors and TblBankFields from the format object.
            ObjPreview.DoPreview(ref ObjDataModel, ref ObjMasterTemplateList, frmExcel2DB.DatabaseConnectionString);
            PrepareGridForDisplay();
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            // An empty table only shows a notice, and neither the duplicate check nor conversion
            // runs.
            if (_objPreview.PreviewDataTable.Rows.Count == 0)
            {
                MessageBox.Show("There are no rows to convert.", "Convert Transaction", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The copy lets the grid be rebound to the rows as they were before this click.
                // ConvertData handles its own exceptions, so this restore mainly covers a failure
                // while setting PreviewSourceData or in DuplicateCheck.
                DataTable dtCopy = _objPreview.PreviewDataTable.Copy();
                try
                {
                    // The model receives the current table, including edits made in the grid's
                    // editable columns, before its duplicate check runs.
                    _objDataModel.PreviewSourceData = _objPreview.PreviewDataTable;
                    _objDataModel.DuplicateCheck(_objMasterTemplateList.OutputFormat);

                    ConvertData();

                }
                catch (Exception ex)
                {
                    _objPreview.PreviewDataTable = dtCopy;
                    _previewDataBindingSource.DataSource = _objPreview.PreviewDataTable;
                    ZALVALIXExceptionManager.LogAndShowError("Error on Preview : ", ex.Message);
                }
            }
        }

        /// <summary>
        /// Acts only while the main MDI form is open; otherwise nothing is shown and
        /// _isConsolidated is left unchanged. An already open consolidate form is reused instead of
        /// creating a second one, and the result is true on every path.
        /// </summary>
        public bool ConsolidateData()
        {
            frmMain frmMainMDI = (frmMain)Application.OpenForms["frmMain"];
            if (frmMainMDI != null)
            {
                frmConsolidate frmConsolidate = (frmConsolidate)Application.OpenForms["frmConsolidate"];
                if (frmConsolidate == null)
                {
                    frmConsolidate = new frmConsolidate();
                }
                // The flag is set before the form receives the data, so it stays true even if the
                // form's ConsolidateData call throws.
                _isConsolidated = true;
                frmConsolidate.MdiParent = frmMainMDI;
                frmConsolidate.Visible = true;
                frmConsolidate.ConsolidateData(_objMasterTemplateList, _objDataModel, _objPreview);
                frmConsolidate.Show();
                frmConsolidate.BringToFront();
            }
            return true; 
        }

        /// <summary>
        /// Converts the previewed rows, refreshes the grid, then passes a series of checks, any of
        /// which can return early; GenerateFile runs only when all of them pass. The consolidation
        /// offer comes before the mandatory-field check, and that check runs again after any
        /// truncation so the final state decides whether a file is generated.
        /// </summary>
        public void ConvertData()
        {
            try
            {
                string errorValue = string.Empty;
                // Resets the base cell colour; error cells are coloured again by CellFormatting
                // from the _errorList that PrepareGridForDisplay rebuilds below.
                dgvPreview.DefaultCellStyle.BackColor = Color.White;
                // List-change events are off while DoConvert works on the bound table, so the grid
                // is not refreshed row by row; ResetBindings then refreshes it once.
                _previewDataBindingSource.RaiseListChangedEvents = false;
                _objPreview.DoConvert(ref _objDataModel, ref _objMasterTemplateList);
                _previewDataBindingSource.RaiseListChangedEvents = true;
                _previewDataBindingSource.ResetBindings(false);
                PrepareGridForDisplay();

                // Two output formats skip the consolidation offer entirely; one is compared
                // exactly, the other case-insensitively.
                if (_objMasterTemplateList.OutputFormat != "Mr.Omakase India" && !_objMasterTemplateList.OutputFormat.Equals("CARROTCustomer", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!_isQuickConversion)
                    {
                        // The offer is made only while this control has not consolidated yet and
                        // no mandatory field failed; answering Yes hands the rows to the
                        // consolidate form and ends conversion here.
                        if (!_isConsolidated && !_objPreview.IsErrorWithMandatoryFields)
                        {
                            if (MessageBox.Show("Do you want to consolidate the data?", "Convert Common Transaction", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                ConsolidateData();
                                return;
                            }
                        }
                    }
                }

                if (_objPreview.IsErrorWithMandatoryFields)
                {
                    MessageBox.Show("The file cannot be converted as there are errors. Please check the Validation errors.", "Convert Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //For GCMS Like IN_MGCMS the limit is 1000 records , so the file than 
                //cannot be generated for records greater than 1000 thus throwing error.
                if(_objMasterTemplateList.OutputFormat == "GCMS")
                {
                    // The test is a strict greater-than, so exactly 1000 rows still converts and
                    // 1001 rows stops.
                    if (_objPreview.PreviewDataTable.Rows.Count > 1000)
                    {
                        MessageBox.Show("The file cannot be converted as the total number of records exceeds 1000!", "Convert Common Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // For this format, when value date is not used and OMAKASEFormatII.IsSameDateValue
                // is false, the user must confirm the MsgReader message and the 1000-row cap then
                // applies; when the dates match, neither the prompt nor the cap applies here.
                if (_objMasterTemplateList.OutputFormat == "Mr.Omakase India II" && !_objPreview.UseValueDate)
                {
                    if (!OMAKASEFormatII.IsSameDateValue)
                    {
                        if (MessageBox.Show(BaseFileFormat.MsgReader.GetString("E04000281"), "Convert Common Transaction", 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }

                        if (_objPreview.PreviewDataTable.Rows.Count > 1000)
                        {
                            MessageBox.Show("The file cannot be converted as the total number of records exceeds 1000!", "Convert Common Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                // SplitFile is static, so it is cleared on each conversion before the check;
                // otherwise a Yes from an earlier run would carry over to this one.
                GCMSPlusFormat.SplitFile = false;
                // Above 1000 rows this format can only continue by splitting the output; declining
                // ends the conversion with advice to split the source file.
                if (_objMasterTemplateList.OutputFormat == "GCMSPlus" && _objPreview.PreviewDataTable.Rows.Count > 1000)
                {
                    if (MessageBox.Show("Number of records in the source file exceeds 1000 records acceptable by GCMS Plus. Output file will be split into several files." + Environment.NewLine + "Do you want to proceed?",
                        "Convert Common Transaction", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        GCMSPlusFormat.SplitFile = true;
                    }
                    else
                    {
                        MessageBox.Show("Number of records in the source file exceeds 1000 records acceptable by GCMS Plus. Please split the files and perform the conversion again.",
                                        "Convert Common Transaction", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        GCMSPlusFormat.SplitFile = false;
                        return;
                    }

                }

                // Any validation error leads here, not only length errors. Truncation happens
                // without asking for quick conversion with trimming on; otherwise Yes truncates
                // and No returns so the user can edit the grid.
                if (_objPreview.ValidationErrors.Count > 0)
                {
                    if (_isQuickConversion && _trimData)
                    {
                        _objPreview.TrimData();
                    }
                    else
                    {
                        string caption = "There are still Customer Data greater than Max Length in Master Template." + Environment.NewLine +
                                         "Do you want the system to truncate the data on your behalf or," + Environment.NewLine +
                                         "you want to modify the data manually* ?" + Environment.NewLine + Environment.NewLine +
                                         "\t'Yes', Data will be truncated by the system." + Environment.NewLine +
                                         "\t'No',  Modify data manually*." + Environment.NewLine + Environment.NewLine +
                                         "* If the particular field is set to 'editable'.";

                        if (MessageBox.Show(caption, "Convert Common Transaction", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            _objPreview.TrimData();
                        else
                            return;
                    }
                }
                // Checked again because TrimData may have run since the first check.
                if (_objPreview.IsErrorWithMandatoryFields)
                {
                    MessageBox.Show("The file cannot be converted as there are errors. Please check the Validation errors.", "Convert Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The preview and consolidate windows are found by name and closed only after the
                // file was generated; a false result leaves them open.
                if (ConversionModule.GenerateFile(_objDataModel, _objMasterTemplateList, _isQuickConversion, _objPreview))
                {
                    Form myFromPreview = Application.OpenForms["frmPreview"];
                    Form myFromConsolidate = Application.OpenForms["frmConsolidate"];

                    if (myFromPreview != null)
                    {
                        myFromPreview.Close();
                    }

                    if (myFromConsolidate != null)
                    {
                        myFromConsolidate.Close();
                    }
                }

            }
            catch (MagicException me)
            {
                // Application exceptions show their own message text.
                ZALVALIXExceptionManager.LogAndShowError("Error", me.Message);
            }
            catch (Exception ex)
            {
                // Any other exception shows a generic message to the user, and the full exception
                // goes to HandleException.
                ZALVALIXExceptionManager.LogAndShowError("Error", "System Error. Please contact your System Administrator");
                ZALVALIXExceptionManager.HandleException(ex);
            }
        }

        private void btnConsolidate_Click(object sender, EventArgs e)
        {
            _previewDataBindingSource.RaiseListChangedEvents = false;
            // Consolidation is blocked only when some validation error names the consolidate
            // field; other errors still allow it.
            if (_objPreview.ValidationErrors.Count > 0 && CheckConsoFieldError())
            {
                MessageBox.Show("Cannot proceed with the Consolidation due to one of the Fields' length is greater than the maximum length." + Environment.NewLine + "Please check the validation error list and correct the data before you proceed with the consolidation.", "Convert Transaction", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // After the form takes the data, list-change events are turned back on and the
                // grid is refreshed once.
                ConsolidateData();
                _previewDataBindingSource.RaiseListChangedEvents = true;
                _previewDataBindingSource.ResetBindings(false);
            }
        }

        /// <summary>
        /// Rebuilds all grid columns from the table on each call. Non-editable fields get read-only
        /// text columns; editable fields with no default value get editable text columns; editable
        /// fields with default values get editable combo columns whose items come from those
        /// defaults.
        /// </summary>
        public void PrepareGridForDisplay()
        {
            dgvPreview.SuspendLayout();
            ((DataGridViewCell)this.dgvPreview.TopLeftHeaderCell).Value = " Sl No ";
            // Errors are regrouped by record: errors in columns 2 and 5 of record 3 give one key 3
            // with a two-item list, which CellFormatting uses for grid row index 2.
            _errorList.Clear();
            foreach (FileFormatError ObjItem in _objPreview.ValidationErrors)
            {
                if (!_errorList.ContainsKey(ObjItem.RecordNo))
                {
                    _errorList.Add(ObjItem.RecordNo, new List<FileFormatError>());
                }
                _errorList[ObjItem.RecordNo].Add(ObjItem);
            }
            // Clears any row filter left on the default view so every row of the table is shown.
            _objPreview.PreviewDataTable.DefaultView.RowFilter = string.Empty;
            // Auto-generation is turned off before binding so the grid adds no columns of its own
            // beside the ones built below.
            dgvPreview.AutoGenerateColumns = false;
            dgvPreview.DataSource = _previewDataBindingSource;
            _previewDataBindingSource.DataSource = _objPreview.PreviewDataTable;
            // The single-item list makes the format object the current item, which feeds the
            // header, trailer and count bindings and the error grid's ValidationErrors member.
            bindingSrcFileFormat.Clear();
            bindingSrcFileFormat.Add(_objPreview);
            // Mono drops this DataMember in InitializeComponent, where bindingSrcFileFormat does not
            // know its item type yet, and then lists the format itself instead of its errors.
            ValidationErrorsBindingSource.DataMember = "ValidationErrors";

            // Columns are added in the table's column order, so a grid column index equals the
            // table column index; the error colouring and the MapBankFields loop below rely on
            // that.
            dgvPreview.Columns.Clear();
            foreach (DataColumn ObjDataColumn in _objPreview.PreviewDataTable.Columns)
            {
                if (_objDataModel.EditableSettings.IsFound(ObjDataColumn.ColumnName))
                {
                    // TblBankFields is looked up by column name, so each editable table column
                    // needs a matching bank field entry.
                    if (HelperModule.IsNothingOrEmptyString(_objPreview.TblBankFields[ObjDataColumn.ColumnName].DefaultValue))
                    {
                        DataGridViewTextBoxColumn dgvColumn = new DataGridViewTextBoxColumn
                        {
                            ReadOnly = false,
                            SortMode = DataGridViewColumnSortMode.NotSortable,
                            Name = ObjDataColumn.ColumnName,
                            HeaderText = ObjDataColumn.ColumnName,
                            DataPropertyName = ObjDataColumn.ColumnName
                        };
                        dgvPreview.Columns.Add(dgvColumn);
                    }
                    else
                    {
                        DataGridViewEditableComboBoxColumn dgvColumn = new DataGridViewEditableComboBoxColumn
                        {
                            ReadOnly = false,
                            SortMode = DataGridViewColumnSortMode.NotSortable,
                            Name = ObjDataColumn.ColumnName,
                            HeaderText = ObjDataColumn.ColumnName,
                            DataPropertyName = ObjDataColumn.ColumnName,
                        };
                        dgvPreview.Columns.Add(dgvColumn);
                    }
                }
                else
                {
                    DataGridViewTextBoxColumn dgvColumn = new DataGridViewTextBoxColumn
                    {
                        ReadOnly = true,
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        Name = ObjDataColumn.ColumnName,
                        HeaderText = ObjDataColumn.ColumnName,
                        DataPropertyName = ObjDataColumn.ColumnName
                    };
                    dgvPreview.Columns.Add(dgvColumn);
                }
            }
          
            // Hides columns by position: the n-th mapped bank field whose Detail is No, in any
            // letter case, hides grid column n. MapBankFields must be in the same order as the
            // table's columns and no longer than them.
            int columnCount = 0;
            foreach (SYRETEC.ZALVALIX.MAGIC.CommonTemplate.MapBankField ObjMapBankField in _objDataModel.MapBankFields)
            {
                if (ObjMapBankField.Detail.ToUpper() == "No".ToUpper())
                {
                    dgvPreview.Columns[columnCount].Visible = false;
                }
                columnCount++;

            }

            // This format right-aligns four named columns; each name must exist in the grid,
            // because Columns returns null for an unknown name.
            if (_objMasterTemplateList.OutputFormat == "EPS")
            {
                //Set following fields to Right alignment
                dgvPreview.Columns["ACNO"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvPreview.Columns["Transaction Code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvPreview.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvPreview.Columns["WHT"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            dgvPreview.ResumeLayout();
        }

        /// <summary>
        /// Splits the default value on commas into combo items, so "A,B" gives A and B; a value
        /// HelperModule treats as empty gives null.
        /// </summary>
        private string[] GetBankFieldDefaultValues(string colName)
        {
            SYRETEC.ZALVALIX.MAGIC.CommonTemplate.MapBankField objBankField = _objPreview.TblBankFields[colName];
            if (HelperModule.IsNothingOrEmptyString(objBankField.DefaultValue))
                return null;
            else
                return objBankField.DefaultValue.Split(',');
        }

        /// <summary>
        /// RecordNo is one-based, so grid row r looks up key r + 1, and error ordinal c matches
        /// grid column c - 1. The error cell turns lime and the rest of the row light cyan; a cell
        /// already lime stays lime. Example: errors at ordinals 2 and 4 for record 1 colour cells 1
        /// and 3 of row 0 lime and its other cells cyan.
        /// </summary>
        private void dgvPreview_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (_errorList.ContainsKey(e.RowIndex + 1))
            {
                foreach (FileFormatError ObjFileFormatError in _errorList[e.RowIndex + 1])
                {
                    if (e.ColumnIndex == ObjFileFormatError.ColumnOrdinalNo - 1)    
                    {
                        e.CellStyle.BackColor = Color.Lime;
                    }
                    else
                    {
                        if (e.CellStyle.BackColor != Color.Lime)
                        {
                            e.CellStyle.BackColor = Color.LightCyan;
                        }
                    }
                }
            }
        }

        private void dgvPreview_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have index -1 and are not coloured.
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
                return;

            // Only combo cells are recoloured here, and only the exact error cell, which turns
            // lime.
            if (!(dgvPreview[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell))
                return;

            if (!_errorList.ContainsKey(e.RowIndex + 1)) return;
            foreach (FileFormatError ObjFileFormatError in _errorList[e.RowIndex + 1])
            {
                if (e.ColumnIndex == ObjFileFormatError.ColumnOrdinalNo - 1)
                {
                    e.CellStyle.BackColor = Color.Lime;
                    break;
                }
            }
        }

        // to show injection mark for iFTS-2 MultiLine template
        private void dgvPreview_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the row number in the row header of every row. For two formats a marker letter
            // may come first: the letter is drawn at X + 20 and the number at X + 40; with no
            // marker the number sits at X + 20.
            string PIndicator = "";
            string WIndicator = "";
            string IIndicator = "";

            if (_objMasterTemplateList.OutputFormat == "iFTS-2 MultiLine")
            {
                try
                {
                    // The model is tried as the text detail type first and, on an invalid cast, as
                    // the Excel detail type; a model of any other type makes the second cast
                    // throw.
                    CommonTemplateTextDetail ObjCommonTemplate = (CommonTemplateTextDetail)_objDataModel;
                    PIndicator = ObjCommonTemplate.PIndicator;
                    WIndicator = ObjCommonTemplate.WIndicator;
                    IIndicator = ObjCommonTemplate.IIndicator;
                }
                catch (InvalidCastException ex)
                {
                    CommonTemplateExcelDetail ObjCommonTemplate = (CommonTemplateExcelDetail)_objDataModel;
                    PIndicator = ObjCommonTemplate.PIndicator;
                    WIndicator = ObjCommonTemplate.WIndicator;
                    IIndicator = ObjCommonTemplate.IIndicator;
                }

                // The first matching marker wins, checked in the order P, W, I, each read
                // case-insensitively from its own fixed cell index.
                if ("P".Equals(dgvPreview.Rows[e.RowIndex].Cells[1].Value.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    e.Graphics.DrawString("P", this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 20, e.RowBounds.Y + 4);
                    e.Graphics.DrawString((e.RowIndex + 1).ToString(), this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 40, e.RowBounds.Y + 4);
                }
                else if ("W".Equals(dgvPreview.Rows[e.RowIndex].Cells[14].Value.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    e.Graphics.DrawString("W", this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 20, e.RowBounds.Y + 4);
                    e.Graphics.DrawString((e.RowIndex + 1).ToString(), this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 40, e.RowBounds.Y + 4);
                }
                else if ("I".Equals(dgvPreview.Rows[e.RowIndex].Cells[41].Value.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    e.Graphics.DrawString("I", this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 20, e.RowBounds.Y + 4);
                    e.Graphics.DrawString((e.RowIndex + 1).ToString(), this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 40, e.RowBounds.Y + 4);
                }
                else
                {
                    e.Graphics.DrawString((e.RowIndex + 1).ToString(), this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 20, e.RowBounds.Y + 4);
                }
            }
            else if (_objMasterTemplateList.OutputFormat == "Mr.Omakase India")
            {
                try
                {
                    CommonTemplateTextDetail ObjCommonTemplate = (CommonTemplateTextDetail)_objDataModel;
                    PIndicator = ObjCommonTemplate.PIndicator;
                    IIndicator = ObjCommonTemplate.IIndicator;
                }
                catch (InvalidCastException ex)
                {
                    CommonTemplateExcelDetail ObjCommonTemplate = (CommonTemplateExcelDetail)_objDataModel;
                    PIndicator = ObjCommonTemplate.PIndicator;
                    IIndicator = ObjCommonTemplate.IIndicator;
                }

                if ("P".Equals(dgvPreview.Rows[e.RowIndex].Cells[13].Value.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    e.Graphics.DrawString("P", this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 20, e.RowBounds.Y + 4);
                    e.Graphics.DrawString((e.RowIndex + 1).ToString(), this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 40, e.RowBounds.Y + 4);
                }
                else if ("I".Equals(dgvPreview.Rows[e.RowIndex].Cells[43].Value.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    e.Graphics.DrawString("I", this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 20, e.RowBounds.Y + 4);
                    e.Graphics.DrawString((e.RowIndex + 1).ToString(), this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 40, e.RowBounds.Y + 4);
                }
                else
                {
                    e.Graphics.DrawString((e.RowIndex + 1).ToString(), this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 20, e.RowBounds.Y + 4);
                }                
            }
            else
            {
                // Other formats draw only the number, so grid row 0 shows 1.
                e.Graphics.DrawString((e.RowIndex + 1).ToString(), this.dgvPreview.Font, Brushes.Black, e.RowBounds.X + 20, e.RowBounds.Y + 4);
            }
        }

        private void dgvPreview_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only combo editors are filled; other editors are left as they are.
            if (!(e.Control is DataGridViewComboEditingControl))
                return;
            DataGridViewComboEditingControl myComboControl = (DataGridViewComboEditingControl)e.Control;
            // Items are the default values of the column being edited, looked up by the column
            // name.
            myComboControl.AddItems(GetBankFieldDefaultValues(dgvPreview.Columns[dgvPreview.CurrentCell.ColumnIndex].Name), true);

            // The earlier choice is selected again by case-insensitive match, so a saved "abc"
            // selects the item "ABC"; the first match wins.
            if (myComboControl.SelectedItemPersistent != null)
            {
                foreach (string item in myComboControl.Items)
                {
                    if (item.ToString().Equals(myComboControl.SelectedItemPersistent.ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        myComboControl.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// True when any validation error's ColumnName equals the consolidate field label by a
        /// case-sensitive ordinal comparison; an empty error list gives false.
        /// </summary>
        private bool CheckConsoFieldError()
        {
            string errorField = "Consolidate Field";
            foreach (FileFormatError ObjError in _objPreview.ValidationErrors)
            {
                if (ObjError.ColumnName.Equals(errorField))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
