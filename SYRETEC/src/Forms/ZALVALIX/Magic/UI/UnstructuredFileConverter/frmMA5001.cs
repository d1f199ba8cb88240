/*
 * Gathers a source file path, file type and description for a new conversion definition, then
 * writes a hidden ".mdt.new" definition file beside the source and closes with DialogResult.OK.
 * The constructor wires every handler. Dropping a file, browsing and typing all end in the
 * TextChanged handler, which enables Next and guesses the type. Next validates the file, builds a
 * fresh converter from the selections and saves it. The public property exposes the converter
 * configured there.
 */
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls;
using SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter
{
    public partial class frmMA5001 : Form
    {
        /// <summary>
        /// Replaced on each Next click, so it holds only the settings of the most recently saved
        /// definition.
        /// </summary>
        private SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter _unstructuredFileConverter;
        private string _UserID;
        private readonly ILoggerFactory _loggerFactory;
		private readonly ILogger<frmMA5001> _logger;


        public SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter unstructuredFileConverter
        {
            get
            {
                return _unstructuredFileConverter;
            }
            set
            {
                _unstructuredFileConverter = value;
            }
        }

        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        /// <summary>
        /// loggerFactory is used at once to create the logger and the converter, so it has to be
        /// supplied.
        /// </summary>
        public frmMA5001(ILoggerFactory loggerFactory)
        {
            InitializeComponent();

            _loggerFactory = loggerFactory;
            _logger = loggerFactory.CreateLogger<frmMA5001>();

            unstructuredFileConverter = new SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter(_loggerFactory);
            this.Load += new System.EventHandler(frmMA5001_Load);
            SourceFileTextBox.DragDrop += new DragEventHandler(SourceFileDragDrop);
            SourceFileTextBox.DragEnter += new DragEventHandler(SourceFileDragEnter);
            SourceFileTextBox.TextChanged += new EventHandler(SourceFileTextChange);
            btnSourceFile.Click += new EventHandler(btnSourceFile_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnNext.Click += new EventHandler(btnNext_Click);
        }
        private void SourceFileDragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                // Only the first dropped path is used. Any failure, such as no file list or an
                // empty array, is swallowed and the text box is left unchanged.
                Array data = ((Array)(e.Data.GetData(DataFormats.FileDrop)));
                SourceFileTextBox.Text = data.GetValue(0).ToString();
            }
            catch (Exception)
            {
                return;
            }

        }
        private void SourceFileDragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            // A Copy effect is needed for DragDrop to fire. Any other data gets the no-drop
            // cursor.
            if ((e.Data.GetDataPresent(DataFormats.FileDrop)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        /// <summary>
        /// Next stays disabled while the path is blank or whitespace. The type guess only switches
        /// between Excel (index 0) and Fixed Width (index 2), so Delimited must be picked by hand.
        /// Any later edit to the path overwrites a manual choice. For example, "book.XLSX" contains
        /// ".xls" once lowercased, so Excel is chosen.
        /// </summary>
        private void SourceFileTextChange(object sender, System.EventArgs e)
        {
            btnNext.Enabled = SourceFileTextBox.Text.Trim() != "";

            if (SourceFileTextBox.Text.Trim() == "")
            {
                SourceFileTypeComboBox.SelectedIndex = 2;
            }
            else if (SourceFileTextBox.Text.ToLower().IndexOf(".xls") != -1 || SourceFileTextBox.Text.ToUpper().IndexOf(".XLS") != -1)
            {
                SourceFileTypeComboBox.SelectedIndex = 0;
            }
            else
            {
                SourceFileTypeComboBox.SelectedIndex = 2;
            }



        }
        private void btnSourceFile_Click(object sender, System.EventArgs e)
        {
            // Only a confirmed selection changes the path. Setting Text runs SourceFileTextChange.
            if (!(SourceOpenFileDialog.ShowDialog() == DialogResult.Cancel))
            {
                SourceFileTextBox.Text = SourceOpenFileDialog.FileName;
            }
        }
        private void frmMA5001_Load(object sender, System.EventArgs e)
        {


            SourceFileTextBox.Focus();
            // Fixed Width matches what SourceFileTextChange picks for a blank path.
            SourceFileTypeComboBox.SelectedIndex = 2;
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // ControlBox is off, so this is the only way to leave without saving.
            this.Close();
        }
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            _logger.LogInformation("SourceFileTextBox.Text = {SourceFileTextBox}", SourceFileTextBox.Text);

            // On a failed check the form stays open and nothing is written.
            if (!UnstructureFileConverterCommonFunc.ValidateSourceFile(SourceFileTextBox.Text, "Source File"))
            {
                return;
            }

            // Excel files are checked before any file is touched, so a bad workbook leaves the
            // form open for correction.
            if (SourceFileTypeComboBox.Text.Trim().Equals("Excel File"))
            {
                if (!UnstructureFileConverterCommonFunc.CheckExcelFormat(SourceFileTextBox.Text))
                {
                    ErrorWindow err = new ErrorWindow();
                    err.BriefErrorMessage = "Invalid excel format or the excel file is password-protected!";
                    err.DetailedErrorMessage = SourceFileTextBox.Text + "\r\nInvalid excel format or the excel file is password-protected!";
                    err.ShowDialog();
                    return;
                }
            }


            // A new converter per click drops settings from earlier attempts.
            unstructuredFileConverter = new SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter(this._loggerFactory);

            // Each item maps to a one-letter code. These cases must match the designer's item
            // strings exactly, or SourceFileType stays unset.
            switch (SourceFileTypeComboBox.Text)
            {
                case "Excel File":
                    unstructuredFileConverter.SourceFileType = "E";
                    break;
                case "Delimited File":
                    unstructuredFileConverter.SourceFileType = "D";
                    break;
                case "Fixed Width File":
                    unstructuredFileConverter.SourceFileType = "F";
                    break;
            }

            unstructuredFileConverter.SourceFile = SourceFileTextBox.Text;
            // Line breaks are stored as "^", so "a\r\nb" becomes "a^b".
            unstructuredFileConverter.DefinitionDesc = DefinitionDescriptionTextBox.Text.Replace(Environment.NewLine, "^");

            FileInfo fi = new FileInfo(SourceFileTextBox.Text);
            // For example, "D:\data\sales.csv" gives "D:\data\sales.mdt.new", next to the source.
            string tempFile = fi.DirectoryName + "\\" + Path.GetFileNameWithoutExtension(fi.Name) + ".mdt.new";


            try
            {
                // Any earlier file of that name is removed first. A failure is only logged, and
                // saving goes ahead.
                System.IO.File.Delete(tempFile);
            }
            catch (Exception exc)
            {
                _logger.LogError("Exception = {Message}", exc.Message);
            }

            // The date comes first and the clock is 12-hour with a marker, so 14:05 is stored as
            // "02:05:00 PM".
            unstructuredFileConverter.CreatedDate = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt");
            unstructuredFileConverter.DefinitionFile = tempFile;

            unstructuredFileConverter.SaveToFile(tempFile);

            //to hide the temp definition file
            FileInfo mdtFileInfo = new FileInfo(tempFile);
            // The Hidden flag is added after saving, and the existing attributes are kept.
            mdtFileInfo.Attributes = mdtFileInfo.Attributes | FileAttributes.Hidden;

            this.DialogResult = DialogResult.OK;
            mdtFileInfo = new FileInfo("C:\\");
            this.Close();

            
        }
        /// <summary>
        /// This sets Excel (index 0), unlike Load's Fixed Width. When the path was not already
        /// empty, clearing it first runs SourceFileTextChange, which disables Next and selects
        /// index 2. The last line then overrides that choice.
        /// </summary>
        public void ReSet()
        {
            SourceFileTextBox.Text = "";
            DefinitionDescriptionTextBox.Text = "";
            SourceFileTypeComboBox.SelectedIndex = 0;
        }



    }
}
