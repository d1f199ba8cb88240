using System.ComponentModel;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate
{
    public partial class frmMasterTemplateNonFixedBase
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucMTNonFixedView1 = new SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate.ucMasterTemplateNonFixedView();
            this.ucMTNonFixedDetail1 = new SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate.ucMasterTemplateNonFixedDetail();
            this.SuspendLayout();
            // 
            // ucMTNonFixedView1
            // 
            this.ucMTNonFixedView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ucMTNonFixedView1.ContainerForm = null;
            this.ucMTNonFixedView1.IsNew = false;
            this.ucMTNonFixedView1.Location = new System.Drawing.Point(-2, 0);
            this.ucMTNonFixedView1.Name = "ucMTNonFixedView1";
            this.ucMTNonFixedView1.Size = new System.Drawing.Size(1031, 609);
            this.ucMTNonFixedView1.TabIndex = 0;
            // 
            // ucMTNonFixedDetail1
            // 
            this.ucMTNonFixedDetail1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ucMTNonFixedDetail1.ContainerForm = null;
            this.ucMTNonFixedDetail1.IsDraft = false;
            this.ucMTNonFixedDetail1.IsNew = false;
            this.ucMTNonFixedDetail1.Location = new System.Drawing.Point(-2, 0);
            this.ucMTNonFixedDetail1.Name = "ucMTNonFixedDetail1";
            this.ucMTNonFixedDetail1.RecordState = null;
            this.ucMTNonFixedDetail1.Size = new System.Drawing.Size(1030, 606);
            this.ucMTNonFixedDetail1.TabIndex = 1;
            // 
            // frmMasterTemplateNonFixedBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 608);
            this.Controls.Add(this.ucMTNonFixedDetail1);
            this.Controls.Add(this.ucMTNonFixedView1);
            this.Name = "frmMasterTemplateNonFixedBase";
            this.ShowIcon = false;
            this.Text = "Generate Master Template for Non-Fixed Width Format (MA1000)";
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        internal ucMasterTemplateNonFixedView ucMTNonFixedView1;
        internal ucMasterTemplateNonFixedDetail ucMTNonFixedDetail1;
        private IContainer components = null;
    }
}
