using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
    {
        #region Open

        /// <summary>
        /// Opens a saved template for editing. The name and master template are locked, because
        /// they name the file; the option buttons, which have no binding, show the loaded values.
        /// </summary>
        public void EditExisting(string CommonTemplateFile)
        {
            if (CommonTemplateFile == string.Empty)
            {
                ContainerForm.ShowView();
                return;
            }

            try
            {
                _isNew = false;
                _dataList.Clear();
                _dataModel = CommonTemplateTextDetail.LoadFromFile2(CommonTemplateFile);
                _dataList.Add(_dataModel);
                _dataModel.Validate();

                rdoCarriageReturn.Checked = _dataModel.IsCarriageReturn;
                rdoDelimited.Checked = _dataModel.IsDelimited;
                rdoCents.Checked = _dataModel.IsAmountInCents;
                rdoDollars.Checked = _dataModel.IsAmountInDollars;
                rdoFilterSettingAND.Checked = _dataModel.IsFilterConditionAND;
                rdoFilterSettingOR.Checked = _dataModel.IsFilterConditionOR;
                rdoIRTMSEveryRow.Checked = _dataModel.IsAdviceRecordForEveryRow;
                rdoIRTMSCharPos.Checked = _dataModel.IsAdviceRecordAfterCharacter;
                rdoIRTMSDelimiter.Checked = _dataModel.IsAdviceRecordDelimited;
                chkFixedWidth.Checked = _dataModel.IsFixedWidthFile;
                chkFixedWidth_CheckedChanged(null, null);
                rdoDelimited_CheckedChanged(null, null);
                rdoCarriageReturn_CheckedChanged(null, null);
                IRTMSFormatChanged();
                txtSampleRowData.Text = string.Empty;

                EnableDisableForm(true);
                EnableDisableRecordIndicator();
                EnableDisableAdviceRecordSetting();
                txtCommonTemplateName.Enabled = false;
                cboOutputTemplate.Enabled = false;
                ErrorProvider1.Clear();

                FillEditableTable();
                SetDataSourceToBindingSource();
                // The reference field combos are refilled above; the reset shows the saved choices
                // in them again.
                bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
                tabDetail.SelectedIndex = 0;
            }
            catch (MagicException mex)
            {
                ZALVALIXExceptionManager.LogAndShowError(mex.Message, "");
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error Loading " + CommonTemplateFile, ex.Message);
                ContainerForm.ShowView();
            }
        }

        /// <summary>
        /// Opens a template as EditExisting does, read-only; Edit (btnModify) unlocks it.
        /// </summary>
        public void ViewExisting(string CommonTemplateFile)
        {
            EditExisting(CommonTemplateFile);
            EnableDisableForm(false);
        }

        /// <summary>
        /// Locks or unlocks the template settings and every tab page; Edit is offered only while
        /// they are locked, the two saves only while they are not.
        /// </summary>
        private void EnableDisableForm(bool isEnabled)
        {
            pnlTop.Enabled = isEnabled;
            foreach (TabPage page in tabDetail.TabPages)
            {
                page.Enabled = isEnabled;
            }
            btnModify.Enabled = !isEnabled;
            btnSave.Enabled = isEnabled;
            btnSaveAsDraft.Enabled = isEnabled;
        }

        /// <summary>
        /// Asks before leaving an edited template: Yes saves it (new templates and drafts as a
        /// draft), No leaves it, Cancel stays. Returns true when the editor stays open.
        /// </summary>
        internal bool ConfirmBeforeCloseAndCancel()
        {
            if (_dataModel == null)
            {
                ContainerForm.ShowView();
                return true;
            }

            if (_dataModel.IsDirty)
            {
                switch (MessageBox.Show(MsgReader.GetString("E10000033"), "Generate Common Transaction Template", MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Yes:
                        if (_isNew || _dataModel.IsDraft)
                        {
                            // btnSaveAsDraft_Click goes back to the draft list itself.
                            if (!IsSavableAsDraft()) return true;
                            btnSaveAsDraft_Click(null, null);
                        }
                        else
                        {
                            // btnSave_Click goes back to the list itself once the template is
                            // saved; a refused save keeps the editor open.
                            if (!IsDataSavable()) return true;
                            btnSave_Click(null, null);
                        }
                        break;
                    case DialogResult.No:
                        ContainerForm.ShowView();
                        break;
                    case DialogResult.Cancel:
                        return true;
                }
            }
            else
            {
                ContainerForm.ShowView();
            }
            return false;
        }

        /// <summary>
        /// The option buttons and the Fixed Width box have no binding; their states are copied
        /// into the template before it is saved or previewed.
        /// </summary>
        private void prepareForSave()
        {
            _dataModel.IsFixedWidthFile = chkFixedWidth.Checked;
            _dataModel.IsCarriageReturn = rdoCarriageReturn.Checked;
            _dataModel.IsDelimited = rdoDelimited.Checked;
            _dataModel.IsAmountInDollars = rdoDollars.Checked;
            _dataModel.IsAmountInCents = rdoCents.Checked;
            _dataModel.IsFilterConditionAND = rdoFilterSettingAND.Checked;
            _dataModel.IsFilterConditionOR = rdoFilterSettingOR.Checked;
            _dataModel.IsAdviceRecordForEveryRow = rdoIRTMSEveryRow.Checked;
            _dataModel.IsAdviceRecordAfterCharacter = rdoIRTMSCharPos.Checked;
            _dataModel.IsAdviceRecordDelimited = rdoIRTMSDelimiter.Checked;
        }

        /// <summary>
        /// Shows the template's error for each bound control, on every leaf control below ctl.
        /// </summary>
        private void ValidateAllControls(Control ctl)
        {
            foreach (Control c in ctl.Controls)
            {
                if (c.Controls.Count > 0 && !(c is NumberBox))
                {
                    ValidateAllControls(c);
                }
                else
                {
                    Control_Validated(c, null);
                }
            }
        }

        /// <summary>
        /// Asks the current template about each bound field of the control; the message shows only
        /// while the control is empty, as in the Excel template editor.
        /// </summary>
        private void Control_Validated(object sender, EventArgs e)
        {
            Control c = (Control)sender;
            IDataErrorInfo template = bindingSrcCommonTemplateTextDetailCollection.Current as IDataErrorInfo;
            if (template == null) return;
            foreach (Binding b in c.DataBindings)
            {
                if (b.IsBinding && c.Enabled)
                {
                    string msg = template[b.BindingMemberInfo.BindingField];
                    string value = c is NumberBox ? ((NumberBox)c).Number : c.Text;
                    ErrorProvider1.SetError(c, string.IsNullOrEmpty(value) ? msg : "");
                }
            }
        }

        #endregion

        #region Source file and sample row

        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Text Files(*.txt;*.csv;*.dat)|*.txt;*.csv;*.dat|All Files(*.*)|*.*";
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ChangeSourceFile(dlg.FileName);
                }
            }
        }

        private void txtSourceFileName_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.All : DragDropEffects.None;
        }

        private void txtSourceFileName_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // The first dropped path that is a file is taken.
                foreach (string file in (string[])e.Data.GetData(DataFormats.FileDrop, true))
                {
                    if (File.Exists(file))
                    {
                        ChangeSourceFile(file);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Takes a new sample file. A template that already has source fields keeps them, with
        /// the new file's sample values, only when the new file fits them; otherwise the old file
        /// stays.
        /// </summary>
        private void ChangeSourceFile(string fileName)
        {
            if (_dataModel == null) return;
            if (_dataModel.MapSourceFields.Count > 0)
            {
                bool fits = IsFileFormatUsingRecordTypes() ? UpdateMapSourceFieldsWithRecordTypes(fileName) : UpdateMapSourceFields(fileName);
                if (!fits) return;
                SetDataSourceToBindingSource();
            }
            _dataModel.SourceFileName = fileName;
            bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
            ErrorProvider1.SetError(txtSourceFileName, "");
        }

        /// <summary>
        /// Get Sample Row: shows the sample record of the source file, the line at Sample Row No,
        /// or for one long line of records the record at the starting character. For a fixed
        /// width file the user then marks the field ends in it with ';' and presses Separate.
        /// </summary>
        private void btnRetrieve_Click(object sender, EventArgs e)
        {
            if (_dataModel == null || !ValidateSourceFile()) return;
            try
            {
                if (!File.Exists(txtSourceFileName.Text))
                {
                    ZALVALIXExceptionManager.LogAndShowError("Error", string.Format(MsgReader.GetString("E02010090"), txtSourceFileName.Text));
                    return;
                }

                string[] lines = File.ReadAllLines(txtSourceFileName.Text, HelperModule.GetFileEncoding(txtSourceFileName.Text));
                string sampleRow;
                if (rdoDelimited.Checked)
                {
                    if (!ValidateSampleStartingCharacter() || !ValidateLengthOfCharacterTransaction()) return;
                    string line = lines.Length > 0 ? lines[0] : string.Empty;
                    int start = Convert.ToInt32(txtStartingChar.Number);
                    int length = Convert.ToInt32(txtLenOfChar.Number);
                    if (start > line.Length) throw new MagicException(MsgReader.GetString("E10000055"));
                    if (start - 1 + length > line.Length) throw new MagicException(MsgReader.GetString("E10000056"));
                    sampleRow = line.Substring(start - 1, length);
                }
                else
                {
                    if (!ValidateSampleRow()) return;
                    int row = Convert.ToInt32(txtSampleRow.Number);
                    if (row < 1 || row > lines.Length)
                    {
                        MessageBox.Show(MsgReader.GetString("E10000058"), "Generate Common Transaction Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    sampleRow = lines[row - 1];
                }

                txtSampleRowData.Text = sampleRow;
                txtSampleRowData.ReadOnly = !chkFixedWidth.Checked;
            }
            catch (MagicException ex)
            {
                ZALVALIXExceptionManager.LogAndShowError(ex.Message, "");
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError(string.Format("Error reading Source File : {0}", txtSourceFileName.Text), ex.Message);
            }
        }

        /// <summary>
        /// In a fixed width sample row only the ';' field marks are typed, and Backspace takes one
        /// back.
        /// </summary>
        private void txtSampleRowData_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != ';' && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        #endregion

        #region Options

        /// <summary>
        /// A fixed width sample row is marked by hand, and such a file may also be one long line
        /// of records (Delimited); the enclosure character applies to delimited fields only.
        /// </summary>
        private void chkFixedWidth_CheckedChanged(object sender, EventArgs e)
        {
            txtSampleRowData.ReadOnly = !chkFixedWidth.Checked;
            rdoDelimited.Enabled = chkFixedWidth.Checked;
            if (!chkFixedWidth.Checked)
            {
                rdoCarriageReturn.Checked = true;
            }
            cboEnclosureChar.Enabled = !chkFixedWidth.Checked;
        }

        private void rdoCarriageReturn_CheckedChanged(object sender, EventArgs e)
        {
            // Records end at a line break: the sample, header and start rows apply.
            gbxCarriageReturnSettings.Enabled = rdoCarriageReturn.Checked;
            txtHeaderRowNo.Enabled = rdoCarriageReturn.Checked;
            txtTransactionStartRow.Enabled = rdoCarriageReturn.Checked;
        }

        private void rdoDelimited_CheckedChanged(object sender, EventArgs e)
        {
            // One long line: the records start at a character and have a fixed length.
            gbxDelimiterSettings.Enabled = rdoDelimited.Checked;
        }

        private void cboDelimiter_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtOtherDelimiter.Enabled = cboDelimiter.Text == "Other";
        }

        private void cboDateSep_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_dataModel == null) return;
            // With no separator the date parts have no boundaries, so leading zeros are forced on.
            if (cboDateSep.Text == "No Space")
            {
                _dataModel.IsZeroInDate = true;
                ChkZerosInDate.Enabled = false;
            }
            else
            {
                ChkZerosInDate.Enabled = true;
            }
        }

        /// <summary>
        /// The advice record count and delimiter each apply to their own option only.
        /// </summary>
        private void IRTMSFormatChanged()
        {
            txtNoOfCharsPerAdviseRecord.Enabled = rdoIRTMSCharPos.Checked;
            txtAdviseRecordDelimiter.Enabled = rdoIRTMSDelimiter.Checked;
            if (!rdoIRTMSCharPos.Checked) ErrorProvider1.SetError(txtNoOfCharsPerAdviseRecord, "");
            if (!rdoIRTMSDelimiter.Checked) ErrorProvider1.SetError(txtAdviseRecordDelimiter, "");
        }

        private void rdoIRTMSEveryRow_CheckedChanged(object sender, EventArgs e)
        {
            IRTMSFormatChanged();
        }

        private void rdoIRTMSCharPos_CheckedChanged(object sender, EventArgs e)
        {
            IRTMSFormatChanged();
        }

        private void rdoIRTMSDelimiter_CheckedChanged(object sender, EventArgs e)
        {
            IRTMSFormatChanged();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ConfirmBeforeCloseAndCancel();
        }

        #endregion
    }
}
