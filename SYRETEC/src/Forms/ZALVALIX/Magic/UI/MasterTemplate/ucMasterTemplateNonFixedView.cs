using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate
{
    /// <summary>
    /// List of the non-fixed master templates: released ones on the "View" tab and drafts on the
    /// "View Draft" tab, each with Filter, New, View, Edit, Duplicate and Close. The twin of
    /// ucMasterTemplateFixedView; both load their lists through MasterTemplateModule.
    /// </summary>
    public class ucMasterTemplateNonFixedView : ucMasterTemplateNonFixedBase
    {
        MasterTemplateListCollection lstMaster = new MasterTemplateListCollection();
        MasterTemplateListCollection lstMasterDraft = new MasterTemplateListCollection();

        internal BindingSource MasterTemplateNonFixedBindingSource = new BindingSource();
        internal BindingSource MasterTemplateNonFixedDraftBindingSource = new BindingSource();
        internal TabControl TabControl1;
        internal DataGridView MasterTemplateListDataGridView;
        internal DataGridView MasterTemplateNonFixedDraftDataGridView;
        internal TextBox FilterTextBox;
        internal TextBox FilterDraftTextBox;
        internal Button btnAdd, btnView, btnEdit, btnDuplicate, btnClose, btnFilter;
        internal Button btnAddDraft, btnViewDraft, btnEditDraft, btnDuplicateDraft, btnCloseDraft, btnFilterDraft;

        public ucMasterTemplateNonFixedView()
        {
            // The grids are bound to the lists from the start, so their columns find the
            // template properties; PopulateViewGrid refills the same lists.
            MasterTemplateNonFixedBindingSource.DataSource = lstMaster.DefaultView;
            MasterTemplateNonFixedDraftBindingSource.DataSource = lstMasterDraft.DefaultView;
            InitializeComponent();

            Load += (s, e) => PopulateViewGrid();
            btnAdd.Click += btnAdd_Click;
            btnAddDraft.Click += btnAdd_Click;
            btnClose.Click += btnClose_Click;
            btnCloseDraft.Click += btnClose_Click;
            btnView.Click += (s, e) => OpenSelected(false, ContainerForm.ucMTNonFixedDetail1.ViewExisting);
            btnEdit.Click += (s, e) => OpenSelected(false, ContainerForm.ucMTNonFixedDetail1.EditExisting);
            btnDuplicate.Click += (s, e) => OpenSelected(false, ContainerForm.ucMTNonFixedDetail1.DuplicateExisting);
            btnViewDraft.Click += (s, e) => OpenSelected(true, ContainerForm.ucMTNonFixedDetail1.ViewExisting);
            btnEditDraft.Click += (s, e) => OpenSelected(true, ContainerForm.ucMTNonFixedDetail1.EditExisting);
            btnDuplicateDraft.Click += (s, e) => OpenSelected(true, ContainerForm.ucMTNonFixedDetail1.DuplicateExisting);
            btnFilter.Click += (s, e) => ApplyFilter(FilterTextBox, MasterTemplateNonFixedBindingSource);
            btnFilterDraft.Click += (s, e) => ApplyFilter(FilterDraftTextBox, MasterTemplateNonFixedDraftBindingSource);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ContainerForm.ShowDetail();
            ContainerForm.ucMTNonFixedDetail1.AddNew();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            ContainerForm.Close();
        }

        /// <summary>
        /// Hands the file of the selected row (its first cell is the template name) to the editor,
        /// from the draft folder with IsDraft set for the draft tab, from the released folder
        /// otherwise. With no row to select, E01000000 is shown and nothing opens.
        /// </summary>
        private void OpenSelected(bool isDraft, Action<string> open)
        {
            DataGridView grid = isDraft ? MasterTemplateNonFixedDraftDataGridView : MasterTemplateListDataGridView;
            if ((isDraft ? lstMasterDraft : lstMaster).Count == 0 || grid.SelectedRows.Count == 0)
            {
                ZALVALIXExceptionManager.LogAndShowError(ZALVALIXExceptionManager.GetMessage("E01000000"), "");
                return;
            }
            string folder = isDraft ? MasterTemplateModule.MasterTemplateViewDraftFolder : MasterTemplateModule.MasterTemplateViewFolder;

            ContainerForm.ucMTNonFixedDetail1.IsDraft = isDraft;
            ContainerForm.ShowDetail();
            open(folder + grid.SelectedRows[0].Cells[0].Value?.ToString() + MasterTemplateModule.MasterTemplateFileExtension);
        }

        /// <summary>
        /// Lists the names that start with the text; an empty text clears the filter.
        /// </summary>
        private static void ApplyFilter(TextBox filterBox, BindingSource source)
        {
            var filterText = filterBox.Text.Trim();
            if (string.IsNullOrEmpty(filterText))
            {
                source.RemoveFilter();
            }
            else
            {
                source.Filter = "TemplateName = '" + filterText.Replace("'", "''") + "%'";
            }
        }

        /// <summary>
        /// Reloads both lists from their folders. It runs on Load and after each save or cancel of
        /// the editor.
        /// </summary>
        public void PopulateViewGrid()
        {
            StringBuilder errorMsgAll = new StringBuilder();
            StringBuilder errorMsgNotLoad = new StringBuilder();
            lstMaster.Clear();
            lstMasterDraft.Clear();

            MasterTemplateModule.LoadMasterTemplateList(MasterTemplateModule.MasterTemplateViewFolder, false, false, lstMaster, errorMsgAll, errorMsgNotLoad);
            MasterTemplateNonFixedBindingSource.ResetBindings(false);

            MasterTemplateModule.LoadMasterTemplateList(MasterTemplateModule.MasterTemplateViewDraftFolder, false, true, lstMasterDraft, errorMsgAll, errorMsgNotLoad);
            MasterTemplateNonFixedDraftBindingSource.ResetBindings(false);

            if (errorMsgAll.Length > 0)
            {
                ZALVALIXExceptionManager.LogAndShowError(errorMsgAll.ToString(), errorMsgNotLoad.ToString());
            }
        }

        /// <summary>
        /// Back to the opening state: first tab, no filters, lists read again.
        /// </summary>
        public void Reset()
        {
            FilterTextBox.Text = "";
            FilterDraftTextBox.Text = "";
            MasterTemplateNonFixedBindingSource.RemoveFilter();
            MasterTemplateNonFixedDraftBindingSource.RemoveFilter();
            TabControl1.SelectedIndex = 0;
            PopulateViewGrid();
        }

        private void InitializeComponent()
        {
            this.TabControl1 = new TabControl();
            this.SuspendLayout();
            this.TabControl1.Dock = DockStyle.Fill;
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.Size = new Size(1031, 609);
            this.TabControl1.TabPages.Add(CreateTab("tpList", "View", "", MasterTemplateNonFixedBindingSource, out MasterTemplateListDataGridView, out FilterTextBox,
                out btnFilter, out btnAdd, out btnView, out btnEdit, out btnDuplicate, out btnClose));
            this.TabControl1.TabPages.Add(CreateTab("TabPage1", "View Draft", "Draft", MasterTemplateNonFixedDraftBindingSource, out MasterTemplateNonFixedDraftDataGridView, out FilterDraftTextBox,
                out btnFilterDraft, out btnAddDraft, out btnViewDraft, out btnEditDraft, out btnDuplicateDraft, out btnCloseDraft));
            this.Controls.Add(this.TabControl1);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucMasterTemplateNonFixedView";
            this.Size = new Size(1031, 609);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One tab of the list: filter box and button on top, the read-only grid of templates,
        /// and the New, View, Edit, Duplicate and Close buttons below. The controls are named as on
        /// the fixed view, with suffix ("Draft" or "") after the kind. The page is given its size in
        /// TabControl1 before its controls are anchored, so that they follow it when it grows.
        /// </summary>
        private static TabPage CreateTab(string name, string text, string suffix, BindingSource source, out DataGridView grid, out TextBox filterBox,
            out Button filter, out Button add, out Button view, out Button edit, out Button duplicate, out Button close)
        {
            TabPage page = new TabPage(text) { Name = name, Padding = new Padding(3), UseVisualStyleBackColor = true, Size = new Size(1023, 582) };
            page.Controls.Add(new Label { Text = "Filter By", AutoSize = true, Location = new Point(15, 17) });
            page.Controls.Add(new Label { Text = "Template Name:", AutoSize = true, Location = new Point(15, 43) });
            filterBox = new TextBox { Name = "Filter" + suffix + "TextBox", Location = new Point(153, 39), Size = new Size(600, 20), MaxLength = 100, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            filter = new Button { Name = "btnFilter" + suffix, Text = "Filter", Location = new Point(760, 36), Size = new Size(87, 29), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            grid = new DataGridView
            {
                Name = "MasterTemplate" + (suffix == "" ? "List" : "NonFixedDraft") + "DataGridView",
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AutoGenerateColumns = false,
                Location = new Point(3, 86),
                Size = new Size(1015, 440),
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
            };
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "TemplateName", HeaderText = "Template Name", Width = 200 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Description", HeaderText = "Description", Width = 400 });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "TemplateStatus", HeaderText = "Enabled", Width = 80 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "OutputFormat", HeaderText = "Output Format", Width = 150 });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "EncryptCustomerOutputFile", HeaderText = "Encrypt Output File", Width = 120 });
            grid.DataSource = source;
            add = new Button { Name = "btnAdd" + suffix, Text = "&New " };
            view = new Button { Name = "btnView" + suffix, Text = "&View" };
            edit = new Button { Name = "btnEdit" + suffix, Text = "E&dit" };
            duplicate = new Button { Name = "btnDuplicate" + suffix, Text = "Dupli&cate" };
            close = new Button { Name = "btnClose" + suffix, Text = "Close" };
            Button[] bottom = { add, view, edit, duplicate, close };
            for (int i = 0; i < bottom.Length; i++)
            {
                bottom[i].Location = new Point(4 + 93 * i, 533);
                bottom[i].Size = new Size(87, 40);
                bottom[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            }
            page.Controls.AddRange(new Control[] { filterBox, filter, grid });
            page.Controls.AddRange(bottom);
            return page;
        }
    }
}
