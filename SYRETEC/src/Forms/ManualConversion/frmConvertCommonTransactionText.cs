/*
 * A Windows Forms dialog that collects the settings for converting a text or CSV source file
 * through a chosen text common template and its master (output) template, then opens a preview of
 * the result. Choosing a template and leaving the combo box loads that template's detail and
 * master template list into the form's fields; those two objects stay in memory until Preview
 * reads them. Preview checks the inputs, builds a file-format object from the master template's
 * output format, and fills it from the controls. When the template names a definition file,
 * Preview first runs an unstructured conversion into an intermediate file. Closing the form only
 * hides and resets it, so the same instance is reused.
 */
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.ManualConversion;
using SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace SYRETEC.Forms.ManualConversion
{
    public partial class frmConvertCommonTransactionText : System.Windows.Forms.Form
    {

        #region       " Variables "

        /// <summary>
        /// Message texts are looked up by code, for example E00000050 formatted with a field name,
        /// from the resources in the assembly that holds ZALVALIXExceptionManager.
        /// </summary>
        static readonly ResourceManager MsgReader = new ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);


        /// <summary>
        /// Set by CommonTemplateComboBox_LostFocus and read by Preview; it stays null until a
        /// template has been chosen and the combo box has lost focus.
        /// </summary>
        SYRETEC.ZALVALIX.MAGIC.CommonTemplate.CommonTemplateTextDetail _datamodel;
        SYRETEC.ZALVALIX.MAGIC.MasterTemplate.MasterTemplateList _masterTemplateList;
        /// <summary>
        /// Either handed in through SetData or rebuilt from scratch on each Preview.
        /// </summary>
        SYRETEC.ZALVALIX.MAGIC.FileFormat.BaseFileFormat _objPreview;

        /// <summary>
        /// Not used by the form itself; it is passed on to the unstructured file converter.
        /// </summary>
        private readonly ILoggerFactory _loggerFactor;



        #endregion       " Variables "

        #region       " Constructor "

        public frmConvertCommonTransactionText(ILoggerFactory loggerFactor)
        {
            InitializeComponent();

            _loggerFactor = loggerFactor;

            // These handlers are wired here rather than in InitializeComponent, so removing these
            // lines leaves the browse buttons and the value date check box inert.
            CommonTemplateComboBox.LostFocus += CommonTemplateComboBox_LostFocus;
            ValueDateCheckBox.Click += ValueDateCheckBox_Click;
            btnBrowseSourceFile.Click += btnBrowseSourceFile_Click;
            btnBrowseDefinitionFile.Click += btnBrowseDefinitionFile_Click;
            btnBrowseSaveLocation.Click += btnBrowseSaveLocation_Click;
        }
        #endregion       " Constructor "

        #region       " Page Event "

        private void frmConvertCommonTransactionText_Load(object sender, EventArgs e)
        {
            // Each Load refills the template list and returns every field to its default.
            this.ReSet();
        }

        #endregion       " Page Event "

        #region       " Common Procedures "

        /// <summary>
        /// Copies the fields of an existing format object back into the controls. Setting
        /// SelectedValue works because ValueMember is the CommonTemplate name. The eliminate
        /// character and the definition file are not restored. Any exception is logged and shown
        /// rather than thrown.
        /// </summary>
        public void SetData(ref global::SYRETEC.ZALVALIX.MAGIC.FileFormat.BaseFileFormat objPreview)
        {

            try
            {
                _objPreview = objPreview;

                CommonTemplateComboBox.SelectedValue = _objPreview.CommonTemplateName;
                MasterTemplateTextBox.Text = _objPreview.MasterTemplateName;
                SourceFileTextBox.Text = _objPreview.SourceFileName;
                RemoveRowsTextBox.Text = _objPreview.RemoveRowsFromEnd.ToString();
                SaveLocationTextBox.Text = _objPreview.SaveLocation;
                ValueDatePicker.Value = _objPreview.ValueDate;
                if (_objPreview.UseValueDate)
                {
                    ValueDateCheckBox.Checked = true;
                }
                else
                {
                    ValueDateCheckBox.Checked = false;
                }
            }
            catch (Exception ex)
            {
                global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Error loading Text Template : ", ex.Message.ToString());
            }

        }

        private void SourceFileTextBox_DragDrop(object sender, DragEventArgs e)
        {
            string filepath = "";

            // Only the first dropped path that exists on disk is taken, and later ones are
            // ignored.
            SourceFileTextBox.Focus();
            var files = (string[])e?.Data?.GetData(DataFormats.FileDrop, true);
            foreach (string file in files)
            {
                if (File.Exists(file))
                {
                    filepath = file;
                    break;
                }
            }

            // The extension test is case-sensitive, so "DATA.TXT" is ignored. A path that ends
            // with ".txt", ".csv" or ".xls" is accepted. When nothing valid was dropped, filepath
            // stays "" and fails the first test, so the text box keeps its old value.
            if (!filepath.EndsWith(".txt") & !filepath.EndsWith(".csv") & !filepath.EndsWith(".xls"))
            {
            }
            else if (filepath != "")
            {
                SourceFileTextBox.Text = filepath;
            }

        }

        private void SourceFileTextBox_DragEnter(object sender, DragEventArgs e)
        {
            // Without setting Effect the drop is refused and DragDrop never fires; only file drops
            // are allowed.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        private void txtDefinitionFile_DragDrop(object sender, DragEventArgs e)
        {
            string filepath = "";

            txtDefinitionFile.Focus();
            var files = (string[])e?.Data?.GetData(DataFormats.FileDrop, true);
            foreach (string file in files)
            {
                if (File.Exists(file))
                {
                    filepath = file;
                    break;
                }
            }

            // Only a lowercase ".mdt" ending is accepted, so "X.MDT" leaves the text box
            // unchanged, even though the browse dialog's filter lists *.MDT.
            if (!filepath.EndsWith(".mdt"))
            {
            }
            else if (filepath != "")
            {
                txtDefinitionFile.Text = filepath;


            }
        }

        private void txtDefinitionFile_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Runs on every focus loss, even when the selection is unchanged, so the master template
        /// and source file boxes are always cleared first. After that it loads the selected
        /// template's detail and master template list into the form's state, where Preview uses
        /// them.
        /// </summary>
        private void CommonTemplateComboBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                MasterTemplateTextBox.Text = "";
                SourceFileTextBox.Text = "";
                if (CommonTemplateComboBox.SelectedIndex == -1)
                {
                    return;
                }
                if (commonTemplateBindingSource == null)
                {
                    return;
                }
                // Current follows the combo box because both share this binding source, so it is
                // the selected TextTemplateList.
                TextTemplateList dm = (TextTemplateList)commonTemplateBindingSource.Current;
                if (dm == null)
                {
                    return;
                }
                MasterTemplateTextBox.Text = dm.OutputTemplate;
                _datamodel = CommonTemplateModule.LoadTextCommonTemplate(dm.CommonTemplate);
                _masterTemplateList = CommonTemplateModule.GetMasterTemplateList(dm.OutputTemplate);
                // With no output format the value date controls and the definition file stay as
                // they were. Preview later reports this case with E02000020.
                if (_masterTemplateList.OutputFormat == null)
                {
                    return;
                }
                // A template that maps its own value date turns the manual date off (picker
                // disabled, box unchecked); otherwise the manual date is on by default.
                if (ConversionModule.IsValueDateMapped(_datamodel, _masterTemplateList))
                {
                    ValueDatePicker.Enabled = false;
                    ValueDateCheckBox.Checked = false;
                }
                else
                {
                    ValueDatePicker.Enabled = true;
                    ValueDateCheckBox.Checked = true;
                }

                // This check runs second and overrides only the Enabled states from the step
                // above. For example, if the value date is unmapped but the format disables the
                // control, the box stays checked yet both controls are disabled.
                if (ConversionModule.DisableValueDateControl(_masterTemplateList.OutputFormat) == true)
                {
                    ValueDatePicker.Enabled = false;
                    ValueDateCheckBox.Enabled = false;
                }
                else
                {
                    ValueDatePicker.Enabled = true;
                    ValueDateCheckBox.Enabled = true;
                }

                // The definition file can only be browsed for when the template names one; its
                // stored name is shown as the starting value.
                if (global::SYRETEC.ZALVALIX.MAGIC.Common.HelperModule.IsNothingOrEmptyString(_datamodel.DefinitionFileName))
                {
                    btnBrowseDefinitionFile.Enabled = false;
                    txtDefinitionFile.Text = "";
                }
                else
                {
                    btnBrowseDefinitionFile.Enabled = true;
                    txtDefinitionFile.Text = _datamodel.DefinitionFileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// A CheckBox raises Click after it has toggled, so Checked here is already the new state
        /// and the picker follows it.
        /// </summary>
        private void ValueDateCheckBox_Click(object sender, EventArgs e)
        {
            if (ValueDateCheckBox.Checked)
            {
                ValueDatePicker.Enabled = true;
            }
            else
            {
                ValueDatePicker.Enabled = false;
            }
        }

        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            DialogResult result = OpenFileDialog1.ShowDialog();

            if (result == DialogResult.OK) // Test result.
            {
                SourceFileTextBox.Text = OpenFileDialog1.FileName;
            }
        }

        private void btnBrowseDefinitionFile_Click(object sender, EventArgs e)
        {
            DialogResult result = DefinitionFileOpenDialog.ShowDialog();

            if (result == DialogResult.OK) // Test result.
            {
                txtDefinitionFile.Text = DefinitionFileOpenDialog.FileName;
            }
        }

        private void btnBrowseSaveLocation_Click(object sender, EventArgs e)
        {
            // Uses a fresh dialog on each click; the chosen folder replaces the default folder
            // that ReSet took from configuration.
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult result = dialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK) // Test result.
            {
                SaveLocationTextBox.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Checks run in order: fields, loaded template state, output format, and the optional GCMS
        /// hash confirmation. Any failure returns without a preview. The format object is then
        /// created for the output format and filled from the controls, an intermediate file is
        /// produced if needed, and frmPreview is shown. Exceptions are logged and shown.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            string IntermediaryFile = string.Empty;

            try
            {
                if (!IsFieldValid())
                    return;

                if (_masterTemplateList == null)
                    return;
                if (_datamodel == null)
                    return;
                if (_masterTemplateList.OutputFormat == null)
                {
                    MessageBox.Show((MsgReader.GetString("E02000020")), "Convert Common Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!ShowHash())
                    return;

                if (CommonTemplateComboBox.SelectedIndex == -1)
                    return;
                if (commonTemplateBindingSource == null)
                    return;
                TextTemplateList dm = (TextTemplateList)commonTemplateBindingSource.Current;
                if (dm == null)
                    return;

                // A new format object is made on every preview, so values set through SetData are
                // replaced by what the controls show now.
                _objPreview = BaseFileFormat.CreateFileFormat(_masterTemplateList.OutputFormat);
                _objPreview.CommonTemplateName = dm.CommonTemplate;     // Common Template
                _objPreview.MasterTemplateName = dm.OutputTemplate; // Output Template
                if (_objPreview == null)
                    return;
                if (!IsFieldValid())
                    return;

                _objPreview.SourceFormat = "TXT";
                _objPreview.CommonTemplateName = (string)CommonTemplateComboBox.SelectedValue;
                _objPreview.MasterTemplateName = MasterTemplateTextBox.Text;
                _objPreview.SourceFileName = SourceFileTextBox.Text;
                _objPreview.ValueDate = ValueDatePicker.Value;
                if (ValueDateCheckBox.Checked)
                {
                    _objPreview.UseValueDate = true;
                }
                else
                {
                    _objPreview.UseValueDate = false;
                }
                {
                    int tr;
                    // Number is the box's text. If it does not parse as an int, RemoveRowsFromEnd
                    // keeps whatever value the new format object starts with.
                    if (int.TryParse(RemoveRowsTextBox.Number.ToString(), out tr))
                    {
                        _objPreview.RemoveRowsFromEnd = tr;
                    }
                }

                _objPreview.EliminatedCharacter = EliminateCharacterTextBox.Text.Trim();
                _objPreview.SaveLocation = SaveLocationTextBox.Text;

                _objPreview.DefinitionFile = txtDefinitionFile.Text.Trim();

                // Called before any file work, so its checks can stop the preview by throwing into
                // the outer catch.
                _objPreview.ValidateBeforeConversion();

                // The decision uses the template's stored definition file name, but the converter
                // is given the path from the text box, which may have been changed by browsing or
                // dropping.
                if (!System.String.IsNullOrEmpty(_datamodel.DefinitionFileName))
                {
                    global::SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter objufc = new global::SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter(_loggerFactor);
                    objufc.DefinitionFile = _objPreview.DefinitionFile;
                    try
                    {
                        // The intermediate file path comes from configuration and is the same for
                        // every run.
                        IntermediaryFile = global::SYRETEC.ZALVALIX.MAGIC.Common.HelperModule.getConfigValue("AppConfigurations", "IntermediateFile");

                        // IntermediaryFileName is set only when the converter returns true. A
                        // false result still goes on to the preview without it, while an exception
                        // shows its message and ends the preview.
                        if (objufc.UnstructuredFileconverter(frmLogin.GsUserName, _objPreview.DefinitionFile, _objPreview.SourceFileName, IntermediaryFile, "D", ";", "{\"}") == true)
                            _objPreview.IntermediaryFileName = IntermediaryFile;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }

                // The detail is passed by reference through its interface, and the object handed
                // back replaces _datamodel, so edits made during the preview carry over to the
                // next one.
                ICommonTemplate objCommonTemplate = _datamodel;
                frmPreview frmPreview = new frmPreview();
                frmPreview.ShowPreview(ref objCommonTemplate, ref _masterTemplateList, false, null, _objPreview);
                _datamodel = (CommonTemplateTextDetail)objCommonTemplate;
            }
            catch (Exception ex)
            {
                global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Error on Preview : ", ex.Message);
            }
        }

        /// <summary>
        /// Gathers every missing-field message into one text, one line per field, so the user sees
        /// all gaps at once. Returns true only when none of the four required fields is empty.
        /// </summary>
        private bool IsFieldValid()
        {
            string strErrMessage = string.Empty;
            if (CommonTemplateComboBox.Text == string.Empty)
            {
                strErrMessage += string.Format(MsgReader.GetString("E00000050"), "Common Template Name") + Environment.NewLine;
            }
            if (SourceFileTextBox.Text == string.Empty)
            {
                strErrMessage += string.Format(MsgReader.GetString("E00000050"), "Source File Name") + Environment.NewLine;
            }
            if (RemoveRowsTextBox.Number == string.Empty)
            {
                strErrMessage += string.Format(MsgReader.GetString("E00000050"), "Remove Rows from End") + Environment.NewLine;
            }
            if (SaveLocationTextBox.Text == string.Empty)
            {
                strErrMessage += string.Format(MsgReader.GetString("E00000050"), "Save Location") + Environment.NewLine;
            }
            if (strErrMessage == string.Empty)
            {
                return true;
            }
            else
            {
                global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Error on Preview : ", strErrMessage);
                return false;
            }
        }

        /// <summary>
        /// Returns false only when the output format is "GCMS", the GCMSHashing setting is exactly
        /// the string "True", and the user cancels the hash view of the source file. In every other
        /// case it returns true.
        /// </summary>
        private bool ShowHash()
        {
            if (_masterTemplateList.OutputFormat == "GCMS")
            {
                if (global::SYRETEC.ZALVALIX.MAGIC.Common.HelperModule.getConfigValue("AppConfigurations", "GCMSHashing") == "True")
                {
                    frmGCMSHashingView frmHash = new frmGCMSHashingView();

                    frmHash.GetHash(SourceFileTextBox.Text);

                    if (frmHash.ShowDialog() == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #region form closing event
        /// <summary>
        /// Apart from a Windows shutdown, closing is cancelled and the form is hidden and reset
        /// instead, so callers can show the same instance again.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {

            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                Visible = false;
                this.ReSet();
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
        #endregion

        #endregion       " Common Procedures "

        #region       " Control Events "

        private void ValueDateCheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }

        #endregion       " Control Events "

        #region       " Private Procedures "

        /// <summary>
        /// Reloads the template list from the module, clears the selection and the text fields, and
        /// restores the defaults: the save folder from configuration, today's value date with the
        /// manual date on, zero rows to remove, and definition file browsing off. Errors are logged
        /// and shown.
        /// </summary>
        public void ReSet()
        {
            try
            {
                commonTemplateBindingSource.DataSource = CommonTemplateModule.ListAllTextCommonTemplates();
                // Clearing the selection leaves _datamodel and _masterTemplateList holding the
                // previous template until the combo box next loses focus.
                CommonTemplateComboBox.SelectedIndex = -1;
                MasterTemplateTextBox.Clear();
                SourceFileTextBox.Clear();
                txtDefinitionFile.Clear();
                EliminateCharacterTextBox.Clear();
                SaveLocationTextBox.Text = global::SYRETEC.ZALVALIX.MAGIC.Common.HelperModule.getConfigValue("AppConfigurations", "ConvertCommonFolder");
                ValueDateCheckBox.Checked = true;
                ValueDatePicker.Enabled = true;
                ValueDatePicker.Value = DateTime.Now;
                RemoveRowsTextBox.Number = "0";
                btnBrowseDefinitionFile.Enabled = false;
            }
            catch (Exception ex)
            {
                global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Error loading Text Template : ", ex.Message.ToString());
            }
        }

        #endregion       " Private Procedures "
    }

}
