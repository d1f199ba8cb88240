/*
 * Lists the fixed master templates in two read-only grids, one for published templates and one for
 * drafts, and hands a chosen template to the detail control of the container form. On load,
 * PopulateViewGrid empties both lists, refills them from the view folder and the draft folder, and
 * refreshes both binding sources. Each View, Edit and Duplicate button checks that its grid has a
 * selected row, sets the detail control's draft flag, shows the detail view and passes it a file
 * path built from that row's template name. The filter buttons narrow each grid through its own
 * binding source.
 */
using System;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using System.IO;
using System.Text;
using System.Xml.XPath;

using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;

using System.Xml.Serialization;

using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.Properties;
using SYRETEC.ZALVALIX.MAGIC.UI;
using SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate
{
    public partial class ucMasterTemplateFixedView : ucMasterTemplateFixedBase
    {
        /// <summary>
        /// These hold the rows of the published and draft grids. The constructor binds to their
        /// default views, and PopulateViewGrid clears and refills these same instances, so they are
        /// never reassigned.
        /// </summary>
        MasterTemplateListCollection lstMaster = new MasterTemplateListCollection();
        MasterTemplateListCollection lstMasterDraft = new MasterTemplateListCollection();

        BindingSource bsViewDraft = new BindingSource();
        BindingSource bsView = new BindingSource();
        
        public ucMasterTemplateFixedView()
        {
            InitializeComponent();
            // The grids are bound to the lists from the start, so their columns find the
            // template properties; PopulateViewGrid refills the same lists.
            MasterTemplateFixedBindingSource.DataSource = lstMaster.DefaultView;
            MasterTemplateFixedDraftBindingSource.DataSource = lstMasterDraft.DefaultView;

            // Both New buttons share one handler, and both Close buttons share another. View, Edit
            // and Duplicate have one handler per tab because each reads its own grid, list and
            // folder.
            Load += ucMasterTemplateFixedView_Load;
            btnAdd.Click += btnAdd_Click;
            btnAddDraft.Click += btnAdd_Click;
            btnEdit.Click += btnEdit_Click;
            btnClose.Click += btnClose_Click;
            btnCloseDraft.Click += btnClose_Click;
            btnView.Click += btnView_Click;
            btnDuplicate.Click += btnDuplicate_Click;
            btnEditDraft.Click +=btnEditDraft_Click;
            btnDuplicateDraft.Click +=btnDuplicateDraft_Click;
            btnViewDraft.Click +=btnViewDraft_Click;
            btnFilter.Click += FilterButton_Click;
            btnFilterDraft.Click += Button1_Click;

        }

        private void ucMasterTemplateFixedView_Load(object sender, EventArgs e)
        {
            PopulateViewGrid();
        }

        /// <summary>
        /// Shows the detail view and starts a new template there. It reads no row and sets no draft
        /// flag, so it works even when both grids are empty.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ContainerForm.ShowDetail();
            ContainerForm.ucMTFixedDetail1.AddNew();

        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Without a selected row (none listed, or all filtered out) there is no row to read
            // below, so the message is shown and nothing opens.
            if (lstMaster.Count ==0 || MasterTemplateListDataGridView.SelectedRows.Count == 0)
            {
                E01000000();
                return;
            }
            // Only the first entry of SelectedRows is used. Cells[0] is the Template Name column,
            // so a row named Invoice gives MasterTemplateViewFolder + "Invoice" +
            // MasterTemplateFileExtension.
            DataGridViewSelectedRowCollection dgvSelRows = this.MasterTemplateListDataGridView.SelectedRows;

            // The draft flag is set before ShowDetail and EditExisting, so the detail control
            // already has it when the file is opened. The published tab always passes false.
            ContainerForm.ucMTFixedDetail1.IsDraft = false;
            ContainerForm.ShowDetail();
            ContainerForm.ucMTFixedDetail1.EditExisting(MasterTemplateModule.MasterTemplateViewFolder + dgvSelRows[0].Cells[0].Value?.ToString() + MasterTemplateModule.MasterTemplateFileExtension);


        }

        /// <summary>
        /// Closes the whole container form, not just this control.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            ContainerForm.Close();
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            if (lstMaster.Count ==0 || MasterTemplateListDataGridView.SelectedRows.Count == 0)
            {
                E01000000();
                return;
            }
            DataGridViewSelectedRowCollection dgvSelRows = this.MasterTemplateListDataGridView.SelectedRows;

            ContainerForm.ucMTFixedDetail1.IsDraft = false;
            ContainerForm.ShowDetail();

            // Opens the same path that Edit would, but through ViewExisting.
            ContainerForm.ucMTFixedDetail1.ViewExisting(MasterTemplateModule.MasterTemplateViewFolder + dgvSelRows[0].Cells[0].Value?.ToString() + MasterTemplateModule.MasterTemplateFileExtension);


        }

        private void btnDuplicate_Click(object sender, EventArgs e)
        {
            if (lstMaster.Count ==0 || MasterTemplateListDataGridView.SelectedRows.Count == 0)
            {
                E01000000();
                return;
            }
            DataGridViewSelectedRowCollection dgvSelRows = this.MasterTemplateListDataGridView.SelectedRows;

            ContainerForm.ucMTFixedDetail1.IsDraft = false;
            ContainerForm.ShowDetail();
            // Builds the same path as Edit and View, but hands it to DuplicateExisting.
            ContainerForm.ucMTFixedDetail1.DuplicateExisting(MasterTemplateModule.MasterTemplateViewFolder + dgvSelRows[0].Cells[0].Value?.ToString() + MasterTemplateModule.MasterTemplateFileExtension);
        }

        /// <summary>
        /// The draft handlers mirror the published ones. They read the draft grid and list, build
        /// the path from MasterTemplateViewDraftFolder and set IsDraft to true.
        /// </summary>
        private void btnEditDraft_Click(object sender, EventArgs e)
        {
            if (lstMasterDraft.Count ==0 || MasterTemplateFixedDraftDataGridView.SelectedRows.Count == 0)
            {
                E01000000();
                return;
            }

            DataGridViewSelectedRowCollection dgvSelRows = this.MasterTemplateFixedDraftDataGridView.SelectedRows;

            ContainerForm.ucMTFixedDetail1.IsDraft = true;
            ContainerForm.ShowDetail();
            ContainerForm.ucMTFixedDetail1.EditExisting(MasterTemplateModule.MasterTemplateViewDraftFolder + dgvSelRows[0].Cells[0].Value?.ToString() + MasterTemplateModule.MasterTemplateFileExtension);

        }

        private void btnDuplicateDraft_Click(object sender, EventArgs e)
        {
            if (lstMasterDraft.Count ==0 || MasterTemplateFixedDraftDataGridView.SelectedRows.Count == 0)
            {
                E01000000();
                return;
            }
            DataGridViewSelectedRowCollection dgvSelRows = this.MasterTemplateFixedDraftDataGridView.SelectedRows;
            ContainerForm.ucMTFixedDetail1.IsDraft = true;
            ContainerForm.ShowDetail();

            ContainerForm.ucMTFixedDetail1.DuplicateExisting(MasterTemplateModule.MasterTemplateViewDraftFolder + dgvSelRows[0].Cells[0].Value?.ToString() + MasterTemplateModule.MasterTemplateFileExtension);

        }

        private void btnViewDraft_Click(object sender, EventArgs e)
        {
            if (lstMasterDraft.Count ==0 || MasterTemplateFixedDraftDataGridView.SelectedRows.Count == 0)
            {
                E01000000();
                return;
            }
            DataGridViewSelectedRowCollection dgvSelRows = this.MasterTemplateFixedDraftDataGridView.SelectedRows;
            ContainerForm.ucMTFixedDetail1.IsDraft = true;
            ContainerForm.ShowDetail();

            ContainerForm.ucMTFixedDetail1.ViewExisting(MasterTemplateModule.MasterTemplateViewDraftFolder + dgvSelRows[0].Cells[0].Value?.ToString() + MasterTemplateModule.MasterTemplateFileExtension);

        }

        private void FilterButton_Click(object sender, EventArgs e)
        {
            // The text is trimmed first, so input of only spaces counts as empty and removes the
            // filter, which shows every loaded row again.
            var filterText = FilterTextBox.Text.Trim();
            if (string.IsNullOrEmpty(filterText))
            {
                MasterTemplateFixedBindingSource.RemoveFilter();
            }
            else
            {
                // Single quotes are doubled so that a name containing one stays inside the quoted
                // literal of the filter expression.
                MasterTemplateFixedBindingSource.Filter = "TemplateName = '"  + filterText.Replace("'", "''") + "%'";
            }

        }


        /// <summary>
        /// Filters the same way as FilterButton_Click, but uses the draft text box and the draft
        /// binding source.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            var filterText = FilterDraftTextBox.Text.Trim();
            if (string.IsNullOrEmpty(filterText))
            {
                MasterTemplateFixedDraftBindingSource.RemoveFilter();
            }
            else
            {
                MasterTemplateFixedDraftBindingSource.Filter = "TemplateName = '"  + filterText.Replace("'", "''") + "%'";
            }
        }

        /// <summary>
        /// Reloads both lists through MasterTemplateModule.LoadMasterTemplateList, first from the
        /// view folder and then from the draft folder. The two calls differ in their third
        /// argument, which is false for the published list and true for the draft list.
        /// </summary>
        public void PopulateViewGrid()
        {
            // Both loads append to these two builders, so problems from either folder are reported
            // together in one message after both grids are refreshed.
            StringBuilder errorMsgAll = new StringBuilder();
            StringBuilder errorMsgNotLoad = new StringBuilder();
            
            MasterTemplateListDataGridView.DataSource = (MasterTemplateFixedBindingSource);
            MasterTemplateFixedDraftDataGridView.DataSource = MasterTemplateFixedDraftBindingSource;
            // Both lists are emptied before loading, so a repeated call does not keep rows from an
            // earlier load.
            lstMaster.Clear();
            lstMasterDraft.Clear();

            MasterTemplateModule.LoadMasterTemplateList(MasterTemplateModule.MasterTemplateViewFolder, true, false, lstMaster, errorMsgAll, errorMsgNotLoad);
            MasterTemplateListDataGridView.DataSource = (MasterTemplateFixedBindingSource);
            MasterTemplateFixedBindingSource.DataSource = lstMaster.DefaultView;
            MasterTemplateFixedBindingSource.RaiseListChangedEvents = true;
            // ResetBindings(false) makes the grid reread every item; false says the item
            // properties themselves have not changed.
            MasterTemplateFixedBindingSource.ResetBindings(false);


            MasterTemplateModule.LoadMasterTemplateList(MasterTemplateModule.MasterTemplateViewDraftFolder, true, true, lstMasterDraft, errorMsgAll, errorMsgNotLoad);
            MasterTemplateFixedDraftDataGridView.DataSource = (MasterTemplateFixedDraftBindingSource);
            MasterTemplateFixedDraftBindingSource.DataSource = lstMasterDraft.DefaultView;
            MasterTemplateFixedDraftBindingSource.RaiseListChangedEvents = true;
            MasterTemplateFixedDraftBindingSource.ResetBindings(false);

            // The error is shown only when the first builder has text. The second builder is
            // passed as the extra detail argument.
            if (errorMsgAll.Length > 0)
            {
                ZALVALIXExceptionManager.LogAndShowError(errorMsgAll.ToString(), errorMsgNotLoad.ToString());
                
            }
        }

        /// <summary>
        /// Looks up the message stored under the key E01000000 in the SYRETEC.Properties.Resources
        /// table of the assembly that holds ZALVALIXExceptionManager, then logs and shows it with
        /// an empty second argument. A new ResourceManager is built on each call.
        /// </summary>
        private void E01000000()
        {

            System.Resources.ResourceManager resExceptionManager = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);
            ZALVALIXExceptionManager.LogAndShowError(resExceptionManager.GetString("E01000000"), "");
 

        }
    }
}
