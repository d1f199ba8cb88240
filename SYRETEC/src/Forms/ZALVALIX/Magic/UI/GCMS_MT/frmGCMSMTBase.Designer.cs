namespace SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmGCMSMTBase : global::System.Windows.Forms.Form
	{
		private global::System.ComponentModel.IContainer components = null;

		public frmGCMSMTBase()
		{
			InitializeComponent();
			this.Load += new global::System.EventHandler(frmGCMSMTBase_Load);
			this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(frmGCMSMTBase_FormClosing);
		}

		// Form overrides dispose to clean up the component list.
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components is not null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.components = new global::System.ComponentModel.Container();
            this.UcGCMSMTTransList1 = new global::SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT.ucGCMSMTTransList();
            this.UcGCMSMTMainMenu1 = new global::SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT.ucGCMSMTMainMenu();
            this.UcGCMSMTTransDetail1 = new global::SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT.ucGCMSMTTransDetail();
            this.SuspendLayout();
            // 
            // UcGCMSMTTransList1
            // 
            this.UcGCMSMTTransList1.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.UcGCMSMTTransList1.ContainerForm = null;
            this.UcGCMSMTTransList1.Location = new System.Drawing.Point(-2, 134);
            this.UcGCMSMTTransList1.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
            this.UcGCMSMTTransList1.Name = "UcGCMSMTTransList1";
            this.UcGCMSMTTransList1.Padding = new global::System.Windows.Forms.Padding(5);
            this.UcGCMSMTTransList1.PColDirty = false;
            this.UcGCMSMTTransList1.Size = new global::System.Drawing.Size(833, 463);
            this.UcGCMSMTTransList1.TabIndex = 2;
            // 
            // UcGCMSMTMainMenu1
            // 
            this.UcGCMSMTMainMenu1.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.UcGCMSMTMainMenu1.ContainerForm = null;
            this.UcGCMSMTMainMenu1.Location = new System.Drawing.Point(-2, -1);
            this.UcGCMSMTMainMenu1.Name = "UcGCMSMTMainMenu1";
            this.UcGCMSMTMainMenu1.Size = new System.Drawing.Size(268, 488);
            this.UcGCMSMTMainMenu1.TabIndex = 3;
            // 
            // UcGCMSMTTransDetail1
            // 
            this.UcGCMSMTTransDetail1.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.UcGCMSMTTransDetail1.ContainerForm = null;
            this.UcGCMSMTTransDetail1.Location = new System.Drawing.Point(-76, 13);
            this.UcGCMSMTTransDetail1.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
            this.UcGCMSMTTransDetail1.Name = "UcGCMSMTTransDetail1";
            this.UcGCMSMTTransDetail1.Padding = new global::System.Windows.Forms.Padding(5);
            this.UcGCMSMTTransDetail1.Size = new global::System.Drawing.Size(826, 710);
            this.UcGCMSMTTransDetail1.TabIndex = 1;
            // 
            // frmGCMSMTBase
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 14f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(916, 598);
            this.Controls.Add(this.UcGCMSMTTransList1);
            this.Controls.Add(this.UcGCMSMTMainMenu1);
            this.Controls.Add(this.UcGCMSMTTransDetail1);
            this.Font = new global::System.Drawing.Font("Arial", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGCMSMTBase";
            this.ShowIcon = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GCMS Money Transfer Data Entry (MA4000)";
            this.ResumeLayout(false);

		}
        internal ucGCMSMTTransDetail UcGCMSMTTransDetail1;
        internal ucGCMSMTTransList UcGCMSMTTransList1;
        internal ucGCMSMTMainMenu UcGCMSMTMainMenu1;
    }
}
