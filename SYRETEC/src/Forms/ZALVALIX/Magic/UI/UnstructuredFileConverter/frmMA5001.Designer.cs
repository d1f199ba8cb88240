namespace SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter
{
    partial class frmMA5001
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.OpenFileDialog SourceOpenFileDialog;
        private System.Windows.Forms.ComboBox SourceFileTypeComboBox;
        private System.Windows.Forms.Label SourceFileTypeLabel;
        private System.Windows.Forms.TextBox SourceFileTextBox;
        private System.Windows.Forms.Label SourceFileLabel;
        private System.Windows.Forms.TextBox DefinitionDescriptionTextBox;
        private System.Windows.Forms.Button btnSourceFile;
        private System.Windows.Forms.Label DefinitionDescriptionLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.SourceFileTypeComboBox = new System.Windows.Forms.ComboBox();
            this.SourceFileTypeLabel = new System.Windows.Forms.Label();
            this.SourceFileTextBox = new System.Windows.Forms.TextBox();
            this.SourceFileLabel = new System.Windows.Forms.Label();
            this.DefinitionDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.btnSourceFile = new System.Windows.Forms.Button();
            this.DefinitionDescriptionLabel = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.SourceOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.SourceFileTypeComboBox);
            this.GroupBox1.Controls.Add(this.SourceFileTypeLabel);
            this.GroupBox1.Controls.Add(this.SourceFileTextBox);
            this.GroupBox1.Controls.Add(this.SourceFileLabel);
            this.GroupBox1.Controls.Add(this.DefinitionDescriptionTextBox);
            this.GroupBox1.Controls.Add(this.btnSourceFile);
            this.GroupBox1.Controls.Add(this.DefinitionDescriptionLabel);
            this.GroupBox1.Controls.Add(this.btnCancel);
            this.GroupBox1.Controls.Add(this.btnNext);
            this.GroupBox1.Location = new System.Drawing.Point(3, 4);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(832, 253);
            this.GroupBox1.TabIndex = 1;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "New Definition Setting";
            // 
            // SourceFileTypeComboBox
            // 
            this.SourceFileTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SourceFileTypeComboBox.FormattingEnabled = true;
            this.SourceFileTypeComboBox.Items.AddRange(new object[] {
            "Excel File",
            "Delimited File",
            "Fixed Width File"});
            this.SourceFileTypeComboBox.Location = new System.Drawing.Point(180, 141);
            this.SourceFileTypeComboBox.Name = "SourceFileTypeComboBox";
            this.SourceFileTypeComboBox.Size = new System.Drawing.Size(184, 22);
            this.SourceFileTypeComboBox.TabIndex = 12;
            // 
            // SourceFileTypeLabel
            // 
            this.SourceFileTypeLabel.AutoSize = true;
            this.SourceFileTypeLabel.Location = new System.Drawing.Point(29, 144);
            this.SourceFileTypeLabel.Name = "SourceFileTypeLabel";
            this.SourceFileTypeLabel.Size = new System.Drawing.Size(90, 14);
            this.SourceFileTypeLabel.TabIndex = 13;
            this.SourceFileTypeLabel.Text = "Source File Type:";
            // 
            // SourceFileTextBox
            // 
            this.SourceFileTextBox.AllowDrop = true;
            this.SourceFileTextBox.Location = new System.Drawing.Point(180, 30);
            this.SourceFileTextBox.MaxLength = 100;
            this.SourceFileTextBox.Name = "SourceFileTextBox";
            this.SourceFileTextBox.Size = new System.Drawing.Size(544, 20);
            this.SourceFileTextBox.TabIndex = 8;
            // 
            // SourceFileLabel
            // 
            this.SourceFileLabel.AutoSize = true;
            this.SourceFileLabel.Location = new System.Drawing.Point(29, 33);
            this.SourceFileLabel.Name = "SourceFileLabel";
            this.SourceFileLabel.Size = new System.Drawing.Size(64, 14);
            this.SourceFileLabel.TabIndex = 14;
            this.SourceFileLabel.Text = "Source File:";
            // 
            // DefinitionDescriptionTextBox
            // 
            this.DefinitionDescriptionTextBox.Location = new System.Drawing.Point(180, 58);
            this.DefinitionDescriptionTextBox.MaxLength = 500;
            this.DefinitionDescriptionTextBox.Multiline = true;
            this.DefinitionDescriptionTextBox.Name = "DefinitionDescriptionTextBox";
            this.DefinitionDescriptionTextBox.Size = new System.Drawing.Size(544, 76);
            this.DefinitionDescriptionTextBox.TabIndex = 10;
            // 
            // btnSourceFile
            // 
            this.btnSourceFile.Location = new System.Drawing.Point(730, 26);
            this.btnSourceFile.Name = "btnSourceFile";
            this.btnSourceFile.Size = new System.Drawing.Size(87, 29);
            this.btnSourceFile.TabIndex = 9;
            this.btnSourceFile.Text = "Browse";
            this.btnSourceFile.UseVisualStyleBackColor = true;
            // 
            // DefinitionDescriptionLabel
            // 
            this.DefinitionDescriptionLabel.AutoSize = true;
            this.DefinitionDescriptionLabel.Location = new System.Drawing.Point(29, 61);
            this.DefinitionDescriptionLabel.Name = "DefinitionDescriptionLabel";
            this.DefinitionDescriptionLabel.Size = new System.Drawing.Size(111, 14);
            this.DefinitionDescriptionLabel.TabIndex = 11;
            this.DefinitionDescriptionLabel.Text = "Definition Description:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(130, 201);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 40);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(33, 201);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(87, 40);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            // 
            // SourceOpenFileDialog
            // 
            this.SourceOpenFileDialog.Filter = "All files (*.*)|*.*";
            this.SourceOpenFileDialog.InitialDirectory = "C:\\Program Files\\ZALVALIX MAGIC 2\\Sample Source\\";
            this.SourceOpenFileDialog.Title = "Source File";
            // 
            // frmMA5001
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(838, 272);
            this.ControlBox = false;
            this.Controls.Add(this.GroupBox1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmMA5001";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZALVALIX-MAGIC - Unstructured File Converter (MA5001)";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
