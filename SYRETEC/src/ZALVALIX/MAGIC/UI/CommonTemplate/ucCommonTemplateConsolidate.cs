/*
 * Gathers group-by and reference field choices, plus payment and summing options, in two grids and
 * applies them to a BaseFileFormat preview. The preview then regenerates consolidated rows, which
 * are shown on the open frmPreview form. ConsolidateData must run first: it binds _preview, fills
 * both combo columns from the preview's field lists, sets captions for the output format and seeds
 * default group-by rows. The Consolidate button then reads the grids, copies the options onto
 * _preview, calls GenerateConsolidatedData, and refreshes the preview grid and record count. A
 * button cell in either grid removes its row after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    /// <summary>
    /// This panel collects the group-by and reference fields and the payment and summing options,
    /// then applies them to the preview's data.
    /// </summary>
    public class ucCommonTemplateConsolidate : UserControl
    {
        /// <summary>
        /// Set only by ConsolidateData and read by DoConsolidate, so ConsolidateData must run
        /// before the Consolidate button is pressed.
        /// </summary>
        private BaseFileFormat _preview;
        /// <summary>
        /// Data source of the group-by combo column, with one string column "Fields". It is
        /// replaced by a new table on every ConsolidateData call.
        /// </summary>
        private DataTable _groupByFields;
        /// <summary>
        /// Data source of the reference combo column, built the same way as _groupByFields and also
        /// rebuilt on each ConsolidateData call.
        /// </summary>
        private DataTable _referenceFields;
        /// <summary>
        /// Shared by DoConsolidate for its visibility check, for refreshing the preview grid and
        /// record label, and for showing the form.
        /// </summary>
        private frmPreview _frmPreview;


        /// <summary>
        /// Message texts are read from the resources of the assembly that holds
        /// ZALVALIXExceptionManager.
        /// </summary>
        private static System.Resources.ResourceManager MsgReader = new(
        		"SYRETEC.Properties.Resources",
        		typeof(ZALVALIXExceptionManager).Assembly);


        public ucCommonTemplateConsolidate()
        {
            // Must run first, because the grids used on the next lines are created inside it.
            InitializeComponent();
            HelperModule.AddRowsThroughNewRow(dgvGroupBy);
            HelperModule.AddRowsThroughNewRow(dgvReferenceFields);
            // The lookup by form name happens once, at construction. The preview form must already
            // be open when this control is created.
            _frmPreview = (frmPreview)Application.OpenForms["frmPreview"];
        }

        /// <summary>
        /// DoConsolidate's true or false result is ignored here.
        /// </summary>
        private void btnConsolidate_Click(object sender, EventArgs e)
        {
            DoConsolidate();
        }

        /// <summary>
        /// This binds the control to a preview and resets its payment option to "+". It sets the
        /// captions for the output format, fills both field pickers from the preview, and adds
        /// format-specific default grouping rows. It always returns true.
        /// </summary>
        public bool ConsolidateData(MasterTemplateList _objMasterTemplateList, ICommonTemplate _objDataModel, BaseFileFormat _objPreview)
        {
            _preview = _objPreview;
            // The preview is marked consolidated as soon as it is bound, before the user presses
            // Consolidate.
            _preview.IsConsolidated = true;
            // This matches the positive radio button that Load checks. DoConsolidate later
            // overwrites it from the radio buttons.
            _preview.PaymentOption = "+";
            // IRTMS formats sum remittance amounts and IFTS-2 formats sum gross amounts. Other
            // formats hide the option.
            switch (_objMasterTemplateList.OutputFormat.Trim().ToUpper())
            {
                // The format is trimmed and upper-cased before matching, so " irtmsci" matches
                // this case.
                case "IRTMSCI":
                case "IRTMSGC":
                case "IRTMSGD":
                case "IRTMSRM":
                case "OIRTMSCI":
                case "OIRTMSGC":
                case "OIRTMSGD":
                case "OIRTMSRM":
                    AdviceRecordGroupBox.Text = "Advice Record";
                    chkSumUpRemittanceAmount.Text = "Sum up Remittance Amount";
                    AdviceRecordGroupBox.Visible = true;
                    break;
                case "IFTS-2 SINGLELINE":
                case "IFTS-2 MULTILINE":
                    AdviceRecordGroupBox.Text = "Payment Record";
                    chkSumUpRemittanceAmount.Text = "Sum up Gross Amount";
                    AdviceRecordGroupBox.Visible = true;
                    break;
                default:
                    // Any other format, including GCMS, FTI and VPS, hides the sum option.
                    AdviceRecordGroupBox.Visible = false;
                    break;
            }

            // A new table on each call means the combo lists only the current preview's fields,
            // and earlier items are dropped.
            _groupByFields = new DataTable();
            _groupByFields.Columns.Add("Fields", typeof(string));

            // Items appear in the combo in the order the preview lists them.
            foreach (string field in _preview.GroupByFields)
            {
                _groupByFields.Rows.Add(field);
            }

            // DisplayMember and ValueMember are both "Fields", so a chosen cell's value is the
            // field name itself, which DoConsolidate reads with ToString.
            dgvGroupByCellFieldCombo.DataSource = _groupByFields;
            dgvGroupByCellFieldCombo.DisplayMember = "Fields";
            dgvGroupByCellFieldCombo.ValueMember = "Fields";


            _referenceFields = new DataTable();
            _referenceFields.Columns.Add("Fields", typeof(string));

            foreach (string field in _preview.ReferenceFields)
            {
                _referenceFields.Rows.Add(field);
            }

            dgvReferenceCellFieldCombo.DataSource = _referenceFields;
            dgvReferenceCellFieldCombo.DisplayMember = "Fields";
            dgvReferenceCellFieldCombo.ValueMember = "Fields";
            // Mono gives a column's DataSource to its cell template only, so the new rows, made
            // before, are made again from it to offer the fields.
            foreach (DataGridView grid in new[] { dgvGroupBy, dgvReferenceFields })
            {
                grid.AllowUserToAddRows = false;
                grid.AllowUserToAddRows = true;
            }


            // This is an exact match on the trimmed, upper-cased format name.
            if (_objMasterTemplateList.OutputFormat.Trim().ToUpper() == "VPS")
            {
                // Add Default Group by if user not adding
                if (dgvGroupBy.Rows.Count == 1)
                {
                    // A row count of 1 means only the new-row placeholder is present, so defaults
                    // are added only when the user chose nothing. This also keeps repeated calls
                    // from stacking them.
                    dgvGroupBy.Rows.Add("X", "VenCode");
                    // Each row supplies the button text and the field name for the grid's two
                    // columns. DoConsolidate passes these rows on in the order they are added
                    // here.
                    dgvGroupBy.Rows.Add("X", "VenName1");
                    dgvGroupBy.Rows.Add("X", "VenName2");
                    dgvGroupBy.Rows.Add("X", "VenAdd1");
                    dgvGroupBy.Rows.Add("X", "VenAdd2");
                    dgvGroupBy.Rows.Add("X", "VenAdd3");
                    dgvGroupBy.Rows.Add("X", "VenAdd4");
                }
            }

            // The format name is compared upper-cased on both sides, so case in the master
            // template does not matter.
            if (_objMasterTemplateList.OutputFormat.Trim().ToUpper() == "Mr.Omakase India II".ToUpper())
            {
                // Add Default Group by if user not adding
                if (dgvGroupBy.Rows.Count == 1)
                {
                    // Ten default rows are added for this format, in this order, only when the
                    // grid holds just its placeholder row.
                    dgvGroupBy.Rows.Add("X", "Transaction Type");
                    dgvGroupBy.Rows.Add("X", "Beneficiary Bank Branch IFSC code");
                    dgvGroupBy.Rows.Add("X", "Beneficiary Bank Name");
                    dgvGroupBy.Rows.Add("X", "Beneficiary Branch Name");
                    dgvGroupBy.Rows.Add("X", "Beneficiary A/C No.");
                    dgvGroupBy.Rows.Add("X", "Beneficiary Name");
                    dgvGroupBy.Rows.Add("X", "Payee Name-1");
                    dgvGroupBy.Rows.Add("X", "Payee Name-2");
                    dgvGroupBy.Rows.Add("X", "Applicant E-Mail Address");
                    dgvGroupBy.Rows.Add("X", "Mailing Name");
                }
            }


            // These formats do not overlap the VPS and India checks above, so at most one default
            // set is added.
            switch (_objMasterTemplateList.OutputFormat.Trim().ToUpper())
            {
                // IRTMS and IFTS-2 formats fall in both switches, so they get the sum option
                // caption from the first switch and this default row.
                case "GCMS":
                case "GCMSPLUS":
                case "IRTMSCI":
                case "IRTMSGC":
                case "IRTMSGD":
                case "IRTMSRM":
                case "OIRTMSCI":
                case "OIRTMSGC":
                case "OIRTMSGD":
                case "OIRTMSRM":
                case "IFTS-2 SINGLELINE":
                case "IFTS-2 MULTILINE":
                case "FTI":
                case "AUTODEBIT":
                case "AUTOCHEQUE":
                case "CARROTINVOICE":
                    // Add Default Group by if user not adding
                    if (dgvGroupBy.Rows.Count == 1)
                    {
                        // Only this single Add is guarded. The row-count check above means it is
                        // attempted once per empty grid.
                        try
                        {
                            // This value must be one of the combo column's items, which come from
                            // _preview.GroupByFields. A failure here is rethrown as a template
                            // setup message.
                            dgvGroupBy.Rows.Add("X", "Consolidate Field");
                        }
                        catch (Exception)
                        {
                            // The original exception is replaced, so its message is lost. The
                            // caller of ConsolidateData receives this text instead.
                            throw new Exception("Error on Mapping(CopyMapping) : \r\nCommon Template or Master Template used is not compatible with this version. Please check the followings:\r\n1.) Ensure the program version is later than 3.13.\r\n2.) Ensure the 'Consolidate Field' field is defined in master template.\r\n3.) Ensure the 'Consolidate Field' is listed at the end of bank fields list in Common template mapping.");
                        }
                    }

                    break;
            }

            // Every path that does not throw ends here.
            return true;
        }

        /// <summary>
        /// Returns false only when the preview form is hidden. It returns true otherwise, even when
        /// consolidation failed and an error was shown.
        /// </summary>
        private bool DoConsolidate()
        {
            // This returns false without consolidating while the preview form is hidden.
            if (!_frmPreview.Visible)
                return false; // dont do anything..as still preview is not
            // The preview is raised before any work is done, so it is in front when the grid
            // refreshes.
            _frmPreview.BringToFront();
            // The three lists are built fresh on each click, so rows deleted since the last click
            // no longer count.
            List<string> GroupByFields = new List<string>();
            List<string> ReferenceFields = new List<string>();
            List<string> ReferenceFieldTexts = new List<string>();

            // These local aliases refer to the same grid objects as the fields.
            DataGridView dataGridViewGroupBy = dgvGroupBy;
            DataGridView datagridViewReferenceFields = dgvReferenceFields;


            try
            {
                #region Group By Fields

                // The grid still allows adding rows, so its last row is the empty new-row
                // placeholder; stopping at RowCount - 2 leaves it out. Rows with no field chosen
                // are skipped as well.
                for (int i = 0; i <= dataGridViewGroupBy.RowCount - 2; i++)
                {
                    // For example, rows A, (blank), B plus the placeholder give RowCount 4. The
                    // loop runs i = 0..2 and yields [A, B].
                    if (dataGridViewGroupBy[1, i].Value != null)
                    {
                        GroupByFields.Add(dataGridViewGroupBy[1, i].Value.ToString());

                    }
                }

                #endregion

                #region Reference Fields

                // Uses the same upper bound as the group-by loop, leaving out the placeholder row.
                for (int i = 0; i <= datagridViewReferenceFields.RowCount - 2; i++)
                {

                    // A reference row counts only when its field is chosen, and its append text is
                    // dropped with it. ReferenceFieldTexts stays index-aligned with
                    // ReferenceFields, with "" for a blank text. Rows ("Ref:", A), (blank, B),
                    // ("x", none) give fields [A, B] and texts ["Ref:", ""].
                    if (datagridViewReferenceFields[2, i].Value != null)
                    {
                        if (datagridViewReferenceFields[1, i].Value == null)
                        {
                            ReferenceFieldTexts.Add("");
                        }
                        else
                        {
                            ReferenceFieldTexts.Add(datagridViewReferenceFields[1, i].Value.ToString());
                        }
                        ReferenceFields.Add(datagridViewReferenceFields[2, i].Value.ToString());
                    }

                }

                #endregion

                // These options are copied onto _preview before GenerateConsolidatedData runs.
                _preview.IsConsolidated = true;
                // Both radio buttons sit in one group box, so at most one of these flags is true.
                // Load checks the positive one.
                _preview.IsNegativePaymentOption = rdoNegativePaymentOption.Checked;
                _preview.IsPositivePaymentOption = rdoPositivePaymentOption.Checked;
                // The checkbox state is copied even when AdviceRecordGroupBox is hidden for this
                // format.
                _preview.IsCheckedSumAmount = this.chkSumUpRemittanceAmount.Checked;
                // List-change events stay off while the data is regenerated. ResetBindings then
                // refreshes the grid once.
                _frmPreview.UcCommonTemplatePreview1._previewDataBindingSource.RaiseListChangedEvents = false; // Bind to avoid flickering
                // The three lists are passed in grid order. The reference field and text lists
                // have equal lengths.
                _preview.GenerateConsolidatedData(GroupByFields, ReferenceFields, ReferenceFieldTexts);
                _frmPreview.UcCommonTemplatePreview1._previewDataBindingSource.RaiseListChangedEvents = true; // Bind to avoid flickering
                // Passing false tells bound controls that the list values changed but its schema
                // did not.
                _frmPreview.UcCommonTemplatePreview1._previewDataBindingSource.ResetBindings(false);

                _frmPreview.UcCommonTemplatePreview1.PrepareGridForDisplay();

                // The record count is read after regeneration, so it reflects the current
                // grouping.
                _frmPreview.UcCommonTemplatePreview1.labelValueConsolidatedRecords.Text =
                    _preview.ConsolidatedRecords.ToString();

                // Calling Show on an already visible form has no further effect.
                _frmPreview.Show();

            }
            catch (Exception ex)
            {
                // After the error is shown, the method carries on to set PaymentOption and return
                // true.
                ZALVALIXExceptionManager.LogAndShowError("Error on consolidating data", ex.Message);
            }

            // This is outside the try, so PaymentOption follows the radio buttons whether or not
            // consolidation succeeded.
            _preview.PaymentOption = (rdoPositivePaymentOption.Checked == true) ? "+" : "-";

            // Always returns true once past the visibility check.
            return true;
        }

        /// <summary>
        /// Handles clicks on the group-by grid's button column (index 0). Header clicks and clicks
        /// on other columns are ignored.
        /// </summary>
        private void dgvGroupBy_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridViewGroupBy = dgvGroupBy;
            try
            {
                // Return if header or valud is null
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                    return;
                // The cell is looked up by column name, so it still works if the user reorders
                // columns.
                if (dataGridViewGroupBy.Rows[e.RowIndex].Cells["dgvGroupByCellDeleteBtn"].Value == null)
                    return;


                // The row number is shown 1-based, so row index 0 appears as 1. No is the default
                // button, so pressing Enter keeps the row.
                if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Field", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Removing the uncommitted new row throws, and the catch below shows that
                    // message.
                    dataGridViewGroupBy.Rows.RemoveAt(e.RowIndex);
                }

            }
            catch (Exception ex)
            {
                // Any exception from the lookup or the removal ends up in this stop box.
                MessageBox.Show(ex.Message, "Consolidate Transaction", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Works like the group-by handler but on the reference grid, where column 0 is also the
        /// button column.
        /// </summary>
        private void dgvReferenceFields_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView datagridView = dgvReferenceFields;
            try
            {
                // Return if header or valud is null
                if (e.RowIndex == -1 || e.ColumnIndex != 0)
                    return;
                if (datagridView.Rows[e.RowIndex].Cells["dgvReferenceCellDeleteBtn"].Value == null)
                    return;

                // Uses the same resource message E10000045, formatted with "Field" and the 1-based
                // row number.
                if (MessageBox.Show(string.Format(MsgReader.GetString("E10000045"), "Field", e.RowIndex + 1), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    datagridView.Rows.RemoveAt(e.RowIndex);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Consolidate Transaction", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Puts the control back in its starting state each time it loads.
        /// </summary>
        private void ucCommonTemplateConsolidate_Load(object sender, EventArgs e)
        {
            // Load runs when the control is first shown. If ConsolidateData ran before that, the
            // advice box visibility it chose is reset here.
            AdviceRecordGroupBox.Visible = false;
            // Checking the positive option clears the negative one, because both share
            // groupBoxPaymentOptions.
            rdoPositivePaymentOption.Checked = true;
        }

        /// <summary>
        /// Stays null unless components are added to it. Dispose checks for null before disposing
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base class
        /// release the controls.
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
        /// The order of columns added here sets the indices DoConsolidate reads. In the group-by
        /// grid, 0 is the button and 1 is the field. In the reference grid, 0 is the button, 1 is
        /// the append text and 2 is the field.
        /// </summary>
        private void InitializeComponent()
        {
            this.DataGridView1 = new System.Windows.Forms.DataGridView();
            this.Button1 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.Button3 = new System.Windows.Forms.Button();
            this.Button4 = new System.Windows.Forms.Button();
            this.Button5 = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.btnConsolidate = new System.Windows.Forms.Button();
            this.groupBoxConsolidate = new System.Windows.Forms.GroupBox();
            this.panelMain = new System.Windows.Forms.Panel();
            this.groupBoxGroupBy = new System.Windows.Forms.GroupBox();
            this.dgvGroupBy = new System.Windows.Forms.DataGridView();
            this.dgvGroupByCellDeleteBtn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgvGroupByCellFieldCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.groupBoxReferenceFields = new System.Windows.Forms.GroupBox();
            this.dgvReferenceFields = new System.Windows.Forms.DataGridView();
            this.dgvReferenceCellDeleteBtn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgvReferenceCellAppendFieldText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvReferenceCellFieldCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.groupBoxPaymentOptions = new System.Windows.Forms.GroupBox();
            this.rdoNegativePaymentOption = new System.Windows.Forms.RadioButton();
            this.rdoPositivePaymentOption = new System.Windows.Forms.RadioButton();
            this.AdviceRecordGroupBox = new System.Windows.Forms.GroupBox();
            this.chkSumUpRemittanceAmount = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).BeginInit();
            this.groupBoxConsolidate.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.groupBoxGroupBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupBy)).BeginInit();
            this.groupBoxReferenceFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReferenceFields)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.groupBoxPaymentOptions.SuspendLayout();
            this.AdviceRecordGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // DataGridView1
            // 
            this.DataGridView1.AllowUserToAddRows = false;
            this.DataGridView1.AllowUserToDeleteRows = false;
            this.DataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView1.Location = new System.Drawing.Point(3, 3);
            this.DataGridView1.Name = "DataGridView1";
            this.DataGridView1.ReadOnly = true;
            this.DataGridView1.RowHeadersWidth = 51;
            this.DataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView1.Size = new System.Drawing.Size(742, 401);
            this.DataGridView1.TabIndex = 3;
            // 
            // Button1
            // 
            this.Button1.Location = new System.Drawing.Point(377, 6);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(87, 28);
            this.Button1.TabIndex = 4;
            this.Button1.Text = "C&lose";
            this.Button1.UseVisualStyleBackColor = true;
            // 
            // Button2
            // 
            this.Button2.Location = new System.Drawing.Point(5, 6);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(87, 28);
            this.Button2.TabIndex = 0;
            this.Button2.Text = "&New";
            this.Button2.UseVisualStyleBackColor = true;
            // 
            // Button3
            // 
            this.Button3.Location = new System.Drawing.Point(284, 6);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(87, 28);
            this.Button3.TabIndex = 3;
            this.Button3.Text = "&Duplicate";
            this.Button3.UseVisualStyleBackColor = true;
            // 
            // Button4
            // 
            this.Button4.Location = new System.Drawing.Point(98, 6);
            this.Button4.Name = "Button4";
            this.Button4.Size = new System.Drawing.Size(87, 28);
            this.Button4.TabIndex = 1;
            this.Button4.Text = "&View";
            this.Button4.UseVisualStyleBackColor = true;
            // 
            // Button5
            // 
            this.Button5.Location = new System.Drawing.Point(191, 6);
            this.Button5.Name = "Button5";
            this.Button5.Size = new System.Drawing.Size(87, 28);
            this.Button5.TabIndex = 2;
            this.Button5.Text = "&Edit";
            this.Button5.UseVisualStyleBackColor = true;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(13, 9);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(47, 13);
            this.Label3.TabIndex = 0;
            this.Label3.Text = "Filter By:";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(13, 33);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(132, 13);
            this.Label4.TabIndex = 1;
            this.Label4.Text = "Common Template Name :";
            // 
            // TextBox1
            // 
            this.TextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox1.Location = new System.Drawing.Point(175, 30);
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.Size = new System.Drawing.Size(340, 23);
            this.TextBox1.TabIndex = 2;
            // 
            // btnConsolidate
            // 
            this.btnConsolidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConsolidate.Location = new System.Drawing.Point(11, 77);
            this.btnConsolidate.Name = "btnConsolidate";
            this.btnConsolidate.Size = new System.Drawing.Size(103, 37);
            this.btnConsolidate.TabIndex = 3;
            this.btnConsolidate.Text = "Consoli&date";
            this.btnConsolidate.UseVisualStyleBackColor = true;
            this.btnConsolidate.Click += new System.EventHandler(this.btnConsolidate_Click);
            // 
            // groupBoxConsolidate
            // 
            this.groupBoxConsolidate.Controls.Add(this.panelMain);
            this.groupBoxConsolidate.Controls.Add(this.panelBottom);
            this.groupBoxConsolidate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConsolidate.Location = new System.Drawing.Point(3, 3);
            this.groupBoxConsolidate.Name = "groupBoxConsolidate";
            this.groupBoxConsolidate.Size = new System.Drawing.Size(864, 340);
            this.groupBoxConsolidate.TabIndex = 4;
            this.groupBoxConsolidate.TabStop = false;
            this.groupBoxConsolidate.Text = "Consolidate";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.groupBoxGroupBy);
            this.panelMain.Controls.Add(this.groupBoxReferenceFields);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(3, 16);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(858, 199);
            this.panelMain.TabIndex = 9;
            // 
            // groupBoxGroupBy
            // 
            this.groupBoxGroupBy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxGroupBy.Controls.Add(this.dgvGroupBy);
            this.groupBoxGroupBy.Location = new System.Drawing.Point(11, 8);
            this.groupBoxGroupBy.Name = "groupBoxGroupBy";
            this.groupBoxGroupBy.Size = new System.Drawing.Size(375, 181);
            this.groupBoxGroupBy.TabIndex = 5;
            this.groupBoxGroupBy.TabStop = false;
            this.groupBoxGroupBy.Text = "Group By";
            // 
            // dgvGroupBy
            // 
            this.dgvGroupBy.AllowUserToDeleteRows = false;
            this.dgvGroupBy.AllowUserToOrderColumns = true;
            this.dgvGroupBy.AllowUserToResizeColumns = false;
            this.dgvGroupBy.AllowUserToResizeRows = false;
            this.dgvGroupBy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvGroupBy.ColumnHeadersHeight = 29;
            this.dgvGroupBy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvGroupBy.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvGroupByCellDeleteBtn,
            this.dgvGroupByCellFieldCombo});
            this.dgvGroupBy.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvGroupBy.Location = new System.Drawing.Point(5, 19);
            this.dgvGroupBy.MultiSelect = false;
            this.dgvGroupBy.Name = "dgvGroupBy";
            this.dgvGroupBy.RowHeadersVisible = false;
            this.dgvGroupBy.RowHeadersWidth = 51;
            this.dgvGroupBy.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvGroupBy.Size = new System.Drawing.Size(365, 156);
            this.dgvGroupBy.TabIndex = 0;
            this.dgvGroupBy.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroupBy_CellContentClick);
            // 
            // dgvGroupByCellDeleteBtn
            // 
            this.dgvGroupByCellDeleteBtn.HeaderText = "X";
            this.dgvGroupByCellDeleteBtn.MinimumWidth = 6;
            this.dgvGroupByCellDeleteBtn.Name = "dgvGroupByCellDeleteBtn";
            this.dgvGroupByCellDeleteBtn.Text = "X";
            this.dgvGroupByCellDeleteBtn.UseColumnTextForButtonValue = true;
            this.dgvGroupByCellDeleteBtn.Width = 25;
            // 
            // dgvGroupByCellFieldCombo
            // 
            this.dgvGroupByCellFieldCombo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvGroupByCellFieldCombo.HeaderText = "Group By";
            this.dgvGroupByCellFieldCombo.MinimumWidth = 6;
            this.dgvGroupByCellFieldCombo.Name = "dgvGroupByCellFieldCombo";
            // 
            // groupBoxReferenceFields
            // 
            this.groupBoxReferenceFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxReferenceFields.Controls.Add(this.dgvReferenceFields);
            this.groupBoxReferenceFields.Location = new System.Drawing.Point(419, 8);
            this.groupBoxReferenceFields.Name = "groupBoxReferenceFields";
            this.groupBoxReferenceFields.Size = new System.Drawing.Size(422, 181);
            this.groupBoxReferenceFields.TabIndex = 6;
            this.groupBoxReferenceFields.TabStop = false;
            this.groupBoxReferenceFields.Text = "Reference Fields";
            // 
            // dgvReferenceFields
            // 
            this.dgvReferenceFields.AllowUserToDeleteRows = false;
            this.dgvReferenceFields.AllowUserToOrderColumns = true;
            this.dgvReferenceFields.AllowUserToResizeColumns = false;
            this.dgvReferenceFields.AllowUserToResizeRows = false;
            this.dgvReferenceFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvReferenceFields.ColumnHeadersHeight = 29;
            this.dgvReferenceFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReferenceFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvReferenceCellDeleteBtn,
            this.dgvReferenceCellAppendFieldText,
            this.dgvReferenceCellFieldCombo});
            this.dgvReferenceFields.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvReferenceFields.Location = new System.Drawing.Point(5, 19);
            this.dgvReferenceFields.MultiSelect = false;
            this.dgvReferenceFields.Name = "dgvReferenceFields";
            this.dgvReferenceFields.RowHeadersVisible = false;
            this.dgvReferenceFields.RowHeadersWidth = 51;
            this.dgvReferenceFields.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvReferenceFields.Size = new System.Drawing.Size(411, 156);
            this.dgvReferenceFields.TabIndex = 1;
            this.dgvReferenceFields.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReferenceFields_CellContentClick);
            // 
            // dgvReferenceCellDeleteBtn
            // 
            this.dgvReferenceCellDeleteBtn.HeaderText = "X";
            this.dgvReferenceCellDeleteBtn.MinimumWidth = 6;
            this.dgvReferenceCellDeleteBtn.Name = "dgvReferenceCellDeleteBtn";
            this.dgvReferenceCellDeleteBtn.Text = "X";
            this.dgvReferenceCellDeleteBtn.UseColumnTextForButtonValue = true;
            this.dgvReferenceCellDeleteBtn.Width = 25;
            // 
            // dgvReferenceCellAppendFieldText
            // 
            this.dgvReferenceCellAppendFieldText.HeaderText = "Append Field";
            this.dgvReferenceCellAppendFieldText.MinimumWidth = 6;
            this.dgvReferenceCellAppendFieldText.Name = "dgvReferenceCellAppendFieldText";
            this.dgvReferenceCellAppendFieldText.Width = 125;
            // 
            // dgvReferenceCellFieldCombo
            // 
            this.dgvReferenceCellFieldCombo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvReferenceCellFieldCombo.HeaderText = "Reference Fields";
            this.dgvReferenceCellFieldCombo.MinimumWidth = 6;
            this.dgvReferenceCellFieldCombo.Name = "dgvReferenceCellFieldCombo";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.groupBoxPaymentOptions);
            this.panelBottom.Controls.Add(this.btnConsolidate);
            this.panelBottom.Controls.Add(this.AdviceRecordGroupBox);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(3, 215);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(858, 122);
            this.panelBottom.TabIndex = 10;
            // 
            // groupBoxPaymentOptions
            // 
            this.groupBoxPaymentOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxPaymentOptions.Controls.Add(this.rdoNegativePaymentOption);
            this.groupBoxPaymentOptions.Controls.Add(this.rdoPositivePaymentOption);
            this.groupBoxPaymentOptions.Location = new System.Drawing.Point(11, 8);
            this.groupBoxPaymentOptions.Name = "groupBoxPaymentOptions";
            this.groupBoxPaymentOptions.Size = new System.Drawing.Size(370, 57);
            this.groupBoxPaymentOptions.TabIndex = 8;
            this.groupBoxPaymentOptions.TabStop = false;
            this.groupBoxPaymentOptions.Text = "Payment Options";
            this.groupBoxPaymentOptions.Visible = false;
            // 
            // rdoNegativePaymentOption
            // 
            this.rdoNegativePaymentOption.AutoSize = true;
            this.rdoNegativePaymentOption.Location = new System.Drawing.Point(193, 27);
            this.rdoNegativePaymentOption.Name = "rdoNegativePaymentOption";
            this.rdoNegativePaymentOption.Size = new System.Drawing.Size(134, 18);
            this.rdoNegativePaymentOption.TabIndex = 1;
            this.rdoNegativePaymentOption.TabStop = true;
            this.rdoNegativePaymentOption.Text = "-ve as Payment Option";
            this.rdoNegativePaymentOption.UseVisualStyleBackColor = true;
            // 
            // rdoPositivePaymentOption
            // 
            this.rdoPositivePaymentOption.AutoSize = true;
            this.rdoPositivePaymentOption.Location = new System.Drawing.Point(9, 27);
            this.rdoPositivePaymentOption.Name = "rdoPositivePaymentOption";
            this.rdoPositivePaymentOption.Size = new System.Drawing.Size(136, 18);
            this.rdoPositivePaymentOption.TabIndex = 0;
            this.rdoPositivePaymentOption.TabStop = true;
            this.rdoPositivePaymentOption.Text = "+ve as Payment Option";
            this.rdoPositivePaymentOption.UseVisualStyleBackColor = true;
            // 
            // AdviceRecordGroupBox
            // 
            this.AdviceRecordGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AdviceRecordGroupBox.Controls.Add(this.chkSumUpRemittanceAmount);
            this.AdviceRecordGroupBox.Location = new System.Drawing.Point(419, 8);
            this.AdviceRecordGroupBox.Name = "AdviceRecordGroupBox";
            this.AdviceRecordGroupBox.Size = new System.Drawing.Size(416, 57);
            this.AdviceRecordGroupBox.TabIndex = 7;
            this.AdviceRecordGroupBox.TabStop = false;
            this.AdviceRecordGroupBox.Text = "Advice Record";
            this.AdviceRecordGroupBox.Visible = false;
            // 
            // chkSumUpRemittanceAmount
            // 
            this.chkSumUpRemittanceAmount.AutoSize = true;
            this.chkSumUpRemittanceAmount.Location = new System.Drawing.Point(13, 27);
            this.chkSumUpRemittanceAmount.Name = "chkSumUpRemittanceAmount";
            this.chkSumUpRemittanceAmount.Size = new System.Drawing.Size(157, 18);
            this.chkSumUpRemittanceAmount.TabIndex = 0;
            this.chkSumUpRemittanceAmount.Text = "Sum up Remittance Amount";
            this.chkSumUpRemittanceAmount.UseVisualStyleBackColor = true;
            // 
            // ucCommonTemplateConsolidate
            // 
            this.Controls.Add(this.groupBoxConsolidate);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucCommonTemplateConsolidate";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(870, 346);
            this.Load += new System.EventHandler(this.ucCommonTemplateConsolidate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).EndInit();
            this.groupBoxConsolidate.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.groupBoxGroupBy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupBy)).EndInit();
            this.groupBoxReferenceFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReferenceFields)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.groupBoxPaymentOptions.ResumeLayout(false);
            this.groupBoxPaymentOptions.PerformLayout();
            this.AdviceRecordGroupBox.ResumeLayout(false);
            this.AdviceRecordGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView DataGridView1;
        private System.Windows.Forms.Button Button1;
        private System.Windows.Forms.Button Button2;
        private System.Windows.Forms.Button Button3;
        private System.Windows.Forms.Button Button4;
        private System.Windows.Forms.Button Button5;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.TextBox TextBox1;
        private System.Windows.Forms.Button btnConsolidate;
        private System.Windows.Forms.GroupBox groupBoxConsolidate;
        private System.Windows.Forms.GroupBox groupBoxGroupBy;
        /// <summary>
        /// The designer hides this box, and no code in this class makes it visible, so the radios
        /// keep the value Load sets unless it is changed elsewhere.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxPaymentOptions;
        /// <summary>
        /// ConsolidateData sets its caption and visibility for the output format. Load hides it
        /// again.
        /// </summary>
        private System.Windows.Forms.GroupBox AdviceRecordGroupBox;
        private System.Windows.Forms.GroupBox groupBoxReferenceFields;
        private System.Windows.Forms.RadioButton rdoNegativePaymentOption;
        private System.Windows.Forms.RadioButton rdoPositivePaymentOption;
        /// <summary>
        /// Its caption changes with the format, but its Checked value always goes to
        /// IsCheckedSumAmount.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSumUpRemittanceAmount;
        /// <summary>
        /// Rows are added by code in ConsolidateData as well as by the user. Its last row is the
        /// new-row placeholder.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvGroupBy;
        private System.Windows.Forms.DataGridView dgvReferenceFields;
        private System.Windows.Forms.DataGridViewButtonColumn dgvReferenceCellDeleteBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvReferenceCellAppendFieldText;
        /// <summary>
        /// Gets _referenceFields as its data source in ConsolidateData. Until then it offers no
        /// items.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvReferenceCellFieldCombo;
        private System.Windows.Forms.DataGridViewButtonColumn dgvGroupByCellDeleteBtn;
        /// <summary>
        /// Gets _groupByFields as its data source in ConsolidateData. The default rows there must
        /// use field names that this list offers.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvGroupByCellFieldCombo;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelMain;
    }
}
