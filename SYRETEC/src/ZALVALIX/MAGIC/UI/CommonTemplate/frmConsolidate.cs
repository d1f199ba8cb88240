/*
 * Wraps a consolidation user control in a window. ConsolidateData passes the master template list,
 * data model and preview format straight to the control and then shows the form. On load the form
 * is hidden and set to normal size, so it stays out of sight until ConsolidateData makes it
 * visible.
 */
using System;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public class frmConsolidate : System.Windows.Forms.Form
    {
        private UI.CommonTemplate.ucCommonTemplateConsolidate UcCommonTemplateConlidate1;
#region " Windows Form Designer generated code "

        public frmConsolidate()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Always returns true, and exceptions from the control's ConsolidateData are not caught
        /// here, so they reach the caller before the form is shown.
        /// </summary>
        public bool ConsolidateData(MasterTemplateList _objMasterTemplateList, ICommonTemplate _objDataModel, BaseFileFormat _objPreview)
        {
            UcCommonTemplateConlidate1.ConsolidateData(_objMasterTemplateList, _objDataModel, _objPreview);

            Visible = true;
            Show();

            return true;

        }

        private void frmConsolidate_Load(object sender, EventArgs e)
        {
            MdiParent = ParentForm;
            Visible = false;
            WindowState = FormWindowState.Normal;
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            UcCommonTemplateConlidate1 = new ucCommonTemplateConsolidate();

            SuspendLayout();

            // UcCommonTemplateConlidate1
            UcCommonTemplateConlidate1.Dock = DockStyle.Fill;
            UcCommonTemplateConlidate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            UcCommonTemplateConlidate1.Location = new System.Drawing.Point(4, 4);
            UcCommonTemplateConlidate1.Margin = new Padding(8, 7, 8, 7);
            UcCommonTemplateConlidate1.Name = "UcCommonTemplateConlidate1";
            UcCommonTemplateConlidate1.Padding = new Padding(4, 4, 4, 4);
            UcCommonTemplateConlidate1.Visible = true;
            UcCommonTemplateConlidate1.Size = new System.Drawing.Size(1248, 464);
            UcCommonTemplateConlidate1.TabIndex = 0;

            // frmConsolidate
            AutoScaleDimensions = new System.Drawing.SizeF(9f, 19f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1274, 519);
            Controls.Add(UcCommonTemplateConlidate1);
            Margin = new Padding(4, 4, 4, 4);
            Name = "frmConsolidate";
            Padding = new Padding(4, 4, 4, 4);
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Consolidate Common Transaction Data";

            ResumeLayout(false);
        }

#endregion
    }
}
