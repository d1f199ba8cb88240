using System.Windows.Forms;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate
{
    public partial class frmMasterTemplateNonFixedBase : Form
    {
        public frmMasterTemplateNonFixedBase()
        {
            InitializeComponent();
            this.Load += new System.EventHandler(this.frmMasterTemplateNonFixedBase_Load);
            this.FormClosing += new FormClosingEventHandler(this.frmMasterTemplateNonFixedBase_FormClosing);
            this.ucMTNonFixedView1.Load += ucMTNonFixedView1_Load;
        }

        private void ucMTNonFixedView1_Load(object sender, System.EventArgs e)
        {
            ShowView();
        }

        private void frmMasterTemplateNonFixedBase_Load(object sender, System.EventArgs e)
        {
            ucMTNonFixedView1.ContainerForm = this;
            ucMTNonFixedDetail1.ContainerForm = this;
        }

        public void ShowDetail()
        {
            ucMTNonFixedView1.Visible = false;
            ucMTNonFixedDetail1.Visible = true;
        }

        public void ShowView()
        {
            ucMTNonFixedView1.Visible = true;
            ucMTNonFixedDetail1.Visible = false;
        }

        /// <summary>
        /// Puts the window back in its opening state.
        /// </summary>
        public void ReSet()
        {
            ShowView();
            ucMTNonFixedView1.Reset();
        }

        /// <summary>
        /// Asks only while the editor is shown outside "VIEW"; Yes or No closes, anything else
        /// cancels.
        /// </summary>
        private void frmMasterTemplateNonFixedBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ucMTNonFixedDetail1.Visible && ucMTNonFixedDetail1.RecordState != "VIEW")
            {
                var retVal = ucMTNonFixedDetail1.ProcessDataDirtyConfirmation();
                if ((retVal == DialogResult.Yes) || (retVal == DialogResult.No))
                    ;
                else
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Except at Windows shutdown, closing only hides the window, returns it to the list and
        /// cancels, so this instance is reused. The base call runs first, so the FormClosing
        /// prompt still sees the editor; a close it cancels leaves the window as it is.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!(e.CloseReason == CloseReason.WindowsShutDown))
            {
                if (!e.Cancel)
                {
                    this.Visible = false;
                    ReSet();
                }
                e.Cancel = true;
            }
        }
    }
}
