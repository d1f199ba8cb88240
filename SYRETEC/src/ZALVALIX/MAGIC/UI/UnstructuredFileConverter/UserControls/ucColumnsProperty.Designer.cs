namespace SYRETEC.ZALVALIX.MAGIC.UI.UnstructuredFileConverter.UserControls
{
    partial class ucColumnsProperty
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DataFormatLabel = new System.Windows.Forms.Label();
            this.DataTypeComboBox = new System.Windows.Forms.ComboBox();
            this.DataTypeLabel = new System.Windows.Forms.Label();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.DataFormatComboBox = new System.Windows.Forms.ComboBox();
            this.RepeatComboBox = new System.Windows.Forms.ComboBox();
            this.LineTextBox = new System.Windows.Forms.TextBox();
            this.LengthTextBox = new System.Windows.Forms.TextBox();
            this.StartTextBox = new System.Windows.Forms.TextBox();
            this.DelimColNoTextBox = new System.Windows.Forms.TextBox();
            this.MultiLineEndLabel = new System.Windows.Forms.Label();
            this.RepeatLabel = new System.Windows.Forms.Label();
            this.IdentifierNoLabel = new System.Windows.Forms.Label();
            this.LineLabel = new System.Windows.Forms.Label();
            this.StartLabel = new System.Windows.Forms.Label();
            this.LengthLabel = new System.Windows.Forms.Label();
            this.DelimColNoLabel = new System.Windows.Forms.Label();
            this.DelimiterLabel = new System.Windows.Forms.Label();
            this.TextQualifierLabel = new System.Windows.Forms.Label();
            this.MultiLineEndComboBox = new System.Windows.Forms.ComboBox();
            this.DelimiterComboBox = new System.Windows.Forms.ComboBox();
            this.TextQualifierComboBox = new System.Windows.Forms.ComboBox();
            this.erroProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.IdentiferComboBox = new System.Windows.Forms.ComboBox();
            this.ColumnNoTextbox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.erroProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // DataFormatLabel
            // 
            this.DataFormatLabel.AutoSize = true;
            this.DataFormatLabel.Location = new System.Drawing.Point(2, 47);
            this.DataFormatLabel.Name = "DataFormatLabel";
            this.DataFormatLabel.Size = new System.Drawing.Size(86, 16);
            this.DataFormatLabel.TabIndex = 17;
            this.DataFormatLabel.Text = "Data Format";
            // 
            // DataTypeComboBox
            // 
            this.DataTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DataTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataTypeComboBox.FormattingEnabled = true;
            this.DataTypeComboBox.Items.AddRange(new object[] {
            "Text",
            "Numeric",
            "Date",
            "Multiline"});
            this.DataTypeComboBox.Location = new System.Drawing.Point(99, 22);
            this.DataTypeComboBox.Name = "DataTypeComboBox";
            this.DataTypeComboBox.Size = new System.Drawing.Size(199, 24);
            this.DataTypeComboBox.TabIndex = 1;
            // 
            // DataTypeLabel
            // 
            this.DataTypeLabel.AutoSize = true;
            this.DataTypeLabel.Location = new System.Drawing.Point(2, 25);
            this.DataTypeLabel.Name = "DataTypeLabel";
            this.DataTypeLabel.Size = new System.Drawing.Size(72, 16);
            this.DataTypeLabel.TabIndex = 14;
            this.DataTypeLabel.Text = "Data Type";
            // 
            // NameTextBox
            // 
            this.NameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.NameTextBox.Location = new System.Drawing.Point(99, 2);
            this.NameTextBox.MaxLength = 50;
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(199, 23);
            this.NameTextBox.TabIndex = 0;
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(2, 5);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(43, 16);
            this.NameLabel.TabIndex = 12;
            this.NameLabel.Text = "Name";
            // 
            // DataFormatComboBox
            // 
            this.DataFormatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DataFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataFormatComboBox.FormattingEnabled = true;
            this.DataFormatComboBox.Location = new System.Drawing.Point(99, 44);
            this.DataFormatComboBox.Name = "DataFormatComboBox";
            this.DataFormatComboBox.Size = new System.Drawing.Size(199, 24);
            this.DataFormatComboBox.TabIndex = 2;
            // 
            // RepeatComboBox
            // 
            this.RepeatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.RepeatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RepeatComboBox.FormattingEnabled = true;
            this.RepeatComboBox.Items.AddRange(new object[] {
            "No",
            "Yes, repeat when imported value is blank",
            "Yes, repeat last imported value"});
            this.RepeatComboBox.Location = new System.Drawing.Point(99, 88);
            this.RepeatComboBox.Name = "RepeatComboBox";
            this.RepeatComboBox.Size = new System.Drawing.Size(199, 24);
            this.RepeatComboBox.TabIndex = 5;
            // 
            // LineTextBox
            // 
            this.LineTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LineTextBox.Location = new System.Drawing.Point(99, 132);
            this.LineTextBox.MaxLength = 4;
            this.LineTextBox.Name = "LineTextBox";
            this.LineTextBox.Size = new System.Drawing.Size(199, 23);
            this.LineTextBox.TabIndex = 7;
            // 
            // LengthTextBox
            // 
            this.LengthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LengthTextBox.Location = new System.Drawing.Point(99, 172);
            this.LengthTextBox.MaxLength = 4;
            this.LengthTextBox.Name = "LengthTextBox";
            this.LengthTextBox.Size = new System.Drawing.Size(199, 23);
            this.LengthTextBox.TabIndex = 9;
            // 
            // StartTextBox
            // 
            this.StartTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.StartTextBox.Location = new System.Drawing.Point(99, 152);
            this.StartTextBox.MaxLength = 4;
            this.StartTextBox.Name = "StartTextBox";
            this.StartTextBox.Size = new System.Drawing.Size(199, 23);
            this.StartTextBox.TabIndex = 8;
            // 
            // DelimColNoTextBox
            // 
            this.DelimColNoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DelimColNoTextBox.Location = new System.Drawing.Point(99, 192);
            this.DelimColNoTextBox.MaxLength = 4;
            this.DelimColNoTextBox.Name = "DelimColNoTextBox";
            this.DelimColNoTextBox.Size = new System.Drawing.Size(199, 23);
            this.DelimColNoTextBox.TabIndex = 10;
            // 
            // MultiLineEndLabel
            // 
            this.MultiLineEndLabel.AutoSize = true;
            this.MultiLineEndLabel.Location = new System.Drawing.Point(2, 69);
            this.MultiLineEndLabel.Name = "MultiLineEndLabel";
            this.MultiLineEndLabel.Size = new System.Drawing.Size(96, 16);
            this.MultiLineEndLabel.TabIndex = 27;
            this.MultiLineEndLabel.Text = "Multi Line End";
            // 
            // RepeatLabel
            // 
            this.RepeatLabel.AutoSize = true;
            this.RepeatLabel.Location = new System.Drawing.Point(2, 91);
            this.RepeatLabel.Name = "RepeatLabel";
            this.RepeatLabel.Size = new System.Drawing.Size(53, 16);
            this.RepeatLabel.TabIndex = 28;
            this.RepeatLabel.Text = "Repeat";
            // 
            // IdentifierNoLabel
            // 
            this.IdentifierNoLabel.AutoSize = true;
            this.IdentifierNoLabel.Location = new System.Drawing.Point(3, 113);
            this.IdentifierNoLabel.Name = "IdentifierNoLabel";
            this.IdentifierNoLabel.Size = new System.Drawing.Size(61, 16);
            this.IdentifierNoLabel.TabIndex = 29;
            this.IdentifierNoLabel.Text = "Identifier";
            // 
            // LineLabel
            // 
            this.LineLabel.AutoSize = true;
            this.LineLabel.Location = new System.Drawing.Point(3, 135);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(34, 16);
            this.LineLabel.TabIndex = 30;
            this.LineLabel.Text = "Line";
            // 
            // StartLabel
            // 
            this.StartLabel.AutoSize = true;
            this.StartLabel.Location = new System.Drawing.Point(2, 155);
            this.StartLabel.Name = "StartLabel";
            this.StartLabel.Size = new System.Drawing.Size(37, 16);
            this.StartLabel.TabIndex = 31;
            this.StartLabel.Text = "Start";
            // 
            // LengthLabel
            // 
            this.LengthLabel.AutoSize = true;
            this.LengthLabel.Location = new System.Drawing.Point(3, 175);
            this.LengthLabel.Name = "LengthLabel";
            this.LengthLabel.Size = new System.Drawing.Size(51, 16);
            this.LengthLabel.TabIndex = 32;
            this.LengthLabel.Text = "Length";
            // 
            // DelimColNoLabel
            // 
            this.DelimColNoLabel.AutoSize = true;
            this.DelimColNoLabel.Location = new System.Drawing.Point(3, 195);
            this.DelimColNoLabel.Name = "DelimColNoLabel";
            this.DelimColNoLabel.Size = new System.Drawing.Size(88, 16);
            this.DelimColNoLabel.TabIndex = 33;
            this.DelimColNoLabel.Text = "Delim Col No";
            // 
            // DelimiterLabel
            // 
            this.DelimiterLabel.AutoSize = true;
            this.DelimiterLabel.Location = new System.Drawing.Point(2, 215);
            this.DelimiterLabel.Name = "DelimiterLabel";
            this.DelimiterLabel.Size = new System.Drawing.Size(62, 16);
            this.DelimiterLabel.TabIndex = 34;
            this.DelimiterLabel.Text = "Delimiter";
            // 
            // TextQualifierLabel
            // 
            this.TextQualifierLabel.AutoSize = true;
            this.TextQualifierLabel.Location = new System.Drawing.Point(2, 237);
            this.TextQualifierLabel.Name = "TextQualifierLabel";
            this.TextQualifierLabel.Size = new System.Drawing.Size(89, 16);
            this.TextQualifierLabel.TabIndex = 35;
            this.TextQualifierLabel.Text = "Text Qualifier";
            // 
            // MultiLineEndComboBox
            // 
            this.MultiLineEndComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.MultiLineEndComboBox.FormattingEnabled = true;
            this.MultiLineEndComboBox.Location = new System.Drawing.Point(99, 66);
            this.MultiLineEndComboBox.Name = "MultiLineEndComboBox";
            this.MultiLineEndComboBox.Size = new System.Drawing.Size(199, 24);
            this.MultiLineEndComboBox.TabIndex = 3;
            // 
            // DelimiterComboBox
            // 
            this.DelimiterComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DelimiterComboBox.AutoCompleteCustomSource.AddRange(new string[] {
            "{tab}",
            "{space}",
            "{new line}",
            "{,}",
            "{other}"});
            this.DelimiterComboBox.FormattingEnabled = true;
            this.DelimiterComboBox.ItemHeight = 16;
            this.DelimiterComboBox.Items.AddRange(new object[] {
            "{tab}",
            "{space}",
            "{new line}",
            "{,}",
            "{other}"});
            this.DelimiterComboBox.Location = new System.Drawing.Point(99, 212);
            this.DelimiterComboBox.Name = "DelimiterComboBox";
            this.DelimiterComboBox.Size = new System.Drawing.Size(199, 24);
            this.DelimiterComboBox.TabIndex = 37;
            // 
            // TextQualifierComboBox
            // 
            this.TextQualifierComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextQualifierComboBox.AutoCompleteCustomSource.AddRange(new string[] {
            "{\"}",
            "{'}",
            "{none}",
            "{other}"});
            this.TextQualifierComboBox.FormattingEnabled = true;
            this.TextQualifierComboBox.ItemHeight = 16;
            this.TextQualifierComboBox.Items.AddRange(new object[] {
            "{\"}",
            "{'}",
            "{none}",
            "{other}"});
            this.TextQualifierComboBox.Location = new System.Drawing.Point(99, 234);
            this.TextQualifierComboBox.Name = "TextQualifierComboBox";
            this.TextQualifierComboBox.Size = new System.Drawing.Size(199, 24);
            this.TextQualifierComboBox.TabIndex = 38;
            // 
            // erroProvider
            // 
            this.erroProvider.ContainerControl = this;
            // 
            // IdentiferComboBox
            // 
            this.IdentiferComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.IdentiferComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IdentiferComboBox.FormattingEnabled = true;
            this.IdentiferComboBox.Items.AddRange(new object[] {
            "No",
            "Yes, repeat when imported value is blank",
            "Yes, repeat last imported value"});
            this.IdentiferComboBox.Location = new System.Drawing.Point(99, 110);
            this.IdentiferComboBox.Name = "IdentiferComboBox";
            this.IdentiferComboBox.Size = new System.Drawing.Size(199, 24);
            this.IdentiferComboBox.TabIndex = 6;
            // 
            // ColumnNoTextbox
            // 
            this.ColumnNoTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ColumnNoTextbox.Location = new System.Drawing.Point(99, 66);
            this.ColumnNoTextbox.Multiline = true;
            this.ColumnNoTextbox.Name = "ColumnNoTextbox";
            this.ColumnNoTextbox.Size = new System.Drawing.Size(199, 22);
            this.ColumnNoTextbox.TabIndex = 4;
            // 
            // ucColumnsProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ColumnNoTextbox);
            this.Controls.Add(this.IdentiferComboBox);
            this.Controls.Add(this.TextQualifierComboBox);
            this.Controls.Add(this.DelimiterComboBox);
            this.Controls.Add(this.MultiLineEndComboBox);
            this.Controls.Add(this.TextQualifierLabel);
            this.Controls.Add(this.DelimiterLabel);
            this.Controls.Add(this.DelimColNoLabel);
            this.Controls.Add(this.LengthLabel);
            this.Controls.Add(this.StartLabel);
            this.Controls.Add(this.LineLabel);
            this.Controls.Add(this.IdentifierNoLabel);
            this.Controls.Add(this.RepeatLabel);
            this.Controls.Add(this.MultiLineEndLabel);
            this.Controls.Add(this.DelimColNoTextBox);
            this.Controls.Add(this.LengthTextBox);
            this.Controls.Add(this.StartTextBox);
            this.Controls.Add(this.LineTextBox);
            this.Controls.Add(this.RepeatComboBox);
            this.Controls.Add(this.DataFormatComboBox);
            this.Controls.Add(this.DataFormatLabel);
            this.Controls.Add(this.DataTypeComboBox);
            this.Controls.Add(this.DataTypeLabel);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.NameLabel);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucColumnsProperty";
            this.Size = new System.Drawing.Size(303, 260);
            ((System.ComponentModel.ISupportInitialize)(this.erroProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label DataFormatLabel;
        private System.Windows.Forms.ComboBox DataTypeComboBox;
        private System.Windows.Forms.Label DataTypeLabel;
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.ComboBox DataFormatComboBox;
        private System.Windows.Forms.ComboBox RepeatComboBox;
        private System.Windows.Forms.TextBox LineTextBox;
        private System.Windows.Forms.TextBox LengthTextBox;
        private System.Windows.Forms.TextBox StartTextBox;
        private System.Windows.Forms.TextBox DelimColNoTextBox;
        private System.Windows.Forms.Label MultiLineEndLabel;
        private System.Windows.Forms.Label RepeatLabel;
        private System.Windows.Forms.Label IdentifierNoLabel;
        private System.Windows.Forms.Label LineLabel;
        private System.Windows.Forms.Label StartLabel;
        private System.Windows.Forms.Label LengthLabel;
        private System.Windows.Forms.Label DelimColNoLabel;
        private System.Windows.Forms.Label DelimiterLabel;
        private System.Windows.Forms.Label TextQualifierLabel;
        private System.Windows.Forms.ComboBox MultiLineEndComboBox;
        private System.Windows.Forms.ComboBox DelimiterComboBox;
        private System.Windows.Forms.ComboBox TextQualifierComboBox;
        private System.Windows.Forms.ErrorProvider erroProvider;
        private System.Windows.Forms.ComboBox IdentiferComboBox;
        private System.Windows.Forms.TextBox ColumnNoTextbox;
    }
}
