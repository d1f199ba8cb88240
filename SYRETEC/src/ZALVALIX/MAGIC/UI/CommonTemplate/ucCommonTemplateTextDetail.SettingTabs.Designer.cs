using System.Drawing;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
    {
        #region "Initialize Component - IV Tab"
        private void InitializeComponentPart3()
        {
            DataGridViewCellStyle dataGridViewCellStyle63 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle64 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle65 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle66 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle67 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle68 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle69 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle70 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle76 = new DataGridViewCellStyle();
            dataGridViewCellStyle63.BackColor = Color.Gainsboro;
            dataGridViewCellStyle63.WrapMode = DataGridViewTriState.True;
            dgvSource.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle63;
            dgvSource.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            dgvSource.AutoGenerateColumns = false;
            dgvSource.ColumnHeadersHeight = 29;
            dgvSource.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvSource.Columns.AddRange(new DataGridViewColumn[] { SequenceNumberDataGridViewTextBoxColumn, SourceFieldNameDataGridViewTextBoxColumn, SourceFieldValueDataGridViewTextBoxColumn });
            dgvSource.DataSource = mapSourceFieldsBindingSource3;
            dataGridViewCellStyle64.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle64.BackColor = SystemColors.Window;
            dataGridViewCellStyle64.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle64.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle64.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle64.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle64.WrapMode = DataGridViewTriState.True;
            dgvSource.DefaultCellStyle = dataGridViewCellStyle64;
            dgvSource.Location = new Point(5, 0);
            dgvSource.Margin = new Padding(4, 4, 4, 4);
            dgvSource.MultiSelect = false;
            dgvSource.Name = "dgvSource";
            dgvSource.ReadOnly = true;
            dgvSource.RowHeadersVisible = false;
            dgvSource.RowHeadersWidth = 51;
            dgvSource.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle65.WrapMode = DataGridViewTriState.True;
            dgvSource.RowsDefaultCellStyle = dataGridViewCellStyle65;
            dgvSource.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvSource.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSource.Size = new Size(437, 542);
            dgvSource.TabIndex = 0;
            dgvSource.DragDrop += dgvSource_DragDrop;
            dgvSource.DragOver += dgvSource_DragOver;
            dgvSource.MouseDown += dgvSource_MouseDown;
            // 
            // SequenceNumberDataGridViewTextBoxColumn
            // 
            SequenceNumberDataGridViewTextBoxColumn.DataPropertyName = "Sequence";
            SequenceNumberDataGridViewTextBoxColumn.HeaderText = "No.";
            SequenceNumberDataGridViewTextBoxColumn.Name = "SequenceNumberDataGridViewTextBoxColumn";
            SequenceNumberDataGridViewTextBoxColumn.ReadOnly = true;
            SequenceNumberDataGridViewTextBoxColumn.Width = 50;
            // 
            // SourceFieldNameDataGridViewTextBoxColumn
            // 
            SourceFieldNameDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            SourceFieldNameDataGridViewTextBoxColumn.DataPropertyName = "SourceFieldName";
            dataGridViewCellStyle66.WrapMode = DataGridViewTriState.True;
            SourceFieldNameDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle66;
            SourceFieldNameDataGridViewTextBoxColumn.FillWeight = 6.802719F;
            SourceFieldNameDataGridViewTextBoxColumn.HeaderText = "Source Field Name";
            SourceFieldNameDataGridViewTextBoxColumn.Name = "SourceFieldNameDataGridViewTextBoxColumn";
            SourceFieldNameDataGridViewTextBoxColumn.ReadOnly = true;
            SourceFieldNameDataGridViewTextBoxColumn.Width = 122;
            // 
            // SourceFieldValueDataGridViewTextBoxColumn
            // 
            SourceFieldValueDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            SourceFieldValueDataGridViewTextBoxColumn.DataPropertyName = "SourceFieldValue";
            dataGridViewCellStyle67.WrapMode = DataGridViewTriState.True;
            SourceFieldValueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle67;
            SourceFieldValueDataGridViewTextBoxColumn.FillWeight = 193.19728F;
            SourceFieldValueDataGridViewTextBoxColumn.HeaderText = "Source Field Value";
            SourceFieldValueDataGridViewTextBoxColumn.Name = "SourceFieldValueDataGridViewTextBoxColumn";
            SourceFieldValueDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // mapSourceFieldsBindingSource3
            // 
            mapSourceFieldsBindingSource3.DataMember = "MapSourceFields";
            mapSourceFieldsBindingSource3.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // tbPgTranslate
            // 
            tbPgTranslate.Controls.Add(gbxEditableSetting);
            tbPgTranslate.Controls.Add(gbxTranslatorSetting);
            tbPgTranslate.Location = new Point(4, 22);
            tbPgTranslate.Margin = new Padding(4, 4, 4, 4);
            tbPgTranslate.Name = "tbPgTranslate";
            tbPgTranslate.Size = new Size(1215, 601);
            tbPgTranslate.TabIndex = 3;
            tbPgTranslate.Text = "    Translation    ";
            tbPgTranslate.UseVisualStyleBackColor = true;
            // 
            // gbxEditableSetting
            // 
            gbxEditableSetting.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbxEditableSetting.BackColor = Color.White;
            gbxEditableSetting.Controls.Add(btnEditableSettingRowDown);
            gbxEditableSetting.Controls.Add(btnEditableSettingRowUp);
            gbxEditableSetting.Controls.Add(dgvEditable);
            gbxEditableSetting.Location = new Point(0, 307);
            gbxEditableSetting.Margin = new Padding(4, 4, 4, 4);
            gbxEditableSetting.Name = "gbxEditableSetting";
            gbxEditableSetting.Padding = new Padding(4, 4, 4, 4);
            gbxEditableSetting.Size = new Size(1200, 347);
            gbxEditableSetting.TabIndex = 1;
            gbxEditableSetting.TabStop = false;
            gbxEditableSetting.Text = "Editable Settings - Select Bank Fields which would be editable in the Preview";
            // 
            // btnEditableSettingRowDown
            // 
            btnEditableSettingRowDown.BackColor = Color.Transparent;
            btnEditableSettingRowDown.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnEditableSettingRowDown.ImageAlign = ContentAlignment.MiddleLeft;
            btnEditableSettingRowDown.Location = new Point(56, 21);
            btnEditableSettingRowDown.Margin = new Padding(4, 4, 4, 4);
            btnEditableSettingRowDown.Name = "btnEditableSettingRowDown";
            btnEditableSettingRowDown.Size = new Size(36, 33);
            btnEditableSettingRowDown.TabIndex = 1;
            btnEditableSettingRowDown.Text = "▼";
            btnEditableSettingRowDown.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnEditableSettingRowDown.UseVisualStyleBackColor = false;
            btnEditableSettingRowDown.Click += btnEditableSettingRowDown_Click;
            // 
            // btnEditableSettingRowUp
            // 
            btnEditableSettingRowUp.BackColor = Color.Transparent;
            btnEditableSettingRowUp.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnEditableSettingRowUp.ImageAlign = ContentAlignment.MiddleLeft;
            btnEditableSettingRowUp.Location = new Point(12, 21);
            btnEditableSettingRowUp.Margin = new Padding(4, 4, 4, 4);
            btnEditableSettingRowUp.Name = "btnEditableSettingRowUp";
            btnEditableSettingRowUp.Size = new Size(36, 33);
            btnEditableSettingRowUp.TabIndex = 0;
            btnEditableSettingRowUp.Text = "▲";
            btnEditableSettingRowUp.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnEditableSettingRowUp.UseVisualStyleBackColor = false;
            btnEditableSettingRowUp.Click += btnEditableSettingRowUp_Click;
            // 
            // dgvEditable
            // 
            dgvEditable.AllowUserToDeleteRows = false;
            dgvEditable.AllowUserToResizeRows = false;
            dataGridViewCellStyle68.WrapMode = DataGridViewTriState.True;
            dgvEditable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle68;
            dgvEditable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvEditable.AutoGenerateColumns = false;
            dgvEditable.ColumnHeadersHeight = 29;
            dgvEditable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvEditable.Columns.AddRange(new DataGridViewColumn[] { dgvEditableBtnDelete, dgvTranslatorEditableSettingCellBankField });
            dgvEditable.DataSource = editableSettingsBindingSource;
            dgvEditable.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvEditable.Location = new Point(8, 64);
            dgvEditable.Margin = new Padding(4, 4, 4, 4);
            dgvEditable.MultiSelect = false;
            dgvEditable.Name = "dgvEditable";
            dgvEditable.RowHeadersVisible = false;
            dgvEditable.RowHeadersWidth = 51;
            dgvEditable.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvEditable.RowTemplate.Height = 21;
            dgvEditable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvEditable.Size = new Size(1188, 228);
            dgvEditable.TabIndex = 2;
            dgvEditable.CellContentClick += dgvEditable_CellContentClick;
            dgvEditable.DataError += dgvEditable_DataError;
            // 
            // dgvEditableBtnDelete
            // 
            dgvEditableBtnDelete.HeaderText = "X";
            dgvEditableBtnDelete.MinimumWidth = 6;
            dgvEditableBtnDelete.Name = "dgvEditableBtnDelete";
            dgvEditableBtnDelete.Text = "X";
            dgvEditableBtnDelete.ToolTipText = "Delete";
            dgvEditableBtnDelete.UseColumnTextForButtonValue = true;
            dgvEditableBtnDelete.Width = 20;
            // 
            // dgvTranslatorEditableSettingCellBankField
            // 
            dgvTranslatorEditableSettingCellBankField.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvTranslatorEditableSettingCellBankField.DataPropertyName = "BankFieldName";
            dgvTranslatorEditableSettingCellBankField.HeaderText = "Bank Field";
            dgvTranslatorEditableSettingCellBankField.Name = "dgvTranslatorEditableSettingCellBankField";
            dgvTranslatorEditableSettingCellBankField.Resizable = DataGridViewTriState.True;
            dgvTranslatorEditableSettingCellBankField.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // editableSettingsBindingSource
            // 
            editableSettingsBindingSource.DataMember = "EditableSettings";
            editableSettingsBindingSource.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // gbxTranslatorSetting
            // 
            gbxTranslatorSetting.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbxTranslatorSetting.Controls.Add(btnTranslatorSettingRowUp);
            gbxTranslatorSetting.Controls.Add(btnTranslatorSettingRowDown);
            gbxTranslatorSetting.Controls.Add(dgvTranslator);
            gbxTranslatorSetting.Location = new Point(0, 0);
            gbxTranslatorSetting.Margin = new Padding(4, 4, 4, 4);
            gbxTranslatorSetting.Name = "gbxTranslatorSetting";
            gbxTranslatorSetting.Padding = new Padding(4, 4, 4, 4);
            gbxTranslatorSetting.Size = new Size(1200, 301);
            gbxTranslatorSetting.TabIndex = 0;
            gbxTranslatorSetting.TabStop = false;
            gbxTranslatorSetting.Text = "Translator Settings";
            // 
            // btnTranslatorSettingRowUp
            // 
            btnTranslatorSettingRowUp.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnTranslatorSettingRowUp.ImageAlign = ContentAlignment.MiddleLeft;
            btnTranslatorSettingRowUp.Location = new Point(13, 21);
            btnTranslatorSettingRowUp.Margin = new Padding(4, 4, 4, 4);
            btnTranslatorSettingRowUp.Name = "btnTranslatorSettingRowUp";
            btnTranslatorSettingRowUp.Size = new Size(36, 33);
            btnTranslatorSettingRowUp.TabIndex = 0;
            btnTranslatorSettingRowUp.Text = "▲";
            btnTranslatorSettingRowUp.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnTranslatorSettingRowUp.UseVisualStyleBackColor = true;
            btnTranslatorSettingRowUp.Click += btnTranslatorSettingRowUp_Click;
            // 
            // btnTranslatorSettingRowDown
            // 
            btnTranslatorSettingRowDown.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnTranslatorSettingRowDown.ImageAlign = ContentAlignment.MiddleLeft;
            btnTranslatorSettingRowDown.Location = new Point(57, 21);
            btnTranslatorSettingRowDown.Margin = new Padding(4, 4, 4, 4);
            btnTranslatorSettingRowDown.Name = "btnTranslatorSettingRowDown";
            btnTranslatorSettingRowDown.Size = new Size(36, 33);
            btnTranslatorSettingRowDown.TabIndex = 1;
            btnTranslatorSettingRowDown.Text = "▼";
            btnTranslatorSettingRowDown.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnTranslatorSettingRowDown.UseVisualStyleBackColor = true;
            btnTranslatorSettingRowDown.Click += btnTranslatorSettingRowDown_Click;
            // 
            // dgvTranslator
            // 
            dgvTranslator.AllowUserToDeleteRows = false;
            dgvTranslator.AllowUserToResizeRows = false;
            dataGridViewCellStyle69.BackColor = Color.Gainsboro;
            dgvTranslator.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle69;
            dgvTranslator.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvTranslator.AutoGenerateColumns = false;
            dgvTranslator.ColumnHeadersHeight = 29;
            dgvTranslator.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvTranslator.Columns.AddRange(new DataGridViewColumn[] { dgvTranslatorBtnDelete, dgvTranslatorSettingsCellCmbBankField, CustomerValueDataGridViewTextBoxColumn, dgvTranslatorCellCboDefaultValues, dgvTranslatorSettingsCellChkBnkValueEmpty });
            dgvTranslator.DataSource = translatorSettingsBindingSource;
            dgvTranslator.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvTranslator.Location = new Point(8, 61);
            dgvTranslator.Margin = new Padding(4, 4, 4, 4);
            dgvTranslator.MultiSelect = false;
            dgvTranslator.Name = "dgvTranslator";
            dgvTranslator.RowHeadersVisible = false;
            dgvTranslator.RowHeadersWidth = 51;
            dgvTranslator.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvTranslator.RowTemplate.Height = 21;
            dgvTranslator.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvTranslator.Size = new Size(1188, 233);
            dgvTranslator.TabIndex = 2;
            dgvTranslator.CellContentClick += dgvTranslator_CellContentClick;
            dgvTranslator.EditingControlShowing += dgvTranslator_EditingControlShowing;



            // 
            // dgvTranslatorBtnDelete
            // 
            dgvTranslatorBtnDelete.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvTranslatorBtnDelete.HeaderText = "X";
            dgvTranslatorBtnDelete.MinimumWidth = 6;
            dgvTranslatorBtnDelete.Name = "dgvTranslatorBtnDelete";
            dgvTranslatorBtnDelete.Text = "X";
            dgvTranslatorBtnDelete.ToolTipText = "Delete";
            dgvTranslatorBtnDelete.UseColumnTextForButtonValue = true;
            dgvTranslatorBtnDelete.Width = 20;
            // 
            // dgvTranslatorSettingsCellCmbBankField
            // 
            dgvTranslatorSettingsCellCmbBankField.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvTranslatorSettingsCellCmbBankField.DataPropertyName = "BankFieldName";
            dgvTranslatorSettingsCellCmbBankField.DataSource = bindingSrcTanslateBankField;
            dgvTranslatorSettingsCellCmbBankField.DisplayMember = "BankField";
            dgvTranslatorSettingsCellCmbBankField.FillWeight = 261.03897F;
            dgvTranslatorSettingsCellCmbBankField.HeaderText = "Bank Field";
            dgvTranslatorSettingsCellCmbBankField.Name = "dgvTranslatorSettingsCellCmbBankField";
            dgvTranslatorSettingsCellCmbBankField.Resizable = DataGridViewTriState.True;
            dgvTranslatorSettingsCellCmbBankField.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvTranslatorSettingsCellCmbBankField.Width = 82;
            // 
            // bindingSrcTanslateBankField
            // 
            bindingSrcTanslateBankField.DataMember = "MapBankFields";
            bindingSrcTanslateBankField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // CustomerValueDataGridViewTextBoxColumn
            // 
            CustomerValueDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            CustomerValueDataGridViewTextBoxColumn.DataPropertyName = "CustomerValue";
            CustomerValueDataGridViewTextBoxColumn.FillWeight = 2.7056265F;
            CustomerValueDataGridViewTextBoxColumn.HeaderText = "Source Value";
            CustomerValueDataGridViewTextBoxColumn.Name = "CustomerValueDataGridViewTextBoxColumn";
            CustomerValueDataGridViewTextBoxColumn.Width = 96;
            // 
            // dgvTranslatorCellCboDefaultValues
            // 
            dgvTranslatorCellCboDefaultValues.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvTranslatorCellCboDefaultValues.DataPropertyName = "BankValue";
            dgvTranslatorCellCboDefaultValues.FillWeight = 36.255405F;
            dgvTranslatorCellCboDefaultValues.HeaderText = "Bank Value";
            dgvTranslatorCellCboDefaultValues.Name = "dgvTranslatorCellCboDefaultValues";
            dgvTranslatorCellCboDefaultValues.Resizable = DataGridViewTriState.True;
            // 
            // dgvTranslatorSettingsCellChkBnkValueEmpty
            // 
            dgvTranslatorSettingsCellChkBnkValueEmpty.DataPropertyName = "BankValueEmpty";
            dgvTranslatorSettingsCellChkBnkValueEmpty.HeaderText = "Bank Value Empty";
            dgvTranslatorSettingsCellChkBnkValueEmpty.Name = "dgvTranslatorSettingsCellChkBnkValueEmpty";
            // 
            // translatorSettingsBindingSource
            // 
            translatorSettingsBindingSource.DataMember = "TranslatorSettings";
            translatorSettingsBindingSource.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // tbPgLookup
            // 
            tbPgLookup.Controls.Add(gbxLookup);            tbPgLookup.Location = new Point(4, 22);
            tbPgLookup.Margin = new Padding(4, 4, 4, 4);
            tbPgLookup.Name = "tbPgLookup";
            tbPgLookup.Size = new Size(1215, 601);
            tbPgLookup.TabIndex = 4;
            tbPgLookup.Text = "      Lookup       ";
            tbPgLookup.UseVisualStyleBackColor = true;
            // 
            // gbxLookup
            // 
            gbxLookup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbxLookup.Controls.Add(dgvLookup);
            gbxLookup.Controls.Add(btnLookupRowDown);
            gbxLookup.Controls.Add(btnLookupRowUp);
            gbxLookup.Location = new Point(0, 0);
            gbxLookup.Margin = new Padding(4, 4, 4, 4);
            gbxLookup.Name = "gbxLookup";
            gbxLookup.Padding = new Padding(4, 4, 4, 4);
            gbxLookup.Size = new Size(1215, 599);
            gbxLookup.TabIndex = 0;
            gbxLookup.TabStop = false;
            gbxLookup.Text = "Lookup";
            // 
            // dgvLookup
            // 
            dgvLookup.AllowUserToDeleteRows = false;
            dgvLookup.AllowUserToResizeRows = false;
            dataGridViewCellStyle70.BackColor = Color.Gainsboro;
            dgvLookup.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle70;
            dgvLookup.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvLookup.AutoGenerateColumns = false;
            dgvLookup.ColumnHeadersHeight = 29;
            dgvLookup.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvLookup.Columns.AddRange(new DataGridViewColumn[] { dgvLookupBtnDelete, dgvLookupCellCmbBankField, dgvLookupCellCmbSourceField, dgvLookupCellTable, dgvLookupCellCboLookupKey, dgvLookupCellCboLookupValue, dgvLookupCellTable2, dgvLookupCellCboLookupKey2, dgvLookupCellCboLookupValue2, dgvLookupCellTable3, dgvLookupCellCboLookupKey3, dgvLookupCellCboLookupValue3 });
            dgvLookup.DataSource = lookupSettingsBindingSource;
            dgvLookup.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvLookup.Location = new Point(8, 71);
            dgvLookup.Margin = new Padding(4, 4, 4, 4);
            dgvLookup.MultiSelect = false;
            dgvLookup.Name = "dgvLookup";
            dgvLookup.RowHeadersVisible = false;
            dgvLookup.RowHeadersWidth = 51;
            dgvLookup.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvLookup.RowTemplate.Height = 21;
            dgvLookup.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvLookup.Size = new Size(1199, 520);
            dgvLookup.TabIndex = 2;
            dgvLookup.CellContentClick += dgvLookup_CellContentClick;
            dgvLookup.EditingControlShowing += dgvLookup_EditingControlShowing;
            //
            // dgvLookupBtnDelete
            // 
            dgvLookupBtnDelete.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvLookupBtnDelete.HeaderText = "X";
            dgvLookupBtnDelete.MinimumWidth = 6;
            dgvLookupBtnDelete.Name = "dgvLookupBtnDelete";
            dgvLookupBtnDelete.Text = "X";
            dgvLookupBtnDelete.ToolTipText = "Delete";
            dgvLookupBtnDelete.UseColumnTextForButtonValue = true;
            dgvLookupBtnDelete.Width = 20;
            // 
            // dgvLookupCellCmbBankField
            // 
            dgvLookupCellCmbBankField.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvLookupCellCmbBankField.DataPropertyName = "BankFieldName";
            dgvLookupCellCmbBankField.DataSource = bindingSrcLookupBankField;
            dgvLookupCellCmbBankField.DisplayMember = "BankField";
            dgvLookupCellCmbBankField.HeaderText = "Bank Field";
            dgvLookupCellCmbBankField.Name = "dgvLookupCellCmbBankField";
            dgvLookupCellCmbBankField.Resizable = DataGridViewTriState.True;
            dgvLookupCellCmbBankField.SortMode = DataGridViewColumnSortMode.Automatic;
            //bindingSrcLookupBankField
            bindingSrcLookupBankField.DataMember = "MapBankFields";
            bindingSrcLookupBankField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // dgvLookupCellCmbSourceField
            // 
            dgvLookupCellCmbSourceField.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvLookupCellCmbSourceField.DataPropertyName = "SourceFieldName";
            dgvLookupCellCmbSourceField.DataSource = bindingSrcLookupSourceField;
            dgvLookupCellCmbSourceField.DisplayMember = "SourceFieldName";
            dgvLookupCellCmbSourceField.HeaderText = "Source Field";
            dgvLookupCellCmbSourceField.Name = "dgvLookupCellCmbSourceField";
            dgvLookupCellCmbSourceField.Resizable = DataGridViewTriState.True;
            // bindingSrcLookupSourceField
            bindingSrcLookupSourceField.DataMember = "MapSourceFields";
            bindingSrcLookupSourceField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // dgvLookupCellTable
            // 
            dgvLookupCellTable.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvLookupCellTable.DataPropertyName = "TableName";
            dgvLookupCellTable.HeaderText = "Table";
            dgvLookupCellTable.Name = "dgvLookupCellTable";
            dgvLookupCellTable.Resizable = DataGridViewTriState.True;
            dgvLookupCellTable.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dgvLookupCellCboLookupKey
            // 
            dgvLookupCellCboLookupKey.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvLookupCellCboLookupKey.DataPropertyName = "LookupKey";
            dgvLookupCellCboLookupKey.HeaderText = "Lookup Key";
            dgvLookupCellCboLookupKey.Name = "dgvLookupCellCboLookupKey";
            dgvLookupCellCboLookupKey.Resizable = DataGridViewTriState.True;
            dgvLookupCellCboLookupKey.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dgvLookupCellCboLookupValue
            // 
            dgvLookupCellCboLookupValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvLookupCellCboLookupValue.DataPropertyName = "LookupValue";
            dgvLookupCellCboLookupValue.HeaderText = "Lookup Value";
            dgvLookupCellCboLookupValue.Name = "dgvLookupCellCboLookupValue";
            dgvLookupCellCboLookupValue.Resizable = DataGridViewTriState.True;
            dgvLookupCellCboLookupValue.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dgvLookupCellTable2
            // 
            dgvLookupCellTable2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvLookupCellTable2.DataPropertyName = "TableName2";
            dgvLookupCellTable2.HeaderText = "Table2";
            dgvLookupCellTable2.Name = "dgvLookupCellTable2";
            dgvLookupCellTable2.Resizable = DataGridViewTriState.True;
            dgvLookupCellTable2.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dgvLookupCellCboLookupKey2
            // 
            dgvLookupCellCboLookupKey2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvLookupCellCboLookupKey2.DataPropertyName = "LookupKey2";
            dgvLookupCellCboLookupKey2.HeaderText = "Lookup Key2";
            dgvLookupCellCboLookupKey2.Name = "dgvLookupCellCboLookupKey2";
            dgvLookupCellCboLookupKey2.Resizable = DataGridViewTriState.True;
            dgvLookupCellCboLookupKey2.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dgvLookupCellCboLookupValue2
            // 
            dgvLookupCellCboLookupValue2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvLookupCellCboLookupValue2.DataPropertyName = "LookupValue2";
            dgvLookupCellCboLookupValue2.HeaderText = "Lookup Value2";
            dgvLookupCellCboLookupValue2.Name = "dgvLookupCellCboLookupValue2";
            dgvLookupCellCboLookupValue2.Resizable = DataGridViewTriState.True;
            dgvLookupCellCboLookupValue2.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dgvLookupCellTable3
            // 
            dgvLookupCellTable3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvLookupCellTable3.DataPropertyName = "TableName3";
            dgvLookupCellTable3.HeaderText = "Table3";
            dgvLookupCellTable3.Name = "dgvLookupCellTable3";
            dgvLookupCellTable3.Resizable = DataGridViewTriState.True;
            dgvLookupCellTable3.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dgvLookupCellCboLookupKey3
            dgvLookupCellCboLookupKey3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvLookupCellCboLookupKey3.DataPropertyName = "LookupKey3";
            dgvLookupCellCboLookupKey3.HeaderText = "LookupKey3";
            dgvLookupCellCboLookupKey3.Name = "dgvLookupCellCboLookupKey3";
            dgvLookupCellCboLookupKey3.Resizable = DataGridViewTriState.True;
            dgvLookupCellCboLookupKey3.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dgvLookupCellCboLookupValue3
            dgvLookupCellCboLookupValue3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvLookupCellCboLookupValue3.DataPropertyName = "LookupValue3";
            dgvLookupCellCboLookupValue3.HeaderText = "Lookup Value3";
            dgvLookupCellCboLookupValue3.Name = "dgvLookupCellCboLookupValue3";
            dgvLookupCellCboLookupValue3.Resizable = DataGridViewTriState.True;
            dgvLookupCellCboLookupValue3.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // lookupSettingsBindingSource
            // 
            lookupSettingsBindingSource.DataMember = "LookupSettings";
            lookupSettingsBindingSource.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // btnLookupRowDown
            // 
            btnLookupRowDown.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnLookupRowDown.ImageAlign = ContentAlignment.MiddleLeft;
            btnLookupRowDown.Location = new Point(53, 30);
            btnLookupRowDown.Margin = new Padding(4, 4, 4, 4);
            btnLookupRowDown.Name = "btnLookupRowDown";
            btnLookupRowDown.Size = new Size(36, 33);
            btnLookupRowDown.TabIndex = 1;
            btnLookupRowDown.Text = "▼";
            btnLookupRowDown.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnLookupRowDown.UseVisualStyleBackColor = true;
            btnLookupRowDown.Click += btnLookupRowDown_Click;
            // 
            // btnLookupRowUp
            // 
            btnLookupRowUp.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnLookupRowUp.ImageAlign = ContentAlignment.MiddleLeft;
            btnLookupRowUp.Location = new Point(13, 30);
            btnLookupRowUp.Margin = new Padding(4, 4, 4, 4);
            btnLookupRowUp.Name = "btnLookupRowUp";
            btnLookupRowUp.Size = new Size(36, 33);
            btnLookupRowUp.TabIndex = 0;
            btnLookupRowUp.Text = "▲";
            btnLookupRowUp.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnLookupRowUp.UseVisualStyleBackColor = true;
            btnLookupRowUp.Click += btnLookupRowUp_Click;
            // 
            // tbPgCalculatedValues
            // 
            tbPgCalculatedValues.Controls.Add(gbxCalculatedValues);            tbPgCalculatedValues.Location = new Point(4, 22);
            tbPgCalculatedValues.Margin = new Padding(4, 4, 4, 4);
            tbPgCalculatedValues.Name = "tbPgCalculatedValues";
            tbPgCalculatedValues.Size = new Size(1215, 601);
            tbPgCalculatedValues.TabIndex = 5;
            tbPgCalculatedValues.Text = "    Calculation    ";
            tbPgCalculatedValues.UseVisualStyleBackColor = true;
            // 
            // gbxCalculatedValues
            // 
            gbxCalculatedValues.Controls.Add(btnCalculatedFieldsRowDown);
            gbxCalculatedValues.Controls.Add(btnCalculatedFieldsRowUp);
            gbxCalculatedValues.Controls.Add(dgvCalculated);
            gbxCalculatedValues.Dock = DockStyle.Fill;
            gbxCalculatedValues.Location = new Point(0, 0);
            gbxCalculatedValues.Margin = new Padding(4, 4, 4, 4);
            gbxCalculatedValues.Name = "gbxCalculatedValues";
            gbxCalculatedValues.Padding = new Padding(4, 4, 4, 4);
            gbxCalculatedValues.Size = new Size(1215, 601);
            gbxCalculatedValues.TabIndex = 0;
            gbxCalculatedValues.TabStop = false;
            gbxCalculatedValues.Text = "Calculation Fields";
            // 
            // btnCalculatedFieldsRowDown
            // 
            btnCalculatedFieldsRowDown.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCalculatedFieldsRowDown.ImageAlign = ContentAlignment.MiddleLeft;
            btnCalculatedFieldsRowDown.Location = new Point(53, 30);
            btnCalculatedFieldsRowDown.Margin = new Padding(4, 4, 4, 4);
            btnCalculatedFieldsRowDown.Name = "btnCalculatedFieldsRowDown";
            btnCalculatedFieldsRowDown.Size = new Size(36, 33);
            btnCalculatedFieldsRowDown.TabIndex = 1;
            btnCalculatedFieldsRowDown.Text = "▼";
            btnCalculatedFieldsRowDown.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnCalculatedFieldsRowDown.UseVisualStyleBackColor = true;
            btnCalculatedFieldsRowDown.Click += btnCalculatedFieldsRowDown_Click;
            // 
            // btnCalculatedFieldsRowUp
            // 
            btnCalculatedFieldsRowUp.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCalculatedFieldsRowUp.ImageAlign = ContentAlignment.MiddleLeft;
            btnCalculatedFieldsRowUp.Location = new Point(13, 30);
            btnCalculatedFieldsRowUp.Margin = new Padding(4, 4, 4, 4);
            btnCalculatedFieldsRowUp.Name = "btnCalculatedFieldsRowUp";
            btnCalculatedFieldsRowUp.Size = new Size(36, 33);
            btnCalculatedFieldsRowUp.TabIndex = 0;
            btnCalculatedFieldsRowUp.Text = "▲";
            btnCalculatedFieldsRowUp.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnCalculatedFieldsRowUp.UseVisualStyleBackColor = true;
            btnCalculatedFieldsRowUp.Click += btnCalculatedFieldsRowUp_Click;
            // 
            // dgvCalculated
            //             
            dgvCalculated.AllowUserToDeleteRows = false;
            dgvCalculated.AllowUserToResizeRows = false;
            dataGridViewCellStyle76.BackColor = Color.Gainsboro;
            dgvCalculated.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle76;
            dgvCalculated.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvCalculated.AutoGenerateColumns = false;
            dgvCalculated.ColumnHeadersHeight = 29;
            dgvCalculated.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvCalculated.Columns.AddRange(new DataGridViewColumn[] { dgvCalculatedBtnDelete, dgvCalculatedFieldsCellCmbBankField, dgvCalculatedFieldsOperand1, dgvCalculatedFieldsCellOperator1, dgvCalculatedFieldsOperand2, dgvCalculatedFieldsCellOperator2, dgvCalculatedFieldsOperand3 });
            dgvCalculated.DataSource = calculatedFieldsBindingSource1;
            dgvCalculated.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvCalculated.Location = new Point(8, 71);
            dgvCalculated.Margin = new Padding(4, 4, 4, 4);
            dgvCalculated.MultiSelect = false;
            dgvCalculated.Name = "dgvCalculated";
            dgvCalculated.RowHeadersVisible = false;
            dgvCalculated.RowHeadersWidth = 51;
            dgvCalculated.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvCalculated.RowTemplate.Height = 21;
            dgvCalculated.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvCalculated.Size = new Size(1203, 505);
            dgvCalculated.TabIndex = 2;
            dgvCalculated.CellContentClick += dgvCalculated_CellContentClick;
            // 
            // dgvCalculatedBtnDelete
            // 
            dgvCalculatedBtnDelete.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvCalculatedBtnDelete.HeaderText = "X";
            dgvCalculatedBtnDelete.MinimumWidth = 6;
            dgvCalculatedBtnDelete.Name = "dgvCalculatedBtnDelete";
            dgvCalculatedBtnDelete.Text = "X";
            dgvCalculatedBtnDelete.ToolTipText = "Delete";
            dgvCalculatedBtnDelete.UseColumnTextForButtonValue = true;
            dgvCalculatedBtnDelete.Width = 20;
            // 
            // dgvCalculatedFieldsCellCmbBankField
            // 
            dgvCalculatedFieldsCellCmbBankField.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvCalculatedFieldsCellCmbBankField.DataPropertyName = "BankFieldName";
            dgvCalculatedFieldsCellCmbBankField.DataSource = bindingSrcCalculatedFieldsBankField;
            dgvCalculatedFieldsCellCmbBankField.DisplayMember = "BankField";
            dgvCalculatedFieldsCellCmbBankField.HeaderText = "Bank Field";
            dgvCalculatedFieldsCellCmbBankField.Name = "dgvCalculatedFieldsCellCmbBankField";
            dgvCalculatedFieldsCellCmbBankField.Resizable = DataGridViewTriState.True;
            dgvCalculatedFieldsCellCmbBankField.SortMode = DataGridViewColumnSortMode.Automatic;
            bindingSrcCalculatedFieldsBankField.DataMember = "MapBankFields";
            bindingSrcCalculatedFieldsBankField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // dgvCalculatedFieldsOperand1
            // 
            dgvCalculatedFieldsOperand1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvCalculatedFieldsOperand1.DataPropertyName = "Operand1";
            dgvCalculatedFieldsOperand1.DataSource = bindingSrcOperand1SourceField;
            dgvCalculatedFieldsOperand1.DisplayMember = "SourceFieldName";
            dgvCalculatedFieldsOperand1.HeaderText = "Operand1";
            dgvCalculatedFieldsOperand1.Name = "dgvCalculatedFieldsOperand1";
            dgvCalculatedFieldsOperand1.Resizable = DataGridViewTriState.True;
            dgvCalculatedFieldsOperand1.SortMode = DataGridViewColumnSortMode.Automatic;
            bindingSrcOperand1SourceField.DataMember = "MapSourceFields";
            bindingSrcOperand1SourceField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // dgvCalculatedFieldsCellOperator1
            // 
            dgvCalculatedFieldsCellOperator1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvCalculatedFieldsCellOperator1.DataPropertyName = "Operator1";
            dgvCalculatedFieldsCellOperator1.HeaderText = "Operator1";
            dgvCalculatedFieldsCellOperator1.Name = "dgvCalculatedFieldsCellOperator1";
            dgvCalculatedFieldsCellOperator1.Resizable = DataGridViewTriState.True;
            dgvCalculatedFieldsCellOperator1.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dgvCalculatedFieldsOperand2
            // 
            dgvCalculatedFieldsOperand2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvCalculatedFieldsOperand2.DataPropertyName = "Operand2";
            dgvCalculatedFieldsOperand2.DataSource = bindingSrcOperand2SourceField;
            dgvCalculatedFieldsOperand2.DisplayMember = "SourceFieldName";
            dgvCalculatedFieldsOperand2.HeaderText = "Operand2";
            dgvCalculatedFieldsOperand2.Name = "dgvCalculatedFieldsOperand2";
            dgvCalculatedFieldsOperand2.Resizable = DataGridViewTriState.True;
            dgvCalculatedFieldsOperand2.SortMode = DataGridViewColumnSortMode.Automatic;
            // bindingSrcOperand2SourceField
            bindingSrcOperand2SourceField.DataMember = "MapSourceFields";
            bindingSrcOperand2SourceField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // dgvCalculatedFieldsCellOperator2
            // 
            dgvCalculatedFieldsCellOperator2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgvCalculatedFieldsCellOperator2.DataPropertyName = "Operator2";
            dgvCalculatedFieldsCellOperator2.HeaderText = "Operator2";
            dgvCalculatedFieldsCellOperator2.Name = "dgvCalculatedFieldsCellOperator2";
            dgvCalculatedFieldsCellOperator2.Resizable = DataGridViewTriState.True;
            dgvCalculatedFieldsCellOperator2.SortMode = DataGridViewColumnSortMode.Automatic;
            //  dgvCalculatedFieldsOperand3
            dgvCalculatedFieldsOperand3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvCalculatedFieldsOperand3.DataPropertyName = "Operand3";
            dgvCalculatedFieldsOperand3.DataSource = bindingSrcOperand3SourceField;
            dgvCalculatedFieldsOperand3.DisplayMember = "SourceFieldName";
            dgvCalculatedFieldsOperand3.HeaderText = "Operand3";
            dgvCalculatedFieldsOperand3.Name = "dgvCalculatedFieldsOperand3";
            dgvCalculatedFieldsOperand3.Resizable = DataGridViewTriState.True;
            dgvCalculatedFieldsOperand3.SortMode = DataGridViewColumnSortMode.Automatic;
            bindingSrcOperand3SourceField.DataMember = "MapSourceFields";
            bindingSrcOperand3SourceField.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // calculatedFieldsBindingSource1
            // 
            calculatedFieldsBindingSource1.DataMember = "CalculatedFields";
            calculatedFieldsBindingSource1.DataSource = bindingSrcCommonTemplateTextDetailCollection;
            // 
            // tbPgStringManipulation
            // 
            tbPgStringManipulation.Controls.Add(gbxStringManipulation);            tbPgStringManipulation.Location = new Point(4, 22);
            tbPgStringManipulation.Margin = new Padding(4, 4, 4, 4);
            tbPgStringManipulation.Name = "tbPgStringManipulation";
            tbPgStringManipulation.Size = new Size(1215, 601);
            tbPgStringManipulation.TabIndex = 6;
            tbPgStringManipulation.Text = "String Manipulation";
            tbPgStringManipulation.UseVisualStyleBackColor = true;
            // 
            // gbxStringManipulation
            // 
            gbxStringManipulation.Controls.Add(btnStringManipulationRowDown);
            gbxStringManipulation.Controls.Add(btnStringManipulationRowUp);
            gbxStringManipulation.Controls.Add(dgvStringManipulation);
            gbxStringManipulation.Dock = DockStyle.Fill;
            gbxStringManipulation.Location = new Point(0, 0);
            gbxStringManipulation.Margin = new Padding(4, 4, 4, 4);
            gbxStringManipulation.Name = "gbxStringManipulation";
            gbxStringManipulation.Padding = new Padding(4, 4, 4, 4);
            gbxStringManipulation.Size = new Size(1215, 601);
            gbxStringManipulation.TabIndex = 0;
            gbxStringManipulation.TabStop = false;
            gbxStringManipulation.Text = "String Manipulation";
            // 
            // btnStringManipulationRowDown
            // 
            btnStringManipulationRowDown.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnStringManipulationRowDown.ImageAlign = ContentAlignment.MiddleLeft;
            btnStringManipulationRowDown.Location = new Point(53, 30);
            btnStringManipulationRowDown.Margin = new Padding(4, 4, 4, 4);
            btnStringManipulationRowDown.Name = "btnStringManipulationRowDown";
            btnStringManipulationRowDown.Size = new Size(36, 33);
            btnStringManipulationRowDown.TabIndex = 1;
            btnStringManipulationRowDown.Text = "▼";
            btnStringManipulationRowDown.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnStringManipulationRowDown.UseVisualStyleBackColor = true;
            btnStringManipulationRowDown.Click += btnStringManipulationRowDown_Click;
            // 
            // btnStringManipulationRowUp
            // 
            btnStringManipulationRowUp.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnStringManipulationRowUp.ImageAlign = ContentAlignment.MiddleLeft;
            btnStringManipulationRowUp.Location = new Point(13, 30);
            btnStringManipulationRowUp.Margin = new Padding(4, 4, 4, 4);
            btnStringManipulationRowUp.Name = "btnStringManipulationRowUp";
            btnStringManipulationRowUp.Size = new Size(36, 33);
            btnStringManipulationRowUp.TabIndex = 0;
            btnStringManipulationRowUp.Text = "▲";
            btnStringManipulationRowUp.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnStringManipulationRowUp.UseVisualStyleBackColor = true;
            btnStringManipulationRowUp.Click += btnStringManipulationRowUp_Click;
            // 
            // dgvStringManipulation
            // 
            dgvStringManipulation.AllowUserToDeleteRows = false;
            dgvStringManipulation.AllowUserToResizeRows = false;
            dgvStringManipulation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvStringManipulation.AutoGenerateColumns = false;
            dgvStringManipulation.ColumnHeadersHeight = 29;
            dgvStringManipulation.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvStringManipulation.Columns.AddRange(new DataGridViewColumn[] { dgvStringManipulationBtnDelete, dgvStringManipulationCellCmbBankField, dgvStringManipulationCellStringFunction, startingPositionDataGridViewTextBoxColumn, numberOfCharactersDataGridViewTextBoxColumn });
            dgvStringManipulation.DataSource = stringManipulationsBindingSource;
            dgvStringManipulation.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvStringManipulation.Location = new Point(8, 71);
            dgvStringManipulation.Margin = new Padding(4, 4, 4, 4);
            dgvStringManipulation.MultiSelect = false;
            dgvStringManipulation.Name = "dgvStringManipulation";
            dgvStringManipulation.RowHeadersVisible = false;
            dgvStringManipulation.RowHeadersWidth = 51;
            dgvStringManipulation.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvStringManipulation.RowTemplate.Height = 21;
            dgvStringManipulation.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvStringManipulation.Size = new Size(1203, 502);
            dgvStringManipulation.TabIndex = 2;
            dgvStringManipulation.CellContentClick += dgvStringManipulation_CellContentClick;
            dgvStringManipulation.CellLeave += dgvStringManipulation_CellLeave;
            dgvStringManipulation.DataError += dgvStringManipulation_DataError;
            // 
            // dgvStringManipulationBtnDelete
            // 
            dgvStringManipulationBtnDelete.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        }
        #endregion
    }
}
