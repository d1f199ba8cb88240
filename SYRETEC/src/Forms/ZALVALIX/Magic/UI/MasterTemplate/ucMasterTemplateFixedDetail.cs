using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate
{
    /// <summary>
    /// Editor for one fixed-width master template and its field rows, the twin of
    /// ucMasterTemplateNonFixedDetail. The mode is kept in RecordState ("ADD", "EDIT" or "VIEW").
    /// AddNew, EditExisting, DuplicateExisting and ViewExisting load the record and set the
    /// buttons. Save as Draft checks only the name; Save runs the model's rules.
    /// </summary>
    public class ucMasterTemplateFixedDetail : ucMasterTemplateFixedBase
    {
        /// <summary>
        /// Treated as in ucMasterTemplateNonFixedDetail: any value other than "VIEW" is editable,
        /// and only ADD and EDIT write an activity-log entry.
        /// </summary>
        public string RecordState { get; set; }

        /// <summary>
        /// True for a record started by AddNew or opened from the draft tab: a final save then
        /// deletes the draft copy, and the dirty-data prompt saves back to the draft folder.
        /// </summary>
        public bool IsDraft { get; set; }

        /// <summary>
        /// Holds at most one template, so the binding source's Current is that template.
        /// </summary>
        private MasterTemplateFixedCollection lstMaster = new MasterTemplateFixedCollection();
        private DataTable _outputFormatList = new DataTable();

        private IContainer components = new Container();
        internal GroupBox grpTemplate;
        internal GroupBox grpOutput;
        internal TextBox TemplateNameTextBox;
        internal TextBox DescriptionTextBox;
        internal CheckBox TemplateStatusCheckBox;
        internal ComboBox OutputFormatCombo;
        internal TextBox CustomerOutputExtensionTextBox;
        internal CheckBox EncryptCustomerOutputFileCheckBox;
        internal RadioButton NewLineRadioButton;
        internal RadioButton DelimiterRadioButton;
        internal TextBox DelimiterCharacterTextBox;
        internal DataGridView MasterTemplateFixedDetailCollectionDataGridView;
        internal BindingSource MasterTemplateFixedCollectionBindingSource;
        internal BindingSource MasterTemplateFixedDetailCollectionBindingSource;
        internal Button btnUp, btnDown, btnModify, btnSave, btnDraft, btnCancel;
        private ErrorProviderFixed ErrorProvider1;

        public ucMasterTemplateFixedDetail()
        {
            InitializeComponent();
            btnModify.Click += btnModify_Click;
            btnDraft.Click += btnDraft_Click;
            btnSave.Click += btnSave_Click;
            btnCancel.Click += btnCancel_Click;
            btnUp.Click += btnUp_Click;
            btnDown.Click += btnDown_Click;
            MasterTemplateFixedDetailCollectionDataGridView.CellContentClick += MasterTemplateFixedDetailCollectionDataGridView_CellContentClick;
            MasterTemplateFixedDetailCollectionDataGridView.EditingControlShowing += MasterTemplateFixedDetailCollectionDataGridView_EditingControlShowing;
            HelperModule.AddRowsThroughNewRow(MasterTemplateFixedDetailCollectionDataGridView);
            HelperModule.KeepValueOfUnchosenCombos(this);

            // The fixed-width output formats.
            _outputFormatList.Columns.Add("OutputFormat", typeof(string));
            _outputFormatList.Rows.Add("");
            _outputFormatList.Rows.Add("EPS");
            _outputFormatList.Rows.Add("VPS");
            OutputFormatCombo.DataSource = _outputFormatList;
            OutputFormatCombo.DisplayMember = "OutputFormat";
            OutputFormatCombo.ValueMember = "OutputFormat";
            MasterTemplateFixedCollectionBindingSource.DataSource = lstMaster;
            MasterTemplateFixedDetailCollectionDataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
        }

        private string TemplatePath(string folder)
        {
            return folder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension;
        }

        /// <summary>
        /// A new or duplicated name (the box is enabled only in ADD) may match neither a released
        /// nor a draft template. With checkCharacters, a name holding a character that can't stand
        /// in a file name is refused too. Shows the message and returns false when refused.
        /// </summary>
        private bool NameAccepted(bool checkCharacters)
        {
            if (TemplateNameTextBox.Enabled)
            {
                if (System.IO.File.Exists(TemplatePath(MasterTemplateModule.MasterTemplateViewFolder)) ||
                    System.IO.File.Exists(TemplatePath(MasterTemplateModule.MasterTemplateViewDraftFolder)))
                {
                    ZALVALIXExceptionManager.LogAndShowError("Template Name already exists. Please use different Template Name.", "");
                    return false;
                }
            }
            if (checkCharacters && TemplateNameTextBox.Text.IndexOfAny(new[] { '.', ';', '!', ',', '@', '#', '$', '%', '^', '&', '*', '+', '=', '/', '\\', '?', '\'', '|', ':', '<', '>', '`', '~', '\"' }) != -1)
            {
                ZALVALIXExceptionManager.LogAndShowError(string.Format(ZALVALIXExceptionManager.GetMessage("E01000010"), "Template Name"), "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the template to the draft folder with its activity-log entry. Unless the record
        /// is a draft already, the released copy is deleted.
        /// </summary>
        private void SaveDraft(MasterTemplateFixed objE)
        {
            objE.IsDraft = true;
            objE.SaveToFile2(TemplatePath(MasterTemplateModule.MasterTemplateViewDraftFolder), IsDraft ? "" : TemplatePath(MasterTemplateModule.MasterTemplateViewFolder));
            WriteLog(MasterTemplateModule.MasterTemplateViewDraftFolder);
        }

        private void WriteLog(string folder)
        {
            if (RecordState == "ADD")
            {
                HelperModule.Log_CreateMasterTemplate(frmLogin.GsUserName, TemplatePath(folder), ((MasterTemplateFixed)MasterTemplateFixedCollectionBindingSource.Current).IsDraft);
            }
            else if (RecordState == "EDIT")
            {
                HelperModule.Log_ModifyMasterTemplate(frmLogin.GsUserName, TemplatePath(folder), ((MasterTemplateFixed)MasterTemplateFixedCollectionBindingSource.Current).IsDraft);
            }
        }

        private void ShowList()
        {
            ErrorProvider1.Clear();
            ContainerForm.ucMTFixedView1.PopulateViewGrid();
            ContainerForm.ShowView();
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            RecordState = "EDIT";
            ButtonState(RecordState);
        }

        /// <summary>
        /// Saves to the draft folder after checking only the template name; field rows are not
        /// validated and may be empty.
        /// </summary>
        private void btnDraft_Click(object sender, EventArgs e)
        {
            try
            {
                if (!NameAccepted(true))
                {
                    return;
                }
                var objE = (MasterTemplateFixed)MasterTemplateFixedCollectionBindingSource.Current;
                objE.ApplyEdit();
                if (HelperModule.IsNothingOrEmptyString(objE.TemplateName))
                {
                    ZALVALIXExceptionManager.LogAndShowError("Please fill in Template Name field.", "");
                    return;
                }
                SaveDraft(objE);
                MessageBox.Show("Master Template saved successfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ShowList();
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Failed to save Template!", ex.Message);
            }
        }

        /// <summary>
        /// Final save, which needs at least one field row and a passing SaveCleanData.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!NameAccepted(false))
                {
                    return;
                }
                var objE = (MasterTemplateFixed)MasterTemplateFixedCollectionBindingSource.Current;
                objE.ApplyEdit();
                if (objE.MasterTemplateFixedDetailCollection.Count == 0)
                {
                    ZALVALIXExceptionManager.LogAndShowError("Please fill in datagrid.", "");
                    return;
                }
                if (SaveCleanData(objE))
                {
                    MessageBox.Show("Master Template saved successfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ShowList();
                }
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Failed to save Template!", ex.Message);
            }
        }

        /// <summary>
        /// VIEW goes straight back to the list; otherwise the dirty-data prompt decides: Yes and
        /// No return to the list, Cancel (or a failed save) keeps the editor open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (RecordState == "VIEW")
            {
                ShowList();
                return;
            }
            DialogResult dr = ProcessDataDirtyConfirmation();
            if (dr == DialogResult.Yes || dr == DialogResult.No)
            {
                ShowList();
            }
        }

        /// <summary>
        /// The "X" column removes the clicked row after a confirmation.
        /// </summary>
        private void MasterTemplateFixedDetailCollectionDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && RecordState != "VIEW" &&
                MasterTemplateFixedDetailCollectionDataGridView.Columns[e.ColumnIndex].HeaderText == "X" &&
                e.RowIndex < MasterTemplateFixedDetailCollectionBindingSource.Count)
            {
                MasterTemplateFixedDetailCollectionDataGridView.EndEdit();
                var objE = (MasterTemplateFixedDetail)MasterTemplateFixedDetailCollectionBindingSource[e.RowIndex];
                if (MessageBox.Show("Are you sure you want to remove field name: " + objE.FieldName + "?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    MasterTemplateFixedDetailCollectionBindingSource.RaiseListChangedEvents = false;
                    MasterTemplateFixedDetailCollectionBindingSource.RemoveAt(e.RowIndex);
                    MasterTemplateFixedDetailCollectionBindingSource.RaiseListChangedEvents = true;
                    MasterTemplateFixedDetailCollectionBindingSource.ResetBindings(false);
                }
            }
        }

        /// <summary>
        /// Only digits may be typed into Data Length; the grid reuses one text box for all text
        /// columns, so the filter is detached for the others.
        /// </summary>
        private void MasterTemplateFixedDetailCollectionDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox textBox)
            {
                textBox.KeyPress -= IntegerTextBox_KeyPress;
                if (MasterTemplateFixedDetailCollectionDataGridView.CurrentCell.OwningColumn.DataPropertyName == "DataLength")
                {
                    textBox.KeyPress += IntegerTextBox_KeyPress;
                }
            }
        }

        private void IntegerTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!int.TryParse(((TextBox)sender).Text + e.KeyChar, out _) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveCurrentRow(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveCurrentRow(1);
        }

        /// <summary>
        /// Moves the current field row one place up (-1) or down (+1); the row stays current.
        /// </summary>
        private void MoveCurrentRow(int step)
        {
            MasterTemplateFixedDetailCollectionDataGridView.EndEdit();
            MasterTemplateFixedDetailCollectionBindingSource.EndEdit();
            int index = MasterTemplateFixedDetailCollectionBindingSource.Position;
            var details = ((MasterTemplateFixed)MasterTemplateFixedCollectionBindingSource.Current)?.MasterTemplateFixedDetailCollection;
            if (details == null || index < 0 || index >= details.Count || index + step < 0 || index + step >= details.Count)
            {
                return;
            }
            // The source's notifications are held during the move and one reset follows, as when
            // a template is loaded.
            MasterTemplateFixedDetail item = details[index];
            MasterTemplateFixedDetailCollectionBindingSource.RaiseListChangedEvents = false;
            details.RemoveAt(index);
            details.Insert(index + step, item);
            MasterTemplateFixedDetailCollectionBindingSource.RaiseListChangedEvents = true;
            MasterTemplateFixedDetailCollectionBindingSource.ResetBindings(false);
            MasterTemplateFixedDetailCollectionDataGridView.CurrentCell = MasterTemplateFixedDetailCollectionDataGridView["FieldName", index + step];
        }

        /// <summary>
        /// Shows the template's error for each bound control of the settings.
        /// </summary>
        private void ValidateAllControl(Control ctl)
        {
            var objChild = (IDataErrorInfo)MasterTemplateFixedCollectionBindingSource.Current;
            foreach (Control c in ctl.Controls)
            {
                if (c.Controls.Count > 0)
                {
                    ValidateAllControl(c);
                }
                foreach (Binding ctlBinder in c.DataBindings)
                {
                    if (ctlBinder.IsBinding && objChild != null)
                    {
                        ErrorProvider1.SetError(c, objChild[ctlBinder.BindingMemberInfo.BindingField]);
                    }
                }
            }
        }

        /// <summary>
        /// VIEW locks everything and leaves only Edit enabled; any other mode unlocks editing.
        /// The name is editable only in ADD because it is the file name, and the status check box
        /// only in EDIT; ADD forces it checked.
        /// </summary>
        private void ButtonState(string pMode)
        {
            bool editable = pMode != "VIEW";
            btnModify.Enabled = !editable;
            btnSave.Enabled = editable;
            btnDraft.Enabled = editable;
            btnUp.Enabled = editable;
            btnDown.Enabled = editable;
            MasterTemplateFixedDetailCollectionDataGridView.ReadOnly = !editable;
            MasterTemplateFixedDetailCollectionDataGridView.AllowUserToAddRows = editable;
            grpTemplate.Enabled = editable;
            grpOutput.Enabled = editable;
            // Position follows the order of the rows and is never typed.
            MasterTemplateFixedDetailCollectionDataGridView.Columns["Position"].ReadOnly = true;

            TemplateNameTextBox.Enabled = pMode == "ADD";
            if (pMode == "ADD")
            {
                TemplateStatusCheckBox.Checked = true;
                TemplateNameTextBox.Focus();
            }
            else
            {
                DescriptionTextBox.Focus();
            }
            TemplateStatusCheckBox.Enabled = pMode == "EDIT";
        }

        /// <summary>
        /// Puts objE alone in the list and rebinds the settings and the grid to it (Mono binds the
        /// grid's columns only when its DataSource is set).
        /// </summary>
        private void Bind(MasterTemplateFixed objE)
        {
            MasterTemplateFixedCollectionBindingSource.RaiseListChangedEvents = false;
            MasterTemplateFixedDetailCollectionBindingSource.RaiseListChangedEvents = false;
            MasterTemplateFixedDetailCollectionDataGridView.DataSource = null;
            lstMaster.Clear();
            lstMaster.Add(objE);
            MasterTemplateFixedCollectionBindingSource.RaiseListChangedEvents = true;
            MasterTemplateFixedCollectionBindingSource.ResetBindings(false);
            MasterTemplateFixedDetailCollectionBindingSource.RaiseListChangedEvents = true;
            MasterTemplateFixedDetailCollectionBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Loads fileName in the given mode; a file that can't be read shows an error.
        /// </summary>
        private void LoadExisting(string fileName, string mode, bool copy)
        {
            try
            {
                RecordState = mode;
                ErrorProvider1.Clear();
                var objE = new MasterTemplateFixed().LoadFromFile2(fileName);
                if (copy)
                {
                    objE.TemplateName = objE.TemplateName + " Copy";
                    objE.TemplateStatus = true;
                }
                Bind(objE);
                objE.Validate();
                ButtonState(RecordState);
                MasterTemplateFixedDetailCollectionDataGridView.DataSource = MasterTemplateFixedDetailCollectionBindingSource;
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Failed to load Template!", ex.Message);
            }
        }

        /// <summary>
        /// Loads a template as a new record named with " Copy" appended, so the new name is
        /// checked for clashes on save; the copy starts enabled, as ADD shows it.
        /// </summary>
        public void DuplicateExisting(string fileName)
        {
            LoadExisting(fileName, "ADD", true);
        }

        public void EditExisting(string fileName)
        {
            LoadExisting(fileName, "EDIT", false);
        }

        public void ViewExisting(string fileName)
        {
            LoadExisting(fileName, "VIEW", false);
        }

        /// <summary>
        /// Starts a blank template as a draft with its status enabled.
        /// </summary>
        public void AddNew()
        {
            IsDraft = true;
            RecordState = "ADD";
            ErrorProvider1.Clear();
            var target = new MasterTemplateFixed();
            Bind(target);
            ButtonState(RecordState);
            MasterTemplateFixedDetailCollectionDataGridView.DataSource = MasterTemplateFixedDetailCollectionBindingSource;
            target.TemplateStatus = true;
        }

        /// <summary>
        /// Runs the model's rules and saves to the released folder only when they pass; a draft
        /// record's draft copy is deleted. Otherwise shows the errors and returns false.
        /// </summary>
        private bool SaveCleanData(MasterTemplateFixed objE)
        {
            objE.Validate();
            if (!objE.IsSavable)
            {
                MasterTemplateModule.ShowValidationErrors(objE, objE.MasterTemplateFixedDetailCollection);
                ValidateAllControl(this);
                return false;
            }
            objE.IsDraft = false;
            objE.SaveToFile2(TemplatePath(MasterTemplateModule.MasterTemplateViewFolder), IsDraft ? TemplatePath(MasterTemplateModule.MasterTemplateViewDraftFolder) : "");
            WriteLog(MasterTemplateModule.MasterTemplateViewFolder);
            return true;
        }

        /// <summary>
        /// Returns Yes when the data was saved, No when it was discarded or nothing needed saving,
        /// Cancel when the user cancelled or a check or save failed.
        /// </summary>
        public DialogResult ProcessDataDirtyConfirmation()
        {
            var objE = (MasterTemplateFixed)MasterTemplateFixedCollectionBindingSource.Current;
            MasterTemplateFixedDetailCollectionDataGridView.EndEdit();
            if (objE == null || !objE.IsDirty)
            {
                return DialogResult.No;
            }
            DialogResult dr = MessageBox.Show("Data has been changed. Do you want to save the data?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
            if (dr == DialogResult.Yes)
            {
                if (!NameAccepted(true))
                {
                    return DialogResult.Cancel;
                }
                if (HelperModule.IsNothingOrEmptyString(objE.TemplateName))
                {
                    ZALVALIXExceptionManager.LogAndShowError("Please fill in Template Name field.", "");
                    return DialogResult.Cancel;
                }
                objE.ApplyEdit();
                // A record started as a draft goes back to the draft folder with only the name
                // checks; otherwise the full final save runs.
                if (IsDraft)
                {
                    SaveDraft(objE);
                }
                else if (!SaveCleanData(objE))
                {
                    return DialogResult.Cancel;
                }
            }
            else if (dr == DialogResult.No)
            {
                objE.CancelEdit();
            }
            return dr;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static T Place<T>(T control, int x, int y, int width, int height) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            return control;
        }

        private static DataGridViewComboBoxColumn Combo(string property, string header, int width, params string[] items)
        {
            var column = new DataGridViewComboBoxColumn { DataPropertyName = property, Name = property, HeaderText = header, Width = width, DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox };
            column.Items.AddRange(items);
            return column;
        }

        private void InitializeComponent()
        {
            MasterTemplateFixedCollectionBindingSource = new BindingSource(components) { DataSource = typeof(MasterTemplateFixed) };
            MasterTemplateFixedDetailCollectionBindingSource = new BindingSource(components) { DataSource = MasterTemplateFixedCollectionBindingSource, DataMember = "MasterTemplateFixedDetailCollection" };
            ErrorProvider1 = new ErrorProviderFixed(components) { BlinkStyle = ErrorBlinkStyle.NeverBlink, ContainerControl = this };
            SuspendLayout();

            // Template Setting
            grpTemplate = Place(new GroupBox { Name = "grpTemplate", Text = "Template Setting" }, 3, 3, 560, 129);
            TemplateNameTextBox = Place(new TextBox { Name = "TemplateNameTextBox" }, 106, 20, 201, 20);
            DescriptionTextBox = Place(new TextBox { Name = "DescriptionTextBox" }, 106, 48, 440, 20);
            TemplateStatusCheckBox = Place(new CheckBox { Name = "TemplateStatusCheckBox", Text = "Enabled" }, 106, 74, 201, 30);
            grpTemplate.Controls.AddRange(new Control[] {
                Place(new Label { Text = "Template Name:" }, 16, 23, 88, 14), TemplateNameTextBox,
                Place(new Label { Text = "Description:" }, 16, 51, 88, 14), DescriptionTextBox, TemplateStatusCheckBox });

            // Output Setting
            grpOutput = Place(new GroupBox { Name = "grpOutput", Text = "Output Setting", Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right }, 569, 3, 455, 129);
            OutputFormatCombo = Place(new ComboBox { Name = "OutputFormatCombo", DropDownStyle = ComboBoxStyle.DropDownList }, 120, 20, 117, 22);
            CustomerOutputExtensionTextBox = Place(new TextBox { Name = "CustomerOutputExtensionTextBox" }, 120, 48, 53, 20);
            EncryptCustomerOutputFileCheckBox = Place(new CheckBox { Name = "EncryptCustomerOutputFileCheckBox", Text = "Encrypt Output File" }, 120, 100, 170, 20);
            NewLineRadioButton = Place(new RadioButton { Name = "NewLineRadioButton", Text = "New Line", AutoCheck = true }, 260, 20, 100, 20);
            DelimiterRadioButton = Place(new RadioButton { Name = "DelimiterRadioButton", Text = "Delimiter", AutoCheck = true }, 260, 48, 100, 20);
            DelimiterCharacterTextBox = Place(new TextBox { Name = "DelimiterCharacterTextBox", MaxLength = 1 }, 370, 48, 40, 20);
            grpOutput.Controls.AddRange(new Control[] {
                Place(new Label { Text = "Output Format:" }, 6, 23, 110, 14), OutputFormatCombo,
                Place(new Label { Text = "Output Extension:" }, 6, 51, 110, 14), CustomerOutputExtensionTextBox,
                EncryptCustomerOutputFileCheckBox, NewLineRadioButton, DelimiterRadioButton, DelimiterCharacterTextBox });

            TemplateNameTextBox.DataBindings.Add(new Binding("Text", MasterTemplateFixedCollectionBindingSource, "TemplateName", true));
            DescriptionTextBox.DataBindings.Add(new Binding("Text", MasterTemplateFixedCollectionBindingSource, "Description", true));
            TemplateStatusCheckBox.DataBindings.Add(new Binding("Checked", MasterTemplateFixedCollectionBindingSource, "TemplateStatus", true));
            OutputFormatCombo.DataBindings.Add(new Binding("SelectedValue", MasterTemplateFixedCollectionBindingSource, "OutputFormat", true));
            CustomerOutputExtensionTextBox.DataBindings.Add(new Binding("Text", MasterTemplateFixedCollectionBindingSource, "CustomerOutputExtension", true));
            EncryptCustomerOutputFileCheckBox.DataBindings.Add(new Binding("Checked", MasterTemplateFixedCollectionBindingSource, "EncryptCustomerOutputFile", true));
            NewLineRadioButton.DataBindings.Add(new Binding("Checked", MasterTemplateFixedCollectionBindingSource, "NewLine", true, DataSourceUpdateMode.OnPropertyChanged));
            DelimiterRadioButton.DataBindings.Add(new Binding("Checked", MasterTemplateFixedCollectionBindingSource, "Delimiter", true, DataSourceUpdateMode.OnPropertyChanged));
            // Written as typed: setting a character switches to Delimiter, so merely leaving the
            // empty box must not write "" over a template that has none.
            DelimiterCharacterTextBox.DataBindings.Add(new Binding("Text", MasterTemplateFixedCollectionBindingSource, "DelimiterCharacter", true, DataSourceUpdateMode.OnPropertyChanged));

            Panel pnlTop = Place(new Panel { Name = "pnlTop", Dock = DockStyle.Top }, 0, 0, 1030, 138);
            pnlTop.Controls.AddRange(new Control[] { grpTemplate, grpOutput });

            // Field rows
            MasterTemplateFixedDetailCollectionDataGridView = Place(new DataGridView
            {
                Name = "MasterTemplateFixedDetailCollectionDataGridView",
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AutoGenerateColumns = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
            }, 5, 33, 1020, 380);
            MasterTemplateFixedDetailCollectionDataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Gainsboro;
            MasterTemplateFixedDetailCollectionDataGridView.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewButtonColumn { Name = "dgvbtnDelete", HeaderText = "X", Text = "X", UseColumnTextForButtonValue = true, Width = 30 },
                new DataGridViewTextBoxColumn { Name = "Position", DataPropertyName = "Sequence", HeaderText = "Position", ReadOnly = true, Width = 50 },
                new DataGridViewTextBoxColumn { Name = "FieldName", DataPropertyName = "FieldName", HeaderText = "Field Name", MaxInputLength = 80, Width = 160 },
                Combo("DataType", "Data Type", 90, "", "Currency", "DateTime", "Number", "Text"),
                Combo("DateFormat", "Date Format", 100, "", "DDMMYY", "DDMMMYY", "DDMMYYYY", "DD-MM-YYYY", "DDMMMYYYY", "MMDDYY", "MMMDDYY", "MMDDYYYY", "MMMDDYYYY",
                    "YYMMDD", "YYYYDDMM", "YYYYMMDD", "YYYY/MM/DD", "DD/MM/YYYY", "D/M/YYYY", "MM/DD/YYYY", "YYYY/M/D"),
                new DataGridViewTextBoxColumn { Name = "DataLength", DataPropertyName = "DataLength", HeaderText = "Data Length", MaxInputLength = 5, Width = 70 },
                new DataGridViewCheckBoxColumn { Name = "Mandatory", DataPropertyName = "Mandatory", HeaderText = "Mandatory", Width = 70 },
                Combo("IncludeDecimal", "Include Decimal", 80, "", "Yes", "No"),
                Combo("DecimalSeparator", "Decimal Separator", 80, "", ".", ","),
                new DataGridViewTextBoxColumn { Name = "DefaultValue", DataPropertyName = "DefaultValue", HeaderText = "Default Value", Width = 110 },
                new DataGridViewTextBoxColumn { Name = "DataSample", DataPropertyName = "DataSample", HeaderText = "Data Sample", Width = 110 },
                new DataGridViewCheckBoxColumn { Name = "Header", DataPropertyName = "Header", HeaderText = "Header", Width = 55 },
                Combo("Detail", "Detail", 90, "", "Yes", "No", "Transaction", "Advice", "Payment", "WHT", "Invoice"),
                new DataGridViewCheckBoxColumn { Name = "Trailer", DataPropertyName = "Trailer", HeaderText = "Trailer", Width = 55 } });
            MasterTemplateFixedDetailCollectionDataGridView.DataSource = MasterTemplateFixedDetailCollectionBindingSource;
            btnUp = Place(new Button { Name = "btnUp", Text = "▲", Font = new Font("Arial", 12F) }, 5, 3, 25, 27);
            btnDown = Place(new Button { Name = "btnDown", Text = "▼", Font = new Font("Arial", 12F) }, 32, 3, 25, 27);
            Panel Panel1 = new Panel { Name = "Panel1", Dock = DockStyle.Fill };
            Panel1.Controls.AddRange(new Control[] { btnUp, btnDown, MasterTemplateFixedDetailCollectionDataGridView });

            // Edit, Save, Save as Draft and Cancel
            btnModify = Place(new Button { Name = "btnModify", Text = "&Edit" }, 5, 3, 87, 40);
            btnSave = Place(new Button { Name = "btnSave", Text = "&Save" }, 98, 3, 87, 40);
            btnDraft = Place(new Button { Name = "btnDraft", Text = "Save as &Draft" }, 191, 3, 124, 40);
            btnCancel = Place(new Button { Name = "btnCancel", Text = "&Cancel" }, 321, 3, 87, 40);
            Panel pnlBottom = Place(new Panel { Name = "pnlBottom", Dock = DockStyle.Bottom }, 0, 650, 1030, 48);
            pnlBottom.Controls.AddRange(new Control[] { btnModify, btnSave, btnDraft, btnCancel });

            Controls.Add(Panel1);
            Controls.Add(pnlTop);
            Controls.Add(pnlBottom);
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = "ucMasterTemplateFixedDetail";
            Size = new Size(1030, 700);
            ResumeLayout(false);
        }
    }
}
