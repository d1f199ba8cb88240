/*
 * Backs the detail editor for common templates built from an Excel sample file: it loads a
 * template for a new, duplicated or edited session, reacts to a dropped sample file and maps
 * source columns onto bank fields. Everything works on the shared _dataModel, which _templateObj
 * also holds, and the grids' binding sources are re-pointed by FillEditableTable and
 * setDataSourceToBindingSource whenever that model is replaced. AddNew, DuplicateExisting and
 * EditExisting each reset the combos, load or create the model, set control states and rebuild the
 * sample grid. DoFileChange runs when the sample file changes. It reloads the saved template from
 * _originalSourceFileName when the new file is not accepted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.Forms.ZALVALIX.Magic.UI.Excel2DB;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplateExcelDetail : ucCommonTemplateExcelBase
    {
        #region "Advice Tab Property Changed"
        //advice record
        private void rdoAdviceAftEveryChar_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each advice mode clears the other mode's value in the model, so only the character
            // or the delimiter stays stored. The error markers on both boxes are wiped so a
            // message from the previous mode does not linger on a box that is now disabled.
            if (this.rdoAdviceAftEveryChar.Checked)
            {
                _dataModel.AdviceRecord = "EveryChar";
                _dataModel.AdviceRecDelimiter = "";
                //enable char and rec char
                txtAdviceChar.Enabled = true;
                txtAdviceDelimiter.Enabled = false;
                ErrorProvider1.SetError(txtAdviceChar, "");
                ErrorProvider1.SetError(txtAdviceDelimiter, "");
            }
        }

        /// <summary>
        /// Mirror of the handler above: choosing the delimited mode empties AdviceRecChar and swaps
        /// which text box can be edited.
        /// </summary>
        private void rdoAdviceDelimited_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.rdoAdviceDelimited.Checked)
            {
                _dataModel.AdviceRecord = "Delimiter";
                _dataModel.AdviceRecChar = "";
                // enable delimiter
                txtAdviceChar.Enabled = false;
                txtAdviceDelimiter.Enabled = true;
                ErrorProvider1.SetError(txtAdviceChar, "");
                ErrorProvider1.SetError(txtAdviceDelimiter, "");
            }
        }
        #endregion


        #region "SetupTab Events"
        /// <summary>
        /// Runs on every tab switch. Only the tab at index 3 is acted on, and dgvLookup is enabled
        /// only when a file exists at frmExcel2DB.DatabasePath, so the check is repeated each time
        /// that tab is opened.
        /// </summary>
        private void tabDetail_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // If click on the "Advice" tab. Check All dependecies from "Setup tab first"
            if (tabDetail.SelectedIndex == 3)
            {
                // Check if the Database file is exists in the file system
                if (File.Exists(frmExcel2DB.DatabasePath))
                {
                    dgvLookup.Enabled = true;
                }
                else
                {
                    dgvLookup.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Takes the first dropped path that exists as a file and ignores the rest. It stops early
        /// if the file is not accepted as Excel, if the worksheet list cannot be filled, or if the
        /// model has no source fields yet. Any exception is shown in a message box rather than
        /// propagated to the drag-drop machinery.
        /// </summary>
        private void txtSource_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                string _najName = "";
                txtSource.Focus();

                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, true);
                foreach (string file in files)
                {
                    if (System.IO.File.Exists(file))
                    {
                        // Only the first existing path is used. If none of the dropped paths
                        // exist, _najName stays empty and nothing is assigned to the model.
                        _najName = file;
                        break;
                    }
                }

                if (ExcelReaderInterop.IsValidExcelFile(_najName) == false) return;

                if (_dataModel != null)
                {
                    if (_najName != "")
                    {
                        // The sample file is stored on the model before the worksheets are read,
                        // because PopulateWorksheetNames and DoFileChange work from
                        // _dataModel.SampleSourceFile.
                        _dataModel.SampleSourceFile = _najName;

                        if (PopulateWorksheetNames() == false) return;
                        if (_dataModel.MapSourceFields.Count == 0) return;

                        DoFileChange();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, msgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Accepts the drag only when the payload carries a file list, so text or other formats
        /// show the no-drop cursor.
        /// </summary>
        private void txtSource_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if ((e.Data.GetDataPresent(DataFormats.FileDrop)))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = System.Windows.Forms.DragDropEffects.None;
            }
        }

        /// <summary>
        /// Lets through only ASCII letters and backspace (char 8), because column references are
        /// letters. For example, 'b' and 'Z' pass, while '1' or ' ' are swallowed by setting
        /// Handled. The same rule is repeated for the other column boxes below.
        /// </summary>
        private void txtStartCol_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((((e.KeyChar >= 'A') & (e.KeyChar <= 'Z')) 
                | ((e.KeyChar >= 'a') & (e.KeyChar <= 'z')) 
                | (e.KeyChar == (char)8)) == true)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtEndCol_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((((e.KeyChar >= 'A') & (e.KeyChar <= 'Z')) 
                | ((e.KeyChar >= 'a') & (e.KeyChar <= 'z')) 
                | (e.KeyChar == (char)8)) == true)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The same letters-plus-backspace rule, applied to the P column box of the record type
        /// indicator settings.
        /// </summary>
        private void PColumnTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((((e.KeyChar >= 'A') & (e.KeyChar <= 'Z')) 
                | ((e.KeyChar >= 'a') & (e.KeyChar <= 'z')) 
                | (e.KeyChar == (char)8)) == true)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void WColumnTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((((e.KeyChar >= 'A') & (e.KeyChar <= 'Z')) 
                | ((e.KeyChar >= 'a') & (e.KeyChar <= 'z')) 
                | (e.KeyChar == (char)8)) == true)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void IColumnTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((((e.KeyChar >= 'A') & (e.KeyChar <= 'Z')) 
                | ((e.KeyChar >= 'a') & (e.KeyChar <= 'z')) 
                | (e.KeyChar == (char)8)) == true)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion
        #region "Methods"
        /// <summary>
        /// Empties _templateObj and puts a fresh model in it. FillEditableTable must run before
        /// InitializeForNewTemplate, because the latter clears rows of dtEditableList, which
        /// FillEditableTable creates on first use.
        /// </summary>
        public void AddNew()
        {
            // The last template's lists are emptied while the grids still show them, so that their
            // positions do not stay for the new template's lists.
            if (_dataModel != null) ClearCollection();
            _templateObj.Clear();
            _dataModel = new CommonTemplateExcelDetail();
            _templateObj.Add(_dataModel);
            FillEditableTable();
            InitializeForNewTemplate();
            IsNew = true;
            isView = false;
        }

        /// <summary>
        /// Empties all eight lists of the current model in place. The list objects themselves are
        /// kept, so anything bound to them sees empty lists.
        /// </summary>
        private void ClearCollection()
        {
            _dataModel.Filters.Clear();
            _dataModel.MapSourceFields.Clear();
            _dataModel.MapBankFields.Clear();
            _dataModel.TranslatorSettings.Clear();
            _dataModel.EditableSettings.Clear();
            _dataModel.LookupSettings.Clear();
            _dataModel.CalculatedFields.Clear();
            _dataModel.StringManipulations.Clear();
        }

        /// <summary>
        /// Order matters here. The record type check decides which validation and which sample
        /// builder run. The editable table is refilled before the sample is read. An empty sample
        /// stops everything, so existing mappings are never overwritten with nothing.
        /// </summary>
        private void DoFileChange()
        {
            bool _isTwoLayerFormat = false;
            try
            {
                _isTwoLayerFormat = IsFileFormatUsingRecordTypes();


                if (ValidateBeforeRetrieveWorksheetData() == false) return;

                if (_isTwoLayerFormat)
                {
                    if (ValidateRecordTypes() == false) return;
                }

                FillEditableTable();

                if (_isTwoLayerFormat)
                {
                    // Two-layer formats build the sample as a transaction set. Other formats use
                    // PopulateSampleDataGrid with IsNew and two true flags.
                    SampleRowDataTable = _dataModel.PopulateSampleTransactionSet();
                }
                else
                {
                    //If clear collection, it will lose the sample data if user change Excel File dynamically, not suitable for two layer report
                    SampleRowDataTable = _dataModel.PopulateSampleDataGrid(IsNew, true, true);
                }

                // if suddenly Sample dataTable is nothing
                if (SampleRowDataTable.Rows.Count == 0) return;

                // in case the user clears all Mapped Source Field, they should be treated as new template
                // to avoid null reference error

                if (_dataModel.MapSourceFields.Count == 0)
                {
                    RefreshSource();
                    PopulateMapBankField();
                    return;
                }

                // When the new file is accepted, existing bank mappings are kept and only their
                // sample values are refreshed by source field name. When it is rejected, the saved
                // template is reloaded from _originalSourceFileName, which throws away the change.
                if (AllowSampleFileChange())
                {
                    RefreshSource();

                    // do not need to populate bank field if it already mapped
                    if (_dataModel.MapBankFields.Count == 0)
                    {
                        PopulateMapBankField();
                        return;
                    }

                    //transfer the value of source field from the new source file
                    //for the original mapped field
                    foreach (MapBankField item in _dataModel.MapBankFields)
                    {
                        // Only mapped entries that carry a non-empty source name get a new value
                        // from GetMappedSourceFieldValue. Unnamed entries keep their old value.
                        if (item.MappedSourceFields.Count > 0)
                        {
                            foreach (MapSourceField sourceItem in item.MappedSourceFields)
                            {
                                if (string.IsNullOrEmpty(sourceItem.SourceFieldName) == false)
                                {
                                    sourceItem.SourceFieldValue = GetMappedSourceFieldValue(sourceItem.SourceFieldName);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A new template with no original file name, such as one started by AddNew, is
                    // left as it is here. A duplicate reloads its source template, and an edit
                    // reloads the file being edited.
                    if (IsNew)
                    {
                        if (!string.IsNullOrEmpty(_originalSourceFileName))
                        {
                            DuplicateExisting(_originalSourceFileName);
                        }
                    }
                    else
                    {
                        EditExisting(_originalSourceFileName);
                    }
                }

            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error: ", ex.Message);
            }
        }

        /// <summary>
        /// Both arguments are grid row indexes, and -1 means no row is selected, which makes the
        /// call do nothing. The checks run in order: duplicate, then cross mapping, then type. Only
        /// a mapping that passes all three is added.
        /// </summary>
        private void DoMapping(int _rowIndexSourceFieldsDataGrid, int _rowIndexBankFieldsDataGrid)
        {
            if (_rowIndexBankFieldsDataGrid == -1 || _rowIndexSourceFieldsDataGrid == -1) return;

            try
            {
                if ((_dataModel.MapBankFields != null))
                {
                    MapSourceField _detail;
                    MapBankField _map = _dataModel.MapBankFields[_rowIndexBankFieldsDataGrid];

                    if ((_dataModel.MapSourceFields != null))
                    {
                        _detail = _dataModel.MapSourceFields[_rowIndexSourceFieldsDataGrid];
                        // A new MapSourceField is created from the name and value, so the bank
                        // field's list holds its own object and not the entry shown in the source
                        // grid.
                        MapSourceField _sourceField = new MapSourceField
                        {
                            SourceFieldName = _detail.SourceFieldName,
                            SourceFieldValue = _detail.SourceFieldValue
                        };

                        //  check duplicate
                        if (_map.MappedSourceFields.IsFound(_detail))
                        {
                            MessageBox.Show(MsgReader.GetString("E02000340"), "Generate Common Template",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // check cross mapping

                        else if (VerifyCrossMapping(_sourceField.SourceFieldName, _map) == false)
                        {
                            if (getOutputFileFormat() == "Mr.Omakase India")
                                MessageBox.Show(MsgReader.GetString("E02010121"), msgCaption, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            else if (getOutputFileFormat() == "iFTS-2 MultiLine")
                                MessageBox.Show(MsgReader.GetString("E02010120"), msgCaption, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                        }
                        //check type not match
                        else if (ValidateTypeOfMappedFields(_map, _sourceField))
                        {
                            // MappingChanged is called after the add so the bank field sees the
                            // new list, and the grid is refreshed to show it before translator
                            // defaults are set.
                            _map.MappedSourceFields.Add(_sourceField);
                            _map.MappingChanged();

                            dgvBank.Refresh();

                            // set 'customer value' automatically for 'bank value'='' and 'customer value'=''
                            foreach (TranslatorSetting _translatorItem in _dataModel.TranslatorSettings)
                            {
                                // Only translator rows for this bank field with both values blank
                                // and BankValueEmpty false get a default customer value. Rows the
                                // user has filled in, or rows marked as deliberately empty, are
                                // left alone.
                                if (_translatorItem.BankFieldName == _map.BankField &&
                                    HelperModule.IsNothingOrEmptyString(_translatorItem.BankValue) &&
                                    HelperModule.IsNothingOrEmptyString(_translatorItem.CustomerValue) &&
                                    _translatorItem.BankValueEmpty == false)
                                {
                                    _translatorItem.SetDefaultCustomerValue(_translatorItem.BankFieldName);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error while Mapping : ", ex.Message);
            }
        }

        //Duplicate Existing Common Template

        public void DuplicateExisting(string commonTemplateFile)
        {
            // Both null and empty names send the user back to the list view without loading
            // anything.
            if (string.IsNullOrEmpty(commonTemplateFile))
            {
                ContainerForm.ShowView();
                return;
            }
            else
            {
                // The copy is treated as a new template, but _originalSourceFileName still points
                // at the source file. DoFileChange can use it to reload the copy if a later sample
                // file is rejected.
                this._isNew = true;
                this._originalSourceFileName = commonTemplateFile;

                try
                {
                    _templateObj.Clear();
                    // Combo selections are cleared before the new model is loaded, so values bound
                    // to the previous template do not carry over into the copy.
                    cboOutputTemplate.SelectedIndex = -1;
                    cboDateSep.SelectedIndex = -1;
                    cboDateType.SelectedIndex = -1;
                    cboDecimalSep.SelectedIndex = -1;
                    cboThousandSep.SelectedIndex = -1;
                    _dataModel = new CommonTemplateExcelDetail().LoadFromFile2(commonTemplateFile);

                    //Change Template Name For Copy
                    _dataModel.CommonTemplateName += " Copy";

                    _templateObj.Add(_dataModel);
                    _dataModel.Validate();

                    // enable disable control based on output file format
                    EnableDisableTabFields(true);
                    // EnableDisableTabFields turns the record type group on together with
                    // everything else. The two calls that follow narrow it to what the loaded
                    // output format supports, so they must run after it.
                    EnableDisableRecordIndicator();
                    EnableDisableAdviceRecordSetting();

                    // enable disable button;
                    btnEdit.Enabled = false;
                    btnSave.Enabled = true;
                    btnSaveAsDraft.Enabled = true;
                    btnPreview.Enabled = true;
                    btnCancel.Enabled = true;

                    // fill in in iFTS-2 below 15 Mapping
                    // fill in  Mr.Omakase below 35 Mapping
                    PrepareForLoad();

                    // copy for original checking during save.
                    _originalMasterTemplate = _dataModel.OutputTemplate;

                    ContainerForm.ShowDetail();
                    // Unlike EditExisting, the name and output template stay editable here because
                    // the copy is a new template.
                    txtTemplateName.Enabled = true;
                    chkEnable.Enabled = true;
                    cboOutputTemplate.Enabled = true;
                    ErrorProvider1.Clear();

                    // use explicit set source control to prevent crash
                    FillEditableTable();
                    setDataSourceToBindingSource();

                    // Rebuilds a one-row sample grid from the saved source fields. Unnamed fields
                    // get the placeholder name "Field" plus their 1-based position. For example,
                    // the names "Amount", "" and "Date" give the columns Amount, Field2 and Date.
                    // If two saved fields share a name, DataTable rejects the second column, and
                    // the catch returns the user to the view.
                    SampleRowDataTable = new DataTable();
                    int _i = 1;

                    foreach (MapSourceField item in _dataModel.MapSourceFields)
                    {
                        if (HelperModule.IsNothingOrEmptyString(item.SourceFieldName))
                        {
                            SampleRowDataTable.Columns.Add("Field" + _i, typeof(string));
                        }
                        else
                        {
                            SampleRowDataTable.Columns.Add(item.SourceFieldName);
                        }

                        _i++;
                    }

                    // The value pass restarts at 0 because it fills the row by 0-based column
                    // index, in the same order the columns were added. Empty values are written as
                    // "".
                    _i = 0;
                    DataRow _row = SampleRowDataTable.NewRow();

                    foreach (MapSourceField item in _dataModel.MapSourceFields)
                    {
                        if (HelperModule.IsNothingOrEmptyString(item.SourceFieldValue))
                        {
                            _row[_i] = "";
                        }
                        else
                        {
                            _row[_i] = item.SourceFieldValue;
                        }

                        _i++;
                    }

                    SampleRowDataTable.Rows.Add(_row);
                    dgvSampleData.DataSource = SampleRowDataTable;
                }
                catch (Exception ex)
                {
                    // Any failure while loading the copy is logged and the user is returned to the
                    // list view.
                    ZALVALIXExceptionManager.LogAndShowError("Error Loading " + commonTemplateFile, ex.Message);
                    ContainerForm.ShowView();
                }
            }
        }
        /// <summary>
        /// Only an exact empty string returns early to the view. The name is kept in
        /// _originalSourceFileName so DoFileChange can reload this file if a later sample change is
        /// rejected.
        /// </summary>
        public void EditExisting(string commonTemplateFile)
        {
            if (commonTemplateFile == string.Empty)
            {
                ContainerForm.ShowView();
                return;
            }

            // Reset variables
            IsNew = false;
            isView = false;
            _originalSourceFileName = commonTemplateFile;

            try
            {
                _templateObj.Clear();
                cboOutputTemplate.SelectedIndex = -1;
                cboDateSep.SelectedIndex = -1;
                cboDateType.SelectedIndex = -1;
                cboDecimalSep.SelectedIndex = -1;
                cboThousandSep.SelectedIndex = -1;

                // Load data model
                _dataModel = new CommonTemplateExcelDetail().LoadFromFile2(commonTemplateFile);
                _templateObj.Add(_dataModel);
                _dataModel.Validate();

                // Enable/disable control
                EnableDisableTabFields(true);
                EnableDisableRecordIndicator();
                EnableDisableAdviceRecordSetting();

                // Enable/disable buttons
                btnEdit.Enabled = false;
                btnSave.Enabled = true;
                btnSaveAsDraft.Enabled = true;
                btnPreview.Enabled = true;
                btnCancel.Enabled = true;

                // Fill in iFTS-2 below 15 Mapping
                // Fill in Mr.Omakase below 35 Mapping
                PrepareForLoad();

                // Copy for original checking during save
                _originalMasterTemplate = _dataModel.OutputTemplate;

                // The template name and output template are locked while editing an existing
                // template. Only the enable flag stays editable among the header fields.
                txtTemplateName.Enabled = false;
                chkEnable.Enabled = true;
                cboOutputTemplate.Enabled = false;
                ErrorProvider1.Clear();

                // Explicitly set data source to prevent crash
                FillEditableTable();
                setDataSourceToBindingSource();
                // Editing always opens on the first tab.
                tabDetail.SelectedIndex = 0;

                // Same one-row sample rebuild as in DuplicateExisting, with placeholder column
                // names for unnamed fields.
                SampleRowDataTable = new DataTable();
                int i = 1;

                foreach (MapSourceField item in _dataModel.MapSourceFields)
                {
                    if (HelperModule.IsNothingOrEmptyString(item.SourceFieldName))
                    {
                        SampleRowDataTable.Columns.Add("Field" + i, typeof(string));
                    }
                    else
                    {
                        SampleRowDataTable.Columns.Add(item.SourceFieldName);
                    }
                    i++;
                }

                i = 0;
                DataRow row = SampleRowDataTable.NewRow();

                foreach (MapSourceField item in _dataModel.MapSourceFields)
                {
                    if (HelperModule.IsNothingOrEmptyString(item.SourceFieldValue))
                    {
                        row[i] = "";
                    }
                    else
                    {
                        row[i] = item.SourceFieldValue;
                    }
                    i++;
                }

                SampleRowDataTable.Rows.Add(row);
                dgvSampleData.DataSource = SampleRowDataTable;

                // Retrieve workbook name
                if (File.Exists(_dataModel.SampleSourceFile))
                {
                    DataTable worksheetNames;
                    try
                    {
                        worksheetNames = ExcelHelperModule.GetWorksheetNames(_dataModel.SampleSourceFile);
                    }
                    catch (Exception wex)
                    {
                        MessageBox.Show(wex.Message);
                        return;
                    }
                    if (worksheetNames == null) return;

                    // The saved worksheet list is replaced by the names read from the workbook,
                    // and the stored name is then selected in the combo through its decoded form.
                    _dataModel.Worksheets.Clear();

                    foreach (DataRow name in worksheetNames.Rows)
                    {
                        var excelWorksheet = new ExcelWorksheet
                        {
                            ReadableWorksheetName = name["WorksheetName"].ToString(),
                            WorksheetName = name["WorksheetName"].ToString()
                        };

                        _dataModel.Worksheets.Add(excelWorksheet);
                    }

                    cboWorksheet.SelectedValue = DecodeHtmlEntities(_dataModel.WorksheetName);
                }
                else
                {
                    // Without the sample file, the only option offered is the saved worksheet
                    // name, stored as-is, so the combo can still show it.
                    if (!HelperModule.IsNothingOrEmptyString(_dataModel.WorksheetName))
                    {
                        var excelWorksheet = new ExcelWorksheet
                        {
                            WorksheetName = _dataModel.WorksheetName,
                            ReadableWorksheetName = _dataModel.WorksheetName
                        };

                        _dataModel.Worksheets.Add(excelWorksheet);
                        cboWorksheet.SelectedValue = DecodeHtmlEntities(_dataModel.WorksheetName);
                    }
                }
            }
            catch (MagicException mex)
            {
                ZALVALIXExceptionManager.LogAndShowError(mex.Message, "");
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error Loading " + commonTemplateFile, ex.Message);
                ContainerForm.ShowView();
            }
        }

        /// <summary>
        /// Record type indicators and "header as field name" are mutually exclusive. The group is
        /// on only for formats that use record types, and the header checkbox only for the others.
        /// All six indicator error markers are cleared in both cases.
        /// </summary>
        private void EnableDisableRecordIndicator()
        {
            if (IsFileFormatUsingRecordTypes())
            {
                RecordTypeIndicatorGroupBox.Enabled = true;
                chkHeaderAsFieldName.Enabled = false;
            }
            else
            {
                RecordTypeIndicatorGroupBox.Enabled = false;
                chkHeaderAsFieldName.Enabled = true;
            }
            ErrorProvider1.SetError(PColumnTextBox, "");
            ErrorProvider1.SetError(WColumnTextBox, "");
            ErrorProvider1.SetError(IColumnTextBox, "");

            ErrorProvider1.SetError(PIndicatorTextBox, "");
            ErrorProvider1.SetError(WIndicatorTextBox, "");
            ErrorProvider1.SetError(IIndicatorTextBox, "");
        }

        /// <summary>
        /// When no output template is selected, the group's current state is left untouched.
        /// Otherwise advice settings are enabled only for the eight output format codes listed, and
        /// every other code disables them.
        /// </summary>
        private void EnableDisableAdviceRecordSetting()
        {
            // disable for Ultra, Deposit and noraml, as it is not in use
            // enable only for RTMS CI,GC,GD and RM

            if (bsOutputTemplate.Current == null) return;
            MasterTemplateList _fileFormat = (MasterTemplateList)bsOutputTemplate.Current;
            switch (_fileFormat.OutputFormat)
            {
                case "iRTMSCI":
                case "iRTMSGC":
                case "iRTMSGD":
                case "iRTMSRM":
                case "OiRTMSCI":
                case "OiRTMSGC":
                case "OiRTMSGD":
                case "OiRTMSRM":
                    grpDetailAdviceSettings.Enabled = true;
                    break;
                default:
                    grpDetailAdviceSettings.Enabled = false;
                    break;
            }
        }

        #endregion
        #region "Class Helper Methods"        


        /// <summary>
        /// Enables or disables all setup and mapping controls together, including the record type
        /// group. Callers that need that group in a narrower state set it afterwards.
        /// </summary>
        private void EnableDisableTabFields(Boolean isEnabled)
        {
            pnlTop.Enabled = isEnabled;
            txtSource.Enabled = isEnabled;
            btnBrowse.Enabled = isEnabled;
            ExcelSettingGroupBox.Enabled = isEnabled;
            FieldSettingGroupBox.Enabled = isEnabled;
            pnlSetupBottom.Enabled = isEnabled;
            dgvSource.Enabled = isEnabled;
            dgvBank.Enabled = isEnabled;
            btnClear.Enabled = isEnabled;
            btnClearAll.Enabled = isEnabled;
            TranslationGroupBox.Enabled = isEnabled;
            EditableGroupBox.Enabled = isEnabled;
            LookupGroupBox.Enabled = isEnabled;
            CalculationGroupBox.Enabled = isEnabled;
            StringManipulationGroupBox.Enabled = isEnabled;
            RecordTypeIndicatorGroupBox.Enabled = isEnabled;
        }

        /// <summary>
        /// This method reads the model from bsDetailCollection.Current, not from the _dataModel
        /// field, so the binding source must already hold the current template. It creates the two
        /// helper tables on first use and empties them on every call. It then fills the
        /// editable-field list from the output format and points the lookup and calculation
        /// bank-field combos at a data source.
        /// </summary>
        private void FillEditableTable()
        {
            int i = 0;
            CommonTemplateExcelDetail _dataModel = (CommonTemplateExcelDetail)bsDetailCollection.Current;
            MasterTemplateList _masterModel = (MasterTemplateList)bsOutputTemplate.Current;

            if (dtEditableList == null)
            {
                dtEditableList = new DataTable();
                dtEditableList.Columns.Add("Field1", typeof(string));
            }

            // Rows are cleared on each call so switching formats does not leave the previous
            // format's editable fields in the list.
            dtEditableList.Rows.Clear();

            if (dtPaymentBankFields == null)
            {
                dtPaymentBankFields = new DataTable();
                dtPaymentBankFields.Columns.Add("BankField", typeof(string));
            }

            dtPaymentBankFields.Rows.Clear();


            // When either the model or the output template is missing, only the editable-field
            // combo is rebound, and it gets an empty list.
            if (_dataModel != null && _masterModel != null)
            {
                string[] fields = BaseFileFormat.GetEditableFields(_masterModel.OutputFormat);

                foreach (var item in fields)
                {
                    dtEditableList.Rows.Add(item);
                }

                // For the two formats named in the condition, the lookup and calculation combos
                // list only a fixed slice of the bank fields, copied into dtPaymentBankFields.
                // Every other format binds them to the full MapBankFields list.
                if (_masterModel.OutputFormat == "iFTS-2 MultiLine" ||
                    _masterModel.OutputFormat == "Mr.Omakase India")
                {
                    if (_masterModel.OutputFormat == "iFTS-2 MultiLine")
                    {
                        //for (iFTS-2 MultiLine File Format)
                        if (_dataModel.MapBankFields.Count > 14)
                        {
                            for (i = 1; i <= 13; i++)
                            {
                                dtPaymentBankFields.Rows.Add(_dataModel.MapBankFields[i].BankField);
                            }
                        }

                    }
                    else if (_masterModel.OutputFormat == "Mr.Omakase India")
                    {
                        //for (Mr.Omakase India Version)
                        if (_dataModel.MapBankFields.Count > 34)
                        {
                            // Mr.Omakase India offers MapBankFields entries at indexes 13 through
                            // 42, which is up to 30 names for the lookup and calculation combos.
                            for (i = 13; i <= 42 && i < _dataModel.MapBankFields.Count; i++)
                            {
                                dtPaymentBankFields.Rows.Add(_dataModel.MapBankFields[i].BankField);
                            }
                        }
                    }

                    bsLookupBankField.DataSource = dtPaymentBankFields;
                    dgvLookupBankFieldNameCombo.DisplayMember = "BankField";
                    dgvLookupBankFieldNameCombo.ValueMember = "BankField";
                    dgvLookupBankFieldNameCombo.DataSource = bsLookupBankField;

                    bsCalcBankField.DataSource = dtPaymentBankFields;
                    dgvCalcBankFieldNameCombo.DisplayMember = "BankField";
                    dgvCalcBankFieldNameCombo.ValueMember = "BankField";
                    dgvCalcBankFieldNameCombo.DataSource = bsCalcBankField;
                }
                else
                {
                    // Here the combos read the bank field names live from the current model's
                    // MapBankFields, and they store the selected name in each row's BankFieldName.
                    bsLookupBankField.DataSource = bsDetailCollection;
                    bsLookupBankField.DataMember = "MapBankFields";
                    dgvLookupBankFieldNameCombo.DisplayMember = "BankField";
                    dgvLookupBankFieldNameCombo.ValueMember = "BankField";
                    dgvLookupBankFieldNameCombo.DataPropertyName = "BankFieldName";
                    dgvLookupBankFieldNameCombo.DataSource = bsLookupBankField;

                    bsCalcBankField.DataSource = bsDetailCollection;
                    bsCalcBankField.DataMember = "MapBankFields";
                    dgvCalcBankFieldNameCombo.DisplayMember = "BankField";
                    dgvCalcBankFieldNameCombo.ValueMember = "BankField";
                    dgvCalcBankFieldNameCombo.DataPropertyName = "BankFieldName";
                    dgvCalcBankFieldNameCombo.DataSource = bsCalcBankField;
                }
            }

            bsEditableBankField.DataSource = dtEditableList;
            dgvEditableBankFieldNameCombo.DisplayMember = "Field1";
            dgvEditableBankFieldNameCombo.ValueMember = "Field1";
            dgvEditableBankFieldNameCombo.DataSource = bsEditableBankField;
        }

        /// <summary>
        /// Resets the form controls to the defaults for a new template: dollar amounts, AND
        /// filters, an advice record for every row, and the template enabled. Any failure is logged
        /// rather than thrown back to AddNew.
        /// </summary>
        private void InitializeForNewTemplate()
        {
            try
            {
                rdoDollars.Checked = true;
                rdoFilterAND.Checked = true;
                rdoAdviceForEveryRow.Checked = true;
                _dataModel.IsEnabled = true;
                // reset combobox
                cboOutputTemplate.SelectedIndex = -1;
                cboDateSep.SelectedIndex = -1;
                cboDateType.SelectedIndex = -1;
                cboDecimalSep.SelectedIndex = -1;
                cboThousandSep.SelectedIndex = -1;
                dgvSampleData.DataSource = null;


                EnableDisableTabFields(true);
                // Set after EnableDisableTabFields, which turns the group on, because a new
                // template starts without record types.
                RecordTypeIndicatorGroupBox.Enabled = false;
                chkHeaderAsFieldName.Enabled = true;

                btnEdit.Enabled = false;
                btnSave.Enabled = true;
                btnSaveAsDraft.Enabled = true;
                btnPreview.Enabled = true;
                btnCancel.Enabled = true;
                txtTemplateName.Enabled = true;
                chkEnable.Enabled = true;
                cboOutputTemplate.Enabled = true;
                ErrorProvider1.Clear();
                // Clearing both originals means DoFileChange will not reload any file if a later
                // sample change is rejected for this template, and there is no prior output
                // template to compare against.
                _originalSourceFileName = "";
                _originalMasterTemplate = "";


                //Bind To DataSource
                setDataSourceToBindingSource();

                // dtEditableList must already exist here. AddNew ensures this by calling
                // FillEditableTable first.
                dtEditableList.Rows.Clear();

                // No output template is chosen yet, so the advice settings stay off until
                // EnableDisableAdviceRecordSetting sees a format that uses them.
                grpDetailAdviceSettings.Enabled = false;
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error in creating new Common Template: ", ex.Message);
            }
        }
        #endregion

    }
}
