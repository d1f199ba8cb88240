using System.Drawing;
using System.Windows.Forms;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate
{
    partial class ucMasterTemplateFixedView
    {
        private System.ComponentModel.IContainer components = null;

        private TabControl TabControl1;
        private TabPage tpList;
        private Label FilterByLabel;
        private Button btnDuplicate;
        private Button btnClose;
        private Button btnEdit;
        private Button btnAdd;
        private Label TemplateNameLabel;
        private TextBox FilterTextBox;
        private TabPage TabPage1;
        private Button btnDuplicateDraft;
        private Button btnEditDraft;
        private Label FilterByDraftLabel;
        private Label TemplateNameDraftLabel;
        private TextBox FilterDraftTextBox;
        private ErrorProvider ErrorProvider1;
        private DataGridView MasterTemplateListDataGridView;
        private DataGridView MasterTemplateFixedDraftDataGridView;
        private BindingSource MasterTemplateFixedDraftBindingSource;
        private Button btnView;
        private DataGridViewCheckBoxColumn DraftDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn DataGridViewCheckBoxColumn3;
        private Button btnViewDraft;
        private Button btnCloseDraft;
        private Button btnAddDraft;
        private BindingSource MasterTemplateFixedBindingSource;
        private Button btnFilter;
        private Button btnFilterDraft;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn2;
        private DataGridViewCheckBoxColumn DataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn3;
        private DataGridViewCheckBoxColumn DataGridViewCheckBoxColumn2;
        private DataGridViewTextBoxColumn TemplateNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn DescriptionDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn TemplateStatusDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn OutputFormatDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn EncryptCustomerOutputFileDataGridViewCheckBoxColumn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TabControl1 = new TabControl();
            this.tpList = new TabPage();
            this.btnFilter = new Button();
            this.btnView = new Button();
            this.MasterTemplateListDataGridView = new DataGridView();
            this.MasterTemplateFixedBindingSource = new BindingSource(this.components);
            this.btnDuplicate = new Button();
            this.FilterByLabel = new Label();
            this.btnClose = new Button();
            this.btnEdit = new Button();
            this.TemplateNameLabel = new Label();
            this.btnAdd = new Button();
            this.FilterTextBox = new TextBox();
            this.TabPage1 = new TabPage();
            this.btnFilterDraft = new Button();
            this.btnViewDraft = new Button();
            this.btnCloseDraft = new Button();
            this.btnAddDraft = new Button();
            this.MasterTemplateFixedDraftDataGridView = new DataGridView();
            this.MasterTemplateFixedDraftBindingSource = new BindingSource(this.components);
            this.btnDuplicateDraft = new Button();
            this.btnEditDraft = new Button();
            this.FilterByDraftLabel = new Label();
            this.TemplateNameDraftLabel = new Label();
            this.FilterDraftTextBox = new TextBox();
            this.ErrorProvider1 = new ErrorProvider(this.components);
            this.TemplateNameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.DescriptionDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.TemplateStatusDataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
            this.OutputFormatDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.EncryptCustomerOutputFileDataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
            this.DraftDataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
            this.DataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.DataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
            this.DataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.DataGridViewCheckBoxColumn2 = new DataGridViewCheckBoxColumn();
            this.DataGridViewCheckBoxColumn3 = new DataGridViewCheckBoxColumn();
            this.TabControl1.SuspendLayout();
            this.tpList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.MasterTemplateListDataGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.MasterTemplateFixedBindingSource).BeginInit();
            this.TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.MasterTemplateFixedDraftDataGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.MasterTemplateFixedDraftBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ErrorProvider1).BeginInit();
            this.SuspendLayout();

            // TabControl1
            this.TabControl1.Controls.Add(this.tpList);
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Dock = DockStyle.Fill;
            this.TabControl1.Font = new Font("Arial", 8.25F);
            this.TabControl1.Location = new Point(0, 0);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new Size(1161, 630);
            this.TabControl1.TabIndex = 0;

            // tpList
            this.tpList.AutoScroll = true;
            this.tpList.Controls.Add(this.btnFilter);
            this.tpList.Controls.Add(this.btnView);
            this.tpList.Controls.Add(this.MasterTemplateListDataGridView);
            this.tpList.Controls.Add(this.btnDuplicate);
            this.tpList.Controls.Add(this.FilterByLabel);
            this.tpList.Controls.Add(this.btnClose);
            this.tpList.Controls.Add(this.btnEdit);
            this.tpList.Controls.Add(this.TemplateNameLabel);
            this.tpList.Controls.Add(this.btnAdd);
            this.tpList.Controls.Add(this.FilterTextBox);
            this.tpList.Location = new Point(4, 23);
            this.tpList.Name = "tpList";
            this.tpList.Padding = new Padding(3);
            this.tpList.Size = new Size(1153, 603);
            this.tpList.TabIndex = 0;
            this.tpList.Text = "View";
            this.tpList.UseVisualStyleBackColor = true;

            // btnFilter
            this.btnFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnFilter.Location = new Point(900, 36);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(87, 29);
            this.btnFilter.TabIndex = 1;
            this.btnFilter.Text = "Filter";
            this.btnFilter.UseVisualStyleBackColor = true;

            // btnView
            this.btnView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnView.Location = new Point(97, 555);
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(87, 40);
            this.btnView.TabIndex = 3;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;

            // MasterTemplateListDataGridView
            this.MasterTemplateListDataGridView.AllowUserToAddRows = false;
            this.MasterTemplateListDataGridView.AllowUserToDeleteRows = false;
            this.MasterTemplateListDataGridView.AllowUserToResizeRows = false;
            this.MasterTemplateListDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.MasterTemplateListDataGridView.AutoGenerateColumns = false;
            this.MasterTemplateListDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.MasterTemplateListDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.TemplateNameDataGridViewTextBoxColumn,
            this.DescriptionDataGridViewTextBoxColumn,
            this.TemplateStatusDataGridViewCheckBoxColumn,
            this.OutputFormatDataGridViewTextBoxColumn,
            this.EncryptCustomerOutputFileDataGridViewCheckBoxColumn,
            this.DraftDataGridViewCheckBoxColumn});
            this.MasterTemplateListDataGridView.DataSource = this.MasterTemplateFixedBindingSource;
            this.MasterTemplateListDataGridView.Location = new Point(3, 86);
            this.MasterTemplateListDataGridView.Name = "MasterTemplateListDataGridView";
            this.MasterTemplateListDataGridView.ReadOnly = true;
            this.MasterTemplateListDataGridView.RowHeadersVisible = false;
            this.MasterTemplateListDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MasterTemplateListDataGridView.Size = new Size(1144, 462);
            this.MasterTemplateListDataGridView.TabIndex = 1;

            // btnDuplicate
            this.btnDuplicate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDuplicate.Location = new Point(283, 555);
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.Size = new Size(87, 40);
            this.btnDuplicate.TabIndex = 5;
            this.btnDuplicate.Text = "Dupli&cate";
            this.btnDuplicate.UseVisualStyleBackColor = true;

            // FilterByLabel
            this.FilterByLabel.AutoSize = true;
            this.FilterByLabel.Location = new Point(15, 17);
            this.FilterByLabel.Name = "FilterByLabel";
            this.FilterByLabel.Size = new Size(46, 14);
            this.FilterByLabel.TabIndex = 7;
            this.FilterByLabel.Text = "Filter By";

            // btnClose
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnClose.Location = new Point(376, 555);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(87, 40);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;

            // btnEdit
            this.btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnEdit.Location = new Point(190, 555);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(87, 40);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Text = "E&dit";
            this.btnEdit.UseVisualStyleBackColor = true;

            // TemplateNameLabel
            this.TemplateNameLabel.AutoSize = true;
            this.TemplateNameLabel.Location = new Point(15, 43);
            this.TemplateNameLabel.Name = "TemplateNameLabel";
            this.TemplateNameLabel.Size = new Size(82, 14);
            this.TemplateNameLabel.TabIndex = 8;
            this.TemplateNameLabel.Text = "Template Name:";

            // btnAdd
            this.btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAdd.Location = new Point(4, 555);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(87, 40);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "&New ";
            this.btnAdd.UseVisualStyleBackColor = true;

            // FilterTextBox
            this.FilterTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.FilterTextBox.Location = new Point(153, 39);
            this.FilterTextBox.MaxLength = 100;
            this.FilterTextBox.Name = "FilterTextBox";
            this.FilterTextBox.Size = new Size(741, 20);
            this.FilterTextBox.TabIndex = 0;

            // TabPage1
            this.TabPage1.AutoScroll = true;
            this.TabPage1.Controls.Add(this.btnFilterDraft);
            this.TabPage1.Controls.Add(this.btnViewDraft);
            this.TabPage1.Controls.Add(this.btnCloseDraft);
            this.TabPage1.Controls.Add(this.btnAddDraft);
            this.TabPage1.Controls.Add(this.MasterTemplateFixedDraftDataGridView);
            this.TabPage1.Controls.Add(this.btnDuplicateDraft);
            this.TabPage1.Controls.Add(this.btnEditDraft);
            this.TabPage1.Controls.Add(this.FilterByDraftLabel);
            this.TabPage1.Controls.Add(this.TemplateNameDraftLabel);
            this.TabPage1.Controls.Add(this.FilterDraftTextBox);
            this.TabPage1.Location = new Point(4, 23);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new Size(1153, 603);
            this.TabPage1.TabIndex = 2;
            this.TabPage1.Text = "View Draft";
            this.TabPage1.UseVisualStyleBackColor = true;

            // btnFilterDraft
            this.btnFilterDraft.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnFilterDraft.Location = new Point(900, 36);
            this.btnFilterDraft.Name = "btnFilterDraft";
            this.btnFilterDraft.Size = new Size(87, 29);
            this.btnFilterDraft.TabIndex = 1;
            this.btnFilterDraft.Text = "Filter";
            this.btnFilterDraft.UseVisualStyleBackColor = true;

            // btnViewDraft
            this.btnViewDraft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnViewDraft.Location = new Point(97, 554);
            this.btnViewDraft.Name = "btnViewDraft";
            this.btnViewDraft.Size = new Size(87, 40);
            this.btnViewDraft.TabIndex = 3;
            this.btnViewDraft.Text = "&View";
            this.btnViewDraft.UseVisualStyleBackColor = true;

            // btnCloseDraft
            this.btnCloseDraft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCloseDraft.Location = new Point(376, 554);
            this.btnCloseDraft.Name = "btnCloseDraft";
            this.btnCloseDraft.Size = new Size(87, 40);
            this.btnCloseDraft.TabIndex = 6;
            this.btnCloseDraft.Text = "Close";
            this.btnCloseDraft.UseVisualStyleBackColor = true;

            // btnAddDraft
            this.btnAddDraft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAddDraft.Location = new Point(4, 554);
            this.btnAddDraft.Name = "btnAddDraft";
            this.btnAddDraft.Size = new Size(87, 40);
            this.btnAddDraft.TabIndex = 2;
            this.btnAddDraft.Text = "&New ";
            this.btnAddDraft.UseVisualStyleBackColor = true;

            // MasterTemplateFixedDraftDataGridView
            this.MasterTemplateFixedDraftDataGridView.AllowUserToAddRows = false;
            this.MasterTemplateFixedDraftDataGridView.AllowUserToDeleteRows = false;
            this.MasterTemplateFixedDraftDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.MasterTemplateFixedDraftDataGridView.AutoGenerateColumns = false;
            this.MasterTemplateFixedDraftDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.MasterTemplateFixedDraftDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.DataGridViewTextBoxColumn1,
            this.DataGridViewTextBoxColumn2,
            this.DataGridViewCheckBoxColumn1,
            this.DataGridViewTextBoxColumn3,
            this.DataGridViewCheckBoxColumn2,
            this.DataGridViewCheckBoxColumn3});
            this.MasterTemplateFixedDraftDataGridView.DataSource = this.MasterTemplateFixedDraftBindingSource;
            this.MasterTemplateFixedDraftDataGridView.Location = new Point(3, 86);
            this.MasterTemplateFixedDraftDataGridView.Name = "MasterTemplateFixedDraftDataGridView";
            this.MasterTemplateFixedDraftDataGridView.ReadOnly = true;
            this.MasterTemplateFixedDraftDataGridView.RowHeadersVisible = false;
            this.MasterTemplateFixedDraftDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MasterTemplateFixedDraftDataGridView.Size = new Size(1144, 461);
            this.MasterTemplateFixedDraftDataGridView.TabIndex = 1;

            // btnDuplicateDraft
            this.btnDuplicateDraft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDuplicateDraft.Location = new Point(283, 554);
            this.btnDuplicateDraft.Name = "btnDuplicateDraft";
            this.btnDuplicateDraft.Size = new Size(87, 40);
            this.btnDuplicateDraft.TabIndex = 5;
            this.btnDuplicateDraft.Text = "Dupli&cate";
            this.btnDuplicateDraft.UseVisualStyleBackColor = true;

            // btnEditDraft
            this.btnEditDraft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnEditDraft.Location = new Point(190, 554);
            this.btnEditDraft.Name = "btnEditDraft";
            this.btnEditDraft.Size = new Size(87, 40);
            this.btnEditDraft.TabIndex = 4;
            this.btnEditDraft.Text = "E&dit";
            this.btnEditDraft.UseVisualStyleBackColor = true;

            // FilterByDraftLabel
            this.FilterByDraftLabel.AutoSize = true;
            this.FilterByDraftLabel.Location = new Point(15, 17);
            this.FilterByDraftLabel.Name = "FilterByDraftLabel";
            this.FilterByDraftLabel.Size = new Size(46, 14);
            this.FilterByDraftLabel.TabIndex = 7;
            this.FilterByDraftLabel.Text = "Filter By";

            // TemplateNameDraftLabel
            this.TemplateNameDraftLabel.AutoSize = true;
            this.TemplateNameDraftLabel.Location = new Point(15, 43);
            this.TemplateNameDraftLabel.Name = "TemplateNameDraftLabel";
            this.TemplateNameDraftLabel.Size = new Size(82, 14);
            this.TemplateNameDraftLabel.TabIndex = 8;
            this.TemplateNameDraftLabel.Text = "Template Name:";

            // FilterDraftTextBox
            this.FilterDraftTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.FilterDraftTextBox.Location = new Point(153, 39);
            this.FilterDraftTextBox.MaxLength = 100;
            this.FilterDraftTextBox.Name = "FilterDraftTextBox";
            this.FilterDraftTextBox.Size = new Size(741, 20);
            this.FilterDraftTextBox.TabIndex = 0;

            // TemplateNameDataGridViewTextBoxColumn
            this.TemplateNameDataGridViewTextBoxColumn.DataPropertyName = "TemplateName";
            this.TemplateNameDataGridViewTextBoxColumn.HeaderText = "Template Name";
            this.TemplateNameDataGridViewTextBoxColumn.Name = "TemplateNameDataGridViewTextBoxColumn";
            this.TemplateNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.TemplateNameDataGridViewTextBoxColumn.Width = 200;

            // DescriptionDataGridViewTextBoxColumn
            this.DescriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
            this.DescriptionDataGridViewTextBoxColumn.HeaderText = "Description";
            this.DescriptionDataGridViewTextBoxColumn.Name = "DescriptionDataGridViewTextBoxColumn";
            this.DescriptionDataGridViewTextBoxColumn.ReadOnly = true;
            this.DescriptionDataGridViewTextBoxColumn.Width = 400;

            // TemplateStatusDataGridViewCheckBoxColumn
            this.TemplateStatusDataGridViewCheckBoxColumn.DataPropertyName = "TemplateStatus";
            this.TemplateStatusDataGridViewCheckBoxColumn.HeaderText = "Enabled";
            this.TemplateStatusDataGridViewCheckBoxColumn.Name = "TemplateStatusDataGridViewCheckBoxColumn";
            this.TemplateStatusDataGridViewCheckBoxColumn.ReadOnly = true;
            this.TemplateStatusDataGridViewCheckBoxColumn.Width = 80;

            // OutputFormatDataGridViewTextBoxColumn
            this.OutputFormatDataGridViewTextBoxColumn.DataPropertyName = "OutputFormat";
            this.OutputFormatDataGridViewTextBoxColumn.HeaderText = "Output Format";
            this.OutputFormatDataGridViewTextBoxColumn.Name = "OutputFormatDataGridViewTextBoxColumn";
            this.OutputFormatDataGridViewTextBoxColumn.ReadOnly = true;
            this.OutputFormatDataGridViewTextBoxColumn.Width = 150;

            // EncryptCustomerOutputFileDataGridViewCheckBoxColumn
            this.EncryptCustomerOutputFileDataGridViewCheckBoxColumn.DataPropertyName = "EncryptCustomerOutputFile";
            this.EncryptCustomerOutputFileDataGridViewCheckBoxColumn.HeaderText = "Encrypt Output File";
            this.EncryptCustomerOutputFileDataGridViewCheckBoxColumn.Name = "EncryptCustomerOutputFileDataGridViewCheckBoxColumn";
            this.EncryptCustomerOutputFileDataGridViewCheckBoxColumn.ReadOnly = true;
            this.EncryptCustomerOutputFileDataGridViewCheckBoxColumn.Width = 120;

            // DraftDataGridViewCheckBoxColumn
            this.DraftDataGridViewCheckBoxColumn.DataPropertyName = "IsDraft";
            this.DraftDataGridViewCheckBoxColumn.HeaderText = "Draft";
            this.DraftDataGridViewCheckBoxColumn.Name = "DraftDataGridViewCheckBoxColumn";
            this.DraftDataGridViewCheckBoxColumn.ReadOnly = true;
            this.DraftDataGridViewCheckBoxColumn.Width = 80;
            this.DraftDataGridViewCheckBoxColumn.Visible = false;

            // DataGridViewTextBoxColumn1
            this.DataGridViewTextBoxColumn1.DataPropertyName = "TemplateName";
            this.DataGridViewTextBoxColumn1.HeaderText = "Template Name";
            this.DataGridViewTextBoxColumn1.Name = "DataGridViewTextBoxColumn1";
            this.DataGridViewTextBoxColumn1.ReadOnly = true;
            this.DataGridViewTextBoxColumn1.Width = 200;

            // DataGridViewTextBoxColumn2
            this.DataGridViewTextBoxColumn2.DataPropertyName = "Description";
            this.DataGridViewTextBoxColumn2.HeaderText = "Description";
            this.DataGridViewTextBoxColumn2.Name = "DataGridViewTextBoxColumn2";
            this.DataGridViewTextBoxColumn2.ReadOnly = true;
            this.DataGridViewTextBoxColumn2.Width = 400;

            // DataGridViewCheckBoxColumn1
            this.DataGridViewCheckBoxColumn1.DataPropertyName = "TemplateStatus";
            this.DataGridViewCheckBoxColumn1.HeaderText = "Enabled";
            this.DataGridViewCheckBoxColumn1.Name = "DataGridViewCheckBoxColumn1";
            this.DataGridViewCheckBoxColumn1.ReadOnly = true;
            this.DataGridViewCheckBoxColumn1.Width = 80;

            // DataGridViewTextBoxColumn3
            this.DataGridViewTextBoxColumn3.DataPropertyName = "OutputFormat";
            this.DataGridViewTextBoxColumn3.HeaderText = "Output Format";
            this.DataGridViewTextBoxColumn3.Name = "DataGridViewTextBoxColumn3";
            this.DataGridViewTextBoxColumn3.ReadOnly = true;
            this.DataGridViewTextBoxColumn3.Width = 150;

            // DataGridViewCheckBoxColumn2
            this.DataGridViewCheckBoxColumn2.DataPropertyName = "EncryptCustomerOutputFile";
            this.DataGridViewCheckBoxColumn2.HeaderText = "Encrypt Output File";
            this.DataGridViewCheckBoxColumn2.Name = "DataGridViewCheckBoxColumn2";
            this.DataGridViewCheckBoxColumn2.ReadOnly = true;
            this.DataGridViewCheckBoxColumn2.Width = 120;

            // DataGridViewCheckBoxColumn3
            this.DataGridViewCheckBoxColumn3.DataPropertyName = "IsDraft";
            this.DataGridViewCheckBoxColumn3.HeaderText = "Draft";
            this.DataGridViewCheckBoxColumn3.Name = "DataGridViewCheckBoxColumn3";
            this.DataGridViewCheckBoxColumn3.ReadOnly = true;
            this.DataGridViewCheckBoxColumn3.Width = 80;
            this.DataGridViewCheckBoxColumn3.Visible = false;

            // ErrorProvider1
            this.ErrorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.ErrorProvider1.ContainerControl = this;

            // ucMasterTemplateFixedView
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TabControl1);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucMasterTemplateFixedView";
            this.Size = new Size(1161, 630);
            this.TabControl1.ResumeLayout(false);
            this.tpList.ResumeLayout(false);
            this.tpList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.MasterTemplateListDataGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.MasterTemplateFixedBindingSource).EndInit();
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.MasterTemplateFixedDraftDataGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.MasterTemplateFixedDraftBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ErrorProvider1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
