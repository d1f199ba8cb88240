namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate {
  public partial class ucCommonTemplateExcelDetail : ucCommonTemplateExcelBase {
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle c = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle e = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle g = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle m = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle o = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle s = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle x = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle y = new System.Windows.Forms.DataGridViewCellStyle();
      TabPage3 = new System.Windows.Forms.TabPage();
      pnlMapBottom = new System.Windows.Forms.Panel();
      btnClearAll = new System.Windows.Forms.Button();
      btnClear = new System.Windows.Forms.Button();
      dgvBank = new System.Windows.Forms.DataGridView();
      dgvBankBankFieldNameText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      dgvBankMappedFieldsText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      dgvBankMappedValuesText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      dgvBankBankSampleValueText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      MapSeparator = new System.Windows.Forms.DataGridViewTextBoxColumn();
      CarriageReturn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      bsMapBankCollection = new System.Windows.Forms.BindingSource(components);
      bsDetailCollection = new System.Windows.Forms.BindingSource(components);
      // Set before the binding sources that take their lists from its items, which look up their
      // DataMember among its item's properties (Mono does so at once).
      bsDetailCollection.DataSource = typeof(SYRETEC.ZALVALIX.MAGIC.CommonTemplate.CommonTemplateExcelDetail);
      dgvSource = new System.Windows.Forms.DataGridView();
      Sequence = new System.Windows.Forms.DataGridViewTextBoxColumn();
      dgvSourceSourceFieldNameText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      dgvSourceSourceFieldValueText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      bsMapSourceCollection = new System.Windows.Forms.BindingSource(components);
      sequenceDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      sourceFieldNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      sourceFieldValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      bankFieldExtDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      mappedFieldsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      mappedValuesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      bankSampleValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      mapSeparatorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      carriageReturnDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      dgvSampleData = new System.Windows.Forms.DataGridView();
      GroupBox6 = new System.Windows.Forms.GroupBox();
      txtSource = new System.Windows.Forms.TextBox();
      FieldSettingGroupBox = new System.Windows.Forms.GroupBox();
      btnRetrieve = new System.Windows.Forms.Button();
      chkHeaderAsFieldName = new System.Windows.Forms.CheckBox();
      txtHeaderAtRow = new NumberBox();
      txtTransactionStartRow = new NumberBox();
      Label18 = new System.Windows.Forms.Label();
      Label19 = new System.Windows.Forms.Label();
      Label7 = new System.Windows.Forms.Label();
      ExcelSettingGroupBox = new System.Windows.Forms.GroupBox();
      Label3 = new System.Windows.Forms.Label();
      txtEndCol = new System.Windows.Forms.TextBox();
      txtStartCol = new System.Windows.Forms.TextBox();
      txtSampleRowNo = new NumberBox();
      Label8 = new System.Windows.Forms.Label();
      Label9 = new System.Windows.Forms.Label();
      cboWorksheet = new System.Windows.Forms.ComboBox();
      bsWorksheetCollection = new System.Windows.Forms.BindingSource(components);
      Label17 = new System.Windows.Forms.Label();
      btnBrowse = new System.Windows.Forms.Button();
      dgvEditable = new System.Windows.Forms.DataGridView();
      dgvEditablebtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
      dgvEditableBankFieldNameCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      bsEditableBankField = new System.Windows.Forms.BindingSource(components);
      bsEditableCollection = new System.Windows.Forms.BindingSource(components);
      btnUpTranslator = new System.Windows.Forms.Button();
      TranslationGroupBox = new System.Windows.Forms.GroupBox();
      btnDownTranslator = new System.Windows.Forms.Button();
      dgvTranslator = new System.Windows.Forms.DataGridView();
      dgvTranslatorbtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
      dgvTranslatorBankFieldNameCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      bsTranslateBankField = new System.Windows.Forms.BindingSource(components);
      dgvTranslatorCustomerValueText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      dgvTranslatorCellBankValueEditCbo = new DataGridViewEditableComboBoxColumn();
      BankValueEmpty = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      bsTranslatorCollection = new System.Windows.Forms.BindingSource(components);
      btnUpEditable = new System.Windows.Forms.Button();
      TabPage4 = new System.Windows.Forms.TabPage();
      EditableGroupBox = new System.Windows.Forms.GroupBox();
      btnDownEditable = new System.Windows.Forms.Button();
      btnDownStrManip = new System.Windows.Forms.Button();
      StringManipulationGroupBox = new System.Windows.Forms.GroupBox();
      btnUpStrManip = new System.Windows.Forms.Button();
      dgvStrManip = new System.Windows.Forms.DataGridView();
      dgvStrManipbtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
      dgvStrManipBankFieldNameCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      bsStrManipBankField = new System.Windows.Forms.BindingSource(components);
      dgvStrManipFunctionNameCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      dgvStrManipStartPositionText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      dgvStrManipNoOfCharactersText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      bsStrManipCollection = new System.Windows.Forms.BindingSource(components);
      TabPage7 = new System.Windows.Forms.TabPage();
      txtTemplateName = new System.Windows.Forms.TextBox();
      cboOutputTemplate = new System.Windows.Forms.ComboBox();
      bsOutputTemplate = new System.Windows.Forms.BindingSource(components);
      Label2 = new System.Windows.Forms.Label();
      pnlFill = new System.Windows.Forms.Panel();
      tabDetail = new System.Windows.Forms.TabControl();
      TabPage2 = new System.Windows.Forms.TabPage();
      pnlSetupBottom = new System.Windows.Forms.Panel();
      RecordTypeIndicatorGroupBox = new System.Windows.Forms.GroupBox();
      Label32 = new System.Windows.Forms.Label();
      Label4 = new System.Windows.Forms.Label();
      IIndicatorTextBox = new System.Windows.Forms.TextBox();
      IColumnTextBox = new System.Windows.Forms.TextBox();
      WIndicatorTextBox = new System.Windows.Forms.TextBox();
      PIndicatorTextBox = new System.Windows.Forms.TextBox();
      PColumnTextBox = new System.Windows.Forms.TextBox();
      Label31 = new System.Windows.Forms.Label();
      Label6 = new System.Windows.Forms.Label();
      Label5 = new System.Windows.Forms.Label();
      WColumnTextBox = new System.Windows.Forms.TextBox();
      grpDetailFilterSettings = new System.Windows.Forms.GroupBox();
      btnFilterUp = new System.Windows.Forms.Button();
      dgvFilter = new System.Windows.Forms.DataGridView();
      dgvFilterbtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
      dgvFilterFilterFieldCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      bsFilterFieldCollection = new System.Windows.Forms.BindingSource(components);
      dgvFilterCellFilterTypeComboBox = new System.Windows.Forms.DataGridViewComboBoxColumn();
      dgvFilterFilterOperatorCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      dgvFilterFilterValueText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      bsRowFilterCollection = new System.Windows.Forms.BindingSource(components);
      btnFilterDown = new System.Windows.Forms.Button();
      rdoFilterOR = new System.Windows.Forms.RadioButton();
      rdoFilterAND = new System.Windows.Forms.RadioButton();
      GroupBox9 = new System.Windows.Forms.GroupBox();
      rdoCents = new System.Windows.Forms.RadioButton();
      rdoDollars = new System.Windows.Forms.RadioButton();
      grpDetailAdviceSettings = new System.Windows.Forms.GroupBox();
      txtAdviceDelimiter = new System.Windows.Forms.TextBox();
      txtAdviceChar = new System.Windows.Forms.TextBox();
      Label23 = new System.Windows.Forms.Label();
      Label22 = new System.Windows.Forms.Label();
      rdoAdviceDelimited = new System.Windows.Forms.RadioButton();
      rdoAdviceAftEveryChar = new System.Windows.Forms.RadioButton();
      rdoAdviceForEveryRow = new System.Windows.Forms.RadioButton();
      GroupBox10 = new System.Windows.Forms.GroupBox();
      cboRef3 = new System.Windows.Forms.ComboBox();
      cboRef2 = new System.Windows.Forms.ComboBox();
      cboRef1 = new System.Windows.Forms.ComboBox();
      Label16 = new System.Windows.Forms.Label();
      Label15 = new System.Windows.Forms.Label();
      Label14 = new System.Windows.Forms.Label();
      GroupBox7 = new System.Windows.Forms.GroupBox();
      chkZerosInDate = new System.Windows.Forms.CheckBox();
      cboDateType = new System.Windows.Forms.ComboBox();
      cboDateSep = new System.Windows.Forms.ComboBox();
      Label10 = new System.Windows.Forms.Label();
      Label11 = new System.Windows.Forms.Label();
      GroupBox8 = new System.Windows.Forms.GroupBox();
      cboThousandSep = new System.Windows.Forms.ComboBox();
      cboDecimalSep = new System.Windows.Forms.ComboBox();
      Label13 = new System.Windows.Forms.Label();
      Label12 = new System.Windows.Forms.Label();
      pnlSetup = new System.Windows.Forms.Panel();
      TabPage5 = new System.Windows.Forms.TabPage();
      LookupGroupBox = new System.Windows.Forms.GroupBox();
      dgvLookup = new System.Windows.Forms.DataGridView();
      dgvLookupbtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
      dgvLookupBankFieldNameCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      bsLookupBankField = new System.Windows.Forms.BindingSource(components);
      dgvLookupSourceFieldNameCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      bsLookupSourceField = new System.Windows.Forms.BindingSource(components);
      dgvLookupTableNameCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      dgvLookupLookupKeyCombo = new DataGridViewEditableComboBoxColumn();
      dgvLookupLookupValueCombo = new DataGridViewEditableComboBoxColumn();
      dgvLookupTableNameCombo2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      dgvLookupLookupKeyCombo2 = new DataGridViewEditableComboBoxColumn();
      dgvLookupLookupValueCombo2 = new DataGridViewEditableComboBoxColumn();
      dgvLookupTableNameCombo3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      dgvLookupLookupKeyCombo3 = new DataGridViewEditableComboBoxColumn();
      dgvLookupLookupValueCombo3 = new DataGridViewEditableComboBoxColumn();
      bsLookupCollection = new System.Windows.Forms.BindingSource(components);
      btnLookupDown = new System.Windows.Forms.Button();
      btnLookupUp = new System.Windows.Forms.Button();
      TabPage6 = new System.Windows.Forms.TabPage();
      CalculationGroupBox = new System.Windows.Forms.GroupBox();
      btnDownCalc = new System.Windows.Forms.Button();
      btnUpCalc = new System.Windows.Forms.Button();
      dgvCalc = new System.Windows.Forms.DataGridView();
      dgvCalcbtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
      dgvCalcBankFieldNameCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      bsCalcBankField = new System.Windows.Forms.BindingSource(components);
      dgvCalcOperand1Combo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      bsCalOperand1SourceField = new System.Windows.Forms.BindingSource(components);
      dgvCalOperator1Combo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      dgvCalcOperand2Combo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      bsCalcOperand2SourceField = new System.Windows.Forms.BindingSource(components);
      dgvCalcOperator2Combo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      dgvCalcOperand3Combo = new System.Windows.Forms.DataGridViewComboBoxColumn();
      bsCalcOperand3SourceField = new System.Windows.Forms.BindingSource(components);
      bsCalcCollection = new System.Windows.Forms.BindingSource(components);
      bsRefField3Collection = new System.Windows.Forms.BindingSource(components);
      bsRefField2Collection = new System.Windows.Forms.BindingSource(components);
      bsRefField1Collection = new System.Windows.Forms.BindingSource(components);
      Label1 = new System.Windows.Forms.Label();
      GroupBox1 = new System.Windows.Forms.GroupBox();
      chkEnable = new System.Windows.Forms.CheckBox();
      pnlTop = new System.Windows.Forms.Panel();
      btnPreview = new System.Windows.Forms.Button();
      btnCancel = new System.Windows.Forms.Button();
      btnSave = new System.Windows.Forms.Button();
      pnlBottom = new System.Windows.Forms.Panel();
      btnEdit = new System.Windows.Forms.Button();
      btnSaveAsDraft = new System.Windows.Forms.Button();
      OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      ErrorProvider1 = new SYRETEC.ZALVALIX.MAGIC.Common.ErrorProviderFixed(components);
      TabPage3.SuspendLayout();
      pnlMapBottom.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)dgvBank).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsMapBankCollection).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsDetailCollection).BeginInit();
      ((System.ComponentModel.ISupportInitialize)dgvSource).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsMapSourceCollection).BeginInit();
      ((System.ComponentModel.ISupportInitialize)dgvSampleData).BeginInit();
      GroupBox6.SuspendLayout();
      FieldSettingGroupBox.SuspendLayout();
      ExcelSettingGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)bsWorksheetCollection).BeginInit();
      ((System.ComponentModel.ISupportInitialize)dgvEditable).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsEditableBankField).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsEditableCollection).BeginInit();
      TranslationGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)dgvTranslator).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsTranslateBankField).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsTranslatorCollection).BeginInit();
      TabPage4.SuspendLayout();
      EditableGroupBox.SuspendLayout();
      StringManipulationGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)dgvStrManip).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsStrManipBankField).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsStrManipCollection).BeginInit();
      TabPage7.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)bsOutputTemplate).BeginInit();
      pnlFill.SuspendLayout();
      tabDetail.SuspendLayout();
      TabPage2.SuspendLayout();
      pnlSetupBottom.SuspendLayout();
      RecordTypeIndicatorGroupBox.SuspendLayout();
      grpDetailFilterSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)dgvFilter).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsFilterFieldCollection).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsRowFilterCollection).BeginInit();
      GroupBox9.SuspendLayout();
      grpDetailAdviceSettings.SuspendLayout();
      GroupBox10.SuspendLayout();
      GroupBox7.SuspendLayout();
      GroupBox8.SuspendLayout();
      TabPage5.SuspendLayout();
      LookupGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)dgvLookup).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsLookupBankField).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsLookupSourceField).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsLookupCollection).BeginInit();
      TabPage6.SuspendLayout();
      CalculationGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)dgvCalc).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsCalcBankField).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsCalOperand1SourceField).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsCalcOperand2SourceField).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsCalcOperand3SourceField).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsCalcCollection).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsRefField3Collection).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsRefField2Collection).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bsRefField1Collection).BeginInit();
      GroupBox1.SuspendLayout();
      pnlTop.SuspendLayout();
      pnlBottom.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)ErrorProvider1).BeginInit();
      SuspendLayout();
      //
      // TabPage3
      //
      TabPage3.Controls.Add(pnlMapBottom);
      TabPage3.Controls.Add(dgvBank);
      TabPage3.Controls.Add(dgvSource);
      TabPage3.Location = new System.Drawing.Point(4, 24);
      TabPage3.Name = "TabPage3";
      TabPage3.Size = new System.Drawing.Size(1205, 641);
      TabPage3.TabIndex = 2;
      TabPage3.Text = "         Map         ";
      TabPage3.UseVisualStyleBackColor = true;
      //
      // pnlMapBottom
      //
      pnlMapBottom.Controls.Add(btnClearAll);
      pnlMapBottom.Controls.Add(btnClear);
      pnlMapBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      pnlMapBottom.Location = new System.Drawing.Point(0, 594);
      pnlMapBottom.Name = "pnlMapBottom";
      pnlMapBottom.Size = new System.Drawing.Size(1205, 47);
      pnlMapBottom.TabIndex = 2;
      //
      // btnClearAll
      //
      btnClearAll.Location = new System.Drawing.Point(132, 4);
      btnClearAll.Name = "btnClearAll";
      btnClearAll.Size = new System.Drawing.Size(116, 35);
      btnClearAll.TabIndex = 1;
      btnClearAll.Text = "Clear All";
      btnClearAll.UseVisualStyleBackColor = true;
      btnClearAll.Click += new System.EventHandler(btnClearAll_Click);
      //
      // btnClear
      //
      btnClear.Location = new System.Drawing.Point(10, 3);
      btnClear.Name = "btnClear";
      btnClear.Size = new System.Drawing.Size(116, 35);
      btnClear.TabIndex = 0;
      btnClear.Text = "Clear";
      btnClear.UseVisualStyleBackColor = true;
      btnClear.Click += new System.EventHandler(btnClear_Click);
      //
      // dgvBank
      //
      dgvBank.AllowDrop = true;
      dgvBank.AllowUserToAddRows = false;
      dgvBank.AllowUserToDeleteRows = false;
      dgvBank.AllowUserToResizeRows = false;
      c.BackColor = System.Drawing.Color.Gainsboro;
      dgvBank.AlternatingRowsDefaultCellStyle = c;
      dgvBank.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      dgvBank.AutoGenerateColumns = false;
      dgvBank.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      dgvBank.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{
      dgvBankBankFieldNameText,
      dgvBankMappedFieldsText,
      dgvBankMappedValuesText,
      dgvBankBankSampleValueText,
      MapSeparator,
      CarriageReturn});
      dgvBank.DataSource = bsMapBankCollection;
      dgvBank.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
      dgvBank.Location = new System.Drawing.Point(445, 4);
      dgvBank.MultiSelect = false;
      dgvBank.Name = "dgvBank";
      dgvBank.RowHeadersVisible = false;
      dgvBank.RowHeadersWidth = 51;
      dgvBank.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      e.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      dgvBank.RowsDefaultCellStyle = e;
      dgvBank.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      dgvBank.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      dgvBank.Size = new System.Drawing.Size(757, 592);
      dgvBank.TabIndex = 1;
      dgvBank.DragDrop += new System.Windows.Forms.DragEventHandler(dgvBank_DragDrop);
      dgvBank.DragOver += new System.Windows.Forms.DragEventHandler(dgvBank_DragOver);
      dgvBank.MouseDown += new System.Windows.Forms.MouseEventHandler(dgvBank_MouseDown);
      //
      // dgvBankBankFieldNameText
      //
      dgvBankBankFieldNameText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      dgvBankBankFieldNameText.DataPropertyName = "BankFieldExt";
      dgvBankBankFieldNameText.HeaderText = "Bank Field";
      dgvBankBankFieldNameText.MinimumWidth = 6;
      dgvBankBankFieldNameText.Name = "dgvBankBankFieldNameText";
      dgvBankBankFieldNameText.ReadOnly = true;
      dgvBankBankFieldNameText.Width = 82;
      //
      // dgvBankMappedFieldsText
      //
      dgvBankMappedFieldsText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      dgvBankMappedFieldsText.DataPropertyName = "MappedFields";
      dgvBankMappedFieldsText.HeaderText = "Mapping Fields";
      dgvBankMappedFieldsText.MinimumWidth = 6;
      dgvBankMappedFieldsText.Name = "dgvBankMappedFieldsText";
      dgvBankMappedFieldsText.ReadOnly = true;
      dgvBankMappedFieldsText.Width = 103;
      //
      // dgvBankMappedValuesText
      //
      dgvBankMappedValuesText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      dgvBankMappedValuesText.DataPropertyName = "MappedValues";
      dgvBankMappedValuesText.HeaderText = "Bank Value";
      dgvBankMappedValuesText.MinimumWidth = 6;
      dgvBankMappedValuesText.Name = "dgvBankMappedValuesText";
      dgvBankMappedValuesText.ReadOnly = true;
      dgvBankMappedValuesText.Width = 87;
      //
      // dgvBankBankSampleValueText
      //
      dgvBankBankSampleValueText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      dgvBankBankSampleValueText.DataPropertyName = "BankSampleValue";
      dgvBankBankSampleValueText.HeaderText = "Bank Sample Value";
      dgvBankBankSampleValueText.MinimumWidth = 6;
      dgvBankBankSampleValueText.Name = "dgvBankBankSampleValueText";
      dgvBankBankSampleValueText.ReadOnly = true;
      dgvBankBankSampleValueText.Width = 125;
      //
      // MapSeparator
      //
      MapSeparator.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      MapSeparator.DataPropertyName = "MapSeparator";
      MapSeparator.HeaderText = "MapSeparator";
      MapSeparator.MinimumWidth = 6;
      MapSeparator.Name = "MapSeparator";
      MapSeparator.Width = 99;
      //
      // CarriageReturn
      //
      CarriageReturn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      CarriageReturn.DataPropertyName = "CarriageReturn";
      CarriageReturn.HeaderText = "CarriageReturn";
      CarriageReturn.MinimumWidth = 6;
      CarriageReturn.Name = "CarriageReturn";
      CarriageReturn.Width = 84;
      //
      // bsMapBankCollection
      //
      bsMapBankCollection.DataMember = "MapBankFields";
      bsMapBankCollection.DataSource = bsDetailCollection;
      //
      // dgvSource
      //
      dgvSource.AllowDrop = true;
      dgvSource.AllowUserToAddRows = false;
      dgvSource.AllowUserToDeleteRows = false;
      dgvSource.AllowUserToResizeRows = false;
      g.BackColor = System.Drawing.Color.Gainsboro;
      dgvSource.AlternatingRowsDefaultCellStyle = g;
      dgvSource.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
      dgvSource.AutoGenerateColumns = false;
      dgvSource.ColumnHeadersHeight = 29;
      dgvSource.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{
      Sequence,
      dgvSourceSourceFieldNameText,
      dgvSourceSourceFieldValueText});
      dgvSource.DataSource = bsMapSourceCollection;
      dgvSource.Location = new System.Drawing.Point(6, 4);
      dgvSource.MultiSelect = false;
      dgvSource.Name = "dgvSource";
      dgvSource.ReadOnly = true;
      dgvSource.RowHeadersVisible = false;
      dgvSource.RowHeadersWidth = 30;
      dgvSource.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      dgvSource.Size = new System.Drawing.Size(436, 590);
      dgvSource.TabIndex = 0;
      dgvSource.DragDrop += new System.Windows.Forms.DragEventHandler(dgvSource_DragDrop);
      dgvSource.DragOver += new System.Windows.Forms.DragEventHandler(dgvSource_DragOver);
      dgvSource.MouseDown += new System.Windows.Forms.MouseEventHandler(dgvSource_MouseDown);
      //
      // Sequence
      //
      Sequence.DataPropertyName = "Sequence";
      Sequence.HeaderText = "No.";
      Sequence.MinimumWidth = 6;
      Sequence.Name = "Sequence";
      Sequence.ReadOnly = true;
      Sequence.Width = 50;
      //
      // dgvSourceSourceFieldNameText
      //
      dgvSourceSourceFieldNameText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      dgvSourceSourceFieldNameText.DataPropertyName = "SourceFieldName";
      dgvSourceSourceFieldNameText.HeaderText = "Source Field Name";
      dgvSourceSourceFieldNameText.MinimumWidth = 6;
      dgvSourceSourceFieldNameText.Name = "dgvSourceSourceFieldNameText";
      dgvSourceSourceFieldNameText.ReadOnly = true;
      dgvSourceSourceFieldNameText.Width = 122;
      //
      // dgvSourceSourceFieldValueText
      //
      dgvSourceSourceFieldValueText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvSourceSourceFieldValueText.DataPropertyName = "SourceFieldValue";
      dgvSourceSourceFieldValueText.HeaderText = "Source Field Value";
      dgvSourceSourceFieldValueText.MinimumWidth = 6;
      dgvSourceSourceFieldValueText.Name = "dgvSourceSourceFieldValueText";
      dgvSourceSourceFieldValueText.ReadOnly = true;
      //
      // bsMapSourceCollection
      //
      bsMapSourceCollection.DataMember = "MapSourceFields";
      bsMapSourceCollection.DataSource = bsDetailCollection;
      //
      // sequenceDataGridViewTextBoxColumn
      //
      sequenceDataGridViewTextBoxColumn.DataPropertyName = "Sequence";
      sequenceDataGridViewTextBoxColumn.HeaderText = "No.";
      sequenceDataGridViewTextBoxColumn.Name = "sequenceDataGridViewTextBoxColumn";
      sequenceDataGridViewTextBoxColumn.ReadOnly = true;
      sequenceDataGridViewTextBoxColumn.Width = 50;
      //
      // sourceFieldNameDataGridViewTextBoxColumn
      //
      sourceFieldNameDataGridViewTextBoxColumn.DataPropertyName = "SourceFieldName";
      sourceFieldNameDataGridViewTextBoxColumn.HeaderText = "Source Field Name";
      sourceFieldNameDataGridViewTextBoxColumn.Name = "sourceFieldNameDataGridViewTextBoxColumn";
      sourceFieldNameDataGridViewTextBoxColumn.ReadOnly = true;
      sourceFieldNameDataGridViewTextBoxColumn.Width = 192;
      //
      // sourceFieldValueDataGridViewTextBoxColumn
      //
      sourceFieldValueDataGridViewTextBoxColumn.DataPropertyName = "SourceFieldValue";
      sourceFieldValueDataGridViewTextBoxColumn.HeaderText = "Source Field Value";
      sourceFieldValueDataGridViewTextBoxColumn.Name = "sourceFieldValueDataGridViewTextBoxColumn";
      sourceFieldValueDataGridViewTextBoxColumn.ReadOnly = true;
      sourceFieldValueDataGridViewTextBoxColumn.Width = 180;
      //
      // bankFieldExtDataGridViewTextBoxColumn
      //
      bankFieldExtDataGridViewTextBoxColumn.DataPropertyName = "BankFieldExt";
      bankFieldExtDataGridViewTextBoxColumn.HeaderText = "Bank Field";
      bankFieldExtDataGridViewTextBoxColumn.Name = "bankFieldExtDataGridViewTextBoxColumn";
      bankFieldExtDataGridViewTextBoxColumn.ReadOnly = true;
      bankFieldExtDataGridViewTextBoxColumn.Width = 130;
      //
      // mappedFieldsDataGridViewTextBoxColumn
      //
      mappedFieldsDataGridViewTextBoxColumn.DataPropertyName = "MappedFields";
      mappedFieldsDataGridViewTextBoxColumn.HeaderText = "Mapped Fields";
      mappedFieldsDataGridViewTextBoxColumn.Name = "mappedFieldsDataGridViewTextBoxColumn";
      mappedFieldsDataGridViewTextBoxColumn.ReadOnly = true;
      mappedFieldsDataGridViewTextBoxColumn.Width = 130;
      //
      // mappedValuesDataGridViewTextBoxColumn
      //
      mappedValuesDataGridViewTextBoxColumn.DataPropertyName = "MappedValues";
      mappedValuesDataGridViewTextBoxColumn.HeaderText = "Bank Value";
      mappedValuesDataGridViewTextBoxColumn.Name = "mappedValuesDataGridViewTextBoxColumn";
      mappedValuesDataGridViewTextBoxColumn.ReadOnly = true;
      mappedValuesDataGridViewTextBoxColumn.Width = 130;
      //
      // bankSampleValueDataGridViewTextBoxColumn
      //
      bankSampleValueDataGridViewTextBoxColumn.DataPropertyName = "BankSampleValue";
      bankSampleValueDataGridViewTextBoxColumn.HeaderText = "Bank Sample Value";
      bankSampleValueDataGridViewTextBoxColumn.Name = "bankSampleValueDataGridViewTextBoxColumn";
      bankSampleValueDataGridViewTextBoxColumn.Width = 130;
      //
      // mapSeparatorDataGridViewTextBoxColumn
      //
      mapSeparatorDataGridViewTextBoxColumn.DataPropertyName = "MapSeparator";
      mapSeparatorDataGridViewTextBoxColumn.HeaderText = "MapSeparator";
      mapSeparatorDataGridViewTextBoxColumn.Name = "mapSeparatorDataGridViewTextBoxColumn";
      //
      // carriageReturnDataGridViewCheckBoxColumn
      //
      carriageReturnDataGridViewCheckBoxColumn.DataPropertyName = "CarriageReturn";
      carriageReturnDataGridViewCheckBoxColumn.HeaderText = "CarriageReturn";
      carriageReturnDataGridViewCheckBoxColumn.Name = "carriageReturnDataGridViewCheckBoxColumn";
      //
      // dgvSampleData
      //
      dgvSampleData.AllowUserToAddRows = false;
      dgvSampleData.AllowUserToDeleteRows = false;
      dgvSampleData.AllowUserToResizeRows = false;
      dgvSampleData.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      dgvSampleData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
      dgvSampleData.ColumnHeadersHeight = 29;
      dgvSampleData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      dgvSampleData.Location = new System.Drawing.Point(8, 17);
      dgvSampleData.Name = "dgvSampleData";
      dgvSampleData.ReadOnly = true;
      dgvSampleData.RowHeadersWidth = 51;
      dgvSampleData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      dgvSampleData.Size = new System.Drawing.Size(1182, 73);
      dgvSampleData.TabIndex = 0;
      //
      // GroupBox6
      //
      GroupBox6.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      GroupBox6.Controls.Add(dgvSampleData);
      GroupBox6.Location = new System.Drawing.Point(6, 159);
      GroupBox6.Name = "GroupBox6";
      GroupBox6.Size = new System.Drawing.Size(1190, 96);
      GroupBox6.TabIndex = 6;
      GroupBox6.TabStop = false;
      GroupBox6.Text = "Sample Row Data";
      //
      // txtSource
      //
      txtSource.AllowDrop = true;
      txtSource.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "SampleSourceFile", true));
      txtSource.Location = new System.Drawing.Point(169, 9);
      txtSource.Name = "txtSource";
      txtSource.ReadOnly = true;
      txtSource.Size = new System.Drawing.Size(770, 20);
      txtSource.TabIndex = 1;
      txtSource.DragDrop += new System.Windows.Forms.DragEventHandler(txtSource_DragDrop);
      txtSource.DragEnter += new System.Windows.Forms.DragEventHandler(txtSource_DragEnter);
      txtSource.Validated += new System.EventHandler(Control_Validated);
      //
      // FieldSettingGroupBox
      //
      FieldSettingGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      FieldSettingGroupBox.Controls.Add(btnRetrieve);
      FieldSettingGroupBox.Controls.Add(chkHeaderAsFieldName);
      FieldSettingGroupBox.Controls.Add(txtHeaderAtRow);
      FieldSettingGroupBox.Controls.Add(txtTransactionStartRow);
      FieldSettingGroupBox.Controls.Add(Label18);
      FieldSettingGroupBox.Controls.Add(Label19);
      FieldSettingGroupBox.Location = new System.Drawing.Point(788, 35);
      FieldSettingGroupBox.Name = "FieldSettingGroupBox";
      FieldSettingGroupBox.Size = new System.Drawing.Size(408, 125);
      FieldSettingGroupBox.TabIndex = 5;
      FieldSettingGroupBox.TabStop = false;
      FieldSettingGroupBox.Text = "Field Settings";
      //
      // btnRetrieve
      //
      btnRetrieve.Location = new System.Drawing.Point(187, 68);
      btnRetrieve.Name = "btnRetrieve";
      btnRetrieve.Size = new System.Drawing.Size(76, 27);
      btnRetrieve.TabIndex = 3;
      btnRetrieve.Text = "&Retrieve";
      btnRetrieve.UseVisualStyleBackColor = true;
      btnRetrieve.Click += new System.EventHandler(btnRetrieve_Click);
      //
      // chkHeaderAsFieldName
      //
      chkHeaderAsFieldName.AutoSize = true;
      chkHeaderAsFieldName.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsDetailCollection, "HeaderAsFieldName", true));
      chkHeaderAsFieldName.Location = new System.Drawing.Point(6, 74);
      chkHeaderAsFieldName.Name = "chkHeaderAsFieldName";
      chkHeaderAsFieldName.Size = new System.Drawing.Size(131, 17);
      chkHeaderAsFieldName.TabIndex = 2;
      chkHeaderAsFieldName.Text = "Header as Field Name";
      chkHeaderAsFieldName.UseVisualStyleBackColor = true;
      //
      // txtHeaderAtRow
      //
      txtHeaderAtRow.DataBindings.Add(new System.Windows.Forms.Binding("Number", bsDetailCollection, "HeaderAtRow", true));
      txtHeaderAtRow.Location = new System.Drawing.Point(187, 16);
      txtHeaderAtRow.Margin = new System.Windows.Forms.Padding(4);
      txtHeaderAtRow.MaxLength = 4;
      txtHeaderAtRow.Name = "txtHeaderAtRow";
      txtHeaderAtRow.Size = new System.Drawing.Size(76, 22);
      txtHeaderAtRow.TabIndex = 0;
      txtHeaderAtRow.Validated += new System.EventHandler(Control_Validated);
      //
      // txtTransactionStartRow
      //
      txtTransactionStartRow.DataBindings.Add(new System.Windows.Forms.Binding("Number", bsDetailCollection, "TransactionStartingRow", true));
      txtTransactionStartRow.Location = new System.Drawing.Point(187, 42);
      txtTransactionStartRow.Margin = new System.Windows.Forms.Padding(4);
      txtTransactionStartRow.MaxLength = 4;
      txtTransactionStartRow.Name = "txtTransactionStartRow";
      txtTransactionStartRow.Size = new System.Drawing.Size(76, 22);
      txtTransactionStartRow.TabIndex = 0;
      txtTransactionStartRow.Validated += new System.EventHandler(Control_Validated);
      //
      // Label18
      //
      Label18.Location = new System.Drawing.Point(6, 48);
      Label18.Name = "Label18";
      Label18.Size = new System.Drawing.Size(134, 16);
      Label18.TabIndex = 3;
      Label18.Text = "Transaction Start Row :";
      //
      // Label19
      //
      Label19.AutoSize = true;
      Label19.Location = new System.Drawing.Point(6, 25);
      Label19.Name = "Label19";
      Label19.Size = new System.Drawing.Size(85, 13);
      Label19.TabIndex = 0;
      Label19.Text = "Header at Row :";
      //
      // Label7
      //
      Label7.AutoSize = true;
      Label7.Location = new System.Drawing.Point(15, 9);
      Label7.Name = "Label7";
      Label7.Size = new System.Drawing.Size(97, 13);
      Label7.TabIndex = 18;
      Label7.Text = "Source File Name :";
      //
      // ExcelSettingGroupBox
      //
      ExcelSettingGroupBox.Controls.Add(Label3);
      ExcelSettingGroupBox.Controls.Add(txtEndCol);
      ExcelSettingGroupBox.Controls.Add(txtStartCol);
      ExcelSettingGroupBox.Controls.Add(txtSampleRowNo);
      ExcelSettingGroupBox.Controls.Add(Label8);
      ExcelSettingGroupBox.Controls.Add(Label9);
      ExcelSettingGroupBox.Controls.Add(cboWorksheet);
      ExcelSettingGroupBox.Controls.Add(Label17);
      ExcelSettingGroupBox.Location = new System.Drawing.Point(6, 36);
      ExcelSettingGroupBox.Name = "ExcelSettingGroupBox";
      ExcelSettingGroupBox.Size = new System.Drawing.Size(476, 124);
      ExcelSettingGroupBox.TabIndex = 3;
      ExcelSettingGroupBox.TabStop = false;
      ExcelSettingGroupBox.Text = "Excel Settings";
      //
      // Label3
      //
      Label3.AutoSize = true;
      Label3.Location = new System.Drawing.Point(12, 96);
      Label3.Name = "Label3";
      Label3.Size = new System.Drawing.Size(73, 13);
      Label3.TabIndex = 4;
      Label3.Text = "Sample Row :";
      //
      // txtEndCol
      //
      txtEndCol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      txtEndCol.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "EndColumn", true));
      txtEndCol.Location = new System.Drawing.Point(140, 71);
      txtEndCol.MaxLength = 2;
      txtEndCol.Name = "txtEndCol";
      txtEndCol.Size = new System.Drawing.Size(79, 20);
      txtEndCol.TabIndex = 2;
      txtEndCol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtEndCol_KeyPress);
      txtEndCol.Validated += new System.EventHandler(Control_Validated);
      //
      // txtStartCol
      //
      txtStartCol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      txtStartCol.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "StartColumn", true));
      txtStartCol.Location = new System.Drawing.Point(140, 47);
      txtStartCol.MaxLength = 2;
      txtStartCol.Name = "txtStartCol";
      txtStartCol.Size = new System.Drawing.Size(79, 20);
      txtStartCol.TabIndex = 1;
      txtStartCol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtStartCol_KeyPress);
      txtStartCol.Validated += new System.EventHandler(Control_Validated);
      //
      // txtSampleRowNo
      //
      txtSampleRowNo.DataBindings.Add(new System.Windows.Forms.Binding("Number", bsDetailCollection, "SampleRowNo", true));
      txtSampleRowNo.Location = new System.Drawing.Point(140, 95);
      txtSampleRowNo.Margin = new System.Windows.Forms.Padding(4);
      txtSampleRowNo.MaxLength = 4;
      txtSampleRowNo.Name = "txtSampleRowNo";
      txtSampleRowNo.Size = new System.Drawing.Size(79, 22);
      txtSampleRowNo.TabIndex = 0;
      txtSampleRowNo.Validated += new System.EventHandler(Control_Validated);
      //
      // Label8
      //
      Label8.AutoSize = true;
      Label8.Location = new System.Drawing.Point(12, 74);
      Label8.Name = "Label8";
      Label8.Size = new System.Drawing.Size(70, 13);
      Label8.TabIndex = 3;
      Label8.Text = "End Column :";
      //
      // Label9
      //
      Label9.AutoSize = true;
      Label9.Location = new System.Drawing.Point(12, 50);
      Label9.Name = "Label9";
      Label9.Size = new System.Drawing.Size(73, 13);
      Label9.TabIndex = 2;
      Label9.Text = "Start Column :";
      //
      // cboWorksheet
      //
      cboWorksheet.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsDetailCollection, "WorksheetName", true));
      cboWorksheet.DataSource = bsWorksheetCollection;
      cboWorksheet.DisplayMember = "WorksheetName";
      cboWorksheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cboWorksheet.FormattingEnabled = true;
      cboWorksheet.Location = new System.Drawing.Point(140, 16);
      cboWorksheet.Name = "cboWorksheet";
      cboWorksheet.Size = new System.Drawing.Size(246, 21);
      cboWorksheet.TabIndex = 0;
      cboWorksheet.ValueMember = "WorksheetName";
      cboWorksheet.Validated += new System.EventHandler(Control_Validated);
      //
      // bsWorksheetCollection
      //
      bsWorksheetCollection.DataMember = "Worksheets";
      bsWorksheetCollection.DataSource = bsDetailCollection;
      //
      // Label17
      //
      Label17.AutoSize = true;
      Label17.Location = new System.Drawing.Point(12, 18);
      Label17.Name = "Label17";
      Label17.Size = new System.Drawing.Size(96, 13);
      Label17.TabIndex = 0;
      Label17.Text = "Worksheet Name :";
      //
      // btnBrowse
      //
      btnBrowse.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      btnBrowse.Location = new System.Drawing.Point(1088, 9);
      btnBrowse.Name = "btnBrowse";
      btnBrowse.Size = new System.Drawing.Size(75, 24);
      btnBrowse.TabIndex = 2;
      btnBrowse.Text = "&Browse";
      btnBrowse.UseVisualStyleBackColor = true;
      btnBrowse.Click += new System.EventHandler(btnBrowse_Click);
      //
      // dgvEditable
      //
      dgvEditable.AllowUserToResizeRows = false;
      m.BackColor = System.Drawing.Color.Gainsboro;
      dgvEditable.AlternatingRowsDefaultCellStyle = m;
      dgvEditable.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      dgvEditable.AutoGenerateColumns = false;
      dgvEditable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgvEditable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{
      dgvEditablebtnDelete,
      dgvEditableBankFieldNameCombo});
      dgvEditable.DataSource = bsEditableCollection;
      dgvEditable.Location = new System.Drawing.Point(6, 50);
      dgvEditable.MultiSelect = false;
      dgvEditable.Name = "dgvEditable";
      dgvEditable.RowHeadersVisible = false;
      dgvEditable.RowHeadersWidth = 30;
      dgvEditable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      dgvEditable.Size = new System.Drawing.Size(1184, 263);
      dgvEditable.TabIndex = 2;
      dgvEditable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvEditable_CellContentClick);
      dgvEditable.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvEditable_DataError);
      //
      // dgvEditablebtnDelete
      //
      dgvEditablebtnDelete.HeaderText = "X";
      dgvEditablebtnDelete.MinimumWidth = 6;
      dgvEditablebtnDelete.Name = "dgvEditablebtnDelete";
      dgvEditablebtnDelete.Text = "X";
      dgvEditablebtnDelete.UseColumnTextForButtonValue = true;
      dgvEditablebtnDelete.Width = 20;
      //
      // dgvEditableBankFieldNameCombo
      //
      dgvEditableBankFieldNameCombo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvEditableBankFieldNameCombo.DataPropertyName = "BankFieldName";
      dgvEditableBankFieldNameCombo.DataSource = bsEditableBankField;
      dgvEditableBankFieldNameCombo.HeaderText = "Bank Field";
      dgvEditableBankFieldNameCombo.MinimumWidth = 6;
      dgvEditableBankFieldNameCombo.Name = "dgvEditableBankFieldNameCombo";
      dgvEditableBankFieldNameCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvEditableBankFieldNameCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // bsEditableBankField
      //
      bsEditableBankField.DataMember = "EditableBankFields";
      bsEditableBankField.DataSource = bsDetailCollection;
      //
      // bsEditableCollection
      //
      bsEditableCollection.DataMember = "EditableSettings";
      bsEditableCollection.DataSource = bsDetailCollection;
      //
      // btnUpTranslator
      //
      btnUpTranslator.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnUpTranslator.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnUpTranslator.Location = new System.Drawing.Point(6, 18);
      btnUpTranslator.Name = "btnUpTranslator";
      btnUpTranslator.Size = new System.Drawing.Size(27, 25);
      btnUpTranslator.TabIndex = 0;
      btnUpTranslator.Text = "▲";
      btnUpTranslator.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnUpTranslator.UseVisualStyleBackColor = true;
      btnUpTranslator.Click += new System.EventHandler(btnUpTranslator_Click);
      //
      // TranslationGroupBox
      //
      TranslationGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      TranslationGroupBox.Controls.Add(btnUpTranslator);
      TranslationGroupBox.Controls.Add(btnDownTranslator);
      TranslationGroupBox.Controls.Add(dgvTranslator);
      TranslationGroupBox.Location = new System.Drawing.Point(6, 4);
      TranslationGroupBox.Name = "TranslationGroupBox";
      TranslationGroupBox.Size = new System.Drawing.Size(1196, 260);
      TranslationGroupBox.TabIndex = 0;
      TranslationGroupBox.TabStop = false;
      TranslationGroupBox.Text = "Translator Settings";
      //
      // btnDownTranslator
      //
      btnDownTranslator.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnDownTranslator.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnDownTranslator.Location = new System.Drawing.Point(39, 18);
      btnDownTranslator.Name = "btnDownTranslator";
      btnDownTranslator.Size = new System.Drawing.Size(27, 25);
      btnDownTranslator.TabIndex = 1;
      btnDownTranslator.Text = "▼";
      btnDownTranslator.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnDownTranslator.UseVisualStyleBackColor = true;
      btnDownTranslator.Click += new System.EventHandler(btnDownTranslator_Click);
      //
      // dgvTranslator
      //
      dgvTranslator.AllowUserToDeleteRows = false;
      dgvTranslator.AllowUserToResizeRows = false;
      o.BackColor = System.Drawing.Color.Gainsboro;
      dgvTranslator.AlternatingRowsDefaultCellStyle = o;
      dgvTranslator.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      dgvTranslator.AutoGenerateColumns = false;
      dgvTranslator.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgvTranslator.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{
      dgvTranslatorbtnDelete,
      dgvTranslatorBankFieldNameCombo,
      dgvTranslatorCustomerValueText,
      dgvTranslatorCellBankValueEditCbo,
      BankValueEmpty});
      dgvTranslator.DataSource = bsTranslatorCollection;
      dgvTranslator.Location = new System.Drawing.Point(6, 50);
      dgvTranslator.MultiSelect = false;
      dgvTranslator.Name = "dgvTranslator";
      dgvTranslator.RowHeadersVisible = false;
      dgvTranslator.RowHeadersWidth = 51;
      dgvTranslator.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      dgvTranslator.Size = new System.Drawing.Size(1184, 205);
      dgvTranslator.TabIndex = 2;
      dgvTranslator.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvTranslator_CellContentClick);
      dgvTranslator.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvTranslator_EditingControlShowing);
      //
      // dgvTranslatorbtnDelete
      //
      dgvTranslatorbtnDelete.HeaderText = "X";
      dgvTranslatorbtnDelete.MinimumWidth = 6;
      dgvTranslatorbtnDelete.Name = "dgvTranslatorbtnDelete";
      dgvTranslatorbtnDelete.Text = "X";
      dgvTranslatorbtnDelete.UseColumnTextForButtonValue = true;
      dgvTranslatorbtnDelete.Width = 20;
      //
      // dgvTranslatorBankFieldNameCombo
      //
      dgvTranslatorBankFieldNameCombo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvTranslatorBankFieldNameCombo.DataPropertyName = "BankFieldName";
      dgvTranslatorBankFieldNameCombo.DataSource = bsTranslateBankField;
      dgvTranslatorBankFieldNameCombo.DisplayMember = "BankField";
      dgvTranslatorBankFieldNameCombo.HeaderText = "Bank Field";
      dgvTranslatorBankFieldNameCombo.MinimumWidth = 6;
      dgvTranslatorBankFieldNameCombo.Name = "dgvTranslatorBankFieldNameCombo";
      dgvTranslatorBankFieldNameCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvTranslatorBankFieldNameCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvTranslatorBankFieldNameCombo.ValueMember = "BankField";
      //
      // bsTranslateBankField
      //
      bsTranslateBankField.DataMember = "MapBankFields";
      bsTranslateBankField.DataSource = bsDetailCollection;
      //
      // dgvTranslatorCustomerValueText
      //
      dgvTranslatorCustomerValueText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvTranslatorCustomerValueText.DataPropertyName = "CustomerValue";
      dgvTranslatorCustomerValueText.HeaderText = "Source Value";
      dgvTranslatorCustomerValueText.MinimumWidth = 6;
      dgvTranslatorCustomerValueText.Name = "dgvTranslatorCustomerValueText";
      //
      // dgvTranslatorCellBankValueEditCbo
      //
      dgvTranslatorCellBankValueEditCbo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvTranslatorCellBankValueEditCbo.DataPropertyName = "BankValue";
      dgvTranslatorCellBankValueEditCbo.HeaderText = "Bank Value";
      dgvTranslatorCellBankValueEditCbo.MinimumWidth = 6;
      dgvTranslatorCellBankValueEditCbo.Name = "dgvTranslatorCellBankValueEditCbo";
      //
      // BankValueEmpty
      //
      BankValueEmpty.DataPropertyName = "BankValueEmpty";
      BankValueEmpty.HeaderText = "Bank Value Empty";
      BankValueEmpty.MinimumWidth = 6;
      BankValueEmpty.Name = "BankValueEmpty";
      BankValueEmpty.Width = 125;
      //
      // bsTranslatorCollection
      //
      bsTranslatorCollection.DataMember = "TranslatorSettings";
      bsTranslatorCollection.DataSource = bsDetailCollection;
      //
      // btnUpEditable
      //
      btnUpEditable.BackColor = System.Drawing.Color.Transparent;
      btnUpEditable.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnUpEditable.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnUpEditable.Location = new System.Drawing.Point(6, 18);
      btnUpEditable.Name = "btnUpEditable";
      btnUpEditable.Size = new System.Drawing.Size(27, 25);
      btnUpEditable.TabIndex = 0;
      btnUpEditable.Text = "▲";
      btnUpEditable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnUpEditable.UseVisualStyleBackColor = false;
      btnUpEditable.Click += new System.EventHandler(btnUpEditable_Click);
      //
      // TabPage4
      //
      TabPage4.Controls.Add(EditableGroupBox);
      TabPage4.Controls.Add(TranslationGroupBox);
      TabPage4.Location = new System.Drawing.Point(4, 22);
      TabPage4.Name = "TabPage4";
      TabPage4.Size = new System.Drawing.Size(1205, 643);
      TabPage4.TabIndex = 3;
      TabPage4.Text = "         Translation         ";
      TabPage4.UseVisualStyleBackColor = true;
      //
      // EditableGroupBox
      //
      EditableGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      EditableGroupBox.BackColor = System.Drawing.Color.Transparent;
      EditableGroupBox.Controls.Add(btnDownEditable);
      EditableGroupBox.Controls.Add(btnUpEditable);
      EditableGroupBox.Controls.Add(dgvEditable);
      EditableGroupBox.Location = new System.Drawing.Point(6, 271);
      EditableGroupBox.Name = "EditableGroupBox";
      EditableGroupBox.Size = new System.Drawing.Size(1196, 356);
      EditableGroupBox.TabIndex = 1;
      EditableGroupBox.TabStop = false;
      EditableGroupBox.Text = "Editable Settings";
      //
      // btnDownEditable
      //
      btnDownEditable.BackColor = System.Drawing.Color.Transparent;
      btnDownEditable.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnDownEditable.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnDownEditable.Location = new System.Drawing.Point(39, 18);
      btnDownEditable.Name = "btnDownEditable";
      btnDownEditable.Size = new System.Drawing.Size(27, 25);
      btnDownEditable.TabIndex = 1;
      btnDownEditable.Text = "▼";
      btnDownEditable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnDownEditable.UseVisualStyleBackColor = false;
      btnDownEditable.Click += new System.EventHandler(btnDownEditable_Click);
      //
      // btnDownStrManip
      //
      btnDownStrManip.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnDownStrManip.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnDownStrManip.Location = new System.Drawing.Point(39, 23);
      btnDownStrManip.Name = "btnDownStrManip";
      btnDownStrManip.Size = new System.Drawing.Size(27, 25);
      btnDownStrManip.TabIndex = 1;
      btnDownStrManip.Text = "▼";
      btnDownStrManip.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnDownStrManip.UseVisualStyleBackColor = true;
      btnDownStrManip.Click += new System.EventHandler(btnDownStrManip_Click);
      //
      // StringManipulationGroupBox
      //
      StringManipulationGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      StringManipulationGroupBox.Controls.Add(btnDownStrManip);
      StringManipulationGroupBox.Controls.Add(btnUpStrManip);
      StringManipulationGroupBox.Controls.Add(dgvStrManip);
      StringManipulationGroupBox.Location = new System.Drawing.Point(6, 4);
      StringManipulationGroupBox.Name = "StringManipulationGroupBox";
      StringManipulationGroupBox.Size = new System.Drawing.Size(1049, 522);
      StringManipulationGroupBox.TabIndex = 0;
      StringManipulationGroupBox.TabStop = false;
      StringManipulationGroupBox.Text = "String Manipulation";
      //
      // btnUpStrManip
      //
      btnUpStrManip.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnUpStrManip.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnUpStrManip.Location = new System.Drawing.Point(6, 23);
      btnUpStrManip.Name = "btnUpStrManip";
      btnUpStrManip.Size = new System.Drawing.Size(27, 25);
      btnUpStrManip.TabIndex = 0;
      btnUpStrManip.Text = "▲";
      btnUpStrManip.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnUpStrManip.UseVisualStyleBackColor = true;
      btnUpStrManip.Click += new System.EventHandler(btnUpStrManip_Click);
      //
      // dgvStrManip
      //
      dgvStrManip.AllowUserToResizeRows = false;
      s.BackColor = System.Drawing.Color.Gainsboro;
      dgvStrManip.AlternatingRowsDefaultCellStyle = s;
      dgvStrManip.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      dgvStrManip.AutoGenerateColumns = false;
      dgvStrManip.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgvStrManip.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{
      dgvStrManipbtnDelete,
      dgvStrManipBankFieldNameCombo,
      dgvStrManipFunctionNameCombo,
      dgvStrManipStartPositionText,
      dgvStrManipNoOfCharactersText});
      dgvStrManip.DataSource = bsStrManipCollection;
      dgvStrManip.Location = new System.Drawing.Point(6, 54);
      dgvStrManip.MultiSelect = false;
      dgvStrManip.Name = "dgvStrManip";
      dgvStrManip.RowHeadersVisible = false;
      dgvStrManip.RowHeadersWidth = 30;
      dgvStrManip.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      dgvStrManip.Size = new System.Drawing.Size(1036, 424);
      dgvStrManip.TabIndex = 2;
      dgvStrManip.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvStrManip_CellContentClick);
      dgvStrManip.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(dgvStrManip_CellLeave);
      dgvStrManip.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvStrManip_DataError);
      //
      // dgvStrManipbtnDelete
      //
      dgvStrManipbtnDelete.HeaderText = "X";
      dgvStrManipbtnDelete.MinimumWidth = 6;
      dgvStrManipbtnDelete.Name = "dgvStrManipbtnDelete";
      dgvStrManipbtnDelete.Text = "X";
      dgvStrManipbtnDelete.UseColumnTextForButtonValue = true;
      dgvStrManipbtnDelete.Width = 20;
      //
      // dgvStrManipBankFieldNameCombo
      //
      dgvStrManipBankFieldNameCombo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvStrManipBankFieldNameCombo.DataPropertyName = "BankFieldName";
      dgvStrManipBankFieldNameCombo.DataSource = bsStrManipBankField;
      dgvStrManipBankFieldNameCombo.DisplayMember = "BankField";
      dgvStrManipBankFieldNameCombo.HeaderText = "Bank Field";
      dgvStrManipBankFieldNameCombo.MinimumWidth = 6;
      dgvStrManipBankFieldNameCombo.Name = "dgvStrManipBankFieldNameCombo";
      dgvStrManipBankFieldNameCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvStrManipBankFieldNameCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // bsStrManipBankField
      //
      bsStrManipBankField.DataMember = "MapBankFields";
      bsStrManipBankField.DataSource = bsDetailCollection;
      //
      // dgvStrManipFunctionNameCombo
      //
      dgvStrManipFunctionNameCombo.DataPropertyName = "FunctionName";
      dgvStrManipFunctionNameCombo.HeaderText = "Manipulation Function";
      dgvStrManipFunctionNameCombo.MinimumWidth = 6;
      dgvStrManipFunctionNameCombo.Name = "dgvStrManipFunctionNameCombo";
      dgvStrManipFunctionNameCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvStrManipFunctionNameCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvStrManipFunctionNameCombo.Width = 259;
      //
      // dgvStrManipStartPositionText
      //
      dgvStrManipStartPositionText.DataPropertyName = "StartingPosition";
      dgvStrManipStartPositionText.HeaderText = "Start Position";
      dgvStrManipStartPositionText.MaxInputLength = 3;
      dgvStrManipStartPositionText.MinimumWidth = 6;
      dgvStrManipStartPositionText.Name = "dgvStrManipStartPositionText";
      dgvStrManipStartPositionText.Width = 172;
      //
      // dgvStrManipNoOfCharactersText
      //
      dgvStrManipNoOfCharactersText.DataPropertyName = "NumberOfCharacters";
      dgvStrManipNoOfCharactersText.HeaderText = "No: Of Characters";
      dgvStrManipNoOfCharactersText.MaxInputLength = 3;
      dgvStrManipNoOfCharactersText.MinimumWidth = 6;
      dgvStrManipNoOfCharactersText.Name = "dgvStrManipNoOfCharactersText";
      dgvStrManipNoOfCharactersText.Width = 171;
      //
      // bsStrManipCollection
      //
      bsStrManipCollection.DataMember = "StringManipulations";
      bsStrManipCollection.DataSource = bsDetailCollection;
      //
      // TabPage7
      //
      TabPage7.Controls.Add(StringManipulationGroupBox);
      TabPage7.Location = new System.Drawing.Point(4, 24);
      TabPage7.Name = "TabPage7";
      TabPage7.Size = new System.Drawing.Size(1205, 641);
      TabPage7.TabIndex = 6;
      TabPage7.Text = "      String Manipulation       ";
      TabPage7.UseVisualStyleBackColor = true;
      //
      // txtTemplateName
      //
      txtTemplateName.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "CommonTemplateName", true));
      txtTemplateName.Location = new System.Drawing.Point(186, 47);
      txtTemplateName.MaxLength = 100;
      txtTemplateName.Name = "txtTemplateName";
      txtTemplateName.Size = new System.Drawing.Size(677, 20);
      txtTemplateName.TabIndex = 1;
      txtTemplateName.Validated += new System.EventHandler(Control_Validated);
      //
      // cboOutputTemplate
      //
      cboOutputTemplate.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsDetailCollection, "OutputTemplate", true));
      cboOutputTemplate.DataSource = bsOutputTemplate;
      cboOutputTemplate.DisplayMember = "TemplateName";
      cboOutputTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cboOutputTemplate.FormattingEnabled = true;
      cboOutputTemplate.Location = new System.Drawing.Point(186, 16);
      cboOutputTemplate.Name = "cboOutputTemplate";
      cboOutputTemplate.Size = new System.Drawing.Size(677, 21);
      cboOutputTemplate.TabIndex = 0;
      cboOutputTemplate.ValueMember = "TemplateName";
      cboOutputTemplate.Leave += new System.EventHandler(cboOutputTemplate_LostFocus);
      cboOutputTemplate.Validated += new System.EventHandler(Control_Validated);
      //
      // bsOutputTemplate
      //
      bsOutputTemplate.DataSource = typeof(SYRETEC.ZALVALIX.MAGIC.MasterTemplate.MasterTemplateListCollection);
      //
      // Label2
      //
      Label2.AutoSize = true;
      Label2.Location = new System.Drawing.Point(6, 49);
      Label2.Name = "Label2";
      Label2.Size = new System.Drawing.Size(132, 13);
      Label2.TabIndex = 1;
      Label2.Text = "Common Template Name :";
      //
      // pnlFill
      //
      pnlFill.Controls.Add(tabDetail);
      pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
      pnlFill.Location = new System.Drawing.Point(0, 92);
      pnlFill.Name = "pnlFill";
      pnlFill.Size = new System.Drawing.Size(1213, 669);
      pnlFill.TabIndex = 1;
      //
      // tabDetail
      //
      tabDetail.Controls.Add(TabPage2);
      tabDetail.Controls.Add(TabPage3);
      tabDetail.Controls.Add(TabPage4);
      tabDetail.Controls.Add(TabPage5);
      tabDetail.Controls.Add(TabPage6);
      tabDetail.Controls.Add(TabPage7);
      tabDetail.Dock = System.Windows.Forms.DockStyle.Fill;
      tabDetail.Location = new System.Drawing.Point(0, 0);
      tabDetail.Name = "tabDetail";
      tabDetail.SelectedIndex = 0;
      tabDetail.Size = new System.Drawing.Size(1213, 669);
      tabDetail.TabIndex = 0;
      tabDetail.SelectedIndexChanged += new System.EventHandler(tabDetail_SelectedIndexChanged);
      //
      // TabPage2
      //
      TabPage2.Controls.Add(pnlSetupBottom);
      TabPage2.Controls.Add(pnlSetup);
      TabPage2.Location = new System.Drawing.Point(4, 22);
      TabPage2.Name = "TabPage2";
      TabPage2.Padding = new System.Windows.Forms.Padding(3);
      TabPage2.Size = new System.Drawing.Size(1205, 643);
      TabPage2.TabIndex = 1;
      TabPage2.Text = "         Setup         ";
      TabPage2.UseVisualStyleBackColor = true;
      //
      // pnlSetupBottom
      //
      pnlSetupBottom.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      pnlSetupBottom.Controls.Add(RecordTypeIndicatorGroupBox);
      pnlSetupBottom.Controls.Add(FieldSettingGroupBox);
      pnlSetupBottom.Controls.Add(btnBrowse);
      pnlSetupBottom.Controls.Add(Label7);
      pnlSetupBottom.Controls.Add(ExcelSettingGroupBox);
      pnlSetupBottom.Controls.Add(GroupBox6);
      pnlSetupBottom.Controls.Add(txtSource);
      pnlSetupBottom.Controls.Add(grpDetailFilterSettings);
      pnlSetupBottom.Controls.Add(GroupBox9);
      pnlSetupBottom.Controls.Add(grpDetailAdviceSettings);
      pnlSetupBottom.Controls.Add(GroupBox10);
      pnlSetupBottom.Controls.Add(GroupBox7);
      pnlSetupBottom.Controls.Add(GroupBox8);
      pnlSetupBottom.Location = new System.Drawing.Point(3, 3);
      pnlSetupBottom.Name = "pnlSetupBottom";
      pnlSetupBottom.Size = new System.Drawing.Size(1199, 637);
      pnlSetupBottom.TabIndex = 0;
      //
      // RecordTypeIndicatorGroupBox
      //
      RecordTypeIndicatorGroupBox.Controls.Add(Label32);
      RecordTypeIndicatorGroupBox.Controls.Add(Label4);
      RecordTypeIndicatorGroupBox.Controls.Add(IIndicatorTextBox);
      RecordTypeIndicatorGroupBox.Controls.Add(IColumnTextBox);
      RecordTypeIndicatorGroupBox.Controls.Add(WIndicatorTextBox);
      RecordTypeIndicatorGroupBox.Controls.Add(PIndicatorTextBox);
      RecordTypeIndicatorGroupBox.Controls.Add(PColumnTextBox);
      RecordTypeIndicatorGroupBox.Controls.Add(Label31);
      RecordTypeIndicatorGroupBox.Controls.Add(Label6);
      RecordTypeIndicatorGroupBox.Controls.Add(Label5);
      RecordTypeIndicatorGroupBox.Controls.Add(WColumnTextBox);
      RecordTypeIndicatorGroupBox.Location = new System.Drawing.Point(492, 36);
      RecordTypeIndicatorGroupBox.Name = "RecordTypeIndicatorGroupBox";
      RecordTypeIndicatorGroupBox.Size = new System.Drawing.Size(290, 124);
      RecordTypeIndicatorGroupBox.TabIndex = 4;
      RecordTypeIndicatorGroupBox.TabStop = false;
      RecordTypeIndicatorGroupBox.Text = "Record-Type Indicators";
      //
      // Label32
      //
      Label32.AutoSize = true;
      Label32.Location = new System.Drawing.Point(110, 14);
      Label32.Name = "Label32";
      Label32.Size = new System.Drawing.Size(48, 13);
      Label32.TabIndex = 15;
      Label32.Text = "Indicator";
      //
      // Label4
      //
      Label4.AutoSize = true;
      Label4.Location = new System.Drawing.Point(35, 14);
      Label4.Name = "Label4";
      Label4.Size = new System.Drawing.Size(42, 13);
      Label4.TabIndex = 6;
      Label4.Text = "Column";
      //
      // IIndicatorTextBox
      //
      IIndicatorTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "IIndicator", true));
      IIndicatorTextBox.Location = new System.Drawing.Point(109, 89);
      IIndicatorTextBox.MaxLength = 8;
      IIndicatorTextBox.Name = "IIndicatorTextBox";
      IIndicatorTextBox.Size = new System.Drawing.Size(81, 20);
      IIndicatorTextBox.TabIndex = 5;
      //
      // IColumnTextBox
      //
      IColumnTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "IColumn", true));
      IColumnTextBox.Location = new System.Drawing.Point(38, 89);
      IColumnTextBox.MaxLength = 2;
      IColumnTextBox.Name = "IColumnTextBox";
      IColumnTextBox.Size = new System.Drawing.Size(50, 20);
      IColumnTextBox.TabIndex = 4;
      IColumnTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(IColumnTextBox_KeyPress);
      //
      // WIndicatorTextBox
      //
      WIndicatorTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "WIndicator", true));
      WIndicatorTextBox.Location = new System.Drawing.Point(109, 63);
      WIndicatorTextBox.MaxLength = 8;
      WIndicatorTextBox.Name = "WIndicatorTextBox";
      WIndicatorTextBox.Size = new System.Drawing.Size(81, 20);
      WIndicatorTextBox.TabIndex = 3;
      //
      // PIndicatorTextBox
      //
      PIndicatorTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "PIndicator", true));
      PIndicatorTextBox.Location = new System.Drawing.Point(109, 37);
      PIndicatorTextBox.MaxLength = 8;
      PIndicatorTextBox.Name = "PIndicatorTextBox";
      PIndicatorTextBox.Size = new System.Drawing.Size(81, 20);
      PIndicatorTextBox.TabIndex = 1;
      //
      // PColumnTextBox
      //
      PColumnTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "PColumn", true));
      PColumnTextBox.Location = new System.Drawing.Point(38, 37);
      PColumnTextBox.MaxLength = 2;
      PColumnTextBox.Name = "PColumnTextBox";
      PColumnTextBox.Size = new System.Drawing.Size(50, 20);
      PColumnTextBox.TabIndex = 0;
      PColumnTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(PColumnTextBox_KeyPress);
      //
      // Label31
      //
      Label31.AutoSize = true;
      Label31.Location = new System.Drawing.Point(9, 93);
      Label31.Name = "Label31";
      Label31.Size = new System.Drawing.Size(16, 13);
      Label31.TabIndex = 4;
      Label31.Text = "I :";
      //
      // Label6
      //
      Label6.AutoSize = true;
      Label6.Location = new System.Drawing.Point(9, 67);
      Label6.Name = "Label6";
      Label6.Size = new System.Drawing.Size(24, 13);
      Label6.TabIndex = 3;
      Label6.Text = "W :";
      //
      // Label5
      //
      Label5.AutoSize = true;
      Label5.Location = new System.Drawing.Point(9, 41);
      Label5.Name = "Label5";
      Label5.Size = new System.Drawing.Size(20, 13);
      Label5.TabIndex = 2;
      Label5.Text = "P :";
      //
      // WColumnTextBox
      //
      WColumnTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "WColumn", true));
      WColumnTextBox.Location = new System.Drawing.Point(38, 63);
      WColumnTextBox.MaxLength = 2;
      WColumnTextBox.Name = "WColumnTextBox";
      WColumnTextBox.Size = new System.Drawing.Size(50, 20);
      WColumnTextBox.TabIndex = 2;
      WColumnTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(WColumnTextBox_KeyPress);
      //
      // grpDetailFilterSettings
      //
      grpDetailFilterSettings.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
      grpDetailFilterSettings.Controls.Add(btnFilterUp);
      grpDetailFilterSettings.Controls.Add(dgvFilter);
      grpDetailFilterSettings.Controls.Add(btnFilterDown);
      grpDetailFilterSettings.Controls.Add(rdoFilterOR);
      grpDetailFilterSettings.Controls.Add(rdoFilterAND);
      grpDetailFilterSettings.Location = new System.Drawing.Point(8, 361);
      grpDetailFilterSettings.Name = "grpDetailFilterSettings";
      grpDetailFilterSettings.Size = new System.Drawing.Size(774, 273);
      grpDetailFilterSettings.TabIndex = 11;
      grpDetailFilterSettings.TabStop = false;
      grpDetailFilterSettings.Text = "Filter Setting";
      //
      // btnFilterUp
      //
      btnFilterUp.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnFilterUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnFilterUp.Location = new System.Drawing.Point(9, 22);
      btnFilterUp.Name = "btnFilterUp";
      btnFilterUp.Size = new System.Drawing.Size(25, 25);
      btnFilterUp.TabIndex = 0;
      btnFilterUp.Text = "▲";
      btnFilterUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnFilterUp.UseVisualStyleBackColor = true;
      btnFilterUp.Click += new System.EventHandler(btnFilterUp_Click);
      //
      // dgvFilter
      //
      dgvFilter.AllowUserToDeleteRows = false;
      dgvFilter.AllowUserToResizeRows = false;
      dgvFilter.AutoGenerateColumns = false;
      dgvFilter.ColumnHeadersHeight = 29;
      dgvFilter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      dgvFilter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{
      dgvFilterbtnDelete,
      dgvFilterFilterFieldCombo,
      dgvFilterCellFilterTypeComboBox,
      dgvFilterFilterOperatorCombo,
      dgvFilterFilterValueText});
      dgvFilter.DataSource = bsRowFilterCollection;
      dgvFilter.Location = new System.Drawing.Point(10, 53);
      dgvFilter.MultiSelect = false;
      dgvFilter.Name = "dgvFilter";
      dgvFilter.RowHeadersVisible = false;
      dgvFilter.RowHeadersWidth = 51;
      dgvFilter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      dgvFilter.Size = new System.Drawing.Size(758, 222);
      dgvFilter.TabIndex = 4;
      dgvFilter.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvFilter_CellContentClick);
      dgvFilter.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(dgvFilter_CellLeave);
      //
      // dgvFilterbtnDelete
      //
      dgvFilterbtnDelete.HeaderText = "X";
      dgvFilterbtnDelete.MinimumWidth = 6;
      dgvFilterbtnDelete.Name = "dgvFilterbtnDelete";
      dgvFilterbtnDelete.Text = "X";
      dgvFilterbtnDelete.ToolTipText = "Delete";
      dgvFilterbtnDelete.UseColumnTextForButtonValue = true;
      dgvFilterbtnDelete.Width = 20;
      //
      // dgvFilterFilterFieldCombo
      //
      dgvFilterFilterFieldCombo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvFilterFilterFieldCombo.DataPropertyName = "FilterField";
      dgvFilterFilterFieldCombo.DataSource = bsFilterFieldCollection;
      dgvFilterFilterFieldCombo.DisplayMember = "SourceFieldName";
      dgvFilterFilterFieldCombo.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
      dgvFilterFilterFieldCombo.FillWeight = 99.757866f;
      dgvFilterFilterFieldCombo.HeaderText = "Filter Field";
      dgvFilterFilterFieldCombo.MinimumWidth = 6;
      dgvFilterFilterFieldCombo.Name = "dgvFilterFilterFieldCombo";
      dgvFilterFilterFieldCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvFilterFilterFieldCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvFilterFilterFieldCombo.ValueMember = "SourceFieldName";
      //
      // bsFilterFieldCollection
      //
      bsFilterFieldCollection.DataMember = "MapSourceFields";
      bsFilterFieldCollection.DataSource = bsDetailCollection;
      //
      // dgvFilterCellFilterTypeComboBox
      //
      dgvFilterCellFilterTypeComboBox.DataPropertyName = "FilterType";
      dgvFilterCellFilterTypeComboBox.HeaderText = "Data Type";
      dgvFilterCellFilterTypeComboBox.MinimumWidth = 6;
      dgvFilterCellFilterTypeComboBox.Name = "dgvFilterCellFilterTypeComboBox";
      dgvFilterCellFilterTypeComboBox.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvFilterCellFilterTypeComboBox.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvFilterCellFilterTypeComboBox.Width = 125;
      //
      // dgvFilterFilterOperatorCombo
      //
      dgvFilterFilterOperatorCombo.DataPropertyName = "FilterOperator";
      dgvFilterFilterOperatorCombo.HeaderText = "Filter Operator";
      dgvFilterFilterOperatorCombo.Name = "dgvFilterFilterOperatorCombo";
      dgvFilterFilterOperatorCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvFilterFilterOperatorCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // dgvFilterFilterValueText
      //
      dgvFilterFilterValueText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvFilterFilterValueText.DataPropertyName = "FilterValue";
      dgvFilterFilterValueText.FillWeight = 100.242134f;
      dgvFilterFilterValueText.HeaderText = "Filter Value";
      dgvFilterFilterValueText.MinimumWidth = 6;
      dgvFilterFilterValueText.Name = "dgvFilterFilterValueText";
      //
      // bsRowFilterCollection
      //
      bsRowFilterCollection.DataMember = "Filters";
      bsRowFilterCollection.DataSource = bsDetailCollection;
      //
      // btnFilterDown
      //
      btnFilterDown.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnFilterDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnFilterDown.Location = new System.Drawing.Point(40, 22);
      btnFilterDown.Name = "btnFilterDown";
      btnFilterDown.Size = new System.Drawing.Size(25, 25);
      btnFilterDown.TabIndex = 1;
      btnFilterDown.Text = "▼";
      btnFilterDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnFilterDown.UseVisualStyleBackColor = true;
      btnFilterDown.Click += new System.EventHandler(btnFilterDown_Click);
      //
      // rdoFilterOR
      //
      rdoFilterOR.AutoSize = true;
      rdoFilterOR.Location = new System.Drawing.Point(646, 22);
      rdoFilterOR.Name = "rdoFilterOR";
      rdoFilterOR.Size = new System.Drawing.Size(41, 17);
      rdoFilterOR.TabIndex = 3;
      rdoFilterOR.TabStop = true;
      rdoFilterOR.Text = "OR";
      rdoFilterOR.UseVisualStyleBackColor = true;
      rdoFilterOR.CheckedChanged += new System.EventHandler(rdoFilterOR_CheckedChanged);
      //
      // rdoFilterAND
      //
      rdoFilterAND.AutoSize = true;
      rdoFilterAND.Location = new System.Drawing.Point(582, 22);
      rdoFilterAND.Name = "rdoFilterAND";
      rdoFilterAND.Size = new System.Drawing.Size(48, 17);
      rdoFilterAND.TabIndex = 2;
      rdoFilterAND.TabStop = true;
      rdoFilterAND.Text = "AND";
      rdoFilterAND.UseVisualStyleBackColor = true;
      rdoFilterAND.CheckedChanged += new System.EventHandler(rdoFilterAND_CheckedChanged);
      //
      // GroupBox9
      //
      GroupBox9.Controls.Add(rdoCents);
      GroupBox9.Controls.Add(rdoDollars);
      GroupBox9.Location = new System.Drawing.Point(530, 263);
      GroupBox9.Name = "GroupBox9";
      GroupBox9.Size = new System.Drawing.Size(252, 89);
      GroupBox9.TabIndex = 9;
      GroupBox9.TabStop = false;
      GroupBox9.Text = "Remittance Amount Settings";
      //
      // rdoCents
      //
      rdoCents.AutoSize = true;
      rdoCents.Location = new System.Drawing.Point(20, 55);
      rdoCents.Name = "rdoCents";
      rdoCents.Size = new System.Drawing.Size(52, 17);
      rdoCents.TabIndex = 1;
      rdoCents.TabStop = true;
      rdoCents.Text = "Cents";
      rdoCents.UseVisualStyleBackColor = true;
      rdoCents.CheckedChanged += new System.EventHandler(rdoCents_CheckedChanged);
      //
      // rdoDollars
      //
      rdoDollars.AutoSize = true;
      rdoDollars.Location = new System.Drawing.Point(20, 31);
      rdoDollars.Name = "rdoDollars";
      rdoDollars.Size = new System.Drawing.Size(57, 17);
      rdoDollars.TabIndex = 0;
      rdoDollars.TabStop = true;
      rdoDollars.Text = "Dollars";
      rdoDollars.UseVisualStyleBackColor = true;
      rdoDollars.CheckedChanged += new System.EventHandler(rdoDollars_CheckedChanged);
      //
      // grpDetailAdviceSettings
      //
      grpDetailAdviceSettings.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      grpDetailAdviceSettings.Controls.Add(txtAdviceDelimiter);
      grpDetailAdviceSettings.Controls.Add(txtAdviceChar);
      grpDetailAdviceSettings.Controls.Add(Label23);
      grpDetailAdviceSettings.Controls.Add(Label22);
      grpDetailAdviceSettings.Controls.Add(rdoAdviceDelimited);
      grpDetailAdviceSettings.Controls.Add(rdoAdviceAftEveryChar);
      grpDetailAdviceSettings.Controls.Add(rdoAdviceForEveryRow);
      grpDetailAdviceSettings.Location = new System.Drawing.Point(788, 362);
      grpDetailAdviceSettings.Name = "grpDetailAdviceSettings";
      grpDetailAdviceSettings.Size = new System.Drawing.Size(408, 273);
      grpDetailAdviceSettings.TabIndex = 12;
      grpDetailAdviceSettings.TabStop = false;
      grpDetailAdviceSettings.Text = "For iRTMS Format";
      //
      // txtAdviceDelimiter
      //
      txtAdviceDelimiter.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "AdviceRecDelimiter", true));
      txtAdviceDelimiter.Location = new System.Drawing.Point(172, 123);
      txtAdviceDelimiter.MaxLength = 1;
      txtAdviceDelimiter.Name = "txtAdviceDelimiter";
      txtAdviceDelimiter.Size = new System.Drawing.Size(31, 20);
      txtAdviceDelimiter.TabIndex = 4;
      txtAdviceDelimiter.Validated += new System.EventHandler(Control_Validated);
      //
      // txtAdviceChar
      //
      txtAdviceChar.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsDetailCollection, "AdviceRecChar", true));
      txtAdviceChar.Location = new System.Drawing.Point(102, 92);
      txtAdviceChar.MaxLength = 4;
      txtAdviceChar.Name = "txtAdviceChar";
      txtAdviceChar.Size = new System.Drawing.Size(31, 20);
      txtAdviceChar.TabIndex = 2;
      txtAdviceChar.Validated += new System.EventHandler(Control_Validated);
      //
      // Label23
      //
      Label23.AutoSize = true;
      Label23.Location = new System.Drawing.Point(140, 95);
      Label23.Name = "Label23";
      Label23.Size = new System.Drawing.Size(52, 13);
      Label23.TabIndex = 5;
      Label23.Text = "character";
      //
      // Label22
      //
      Label22.AutoSize = true;
      Label22.Location = new System.Drawing.Point(25, 29);
      Label22.Name = "Label22";
      Label22.Size = new System.Drawing.Size(103, 13);
      Label22.TabIndex = 0;
      Label22.Text = "New Advice Record";
      //
      // rdoAdviceDelimited
      //
      rdoAdviceDelimited.AutoSize = true;
      rdoAdviceDelimited.Location = new System.Drawing.Point(25, 125);
      rdoAdviceDelimited.Name = "rdoAdviceDelimited";
      rdoAdviceDelimited.Size = new System.Drawing.Size(127, 17);
      rdoAdviceDelimited.TabIndex = 3;
      rdoAdviceDelimited.TabStop = true;
      rdoAdviceDelimited.Text = "separated by delimiter";
      rdoAdviceDelimited.UseVisualStyleBackColor = true;
      rdoAdviceDelimited.CheckedChanged += new System.EventHandler(rdoAdviceDelimited_CheckedChanged);
      //
      // rdoAdviceAftEveryChar
      //
      rdoAdviceAftEveryChar.AutoSize = true;
      rdoAdviceAftEveryChar.Location = new System.Drawing.Point(25, 94);
      rdoAdviceAftEveryChar.Name = "rdoAdviceAftEveryChar";
      rdoAdviceAftEveryChar.Size = new System.Drawing.Size(75, 17);
      rdoAdviceAftEveryChar.TabIndex = 1;
      rdoAdviceAftEveryChar.TabStop = true;
      rdoAdviceAftEveryChar.Text = "after every";
      rdoAdviceAftEveryChar.UseVisualStyleBackColor = true;
      rdoAdviceAftEveryChar.CheckedChanged += new System.EventHandler(rdoAdviceAftEveryChar_CheckedChanged);
      //
      // rdoAdviceForEveryRow
      //
      rdoAdviceForEveryRow.AutoSize = true;
      rdoAdviceForEveryRow.Location = new System.Drawing.Point(25, 63);
      rdoAdviceForEveryRow.Name = "rdoAdviceForEveryRow";
      rdoAdviceForEveryRow.Size = new System.Drawing.Size(122, 17);
      rdoAdviceForEveryRow.TabIndex = 0;
      rdoAdviceForEveryRow.TabStop = true;
      rdoAdviceForEveryRow.Text = "for every row of data";
      rdoAdviceForEveryRow.UseVisualStyleBackColor = true;
      rdoAdviceForEveryRow.CheckedChanged += new System.EventHandler(rdoAdviceForEveryRow_CheckedChanged);
      //
      // GroupBox10
      //
      GroupBox10.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      GroupBox10.Controls.Add(cboRef3);
      GroupBox10.Controls.Add(cboRef2);
      GroupBox10.Controls.Add(cboRef1);
      GroupBox10.Controls.Add(Label16);
      GroupBox10.Controls.Add(Label15);
      GroupBox10.Controls.Add(Label14);
      GroupBox10.Location = new System.Drawing.Point(788, 261);
      GroupBox10.Name = "GroupBox10";
      GroupBox10.Size = new System.Drawing.Size(408, 96);
      GroupBox10.TabIndex = 10;
      GroupBox10.TabStop = false;
      GroupBox10.Text = "Duplicate Transaction Reference";
      //
      // cboRef3
      //
      cboRef3.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsDetailCollection, "ReferenceField3", true));
      cboRef3.DisplayMember = "SourceFieldName";
      cboRef3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cboRef3.FormattingEnabled = true;
      cboRef3.Location = new System.Drawing.Point(110, 66);
      cboRef3.Name = "cboRef3";
      cboRef3.Size = new System.Drawing.Size(127, 21);
      cboRef3.TabIndex = 2;
      cboRef3.ValueMember = "SourceFieldName";
      //
      // cboRef2
      //
      cboRef2.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsDetailCollection, "ReferenceField2", true));
      cboRef2.DisplayMember = "SourceFieldName";
      cboRef2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cboRef2.FormattingEnabled = true;
      cboRef2.Location = new System.Drawing.Point(110, 43);
      cboRef2.Name = "cboRef2";
      cboRef2.Size = new System.Drawing.Size(127, 21);
      cboRef2.TabIndex = 1;
      cboRef2.ValueMember = "SourceFieldName";
      //
      // cboRef1
      //
      cboRef1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsDetailCollection, "ReferenceField1", true));
      cboRef1.DisplayMember = "SourceFieldName";
      cboRef1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cboRef1.FormattingEnabled = true;
      cboRef1.Location = new System.Drawing.Point(110, 20);
      cboRef1.Name = "cboRef1";
      cboRef1.Size = new System.Drawing.Size(127, 21);
      cboRef1.TabIndex = 0;
      cboRef1.ValueMember = "SourceFieldName";
      //
      // Label16
      //
      Label16.AutoSize = true;
      Label16.Location = new System.Drawing.Point(25, 46);
      Label16.Name = "Label16";
      Label16.Size = new System.Drawing.Size(64, 13);
      Label16.TabIndex = 2;
      Label16.Text = "Ref. Field2 :";
      //
      // Label15
      //
      Label15.AutoSize = true;
      Label15.Location = new System.Drawing.Point(25, 69);
      Label15.Name = "Label15";
      Label15.Size = new System.Drawing.Size(64, 13);
      Label15.TabIndex = 1;
      Label15.Text = "Ref. Field3 :";
      //
      // Label14
      //
      Label14.AutoSize = true;
      Label14.Location = new System.Drawing.Point(25, 24);
      Label14.Name = "Label14";
      Label14.Size = new System.Drawing.Size(64, 13);
      Label14.TabIndex = 0;
      Label14.Text = "Ref. Field1 :";
      //
      // GroupBox7
      //
      GroupBox7.Controls.Add(chkZerosInDate);
      GroupBox7.Controls.Add(cboDateType);
      GroupBox7.Controls.Add(cboDateSep);
      GroupBox7.Controls.Add(Label10);
      GroupBox7.Controls.Add(Label11);
      GroupBox7.Location = new System.Drawing.Point(255, 263);
      GroupBox7.Name = "GroupBox7";
      GroupBox7.Size = new System.Drawing.Size(269, 89);
      GroupBox7.TabIndex = 8;
      GroupBox7.TabStop = false;
      GroupBox7.Text = "Date Settings";
      //
      // chkZerosInDate
      //
      chkZerosInDate.AutoSize = true;
      chkZerosInDate.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsDetailCollection, "IsZerosInDate", true));
      chkZerosInDate.Location = new System.Drawing.Point(12, 68);
      chkZerosInDate.Name = "chkZerosInDate";
      chkZerosInDate.Size = new System.Drawing.Size(173, 17);
      chkZerosInDate.TabIndex = 2;
      chkZerosInDate.Text = "Zeros in Date(Eg:-1900/01/01)";
      chkZerosInDate.UseVisualStyleBackColor = true;
      //
      // cboDateType
      //
      cboDateType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", bsDetailCollection, "DateType", true));
      cboDateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cboDateType.FormattingEnabled = true;
      cboDateType.Location = new System.Drawing.Point(129, 39);
      cboDateType.Name = "cboDateType";
      cboDateType.Size = new System.Drawing.Size(98, 21);
      cboDateType.TabIndex = 1;
      cboDateType.Validated += new System.EventHandler(Control_Validated);
      //
      // cboDateSep
      //
      cboDateSep.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", bsDetailCollection, "DateSeparator", true));
      cboDateSep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cboDateSep.FormattingEnabled = true;
      cboDateSep.Location = new System.Drawing.Point(129, 13);
      cboDateSep.Name = "cboDateSep";
      cboDateSep.Size = new System.Drawing.Size(98, 21);
      cboDateSep.TabIndex = 0;
      cboDateSep.SelectedIndexChanged += new System.EventHandler(cboDateSep_SelectedIndexChanged);
      cboDateSep.Validated += new System.EventHandler(Control_Validated);
      //
      // Label10
      //
      Label10.AutoSize = true;
      Label10.Location = new System.Drawing.Point(12, 18);
      Label10.Name = "Label10";
      Label10.Size = new System.Drawing.Size(85, 13);
      Label10.TabIndex = 0;
      Label10.Text = "Date Separator :";
      //
      // Label11
      //
      Label11.AutoSize = true;
      Label11.Location = new System.Drawing.Point(12, 42);
      Label11.Name = "Label11";
      Label11.Size = new System.Drawing.Size(63, 13);
      Label11.TabIndex = 1;
      Label11.Text = "Date Type :";
      //
      // GroupBox8
      //
      GroupBox8.Controls.Add(cboThousandSep);
      GroupBox8.Controls.Add(cboDecimalSep);
      GroupBox8.Controls.Add(Label13);
      GroupBox8.Controls.Add(Label12);
      GroupBox8.Location = new System.Drawing.Point(8, 263);
      GroupBox8.Name = "GroupBox8";
      GroupBox8.Size = new System.Drawing.Size(241, 89);
      GroupBox8.TabIndex = 7;
      GroupBox8.TabStop = false;
      GroupBox8.Text = "Number Settings";
      //
      // cboThousandSep
      //
      cboThousandSep.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", bsDetailCollection, "ThousandSeparator", true));
      cboThousandSep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cboThousandSep.FormattingEnabled = true;
      cboThousandSep.Location = new System.Drawing.Point(126, 58);
      cboThousandSep.Name = "cboThousandSep";
      cboThousandSep.Size = new System.Drawing.Size(94, 21);
      cboThousandSep.TabIndex = 1;
      cboThousandSep.Validated += new System.EventHandler(Control_Validated);
      //
      // cboDecimalSep
      //
      cboDecimalSep.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", bsDetailCollection, "DecimalSeparator", true));
      cboDecimalSep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cboDecimalSep.FormattingEnabled = true;
      cboDecimalSep.Location = new System.Drawing.Point(126, 22);
      cboDecimalSep.Name = "cboDecimalSep";
      cboDecimalSep.Size = new System.Drawing.Size(95, 21);
      cboDecimalSep.TabIndex = 0;
      cboDecimalSep.Validated += new System.EventHandler(Control_Validated);
      //
      // Label13
      //
      Label13.Location = new System.Drawing.Point(6, 62);
      Label13.Name = "Label13";
      Label13.Size = new System.Drawing.Size(113, 17);
      Label13.TabIndex = 4;
      Label13.Text = "Thousand Separator :";
      //
      // Label12
      //
      Label12.Location = new System.Drawing.Point(6, 24);
      Label12.Name = "Label12";
      Label12.Size = new System.Drawing.Size(102, 17);
      Label12.TabIndex = 3;
      Label12.Text = "Decimal Separator :";
      //
      // pnlSetup
      //
      pnlSetup.AutoScroll = true;
      pnlSetup.Dock = System.Windows.Forms.DockStyle.Fill;
      pnlSetup.Location = new System.Drawing.Point(3, 3);
      pnlSetup.Name = "pnlSetup";
      pnlSetup.Size = new System.Drawing.Size(1199, 637);
      pnlSetup.TabIndex = 0;
      //
      // TabPage5
      //
      TabPage5.Controls.Add(LookupGroupBox);
      TabPage5.Location = new System.Drawing.Point(4, 24);
      TabPage5.Name = "TabPage5";
      TabPage5.Size = new System.Drawing.Size(1205, 641);
      TabPage5.TabIndex = 4;
      TabPage5.Text = "         Lookup         ";
      TabPage5.UseVisualStyleBackColor = true;
      //
      // LookupGroupBox
      //
      LookupGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      LookupGroupBox.Controls.Add(dgvLookup);
      LookupGroupBox.Controls.Add(btnLookupDown);
      LookupGroupBox.Controls.Add(btnLookupUp);
      LookupGroupBox.Location = new System.Drawing.Point(6, 4);
      LookupGroupBox.Name = "LookupGroupBox";
      LookupGroupBox.Size = new System.Drawing.Size(1057, 563);
      LookupGroupBox.TabIndex = 0;
      LookupGroupBox.TabStop = false;
      LookupGroupBox.Text = "Lookup";
      //
      // dgvLookup
      //
      dgvLookup.AllowUserToResizeRows = false;
      x.BackColor = System.Drawing.Color.Gainsboro;
      dgvLookup.AlternatingRowsDefaultCellStyle = x;
      dgvLookup.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      dgvLookup.AutoGenerateColumns = false;
      dgvLookup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgvLookup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{
      dgvLookupbtnDelete,
      dgvLookupBankFieldNameCombo,
      dgvLookupSourceFieldNameCombo,
      dgvLookupTableNameCombo,
      dgvLookupLookupKeyCombo,
      dgvLookupLookupValueCombo,
      dgvLookupTableNameCombo2,
      dgvLookupLookupKeyCombo2,
      dgvLookupLookupValueCombo2,
      dgvLookupTableNameCombo3,
      dgvLookupLookupKeyCombo3,
      dgvLookupLookupValueCombo3});
      dgvLookup.DataSource = bsLookupCollection;
      dgvLookup.Location = new System.Drawing.Point(4, 52);
      dgvLookup.MultiSelect = false;
      dgvLookup.Name = "dgvLookup";
      dgvLookup.RowHeadersVisible = false;
      dgvLookup.RowHeadersWidth = 30;
      dgvLookup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      dgvLookup.Size = new System.Drawing.Size(1049, 505);
      dgvLookup.TabIndex = 2;
      dgvLookup.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvLookup_CellContentClick);
      dgvLookup.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvLookup_EditingControlShowing);
      //
      // dgvLookupbtnDelete
      //
      dgvLookupbtnDelete.HeaderText = "X";
      dgvLookupbtnDelete.MinimumWidth = 6;
      dgvLookupbtnDelete.Name = "dgvLookupbtnDelete";
      dgvLookupbtnDelete.Text = "X";
      dgvLookupbtnDelete.UseColumnTextForButtonValue = true;
      dgvLookupbtnDelete.Width = 20;
      //
      // dgvLookupBankFieldNameCombo
      //
      dgvLookupBankFieldNameCombo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvLookupBankFieldNameCombo.DataPropertyName = "BankFieldName";
      dgvLookupBankFieldNameCombo.DataSource = bsLookupBankField;
      dgvLookupBankFieldNameCombo.DisplayMember = "BankField";
      dgvLookupBankFieldNameCombo.HeaderText = "Bank Field";
      dgvLookupBankFieldNameCombo.MinimumWidth = 6;
      dgvLookupBankFieldNameCombo.Name = "dgvLookupBankFieldNameCombo";
      dgvLookupBankFieldNameCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvLookupBankFieldNameCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // bsLookupBankField
      //
      bsLookupBankField.DataMember = "MapBankFields";
      bsLookupBankField.DataSource = bsDetailCollection;
      //
      // dgvLookupSourceFieldNameCombo
      //
      dgvLookupSourceFieldNameCombo.DataPropertyName = "SourceFieldName";
      dgvLookupSourceFieldNameCombo.DataSource = bsLookupSourceField;
      dgvLookupSourceFieldNameCombo.DisplayMember = "SourceFieldName";
      dgvLookupSourceFieldNameCombo.HeaderText = "Source Field";
      dgvLookupSourceFieldNameCombo.MinimumWidth = 6;
      dgvLookupSourceFieldNameCombo.Name = "dgvLookupSourceFieldNameCombo";
      dgvLookupSourceFieldNameCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvLookupSourceFieldNameCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvLookupSourceFieldNameCombo.ValueMember = "SourceFieldName";
      dgvLookupSourceFieldNameCombo.Width = 194;
      //
      // bsLookupSourceField
      //
      bsLookupSourceField.DataMember = "MapSourceFields";
      bsLookupSourceField.DataSource = bsDetailCollection;
      //
      // dgvLookupTableNameCombo
      //
      dgvLookupTableNameCombo.DataPropertyName = "TableName";
      dgvLookupTableNameCombo.HeaderText = "Table";
      dgvLookupTableNameCombo.MinimumWidth = 6;
      dgvLookupTableNameCombo.Name = "dgvLookupTableNameCombo";
      dgvLookupTableNameCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvLookupTableNameCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvLookupTableNameCombo.Width = 90;
      //
      // dgvLookupLookupKeyCombo
      //
      dgvLookupLookupKeyCombo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvLookupLookupKeyCombo.DataPropertyName = "LookupKey";
      dgvLookupLookupKeyCombo.HeaderText = "Lookup Key";
      dgvLookupLookupKeyCombo.MinimumWidth = 6;
      dgvLookupLookupKeyCombo.Name = "dgvLookupLookupKeyCombo";
      dgvLookupLookupKeyCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvLookupLookupKeyCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // dgvLookupLookupValueCombo
      //
      dgvLookupLookupValueCombo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvLookupLookupValueCombo.DataPropertyName = "LookupValue";
      dgvLookupLookupValueCombo.HeaderText = "Lookup Value";
      dgvLookupLookupValueCombo.MinimumWidth = 6;
      dgvLookupLookupValueCombo.Name = "dgvLookupLookupValueCombo";
      dgvLookupLookupValueCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvLookupLookupValueCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // dgvLookupTableNameCombo2
      //
      dgvLookupTableNameCombo2.DataPropertyName = "TableName2";
      dgvLookupTableNameCombo2.HeaderText = "Table2";
      dgvLookupTableNameCombo2.MinimumWidth = 6;
      dgvLookupTableNameCombo2.Name = "dgvLookupTableNameCombo2";
      dgvLookupTableNameCombo2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvLookupTableNameCombo2.Width = 125;
      //
      // dgvLookupLookupKeyCombo2
      //
      dgvLookupLookupKeyCombo2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvLookupLookupKeyCombo2.DataPropertyName = "LookupKey2";
      dgvLookupLookupKeyCombo2.HeaderText = "Lookup Key2";
      dgvLookupLookupKeyCombo2.MinimumWidth = 6;
      dgvLookupLookupKeyCombo2.Name = "dgvLookupLookupKeyCombo2";
      dgvLookupLookupKeyCombo2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // dgvLookupLookupValueCombo2
      //
      dgvLookupLookupValueCombo2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvLookupLookupValueCombo2.DataPropertyName = "LookupValue2";
      dgvLookupLookupValueCombo2.HeaderText = "Lookup Value2";
      dgvLookupLookupValueCombo2.MinimumWidth = 6;
      dgvLookupLookupValueCombo2.Name = "dgvLookupLookupValueCombo2";
      dgvLookupLookupValueCombo2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // dgvLookupTableNameCombo3
      //
      dgvLookupTableNameCombo3.DataPropertyName = "TableName3";
      dgvLookupTableNameCombo3.HeaderText = "Table3";
      dgvLookupTableNameCombo3.MinimumWidth = 6;
      dgvLookupTableNameCombo3.Name = "dgvLookupTableNameCombo3";
      dgvLookupTableNameCombo3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvLookupTableNameCombo3.Width = 125;
      //
      // dgvLookupLookupKeyCombo3
      //
      dgvLookupLookupKeyCombo3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvLookupLookupKeyCombo3.DataPropertyName = "LookupKey3";
      dgvLookupLookupKeyCombo3.HeaderText = "Lookup Key3";
      dgvLookupLookupKeyCombo3.MinimumWidth = 6;
      dgvLookupLookupKeyCombo3.Name = "dgvLookupLookupKeyCombo3";
      dgvLookupLookupKeyCombo3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // dgvLookupLookupValueCombo3
      //
      dgvLookupLookupValueCombo3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvLookupLookupValueCombo3.DataPropertyName = "LookupValue3";
      dgvLookupLookupValueCombo3.HeaderText = "Lookup Value3";
      dgvLookupLookupValueCombo3.MinimumWidth = 6;
      dgvLookupLookupValueCombo3.Name = "dgvLookupLookupValueCombo3";
      dgvLookupLookupValueCombo3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // bsLookupCollection
      //
      bsLookupCollection.DataMember = "LookupSettings";
      bsLookupCollection.DataSource = bsDetailCollection;
      //
      // btnLookupDown
      //
      btnLookupDown.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnLookupDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnLookupDown.Location = new System.Drawing.Point(40, 21);
      btnLookupDown.Name = "btnLookupDown";
      btnLookupDown.Size = new System.Drawing.Size(27, 25);
      btnLookupDown.TabIndex = 1;
      btnLookupDown.Text = "▼";
      btnLookupDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnLookupDown.UseVisualStyleBackColor = true;
      btnLookupDown.Click += new System.EventHandler(btnLookupDown_Click);
      //
      // btnLookupUp
      //
      btnLookupUp.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnLookupUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnLookupUp.Location = new System.Drawing.Point(6, 21);
      btnLookupUp.Name = "btnLookupUp";
      btnLookupUp.Size = new System.Drawing.Size(27, 25);
      btnLookupUp.TabIndex = 0;
      btnLookupUp.Text = "▲";
      btnLookupUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnLookupUp.UseVisualStyleBackColor = true;
      btnLookupUp.Click += new System.EventHandler(btnLookupUp_Click);
      //
      // TabPage6
      //
      TabPage6.Controls.Add(CalculationGroupBox);
      TabPage6.Location = new System.Drawing.Point(4, 24);
      TabPage6.Name = "TabPage6";
      TabPage6.Size = new System.Drawing.Size(1205, 641);
      TabPage6.TabIndex = 5;
      TabPage6.Text = "          Calculation       ";
      TabPage6.UseVisualStyleBackColor = true;
      //
      // CalculationGroupBox
      //
      CalculationGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      CalculationGroupBox.Controls.Add(btnDownCalc);
      CalculationGroupBox.Controls.Add(btnUpCalc);
      CalculationGroupBox.Controls.Add(dgvCalc);
      CalculationGroupBox.Location = new System.Drawing.Point(6, 4);
      CalculationGroupBox.Name = "CalculationGroupBox";
      CalculationGroupBox.Size = new System.Drawing.Size(1049, 527);
      CalculationGroupBox.TabIndex = 0;
      CalculationGroupBox.TabStop = false;
      CalculationGroupBox.Text = "Calculation Fields";
      //
      // btnDownCalc
      //
      btnDownCalc.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnDownCalc.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnDownCalc.Location = new System.Drawing.Point(40, 23);
      btnDownCalc.Name = "btnDownCalc";
      btnDownCalc.Size = new System.Drawing.Size(27, 25);
      btnDownCalc.TabIndex = 1;
      btnDownCalc.Text = "▼";
      btnDownCalc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnDownCalc.UseVisualStyleBackColor = true;
      btnDownCalc.Click += new System.EventHandler(btnDownCalc_Click);
      //
      // btnUpCalc
      //
      btnUpCalc.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      btnUpCalc.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btnUpCalc.Location = new System.Drawing.Point(6, 23);
      btnUpCalc.Name = "btnUpCalc";
      btnUpCalc.Size = new System.Drawing.Size(27, 25);
      btnUpCalc.TabIndex = 0;
      btnUpCalc.Text = "▲";
      btnUpCalc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btnUpCalc.UseVisualStyleBackColor = true;
      btnUpCalc.Click += new System.EventHandler(btnUpCalc_Click);
      //
      // dgvCalc
      //
      dgvCalc.AllowUserToResizeRows = false;
      y.BackColor = System.Drawing.Color.Gainsboro;
      dgvCalc.AlternatingRowsDefaultCellStyle = y;
      dgvCalc.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      dgvCalc.AutoGenerateColumns = false;
      dgvCalc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgvCalc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]{
      dgvCalcbtnDelete,
      dgvCalcBankFieldNameCombo,
      dgvCalcOperand1Combo,
      dgvCalOperator1Combo,
      dgvCalcOperand2Combo,
      dgvCalcOperator2Combo,
      dgvCalcOperand3Combo});
      dgvCalc.DataSource = bsCalcCollection;
      dgvCalc.Location = new System.Drawing.Point(6, 54);
      dgvCalc.MultiSelect = false;
      dgvCalc.Name = "dgvCalc";
      dgvCalc.RowHeadersVisible = false;
      dgvCalc.RowHeadersWidth = 30;
      dgvCalc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      dgvCalc.Size = new System.Drawing.Size(1036, 429);
      dgvCalc.TabIndex = 2;
      dgvCalc.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvCalc_CellContentClick);
      //
      // dgvCalcbtnDelete
      //
      dgvCalcbtnDelete.HeaderText = "X";
      dgvCalcbtnDelete.MinimumWidth = 6;
      dgvCalcbtnDelete.Name = "dgvCalcbtnDelete";
      dgvCalcbtnDelete.Text = "X";
      dgvCalcbtnDelete.UseColumnTextForButtonValue = true;
      dgvCalcbtnDelete.Width = 20;
      //
      // dgvCalcBankFieldNameCombo
      //
      dgvCalcBankFieldNameCombo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvCalcBankFieldNameCombo.DataPropertyName = "BankFieldName";
      dgvCalcBankFieldNameCombo.DataSource = bsCalcBankField;
      dgvCalcBankFieldNameCombo.DisplayMember = "BankField";
      dgvCalcBankFieldNameCombo.HeaderText = "Bank Field";
      dgvCalcBankFieldNameCombo.MinimumWidth = 6;
      dgvCalcBankFieldNameCombo.Name = "dgvCalcBankFieldNameCombo";
      dgvCalcBankFieldNameCombo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvCalcBankFieldNameCombo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // bsCalcBankField
      //
      bsCalcBankField.DataMember = "MapBankFields";
      bsCalcBankField.DataSource = bsDetailCollection;
      //
      // dgvCalcOperand1Combo
      //
      dgvCalcOperand1Combo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvCalcOperand1Combo.DataPropertyName = "Operand1";
      dgvCalcOperand1Combo.DataSource = bsCalOperand1SourceField;
      dgvCalcOperand1Combo.DisplayMember = "SourceFieldName";
      dgvCalcOperand1Combo.HeaderText = "Operand 1";
      dgvCalcOperand1Combo.MinimumWidth = 6;
      dgvCalcOperand1Combo.Name = "dgvCalcOperand1Combo";
      dgvCalcOperand1Combo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvCalcOperand1Combo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvCalcOperand1Combo.ValueMember = "SourceFieldName";
      //
      // bsCalOperand1SourceField
      //
      bsCalOperand1SourceField.DataMember = "MapSourceFields";
      bsCalOperand1SourceField.DataSource = bsDetailCollection;
      //
      // dgvCalOperator1Combo
      //
      dgvCalOperator1Combo.DataPropertyName = "Operator1";
      dgvCalOperator1Combo.HeaderText = "Operator 1";
      dgvCalOperator1Combo.MinimumWidth = 6;
      dgvCalOperator1Combo.Name = "dgvCalOperator1Combo";
      dgvCalOperator1Combo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvCalOperator1Combo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvCalOperator1Combo.Width = 84;
      //
      // dgvCalcOperand2Combo
      //
      dgvCalcOperand2Combo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvCalcOperand2Combo.DataPropertyName = "Operand2";
      dgvCalcOperand2Combo.DataSource = bsCalcOperand2SourceField;
      dgvCalcOperand2Combo.DisplayMember = "SourceFieldName";
      dgvCalcOperand2Combo.HeaderText = "Operand 2";
      dgvCalcOperand2Combo.MinimumWidth = 6;
      dgvCalcOperand2Combo.Name = "dgvCalcOperand2Combo";
      dgvCalcOperand2Combo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvCalcOperand2Combo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvCalcOperand2Combo.ValueMember = "SourceFieldName";
      //
      // bsCalcOperand2SourceField
      //
      bsCalcOperand2SourceField.DataMember = "MapSourceFields";
      bsCalcOperand2SourceField.DataSource = bsDetailCollection;
      //
      // dgvCalcOperator2Combo
      //
      dgvCalcOperator2Combo.DataPropertyName = "Operator2";
      dgvCalcOperator2Combo.HeaderText = "Operator 2";
      dgvCalcOperator2Combo.MinimumWidth = 6;
      dgvCalcOperator2Combo.Name = "dgvCalcOperator2Combo";
      dgvCalcOperator2Combo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvCalcOperator2Combo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvCalcOperator2Combo.Width = 84;
      //
      // dgvCalcOperand3Combo
      //
      dgvCalcOperand3Combo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dgvCalcOperand3Combo.DataPropertyName = "Operand3";
      dgvCalcOperand3Combo.DataSource = bsCalcOperand3SourceField;
      dgvCalcOperand3Combo.DisplayMember = "SourceFieldName";
      dgvCalcOperand3Combo.HeaderText = "Operand 3";
      dgvCalcOperand3Combo.MinimumWidth = 6;
      dgvCalcOperand3Combo.Name = "dgvCalcOperand3Combo";
      dgvCalcOperand3Combo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      dgvCalcOperand3Combo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      dgvCalcOperand3Combo.ValueMember = "SourceFieldName";
      //
      // bsCalcOperand3SourceField
      //
      bsCalcOperand3SourceField.DataMember = "MapSourceFields";
      bsCalcOperand3SourceField.DataSource = bsDetailCollection;
      //
      // bsCalcCollection
      //
      bsCalcCollection.DataMember = "CalculatedFields";
      bsCalcCollection.DataSource = bsDetailCollection;
      //
      // bsRefField3Collection
      //
      bsRefField3Collection.DataMember = "MapSourceFields";
      bsRefField3Collection.DataSource = bsDetailCollection;
      //
      // bsRefField2Collection
      //
      bsRefField2Collection.DataMember = "MapSourceFields";
      bsRefField2Collection.DataSource = bsDetailCollection;
      //
      // bsRefField1Collection
      //
      bsRefField1Collection.DataMember = "MapSourceFields";
      bsRefField1Collection.DataSource = bsDetailCollection;
      //
      // Label1
      //
      Label1.AutoSize = true;
      Label1.Location = new System.Drawing.Point(7, 19);
      Label1.Name = "Label1";
      Label1.Size = new System.Drawing.Size(123, 13);
      Label1.TabIndex = 0;
      Label1.Text = "Master Template Name :";
      //
      // GroupBox1
      //
      GroupBox1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      GroupBox1.Controls.Add(chkEnable);
      GroupBox1.Controls.Add(txtTemplateName);
      GroupBox1.Controls.Add(cboOutputTemplate);
      GroupBox1.Controls.Add(Label2);
      GroupBox1.Controls.Add(Label1);
      GroupBox1.Location = new System.Drawing.Point(6, 8);
      GroupBox1.Name = "GroupBox1";
      GroupBox1.Size = new System.Drawing.Size(1961, 78);
      GroupBox1.TabIndex = 0;
      GroupBox1.TabStop = false;
      GroupBox1.Text = "Template Settings";
      //
      // chkEnable
      //
      chkEnable.AutoSize = true;
      chkEnable.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bsDetailCollection, "IsEnabled", true));
      chkEnable.Location = new System.Drawing.Point(949, 51);
      chkEnable.Name = "chkEnable";
      chkEnable.Size = new System.Drawing.Size(59, 17);
      chkEnable.TabIndex = 2;
      chkEnable.Text = "Enable";
      chkEnable.UseVisualStyleBackColor = true;
      chkEnable.CheckedChanged += new System.EventHandler(chkEnable_CheckedChanged);
      //
      // pnlTop
      //
      pnlTop.Controls.Add(GroupBox1);
      pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      pnlTop.Location = new System.Drawing.Point(0, 0);
      pnlTop.Name = "pnlTop";
      pnlTop.Size = new System.Drawing.Size(1213, 92);
      pnlTop.TabIndex = 0;
      //
      // btnPreview
      //
      btnPreview.Location = new System.Drawing.Point(328, 3);
      btnPreview.Name = "btnPreview";
      btnPreview.Size = new System.Drawing.Size(87, 37);
      btnPreview.TabIndex = 53;
      btnPreview.Text = "&Preview";
      btnPreview.UseVisualStyleBackColor = true;
      btnPreview.Click += new System.EventHandler(btnPreview_Click);
      //
      // btnCancel
      //
      btnCancel.Location = new System.Drawing.Point(421, 3);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new System.Drawing.Size(87, 37);
      btnCancel.TabIndex = 54;
      btnCancel.Text = "&Cancel";
      btnCancel.UseVisualStyleBackColor = true;
      btnCancel.Click += new System.EventHandler(btnCancel_Click);
      //
      // btnSave
      //
      btnSave.Location = new System.Drawing.Point(107, 3);
      btnSave.Name = "btnSave";
      btnSave.Size = new System.Drawing.Size(87, 37);
      btnSave.TabIndex = 51;
      btnSave.Text = "&Save";
      btnSave.UseVisualStyleBackColor = true;
      btnSave.Click += new System.EventHandler(btnSave_Click);
      //
      // pnlBottom
      //
      pnlBottom.Controls.Add(btnEdit);
      pnlBottom.Controls.Add(btnCancel);
      pnlBottom.Controls.Add(btnPreview);
      pnlBottom.Controls.Add(btnSave);
      pnlBottom.Controls.Add(btnSaveAsDraft);
      pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      pnlBottom.Location = new System.Drawing.Point(0, 761);
      pnlBottom.Name = "pnlBottom";
      pnlBottom.Size = new System.Drawing.Size(1213, 42);
      pnlBottom.TabIndex = 2;
      //
      // btnEdit
      //
      btnEdit.Enabled = false;
      btnEdit.Location = new System.Drawing.Point(14, 2);
      btnEdit.Name = "btnEdit";
      btnEdit.Size = new System.Drawing.Size(87, 37);
      btnEdit.TabIndex = 50;
      btnEdit.Text = "&Edit";
      btnEdit.UseVisualStyleBackColor = true;
      btnEdit.Click += new System.EventHandler(btnEdit_Click);
      //
      // btnSaveAsDraft
      //
      btnSaveAsDraft.Location = new System.Drawing.Point(201, 3);
      btnSaveAsDraft.Name = "btnSaveAsDraft";
      btnSaveAsDraft.Size = new System.Drawing.Size(121, 37);
      btnSaveAsDraft.TabIndex = 52;
      btnSaveAsDraft.Text = "Save As &Draft";
      btnSaveAsDraft.UseVisualStyleBackColor = true;
      btnSaveAsDraft.Click += new System.EventHandler(btnSaveAsDraft_Click);
      //
      // OpenFileDialog1
      //
      OpenFileDialog1.Filter = "Excel Files(*.xls)|*.xls|Excel 2007 Files(*.xlsx)|*.xlsx";
      OpenFileDialog1.RestoreDirectory = true;
      //
      // ErrorProvider1
      //
      ErrorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      ErrorProvider1.ContainerControl = this;
      //
      // ucCommonTemplateExcelDetail
      //
      Controls.Add(pnlFill);
      Controls.Add(pnlTop);
      Controls.Add(pnlBottom);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      Name = "ucCommonTemplateExcelDetail";
      Size = new System.Drawing.Size(1213, 803);
      Load += new System.EventHandler(ucCommonTemplateExcelDetail_Load);
      TabPage3.ResumeLayout(false);
      pnlMapBottom.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)dgvBank).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsMapBankCollection).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsDetailCollection).EndInit();
      ((System.ComponentModel.ISupportInitialize)dgvSource).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsMapSourceCollection).EndInit();
      ((System.ComponentModel.ISupportInitialize)dgvSampleData).EndInit();
      GroupBox6.ResumeLayout(false);
      FieldSettingGroupBox.ResumeLayout(false);
      FieldSettingGroupBox.PerformLayout();
      ExcelSettingGroupBox.ResumeLayout(false);
      ExcelSettingGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)bsWorksheetCollection).EndInit();
      ((System.ComponentModel.ISupportInitialize)dgvEditable).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsEditableBankField).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsEditableCollection).EndInit();
      TranslationGroupBox.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)dgvTranslator).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsTranslateBankField).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsTranslatorCollection).EndInit();
      TabPage4.ResumeLayout(false);
      EditableGroupBox.ResumeLayout(false);
      StringManipulationGroupBox.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)dgvStrManip).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsStrManipBankField).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsStrManipCollection).EndInit();
      TabPage7.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)bsOutputTemplate).EndInit();
      pnlFill.ResumeLayout(false);
      tabDetail.ResumeLayout(false);
      TabPage2.ResumeLayout(false);
      pnlSetupBottom.ResumeLayout(false);
      pnlSetupBottom.PerformLayout();
      RecordTypeIndicatorGroupBox.ResumeLayout(false);
      RecordTypeIndicatorGroupBox.PerformLayout();
      grpDetailFilterSettings.ResumeLayout(false);
      grpDetailFilterSettings.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)dgvFilter).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsFilterFieldCollection).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsRowFilterCollection).EndInit();
      GroupBox9.ResumeLayout(false);
      GroupBox9.PerformLayout();
      grpDetailAdviceSettings.ResumeLayout(false);
      grpDetailAdviceSettings.PerformLayout();
      GroupBox10.ResumeLayout(false);
      GroupBox10.PerformLayout();
      GroupBox7.ResumeLayout(false);
      GroupBox7.PerformLayout();
      GroupBox8.ResumeLayout(false);
      TabPage5.ResumeLayout(false);
      LookupGroupBox.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)dgvLookup).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsLookupBankField).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsLookupSourceField).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsLookupCollection).EndInit();
      TabPage6.ResumeLayout(false);
      CalculationGroupBox.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)dgvCalc).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsCalcBankField).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsCalOperand1SourceField).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsCalcOperand2SourceField).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsCalcOperand3SourceField).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsCalcCollection).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsRefField3Collection).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsRefField2Collection).EndInit();
      ((System.ComponentModel.ISupportInitialize)bsRefField1Collection).EndInit();
      GroupBox1.ResumeLayout(false);
      GroupBox1.PerformLayout();
      pnlTop.ResumeLayout(false);
      pnlBottom.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)ErrorProvider1).EndInit();
      ResumeLayout(false);
    }
  }
}
