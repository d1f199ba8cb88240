/*
 * Collects the settings for converting an Excel transaction file with a common template: the
 * template, the source workbook and worksheet, the value date, the end row and the save location.
 * Leaving the template combo loads the template detail and master template list into fields.
 * Preview checks the fields, may show a GCMS hash dialog, builds a BaseFileFormat for the master
 * template's output format and opens frmPreview with it. Closing the form hides and resets it
 * instead of disposing it, so the same instance is shown again. SetData can refill the controls
 * from an existing format object.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.ManualConversion;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SYRETEC.Forms.ManualConversion
{
    public partial class frmConvertCommonTransactionExcel : Form
    {
        /// <summary>
        /// Handlers are attached here in code, not in the designer file. Load runs ReSet, so the
        /// template list is filled before the form is first shown.
        /// </summary>
        public frmConvertCommonTransactionExcel()
        {
            InitializeComponent();
            this.Load += frmConvertCommonTransactionExcel_Load;
            this.SourceFileNameTextBox.DragDrop += SourceFileNameTextBox_DragDrop;
            this.SourceFileNameTextBox.DragEnter += SourceFileNameTextBox_DragEnter;
            this.btnBrowseSourceFile.Click += btnBrowseSourceFile_Click;
            this.btnBrowseSaveLocation.Click += btnBrowseSaveLocation_Click;
            this.btnPreview.Click += btnPreview_Click;
            this.CommonTemplateNameComboBox.LostFocus += CommonTemplateNameComboBox_LostFocus;
            this.UseValueDateCheckBox.Click += UseValueDateCheckBox_Click;
        }
        /// <summary>
        /// Message texts are looked up by code in the assembly that holds ZALVALIXExceptionManager.
        /// </summary>
        private static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        #region "Class Level Variables"
        /// <summary>
        /// Both fields are set only by CommonTemplateNameComboBox_LostFocus. Until a template has
        /// been chosen and the combo has lost focus, they stay null and Preview returns without a
        /// message.
        /// </summary>
        CommonTemplateExcelDetail _datamodel;
        MasterTemplateList _masterTemplateList;
        /// <summary>
        /// Replaced by each Preview that gets past the checks, and also set by SetData.
        /// </summary>
        BaseFileFormat _objPreview;
        #endregion

        #region "Form Events"
        private void frmConvertCommonTransactionExcel_Load(object sender, EventArgs e)
        {
            ReSet();
        }
        /// <summary>
        /// Order matters here. The source file name must be in its text box before
        /// PopulateWorksheetNames reads it, and the worksheets must be bound before one can be
        /// selected. Setting SelectedValue does not raise LostFocus, so the template detail and
        /// master list load only once the combo loses focus.
        /// </summary>
        public void SetData(ref BaseFileFormat objPreview)
        {
            try
            {
                _objPreview = objPreview;
                this.CommonTemplateNameComboBox.SelectedValue = _objPreview.CommonTemplateName;
                this.MasterTemplateNameTextBox.Text = _objPreview.MasterTemplateName;
                this.SourceFileNameTextBox.Text = _objPreview.SourceFileName;
                PopulateWorksheetNames();
                // Both the value and the text are set from the same name; the value matches the
                // WorksheetName column bound in PopulateWorksheetNames.
                this.worksheetComboBox.SelectedValue = _objPreview.WorksheetName;
                this.worksheetComboBox.SelectedText = _objPreview.WorksheetName;
                // A stored end row of 0 shows as "0", which IsFieldValid later rejects.
                this.TransactionEndRowTextBox.Text = _objPreview.TransactionEndRow.ToString();
                this.SaveLocationTextBox.Text = _objPreview.SaveLocation;
                this.ValueDatePicker.Value = _objPreview.ValueDate;
                this.UseValueDateCheckBox.Checked = _objPreview.UseValueDate;
            }
            catch (Exception ex)
            {
                // A failure, such as a value date outside the picker's range, stops the copying,
                // and controls set before it keep their new values.
                ZALVALIXExceptionManager.LogAndShowError("Error loading Excel Template : ", ex.Message.ToString());
            }
        }
        #endregion

        #region "Control Events"
        /// <summary>
        /// Takes the first dropped path that is an existing file; folders fail File.Exists and are
        /// skipped. The extension test is case-sensitive, so "Book.XLSX" is ignored and the text
        /// box is left as it was.
        /// </summary>
        private void SourceFileNameTextBox_DragDrop(object sender, DragEventArgs e)
        {
            string path = "";
            this.SourceFileNameTextBox.Focus();
            string[] sourcepaths = (string[])e.Data.GetData(DataFormats.FileDrop, true);
            foreach (var itempath in sourcepaths)
            {
                if (File.Exists(itempath))
                {
                    path = itempath;
                    break;
                }
            }

            if (!string.IsNullOrEmpty(path))
            {
                if (path.EndsWith(".xls") || path.EndsWith(".xlsx"))
                {
                    this.SourceFileNameTextBox.Text = path;
                    PopulateWorksheetNames();
                }
            }
        }
        /// <summary>
        /// Only file-drop data gets an effect here, so text dragged from elsewhere is not accepted.
        /// </summary>
        private void SourceFileNameTextBox_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            { //file only. use FileDrop instead of Text
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// The trimmed path from the text box is passed to the helper. The WorksheetName column of
        /// the returned table is used as both display and value, and the first row is selected. A
        /// null table leaves the previous list in place; an empty table makes Rows[0] throw, and
        /// that is shown as an error.
        /// </summary>
        private void PopulateWorksheetNames()
        {
            try
            {
                DataTable dt = ExcelHelperModule.GetWorksheetNames(this.SourceFileNameTextBox.Text.Trim());
                if (dt == null) return;

                this.worksheetBindingSource.DataSource = dt;
                this.worksheetComboBox.DisplayMember = "WorksheetName";
                this.worksheetComboBox.ValueMember = "WorksheetName";
                this.worksheetComboBox.SelectedValue = dt.Rows[0][0];
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error population Worksheet Names : ", ex.Message);
            }
        }

        /// <summary>
        /// Cancel leaves the path and worksheet list unchanged; OK replaces the path and reloads
        /// the sheets.
        /// </summary>
        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            DialogResult result = this.OpenFileDialog1.ShowDialog();
            if (result != DialogResult.OK) // Test result.
                return;

            this.SourceFileNameTextBox.Text = this.OpenFileDialog1.FileName;
            PopulateWorksheetNames();
        }

        private void btnBrowseSaveLocation_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            // The dialog opens at the configured ConvertCommonFolder, the same folder ReSet puts
            // in the text box.
            this.FolderBrowserDialog1.SelectedPath = HelperModule.getConfigValue("AppConfigurations", "ConvertCommonFolder");

            DialogResult result = FolderBrowserDialog1.ShowDialog();
            if (result != DialogResult.OK) // Test result.
                return;

            this.SaveLocationTextBox.Text = FolderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// Checks run in order: field messages, then the silent return if no template is loaded,
        /// then the missing output format message, then the GCMS hash dialog. Only then is a new
        /// format object built from the controls and passed to the preview.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsFieldValid() == false) return; //Validate Fields

                if (_masterTemplateList == null) return; //from CommonTemplateNameComboBox_LostFocus
                if (_datamodel == null) return;          //from CommonTemplateNameComboBox_LostFocus

                if (_masterTemplateList.OutputFormat == null)
                {
                    MessageBox.Show(MsgReader.GetString("E02000020"), "Convert Common Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (ShowHash() == false) return;

                if (this.CommonTemplateNameComboBox.SelectedIndex == -1) return;

                if (this.commonTemplateBindingSource == null) return;

                CommonTemplateExcelList objCommonTemplate = (CommonTemplateExcelList)this.commonTemplateBindingSource.Current;
                if (objCommonTemplate == null) return;

                // The factory picks the format class from the output format text; the names set
                // right after are overwritten again below from the controls.
                _objPreview = BaseFileFormat.CreateFileFormat(_masterTemplateList.OutputFormat);
                _objPreview.CommonTemplateName = objCommonTemplate.CommonTemplate;
                _objPreview.MasterTemplateName = objCommonTemplate.OutputTemplate;
                if (_objPreview == null) return;

                _objPreview.SourceFormat = "EXCEL";
                _objPreview.CommonTemplateName = (string)this.CommonTemplateNameComboBox.SelectedValue;
                _objPreview.MasterTemplateName = this.MasterTemplateNameTextBox.Text;
                _objPreview.SourceFileName = this.SourceFileNameTextBox.Text;
                _objPreview.WorksheetName = (string)this.worksheetComboBox.SelectedValue;
                _objPreview.ValueDate = this.ValueDatePicker.Value;
                _objPreview.UseValueDate = this.UseValueDateCheckBox.Checked;
                int intTranEndRow = 0;
                // A blank end row fails TryParse, so TransactionEndRow keeps whatever value the
                // factory gave it.
                if (int.TryParse(this.TransactionEndRowTextBox.Number.ToString(), out intTranEndRow) == true)
                {
                    _objPreview.TransactionEndRow = intTranEndRow;
                }
                _objPreview.SaveLocation = this.SaveLocationTextBox.Text;

                // Anything this throws ends in the catch below, and the preview is not opened.
                _objPreview.ValidateBeforeConversion();

                {
                    // Generate Preview
                    ICommonTemplate objCommonTemplateGnric = _datamodel;


                    frmPreview ofrmpreview = new frmPreview();
                    // The template is passed by ref, and _datamodel is then given back whatever
                    // the preview left in that reference.
                    ofrmpreview.ShowPreview(ref objCommonTemplateGnric, ref this._masterTemplateList, false, null, _objPreview); //pass source file

                    _datamodel = (CommonTemplateExcelDetail)objCommonTemplateGnric;
                }
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error on Preview : ", ex.Message);
            }
        }

        /// <summary>
        /// The master name is cleared first, so it stays empty when nothing is selected. Two rules
        /// set the value date controls in turn. For example, if the value date is mapped (picker
        /// off, box unchecked) but DisableValueDateControl is false, the picker ends enabled and
        /// the box stays unchecked but enabled.
        /// </summary>
        private void CommonTemplateNameComboBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                this.MasterTemplateNameTextBox.Text = "";

                if (this.CommonTemplateNameComboBox.SelectedIndex == -1) return;

                if (this.commonTemplateBindingSource == null) return;

                CommonTemplateExcelList objCommonTemplate = (CommonTemplateExcelList)this.commonTemplateBindingSource.Current;
                if (objCommonTemplate == null) return;
                this.MasterTemplateNameTextBox.Text = objCommonTemplate.OutputTemplate; //corresponds to Mapping categories of master template

                _datamodel = CommonTemplateModule.LoadExcelCommonTemplate(objCommonTemplate.CommonTemplate);
                _masterTemplateList = CommonTemplateModule.GetMasterTemplateList(objCommonTemplate.OutputTemplate);

                // Without an output format, the value date controls keep their last state, and
                // Preview will show E02000020.
                if (_masterTemplateList.OutputFormat == null) return;

                if (ConversionModule.IsValueDateMapped(_datamodel, _masterTemplateList) == true)
                {
                    this.ValueDatePicker.Enabled = false;
                    this.UseValueDateCheckBox.Checked = false;
                }
                else
                {
                    this.ValueDatePicker.Enabled = true;
                    this.UseValueDateCheckBox.Checked = true;
                }

                if (ConversionModule.DisableValueDateControl(_masterTemplateList.OutputFormat) == true)
                {
                    this.ValueDatePicker.Enabled = false;
                    this.UseValueDateCheckBox.Enabled = false;
                }
                else
                {
                    this.ValueDatePicker.Enabled = true;
                    this.UseValueDateCheckBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Errors here are only shown in a plain message box, not logged.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region "Private Functions"
        /// <summary>
        /// CheckBox toggles Checked before raising Click, so this sees the new state. Setting
        /// Checked in code does not raise Click, which is why ReSet and LostFocus set the picker
        /// themselves.
        /// </summary>
        private void UseValueDateCheckBox_Click(object sender, EventArgs e)
        {
            if (this.UseValueDateCheckBox.Checked == true)
            {
                this.ValueDatePicker.Enabled = true;
            }
            else
            {
                this.ValueDatePicker.Enabled = false;
            }
        }
        /// <summary>
        /// All missing fields are collected, one message per line, and shown together in one error.
        /// </summary>
        private Boolean IsFieldValid()
        {
            string errMsg = string.Empty;

            if (this.CommonTemplateNameComboBox.Text == string.Empty)
            {
                errMsg += (string.Format(MsgReader.GetString("E00000050"), "Common Template Name") + Environment.NewLine);
            }

            if (this.SourceFileNameTextBox.Text == string.Empty)
            {
                errMsg += (string.Format(MsgReader.GetString("E00000050"), "Source File Name") + Environment.NewLine);
            }

            if (this.worksheetComboBox.Text == string.Empty)
            {
                errMsg += (string.Format(MsgReader.GetString("E00000050"), "Worksheet Name") + Environment.NewLine);
            }

            // Number is text: "0" or "000" parses to 0 and adds E03010030. Text that is not a
            // number makes int.Parse throw, which the Preview catch reports.
            if (!(string.IsNullOrWhiteSpace(this.TransactionEndRowTextBox.Number.ToString())))
            {
                if (int.Parse(this.TransactionEndRowTextBox.Number) == 0)
                {
                    errMsg += (string.Format(MsgReader.GetString("E03010030"), "Transaction Ends at Row") + Environment.NewLine);
                }
            }

            if (this.SaveLocationTextBox.Text == string.Empty)
            {
                errMsg += (string.Format(MsgReader.GetString("E00000050"), "Save Location") + Environment.NewLine);
            }

            if (string.IsNullOrEmpty(errMsg))
                return true;
            else
            {
                ZALVALIXExceptionManager.LogAndShowError("Error on Preview : ", errMsg);
                return false;
            }
        }

        /// <summary>
        /// Returns false only when the hash dialog ends with Cancel. Any other result, or a format
        /// other than GCMS, lets the preview go on.
        /// </summary>
        private Boolean ShowHash()
        {
            //..For GCMS, check hash upon generating previous
            if (this._masterTemplateList.OutputFormat == "GCMS" && HelperModule.getConfigValue("AppConfigurations", "GCMSHashing") == "True")
            {
                using (frmGCMSHashingView ofrm = new frmGCMSHashingView())
                {
                    // The hash is worked out from the source file path before the dialog is shown.
                    ofrm.GetHash(this.SourceFileNameTextBox.Text);
                    if (ofrm.ShowDialog() == DialogResult.Cancel)
                    {
                        return false;
                    }
                };
            }

            return true;
        }
        /// <summary>
        /// Any close except a Windows shutdown is cancelled; the form is hidden and reset for reuse
        /// instead. The base call comes after, so FormClosing subscribers see Cancel already set.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                Visible = false;
                ReSet();
                e.Cancel = true;
            }

            base.OnFormClosing(e);
        }
        /// <summary>
        /// The template list is reloaded each time and the selection cleared. _datamodel and
        /// _masterTemplateList keep their last values until a template is chosen and the combo
        /// loses focus again.
        /// </summary>
        public void ReSet()
        {
            try
            {
                // Initialize combobox with Common Template Names
                this.commonTemplateBindingSource.DataSource = CommonTemplateModule.ListAllExcelCommonTemplates();
                this.CommonTemplateNameComboBox.SelectedIndex = -1;
                this.MasterTemplateNameTextBox.Clear();
                this.SourceFileNameTextBox.Clear();
                this.worksheetBindingSource.DataSource = null;
                this.UseValueDateCheckBox.Checked = true;
                this.ValueDatePicker.Enabled = true;
                // Uses the current date and time, not only the date.
                this.ValueDatePicker.Value = DateTime.Now;
                this.TransactionEndRowTextBox.Number = "";
                this.SaveLocationTextBox.Text = HelperModule.getConfigValue("AppConfigurations", "ConvertCommonFolder");
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error loading Excel Template : ", ex.Message.ToString());
            }
        }
        #endregion
    }
}
