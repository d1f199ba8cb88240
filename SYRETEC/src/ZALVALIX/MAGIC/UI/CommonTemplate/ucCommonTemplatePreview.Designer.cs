namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplatePreview
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DataGridView1 = new System.Windows.Forms.DataGridView();
            this.Button1 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.Button3 = new System.Windows.Forms.Button();
            this.Button4 = new System.Windows.Forms.Button();
            this.Button5 = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnConsolidate = new System.Windows.Forms.Button();
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.dgvPreview = new System.Windows.Forms.DataGridView();
            this.labelValueTrailer = new System.Windows.Forms.TextBox();
            this.bindingSrcFileFormat = new System.Windows.Forms.BindingSource(this.components);
            this.labelTrailer = new System.Windows.Forms.Label();
            this.labelValueHeader = new System.Windows.Forms.TextBox();
            this.labelHeader = new System.Windows.Forms.Label();
            this.groupBoxValidationErrors = new System.Windows.Forms.GroupBox();
            this.dgvValidationErrors = new System.Windows.Forms.DataGridView();
            this.RecordNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOrdinalNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValidationErrorsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelValueConsolidatedRecords = new System.Windows.Forms.Label();
            this.labelConsolidatedRecords = new System.Windows.Forms.Label();
            this.labelValueErrors = new System.Windows.Forms.Label();
            this.lableErrors = new System.Windows.Forms.Label();
            this.labelValueTotalRecords = new System.Windows.Forms.Label();
            this.labelTotalRecords = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).BeginInit();
            this.groupBoxPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcFileFormat)).BeginInit();
            this.groupBoxValidationErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValidationErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationErrorsBindingSource)).BeginInit();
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
            // btnConvert
            // 
            this.btnConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConvert.Location = new System.Drawing.Point(7, 224);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(87, 37);
            this.btnConvert.TabIndex = 1;
            this.btnConvert.Text = "&Convert";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnConsolidate
            // 
            this.btnConsolidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConsolidate.Location = new System.Drawing.Point(100, 224);
            this.btnConsolidate.Name = "btnConsolidate";
            this.btnConsolidate.Size = new System.Drawing.Size(87, 37);
            this.btnConsolidate.TabIndex = 2;
            this.btnConsolidate.Text = "Consoli&date";
            this.btnConsolidate.UseVisualStyleBackColor = true;
            this.btnConsolidate.Click += new System.EventHandler(this.btnConsolidate_Click);
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPreview.Controls.Add(this.dgvPreview);
            this.groupBoxPreview.Controls.Add(this.labelValueTrailer);
            this.groupBoxPreview.Controls.Add(this.labelTrailer);
            this.groupBoxPreview.Controls.Add(this.labelValueHeader);
            this.groupBoxPreview.Controls.Add(this.labelHeader);
            this.groupBoxPreview.Location = new System.Drawing.Point(3, 3);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.groupBoxPreview.Size = new System.Drawing.Size(842, 350);
            this.groupBoxPreview.TabIndex = 1;
            this.groupBoxPreview.TabStop = false;
            this.groupBoxPreview.Text = "Preview";
            // 
            // dgvPreview
            // 
            this.dgvPreview.AllowUserToAddRows = false;
            this.dgvPreview.AllowUserToDeleteRows = false;
            this.dgvPreview.AllowUserToResizeRows = false;
            this.dgvPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPreview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvPreview.ColumnHeadersHeight = 29;
            this.dgvPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPreview.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvPreview.Location = new System.Drawing.Point(7, 65);
            this.dgvPreview.Name = "dgvPreview";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPreview.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPreview.RowHeadersWidth = 85;
            this.dgvPreview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPreview.Size = new System.Drawing.Size(829, 219);
            this.dgvPreview.TabIndex = 0;
            this.dgvPreview.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPreview_CellFormatting);
            this.dgvPreview.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvPreview_CellPainting);
            this.dgvPreview.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvPreview_EditingControlShowing);
            this.dgvPreview.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvPreview_RowPostPaint);
            // 
            // labelValueTrailer
            // 
            this.labelValueTrailer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelValueTrailer.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSrcFileFormat, "Trailer", true));
            this.labelValueTrailer.Location = new System.Drawing.Point(62, 292);
            this.labelValueTrailer.Multiline = true;
            this.labelValueTrailer.Name = "labelValueTrailer";
            this.labelValueTrailer.ReadOnly = true;
            this.labelValueTrailer.Size = new System.Drawing.Size(774, 48);
            this.labelValueTrailer.TabIndex = 14;
            this.labelValueTrailer.Text = "0";
            // 
            // bindingSrcFileFormat
            // 
            this.bindingSrcFileFormat.DataSource = typeof(SYRETEC.ZALVALIX.MAGIC.FileFormat.BaseFileFormat);
            // 
            // labelTrailer
            // 
            this.labelTrailer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTrailer.AutoSize = true;
            this.labelTrailer.Location = new System.Drawing.Point(7, 309);
            this.labelTrailer.Name = "labelTrailer";
            this.labelTrailer.Size = new System.Drawing.Size(40, 14);
            this.labelTrailer.TabIndex = 13;
            this.labelTrailer.Text = "Trailer:";
            // 
            // labelValueHeader
            // 
            this.labelValueHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelValueHeader.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSrcFileFormat, "Header", true));
            this.labelValueHeader.Location = new System.Drawing.Point(62, 11);
            this.labelValueHeader.Multiline = true;
            this.labelValueHeader.Name = "labelValueHeader";
            this.labelValueHeader.ReadOnly = true;
            this.labelValueHeader.Size = new System.Drawing.Size(774, 48);
            this.labelValueHeader.TabIndex = 12;
            this.labelValueHeader.Text = "0";
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Location = new System.Drawing.Point(7, 27);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(45, 14);
            this.labelHeader.TabIndex = 11;
            this.labelHeader.Text = "Header:";
            // 
            // groupBoxValidationErrors
            // 
            this.groupBoxValidationErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxValidationErrors.Controls.Add(this.dgvValidationErrors);
            this.groupBoxValidationErrors.Controls.Add(this.labelValueConsolidatedRecords);
            this.groupBoxValidationErrors.Controls.Add(this.labelConsolidatedRecords);
            this.groupBoxValidationErrors.Controls.Add(this.labelValueErrors);
            this.groupBoxValidationErrors.Controls.Add(this.lableErrors);
            this.groupBoxValidationErrors.Controls.Add(this.labelValueTotalRecords);
            this.groupBoxValidationErrors.Controls.Add(this.labelTotalRecords);
            this.groupBoxValidationErrors.Controls.Add(this.btnConvert);
            this.groupBoxValidationErrors.Controls.Add(this.btnConsolidate);
            this.groupBoxValidationErrors.Location = new System.Drawing.Point(3, 359);
            this.groupBoxValidationErrors.Name = "groupBoxValidationErrors";
            this.groupBoxValidationErrors.Size = new System.Drawing.Size(842, 267);
            this.groupBoxValidationErrors.TabIndex = 0;
            this.groupBoxValidationErrors.TabStop = false;
            this.groupBoxValidationErrors.Text = "Validation Errors";
            // 
            // dgvValidationErrors
            // 
            this.dgvValidationErrors.AllowUserToAddRows = false;
            this.dgvValidationErrors.AllowUserToDeleteRows = false;
            this.dgvValidationErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvValidationErrors.AutoGenerateColumns = false;
            this.dgvValidationErrors.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvValidationErrors.ColumnHeadersHeight = 29;
            this.dgvValidationErrors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvValidationErrors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RecordNo,
            this.ColumnOrdinalNoDataGridViewTextBoxColumn,
            this.ColumnNameDataGridViewTextBoxColumn,
            this.DescriptionDataGridViewTextBoxColumn});
            this.dgvValidationErrors.DataSource = this.ValidationErrorsBindingSource;
            this.dgvValidationErrors.Location = new System.Drawing.Point(7, 20);
            this.dgvValidationErrors.Name = "dgvValidationErrors";
            this.dgvValidationErrors.ReadOnly = true;
            this.dgvValidationErrors.RowHeadersWidth = 51;
            this.dgvValidationErrors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvValidationErrors.Size = new System.Drawing.Size(829, 198);
            this.dgvValidationErrors.TabIndex = 0;
            // 
            // RecordNo
            // 
            this.RecordNo.DataPropertyName = "RecordNo";
            this.RecordNo.HeaderText = "Row No";
            this.RecordNo.MinimumWidth = 6;
            this.RecordNo.Name = "RecordNo";
            this.RecordNo.ReadOnly = true;
            this.RecordNo.Width = 71;
            // 
            // ColumnOrdinalNoDataGridViewTextBoxColumn
            // 
            this.ColumnOrdinalNoDataGridViewTextBoxColumn.DataPropertyName = "ColumnOrdinalNo";
            this.ColumnOrdinalNoDataGridViewTextBoxColumn.FillWeight = 75F;
            this.ColumnOrdinalNoDataGridViewTextBoxColumn.HeaderText = "Column No";
            this.ColumnOrdinalNoDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.ColumnOrdinalNoDataGridViewTextBoxColumn.Name = "ColumnOrdinalNoDataGridViewTextBoxColumn";
            this.ColumnOrdinalNoDataGridViewTextBoxColumn.ReadOnly = true;
            this.ColumnOrdinalNoDataGridViewTextBoxColumn.Visible = false;
            this.ColumnOrdinalNoDataGridViewTextBoxColumn.Width = 105;
            // 
            // ColumnNameDataGridViewTextBoxColumn
            // 
            this.ColumnNameDataGridViewTextBoxColumn.DataPropertyName = "ColumnName";
            this.ColumnNameDataGridViewTextBoxColumn.HeaderText = "Column";
            this.ColumnNameDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.ColumnNameDataGridViewTextBoxColumn.Name = "ColumnNameDataGridViewTextBoxColumn";
            this.ColumnNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.ColumnNameDataGridViewTextBoxColumn.Visible = false;
            this.ColumnNameDataGridViewTextBoxColumn.Width = 84;
            // 
            // DescriptionDataGridViewTextBoxColumn
            // 
            this.DescriptionDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DescriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
            this.DescriptionDataGridViewTextBoxColumn.HeaderText = "Error Description";
            this.DescriptionDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.DescriptionDataGridViewTextBoxColumn.Name = "DescriptionDataGridViewTextBoxColumn";
            this.DescriptionDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // ValidationErrorsBindingSource
            // 
            this.ValidationErrorsBindingSource.DataMember = "ValidationErrors";
            this.ValidationErrorsBindingSource.DataSource = this.bindingSrcFileFormat;
            // 
            // labelValueConsolidatedRecords
            // 
            this.labelValueConsolidatedRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelValueConsolidatedRecords.AutoSize = true;
            this.labelValueConsolidatedRecords.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelValueConsolidatedRecords.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSrcFileFormat, "ConsolidatedRecords", true));
            this.labelValueConsolidatedRecords.Location = new System.Drawing.Point(743, 246);
            this.labelValueConsolidatedRecords.Name = "labelValueConsolidatedRecords";
            this.labelValueConsolidatedRecords.Size = new System.Drawing.Size(15, 16);
            this.labelValueConsolidatedRecords.TabIndex = 9;
            this.labelValueConsolidatedRecords.Text = "0";
            // 
            // labelConsolidatedRecords
            // 
            this.labelConsolidatedRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConsolidatedRecords.AutoSize = true;
            this.labelConsolidatedRecords.Location = new System.Drawing.Point(609, 247);
            this.labelConsolidatedRecords.Name = "labelConsolidatedRecords";
            this.labelConsolidatedRecords.Size = new System.Drawing.Size(116, 14);
            this.labelConsolidatedRecords.TabIndex = 8;
            this.labelConsolidatedRecords.Text = "Consolidated Records:";
            // 
            // labelValueErrors
            // 
            this.labelValueErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelValueErrors.AutoSize = true;
            this.labelValueErrors.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelValueErrors.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSrcFileFormat, "TotalErrors", true));
            this.labelValueErrors.Location = new System.Drawing.Point(529, 246);
            this.labelValueErrors.Name = "labelValueErrors";
            this.labelValueErrors.Size = new System.Drawing.Size(15, 16);
            this.labelValueErrors.TabIndex = 7;
            this.labelValueErrors.Text = "0";
            // 
            // lableErrors
            // 
            this.lableErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lableErrors.AutoSize = true;
            this.lableErrors.Location = new System.Drawing.Point(483, 247);
            this.lableErrors.Name = "lableErrors";
            this.lableErrors.Size = new System.Drawing.Size(40, 14);
            this.lableErrors.TabIndex = 6;
            this.lableErrors.Text = "Errors:";
            // 
            // labelValueTotalRecords
            // 
            this.labelValueTotalRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelValueTotalRecords.AutoSize = true;
            this.labelValueTotalRecords.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelValueTotalRecords.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSrcFileFormat, "TotalRecords", true));
            this.labelValueTotalRecords.Location = new System.Drawing.Point(403, 246);
            this.labelValueTotalRecords.Name = "labelValueTotalRecords";
            this.labelValueTotalRecords.Size = new System.Drawing.Size(15, 16);
            this.labelValueTotalRecords.TabIndex = 5;
            this.labelValueTotalRecords.Text = "0";
            // 
            // labelTotalRecords
            // 
            this.labelTotalRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalRecords.AutoSize = true;
            this.labelTotalRecords.Location = new System.Drawing.Point(314, 247);
            this.labelTotalRecords.Name = "labelTotalRecords";
            this.labelTotalRecords.Size = new System.Drawing.Size(76, 14);
            this.labelTotalRecords.TabIndex = 4;
            this.labelTotalRecords.Text = "Total Records:";
            // 
            // ucCommonTemplatePreview
            // 
            this.Controls.Add(this.groupBoxValidationErrors);
            this.Controls.Add(this.groupBoxPreview);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucCommonTemplatePreview";
            this.Size = new System.Drawing.Size(848, 626);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).EndInit();
            this.groupBoxPreview.ResumeLayout(false);
            this.groupBoxPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcFileFormat)).EndInit();
            this.groupBoxValidationErrors.ResumeLayout(false);
            this.groupBoxValidationErrors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValidationErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationErrorsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.DataGridView DataGridView1;
        public System.Windows.Forms.Button Button1;
        public System.Windows.Forms.Button Button2;
        public System.Windows.Forms.Button Button3;
        public System.Windows.Forms.Button Button4;
        public System.Windows.Forms.Button Button5;
        public System.Windows.Forms.Label Label3;
        public System.Windows.Forms.Label Label4;
        public System.Windows.Forms.TextBox TextBox1;
        public System.Windows.Forms.Button btnConvert;
        public System.Windows.Forms.Button btnConsolidate;
        public System.Windows.Forms.GroupBox groupBoxPreview;
        public System.Windows.Forms.GroupBox groupBoxValidationErrors;
        public System.Windows.Forms.Label labelValueErrors;
        public System.Windows.Forms.Label lableErrors;
        public System.Windows.Forms.Label labelTotalRecords;
        public System.Windows.Forms.Label labelValueConsolidatedRecords;
        public System.Windows.Forms.Label labelConsolidatedRecords;
        public System.Windows.Forms.TextBox labelValueTrailer;
        public System.Windows.Forms.Label labelTrailer;
        public System.Windows.Forms.TextBox labelValueHeader;
        public System.Windows.Forms.Label labelHeader;
        public System.Windows.Forms.DataGridView dgvPreview;
        public System.Windows.Forms.BindingSource bindingSrcFileFormat;
        public System.Windows.Forms.DataGridViewTextBoxColumn SourceDataDataGridViewTextBoxColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn ConvertedDataDataGridViewTextBoxColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn HeaderDataGridViewTextBoxColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn TrailerDataGridViewTextBoxColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn ValidationErrorsDataGridViewTextBoxColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn TotalErrorsDataGridViewTextBoxColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn TotalRecordsDataGridViewTextBoxColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn ConsolidatedRecordsDataGridViewTextBoxColumn;
        public System.Windows.Forms.DataGridView dgvValidationErrors;
        public System.Windows.Forms.BindingSource ValidationErrorsBindingSource;
        public System.Windows.Forms.DataGridViewTextBoxColumn RecordNo;
        public System.Windows.Forms.DataGridViewTextBoxColumn ColumnOrdinalNoDataGridViewTextBoxColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn ColumnNameDataGridViewTextBoxColumn;
        public System.Windows.Forms.DataGridViewTextBoxColumn DescriptionDataGridViewTextBoxColumn;
        public System.Windows.Forms.Label labelValueTotalRecords;
    }
}
