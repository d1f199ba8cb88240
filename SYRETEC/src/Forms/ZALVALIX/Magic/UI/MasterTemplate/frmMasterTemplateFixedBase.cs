/*
 * Hosts two controls that fill the same area, a list view and a detail editor, and keeps only one
 * visible at a time through ShowView and ShowDetail. At Load the form hands itself to both
 * controls as ContainerForm, and the view control's own Load event puts the form into view mode.
 */
using System.Windows.Forms;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate
{
    public partial class frmMasterTemplateFixedBase : Form
    {
        public frmMasterTemplateFixedBase()
        {
            InitializeComponent();
            this.Load += new System.EventHandler(this.frmMasterTemplateFixedBase_Load);
            this.FormClosing += new FormClosingEventHandler(this.frmMasterTemplateFixedBase_FormClosing);
            this.ucMTFixedView1.Load += ucMTNonFixedView1_Load;
        }

        private void ucMTNonFixedView1_Load(object sender, System.EventArgs e)
        {
            ShowView();
        }

        private void frmMasterTemplateFixedBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is checked only while the editor is visible outside "VIEW" state; an answer
            // other than Yes or No cancels the close.
            if (ucMTFixedDetail1.Visible && ucMTFixedDetail1.RecordState != "VIEW")
            {
                var retVal = ucMTFixedDetail1.ProcessDataDirtyConfirmation();
                if ((retVal == DialogResult.Yes) || (retVal == DialogResult.No))
                    ;
                else
                    e.Cancel = true;
            }
        }

        private void frmMasterTemplateFixedBase_Load(object sender, System.EventArgs e)
        {
            ucMTFixedView1.ContainerForm = this;
            ucMTFixedDetail1.ContainerForm = this;
        }

        public void ShowDetail()
        {
            // Both switch methods set each control's visibility, so exactly one control is visible
            // afterwards.
            ucMTFixedView1.Visible = false;
            ucMTFixedDetail1.Visible = true;
        }

        public void ShowView()
        {
            ucMTFixedView1.Visible = true;
            ucMTFixedDetail1.Visible = false;
        }

    }
}
