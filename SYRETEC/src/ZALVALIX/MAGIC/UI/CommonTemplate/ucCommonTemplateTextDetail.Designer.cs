using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;

public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
{
    private System.Data.DataTable dtEditableList;
    private CommonTemplateTextDetail _dataModel;
    private string _srcStructFilename;
    private System.Data.DataTable dtPaymentBankFields;
    private readonly Microsoft.Extensions.Logging.ILogger<ucCommonTemplateTextDetail> _logger;
    private GroupBox gbxTemplateSettings;
    private TextBox txtCommonTemplateName;
    private ComboBox cboOutputTemplate;
    private Label lblCommonTemplateName;
    private Label lblOutputTemplate;
    private TabControl tabDetail;
    private TabPage tbPgRetrieve;
    private TabPage tbPgMap;
    private TabPage tbPgTranslate;
    private TabPage tbPgLookup;
    private TabPage tbPgCalculatedValues;
    private TabPage tbPgStringManipulation;
    private GroupBox gbxSeparatorSettings;
    private Label lblDelimiter;
    private Label lblEnclosureChar;
    private ComboBox cboEnclosureChar;
    private ComboBox cboDelimiter;
    private DataGridView dgvBank;
    private DataGridView dgvSource;
    private GroupBox gbxEditableSetting;
    private DataGridView dgvEditable;
    private GroupBox gbxTranslatorSetting;
    private DataGridView dgvTranslator;
    private Label lblOtherDelimiter;
    private TextBox txtOtherDelimiter;
    private GroupBox gbxFieldSettings;
    private Label lblTransactionStartRow;
    private Label lblHeaderRowNo;
    private CheckBox chkHeaderAsField;
    private GroupBox GroupBox14;
    private ComboBox ComboBox4;
    private ComboBox ComboBox5;
    private ComboBox ComboBox6;
    private Label Label20;
    private Label Label21;
    private Label Label24;
    private GroupBox GroupBox15;
    private TextBox TextBox3;
    private Label Label25;
    private TextBox TextBox4;
    private Label Label26;
    private RadioButton RadioButton1;
    private RadioButton RadioButton2;
    private RadioButton RadioButton8;
    private GroupBox GroupBox16;
    private RadioButton RadioButton9;
    private RadioButton RadioButton10;
    private GroupBox GroupBox17;
    private ComboBox ComboBox7;
    private ComboBox ComboBox8;
    private Label Label27;
    private Label Label28;
    private GroupBox GroupBox18;
    private RadioButton RadioButton11;
    private RadioButton RadioButton12;
    private DataGridView DataGridView8;
    private DataGridViewComboBoxColumn DataGridViewComboBoxColumn1;
    private DataGridViewTextBoxColumn DataGridViewTextBoxColumn1;
    private DataGridViewComboBoxColumn DataGridViewComboBoxColumn2;
    private DataGridViewButtonColumn DataGridViewButtonColumn1;
    private GroupBox GroupBox19;
    private ComboBox ComboBox9;
    private ComboBox ComboBox10;
    private CheckBox CheckBox3;
    private Label Label29;
    private Label Label30;
    private Button btnLookupRowDown;
    private Button btnLookupRowUp;
    private Button btnTranslatorSettingRowUp;
    private Button btnTranslatorSettingRowDown;
    private Button btnEditableSettingRowDown;
    private Button btnEditableSettingRowUp;
    private GroupBox gbxLookup;
    private DataGridView dgvLookup;
    private GroupBox gbxCalculatedValues;
    private Button btnCalculatedFieldsRowDown;
    private Button btnCalculatedFieldsRowUp;
    private DataGridView dgvCalculated;
    private GroupBox gbxStringManipulation;
    private Button btnStringManipulationRowDown;
    private Button btnStringManipulationRowUp;
    private DataGridView dgvStringManipulation;
    private NumberBox txtTransactionStartRow;
    private NumberBox txtHeaderRowNo;
    private GroupBox gbxSampleRowData;
    private TextBox txtSampleRowData;
    private Button btnRetrieve;
    private GroupBox gbxCarriageReturnSettings;
    private NumberBox txtSampleRow;
    private Label lblSampleRow;
    private RadioButton rdoDelimited;
    private GroupBox gbxDelimiterSettings;
    private NumberBox txtLenOfChar;
    private NumberBox txtStartingChar;
    private Label lblLenOfChar;
    private Label lblStartingCharacter;
    private RadioButton rdoCarriageReturn;
    private CheckBox chkFixedWidth;
    private Label lblFileType;
    private Label lblSourceFileName;
    private Button btnBrowseSourceFile;
    private TextBox txtSourceFileName;
    private Button btnFilterSettingsUp;
    private Button btnFilterSettingsDown;
    private RadioButton rdoFilterSettingOR;
    private RadioButton rdoFilterSettingAND;
    private GroupBox gbxRemittanceAmtSettings;
    private RadioButton rdoCents;
    private RadioButton rdoDollars;
    private GroupBox gbxDetailAdviceSettings;
    private TextBox txtAdviseRecordDelimiter;
    private Label Label23;
    private Label Label22;
    private RadioButton rdoIRTMSDelimiter;
    private RadioButton rdoIRTMSCharPos;
    private RadioButton rdoIRTMSEveryRow;
    private GroupBox gbxDuplicateTxnRef;
    private ComboBox cboDuplicateTxnRefField3;
    private ComboBox cboDuplicateTxnRefField2;
    private ComboBox cboDuplicateTxnRefField1;
    private Label Label16;
    private Label Label15;
    private Label Label14;
    private GroupBox gbxDateSettings;
    private ComboBox cboDateType;
    private ComboBox cboDateSep;
    private CheckBox ChkZerosInDate;
    private Label Label11;
    private Label Label10;
    private GroupBox gbxNumberSettings;
    private ComboBox cboThousandSep;
    private ComboBox cboDecimalSep;
    private Label Label13;
    private Label Label12;
    private Button btnSeparate;
    private Button btnClearAll;
    private Button btnClear;
    private NumberBox txtNoOfCharsPerAdviseRecord;
    private CheckBox chkEnable;
    private DataGridViewImageColumn DataGridViewImageColumn1;
    private DataGridViewTextBoxColumn MappingFieldDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn BankValueDataGridViewTextBoxColumn;
    private Button btnModify;
    private Button btnCancel;
    private Button btnPreview;
    private Button btnSave;
    private Button btnSaveAsDraft;
    private Panel pnlBody;
    private Panel pnlBottom;
    private Panel pnlTop;
    private GroupBox RecordTypeIndicatorGroupBox;
    private TextBox IIndicatorTextBox;
    private TextBox WIndicatorTextBox;
    private TextBox PIndicatorTextBox;
    private Label Label5;
    private Label Label4;
    private Label Label3;
    private Label Label2;
    private Label Label1;
    private NumberBox IColumnNumberBox;
    private NumberBox WColumnNumberBox;
    private NumberBox PColumnNumberBox;
    public BindingSource bindingSrcRowFilterCollection;
    public BindingSource bindingSrcMapSourceFieldCollection;
    public BindingSource bindingSrcMapBankFieldCollection;
    public BindingSource bindingSrcTranslatorSettingCollection;
    public BindingSource bindingSrcEditableSettingCollection;
    public BindingSource bindingSrcLookupSettingCollection;
    public BindingSource bindingSrcCalculatedFieldCollection;
    public BindingSource bindingSrcStringManipulationCollection;
    public BindingSource CommonTemplateHelperBindingSource;
    public BindingSource bindingSrcOutputTemplate;
    public BindingSource bindingSrcCalculatedFieldsBankField;
    public BindingSource bindingSrcOperand1SourceField;
    public BindingSource bindingSrcOperand2SourceField;
    public BindingSource bindingSrcOperand3SourceField;
    public BindingSource bindingSrcStringManipulationBankField;
    public BindingSource DefaultBankValuesBindingSource;
    public BindingSource bindingSrcLookupSourceField;
    public BindingSource CommonTemplateHelperBindingSource1;
    public BindingSource CommonTemplateHelperBindingSource2;
    public BindingSource bindingSrcTanslateBankField;
    public BindingSource bindingSrcEditableSettingsBankField;
    public BindingSource bindingSrcLookupBankField;
    public BindingSource bindingSrcRowFilterSourceField;
    public ErrorProviderFixed ErrorProvider1;
    private BindingSource mapSourceFieldsBindingSource;
    public BindingSource filtersBindingSource;
    public BindingSource filtersBindingSource1;
    public BindingSource bindingSrcCommonTemplateTextDetailCollection;
    private BindingSource mapSourceFieldsBindingSource1;
    private BindingSource commonTemplateExcelDetailCollectionBindingSource;
    private BindingSource commonTemplateExcelDetailCollectionBindingSource1;
    private BindingSource filtersBindingSource2;
    private BindingSource filteredSourceDataBindingSource;
    private BindingSource mapSourceFieldsBindingSource3;
    private BindingSource mapSourceFieldsBindingSource2;
    private BindingSource mapBankFieldsBindingSource;
    private BindingSource filtersBindingSource3;
    private BindingSource filteredSourceDataBindingSource1;
    private DataGridViewButtonColumn dgvBtnDelete;
    private DataGridViewComboBoxColumn dgvCmbFilterField;
    private DataGridViewComboBoxColumn dgvCmbFilterDataType;
    private DataGridViewComboBoxColumn dgvCmbFilterOperator;
    private DataGridViewTextBoxColumn dgvTxtFilterValue;
    private BindingSource translatorSettingsBindingSource;
    private BindingSource mapBankFieldsBindingSource1;
    private BindingSource mapSourceFieldsBindingSource4;
    private BindingSource mapBankFieldsBindingSource2;
    private BindingSource editableSettingsBindingSource;
    private BindingSource mapSourceFieldsBindingSource5;
    private BindingSource filtersBindingSource4;
    private DataGridViewButtonColumn dgvEditableBtnDelete;
    private DataGridViewComboBoxColumn dgvTranslatorEditableSettingCellBankField;
    private BindingSource lookupSettingsBindingSource;
    private DataGridViewButtonColumn dgvCalculatedBtnDelete;
    private DataGridViewComboBoxColumn dgvCalculatedFieldsCellCmbBankField;
    private DataGridViewComboBoxColumn dgvCalculatedFieldsOperand1;
    private DataGridViewComboBoxColumn dgvCalculatedFieldsCellOperator1;
    private DataGridViewComboBoxColumn dgvCalculatedFieldsOperand2;
    private DataGridViewComboBoxColumn dgvCalculatedFieldsCellOperator2;
    private DataGridViewComboBoxColumn dgvCalculatedFieldsOperand3;
    private BindingSource calculatedFieldsBindingSource1;
    private BindingSource calculatedFieldsBindingSource;
    private BindingSource stringManipulationsBindingSource;
    private DataGridViewButtonColumn dgvStringManipulationBtnDelete;
    private DataGridViewComboBoxColumn dgvStringManipulationCellCmbBankField;
    private DataGridViewComboBoxColumn dgvStringManipulationCellStringFunction;
    private DataGridViewTextBoxColumn startingPositionDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn numberOfCharactersDataGridViewTextBoxColumn;
    public DataGridView dgvFilterSettings;
    public GroupBox gbxFilterSetting;
    private DataGridViewButtonColumn dgvTranslatorBtnDelete;
    private DataGridViewComboBoxColumn dgvTranslatorSettingsCellCmbBankField;
    private DataGridViewTextBoxColumn CustomerValueDataGridViewTextBoxColumn;
    private DataGridViewEditableComboBoxColumn dgvTranslatorCellCboDefaultValues;
    private DataGridViewCheckBoxColumn dgvTranslatorSettingsCellChkBnkValueEmpty;
    private DataGridViewTextBoxColumn bankFieldExtDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn mappedFieldsDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn mappedValuesDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn bankSampleValueDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn MapSeparator;
    private DataGridViewCheckBoxColumn CarriageReturn;
    private DataGridViewTextBoxColumn SequenceNumberDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn SourceFieldNameDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn SourceFieldValueDataGridViewTextBoxColumn;
    private DataGridViewButtonColumn dgvLookupBtnDelete;
    private DataGridViewComboBoxColumn dgvLookupCellCmbBankField;
    private DataGridViewComboBoxColumn dgvLookupCellCmbSourceField;
    private DataGridViewComboBoxColumn dgvLookupCellTable;
    private DataGridViewEditableComboBoxColumn dgvLookupCellCboLookupKey;
    private DataGridViewEditableComboBoxColumn dgvLookupCellCboLookupValue;
    private DataGridViewComboBoxColumn dgvLookupCellTable2;
    private DataGridViewEditableComboBoxColumn dgvLookupCellCboLookupKey2;
    private DataGridViewEditableComboBoxColumn dgvLookupCellCboLookupValue2;
    private DataGridViewComboBoxColumn dgvLookupCellTable3;
    private DataGridViewEditableComboBoxColumn dgvLookupCellCboLookupKey3;
    private DataGridViewEditableComboBoxColumn dgvLookupCellCboLookupValue3;

    #region Form_Load
    private void Form_Load(object sender, System.EventArgs e)
    {
        bindingSrcOutputTemplate.DataSource = CommonTemplateModule.AllMasterTemplates;  // Display all available output templates
        cboDateSep.DataSource = CommonTemplateModule.DateSeparator;
        cboDateType.DataSource = CommonTemplateModule.DateType;
        cboDecimalSep.DataSource = CommonTemplateModule.DecimalSeparator;
        cboThousandSep.DataSource = CommonTemplateModule.ThousandSeparator;
        cboEnclosureChar.DataSource = CommonTemplateModule.EnclosureCharacters;
        cboDelimiter.DataSource = CommonTemplateModule.DelimiterCharacters;
        dgvCmbFilterOperator.DataSource = CommonTemplateModule.FilterOperator;
        dgvLookupCellTable.DataSource = CommonTemplateModule.LookupTables;
        dgvLookupCellTable2.DataSource = CommonTemplateModule.LookupTables;
        dgvLookupCellTable3.DataSource = CommonTemplateModule.LookupTables;

        // Export Advice : Operators and String Function
        dgvCalculatedFieldsCellOperator1.DataSource = CommonTemplateModule.Operators1;
        dgvCalculatedFieldsCellOperator2.DataSource = CommonTemplateModule.Operators2;
        dgvStringManipulationCellStringFunction.DataSource = CommonTemplateModule.StringFunctions;
        dgvCmbFilterDataType.DataSource = CommonTemplateModule.FilterDataType;  // Export Advice : Filter Data Type

        bindingSrcCommonTemplateTextDetailCollection.DataSource = _dataList;
        dgvFilterSettings.EditMode = DataGridViewEditMode.EditOnEnter;
        dgvTranslator.EditMode = DataGridViewEditMode.EditOnEnter;
        dgvEditable.EditMode = DataGridViewEditMode.EditOnEnter;
        dgvLookup.EditMode = DataGridViewEditMode.EditOnEnter;
        dgvCalculated.EditMode = DataGridViewEditMode.EditOnEnter;
        dgvStringManipulation.EditMode = DataGridViewEditMode.EditOnEnter;
    }
    #endregion Form_Load

    #region AddNew
    public void AddNew()
    {
        // The last template's lists are emptied while the grids still show them, so that their
        // positions do not stay for the new template's lists.
        _dataModel?.ClearSourceFieldDependantCollections();
        _dataList.Clear();
        _dataModel = new CommonTemplateTextDetail() { };
        _dataList.Add(_dataModel);
        PopulateReferenceFields();
        _isNew = true;
        FillEditableTable();
        InitializeNewTemplate();
        txtSampleRowData.ReadOnly = !chkFixedWidth.Checked;
        tabDetail.SelectedIndex = 0;
        EnableDisableForm(true);
    }

    private void InitializeNewTemplate()
    {
        _dataModel.IsEnabled = true;
        _dataModel.IsCarriageReturn = true;
        _dataModel.IsAmountInDollars = true;
        _dataModel.IsAdviceRecordForEveryRow = true;
        _dataModel.IsFilterConditionAND = true;

        txtSampleRowData.ReadOnly = true;
        cboOutputTemplate.Enabled = true;
        txtCommonTemplateName.Enabled = true;
        btnModify.Enabled = false;
        txtOtherDelimiter.Enabled = false;

        rdoCarriageReturn.Checked = _dataModel.IsCarriageReturn;
        rdoDelimited.Checked = _dataModel.IsDelimited;
        rdoCents.Checked = _dataModel.IsAmountInCents;
        rdoDollars.Checked = _dataModel.IsAmountInDollars;
        rdoFilterSettingAND.Checked = _dataModel.IsFilterConditionAND;
        rdoFilterSettingOR.Checked = _dataModel.IsFilterConditionOR;
        rdoIRTMSEveryRow.Checked = _dataModel.IsAdviceRecordForEveryRow;
        rdoIRTMSCharPos.Checked = _dataModel.IsAdviceRecordAfterCharacter;
        rdoIRTMSDelimiter.Checked = _dataModel.IsAdviceRecordDelimited;
        chkFixedWidth.Checked = _dataModel.IsFixedWidthFile;
        RecordTypeIndicatorGroupBox.Enabled = false;
        chkHeaderAsField.Enabled = true;
        chkFixedWidth.Enabled = true;

        rdoDelimited_CheckedChanged(null, null);
        rdoCarriageReturn_CheckedChanged(null, null);
        IRTMSFormatChanged();

        cboOutputTemplate.SelectedIndex = -1;
        cboDateSep.SelectedIndex = -1;
        cboDateType.SelectedIndex = -1;
        cboDecimalSep.SelectedIndex = -1;
        cboThousandSep.SelectedIndex = -1;
        cboEnclosureChar.SelectedIndex = -1;
        cboDelimiter.SelectedIndex = -1;
        SetDataSourceToBindingSource();

        dtEditableList.Rows.Clear();
    }
    #endregion

    #region DuplicateExisting
    public void DuplicateExisting(string CommonTemplateFile, bool IsDraft = false)
    {
        EditExisting(CommonTemplateFile);
        txtCommonTemplateName.Enabled = true;
        if (_dataModel is null)
            return;
        _dataModel.CommonTemplateName += " Copy";
        _dataModel.IsDraft = IsDraft;
        bindingSrcCommonTemplateTextDetailCollection.ResetBindings(false);
        IsNew = true;
        txtCommonTemplateName.Enabled = true;
        ActiveControl = txtCommonTemplateName;
    }
    #endregion DuplicateExisting
}
