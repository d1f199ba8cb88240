using System.ComponentModel;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate
{
    public partial class frmMasterTemplateFixedBase
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucMTFixedView1 = new SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate.ucMasterTemplateFixedView();
            this.ucMTFixedDetail1 = new SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate.ucMasterTemplateFixedDetail();
            this.SuspendLayout();
            // 
            // ucMTFixedView1
            // 
            this.ucMTFixedView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ucMTFixedView1.ContainerForm = null;
            this.ucMTFixedView1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucMTFixedView1.IsNew = false;
            this.ucMTFixedView1.Location = new System.Drawing.Point(-2, 0);
            this.ucMTFixedView1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ucMTFixedView1.Name = "ucMTFixedView1";
            this.ucMTFixedView1.Size = new System.Drawing.Size(1241, 699);
            this.ucMTFixedView1.TabIndex = 0;
            // 
            // ucMTFixedDetail1
            // 
            this.ucMTFixedDetail1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ucMTFixedDetail1.ContainerForm = null;
            this.ucMTFixedDetail1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucMTFixedDetail1.IsDraft = false;
            this.ucMTFixedDetail1.IsNew = false;
            this.ucMTFixedDetail1.Location = new System.Drawing.Point(-2, 0);
            this.ucMTFixedDetail1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.ucMTFixedDetail1.Name = "ucMTFixedDetail1";
            this.ucMTFixedDetail1.RecordState = null;
            this.ucMTFixedDetail1.Size = new System.Drawing.Size(1241, 699);
            this.ucMTFixedDetail1.TabIndex = 1;
            // 
            // frmMasterTemplateFixedBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1239, 702);
            this.Controls.Add(this.ucMTFixedView1);
            this.Controls.Add(this.ucMTFixedDetail1);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmMasterTemplateFixedBase";
            this.ShowIcon = false;
            this.Text = "Generate Master Template for Fixed Width Format (MA1010)";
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


        internal ucMasterTemplateFixedDetail ucMTFixedDetail1;
        internal ucMasterTemplateFixedView ucMTFixedView1;
        private IContainer components = null;
    }
}
