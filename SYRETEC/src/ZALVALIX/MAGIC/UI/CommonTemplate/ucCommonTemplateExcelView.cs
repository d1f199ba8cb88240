/*
 * Loads spreadsheet transaction templates from the released folder and, when it is a different
 * path, from the draft folder. Each file is decrypted, deserialized into a CommonTemplateExcelList
 * and added to one of two collections. Those collections reach two read-only grids through binding
 * sources. The View, Edit and Duplicate buttons check that a row is selected, build the template's
 * file path from that row, show the container form's detail screen and pass the path to the
 * matching method on the detail control. The Filter buttons set a filter expression on the binding
 * source of their tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using MyException = SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate {
    /// <summary>
    /// Lists stored spreadsheet transaction templates in two grids, released and draft, and passes
    /// the selected template's file path to the detail screen of the container form.
    /// </summary>
    public class ucCommonTemplateExcelView : ucCommonTemplateExcelBase {
        public Button btnNew;
        public Button btnDuplicate;
        public Label Label4;
        public Button btnClose;
        public Panel pnlDraftTop;
        public Label Label3;
        public TextBox txtFilterDraft;
        public DataGridView dgvDraft;
        public Button btnView;
        public Button btnEditDraft;
        public Panel pnlFill;
        public TabControl tabPgView;
        public TabPage tbPgView;
        public Panel pnlViewFill;
        public DataGridView dgvView;
        public Panel pnlViewTop;
        public Label Label1;
        public Label Label2;
        public TextBox txtFilter;
        public Panel pnlViewBottom;
        public Button btnEdit;
        public TabPage tbPgDraft;
        public Panel pnlDraftFill;
        public Panel pnlBottomDraft;
        public Button btnDuplicateDraft;
        /// <summary>
        /// The Name values of these columns are the keys read through CurrentRow.Cells in
        /// CommonTemplateFile and MasterTemplateName. Renaming a column without updating those
        /// lookups makes the indexer fail.
        /// </summary>
        private DataGridViewTextBoxColumn dgvViewCommonTemplateText;
        private DataGridViewTextBoxColumn dgvViewOutputTemplateText;
        private DataGridViewTextBoxColumn dgvViewSourceFileText;
        private DataGridViewTextBoxColumn dgvViewWorksheetNameText;
        private DataGridViewCheckBoxColumn dgvViewEnabledText;
        public BindingSource bsViewListCollection;
        public BindingSource bsDraftListCollection;
        public Button btnFilter;
        public Button btnFilterDraft;
        /// <summary>
        /// Holds the templates whose IsDraft flag is false. It is bound through its DefaultView to
        /// bsViewListCollection in the Load handler and refilled by PopulateViewAndDraftGrids.
        /// </summary>
        private CommonTemplateExcelListCollection viewList = new CommonTemplateExcelListCollection();
        /// <summary>
        /// Holds the templates whose IsDraft flag is true and feeds the draft grid the same way
        /// viewList feeds the released grid.
        /// </summary>
        private CommonTemplateExcelListCollection draftList = new CommonTemplateExcelListCollection();
        /// <summary>
        /// The Name of this column and of OutputTemplateDataGridViewTextBoxColumn1 are the cell
        /// keys used by CommonTemplateFileDraft and MasterTemplateNameDraft.
        /// </summary>
        private DataGridViewTextBoxColumn dgvDraftCommonTemplateText;
        private DataGridViewTextBoxColumn OutputTemplateDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn SourceFileDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn WorksheetNameDataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn IsEnabledDataGridViewCheckBoxColumn1;
        public Button btnCloseDraft;
        public Button btnNewDraft;
        public Button btnViewDraft;
        /// <summary>
        /// Used as the caption only for filter errors.
        /// </summary>
        private string errMsgCaption = "Generate Common Transaction Template - Excel";
        /// <summary>
        /// Owns the two binding sources, which InitializeComponent creates with this container, and
        /// is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        /// <summary>
        /// Only builds the controls. Binding and file loading wait for the Load event.
        /// </summary>
        public ucCommonTemplateExcelView() {
            InitializeComponent();
        }

        /// <summary>
        /// Full path of the selected released template: the released folder joined with the name in
        /// the first column, plus the template extension. For example, the name "Payroll" gives the
        /// released folder, then "Payroll", then the extension. There must be a current row.
        /// </summary>
        public string CommonTemplateFile {
            get { return System.IO.Path.Combine(CommonTemplateModule.CommonTemplateExcelFolder, dgvView.CurrentRow.Cells["dgvViewCommonTemplateText"].Value.ToString()) + CommonTemplateModule.CommonTemplateFileExtension; }
        }

        /// <summary>
        /// Same as CommonTemplateFile, but for the draft grid and draft folder.
        /// </summary>
        public string CommonTemplateFileDraft {
            get { return System.IO.Path.Combine(CommonTemplateModule.CommonTemplateExcelDraftFolder, dgvDraft.CurrentRow.Cells["dgvDraftCommonTemplateText"].Value.ToString()) + CommonTemplateModule.CommonTemplateFileExtension; }
        }

        /// <summary>
        /// The "Master Template Name" column is bound to OutputTemplate. This value is checked for
        /// existence before the detail screen opens.
        /// </summary>
        public string MasterTemplateName {
            get { return dgvView.CurrentRow.Cells["dgvViewOutputTemplateText"].Value.ToString(); }
        }

        /// <summary>
        /// Reads the bound OutputTemplate value of the current draft row. It needs a current row,
        /// like the released counterpart.
        /// </summary>
        public string MasterTemplateNameDraft {
            get { return dgvDraft.CurrentRow.Cells["OutputTemplateDataGridViewTextBoxColumn1"].Value.ToString(); }
        }

        /// <summary>
        /// Needs no selection and no master template check, because nothing is read from the grid.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e) {
            ContainerForm.ShowDetail();
            ContainerForm.UcCommonTemplateExcelDetail1.AddNew();
        }

        /// <summary>
        /// The selection checks come before reading CommonTemplateFile and MasterTemplateName,
        /// because both read the current row.
        /// </summary>
        private void btnView_Click(object sender, System.EventArgs e) {
            // RowCount is tested first because CurrentRow is null on an empty grid, and
            // dereferencing it would throw. Both failure cases show the same message key.
            if (dgvView.RowCount == 0) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else if (dgvView.CurrentRow.Index == -1) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else {
                // View, Edit and Duplicate on the released tab open the detail screen only if the
                // linked master template exists. The draft tab buttons skip this check.
                if (UI.MasterTemplate.MasterTemplateModule.MasterTemplateExists(MasterTemplateName) == true) {
                    ContainerForm.ShowDetail();
                    ContainerForm.UcCommonTemplateExcelDetail1.ViewExisting(CommonTemplateFile);
                } else {
                    MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000020"), "");
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the same selection and master template checks as View, then hands the
        /// released-folder path to EditExisting.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e) {
            if (dgvView.RowCount == 0) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else if (dgvView.CurrentRow.Index == -1) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else {
                if (UI.MasterTemplate.MasterTemplateModule.MasterTemplateExists(MasterTemplateName) == true) {
                    ContainerForm.ShowDetail();
                    ContainerForm.UcCommonTemplateExcelDetail1.EditExisting(CommonTemplateFile);
                } else {
                    MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000020"), "");
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the same checks again. The selected template's path is given to DuplicateExisting
        /// as the source to copy from.
        /// </summary>
        private void btnDuplicate_Click(object sender, System.EventArgs e) {
            if (dgvView.RowCount == 0) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else if (dgvView.CurrentRow.Index == -1) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else {
                if (UI.MasterTemplate.MasterTemplateModule.MasterTemplateExists(MasterTemplateName) == true) {
                    ContainerForm.ShowDetail();
                    ContainerForm.UcCommonTemplateExcelDetail1.DuplicateExisting(CommonTemplateFile);
                } else {
                    MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000020"), "");
                    return;
                }
            }
        }

        /// <summary>
        /// Close shuts the whole container form, not just this view.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e) {
            ContainerForm.Close();
        }

        /// <summary>
        /// New on the draft tab opens the same empty detail screen as New on the released tab.
        /// </summary>
        private void btnNewDraft_Click(object sender, System.EventArgs e) {
            ContainerForm.ShowDetail();
            ContainerForm.UcCommonTemplateExcelDetail1.AddNew();
        }

        /// <summary>
        /// The path comes from the draft folder and the draft grid's current row, and no master
        /// template lookup happens before the detail screen opens.
        /// </summary>
        private void btnViewDraft_Click(object sender, System.EventArgs e) {
            if (dgvDraft.RowCount == 0) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else if (dgvDraft.CurrentRow.Index == -1) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else {
                ContainerForm.ShowDetail();
                ContainerForm.UcCommonTemplateExcelDetail1.ViewExisting(CommonTemplateFileDraft);
            }
        }

        private void btnEditDraft_Click(object sender, System.EventArgs e) {
            if (dgvDraft.RowCount == 0) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else if (dgvDraft.CurrentRow.Index == -1) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else {
                ContainerForm.ShowDetail();
                ContainerForm.UcCommonTemplateExcelDetail1.EditExisting(CommonTemplateFileDraft);
            }
        }

        private void btnDuplicateDraft_Click(object sender, System.EventArgs e) {
            if (dgvDraft.RowCount == 0) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else if (dgvDraft.CurrentRow.Index == -1) {
                MyException.ZALVALIXExceptionManager.LogAndShowError(MsgReader.GetString("E02000010"), "");
                return;
            } else {
                ContainerForm.ShowDetail();
                ContainerForm.UcCommonTemplateExcelDetail1.DuplicateExisting(CommonTemplateFileDraft);
            }
        }

        /// <summary>
        /// Behaves the same as the released tab's Close button.
        /// </summary>
        private void btnCloseDraft_Click(object sender, System.EventArgs e) {
            ContainerForm.Close();
        }

        private void ucCommonTemplateExcelView_Load(object sender, System.EventArgs e) {
            // The grids are bound to each collection's DefaultView, so the filters applied through
            // the binding sources act on that view.
            bsViewListCollection.DataSource = viewList.DefaultView;
            dgvView.DataSource = bsViewListCollection;
            bsDraftListCollection.DataSource = draftList.DefaultView;
            dgvDraft.DataSource = bsDraftListCollection;
            // The data sources are assigned before loading, so the ResetBindings calls at the end
            // of the load redraw grids that already show the two collections.
            PopulateViewAndDraftGrids();
        }

        /// <summary>
        /// Rebuilds both collections from the template files on disk. It is public and clears the
        /// lists first, so it can be called again after the Load handler to reload the grids.
        /// </summary>
        public void PopulateViewAndDraftGrids() {
            List<string> lstFileNames = new List<string>();
            // One serializer for the CommonTemplateExcelList type is built per call and reused for
            // every file in the loop.
            XmlSerializer xs = new XmlSerializer(typeof(CommonTemplateExcelList));
            // Set to the draft folder only when that folder differs from the released folder. It
            // stays null when both are the same path.
            string strBuiltInFolderPath = null;
            try {
                // Change notifications on the view list are held off while it is rebuilt. The
                // resets below then redraw both grids once the loading is done.
                bsViewListCollection.RaiseListChangedEvents = false;
                // Both lists are cleared first, so calling this again refreshes the grids instead
                // of adding duplicate rows.
                draftList.Clear();
                viewList.Clear();
                // The folders are created if missing, so GetFiles below finds no files instead of
                // throwing when a folder does not exist yet.
                if ((Directory.Exists(CommonTemplateModule.CommonTemplateExcelFolder) == false))
                    Directory.CreateDirectory(CommonTemplateModule.CommonTemplateExcelFolder);
                if ((Directory.Exists(CommonTemplateModule.CommonTemplateExcelDraftFolder) == false))
                    Directory.CreateDirectory(CommonTemplateModule.CommonTemplateExcelDraftFolder);
                // Released-folder files are added first, so within each collection they come
                // before draft-folder files. The grids show that order unless the user sorts a
                // column.
                string[] userFiles = Directory.GetFiles(CommonTemplateModule.CommonTemplateExcelFolder, "*" + CommonTemplateModule.CommonTemplateFileExtension);
                if (userFiles.Length > 0) {
                    lstFileNames.AddRange(userFiles);
                }

                // When both folders are the same path, ignoring case and surrounding spaces, the
                // second folder is not read, so each file appears only once.
                if ((string.Equals(CommonTemplateModule.CommonTemplateExcelFolder.Trim(), CommonTemplateModule.CommonTemplateExcelDraftFolder.Trim(), StringComparison.InvariantCultureIgnoreCase))) {
                    // For example, "Excel " and "excel" compare equal after trimming and a
                    // case-insensitive check, so only the released folder's listing is used.
                    strBuiltInFolderPath = null;
                } else {
                    strBuiltInFolderPath = CommonTemplateModule.CommonTemplateExcelDraftFolder;
                    string[] builtInFiles = Directory.GetFiles(strBuiltInFolderPath, "*" + CommonTemplateModule.CommonTemplateFileExtension);
                    if (builtInFiles.Length > 0) {
                        lstFileNames.AddRange(builtInFiles);
                    }
                }

                // The file paths are processed in list order. A file only adds a row when every
                // step inside the inner try succeeds.
                foreach (string strFileName in lstFileNames) {
                    // Each file has its own try, so a file that cannot be parsed, decrypted or
                    // deserialized is left out of both lists and the remaining files still load.
                    try {
                        XPathDocument xpDoc = new XPathDocument(strFileName);
                        XPathNavigator xpNav = xpDoc.CreateNavigator();
                        // The XPath selects ListValue elements that are direct children of a root
                        // MagicFileTemplate element. Files with another root or layout yield no
                        // node here.
                        XPathNodeIterator xpIter = xpNav.Select("/MagicFileTemplate/ListValue");

                        CommonTemplateExcelList cteList = new CommonTemplateExcelList();
                        // Only the first ListValue node under MagicFileTemplate is used.
                        xpIter.MoveNext();

                        // Value returns the text content of the selected node, which is the
                        // encrypted payload passed to AESDecrypt.
                        string strXml = xpIter.Current.Value;
                        // The ListValue text is AES-encrypted. The decrypted text is the
                        // serialized CommonTemplateExcelList, turned back into UTF-8 bytes for the
                        // deserializer.
                        MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Common.HelperModule.AESDecrypt(strXml)));

                        // Deserialize reads from the stream's current position, so the position is
                        // set to the start before the call.
                        ms.Position = 0;

                        // The cast assumes the XML root matches the type given to the serializer.
                        // A mismatch throws and drops the file through the per-file catch.
                        cteList = (CommonTemplateExcelList)xs.Deserialize(ms);

                        // A template's grid depends only on the IsDraft flag stored inside the
                        // file, not on which folder the file came from.
                        if (cteList.IsDraft)
                            draftList.Add(cteList);
                        else
                            viewList.Add(cteList);
                    } catch (Exception) {
                    }
                }

                // Notifications are switched back on for both sources and each is reset with
                // false, which refreshes values without rebuilding the column layout.
                bsViewListCollection.RaiseListChangedEvents = true;
                bsViewListCollection.ResetBindings(false);
                bsDraftListCollection.RaiseListChangedEvents = true;
                bsDraftListCollection.ResetBindings(false);

            } catch (Exception ex) {
                // Failures outside the per-file loop, such as folder access, are shown to the user
                // and not raised to the caller.
                MessageBox.Show(ex.Message, "MA2010 - PopulateViewAndDraftGrids", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// An empty filter removes any existing filter. Callers trim the text first, so a box
        /// holding only spaces also clears the filter. The trimmed text is placed inside quotes in
        /// the filter expression as typed.
        /// </summary>
        private void FilterTemplates(BindingSource bs, string filterString) {
            // The filter is removed when the string is null or empty.
            if ((string.IsNullOrEmpty(filterString))) {
                bs.RemoveFilter();
            } else {
                try {
                    // For example, the trimmed text "Pay" produces the expression CommonTemplate =
                    // 'Pay%'. A quote inside the text becomes part of the expression, and the
                    // binding source may reject it, which the catch then reports.
                    bs.Filter = "CommonTemplate = '" + filterString.Trim() + "%'";
                    // The reset redraws the bound grid after the new filter has been applied.
                    bs.ResetBindings(false);
                } catch (Exception ex) {
                    // A filter expression that the binding source rejects is reported here, and
                    // the grid keeps showing its previous rows.
                    MessageBox.Show(ex.Message, errMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnFilter_Click(object sender, System.EventArgs e) {
            // The text is trimmed here, so the filter helper receives an empty string for a blank
            // box and removes the filter.
            FilterTemplates(bsViewListCollection, txtFilter.Text.Trim());
        }

        private void btnFilterDraft_Click(object sender, System.EventArgs e) {
            // Applies the same filtering to the draft binding source, using the draft tab's text
            // box.
            FilterTemplates(bsDraftListCollection, txtFilterDraft.Text.Trim());
        }

        /// <summary>
        /// Disposing components also disposes the two binding sources that were registered with it.
        /// The child controls are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two tab pages with the same layout: a filter panel on top, a read-only
        /// full-row-select grid filling the middle, and a button row at the bottom.
        /// AutoGenerateColumns is false, and each column binds by DataPropertyName to
        /// CommonTemplate, OutputTemplate, SourceFile, WorksheetName or IsEnabled. Only the
        /// released grid turns MultiSelect off. The binding sources start with the
        /// CommonTemplateExcelList type as a schema, and the Load handler replaces that with the
        /// collection views. Each button's Click is wired to its handler here.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnDuplicate = new System.Windows.Forms.Button();
            this.Label4 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlDraftTop = new System.Windows.Forms.Panel();
            this.btnFilterDraft = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.txtFilterDraft = new System.Windows.Forms.TextBox();
            this.dgvDraft = new System.Windows.Forms.DataGridView();
            this.bsDraftListCollection = new System.Windows.Forms.BindingSource(this.components);
            this.btnView = new System.Windows.Forms.Button();
            this.btnEditDraft = new System.Windows.Forms.Button();
            this.pnlFill = new System.Windows.Forms.Panel();
            this.tabPgView = new System.Windows.Forms.TabControl();
            this.tbPgView = new System.Windows.Forms.TabPage();
            this.pnlViewFill = new System.Windows.Forms.Panel();
            this.dgvView = new System.Windows.Forms.DataGridView();
            this.dgvViewCommonTemplateText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvViewOutputTemplateText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvViewSourceFileText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvViewWorksheetNameText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvViewEnabledText = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bsViewListCollection = new System.Windows.Forms.BindingSource(this.components);
            this.pnlViewTop = new System.Windows.Forms.Panel();
            this.btnFilter = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.pnlViewBottom = new System.Windows.Forms.Panel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.tbPgDraft = new System.Windows.Forms.TabPage();
            this.pnlDraftFill = new System.Windows.Forms.Panel();
            this.pnlBottomDraft = new System.Windows.Forms.Panel();
            this.btnCloseDraft = new System.Windows.Forms.Button();
            this.btnNewDraft = new System.Windows.Forms.Button();
            this.btnViewDraft = new System.Windows.Forms.Button();
            this.btnDuplicateDraft = new System.Windows.Forms.Button();
            this.dgvDraftCommonTemplateText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OutputTemplateDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SourceFileDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WorksheetNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsEnabledDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlDraftTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDraft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDraftListCollection)).BeginInit();
            this.pnlFill.SuspendLayout();
            this.tabPgView.SuspendLayout();
            this.tbPgView.SuspendLayout();
            this.pnlViewFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsViewListCollection)).BeginInit();
            this.pnlViewTop.SuspendLayout();
            this.pnlViewBottom.SuspendLayout();
            this.tbPgDraft.SuspendLayout();
            this.pnlDraftFill.SuspendLayout();
            this.pnlBottomDraft.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(2, 18);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(87, 40);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDuplicate
            // 
            this.btnDuplicate.Location = new System.Drawing.Point(281, 18);
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.Size = new System.Drawing.Size(87, 40);
            this.btnDuplicate.TabIndex = 3;
            this.btnDuplicate.Text = "&Duplicate";
            this.btnDuplicate.UseVisualStyleBackColor = true;
            this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(10, 38);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(129, 14);
            this.Label4.TabIndex = 3;
            this.Label4.Text = "Common Template Name :";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(374, 18);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 40);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "C&lose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlDraftTop
            // 
            this.pnlDraftTop.Controls.Add(this.btnFilterDraft);
            this.pnlDraftTop.Controls.Add(this.Label3);
            this.pnlDraftTop.Controls.Add(this.Label4);
            this.pnlDraftTop.Controls.Add(this.txtFilterDraft);
            this.pnlDraftTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDraftTop.Location = new System.Drawing.Point(3, 3);
            this.pnlDraftTop.Name = "pnlDraftTop";
            this.pnlDraftTop.Size = new System.Drawing.Size(725, 71);
            this.pnlDraftTop.TabIndex = 0;
            // 
            // btnFilterDraft
            // 
            this.btnFilterDraft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilterDraft.Location = new System.Drawing.Point(604, 30);
            this.btnFilterDraft.Name = "btnFilterDraft";
            this.btnFilterDraft.Size = new System.Drawing.Size(87, 29);
            this.btnFilterDraft.TabIndex = 1;
            this.btnFilterDraft.Text = "&Filter";
            this.btnFilterDraft.UseVisualStyleBackColor = true;
            this.btnFilterDraft.Click += new System.EventHandler(this.btnFilterDraft_Click);
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(10, 12);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(52, 14);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "Filter By :";
            // 
            // txtFilterDraft
            // 
            this.txtFilterDraft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilterDraft.Location = new System.Drawing.Point(156, 34);
            this.txtFilterDraft.MaxLength = 100;
            this.txtFilterDraft.Name = "txtFilterDraft";
            this.txtFilterDraft.Size = new System.Drawing.Size(421, 20);
            this.txtFilterDraft.TabIndex = 0;
            // 
            // dgvDraft
            // 
            this.dgvDraft.AllowUserToAddRows = false;
            this.dgvDraft.AllowUserToDeleteRows = false;
            this.dgvDraft.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            this.dgvDraft.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDraft.AutoGenerateColumns = false;
            this.dgvDraft.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDraft.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvDraftCommonTemplateText,
            this.OutputTemplateDataGridViewTextBoxColumn1,
            this.SourceFileDataGridViewTextBoxColumn1,
            this.WorksheetNameDataGridViewTextBoxColumn1,
            this.IsEnabledDataGridViewCheckBoxColumn1});
            this.dgvDraft.DataSource = this.bsDraftListCollection;
            this.dgvDraft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDraft.Location = new System.Drawing.Point(0, 0);
            this.dgvDraft.Name = "dgvDraft";
            this.dgvDraft.ReadOnly = true;
            this.dgvDraft.RowHeadersWidth = 51;
            this.dgvDraft.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDraft.Size = new System.Drawing.Size(725, 308);
            this.dgvDraft.TabIndex = 0;
            // 
            // bsDraftListCollection
            // 
            this.bsDraftListCollection.DataSource = typeof(CommonTemplateExcelList);
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(95, 18);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(87, 40);
            this.btnView.TabIndex = 1;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnEditDraft
            // 
            this.btnEditDraft.Location = new System.Drawing.Point(187, 18);
            this.btnEditDraft.Name = "btnEditDraft";
            this.btnEditDraft.Size = new System.Drawing.Size(87, 40);
            this.btnEditDraft.TabIndex = 2;
            this.btnEditDraft.Text = "&Edit";
            this.btnEditDraft.UseVisualStyleBackColor = true;
            this.btnEditDraft.Click += new System.EventHandler(this.btnEditDraft_Click);
            // 
            // pnlFill
            // 
            this.pnlFill.Controls.Add(this.tabPgView);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(0, 0);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(739, 473);
            this.pnlFill.TabIndex = 6;
            // 
            // tabPgView
            // 
            this.tabPgView.Controls.Add(this.tbPgView);
            this.tabPgView.Controls.Add(this.tbPgDraft);
            this.tabPgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPgView.Location = new System.Drawing.Point(0, 0);
            this.tabPgView.Name = "tabPgView";
            this.tabPgView.SelectedIndex = 0;
            this.tabPgView.Size = new System.Drawing.Size(739, 473);
            this.tabPgView.TabIndex = 0;
            // 
            // tbPgView
            // 
            this.tbPgView.Controls.Add(this.pnlViewFill);
            this.tbPgView.Controls.Add(this.pnlViewTop);
            this.tbPgView.Controls.Add(this.pnlViewBottom);
            this.tbPgView.Location = new System.Drawing.Point(4, 23);
            this.tbPgView.Name = "tbPgView";
            this.tbPgView.Padding = new System.Windows.Forms.Padding(3);
            this.tbPgView.Size = new System.Drawing.Size(731, 446);
            this.tbPgView.TabIndex = 0;
            this.tbPgView.Text = "View";
            this.tbPgView.UseVisualStyleBackColor = true;
            // 
            // pnlViewFill
            // 
            this.pnlViewFill.Controls.Add(this.dgvView);
            this.pnlViewFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlViewFill.Location = new System.Drawing.Point(3, 74);
            this.pnlViewFill.Name = "pnlViewFill";
            this.pnlViewFill.Size = new System.Drawing.Size(725, 308);
            this.pnlViewFill.TabIndex = 9;
            // 
            // dgvView
            // 
            this.dgvView.AllowUserToAddRows = false;
            this.dgvView.AllowUserToDeleteRows = false;
            this.dgvView.AllowUserToResizeRows = false;
            this.dgvView.AutoGenerateColumns = false;
            this.dgvView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvViewCommonTemplateText,
            this.dgvViewOutputTemplateText,
            this.dgvViewSourceFileText,
            this.dgvViewWorksheetNameText,
            this.dgvViewEnabledText});
            this.dgvView.DataSource = this.bsViewListCollection;
            this.dgvView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvView.Location = new System.Drawing.Point(0, 0);
            this.dgvView.MultiSelect = false;
            this.dgvView.Name = "dgvView";
            this.dgvView.ReadOnly = true;
            this.dgvView.RowHeadersWidth = 51;
            this.dgvView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvView.Size = new System.Drawing.Size(725, 308);
            this.dgvView.TabIndex = 0;
            // 
            // dgvViewCommonTemplateText
            // 
            this.dgvViewCommonTemplateText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvViewCommonTemplateText.DataPropertyName = "CommonTemplate";
            this.dgvViewCommonTemplateText.HeaderText = "Common Template Name";
            this.dgvViewCommonTemplateText.Name = "dgvViewCommonTemplateText";
            this.dgvViewCommonTemplateText.ReadOnly = true;
            this.dgvViewCommonTemplateText.Width = 111;
            // 
            // dgvViewOutputTemplateText
            // 
            this.dgvViewOutputTemplateText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvViewOutputTemplateText.DataPropertyName = "OutputTemplate";
            this.dgvViewOutputTemplateText.HeaderText = "Master Template Name";
            this.dgvViewOutputTemplateText.Name = "dgvViewOutputTemplateText";
            this.dgvViewOutputTemplateText.ReadOnly = true;
            this.dgvViewOutputTemplateText.Width = 104;
            // 
            // dgvViewSourceFileText
            // 
            this.dgvViewSourceFileText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvViewSourceFileText.DataPropertyName = "SourceFile";
            this.dgvViewSourceFileText.HeaderText = "Source File Name";
            this.dgvViewSourceFileText.Name = "dgvViewSourceFileText";
            this.dgvViewSourceFileText.ReadOnly = true;
            // 
            // dgvViewWorksheetNameText
            // 
            this.dgvViewWorksheetNameText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvViewWorksheetNameText.DataPropertyName = "WorksheetName";
            this.dgvViewWorksheetNameText.HeaderText = "Worksheet Name";
            this.dgvViewWorksheetNameText.Name = "dgvViewWorksheetNameText";
            this.dgvViewWorksheetNameText.ReadOnly = true;
            this.dgvViewWorksheetNameText.Width = 105;
            // 
            // dgvViewEnabledText
            // 
            this.dgvViewEnabledText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvViewEnabledText.DataPropertyName = "IsEnabled";
            this.dgvViewEnabledText.HeaderText = "Template Enabled";
            this.dgvViewEnabledText.Name = "dgvViewEnabledText";
            this.dgvViewEnabledText.ReadOnly = true;
            this.dgvViewEnabledText.Width = 87;
            // 
            // bsViewListCollection
            // 
            this.bsViewListCollection.DataSource = typeof(CommonTemplateExcelList);
            // 
            // pnlViewTop
            // 
            this.pnlViewTop.Controls.Add(this.btnFilter);
            this.pnlViewTop.Controls.Add(this.Label1);
            this.pnlViewTop.Controls.Add(this.Label2);
            this.pnlViewTop.Controls.Add(this.txtFilter);
            this.pnlViewTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlViewTop.Location = new System.Drawing.Point(3, 3);
            this.pnlViewTop.Name = "pnlViewTop";
            this.pnlViewTop.Size = new System.Drawing.Size(725, 71);
            this.pnlViewTop.TabIndex = 8;
            // 
            // btnFilter
            // 
            this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilter.Location = new System.Drawing.Point(604, 30);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(87, 29);
            this.btnFilter.TabIndex = 1;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(10, 12);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(52, 14);
            this.Label1.TabIndex = 7;
            this.Label1.Text = "Filter By :";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(10, 38);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(129, 14);
            this.Label2.TabIndex = 8;
            this.Label2.Text = "Common Template Name :";
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.Location = new System.Drawing.Point(156, 34);
            this.txtFilter.MaxLength = 100;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(421, 20);
            this.txtFilter.TabIndex = 0;
            // 
            // pnlViewBottom
            // 
            this.pnlViewBottom.Controls.Add(this.btnClose);
            this.pnlViewBottom.Controls.Add(this.btnNew);
            this.pnlViewBottom.Controls.Add(this.btnDuplicate);
            this.pnlViewBottom.Controls.Add(this.btnView);
            this.pnlViewBottom.Controls.Add(this.btnEdit);
            this.pnlViewBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlViewBottom.Location = new System.Drawing.Point(3, 382);
            this.pnlViewBottom.Name = "pnlViewBottom";
            this.pnlViewBottom.Size = new System.Drawing.Size(725, 61);
            this.pnlViewBottom.TabIndex = 0;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(188, 18);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(87, 40);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // tbPgDraft
            // 
            this.tbPgDraft.Controls.Add(this.pnlDraftFill);
            this.tbPgDraft.Controls.Add(this.pnlDraftTop);
            this.tbPgDraft.Controls.Add(this.pnlBottomDraft);
            this.tbPgDraft.Location = new System.Drawing.Point(4, 23);
            this.tbPgDraft.Name = "tbPgDraft";
            this.tbPgDraft.Padding = new System.Windows.Forms.Padding(3);
            this.tbPgDraft.Size = new System.Drawing.Size(731, 446);
            this.tbPgDraft.TabIndex = 1;
            this.tbPgDraft.Text = "View Draft";
            this.tbPgDraft.UseVisualStyleBackColor = true;
            // 
            // pnlDraftFill
            // 
            this.pnlDraftFill.Controls.Add(this.dgvDraft);
            this.pnlDraftFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDraftFill.Location = new System.Drawing.Point(3, 74);
            this.pnlDraftFill.Name = "pnlDraftFill";
            this.pnlDraftFill.Size = new System.Drawing.Size(725, 308);
            this.pnlDraftFill.TabIndex = 9;
            // 
            // pnlBottomDraft
            // 
            this.pnlBottomDraft.Controls.Add(this.btnCloseDraft);
            this.pnlBottomDraft.Controls.Add(this.btnNewDraft);
            this.pnlBottomDraft.Controls.Add(this.btnViewDraft);
            this.pnlBottomDraft.Controls.Add(this.btnDuplicateDraft);
            this.pnlBottomDraft.Controls.Add(this.btnEditDraft);
            this.pnlBottomDraft.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomDraft.Location = new System.Drawing.Point(3, 382);
            this.pnlBottomDraft.Name = "pnlBottomDraft";
            this.pnlBottomDraft.Size = new System.Drawing.Size(725, 61);
            this.pnlBottomDraft.TabIndex = 6;
            // 
            // btnCloseDraft
            // 
            this.btnCloseDraft.Location = new System.Drawing.Point(373, 18);
            this.btnCloseDraft.Name = "btnCloseDraft";
            this.btnCloseDraft.Size = new System.Drawing.Size(87, 40);
            this.btnCloseDraft.TabIndex = 4;
            this.btnCloseDraft.Text = "C&lose";
            this.btnCloseDraft.UseVisualStyleBackColor = true;
            this.btnCloseDraft.Click += new System.EventHandler(this.btnCloseDraft_Click);
            // 
            // btnNewDraft
            // 
            this.btnNewDraft.Location = new System.Drawing.Point(1, 18);
            this.btnNewDraft.Name = "btnNewDraft";
            this.btnNewDraft.Size = new System.Drawing.Size(87, 40);
            this.btnNewDraft.TabIndex = 0;
            this.btnNewDraft.Text = "&New";
            this.btnNewDraft.UseVisualStyleBackColor = true;
            this.btnNewDraft.Click += new System.EventHandler(this.btnNewDraft_Click);
            // 
            // btnViewDraft
            // 
            this.btnViewDraft.Location = new System.Drawing.Point(94, 18);
            this.btnViewDraft.Name = "btnViewDraft";
            this.btnViewDraft.Size = new System.Drawing.Size(87, 40);
            this.btnViewDraft.TabIndex = 1;
            this.btnViewDraft.Text = "&View";
            this.btnViewDraft.UseVisualStyleBackColor = true;
            this.btnViewDraft.Click += new System.EventHandler(this.btnViewDraft_Click);
            // 
            // btnDuplicateDraft
            // 
            this.btnDuplicateDraft.Location = new System.Drawing.Point(280, 18);
            this.btnDuplicateDraft.Name = "btnDuplicateDraft";
            this.btnDuplicateDraft.Size = new System.Drawing.Size(87, 40);
            this.btnDuplicateDraft.TabIndex = 3;
            this.btnDuplicateDraft.Text = "&Duplicate";
            this.btnDuplicateDraft.UseVisualStyleBackColor = true;
            this.btnDuplicateDraft.Click += new System.EventHandler(this.btnDuplicateDraft_Click);
            // 
            // dgvDraftCommonTemplateText
            // 
            this.dgvDraftCommonTemplateText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvDraftCommonTemplateText.DataPropertyName = "CommonTemplate";
            this.dgvDraftCommonTemplateText.HeaderText = "Common Template Name";
            this.dgvDraftCommonTemplateText.Name = "dgvDraftCommonTemplateText";
            this.dgvDraftCommonTemplateText.ReadOnly = true;
            this.dgvDraftCommonTemplateText.Width = 111;
            // 
            // OutputTemplateDataGridViewTextBoxColumn1
            // 
            this.OutputTemplateDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.OutputTemplateDataGridViewTextBoxColumn1.DataPropertyName = "OutputTemplate";
            this.OutputTemplateDataGridViewTextBoxColumn1.HeaderText = "Master Template Name";
            this.OutputTemplateDataGridViewTextBoxColumn1.Name = "OutputTemplateDataGridViewTextBoxColumn1";
            this.OutputTemplateDataGridViewTextBoxColumn1.ReadOnly = true;
            this.OutputTemplateDataGridViewTextBoxColumn1.Width = 104;
            // 
            // SourceFileDataGridViewTextBoxColumn1
            // 
            this.SourceFileDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SourceFileDataGridViewTextBoxColumn1.DataPropertyName = "SourceFile";
            this.SourceFileDataGridViewTextBoxColumn1.HeaderText = "Source File Name";
            this.SourceFileDataGridViewTextBoxColumn1.Name = "SourceFileDataGridViewTextBoxColumn1";
            this.SourceFileDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // WorksheetNameDataGridViewTextBoxColumn1
            // 
            this.WorksheetNameDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.WorksheetNameDataGridViewTextBoxColumn1.DataPropertyName = "WorksheetName";
            this.WorksheetNameDataGridViewTextBoxColumn1.HeaderText = "Worksheet Name";
            this.WorksheetNameDataGridViewTextBoxColumn1.Name = "WorksheetNameDataGridViewTextBoxColumn1";
            this.WorksheetNameDataGridViewTextBoxColumn1.ReadOnly = true;
            this.WorksheetNameDataGridViewTextBoxColumn1.Width = 105;
            // 
            // IsEnabledDataGridViewCheckBoxColumn1
            // 
            this.IsEnabledDataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.IsEnabledDataGridViewCheckBoxColumn1.DataPropertyName = "IsEnabled";
            this.IsEnabledDataGridViewCheckBoxColumn1.HeaderText = "Template Enabled";
            this.IsEnabledDataGridViewCheckBoxColumn1.Name = "IsEnabledDataGridViewCheckBoxColumn1";
            this.IsEnabledDataGridViewCheckBoxColumn1.ReadOnly = true;
            this.IsEnabledDataGridViewCheckBoxColumn1.Width = 87;
            // 
            // ucCommonTemplateExcelView
            // 
            this.Controls.Add(this.pnlFill);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucCommonTemplateExcelView";
            this.Size = new System.Drawing.Size(739, 473);
            this.Load += new System.EventHandler(this.ucCommonTemplateExcelView_Load);
            this.pnlDraftTop.ResumeLayout(false);
            this.pnlDraftTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDraft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDraftListCollection)).EndInit();
            this.pnlFill.ResumeLayout(false);
            this.tabPgView.ResumeLayout(false);
            this.tbPgView.ResumeLayout(false);
            this.pnlViewFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsViewListCollection)).EndInit();
            this.pnlViewTop.ResumeLayout(false);
            this.pnlViewTop.PerformLayout();
            this.pnlViewBottom.ResumeLayout(false);
            this.tbPgDraft.ResumeLayout(false);
            this.pnlDraftFill.ResumeLayout(false);
            this.pnlBottomDraft.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Message texts such as E02000010 are looked up by key in the resources of the assembly
        /// that holds ZALVALIXExceptionManager.
        /// </summary>
        private static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(MyException.ZALVALIXExceptionManager).Assembly);
    }
}
