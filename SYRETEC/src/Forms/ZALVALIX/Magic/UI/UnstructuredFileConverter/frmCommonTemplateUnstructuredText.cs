/*
 * Collects three paths (a source file, a definition file and an intermediary file) through browse
 * dialogs or drag-and-drop, and marks problems with the error provider. On Proceed it runs an
 * UnstructuredFileConverter with those paths. On success it shows the injected
 * frmCommonTemplateText with the intermediary file and hides this form. Closing only hides and
 * resets the form unless Windows is shutting down, so the same instance is reused. ReSet runs on
 * Load and on every cancelled close; it creates the configured intermediate file if missing and
 * needs MdiParent to be set.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter
{
    public partial class frmCommonTemplateUnstructuredText : System.Windows.Forms.Form
    {
        /// <summary>
        /// Injected viewer form shown after a successful conversion; it is reused across runs and
        /// placed in this form's MDI parent.
        /// </summary>
        private frmCommonTemplateText _frmCommonTemplateText;
        /// <summary>
        /// Looks up dialog filters and error texts by key from SYRETEC.Properties.Resources in the
        /// assembly that holds ZALVALIXExceptionManager.
        /// </summary>
        private System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);
        /// <summary>
        /// Kept so each conversion can hand the factory to the converter's constructor.
        /// </summary>
        private ILoggerFactory _loggerFactor;
        private readonly Microsoft.Extensions.Logging.ILogger<frmCommonTemplateUnstructuredText> _logger;
        /// <summary>
        /// The designer attaches no event handlers, so they are all wired here after
        /// InitializeComponent. loggerFactory must not be null because CreateLogger is called on it
        /// at once.
        /// </summary>
        public frmCommonTemplateUnstructuredText(ILoggerFactory loggerFactory, SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate.frmCommonTemplateText frmCommonTemplateText)
        {
            InitializeComponent();
            _loggerFactor = loggerFactory;
            _logger = loggerFactory.CreateLogger<frmCommonTemplateUnstructuredText>();

            this.Load += new System.EventHandler(this.frmCommonTemplateUnstructuredText_Load);
            this.buttonBrowseSourceFile.Click += new System.EventHandler(this.buttonBrowseSourceFile_Click);
            this.textSourceFile.DragEnter += new DragEventHandler(textSourceFile_DragEnter);
            this.textSourceFile.DragDrop += new DragEventHandler(textSourceFile_DragDrop);
            this.buttonBrowseDefinitionFile.Click += new System.EventHandler(this.buttonBrowseDefinitionFile_Click);
            this.textDefinitionFile.DragEnter += new DragEventHandler(textDefinitionFile_DragEnter);
            this.textDefinitionFile.DragDrop += new DragEventHandler(textDefinitionFile_DragDrop);
            this.buttonIntermediaryFile.Click += new System.EventHandler(this.buttonIntermediaryFile_Click);
            this.textIntermediaryFile.DragEnter += new DragEventHandler(textIntermediaryFile_DragEnter);
            this.textIntermediaryFile.DragDrop += new DragEventHandler(textIntermediaryFile_DragDrop);
            this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
            this.textIntermediaryFile.Leave += new System.EventHandler(this.textIntermediaryFile_Leave);
            _frmCommonTemplateText = frmCommonTemplateText;
        }

        private void frmCommonTemplateUnstructuredText_Load(object sender, EventArgs e)
        {
            ReSet();
        }

        /// <summary>
        /// True only when the dragged data offers the FileDrop format. The DragEnter handlers use
        /// it to show a copy cursor or refuse the drag; file extensions are only checked at drop
        /// time.
        /// </summary>
        private bool IsInSupportedFormat(System.Windows.Forms.DragEventArgs e)
        {
            bool success = false;
            foreach (string f in e.Data.GetFormats())
            {
                if (f == System.Windows.Forms.DataFormats.FileDrop)
                {
                    success = true;
                    break;
                }
            }
            return success;
        } // end of function IsInSupportedFormat

        private void buttonBrowseSourceFile_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            dlgOpenFile.Filter = MsgReader.GetString("E10000023");
            dlgOpenFile.Multiselect = false;
            // The dialog starts in the folder read from the AppConfigurations section of the
            // configuration.
            dlgOpenFile.InitialDirectory = HelperModule.getConfigValue("AppConfigurations", "SampleSourceFolder");
            dlgOpenFile.CheckFileExists = true;
            dlgOpenFile.CheckPathExists = true;

            if (dlgOpenFile.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                textSourceFile.Text = dlgOpenFile.FileName;
            }

            dlgOpenFile.Dispose();
        }

        private void textSourceFile_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = IsInSupportedFormat(e) ? System.Windows.Forms.DragDropEffects.Copy : System.Windows.Forms.DragDropEffects.None;
        }

        /// <summary>
        /// The source box is read-only, so browsing and dropping are the only ways to fill it. Only
        /// the first dropped path that exists as a file is used, since File.Exists is false for
        /// folders. It is accepted only if it ends in .txt, .xls or .csv, ignoring case. Otherwise,
        /// including when nothing existed and sFile stayed empty, the box is left unchanged without
        /// a message. Example: dropping a folder plus data.CSV sets the box to data.CSV.
        /// </summary>
        private void textSourceFile_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string sFile = "";

            textSourceFile.Focus();
            string[] FileList = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop, true);
            foreach (string f in FileList)
            {
                if (System.IO.File.Exists(f))
                {
                    sFile = f;
                    break;
                }
            }

            if (!(sFile.EndsWith(".txt", System.StringComparison.InvariantCultureIgnoreCase)
                || sFile.EndsWith(".xls", System.StringComparison.InvariantCultureIgnoreCase)
                || sFile.EndsWith(".csv", System.StringComparison.InvariantCultureIgnoreCase)))
            {
            }
            else
                textSourceFile.Text = sFile;
        } // end of function textSourceFile_DragDrop

        private void buttonBrowseDefinitionFile_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            dlgOpenFile.Filter = MsgReader.GetString("E10000024");
            dlgOpenFile.Multiselect = false;
            dlgOpenFile.InitialDirectory = HelperModule.getConfigValue("AppConfigurations", "SampleSourceFolder");
            dlgOpenFile.CheckFileExists = true;
            dlgOpenFile.CheckPathExists = true;

            if (dlgOpenFile.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                textDefinitionFile.Text = dlgOpenFile.FileName;
            }

            dlgOpenFile.Dispose();
        }

        private void textDefinitionFile_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = IsInSupportedFormat(e) ? System.Windows.Forms.DragDropEffects.Copy : System.Windows.Forms.DragDropEffects.None;
        }

        /// <summary>
        /// Works like the source drop handler, but accepts only a file ending in .MDT, ignoring
        /// case; any other drop leaves the read-only box unchanged.
        /// </summary>
        private void textDefinitionFile_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string sFile = "";
            textDefinitionFile.Focus();
            string[] FileList = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop, true);
            foreach (string f in FileList)
            {
                if (System.IO.File.Exists(f))
                {
                    sFile = f;
                    break;
                }
            }

            if (!(sFile.EndsWith(".MDT", System.StringComparison.InvariantCultureIgnoreCase)))
            {
            }
            else
                textDefinitionFile.Text = sFile;
        }

        private void buttonIntermediaryFile_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            dlgSaveFile.Filter = MsgReader.GetString("E10000025");
            dlgSaveFile.InitialDirectory = HelperModule.getConfigValue("AppConfigurations", "SampleSourceFolder");

            // An existing path is offered as the default file name, so the dialog opens on the
            // current choice.
            if (textIntermediaryFile.Text != "" && File.Exists(textIntermediaryFile.Text))
            {
                dlgSaveFile.FileName = textIntermediaryFile.Text;
            }

            dlgSaveFile.CheckPathExists = true;
            if (dlgSaveFile.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                textIntermediaryFile.Text = dlgSaveFile.FileName;
            }

            dlgSaveFile.Dispose();
            // Runs whether or not the dialog was confirmed, so the error icon always matches
            // whatever the box now holds.
            ValidateIntermediaryFile();
        }

        private void textIntermediaryFile_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = IsInSupportedFormat(e) ? System.Windows.Forms.DragDropEffects.Copy : System.Windows.Forms.DragDropEffects.None;
        }

        /// <summary>
        /// Only an existing .txt file is taken. An existing file that has content is accepted here
        /// but is then rejected by ValidateIntermediaryFile.
        /// </summary>
        private void textIntermediaryFile_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string sFile = "";
            textIntermediaryFile.Focus();
            string[] FileList = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop, true);
            foreach (string f in FileList)
            {
                if (System.IO.File.Exists(f))
                {
                    sFile = f;
                    break;
                }
            }

            if (!(sFile.EndsWith(".txt", System.StringComparison.InvariantCultureIgnoreCase)))
            {
            }
            else
                textIntermediaryFile.Text = sFile;
        }

        /// <summary>
        /// Blank text fails with E10000026. A path to an existing file longer than zero bytes fails
        /// with E10000027. An empty existing file or a path that does not exist yet passes and
        /// clears the icon. Example: the zero-length file made by ReSet passes, but a 10-byte file
        /// at that path fails.
        /// </summary>
        private bool ValidateIntermediaryFile()
        {
            if (textIntermediaryFile.Text.Trim() == string.Empty)
            {
                errorPvd.SetError(this.textIntermediaryFile, MsgReader.GetString("E10000026"));
                return false;
            }
            else
            {
                errorPvd.SetError(this.textIntermediaryFile, "");
                if (File.Exists(textIntermediaryFile.Text.Trim()))
                {
                    System.IO.FileInfo objFile = new System.IO.FileInfo(textIntermediaryFile.Text.Trim());
                    if (objFile.Length > 0)
                    {
                        errorPvd.SetError(this.textIntermediaryFile, MsgReader.GetString("E10000027"));
                        return false;
                    }
                    else
                        errorPvd.SetError(this.textIntermediaryFile, "");
                }
                else
                {
                    errorPvd.SetError(this.textIntermediaryFile, "");
                }
                return true;
            }
        }

        /// <summary>
        /// Each field sets or clears its own error icon, so every problem shows at once instead of
        /// stopping at the first.
        /// </summary>
        private void btnProceed_Click(object sender, System.EventArgs e)
        {
            bool bValidated = true;
            if (textSourceFile.Text.Trim() == string.Empty)
            {
                errorPvd.SetError(this.textSourceFile, MsgReader.GetString("E10000028"));
                bValidated = false;
            }
            else
            {
                errorPvd.SetError(this.textSourceFile, "");
            }

            if (textDefinitionFile.Text.Trim() == string.Empty)
            {
                errorPvd.SetError(this.textDefinitionFile, MsgReader.GetString("E10000029"));
                bValidated = false;
            }
            else
            {
                errorPvd.SetError(this.textDefinitionFile, "");
            }

            // Kept in a separate variable so the intermediary check and its icon still run when
            // bValidated is already false; writing bValidated && ValidateIntermediaryFile() would
            // skip the call in that case.
            bool bTemp = ValidateIntermediaryFile();
            bValidated = bValidated && bTemp;

            if (bValidated)
            {
                // A new converter is built on each click. The definition path is set as a property
                // and is also passed as an argument.
                SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter _UnstructuredFileConverter = new SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter(_loggerFactor);
                _UnstructuredFileConverter.DefinitionFile = textDefinitionFile.Text.Trim();
                try
                {
                    string strIntermediateFile = textIntermediaryFile.Text.Trim();
                    // Passes the logged-in user name, the definition, source and intermediary
                    // paths, and the literals "D", ";" and "{\"}" as they are. If the call returns
                    // false, nothing more happens and the form stays open without a message.
                    if (_UnstructuredFileConverter.UnstructuredFileconverter(frmLogin.GsUserName, textDefinitionFile.Text, textSourceFile.Text.Trim(), strIntermediateFile, "D", ";", "{\"}"))
                    {
                        // MdiParent is set before Show so the viewer opens inside the same MDI
                        // container. It is maximized, then ShowDetail loads the intermediary file
                        // with the definition, and only then is this form hidden.
                        _frmCommonTemplateText.MdiParent = this.MdiParent;
                        _frmCommonTemplateText.Show();
                        _frmCommonTemplateText.WindowState = FormWindowState.Maximized;
                        _frmCommonTemplateText.ShowDetail(strIntermediateFile,textDefinitionFile.Text);
                        this.Visible = false;
                    }
                }
                catch (System.IO.IOException fileEx)
                {
                    // For an IOException the user sees the exception's own message. Any other
                    // exception shows the E10000031 and E10000030 resource texts, and its stack
                    // trace is also logged.
                    ZALVALIXExceptionManager.LogAndShowError("Error", fileEx.Message);
                    ZALVALIXExceptionManager.HandleException(fileEx);
                }
                catch (Exception ex)
                {
                    ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E10000031"), MsgReader.GetString("E10000030"));
                    ZALVALIXExceptionManager.HandleException(ex);

                    _logger.LogError("Exception {StackTrace}", ex.StackTrace);
                }
            }
        } // end of btnProceed_Click

        /// <summary>
        /// The intermediary box is editable, unlike the other two, so it is checked again whenever
        /// focus leaves it.
        /// </summary>
        private void textIntermediaryFile_Leave(object sender, System.EventArgs e)
        {
            ValidateIntermediaryFile();
        }

        /// <summary>
        /// Any close except a Windows shutdown is cancelled and turned into hide-and-reset, so the
        /// instance survives for the next use. base.OnFormClosing still runs so other closing
        /// handlers see the cancelled close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                this.Visible = false;
                ReSet();
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// function name  : reSet
        /// description    : this is used to resert this form elements
        /// parameters     : <none>
        /// reterns        : <none>
        /// </summary>
        public void ReSet()
        {
            // Source and definition are cleared. If the configured intermediate file is missing,
            // an empty one is created; the stream is disposed at once so the file is not left
            // open. Its path is then put back in the box, which passes ValidateIntermediaryFile
            // while the file is still empty.
            textSourceFile.Text = "";
            textDefinitionFile.Text = "";
            if (!File.Exists(HelperModule.getConfigValue("AppConfigurations", "IntermediateFile")))
            {
                File.Create(HelperModule.getConfigValue("AppConfigurations", "IntermediateFile")).Dispose();
            }
            textIntermediaryFile.Text = HelperModule.getConfigValue("AppConfigurations", "IntermediateFile");
            errorPvd.SetError(this.textSourceFile, "");
            errorPvd.SetError(this.textDefinitionFile, "");
            errorPvd.SetError(this.textIntermediaryFile, "");
            // The form is placed from the MDI parent's size in integer arithmetic, so it throws if
            // MdiParent is null. Example: parent 1274 by 888 gives Left (1274-474)/2 = 400 and Top
            // (888-222)/3 = 222.
            this.Left = Convert.ToInt32((this.MdiParent.Width - 474) / 2);
            this.Top = Convert.ToInt32((this.MdiParent.Height - 222) / 3);
        } // reset


    }
}
