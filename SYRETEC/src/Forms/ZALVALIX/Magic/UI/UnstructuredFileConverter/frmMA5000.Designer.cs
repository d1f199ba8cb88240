namespace SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter
{
    partial class frmMA5000
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.GroupBox GroupBox2;
        private System.Windows.Forms.TextBox DefinitionDescriptionTextBox;
        private System.Windows.Forms.Label DefinitionDescriptionLabel;
        private System.Windows.Forms.Button btnDefinationFile;
        private System.Windows.Forms.TextBox DefinationFileTextBox;
        private System.Windows.Forms.Label DefinationFileLabel;
        private System.Windows.Forms.Label SourceFileTypeLabel;
        private System.Windows.Forms.ComboBox SourceFileTypeComboBox;
        private System.Windows.Forms.Button btnSourceFile;
        private System.Windows.Forms.TextBox SourceFileTextBox;
        private System.Windows.Forms.Label SourceFileLabel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.OpenFileDialog DefinationOpenFileDialog;
        private System.Windows.Forms.OpenFileDialog SourceOpenFileDialog;
        private System.Windows.Forms.Label lblConvertMessage;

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
            this.lblConvertMessage = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnSourceFile = new System.Windows.Forms.Button();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.SourceFileTypeLabel = new System.Windows.Forms.Label();
            this.SourceFileTypeComboBox = new System.Windows.Forms.ComboBox();
            this.DefinitionDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.DefinitionDescriptionLabel = new System.Windows.Forms.Label();
            this.btnDefinationFile = new System.Windows.Forms.Button();
            this.DefinationFileTextBox = new System.Windows.Forms.TextBox();
            this.DefinationFileLabel = new System.Windows.Forms.Label();
            this.SourceFileTextBox = new System.Windows.Forms.TextBox();
            this.SourceFileLabel = new System.Windows.Forms.Label();
            this.DefinationOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SourceOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            // GroupBox1
            //
            this.GroupBox1.Controls.Add(this.lblConvertMessage);
            this.GroupBox1.Controls.Add(this.btnClose);
            this.GroupBox1.Controls.Add(this.btnPreview);
            this.GroupBox1.Controls.Add(this.btnEdit);
            this.GroupBox1.Controls.Add(this.btnNew);
            this.GroupBox1.Controls.Add(this.btnSourceFile);
            this.GroupBox1.Controls.Add(this.GroupBox2);
            this.GroupBox1.Controls.Add(this.SourceFileTextBox);
            this.GroupBox1.Controls.Add(this.SourceFileLabel);
            this.GroupBox1.Location = new System.Drawing.Point(3, 9);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(832, 253);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Existing Definition Setting";
            //
            // lblConvertMessage
            //
            this.lblConvertMessage.AutoSize = true;
            this.lblConvertMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConvertMessage.ForeColor = System.Drawing.Color.Red;
            this.lblConvertMessage.Location = new System.Drawing.Point(438, 219);
            this.lblConvertMessage.Name = "lblConvertMessage";
            this.lblConvertMessage.Size = new System.Drawing.Size(271, 16);
            this.lblConvertMessage.TabIndex = 3;
            this.lblConvertMessage.Text = "Converting in progress. . .  Please wait";
            this.lblConvertMessage.Visible = false;
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(324, 208);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 40);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            //
            // btnPreview
            //
            this.btnPreview.Enabled = false;
            this.btnPreview.Location = new System.Drawing.Point(227, 208);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(87, 40);
            this.btnPreview.TabIndex = 8;
            this.btnPreview.Text = "Preview";
            this.btnPreview.UseVisualStyleBackColor = true;
            //
            // btnEdit
            //
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(130, 208);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(87, 40);
            this.btnEdit.TabIndex = 7;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            //
            // btnNew
            //
            this.btnNew.Location = new System.Drawing.Point(33, 208);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(87, 40);
            this.btnNew.TabIndex = 6;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            //
            // btnSourceFile
            //
            this.btnSourceFile.Location = new System.Drawing.Point(716, 176);
            this.btnSourceFile.Name = "btnSourceFile";
            this.btnSourceFile.Size = new System.Drawing.Size(87, 29);
            this.btnSourceFile.TabIndex = 5;
            this.btnSourceFile.Text = "Browse";
            this.btnSourceFile.UseVisualStyleBackColor = true;
            //
            // GroupBox2
            //
            this.GroupBox2.Controls.Add(this.SourceFileTypeLabel);
            this.GroupBox2.Controls.Add(this.SourceFileTypeComboBox);
            this.GroupBox2.Controls.Add(this.DefinitionDescriptionTextBox);
            this.GroupBox2.Controls.Add(this.DefinitionDescriptionLabel);
            this.GroupBox2.Controls.Add(this.btnDefinationFile);
            this.GroupBox2.Controls.Add(this.DefinationFileTextBox);
            this.GroupBox2.Controls.Add(this.DefinationFileLabel);
            this.GroupBox2.Location = new System.Drawing.Point(9, 17);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(814, 156);
            this.GroupBox2.TabIndex = 0;
            this.GroupBox2.TabStop = false;
            //
            // SourceFileTypeLabel
            //
            this.SourceFileTypeLabel.AutoSize = true;
            this.SourceFileTypeLabel.Enabled = false;
            this.SourceFileTypeLabel.Location = new System.Drawing.Point(6, 128);
            this.SourceFileTypeLabel.Name = "SourceFileTypeLabel";
            this.SourceFileTypeLabel.Size = new System.Drawing.Size(90, 14);
            this.SourceFileTypeLabel.TabIndex = 6;
            this.SourceFileTypeLabel.Text = "Source File Type:";
            //
            // SourceFileTypeComboBox
            //
            this.SourceFileTypeComboBox.Enabled = false;
            this.SourceFileTypeComboBox.FormattingEnabled = true;
            this.SourceFileTypeComboBox.Location = new System.Drawing.Point(157, 126);
            this.SourceFileTypeComboBox.Name = "SourceFileTypeComboBox";
            this.SourceFileTypeComboBox.Size = new System.Drawing.Size(184, 22);
            this.SourceFileTypeComboBox.TabIndex = 3;
            //
            // DefinitionDescriptionTextBox
            //
            this.DefinitionDescriptionTextBox.Location = new System.Drawing.Point(157, 42);
            this.DefinitionDescriptionTextBox.MaxLength = 500;
            this.DefinitionDescriptionTextBox.Multiline = true;
            this.DefinitionDescriptionTextBox.Name = "DefinitionDescriptionTextBox";
            this.DefinitionDescriptionTextBox.Size = new System.Drawing.Size(544, 76);
            this.DefinitionDescriptionTextBox.TabIndex = 2;
            //
            // DefinitionDescriptionLabel
            //
            this.DefinitionDescriptionLabel.AutoSize = true;
            this.DefinitionDescriptionLabel.Location = new System.Drawing.Point(6, 45);
            this.DefinitionDescriptionLabel.Name = "DefinitionDescriptionLabel";
            this.DefinitionDescriptionLabel.Size = new System.Drawing.Size(111, 14);
            this.DefinitionDescriptionLabel.TabIndex = 3;
            this.DefinitionDescriptionLabel.Text = "Definition Description:";
            //
            // btnDefinationFile
            //
            this.btnDefinationFile.Location = new System.Drawing.Point(707, 10);
            this.btnDefinationFile.Name = "btnDefinationFile";
            this.btnDefinationFile.Size = new System.Drawing.Size(87, 29);
            this.btnDefinationFile.TabIndex = 1;
            this.btnDefinationFile.Text = "Browse";
            this.btnDefinationFile.UseVisualStyleBackColor = true;
            //
            // DefinationFileTextBox
            //
            this.DefinationFileTextBox.AllowDrop = true;
            this.DefinationFileTextBox.Location = new System.Drawing.Point(157, 14);
            this.DefinationFileTextBox.MaxLength = 100;
            this.DefinationFileTextBox.Name = "DefinationFileTextBox";
            this.DefinationFileTextBox.Size = new System.Drawing.Size(544, 20);
            this.DefinationFileTextBox.TabIndex = 0;
            //
            // DefinationFileLabel
            //
            this.DefinationFileLabel.AutoSize = true;
            this.DefinationFileLabel.Location = new System.Drawing.Point(6, 17);
            this.DefinationFileLabel.Name = "DefinationFileLabel";
            this.DefinationFileLabel.Size = new System.Drawing.Size(73, 14);
            this.DefinationFileLabel.TabIndex = 0;
            this.DefinationFileLabel.Text = "Definition File:";
            //
            // SourceFileTextBox
            //
            this.SourceFileTextBox.AllowDrop = true;
            this.SourceFileTextBox.Location = new System.Drawing.Point(166, 180);
            this.SourceFileTextBox.MaxLength = 100;
            this.SourceFileTextBox.Name = "SourceFileTextBox";
            this.SourceFileTextBox.Size = new System.Drawing.Size(544, 20);
            this.SourceFileTextBox.TabIndex = 4;
            //
            // SourceFileLabel
            //
            this.SourceFileLabel.AutoSize = true;
            this.SourceFileLabel.Location = new System.Drawing.Point(15, 183);
            this.SourceFileLabel.Name = "SourceFileLabel";
            this.SourceFileLabel.Size = new System.Drawing.Size(64, 14);
            this.SourceFileLabel.TabIndex = 7;
            this.SourceFileLabel.Text = "Source File:";
            //
            // DefinationOpenFileDialog
            //
            this.DefinationOpenFileDialog.Filter = "Definition file (*.mdt)|*.mdt";
            this.DefinationOpenFileDialog.InitialDirectory = "C:\\Program Files\\ZALVALIX MAGIC 2\\Definition\\";
            this.DefinationOpenFileDialog.Title = "Definition File";
            //
            // SourceOpenFileDialog
            //
            this.SourceOpenFileDialog.Filter = "All files (*.*)|*.*";
            this.SourceOpenFileDialog.InitialDirectory = "C:\\Program Files\\ZALVALIX MAGIC 2\\Sample Source\\";
            this.SourceOpenFileDialog.Title = "Source File";
            //
            // frmMA5000
            //
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(838, 272);
            this.Controls.Add(this.GroupBox1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmMA5000";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZALVALIX-MAGIC - Unstructured File Converter (MA5000)";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
