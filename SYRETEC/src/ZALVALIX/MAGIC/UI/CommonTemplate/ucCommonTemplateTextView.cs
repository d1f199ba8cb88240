/*
 * Shows the text templates read from two folders in a final grid and a draft grid, and hands the
 * selected template to the detail control. On Load, each grid is bound through its BindingSource
 * to a list's DefaultView. PopulateViewGrids then fills both lists by decrypting and deserializing
 * each template file. The row buttons rebuild a file path from the selected row's name column and
 * pass it, after ContainerForm.ShowDetail, to ViewExisting, EditExisting or DuplicateExisting on
 * the detail control, and the final-tab buttons first require the row's master template to exist.
 * The filter buttons turn the typed text into an escaped prefix LIKE filter on the matching
 * BindingSource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;


using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;
namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    /// <summary>
    /// Lists the text conversion templates in two tabs: final and draft. Which tab a template lands
    /// in depends on its IsDraft flag, not on the folder it was read from.
    /// </summary>
    public class ucCommonTemplateTextView : ucCommonTemplateTextBase
    {
        /// <summary>
        /// Final-tab rows. The Filter on bindingSrcTextTemplateCollection applies to this list's
        /// DefaultView.
        /// </summary>
        private TextTemplateListCollection fairTemplateList = new TextTemplateListCollection();
        /// <summary>
        /// Draft-tab rows, for templates whose IsDraft is true. Its DefaultView backs
        /// bindingSrcTextTemplateDraftCollection, so txtFilterDraft filters this list.
        /// </summary>
        private TextTemplateListCollection draftTemplateList = new TextTemplateListCollection();

        private readonly ILogger<ucCommonTemplateTextView> _logger;

        /// <summary>
        /// Owns the two BindingSources created in InitializeComponent, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.TabControl tabPgView;
        public System.Windows.Forms.TabPage tbPgView;
        public System.Windows.Forms.TabPage tbPgDraft;
        public System.Windows.Forms.Panel pnlBody;
        public System.Windows.Forms.DataGridView dgvView;
        public System.Windows.Forms.Panel pnlBottom;
        public System.Windows.Forms.Button btnClose;
        public System.Windows.Forms.Button btnNew;
        public System.Windows.Forms.Button btnDuplicate;
        public System.Windows.Forms.Button btnView;
        public System.Windows.Forms.Button btnEdit;
        public System.Windows.Forms.Panel pnlTop;
        public System.Windows.Forms.Label Label1;
        public System.Windows.Forms.Label Label2;
        public System.Windows.Forms.TextBox txtFilter;
        public System.Windows.Forms.Panel pnlBodyDraft;
        public System.Windows.Forms.DataGridView dgvDraft;
        public System.Windows.Forms.Panel pnlTopDraft;
        public System.Windows.Forms.Label lblFilterByDraft;
        public System.Windows.Forms.Label lblCmnTmpltDraft;
        public System.Windows.Forms.TextBox txtFilterDraft;
        public System.Windows.Forms.DataGridView DataGridView1;
        public System.Windows.Forms.Button Button1;
        public System.Windows.Forms.Button Button2;
        public System.Windows.Forms.Button Button3;
        public System.Windows.Forms.Button Button4;
        public System.Windows.Forms.Button Button5;
        public System.Windows.Forms.Label Label3;
        public System.Windows.Forms.Label Label4;
        public System.Windows.Forms.TextBox TextBox1;
        public System.Windows.Forms.Panel pnlBottomDraft;
        public System.Windows.Forms.Button btnCloseDraft;
        public System.Windows.Forms.Button btnDuplicateDraft;
        public System.Windows.Forms.Button btnEditDraft;
        public System.Windows.Forms.BindingSource bindingSrcTextTemplateCollection;
        public System.Windows.Forms.BindingSource bindingSrcTextTemplateDraftCollection;
        public System.Windows.Forms.Button btnFilterTemplate;
        public System.Windows.Forms.Button btnFilterDraft;
        public System.Windows.Forms.Button btnNewDraft;
        public System.Windows.Forms.Button btnViewDraft;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCellCommonTemplateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCellMasterTemplateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SourceFileDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsEnabledDataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDraftCellCommonTemplateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutputTemplateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SourceFileDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsEnabledDataGridViewCheckBoxColumn;

        /// <summary>
        /// InitializeComponent must run first so that every control and column exists before any
        /// handler or property can touch them.
        /// </summary>
        public ucCommonTemplateTextView(ILoggerFactory loggerFactory)
        {
            InitializeComponent();
            _logger = loggerFactory.CreateLogger<ucCommonTemplateTextView>();
            
        }
        /// <summary>
        /// Builds the file path from the displayed name, so the file name must equal the
        /// CommonTemplate value. Example: name "Pay" gives CommonTemplateTextFolder\Pay plus
        /// CommonTemplateFileExtension. The extension is added after Combine. Reading CurrentRow
        /// throws when no row is selected, so callers check for that first.
        /// </summary>
        public string CommonTemplateFile
        {
            get
            {
                return Path.Combine(CommonTemplateModule.CommonTemplateTextFolder , dgvView.CurrentRow.Cells["dgvCellCommonTemplateName"].Value.ToString()) + CommonTemplateModule.CommonTemplateFileExtension;
            }
        }
        /// <summary>
        /// Same as CommonTemplateFile, but it uses the draft folder setting and the draft grid's
        /// name column. Example: name "Pay" gives CommonTemplateTextDraftFolder\Pay plus the
        /// extension. Callers check dgvDraft.CurrentRow for null first.
        /// </summary>
        public string CommonTemplateFileDraft
        {
            get
            {
                return Path.Combine(CommonTemplateModule.CommonTemplateTextDraftFolder, dgvDraft.CurrentRow.Cells["dgvDraftCellCommonTemplateName"].Value.ToString()) + CommonTemplateModule.CommonTemplateFileExtension;
            }
        }
        /// <summary>
        /// Reads the column bound to OutputTemplate.
        /// </summary>
        public string MasterTemplateName
        {
            // Needs a selected row in dgvView whose OutputTemplate cell holds a value, since the
            // value is converted with ToString directly.
            get
            {
                return dgvView.CurrentRow.Cells["dgvCellMasterTemplateName"].Value.ToString();
            }
        }

        /// <summary>
        /// Shared with btnCloseDraft_Click, so both tabs close the same way.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            CloseWindowCommonTemplateText();
        }

        /// <summary>
        /// Needs no selected row. ShowDetail comes first so the detail control is displayed before
        /// AddNew prepares it for a new template.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            ContainerForm.ShowDetail();
            ContainerForm.UcCommonTemplateTextDetail1.AddNew();
        }


        /// <summary>
        /// Shown when no row is selected.
        /// </summary>
        private void E02000010()
        {
            // A ResourceManager is built on each call from the assembly that holds
            // CommonTemplateModule, and the message text is looked up under the same key as the
            // method name.
            ResourceManager rm = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(CommonTemplateModule).Assembly);
            ZALVALIXExceptionManager.LogAndShowError(rm.GetString("E02000010"), "");
        }

        /// <summary>
        /// Shown when the master template the row points to is not found.
        /// </summary>
        private void E02000020()
        {
            ResourceManager rm = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(CommonTemplateModule).Assembly);
            ZALVALIXExceptionManager.LogAndShowError(rm.GetString("E02000020"), "");
        }

        /// <summary>
        /// The null check comes first because MasterTemplateName and CommonTemplateFile both read
        /// dgvView.CurrentRow and would fail without a selected row.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            if (dgvView.CurrentRow == null)
            {
                E02000010();
            }
            else
            {
                // Only final templates are checked against their master template. The draft-tab
                // actions open the file without this check.
                if (MasterTemplateSharedFunction.MasterTemplateExists(MasterTemplateName))
                {
                    ContainerForm.ShowDetail();
                    ContainerForm.UcCommonTemplateTextDetail1.ViewExisting(CommonTemplateFile);
                }
                else
                {
                    E02000020();
                }
            }
        }

        /// <summary>
        /// Same guard order as btnView_Click: a selected row is required, then the master template
        /// must exist, and only then is the file opened for editing.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvView.CurrentRow == null)
            {
                E02000010();
            }
            else
            {
                if (MasterTemplateSharedFunction.MasterTemplateExists(MasterTemplateName))
                {
                    ContainerForm.ShowDetail();
                    ContainerForm.UcCommonTemplateTextDetail1.EditExisting(CommonTemplateFile);
                }
                else
                {
                    E02000020();
                }
            }
        }

        /// <summary>
        /// Same guards as btnView_Click. The second argument to DuplicateExisting is false here and
        /// true on the draft tab.
        /// </summary>
        private void btnDuplicate_Click(object sender, EventArgs e)
        {
            if (dgvView.CurrentRow == null)
            {
                E02000010();
            }
            else
            {
                if (MasterTemplateSharedFunction.MasterTemplateExists(MasterTemplateName))
                {
                    ContainerForm.ShowDetail();
                    ContainerForm.UcCommonTemplateTextDetail1.DuplicateExisting(CommonTemplateFile, false);
                }
                else
                {
                    E02000020();
                }
            }
        }
          
        /// <summary>
        /// Uses the draft grid and CommonTemplateFileDraft. No master template check is made before
        /// editing.
        /// </summary>
        private void btnEditDraft_Click(object sender, EventArgs e)
        {
            if (dgvDraft.CurrentRow == null)
            {
                E02000010();
            }
            else
            {
                ContainerForm.ShowDetail();
                ContainerForm.UcCommonTemplateTextDetail1.EditExisting(CommonTemplateFileDraft);
            }
        }

        /// <summary>
        /// Passes true as the second argument, where the final tab passes false.
        /// </summary>
        private void btnDuplicateDraft_Click(object sender, EventArgs e)
        {
            if (dgvDraft.CurrentRow == null)
            {
                E02000010();
            }
            else
            {
                ContainerForm.ShowDetail();
                ContainerForm.UcCommonTemplateTextDetail1.DuplicateExisting(CommonTemplateFileDraft, true);
            }

        }

        private void btnCloseDraft_Click(object sender, EventArgs e)
        {
            CloseWindowCommonTemplateText();
        }


        /// <summary>
        /// Closes ContainerForm, the hosting form, rather than only this control.
        /// </summary>
        private void CloseWindowCommonTemplateText()
        {
            ContainerForm.Close();
        }

        private void ucCommonTemplateTextView_Load(object sender, EventArgs e)
        {
            // The grids bind through the BindingSources, so filtering acts on each DefaultView and
            // not on the collections.
            // Each grid is bound once its source holds the list, as in the Excel view (Mono
            // keeps the columns unbound when a grid is bound to a source with no list yet).
            bindingSrcTextTemplateCollection.DataSource = fairTemplateList.DefaultView;
            dgvView.DataSource = bindingSrcTextTemplateCollection;

            bindingSrcTextTemplateDraftCollection.DataSource = draftTemplateList.DefaultView;
            dgvDraft.DataSource = bindingSrcTextTemplateDraftCollection;

            // Lists must be filled after the binding is set up.
            PopulateViewGrids();

            // Opens on the final tab, so its filter box is the one given focus.
            tabPgView.SelectedIndex = 0;
            txtFilter.Focus();
        }

        /// <summary>
        /// Rebuilds both lists from disk. Files from the final folder come first, then files from
        /// the draft folder.
        /// </summary>
        internal void PopulateViewGrids()
        {
            XmlSerializer myserializer;
            TextTemplateList myTextTemplateListInstance;
            List<string> fileExtList = new List<string>();
            string[] files;
            string texttemplateStr;

            // Built once per call and reused for every file in the loop.
            myserializer = new XmlSerializer(typeof(TextTemplateList));
            // Suppresses change notifications while the list is cleared and refilled. The reset at
            // the end repaints the grid once.
            bindingSrcTextTemplateCollection.RaiseListChangedEvents = false;
            // Both lists are emptied before reading, so a reload replaces the rows instead of
            // appending copies of them.
            fairTemplateList.Clear();
            draftTemplateList.Clear();

            // Folders are created on first use so that GetFiles does not throw on a fresh install.
            if (!Directory.Exists(CommonTemplateModule.CommonTemplateTextFolder))
            {
                Directory.CreateDirectory(CommonTemplateModule.CommonTemplateTextFolder);
            }
            if (!Directory.Exists(CommonTemplateModule.CommonTemplateTextDraftFolder))
            {
                Directory.CreateDirectory(CommonTemplateModule.CommonTemplateTextDraftFolder);
            }

            // The search pattern is "*" followed by CommonTemplateFileExtension, so only files
            // with that extension are read.
            files = Directory.GetFiles(CommonTemplateModule.CommonTemplateTextFolder, "*" + CommonTemplateModule.CommonTemplateFileExtension);
            if (files.Length > 0)
                fileExtList.AddRange(files);

            // When both settings name the same folder (compared trimmed and ignoring case), it is
            // scanned only once. Otherwise every template would be listed twice.
            if (string.Equals(CommonTemplateModule.CommonTemplateTextFolder.Trim(), CommonTemplateModule.CommonTemplateTextDraftFolder.Trim(), StringComparison.InvariantCultureIgnoreCase))
            {
                files = null;
            }
            else
            {
                files = Directory.GetFiles(CommonTemplateModule.CommonTemplateTextDraftFolder, "*" + CommonTemplateModule.CommonTemplateFileExtension);
                if (files.Length > 0)
                    fileExtList.AddRange(files);
            }

            // Files from the final folder are processed before those from the draft folder. Within
            // a folder the order is whatever Directory.GetFiles returns.
            foreach (string fileExt in fileExtList)
            {

                try
                {
                    XPathDocument doc = new XPathDocument(fileExt);
                    XPathNavigator nav = doc.CreateNavigator();
                    // Each file wraps the encrypted template text in the ListValue element.
                    XPathNodeIterator myXPathOneNode = nav.Select("/MagicFileTemplate/ListValue");

                    // Only the first ListValue node is used, and any later ones are ignored.
                    myXPathOneNode.MoveNext();
                    texttemplateStr = myXPathOneNode.Current.Value;
                    // The decrypted text is re-encoded as UTF-8 bytes for XmlSerializer.
                    using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(HelperModule.AESDecrypt(texttemplateStr))))
                    {
                        stream.Position = 0;
                        // The deserialized object itself becomes the grid row. Its CommonTemplate,
                        // OutputTemplate, SourceFile and IsEnabled properties feed the four bound
                        // columns.
                        myTextTemplateListInstance = (TextTemplateList)myserializer.Deserialize(stream);
                        // Any value other than true puts the template in the final list.
                        if (myTextTemplateListInstance.IsDraft == true)
                        {
                            draftTemplateList.Add(myTextTemplateListInstance);
                        }
                        else
                        {
                            fairTemplateList.Add(myTextTemplateListInstance);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A file that cannot be read, decrypted or deserialized is skipped with a
                    // message box. The remaining files still load, and each bad file gives its own
                    // message.
                    MessageBox.Show(ex.Message, "MA2000 - PopulateViewGrids", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            bindingSrcTextTemplateCollection.RaiseListChangedEvents = true;
            bindingSrcTextTemplateCollection.ResetBindings(false);
        }

        /// <summary>
        /// Clears and refills the same two list instances, so the bindings set up in Load stay
        /// attached and need not be rebuilt.
        /// </summary>
        public void ReloadTemplates()
        {
            PopulateViewGrids();
        }

        /// <summary>
        /// Applies the final tab's text box to the final-tab source only. The draft tab keeps its
        /// own filter.
        /// </summary>
        private void btnFilterTemplate_Click(object sender, EventArgs e)
        {
            FilterTemplates(bindingSrcTextTemplateCollection, txtFilter.Text);
        }

        /// <summary>
        /// Applies the draft tab's text box to the draft-tab source. The final tab's filter is left
        /// unchanged.
        /// </summary>
        private void btnFilterDraft_Click(object sender, EventArgs e)
        {
            FilterTemplates(bindingSrcTextTemplateDraftCollection, txtFilterDraft.Text);
        }
        /// <summary>
        /// Empty text removes the filter. Whitespace-only text trims to "LIKE '%'", which matches
        /// every row with a name.
        /// </summary>
        private void FilterTemplates(BindingSource bs, string filterString)
        {
            // Only null or "" counts as empty here. Whitespace-only text is trimmed further down
            // and is still applied as a filter.
            if (String.IsNullOrEmpty(filterString))
            {
                bs.RemoveFilter();
            }
            else
            {
                try
                {
                    // Prefix match on the name. Example: "Pay" gives "CommonTemplate LIKE 'Pay%'".
                    // A filter expression that is still rejected is reported and leaves the
                    // previous filter in place.
                    bs.Filter = @"CommonTemplate LIKE '" + EscapeFilterValue(filterString.Trim()) + "%'";
                    // Refreshes the bound grid so the filtered rows appear at once.
                    bs.ResetBindings(false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } 

        }

        /// <summary>
        /// Makes user text literal inside a DataColumn LIKE string. The wildcards * and %, along
        /// with the brackets themselves, are wrapped in brackets. A quote is doubled so it does not
        /// end the literal. Example: A*B's becomes A[*]B''s.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                // Characters other than these five are copied unchanged. Example: "a_b" stays
                // "a_b", because the DataColumn LIKE syntax treats only * and % as wildcards.
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        private void btnNewDraft_Click(object sender, EventArgs e)
        {
            // New does the same on both tabs.
            btnNew_Click(sender, e);
        }

        /// <summary>
        /// Mirrors btnView_Click for the draft grid, without the master template check.
        /// </summary>
        private void btnViewDraft_Click(object sender, EventArgs e)
        {
            if (dgvDraft.CurrentRow == null)
            {
                E02000010();
            }
            else
            {
                ContainerForm.ShowDetail();
                ContainerForm.UcCommonTemplateTextDetail1.ViewExisting(CommonTemplateFileDraft);
            }
        }

        /// <summary>
        /// When disposing, the components container releases the BindingSources it owns. Child
        /// controls are released by the base Control.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both grids have AutoGenerateColumns set to false, so only the four columns declared here
        /// appear, each linked to a row property by DataPropertyName. The column Name values are
        /// the keys that CommonTemplateFile, CommonTemplateFileDraft and MasterTemplateName pass to
        /// Cells, so renaming a column means changing those lookups too. Each BindingSource's
        /// DataSource is set to a type here and replaced with a list's DefaultView in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabPgView = new System.Windows.Forms.TabControl();
            this.tbPgView = new System.Windows.Forms.TabPage();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.dgvView = new System.Windows.Forms.DataGridView();
            this.bindingSrcTextTemplateCollection = new System.Windows.Forms.BindingSource(this.components);
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnDuplicate = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnFilterTemplate = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.tbPgDraft = new System.Windows.Forms.TabPage();
            this.pnlBottomDraft = new System.Windows.Forms.Panel();
            this.btnNewDraft = new System.Windows.Forms.Button();
            this.btnViewDraft = new System.Windows.Forms.Button();
            this.btnCloseDraft = new System.Windows.Forms.Button();
            this.btnDuplicateDraft = new System.Windows.Forms.Button();
            this.btnEditDraft = new System.Windows.Forms.Button();
            this.pnlBodyDraft = new System.Windows.Forms.Panel();
            this.dgvDraft = new System.Windows.Forms.DataGridView();
            this.bindingSrcTextTemplateDraftCollection = new System.Windows.Forms.BindingSource(this.components);
            this.pnlTopDraft = new System.Windows.Forms.Panel();
            this.btnFilterDraft = new System.Windows.Forms.Button();
            this.lblFilterByDraft = new System.Windows.Forms.Label();
            this.lblCmnTmpltDraft = new System.Windows.Forms.Label();
            this.txtFilterDraft = new System.Windows.Forms.TextBox();
            this.DataGridView1 = new System.Windows.Forms.DataGridView();
            this.Button1 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.Button3 = new System.Windows.Forms.Button();
            this.Button4 = new System.Windows.Forms.Button();
            this.Button5 = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.dgvCellCommonTemplateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCellMasterTemplateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SourceFileDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsEnabledDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvDraftCellCommonTemplateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OutputTemplateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SourceFileDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsEnabledDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabPgView.SuspendLayout();
            this.tbPgView.SuspendLayout();
            this.pnlBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcTextTemplateCollection)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.tbPgDraft.SuspendLayout();
            this.pnlBottomDraft.SuspendLayout();
            this.pnlBodyDraft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDraft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcTextTemplateDraftCollection)).BeginInit();
            this.pnlTopDraft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPgView
            // 
            this.tabPgView.Controls.Add(this.tbPgView);
            this.tabPgView.Controls.Add(this.tbPgDraft);
            this.tabPgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPgView.Location = new System.Drawing.Point(0, 0);
            this.tabPgView.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPgView.Name = "tabPgView";
            this.tabPgView.SelectedIndex = 0;
            this.tabPgView.Size = new System.Drawing.Size(1091, 603);
            this.tabPgView.TabIndex = 0;
            // 
            // tbPgView
            // 
            this.tbPgView.Controls.Add(this.pnlBody);
            this.tbPgView.Controls.Add(this.pnlBottom);
            this.tbPgView.Controls.Add(this.pnlTop);
            this.tbPgView.Location = new System.Drawing.Point(4, 24);
            this.tbPgView.Name = "tbPgView";
            this.tbPgView.Padding = new System.Windows.Forms.Padding(3);
            this.tbPgView.Size = new System.Drawing.Size(1083, 575);
            this.tbPgView.TabIndex = 0;
            this.tbPgView.Text = "View";
            this.tbPgView.UseVisualStyleBackColor = true;
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.dgvView);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(3, 63);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(1077, 457);
            this.pnlBody.TabIndex = 7;
            // 
            // dgvView
            // 
            this.dgvView.AllowUserToAddRows = false;
            this.dgvView.AllowUserToDeleteRows = false;
            this.dgvView.AllowUserToResizeRows = false;
            this.dgvView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvView.AutoGenerateColumns = false;
            this.dgvView.ColumnHeadersHeight = 29;
            this.dgvView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvCellCommonTemplateName,
            this.dgvCellMasterTemplateName,
            this.SourceFileDataGridViewTextBoxColumn1,
            this.IsEnabledDataGridViewCheckBoxColumn1});
            this.dgvView.Location = new System.Drawing.Point(3, 3);
            this.dgvView.MultiSelect = false;
            this.dgvView.Name = "dgvView";
            this.dgvView.ReadOnly = true;
            this.dgvView.RowHeadersVisible = false;
            this.dgvView.RowHeadersWidth = 51;
            this.dgvView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvView.Size = new System.Drawing.Size(1071, 447);
            this.dgvView.TabIndex = 0;
            // 
            // bindingSrcTextTemplateCollection
            // 
            this.bindingSrcTextTemplateCollection.DataSource = typeof(TextTemplateListCollection);
            this.bindingSrcTextTemplateCollection.Filter = "";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.btnNew);
            this.pnlBottom.Controls.Add(this.btnDuplicate);
            this.pnlBottom.Controls.Add(this.btnView);
            this.pnlBottom.Controls.Add(this.btnEdit);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(3, 520);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1077, 52);
            this.pnlBottom.TabIndex = 6;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(324, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 35);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(3, 9);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 35);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDuplicate
            // 
            this.btnDuplicate.Location = new System.Drawing.Point(243, 9);
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.Size = new System.Drawing.Size(75, 35);
            this.btnDuplicate.TabIndex = 3;
            this.btnDuplicate.Text = "Dupli&cate";
            this.btnDuplicate.UseVisualStyleBackColor = true;
            this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(83, 9);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(75, 35);
            this.btnView.TabIndex = 1;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(163, 9);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 35);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "E&dit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnFilterTemplate);
            this.pnlTop.Controls.Add(this.Label1);
            this.pnlTop.Controls.Add(this.Label2);
            this.pnlTop.Controls.Add(this.txtFilter);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(3, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1077, 60);
            this.pnlTop.TabIndex = 5;
            // 
            // btnFilterTemplate
            // 
            this.btnFilterTemplate.Location = new System.Drawing.Point(714, 25);
            this.btnFilterTemplate.Name = "btnFilterTemplate";
            this.btnFilterTemplate.Size = new System.Drawing.Size(75, 26);
            this.btnFilterTemplate.TabIndex = 1;
            this.btnFilterTemplate.Text = "&Filter";
            this.btnFilterTemplate.UseVisualStyleBackColor = true;
            this.btnFilterTemplate.Click += new System.EventHandler(this.btnFilterTemplate_Click);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(1, 8);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(52, 15);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Filter By:";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(1, 31);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(150, 15);
            this.Label2.TabIndex = 1;
            this.Label2.Text = "Common Template Name :";
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(163, 28);
            this.txtFilter.MaxLength = 100;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(528, 23);
            this.txtFilter.TabIndex = 0;
            // 
            // tbPgDraft
            // 
            this.tbPgDraft.Controls.Add(this.pnlBottomDraft);
            this.tbPgDraft.Controls.Add(this.pnlBodyDraft);
            this.tbPgDraft.Controls.Add(this.pnlTopDraft);
            this.tbPgDraft.Location = new System.Drawing.Point(4, 24);
            this.tbPgDraft.Name = "tbPgDraft";
            this.tbPgDraft.Padding = new System.Windows.Forms.Padding(3);
            this.tbPgDraft.Size = new System.Drawing.Size(1083, 575);
            this.tbPgDraft.TabIndex = 1;
            this.tbPgDraft.Text = "View Draft";
            this.tbPgDraft.UseVisualStyleBackColor = true;
            // 
            // pnlBottomDraft
            // 
            this.pnlBottomDraft.Controls.Add(this.btnNewDraft);
            this.pnlBottomDraft.Controls.Add(this.btnViewDraft);
            this.pnlBottomDraft.Controls.Add(this.btnCloseDraft);
            this.pnlBottomDraft.Controls.Add(this.btnDuplicateDraft);
            this.pnlBottomDraft.Controls.Add(this.btnEditDraft);
            this.pnlBottomDraft.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomDraft.Location = new System.Drawing.Point(3, 520);
            this.pnlBottomDraft.Name = "pnlBottomDraft";
            this.pnlBottomDraft.Size = new System.Drawing.Size(1077, 52);
            this.pnlBottomDraft.TabIndex = 9;
            // 
            // btnNewDraft
            // 
            this.btnNewDraft.Location = new System.Drawing.Point(3, 9);
            this.btnNewDraft.Name = "btnNewDraft";
            this.btnNewDraft.Size = new System.Drawing.Size(75, 35);
            this.btnNewDraft.TabIndex = 0;
            this.btnNewDraft.Text = "&New";
            this.btnNewDraft.UseVisualStyleBackColor = true;
            this.btnNewDraft.Click += new System.EventHandler(this.btnNewDraft_Click);
            // 
            // btnViewDraft
            // 
            this.btnViewDraft.Location = new System.Drawing.Point(83, 9);
            this.btnViewDraft.Name = "btnViewDraft";
            this.btnViewDraft.Size = new System.Drawing.Size(75, 35);
            this.btnViewDraft.TabIndex = 1;
            this.btnViewDraft.Text = "&View";
            this.btnViewDraft.UseVisualStyleBackColor = true;
            this.btnViewDraft.Click += new System.EventHandler(this.btnViewDraft_Click);
            // 
            // btnCloseDraft
            // 
            this.btnCloseDraft.Location = new System.Drawing.Point(322, 9);
            this.btnCloseDraft.Name = "btnCloseDraft";
            this.btnCloseDraft.Size = new System.Drawing.Size(75, 35);
            this.btnCloseDraft.TabIndex = 4;
            this.btnCloseDraft.Text = "Close";
            this.btnCloseDraft.UseVisualStyleBackColor = true;
            this.btnCloseDraft.Click += new System.EventHandler(this.btnCloseDraft_Click);
            // 
            // btnDuplicateDraft
            // 
            this.btnDuplicateDraft.Location = new System.Drawing.Point(243, 9);
            this.btnDuplicateDraft.Name = "btnDuplicateDraft";
            this.btnDuplicateDraft.Size = new System.Drawing.Size(75, 35);
            this.btnDuplicateDraft.TabIndex = 3;
            this.btnDuplicateDraft.Text = "Dupli&cate";
            this.btnDuplicateDraft.UseVisualStyleBackColor = true;
            this.btnDuplicateDraft.Click += new System.EventHandler(this.btnDuplicateDraft_Click);
            // 
            // btnEditDraft
            // 
            this.btnEditDraft.Location = new System.Drawing.Point(163, 9);
            this.btnEditDraft.Name = "btnEditDraft";
            this.btnEditDraft.Size = new System.Drawing.Size(75, 35);
            this.btnEditDraft.TabIndex = 2;
            this.btnEditDraft.Text = "E&dit";
            this.btnEditDraft.UseVisualStyleBackColor = true;
            this.btnEditDraft.Click += new System.EventHandler(this.btnEditDraft_Click);
            // 
            // pnlBodyDraft
            // 
            this.pnlBodyDraft.Controls.Add(this.dgvDraft);
            this.pnlBodyDraft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBodyDraft.Location = new System.Drawing.Point(3, 63);
            this.pnlBodyDraft.Name = "pnlBodyDraft";
            this.pnlBodyDraft.Size = new System.Drawing.Size(1077, 509);
            this.pnlBodyDraft.TabIndex = 8;
            // 
            // dgvDraft
            // 
            this.dgvDraft.AllowUserToAddRows = false;
            this.dgvDraft.AllowUserToDeleteRows = false;
            this.dgvDraft.AllowUserToResizeRows = false;
            this.dgvDraft.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDraft.AutoGenerateColumns = false;
            this.dgvDraft.ColumnHeadersHeight = 29;
            this.dgvDraft.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDraft.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvDraftCellCommonTemplateName,
            this.OutputTemplateDataGridViewTextBoxColumn,
            this.SourceFileDataGridViewTextBoxColumn,
            this.IsEnabledDataGridViewCheckBoxColumn});
            this.dgvDraft.Location = new System.Drawing.Point(3, 3);
            this.dgvDraft.MultiSelect = false;
            this.dgvDraft.Name = "dgvDraft";
            this.dgvDraft.ReadOnly = true;
            this.dgvDraft.RowHeadersVisible = false;
            this.dgvDraft.RowHeadersWidth = 51;
            this.dgvDraft.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvDraft.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDraft.Size = new System.Drawing.Size(1070, 446);
            this.dgvDraft.TabIndex = 0;
            // 
            // bindingSrcTextTemplateDraftCollection
            // 
            this.bindingSrcTextTemplateDraftCollection.DataSource = typeof(TextTemplateListCollection);
            // 
            // pnlTopDraft
            // 
            this.pnlTopDraft.Controls.Add(this.btnFilterDraft);
            this.pnlTopDraft.Controls.Add(this.lblFilterByDraft);
            this.pnlTopDraft.Controls.Add(this.lblCmnTmpltDraft);
            this.pnlTopDraft.Controls.Add(this.txtFilterDraft);
            this.pnlTopDraft.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopDraft.Location = new System.Drawing.Point(3, 3);
            this.pnlTopDraft.Name = "pnlTopDraft";
            this.pnlTopDraft.Size = new System.Drawing.Size(1077, 60);
            this.pnlTopDraft.TabIndex = 6;
            // 
            // btnFilterDraft
            // 
            this.btnFilterDraft.Location = new System.Drawing.Point(714, 25);
            this.btnFilterDraft.Name = "btnFilterDraft";
            this.btnFilterDraft.Size = new System.Drawing.Size(75, 26);
            this.btnFilterDraft.TabIndex = 1;
            this.btnFilterDraft.Text = "&Filter";
            this.btnFilterDraft.UseVisualStyleBackColor = true;
            this.btnFilterDraft.Click += new System.EventHandler(this.btnFilterDraft_Click);
            // 
            // lblFilterByDraft
            // 
            this.lblFilterByDraft.AutoSize = true;
            this.lblFilterByDraft.Location = new System.Drawing.Point(1, 8);
            this.lblFilterByDraft.Name = "lblFilterByDraft";
            this.lblFilterByDraft.Size = new System.Drawing.Size(52, 15);
            this.lblFilterByDraft.TabIndex = 0;
            this.lblFilterByDraft.Text = "Filter By:";
            this.lblFilterByDraft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCmnTmpltDraft
            // 
            this.lblCmnTmpltDraft.AutoSize = true;
            this.lblCmnTmpltDraft.Location = new System.Drawing.Point(1, 31);
            this.lblCmnTmpltDraft.Name = "lblCmnTmpltDraft";
            this.lblCmnTmpltDraft.Size = new System.Drawing.Size(150, 15);
            this.lblCmnTmpltDraft.TabIndex = 1;
            this.lblCmnTmpltDraft.Text = "Common Template Name :";
            // 
            // txtFilterDraft
            // 
            this.txtFilterDraft.Location = new System.Drawing.Point(163, 28);
            this.txtFilterDraft.MaxLength = 100;
            this.txtFilterDraft.Name = "txtFilterDraft";
            this.txtFilterDraft.Size = new System.Drawing.Size(528, 23);
            this.txtFilterDraft.TabIndex = 0;
            // 
            // DataGridView1
            // 
            this.DataGridView1.AllowUserToAddRows = false;
            this.DataGridView1.AllowUserToDeleteRows = false;
            this.DataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView1.Location = new System.Drawing.Point(3, 3);
            this.DataGridView1.Name = "DataGridView1";
            this.DataGridView1.ReadOnly = true;
            this.DataGridView1.RowHeadersWidth = 51;
            this.DataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView1.Size = new System.Drawing.Size(742, 401);
            this.DataGridView1.TabIndex = 3;
            // 
            // Button1
            // 
            this.Button1.Location = new System.Drawing.Point(377, 6);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(87, 28);
            this.Button1.TabIndex = 4;
            this.Button1.Text = "C&lose";
            this.Button1.UseVisualStyleBackColor = true;
            // 
            // Button2
            // 
            this.Button2.Location = new System.Drawing.Point(5, 6);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(87, 28);
            this.Button2.TabIndex = 0;
            this.Button2.Text = "&New";
            this.Button2.UseVisualStyleBackColor = true;
            // 
            // Button3
            // 
            this.Button3.Location = new System.Drawing.Point(284, 6);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(87, 28);
            this.Button3.TabIndex = 3;
            this.Button3.Text = "&Duplicate";
            this.Button3.UseVisualStyleBackColor = true;
            // 
            // Button4
            // 
            this.Button4.Location = new System.Drawing.Point(98, 6);
            this.Button4.Name = "Button4";
            this.Button4.Size = new System.Drawing.Size(87, 28);
            this.Button4.TabIndex = 1;
            this.Button4.Text = "&View";
            this.Button4.UseVisualStyleBackColor = true;
            // 
            // Button5
            // 
            this.Button5.Location = new System.Drawing.Point(191, 6);
            this.Button5.Name = "Button5";
            this.Button5.Size = new System.Drawing.Size(87, 28);
            this.Button5.TabIndex = 2;
            this.Button5.Text = "&Edit";
            this.Button5.UseVisualStyleBackColor = true;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(13, 9);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(47, 13);
            this.Label3.TabIndex = 0;
            this.Label3.Text = "Filter By:";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(13, 33);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(132, 13);
            this.Label4.TabIndex = 1;
            this.Label4.Text = "Common Template Name :";
            // 
            // TextBox1
            // 
            this.TextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox1.Location = new System.Drawing.Point(175, 30);
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.Size = new System.Drawing.Size(340, 23);
            this.TextBox1.TabIndex = 2;
            // 
            // dgvCellCommonTemplateName
            // 
            this.dgvCellCommonTemplateName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvCellCommonTemplateName.DataPropertyName = "CommonTemplate";
            this.dgvCellCommonTemplateName.HeaderText = "Common Template Name";
            this.dgvCellCommonTemplateName.Name = "dgvCellCommonTemplateName";
            this.dgvCellCommonTemplateName.ReadOnly = true;
            this.dgvCellCommonTemplateName.Width = 169;
            // 
            // dgvCellMasterTemplateName
            // 
            this.dgvCellMasterTemplateName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvCellMasterTemplateName.DataPropertyName = "OutputTemplate";
            this.dgvCellMasterTemplateName.HeaderText = "Master Template Name";
            this.dgvCellMasterTemplateName.Name = "dgvCellMasterTemplateName";
            this.dgvCellMasterTemplateName.ReadOnly = true;
            this.dgvCellMasterTemplateName.Width = 154;
            // 
            // SourceFileDataGridViewTextBoxColumn1
            // 
            this.SourceFileDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SourceFileDataGridViewTextBoxColumn1.DataPropertyName = "SourceFile";
            this.SourceFileDataGridViewTextBoxColumn1.HeaderText = "Source File Name";
            this.SourceFileDataGridViewTextBoxColumn1.Name = "SourceFileDataGridViewTextBoxColumn1";
            this.SourceFileDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // IsEnabledDataGridViewCheckBoxColumn1
            // 
            this.IsEnabledDataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.IsEnabledDataGridViewCheckBoxColumn1.DataPropertyName = "IsEnabled";
            this.IsEnabledDataGridViewCheckBoxColumn1.HeaderText = "Template Enabled";
            this.IsEnabledDataGridViewCheckBoxColumn1.Name = "IsEnabledDataGridViewCheckBoxColumn1";
            this.IsEnabledDataGridViewCheckBoxColumn1.ReadOnly = true;
            this.IsEnabledDataGridViewCheckBoxColumn1.Width = 106;
            // 
            // dgvDraftCellCommonTemplateName
            // 
            this.dgvDraftCellCommonTemplateName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvDraftCellCommonTemplateName.DataPropertyName = "CommonTemplate";
            this.dgvDraftCellCommonTemplateName.HeaderText = "Common Template Name";
            this.dgvDraftCellCommonTemplateName.Name = "dgvDraftCellCommonTemplateName";
            this.dgvDraftCellCommonTemplateName.ReadOnly = true;
            this.dgvDraftCellCommonTemplateName.Width = 169;
            // 
            // OutputTemplateDataGridViewTextBoxColumn
            // 
            this.OutputTemplateDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.OutputTemplateDataGridViewTextBoxColumn.DataPropertyName = "OutputTemplate";
            this.OutputTemplateDataGridViewTextBoxColumn.HeaderText = "Master Template Name";
            this.OutputTemplateDataGridViewTextBoxColumn.Name = "OutputTemplateDataGridViewTextBoxColumn";
            this.OutputTemplateDataGridViewTextBoxColumn.ReadOnly = true;
            this.OutputTemplateDataGridViewTextBoxColumn.Width = 154;
            // 
            // SourceFileDataGridViewTextBoxColumn
            // 
            this.SourceFileDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SourceFileDataGridViewTextBoxColumn.DataPropertyName = "SourceFile";
            this.SourceFileDataGridViewTextBoxColumn.HeaderText = "Source File Name";
            this.SourceFileDataGridViewTextBoxColumn.Name = "SourceFileDataGridViewTextBoxColumn";
            this.SourceFileDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // IsEnabledDataGridViewCheckBoxColumn
            // 
            this.IsEnabledDataGridViewCheckBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.IsEnabledDataGridViewCheckBoxColumn.DataPropertyName = "IsEnabled";
            this.IsEnabledDataGridViewCheckBoxColumn.HeaderText = "Template Enabled";
            this.IsEnabledDataGridViewCheckBoxColumn.Name = "IsEnabledDataGridViewCheckBoxColumn";
            this.IsEnabledDataGridViewCheckBoxColumn.ReadOnly = true;
            this.IsEnabledDataGridViewCheckBoxColumn.Width = 106;
            // 
            // ucCommonTemplateTextView
            // 
            this.Controls.Add(this.tabPgView);
            this.Name = "ucCommonTemplateTextView";
            this.Size = new System.Drawing.Size(1091, 603);
            this.Load += new System.EventHandler(this.ucCommonTemplateTextView_Load);
            this.tabPgView.ResumeLayout(false);
            this.tbPgView.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcTextTemplateCollection)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tbPgDraft.ResumeLayout(false);
            this.pnlBottomDraft.ResumeLayout(false);
            this.pnlBodyDraft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDraft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcTextTemplateDraftCollection)).EndInit();
            this.pnlTopDraft.ResumeLayout(false);
            this.pnlTopDraft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
