namespace SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter
{
    partial class frmMA5002
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OutputDataGirdView = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            this.ErrogLogTextBox = new System.Windows.Forms.TextBox();
            this.OutputGroupBox = new System.Windows.Forms.GroupBox();
            this.ValidationErrorsGroupBox = new System.Windows.Forms.GroupBox();
            this.TotalRecordsLabel = new System.Windows.Forms.Label();
            this.TotalRecordsTextBox = new System.Windows.Forms.TextBox();
            this.ErrorRecordTextBox = new System.Windows.Forms.TextBox();
            this.ErrorLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.OutputDataGirdView)).BeginInit();
            this.OutputGroupBox.SuspendLayout();
            this.ValidationErrorsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // OutputDataGirdView
            // 
            this.OutputDataGirdView.AllowUserToAddRows = false;
            this.OutputDataGirdView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.OutputDataGirdView.ColumnHeadersHeight = 29;
            this.OutputDataGirdView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.OutputDataGirdView.Location = new System.Drawing.Point(6, 20);
            this.OutputDataGirdView.Name = "OutputDataGirdView";
            this.OutputDataGirdView.ReadOnly = true;
            this.OutputDataGirdView.RowHeadersWidth = 4;
            this.OutputDataGirdView.Size = new System.Drawing.Size(765, 314);
            this.OutputDataGirdView.TabIndex = 8;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(702, 514);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 40);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ErrogLogTextBox
            // 
            this.ErrogLogTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrogLogTextBox.Location = new System.Drawing.Point(6, 20);
            this.ErrogLogTextBox.Multiline = true;
            this.ErrogLogTextBox.Name = "ErrogLogTextBox";
            this.ErrogLogTextBox.ReadOnly = true;
            this.ErrogLogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ErrogLogTextBox.Size = new System.Drawing.Size(765, 130);
            this.ErrogLogTextBox.TabIndex = 10;
            // 
            // OutputGroupBox
            // 
            this.OutputGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OutputGroupBox.Controls.Add(this.OutputDataGirdView);
            this.OutputGroupBox.Location = new System.Drawing.Point(12, 3);
            this.OutputGroupBox.Name = "OutputGroupBox";
            this.OutputGroupBox.Size = new System.Drawing.Size(777, 341);
            this.OutputGroupBox.TabIndex = 11;
            this.OutputGroupBox.TabStop = false;
            this.OutputGroupBox.Text = "Output";
            // 
            // ValidationErrorsGroupBox
            // 
            this.ValidationErrorsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ValidationErrorsGroupBox.Controls.Add(this.ErrogLogTextBox);
            this.ValidationErrorsGroupBox.Location = new System.Drawing.Point(12, 351);
            this.ValidationErrorsGroupBox.Name = "ValidationErrorsGroupBox";
            this.ValidationErrorsGroupBox.Size = new System.Drawing.Size(777, 157);
            this.ValidationErrorsGroupBox.TabIndex = 12;
            this.ValidationErrorsGroupBox.TabStop = false;
            this.ValidationErrorsGroupBox.Text = "Validation Errors";
            // 
            // TotalRecordsLabel
            // 
            this.TotalRecordsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TotalRecordsLabel.AutoSize = true;
            this.TotalRecordsLabel.Location = new System.Drawing.Point(12, 527);
            this.TotalRecordsLabel.Name = "TotalRecordsLabel";
            this.TotalRecordsLabel.Size = new System.Drawing.Size(76, 14);
            this.TotalRecordsLabel.TabIndex = 13;
            this.TotalRecordsLabel.Text = "Total Records:";
            // 
            // TotalRecordsTextBox
            // 
            this.TotalRecordsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TotalRecordsTextBox.Location = new System.Drawing.Point(113, 524);
            this.TotalRecordsTextBox.Name = "TotalRecordsTextBox";
            this.TotalRecordsTextBox.ReadOnly = true;
            this.TotalRecordsTextBox.Size = new System.Drawing.Size(81, 20);
            this.TotalRecordsTextBox.TabIndex = 14;
            this.TotalRecordsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ErrorRecordTextBox
            // 
            this.ErrorRecordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ErrorRecordTextBox.Location = new System.Drawing.Point(256, 524);
            this.ErrorRecordTextBox.Name = "ErrorRecordTextBox";
            this.ErrorRecordTextBox.ReadOnly = true;
            this.ErrorRecordTextBox.Size = new System.Drawing.Size(81, 20);
            this.ErrorRecordTextBox.TabIndex = 16;
            this.ErrorRecordTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ErrorLabel
            // 
            this.ErrorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ErrorLabel.AutoSize = true;
            this.ErrorLabel.Location = new System.Drawing.Point(200, 527);
            this.ErrorLabel.Name = "ErrorLabel";
            this.ErrorLabel.Size = new System.Drawing.Size(40, 14);
            this.ErrorLabel.TabIndex = 15;
            this.ErrorLabel.Text = "Errors:";
            // 
            // frmMA5002
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 557);
            this.Controls.Add(this.ErrorRecordTextBox);
            this.Controls.Add(this.ErrorLabel);
            this.Controls.Add(this.TotalRecordsTextBox);
            this.Controls.Add(this.TotalRecordsLabel);
            this.Controls.Add(this.ValidationErrorsGroupBox);
            this.Controls.Add(this.OutputGroupBox);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmMA5002";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZALVALIX-MAGIC - Unstructured File Converter (MA5002)";
            this.Load += new System.EventHandler(this.frmMA5002_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OutputDataGirdView)).EndInit();
            this.OutputGroupBox.ResumeLayout(false);
            this.ValidationErrorsGroupBox.ResumeLayout(false);
            this.ValidationErrorsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.DataGridView OutputDataGirdView;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox ErrogLogTextBox;
        private System.Windows.Forms.GroupBox OutputGroupBox;
        private System.Windows.Forms.GroupBox ValidationErrorsGroupBox;
        private System.Windows.Forms.Label TotalRecordsLabel;
        private System.Windows.Forms.TextBox TotalRecordsTextBox;
        private System.Windows.Forms.TextBox ErrorRecordTextBox;
        private System.Windows.Forms.Label ErrorLabel;
    }
}
