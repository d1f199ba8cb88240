namespace SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter
{
    partial class frmMA5003
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode identifiersRootNode = new System.Windows.Forms.TreeNode("Identifiers");
            System.Windows.Forms.TreeNode columnsRootNode = new System.Windows.Forms.TreeNode("Columns");
            this.EditorPanel = new System.Windows.Forms.Panel();
            this.PropertyPanel = new System.Windows.Forms.Panel();
            this.ucColumnsProperty1 = new SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls.ucColumnsProperty();
            this.IdentifierGroupBox = new System.Windows.Forms.GroupBox();
            this.IdentifierTypeComboBox = new System.Windows.Forms.ComboBox();
            this.IdentifierTypeLabel = new System.Windows.Forms.Label();
            this.IdentifierNoTextBox = new System.Windows.Forms.TextBox();
            this.IdentifierNoLabel = new System.Windows.Forms.Label();
            this.TreeView1 = new System.Windows.Forms.TreeView();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnNewColumn = new System.Windows.Forms.Button();
            this.btnNewIdentifier = new System.Windows.Forms.Button();
            this.SourcePanel = new System.Windows.Forms.Panel();
            this.SourceFileTextBox = new System.Windows.Forms.TextBox();
            this.SourceFileLabel = new System.Windows.Forms.Label();
            this.PropertyPanel.SuspendLayout();
            this.IdentifierGroupBox.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SourcePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // EditorPanel
            // 
            this.EditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditorPanel.Name = "EditorPanel";
            this.EditorPanel.TabIndex = 0;
            // 
            // PropertyPanel
            // 
            this.PropertyPanel.Controls.Add(this.ucColumnsProperty1);
            this.PropertyPanel.Controls.Add(this.IdentifierGroupBox);
            this.PropertyPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.PropertyPanel.Name = "PropertyPanel";
            this.PropertyPanel.Size = new System.Drawing.Size(310, 500);
            this.PropertyPanel.TabIndex = 1;
            // 
            // ucColumnsProperty1
            // 
            this.ucColumnsProperty1.Location = new System.Drawing.Point(3, 3);
            this.ucColumnsProperty1.Name = "ucColumnsProperty1";
            this.ucColumnsProperty1.Size = new System.Drawing.Size(303, 260);
            this.ucColumnsProperty1.TabIndex = 0;
            this.ucColumnsProperty1.Visible = false;
            // 
            // IdentifierGroupBox
            // 
            this.IdentifierGroupBox.Controls.Add(this.IdentifierTypeComboBox);
            this.IdentifierGroupBox.Controls.Add(this.IdentifierTypeLabel);
            this.IdentifierGroupBox.Controls.Add(this.IdentifierNoTextBox);
            this.IdentifierGroupBox.Controls.Add(this.IdentifierNoLabel);
            this.IdentifierGroupBox.Location = new System.Drawing.Point(3, 3);
            this.IdentifierGroupBox.Name = "IdentifierGroupBox";
            this.IdentifierGroupBox.Size = new System.Drawing.Size(303, 85);
            this.IdentifierGroupBox.TabIndex = 1;
            this.IdentifierGroupBox.TabStop = false;
            this.IdentifierGroupBox.Text = "Identifier";
            this.IdentifierGroupBox.Visible = false;
            // 
            // IdentifierNoLabel
            // 
            this.IdentifierNoLabel.AutoSize = true;
            this.IdentifierNoLabel.Location = new System.Drawing.Point(8, 24);
            this.IdentifierNoLabel.Name = "IdentifierNoLabel";
            this.IdentifierNoLabel.Text = "Name";
            // 
            // IdentifierNoTextBox
            // 
            this.IdentifierNoTextBox.Location = new System.Drawing.Point(99, 21);
            this.IdentifierNoTextBox.Name = "IdentifierNoTextBox";
            this.IdentifierNoTextBox.ReadOnly = true;
            this.IdentifierNoTextBox.Size = new System.Drawing.Size(196, 20);
            this.IdentifierNoTextBox.TabIndex = 0;
            // 
            // IdentifierTypeLabel
            // 
            this.IdentifierTypeLabel.AutoSize = true;
            this.IdentifierTypeLabel.Location = new System.Drawing.Point(8, 53);
            this.IdentifierTypeLabel.Name = "IdentifierTypeLabel";
            this.IdentifierTypeLabel.Text = "Type";
            // 
            // IdentifierTypeComboBox
            // 
            this.IdentifierTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IdentifierTypeComboBox.Items.AddRange(new object[] {
            "Header",
            "Detail",
            "Trailer",
            "Delete"});
            this.IdentifierTypeComboBox.Location = new System.Drawing.Point(99, 50);
            this.IdentifierTypeComboBox.Name = "IdentifierTypeComboBox";
            this.IdentifierTypeComboBox.Size = new System.Drawing.Size(196, 21);
            this.IdentifierTypeComboBox.TabIndex = 1;
            // 
            // TreeView1
            // 
            this.TreeView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.TreeView1.HideSelection = false;
            this.TreeView1.Name = "TreeView1";
            identifiersRootNode.Name = "IdentifiersRootNode";
            identifiersRootNode.Text = "Identifiers";
            columnsRootNode.Name = "ColumnsRootNode";
            columnsRootNode.Text = "Columns";
            this.TreeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            identifiersRootNode,
            columnsRootNode});
            this.TreeView1.Size = new System.Drawing.Size(260, 500);
            this.TreeView1.TabIndex = 2;
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.btnClose);
            this.ButtonPanel.Controls.Add(this.btnSave);
            this.ButtonPanel.Controls.Add(this.btnRemove);
            this.ButtonPanel.Controls.Add(this.btnNewColumn);
            this.ButtonPanel.Controls.Add(this.btnNewIdentifier);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(1200, 50);
            this.ButtonPanel.TabIndex = 3;
            // 
            // btnNewIdentifier
            // 
            this.btnNewIdentifier.Location = new System.Drawing.Point(8, 6);
            this.btnNewIdentifier.Name = "btnNewIdentifier";
            this.btnNewIdentifier.Size = new System.Drawing.Size(110, 38);
            this.btnNewIdentifier.TabIndex = 0;
            this.btnNewIdentifier.Text = "New Identifier";
            this.btnNewIdentifier.UseVisualStyleBackColor = true;
            // 
            // btnNewColumn
            // 
            this.btnNewColumn.Location = new System.Drawing.Point(124, 6);
            this.btnNewColumn.Name = "btnNewColumn";
            this.btnNewColumn.Size = new System.Drawing.Size(110, 38);
            this.btnNewColumn.TabIndex = 1;
            this.btnNewColumn.Text = "New Column";
            this.btnNewColumn.UseVisualStyleBackColor = true;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(240, 6);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(110, 38);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(1010, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 38);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(1103, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 38);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // SourcePanel
            // 
            this.SourcePanel.Controls.Add(this.SourceFileTextBox);
            this.SourcePanel.Controls.Add(this.SourceFileLabel);
            this.SourcePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SourcePanel.Name = "SourcePanel";
            this.SourcePanel.Size = new System.Drawing.Size(1200, 32);
            this.SourcePanel.TabIndex = 4;
            // 
            // SourceFileLabel
            // 
            this.SourceFileLabel.AutoSize = true;
            this.SourceFileLabel.Location = new System.Drawing.Point(8, 9);
            this.SourceFileLabel.Name = "SourceFileLabel";
            this.SourceFileLabel.Text = "Source File:";
            // 
            // SourceFileTextBox
            // 
            this.SourceFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SourceFileTextBox.Location = new System.Drawing.Point(90, 6);
            this.SourceFileTextBox.Name = "SourceFileTextBox";
            this.SourceFileTextBox.ReadOnly = true;
            this.SourceFileTextBox.Size = new System.Drawing.Size(1100, 20);
            this.SourceFileTextBox.TabIndex = 0;
            // 
            // frmMA5003
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 620);
            this.Controls.Add(this.EditorPanel);
            this.Controls.Add(this.PropertyPanel);
            this.Controls.Add(this.TreeView1);
            this.Controls.Add(this.ButtonPanel);
            this.Controls.Add(this.SourcePanel);
            this.MinimizeBox = false;
            this.Name = "frmMA5003";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZALVALIX-MAGIC - Unstructured File Converter (MA5003)";
            this.PropertyPanel.ResumeLayout(false);
            this.IdentifierGroupBox.ResumeLayout(false);
            this.IdentifierGroupBox.PerformLayout();
            this.ButtonPanel.ResumeLayout(false);
            this.SourcePanel.ResumeLayout(false);
            this.SourcePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel EditorPanel;
        private System.Windows.Forms.Panel PropertyPanel;
        private SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls.ucColumnsProperty ucColumnsProperty1;
        private System.Windows.Forms.GroupBox IdentifierGroupBox;
        private System.Windows.Forms.ComboBox IdentifierTypeComboBox;
        private System.Windows.Forms.Label IdentifierTypeLabel;
        private System.Windows.Forms.TextBox IdentifierNoTextBox;
        private System.Windows.Forms.Label IdentifierNoLabel;
        private System.Windows.Forms.TreeView TreeView1;
        private System.Windows.Forms.Panel ButtonPanel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnNewColumn;
        private System.Windows.Forms.Button btnNewIdentifier;
        private System.Windows.Forms.Panel SourcePanel;
        private System.Windows.Forms.TextBox SourceFileTextBox;
        private System.Windows.Forms.Label SourceFileLabel;
    }
}
