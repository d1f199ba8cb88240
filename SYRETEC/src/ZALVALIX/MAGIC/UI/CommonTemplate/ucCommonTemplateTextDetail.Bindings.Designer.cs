namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
    {
        private void InitializeComponentPart4()
        {
            this.dgvStringManipulationBtnDelete.HeaderText = "X";
            this.dgvStringManipulationBtnDelete.MinimumWidth = 6;
            this.dgvStringManipulationBtnDelete.Name = "dgvStringManipulationBtnDelete";
            this.dgvStringManipulationBtnDelete.Text = "X";
            this.dgvStringManipulationBtnDelete.ToolTipText = "Delete";
            this.dgvStringManipulationBtnDelete.UseColumnTextForButtonValue = true;
            this.dgvStringManipulationBtnDelete.Width = 20;
            this.dgvStringManipulationCellCmbBankField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvStringManipulationCellCmbBankField.DataPropertyName = "BankFieldName";
            this.dgvStringManipulationCellCmbBankField.DataSource = this.bindingSrcStringManipulationBankField;
            this.dgvStringManipulationCellCmbBankField.DisplayMember = "BankField";
            this.dgvStringManipulationCellCmbBankField.HeaderText = "Bank Field";
            this.dgvStringManipulationCellCmbBankField.Name = "dgvStringManipulationCellCmbBankField";
            this.dgvStringManipulationCellCmbBankField.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvStringManipulationCellCmbBankField.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // bindingSrcStringManipulationBankField
            // 
            this.bindingSrcStringManipulationBankField.DataMember = "MapBankFields";
            this.bindingSrcStringManipulationBankField.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // dgvStringManipulationCellStringFunction
            // 
            this.dgvStringManipulationCellStringFunction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.dgvStringManipulationCellStringFunction.DataPropertyName = "FunctionName";
            this.dgvStringManipulationCellStringFunction.HeaderText = "Manipulation Function";
            this.dgvStringManipulationCellStringFunction.Name = "dgvStringManipulationCellStringFunction";
            this.dgvStringManipulationCellStringFunction.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvStringManipulationCellStringFunction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dgvStringManipulationCellStringFunction.Width = 136;
            // 
            // startingPositionDataGridViewTextBoxColumn
            // 
            this.startingPositionDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.startingPositionDataGridViewTextBoxColumn.DataPropertyName = "StartingPosition";
            this.startingPositionDataGridViewTextBoxColumn.HeaderText = "Start Position";
            this.startingPositionDataGridViewTextBoxColumn.MaxInputLength = 3;
            this.startingPositionDataGridViewTextBoxColumn.Name = "startingPositionDataGridViewTextBoxColumn";
            // 
            // numberOfCharactersDataGridViewTextBoxColumn
            // 
            this.numberOfCharactersDataGridViewTextBoxColumn.DataPropertyName = "NumberOfCharacters";
            this.numberOfCharactersDataGridViewTextBoxColumn.HeaderText = "No. of Characters";
            this.numberOfCharactersDataGridViewTextBoxColumn.MaxInputLength = 3;
            this.numberOfCharactersDataGridViewTextBoxColumn.Name = "numberOfCharactersDataGridViewTextBoxColumn";
            // 
            // stringManipulationsBindingSource
            // 
            this.stringManipulationsBindingSource.DataMember = "StringManipulations";
            this.stringManipulationsBindingSource.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // DefaultBankValuesBindingSource
            // 
            this.DefaultBankValuesBindingSource.DataMember = "DefaultBankValues";
            this.DefaultBankValuesBindingSource.DataSource = this.bindingSrcTranslatorSettingCollection;
            // 
            // bindingSrcTranslatorSettingCollection
            // 
            this.bindingSrcTranslatorSettingCollection.DataMember = "TranslatorSettings";
            this.bindingSrcTranslatorSettingCollection.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // CommonTemplateHelperBindingSource
            // 
            this.CommonTemplateHelperBindingSource.DataSource = typeof(ZALVALIX.MAGIC.UI.CommonTemplate.CommonTemplateModule);
            // 
            // GroupBox14
            // 
            this.GroupBox14.Controls.Add(this.ComboBox4);
            this.GroupBox14.Controls.Add(this.ComboBox5);
            this.GroupBox14.Controls.Add(this.ComboBox6);
            this.GroupBox14.Controls.Add(this.Label20);
            this.GroupBox14.Controls.Add(this.Label21);
            this.GroupBox14.Controls.Add(this.Label24);
            this.GroupBox14.Location = new System.Drawing.Point(561, 15);
            this.GroupBox14.Name = "GroupBox14";
            this.GroupBox14.Size = new System.Drawing.Size(253, 94);
            this.GroupBox14.TabIndex = 2;
            this.GroupBox14.TabStop = false;
            this.GroupBox14.Text = "Duplicate Transaction Reference";
            // 
            // ComboBox4
            // 
            this.ComboBox4.FormattingEnabled = true;
            this.ComboBox4.Location = new System.Drawing.Point(70, 62);
            this.ComboBox4.Name = "ComboBox4";
            this.ComboBox4.Size = new System.Drawing.Size(151, 23);
            this.ComboBox4.TabIndex = 5;
            // 
            // ComboBox5
            // 
            this.ComboBox5.FormattingEnabled = true;
            this.ComboBox5.Location = new System.Drawing.Point(70, 38);
            this.ComboBox5.Name = "ComboBox5";
            this.ComboBox5.Size = new System.Drawing.Size(151, 23);
            this.ComboBox5.TabIndex = 4;
            // 
            // ComboBox6
            // 
            this.ComboBox6.FormattingEnabled = true;
            this.ComboBox6.Location = new System.Drawing.Point(70, 16);
            this.ComboBox6.Name = "ComboBox6";
            this.ComboBox6.Size = new System.Drawing.Size(151, 23);
            this.ComboBox6.TabIndex = 3;
            // 
            // Label20
            // 
            this.Label20.AutoSize = true;
            this.Label20.Location = new System.Drawing.Point(6, 43);
            this.Label20.Name = "Label20";
            this.Label20.Size = new System.Drawing.Size(61, 15);
            this.Label20.TabIndex = 2;
            this.Label20.Text = "Ref. Field2";
            // 
            // Label21
            // 
            this.Label21.AutoSize = true;
            this.Label21.Location = new System.Drawing.Point(6, 70);
            this.Label21.Name = "Label21";
            this.Label21.Size = new System.Drawing.Size(61, 15);
            this.Label21.TabIndex = 1;
            this.Label21.Text = "Ref. Field3";
            // 
            // Label24
            // 
            this.Label24.AutoSize = true;
            this.Label24.Location = new System.Drawing.Point(6, 16);
            this.Label24.Name = "Label24";
            this.Label24.Size = new System.Drawing.Size(61, 15);
            this.Label24.TabIndex = 0;
            this.Label24.Text = "Ref. Field1";
            // 
            // GroupBox15
            // 
            this.GroupBox15.Controls.Add(this.TextBox3);
            this.GroupBox15.Controls.Add(this.Label25);
            this.GroupBox15.Controls.Add(this.TextBox4);
            this.GroupBox15.Controls.Add(this.Label26);
            this.GroupBox15.Controls.Add(this.RadioButton1);
            this.GroupBox15.Controls.Add(this.RadioButton2);
            this.GroupBox15.Controls.Add(this.RadioButton8);
            this.GroupBox15.Location = new System.Drawing.Point(561, 115);
            this.GroupBox15.Name = "GroupBox15";
            this.GroupBox15.Size = new System.Drawing.Size(253, 116);
            this.GroupBox15.TabIndex = 8;
            this.GroupBox15.TabStop = false;
            this.GroupBox15.Text = "For iRTMS Format";
            // 
            // TextBox3
            // 
            this.TextBox3.Location = new System.Drawing.Point(166, 89);
            this.TextBox3.Name = "TextBox3";
            this.TextBox3.Size = new System.Drawing.Size(33, 23);
            this.TextBox3.TabIndex = 6;
            // 
            // Label25
            // 
            this.Label25.AutoSize = true;
            this.Label25.Location = new System.Drawing.Point(147, 69);
            this.Label25.Name = "Label25";
            this.Label25.Size = new System.Drawing.Size(56, 15);
            this.Label25.TabIndex = 5;
            this.Label25.Text = "character";
            // 
            // TextBox4
            // 
            this.TextBox4.Location = new System.Drawing.Point(108, 66);
            this.TextBox4.Name = "TextBox4";
            this.TextBox4.Size = new System.Drawing.Size(33, 23);
            this.TextBox4.TabIndex = 4;
            // 
            // Label26
            // 
            this.Label26.AutoSize = true;
            this.Label26.Location = new System.Drawing.Point(6, 19);
            this.Label26.Name = "Label26";
            this.Label26.Size = new System.Drawing.Size(110, 15);
            this.Label26.TabIndex = 3;
            this.Label26.Text = "New Advice Record";
            // 
            // RadioButton1
            // 
            this.RadioButton1.AutoSize = true;
            this.RadioButton1.Location = new System.Drawing.Point(24, 90);
            this.RadioButton1.Name = "RadioButton1";
            this.RadioButton1.Size = new System.Drawing.Size(142, 19);
            this.RadioButton1.TabIndex = 2;
            this.RadioButton1.TabStop = true;
            this.RadioButton1.Text = "separated by delimiter";
            this.RadioButton1.UseVisualStyleBackColor = true;
            // 
            // RadioButton2
            // 
            this.RadioButton2.AutoSize = true;
            this.RadioButton2.Location = new System.Drawing.Point(24, 67);
            this.RadioButton2.Name = "RadioButton2";
            this.RadioButton2.Size = new System.Drawing.Size(83, 19);
            this.RadioButton2.TabIndex = 1;
            this.RadioButton2.TabStop = true;
            this.RadioButton2.Text = " after every";
            this.RadioButton2.UseVisualStyleBackColor = true;
            // 
            // RadioButton8
            // 
            this.RadioButton8.AutoSize = true;
            this.RadioButton8.Location = new System.Drawing.Point(24, 44);
            this.RadioButton8.Name = "RadioButton8";
            this.RadioButton8.Size = new System.Drawing.Size(134, 19);
            this.RadioButton8.TabIndex = 0;
            this.RadioButton8.TabStop = true;
            this.RadioButton8.Text = "for every row of data";
            this.RadioButton8.UseVisualStyleBackColor = true;
            // 
            // GroupBox16
            // 
            this.GroupBox16.Controls.Add(this.RadioButton9);
            this.GroupBox16.Controls.Add(this.RadioButton10);
            this.GroupBox16.Location = new System.Drawing.Point(409, 15);
            this.GroupBox16.Name = "GroupBox16";
            this.GroupBox16.Size = new System.Drawing.Size(146, 94);
            this.GroupBox16.TabIndex = 2;
            this.GroupBox16.TabStop = false;
            this.GroupBox16.Text = "Remittance Amount Settings";
            // 
            // RadioButton9
            // 
            this.RadioButton9.AutoSize = true;
            this.RadioButton9.Location = new System.Drawing.Point(63, 63);
            this.RadioButton9.Name = "RadioButton9";
            this.RadioButton9.Size = new System.Drawing.Size(55, 19);
            this.RadioButton9.TabIndex = 1;
            this.RadioButton9.TabStop = true;
            this.RadioButton9.Text = "Cents";
            this.RadioButton9.UseVisualStyleBackColor = true;
            // 
            // RadioButton10
            // 
            this.RadioButton10.AutoSize = true;
            this.RadioButton10.Location = new System.Drawing.Point(63, 20);
            this.RadioButton10.Name = "RadioButton10";
            this.RadioButton10.Size = new System.Drawing.Size(61, 19);
            this.RadioButton10.TabIndex = 0;
            this.RadioButton10.TabStop = true;
            this.RadioButton10.Text = "Dollars";
            this.RadioButton10.UseVisualStyleBackColor = true;
            // 
            // GroupBox17
            // 
            this.GroupBox17.Controls.Add(this.ComboBox7);
            this.GroupBox17.Controls.Add(this.ComboBox8);
            this.GroupBox17.Controls.Add(this.Label27);
            this.GroupBox17.Controls.Add(this.Label28);
            this.GroupBox17.Location = new System.Drawing.Point(200, 15);
            this.GroupBox17.Name = "GroupBox17";
            this.GroupBox17.Size = new System.Drawing.Size(203, 94);
            this.GroupBox17.TabIndex = 2;
            this.GroupBox17.TabStop = false;
            this.GroupBox17.Text = "Number Settings";
            // 
            // ComboBox7
            // 
            this.ComboBox7.FormattingEnabled = true;
            this.ComboBox7.Location = new System.Drawing.Point(129, 59);
            this.ComboBox7.Name = "ComboBox7";
            this.ComboBox7.Size = new System.Drawing.Size(62, 23);
            this.ComboBox7.TabIndex = 6;
            // 
            // ComboBox8
            // 
            this.ComboBox8.FormattingEnabled = true;
            this.ComboBox8.Location = new System.Drawing.Point(129, 16);
            this.ComboBox8.Name = "ComboBox8";
            this.ComboBox8.Size = new System.Drawing.Size(59, 23);
            this.ComboBox8.TabIndex = 5;
            // 
            // Label27
            // 
            this.Label27.AutoSize = true;
            this.Label27.Location = new System.Drawing.Point(6, 59);
            this.Label27.Name = "Label27";
            this.Label27.Size = new System.Drawing.Size(118, 15);
            this.Label27.TabIndex = 4;
            this.Label27.Text = "Thousand Separator :";
            // 
            // Label28
            // 
            this.Label28.AutoSize = true;
            this.Label28.Location = new System.Drawing.Point(6, 19);
            this.Label28.Name = "Label28";
            this.Label28.Size = new System.Drawing.Size(109, 15);
            this.Label28.TabIndex = 3;
            this.Label28.Text = "Decimal Separator :";
            // 
            // GroupBox18
            // 
            this.GroupBox18.Controls.Add(this.RadioButton11);
            this.GroupBox18.Controls.Add(this.RadioButton12);
            this.GroupBox18.Controls.Add(this.DataGridView8);
            this.GroupBox18.Location = new System.Drawing.Point(9, 115);
            this.GroupBox18.Name = "GroupBox18";
            this.GroupBox18.Size = new System.Drawing.Size(546, 116);
            this.GroupBox18.TabIndex = 7;
            this.GroupBox18.TabStop = false;
            this.GroupBox18.Text = "Filter Setting";
            // 
            // RadioButton11
            // 
            this.RadioButton11.AutoSize = true;
            this.RadioButton11.Location = new System.Drawing.Point(441, 82);
            this.RadioButton11.Name = "RadioButton11";
            this.RadioButton11.Size = new System.Drawing.Size(41, 19);
            this.RadioButton11.TabIndex = 2;
            this.RadioButton11.TabStop = true;
            this.RadioButton11.Text = "OR";
            this.RadioButton11.UseVisualStyleBackColor = true;
            // 
            // RadioButton12
            // 
            this.RadioButton12.AutoSize = true;
            this.RadioButton12.Location = new System.Drawing.Point(440, 44);
            this.RadioButton12.Name = "RadioButton12";
            this.RadioButton12.Size = new System.Drawing.Size(50, 19);
            this.RadioButton12.TabIndex = 1;
            this.RadioButton12.TabStop = true;
            this.RadioButton12.Text = "AND";
            this.RadioButton12.UseVisualStyleBackColor = true;
            // 
            // DataGridView8
            // 
            this.DataGridView8.AllowUserToDeleteRows = false;
            this.DataGridView8.AllowUserToResizeRows = false;
            this.DataGridView8.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView8.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataGridViewComboBoxColumn1,
            this.DataGridViewTextBoxColumn1,
            this.DataGridViewComboBoxColumn2,
            this.DataGridViewButtonColumn1});
            this.DataGridView8.Dock = System.Windows.Forms.DockStyle.Left;
            this.DataGridView8.Location = new System.Drawing.Point(3, 19);
            this.DataGridView8.Name = "DataGridView8";
            this.DataGridView8.RowHeadersWidth = 51;
            this.DataGridView8.RowTemplate.Height = 21;
            this.DataGridView8.Size = new System.Drawing.Size(423, 94);
            this.DataGridView8.TabIndex = 0;
            // 
            // DataGridViewComboBoxColumn1
            // 
            this.DataGridViewComboBoxColumn1.HeaderText = "Filter Field";
            this.DataGridViewComboBoxColumn1.MinimumWidth = 6;
            this.DataGridViewComboBoxColumn1.Name = "DataGridViewComboBoxColumn1";
            this.DataGridViewComboBoxColumn1.Width = 135;
            // 
            // DataGridViewTextBoxColumn1
            // 
            this.DataGridViewTextBoxColumn1.HeaderText = "Filter Value";
            this.DataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.DataGridViewTextBoxColumn1.Name = "DataGridViewTextBoxColumn1";
            this.DataGridViewTextBoxColumn1.Width = 120;
            // 
            // DataGridViewComboBoxColumn2
            // 
            this.DataGridViewComboBoxColumn2.HeaderText = "Filter Equality";
            this.DataGridViewComboBoxColumn2.Items.AddRange(new object[] {
            "Equal",
            "Not Equal"});
            this.DataGridViewComboBoxColumn2.MinimumWidth = 6;
            this.DataGridViewComboBoxColumn2.Name = "DataGridViewComboBoxColumn2";
            this.DataGridViewComboBoxColumn2.Width = 125;
            // 
            // DataGridViewButtonColumn1
            // 
            this.DataGridViewButtonColumn1.HeaderText = "X";
            this.DataGridViewButtonColumn1.MinimumWidth = 6;
            this.DataGridViewButtonColumn1.Name = "DataGridViewButtonColumn1";
            this.DataGridViewButtonColumn1.Width = 25;
            // 
            // GroupBox19
            // 
            this.GroupBox19.Controls.Add(this.ComboBox9);
            this.GroupBox19.Controls.Add(this.ComboBox10);
            this.GroupBox19.Controls.Add(this.CheckBox3);
            this.GroupBox19.Controls.Add(this.Label29);
            this.GroupBox19.Controls.Add(this.Label30);
            this.GroupBox19.Location = new System.Drawing.Point(12, 15);
            this.GroupBox19.Name = "GroupBox19";
            this.GroupBox19.Size = new System.Drawing.Size(182, 94);
            this.GroupBox19.TabIndex = 1;
            this.GroupBox19.TabStop = false;
            this.GroupBox19.Text = "Date Settings";
            // 
            // ComboBox9
            // 
            this.ComboBox9.FormattingEnabled = true;
            this.ComboBox9.Location = new System.Drawing.Point(97, 40);
            this.ComboBox9.Name = "ComboBox9";
            this.ComboBox9.Size = new System.Drawing.Size(73, 23);
            this.ComboBox9.TabIndex = 4;
            // 
            // ComboBox10
            // 
            this.ComboBox10.FormattingEnabled = true;
            this.ComboBox10.Location = new System.Drawing.Point(97, 13);
            this.ComboBox10.Name = "ComboBox10";
            this.ComboBox10.Size = new System.Drawing.Size(72, 23);
            this.ComboBox10.TabIndex = 3;
            // 
            // CheckBox3
            // 
            this.CheckBox3.AutoSize = true;
            this.CheckBox3.Location = new System.Drawing.Point(6, 67);
            this.CheckBox3.Name = "CheckBox3";
            this.CheckBox3.Size = new System.Drawing.Size(177, 19);
            this.CheckBox3.TabIndex = 2;
            this.CheckBox3.Text = "Zeros in Date(Eg:-1900/0101)";
            this.CheckBox3.UseVisualStyleBackColor = true;
            // 
            // Label29
            // 
            this.Label29.AutoSize = true;
            this.Label29.Location = new System.Drawing.Point(6, 46);
            this.Label29.Name = "Label29";
            this.Label29.Size = new System.Drawing.Size(64, 15);
            this.Label29.TabIndex = 1;
            this.Label29.Text = "Date Type :";
            // 
            // Label30
            // 
            this.Label30.AutoSize = true;
            this.Label30.Location = new System.Drawing.Point(6, 16);
            this.Label30.Name = "Label30";
            this.Label30.Size = new System.Drawing.Size(90, 15);
            this.Label30.TabIndex = 0;
            this.Label30.Text = "Date Separator :";
            // 
            // DataGridViewImageColumn1
            // 
            this.DataGridViewImageColumn1.HeaderText = "X";
            this.DataGridViewImageColumn1.MinimumWidth = 6;
            this.DataGridViewImageColumn1.Name = "DataGridViewImageColumn1";
            this.DataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridViewImageColumn1.Width = 20;
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ErrorProvider1.ContainerControl = this;
            // 
            // bindingSrcRowFilterCollection
            // 
            this.bindingSrcRowFilterCollection.DataMember = "Filters";
            this.bindingSrcRowFilterCollection.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // bindingSrcMapSourceFieldCollection
            // 
            this.bindingSrcMapSourceFieldCollection.DataMember = "MapSourceFields";
            this.bindingSrcMapSourceFieldCollection.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // bindingSrcMapBankFieldCollection
            // 
            this.bindingSrcMapBankFieldCollection.DataMember = "MapBankFields";
            this.bindingSrcMapBankFieldCollection.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // bindingSrcEditableSettingCollection
            // 
            this.bindingSrcEditableSettingCollection.DataMember = "EditableSettings";
            this.bindingSrcEditableSettingCollection.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // bindingSrcLookupSettingCollection
            // 
            this.bindingSrcLookupSettingCollection.DataMember = "LookupSettings";
            this.bindingSrcLookupSettingCollection.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // bindingSrcCalculatedFieldCollection
            // 
            this.bindingSrcCalculatedFieldCollection.DataMember = "CalculatedFields";
            this.bindingSrcCalculatedFieldCollection.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // bindingSrcStringManipulationCollection
            // 
            this.bindingSrcStringManipulationCollection.DataMember = "StringManipulations";
            this.bindingSrcStringManipulationCollection.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // CommonTemplateHelperBindingSource1
            // 
            this.CommonTemplateHelperBindingSource1.DataSource = typeof(ZALVALIX.MAGIC.UI.CommonTemplate.CommonTemplateModule);
            // 
            // CommonTemplateHelperBindingSource2
            // 
            this.CommonTemplateHelperBindingSource2.DataSource = typeof(ZALVALIX.MAGIC.UI.CommonTemplate.CommonTemplateModule);
            // 
            // btnSaveAsDraft
            // 
            this.btnSaveAsDraft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAsDraft.Location = new System.Drawing.Point(265, 12);
            this.btnSaveAsDraft.Margin = new System.Windows.Forms.Padding(4);
            this.btnSaveAsDraft.Name = "btnSaveAsDraft";
            this.btnSaveAsDraft.Size = new System.Drawing.Size(116, 48);
            this.btnSaveAsDraft.TabIndex = 4;
            this.btnSaveAsDraft.Text = "Save &As Draft";
            this.btnSaveAsDraft.UseVisualStyleBackColor = true;
            this.btnSaveAsDraft.Click += new System.EventHandler(this.btnSaveAsDraft_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(141, 12);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(116, 48);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPreview.Location = new System.Drawing.Point(389, 12);
            this.btnPreview.Margin = new System.Windows.Forms.Padding(4);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(116, 48);
            this.btnPreview.TabIndex = 5;
            this.btnPreview.Text = "&Preview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(513, 12);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(116, 48);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnModify
            // 
            this.btnModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnModify.Location = new System.Drawing.Point(17, 12);
            this.btnModify.Margin = new System.Windows.Forms.Padding(4);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(116, 48);
            this.btnModify.TabIndex = 2;
            this.btnModify.Text = "&Edit";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // pnlBody
            // 
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 0);
            this.pnlBody.Margin = new System.Windows.Forms.Padding(4);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(1223, 759);
            this.pnlBody.TabIndex = 7;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnModify);
            this.pnlBottom.Controls.Add(this.btnSaveAsDraft);
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnPreview);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 759);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(4);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1223, 64);
            this.pnlBottom.TabIndex = 8;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.gbxTemplateSettings);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(4);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1223, 98);
            this.pnlTop.TabIndex = 9;
            // 
            // filtersBindingSource
            // 
            this.filtersBindingSource.DataMember = "Filters";
            this.filtersBindingSource.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // filtersBindingSource1
            // 
            this.filtersBindingSource1.DataMember = "Filters";
            this.filtersBindingSource1.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // mapSourceFieldsBindingSource
            // 
            this.mapSourceFieldsBindingSource.DataMember = "MapSourceFields";
            this.mapSourceFieldsBindingSource.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // mapSourceFieldsBindingSource1
            // 
            this.mapSourceFieldsBindingSource1.DataMember = "MapSourceFields";
            this.mapSourceFieldsBindingSource1.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // commonTemplateExcelDetailCollectionBindingSource
            // 
            this.commonTemplateExcelDetailCollectionBindingSource.DataSource = typeof(SYRETEC.ZALVALIX.MAGIC.CommonTemplate.CommonTemplateExcelDetailCollection);
            // 
            // commonTemplateExcelDetailCollectionBindingSource1
            // 
            this.commonTemplateExcelDetailCollectionBindingSource1.DataSource = typeof(SYRETEC.ZALVALIX.MAGIC.CommonTemplate.CommonTemplateExcelDetailCollection);
            // 
            // filteredSourceDataBindingSource
            // 
            this.filteredSourceDataBindingSource.DataMember = "FilteredSourceData";
            this.filteredSourceDataBindingSource.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // filtersBindingSource2
            // 
            this.filtersBindingSource2.DataMember = "Filters";
            this.filtersBindingSource2.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // mapSourceFieldsBindingSource2
            // 
            this.mapSourceFieldsBindingSource2.DataMember = "MapSourceFields";
            this.mapSourceFieldsBindingSource2.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // filteredSourceDataBindingSource1
            // 
            this.filteredSourceDataBindingSource1.DataMember = "FilteredSourceData";
            this.filteredSourceDataBindingSource1.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // mapBankFieldsBindingSource1
            // 
            this.mapBankFieldsBindingSource1.DataMember = "MapBankFields";
            this.mapBankFieldsBindingSource1.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // mapSourceFieldsBindingSource4
            // 
            this.mapSourceFieldsBindingSource4.DataMember = "MapSourceFields";
            this.mapSourceFieldsBindingSource4.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // mapBankFieldsBindingSource2
            // 
            this.mapBankFieldsBindingSource2.DataMember = "MapBankFields";
            this.mapBankFieldsBindingSource2.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // mapSourceFieldsBindingSource5
            // 
            this.mapSourceFieldsBindingSource5.DataMember = "MapSourceFields";
            this.mapSourceFieldsBindingSource5.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // filtersBindingSource4
            // 
            this.filtersBindingSource4.DataMember = "Filters";
            this.filtersBindingSource4.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // calculatedFieldsBindingSource
            // 
            this.calculatedFieldsBindingSource.DataMember = "CalculatedFields";
            this.calculatedFieldsBindingSource.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            // 
            // ucCommonTemplateTextDetail
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.tabDetail);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucCommonTemplateTextDetail";
            this.Size = new System.Drawing.Size(1223, 823);
            this.Load += new System.EventHandler(this.Form_Load);
            this.gbxTemplateSettings.ResumeLayout(false);
            this.gbxTemplateSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcCommonTemplateTextDetailCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcOutputTemplate)).EndInit();
            this.tabDetail.ResumeLayout(false);
            this.tbPgRetrieve.ResumeLayout(false);
            this.tbPgRetrieve.PerformLayout();
            this.gbxFilterSetting.ResumeLayout(false);
            this.gbxFilterSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilterSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcRowFilterSourceField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtersBindingSource3)).EndInit();
            this.gbxSampleRowData.ResumeLayout(false);
            this.gbxSampleRowData.PerformLayout();
            this.RecordTypeIndicatorGroupBox.ResumeLayout(false);
            this.RecordTypeIndicatorGroupBox.PerformLayout();
            this.gbxCarriageReturnSettings.ResumeLayout(false);
            this.gbxCarriageReturnSettings.PerformLayout();
            this.gbxDelimiterSettings.ResumeLayout(false);
            this.gbxDelimiterSettings.PerformLayout();
            this.gbxRemittanceAmtSettings.ResumeLayout(false);
            this.gbxRemittanceAmtSettings.PerformLayout();
            this.gbxDetailAdviceSettings.ResumeLayout(false);
            this.gbxDetailAdviceSettings.PerformLayout();
            this.gbxDuplicateTxnRef.ResumeLayout(false);
            this.gbxDuplicateTxnRef.PerformLayout();
            this.gbxDateSettings.ResumeLayout(false);
            this.gbxDateSettings.PerformLayout();
            this.gbxNumberSettings.ResumeLayout(false);
            this.gbxSeparatorSettings.ResumeLayout(false);
            this.gbxSeparatorSettings.PerformLayout();
            this.gbxFieldSettings.ResumeLayout(false);
            this.gbxFieldSettings.PerformLayout();
            this.tbPgMap.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapBankFieldsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource3)).EndInit();
            this.tbPgTranslate.ResumeLayout(false);
            this.gbxEditableSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEditable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editableSettingsBindingSource)).EndInit();
            this.gbxTranslatorSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTranslator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcTanslateBankField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.translatorSettingsBindingSource)).EndInit();
            this.tbPgLookup.ResumeLayout(false);
            this.gbxLookup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcLookupBankField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcLookupSourceField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupSettingsBindingSource)).EndInit();
            this.tbPgCalculatedValues.ResumeLayout(false);
            this.gbxCalculatedValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalculated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcCalculatedFieldsBankField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcOperand1SourceField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcOperand2SourceField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcOperand3SourceField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calculatedFieldsBindingSource1)).EndInit();
            this.tbPgStringManipulation.ResumeLayout(false);
            this.gbxStringManipulation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStringManipulation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcStringManipulationBankField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringManipulationsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcEditableSettingsBankField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultBankValuesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcTranslatorSettingCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommonTemplateHelperBindingSource)).EndInit();
            this.GroupBox14.ResumeLayout(false);
            this.GroupBox14.PerformLayout();
            this.GroupBox15.ResumeLayout(false);
            this.GroupBox15.PerformLayout();
            this.GroupBox16.ResumeLayout(false);
            this.GroupBox16.PerformLayout();
            this.GroupBox17.ResumeLayout(false);
            this.GroupBox17.PerformLayout();
            this.GroupBox18.ResumeLayout(false);
            this.GroupBox18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView8)).EndInit();
            this.GroupBox19.ResumeLayout(false);
            this.GroupBox19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcRowFilterCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcMapSourceFieldCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcMapBankFieldCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcEditableSettingCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcLookupSettingCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcCalculatedFieldCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcStringManipulationCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommonTemplateHelperBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommonTemplateHelperBindingSource2)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filtersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtersBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonTemplateExcelDetailCollectionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonTemplateExcelDetailCollectionBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filteredSourceDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtersBindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filteredSourceDataBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapBankFieldsBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapBankFieldsBindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtersBindingSource4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calculatedFieldsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
