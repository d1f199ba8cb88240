/*
 * Edits one non-fixed master template and its ordered field rows, loading it from a file and
 * writing it back to either a draft folder or the final template folder. A caller picks the mode
 * through AddNew, EditExisting, DuplicateExisting or ViewExisting. Each of these clears lstMaster,
 * creates or loads one template, rebinds the two chained binding sources and the grid, and then
 * relies on ButtonState to set the controls for that mode. The buttons share RecordState and
 * IsDraft. Save as Draft writes to the draft folder after checking the name, Save goes through
 * SaveCleanData to the final folder, and Cancel goes through ProcessDataDirtyConfirmation, which
 * may run either kind of save. On success, both save buttons and Cancel reload the list view on
 * ContainerForm before showing it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate;
using DataGridViewButtonColumn = System.Windows.Forms.DataGridViewButtonColumn;
using DataGridViewCellEventArgs = System.Windows.Forms.DataGridViewCellEventArgs;
using DataGridViewCellEventHandler = System.Windows.Forms.DataGridViewCellEventHandler;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using DataGridViewColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode;
using DataGridViewEditingControlShowingEventArgs = System.Windows.Forms.DataGridViewEditingControlShowingEventArgs;
using DataGridViewEditingControlShowingEventHandler = System.Windows.Forms.DataGridViewEditingControlShowingEventHandler;
using DataGridViewEditMode = System.Windows.Forms.DataGridViewEditMode;
using DataGridViewRowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode;
using DataGridViewTriState = System.Windows.Forms.DataGridViewTriState;
using DialogResult = System.Windows.Forms.DialogResult;
using FormatException = System.FormatException;
using KeyPressEventArgs = System.Windows.Forms.KeyPressEventArgs;
using KeyPressEventHandler = System.Windows.Forms.KeyPressEventHandler;
using MyException = SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using ObjectDisposedException = System.ObjectDisposedException;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate
{
    /// <summary>
    /// Editor for one non-fixed master template and its field rows. The mode is kept in
    /// RecordState. AddNew, EditExisting, DuplicateExisting and ViewExisting load the record and
    /// set the buttons.
    /// </summary>
    public class ucMasterTemplateNonFixedDetail : ucMasterTemplateNonFixedBase
    {
        private enum eRecordState
        {
            ADD,
            EDIT,
            VIEW
        }

        private enum mode
        {
            top,
            up,
            down,
            bottom
        }

        #region RecordState Property

        /// <summary>
        /// Holds "ADD", "EDIT" or "VIEW" as literal strings that are compared throughout.
        /// ButtonState treats any value other than "VIEW" as editable, and saves log nothing for
        /// values other than ADD and EDIT.
        /// </summary>
        private string _recordState;

        /// <summary>
        /// Plain read and write with no side effect. Setting it does not touch the buttons, so code
        /// that changes the mode sets it and then calls ButtonState, as btnModify_Click and the
        /// entry points do.
        /// </summary>
        public string RecordState
        {
            get => _recordState;
            set => _recordState = value;
        }

        #endregion

        #region IsDraft Property

        /// <summary>
        /// Set true only by AddNew in this class. It decides whether a final save passes the draft
        /// path as SaveToFile2's second argument. It also decides whether the dirty-data prompt
        /// saves as a draft or runs the full final save.
        /// </summary>
        private bool _isDraft = false;

        /// <summary>
        /// Setting it has no side effect. Its value is read only when one of the save paths runs.
        /// </summary>
        public bool IsDraft
        {
            get => _isDraft;
            set => _isDraft = value;
        }

        #endregion

        /// <summary>
        /// Holds at most one template, since every entry point clears it before adding. The binding
        /// source's Current is therefore that template.
        /// </summary>
        private MasterTemplateNonFixedCollection lstMaster = new MasterTemplateNonFixedCollection();
        /// <summary>
        /// A single-column table that backs OutputFormatCombo. Its rows are the only values the
        /// combo offers, and because ValueMember is the same column, the bound OutputFormat string
        /// is the selected value.
        /// </summary>
        private DataTable _outputFormatList = new DataTable();
        /// <summary>
        /// Index of the first disallowed character in the template name, or -1 when there is none.
        /// </summary>
        private int isFound;
        /// <summary>
        /// Rebuilt in btnDraft_Click and ProcessDataDirtyConfirmation just before use. It reads the
        /// invalid-character message from the resources of the assembly that holds
        /// ZALVALIXExceptionManager.
        /// </summary>
        private System.Resources.ResourceManager MsgReader;

        /// <summary>
        /// Owns the binding sources and ErrorProvider1 created with it, so Dispose releases them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox grpOutput;
        private TextBox TemplateNameTextBox;
        private TextBox DescriptionTextBox;
        private Button btnUp;
        private Button btnDown;
        private DataGridView MasterTemplateNonFixedDetailCollectionDataGridView;
        private Panel pnlTop;
        private Panel Panel1;
        private Panel pnlBottom;
        private Button btnModify;
        private Button btnSave;
        private Button btnCancel;
        private Button btnDraft;
        private Label OutputFormatLabel;
        private Label EnclosureCharacterLabel;
        private Label CustomerOutputExtensionLabel;
        private Label DescriptionLabel;
        /// <summary>
        /// Shows the per-control messages that Control_Validated sets. A draft save and every
        /// Cancel click clear it.
        /// </summary>
        private ErrorProviderFixed ErrorProvider1;
        internal GroupBox grpTemplate;
        internal Label TemplateNameLabel;
        internal CheckBox TemplateStatusCheckBox;
        internal CheckBox EncryptCustomerOutputFileCheckBox;
        internal TextBox EnclosureCharacterTextBox;
        internal TextBox CustomerOutputExtensionTextBox;
        internal ComboBox OutputFormatCombo;
        internal BindingSource MasterTemplateNonFixedCollectionBindingSource;
        /// <summary>
        /// InitializeComponent chains this source to MasterTemplateNonFixedCollectionBindingSource
        /// with DataMember MasterTemplateNonFixedDetailCollection, so it lists the detail rows of
        /// whichever template is Current. The grid binds to this source, not to the list directly.
        /// </summary>
        internal BindingSource MasterTemplateNonFixedDetailCollectionBindingSource;
        internal BindingSource MasterTemplateListBindingSource;
        internal BindingSource MasterTemplateFixedCollectionBindingSource;
        /// <summary>
        /// CellContentClick matches this column by its header text "X", not through this field or
        /// its Name.
        /// </summary>
        private DataGridViewButtonColumn dgvbtnDelete;
        /// <summary>
        /// Bound to Sequence and read-only. The hidden SequenceDataGridViewTextBoxColumn binds the
        /// same property, so the two always show the same value.
        /// </summary>
        private DataGridViewTextBoxColumn PositionDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn FieldNameDataGridViewTextBoxColumn;
        private DataGridViewComboBoxColumn DataTypeDataGridViewTextBoxColumn;
        private DataGridViewComboBoxColumn DateFormatDataGridViewTextBoxColumn;
        /// <summary>
        /// Its DataPropertyName "DataLength" is what EditingControlShowing compares to decide
        /// whether to attach the digit filter. MaxInputLength 5 caps the typed width.
        /// </summary>
        private DataGridViewTextBoxColumn DataLengthDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn MandatoryDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn DefaultValueDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn DataSampleDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn MapSeparatorDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn CarriageReturn;
        private DataGridViewCheckBoxColumn HeaderDataGridViewTextBoxColumn;
        private DataGridViewComboBoxColumn DetailDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn TrailerDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn CreatedByDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn CreatedDateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ModifiedByDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ModifiedDateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn OriginalModifiedByDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn OriginalModifiedDateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn SequenceDataGridViewTextBoxColumn;

        /// <summary>
        /// Handlers are attached after InitializeComponent because the controls must exist first.
        /// The output format list is built here, once per instance.
        /// </summary>
        public ucMasterTemplateNonFixedDetail()
        {
            InitializeComponent();
            btnModify.Click += btnModify_Click;
            btnDraft.Click += btnDraft_Click;
            btnSave.Click += btnSave_Click;
            btnCancel.Click += btnCancel_Click;
            MasterTemplateNonFixedDetailCollectionDataGridView.CellContentClick += MasterTemplateNonFixedDetailCollectionDataGridView_CellContentClick;
            MasterTemplateNonFixedDetailCollectionDataGridView.EditingControlShowing += MasterTemplateNonFixedDetailCollectionDataGridView_EditingControlShowing;
            btnUp.Click += btnUp_Click;
            btnDown.Click += btnDown_Click;
            // Both helpers run after the grid and combos exist and before the load step sets any
            // data source.
            HelperModule.AddRowsThroughNewRow(MasterTemplateNonFixedDetailCollectionDataGridView);
            HelperModule.KeepValueOfUnchosenCombos(this);
            // Called only here. A second call would fail on Columns.Add, since a column named
            // OutputFormat would already exist in _outputFormatList.
            ucMasterTemplateNonFixedDetail_Load();
        }

        private void ucMasterTemplateNonFixedDetail_Load()
        {
            // The column name is also used as DisplayMember and ValueMember below, so renaming it
            // means changing all three.
            _outputFormatList.Columns.Add("OutputFormat", typeof(string));
            _outputFormatList.Rows.Add("");
            _outputFormatList.Rows.Add("AutoCheque ACMS");
            _outputFormatList.Rows.Add("FPS");
            _outputFormatList.Rows.Add("FTI ACMS");
            _outputFormatList.Rows.Add("GCMSPlus");
            _outputFormatList.Rows.Add("GCMSPlus ISO20022");
            _outputFormatList.Rows.Add("FTI ACMS ISO20022");

            // Setting DataSource replaces the items added in InitializeComponent, so the combo
            // offers only the seven rows above. The leading empty row gives a template with no
            // output format a matching entry.
            OutputFormatCombo.DataSource = _outputFormatList;
            OutputFormatCombo.DisplayMember = "OutputFormat";
            OutputFormatCombo.ValueMember = "OutputFormat";
            // lstMaster stays the same object for the life of the control. The entry points clear
            // and refill it rather than replace it, so this DataSource never needs to be set
            // again.
            MasterTemplateNonFixedCollectionBindingSource.DataSource = lstMaster;
            // With EditOnEnter a cell is in edit mode as soon as it becomes current.
            // EditingControlShowing therefore runs on every cell entry, and the DataLength filter
            // is attached or removed before typing starts.
            MasterTemplateNonFixedDetailCollectionDataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            // Only the mode changes, and the loaded data stays as it is. The name box stays
            // disabled, because ButtonState enables it only in ADD, so an edited template keeps
            // its file name.
            RecordState = "EDIT";
            ButtonState(_recordState);
        }

        /// <summary>
        /// Saves to the draft folder after checking only the template name. Field rows are not
        /// validated and may be empty.
        /// </summary>
        private void btnDraft_Click(object sender, EventArgs e)
        {
            try
            {
                MasterTemplateNonFixed objE;
                // An empty string tells SaveToFile2 that there is no second path. It is filled
                // only when IsDraft is false.
                string templateFile = "";
                MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager).Assembly);

                // The name box is enabled only in ADD, so only a new or duplicated template is
                // checked for a clash, and in EDIT the template's own file is not counted. A new
                // name may match neither a final nor a draft template.
                if (TemplateNameTextBox.Enabled)
                {
                    // Paths are joined by plain concatenation, so the folder values must end with
                    // a directory separator.
                    if (System.IO.File.Exists(MasterTemplateModule.MasterTemplateViewFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension) ||
                        System.IO.File.Exists(MasterTemplateModule.MasterTemplateViewDraftFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension))
                    {
                        global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Template Name already exists. Please use different Template Name.", "");
                        return;
                    }
                }

                // The name becomes part of a file name, so these characters are refused. A blank
                // name passes this check and is caught after ApplyEdit below.
                isFound = TemplateNameTextBox.Text.IndexOfAny(new[] { '.', ';', '!', ',', '@', '#', '$', '%', '^', '&', '*', '+', '=', '/', '\\', '?', '\'', '|', ':', '<', '>', '`', '~', '\"' });
                if (!HelperModule.IsNothingOrEmptyString(TemplateNameTextBox.Text))
                {
                    if (isFound != -1)
                    {
                        // The resource text is used as a format string, with the field label
                        // "Template Name" as its argument.
                        global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError(string.Format(MsgReader.GetString("E01000010"), "Template Name"), "");
                        return;
                    }
                }

                // If no entry point has loaded a template, Current is null. The ApplyEdit call
                // below then throws, and the catch reports a failed save.
                objE = (MasterTemplateNonFixed)MasterTemplateNonFixedCollectionBindingSource.Current;
                // ApplyEdit runs before the blank-name check and the save, so the committed values
                // are the ones checked and written.
                objE.ApplyEdit();
                if (HelperModule.IsNothingOrEmptyString(objE.TemplateName))
                {
                    global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Please fill in Template Name field.", "");
                    return;
                }

                //Save to Draft Folder
                objE.IsDraft = true;

                // The second argument to SaveToFile2 names the same template in the other folder,
                // or is empty. IsDraft is false unless AddNew or a caller set it.
                if(IsDraft == false) 
                { 
                    templateFile = MasterTemplateModule.MasterTemplateViewFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension;
                }

                // The file name comes from the text box text, not from objE.TemplateName. In EDIT
                // the box is disabled, so a draft save of an edited template reuses the name it
                // was loaded with.
                objE.SaveToFile2(MasterTemplateModule.MasterTemplateViewDraftFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension, templateFile);

                // Logging uses the draft path. A RecordState other than ADD or EDIT logs nothing.
                if (RecordState == "ADD")
                {
                    global::SYRETEC.ZALVALIX.MAGIC.Common.HelperModule.Log_CreateMasterTemplate(frmLogin.GsUserName, MasterTemplateModule.MasterTemplateViewDraftFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension, objE.IsDraft);
                }
                else if (RecordState == "EDIT")
                {
                    HelperModule.Log_ModifyMasterTemplate(frmLogin.GsUserName, MasterTemplateModule.MasterTemplateViewDraftFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension, objE.IsDraft);
                }

                MessageBox.Show("Master Template saved successfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Clears stale error icons on the editor's controls before it is hidden, so they
                // are not shown when the editor is opened again.
                ErrorProvider1.Clear();
                // The list is reloaded before switching so the saved template shows in it.
                ContainerForm.ucMTNonFixedView1.PopulateViewGrid();
                ContainerForm.ShowView();
            }
            catch (Exception ex)
            {
                // ex.Message becomes the detail text. This catch also covers exceptions from
                // SaveToFile2, from the log calls and from a missing current template.
                global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Failed to save Template!", ex.Message);
            }
        }

        /// <summary>
        /// Final save, which needs at least one field row and a passing SaveCleanData.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // This is the same clash check as in btnDraft_Click. In EDIT the name box is
                // disabled, so the check is skipped and the template is written over its own final
                // file.
                if (TemplateNameTextBox.Enabled)
                {
                    if (System.IO.File.Exists(MasterTemplateModule.MasterTemplateViewFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension) ||
                       System.IO.File.Exists(MasterTemplateModule.MasterTemplateViewDraftFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension))
                    {
                        global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Template Name already exists. Please use different Template Name.", "");
                        return;
                    }
                }
                var objE = (MasterTemplateNonFixed)MasterTemplateNonFixedCollectionBindingSource.Current;
                // ApplyEdit commits pending edits before the row count and SaveCleanData read the
                // object.
                objE.ApplyEdit();
                // A template with no field rows stops here and never reaches SaveCleanData from
                // this button. Save as Draft has no such check.
                if (objE.MasterTemplateNonFixedDetailCollection.Count == 0)
                {
                    global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Please fill in datagrid.", "");
                    return;
                }
                // objE goes by ref, but SaveCleanData never assigns it, so the same object is
                // still referenced afterwards. On false, SaveCleanData has already shown its
                // errors and the editor stays open.
                if (SaveCleanData(ref objE))
                {
                    MessageBox.Show("Master Template saved successfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ContainerForm.ucMTNonFixedView1.PopulateViewGrid();
                    ContainerForm.ShowView();
                }
            }
            catch (Exception ex)
            {
                global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Failed to save Template!", ex.Message);
            }
        }

        /// <summary>
        /// Yes and No from the prompt both return to the list. Cancel keeps the editor open with
        /// its data, and so does a failed save, which also returns Cancel. When nothing changed the
        /// prompt returns No without asking.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // VIEW skips the dirty check entirely and goes straight back to the list.
            if (RecordState == "VIEW")
            {
                ContainerForm.ucMTNonFixedView1.PopulateViewGrid();
                ContainerForm.ShowView();
            }
            else
            {
                // Any result other than Yes or No, in practice Cancel, leaves the editor shown
                // with its current values.
                DialogResult dr = ProcessDataDirtyConfirmation();
                if (dr == DialogResult.Yes)
                {
                    ContainerForm.ucMTNonFixedView1.PopulateViewGrid();
                    ContainerForm.ShowView();
                }
                else if (dr == DialogResult.No)
                {
                    ContainerForm.ucMTNonFixedView1.PopulateViewGrid();
                    ContainerForm.ShowView();
                }
            }
            // Error icons are cleared in every branch, including when the editor stays open.
            ErrorProvider1.Clear();
        }

        /// <summary>
        /// The delete column is found by its header text "X", so renaming that header disables
        /// deletion. RowIndex below 0 is the header row.
        /// </summary>
        private void MasterTemplateNonFixedDetailCollectionDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (MasterTemplateNonFixedDetailCollectionDataGridView.Columns[e.ColumnIndex].HeaderText == "X")
                {
                    if (_recordState != "VIEW")
                    {
                        // A null Value leaves the click ignored. Otherwise the user is asked
                        // before anything is removed.
                        if (MasterTemplateNonFixedDetailCollectionDataGridView[e.ColumnIndex, e.RowIndex].Value != null)
                        {
                            if (MasterTemplateNonFixedCollectionBindingSource.Current != null)
                            {
                                DialogResult response;
                                // Removes the detail source's current row, relying on the click
                                // having made the clicked row current.
                                MasterTemplateNonFixedDetail objE = (MasterTemplateNonFixedDetail)MasterTemplateNonFixedDetailCollectionBindingSource.Current;
                                // The default button is No (Button2), so pressing Enter keeps the
                                // row.
                                response = MessageBox.Show("Are you sure you want to remove field name: " + objE.FieldName + "?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                if (response == DialogResult.Yes)
                                {
                                    // Notifications are off during the removal, and a single
                                    // ResetBindings(false) then refreshes the grid. False means
                                    // the item values changed but not the schema.
                                    MasterTemplateNonFixedDetailCollectionBindingSource.RaiseListChangedEvents = false;
                                    MasterTemplateNonFixedDetailCollectionBindingSource.RemoveCurrent();
                                    MasterTemplateNonFixedDetailCollectionBindingSource.RaiseListChangedEvents = true;
                                    MasterTemplateNonFixedDetailCollectionBindingSource.ResetBindings(false);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void MasterTemplateNonFixedDetailCollectionDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // A DataGridView reuses one TextBox editing control for all text columns, so the digit
            // filter is detached when any other column is edited. Otherwise it would stay on Field
            // Name and the rest. Comparing the type name skips combo box and check box editors.
            if (e.Control.GetType().ToString() == "System.Windows.Forms.DataGridViewTextBoxEditingControl")
            {
                TextBox TextBox1 = (TextBox)e.Control;
                // The match is on DataPropertyName, so the filter follows the DataLength binding
                // even if the column is renamed or moved.
                if (MasterTemplateNonFixedDetailCollectionDataGridView.Columns[MasterTemplateNonFixedDetailCollectionDataGridView.CurrentCell.ColumnIndex].DataPropertyName == "DataLength")
                {
                    TextBox1.KeyPress += IntegerTextBox_KeyPress;

                }
                else
                {
                    // Removing a handler that is not attached does nothing, so this line needs no
                    // check first.
                    TextBox1.KeyPress -= IntegerTextBox_KeyPress;
                }
            }
        }

        /// <summary>
        /// After the swap, the current cell follows the moved row. At index 0 there is no row above
        /// to move to. When no row is current, the exception is caught here and the click has no
        /// effect.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                MasterTemplateNonFixedDetailCollectionDataGridView.CurrentRow.Selected = true;
                MasterTemplateModule.swapRows(ref MasterTemplateNonFixedDetailCollectionDataGridView, MasterTemplateModule.mode.up);
                if (MasterTemplateNonFixedDetailCollectionDataGridView.CurrentRow.Index != 0)
                {
                    // Column 0 is the delete-button column, so the new current cell is the button
                    // cell of the row above. For example, with the current row at index 2 the cell
                    // moves to row 1.
                    MasterTemplateNonFixedDetailCollectionDataGridView.CurrentCell = MasterTemplateNonFixedDetailCollectionDataGridView[0, MasterTemplateNonFixedDetailCollectionDataGridView.CurrentRow.Index - 1];
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                MasterTemplateNonFixedDetailCollectionDataGridView.CurrentRow.Selected = true;
                MasterTemplateModule.swapRows(ref MasterTemplateNonFixedDetailCollectionDataGridView, MasterTemplateModule.mode.down);
                // Rows.Count - 1 leaves out the blank new row that the grid shows while adding
                // rows is allowed. With three data rows Count is 4. From index 1 the cell moves to
                // index 2, but from index 2 (3 == 3) it stays, so the cursor never lands on the
                // blank row.
                if (MasterTemplateNonFixedDetailCollectionDataGridView.CurrentRow.Index + 1 != MasterTemplateNonFixedDetailCollectionDataGridView.Rows.Count - 1)
                {
                    // As in btnUp_Click, column 0 is used, so the current cell lands on the
                    // delete-button cell of the target row.
                    MasterTemplateNonFixedDetailCollectionDataGridView.CurrentCell = MasterTemplateNonFixedDetailCollectionDataGridView[0, MasterTemplateNonFixedDetailCollectionDataGridView.CurrentRow.Index + 1];
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Shows the template's IDataErrorInfo message for each bound property on its control, and
        /// an empty message clears the icon. ValidateAllControl calls this with null event
        /// arguments.
        /// </summary>
        private void Control_Validated(object sender, EventArgs e)
        {
            Control ctl = (Control)sender;
            // Every leaf control is checked against the current template, whatever its own
            // bindings point to. If no template is loaded, the cast gives null and the indexer
            // call below throws.
            var objChild = (MasterTemplateNonFixed)MasterTemplateNonFixedCollectionBindingSource.Current;
            foreach (Binding ctlBinder in ctl.DataBindings)
            {
                // Inactive bindings are skipped, and a control with no bindings gets no change to
                // its icon.
                if (ctlBinder.IsBinding)
                {
                    var iDEI = (IDataErrorInfo)objChild;
                    // BindingField is the bound property name. For TemplateNameTextBox it is
                    // TemplateName, so the message for that property appears next to that box.
                    ErrorProvider1.SetError(ctl, iDEI[ctlBinder.BindingMemberInfo.BindingField]);
                }
            }
        }

        /// <summary>
        /// Recurses to leaf controls only. A container with children is not itself passed to
        /// Control_Validated.
        /// </summary>
        private void ValidateAllControl(Control ctl)
        {
            // Walks the whole control tree from the control passed in. From this, a text box
            // inside grpTemplate inside pnlTop is reached two levels down.
            foreach (Control c in ctl.Controls)
            {
                if (c.Controls.Count > 0)
                {
                    ValidateAllControl(c);
                }
                else
                {
                    Control_Validated(c, null);
                }
            }
        }

        /// <summary>
        /// Judges the key by appending it to the current text, ignoring caret and selection, and
        /// lets it through only if the result parses as an int. Character 8 is Backspace. "12" then
        /// '3' gives "123" and is kept, while "12" then 'a' is dropped. A leading '-' alone fails
        /// to parse, so a minus sign cannot be typed first. With MaxInputLength 5 the largest value
        /// typed is 99999.
        /// </summary>
        private void IntegerTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox TextBox1 = (TextBox)sender;
            string value = TextBox1.Text + e.KeyChar;
            // Backspace is exempt because appending char 8 would never parse. Without the
            // exemption, no digit could be erased by keyboard.
            if (!int.TryParse(value, out _) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// VIEW locks everything and leaves only Edit enabled, and any other mode unlocks editing.
        /// The name is editable only in ADD because it is the file name. The status check box is
        /// editable only in EDIT, and ADD forces it checked.
        /// </summary>
        private void ButtonState(string pMode)
        {
            if (pMode == "VIEW")
            {
                //View Only
                this.btnModify.Enabled = true;
                this.btnSave.Enabled = false;
                this.btnDraft.Enabled = false;
                this.btnUp.Enabled = false;
                this.btnDown.Enabled = false;
                MasterTemplateNonFixedDetailCollectionDataGridView.ReadOnly = true;
                MasterTemplateNonFixedDetailCollectionDataGridView.AllowUserToDeleteRows = false;
                // Turning off AllowUserToAddRows also removes the grid's blank new row in VIEW.
                MasterTemplateNonFixedDetailCollectionDataGridView.AllowUserToAddRows = false;
                this.grpTemplate.Enabled = false;
                this.grpOutput.Enabled = false;
            }
            else
            {
                //New Record / Modify
                this.btnModify.Enabled = false;
                this.btnSave.Enabled = true;
                this.btnDraft.Enabled = true;
                this.btnUp.Enabled = true;
                this.btnDown.Enabled = true;
                MasterTemplateNonFixedDetailCollectionDataGridView.ReadOnly = false;
                MasterTemplateNonFixedDetailCollectionDataGridView.AllowUserToDeleteRows = true;
                // Re-enabling adding brings back the blank new row, which btnDown_Click leaves out
                // with Rows.Count - 1.
                MasterTemplateNonFixedDetailCollectionDataGridView.AllowUserToAddRows = true;
                this.grpTemplate.Enabled = true;
                this.grpOutput.Enabled = true;
            }

            if (pMode == "ADD")
            {
                this.TemplateNameTextBox.Enabled = true;
                this.TemplateNameTextBox.Focus();
                this.TemplateStatusCheckBox.Checked = true;
            }
            else
            {
                this.TemplateNameTextBox.Enabled = false;
                // Outside ADD the focus goes to the description instead, since the name box is
                // disabled there.
                this.DescriptionTextBox.Focus();
            }

            if (pMode == "EDIT")
            {
                this.TemplateStatusCheckBox.Enabled = true;
            }
            else
            {
                this.TemplateStatusCheckBox.Enabled = false;
            }
        }

        /// <summary>
        /// Loads a template as a new record named with " Copy" appended, so "Payroll" becomes
        /// "Payroll Copy". ADD state enables the name box, so the new name is checked for clashes
        /// on save. The text box is written as well as the object while list notifications are off.
        /// The copy starts enabled, as ADD shows it.
        /// </summary>
        public void DuplicateExisting(string fileName)
        {
            try
            {
                RecordState = "ADD";
                MasterTemplateNonFixedCollectionBindingSource.RaiseListChangedEvents = false;
                MasterTemplateNonFixedDetailCollectionDataGridView.DataSource = null;
                lstMaster.Clear();
                // LoadFromFile2 is used for its return value, the loaded template, which is what
                // goes into lstMaster.
                var objE =
                    new MasterTemplateNonFixed().LoadFromFile2(fileName);
                lstMaster.Add(objE);
                // The rename comes after the Add, on the object already in the list, so the
                // binding shows the new name once the template source is reset.
                objE.TemplateName = objE.TemplateName + " Copy";
                objE.TemplateStatus = true;

                TemplateNameTextBox.Text = objE.TemplateName;
                // Validate runs after the rename, so any rule messages match the new name.
                objE.Validate();

                MasterTemplateNonFixedCollectionBindingSource.RaiseListChangedEvents = true;
                MasterTemplateNonFixedCollectionBindingSource.ResetBindings(false);
                // The grid is rebound only after the template source is reset, so it picks up the
                // loaded detail rows.
                MasterTemplateNonFixedDetailCollectionDataGridView.DataSource = MasterTemplateNonFixedDetailCollectionBindingSource;
                ButtonState(_recordState);

            }
            catch (Exception ex)
            {
                 MyException.ZALVALIXExceptionManager.LogAndShowError("", "");
            }
        }

        public void EditExisting(string fileName)
        {
            try
            {
                // EDIT keeps the loaded name fixed, because the name box is disabled, so every
                // save of this record targets the same file name.
                RecordState = "EDIT";
                // The detail source is chained to the template source through DataMember, so both
                // are suspended while the list is refilled. The template source is reset first so
                // the grid rebinds to the new detail collection.
                MasterTemplateNonFixedCollectionBindingSource.RaiseListChangedEvents = false;
                MasterTemplateNonFixedDetailCollectionBindingSource.RaiseListChangedEvents = false;
                MasterTemplateNonFixedDetailCollectionDataGridView.DataSource = null;
                lstMaster.Clear();
                var objE =
                    new MasterTemplateNonFixed().LoadFromFile2(fileName);
                lstMaster.Add(objE);

                MasterTemplateNonFixedCollectionBindingSource.RaiseListChangedEvents = true;
                MasterTemplateNonFixedCollectionBindingSource.ResetBindings(false);

                MasterTemplateNonFixedDetailCollectionBindingSource.RaiseListChangedEvents = true;
                MasterTemplateNonFixedDetailCollectionBindingSource.ResetBindings(false);
                MasterTemplateNonFixedDetailCollectionDataGridView.DataSource = MasterTemplateNonFixedDetailCollectionBindingSource;
                // Validate runs once the sources are rebound, before ButtonState enables editing.
                objE.Validate();
                ButtonState(_recordState);
               
            }
            catch (Exception ex)
            {
                MyException.ZALVALIXExceptionManager.LogAndShowError("", "");
            }
        }

        public void ViewExisting(string fileName)
        {
            try
            {
                RecordState = "VIEW";
                // ButtonState runs before loading, so the grid is already read-only when the data
                // appears.
                ButtonState(_recordState);
                // Only the template source is suspended here. The detail source is reached through
                // its DataMember chain when the template source is reset.
                MasterTemplateNonFixedCollectionBindingSource.RaiseListChangedEvents = false;
                MasterTemplateNonFixedDetailCollectionDataGridView.DataSource = null;
                lstMaster.Clear();
                var objE = new MasterTemplateNonFixed().LoadFromFile2(fileName);
                lstMaster.Add(objE);
                // Validate runs even in VIEW, so the object's validation state is current before
                // the controls show it.
                objE.Validate();

                MasterTemplateNonFixedCollectionBindingSource.RaiseListChangedEvents = true;
                MasterTemplateNonFixedCollectionBindingSource.ResetBindings(false);
                MasterTemplateNonFixedDetailCollectionDataGridView.DataSource = MasterTemplateNonFixedDetailCollectionBindingSource;
            }
            catch (Exception ex)
            {
                MyException.ZALVALIXExceptionManager.LogAndShowError("", "");
            }
        }

        /// <summary>
        /// Starts a blank template as a draft with its status enabled. ButtonState checks the
        /// status box, and the object's value is also set afterwards.
        /// </summary>
        public void AddNew()
        {
            MasterTemplateNonFixed target;
            // A new template that is not loaded from any file. Its name stays empty until the user
            // types one.
            target = new MasterTemplateNonFixed();

            // IsDraft true routes Cancel's Yes to a draft save. When Save is pressed instead, it
            // also makes SaveCleanData pass the draft path.
            IsDraft = true;
            RecordState = "ADD";
            // Both sources are suspended while the list is refilled, as in EditExisting; Mono's
            // grid otherwise follows the position change into its new row and fails. The grid is
            // unbound meanwhile (here and in the other entry points), since Mono binds its columns
            // only when its DataSource is set.
            MasterTemplateNonFixedCollectionBindingSource.RaiseListChangedEvents = false;
            MasterTemplateNonFixedDetailCollectionBindingSource.RaiseListChangedEvents = false;
            MasterTemplateNonFixedDetailCollectionDataGridView.DataSource = null;
            lstMaster.Clear();
            lstMaster.Add(target);
            MasterTemplateNonFixedCollectionBindingSource.RaiseListChangedEvents = true;
            MasterTemplateNonFixedCollectionBindingSource.ResetBindings(false);
            MasterTemplateNonFixedDetailCollectionBindingSource.RaiseListChangedEvents = true;
            MasterTemplateNonFixedDetailCollectionBindingSource.ResetBindings(false);
            MasterTemplateNonFixedDetailCollectionDataGridView.DataSource = MasterTemplateNonFixedDetailCollectionBindingSource;
            ButtonState(_recordState);

            // Set directly on the object after the bindings are reset, so the object holds true
            // whatever the check box binding has pushed so far.
            target.TemplateStatus = true;
        }

        /// <summary>
        /// Runs Validate and saves only when IsSavable. The file goes to the final folder with
        /// IsDraft false, and when IsDraft is true the draft path is passed as the second argument.
        /// Returns false after showing the errors.
        /// </summary>
        private bool SaveCleanData(ref MasterTemplateNonFixed objE)
        {

            string templateFile = "";
            // Each flag records whether one required field name has been seen among the detail
            // rows.
            var isSettlementAccountNoFieldIncluded = false;
            var isCurrencyFieldIncluded = false;
            var isRemittanceAmountFieldIncluded = false;

            // Validate runs again here, so IsSavable reflects the values the caller committed with
            // ApplyEdit.
            objE.Validate();
            if (objE.IsSavable)
            {

                // Applies only to output format "GCMS", where the three field names must be
                // present, matched exactly and case-sensitively. Each flag latches once true, and
                // the loop stops when all three are found.
                if (objE.OutputFormat == "GCMS")
                {
                    // For example, with rows "Currency", "Remittance Amount", "Settlement Account
                    // No" the flags turn true on rows 1, 2 and 3 and the loop breaks after the
                    // third. A row named "currency" sets nothing, and the save is refused.
                    foreach (MasterTemplateNonFixedDetail detail in objE.MasterTemplateNonFixedDetailCollection)
                    {
                        if(!isSettlementAccountNoFieldIncluded)
                        {
                            isSettlementAccountNoFieldIncluded = detail.FieldName == "Settlement Account No";
                        }

                        if (!isCurrencyFieldIncluded)
                        {
                            isCurrencyFieldIncluded = detail.FieldName == "Currency";
                        }

                        if (!isRemittanceAmountFieldIncluded)
                        {
                            isRemittanceAmountFieldIncluded = detail.FieldName == "Remittance Amount";
                        }

                        if (isSettlementAccountNoFieldIncluded && isCurrencyFieldIncluded && isRemittanceAmountFieldIncluded)
                            break;
                    }

                    if (!isSettlementAccountNoFieldIncluded || !isCurrencyFieldIncluded || !isRemittanceAmountFieldIncluded)
                    {
                        MyException.ZALVALIXExceptionManager.LogAndShowError("Field Names Settlement Account No, Currency, Remittance Amount  should exist when output format is GCMS", "");
                        return false;
                    }
                    
                }

                if (IsDraft == true)
                {
                    templateFile = MasterTemplateModule.MasterTemplateViewDraftFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension;
                }

                // Save to MasterTemplatePath
                objE.IsDraft = false;
                objE.SaveToFile2(MasterTemplateModule.MasterTemplateViewFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension, templateFile);

                if (RecordState == "ADD")
                {
                    // These logs use the final-folder path, unlike the draft saves, which log the
                    // draft path.
                    HelperModule.Log_CreateMasterTemplate(frmLogin.GsUserName, MasterTemplateModule.MasterTemplateViewFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension, objE.IsDraft);
                }
                else if (RecordState == "EDIT")
                {
                    HelperModule.Log_ModifyMasterTemplate(frmLogin.GsUserName, MasterTemplateModule.MasterTemplateViewFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension, objE.IsDraft);
                }

                return true;
            }

            else
            {
                // Messages for the template and for its detail rows are shown together.
                MasterTemplateModule.ShowValidationErrors(objE, objE.MasterTemplateNonFixedDetailCollection);
                // After the message, error icons are refreshed on every bound control.
                ValidateAllControl(this);
                return false;


            }
        }

        /// <summary>
        /// Returns Yes when the data was saved. Returns No when it was discarded or nothing needed
        /// saving, including when no template is loaded. Returns Cancel when the user cancelled or
        /// a check or save failed.
        /// </summary>
        public DialogResult ProcessDataDirtyConfirmation()
        {
            // None never reaches the return. Each path below sets dr to No, to Cancel, or to the
            // answer from the prompt.
            DialogResult dr = DialogResult.None;
            string templateFile = "";
            var objE2 = (MasterTemplateNonFixed)MasterTemplateNonFixedCollectionBindingSource.Current;

            MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager).Assembly);

            if (objE2 != null)
            {
                if (objE2.IsDirty)
                {
                    // The default button is Cancel, so pressing Enter neither saves nor discards.
                    dr = MessageBox.Show("Data has been changed. Do you want to save the data?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                    if (dr == DialogResult.Yes)
                    {
                        // The same clash and character checks as btnDraft_Click run before
                        // anything is written. Each failure returns Cancel, so the editor stays
                        // open.
                        if (TemplateNameTextBox.Enabled)
                        {
                            if (System.IO.File.Exists(MasterTemplateModule.MasterTemplateViewFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension) ||
                                    System.IO.File.Exists(MasterTemplateModule.MasterTemplateViewDraftFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension))
                            {
                                global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Template Name already exists. Please use different Template Name.", "");
                                return DialogResult.Cancel;
                            }
                        }

                        isFound = TemplateNameTextBox.Text.IndexOfAny(new[] { '.', ';', '!', ',', '@', '#', '$', '%', '^', '&', '*', '+', '=', '/', '\\', '?', '\'', '|', ':', '<', '>', '`', '~', '\"' });
                        if (!HelperModule.IsNothingOrEmptyString(TemplateNameTextBox.Text))
                        {
                            if (isFound != -1)
                            {
                                global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError(string.Format(MsgReader.GetString("E01000010"), "Template Name"), "");
                                return DialogResult.Cancel;
                            }
                        }

                        if (HelperModule.IsNothingOrEmptyString(objE2.TemplateName))
                        {
                            global::SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError("Please fill in Template Name field.", "");
                            return DialogResult.Cancel;
                        }

                        // Here the name checks above read the text box and the object before this
                        // commit. The save below then writes the committed values.
                        objE2.ApplyEdit();

                        // A record started by AddNew is written back to the draft folder with only
                        // the name checks. Otherwise the full final save runs.
                        if (IsDraft)
                        {
                            templateFile = MasterTemplateModule.MasterTemplateViewFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension;
                            objE2.IsDraft = true;
                            // The second argument is empty here, as in btnDraft_Click when IsDraft
                            // is true.
                            objE2.SaveToFile2(MasterTemplateModule.MasterTemplateViewDraftFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension, "");
                            if (RecordState == "ADD")
                            {
                                // Here the log flag is the control's IsDraft, which is true on
                                // this branch.
                                HelperModule.Log_CreateMasterTemplate(frmLogin.GsUserName, MasterTemplateModule.MasterTemplateViewDraftFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension, IsDraft);
                            }
                            else if (RecordState == "EDIT")
                            {
                                HelperModule.Log_ModifyMasterTemplate(frmLogin.GsUserName, MasterTemplateModule.MasterTemplateViewDraftFolder + TemplateNameTextBox.Text + MasterTemplateModule.MasterTemplateFileExtension, IsDraft);
                            }
                        }
                        else
                        {
                            // SaveCleanData shows its own errors, and Cancel then keeps the editor
                            // open.
                            if (!SaveCleanData(ref objE2))
                            {
                                return DialogResult.Cancel;
                            }
                        }
                    }
                    else if (dr == DialogResult.No)
                    {
                        //Cancel edit
                        objE2.CancelEdit();
                    }
                    else
                    {
                    }
                }
                else
                {
                    dr = DialogResult.No;
                }
            }
            else
            {
                dr = DialogResult.No;
            }
            return dr;
        }

        /// <summary>
        /// Disposing components releases the binding sources and ErrorProvider1 created with it.
        /// base.Dispose takes care of the child controls.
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
        /// Builds the layout with the template and output setting groups across the top, the field
        /// grid with the up and down buttons in the middle, and the Edit, Save, Save as Draft and
        /// Cancel buttons docked at the bottom. The grid has a fixed column set with
        /// AutoGenerateColumns off. MapSeparator, CarriageReturn, Sequence and the created and
        /// modified columns are hidden. The OutputFormatCombo items added here are replaced once
        /// the load step sets its DataSource.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.OutputFormatLabel = new Label();
            this.EnclosureCharacterLabel = new Label();
            this.CustomerOutputExtensionLabel = new Label();
            this.TemplateNameLabel = new Label();
            this.DescriptionLabel = new Label();
            this.grpOutput = new GroupBox();
            this.OutputFormatCombo = new ComboBox();
            this.MasterTemplateNonFixedCollectionBindingSource = new BindingSource(this.components);
            this.EncryptCustomerOutputFileCheckBox = new CheckBox();
            this.EnclosureCharacterTextBox = new TextBox();
            this.CustomerOutputExtensionTextBox = new TextBox();
            this.grpTemplate = new GroupBox();
            this.TemplateNameTextBox = new TextBox();
            this.DescriptionTextBox = new TextBox();
            this.TemplateStatusCheckBox = new CheckBox();
            this.MasterTemplateFixedCollectionBindingSource = new BindingSource(this.components);
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.MasterTemplateNonFixedDetailCollectionDataGridView = new DataGridView();
            this.MasterTemplateNonFixedDetailCollectionBindingSource = new BindingSource(this.components);
            this.MasterTemplateListBindingSource = new BindingSource(this.components);
            this.pnlTop = new Panel();
            this.Panel1 = new Panel();
            this.pnlBottom = new Panel();
            this.btnModify = new Button();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.btnDraft = new Button();
            this.ErrorProvider1 = new ErrorProviderFixed(this.components);
            this.dgvbtnDelete = new DataGridViewButtonColumn();
            this.PositionDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.FieldNameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.DataTypeDataGridViewTextBoxColumn = new DataGridViewComboBoxColumn();
            this.DateFormatDataGridViewTextBoxColumn = new DataGridViewComboBoxColumn();
            this.DataLengthDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.MandatoryDataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
            this.DefaultValueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.DataSampleDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.MapSeparatorDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.CarriageReturn = new DataGridViewCheckBoxColumn();
            this.HeaderDataGridViewTextBoxColumn = new DataGridViewCheckBoxColumn();
            this.DetailDataGridViewTextBoxColumn = new DataGridViewComboBoxColumn();
            this.TrailerDataGridViewTextBoxColumn = new DataGridViewCheckBoxColumn();
            this.CreatedByDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.CreatedDateDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.ModifiedByDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.ModifiedDateDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.OriginalModifiedByDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.OriginalModifiedDateDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.SequenceDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.grpOutput.SuspendLayout();
            ((ISupportInitialize)this.MasterTemplateNonFixedCollectionBindingSource).BeginInit();
            this.grpTemplate.SuspendLayout();
            ((ISupportInitialize)this.MasterTemplateFixedCollectionBindingSource).BeginInit();
            ((ISupportInitialize)this.MasterTemplateNonFixedDetailCollectionDataGridView).BeginInit();
            ((ISupportInitialize)this.MasterTemplateNonFixedDetailCollectionBindingSource).BeginInit();
            ((ISupportInitialize)this.MasterTemplateListBindingSource).BeginInit();
            this.pnlTop.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((ISupportInitialize)this.ErrorProvider1).BeginInit();
            this.SuspendLayout();
            //
            // OutputFormatLabel
            //
            this.OutputFormatLabel.AutoSize = true;
            this.OutputFormatLabel.Location = new Point(6, 27);
            this.OutputFormatLabel.Name = "OutputFormatLabel";
            this.OutputFormatLabel.Size = new Size(78, 14);
            this.OutputFormatLabel.TabIndex = 4;
            this.OutputFormatLabel.Text = "Output Format:";
            //
            // EnclosureCharacterLabel
            //
            this.EnclosureCharacterLabel.AutoSize = true;
            this.EnclosureCharacterLabel.Location = new Point(6, 81);
            this.EnclosureCharacterLabel.Name = "EnclosureCharacterLabel";
            this.EnclosureCharacterLabel.Size = new Size(109, 14);
            this.EnclosureCharacterLabel.TabIndex = 6;
            this.EnclosureCharacterLabel.Text = "Enclosure Character:";
            //
            // CustomerOutputExtensionLabel
            //
            this.CustomerOutputExtensionLabel.AutoSize = true;
            this.CustomerOutputExtensionLabel.Location = new Point(6, 54);
            this.CustomerOutputExtensionLabel.Name = "CustomerOutputExtensionLabel";
            this.CustomerOutputExtensionLabel.Size = new Size(92, 14);
            this.CustomerOutputExtensionLabel.TabIndex = 5;
            this.CustomerOutputExtensionLabel.Text = "Output Extension:";
            //
            // TemplateNameLabel
            //
            this.TemplateNameLabel.AutoSize = true;
            this.TemplateNameLabel.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.TemplateNameLabel.Location = new Point(16, 27);
            this.TemplateNameLabel.Name = "TemplateNameLabel";
            this.TemplateNameLabel.Size = new Size(82, 14);
            this.TemplateNameLabel.TabIndex = 3;
            this.TemplateNameLabel.Text = "Template Name:";
            //
            // DescriptionLabel
            //
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new Point(16, 54);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new Size(64, 14);
            this.DescriptionLabel.TabIndex = 4;
            this.DescriptionLabel.Text = "Description:";
            //
            // grpOutput
            //
            this.grpOutput.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grpOutput.Controls.Add(this.OutputFormatCombo);
            this.grpOutput.Controls.Add(this.OutputFormatLabel);
            this.grpOutput.Controls.Add(this.EncryptCustomerOutputFileCheckBox);
            this.grpOutput.Controls.Add(this.EnclosureCharacterLabel);
            this.grpOutput.Controls.Add(this.EnclosureCharacterTextBox);
            this.grpOutput.Controls.Add(this.CustomerOutputExtensionLabel);
            this.grpOutput.Controls.Add(this.CustomerOutputExtensionTextBox);
            this.grpOutput.Location = new Point(662, 3);
            this.grpOutput.Name = "grpOutput";
            this.grpOutput.Size = new Size(494, 129);
            this.grpOutput.TabIndex = 1;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "Output Setting";
            //
            // OutputFormatCombo
            //
            this.OutputFormatCombo.DataBindings.Add(new Binding("SelectedValue", this.MasterTemplateNonFixedCollectionBindingSource, "OutputFormat", true));
            this.OutputFormatCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.OutputFormatCombo.FormattingEnabled = true;
            this.OutputFormatCombo.Items.AddRange(new object[] {
            "",
            "BULKVN",
            "CWS",
            "GCMS",
            "GCMSCreditData",
            "iFTS",
            "iFTS-2 Generic",
            "iFTS-2 SingleLine",
            "iFTS-2 MultiLine",
            "iRTMSCI",
            "iRTMSGC",
            "iRTMSGD",
            "iRTMSRM",
            "OiRTMSCI",
            "OiRTMSGC",
            "OiRTMSGD",
            "OiRTMSRM",
            "Mr.Omakase India"});
            this.OutputFormatCombo.Location = new Point(171, 20);
            this.OutputFormatCombo.Name = "OutputFormatCombo";
            this.OutputFormatCombo.Size = new Size(117, 22);
            this.OutputFormatCombo.TabIndex = 0;
            //
            // MasterTemplateNonFixedCollectionBindingSource
            //
            this.MasterTemplateNonFixedCollectionBindingSource.DataSource = typeof(MasterTemplateNonFixed);
            //
            // EncryptCustomerOutputFileCheckBox
            //
            this.EncryptCustomerOutputFileCheckBox.Checked = true;
            this.EncryptCustomerOutputFileCheckBox.CheckState = CheckState.Checked;
            this.EncryptCustomerOutputFileCheckBox.DataBindings.Add(new Binding("Checked", this.MasterTemplateNonFixedCollectionBindingSource, "EncryptCustomerOutputFile", true));
            this.EncryptCustomerOutputFileCheckBox.Location = new Point(171, 104);
            this.EncryptCustomerOutputFileCheckBox.Name = "EncryptCustomerOutputFileCheckBox";
            this.EncryptCustomerOutputFileCheckBox.Size = new Size(170, 20);
            this.EncryptCustomerOutputFileCheckBox.TabIndex = 5;
            this.EncryptCustomerOutputFileCheckBox.Text = "Encrypt Output File";
            //
            // EnclosureCharacterTextBox
            //
            this.EnclosureCharacterTextBox.DataBindings.Add(new Binding("Text", this.MasterTemplateNonFixedCollectionBindingSource, "EnclosureCharacter", true));
            this.EnclosureCharacterTextBox.Location = new Point(171, 75);
            this.EnclosureCharacterTextBox.Name = "EnclosureCharacterTextBox";
            this.EnclosureCharacterTextBox.Size = new Size(52, 20);
            this.EnclosureCharacterTextBox.TabIndex = 7;
            //
            // CustomerOutputExtensionTextBox
            //
            this.CustomerOutputExtensionTextBox.DataBindings.Add(new Binding("Text", this.MasterTemplateNonFixedCollectionBindingSource, "CustomerOutputExtension", true));
            this.CustomerOutputExtensionTextBox.Location = new Point(171, 48);
            this.CustomerOutputExtensionTextBox.Name = "CustomerOutputExtensionTextBox";
            this.CustomerOutputExtensionTextBox.Size = new Size(53, 20);
            this.CustomerOutputExtensionTextBox.TabIndex = 8;
            //
            // grpTemplate
            //
            this.grpTemplate.Controls.Add(this.TemplateNameTextBox);
            this.grpTemplate.Controls.Add(this.TemplateNameLabel);
            this.grpTemplate.Controls.Add(this.DescriptionLabel);
            this.grpTemplate.Controls.Add(this.DescriptionTextBox);
            this.grpTemplate.Controls.Add(this.TemplateStatusCheckBox);
            this.grpTemplate.Location = new Point(3, 3);
            this.grpTemplate.Name = "grpTemplate";
            this.grpTemplate.Size = new Size(653, 129);
            this.grpTemplate.TabIndex = 0;
            this.grpTemplate.TabStop = false;
            this.grpTemplate.Text = "Template Setting";
            //
            // TemplateNameTextBox
            //
            this.TemplateNameTextBox.DataBindings.Add(new Binding("Text", this.MasterTemplateNonFixedCollectionBindingSource, "TemplateName", true));
            this.TemplateNameTextBox.Location = new Point(106, 20);
            this.TemplateNameTextBox.Name = "TemplateNameTextBox";
            this.TemplateNameTextBox.Size = new Size(201, 20);
            this.TemplateNameTextBox.TabIndex = 0;
            //
            // DescriptionTextBox
            //
            this.DescriptionTextBox.DataBindings.Add(new Binding("Text", this.MasterTemplateNonFixedCollectionBindingSource, "Description", true));
            this.DescriptionTextBox.Location = new Point(106, 48);
            this.DescriptionTextBox.Name = "DescriptionTextBox";
            this.DescriptionTextBox.Size = new Size(517, 20);
            this.DescriptionTextBox.TabIndex = 0;
            //
            // TemplateStatusCheckBox
            //
            this.TemplateStatusCheckBox.DataBindings.Add(new Binding("Checked", this.MasterTemplateNonFixedCollectionBindingSource, "TemplateStatus", true));
            this.TemplateStatusCheckBox.Location = new Point(106, 74);
            this.TemplateStatusCheckBox.Name = "TemplateStatusCheckBox";
            this.TemplateStatusCheckBox.Size = new Size(201, 30);
            this.TemplateStatusCheckBox.TabIndex = 2;
            this.TemplateStatusCheckBox.Text = "Enabled";
            //
            // btnUp
            //
            this.btnUp.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnUp.Location = new Point(5, 3);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(25, 27);
            this.btnUp.TabIndex = 1;
            this.btnUp.Text = "▲";
            this.btnUp.UseVisualStyleBackColor = true;
            //
            // btnDown
            //
            this.btnDown.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnDown.Location = new Point(32, 3);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(25, 27);
            this.btnDown.TabIndex = 2;
            this.btnDown.Text = "▼";
            this.btnDown.UseVisualStyleBackColor = true;
            //
            // MasterTemplateNonFixedDetailCollectionDataGridView
            //
            this.MasterTemplateNonFixedDetailCollectionDataGridView.AllowUserToDeleteRows = false;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.Gainsboro;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.AutoGenerateColumns = false;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.ColumnHeadersHeight = 29;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.dgvbtnDelete,
            this.PositionDataGridViewTextBoxColumn,
            this.FieldNameDataGridViewTextBoxColumn,
            this.DataTypeDataGridViewTextBoxColumn,
            this.DateFormatDataGridViewTextBoxColumn,
            this.DataLengthDataGridViewTextBoxColumn,
            this.MandatoryDataGridViewCheckBoxColumn,
            this.DefaultValueDataGridViewTextBoxColumn,
            this.DataSampleDataGridViewTextBoxColumn,
            this.MapSeparatorDataGridViewTextBoxColumn,
            this.CarriageReturn,
            this.HeaderDataGridViewTextBoxColumn,
            this.DetailDataGridViewTextBoxColumn,
            this.TrailerDataGridViewTextBoxColumn,
            this.CreatedByDataGridViewTextBoxColumn,
            this.CreatedDateDataGridViewTextBoxColumn,
            this.ModifiedByDataGridViewTextBoxColumn,
            this.ModifiedDateDataGridViewTextBoxColumn,
            this.OriginalModifiedByDataGridViewTextBoxColumn,
            this.OriginalModifiedDateDataGridViewTextBoxColumn,
            this.SequenceDataGridViewTextBoxColumn});
            this.MasterTemplateNonFixedDetailCollectionDataGridView.DataSource = this.MasterTemplateNonFixedDetailCollectionBindingSource;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.Location = new Point(5, 33);
            this.MasterTemplateNonFixedDetailCollectionDataGridView.MultiSelect = false;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.Name = "MasterTemplateNonFixedDetailCollectionDataGridView";
            this.MasterTemplateNonFixedDetailCollectionDataGridView.RowHeadersVisible = false;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.RowHeadersWidth = 30;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.MasterTemplateNonFixedDetailCollectionDataGridView.Size = new Size(1151, 146);
            this.MasterTemplateNonFixedDetailCollectionDataGridView.TabIndex = 0;
            //
            // MasterTemplateNonFixedDetailCollectionBindingSource
            //
            // DataSource before DataMember: Mono drops a member that is set before its source.
            this.MasterTemplateNonFixedDetailCollectionBindingSource.DataSource = this.MasterTemplateNonFixedCollectionBindingSource;
            this.MasterTemplateNonFixedDetailCollectionBindingSource.DataMember = "MasterTemplateNonFixedDetailCollection";
            //
            // pnlTop
            //
            this.pnlTop.Controls.Add(this.grpOutput);
            this.pnlTop.Controls.Add(this.grpTemplate);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(1159, 141);
            this.pnlTop.TabIndex = 0;
            //
            // Panel1
            //
            this.Panel1.Controls.Add(this.btnDown);
            this.Panel1.Controls.Add(this.btnUp);
            this.Panel1.Controls.Add(this.MasterTemplateNonFixedDetailCollectionDataGridView);
            this.Panel1.Dock = DockStyle.Fill;
            this.Panel1.Location = new Point(0, 141);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(1159, 183);
            this.Panel1.TabIndex = 1;
            //
            // pnlBottom
            //
            this.pnlBottom.Controls.Add(this.btnModify);
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnDraft);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 324);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(1159, 48);
            this.pnlBottom.TabIndex = 2;
            //
            // btnModify
            //
            this.btnModify.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnModify.Location = new Point(5, 3);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new Size(87, 40);
            this.btnModify.TabIndex = 0;
            this.btnModify.Text = "&Edit";
            this.btnModify.UseVisualStyleBackColor = true;
            //
            // btnSave
            //
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSave.Location = new Point(98, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(87, 40);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCancel.Location = new Point(321, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(87, 40);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnDraft
            //
            this.btnDraft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDraft.Location = new Point(191, 3);
            this.btnDraft.Name = "btnDraft";
            this.btnDraft.Size = new Size(124, 40);
            this.btnDraft.TabIndex = 2;
            this.btnDraft.Text = "Save as &Draft";
            this.btnDraft.UseVisualStyleBackColor = true;
            //
            // ErrorProvider1
            //
            this.ErrorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.ErrorProvider1.ContainerControl = this;
            //
            // dgvbtnDelete
            //
            this.dgvbtnDelete.HeaderText = "X";
            this.dgvbtnDelete.MinimumWidth = 6;
            this.dgvbtnDelete.Name = "dgvbtnDelete";
            this.dgvbtnDelete.Text = "X";
            this.dgvbtnDelete.UseColumnTextForButtonValue = true;
            this.dgvbtnDelete.Width = 30;
            //
            // PositionDataGridViewTextBoxColumn
            //
            this.PositionDataGridViewTextBoxColumn.DataPropertyName = "Sequence";
            this.PositionDataGridViewTextBoxColumn.HeaderText = "Position";
            this.PositionDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.PositionDataGridViewTextBoxColumn.Name = "PositionDataGridViewTextBoxColumn";
            this.PositionDataGridViewTextBoxColumn.ReadOnly = true;
            this.PositionDataGridViewTextBoxColumn.Width = 50;
            //
            // FieldNameDataGridViewTextBoxColumn
            //
            this.FieldNameDataGridViewTextBoxColumn.DataPropertyName = "FieldName";
            this.FieldNameDataGridViewTextBoxColumn.HeaderText = "Field Name";
            this.FieldNameDataGridViewTextBoxColumn.MaxInputLength = 80;
            this.FieldNameDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.FieldNameDataGridViewTextBoxColumn.Name = "FieldNameDataGridViewTextBoxColumn";
            this.FieldNameDataGridViewTextBoxColumn.Width = 200;
            //
            // DataTypeDataGridViewTextBoxColumn
            //
            this.DataTypeDataGridViewTextBoxColumn.DataPropertyName = "DataType";
            this.DataTypeDataGridViewTextBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.DataTypeDataGridViewTextBoxColumn.HeaderText = "Data Type";
            this.DataTypeDataGridViewTextBoxColumn.Items.AddRange(new object[] {
            "",
            "DateTime",
            "Number",
            "Text"});
            this.DataTypeDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.DataTypeDataGridViewTextBoxColumn.Name = "DataTypeDataGridViewTextBoxColumn";
            this.DataTypeDataGridViewTextBoxColumn.Resizable = DataGridViewTriState.True;
            this.DataTypeDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.DataTypeDataGridViewTextBoxColumn.Width = 125;
            //
            // DateFormatDataGridViewTextBoxColumn
            //
            this.DateFormatDataGridViewTextBoxColumn.DataPropertyName = "DateFormat";
            this.DateFormatDataGridViewTextBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.DateFormatDataGridViewTextBoxColumn.HeaderText = "Date Format";
            this.DateFormatDataGridViewTextBoxColumn.Items.AddRange(new object[] {
            "",
            "DDMMYY",
            "DDMMMYY",
            "DDMMYYYY",
            "DD-MM-YYYY",
            "DDMMMYYYY",
            "MMDDYY",
            "MMMDDYY",
            "MMDDYYYY",
            "MMMDDYYYY",
            "YYMMDD",
            "YYYYDDMM",
            "YYYYMMDD",
            "YYYY/MM/DD",
            "DD/MM/YYYY",
            "D/M/YYYY",
            "MM/DD/YYYY",
            "YYYY/M/D"});
            this.DateFormatDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.DateFormatDataGridViewTextBoxColumn.Name = "DateFormatDataGridViewTextBoxColumn";
            this.DateFormatDataGridViewTextBoxColumn.Resizable = DataGridViewTriState.True;
            this.DateFormatDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.DateFormatDataGridViewTextBoxColumn.Width = 125;
            //
            // DataLengthDataGridViewTextBoxColumn
            //
            this.DataLengthDataGridViewTextBoxColumn.DataPropertyName = "DataLength";
            this.DataLengthDataGridViewTextBoxColumn.HeaderText = "Data Length";
            this.DataLengthDataGridViewTextBoxColumn.MaxInputLength = 5;
            this.DataLengthDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.DataLengthDataGridViewTextBoxColumn.Name = "DataLengthDataGridViewTextBoxColumn";
            this.DataLengthDataGridViewTextBoxColumn.Width = 125;
            //
            // MandatoryDataGridViewCheckBoxColumn
            //
            this.MandatoryDataGridViewCheckBoxColumn.DataPropertyName = "Mandatory";
            this.MandatoryDataGridViewCheckBoxColumn.HeaderText = "Mandatory";
            this.MandatoryDataGridViewCheckBoxColumn.MinimumWidth = 6;
            this.MandatoryDataGridViewCheckBoxColumn.Name = "MandatoryDataGridViewCheckBoxColumn";
            this.MandatoryDataGridViewCheckBoxColumn.Width = 125;
            //
            // DefaultValueDataGridViewTextBoxColumn
            //
            this.DefaultValueDataGridViewTextBoxColumn.DataPropertyName = "DefaultValue";
            this.DefaultValueDataGridViewTextBoxColumn.HeaderText = "Default Value";
            this.DefaultValueDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.DefaultValueDataGridViewTextBoxColumn.Name = "DefaultValueDataGridViewTextBoxColumn";
            this.DefaultValueDataGridViewTextBoxColumn.Width = 175;
            //
            // DataSampleDataGridViewTextBoxColumn
            //
            this.DataSampleDataGridViewTextBoxColumn.DataPropertyName = "DataSample";
            this.DataSampleDataGridViewTextBoxColumn.HeaderText = "Data Sample";
            this.DataSampleDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.DataSampleDataGridViewTextBoxColumn.Name = "DataSampleDataGridViewTextBoxColumn";
            this.DataSampleDataGridViewTextBoxColumn.Width = 175;
            //
            // MapSeparatorDataGridViewTextBoxColumn
            //
            this.MapSeparatorDataGridViewTextBoxColumn.DataPropertyName = "MapSeparator";
            this.MapSeparatorDataGridViewTextBoxColumn.HeaderText = "Map Separator";
            this.MapSeparatorDataGridViewTextBoxColumn.MaxInputLength = 1;
            this.MapSeparatorDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.MapSeparatorDataGridViewTextBoxColumn.Name = "MapSeparatorDataGridViewTextBoxColumn";
            this.MapSeparatorDataGridViewTextBoxColumn.Visible = false;
            this.MapSeparatorDataGridViewTextBoxColumn.Width = 125;
            //
            // CarriageReturn
            //
            this.CarriageReturn.DataPropertyName = "CarriageReturn";
            this.CarriageReturn.HeaderText = "Carriage Return As Map Separator";
            this.CarriageReturn.MinimumWidth = 6;
            this.CarriageReturn.Name = "CarriageReturn";
            this.CarriageReturn.Visible = false;
            this.CarriageReturn.Width = 200;
            //
            // HeaderDataGridViewTextBoxColumn
            //
            this.HeaderDataGridViewTextBoxColumn.DataPropertyName = "Header";
            this.HeaderDataGridViewTextBoxColumn.HeaderText = "Header";
            this.HeaderDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.HeaderDataGridViewTextBoxColumn.Name = "HeaderDataGridViewTextBoxColumn";
            this.HeaderDataGridViewTextBoxColumn.Resizable = DataGridViewTriState.True;
            this.HeaderDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.HeaderDataGridViewTextBoxColumn.Width = 125;
            //
            // DetailDataGridViewTextBoxColumn
            //
            this.DetailDataGridViewTextBoxColumn.DataPropertyName = "Detail";
            this.DetailDataGridViewTextBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.DetailDataGridViewTextBoxColumn.HeaderText = "Detail";
            this.DetailDataGridViewTextBoxColumn.Items.AddRange(new object[] {
            "",
            "Yes",
            "No",
            "Transaction",
            "Advice",
            "Payment",
            "WHT",
            "Invoice"});
            this.DetailDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.DetailDataGridViewTextBoxColumn.Name = "DetailDataGridViewTextBoxColumn";
            this.DetailDataGridViewTextBoxColumn.Resizable = DataGridViewTriState.True;
            this.DetailDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.DetailDataGridViewTextBoxColumn.Width = 125;
            //
            // TrailerDataGridViewTextBoxColumn
            //
            this.TrailerDataGridViewTextBoxColumn.DataPropertyName = "Trailer";
            this.TrailerDataGridViewTextBoxColumn.HeaderText = "Trailer";
            this.TrailerDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.TrailerDataGridViewTextBoxColumn.Name = "TrailerDataGridViewTextBoxColumn";
            this.TrailerDataGridViewTextBoxColumn.Resizable = DataGridViewTriState.True;
            this.TrailerDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.TrailerDataGridViewTextBoxColumn.Width = 125;
            //
            // CreatedByDataGridViewTextBoxColumn
            //
            this.CreatedByDataGridViewTextBoxColumn.DataPropertyName = "CreatedBy";
            this.CreatedByDataGridViewTextBoxColumn.HeaderText = "CreatedBy";
            this.CreatedByDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.CreatedByDataGridViewTextBoxColumn.Name = "CreatedByDataGridViewTextBoxColumn";
            this.CreatedByDataGridViewTextBoxColumn.ReadOnly = true;
            this.CreatedByDataGridViewTextBoxColumn.Visible = false;
            this.CreatedByDataGridViewTextBoxColumn.Width = 125;
            //
            // CreatedDateDataGridViewTextBoxColumn
            //
            this.CreatedDateDataGridViewTextBoxColumn.DataPropertyName = "CreatedDate";
            this.CreatedDateDataGridViewTextBoxColumn.HeaderText = "CreatedDate";
            this.CreatedDateDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.CreatedDateDataGridViewTextBoxColumn.Name = "CreatedDateDataGridViewTextBoxColumn";
            this.CreatedDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.CreatedDateDataGridViewTextBoxColumn.Visible = false;
            this.CreatedDateDataGridViewTextBoxColumn.Width = 125;
            //
            // ModifiedByDataGridViewTextBoxColumn
            //
            this.ModifiedByDataGridViewTextBoxColumn.DataPropertyName = "ModifiedBy";
            this.ModifiedByDataGridViewTextBoxColumn.HeaderText = "ModifiedBy";
            this.ModifiedByDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.ModifiedByDataGridViewTextBoxColumn.Name = "ModifiedByDataGridViewTextBoxColumn";
            this.ModifiedByDataGridViewTextBoxColumn.ReadOnly = true;
            this.ModifiedByDataGridViewTextBoxColumn.Visible = false;
            this.ModifiedByDataGridViewTextBoxColumn.Width = 125;
            //
            // ModifiedDateDataGridViewTextBoxColumn
            //
            this.ModifiedDateDataGridViewTextBoxColumn.DataPropertyName = "ModifiedDate";
            this.ModifiedDateDataGridViewTextBoxColumn.HeaderText = "ModifiedDate";
            this.ModifiedDateDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.ModifiedDateDataGridViewTextBoxColumn.Name = "ModifiedDateDataGridViewTextBoxColumn";
            this.ModifiedDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.ModifiedDateDataGridViewTextBoxColumn.Visible = false;
            this.ModifiedDateDataGridViewTextBoxColumn.Width = 125;
            //
            // OriginalModifiedByDataGridViewTextBoxColumn
            //
            this.OriginalModifiedByDataGridViewTextBoxColumn.DataPropertyName = "OriginalModifiedBy";
            this.OriginalModifiedByDataGridViewTextBoxColumn.HeaderText = "OriginalModifiedBy";
            this.OriginalModifiedByDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.OriginalModifiedByDataGridViewTextBoxColumn.Name = "OriginalModifiedByDataGridViewTextBoxColumn";
            this.OriginalModifiedByDataGridViewTextBoxColumn.ReadOnly = true;
            this.OriginalModifiedByDataGridViewTextBoxColumn.Visible = false;
            this.OriginalModifiedByDataGridViewTextBoxColumn.Width = 125;
            //
            // OriginalModifiedDateDataGridViewTextBoxColumn
            //
            this.OriginalModifiedDateDataGridViewTextBoxColumn.DataPropertyName = "OriginalModifiedDate";
            this.OriginalModifiedDateDataGridViewTextBoxColumn.HeaderText = "OriginalModifiedDate";
            this.OriginalModifiedDateDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.OriginalModifiedDateDataGridViewTextBoxColumn.Name = "OriginalModifiedDateDataGridViewTextBoxColumn";
            this.OriginalModifiedDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.OriginalModifiedDateDataGridViewTextBoxColumn.Visible = false;
            this.OriginalModifiedDateDataGridViewTextBoxColumn.Width = 125;
            //
            // SequenceDataGridViewTextBoxColumn
            //
            this.SequenceDataGridViewTextBoxColumn.DataPropertyName = "Sequence";
            this.SequenceDataGridViewTextBoxColumn.HeaderText = "Sequence";
            this.SequenceDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.SequenceDataGridViewTextBoxColumn.Name = "SequenceDataGridViewTextBoxColumn";
            this.SequenceDataGridViewTextBoxColumn.ReadOnly = true;
            this.SequenceDataGridViewTextBoxColumn.Visible = false;
            this.SequenceDataGridViewTextBoxColumn.Width = 125;
            //
            // ucMasterTemplateNonFixedDetail
            //
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucMasterTemplateNonFixedDetail";
            this.Size = new Size(1159, 372);
            this.grpOutput.ResumeLayout(false);
            this.grpOutput.PerformLayout();
            ((ISupportInitialize)this.MasterTemplateNonFixedCollectionBindingSource).EndInit();
            this.grpTemplate.ResumeLayout(false);
            this.grpTemplate.PerformLayout();
            ((ISupportInitialize)this.MasterTemplateFixedCollectionBindingSource).EndInit();
            ((ISupportInitialize)this.MasterTemplateNonFixedDetailCollectionDataGridView).EndInit();
            ((ISupportInitialize)this.MasterTemplateNonFixedDetailCollectionBindingSource).EndInit();
            ((ISupportInitialize)this.MasterTemplateListBindingSource).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            ((ISupportInitialize)this.ErrorProvider1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
