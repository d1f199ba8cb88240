namespace SYRETEC.Forms.ManualConversion
{
    partial class frmConvertCommonTransactionExcel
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
            components = new System.ComponentModel.Container();
            CommonTemplateNameLabel = new System.Windows.Forms.Label();
            MasterTemplateNameLabel = new System.Windows.Forms.Label();
            SaveLocationLabel = new System.Windows.Forms.Label();
            SourceFileNameLabel = new System.Windows.Forms.Label();
            TransactionEndRowLabel = new System.Windows.Forms.Label();
            ValueDateLabel = new System.Windows.Forms.Label();
            WorksheetNameLabel = new System.Windows.Forms.Label();
            GroupBox1 = new System.Windows.Forms.GroupBox();
            TransactionEndRowTextBox = new global::SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate.NumberBox();
            ValueDatePicker = new System.Windows.Forms.DateTimePicker();
            worksheetComboBox = new System.Windows.Forms.ComboBox();
            worksheetBindingSource = new System.Windows.Forms.BindingSource(components);
            CommonTemplateNameComboBox = new System.Windows.Forms.ComboBox();
            commonTemplateBindingSource = new System.Windows.Forms.BindingSource(components);
            UseValueDateCheckBox = new System.Windows.Forms.CheckBox();
            SourceFileNameTextBox = new System.Windows.Forms.TextBox();
            SaveLocationTextBox = new System.Windows.Forms.TextBox();
            MasterTemplateNameTextBox = new System.Windows.Forms.TextBox();
            btnBrowseSaveLocation = new System.Windows.Forms.Button();
            btnBrowseSourceFile = new System.Windows.Forms.Button();
            convertBindingSource = new System.Windows.Forms.BindingSource(components);
            btnPreview = new System.Windows.Forms.Button();
            OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)worksheetBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)commonTemplateBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)convertBindingSource).BeginInit();
            SuspendLayout();
            // 
            // CommonTemplateNameLabel
            // 
            CommonTemplateNameLabel.AutoSize = true;
            CommonTemplateNameLabel.Location = new System.Drawing.Point(16, 24);
            CommonTemplateNameLabel.Name = "CommonTemplateNameLabel";
            CommonTemplateNameLabel.Size = new System.Drawing.Size(126, 14);
            CommonTemplateNameLabel.TabIndex = 16;
            CommonTemplateNameLabel.Text = "Common Template Name:";
            // 
            // MasterTemplateNameLabel
            // 
            MasterTemplateNameLabel.AutoSize = true;
            MasterTemplateNameLabel.Location = new System.Drawing.Point(16, 57);
            MasterTemplateNameLabel.Name = "MasterTemplateNameLabel";
            MasterTemplateNameLabel.Size = new System.Drawing.Size(118, 14);
            MasterTemplateNameLabel.TabIndex = 17;
            MasterTemplateNameLabel.Text = "Master Template Name:";
            // 
            // SaveLocationLabel
            // 
            SaveLocationLabel.AutoSize = true;
            SaveLocationLabel.Location = new System.Drawing.Point(16, 219);
            SaveLocationLabel.Name = "SaveLocationLabel";
            SaveLocationLabel.Size = new System.Drawing.Size(79, 14);
            SaveLocationLabel.TabIndex = 18;
            SaveLocationLabel.Text = "Save Location:";
            // 
            // SourceFileNameLabel
            // 
            SourceFileNameLabel.AutoSize = true;
            SourceFileNameLabel.Location = new System.Drawing.Point(16, 88);
            SourceFileNameLabel.Name = "SourceFileNameLabel";
            SourceFileNameLabel.Size = new System.Drawing.Size(94, 14);
            SourceFileNameLabel.TabIndex = 19;
            SourceFileNameLabel.Text = "Source File Name:";
            // 
            // TransactionEndRowLabel
            // 
            TransactionEndRowLabel.AutoSize = true;
            TransactionEndRowLabel.Location = new System.Drawing.Point(16, 187);
            TransactionEndRowLabel.Name = "TransactionEndRowLabel";
            TransactionEndRowLabel.Size = new System.Drawing.Size(114, 14);
            TransactionEndRowLabel.TabIndex = 20;
            TransactionEndRowLabel.Text = "Transaction End Row:";
            // 
            // ValueDateLabel
            // 
            ValueDateLabel.AutoSize = true;
            ValueDateLabel.Location = new System.Drawing.Point(16, 155);
            ValueDateLabel.Name = "ValueDateLabel";
            ValueDateLabel.Size = new System.Drawing.Size(62, 14);
            ValueDateLabel.TabIndex = 22;
            ValueDateLabel.Text = "Value Date:";
            // 
            // WorksheetNameLabel
            // 
            WorksheetNameLabel.AutoSize = true;
            WorksheetNameLabel.Location = new System.Drawing.Point(16, 121);
            WorksheetNameLabel.Name = "WorksheetNameLabel";
            WorksheetNameLabel.Size = new System.Drawing.Size(92, 14);
            WorksheetNameLabel.TabIndex = 23;
            WorksheetNameLabel.Text = "Worksheet Name:";
            // 
            // GroupBox1
            // 
            GroupBox1.Controls.Add(TransactionEndRowTextBox);
            GroupBox1.Controls.Add(ValueDatePicker);
            GroupBox1.Controls.Add(worksheetComboBox);
            GroupBox1.Controls.Add(CommonTemplateNameComboBox);
            GroupBox1.Controls.Add(WorksheetNameLabel);
            GroupBox1.Controls.Add(ValueDateLabel);
            GroupBox1.Controls.Add(UseValueDateCheckBox);
            GroupBox1.Controls.Add(TransactionEndRowLabel);
            GroupBox1.Controls.Add(SourceFileNameLabel);
            GroupBox1.Controls.Add(SourceFileNameTextBox);
            GroupBox1.Controls.Add(SaveLocationLabel);
            GroupBox1.Controls.Add(SaveLocationTextBox);
            GroupBox1.Controls.Add(MasterTemplateNameLabel);
            GroupBox1.Controls.Add(MasterTemplateNameTextBox);
            GroupBox1.Controls.Add(CommonTemplateNameLabel);
            GroupBox1.Controls.Add(btnBrowseSaveLocation);
            GroupBox1.Controls.Add(btnBrowseSourceFile);
            GroupBox1.Location = new System.Drawing.Point(14, 13);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(774, 249);
            GroupBox1.TabIndex = 0;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Template Settings";
            // 
            // TransactionEndRowTextBox
            // 
            TransactionEndRowTextBox.Font = new System.Drawing.Font("Arial", 8.25F);
            TransactionEndRowTextBox.Location = new System.Drawing.Point(203, 179);
            TransactionEndRowTextBox.MaxLength = 6;
            TransactionEndRowTextBox.Name = "TransactionEndRowTextBox";
            TransactionEndRowTextBox.Size = new System.Drawing.Size(81, 23);
            TransactionEndRowTextBox.TabIndex = 7;
            // 
            // ValueDatePicker
            // 
            ValueDatePicker.CustomFormat = "dd/MMM/yyyy";
            ValueDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            ValueDatePicker.Location = new System.Drawing.Point(203, 149);
            ValueDatePicker.Name = "ValueDatePicker";
            ValueDatePicker.Size = new System.Drawing.Size(181, 20);
            ValueDatePicker.TabIndex = 5;
            // 
            // worksheetComboBox
            // 
            worksheetComboBox.DataSource = worksheetBindingSource;
            worksheetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            worksheetComboBox.FormattingEnabled = true;
            worksheetComboBox.Location = new System.Drawing.Point(203, 116);
            worksheetComboBox.Name = "worksheetComboBox";
            worksheetComboBox.Size = new System.Drawing.Size(291, 22);
            worksheetComboBox.TabIndex = 4;
            // 
            // CommonTemplateNameComboBox
            // 
            CommonTemplateNameComboBox.DataSource = commonTemplateBindingSource;
            CommonTemplateNameComboBox.DisplayMember = "CommonTemplate";
            CommonTemplateNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CommonTemplateNameComboBox.FormattingEnabled = true;
            CommonTemplateNameComboBox.Location = new System.Drawing.Point(203, 21);
            CommonTemplateNameComboBox.Name = "CommonTemplateNameComboBox";
            CommonTemplateNameComboBox.Size = new System.Drawing.Size(510, 22);
            CommonTemplateNameComboBox.TabIndex = 0;
            CommonTemplateNameComboBox.ValueMember = "CommonTemplate";
            // 
            // commonTemplateBindingSource
            // 
            commonTemplateBindingSource.DataSource = typeof(global::SYRETEC.ZALVALIX.MAGIC.CommonTemplate.CommonTemplateExcelListCollection);
            // 
            // UseValueDateCheckBox
            // 
            UseValueDateCheckBox.Location = new System.Drawing.Point(400, 149);
            UseValueDateCheckBox.Name = "UseValueDateCheckBox";
            UseValueDateCheckBox.Size = new System.Drawing.Size(141, 26);
            UseValueDateCheckBox.TabIndex = 6;
            UseValueDateCheckBox.Text = "Use Value Date";
            // 
            // SourceFileNameTextBox
            // 
            SourceFileNameTextBox.AllowDrop = true;
            SourceFileNameTextBox.Location = new System.Drawing.Point(203, 85);
            SourceFileNameTextBox.Name = "SourceFileNameTextBox";
            SourceFileNameTextBox.ReadOnly = true;
            SourceFileNameTextBox.Size = new System.Drawing.Size(413, 20);
            SourceFileNameTextBox.TabIndex = 2;
            // 
            // SaveLocationTextBox
            // 
            SaveLocationTextBox.Location = new System.Drawing.Point(203, 212);
            SaveLocationTextBox.Name = "SaveLocationTextBox";
            SaveLocationTextBox.ReadOnly = true;
            SaveLocationTextBox.Size = new System.Drawing.Size(413, 20);
            SaveLocationTextBox.TabIndex = 8;
            // 
            // MasterTemplateNameTextBox
            // 
            MasterTemplateNameTextBox.Location = new System.Drawing.Point(203, 54);
            MasterTemplateNameTextBox.Name = "MasterTemplateNameTextBox";
            MasterTemplateNameTextBox.ReadOnly = true;
            MasterTemplateNameTextBox.Size = new System.Drawing.Size(510, 20);
            MasterTemplateNameTextBox.TabIndex = 1;
            // 
            // btnBrowseSaveLocation
            // 
            btnBrowseSaveLocation.Location = new System.Drawing.Point(626, 208);
            btnBrowseSaveLocation.Name = "btnBrowseSaveLocation";
            btnBrowseSaveLocation.Size = new System.Drawing.Size(87, 27);
            btnBrowseSaveLocation.TabIndex = 9;
            btnBrowseSaveLocation.TabStop = false;
            btnBrowseSaveLocation.Text = "&Browse";
            btnBrowseSaveLocation.UseVisualStyleBackColor = true;
            // 
            // btnBrowseSourceFile
            // 
            btnBrowseSourceFile.Location = new System.Drawing.Point(626, 82);
            btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            btnBrowseSourceFile.Size = new System.Drawing.Size(87, 27);
            btnBrowseSourceFile.TabIndex = 3;
            btnBrowseSourceFile.TabStop = false;
            btnBrowseSourceFile.Text = "&Browse";
            btnBrowseSourceFile.UseVisualStyleBackColor = true;
            // 
            // btnPreview
            // 
            btnPreview.Location = new System.Drawing.Point(356, 268);
            btnPreview.Name = "btnPreview";
            btnPreview.Size = new System.Drawing.Size(87, 40);
            btnPreview.TabIndex = 1;
            btnPreview.Text = "&Preview";
            btnPreview.UseVisualStyleBackColor = true;
            // 
            // OpenFileDialog1
            // 
            OpenFileDialog1.Filter = "Excel Files(*.xls)|*.xls|Excel 2007 Files(*.xlsx)|*.xlsx";
            // 
            // FolderBrowserDialog1
            // 
            FolderBrowserDialog1.Description = "Select Save Location";
            FolderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // frmConvertCommonTransactionExcel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 325);
            Controls.Add(btnPreview);
            Controls.Add(GroupBox1);
            Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmConvertCommonTransactionExcel";
            ShowIcon = false;
            Text = "Convert Common Transaction - Excel (MA3010)";
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)worksheetBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)commonTemplateBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)convertBindingSource).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Label CommonTemplateNameLabel;
        private System.Windows.Forms.Label MasterTemplateNameLabel;
        private System.Windows.Forms.Label SaveLocationLabel;
        private System.Windows.Forms.Label SourceFileNameLabel;
        private System.Windows.Forms.Label TransactionEndRowLabel;
        private System.Windows.Forms.Label ValueDateLabel;
        private System.Windows.Forms.Label WorksheetNameLabel;
        private System.Windows.Forms.GroupBox GroupBox1;
        internal global::SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate.NumberBox TransactionEndRowTextBox;
        private System.Windows.Forms.CheckBox UseValueDateCheckBox;
        private System.Windows.Forms.TextBox SourceFileNameTextBox;
        private System.Windows.Forms.TextBox SaveLocationTextBox;
        private System.Windows.Forms.TextBox MasterTemplateNameTextBox;
        private System.Windows.Forms.ComboBox worksheetComboBox;
        private System.Windows.Forms.Button btnBrowseSaveLocation;
        private System.Windows.Forms.Button btnBrowseSourceFile;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.ComboBox CommonTemplateNameComboBox;
        private System.Windows.Forms.BindingSource convertBindingSource;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1;
        private System.Windows.Forms.BindingSource commonTemplateBindingSource;
        private System.Windows.Forms.BindingSource worksheetBindingSource;
        private System.Windows.Forms.DateTimePicker ValueDatePicker;
    }
}
