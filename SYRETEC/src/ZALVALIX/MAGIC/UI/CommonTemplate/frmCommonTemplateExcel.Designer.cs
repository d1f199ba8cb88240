namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    partial class frmCommonTemplateExcel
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
            this.UcCommonTemplateExcelView1 = new SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate.ucCommonTemplateExcelView();
            this.UcCommonTemplateExcelDetail1 = new SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate.ucCommonTemplateExcelDetail();
            this.SuspendLayout();
            // 
            // UcCommonTemplateExcelView1
            // 
            this.UcCommonTemplateExcelView1.ContainerForm = null;
            this.UcCommonTemplateExcelView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UcCommonTemplateExcelView1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UcCommonTemplateExcelView1.IsNew = false;
            this.UcCommonTemplateExcelView1.Location = new System.Drawing.Point(0, 0);
            this.UcCommonTemplateExcelView1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.UcCommonTemplateExcelView1.Name = "UcCommonTemplateExcelView1";
            this.UcCommonTemplateExcelView1.Size = new System.Drawing.Size(1080, 705);
            this.UcCommonTemplateExcelView1.TabIndex = 0;
            this.UcCommonTemplateExcelView1.Load += new System.EventHandler(this.UcCommonTemplateExcelView1_Load_1);
            // 
            // UcCommonTemplateExcelDetail1
            // 
            this.UcCommonTemplateExcelDetail1.AutoScroll = true;
            this.UcCommonTemplateExcelDetail1.ContainerForm = null;
            this.UcCommonTemplateExcelDetail1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UcCommonTemplateExcelDetail1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UcCommonTemplateExcelDetail1.IsNew = false;
            this.UcCommonTemplateExcelDetail1.Location = new System.Drawing.Point(0, 0);
            this.UcCommonTemplateExcelDetail1.Name = "UcCommonTemplateExcelDetail1";
            this.UcCommonTemplateExcelDetail1.Size = new System.Drawing.Size(1080, 705);
            this.UcCommonTemplateExcelDetail1.TabIndex = 1;
            // 
            // frmCommonTemplateExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 705);
            this.Controls.Add(this.UcCommonTemplateExcelDetail1);
            this.Controls.Add(this.UcCommonTemplateExcelView1);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmCommonTemplateExcel";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate Common Transaction Template - Excel (MA2010)";
            this.Load += new System.EventHandler(this.CommonTemplateForExcel_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCommonTemplateExcel_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
