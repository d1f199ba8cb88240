/*
 * Lets the user pick a definition file and a source file, then edit that definition, preview the
 * conversion, or create a new definition. Typing, dropping or browsing a definition path raises a
 * text change, and LoadFromTextBox then loads that file into the shared converter and fills in the
 * description, source path and file type. Edit copies the definition to a ".edit" file and keeps a
 * clone of the converter as the original, then hands both to frmMA5003. New runs frmMA5001 and
 * then frmMA5003. Closing hides and clears the form without disposing it, except at Windows
 * shutdown, so the same instance can be shown again.
 */
using SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter;
using Microsoft.Extensions.Logging;
using System;
using System.Data;
using System.Windows.Forms;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter
{
    public partial class frmMA5000 : Form
    {
        /// <summary>
        /// Shared converter state read by Edit and Preview. It is replaced by the one returned from
        /// frmMA5003 after Edit or New.
        /// </summary>
        private SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter _unstructuredFileConverter;
        private string _UserID;
        /// <summary>
        /// Injected once and reused on every New click, so btnNew_Click calls its ReSet before each
        /// showing.
        /// </summary>
        private readonly frmMA5001 _frmMA5001;
        private readonly ILoggerFactory _loggerFactory;

        public SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter unstructuredFileConverter
        {
            get { return _unstructuredFileConverter; }
            set { _unstructuredFileConverter = value; }
        }

        //Login Property
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        /// <summary>
        /// Handlers are wired here. Setting DefinationFileTextBox.Text runs LoadFromTextBox. That
        /// can set SourceFileTextBox.Text, which in turn re-evaluates whether Preview is enabled.
        /// </summary>
        public frmMA5000(frmMA5001 frmMA5001, ILoggerFactory loggerFactory)
        {
            InitializeComponent();

            _frmMA5001 = frmMA5001;
            _loggerFactory = loggerFactory;

            unstructuredFileConverter = new SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter(_loggerFactory);
            this.Load += new System.EventHandler(this.frmMA5000_Load);
            DefinationFileTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.DefinationFileDragDrop);
            DefinationFileTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.DefinationFileDragEnter);
            SourceFileTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.SourceFileDragDrop);
            SourceFileTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.SourceFileDragEnter);
            DefinationFileTextBox.TextChanged += new EventHandler(DefinationFileChange);
            SourceFileTextBox.TextChanged += new EventHandler(SourceFileChnage);
            btnEdit.Click += new EventHandler(btnEdit_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            btnDefinationFile.Click += new EventHandler(btnDefinationFile_Click);
            btnSourceFile.Click += new EventHandler(btnSourceFile_Click);
            btnPreview.Click += new EventHandler(btnPreview_Click);
            btnNew.Click += new EventHandler(btnNew_Click);
        }
        //=====================================================================
        // Form Load Event
        //=====================================================================
        private void frmMA5000_Load(System.Object sender, System.EventArgs e)
        {
            // The user name is read from frmLogin's static value on every load, not once in the
            // constructor.
            UserID = frmLogin.GsUserName;
        }
        //=====================================================================
        // Define File Drap & Drop Event
        //=====================================================================
        private void DefinationFileDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // FileDrop data is an array of paths and only the first is used. Any failure is
                // swallowed, so a bad drop leaves the text box unchanged.
                Array Files = (Array)e.Data.GetData(DataFormats.FileDrop);
                DefinationFileTextBox.Text = Files.GetValue(0).ToString();
            }
            catch (Exception ex3)
            {
            }

        }

        private void DefinationFileDragEnter(object sender, DragEventArgs e)
        {

            // Only file drags get the Copy effect. Anything else gets None, so the drop is
            // refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

        }

        private void SourceFileDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Same handling as the definition drop: only the first path is used, and errors
                // leave the text as it was.
                Array Files = (Array)e.Data.GetData(DataFormats.FileDrop);
                SourceFileTextBox.Text = Files.GetValue(0).ToString();
            }
            catch (Exception ex3)
            {
            }
        }
        private void SourceFileDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        //=====================================================================
        // Define File Control Event
        //=====================================================================
        private void DefinationFileChange(object sender, EventArgs e)
        {
            // Each change, including every keystroke, tries to reload the definition from the text
            // box.
            LoadFromTextBox();
        }
        private void SourceFileChnage(object sender, EventArgs e)
        {
            // Preview is enabled only when both paths are non-blank after trimming. This runs only
            // on source text changes, so a definition change reaches it only through
            // LoadFromTextBox changing the source text.
            btnPreview.Enabled = DefinationFileTextBox.Text.Trim() != "" && SourceFileTextBox.Text.Trim() != "";
        }
        //=====================================================================
        // 界面上按鈕事件
        //=====================================================================
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Check the Input File which Input by the User
            if (SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls.UnstructureFileConverterCommonFunc.ValidateSourceFile(DefinationFileTextBox.Text, "Definition File") == false) return;
            // If either validation returns false, the handler exits before touching the converter
            // or the file system.
            if (SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls.UnstructureFileConverterCommonFunc.ValidateSourceFile(SourceFileTextBox.Text, "Source File") == false) return;

            // The combo text compared here is set by LoadFromTextBox from source type code "E".
            // Only Excel sources get the extra format check.
            if (this.SourceFileTypeComboBox.Text == "Excel File")
            {
                if (!SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls.UnstructureFileConverterCommonFunc.CheckExcelFormat(this.SourceFileTextBox.Text))
                {
                    SYRETEC.ZALVALIX.MAGIC.Common.MyException.ErrorWindow errWin = new SYRETEC.ZALVALIX.MAGIC.Common.MyException.ErrorWindow();
                    errWin.BriefErrorMessage = "Invalid excel format or the excel file is password-protected!";
                    errWin.DetailedErrorMessage = this.SourceFileTextBox.Text + "\r\n" + "Invalid excel format or the excel file is password-protected!";
                    errWin.ShowDialog();
                    return;
                }
            }

            // The path is set before cloning so that the clone keeps the unedited definition path.
            unstructuredFileConverter.DefinitionFile = DefinationFileTextBox.Text;

            // Clone the Original object
            SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter originalUnstructuredFileConverter = new SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter(_loggerFactory);
            // The clone is handed to frmMA5003 as originalUnstructuredFileConverter, alongside the
            // converter that will be modified.
            SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls.UnstructureFileConverterCommonFunc.CloneUnstructuredFileConverter(unstructuredFileConverter, ref originalUnstructuredFileConverter);

            // Create New Definition File for Modify (Define File + ".edit")
            string newDefinationPath = unstructuredFileConverter.DefinitionFile + ".edit";

            // Check and Delete the file
            try
            {
                // Any previous ".edit" copy is removed first, because File.Copy without overwrite
                // throws when the target exists. For example, "a.mdt" is copied to "a.mdt.edit".
                System.IO.File.Delete(newDefinationPath);
            }
            catch (Exception ex)
            {
            }

            // Copy the File
            try
            {
                System.IO.File.Copy(unstructuredFileConverter.DefinitionFile, newDefinationPath);
            }
            catch (Exception ex)
            {
                System.IO.File.Delete(newDefinationPath);
                // This is a single retry after deleting again. If it fails a second time, the
                // exception leaves the click handler.
                System.IO.File.Copy(unstructuredFileConverter.DefinitionFile, newDefinationPath);
            }

            // Set New Object
            unstructuredFileConverter.DefinitionFile = newDefinationPath;
            // Line breaks are stored as "^". LoadFromTextBox turns "^" back into
            // Environment.NewLine.
            string mDefinitionDescription = DefinitionDescriptionTextBox.Text.Replace(Environment.NewLine, "^");
            unstructuredFileConverter.DefinitionDesc = mDefinitionDescription;
            unstructuredFileConverter.SourceFile = SourceFileTextBox.Text;

            frmMA5003 _frmMA5003 = new frmMA5003(_loggerFactory);
            _frmMA5003.UserID = UserID;
            _frmMA5003.definationFilePath = unstructuredFileConverter.DefinitionFile;
            _frmMA5003.unstructuredFileConverter = unstructuredFileConverter;
            _frmMA5003.originalUnstructuredFileConverter = originalUnstructuredFileConverter;

            // The form is hidden while the modal editor is open and shown again whatever the
            // result.
            this.Visible = false;
            DialogResult ret = _frmMA5003.ShowDialog();
            this.Visible = true;

            // Yes adopts the edited converter and points the text box at its file, which reloads
            // it; LoadFromTextBox then runs once more explicitly. No reloads from the text box,
            // dropping in-memory changes. OK keeps the returned converter without reloading. Any
            // other result changes nothing.
            switch (ret)
            {
                case DialogResult.Yes:
                    unstructuredFileConverter = _frmMA5003.unstructuredFileConverter;
                    DefinationFileTextBox.Text = unstructuredFileConverter.DefinitionFile;
                    LoadFromTextBox();
                    break;
                case DialogResult.No:
                    LoadFromTextBox();
                    break;
                case DialogResult.OK:
                    unstructuredFileConverter = _frmMA5003.unstructuredFileConverter;
                    break;
            }
            // ShowDialog does not dispose the dialog, so it is disposed here after its result has
            // been read.
            _frmMA5003.Dispose();
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnDefinationFile_Click(object sender, EventArgs e)
        {
            // Any result other than Cancel takes the chosen file name, and the resulting text
            // change loads it.
            if (!(DefinationOpenFileDialog.ShowDialog() == DialogResult.Cancel))
            {
                DefinationFileTextBox.Text = DefinationOpenFileDialog.FileName;
            }
        }
        private void btnSourceFile_Click(object sender, EventArgs e)
        {
            if ((SourceOpenFileDialog.ShowDialog() != DialogResult.Cancel))
            {
                SourceFileTextBox.Text = SourceOpenFileDialog.FileName;
            }
        }
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Refresh repaints so the message shows before the validation and the preview dialog
            // run. The same label is passed to frmMA5002.
            lblConvertMessage.Visible = true;
            this.Refresh();

            if (SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls.UnstructureFileConverterCommonFunc.ValidateSourceFile(DefinationFileTextBox.Text, "definition file") == false) return;
            if (SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls.UnstructureFileConverterCommonFunc.ValidateSourceFile(SourceFileTextBox.Text, "source file") == false) return;

            frmMA5002 _frmMA5002 = new frmMA5002(_loggerFactory);
            _frmMA5002.UserID = UserID;
            _frmMA5002.lblConvertMessage = lblConvertMessage;
            // The definition path comes from the converter, not the text box, so Preview uses the
            // last loaded or edited definition; the source path is the one in the text box.
            _frmMA5002.DefinitionFile = unstructuredFileConverter.DefinitionFile;
            // Preview uses the definition path held by the converter, which may be the ".edit"
            // copy after Edit, together with the source path from the text box.
            _frmMA5002.SourceFile = SourceFileTextBox.Text;
            _frmMA5002.ShowDialog();
        }
        private void btnNew_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            // frmMA5001 is cleared before reuse so that entries from an earlier New do not carry
            // over.
            _frmMA5001.ReSet();
            _frmMA5001.UserID = UserID;
            if (_frmMA5001.ShowDialog() == DialogResult.OK)
            {
                frmMA5003 _frmMA5003 = new frmMA5003(_loggerFactory);
                _frmMA5003.UserID = UserID;
                _frmMA5003.definationFilePath = _frmMA5001.unstructuredFileConverter.DefinitionFile;
                _frmMA5003.unstructuredFileConverter = _frmMA5001.unstructuredFileConverter;
                // A null original is what this form passes when the definition is new rather than
                // edited.
                _frmMA5003.originalUnstructuredFileConverter = null;

                DialogResult ret = _frmMA5003.ShowDialog();
                // Ignore starts over with a fresh converter and blank fields. Any other result
                // adopts the returned converter, and setting the path reloads it from disk.
                if (DialogResult.Ignore == ret)
                {
                    unstructuredFileConverter = new SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter(_loggerFactory);
                    DefinationFileTextBox.Text = "";
                    DefinitionDescriptionTextBox.Text = "";
                    SourceFileTextBox.Text = "";
                }
                else
                {
                    unstructuredFileConverter = _frmMA5003.unstructuredFileConverter;
                    DefinationFileTextBox.Text = unstructuredFileConverter.DefinitionFile;
                }
            }
            this.Visible = true;
        }
        //=====================================================================
        // Private Function：載入Definition檔資料
        //=====================================================================
        private void LoadFromTextBox()
        {
            // Edit follows only whether the path is blank, so it stays enabled even when loading
            // fails.
            btnEdit.Enabled = DefinationFileTextBox.Text.Trim() != "";
            if (DefinationFileTextBox.Text.Trim() == "") return;
            try
            {
                string DefinitionFile = DefinationFileTextBox.Text;
                // The file is loaded first and then its path is recorded on the converter. Edit
                // and Preview read the path from there.
                unstructuredFileConverter.LoadFromFile(DefinitionFile);
                unstructuredFileConverter.DefinitionFile = DefinitionFile;
                DefinitionDescriptionTextBox.Text = unstructuredFileConverter.DefinitionDesc.Replace("^", Environment.NewLine);
                SourceFileTextBox.Text = unstructuredFileConverter.SourceFile;
                // Type codes map to combo texts ("E" to Excel, "D" to Delimited, "F" to Fixed
                // Width). An unknown code leaves the combo as it was.
                switch (unstructuredFileConverter.SourceFileType)
                {
                    case "E":
                        SourceFileTypeComboBox.Text = "Excel File";
                        break;
                    case "D":
                        SourceFileTypeComboBox.Text = "Delimited File";
                        break;
                    case "F":
                        SourceFileTypeComboBox.Text = "Fixed Width File";
                        break;
                }
            }
            catch (Exception ex)
            {
                // On any load failure, such as a partly typed path, the fields are cleared and the
                // type falls back to Fixed Width.
                SourceFileTypeComboBox.Text = "Fixed Width File";
                DefinitionDescriptionTextBox.Text = "";
                SourceFileTextBox.Text = "";
            }
        }

        //=====================================================================
        // Form Closing Event
        //=====================================================================
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Except at Windows shutdown, closing is cancelled and the form is hidden and cleared,
            // so the instance stays usable.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                this.Visible = false;
                this.ReSet();
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
        //=====================================================================
        // 清空Form資料
        //=====================================================================
        public void ReSet()
        {
            // Clearing the definition path runs LoadFromTextBox, which disables Edit and returns
            // early. Clearing the source path disables Preview.
            DefinationFileTextBox.Text = "";
            DefinitionDescriptionTextBox.Text = "";
            SourceFileTextBox.Text = "";
            SourceFileTypeComboBox.Text = "";
        }
    }
}
