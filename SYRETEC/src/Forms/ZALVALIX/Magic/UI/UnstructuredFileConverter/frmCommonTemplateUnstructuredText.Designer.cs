namespace SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter
{
    partial class frmCommonTemplateUnstructuredText
    {
        private System.ComponentModel.IContainer components = null;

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
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonIntermediaryFile = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.textIntermediaryFile = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.textDefinitionFile = new System.Windows.Forms.TextBox();
            this.textSourceFile = new System.Windows.Forms.TextBox();
            this.buttonBrowseSourceFile = new System.Windows.Forms.Button();
            this.buttonBrowseDefinitionFile = new System.Windows.Forms.Button();
            this.btnProceed = new System.Windows.Forms.Button();
            this.errorPvd = new SYRETEC.ZALVALIX.MAGIC.Common.ErrorProviderFixed(this.components);
            this.GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPvd)).BeginInit();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.buttonIntermediaryFile);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.textIntermediaryFile);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.textDefinitionFile);
            this.GroupBox1.Controls.Add(this.textSourceFile);
            this.GroupBox1.Controls.Add(this.buttonBrowseSourceFile);
            this.GroupBox1.Controls.Add(this.buttonBrowseDefinitionFile);
            this.GroupBox1.Location = new System.Drawing.Point(12, 12);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(516, 139);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Source File && Definition";
            // 
            // buttonIntermediaryFile
            // 
            this.buttonIntermediaryFile.Location = new System.Drawing.Point(390, 95);
            this.buttonIntermediaryFile.Name = "buttonIntermediaryFile";
            this.buttonIntermediaryFile.Size = new System.Drawing.Size(87, 29);
            this.buttonIntermediaryFile.TabIndex = 5;
            this.buttonIntermediaryFile.Text = "Browse";
            this.buttonIntermediaryFile.UseVisualStyleBackColor = true;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(10, 100);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(88, 14);
            this.Label3.TabIndex = 9;
            this.Label3.Text = "Intermediary File:";
            // 
            // textIntermediaryFile
            // 
            this.textIntermediaryFile.Location = new System.Drawing.Point(135, 98);
            this.textIntermediaryFile.Name = "textIntermediaryFile";
            this.textIntermediaryFile.Size = new System.Drawing.Size(249, 20);
            this.textIntermediaryFile.TabIndex = 4;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(10, 68);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(73, 14);
            this.Label2.TabIndex = 7;
            this.Label2.Text = "Definition File:";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(10, 36);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(64, 14);
            this.Label1.TabIndex = 6;
            this.Label1.Text = "Source File:";
            // 
            // textDefinitionFile
            // 
            this.textDefinitionFile.AllowDrop = true;
            this.textDefinitionFile.Location = new System.Drawing.Point(135, 66);
            this.textDefinitionFile.Name = "textDefinitionFile";
            this.textDefinitionFile.ReadOnly = true;
            this.textDefinitionFile.Size = new System.Drawing.Size(249, 20);
            this.textDefinitionFile.TabIndex = 2;
            // 
            // textSourceFile
            // 
            this.textSourceFile.AllowDrop = true;
            this.textSourceFile.Location = new System.Drawing.Point(135, 33);
            this.textSourceFile.Name = "textSourceFile";
            this.textSourceFile.ReadOnly = true;
            this.textSourceFile.Size = new System.Drawing.Size(249, 20);
            this.textSourceFile.TabIndex = 0;
            // 
            // buttonBrowseSourceFile
            // 
            this.buttonBrowseSourceFile.Location = new System.Drawing.Point(390, 30);
            this.buttonBrowseSourceFile.Name = "buttonBrowseSourceFile";
            this.buttonBrowseSourceFile.Size = new System.Drawing.Size(87, 29);
            this.buttonBrowseSourceFile.TabIndex = 1;
            this.buttonBrowseSourceFile.Text = "Browse";
            this.buttonBrowseSourceFile.UseVisualStyleBackColor = true;
            // 
            // buttonBrowseDefinitionFile
            // 
            this.buttonBrowseDefinitionFile.Location = new System.Drawing.Point(390, 62);
            this.buttonBrowseDefinitionFile.Name = "buttonBrowseDefinitionFile";
            this.buttonBrowseDefinitionFile.Size = new System.Drawing.Size(87, 29);
            this.buttonBrowseDefinitionFile.TabIndex = 3;
            this.buttonBrowseDefinitionFile.Text = "Browse";
            this.buttonBrowseDefinitionFile.UseVisualStyleBackColor = true;
            // 
            // btnProceed
            // 
            this.btnProceed.Location = new System.Drawing.Point(193, 157);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Size = new System.Drawing.Size(87, 40);
            this.btnProceed.TabIndex = 1;
            this.btnProceed.Text = "&Proceed";
            this.btnProceed.UseVisualStyleBackColor = true;
            // 
            // errorPvd
            // 
            this.errorPvd.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorPvd.ContainerControl = this;
            // 
            // frmCommonTemplateUnstructuredText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 202);
            this.Controls.Add(this.btnProceed);
            this.Controls.Add(this.GroupBox1);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCommonTemplateUnstructuredText";
            this.ShowIcon = false;
            this.Text = "ZALVALIX-MAGIC - Unstructured Text Definition (MA2030)";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPvd)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.Button buttonBrowseSourceFile;
        private System.Windows.Forms.Button buttonBrowseDefinitionFile;
        private System.Windows.Forms.Button btnProceed;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.TextBox textDefinitionFile;
        private System.Windows.Forms.TextBox textSourceFile;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.TextBox textIntermediaryFile;
        private System.Windows.Forms.Button buttonIntermediaryFile;
        internal SYRETEC.ZALVALIX.MAGIC.Common.ErrorProviderFixed errorPvd;
    }
}
