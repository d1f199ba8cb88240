namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
    {
        /// <summary>
        /// The designer code stands in four parts: this first one creates every control and
        /// configures the template settings, the tab control, the Setup page's containers, the
        /// filter grid and the record-type indicators; parts 2 to 4 configure the rest.
        /// </summary>
        private void InitializeComponent()
        {
            InitializeComponentPart1();
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }

        private void InitializeComponentPart1()
        {
            this.components = new System.ComponentModel.Container();
            this.gbxTemplateSettings = new System.Windows.Forms.GroupBox();
            this.txtCommonTemplateName = new System.Windows.Forms.TextBox();
            this.cboOutputTemplate = new System.Windows.Forms.ComboBox();
            this.lblCommonTemplateName = new System.Windows.Forms.Label();
            this.lblOutputTemplate = new System.Windows.Forms.Label();
            this.tabDetail = new System.Windows.Forms.TabControl();
            this.tbPgRetrieve = new System.Windows.Forms.TabPage();
            this.tbPgMap = new System.Windows.Forms.TabPage();
            this.tbPgTranslate = new System.Windows.Forms.TabPage();
            this.tbPgLookup = new System.Windows.Forms.TabPage();
            this.tbPgCalculatedValues = new System.Windows.Forms.TabPage();
            this.tbPgStringManipulation = new System.Windows.Forms.TabPage();
            this.gbxSeparatorSettings = new System.Windows.Forms.GroupBox();
            this.lblDelimiter = new System.Windows.Forms.Label();
            this.lblEnclosureChar = new System.Windows.Forms.Label();
            this.cboEnclosureChar = new System.Windows.Forms.ComboBox();
            this.cboDelimiter = new System.Windows.Forms.ComboBox();
            this.dgvBank = new System.Windows.Forms.DataGridView();
            this.dgvSource = new System.Windows.Forms.DataGridView();
            this.gbxEditableSetting = new System.Windows.Forms.GroupBox();
            this.dgvEditable = new System.Windows.Forms.DataGridView();
            this.gbxTranslatorSetting = new System.Windows.Forms.GroupBox();
            this.dgvTranslator = new System.Windows.Forms.DataGridView();
            this.lblOtherDelimiter = new System.Windows.Forms.Label();
            this.txtOtherDelimiter = new System.Windows.Forms.TextBox();
            this.gbxFieldSettings = new System.Windows.Forms.GroupBox();
            this.lblTransactionStartRow = new System.Windows.Forms.Label();
            this.lblHeaderRowNo = new System.Windows.Forms.Label();
            this.chkHeaderAsField = new System.Windows.Forms.CheckBox();
            this.GroupBox14 = new System.Windows.Forms.GroupBox();
            this.ComboBox4 = new System.Windows.Forms.ComboBox();
            this.ComboBox5 = new System.Windows.Forms.ComboBox();
            this.ComboBox6 = new System.Windows.Forms.ComboBox();
            this.Label20 = new System.Windows.Forms.Label();
            this.Label21 = new System.Windows.Forms.Label();
            this.Label24 = new System.Windows.Forms.Label();
            this.GroupBox15 = new System.Windows.Forms.GroupBox();
            this.TextBox3 = new System.Windows.Forms.TextBox();
            this.Label25 = new System.Windows.Forms.Label();
            this.TextBox4 = new System.Windows.Forms.TextBox();
            this.Label26 = new System.Windows.Forms.Label();
            this.RadioButton1 = new System.Windows.Forms.RadioButton();
            this.RadioButton2 = new System.Windows.Forms.RadioButton();
            this.RadioButton8 = new System.Windows.Forms.RadioButton();
            this.GroupBox16 = new System.Windows.Forms.GroupBox();
            this.RadioButton9 = new System.Windows.Forms.RadioButton();
            this.RadioButton10 = new System.Windows.Forms.RadioButton();
            this.GroupBox17 = new System.Windows.Forms.GroupBox();
            this.ComboBox7 = new System.Windows.Forms.ComboBox();
            this.ComboBox8 = new System.Windows.Forms.ComboBox();
            this.Label27 = new System.Windows.Forms.Label();
            this.Label28 = new System.Windows.Forms.Label();
            this.GroupBox18 = new System.Windows.Forms.GroupBox();
            this.RadioButton11 = new System.Windows.Forms.RadioButton();
            this.RadioButton12 = new System.Windows.Forms.RadioButton();
            this.DataGridView8 = new System.Windows.Forms.DataGridView();
            this.DataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.DataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.GroupBox19 = new System.Windows.Forms.GroupBox();
            this.ComboBox9 = new System.Windows.Forms.ComboBox();
            this.ComboBox10 = new System.Windows.Forms.ComboBox();
            this.CheckBox3 = new System.Windows.Forms.CheckBox();
            this.Label29 = new System.Windows.Forms.Label();
            this.Label30 = new System.Windows.Forms.Label();
            this.btnLookupRowDown = new System.Windows.Forms.Button();
            this.btnLookupRowUp = new System.Windows.Forms.Button();
            this.btnTranslatorSettingRowUp = new System.Windows.Forms.Button();
            this.btnTranslatorSettingRowDown = new System.Windows.Forms.Button();
            this.btnEditableSettingRowDown = new System.Windows.Forms.Button();
            this.btnEditableSettingRowUp = new System.Windows.Forms.Button();
            this.gbxLookup = new System.Windows.Forms.GroupBox();
            this.dgvLookup = new System.Windows.Forms.DataGridView();
            this.gbxCalculatedValues = new System.Windows.Forms.GroupBox();
            this.btnCalculatedFieldsRowDown = new System.Windows.Forms.Button();
            this.btnCalculatedFieldsRowUp = new System.Windows.Forms.Button();
            this.dgvCalculated = new System.Windows.Forms.DataGridView();
            this.gbxStringManipulation = new System.Windows.Forms.GroupBox();
            this.btnStringManipulationRowDown = new System.Windows.Forms.Button();
            this.btnStringManipulationRowUp = new System.Windows.Forms.Button();
            this.dgvStringManipulation = new System.Windows.Forms.DataGridView();
            this.txtTransactionStartRow = new NumberBox();
            this.txtHeaderRowNo = new NumberBox();
            this.gbxSampleRowData = new System.Windows.Forms.GroupBox();
            this.txtSampleRowData = new System.Windows.Forms.TextBox();
            this.btnRetrieve = new System.Windows.Forms.Button();
            this.gbxCarriageReturnSettings = new System.Windows.Forms.GroupBox();
            this.txtSampleRow = new NumberBox();
            this.lblSampleRow = new System.Windows.Forms.Label();
            this.rdoDelimited = new System.Windows.Forms.RadioButton();
            this.gbxDelimiterSettings = new System.Windows.Forms.GroupBox();
            this.txtLenOfChar = new NumberBox();
            this.txtStartingChar = new NumberBox();
            this.lblLenOfChar = new System.Windows.Forms.Label();
            this.lblStartingCharacter = new System.Windows.Forms.Label();
            this.rdoCarriageReturn = new System.Windows.Forms.RadioButton();
            this.chkFixedWidth = new System.Windows.Forms.CheckBox();
            this.lblFileType = new System.Windows.Forms.Label();
            this.lblSourceFileName = new System.Windows.Forms.Label();
            this.btnBrowseSourceFile = new System.Windows.Forms.Button();
            this.txtSourceFileName = new System.Windows.Forms.TextBox();
            this.btnFilterSettingsUp = new System.Windows.Forms.Button();
            this.btnFilterSettingsDown = new System.Windows.Forms.Button();
            this.rdoFilterSettingOR = new System.Windows.Forms.RadioButton();
            this.rdoFilterSettingAND = new System.Windows.Forms.RadioButton();
            this.gbxRemittanceAmtSettings = new System.Windows.Forms.GroupBox();
            this.rdoCents = new System.Windows.Forms.RadioButton();
            this.rdoDollars = new System.Windows.Forms.RadioButton();
            this.gbxDetailAdviceSettings = new System.Windows.Forms.GroupBox();
            this.txtAdviseRecordDelimiter = new System.Windows.Forms.TextBox();
            this.Label23 = new System.Windows.Forms.Label();
            this.Label22 = new System.Windows.Forms.Label();
            this.rdoIRTMSDelimiter = new System.Windows.Forms.RadioButton();
            this.rdoIRTMSCharPos = new System.Windows.Forms.RadioButton();
            this.rdoIRTMSEveryRow = new System.Windows.Forms.RadioButton();
            this.gbxDuplicateTxnRef = new System.Windows.Forms.GroupBox();
            this.cboDuplicateTxnRefField3 = new System.Windows.Forms.ComboBox();
            this.cboDuplicateTxnRefField2 = new System.Windows.Forms.ComboBox();
            this.cboDuplicateTxnRefField1 = new System.Windows.Forms.ComboBox();
            this.Label16 = new System.Windows.Forms.Label();
            this.Label15 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.gbxDateSettings = new System.Windows.Forms.GroupBox();
            this.cboDateType = new System.Windows.Forms.ComboBox();
            this.cboDateSep = new System.Windows.Forms.ComboBox();
            this.ChkZerosInDate = new System.Windows.Forms.CheckBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.gbxNumberSettings = new System.Windows.Forms.GroupBox();
            this.cboThousandSep = new System.Windows.Forms.ComboBox();
            this.cboDecimalSep = new System.Windows.Forms.ComboBox();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.btnSeparate = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtNoOfCharsPerAdviseRecord = new NumberBox();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.DataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.MappingFieldDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BankValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveAsDraft = new System.Windows.Forms.Button();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.RecordTypeIndicatorGroupBox = new System.Windows.Forms.GroupBox();
            this.IIndicatorTextBox = new System.Windows.Forms.TextBox();
            this.WIndicatorTextBox = new System.Windows.Forms.TextBox();
            this.PIndicatorTextBox = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.IColumnNumberBox = new NumberBox();
            this.WColumnNumberBox = new NumberBox();
            this.PColumnNumberBox = new NumberBox();
            this.bindingSrcRowFilterCollection = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcMapSourceFieldCollection = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcMapBankFieldCollection = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcTranslatorSettingCollection = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcEditableSettingCollection = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcLookupSettingCollection = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcCalculatedFieldCollection = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcStringManipulationCollection = new System.Windows.Forms.BindingSource(this.components);
            this.CommonTemplateHelperBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcOutputTemplate = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcCalculatedFieldsBankField = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcOperand1SourceField = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcOperand2SourceField = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcOperand3SourceField = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcStringManipulationBankField = new System.Windows.Forms.BindingSource(this.components);
            this.DefaultBankValuesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcLookupSourceField = new System.Windows.Forms.BindingSource(this.components);
            this.CommonTemplateHelperBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.CommonTemplateHelperBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcTanslateBankField = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcEditableSettingsBankField = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcLookupBankField = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcRowFilterSourceField = new System.Windows.Forms.BindingSource(this.components);
            this.ErrorProvider1 = new SYRETEC.ZALVALIX.MAGIC.Common.ErrorProviderFixed(this.components);
            this.mapSourceFieldsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.filtersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.filtersBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSrcCommonTemplateTextDetailCollection = new System.Windows.Forms.BindingSource(this.components);
            // Set before the binding sources that take their lists from its item, which look up their
            // DataMember among the item's properties (Mono does so at once).
            this.bindingSrcCommonTemplateTextDetailCollection.DataSource = typeof(SYRETEC.ZALVALIX.MAGIC.CommonTemplate.CommonTemplateTextDetail);
            this.mapSourceFieldsBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.commonTemplateExcelDetailCollectionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.commonTemplateExcelDetailCollectionBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.filtersBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.filteredSourceDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mapSourceFieldsBindingSource3 = new System.Windows.Forms.BindingSource(this.components);
            this.mapSourceFieldsBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.mapBankFieldsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.filtersBindingSource3 = new System.Windows.Forms.BindingSource(this.components);
            this.filteredSourceDataBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dgvBtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgvCmbFilterField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvCmbFilterDataType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvCmbFilterOperator = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvTxtFilterValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.translatorSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mapBankFieldsBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.mapSourceFieldsBindingSource4 = new System.Windows.Forms.BindingSource(this.components);
            this.mapBankFieldsBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.editableSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mapSourceFieldsBindingSource5 = new System.Windows.Forms.BindingSource(this.components);
            this.filtersBindingSource4 = new System.Windows.Forms.BindingSource(this.components);
            this.dgvEditableBtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgvTranslatorEditableSettingCellBankField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.lookupSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvCalculatedBtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgvCalculatedFieldsCellCmbBankField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvCalculatedFieldsOperand1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvCalculatedFieldsCellOperator1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvCalculatedFieldsOperand2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvCalculatedFieldsCellOperator2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvCalculatedFieldsOperand3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.calculatedFieldsBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.calculatedFieldsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.stringManipulationsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvStringManipulationBtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgvStringManipulationCellCmbBankField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvStringManipulationCellStringFunction = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.startingPositionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numberOfCharactersDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvFilterSettings = new System.Windows.Forms.DataGridView();
            this.gbxFilterSetting = new System.Windows.Forms.GroupBox();
            this.dgvTranslatorBtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgvTranslatorSettingsCellCmbBankField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CustomerValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTranslatorCellCboDefaultValues = new DataGridViewEditableComboBoxColumn();
            this.dgvTranslatorSettingsCellChkBnkValueEmpty = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bankFieldExtDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mappedFieldsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mappedValuesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bankSampleValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MapSeparator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CarriageReturn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SequenceNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SourceFieldNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SourceFieldValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvLookupBtnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgvLookupCellCmbBankField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvLookupCellCmbSourceField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvLookupCellTable = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvLookupCellCboLookupKey = new DataGridViewEditableComboBoxColumn();
            this.dgvLookupCellCboLookupValue = new DataGridViewEditableComboBoxColumn();
            this.dgvLookupCellTable2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvLookupCellCboLookupKey2 = new DataGridViewEditableComboBoxColumn();
            this.dgvLookupCellCboLookupValue2 = new DataGridViewEditableComboBoxColumn();
            this.dgvLookupCellTable3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvLookupCellCboLookupKey3 = new DataGridViewEditableComboBoxColumn();
            this.dgvLookupCellCboLookupValue3 = new DataGridViewEditableComboBoxColumn();
            this.gbxTemplateSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcCommonTemplateTextDetailCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcOutputTemplate)).BeginInit();
            this.tabDetail.SuspendLayout();
            this.tbPgRetrieve.SuspendLayout();
            this.gbxFilterSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilterSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcRowFilterSourceField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtersBindingSource3)).BeginInit();
            this.gbxSampleRowData.SuspendLayout();
            this.RecordTypeIndicatorGroupBox.SuspendLayout();
            this.gbxCarriageReturnSettings.SuspendLayout();
            this.gbxDelimiterSettings.SuspendLayout();
            this.gbxRemittanceAmtSettings.SuspendLayout();
            this.gbxDetailAdviceSettings.SuspendLayout();
            this.gbxDuplicateTxnRef.SuspendLayout();
            this.gbxDateSettings.SuspendLayout();
            this.gbxNumberSettings.SuspendLayout();
            this.gbxSeparatorSettings.SuspendLayout();
            this.gbxFieldSettings.SuspendLayout();
            this.tbPgMap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapBankFieldsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource3)).BeginInit();
            this.tbPgTranslate.SuspendLayout();
            this.gbxEditableSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEditable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editableSettingsBindingSource)).BeginInit();
            this.gbxTranslatorSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTranslator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcTanslateBankField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.translatorSettingsBindingSource)).BeginInit();
            this.tbPgLookup.SuspendLayout();
            this.gbxLookup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcLookupBankField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcLookupSourceField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupSettingsBindingSource)).BeginInit();
            this.tbPgCalculatedValues.SuspendLayout();
            this.gbxCalculatedValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalculated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcCalculatedFieldsBankField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcOperand1SourceField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcOperand2SourceField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcOperand3SourceField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calculatedFieldsBindingSource1)).BeginInit();
            this.tbPgStringManipulation.SuspendLayout();
            this.gbxStringManipulation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStringManipulation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcStringManipulationBankField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringManipulationsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcEditableSettingsBankField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultBankValuesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcTranslatorSettingCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommonTemplateHelperBindingSource)).BeginInit();
            this.GroupBox14.SuspendLayout();
            this.GroupBox15.SuspendLayout();
            this.GroupBox16.SuspendLayout();
            this.GroupBox17.SuspendLayout();
            this.GroupBox18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView8)).BeginInit();
            this.GroupBox19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcRowFilterCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcMapSourceFieldCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcMapBankFieldCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcEditableSettingCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcLookupSettingCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcCalculatedFieldCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSrcStringManipulationCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommonTemplateHelperBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommonTemplateHelperBindingSource2)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filtersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtersBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonTemplateExcelDetailCollectionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonTemplateExcelDetailCollectionBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filteredSourceDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtersBindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filteredSourceDataBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapBankFieldsBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapBankFieldsBindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSourceFieldsBindingSource5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtersBindingSource4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calculatedFieldsBindingSource)).BeginInit();
            this.SuspendLayout();
            //
            // gbxTemplateSettings
            //
            this.gbxTemplateSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxTemplateSettings.Controls.Add(this.chkEnable);
            this.gbxTemplateSettings.Controls.Add(this.txtCommonTemplateName);
            this.gbxTemplateSettings.Controls.Add(this.cboOutputTemplate);
            this.gbxTemplateSettings.Controls.Add(this.lblCommonTemplateName);
            this.gbxTemplateSettings.Controls.Add(this.lblOutputTemplate);
            this.gbxTemplateSettings.Location = new System.Drawing.Point(6, 8);
            this.gbxTemplateSettings.Margin = new System.Windows.Forms.Padding(4);
            this.gbxTemplateSettings.Name = "gbxTemplateSettings";
            this.gbxTemplateSettings.Padding = new System.Windows.Forms.Padding(4);
            this.gbxTemplateSettings.Size = new System.Drawing.Size(1209, 82);
            this.gbxTemplateSettings.TabIndex = 0;
            this.gbxTemplateSettings.TabStop = false;
            this.gbxTemplateSettings.Text = "Template Settings";
            //
            // chkEnable
            //
            this.chkEnable.AutoSize = true;
            this.chkEnable.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSrcCommonTemplateTextDetailCollection, "IsEnabled", true));
            this.chkEnable.Location = new System.Drawing.Point(949, 51);
            this.chkEnable.Margin = new System.Windows.Forms.Padding(4);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(59, 17);
            this.chkEnable.TabIndex = 2;
            this.chkEnable.Text = "Enable";
            this.chkEnable.UseVisualStyleBackColor = true;
            //
            // txtCommonTemplateName
            //
            this.txtCommonTemplateName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSrcCommonTemplateTextDetailCollection, "CommonTemplateName", true));
            this.txtCommonTemplateName.Location = new System.Drawing.Point(186, 47);
            this.txtCommonTemplateName.Margin = new System.Windows.Forms.Padding(4);
            this.txtCommonTemplateName.MaxLength = 100;
            this.txtCommonTemplateName.Name = "txtCommonTemplateName";
            this.txtCommonTemplateName.Size = new System.Drawing.Size(677, 20);
            this.txtCommonTemplateName.TabIndex = 1;
            this.txtCommonTemplateName.Validated += new System.EventHandler(this.Control_Validated);
            //
            // cboOutputTemplate
            //
            this.cboOutputTemplate.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindingSrcCommonTemplateTextDetailCollection, "OutputTemplateName", true));
            this.cboOutputTemplate.DataSource = this.bindingSrcOutputTemplate;
            this.cboOutputTemplate.DisplayMember = "TemplateName";
            this.cboOutputTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutputTemplate.FormattingEnabled = true;
            this.cboOutputTemplate.Location = new System.Drawing.Point(186, 16);
            this.cboOutputTemplate.Margin = new System.Windows.Forms.Padding(4);
            this.cboOutputTemplate.Name = "cboOutputTemplate";
            this.cboOutputTemplate.Size = new System.Drawing.Size(677, 21);
            this.cboOutputTemplate.TabIndex = 0;
            this.cboOutputTemplate.ValueMember = "TemplateName";
            this.cboOutputTemplate.Leave += new System.EventHandler(this.cboOutputTemplate_LostFocus);
            this.cboOutputTemplate.Validated += new System.EventHandler(this.Control_Validated);
            //
            // bindingSrcOutputTemplate
            //
            this.bindingSrcOutputTemplate.DataSource = typeof(SYRETEC.ZALVALIX.MAGIC.MasterTemplate.MasterTemplateListCollection);
            //
            // lblCommonTemplateName
            //
            this.lblCommonTemplateName.AutoSize = true;
            this.lblCommonTemplateName.Location = new System.Drawing.Point(6, 49);
            this.lblCommonTemplateName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCommonTemplateName.Name = "lblCommonTemplateName";
            this.lblCommonTemplateName.Size = new System.Drawing.Size(132, 13);
            this.lblCommonTemplateName.TabIndex = 1;
            this.lblCommonTemplateName.Text = "Common Template Name :";
            //
            // lblOutputTemplate
            //
            this.lblOutputTemplate.AutoSize = true;
            this.lblOutputTemplate.Location = new System.Drawing.Point(7, 19);
            this.lblOutputTemplate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOutputTemplate.Name = "lblOutputTemplate";
            this.lblOutputTemplate.Size = new System.Drawing.Size(123, 13);
            this.lblOutputTemplate.TabIndex = 0;
            this.lblOutputTemplate.Text = "Master Template Name :";
            //
            // tabDetail
            //
            this.tabDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabDetail.Controls.Add(this.tbPgRetrieve);
            this.tabDetail.Controls.Add(this.tbPgMap);
            this.tabDetail.Controls.Add(this.tbPgTranslate);
            this.tabDetail.Controls.Add(this.tbPgLookup);
            this.tabDetail.Controls.Add(this.tbPgCalculatedValues);
            this.tabDetail.Controls.Add(this.tbPgStringManipulation);
            this.tabDetail.Location = new System.Drawing.Point(0, 98);
            this.tabDetail.Margin = new System.Windows.Forms.Padding(4);
            this.tabDetail.Name = "tabDetail";
            this.tabDetail.SelectedIndex = 0;
            this.tabDetail.Size = new System.Drawing.Size(1223, 661);
            this.tabDetail.TabIndex = 1;
            this.tabDetail.SelectedIndexChanged += new System.EventHandler(this.tabDetail_SelectedIndexChanged);
            //
            // tbPgRetrieve
            //
            this.tbPgRetrieve.AutoScroll = true;
            this.tbPgRetrieve.Controls.Add(this.gbxFilterSetting);
            this.tbPgRetrieve.Controls.Add(this.gbxSampleRowData);
            this.tbPgRetrieve.Controls.Add(this.gbxRemittanceAmtSettings);
            this.tbPgRetrieve.Controls.Add(this.gbxDetailAdviceSettings);
            this.tbPgRetrieve.Controls.Add(this.chkFixedWidth);
            this.tbPgRetrieve.Controls.Add(this.gbxDuplicateTxnRef);
            this.tbPgRetrieve.Controls.Add(this.lblFileType);
            this.tbPgRetrieve.Controls.Add(this.gbxDateSettings);
            this.tbPgRetrieve.Controls.Add(this.lblSourceFileName);
            this.tbPgRetrieve.Controls.Add(this.gbxNumberSettings);
            this.tbPgRetrieve.Controls.Add(this.gbxSeparatorSettings);
            this.tbPgRetrieve.Controls.Add(this.txtSourceFileName);
            this.tbPgRetrieve.Controls.Add(this.gbxFieldSettings);
            this.tbPgRetrieve.Controls.Add(this.btnBrowseSourceFile);
            this.tbPgRetrieve.Location = new System.Drawing.Point(4, 22);
            this.tbPgRetrieve.Margin = new System.Windows.Forms.Padding(4);
            this.tbPgRetrieve.Name = "tbPgRetrieve";
            this.tbPgRetrieve.Padding = new System.Windows.Forms.Padding(4);
            this.tbPgRetrieve.Size = new System.Drawing.Size(1215, 635);
            this.tbPgRetrieve.TabIndex = 1;
            this.tbPgRetrieve.Text = "         Setup         ";
            this.tbPgRetrieve.UseVisualStyleBackColor = true;
            //
            // gbxFilterSetting
            //
            this.gbxFilterSetting.Controls.Add(this.btnFilterSettingsUp);
            this.gbxFilterSetting.Controls.Add(this.dgvFilterSettings);
            this.gbxFilterSetting.Controls.Add(this.btnFilterSettingsDown);
            this.gbxFilterSetting.Controls.Add(this.rdoFilterSettingOR);
            this.gbxFilterSetting.Controls.Add(this.rdoFilterSettingAND);
            this.gbxFilterSetting.Location = new System.Drawing.Point(5, 413);
            this.gbxFilterSetting.Margin = new System.Windows.Forms.Padding(4);
            this.gbxFilterSetting.Name = "gbxFilterSetting";
            this.gbxFilterSetting.Padding = new System.Windows.Forms.Padding(4);
            this.gbxFilterSetting.Size = new System.Drawing.Size(629, 163);
            this.gbxFilterSetting.TabIndex = 9;
            this.gbxFilterSetting.TabStop = false;
            this.gbxFilterSetting.Text = "Filter Setting";
            //
            // btnFilterSettingsUp
            //
            this.btnFilterSettingsUp.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilterSettingsUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilterSettingsUp.Location = new System.Drawing.Point(9, 18);
            this.btnFilterSettingsUp.Name = "btnFilterSettingsUp";
            this.btnFilterSettingsUp.Size = new System.Drawing.Size(25, 25);
            this.btnFilterSettingsUp.TabIndex = 0;
            this.btnFilterSettingsUp.Text = "▲";
            this.btnFilterSettingsUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFilterSettingsUp.UseVisualStyleBackColor = true;
            this.btnFilterSettingsUp.Click += new System.EventHandler(this.btnFilterSettingsUp_Click);
            //
            // dgvFilterSettings
            //
            this.dgvFilterSettings.AllowUserToDeleteRows = false;
            this.dgvFilterSettings.AllowUserToResizeRows = false;
            this.dgvFilterSettings.AutoGenerateColumns = false;
            this.dgvFilterSettings.ColumnHeadersHeight = 29;
            this.dgvFilterSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFilterSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvBtnDelete,
            this.dgvCmbFilterField,
            this.dgvCmbFilterDataType,
            this.dgvCmbFilterOperator,
            this.dgvTxtFilterValue});
            this.dgvFilterSettings.DataSource = this.filtersBindingSource3;
            this.dgvFilterSettings.Location = new System.Drawing.Point(10, 48);
            this.dgvFilterSettings.MultiSelect = false;
            this.dgvFilterSettings.Name = "dgvFilterSettings";
            this.dgvFilterSettings.RowHeadersVisible = false;
            this.dgvFilterSettings.RowHeadersWidth = 51;
            this.dgvFilterSettings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFilterSettings.Size = new System.Drawing.Size(609, 107);
            this.dgvFilterSettings.TabIndex = 4;
            this.dgvFilterSettings.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilterSettings_CellContentClick);
            this.dgvFilterSettings.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilterSettings_CellLeave);
            //
            // dgvBtnDelete
            //
            this.dgvBtnDelete.HeaderText = "X";
            this.dgvBtnDelete.MinimumWidth = 6;
            this.dgvBtnDelete.Name = "dgvBtnDelete";
            this.dgvBtnDelete.Text = "X";
            this.dgvBtnDelete.ToolTipText = "Delete";
            this.dgvBtnDelete.UseColumnTextForButtonValue = true;
            this.dgvBtnDelete.Width = 20;
            //
            // dgvCmbFilterField
            //
            this.dgvCmbFilterField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvCmbFilterField.DataPropertyName = "FilterField";
            this.dgvCmbFilterField.DataSource = this.bindingSrcRowFilterSourceField;
            this.dgvCmbFilterField.DisplayMember = "SourceFieldName";
            this.dgvCmbFilterField.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dgvCmbFilterField.HeaderText = "Filter Field";
            this.dgvCmbFilterField.MinimumWidth = 6;
            this.dgvCmbFilterField.Name = "dgvCmbFilterField";
            this.dgvCmbFilterField.ValueMember = "SourceFieldName";
            //
            // bindingSrcRowFilterSourceField
            //
            this.bindingSrcRowFilterSourceField.DataMember = "MapSourceFields";
            this.bindingSrcRowFilterSourceField.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            //
            // dgvCmbFilterDataType
            //
            this.dgvCmbFilterDataType.DataPropertyName = "FilterType";
            this.dgvCmbFilterDataType.HeaderText = "Data Type";
            this.dgvCmbFilterDataType.MinimumWidth = 6;
            this.dgvCmbFilterDataType.Name = "dgvCmbFilterDataType";
            this.dgvCmbFilterDataType.Width = 110;
            //
            // dgvCmbFilterOperator
            //
            this.dgvCmbFilterOperator.DataPropertyName = "FilterOperator";
            this.dgvCmbFilterOperator.HeaderText = "Filter Operator";
            this.dgvCmbFilterOperator.MinimumWidth = 6;
            this.dgvCmbFilterOperator.Name = "dgvCmbFilterOperator";
            this.dgvCmbFilterOperator.Width = 110;
            //
            // dgvTxtFilterValue
            //
            this.dgvTxtFilterValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvTxtFilterValue.DataPropertyName = "FilterValue";
            this.dgvTxtFilterValue.HeaderText = "Filter Value";
            this.dgvTxtFilterValue.MinimumWidth = 6;
            this.dgvTxtFilterValue.Name = "dgvTxtFilterValue";
            //
            // filtersBindingSource3
            //
            this.filtersBindingSource3.DataMember = "Filters";
            this.filtersBindingSource3.DataSource = this.bindingSrcCommonTemplateTextDetailCollection;
            //
            // btnFilterSettingsDown
            //
            this.btnFilterSettingsDown.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilterSettingsDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilterSettingsDown.Location = new System.Drawing.Point(40, 18);
            this.btnFilterSettingsDown.Name = "btnFilterSettingsDown";
            this.btnFilterSettingsDown.Size = new System.Drawing.Size(25, 25);
            this.btnFilterSettingsDown.TabIndex = 1;
            this.btnFilterSettingsDown.Text = "▼";
            this.btnFilterSettingsDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFilterSettingsDown.UseVisualStyleBackColor = true;
            this.btnFilterSettingsDown.Click += new System.EventHandler(this.btnFilterSettingsDown_Click);
            //
            // rdoFilterSettingOR
            //
            this.rdoFilterSettingOR.AutoSize = true;
            this.rdoFilterSettingOR.Location = new System.Drawing.Point(562, 22);
            this.rdoFilterSettingOR.Name = "rdoFilterSettingOR";
            this.rdoFilterSettingOR.Size = new System.Drawing.Size(41, 17);
            this.rdoFilterSettingOR.TabIndex = 3;
            this.rdoFilterSettingOR.TabStop = true;
            this.rdoFilterSettingOR.Text = "OR";
            this.rdoFilterSettingOR.UseVisualStyleBackColor = true;
            //
            // rdoFilterSettingAND
            //
            this.rdoFilterSettingAND.AutoSize = true;
            this.rdoFilterSettingAND.Location = new System.Drawing.Point(498, 22);
            this.rdoFilterSettingAND.Name = "rdoFilterSettingAND";
            this.rdoFilterSettingAND.Size = new System.Drawing.Size(48, 17);
            this.rdoFilterSettingAND.TabIndex = 2;
            this.rdoFilterSettingAND.TabStop = true;
            this.rdoFilterSettingAND.Text = "AND";
            this.rdoFilterSettingAND.UseVisualStyleBackColor = true;
            //
            // gbxSampleRowData
            //
            this.gbxSampleRowData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxSampleRowData.Controls.Add(this.txtSampleRowData);
            this.gbxSampleRowData.Controls.Add(this.RecordTypeIndicatorGroupBox);
            this.gbxSampleRowData.Controls.Add(this.btnRetrieve);
            this.gbxSampleRowData.Controls.Add(this.gbxCarriageReturnSettings);
            this.gbxSampleRowData.Controls.Add(this.rdoDelimited);
            this.gbxSampleRowData.Controls.Add(this.gbxDelimiterSettings);
            this.gbxSampleRowData.Controls.Add(this.rdoCarriageReturn);
            this.gbxSampleRowData.Location = new System.Drawing.Point(5, 52);
            this.gbxSampleRowData.Margin = new System.Windows.Forms.Padding(4);
            this.gbxSampleRowData.Name = "gbxSampleRowData";
            this.gbxSampleRowData.Padding = new System.Windows.Forms.Padding(4);
            this.gbxSampleRowData.Size = new System.Drawing.Size(1173, 180);
            this.gbxSampleRowData.TabIndex = 3;
            this.gbxSampleRowData.TabStop = false;
            this.gbxSampleRowData.Text = "Sample Row Data";
            //
            // RecordTypeIndicatorGroupBox
            //
            this.RecordTypeIndicatorGroupBox.Controls.Add(this.Label2);
            this.RecordTypeIndicatorGroupBox.Controls.Add(this.Label1);
            this.RecordTypeIndicatorGroupBox.Controls.Add(this.IIndicatorTextBox);
            this.RecordTypeIndicatorGroupBox.Controls.Add(this.IColumnNumberBox);
            this.RecordTypeIndicatorGroupBox.Controls.Add(this.WIndicatorTextBox);
            this.RecordTypeIndicatorGroupBox.Controls.Add(this.PIndicatorTextBox);
            this.RecordTypeIndicatorGroupBox.Controls.Add(this.PColumnNumberBox);
            this.RecordTypeIndicatorGroupBox.Controls.Add(this.Label5);
            this.RecordTypeIndicatorGroupBox.Controls.Add(this.Label4);
            this.RecordTypeIndicatorGroupBox.Controls.Add(this.Label3);
            this.RecordTypeIndicatorGroupBox.Controls.Add(this.WColumnNumberBox);
            this.RecordTypeIndicatorGroupBox.Location = new System.Drawing.Point(398, 12);
            this.RecordTypeIndicatorGroupBox.Name = "RecordTypeIndicatorGroupBox";
            this.RecordTypeIndicatorGroupBox.Size = new System.Drawing.Size(290, 104);
            this.RecordTypeIndicatorGroupBox.TabIndex = 5;
            this.RecordTypeIndicatorGroupBox.TabStop = false;
            this.RecordTypeIndicatorGroupBox.Text = "Record-Type Indicators";
            //
            // Label2
            //
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(110, 14);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(48, 13);
            this.Label2.TabIndex = 15;
            this.Label2.Text = "Indicator";
            //
            // Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(35, 14);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(42, 13);
            this.Label1.TabIndex = 6;
            this.Label1.Text = "Column";
            //
            // IIndicatorTextBox
            //
            this.IIndicatorTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSrcCommonTemplateTextDetailCollection, "IIndicator", true));
            this.IIndicatorTextBox.Location = new System.Drawing.Point(109, 77);
            this.IIndicatorTextBox.MaxLength = 8;
            this.IIndicatorTextBox.Name = "IIndicatorTextBox";
            this.IIndicatorTextBox.Size = new System.Drawing.Size(81, 20);
            this.IIndicatorTextBox.TabIndex = 5;
            //
            // IColumnNumberBox
            //
            this.IColumnNumberBox.DataBindings.Add(new System.Windows.Forms.Binding("Number", this.bindingSrcCommonTemplateTextDetailCollection, "IColumn", true));
            this.IColumnNumberBox.Location = new System.Drawing.Point(38, 77);
            this.IColumnNumberBox.MaxLength = 2;
            this.IColumnNumberBox.Name = "IColumnNumberBox";
            this.IColumnNumberBox.Size = new System.Drawing.Size(50, 20);
            this.IColumnNumberBox.TabIndex = 4;
            //
            // WIndicatorTextBox
            //
            this.WIndicatorTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSrcCommonTemplateTextDetailCollection, "WIndicator", true));
            this.WIndicatorTextBox.Location = new System.Drawing.Point(109, 54);
            this.WIndicatorTextBox.MaxLength = 8;
            this.WIndicatorTextBox.Name = "WIndicatorTextBox";
            this.WIndicatorTextBox.Size = new System.Drawing.Size(81, 20);
            this.WIndicatorTextBox.TabIndex = 3;
            //
            // PIndicatorTextBox
            //
            this.PIndicatorTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSrcCommonTemplateTextDetailCollection, "PIndicator", true));
            this.PIndicatorTextBox.Location = new System.Drawing.Point(109, 31);
            this.PIndicatorTextBox.MaxLength = 8;
            this.PIndicatorTextBox.Name = "PIndicatorTextBox";
            this.PIndicatorTextBox.Size = new System.Drawing.Size(81, 20);
            this.PIndicatorTextBox.TabIndex = 1;
            //
            // PColumnNumberBox
            //
            this.PColumnNumberBox.DataBindings.Add(new System.Windows.Forms.Binding("Number", this.bindingSrcCommonTemplateTextDetailCollection, "PColumn", true));
            this.PColumnNumberBox.Location = new System.Drawing.Point(38, 31);
            this.PColumnNumberBox.MaxLength = 2;
            this.PColumnNumberBox.Name = "PColumnNumberBox";
            this.PColumnNumberBox.Size = new System.Drawing.Size(50, 20);
            this.PColumnNumberBox.TabIndex = 0;
            //
            // Label5
            //
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(9, 80);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(16, 13);
            this.Label5.TabIndex = 4;
            this.Label5.Text = "I :";
            //
            // Label4
            //
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(9, 57);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(24, 13);
            this.Label4.TabIndex = 3;
            this.Label4.Text = "W :";
            //
            // Label3
            //
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(9, 34);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(20, 13);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "P :";
            //
            // WColumnNumberBox
            //
            this.WColumnNumberBox.DataBindings.Add(new System.Windows.Forms.Binding("Number", this.bindingSrcCommonTemplateTextDetailCollection, "WColumn", true));
            this.WColumnNumberBox.Location = new System.Drawing.Point(38, 54);
            this.WColumnNumberBox.MaxLength = 2;
            this.WColumnNumberBox.Name = "WColumnNumberBox";
            this.WColumnNumberBox.Size = new System.Drawing.Size(50, 20);
            this.WColumnNumberBox.TabIndex = 2;
            //
            // MappingFieldDataGridViewTextBoxColumn
            //
            this.MappingFieldDataGridViewTextBoxColumn.DataPropertyName = "MappingField";
            this.MappingFieldDataGridViewTextBoxColumn.HeaderText = "Mapping Field";
            this.MappingFieldDataGridViewTextBoxColumn.Name = "MappingFieldDataGridViewTextBoxColumn";
            //
            // BankValueDataGridViewTextBoxColumn
            //
            this.BankValueDataGridViewTextBoxColumn.DataPropertyName = "BankValue";
            this.BankValueDataGridViewTextBoxColumn.HeaderText = "Bank Value";
            this.BankValueDataGridViewTextBoxColumn.Name = "BankValueDataGridViewTextBoxColumn";
            //
            // txtSampleRowData
            //
            this.txtSampleRowData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSampleRowData.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSampleRowData.Location = new System.Drawing.Point(165, 122);
            this.txtSampleRowData.Margin = new System.Windows.Forms.Padding(4);
            this.txtSampleRowData.Multiline = true;
            this.txtSampleRowData.Name = "txtSampleRowData";
            this.txtSampleRowData.ReadOnly = true;
            this.txtSampleRowData.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtSampleRowData.Size = new System.Drawing.Size(999, 44);
            this.txtSampleRowData.WordWrap = false;
            this.txtSampleRowData.TabIndex = 5;
        }
    }
}
