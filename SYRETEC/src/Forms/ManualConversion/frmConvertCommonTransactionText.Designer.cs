using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;

namespace SYRETEC.Forms.ManualConversion
{
    public partial class frmConvertCommonTransactionText : System.Windows.Forms.Form
    {
        #region       " Windows Form Designer generated code "

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.GroupBox GroupBox1;
        internal NumberBox RemoveRowsTextBox;
        private System.Windows.Forms.Button btnBrowseSaveLocation;
        private System.Windows.Forms.Button btnBrowseSourceFile;
        private System.Windows.Forms.CheckBox ValueDateCheckBox;
        private System.Windows.Forms.DateTimePicker ValueDatePicker;
        private System.Windows.Forms.TextBox SaveLocationTextBox;
        private System.Windows.Forms.TextBox EliminateCharacterTextBox;
        private System.Windows.Forms.TextBox SourceFileTextBox;
        private System.Windows.Forms.TextBox MasterTemplateTextBox;
        private System.Windows.Forms.ComboBox CommonTemplateComboBox;
        private System.Windows.Forms.Label Label7;
        private System.Windows.Forms.Label Label6;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.BindingSource commonTemplateBindingSource;
        private System.Windows.Forms.BindingSource convertBindingSource;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1;
        private System.Windows.Forms.Button btnBrowseDefinitionFile;
        private System.Windows.Forms.TextBox txtDefinitionFile;
        private System.Windows.Forms.Label Label8;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.OpenFileDialog DefinitionFileOpenDialog;



        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnPreview = new System.Windows.Forms.Button();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.RemoveRowsTextBox = new NumberBox();
            this.btnBrowseDefinitionFile = new System.Windows.Forms.Button();
            this.txtDefinitionFile = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.btnBrowseSaveLocation = new System.Windows.Forms.Button();
            this.btnBrowseSourceFile = new System.Windows.Forms.Button();
            this.ValueDateCheckBox = new System.Windows.Forms.CheckBox();
            this.ValueDatePicker = new System.Windows.Forms.DateTimePicker();
            this.SaveLocationTextBox = new System.Windows.Forms.TextBox();
            this.EliminateCharacterTextBox = new System.Windows.Forms.TextBox();
            this.SourceFileTextBox = new System.Windows.Forms.TextBox();
            this.MasterTemplateTextBox = new System.Windows.Forms.TextBox();
            this.CommonTemplateComboBox = new System.Windows.Forms.ComboBox();
            this.commonTemplateBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Label7 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.convertBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.DefinitionFileOpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commonTemplateBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.convertBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(357, 310);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(87, 40);
            this.btnPreview.TabIndex = 1;
            this.btnPreview.Text = "&Preview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.RemoveRowsTextBox);
            this.GroupBox1.Controls.Add(this.btnBrowseDefinitionFile);
            this.GroupBox1.Controls.Add(this.txtDefinitionFile);
            this.GroupBox1.Controls.Add(this.Label8);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.btnBrowseSaveLocation);
            this.GroupBox1.Controls.Add(this.btnBrowseSourceFile);
            this.GroupBox1.Controls.Add(this.ValueDateCheckBox);
            this.GroupBox1.Controls.Add(this.ValueDatePicker);
            this.GroupBox1.Controls.Add(this.SaveLocationTextBox);
            this.GroupBox1.Controls.Add(this.EliminateCharacterTextBox);
            this.GroupBox1.Controls.Add(this.SourceFileTextBox);
            this.GroupBox1.Controls.Add(this.MasterTemplateTextBox);
            this.GroupBox1.Controls.Add(this.CommonTemplateComboBox);
            this.GroupBox1.Controls.Add(this.Label7);
            this.GroupBox1.Controls.Add(this.Label6);
            this.GroupBox1.Controls.Add(this.Label5);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Location = new System.Drawing.Point(15, 13);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(773, 291);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Template Settings";
            // 
            // RemoveRowsTextBox
            // 
            this.RemoveRowsTextBox.Location = new System.Drawing.Point(216, 200);
            this.RemoveRowsTextBox.MaxLength = 6;
            this.RemoveRowsTextBox.Name = "RemoveRowsTextBox";
            this.RemoveRowsTextBox.Size = new System.Drawing.Size(75, 23);
            this.RemoveRowsTextBox.TabIndex = 6;
            // 
            // btnBrowseDefinitionFile
            // 
            this.btnBrowseDefinitionFile.Location = new System.Drawing.Point(631, 125);
            this.btnBrowseDefinitionFile.Name = "btnBrowseDefinitionFile";
            this.btnBrowseDefinitionFile.Size = new System.Drawing.Size(87, 27);
            this.btnBrowseDefinitionFile.TabIndex = 20;
            this.btnBrowseDefinitionFile.Text = "&Browse";
            this.btnBrowseDefinitionFile.UseVisualStyleBackColor = true;
            // 
            // txtDefinitionFile
            // 
            this.txtDefinitionFile.Location = new System.Drawing.Point(216, 130);
            this.txtDefinitionFile.Name = "txtDefinitionFile";
            this.txtDefinitionFile.ReadOnly = true;
            this.txtDefinitionFile.Size = new System.Drawing.Size(408, 20);
            this.txtDefinitionFile.TabIndex = 19;
            this.txtDefinitionFile.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtDefinitionFile_DragDrop);
            this.txtDefinitionFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtDefinitionFile_DragEnter);
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(15, 131);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(76, 14);
            this.Label8.TabIndex = 18;
            this.Label8.Text = "Definition File :";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(15, 200);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(130, 14);
            this.Label4.TabIndex = 17;
            this.Label4.Text = "Remove Rows from End :";
            // 
            // btnBrowseSaveLocation
            // 
            this.btnBrowseSaveLocation.Location = new System.Drawing.Point(630, 255);
            this.btnBrowseSaveLocation.Name = "btnBrowseSaveLocation";
            this.btnBrowseSaveLocation.Size = new System.Drawing.Size(87, 27);
            this.btnBrowseSaveLocation.TabIndex = 9;
            this.btnBrowseSaveLocation.Text = "&Browse";
            this.btnBrowseSaveLocation.UseVisualStyleBackColor = true;
            // 
            // btnBrowseSourceFile
            // 
            this.btnBrowseSourceFile.Location = new System.Drawing.Point(630, 90);
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Size = new System.Drawing.Size(87, 27);
            this.btnBrowseSourceFile.TabIndex = 3;
            this.btnBrowseSourceFile.Text = "&Browse";
            this.btnBrowseSourceFile.UseVisualStyleBackColor = true;
            // 
            // ValueDateCheckBox
            // 
            this.ValueDateCheckBox.AutoSize = true;
            this.ValueDateCheckBox.Location = new System.Drawing.Point(398, 169);
            this.ValueDateCheckBox.Name = "ValueDateCheckBox";
            this.ValueDateCheckBox.Size = new System.Drawing.Size(100, 18);
            this.ValueDateCheckBox.TabIndex = 5;
            this.ValueDateCheckBox.Text = "Use Value Date";
            this.ValueDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // ValueDatePicker
            // 
            this.ValueDatePicker.CustomFormat = "dd/MMM/yyyy";
            this.ValueDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ValueDatePicker.Location = new System.Drawing.Point(216, 168);
            this.ValueDatePicker.Name = "ValueDatePicker";
            this.ValueDatePicker.Size = new System.Drawing.Size(164, 20);
            this.ValueDatePicker.TabIndex = 4;
            // 
            // SaveLocationTextBox
            // 
            this.SaveLocationTextBox.AllowDrop = true;
            this.SaveLocationTextBox.Location = new System.Drawing.Point(216, 259);
            this.SaveLocationTextBox.Name = "SaveLocationTextBox";
            this.SaveLocationTextBox.ReadOnly = true;
            this.SaveLocationTextBox.Size = new System.Drawing.Size(408, 20);
            this.SaveLocationTextBox.TabIndex = 8;
            // 
            // EliminateCharacterTextBox
            // 
            this.EliminateCharacterTextBox.Location = new System.Drawing.Point(216, 228);
            this.EliminateCharacterTextBox.MaxLength = 1;
            this.EliminateCharacterTextBox.Name = "EliminateCharacterTextBox";
            this.EliminateCharacterTextBox.Size = new System.Drawing.Size(42, 20);
            this.EliminateCharacterTextBox.TabIndex = 7;
            // 
            // SourceFileTextBox
            // 
            this.SourceFileTextBox.AllowDrop = true;
            this.SourceFileTextBox.Location = new System.Drawing.Point(216, 93);
            this.SourceFileTextBox.Name = "SourceFileTextBox";
            this.SourceFileTextBox.ReadOnly = true;
            this.SourceFileTextBox.Size = new System.Drawing.Size(408, 20);
            this.SourceFileTextBox.TabIndex = 2;
            this.SourceFileTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.SourceFileTextBox_DragDrop);
            this.SourceFileTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.SourceFileTextBox_DragEnter);
            // 
            // MasterTemplateTextBox
            // 
            this.MasterTemplateTextBox.Location = new System.Drawing.Point(216, 61);
            this.MasterTemplateTextBox.Name = "MasterTemplateTextBox";
            this.MasterTemplateTextBox.ReadOnly = true;
            this.MasterTemplateTextBox.Size = new System.Drawing.Size(501, 20);
            this.MasterTemplateTextBox.TabIndex = 1;
            // 
            // CommonTemplateComboBox
            // 
            this.CommonTemplateComboBox.DataSource = this.commonTemplateBindingSource;
            this.CommonTemplateComboBox.DisplayMember = "CommonTemplate";
            this.CommonTemplateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CommonTemplateComboBox.FormattingEnabled = true;
            this.CommonTemplateComboBox.Location = new System.Drawing.Point(216, 29);
            this.CommonTemplateComboBox.Name = "CommonTemplateComboBox";
            this.CommonTemplateComboBox.Size = new System.Drawing.Size(501, 22);
            this.CommonTemplateComboBox.TabIndex = 0;
            this.CommonTemplateComboBox.ValueMember = "CommonTemplate";
            // 
            // commonTemplateBindingSource
            // 
            this.commonTemplateBindingSource.DataSource = typeof(global::SYRETEC.ZALVALIX.MAGIC.CommonTemplate.TextTemplateListCollection);
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(15, 260);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(82, 14);
            this.Label7.TabIndex = 6;
            this.Label7.Text = "Save Location :";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(15, 228);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(105, 14);
            this.Label6.TabIndex = 5;
            this.Label6.Text = "Eliminate Character :";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(15, 168);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(65, 14);
            this.Label5.TabIndex = 4;
            this.Label5.Text = "Value Date :";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(15, 94);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(97, 14);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "Source File Name :";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(15, 61);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(121, 14);
            this.Label2.TabIndex = 1;
            this.Label2.Text = "Master Template Name :";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(15, 29);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(129, 14);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Common Template Name :";
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.DereferenceLinks = false;
            this.OpenFileDialog1.Filter = "txt files|*.txt|csv files|*.csv|All files|*.*";
            // 
            // DefinitionFileOpenDialog
            // 
            this.DefinitionFileOpenDialog.Filter = "Magic Definition Templates (*.MDT)|*.MDT|All Files (*.*)|*.*";
            // 
            // frmConvertCommonTransactionText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 357);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.GroupBox1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConvertCommonTransactionText";
            this.ShowIcon = false;
            this.Text = "Convert Common Transaction - Text (MA3000)";
            this.Load += new System.EventHandler(this.frmConvertCommonTransactionText_Load);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commonTemplateBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.convertBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

}
