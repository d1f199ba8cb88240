using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls
{
    partial class ucGridEditor : UserControl

    {
        //ucGridEditor overrides dispose to clean up the component list.




        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private Label DelimiterLabel;
        private ComboBox DelimiterComboBox;
        private ComboBox TextQualifierComboBox;
        private Label TextQualifierLabel;
        private CheckBox IncludeFirstLineCheckBox;
        private RichTextBox RawTextRickTextBox;
        private TextBox PatternTextBox;
        private TextBox PatternLineNoTextbox;
        private DataGridView EditWorkShopGirdView;
        private Label Label19;
        private Label Label3;

        private ComboBox SheetComboBox;
        private Label SheetLabel;

        private void InitializeComponent()
        {
            this.DelimiterLabel = new Label();
            this.DelimiterComboBox = new ComboBox();
            this.TextQualifierComboBox = new ComboBox();
            this.TextQualifierLabel = new Label();
            this.IncludeFirstLineCheckBox = new CheckBox();
            this.RawTextRickTextBox = new RichTextBox();
            this.PatternTextBox = new TextBox();
            this.PatternLineNoTextbox = new TextBox();
            this.EditWorkShopGirdView = new DataGridView();
            this.Label19 = new Label();
            this.Label3 = new Label();
            this.SheetComboBox = new ComboBox();
            this.SheetLabel = new Label();
            ((ISupportInitialize)this.EditWorkShopGirdView).BeginInit();
            this.SuspendLayout();
            // 
            // DelimiterLabel
            // 
            this.DelimiterLabel.AutoSize = true;
            this.DelimiterLabel.Location = new Point(58, 5);
            this.DelimiterLabel.Name = "DelimiterLabel";
            this.DelimiterLabel.Size = new Size(47, 14);
            this.DelimiterLabel.TabIndex = 0;
            this.DelimiterLabel.Text = "Delimiter";
            // 
            // DelimiterComboBox
            // 
            this.DelimiterComboBox.FormattingEnabled = true;
            this.DelimiterComboBox.Items.AddRange(new object[] { "{tab}", "{space}", "{new line}", "{,}", "{other}" });
            this.DelimiterComboBox.Location = new Point(122, 2);
            this.DelimiterComboBox.MaxLength = 3;
            this.DelimiterComboBox.Name = "DelimiterComboBox";
            this.DelimiterComboBox.Size = new Size(116, 22);
            this.DelimiterComboBox.TabIndex = 1;
            this.DelimiterComboBox.Visible = false;
            this.DelimiterComboBox.TextChanged += this.DelimiterTextChange;
            // 
            // TextQualifierComboBox
            // 
            this.TextQualifierComboBox.FormattingEnabled = true;
            this.TextQualifierComboBox.Items.AddRange(new object[] { "{\"}", "{\'}", "{none}", "{other}" });
            this.TextQualifierComboBox.Location = new Point(412, 2);
            this.TextQualifierComboBox.MaxLength = 3;
            this.TextQualifierComboBox.Name = "TextQualifierComboBox";
            this.TextQualifierComboBox.Size = new Size(121, 22);
            this.TextQualifierComboBox.TabIndex = 3;
            this.TextQualifierComboBox.Visible = false;
            this.TextQualifierComboBox.TextChanged += this.TextQualifierChange;
            // 
            // TextQualifierLabel
            // 
            this.TextQualifierLabel.AutoSize = true;
            this.TextQualifierLabel.Location = new Point(337, 5);
            this.TextQualifierLabel.Name = "TextQualifierLabel";
            this.TextQualifierLabel.Size = new Size(70, 14);
            this.TextQualifierLabel.TabIndex = 2;
            this.TextQualifierLabel.Text = "Text Qualifier";
            this.TextQualifierLabel.Visible = false;
            // 
            // IncludeFirstLineCheckBox
            // 
            this.IncludeFirstLineCheckBox.AutoSize = true;
            this.IncludeFirstLineCheckBox.Location = new Point(538, 4);
            this.IncludeFirstLineCheckBox.Name = "IncludeFirstLineCheckBox";
            this.IncludeFirstLineCheckBox.Size = new Size(107, 18);
            this.IncludeFirstLineCheckBox.TabIndex = 4;
            this.IncludeFirstLineCheckBox.Text = "Include First Line";
            this.IncludeFirstLineCheckBox.UseVisualStyleBackColor = true;
            // 
            // RawTextRickTextBox
            // 
            this.RawTextRickTextBox.Location = new Point(3, 381);
            this.RawTextRickTextBox.Name = "RawTextRickTextBox";
            this.RawTextRickTextBox.Size = new Size(977, 136);
            this.RawTextRickTextBox.TabIndex = 7;
            this.RawTextRickTextBox.Text = "";
            this.RawTextRickTextBox.Visible = false;
            // 
            // PatternTextBox
            // 
            this.PatternTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PatternTextBox.Location = new Point(61, 306);
            this.PatternTextBox.Name = "PatternTextBox";
            this.PatternTextBox.Size = new Size(764, 20);
            this.PatternTextBox.TabIndex = 8;
            this.PatternTextBox.TextChanged += this.PatternTextChange;
            // 
            // PatternLineNoTextbox
            // 
            this.PatternLineNoTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PatternLineNoTextbox.Location = new Point(905, 306);
            this.PatternLineNoTextbox.Name = "PatternLineNoTextbox";
            this.PatternLineNoTextbox.Size = new Size(41, 20);
            this.PatternLineNoTextbox.TabIndex = 9;
            this.PatternLineNoTextbox.Text = "0";
            this.PatternLineNoTextbox.TextAlign = HorizontalAlignment.Right;
            this.PatternLineNoTextbox.KeyPress += this.NumericKeyPressEvent;
            // 
            // EditWorkShopGirdView
            // 
            this.EditWorkShopGirdView.AllowUserToAddRows = false;
            this.EditWorkShopGirdView.AllowUserToDeleteRows = false;
            this.EditWorkShopGirdView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.EditWorkShopGirdView.BackgroundColor = Color.Gainsboro;
            this.EditWorkShopGirdView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.EditWorkShopGirdView.Location = new Point(61, 43);
            this.EditWorkShopGirdView.Name = "EditWorkShopGirdView";
            this.EditWorkShopGirdView.ReadOnly = true;
            this.EditWorkShopGirdView.RowHeadersWidth = 4;
            this.EditWorkShopGirdView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.EditWorkShopGirdView.Size = new Size(885, 261);
            this.EditWorkShopGirdView.TabIndex = 6;
            this.EditWorkShopGirdView.CellDoubleClick += this.EditWorkShopGirdView_CellDoubleClick;
            // 
            // Label19
            // 
            this.Label19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Label19.AutoSize = true;
            this.Label19.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Label19.ForeColor = Color.Blue;
            this.Label19.Location = new Point(1, 306);
            this.Label19.Name = "Label19";
            this.Label19.Size = new Size(57, 26);
            this.Label19.TabIndex = 25;
            this.Label19.Text = "Identifier\r\nType\r\n";
            // 
            // Label3
            // 
            this.Label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Label3.AutoSize = true;
            this.Label3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Label3.ForeColor = Color.Blue;
            this.Label3.Location = new Point(831, 309);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(68, 13);
            this.Label3.TabIndex = 26;
            this.Label3.Text = "Column No";
            // 
            // SheetComboBox
            // 
            this.SheetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SheetComboBox.FormattingEnabled = true;
            this.SheetComboBox.Location = new Point(122, 2);
            this.SheetComboBox.Name = "SheetComboBox";
            this.SheetComboBox.Size = new Size(209, 22);
            this.SheetComboBox.TabIndex = 27;
            this.SheetComboBox.Visible = false;
            this.SheetComboBox.SelectedIndexChanged += this.SheetNoChange;
            // 
            // SheetLabel
            // 
            this.SheetLabel.AutoSize = true;
            this.SheetLabel.Location = new Point(58, 5);
            this.SheetLabel.Name = "SheetLabel";
            this.SheetLabel.Size = new Size(59, 14);
            this.SheetLabel.TabIndex = 28;
            this.SheetLabel.Text = "Worksheet";
            this.SheetLabel.Visible = false;
            // 
            // ucGridEditor
            // 
            this.AutoScaleDimensions = new SizeF(6.0f, 14.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.SheetLabel);
            this.Controls.Add(this.SheetComboBox);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label19);
            this.Controls.Add(this.PatternLineNoTextbox);
            this.Controls.Add(this.PatternTextBox);
            this.Controls.Add(this.RawTextRickTextBox);
            this.Controls.Add(this.EditWorkShopGirdView);
            this.Controls.Add(this.IncludeFirstLineCheckBox);
            this.Controls.Add(this.TextQualifierComboBox);
            this.Controls.Add(this.TextQualifierLabel);
            this.Controls.Add(this.DelimiterComboBox);
            this.Controls.Add(this.DelimiterLabel);
            this.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucGridEditor";
            this.Size = new Size(949, 345);
            this.Load += this.ucDelimiterWorkshop_Load;
            ((ISupportInitialize)this.EditWorkShopGirdView).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
