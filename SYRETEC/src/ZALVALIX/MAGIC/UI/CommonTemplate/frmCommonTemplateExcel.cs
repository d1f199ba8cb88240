/*
 * Switches between a list control and a detail control that fill the same area, showing one and
 * hiding the other; on load both get this form as their ContainerForm. A close request is
 * cancelled unless the system is shutting down: from the list the form is only hidden, and from
 * the detail a confirmation is asked.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using System;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class frmCommonTemplateExcel : Form
    {
        public ucCommonTemplateExcelView UcCommonTemplateExcelView1;
        public ucCommonTemplateExcelDetail UcCommonTemplateExcelDetail1;

        public frmCommonTemplateExcel()
        {
            InitializeComponent();
            // A context of its own reaches every bound control; one that Mono takes from the main
            // window, when another screen is open, never reaches those of the Setup tab.
            BindingContext = new BindingContext();
        }

        private void frmCommonTemplateExcel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every other close reason ends in e.Cancel below, so the form object is kept.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                if (!this.UcCommonTemplateExcelView1.Visible)
                {
                    // The returned value is not used; the close is cancelled either way.
                    if (this.UcCommonTemplateExcelDetail1.ConfirmBeforeCloseAndCancel())
                    {
                    }
                }
                else
                {
                    this.Visible = false;
                }

                e.Cancel = true;
            }
        }

        private void CommonTemplateForExcel_Load(object sender, EventArgs e)
        {
            this.UcCommonTemplateExcelView1.ContainerForm = this;
            this.UcCommonTemplateExcelDetail1.ContainerForm = this;
        }

        public void ShowView()
        {
            // The grids are reloaded before the list becomes visible, so each showing reflects
            // current data.
            this.UcCommonTemplateExcelView1.PopulateViewAndDraftGrids(); // first na ulit reload laman ng grid
            this.UcCommonTemplateExcelView1.Visible = true;
            this.UcCommonTemplateExcelDetail1.Visible = false;

            // Index 0 is the view tab; ShowDraftView runs this first and then moves to index 1.
            this.UcCommonTemplateExcelView1.tabPgView.SelectedIndex = 0;
            this.UcCommonTemplateExcelView1.tbPgView.Focus();
            this.UcCommonTemplateExcelView1.tbPgView.Select();
        }

        public void ShowDetail()
        {
            this.UcCommonTemplateExcelView1.Visible = false;
            this.UcCommonTemplateExcelDetail1.Visible = true;
        }

        public void ShowDraftView()
        {
            ShowView();
            this.UcCommonTemplateExcelView1.tabPgView.SelectedIndex = 1;
            this.UcCommonTemplateExcelView1.tbPgDraft.Focus();
            this.UcCommonTemplateExcelView1.tbPgDraft.Select();
        }

        private void UcCommonTemplateExcelView1_Load_1(object sender, EventArgs e)
        {
            // Running ShowView when the list control loads makes the list, not the detail, the
            // first one seen.
            ShowView(); // adjust grid
        }
    }
}
