/*
 * Edits one converter definition. Load clones the incoming definition as a baseline and puts a
 * text editor into EditorPanel for source type "F", or a grid editor for any other type, then
 * fills a tree of identifiers and columns. Selecting a node first commits pending edits from the
 * editor and the property box, then points the editor and the property panel at the chosen object.
 * The editors call back into the public methods to add items, pick names and refresh the tree
 * texts. Closing compares the definition with the baseline, may offer to save, and sets a
 * DialogResult that reports the outcome.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls;
using SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Windows.Forms;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter
{
    /// <summary>
    /// Definition editor: marks identifiers and columns on the source (ucTextEditor for fixed
    /// width, ucGridEditor for delimited and Excel sources) and saves the definition.
    /// The result tells frmMA5000 what happened: Yes saved, No closed with the changes dropped,
    /// OK closed with nothing changed, Ignore a new definition dropped.
    /// </summary>
    public partial class frmMA5003 : Form
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger<frmMA5003> _logger;
        /// <summary>
        /// Load creates only one of these two editors, depending on the source file type; the other
        /// stays null, and each use below checks for null first.
        /// </summary>
        private ucTextEditor _textEditor;
        private ucGridEditor _gridEditor;
        /// <summary>State at load, to tell whether a new definition was changed.</summary>
        private SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter _loadedUnstructuredFileConverter;
        /// <summary>
        /// The current selection. When _column is set, _identifier is that column's identifier, or
        /// a blank Identifier if none matches its IDNo. When _column is null, the identifier itself
        /// is selected.
        /// </summary>
        private Identifier _identifier;
        private Column _column;
        /// <summary>Set while the tree is filled or selected from code.</summary>
        private bool _isStillFillData = false;
        /// <summary>
        /// Set by Save, so the FormClosing that follows a successful Save skips the change check
        /// and keeps the Yes result.
        /// </summary>
        private bool _isSaved = false;

        public string UserID { get; set; }

        /// <summary>The working copy: "&lt;def&gt;.mdt.edit" for an edit, "&lt;src&gt;.mdt.new" for a new definition.</summary>
        public string definationFilePath { get; set; }

        public SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter unstructuredFileConverter { get; set; }

        /// <summary>The definition as it was before the edit; null for a new definition.</summary>
        public SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter originalUnstructuredFileConverter { get; set; }

        /// <summary>
        /// BuildTree, SelectNode and the tree handlers look the root nodes up by the keys
        /// "IdentifiersRootNode" and "ColumnsRootNode", so both must exist in TreeView1.
        /// </summary>
        public frmMA5003(ILoggerFactory loggerFactory)
        {
            InitializeComponent();
            _loggerFactory = loggerFactory;
            _logger = loggerFactory.CreateLogger<frmMA5003>();
            this.Load += new EventHandler(frmMA5003_Load);
            this.FormClosing += new FormClosingEventHandler(frmMA5003_FormClosing);
            TreeView1.AfterSelect += new TreeViewEventHandler(TreeView1_AfterSelect);
            IdentifierTypeComboBox.SelectedIndexChanged += new EventHandler(IdentifierTypeChange);
            btnNewIdentifier.Click += new EventHandler(CreateNewIdentifier);
            btnNewColumn.Click += new EventHandler(CreateNewColumn);
            btnRemove.Click += new EventHandler(btnRemove_Click);
            btnSave.Click += new EventHandler(btnSave_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
        }

        private void frmMA5003_Load(object sender, EventArgs e)
        {
            // The clone is taken before the grid editor's AutoCreateNew, so the baseline holds the
            // definition as it was passed in, without any auto-created identifier or columns.
            _loadedUnstructuredFileConverter = new SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter(_loggerFactory);
            UnstructureFileConverterCommonFunc.CloneUnstructuredFileConverter(unstructuredFileConverter, ref _loadedUnstructuredFileConverter);
            SourceFileTextBox.Text = unstructuredFileConverter.SourceFile;

            if (unstructuredFileConverter.SourceFileType == "F")
            {
                _textEditor = new ucTextEditor(_loggerFactory);
                _textEditor.Dock = DockStyle.Fill;
                EditorPanel.Controls.Add(_textEditor);
                _textEditor.sourceFilePath = unstructuredFileConverter.SourceFile;
                // A failed read only shows the message; the form stays open with an empty text
                // editor.
                if (!_textEditor.ReadSourceFile())
                    UnstructureFileConverterCommonFunc.ShowErrorMsg("Can't read the source file.", _textEditor.errorMsg);
            }
            else
            {
                _gridEditor = new ucGridEditor(_loggerFactory);
                _gridEditor.Dock = DockStyle.Fill;
                EditorPanel.Controls.Add(_gridEditor);
                // The grid editor gets the tree so it can rebuild the nodes itself.
                _gridEditor.TreeView1 = TreeView1;
                // With no identifier or column yet, this call only hands over the collections,
                // which ReadSourceFile and AutoCreateNew then use.
                _gridEditor.SetObjectPoint(null, null, unstructuredFileConverter.IdentifierCollection, unstructuredFileConverter.ColumnCollection, unstructuredFileConverter);
                _gridEditor.ReadSourceFile();
                // A new definition starts with one identifier and a column for each field.
                if (unstructuredFileConverter.IdentifierCollection.Count == 0)
                    _gridEditor.AutoCreateNew();
            }

            // BuildTree clears _isStillFillData when it ends, so setting SelectedNode here raises
            // AfterSelect, which shows the first identifier. With no identifiers, the editors get
            // a blank Identifier instead.
            BuildTree();
            if (unstructuredFileConverter.IdentifierCollection.Count > 0)
                TreeView1.SelectedNode = TreeView1.Nodes["IdentifiersRootNode"].Nodes[0];
            else
                SetEditorObject(new Identifier(), null);
        }

        #region Callbacks of the editors

        /// <summary>Shows the selected object's properties again and the tree's texts.</summary>
        public void RefreshPropertyBox()
        {
            if (_column != null)
            {
                // Pending entries in the property box for this same column are taken in first, so
                // FillData does not overwrite them.
                if (ucColumnsProperty1.Visible && ucColumnsProperty1.column == _column)
                    ucColumnsProperty1.CloseEdit();
                ShowProperty(_identifier, _column);
            }
            RefreshTreeText();
        }

        public void RefreshPaintScreen()
        {
            if (_textEditor != null)
                _textEditor.RefreshPaintScreen();
            if (_gridEditor != null)
                _gridEditor.RefreshPaintScreen();
        }

        /// <summary>The first unused name prefix + n among the identifiers, or the columns.</summary>
        public string GetNewIDNo(string prefix, string kind)
        {
            // Counts up from 1 and returns the first free name. For example, with ID1 and ID3
            // present, GetNewIDNo("ID", "Identifier") returns "ID2".
            int no = 1;
            while (NameInUse(kind, prefix + no))
                no++;
            return prefix + no;
        }

        /// <summary>
        /// "Identifier" compares against identifier IDNo values. Any other kind compares against
        /// the ColName of every column, whatever its identifier.
        /// </summary>
        private bool NameInUse(string kind, string name)
        {
            if (kind == "Identifier")
            {
                foreach (Identifier identifier in unstructuredFileConverter.IdentifierCollection)
                    if (identifier.IDNo == name) return true;
            }
            else
            {
                foreach (Column column in unstructuredFileConverter.ColumnCollection)
                    if (column.ColName == name) return true;
            }
            return false;
        }

        /// <summary>A column name may be used once under each identifier.</summary>
        public bool CanUseNewName(string kind, Column column, string originalName, string originalIdNo, string newName, string identifierNo)
        {
            // The column itself is skipped by reference, so keeping its own name passes. Column1
            // under ID1 and Column1 under ID2 are both allowed.
            foreach (Column other in unstructuredFileConverter.ColumnCollection)
            {
                if (other != column && other.IDNo == identifierNo && other.ColName == newName)
                    return false;
            }
            return true;
        }

        /// <summary>Moves the selected column to another identifier, which the editor then shows.</summary>
        public bool ColumnChangeIdentifier(string identifierNo)
        {
            // Returns false, with no change, if no column is selected or no identifier has that
            // IDNo.
            Identifier identifier = FindIdentifier(identifierNo);
            if (identifier == null || _column == null)
                return false;
            // The column keeps its place in ColumnCollection, so its node keeps its index and
            // RefreshTreeText only updates the text.
            _column.IDNo = identifierNo;
            SetEditorObject(identifier, _column);
            RefreshTreeText();
            return true;
        }

        /// <summary>
        /// Adds an identifier and makes it the editor's current one. The text editor calls it
        /// with ("", null) and then sets its pattern.
        /// </summary>
        public void CreateNewIdentifier(object sender, EventArgs e)
        {
            // Pending edits go to the current object before the selection moves to the new
            // identifier.
            CommitEdit();
            Identifier identifier = new Identifier();
            identifier.IDNo = GetNewIDNo("ID", "Identifier");
            identifier.IDString = "";
            identifier.IDType = "D";
            identifier.LineOffset = _gridEditor != null ? "1" : "0";
            unstructuredFileConverter.IdentifierCollection.Add(identifier);
            BuildTree();
            // The new identifier is last in the collection. Selecting its node raises AfterSelect,
            // which commits again and points the editor and the property box at it.
            SelectNode("IdentifiersRootNode", unstructuredFileConverter.IdentifierCollection.Count - 1);
        }

        /// <summary>
        /// Adds a column under the identifier named by sender (the text editor passes its
        /// identifier's name), else under the current identifier, and makes it the current column.
        /// </summary>
        public void CreateNewColumn(object sender, EventArgs e)
        {
            // A string sender is an identifier name from the text editor. Any other sender, such
            // as the button, means the current identifier.
            string identifierNo = sender as string ?? (_identifier == null ? null : _identifier.IDNo);
            Identifier identifier = FindIdentifier(identifierNo);
            if (identifier == null)
            {
                UnstructureFileConverterCommonFunc.ShowErrorMsg("Select an identifier first.", "A column belongs to an identifier: select or add an identifier first.");
                return;
            }
            if (sender is string)
            {
                // The text editor goes on with the column's position, so only the objects change.
                if (ucColumnsProperty1.Visible)
                    ucColumnsProperty1.CloseEdit();
            }
            else
            {
                CommitEdit();
            }
            Column column = new Column();
            // Column names are unique across all columns, not only under one identifier, giving
            // Column1, Column2 and so on.
            column.ColName = GetNewIDNo("Column", "Column");
            column.ColNo = "1";
            column.ColDataType = "T";
            column.DataFormat = "Trim";
            column.MultiLineEnd = "";
            column.Repeat = "0";
            column.IDNo = identifier.IDNo;
            column.ColLineNo = "0";
            column.Start = "0";
            column.ColLength = "1";
            column.DelimColNo = "0";
            column.Delimiter = "";
            column.TextQualifier = "";
            unstructuredFileConverter.ColumnCollection.Add(column);

            _isStillFillData = true;
            BuildTree();
            // The new column is last in ColumnCollection, so it is the last node under the columns
            // root.
            TreeView1.SelectedNode = TreeView1.Nodes["ColumnsRootNode"].Nodes[unstructuredFileConverter.ColumnCollection.Count - 1];
            _isStillFillData = false;
            _identifier = identifier;
            _column = column;
            // For the text editor's own call, only its column is swapped, so its selection of the
            // column's position carries on. Every other path gives both editors the identifier and
            // the column.
            if (_textEditor != null && sender is string)
                _textEditor.column = column;
            else
                SetEditorObject(identifier, column);
            ShowProperty(identifier, column);
        }

        #endregion

        #region Tree and properties

        private void BuildTree()
        {
            // The flag stops AfterSelect from committing or switching objects while the nodes are
            // cleared and added again.
            _isStillFillData = true;
            TreeNode identifiers = TreeView1.Nodes["IdentifiersRootNode"];
            TreeNode columns = TreeView1.Nodes["ColumnsRootNode"];
            identifiers.Nodes.Clear();
            columns.Nodes.Clear();
            // Nodes are added in collection order, so a node's Index equals its item's index.
            // AfterSelect and RefreshTreeText rely on this.
            foreach (Identifier identifier in unstructuredFileConverter.IdentifierCollection)
                identifiers.Nodes.Add(IdentifierText(identifier));
            foreach (Column column in unstructuredFileConverter.ColumnCollection)
                columns.Nodes.Add(ColumnText(column));
            TreeView1.ExpandAll();
            _isStillFillData = false;
        }

        private void RefreshTreeText()
        {
            TreeNode identifiers = TreeView1.Nodes["IdentifiersRootNode"];
            TreeNode columns = TreeView1.Nodes["ColumnsRootNode"];
            // If an item was added or removed without a rebuild, the counts differ and the tree is
            // rebuilt. Otherwise texts are updated in place, which keeps the selected node.
            if (identifiers.Nodes.Count != unstructuredFileConverter.IdentifierCollection.Count || columns.Nodes.Count != unstructuredFileConverter.ColumnCollection.Count)
            {
                BuildTree();
                return;
            }
            for (int i = 0; i < identifiers.Nodes.Count; i++)
                identifiers.Nodes[i].Text = IdentifierText(unstructuredFileConverter.IdentifierCollection[i]);
            for (int i = 0; i < columns.Nodes.Count; i++)
                columns.Nodes[i].Text = ColumnText(unstructuredFileConverter.ColumnCollection[i]);
        }

        // Same texts as ucGridEditor gives the nodes when it rebuilds them.
        private static string IdentifierText(Identifier identifier)
        {
            // IDString must not be null, since Trim is called on it; CreateNewIdentifier sets it
            // to "".
            return identifier.IDNo + " || [ " + identifier.IDString.Trim() + " , " + UnstructureFileConverterCommonFunc.GetIdentifierTypeName(identifier.IDType) + " ]";
        }

        private static string ColumnText(Column column)
        {
            return column.ColName + " || [ " + column.IDNo + " , " + UnstructureFileConverterCommonFunc.GetColumnDataTypeName(column.ColDataType) + " ] ";
        }

        private void SelectNode(string rootKey, int index)
        {
            TreeView1.SelectedNode = TreeView1.Nodes[rootKey].Nodes[index];
        }

        private Identifier FindIdentifier(string identifierNo)
        {
            foreach (Identifier identifier in unstructuredFileConverter.IdentifierCollection)
                if (identifier.IDNo == identifierNo) return identifier;
            return null;
        }

        // Nodes are found by position: ucGridEditor rebuilds them from the collections, in order.
        private void TreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Ignores selections made while the tree or the identifier box is being filled.
            if (_isStillFillData) return;
            // Commits before switching, so edits land on the previously selected object.
            CommitEdit();
            // A root node has no parent; selecting it hides both property panels.
            if (e.Node.Parent == null)
            {
                ShowProperty(null, null);
                return;
            }
            if (e.Node.Parent.Name == "IdentifiersRootNode")
            {
                Identifier identifier = unstructuredFileConverter.IdentifierCollection[e.Node.Index];
                _identifier = identifier;
                _column = null;
                SetEditorObject(identifier, null);
                ShowProperty(identifier, null);
            }
            else
            {
                Column column = unstructuredFileConverter.ColumnCollection[e.Node.Index];
                // A column whose IDNo matches no identifier gets a blank Identifier, so the
                // editors never receive null.
                Identifier identifier = FindIdentifier(column.IDNo) ?? new Identifier();
                _identifier = identifier;
                _column = column;
                SetEditorObject(identifier, column);
                ShowProperty(identifier, column);
            }
        }

        private void SetEditorObject(Identifier identifier, Column column)
        {
            _identifier = identifier;
            _column = column;
            if (_textEditor != null)
                _textEditor.SetObjectPoint(identifier, column, unstructuredFileConverter.IdentifierCollection);
            if (_gridEditor != null)
                _gridEditor.SetObjectPoint(identifier, column, unstructuredFileConverter.IdentifierCollection, unstructuredFileConverter.ColumnCollection, unstructuredFileConverter);
        }

        private void ShowProperty(Identifier identifier, Column column)
        {
            // A column shows the column property box, an identifier alone shows the identifier
            // group box, and neither hides both.
            ucColumnsProperty1.Visible = column != null;
            IdentifierGroupBox.Visible = column == null && identifier != null;
            if (column != null)
            {
                ucColumnsProperty1.FillData(column, unstructuredFileConverter.IdentifierCollection, unstructuredFileConverter.SourceFileType);
            }
            else if (identifier != null)
            {
                // The flag keeps IdentifierTypeChange from writing the shown value back as if the
                // user had chosen it.
                _isStillFillData = true;
                IdentifierNoTextBox.Text = identifier.IDNo;
                IdentifierTypeComboBox.Text = UnstructureFileConverterCommonFunc.GetIdentifierTypeName(identifier.IDType);
                _isStillFillData = false;
            }
        }

        private void IdentifierTypeChange(object sender, EventArgs e)
        {
            // Only a user change with an identifier selected, and no column, updates IDType. Combo
            // text outside the four names leaves IDType unchanged.
            if (_isStillFillData || _identifier == null || _column != null) return;
            switch (IdentifierTypeComboBox.Text)
            {
                case "Header": _identifier.IDType = "H"; break;
                case "Detail": _identifier.IDType = "D"; break;
                case "Trailer": _identifier.IDType = "T"; break;
                case "Delete": _identifier.IDType = "X"; break;
            }
            RefreshTreeText();
        }

        /// <summary>Takes what the editor and the property box hold into the definition.</summary>
        private bool CommitEdit()
        {
            // The text editor closes its edit only when a named identifier, not a column, is
            // selected. The grid editor is always closed.
            if (_textEditor != null && _identifier != null && _identifier.IDNo != null && _column == null)
                _textEditor.CloseEdit();
            if (_gridEditor != null)
                _gridEditor.CloseEdit();
            bool ok = true;
            // Returns false when the property box rejects its entries. btnSave and FormClosing
            // then stop, while the other callers go on regardless.
            if (ucColumnsProperty1.Visible && _column != null)
                ok = ucColumnsProperty1.CloseEdit();
            RefreshTreeText();
            return ok;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (_column != null)
            {
                // A column is removed alone; identifiers stay.
                unstructuredFileConverter.ColumnCollection.Remove(_column);
            }
            else if (_identifier != null && _identifier.IDNo != null)
            {
                // An identifier goes with its columns.
                for (int i = unstructuredFileConverter.ColumnCollection.Count - 1; i >= 0; i--)
                    if (unstructuredFileConverter.ColumnCollection[i].IDNo == _identifier.IDNo)
                        unstructuredFileConverter.ColumnCollection.RemoveAt(i);
                unstructuredFileConverter.IdentifierCollection.Remove(_identifier);
            }
            else
            {
                // Without a selected column or a named identifier, nothing is removed.
                return;
            }
            BuildTree();
            ShowProperty(null, null);
            // After a removal, the editors move to the first identifier, or to a blank one if none
            // is left.
            SetEditorObject(unstructuredFileConverter.IdentifierCollection.Count > 0 ? unstructuredFileConverter.IdentifierCollection[0] : new Identifier(), null);
        }

        #endregion

        #region Save and close

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Rejected property entries keep the form open and unsaved.
            if (!CommitEdit()) return;
            if (Save())
            {
                // Close runs FormClosing, which returns at once because Save set _isSaved, so the
                // Yes result stays.
                this.DialogResult = DialogResult.Yes;
                this.Close();
            }
        }

        /// <summary>
        /// Writes the definition: over the original for an edit, where the user chooses for a new
        /// one. The working copy is deleted.
        /// </summary>
        private bool Save()
        {
            string fileName;
            // An edit is written over the original's file without asking; a new definition asks
            // for a path.
            if (originalUnstructuredFileConverter != null)
            {
                fileName = originalUnstructuredFileConverter.DefinitionFile;
            }
            else
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = "Definition file (*.mdt)|*.mdt";
                    dialog.DefaultExt = "mdt";
                    dialog.FileName = Path.GetFileNameWithoutExtension(unstructuredFileConverter.SourceFile) + ".mdt";
                    string folder = null;
                    // A failed config lookup is only logged, and the folder falls back as below.
                    try { folder = HelperModule.getConfigValue("AppConfigurations", "DefinitionFileFolder"); }
                    catch (Exception ex) { _logger.LogInformation("No definition folder set: {Message}", ex.Message); }
                    // Uses the configured folder if it is set and exists; otherwise the source
                    // file's folder.
                    dialog.InitialDirectory = !string.IsNullOrEmpty(folder) && Directory.Exists(folder) ? folder : Path.GetDirectoryName(unstructuredFileConverter.SourceFile);
                    // A cancelled dialog writes nothing and returns false, so FormClosing cancels
                    // the close and btnSave leaves the form open.
                    if (dialog.ShowDialog(this) != DialogResult.OK) return false;
                    fileName = dialog.FileName;
                }
            }
            // DefinitionFile is set before DeleteWorkingCopy compares the working copy's path with
            // it.
            unstructuredFileConverter.DefinitionFile = fileName;
            unstructuredFileConverter.SaveToFile(fileName);
            _logger.LogInformation("Definition {fileName} saved by {UserID}", fileName, UserID);
            DeleteWorkingCopy();
            _isSaved = true;
            return true;
        }

        private void DeleteWorkingCopy()
        {
            try
            {
                // The working copy is kept if its path equals the definition file, so a definition
                // saved onto that path is not deleted. Failures are only logged.
                if (!string.IsNullOrEmpty(definationFilePath) && definationFilePath != unstructuredFileConverter.DefinitionFile)
                    File.Delete(definationFilePath);
            }
            catch (Exception ex)
            {
                _logger.LogError("Working copy not deleted: {Message}", ex.Message);
            }
        }

        /// <summary>
        /// All checks run in FormClosing, which also handles the window's own close box.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closing without Save asks whether to save a changed definition; otherwise the
        /// working copy is dropped and the definition keeps its own path.
        /// </summary>
        private void frmMA5003_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After a successful Save, the form closes with no further checks.
            if (_isSaved) return;
            // Rejected property entries cancel the close.
            if (!CommitEdit())
            {
                e.Cancel = true;
                return;
            }
            // Edits compare with the definition as it was before editing; new definitions compare
            // with the clone taken at load.
            SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter reference = originalUnstructuredFileConverter ?? _loadedUnstructuredFileConverter;
            SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter current = unstructuredFileConverter;
            bool changed = UnstructureFileConverterCommonFunc.CheckItChange(reference, ref current);
            if (changed)
            {
                // Cancel keeps the form open. Yes saves and closes with Yes, unless the save
                // dialog is cancelled. No falls through to drop the changes.
                switch (MessageBox.Show("Do you want to save the changes to this definition?", "Unstructured File Converter", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        return;
                    case DialogResult.Yes:
                        if (!Save())
                        {
                            e.Cancel = true;
                            return;
                        }
                        this.DialogResult = DialogResult.Yes;
                        return;
                }
            }
            // An unsaved new definition closes with Ignore, and its working copy is deleted
            // whether or not it changed.
            if (originalUnstructuredFileConverter == null)
            {
                this.DialogResult = DialogResult.Ignore;
                try { File.Delete(definationFilePath); }
                catch (Exception ex) { _logger.LogError("Working copy not deleted: {Message}", ex.Message); }
                return;
            }
            // The definition gets back its original path, since its DefinitionFile may point at
            // the working copy.
            unstructuredFileConverter.DefinitionFile = originalUnstructuredFileConverter.DefinitionFile;
            DeleteWorkingCopy();
            // No means changes were dropped; OK means nothing changed.
            this.DialogResult = changed ? DialogResult.No : DialogResult.OK;
        }

        #endregion
    }
}
