/*
 * Imports one worksheet of an .xls or .xlsx file, or a delimited .csv file, into one of fifteen
 * fixed 30-column tables of a password-keyed SQLite database. The constructor creates the tables
 * if they are missing. Choosing a file, by browsing or by dropping it on the path box, fills the
 * worksheet list or shows the CSV separator settings. Each input is checked when it is validated,
 * and the error text is kept on ErrorProvider1. Transfer validates everything again and stops on
 * any error; otherwise ReadExcelToDataTable cuts the source down to the chosen columns and start
 * row, and WriteDataTableToDB replaces the table's rows inside one transaction. Closing only hides
 * the form and resets it, so the same instance is shown again.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Microsoft.Data.Sqlite;
using System.Collections.Generic;
using System.Text;
using SYRETEC.ZALVALIX.MAGIC.Common;
using System.Resources;
using System.Text.RegularExpressions;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.Excel2DB
{
    /// <summary>
    /// Per-import state lives in instance fields, while the database path, connection string and
    /// MsgReader are static and shared by every instance.
    /// </summary>
    public class frmExcel2DB : System.Windows.Forms.Form
    {
        #region Variables / Properties

        /// <summary>
        /// Checks the file at strDBPath each time it is read; SetupDB creates the file the first
        /// time a form is constructed, because the connection opens in ReadWriteCreate mode.
        /// </summary>
        public static bool LookupDatabaseExists { get { return File.Exists(strDBPath); } }
        /// <summary>
        /// Other code that opens this database must use this string, since it carries the Password
        /// keyword that every connection here uses.
        /// </summary>
        public static string DatabaseConnectionString { get { return strConnectionString; } }
        public static string DatabasePath { get { return strDBPath; } }
        /// <summary>
        /// The lookup tables that SetupDB creates, in the order the table lists show them.
        /// </summary>
        internal static readonly string[] LookupTableNames = { "Table1", "Table2", "Table3", "Table4", "Table5", "Table6", "Table7", "Table8", "Table9", "Table10", "CountryCode", "AccountCcyMapping", "SettlementAccountOffice", "ISOCode", "BOCCode" };

        /// <summary>
        /// Assigned in frmExcel2DB_Load before ValidateAllControl runs; the validators and the
        /// transfer path look up message texts by code through it, so none of them may run before
        /// the form has loaded.
        /// </summary>
        private static ResourceManager MsgReader;

        /// <summary>
        /// Evaluated once, when the type is first used. Static initializers run in textual order,
        /// so this must stay above strConnectionString, which reads it.
        /// </summary>
        private static string strDBPath = Path.Combine(HelperModule.getConfigValue("AppConfigurations", "Sqlite"), "Excel2DBEncrypt.db");
        /// <summary>
        /// ReadWriteCreate lets the first open create the database file, and the Password keyword
        /// is applied on every open, so all database access in this class goes through this one
        /// string.
        /// </summary>
        private static string strConnectionString = new SqliteConnectionStringBuilder($@"Data Source={strDBPath}")
        {
            Mode = SqliteOpenMode.ReadWriteCreate,
            Password = "<db-password>"
        }.ToString();

        /// <summary>
        /// Full path of the chosen file, or "" after SetDefaultValues; its extension decides
        /// between the CSV and Excel paths in Control_Validated and ReadExcelToDataTable.
        /// </summary>
        private string _excelFileName;
        /// <summary>
        /// Result of ReadExcelToDataTable: the chosen columns from the start row on, padded to at
        /// least 30 columns. WriteDataTableToDB reads it and ClearAndDispose empties it.
        /// </summary>
        private DataTable _workSheetDataTable;
        /// <summary>
        /// The whole sheet or CSV as read, before trimming; it is set to null at the end of
        /// ReadExcelToDataTable.
        /// </summary>
        private DataTable _workSheetDataTableCpy;
        private BindingSource _worksheetColumnBindingSource;
        private DataColumn _workSheetColumn;
        private DataTable _worksheetColumnDataTable;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent replaces this instance with one owned by components, so Dispose
        /// releases it.
        /// </summary>
        private ErrorProviderFixed ErrorProvider1 = new ErrorProviderFixed();
        private System.Windows.Forms.GroupBox SourceGroupBox;
        private System.Windows.Forms.GroupBox DestinationGroupBox;
        private System.Windows.Forms.Label TransStartRowLabel;
        private System.Windows.Forms.Label EndColLabel;
        private System.Windows.Forms.Label StartColLabel;
        private System.Windows.Forms.Label WorksheetLabel;
        private System.Windows.Forms.Label SourceFileLabel;
        private System.Windows.Forms.TextBox StartColTextBox;
        private System.Windows.Forms.ComboBox WorksheetComboBox;
        private System.Windows.Forms.TextBox TransStartRowTextBox;
        private System.Windows.Forms.TextBox EndColTextBox;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.ComboBox ToTableComboBox;
        private System.Windows.Forms.Label ToTableLabel;
        private System.Windows.Forms.Button btnTransfer;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox SourceFileTextBox;
        private System.Windows.Forms.GroupBox gbxSeparatorSettings;
        private System.Windows.Forms.Label lblOtherDelimiter;
        private System.Windows.Forms.TextBox txtOtherDelimiter;
        private System.Windows.Forms.ComboBox cboEnclosureChar;
        private System.Windows.Forms.ComboBox cboDelimiter;
        private System.Windows.Forms.Label lblDelimiter;
        private System.Windows.Forms.Label lblEnclosureChar;

        #endregion

        /// <summary>
        /// Handlers are wired after InitializeComponent because the controls exist only from then
        /// on. SetupDB runs on each construction; its CREATE TABLE IF NOT EXISTS statements leave
        /// existing tables and rows untouched.
        /// </summary>
        public frmExcel2DB()
        {
            InitializeComponent();

            this.Load += frmExcel2DB_Load;

            btnTransfer.Click += btnTransfer_Click;
            btnBrowse.Click += btnBrowse_Click;
            SourceFileTextBox.DragDrop += SourceFileTextBox_DragDrop;
            SourceFileTextBox.DragEnter += SourceFileTextBox_DragEnter;
            btnClose.Click += btnClose_Click;

            StartColTextBox.KeyPress += ColTextBox_KeyPress;
            EndColTextBox.KeyPress += ColTextBox_KeyPress;
            TransStartRowTextBox.KeyPress += TransStartRowTextBox_KeyPress;

            SourceFileTextBox.Validated += Control_Validated;
            WorksheetComboBox.Validated += Control_Validated;
            StartColTextBox.Validated += Control_Validated;
            EndColTextBox.Validated += Control_Validated;
            TransStartRowTextBox.Validated += Control_Validated;
            ToTableComboBox.Validated += Control_Validated;
            // A second Validated handler on each column box: after a box validates itself, its
            // partner box is validated too, so a range error on either side is set or cleared
            // together.
            StartColTextBox.Validated += tbxStartCol_Validated;
            EndColTextBox.Validated += tbxEndCol_Validated;
            cboDelimiter.SelectedIndexChanged += cboDelimiter_SelectedIndexChanged;
            ToTableComboBox.SelectedIndexChanged += ToTableComboBox_SelectedIndexChanged;

            // DB interaction
            SetupDB(strConnectionString);
        }

        #region Functions

        /// <summary>
        /// Hides the form and resets its inputs instead of closing it, so the same instance can be
        /// shown again; only a Windows shutdown lets the close go through. e.Cancel is set before
        /// base.OnFormClosing, so FormClosing subscribers see the cancel.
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
        /// Public entry for clearing the inputs; OnFormClosing calls it when it hides the form.
        /// </summary>
        public void ReSet()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Releases components, which includes the ErrorProvider created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and layout. ToTableComboBox gets a blank item first and then
        /// LookupTableNames, so index i names LookupTableNames[i - 1] and index 0 means no table.
        /// txtOtherDelimiter takes one character and starts disabled, and the separator group stays
        /// hidden until a CSV file is chosen. The column boxes take two upper-cased characters and
        /// the start row box takes five.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExcel2DB));
            SourceGroupBox = new System.Windows.Forms.GroupBox();
            gbxSeparatorSettings = new System.Windows.Forms.GroupBox();
            lblOtherDelimiter = new System.Windows.Forms.Label();
            txtOtherDelimiter = new System.Windows.Forms.TextBox();
            cboEnclosureChar = new System.Windows.Forms.ComboBox();
            cboDelimiter = new System.Windows.Forms.ComboBox();
            lblDelimiter = new System.Windows.Forms.Label();
            lblEnclosureChar = new System.Windows.Forms.Label();
            btnBrowse = new System.Windows.Forms.Button();
            WorksheetComboBox = new System.Windows.Forms.ComboBox();
            TransStartRowTextBox = new System.Windows.Forms.TextBox();
            EndColTextBox = new System.Windows.Forms.TextBox();
            StartColTextBox = new System.Windows.Forms.TextBox();
            SourceFileTextBox = new System.Windows.Forms.TextBox();
            TransStartRowLabel = new System.Windows.Forms.Label();
            EndColLabel = new System.Windows.Forms.Label();
            StartColLabel = new System.Windows.Forms.Label();
            WorksheetLabel = new System.Windows.Forms.Label();
            SourceFileLabel = new System.Windows.Forms.Label();
            DestinationGroupBox = new System.Windows.Forms.GroupBox();
            ToTableComboBox = new System.Windows.Forms.ComboBox();
            ToTableLabel = new System.Windows.Forms.Label();
            btnTransfer = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            ErrorProvider1 = new ErrorProviderFixed(components);
            SourceGroupBox.SuspendLayout();
            gbxSeparatorSettings.SuspendLayout();
            DestinationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ErrorProvider1)).BeginInit();
            SuspendLayout();
            // 
            // SourceGroupBox
            // 
            SourceGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            SourceGroupBox.Controls.Add(gbxSeparatorSettings);
            SourceGroupBox.Controls.Add(btnBrowse);
            SourceGroupBox.Controls.Add(WorksheetComboBox);
            SourceGroupBox.Controls.Add(TransStartRowTextBox);
            SourceGroupBox.Controls.Add(EndColTextBox);
            SourceGroupBox.Controls.Add(StartColTextBox);
            SourceGroupBox.Controls.Add(SourceFileTextBox);
            SourceGroupBox.Controls.Add(TransStartRowLabel);
            SourceGroupBox.Controls.Add(EndColLabel);
            SourceGroupBox.Controls.Add(StartColLabel);
            SourceGroupBox.Controls.Add(WorksheetLabel);
            SourceGroupBox.Controls.Add(SourceFileLabel);
            SourceGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            SourceGroupBox.Location = new System.Drawing.Point(67, 8);
            SourceGroupBox.Name = "SourceGroupBox";
            SourceGroupBox.Size = new System.Drawing.Size(777, 218);
            SourceGroupBox.TabIndex = 0;
            SourceGroupBox.TabStop = false;
            SourceGroupBox.Text = "Source File (Excel)";
            // 
            // gbxSeparatorSettings
            // 
            gbxSeparatorSettings.Controls.Add(lblOtherDelimiter);
            gbxSeparatorSettings.Controls.Add(txtOtherDelimiter);
            gbxSeparatorSettings.Controls.Add(cboEnclosureChar);
            gbxSeparatorSettings.Controls.Add(cboDelimiter);
            gbxSeparatorSettings.Controls.Add(lblDelimiter);
            gbxSeparatorSettings.Controls.Add(lblEnclosureChar);
            gbxSeparatorSettings.Location = new System.Drawing.Point(436, 62);
            gbxSeparatorSettings.Name = "gbxSeparatorSettings";
            gbxSeparatorSettings.Size = new System.Drawing.Size(309, 136);
            gbxSeparatorSettings.TabIndex = 13;
            gbxSeparatorSettings.TabStop = false;
            gbxSeparatorSettings.Text = "Separator Settings";
            gbxSeparatorSettings.Visible = false;
            // 
            // lblOtherDelimiter
            // 
            lblOtherDelimiter.AutoSize = true;
            lblOtherDelimiter.Location = new System.Drawing.Point(4, 102);
            lblOtherDelimiter.Name = "lblOtherDelimiter";
            lblOtherDelimiter.Size = new System.Drawing.Size(156, 16);
            lblOtherDelimiter.TabIndex = 4;
            lblOtherDelimiter.Text = "Others, please specify :";
            // 
            // txtOtherDelimiter
            // 
            txtOtherDelimiter.Enabled = false;
            txtOtherDelimiter.Location = new System.Drawing.Point(167, 99);
            txtOtherDelimiter.MaxLength = 1;
            txtOtherDelimiter.Name = "txtOtherDelimiter";
            txtOtherDelimiter.Size = new System.Drawing.Size(19, 23);
            txtOtherDelimiter.TabIndex = 2;
            // 
            // cboEnclosureChar
            // 
            cboEnclosureChar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboEnclosureChar.FormattingEnabled = true;
            cboEnclosureChar.Items.AddRange(new object[] { "Double Quote(\"\"\")", "Single Quote(')", "None" });
            cboEnclosureChar.Location = new System.Drawing.Point(148, 25);
            cboEnclosureChar.Name = "cboEnclosureChar";
            cboEnclosureChar.Size = new System.Drawing.Size(109, 24);
            cboEnclosureChar.TabIndex = 0;
            // 
            // cboDelimiter
            // 
            cboDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDelimiter.FormattingEnabled = true;
            cboDelimiter.Items.AddRange(new object[] { ";", ",", "@", "^", "<Tab>", "<Space>", "Other" });
            cboDelimiter.Location = new System.Drawing.Point(148, 59);
            cboDelimiter.Name = "cboDelimiter";
            cboDelimiter.Size = new System.Drawing.Size(109, 24);
            cboDelimiter.TabIndex = 1;
            // 
            // lblDelimiter
            // 
            lblDelimiter.AutoSize = true;
            lblDelimiter.Location = new System.Drawing.Point(4, 62);
            lblDelimiter.Name = "lblDelimiter";
            lblDelimiter.Size = new System.Drawing.Size(66, 16);
            lblDelimiter.TabIndex = 2;
            lblDelimiter.Text = "Delimiter:";
            // 
            // lblEnclosureChar
            // 
            lblEnclosureChar.AutoSize = true;
            lblEnclosureChar.Location = new System.Drawing.Point(4, 28);
            lblEnclosureChar.Name = "lblEnclosureChar";
            lblEnclosureChar.Size = new System.Drawing.Size(138, 16);
            lblEnclosureChar.TabIndex = 0;
            lblEnclosureChar.Text = "Enclosure character:";
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new System.Drawing.Point(656, 27);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(87, 29);
            btnBrowse.TabIndex = 2;
            btnBrowse.Text = "Browse";
            btnBrowse.UseVisualStyleBackColor = true;
            // 
            // WorksheetComboBox
            // 
            WorksheetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            WorksheetComboBox.FormattingEnabled = true;
            WorksheetComboBox.Location = new System.Drawing.Point(138, 66);
            WorksheetComboBox.Name = "WorksheetComboBox";
            WorksheetComboBox.Size = new System.Drawing.Size(281, 24);
            WorksheetComboBox.TabIndex = 4;
            // 
            // TransStartRowTextBox
            // 
            TransStartRowTextBox.Location = new System.Drawing.Point(181, 136);
            TransStartRowTextBox.MaxLength = 5;
            TransStartRowTextBox.Name = "TransStartRowTextBox";
            TransStartRowTextBox.Size = new System.Drawing.Size(80, 23);
            TransStartRowTextBox.TabIndex = 10;
            // 
            // EndColTextBox
            // 
            EndColTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            EndColTextBox.Location = new System.Drawing.Point(339, 101);
            EndColTextBox.MaxLength = 2;
            EndColTextBox.Name = "EndColTextBox";
            EndColTextBox.Size = new System.Drawing.Size(80, 23);
            EndColTextBox.TabIndex = 8;
            // 
            // StartColTextBox
            // 
            StartColTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            StartColTextBox.Location = new System.Drawing.Point(138, 101);
            StartColTextBox.MaxLength = 2;
            StartColTextBox.Name = "StartColTextBox";
            StartColTextBox.Size = new System.Drawing.Size(80, 23);
            StartColTextBox.TabIndex = 6;
            // 
            // SourceFileTextBox
            // 
            SourceFileTextBox.AllowDrop = true;
            SourceFileTextBox.BackColor = System.Drawing.SystemColors.Window;
            SourceFileTextBox.Location = new System.Drawing.Point(138, 31);
            SourceFileTextBox.MaxLength = 100;
            SourceFileTextBox.Name = "SourceFileTextBox";
            SourceFileTextBox.ReadOnly = true;
            SourceFileTextBox.Size = new System.Drawing.Size(484, 23);
            SourceFileTextBox.TabIndex = 1;
            // 
            // TransStartRowLabel
            // 
            TransStartRowLabel.AutoSize = true;
            TransStartRowLabel.Location = new System.Drawing.Point(15, 139);
            TransStartRowLabel.Name = "TransStartRowLabel";
            TransStartRowLabel.Size = new System.Drawing.Size(150, 16);
            TransStartRowLabel.TabIndex = 9;
            TransStartRowLabel.Text = "Transaction Start Row:";
            TransStartRowLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EndColLabel
            // 
            EndColLabel.AutoSize = true;
            EndColLabel.Location = new System.Drawing.Point(246, 104);
            EndColLabel.Name = "EndColLabel";
            EndColLabel.Size = new System.Drawing.Size(88, 16);
            EndColLabel.TabIndex = 7;
            EndColLabel.Text = "End Column:";
            // 
            // StartColLabel
            // 
            StartColLabel.AutoSize = true;
            StartColLabel.Location = new System.Drawing.Point(15, 104);
            StartColLabel.Name = "StartColLabel";
            StartColLabel.Size = new System.Drawing.Size(93, 16);
            StartColLabel.TabIndex = 5;
            StartColLabel.Text = "Start Column:";
            StartColLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WorksheetLabel
            // 
            WorksheetLabel.AutoSize = true;
            WorksheetLabel.Location = new System.Drawing.Point(15, 69);
            WorksheetLabel.Name = "WorksheetLabel";
            WorksheetLabel.Size = new System.Drawing.Size(81, 16);
            WorksheetLabel.TabIndex = 3;
            WorksheetLabel.Text = "WorkSheet:";
            WorksheetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SourceFileLabel
            // 
            SourceFileLabel.AutoSize = true;
            SourceFileLabel.Location = new System.Drawing.Point(15, 34);
            SourceFileLabel.Name = "SourceFileLabel";
            SourceFileLabel.Size = new System.Drawing.Size(83, 16);
            SourceFileLabel.TabIndex = 0;
            SourceFileLabel.Text = "Source File:";
            SourceFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DestinationGroupBox
            // 
            DestinationGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            DestinationGroupBox.Controls.Add(ToTableComboBox);
            DestinationGroupBox.Controls.Add(ToTableLabel);
            DestinationGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DestinationGroupBox.Location = new System.Drawing.Point(67, 232);
            DestinationGroupBox.Name = "DestinationGroupBox";
            DestinationGroupBox.Size = new System.Drawing.Size(777, 65);
            DestinationGroupBox.TabIndex = 1;
            DestinationGroupBox.TabStop = false;
            DestinationGroupBox.Text = "Destination Table ";
            // 
            // ToTableComboBox
            // 
            ToTableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ToTableComboBox.FormattingEnabled = true;
            ToTableComboBox.Items.Add("");
            ToTableComboBox.Items.AddRange(LookupTableNames);
            ToTableComboBox.Location = new System.Drawing.Point(138, 27);
            ToTableComboBox.Name = "ToTableComboBox";
            ToTableComboBox.Size = new System.Drawing.Size(440, 24);
            ToTableComboBox.TabIndex = 12;
            // 
            // ToTableLabel
            // 
            ToTableLabel.AutoSize = true;
            ToTableLabel.Location = new System.Drawing.Point(15, 30);
            ToTableLabel.Name = "ToTableLabel";
            ToTableLabel.Size = new System.Drawing.Size(64, 16);
            ToTableLabel.TabIndex = 11;
            ToTableLabel.Text = "To Table:";
            // 
            // btnTransfer
            // 
            btnTransfer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnTransfer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnTransfer.Location = new System.Drawing.Point(372, 323);
            btnTransfer.Name = "btnTransfer";
            btnTransfer.Size = new System.Drawing.Size(87, 40);
            btnTransfer.TabIndex = 11;
            btnTransfer.Text = "Transfer";
            btnTransfer.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnClose.Location = new System.Drawing.Point(474, 323);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(87, 40);
            btnClose.TabIndex = 12;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // ErrorProvider1
            // 
            ErrorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            ErrorProvider1.ContainerControl = this;
            // 
            // frmExcel2DB
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(932, 404);
            Controls.Add(btnClose);
            Controls.Add(btnTransfer);
            Controls.Add(DestinationGroupBox);
            Controls.Add(SourceGroupBox);
            Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmExcel2DB";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Import Data from Excel Tool (MA0040)";
            SourceGroupBox.ResumeLayout(false);
            SourceGroupBox.PerformLayout();
            gbxSeparatorSettings.ResumeLayout(false);
            gbxSeparatorSettings.PerformLayout();
            DestinationGroupBox.ResumeLayout(false);
            DestinationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(ErrorProvider1)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Events

        /// <summary>
        /// Order matters here: SetDefaultValues gives _excelFileName a non-null value, and
        /// MsgReader is created before ValidateAllControl, because the validators use both.
        /// </summary>
        private void frmExcel2DB_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SetDefaultValues();
            MsgReader = new ResourceManager(@"SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);
            ValidateAllControl(this);
            ResumeLayout();
        }

        /// <summary>
        /// Validates every control again, and DisplayDetailError reports the first error and clears
        /// boolProceed if any control holds one. Only after that is the file read and written.
        /// Exceptions from reading or writing are shown in a message box, and the finally block
        /// restores the cursor on every path.
        /// </summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            bool boolProceed = true;
            try
            {
                if (!File.Exists(SourceFileTextBox.Text.Trim()))
                {
                    // SET ERROR => E00040010 - Invalid File Path!
                    MsgReader.GetString("E00040010");
                }

                ValidateAllControl(this);

                DisplayDetailError(ref boolProceed);

                if (boolProceed)
                {
                    Cursor = Cursors.WaitCursor;

                    ReadExcelToDataTable();

                    WriteDataTableToDB();

                    Cursor = Cursors.Default;
                }
            }
            catch (MagicException ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lets the user pick an .xls, .xlsx or .csv file and records the path in both the text box
        /// and _excelFileName.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            FileInfo destinationFile = null;

            try
            {
                fileDialog.InitialDirectory = "C:\\";
                fileDialog.Filter = "Excel Files(*.xls)|*.xls|Excel 2007 Files(*.xlsx)|*.xlsx|CSV Files(*.csv)|*.csv";

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    SourceFileTextBox.Text = fileDialog.FileName;
                    _excelFileName = fileDialog.FileName;

                    // CSV files have no worksheets, so a blank entry is added and selected, the
                    // worksheet box is disabled, and the separator group is shown with Double
                    // Quote and ";" preselected. Validating the worksheet box here clears any
                    // earlier error, because Control_Validated skips its checks for .csv files.
                    if (Path.GetExtension(_excelFileName).Equals(".csv"))
                    {
                        WorksheetComboBox.Items.Add("");
                        WorksheetComboBox.SelectedIndex = 0;
                        Control_Validated(WorksheetComboBox, null);
                        cboEnclosureChar.SelectedIndex = 0;
                        cboDelimiter.SelectedIndex = 0;
                        gbxSeparatorSettings.Visible = true;
                        WorksheetComboBox.Enabled = false;
                    }
                    else
                    {
                        WorksheetComboBox.Enabled = true;
                        Cursor = Cursors.WaitCursor;
                        // ReadWorksheetName refills the worksheet list; for an unreadable file, or
                        // one with no sheets, it returns and leaves the list as it was.
                        ReadWorksheetName(fileDialog.FileName);
                        Cursor = Cursors.Default;
                        WorksheetComboBox.Focus();
                    }
                    // Validated last, so the source box error reflects the new file.
                    Control_Validated(SourceFileTextBox, null);
                }
            }
            catch (MagicException ex)
            {
                MessageBox.Show(ex.Message, "MAGIC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "MAGIC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Takes the first dropped path that exists, and only a name ending in .xls or .xlsx goes
        /// further; any other drop returns and leaves the form unchanged.
        /// </summary>
        private void SourceFileTextBox_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            string fileName = "";

            try
            {
                SourceFileTextBox.Focus();

                foreach (string file in files)
                {
                    if (File.Exists(file))
                    {
                        fileName = file;
                        break;
                    }
                }

                if (!File.Exists(fileName))
                {
                    // SET ERROR => E00040010 - Excel File Doesn’t Exists!
                    MsgReader.GetString("E00040010");
                }

                if (!fileName.Trim().EndsWith(".xls") && !fileName.Trim().EndsWith(".xlsx"))
                {
                    // E00040010 - Invalid File Path!
                    return;
                }
                    
                SourceFileTextBox.Text = string.Empty;
                SourceFileTextBox.Text = fileName;
                _excelFileName = fileName;
                Cursor = Cursors.WaitCursor;
                // A drop never takes the CSV path, so the worksheet list is refilled from the
                // workbook and the separator settings are left as they are.
                ReadWorksheetName(SourceFileTextBox.Text);
                Cursor = Cursors.Default;
                WorksheetComboBox.Focus();

                Control_Validated(SourceFileTextBox, null);
            }
            catch (MagicException ex)
            {
                MessageBox.Show(ex.Message, "MAGIC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "MAGIC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Offers a drop effect only while files are being dragged and refuses anything else, so
        /// DragDrop only receives file lists.
        /// </summary>
        private void SourceFileTextBox_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll;
            else
                e.Effect = DragDropEffects.None;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region ---------- KEYPRESSES ----------

        /// <summary>
        /// Lets through letters and backspace (code 8); CharacterCasing.Upper turns typed lowercase
        /// into uppercase, so GetColumnIndex receives A to Z.
        /// </summary>
        private void ColTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') || (e.KeyChar >= 'a' && e.KeyChar <= 'z') || e.KeyChar == (char)8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Backspace (8) and the digits '0' to '9' (48 to 57) return with Handled left false; every
        /// other key is swallowed.
        /// </summary>
        private void TransStartRowTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch ((short)e.KeyChar)
            {
                case 8:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                return;
            }
            e.Handled = true;
        }

        #endregion

        #region ---------- VALIDATIONS ----------

        /// <summary>
        /// Walks the control tree depth first and validates only the leaves; containers such as the
        /// group boxes are descended into, not validated themselves. Labels and buttons also reach
        /// Control_Validated, which only clears their error.
        /// </summary>
        private void ValidateAllControl(Control ctl)
        {
            foreach (Control childCtl in ctl.Controls)
            {
                // Under Mono the error provider puts its icon beside each control it marks, in the
                // same parent. The icon is not validated, or each pass would add an icon beside it.
                if (childCtl.GetType().DeclaringType == typeof(ErrorProvider))
                {
                    continue;
                }
                if (childCtl.Controls.Count > 0)
                {
                    ValidateAllControl(childCtl);
                }
                else
                {
                    Control_Validated(childCtl, null);
                }
            }
        }

        /// <summary>
        /// Clears the control's error, then runs the checks for its kind. Each check sees
        /// boolChecked and does nothing once an earlier one has failed, so the message of the first
        /// failing check is the one kept. When the chosen file is a .csv, all checks are skipped
        /// and the error stays cleared.
        /// </summary>
        private void Control_Validated(object sender, EventArgs e)
        {
            try
            {
                Control ctl = (Control)sender;
                bool boolChecked = true;

                ErrorProvider1.SetError(ctl, string.Empty);

                // Path.GetExtension of the "" set by SetDefaultValues is "", so the checks run
                // before any file is chosen.
                if (!Path.GetExtension(_excelFileName).Equals(".csv"))
                {
                    if (sender is ComboBox)
                    {
                        ComboBox cbx = (ComboBox)sender;
                        Validate_IsListEmpty(cbx, ref boolChecked);
                        Validate_IsListSelected(cbx, ref boolChecked);

                    }
                    else if (sender is TextBox)
                    {
                        TextBox tbx = (TextBox)sender;

                        // The one-character delimiter box is optional and skips the text checks.
                        if (!tbx.Name.Equals("txtOtherDelimiter"))
                        {
                            Validate_IsTextEmpty(tbx, ref boolChecked);
                            Validate_IsTextValidNumber(tbx, ref boolChecked);
                            Validate_IsTextColValidRangeNumber_1(tbx, ref boolChecked);
                            Validate_IsTextColValidRangeNumber_2(tbx, ref boolChecked);
                            Validate_TextStartTransactionRow(tbx, ref boolChecked);
                        }
                    }
                }
            }
            catch (MagicException ex)
            {
                MessageBox.Show(ex.Message, "MAGIC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "MAGIC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tbxStartCol_Validated(object sender, EventArgs e)
        {
            Control_Validated(EndColTextBox, null);
        }

        private void tbxEndCol_Validated(object sender, EventArgs e)
        {
            Control_Validated(StartColTextBox, null);
        }

        /// <summary>
        /// Fails when the list has no items at all. The message depends on which combo box is
        /// checked, and any other combo box fails without a message.
        /// </summary>
        public void Validate_IsListEmpty(ComboBox ctlCombo, ref bool boolChecked)
        {
            if (boolChecked)
            {
                if (ctlCombo.Items.Count == 0)
                {
                    if (ctlCombo.Name == WorksheetComboBox.Name)
                    {
                        // E00040030 - Worksheet is Empty!
                        ErrorProvider1.SetError(ctlCombo, MsgReader.GetString("E00040030"));
                    }
                    else if (ctlCombo.Name == ToTableComboBox.Name)
                    {
                        // E00040100 - Select Destination Table.
                        ErrorProvider1.SetError(ctlCombo, MsgReader.GetString("E00040100"));
                    }
                    boolChecked = false;
                }
            }
        }

        /// <summary>
        /// Index 0 is the blank entry in both lists, so only an index above 0 counts as a choice;
        /// -1 (nothing selected) also fails.
        /// </summary>
        public void Validate_IsListSelected(ComboBox ctlCombo, ref bool boolChecked)
        {
            if (boolChecked)
            {
                if (!(ctlCombo.SelectedIndex > 0))
                {
                    if (ctlCombo.Name == WorksheetComboBox.Name)
                    {
                        // E00040030 - Select Worksheet.
                        ErrorProvider1.SetError(ctlCombo, MsgReader.GetString("E00040030"));
                    }
                    else if (ctlCombo.Name == ToTableComboBox.Name)
                    {
                        // E00040100 - Select Destination Table.
                        ErrorProvider1.SetError(ctlCombo, MsgReader.GetString("E00040100"));
                    }
                    boolChecked = false;
                }
            }
        }

        /// <summary>
        /// Whitespace-only text counts as empty; SetTextEmptyMessage picks the message for the
        /// control.
        /// </summary>
        public void Validate_IsTextEmpty(TextBox ctlText, ref bool boolChecked)
        {
            if (boolChecked)
            {
                if (string.IsNullOrEmpty(ctlText.Text.Trim()))
                {
                    SetTextEmptyMessage(ctlText);
                    boolChecked = false;
                }
            }
        }

        /// <summary>
        /// Only checks TransStartRowTextBox. Text of an optional minus and digits that parses below
        /// 1, such as "0" or "-5", gets the start row message; text that does not match, such as
        /// "1a", gets E00040090 with the label name. Neither branch clears boolChecked, so the
        /// later checks still run.
        /// </summary>
        public void Validate_IsTextValidNumber(TextBox ctlText, ref bool boolChecked)
        {
            Regex reNumeric = new Regex("^-?[0-9]+$");

            try
            {
                if (boolChecked)
                {
                    if (ctlText.Name == TransStartRowTextBox.Name)
                    {
                        if (reNumeric.IsMatch(ctlText.Text))
                        {
                            int number;
                            if (int.TryParse(ctlText.Text, out number))
                            {
                                if (number < 1)
                                {
                                    SetTextEmptyMessage(ctlText);
                                }
                            }
                        }
                        else
                        {
                            // E00040090 - <TextBox> must contain a valid number!
                            ErrorProvider1.SetError(ctlText, string.Format(MsgReader.GetString("E00040090"), GetLabelName(ctlText)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Runs only when both column boxes hold text, and reports a reversed range on whichever
        /// box is being checked. Example: start "D" (4) with end "B" (2) gives 4 &gt; 2, so the
        /// start box gets E00040050, and the end box gets E00040060 when it is checked.
        /// </summary>
        public void Validate_IsTextColValidRangeNumber_1(TextBox ctlText, ref bool boolChecked)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(StartColTextBox.Text) &&
                    !string.IsNullOrWhiteSpace(EndColTextBox.Text))
                {
                    int intStartColIndex = GetColumnIndex(StartColTextBox.Text.Trim());
                    int intEndColIndex = GetColumnIndex(EndColTextBox.Text.Trim());

                    if (boolChecked)
                    {
                        if (ctlText.Name != SourceFileTextBox.Name &&
                            ctlText.Name != TransStartRowTextBox.Name)
                        {   
                            if (ctlText.Name == StartColTextBox.Name)
                            {
                                if (intStartColIndex > intEndColIndex)
                                {
                                    // E00040050 - <StartColumn> must not be greater than <EndColumn>!
                                    ErrorProvider1.SetError(ctlText, MsgReader.GetString("E00040050"));
                                }
                            }
                            else if (ctlText.Name == EndColTextBox.Name)
                            {
                                if (intStartColIndex > intEndColIndex)
                                {
                                    // E00040060 - <EndColumn> must not be less than <StartColumn>!
                                    ErrorProvider1.SetError(ctlText, MsgReader.GetString("E00040060"));
                                }
                            }
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                throw new MagicException(ex.Message);
            }

        }

        /// <summary>
        /// Limits the span to 30 columns, the width of each lookup table, counting both ends.
        /// Example: A to AD gives 30 - 1 + 1 = 30 and passes; A to AE gives 31 and fails.
        /// </summary>
        public void Validate_IsTextColValidRangeNumber_2(TextBox ctlText, ref bool boolChecked)
        {
            try
            {
                if (boolChecked)
                {
                    if (ctlText.Name != SourceFileTextBox.Name &&
                        ctlText.Name != TransStartRowTextBox.Name)
                    {   
                        string strStartCol = StartColTextBox.Text.Trim();
                        string strEndCol = EndColTextBox.Text.Trim();

                        if (!string.IsNullOrEmpty(strStartCol) && !string.IsNullOrEmpty(strEndCol))
                        {
                            int intDiffCol = GetColumnIndex(strEndCol) - GetColumnIndex(strStartCol) + 1;

                            if (intDiffCol > 30)
                            {
                                // E00040070 - <StartColumn> and <EndColumn> must not exceed 30.
                                ErrorProvider1.SetError(ctlText, MsgReader.GetString("E00040070"));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Flags a start row above 65536. Values below 1 are handled in Validate_IsTextValidNumber,
        /// and text that does not parse is skipped here.
        /// </summary>
        public void Validate_TextStartTransactionRow(TextBox ctlText, ref bool boolChecked)
        {
            try
            {
                if (boolChecked)
                {
                    if (ctlText.Name == TransStartRowTextBox.Name)
                    {
                        int number;
                        if (int.TryParse(ctlText.Text, out number))
                        {
                            if (number > 65536)
                            {
                                // E00040080 - <TextBox> must contain a valid number within range 1 to 65536!
                                ErrorProvider1.SetError(ctlText, MsgReader.GetString("E00040080"));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Chooses the message by which box is empty; any box other than the source box and the two
        /// column boxes gets the start row message.
        /// </summary>
        public void SetTextEmptyMessage(TextBox ctlText)
        {
            if (ctlText.Name == SourceFileTextBox.Name)
            {
                // E00040020 - Source File is Empty!
                ErrorProvider1.SetError(ctlText, MsgReader.GetString("E00040020"));
            }
            else if (ctlText.Name == StartColTextBox.Name ||
                     ctlText.Name == EndColTextBox.Name)
            {
                // E00040040 - <Column> must not be Empty!
                ErrorProvider1.SetError(ctlText, string.Format(MsgReader.GetString("E00040040"), GetLabelName(ctlText)));
            }
            else
            {
                // E00040080 - Transaction Start Row <must not be Empty | must contain a valid number within range 1 to 65536!
                ErrorProvider1.SetError(ctlText, MsgReader.GetString("E00040080"));
            }
        }

        #endregion

        #region ---------- READ EXCEL DATA ----------

        /// <summary>
        /// Fills WorksheetComboBox with a blank first entry and then the sheet names in the order
        /// ExcelReaderInterop returns them. The blank entry is selected, so Validate_IsListSelected
        /// fails until a sheet is picked.
        /// </summary>
        public void ReadWorksheetName(string strFileName)
        {
            string[] strWorksheetNames;

            if (!ExcelReaderInterop.IsValidExcelFile(strFileName))
                return;

            strWorksheetNames = ExcelReaderInterop.GetWorksheetNames(strFileName);

            if (strWorksheetNames == null || strWorksheetNames.Length == 0)
                return;

            WorksheetComboBox.Items.Clear();
            WorksheetComboBox.Items.Add("");

            for (int c = 0; c < strWorksheetNames.Length; c++)
            {
                WorksheetComboBox.Items.Add(strWorksheetNames[c]);
            }
            WorksheetComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Reads the whole source into _workSheetDataTableCpy, then copies it and cuts the copy
        /// down to the chosen columns and rows. Every failure, including the parse of the start
        /// row, is rethrown as MagicException so btnTransfer_Click can show it.
        /// </summary>
        public void ReadExcelToDataTable()
        {
            try
            {
                int intStart = 1;
                string worksheetName = WorksheetComboBox.SelectedItem?.ToString();

                // Get the raw input first
                string startCol = StartColTextBox.Text.Trim();
                string endCol = EndColTextBox.Text.Trim();

                int intStartRow = int.Parse(TransStartRowTextBox.Text.Trim());

                int intStartCol = GetColumnIndex(startCol);
                int intEndCol = GetColumnIndex(endCol);

                _workSheetDataTable = new DataTable();
                _workSheetDataTableCpy = new DataTable();

                // CSV path: the whole file is read and split into lines on CRLF or LF, and
                // HelperModule.Split then splits each line into fields.
                if (Path.GetExtension(_excelFileName).Equals(".csv"))
                {
                    var csvContents = new StreamReader(_excelFileName);
                    string text = csvContents.ReadToEnd();
                    csvContents.Close();
                    csvContents.Dispose();
                    string[] row = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
                    string strDelimiter;
                    // Maps the delimiter list's display text to the actual separator; "Other" uses
                    // the one character typed into txtOtherDelimiter.
                    switch (cboDelimiter.Text)
                    {
                        case "Other":
                            strDelimiter = txtOtherDelimiter.Text;
                            break;
                        case "<Tab>":
                            strDelimiter = "\t";
                            break;
                        case "<Space>":
                            strDelimiter = " ";
                            break;
                        default:
                            strDelimiter = cboDelimiter.Text;
                            break;

                    }
                    if (!cboEnclosureChar.Text.Equals("None"))
                    {
                        // Any enclosure choice other than Single Quote or None is taken as the
                        // double quote.
                        string strEnclosureChar = cboEnclosureChar.Text.Equals("Single Quote(\')") ? "\'" : "\"";
                        bool flag = false;
                        foreach (string rowData in row)
                        {
                            string[] cols = HelperModule.Split(rowData, strDelimiter, strEnclosureChar, true);

                            // An empty line, such as the one after the file's last line break,
                            // gives no fields and no row.
                            if (cols != null && cols.Length > 0)
                            {
                                // The first line with fields fixes the column count, with columns
                                // named Column1 to ColumnN; later lines fill the same columns by
                                // position.
                                if (!flag)
                                {
                                    for (int i = 1; i <= cols.Length; i++)
                                    {
                                        _workSheetDataTableCpy.Columns.Add("Column" + i, typeof(string));
                                    }
                                    flag = true;
                                }
                                DataRow dr = _workSheetDataTableCpy.NewRow();
                                for (int i = 0; i < cols.Length; i++)
                                {

                                    dr[i] = cols[i];
                                }
                                _workSheetDataTableCpy.Rows.Add(dr);
                            }

                        }
                    }

                    else
                    {
                        bool flag = false;
                        foreach (string rowData in row)
                        {
                            // With None chosen, null is passed as the enclosure character.
                            string[] cols = HelperModule.Split(rowData, strDelimiter, null, true);

                            if (cols != null && cols.Length > 0)
                            {
                                if (!flag)
                                {
                                    for (int i = 1; i <= cols.Length; i++)
                                    {
                                        _workSheetDataTableCpy.Columns.Add("Column" + i, typeof(string));
                                    }
                                    flag = true;
                                }
                                DataRow dr = _workSheetDataTableCpy.NewRow();
                                for (int i = 0; i < cols.Length; i++)
                                {

                                    dr[i] = cols[i];
                                }
                                _workSheetDataTableCpy.Rows.Add(dr);
                            }
                        }

                    }


                }
                else
                {
                    // Excel path: ExcelReaderInterop loads the chosen sheet into a DataTable.
                    _workSheetDataTableCpy = ExcelReaderInterop.ExcelOpenSpreadsheets(_excelFileName, worksheetName, false);
                }

                // A source that yields no columns is reported as empty before the range checks
                // run.
                if (_workSheetDataTableCpy == null || _workSheetDataTableCpy.Columns.Count == 0)
                {
                    // E00040120 - Excel file is Empty!
                    throw new MagicException(MsgReader.GetString("E00040120"));
                }

                // Verify if Start Column to be used exceeds the Column count in Excel
                if (intStartCol > _workSheetDataTableCpy.Columns.Count)
                {
                    // E00040121 <Start Column> to be used exceeds maximum column count in Excel!
                    throw new MagicException(MsgReader.GetString("E00040121"));
                }

                // The start row is 1-based, so it may equal the row count (one row is imported)
                // but may not exceed it.
                if (intStartRow > _workSheetDataTableCpy.Rows.Count)
                {
                    // E00040122 <Transaction Start Row> to be used exceeds maximum row count in Excel!
                    throw new MagicException(MsgReader.GetString("E00040122"));
                }

                // Adding columns to match the <End Column>
                if (intEndCol > _workSheetDataTableCpy.Columns.Count)
                {
                    // Adds blank Field columns up to the end column, so the range cut below always
                    // finds it. Example: a 3-column sheet with end column E (5) gains Field4 and
                    // Field5, filled with "" in every row.
                    int currColCount = _workSheetDataTableCpy.Columns.Count;
                    for (int colCounter = currColCount; colCounter < intEndCol; colCounter++)
                    {
                        _workSheetDataTableCpy.Columns.Add("Field" + (colCounter + 1), typeof(string));
                    }

                    for (int rowCtr = 0; rowCtr < _workSheetDataTableCpy.Rows.Count; rowCtr++)
                    {
                        for (int colCtr = currColCount; colCtr < _workSheetDataTableCpy.Columns.Count; colCtr++)
                        {
                            _workSheetDataTableCpy.Rows[rowCtr][colCtr] = "";
                        }
                    }
                }
                


                // The cut works on a copy. Columns are removed from the end first, so the indexes
                // still to be removed do not shift.
                _workSheetDataTable = _workSheetDataTableCpy.Copy();

                // Removes every column at index intEndCol or above, keeping indexes 0 to intEndCol
                // - 1. Example: 6 columns with end column D (4) removes indexes 5 and 4.
                for (int intRemoveAfterStart = _workSheetDataTableCpy.Columns.Count - 1; intRemoveAfterStart >= intEndCol; intRemoveAfterStart--)
                {
                    _workSheetDataTable.Columns.Remove(_workSheetDataTable.Columns[intRemoveAfterStart]);
                }

                // Then removes the intStartCol - 1 leading columns one at a time from index 0.
                // Example: start column B (2) removes one column, leaving B, C and D.
                for (int intRemoveUntilStart = 0; intRemoveUntilStart < intStartCol - 1; intRemoveUntilStart++)
                {
                    _workSheetDataTable.Columns.Remove(_workSheetDataTable.Columns[0]);
                }

                if (intStartRow > 1)
                {
                    // Drops the rows above the start row; a start row of 3 removes the first two
                    // rows, which is how a header row is skipped.
                    for (int intRemoveUntilStart = 0; intRemoveUntilStart < intStartRow - 1; intRemoveUntilStart++)
                    {
                        _workSheetDataTable.Rows.RemoveAt(0);
                    }
                }

                // Pads the table to 30 columns so it has a value for each of the 30 insert
                // parameters; Columns.Add with an empty name lets the DataTable assign a default
                // name.
                for (int intAddColumn = _workSheetDataTable.Columns.Count; intAddColumn < 30; intAddColumn++)
                {
                    _workSheetDataTable.Columns.Add("");
                }

                // Drops the full read once the trimmed copy exists.
                _workSheetDataTableCpy = null;
            }
            catch (MagicException ex)
            {
                throw new MagicException(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                throw new MagicException(ex.Message.ToString());
            }
            finally
            {
            }
        }

        #endregion

        /// <summary>
        /// Wraps a table name in double quotes for SQLite and doubles any quote inside it, so the
        /// name is read as one identifier: a"b becomes "a""b", and null becomes the empty quoted
        /// name.
        /// </summary>
        internal static string QuoteIdentifier(string strName)
        {
            return "\"" + (strName ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Returns one "column-value" string for each column of the table's first row, such as
        /// "A-x"; for an empty table each entry is the column name followed by "- ". The columns
        /// come from the reader's schema, so they are listed even when the table has no rows.
        /// </summary>
        public static string[] GetSampleRow(string strTableName)
        {
            DataTable dtSrcFieldDescriptions = new DataTable();
            List<string> TableDelimitedFields = new List<string>();
            //Retrieve sample record from source DB
            using (var srcdbCon = new SqliteConnection(strConnectionString))
            {
                srcdbCon.Open();
                try
                {
                    using (SqliteCommand srcDBCmd = srcdbCon.CreateCommand())
                    {
                        var strSQLQuery = string.Format("SELECT * FROM {0}", QuoteIdentifier(strTableName));
                        srcDBCmd.CommandText = strSQLQuery;
                        //Use datareader to maps the item to the data table
                        dtSrcFieldDescriptions.Load(srcDBCmd.ExecuteReader(CommandBehavior.SingleRow));
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            //Add the delimited field using the sample record to the final list to be returned
            foreach (DataColumn dataCol in dtSrcFieldDescriptions.Columns)
            {
                if (dtSrcFieldDescriptions.Rows.Count > 0)
                    TableDelimitedFields.Add(String.Format("{0}-{1}", dataCol.ColumnName, dtSrcFieldDescriptions.Rows[0][dataCol.ColumnName].ToString()));
                else TableDelimitedFields.Add(String.Format("{0}- ", dataCol.ColumnName));
            }

           return TableDelimitedFields.ToArray();
        }

        /// <summary>
        /// Creates the configured folder and then the 15 lookup tables if they are absent, each
        /// with 30 NVARCHAR(255) columns named A to Z and AA to AD. Numbers 1 to 10 become Table1
        /// to Table10, and 11 to 15 become the named tables, in the same order as LookupTableNames.
        /// </summary>
        private static void SetupDB(string strDatabaseConString)
        {
            var appSqliteFolder = HelperModule.getConfigValue("AppConfigurations", "Sqlite");

            if(!System.IO.Directory.Exists(appSqliteFolder))
            {
                System.IO.Directory.CreateDirectory(appSqliteFolder);
            }

            using (var dbCon = new SqliteConnection(strDatabaseConString))
            {
                dbCon.Open();

                try
                {
                    SqliteCommand databaseCmd = dbCon.CreateCommand();

                    string strCreateTableQuery = "";
                    for (int intDBCreateCnt = 1; intDBCreateCnt <= 15; intDBCreateCnt++)
                    {
                        if (intDBCreateCnt == 11)
                        {
                            strCreateTableQuery = "CREATE TABLE IF NOT EXISTS CountryCode (";
                        }
                        else if (intDBCreateCnt == 12)
                        {
                            strCreateTableQuery = "CREATE TABLE IF NOT EXISTS AccountCcyMapping (";
                        }
                        else if (intDBCreateCnt == 13)
                        {
                            strCreateTableQuery = "CREATE TABLE IF NOT EXISTS SettlementAccountOffice (";
                        }
                        else if (intDBCreateCnt == 14)
                        {
                            strCreateTableQuery = "CREATE TABLE IF NOT EXISTS ISOCode (";
                        }
                        else if (intDBCreateCnt == 15)
                        {
                            strCreateTableQuery = "CREATE TABLE IF NOT EXISTS BOCCode (";
                        }
                        else
                        {
                            strCreateTableQuery = string.Format("CREATE TABLE IF NOT EXISTS Table{0} (", intDBCreateCnt);
                        }

                        for (int intDBCreateTableCnt = 1; intDBCreateTableCnt <= 30; intDBCreateTableCnt++)
                        {
                            string strColumnLetter = "";
                            
                            // Column names follow spreadsheet letters: 1 gives 'A' (1 + 64), 26
                            // gives 'Z', 27 gives "AA" (27 - 26 + 64 is 'A'), and 30 gives "AD".
                            // GetLetter uses the same mapping.
                            if(intDBCreateTableCnt > 26)
                            {
                                string colLetter = Convert.ToChar(intDBCreateTableCnt - 26 + 64).ToString();
                                strColumnLetter = "A" + colLetter;
                            }
                            else
                            {
                                string convertedLetter = (Convert.ToChar(intDBCreateTableCnt + 64)).ToString();
                                strColumnLetter = convertedLetter;
                            }

                            strCreateTableQuery = strCreateTableQuery + string.Format("{0} NVARCHAR(255),",
                                                                            strColumnLetter);

                        }
                        // Cuts the trailing comma left by the last column before closing the
                        // statement.
                        strCreateTableQuery = strCreateTableQuery.Substring(0, strCreateTableQuery.Length - 1) +
                                              " ) ";

                        databaseCmd.CommandText = strCreateTableQuery;
                        databaseCmd.ExecuteNonQuery();
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbCon.Close();
                }

            }
        }

        /// <summary>
        /// Writes _workSheetDataTable into the chosen table, replacing its rows. An empty source is
        /// rejected, a destination that already holds rows needs confirmation, and declining resets
        /// the form. The delete and all inserts run in one transaction on a second connection.
        /// </summary>
        public void WriteDataTableToDB()
        {
            string strDBConnectionString = string.Empty;
            SqliteConnection destDBCon = null;
            SqliteCommand destDBCmd = null;
            SqliteTransaction transaction = null;
            try
            {
                if (_workSheetDataTable.Rows.Count == 0)
                {
                    // E00040120 - Excel file is Empty!
                    throw new MagicException(MsgReader.GetString("E00040120"));
                }
                string strToTableName = ToTableComboBox.SelectedItem.ToString();

                strDBConnectionString = strConnectionString;


                using (var destCon = new SqliteConnection(strConnectionString))
                {
                    destCon.Open();
                    SqliteCommand cmd = destCon.CreateCommand();
                    
                    // The row count decides whether to warn about overwriting. The table name is
                    // quoted into the SQL text because an identifier cannot be a parameter.
                    cmd.CommandText = string.Format("SELECT COUNT(*) FROM {0}", QuoteIdentifier(strToTableName));
                    Int32 count = Convert.ToInt32(cmd.ExecuteScalar());

                    bool proceed = true;

                    if (count > 0)
                    {
                        if (MessageBox.Show(string.Format("Table '{0}' has data and it will be overwritten! Are you sure you want to Import Data?", strToTableName), "Magic Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        { 
                            proceed = false;
                        }
                        else
                        {
                            proceed = true;
                        }
                    }

                    if (!proceed)
                    {
                        // Declining writes nothing and resets the inputs.
                        SetDefaultValues();
                    }
                    else
                    {
                        destDBCon = new SqliteConnection(strDBConnectionString);
                        destDBCon.Open();
                        transaction = destDBCon.BeginTransaction();
                        destDBCmd = destDBCon.CreateCommand();
                        destDBCmd.Transaction = transaction;

                        // The table is cleared inside the insert transaction, so the old rows stay
                        // until the new ones are committed.
                        destDBCmd.CommandText = @"DELETE from " + QuoteIdentifier(strToTableName);
                        destDBCmd.ExecuteNonQuery();

                        // The 30 column names match the schema that SetupDB creates, and the
                        // parameter names match what GetLetter produces, @A to @AD.
                        destDBCmd.CommandText = @"INSERT into " + QuoteIdentifier(strToTableName) + @"(A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z,AA,AB,AC,AD)
                                                    VALUES(@A,@B,@C,@D,@E,@F,@G,@H,@I,@J,@K,@L,@M,@N,@O,@P,@Q,@R,@S,@T,@U,@V,@W,@X,@Y,@Z,@AA,@AB,@AC,@AD);";


                        for (int i = 0; i < _workSheetDataTable.Rows.Count; i++)
                        {
                            // On the first row, parameters are created in column order with their
                            // letter as a placeholder value, and the command is prepared once.
                            // Later rows only replace values by index, so parameter j always lines
                            // up with table column j.
                            if (i == 0)
                            {
                                for (int j = 0; j < _workSheetDataTable.Columns.Count; j++)
                                {
                                    var paramName = "@" + GetLetter(j + 1);
                                    destDBCmd.Parameters.AddWithValue(paramName, GetLetter(j + 1));
                                }

                                destDBCmd.Prepare();
                            }
                            for (int j = 0; j < _workSheetDataTable.Columns.Count; j++)
                            {
                                // Each value longer than the 255-character columns raises the
                                // question again; Yes cuts that value to its first 255 characters,
                                // and No aborts the import.
                                if (_workSheetDataTable.Rows[i][j].ToString().Length > 255)
                                {
                                    if (MessageBox.Show("Some of the data has exceeded the maximum length (255) of table fields. Would you like to truncate the data up to 255?", "Magic Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        _workSheetDataTable.Rows[i][j] = _workSheetDataTable.Rows[i][j].ToString().Substring(0, 255);
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show("Abort the import process!", "Magic Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        // The pending transaction is never committed, so the
                                        // table keeps its old rows.
                                        destDBCmd.CommandText = @"DELETE from " + QuoteIdentifier(strToTableName);
                                        destDBCmd.ExecuteNonQuery();
                                        return;
                                    }
                                }
                                // Values are written as strings; DBNull cells become "" through
                                // ToString.
                                destDBCmd.Parameters[j].Value = _workSheetDataTable.Rows[i][j].ToString();
                            }
                            destDBCmd.ExecuteNonQuery();
                        }

                        // Until this commit, neither the delete nor any insert is saved.
                        transaction.Commit();
                        System.Windows.Forms.MessageBox.Show("Import has been completed successfully!", "Magic Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ClearAndDispose();
                    }
                }
            }
            catch (SqliteException exp)
            {
                // SQLite errors roll the transaction back before being rethrown as MagicException.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw new MagicException(exp.Message.ToString());
            }
            catch (Exception exp)
            {
                throw new MagicException(exp.Message);
            }
            finally
            {
                // Runs on every exit, including the early return after a declined truncation, so
                // the writing connection is closed each time.
                if (destDBCon != null && destDBCon.State == ConnectionState.Open)
                {
                    destDBCon.Close();
                }
                destDBCon = null;

                if (destDBCmd != null)
                {
                    destDBCmd.Dispose();
                }
            }

        }

        /// <summary>
        /// Turns a one- or two-letter column name into its 1-based number; any other length returns
        /// -1. One letter gives its code minus 64, so "C" is 67 - 64 = 3. With two letters the
        /// first is weighted by 26: "AB" is 1 * 26 + 2 = 28, and "AD" is 30.
        /// </summary>
        public static int GetColumnIndex(string columnLetter)
        {
            try
            {
                switch (columnLetter.Length)
                {
                    case 1:
                        int colChar = char.ToUpper(columnLetter[0]);
                        return colChar - 64;
                    case 2:
                        int colStart = columnLetter.Trim().ToUpper()[0];
                        var strStartCol = colStart.ToString();
                        // The character's code is turned into its decimal text and parsed back,
                        // for example 'A' to "65" to 65.
                        var intColStart = int.Parse(strStartCol) - 64;

                        int colEnd = columnLetter.Trim().ToUpper()[columnLetter.Trim().Length - 1];
                        var strEndCol = colEnd.ToString();
                        var intColEnd = int.Parse(strEndCol) - 64;

                        return (intColStart * 26) + intColEnd;

                }
            }
            catch (Exception exp)
            {
                throw new MagicException(exp.Message);
            }

            return -1;
        }

        /// <summary>
        /// Reports whether any row's first value equals columnName exactly; the scan goes through
        /// every row even after a match.
        /// </summary>
        private bool CheckColumnExists(DataTable excelColumnDatatable, string columnName)
        {
            bool columnExists = false;

            foreach (DataRow table in excelColumnDatatable.Rows)
            {
                if (table.ItemArray[0].ToString() == columnName)
                {
                    columnExists = true;
                }
            }

            return columnExists;
        }

        /// <summary>
        /// Gathers the messages the ErrorProvider holds for the source and destination groups. If
        /// there are any, boolProceed is set to false and the first message is shown with the rest
        /// as detail.
        /// </summary>
        public void DisplayDetailError(ref bool boolProceed)
        {
            StringBuilder firstError = new StringBuilder();
            StringBuilder detailError = new StringBuilder();

            GetDetailError(SourceGroupBox, ref firstError, ref detailError);
            GetDetailError(DestinationGroupBox, ref firstError, ref detailError);

            if (firstError.Length > 0)
            {
                boolProceed = false;
                ZALVALIXExceptionManager.LogAndShowError(firstError.ToString(), detailError.ToString());
            }

        }

        /// <summary>
        /// Reads only the group's direct children, in the order they were added, so the first
        /// control with an error supplies fistError and each later one adds a line to detailError.
        /// Controls inside the nested separator group are not read.
        /// </summary>
        public void GetDetailError(GroupBox groupCtl, ref StringBuilder fistError, ref StringBuilder detailError)
        {
            string strError;
            foreach (Control ctl in groupCtl.Controls)
            {
                // The error provider's own icons (see ValidateAllControl) hold no error.
                if (ctl.GetType().DeclaringType == typeof(ErrorProvider))
                {
                    continue;
                }
                strError = ErrorProvider1.GetError(ctl).Trim();
                if (!string.IsNullOrEmpty(strError))
                {
                    if (fistError.Length > 0)
                    {
                        if (strError.Trim().Length > 0) detailError.AppendLine(string.Format("{0}", strError.Trim()));
                    }
                    else
                    {
                        if (strError.Trim().Length > 0) fistError.AppendLine(string.Format("{0}", strError.Trim()));
                    }
                }
            }
        }

        /// <summary>
        /// Resets the inputs. Index 1 selects the first lookup table because index 0 is the blank
        /// entry, and setting _excelFileName to "" gives the extension checks a non-null path.
        /// </summary>
        private void SetDefaultValues()
        {
            this.SourceFileTextBox.Text = "";
            this.ToTableComboBox.SelectedIndex = 1;
            this.StartColTextBox.Text = "";
            this.EndColTextBox.Text = "";
            this.TransStartRowTextBox.Text = "1";
            _excelFileName = "";
        }

        /// <summary>
        /// Empties the rows of the imported table after a successful write; its columns stay.
        /// </summary>
        public void ClearAndDispose()
        {
            _workSheetDataTable.Clear();
        }

        /// <summary>
        /// Supplies the display name used inside messages; any other box gives "".
        /// </summary>
        public string GetLabelName(TextBox ctlText)
        {
            if (ctlText.Name == this.StartColTextBox.Name)
            {
                return "Start Column";
            }
            else if (ctlText.Name == this.EndColTextBox.Name)
            {
                return "End Column";
            }
            else if (ctlText.Name == this.TransStartRowTextBox.Name)
            {
                return "Transaction Start Row";
            }

            return "";
        }

        /// <summary>
        /// Deletes every row of the selected table on its own connection, with no transaction and
        /// no prompt.
        /// </summary>
        private void DeleteTableData()
        {
            string strDBConnectionString = string.Empty;
            SqliteConnection destDBCon = null;
            SqliteCommand destDBCmd = null;
            try
            {
                strDBConnectionString = strConnectionString;
                string strToTableName = ToTableComboBox.SelectedItem.ToString();
                destDBCon = new SqliteConnection(strDBConnectionString);
                destDBCon.Open();

                destDBCmd = destDBCon.CreateCommand();

                destDBCmd.CommandText = @"DELETE from " + QuoteIdentifier(strToTableName);
                destDBCmd.ExecuteNonQuery();


            }
            catch (SqliteException exp)
            {

                throw new MagicException(exp.Message);
            }
            finally
            {
                if (destDBCon.State == ConnectionState.Open)
                {
                    destDBCon.Close();
                }
                destDBCon = null;

                if ((destDBCmd != null))
                {
                    destDBCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// The one-character box can be used only while "Other" is the chosen delimiter.
        /// </summary>
        private void cboDelimiter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtOtherDelimiter.Enabled = cboDelimiter.Text.Equals("Other");
        }

        /// <summary>
        /// Maps a 1-based column number to its letter name: 5 gives "E", and 28 gives "AB" (28 - 26
        /// + 64 is 'B'). The 30 columns written here give A to AD.
        /// </summary>
        public string GetLetter(int number)
        {
            if(number > 26)
            {
                string colLetter = Convert.ToChar(number - 26 + 64).ToString();
                return "A" + colLetter;
            }
            else
            {
                string convertedLetter = (Convert.ToChar(number + 64)).ToString();
                return convertedLetter;
            }
        }

        private void ToTableComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
