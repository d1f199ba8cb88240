namespace SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT
{
    public partial class ucGCMSMTTransDetail
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ucGCMSMTTransDetail()
        {
            InitializeComponent();
            SYRETEC.ZALVALIX.MAGIC.Common.HelperModule.KeepValueOfUnchosenCombos(this);

            this.Load += new System.EventHandler(this.ucGCMSMTTransDetail_Load);

            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);

            this.ValueDateTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.RemitAmountTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.CustomerReferenceTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.ContractNoTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.IntermediaryBankTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.IntermediaryBranchTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.IntermediaryBankAddress1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.IntermediaryBankAddress2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryAccNoTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryBankTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryBranchTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryBankAddress1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryBankAddress2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryName1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryName2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryName3TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryName4TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryMsg1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryMsg2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryMsg3TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryMsg4TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryRemitPurposeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryRemitInfo1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryRemitInfo2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);
            this.BeneficiaryRemitInfo3TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Control_KeyPress);

            this.BeneficiaryBankOptionARadioButton.CheckedChanged += new System.EventHandler(this.rbBeneficiaryBankOptionA_CheckedChanged);
            this.BeneficiaryBankOptionCRadioButton.CheckedChanged += new System.EventHandler(this.rbBeneficiaryBankOptionC_CheckedChanged);
            this.BeneficiaryBankOptionDRadioButton.CheckedChanged += new System.EventHandler(this.rbBeneficiaryBankOptionD_CheckedChanged);

            this.IntermediaryBankOptionARadioButton.CheckedChanged += new System.EventHandler(this.rbIntermediaryBankOptionA_CheckedChanged);
            this.IntermediaryBankOptionCRadioButton.CheckedChanged += new System.EventHandler(this.rbIntermediaryBankOptionC_CheckedChanged);
            this.IntermediaryBankOptionDRadioButton.CheckedChanged += new System.EventHandler(this.rbIntermediaryBankOptionD_CheckedChanged);

            this.ChargesAccNoAndNameComboBox.SelectionChangeCommitted += new System.EventHandler(this.cmbxChargesAccNoAndName_SelectionChangeCommitted);
            this.BeneficiaryAccNoAndNameComboBox.SelectionChangeCommitted += new System.EventHandler(this.cmbxBeneficiaryAccNoAndName_SelectionChangeCommitted);
            this.BeneficiaryBankAndBranchComboBox.SelectionChangeCommitted += new System.EventHandler(this.cmbxBeneficiaryBankAndBranch_SelectionChangeCommitted);
            this.IntermediaryBankAndBranchComboBox.SelectionChangeCommitted += new System.EventHandler(this.cmbxIntermediaryBankAndBranch_SelectionChangeCommitted);
            this.TemplateIDComboBox.SelectionChangeCommitted += new System.EventHandler(this.cmbxTemplateID_SelectionChangeCommitted);
            this.SettlementAccNoAndNameComboBox.SelectionChangeCommitted += new System.EventHandler(this.cmbxSettlementAccNoAndName_SelectionChangeCommitted);

            // ========================= For Details field's Validation =============================
            this.ValueDateTextBox.Validated += new System.EventHandler(this.Control_Validated);
            this.SettlementAccNoAndNameComboBox.Validated += new System.EventHandler(this.Control_Validated);
            this.CustomerReferenceTextBox.Validated += new System.EventHandler(this.Control_Validated);
            this.SectorSelectionComboBox.Validated += new System.EventHandler(this.Control_Validated);
            this.CurrencyComboBox.Validated += new System.EventHandler(this.Control_Validated);
            this.RemitAmountTextBox.Validated += new System.EventHandler(this.Control_Validated);
            this.BeneficiaryName1TextBox.Validated += new System.EventHandler(this.Control_Validated);
            this.BankChargesComboBox.Validated += new System.EventHandler(this.Control_Validated);

            // ============================= For Others Detail =======================================
            this.ExchangeMethodComboBox.Validated += new System.EventHandler(this.Control_Validated);
            this.ContractNoTextBox.Validated += new System.EventHandler(this.Control_Validated);
            this.IntermediaryBankTextBox.Validated += new System.EventHandler(this.Control_Validated);
            this.BeneficiaryBankTextBox.Validated += new System.EventHandler(this.Control_Validated);
            this.ChargesAccNoAndNameComboBox.Validated += new System.EventHandler(this.Control_Validated);

            this.SettlementAccNoAndNameComboBox.Validated += new System.EventHandler(this.cmbxSettlementAccNoAndName_Validated);
            this.CurrencyComboBox.Validated += new System.EventHandler(this.cmbxCurrency_Validated);
            this.ExchangeMethodComboBox.Validated += new System.EventHandler(this.cmbxExchangeMethod_Validated);
            this.BankChargesComboBox.Validated += new System.EventHandler(this.cmbxBankCharges_Validated);
            this.ChargesAccNoAndNameComboBox.Validated += new System.EventHandler(this.cmbxchargesAccNoAndName_Validated);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TemplateIDLabel = new System.Windows.Forms.Label();
            this.SettlementAccNoAndNameLabel = new System.Windows.Forms.Label();
            this.SettlementAccNoLabel = new System.Windows.Forms.Label();
            this.SettlementAccName1Label = new System.Windows.Forms.Label();
            this.SettlementBankLabel = new System.Windows.Forms.Label();
            this.SettlementBranchLabel = new System.Windows.Forms.Label();
            this.SettlementBankAddress1Label = new System.Windows.Forms.Label();
            this.ValueDateLabel = new System.Windows.Forms.Label();
            this.CustomerReferenceLabel = new System.Windows.Forms.Label();
            this.SectorSelectionLabel = new System.Windows.Forms.Label();
            this.CurrencyLabel = new System.Windows.Forms.Label();
            this.RemitAmountLabel = new System.Windows.Forms.Label();
            this.ExchangeMethodLabel = new System.Windows.Forms.Label();
            this.ContractNoLabel = new System.Windows.Forms.Label();
            this.IntermediaryBankAndBranchLabel = new System.Windows.Forms.Label();
            this.IntermediaryBankLabel = new System.Windows.Forms.Label();
            this.IntermediaryBankMasterCodeLabel = new System.Windows.Forms.Label();
            this.BeneficiaryBankAndBranchLabel = new System.Windows.Forms.Label();
            this.BeneficiaryBankLabel = new System.Windows.Forms.Label();
            this.BeneficiaryBankMasterCodeLabel = new System.Windows.Forms.Label();
            this.BeneficiaryAccNoAndNameLabel = new System.Windows.Forms.Label();
            this.BeneficiaryAccNoLabel = new System.Windows.Forms.Label();
            this.BeneficiaryName1Label = new System.Windows.Forms.Label();
            this.BeneficiaryMsg1Label = new System.Windows.Forms.Label();
            this.BeneficiaryRemitPurposeLabel = new System.Windows.Forms.Label();
            this.BeneficiaryRemitInfo1Label = new System.Windows.Forms.Label();
            this.BankChargesLabel = new System.Windows.Forms.Label();
            this.ChargesAccNoAndNameLabel = new System.Windows.Forms.Label();
            this.ChargesAccName1Label = new System.Windows.Forms.Label();
            this.ChargesAccLabel = new System.Windows.Forms.Label();
            this.ValueDateTextBox = new System.Windows.Forms.TextBox();
            this.TransDetailError = new SYRETEC.ZALVALIX.MAGIC.Common.ErrorProviderFixed(this.components);
            this.TransDetailPanel = new System.Windows.Forms.Panel();
            this.OthersDetGroupBox = new System.Windows.Forms.GroupBox();
            this.ChargesAccName4ValueLabel = new System.Windows.Forms.TextBox();
            this.GCMSMTTransactionDetailBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ChargesAccName3ValueLabel = new System.Windows.Forms.TextBox();
            this.ChargesAccName2ValueLabel = new System.Windows.Forms.TextBox();
            this.ChargesAccName1ValueLabel = new System.Windows.Forms.TextBox();
            this.ChargesAccValueLabel = new System.Windows.Forms.TextBox();
            this.ChargesAccNoAndNameComboBox = new System.Windows.Forms.ComboBox();
            this.PChargesAccountDTBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.PSettlementDTBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.GCMSMTMasterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.BankChargesComboBox = new System.Windows.Forms.ComboBox();
            this.PBankChargesDTBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.BeneficiaryRemitInfo3TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryRemitInfo2TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryRemitInfo1TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryRemitPurposeTextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryDetGroupBox = new System.Windows.Forms.GroupBox();
            this.BeneficiaryBankMasterCodeValueLabel = new System.Windows.Forms.TextBox();
            this.BeneficiaryMsg4TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryMsg3TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryMsg2TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryMsg1TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryName4TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryName3TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryName2TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryName1TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryAccNoTextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryAccNoAndNameComboBox = new System.Windows.Forms.ComboBox();
            this.PBeneficiaryCustDTBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.BeneficiaryOptionGroupBox = new System.Windows.Forms.GroupBox();
            this.BeneficiaryBankOptionCRadioButton = new System.Windows.Forms.RadioButton();
            this.BeneficiaryBankOptionARadioButton = new System.Windows.Forms.RadioButton();
            this.BeneficiaryBankOptionDRadioButton = new System.Windows.Forms.RadioButton();
            this.BeneficiaryBankAddress2TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryBankAddress1TextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryBranchTextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryBankTextBox = new System.Windows.Forms.TextBox();
            this.BeneficiaryBankAndBranchComboBox = new System.Windows.Forms.ComboBox();
            this.PBeneficiaryBankDTBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.IntermediaryDetGroupBox = new System.Windows.Forms.GroupBox();
            this.IntermediaryBankMasterCodeValueLabel = new System.Windows.Forms.TextBox();
            this.IntermediaryOptionGroupBox = new System.Windows.Forms.GroupBox();
            this.IntermediaryBankOptionDRadioButton = new System.Windows.Forms.RadioButton();
            this.IntermediaryBankOptionCRadioButton = new System.Windows.Forms.RadioButton();
            this.IntermediaryBankOptionARadioButton = new System.Windows.Forms.RadioButton();
            this.IntermediaryBankAddress2TextBox = new System.Windows.Forms.TextBox();
            this.IntermediaryBankAddress1TextBox = new System.Windows.Forms.TextBox();
            this.IntermediaryBranchTextBox = new System.Windows.Forms.TextBox();
            this.IntermediaryBankTextBox = new System.Windows.Forms.TextBox();
            this.IntermediaryBankAndBranchComboBox = new System.Windows.Forms.ComboBox();
            this.PIntermediaryDTBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RemittanceDetGroupBox = new System.Windows.Forms.GroupBox();
            this.ContractNoTextBox = new System.Windows.Forms.TextBox();
            this.ExchangeMethodComboBox = new System.Windows.Forms.ComboBox();
            this.PExchangeMethodArrBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RemitAmountTextBox = new System.Windows.Forms.TextBox();
            this.CurrencyComboBox = new System.Windows.Forms.ComboBox();
            this.PCurrencyDTBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SectorSelectionComboBox = new System.Windows.Forms.ComboBox();
            this.PSectorSelectionArrBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CustomerReferenceTextBox = new System.Windows.Forms.TextBox();
            this.ValueDateInfoLabel = new System.Windows.Forms.Label();
            this.SettlementDetGroupBox = new System.Windows.Forms.GroupBox();
            this.SettlementBankAddress2ValueLabel = new System.Windows.Forms.TextBox();
            this.SettlementBankAddress1ValueLabel = new System.Windows.Forms.TextBox();
            this.SettlementBranchValueLabel = new System.Windows.Forms.TextBox();
            this.SettlementBankValueLabel = new System.Windows.Forms.TextBox();
            this.SettlementAccName4ValueLabel = new System.Windows.Forms.TextBox();
            this.SettlementAccName3ValueLabel = new System.Windows.Forms.TextBox();
            this.SettlementAccName2ValueLabel = new System.Windows.Forms.TextBox();
            this.SettlementAccName1ValueLabel = new System.Windows.Forms.TextBox();
            this.SettlementAccNoValueLabel = new System.Windows.Forms.TextBox();
            this.SettlementAccNoAndNameComboBox = new System.Windows.Forms.ComboBox();
            this.TemplateIDComboBox = new System.Windows.Forms.ComboBox();
            this.PTransactionTemplateDTBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnBack = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.ButtonGroupBox = new System.Windows.Forms.GroupBox();
            this.btnPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.TransDetailError)).BeginInit();
            this.TransDetailPanel.SuspendLayout();
            this.OthersDetGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GCMSMTTransactionDetailBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PChargesAccountDTBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PSettlementDTBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GCMSMTMasterBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBankChargesDTBindingSource)).BeginInit();
            this.BeneficiaryDetGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBeneficiaryCustDTBindingSource)).BeginInit();
            this.BeneficiaryOptionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBeneficiaryBankDTBindingSource)).BeginInit();
            this.IntermediaryDetGroupBox.SuspendLayout();
            this.IntermediaryOptionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIntermediaryDTBindingSource)).BeginInit();
            this.RemittanceDetGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PExchangeMethodArrBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PCurrencyDTBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PSectorSelectionArrBindingSource)).BeginInit();
            this.SettlementDetGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PTransactionTemplateDTBindingSource)).BeginInit();
            this.ButtonGroupBox.SuspendLayout();
            this.btnPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TemplateIDLabel
            // 
            this.TemplateIDLabel.AutoSize = true;
            this.TemplateIDLabel.Location = new System.Drawing.Point(42, 29);
            this.TemplateIDLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.TemplateIDLabel.Name = "TemplateIDLabel";
            this.TemplateIDLabel.Size = new System.Drawing.Size(64, 14);
            this.TemplateIDLabel.TabIndex = 7;
            this.TemplateIDLabel.Text = "Template ID:";
            // 
            // SettlementAccNoAndNameLabel
            // 
            this.SettlementAccNoAndNameLabel.AutoSize = true;
            this.SettlementAccNoAndNameLabel.Location = new System.Drawing.Point(84, 31);
            this.SettlementAccNoAndNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SettlementAccNoAndNameLabel.Name = "SettlementAccNoAndNameLabel";
            this.SettlementAccNoAndNameLabel.Size = new System.Drawing.Size(144, 14);
            this.SettlementAccNoAndNameLabel.TabIndex = 0;
            this.SettlementAccNoAndNameLabel.Text = "* Settlement Acc No / Name :";
            // 
            // SettlementAccNoLabel
            // 
            this.SettlementAccNoLabel.AutoSize = true;
            this.SettlementAccNoLabel.Location = new System.Drawing.Point(138, 58);
            this.SettlementAccNoLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SettlementAccNoLabel.Name = "SettlementAccNoLabel";
            this.SettlementAccNoLabel.Size = new System.Drawing.Size(101, 14);
            this.SettlementAccNoLabel.TabIndex = 2;
            this.SettlementAccNoLabel.Text = "Settlement Acc No :";
            // 
            // SettlementAccName1Label
            // 
            this.SettlementAccName1Label.AutoSize = true;
            this.SettlementAccName1Label.Location = new System.Drawing.Point(209, 84);
            this.SettlementAccName1Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SettlementAccName1Label.Name = "SettlementAccName1Label";
            this.SettlementAccName1Label.Size = new System.Drawing.Size(40, 14);
            this.SettlementAccName1Label.TabIndex = 4;
            this.SettlementAccName1Label.Text = "Name :";
            // 
            // SettlementBankLabel
            // 
            this.SettlementBankLabel.AutoSize = true;
            this.SettlementBankLabel.Location = new System.Drawing.Point(150, 190);
            this.SettlementBankLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SettlementBankLabel.Name = "SettlementBankLabel";
            this.SettlementBankLabel.Size = new System.Drawing.Size(90, 14);
            this.SettlementBankLabel.TabIndex = 12;
            this.SettlementBankLabel.Text = "Settlement Bank :";
            // 
            // SettlementBranchLabel
            // 
            this.SettlementBranchLabel.AutoSize = true;
            this.SettlementBranchLabel.Location = new System.Drawing.Point(201, 217);
            this.SettlementBranchLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SettlementBranchLabel.Name = "SettlementBranchLabel";
            this.SettlementBranchLabel.Size = new System.Drawing.Size(48, 14);
            this.SettlementBranchLabel.TabIndex = 14;
            this.SettlementBranchLabel.Text = "Branch :";
            // 
            // SettlementBankAddress1Label
            // 
            this.SettlementBankAddress1Label.AutoSize = true;
            this.SettlementBankAddress1Label.Location = new System.Drawing.Point(197, 243);
            this.SettlementBankAddress1Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SettlementBankAddress1Label.Name = "SettlementBankAddress1Label";
            this.SettlementBankAddress1Label.Size = new System.Drawing.Size(55, 14);
            this.SettlementBankAddress1Label.TabIndex = 16;
            this.SettlementBankAddress1Label.Text = "Address :";
            // 
            // ValueDateLabel
            // 
            this.ValueDateLabel.AutoSize = true;
            this.ValueDateLabel.Location = new System.Drawing.Point(172, 33);
            this.ValueDateLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ValueDateLabel.Name = "ValueDateLabel";
            this.ValueDateLabel.Size = new System.Drawing.Size(72, 14);
            this.ValueDateLabel.TabIndex = 0;
            this.ValueDateLabel.Text = "* Value Date :";
            // 
            // CustomerReferenceLabel
            // 
            this.CustomerReferenceLabel.AutoSize = true;
            this.CustomerReferenceLabel.Location = new System.Drawing.Point(120, 62);
            this.CustomerReferenceLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.CustomerReferenceLabel.Name = "CustomerReferenceLabel";
            this.CustomerReferenceLabel.Size = new System.Drawing.Size(120, 14);
            this.CustomerReferenceLabel.TabIndex = 3;
            this.CustomerReferenceLabel.Text = "* Customer Reference :";
            // 
            // SectorSelectionLabel
            // 
            this.SectorSelectionLabel.AutoSize = true;
            this.SectorSelectionLabel.Location = new System.Drawing.Point(142, 93);
            this.SectorSelectionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SectorSelectionLabel.Name = "SectorSelectionLabel";
            this.SectorSelectionLabel.Size = new System.Drawing.Size(99, 14);
            this.SectorSelectionLabel.TabIndex = 5;
            this.SectorSelectionLabel.Text = "* Sector Selection :";
            // 
            // CurrencyLabel
            // 
            this.CurrencyLabel.AutoSize = true;
            this.CurrencyLabel.Location = new System.Drawing.Point(184, 125);
            this.CurrencyLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.CurrencyLabel.Name = "CurrencyLabel";
            this.CurrencyLabel.Size = new System.Drawing.Size(65, 14);
            this.CurrencyLabel.TabIndex = 7;
            this.CurrencyLabel.Text = "* Currency :";
            // 
            // RemitAmountLabel
            // 
            this.RemitAmountLabel.AutoSize = true;
            this.RemitAmountLabel.Location = new System.Drawing.Point(125, 155);
            this.RemitAmountLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.RemitAmountLabel.Name = "RemitAmountLabel";
            this.RemitAmountLabel.Size = new System.Drawing.Size(112, 14);
            this.RemitAmountLabel.TabIndex = 9;
            this.RemitAmountLabel.Text = "* Remittance Amount :";
            // 
            // ExchangeMethodLabel
            // 
            this.ExchangeMethodLabel.AutoSize = true;
            this.ExchangeMethodLabel.Location = new System.Drawing.Point(140, 186);
            this.ExchangeMethodLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ExchangeMethodLabel.Name = "ExchangeMethodLabel";
            this.ExchangeMethodLabel.Size = new System.Drawing.Size(99, 14);
            this.ExchangeMethodLabel.TabIndex = 11;
            this.ExchangeMethodLabel.Text = "Exchange Method :";
            // 
            // ContractNoLabel
            // 
            this.ContractNoLabel.AutoSize = true;
            this.ContractNoLabel.Location = new System.Drawing.Point(175, 217);
            this.ContractNoLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ContractNoLabel.Name = "ContractNoLabel";
            this.ContractNoLabel.Size = new System.Drawing.Size(70, 14);
            this.ContractNoLabel.TabIndex = 13;
            this.ContractNoLabel.Text = "Contract No :";
            // 
            // IntermediaryBankAndBranchLabel
            // 
            this.IntermediaryBankAndBranchLabel.AutoSize = true;
            this.IntermediaryBankAndBranchLabel.Location = new System.Drawing.Point(93, 28);
            this.IntermediaryBankAndBranchLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.IntermediaryBankAndBranchLabel.Name = "IntermediaryBankAndBranchLabel";
            this.IntermediaryBankAndBranchLabel.Size = new System.Drawing.Size(146, 14);
            this.IntermediaryBankAndBranchLabel.TabIndex = 0;
            this.IntermediaryBankAndBranchLabel.Text = "Intermediary Bank / Branch : ";
            // 
            // IntermediaryBankLabel
            // 
            this.IntermediaryBankLabel.AutoSize = true;
            this.IntermediaryBankLabel.Location = new System.Drawing.Point(36, 58);
            this.IntermediaryBankLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.IntermediaryBankLabel.Name = "IntermediaryBankLabel";
            this.IntermediaryBankLabel.Size = new System.Drawing.Size(196, 14);
            this.IntermediaryBankLabel.TabIndex = 2;
            this.IntermediaryBankLabel.Text = "Intermediary Bank / Branch / Address : ";
            // 
            // IntermediaryBankMasterCodeLabel
            // 
            this.IntermediaryBankMasterCodeLabel.AutoSize = true;
            this.IntermediaryBankMasterCodeLabel.Location = new System.Drawing.Point(72, 196);
            this.IntermediaryBankMasterCodeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.IntermediaryBankMasterCodeLabel.Name = "IntermediaryBankMasterCodeLabel";
            this.IntermediaryBankMasterCodeLabel.Size = new System.Drawing.Size(160, 14);
            this.IntermediaryBankMasterCodeLabel.TabIndex = 10;
            this.IntermediaryBankMasterCodeLabel.Text = "Intermediary Bank Master Code:";
            // 
            // BeneficiaryBankAndBranchLabel
            // 
            this.BeneficiaryBankAndBranchLabel.AutoSize = true;
            this.BeneficiaryBankAndBranchLabel.Location = new System.Drawing.Point(96, 31);
            this.BeneficiaryBankAndBranchLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BeneficiaryBankAndBranchLabel.Name = "BeneficiaryBankAndBranchLabel";
            this.BeneficiaryBankAndBranchLabel.Size = new System.Drawing.Size(139, 14);
            this.BeneficiaryBankAndBranchLabel.TabIndex = 0;
            this.BeneficiaryBankAndBranchLabel.Text = "Beneficiary Bank / Branch :";
            // 
            // BeneficiaryBankLabel
            // 
            this.BeneficiaryBankLabel.AutoSize = true;
            this.BeneficiaryBankLabel.Location = new System.Drawing.Point(38, 61);
            this.BeneficiaryBankLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BeneficiaryBankLabel.Name = "BeneficiaryBankLabel";
            this.BeneficiaryBankLabel.Size = new System.Drawing.Size(189, 14);
            this.BeneficiaryBankLabel.TabIndex = 2;
            this.BeneficiaryBankLabel.Text = "Beneficiary Bank / Branch / Address :";
            // 
            // BeneficiaryBankMasterCodeLabel
            // 
            this.BeneficiaryBankMasterCodeLabel.AutoSize = true;
            this.BeneficiaryBankMasterCodeLabel.Location = new System.Drawing.Point(75, 202);
            this.BeneficiaryBankMasterCodeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BeneficiaryBankMasterCodeLabel.Name = "BeneficiaryBankMasterCodeLabel";
            this.BeneficiaryBankMasterCodeLabel.Size = new System.Drawing.Size(159, 14);
            this.BeneficiaryBankMasterCodeLabel.TabIndex = 10;
            this.BeneficiaryBankMasterCodeLabel.Text = "Beneficiary Bank Master Code :";
            // 
            // BeneficiaryAccNoAndNameLabel
            // 
            this.BeneficiaryAccNoAndNameLabel.AutoSize = true;
            this.BeneficiaryAccNoAndNameLabel.Location = new System.Drawing.Point(90, 233);
            this.BeneficiaryAccNoAndNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BeneficiaryAccNoAndNameLabel.Name = "BeneficiaryAccNoAndNameLabel";
            this.BeneficiaryAccNoAndNameLabel.Size = new System.Drawing.Size(142, 14);
            this.BeneficiaryAccNoAndNameLabel.TabIndex = 11;
            this.BeneficiaryAccNoAndNameLabel.Text = "Beneficiary Acc No / Name :";
            // 
            // BeneficiaryAccNoLabel
            // 
            this.BeneficiaryAccNoLabel.AutoSize = true;
            this.BeneficiaryAccNoLabel.Location = new System.Drawing.Point(134, 263);
            this.BeneficiaryAccNoLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BeneficiaryAccNoLabel.Name = "BeneficiaryAccNoLabel";
            this.BeneficiaryAccNoLabel.Size = new System.Drawing.Size(106, 14);
            this.BeneficiaryAccNoLabel.TabIndex = 12;
            this.BeneficiaryAccNoLabel.Text = "Beneficiary Acc No :";
            // 
            // BeneficiaryName1Label
            // 
            this.BeneficiaryName1Label.AutoSize = true;
            this.BeneficiaryName1Label.Location = new System.Drawing.Point(78, 295);
            this.BeneficiaryName1Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BeneficiaryName1Label.Name = "BeneficiaryName1Label";
            this.BeneficiaryName1Label.Size = new System.Drawing.Size(155, 14);
            this.BeneficiaryName1Label.TabIndex = 14;
            this.BeneficiaryName1Label.Text = "* Beneficiary Name / Address :";
            // 
            // BeneficiaryMsg1Label
            // 
            this.BeneficiaryMsg1Label.AutoSize = true;
            this.BeneficiaryMsg1Label.Location = new System.Drawing.Point(107, 399);
            this.BeneficiaryMsg1Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BeneficiaryMsg1Label.Name = "BeneficiaryMsg1Label";
            this.BeneficiaryMsg1Label.Size = new System.Drawing.Size(127, 14);
            this.BeneficiaryMsg1Label.TabIndex = 21;
            this.BeneficiaryMsg1Label.Text = "Message to Beneficiary :";
            // 
            // BeneficiaryRemitPurposeLabel
            // 
            this.BeneficiaryRemitPurposeLabel.AutoSize = true;
            this.BeneficiaryRemitPurposeLabel.Location = new System.Drawing.Point(110, 28);
            this.BeneficiaryRemitPurposeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BeneficiaryRemitPurposeLabel.Name = "BeneficiaryRemitPurposeLabel";
            this.BeneficiaryRemitPurposeLabel.Size = new System.Drawing.Size(122, 14);
            this.BeneficiaryRemitPurposeLabel.TabIndex = 0;
            this.BeneficiaryRemitPurposeLabel.Text = "Purpose of Remittance :";
            // 
            // BeneficiaryRemitInfo1Label
            // 
            this.BeneficiaryRemitInfo1Label.AutoSize = true;
            this.BeneficiaryRemitInfo1Label.Location = new System.Drawing.Point(62, 66);
            this.BeneficiaryRemitInfo1Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BeneficiaryRemitInfo1Label.Name = "BeneficiaryRemitInfo1Label";
            this.BeneficiaryRemitInfo1Label.Size = new System.Drawing.Size(161, 14);
            this.BeneficiaryRemitInfo1Label.TabIndex = 2;
            this.BeneficiaryRemitInfo1Label.Text = "Information to Remittance Bank :";
            // 
            // BankChargesLabel
            // 
            this.BankChargesLabel.AutoSize = true;
            this.BankChargesLabel.Location = new System.Drawing.Point(149, 141);
            this.BankChargesLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BankChargesLabel.Name = "BankChargesLabel";
            this.BankChargesLabel.Size = new System.Drawing.Size(88, 14);
            this.BankChargesLabel.TabIndex = 6;
            this.BankChargesLabel.Text = "* Bank Charges :";
            // 
            // ChargesAccNoAndNameLabel
            // 
            this.ChargesAccNoAndNameLabel.AutoSize = true;
            this.ChargesAccNoAndNameLabel.Location = new System.Drawing.Point(99, 172);
            this.ChargesAccNoAndNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ChargesAccNoAndNameLabel.Name = "ChargesAccNoAndNameLabel";
            this.ChargesAccNoAndNameLabel.Size = new System.Drawing.Size(128, 14);
            this.ChargesAccNoAndNameLabel.TabIndex = 8;
            this.ChargesAccNoAndNameLabel.Text = "Charges Acc No / Name :";
            // 
            // ChargesAccName1Label
            // 
            this.ChargesAccName1Label.AutoSize = true;
            this.ChargesAccName1Label.Location = new System.Drawing.Point(128, 230);
            this.ChargesAccName1Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ChargesAccName1Label.Name = "ChargesAccName1Label";
            this.ChargesAccName1Label.Size = new System.Drawing.Size(106, 14);
            this.ChargesAccName1Label.TabIndex = 10;
            this.ChargesAccName1Label.Text = "Charges Acc Name :";
            // 
            // ChargesAccLabel
            // 
            this.ChargesAccLabel.AutoSize = true;
            this.ChargesAccLabel.Location = new System.Drawing.Point(145, 201);
            this.ChargesAccLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ChargesAccLabel.Name = "ChargesAccLabel";
            this.ChargesAccLabel.Size = new System.Drawing.Size(92, 14);
            this.ChargesAccLabel.TabIndex = 12;
            this.ChargesAccLabel.Text = "Charges Acc No :";
            // 
            // ValueDateTextBox
            // 
            this.ValueDateTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "ValueDate", true));
            this.ValueDateTextBox.Location = new System.Drawing.Point(276, 25);
            this.ValueDateTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ValueDateTextBox.MaxLength = 6;
            this.ValueDateTextBox.Name = "ValueDateTextBox";
            this.ValueDateTextBox.Size = new System.Drawing.Size(95, 20);
            this.ValueDateTextBox.TabIndex = 1;
            // 
            // TransDetailPanel
            // 
            this.TransDetailPanel.AutoScroll = true;
            this.TransDetailPanel.Controls.Add(this.OthersDetGroupBox);
            this.TransDetailPanel.Controls.Add(this.BeneficiaryDetGroupBox);
            this.TransDetailPanel.Controls.Add(this.IntermediaryDetGroupBox);
            this.TransDetailPanel.Controls.Add(this.RemittanceDetGroupBox);
            this.TransDetailPanel.Controls.Add(this.SettlementDetGroupBox);
            this.TransDetailPanel.Controls.Add(this.TemplateIDLabel);
            this.TransDetailPanel.Controls.Add(this.TemplateIDComboBox);
            this.TransDetailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TransDetailPanel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TransDetailPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TransDetailPanel.Location = new System.Drawing.Point(6, 6);
            this.TransDetailPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.TransDetailPanel.Name = "TransDetailPanel";
            this.TransDetailPanel.Size = new System.Drawing.Size(893, 1757);
            this.TransDetailPanel.TabIndex = 0;
            // 
            // OthersDetGroupBox
            // 
            this.OthersDetGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OthersDetGroupBox.Controls.Add(this.ChargesAccName4ValueLabel);
            this.OthersDetGroupBox.Controls.Add(this.ChargesAccName3ValueLabel);
            this.OthersDetGroupBox.Controls.Add(this.ChargesAccName2ValueLabel);
            this.OthersDetGroupBox.Controls.Add(this.ChargesAccName1ValueLabel);
            this.OthersDetGroupBox.Controls.Add(this.ChargesAccValueLabel);
            this.OthersDetGroupBox.Controls.Add(this.ChargesAccLabel);
            this.OthersDetGroupBox.Controls.Add(this.ChargesAccName1Label);
            this.OthersDetGroupBox.Controls.Add(this.ChargesAccNoAndNameLabel);
            this.OthersDetGroupBox.Controls.Add(this.ChargesAccNoAndNameComboBox);
            this.OthersDetGroupBox.Controls.Add(this.BankChargesLabel);
            this.OthersDetGroupBox.Controls.Add(this.BankChargesComboBox);
            this.OthersDetGroupBox.Controls.Add(this.BeneficiaryRemitInfo3TextBox);
            this.OthersDetGroupBox.Controls.Add(this.BeneficiaryRemitInfo2TextBox);
            this.OthersDetGroupBox.Controls.Add(this.BeneficiaryRemitInfo1Label);
            this.OthersDetGroupBox.Controls.Add(this.BeneficiaryRemitInfo1TextBox);
            this.OthersDetGroupBox.Controls.Add(this.BeneficiaryRemitPurposeLabel);
            this.OthersDetGroupBox.Controls.Add(this.BeneficiaryRemitPurposeTextBox);
            this.OthersDetGroupBox.Location = new System.Drawing.Point(42, 1385);
            this.OthersDetGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OthersDetGroupBox.Name = "OthersDetGroupBox";
            this.OthersDetGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OthersDetGroupBox.Size = new System.Drawing.Size(811, 344);
            this.OthersDetGroupBox.TabIndex = 6;
            this.OthersDetGroupBox.TabStop = false;
            this.OthersDetGroupBox.Text = "Others : ";
            // 
            // ChargesAccName4ValueLabel
            // 
            this.ChargesAccName4ValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "ChargesAccName4", true));
            this.ChargesAccName4ValueLabel.Enabled = false;
            this.ChargesAccName4ValueLabel.Location = new System.Drawing.Point(276, 301);
            this.ChargesAccName4ValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ChargesAccName4ValueLabel.Name = "ChargesAccName4ValueLabel";
            this.ChargesAccName4ValueLabel.ReadOnly = true;
            this.ChargesAccName4ValueLabel.Size = new System.Drawing.Size(478, 20);
            this.ChargesAccName4ValueLabel.TabIndex = 17;
            // 
            // GCMSMTTransactionDetailBindingSource
            // 
            this.GCMSMTTransactionDetailBindingSource.DataSource = typeof(SYRETEC.ZALVALIX.MAGIC.GCMS_MT.GCMSMTTransactionDetail);
            // 
            // ChargesAccName3ValueLabel
            // 
            this.ChargesAccName3ValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "ChargesAccName3", true));
            this.ChargesAccName3ValueLabel.Enabled = false;
            this.ChargesAccName3ValueLabel.Location = new System.Drawing.Point(276, 275);
            this.ChargesAccName3ValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ChargesAccName3ValueLabel.Name = "ChargesAccName3ValueLabel";
            this.ChargesAccName3ValueLabel.ReadOnly = true;
            this.ChargesAccName3ValueLabel.Size = new System.Drawing.Size(478, 20);
            this.ChargesAccName3ValueLabel.TabIndex = 16;
            // 
            // ChargesAccName2ValueLabel
            // 
            this.ChargesAccName2ValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "ChargesAccName2", true));
            this.ChargesAccName2ValueLabel.Enabled = false;
            this.ChargesAccName2ValueLabel.Location = new System.Drawing.Point(276, 248);
            this.ChargesAccName2ValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ChargesAccName2ValueLabel.Name = "ChargesAccName2ValueLabel";
            this.ChargesAccName2ValueLabel.ReadOnly = true;
            this.ChargesAccName2ValueLabel.Size = new System.Drawing.Size(478, 20);
            this.ChargesAccName2ValueLabel.TabIndex = 15;
            // 
            // ChargesAccName1ValueLabel
            // 
            this.ChargesAccName1ValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "ChargesAccName1", true));
            this.ChargesAccName1ValueLabel.Enabled = false;
            this.ChargesAccName1ValueLabel.Location = new System.Drawing.Point(276, 222);
            this.ChargesAccName1ValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ChargesAccName1ValueLabel.Name = "ChargesAccName1ValueLabel";
            this.ChargesAccName1ValueLabel.ReadOnly = true;
            this.ChargesAccName1ValueLabel.Size = new System.Drawing.Size(478, 20);
            this.ChargesAccName1ValueLabel.TabIndex = 11;
            // 
            // ChargesAccValueLabel
            // 
            this.ChargesAccValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "ChargesAcc", true));
            this.ChargesAccValueLabel.Enabled = false;
            this.ChargesAccValueLabel.Location = new System.Drawing.Point(276, 194);
            this.ChargesAccValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ChargesAccValueLabel.Name = "ChargesAccValueLabel";
            this.ChargesAccValueLabel.ReadOnly = true;
            this.ChargesAccValueLabel.Size = new System.Drawing.Size(478, 20);
            this.ChargesAccValueLabel.TabIndex = 13;
            // 
            // ChargesAccNoAndNameComboBox
            // 
            this.ChargesAccNoAndNameComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.GCMSMTTransactionDetailBindingSource, "ChargesAccNoAndName", true));
            this.ChargesAccNoAndNameComboBox.DataSource = this.PChargesAccountDTBindingSource;
            this.ChargesAccNoAndNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChargesAccNoAndNameComboBox.FormattingEnabled = true;
            this.ChargesAccNoAndNameComboBox.Location = new System.Drawing.Point(276, 163);
            this.ChargesAccNoAndNameComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ChargesAccNoAndNameComboBox.Name = "ChargesAccNoAndNameComboBox";
            this.ChargesAccNoAndNameComboBox.Size = new System.Drawing.Size(478, 22);
            this.ChargesAccNoAndNameComboBox.TabIndex = 9;
            // 
            // PChargesAccountDTBindingSource
            // 
            this.PChargesAccountDTBindingSource.DataSource = this.PSettlementDTBindingSource;
            // 
            // PSettlementDTBindingSource
            // 
            this.PSettlementDTBindingSource.DataSource = this.GCMSMTMasterBindingSource;
            this.PSettlementDTBindingSource.DataMember = "PSettlementDT";
            // 
            // GCMSMTMasterBindingSource
            // 
            this.GCMSMTMasterBindingSource.DataSource = typeof(SYRETEC.ZALVALIX.MAGIC.GCMS_MT.GCMSMTMaster);
            // 
            // BankChargesComboBox
            // 
            this.BankChargesComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.GCMSMTTransactionDetailBindingSource, "BankCharges", true));
            this.BankChargesComboBox.DataSource = this.PBankChargesDTBindingSource;
            this.BankChargesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BankChargesComboBox.FormattingEnabled = true;
            this.BankChargesComboBox.Location = new System.Drawing.Point(276, 132);
            this.BankChargesComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BankChargesComboBox.Name = "BankChargesComboBox";
            this.BankChargesComboBox.Size = new System.Drawing.Size(168, 22);
            this.BankChargesComboBox.TabIndex = 7;
            // 
            // PBankChargesDTBindingSource
            // 
            this.PBankChargesDTBindingSource.DataSource = this.GCMSMTMasterBindingSource;
            this.PBankChargesDTBindingSource.DataMember = "PBankChargesDT";
            // 
            // BeneficiaryRemitInfo3TextBox
            // 
            this.BeneficiaryRemitInfo3TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryRemitInfo3", true));
            this.BeneficiaryRemitInfo3TextBox.Location = new System.Drawing.Point(276, 102);
            this.BeneficiaryRemitInfo3TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryRemitInfo3TextBox.MaxLength = 35;
            this.BeneficiaryRemitInfo3TextBox.Name = "BeneficiaryRemitInfo3TextBox";
            this.BeneficiaryRemitInfo3TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryRemitInfo3TextBox.TabIndex = 6;
            // 
            // BeneficiaryRemitInfo2TextBox
            // 
            this.BeneficiaryRemitInfo2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryRemitInfo2", true));
            this.BeneficiaryRemitInfo2TextBox.Location = new System.Drawing.Point(276, 80);
            this.BeneficiaryRemitInfo2TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryRemitInfo2TextBox.MaxLength = 35;
            this.BeneficiaryRemitInfo2TextBox.Name = "BeneficiaryRemitInfo2TextBox";
            this.BeneficiaryRemitInfo2TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryRemitInfo2TextBox.TabIndex = 5;
            // 
            // BeneficiaryRemitInfo1TextBox
            // 
            this.BeneficiaryRemitInfo1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryRemitInfo1", true));
            this.BeneficiaryRemitInfo1TextBox.Location = new System.Drawing.Point(276, 58);
            this.BeneficiaryRemitInfo1TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryRemitInfo1TextBox.MaxLength = 35;
            this.BeneficiaryRemitInfo1TextBox.Name = "BeneficiaryRemitInfo1TextBox";
            this.BeneficiaryRemitInfo1TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryRemitInfo1TextBox.TabIndex = 3;
            // 
            // BeneficiaryRemitPurposeTextBox
            // 
            this.BeneficiaryRemitPurposeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryRemitPurpose", true));
            this.BeneficiaryRemitPurposeTextBox.Location = new System.Drawing.Point(276, 20);
            this.BeneficiaryRemitPurposeTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryRemitPurposeTextBox.MaxLength = 22;
            this.BeneficiaryRemitPurposeTextBox.Name = "BeneficiaryRemitPurposeTextBox";
            this.BeneficiaryRemitPurposeTextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryRemitPurposeTextBox.TabIndex = 1;
            // 
            // BeneficiaryDetGroupBox
            // 
            this.BeneficiaryDetGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryBankMasterCodeValueLabel);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryMsg4TextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryMsg3TextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryMsg2TextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryMsg1Label);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryMsg1TextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryName4TextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryName3TextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryName2TextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryName1Label);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryName1TextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryAccNoLabel);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryAccNoTextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryAccNoAndNameLabel);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryAccNoAndNameComboBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryBankMasterCodeLabel);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryOptionGroupBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryBankAddress2TextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryBankAddress1TextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryBranchTextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryBankLabel);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryBankTextBox);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryBankAndBranchLabel);
            this.BeneficiaryDetGroupBox.Controls.Add(this.BeneficiaryBankAndBranchComboBox);
            this.BeneficiaryDetGroupBox.Location = new System.Drawing.Point(42, 875);
            this.BeneficiaryDetGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryDetGroupBox.Name = "BeneficiaryDetGroupBox";
            this.BeneficiaryDetGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryDetGroupBox.Size = new System.Drawing.Size(811, 503);
            this.BeneficiaryDetGroupBox.TabIndex = 5;
            this.BeneficiaryDetGroupBox.TabStop = false;
            this.BeneficiaryDetGroupBox.Text = "Beneficiary : ";
            // 
            // BeneficiaryBankMasterCodeValueLabel
            // 
            this.BeneficiaryBankMasterCodeValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryBankMasterCode", true));
            this.BeneficiaryBankMasterCodeValueLabel.Enabled = false;
            this.BeneficiaryBankMasterCodeValueLabel.Location = new System.Drawing.Point(276, 194);
            this.BeneficiaryBankMasterCodeValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryBankMasterCodeValueLabel.Name = "BeneficiaryBankMasterCodeValueLabel";
            this.BeneficiaryBankMasterCodeValueLabel.ReadOnly = true;
            this.BeneficiaryBankMasterCodeValueLabel.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryBankMasterCodeValueLabel.TabIndex = 27;
            // 
            // BeneficiaryMsg4TextBox
            // 
            this.BeneficiaryMsg4TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryMsg4", true));
            this.BeneficiaryMsg4TextBox.Location = new System.Drawing.Point(276, 457);
            this.BeneficiaryMsg4TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryMsg4TextBox.MaxLength = 35;
            this.BeneficiaryMsg4TextBox.Name = "BeneficiaryMsg4TextBox";
            this.BeneficiaryMsg4TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryMsg4TextBox.TabIndex = 26;
            // 
            // BeneficiaryMsg3TextBox
            // 
            this.BeneficiaryMsg3TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryMsg3", true));
            this.BeneficiaryMsg3TextBox.Location = new System.Drawing.Point(276, 435);
            this.BeneficiaryMsg3TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryMsg3TextBox.MaxLength = 35;
            this.BeneficiaryMsg3TextBox.Name = "BeneficiaryMsg3TextBox";
            this.BeneficiaryMsg3TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryMsg3TextBox.TabIndex = 24;
            // 
            // BeneficiaryMsg2TextBox
            // 
            this.BeneficiaryMsg2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryMsg2", true));
            this.BeneficiaryMsg2TextBox.Location = new System.Drawing.Point(276, 413);
            this.BeneficiaryMsg2TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryMsg2TextBox.MaxLength = 35;
            this.BeneficiaryMsg2TextBox.Name = "BeneficiaryMsg2TextBox";
            this.BeneficiaryMsg2TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryMsg2TextBox.TabIndex = 23;
            // 
            // BeneficiaryMsg1TextBox
            // 
            this.BeneficiaryMsg1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryMsg1", true));
            this.BeneficiaryMsg1TextBox.Location = new System.Drawing.Point(276, 391);
            this.BeneficiaryMsg1TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryMsg1TextBox.MaxLength = 35;
            this.BeneficiaryMsg1TextBox.Name = "BeneficiaryMsg1TextBox";
            this.BeneficiaryMsg1TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryMsg1TextBox.TabIndex = 22;
            // 
            // BeneficiaryName4TextBox
            // 
            this.BeneficiaryName4TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryName4", true));
            this.BeneficiaryName4TextBox.Location = new System.Drawing.Point(276, 353);
            this.BeneficiaryName4TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryName4TextBox.MaxLength = 35;
            this.BeneficiaryName4TextBox.Name = "BeneficiaryName4TextBox";
            this.BeneficiaryName4TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryName4TextBox.TabIndex = 21;
            // 
            // BeneficiaryName3TextBox
            // 
            this.BeneficiaryName3TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryName3", true));
            this.BeneficiaryName3TextBox.Location = new System.Drawing.Point(276, 331);
            this.BeneficiaryName3TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryName3TextBox.MaxLength = 35;
            this.BeneficiaryName3TextBox.Name = "BeneficiaryName3TextBox";
            this.BeneficiaryName3TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryName3TextBox.TabIndex = 19;
            // 
            // BeneficiaryName2TextBox
            // 
            this.BeneficiaryName2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryName2", true));
            this.BeneficiaryName2TextBox.Location = new System.Drawing.Point(276, 309);
            this.BeneficiaryName2TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryName2TextBox.MaxLength = 35;
            this.BeneficiaryName2TextBox.Name = "BeneficiaryName2TextBox";
            this.BeneficiaryName2TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryName2TextBox.TabIndex = 17;
            // 
            // BeneficiaryName1TextBox
            // 
            this.BeneficiaryName1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryName1", true));
            this.BeneficiaryName1TextBox.Location = new System.Drawing.Point(276, 287);
            this.BeneficiaryName1TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryName1TextBox.MaxLength = 35;
            this.BeneficiaryName1TextBox.Name = "BeneficiaryName1TextBox";
            this.BeneficiaryName1TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryName1TextBox.TabIndex = 15;
            // 
            // BeneficiaryAccNoTextBox
            // 
            this.BeneficiaryAccNoTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryAccNo", true));
            this.BeneficiaryAccNoTextBox.Location = new System.Drawing.Point(276, 255);
            this.BeneficiaryAccNoTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryAccNoTextBox.MaxLength = 34;
            this.BeneficiaryAccNoTextBox.Name = "BeneficiaryAccNoTextBox";
            this.BeneficiaryAccNoTextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryAccNoTextBox.TabIndex = 13;
            // 
            // BeneficiaryAccNoAndNameComboBox
            // 
            this.BeneficiaryAccNoAndNameComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryAccNoAndName", true));
            this.BeneficiaryAccNoAndNameComboBox.DataSource = this.PBeneficiaryCustDTBindingSource;
            this.BeneficiaryAccNoAndNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BeneficiaryAccNoAndNameComboBox.FormattingEnabled = true;
            this.BeneficiaryAccNoAndNameComboBox.Location = new System.Drawing.Point(276, 224);
            this.BeneficiaryAccNoAndNameComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryAccNoAndNameComboBox.Name = "BeneficiaryAccNoAndNameComboBox";
            this.BeneficiaryAccNoAndNameComboBox.Size = new System.Drawing.Size(478, 22);
            this.BeneficiaryAccNoAndNameComboBox.TabIndex = 12;
            // 
            // PBeneficiaryCustDTBindingSource
            // 
            this.PBeneficiaryCustDTBindingSource.DataMember = "PBeneficiaryCustDT";
            this.PBeneficiaryCustDTBindingSource.DataSource = this.GCMSMTMasterBindingSource;
            // 
            // BeneficiaryOptionGroupBox
            // 
            this.BeneficiaryOptionGroupBox.Controls.Add(this.BeneficiaryBankOptionCRadioButton);
            this.BeneficiaryOptionGroupBox.Controls.Add(this.BeneficiaryBankOptionARadioButton);
            this.BeneficiaryOptionGroupBox.Controls.Add(this.BeneficiaryBankOptionDRadioButton);
            this.BeneficiaryOptionGroupBox.Location = new System.Drawing.Point(10, 83);
            this.BeneficiaryOptionGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryOptionGroupBox.Name = "BeneficiaryOptionGroupBox";
            this.BeneficiaryOptionGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryOptionGroupBox.Size = new System.Drawing.Size(246, 105);
            this.BeneficiaryOptionGroupBox.TabIndex = 10;
            this.BeneficiaryOptionGroupBox.TabStop = false;
            this.BeneficiaryOptionGroupBox.Text = "Options : ";
            // 
            // BeneficiaryBankOptionCRadioButton
            // 
            this.BeneficiaryBankOptionCRadioButton.Location = new System.Drawing.Point(13, 72);
            this.BeneficiaryBankOptionCRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryBankOptionCRadioButton.Name = "BeneficiaryBankOptionCRadioButton";
            this.BeneficiaryBankOptionCRadioButton.Size = new System.Drawing.Size(227, 28);
            this.BeneficiaryBankOptionCRadioButton.TabIndex = 3;
            this.BeneficiaryBankOptionCRadioButton.Text = "C National Clearing Code";
            // 
            // BeneficiaryBankOptionARadioButton
            // 
            this.BeneficiaryBankOptionARadioButton.Location = new System.Drawing.Point(13, 45);
            this.BeneficiaryBankOptionARadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryBankOptionARadioButton.Name = "BeneficiaryBankOptionARadioButton";
            this.BeneficiaryBankOptionARadioButton.Size = new System.Drawing.Size(227, 28);
            this.BeneficiaryBankOptionARadioButton.TabIndex = 2;
            this.BeneficiaryBankOptionARadioButton.Text = "A Option SWIFT BIC";
            // 
            // BeneficiaryBankOptionDRadioButton
            // 
            this.BeneficiaryBankOptionDRadioButton.Location = new System.Drawing.Point(13, 18);
            this.BeneficiaryBankOptionDRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryBankOptionDRadioButton.Name = "BeneficiaryBankOptionDRadioButton";
            this.BeneficiaryBankOptionDRadioButton.Size = new System.Drawing.Size(184, 28);
            this.BeneficiaryBankOptionDRadioButton.TabIndex = 1;
            this.BeneficiaryBankOptionDRadioButton.Text = "D Option Bank /Branch ";
            // 
            // BeneficiaryBankAddress2TextBox
            // 
            this.BeneficiaryBankAddress2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryBankAddress2", true));
            this.BeneficiaryBankAddress2TextBox.Location = new System.Drawing.Point(276, 127);
            this.BeneficiaryBankAddress2TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryBankAddress2TextBox.MaxLength = 35;
            this.BeneficiaryBankAddress2TextBox.Name = "BeneficiaryBankAddress2TextBox";
            this.BeneficiaryBankAddress2TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryBankAddress2TextBox.TabIndex = 9;
            // 
            // BeneficiaryBankAddress1TextBox
            // 
            this.BeneficiaryBankAddress1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryBankAddress1", true));
            this.BeneficiaryBankAddress1TextBox.Location = new System.Drawing.Point(276, 105);
            this.BeneficiaryBankAddress1TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryBankAddress1TextBox.MaxLength = 35;
            this.BeneficiaryBankAddress1TextBox.Name = "BeneficiaryBankAddress1TextBox";
            this.BeneficiaryBankAddress1TextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryBankAddress1TextBox.TabIndex = 7;
            // 
            // BeneficiaryBranchTextBox
            // 
            this.BeneficiaryBranchTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryBranch", true));
            this.BeneficiaryBranchTextBox.Location = new System.Drawing.Point(276, 83);
            this.BeneficiaryBranchTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryBranchTextBox.MaxLength = 35;
            this.BeneficiaryBranchTextBox.Name = "BeneficiaryBranchTextBox";
            this.BeneficiaryBranchTextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryBranchTextBox.TabIndex = 5;
            // 
            // BeneficiaryBankTextBox
            // 
            this.BeneficiaryBankTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryBank", true));
            this.BeneficiaryBankTextBox.Location = new System.Drawing.Point(276, 61);
            this.BeneficiaryBankTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryBankTextBox.MaxLength = 35;
            this.BeneficiaryBankTextBox.Name = "BeneficiaryBankTextBox";
            this.BeneficiaryBankTextBox.Size = new System.Drawing.Size(478, 20);
            this.BeneficiaryBankTextBox.TabIndex = 3;
            // 
            // BeneficiaryBankAndBranchComboBox
            // 
            this.BeneficiaryBankAndBranchComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.GCMSMTTransactionDetailBindingSource, "BeneficiaryBankAndBranch", true));
            this.BeneficiaryBankAndBranchComboBox.DataSource = this.PBeneficiaryBankDTBindingSource;
            this.BeneficiaryBankAndBranchComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BeneficiaryBankAndBranchComboBox.FormattingEnabled = true;
            this.BeneficiaryBankAndBranchComboBox.Location = new System.Drawing.Point(276, 22);
            this.BeneficiaryBankAndBranchComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BeneficiaryBankAndBranchComboBox.Name = "BeneficiaryBankAndBranchComboBox";
            this.BeneficiaryBankAndBranchComboBox.Size = new System.Drawing.Size(478, 22);
            this.BeneficiaryBankAndBranchComboBox.TabIndex = 1;
            // 
            // PBeneficiaryBankDTBindingSource
            // 
            this.PBeneficiaryBankDTBindingSource.DataMember = "PBeneficiaryBankDT";
            this.PBeneficiaryBankDTBindingSource.DataSource = this.GCMSMTMasterBindingSource;
            // 
            // IntermediaryDetGroupBox
            // 
            this.IntermediaryDetGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.IntermediaryDetGroupBox.Controls.Add(this.IntermediaryBankMasterCodeValueLabel);
            this.IntermediaryDetGroupBox.Controls.Add(this.IntermediaryBankMasterCodeLabel);
            this.IntermediaryDetGroupBox.Controls.Add(this.IntermediaryOptionGroupBox);
            this.IntermediaryDetGroupBox.Controls.Add(this.IntermediaryBankAddress2TextBox);
            this.IntermediaryDetGroupBox.Controls.Add(this.IntermediaryBankAddress1TextBox);
            this.IntermediaryDetGroupBox.Controls.Add(this.IntermediaryBranchTextBox);
            this.IntermediaryDetGroupBox.Controls.Add(this.IntermediaryBankLabel);
            this.IntermediaryDetGroupBox.Controls.Add(this.IntermediaryBankTextBox);
            this.IntermediaryDetGroupBox.Controls.Add(this.IntermediaryBankAndBranchLabel);
            this.IntermediaryDetGroupBox.Controls.Add(this.IntermediaryBankAndBranchComboBox);
            this.IntermediaryDetGroupBox.Location = new System.Drawing.Point(42, 629);
            this.IntermediaryDetGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryDetGroupBox.Name = "IntermediaryDetGroupBox";
            this.IntermediaryDetGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryDetGroupBox.Size = new System.Drawing.Size(811, 239);
            this.IntermediaryDetGroupBox.TabIndex = 4;
            this.IntermediaryDetGroupBox.TabStop = false;
            this.IntermediaryDetGroupBox.Text = "Intermediary : ";
            // 
            // IntermediaryBankMasterCodeValueLabel
            // 
            this.IntermediaryBankMasterCodeValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "IntermediaryBankMasterCode", true));
            this.IntermediaryBankMasterCodeValueLabel.Enabled = false;
            this.IntermediaryBankMasterCodeValueLabel.Location = new System.Drawing.Point(276, 188);
            this.IntermediaryBankMasterCodeValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryBankMasterCodeValueLabel.Name = "IntermediaryBankMasterCodeValueLabel";
            this.IntermediaryBankMasterCodeValueLabel.ReadOnly = true;
            this.IntermediaryBankMasterCodeValueLabel.Size = new System.Drawing.Size(478, 20);
            this.IntermediaryBankMasterCodeValueLabel.TabIndex = 11;
            // 
            // IntermediaryOptionGroupBox
            // 
            this.IntermediaryOptionGroupBox.Controls.Add(this.IntermediaryBankOptionDRadioButton);
            this.IntermediaryOptionGroupBox.Controls.Add(this.IntermediaryBankOptionCRadioButton);
            this.IntermediaryOptionGroupBox.Controls.Add(this.IntermediaryBankOptionARadioButton);
            this.IntermediaryOptionGroupBox.Location = new System.Drawing.Point(10, 76);
            this.IntermediaryOptionGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryOptionGroupBox.Name = "IntermediaryOptionGroupBox";
            this.IntermediaryOptionGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryOptionGroupBox.Size = new System.Drawing.Size(246, 105);
            this.IntermediaryOptionGroupBox.TabIndex = 10;
            this.IntermediaryOptionGroupBox.TabStop = false;
            this.IntermediaryOptionGroupBox.Text = "Options : ";
            // 
            // IntermediaryBankOptionDRadioButton
            // 
            this.IntermediaryBankOptionDRadioButton.Location = new System.Drawing.Point(13, 21);
            this.IntermediaryBankOptionDRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryBankOptionDRadioButton.Name = "IntermediaryBankOptionDRadioButton";
            this.IntermediaryBankOptionDRadioButton.Size = new System.Drawing.Size(184, 28);
            this.IntermediaryBankOptionDRadioButton.TabIndex = 4;
            this.IntermediaryBankOptionDRadioButton.Text = "D Option Bank / Branch";
            // 
            // IntermediaryBankOptionCRadioButton
            // 
            this.IntermediaryBankOptionCRadioButton.Location = new System.Drawing.Point(13, 70);
            this.IntermediaryBankOptionCRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryBankOptionCRadioButton.Name = "IntermediaryBankOptionCRadioButton";
            this.IntermediaryBankOptionCRadioButton.Size = new System.Drawing.Size(197, 28);
            this.IntermediaryBankOptionCRadioButton.TabIndex = 3;
            this.IntermediaryBankOptionCRadioButton.Text = "C National Clearing Code";
            // 
            // IntermediaryBankOptionARadioButton
            // 
            this.IntermediaryBankOptionARadioButton.Location = new System.Drawing.Point(13, 46);
            this.IntermediaryBankOptionARadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryBankOptionARadioButton.Name = "IntermediaryBankOptionARadioButton";
            this.IntermediaryBankOptionARadioButton.Size = new System.Drawing.Size(210, 28);
            this.IntermediaryBankOptionARadioButton.TabIndex = 1;
            this.IntermediaryBankOptionARadioButton.Text = "A Option SWIFT BIC";
            // 
            // IntermediaryBankAddress2TextBox
            // 
            this.IntermediaryBankAddress2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "IntermediaryBankAddress2", true));
            this.IntermediaryBankAddress2TextBox.Location = new System.Drawing.Point(276, 123);
            this.IntermediaryBankAddress2TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryBankAddress2TextBox.MaxLength = 35;
            this.IntermediaryBankAddress2TextBox.Name = "IntermediaryBankAddress2TextBox";
            this.IntermediaryBankAddress2TextBox.Size = new System.Drawing.Size(478, 20);
            this.IntermediaryBankAddress2TextBox.TabIndex = 9;
            // 
            // IntermediaryBankAddress1TextBox
            // 
            this.IntermediaryBankAddress1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "IntermediaryBankAddress1", true));
            this.IntermediaryBankAddress1TextBox.Location = new System.Drawing.Point(276, 102);
            this.IntermediaryBankAddress1TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryBankAddress1TextBox.MaxLength = 35;
            this.IntermediaryBankAddress1TextBox.Name = "IntermediaryBankAddress1TextBox";
            this.IntermediaryBankAddress1TextBox.Size = new System.Drawing.Size(478, 20);
            this.IntermediaryBankAddress1TextBox.TabIndex = 7;
            // 
            // IntermediaryBranchTextBox
            // 
            this.IntermediaryBranchTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "IntermediaryBranch", true));
            this.IntermediaryBranchTextBox.Location = new System.Drawing.Point(276, 80);
            this.IntermediaryBranchTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryBranchTextBox.MaxLength = 35;
            this.IntermediaryBranchTextBox.Name = "IntermediaryBranchTextBox";
            this.IntermediaryBranchTextBox.Size = new System.Drawing.Size(478, 20);
            this.IntermediaryBranchTextBox.TabIndex = 5;
            // 
            // IntermediaryBankTextBox
            // 
            this.IntermediaryBankTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "IntermediaryBank", true));
            this.IntermediaryBankTextBox.Location = new System.Drawing.Point(276, 58);
            this.IntermediaryBankTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryBankTextBox.MaxLength = 35;
            this.IntermediaryBankTextBox.Name = "IntermediaryBankTextBox";
            this.IntermediaryBankTextBox.Size = new System.Drawing.Size(478, 20);
            this.IntermediaryBankTextBox.TabIndex = 3;
            // 
            // IntermediaryBankAndBranchComboBox
            // 
            this.IntermediaryBankAndBranchComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.GCMSMTTransactionDetailBindingSource, "IntermediaryBankAndBranch", true));
            this.IntermediaryBankAndBranchComboBox.DataSource = this.PIntermediaryDTBindingSource;
            this.IntermediaryBankAndBranchComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IntermediaryBankAndBranchComboBox.FormattingEnabled = true;
            this.IntermediaryBankAndBranchComboBox.Location = new System.Drawing.Point(276, 18);
            this.IntermediaryBankAndBranchComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.IntermediaryBankAndBranchComboBox.Name = "IntermediaryBankAndBranchComboBox";
            this.IntermediaryBankAndBranchComboBox.Size = new System.Drawing.Size(478, 22);
            this.IntermediaryBankAndBranchComboBox.TabIndex = 1;
            // 
            // PIntermediaryDTBindingSource
            // 
            this.PIntermediaryDTBindingSource.DataSource = this.PBeneficiaryBankDTBindingSource;
            // 
            // RemittanceDetGroupBox
            // 
            this.RemittanceDetGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RemittanceDetGroupBox.Controls.Add(this.ContractNoLabel);
            this.RemittanceDetGroupBox.Controls.Add(this.ContractNoTextBox);
            this.RemittanceDetGroupBox.Controls.Add(this.ExchangeMethodLabel);
            this.RemittanceDetGroupBox.Controls.Add(this.ExchangeMethodComboBox);
            this.RemittanceDetGroupBox.Controls.Add(this.RemitAmountLabel);
            this.RemittanceDetGroupBox.Controls.Add(this.RemitAmountTextBox);
            this.RemittanceDetGroupBox.Controls.Add(this.CurrencyLabel);
            this.RemittanceDetGroupBox.Controls.Add(this.CurrencyComboBox);
            this.RemittanceDetGroupBox.Controls.Add(this.SectorSelectionLabel);
            this.RemittanceDetGroupBox.Controls.Add(this.SectorSelectionComboBox);
            this.RemittanceDetGroupBox.Controls.Add(this.CustomerReferenceLabel);
            this.RemittanceDetGroupBox.Controls.Add(this.CustomerReferenceTextBox);
            this.RemittanceDetGroupBox.Controls.Add(this.ValueDateInfoLabel);
            this.RemittanceDetGroupBox.Controls.Add(this.ValueDateLabel);
            this.RemittanceDetGroupBox.Controls.Add(this.ValueDateTextBox);
            this.RemittanceDetGroupBox.Location = new System.Drawing.Point(42, 374);
            this.RemittanceDetGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.RemittanceDetGroupBox.Name = "RemittanceDetGroupBox";
            this.RemittanceDetGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.RemittanceDetGroupBox.Size = new System.Drawing.Size(811, 248);
            this.RemittanceDetGroupBox.TabIndex = 3;
            this.RemittanceDetGroupBox.TabStop = false;
            this.RemittanceDetGroupBox.Text = "Remittance Detail :";
            // 
            // ContractNoTextBox
            // 
            this.ContractNoTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "ContractNo", true));
            this.ContractNoTextBox.Location = new System.Drawing.Point(276, 209);
            this.ContractNoTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ContractNoTextBox.MaxLength = 15;
            this.ContractNoTextBox.Name = "ContractNoTextBox";
            this.ContractNoTextBox.Size = new System.Drawing.Size(116, 20);
            this.ContractNoTextBox.TabIndex = 14;
            // 
            // ExchangeMethodComboBox
            // 
            this.ExchangeMethodComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.GCMSMTTransactionDetailBindingSource, "ExchangeMethod", true));
            this.ExchangeMethodComboBox.DataSource = this.PExchangeMethodArrBindingSource;
            this.ExchangeMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ExchangeMethodComboBox.FormattingEnabled = true;
            this.ExchangeMethodComboBox.Location = new System.Drawing.Point(276, 177);
            this.ExchangeMethodComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ExchangeMethodComboBox.Name = "ExchangeMethodComboBox";
            this.ExchangeMethodComboBox.Size = new System.Drawing.Size(140, 22);
            this.ExchangeMethodComboBox.TabIndex = 12;
            // 
            // PExchangeMethodArrBindingSource
            // 
            this.PExchangeMethodArrBindingSource.DataMember = "PExchangeMethodDT";
            this.PExchangeMethodArrBindingSource.DataSource = this.GCMSMTMasterBindingSource;
            // 
            // RemitAmountTextBox
            // 
            this.RemitAmountTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "RemitAmount", true));
            this.RemitAmountTextBox.Location = new System.Drawing.Point(276, 147);
            this.RemitAmountTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.RemitAmountTextBox.MaxLength = 15;
            this.RemitAmountTextBox.Name = "RemitAmountTextBox";
            this.RemitAmountTextBox.Size = new System.Drawing.Size(204, 20);
            this.RemitAmountTextBox.TabIndex = 10;
            // 
            // CurrencyComboBox
            // 
            this.CurrencyComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.GCMSMTTransactionDetailBindingSource, "Currency", true));
            this.CurrencyComboBox.DataSource = this.PCurrencyDTBindingSource;
            this.CurrencyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CurrencyComboBox.FormattingEnabled = true;
            this.CurrencyComboBox.Location = new System.Drawing.Point(276, 115);
            this.CurrencyComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.CurrencyComboBox.Name = "CurrencyComboBox";
            this.CurrencyComboBox.Size = new System.Drawing.Size(140, 22);
            this.CurrencyComboBox.TabIndex = 8;
            // 
            // PCurrencyDTBindingSource
            // 
            this.PCurrencyDTBindingSource.DataMember = "PCurrencyDT";
            this.PCurrencyDTBindingSource.DataSource = this.GCMSMTMasterBindingSource;
            // 
            // SectorSelectionComboBox
            // 
            this.SectorSelectionComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.GCMSMTTransactionDetailBindingSource, "SectorSelection", true));
            this.SectorSelectionComboBox.DataSource = this.PSectorSelectionArrBindingSource;
            this.SectorSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SectorSelectionComboBox.FormattingEnabled = true;
            this.SectorSelectionComboBox.Location = new System.Drawing.Point(276, 84);
            this.SectorSelectionComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SectorSelectionComboBox.Name = "SectorSelectionComboBox";
            this.SectorSelectionComboBox.Size = new System.Drawing.Size(188, 22);
            this.SectorSelectionComboBox.TabIndex = 6;
            // 
            // PSectorSelectionArrBindingSource
            // 
            this.PSectorSelectionArrBindingSource.DataMember = "PSectorSelectionDT";
            this.PSectorSelectionArrBindingSource.DataSource = this.GCMSMTMasterBindingSource;
            // 
            // CustomerReferenceTextBox
            // 
            this.CustomerReferenceTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "CustomerReference", true));
            this.CustomerReferenceTextBox.Location = new System.Drawing.Point(276, 54);
            this.CustomerReferenceTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.CustomerReferenceTextBox.MaxLength = 16;
            this.CustomerReferenceTextBox.Name = "CustomerReferenceTextBox";
            this.CustomerReferenceTextBox.Size = new System.Drawing.Size(204, 20);
            this.CustomerReferenceTextBox.TabIndex = 4;
            // 
            // ValueDateInfoLabel
            // 
            this.ValueDateInfoLabel.AutoSize = true;
            this.ValueDateInfoLabel.Location = new System.Drawing.Point(394, 33);
            this.ValueDateInfoLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ValueDateInfoLabel.Name = "ValueDateInfoLabel";
            this.ValueDateInfoLabel.Size = new System.Drawing.Size(61, 14);
            this.ValueDateInfoLabel.TabIndex = 2;
            this.ValueDateInfoLabel.Text = "(YYMMDD)";
            // 
            // SettlementDetGroupBox
            // 
            this.SettlementDetGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SettlementDetGroupBox.Controls.Add(this.SettlementBankAddress2ValueLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementBankAddress1ValueLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementBranchValueLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementBankValueLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementAccName4ValueLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementAccName3ValueLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementAccName2ValueLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementAccName1ValueLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementAccNoValueLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementBankAddress1Label);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementBranchLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementBankLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementAccName1Label);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementAccNoLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementAccNoAndNameLabel);
            this.SettlementDetGroupBox.Controls.Add(this.SettlementAccNoAndNameComboBox);
            this.SettlementDetGroupBox.Location = new System.Drawing.Point(42, 63);
            this.SettlementDetGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementDetGroupBox.Name = "SettlementDetGroupBox";
            this.SettlementDetGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementDetGroupBox.Size = new System.Drawing.Size(811, 303);
            this.SettlementDetGroupBox.TabIndex = 2;
            this.SettlementDetGroupBox.TabStop = false;
            this.SettlementDetGroupBox.Text = "Settlement : ";
            // 
            // SettlementBankAddress2ValueLabel
            // 
            this.SettlementBankAddress2ValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "SettlementBankAddress2", true));
            this.SettlementBankAddress2ValueLabel.Enabled = false;
            this.SettlementBankAddress2ValueLabel.Location = new System.Drawing.Point(276, 262);
            this.SettlementBankAddress2ValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementBankAddress2ValueLabel.Name = "SettlementBankAddress2ValueLabel";
            this.SettlementBankAddress2ValueLabel.ReadOnly = true;
            this.SettlementBankAddress2ValueLabel.Size = new System.Drawing.Size(478, 20);
            this.SettlementBankAddress2ValueLabel.TabIndex = 23;
            // 
            // SettlementBankAddress1ValueLabel
            // 
            this.SettlementBankAddress1ValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "SettlementBankAddress1", true));
            this.SettlementBankAddress1ValueLabel.Enabled = false;
            this.SettlementBankAddress1ValueLabel.Location = new System.Drawing.Point(276, 235);
            this.SettlementBankAddress1ValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementBankAddress1ValueLabel.Name = "SettlementBankAddress1ValueLabel";
            this.SettlementBankAddress1ValueLabel.ReadOnly = true;
            this.SettlementBankAddress1ValueLabel.Size = new System.Drawing.Size(478, 20);
            this.SettlementBankAddress1ValueLabel.TabIndex = 22;
            // 
            // SettlementBranchValueLabel
            // 
            this.SettlementBranchValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "SettlementBranch", true));
            this.SettlementBranchValueLabel.Enabled = false;
            this.SettlementBranchValueLabel.Location = new System.Drawing.Point(276, 209);
            this.SettlementBranchValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementBranchValueLabel.Name = "SettlementBranchValueLabel";
            this.SettlementBranchValueLabel.ReadOnly = true;
            this.SettlementBranchValueLabel.Size = new System.Drawing.Size(478, 20);
            this.SettlementBranchValueLabel.TabIndex = 21;
            // 
            // SettlementBankValueLabel
            // 
            this.SettlementBankValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "SettlementBank", true));
            this.SettlementBankValueLabel.Enabled = false;
            this.SettlementBankValueLabel.Location = new System.Drawing.Point(276, 182);
            this.SettlementBankValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementBankValueLabel.Name = "SettlementBankValueLabel";
            this.SettlementBankValueLabel.ReadOnly = true;
            this.SettlementBankValueLabel.Size = new System.Drawing.Size(478, 20);
            this.SettlementBankValueLabel.TabIndex = 20;
            // 
            // SettlementAccName4ValueLabel
            // 
            this.SettlementAccName4ValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "SettlementAccName4", true));
            this.SettlementAccName4ValueLabel.Enabled = false;
            this.SettlementAccName4ValueLabel.Location = new System.Drawing.Point(276, 156);
            this.SettlementAccName4ValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementAccName4ValueLabel.Name = "SettlementAccName4ValueLabel";
            this.SettlementAccName4ValueLabel.ReadOnly = true;
            this.SettlementAccName4ValueLabel.Size = new System.Drawing.Size(478, 20);
            this.SettlementAccName4ValueLabel.TabIndex = 8;
            // 
            // SettlementAccName3ValueLabel
            // 
            this.SettlementAccName3ValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "SettlementAccName3", true));
            this.SettlementAccName3ValueLabel.Enabled = false;
            this.SettlementAccName3ValueLabel.Location = new System.Drawing.Point(276, 129);
            this.SettlementAccName3ValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementAccName3ValueLabel.Name = "SettlementAccName3ValueLabel";
            this.SettlementAccName3ValueLabel.ReadOnly = true;
            this.SettlementAccName3ValueLabel.Size = new System.Drawing.Size(478, 20);
            this.SettlementAccName3ValueLabel.TabIndex = 7;
            // 
            // SettlementAccName2ValueLabel
            // 
            this.SettlementAccName2ValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "SettlementAccName2", true));
            this.SettlementAccName2ValueLabel.Enabled = false;
            this.SettlementAccName2ValueLabel.Location = new System.Drawing.Point(276, 103);
            this.SettlementAccName2ValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementAccName2ValueLabel.Name = "SettlementAccName2ValueLabel";
            this.SettlementAccName2ValueLabel.ReadOnly = true;
            this.SettlementAccName2ValueLabel.Size = new System.Drawing.Size(478, 20);
            this.SettlementAccName2ValueLabel.TabIndex = 6;
            // 
            // SettlementAccName1ValueLabel
            // 
            this.SettlementAccName1ValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "SettlementAccName1", true));
            this.SettlementAccName1ValueLabel.Enabled = false;
            this.SettlementAccName1ValueLabel.Location = new System.Drawing.Point(276, 76);
            this.SettlementAccName1ValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementAccName1ValueLabel.Name = "SettlementAccName1ValueLabel";
            this.SettlementAccName1ValueLabel.ReadOnly = true;
            this.SettlementAccName1ValueLabel.Size = new System.Drawing.Size(478, 20);
            this.SettlementAccName1ValueLabel.TabIndex = 5;
            // 
            // SettlementAccNoValueLabel
            // 
            this.SettlementAccNoValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "SettlementAccNo", true));
            this.SettlementAccNoValueLabel.Enabled = false;
            this.SettlementAccNoValueLabel.Location = new System.Drawing.Point(276, 50);
            this.SettlementAccNoValueLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementAccNoValueLabel.Name = "SettlementAccNoValueLabel";
            this.SettlementAccNoValueLabel.ReadOnly = true;
            this.SettlementAccNoValueLabel.Size = new System.Drawing.Size(478, 20);
            this.SettlementAccNoValueLabel.TabIndex = 3;
            // 
            // SettlementAccNoAndNameComboBox
            // 
            this.SettlementAccNoAndNameComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "SettlementAccNoAndName", true));
            this.SettlementAccNoAndNameComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.GCMSMTTransactionDetailBindingSource, "SettlementAccNoAndName", true));
            this.SettlementAccNoAndNameComboBox.DataSource = this.PSettlementDTBindingSource;
            this.SettlementAccNoAndNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SettlementAccNoAndNameComboBox.FormattingEnabled = true;
            this.SettlementAccNoAndNameComboBox.Location = new System.Drawing.Point(276, 22);
            this.SettlementAccNoAndNameComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SettlementAccNoAndNameComboBox.Name = "SettlementAccNoAndNameComboBox";
            this.SettlementAccNoAndNameComboBox.Size = new System.Drawing.Size(478, 22);
            this.SettlementAccNoAndNameComboBox.TabIndex = 1;
            // 
            // TemplateIDComboBox
            // 
            this.TemplateIDComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GCMSMTTransactionDetailBindingSource, "TemplateID", true));
            this.TemplateIDComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.GCMSMTTransactionDetailBindingSource, "TemplateID", true));
            this.TemplateIDComboBox.DataSource = this.PTransactionTemplateDTBindingSource;
            this.TemplateIDComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TemplateIDComboBox.FormattingEnabled = true;
            this.TemplateIDComboBox.Location = new System.Drawing.Point(133, 20);
            this.TemplateIDComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.TemplateIDComboBox.Name = "TemplateIDComboBox";
            this.TemplateIDComboBox.Size = new System.Drawing.Size(326, 22);
            this.TemplateIDComboBox.TabIndex = 1;
            // 
            // PTransactionTemplateDTBindingSource
            // 
            this.PTransactionTemplateDTBindingSource.DataMember = "PTransactionTemplateDT";
            this.PTransactionTemplateDTBindingSource.DataSource = this.GCMSMTMasterBindingSource;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(128, 20);
            this.btnBack.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(102, 43);
            this.btnBack.TabIndex = 33;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(16, 20);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(96, 43);
            this.btnOK.TabIndex = 32;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // ButtonGroupBox
            // 
            this.ButtonGroupBox.Controls.Add(this.btnBack);
            this.ButtonGroupBox.Controls.Add(this.btnOK);
            this.ButtonGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ButtonGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ButtonGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ButtonGroupBox.Name = "ButtonGroupBox";
            this.ButtonGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ButtonGroupBox.Size = new System.Drawing.Size(893, 78);
            this.ButtonGroupBox.TabIndex = 34;
            this.ButtonGroupBox.TabStop = false;
            // 
            // btnPanel
            // 
            this.btnPanel.AutoScroll = true;
            this.btnPanel.Controls.Add(this.ButtonGroupBox);
            this.btnPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnPanel.Location = new System.Drawing.Point(6, 1763);
            this.btnPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnPanel.Name = "btnPanel";
            this.btnPanel.Size = new System.Drawing.Size(893, 78);
            this.btnPanel.TabIndex = 35;
            // 
            // ucGCMSMTTransDetail
            // 
            this.TransDetailError.ContainerControl = this;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TransDetailPanel);
            this.Controls.Add(this.btnPanel);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.GCMSMTMasterBindingSource, "PTemplateID", true));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ucGCMSMTTransDetail";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(905, 1847);
            ((System.ComponentModel.ISupportInitialize)(this.TransDetailError)).EndInit();
            this.TransDetailPanel.ResumeLayout(false);
            this.TransDetailPanel.PerformLayout();
            this.OthersDetGroupBox.ResumeLayout(false);
            this.OthersDetGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GCMSMTTransactionDetailBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PChargesAccountDTBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PSettlementDTBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GCMSMTMasterBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBankChargesDTBindingSource)).EndInit();
            this.BeneficiaryDetGroupBox.ResumeLayout(false);
            this.BeneficiaryDetGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBeneficiaryCustDTBindingSource)).EndInit();
            this.BeneficiaryOptionGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PBeneficiaryBankDTBindingSource)).EndInit();
            this.IntermediaryDetGroupBox.ResumeLayout(false);
            this.IntermediaryDetGroupBox.PerformLayout();
            this.IntermediaryOptionGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PIntermediaryDTBindingSource)).EndInit();
            this.RemittanceDetGroupBox.ResumeLayout(false);
            this.RemittanceDetGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PExchangeMethodArrBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PCurrencyDTBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PSectorSelectionArrBindingSource)).EndInit();
            this.SettlementDetGroupBox.ResumeLayout(false);
            this.SettlementDetGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PTransactionTemplateDTBindingSource)).EndInit();
            this.ButtonGroupBox.ResumeLayout(false);
            this.btnPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        internal System.Windows.Forms.TextBox ValueDateTextBox;
        internal SYRETEC.ZALVALIX.MAGIC.Common.ErrorProviderFixed TransDetailError;
        internal System.Windows.Forms.BindingSource GCMSMTTransactionDetailBindingSource;
        internal System.Windows.Forms.BindingSource PSettlementDTBindingSource;
        internal System.Windows.Forms.BindingSource GCMSMTMasterBindingSource;
        internal System.Windows.Forms.BindingSource PIntermediaryDTBindingSource;
        internal System.Windows.Forms.BindingSource PBankChargesDTBindingSource;
        internal System.Windows.Forms.BindingSource PChargesAccountDTBindingSource;
        internal System.Windows.Forms.BindingSource PCurrencyDTBindingSource;
        internal System.Windows.Forms.BindingSource PExchangeMethodArrBindingSource;
        internal System.Windows.Forms.BindingSource PSectorSelectionArrBindingSource;
        internal System.Windows.Forms.BindingSource PTransactionTemplateDTBindingSource;
        internal System.Windows.Forms.BindingSource PBeneficiaryBankDTBindingSource;
        internal System.Windows.Forms.BindingSource PBeneficiaryCustDTBindingSource;
        private System.Windows.Forms.Panel TransDetailPanel;
        private System.Windows.Forms.Label TemplateIDLabel;
        private System.Windows.Forms.Label SettlementAccNoAndNameLabel;
        private System.Windows.Forms.Label SettlementAccNoLabel;
        private System.Windows.Forms.Label SettlementAccName1Label;
        private System.Windows.Forms.Label SettlementBankLabel;
        private System.Windows.Forms.Label SettlementBranchLabel;
        private System.Windows.Forms.Label SettlementBankAddress1Label;
        private System.Windows.Forms.Label ValueDateLabel;
        private System.Windows.Forms.Label CustomerReferenceLabel;
        private System.Windows.Forms.Label SectorSelectionLabel;
        private System.Windows.Forms.Label CurrencyLabel;
        private System.Windows.Forms.Label RemitAmountLabel;
        private System.Windows.Forms.Label ExchangeMethodLabel;
        private System.Windows.Forms.Label ContractNoLabel;
        private System.Windows.Forms.Label IntermediaryBankAndBranchLabel;
        private System.Windows.Forms.Label IntermediaryBankLabel;
        private System.Windows.Forms.Label IntermediaryBankMasterCodeLabel;
        private System.Windows.Forms.Label BeneficiaryBankAndBranchLabel;
        private System.Windows.Forms.Label BeneficiaryBankLabel;
        private System.Windows.Forms.Label BeneficiaryBankMasterCodeLabel;
        private System.Windows.Forms.Label BeneficiaryAccNoAndNameLabel;
        private System.Windows.Forms.Label BeneficiaryAccNoLabel;
        private System.Windows.Forms.Label BeneficiaryName1Label;
        private System.Windows.Forms.Label BeneficiaryMsg1Label;
        private System.Windows.Forms.Label BeneficiaryRemitPurposeLabel;
        private System.Windows.Forms.Label BeneficiaryRemitInfo1Label;
        private System.Windows.Forms.Label BankChargesLabel;
        private System.Windows.Forms.Label ChargesAccNoAndNameLabel;
        private System.Windows.Forms.Label ChargesAccName1Label;
        private System.Windows.Forms.Label ChargesAccLabel;

        private System.Windows.Forms.GroupBox ButtonGroupBox;
        private System.Windows.Forms.Panel btnPanel;
        private System.Windows.Forms.GroupBox SettlementDetGroupBox;
        private System.Windows.Forms.ComboBox SettlementAccNoAndNameComboBox;
        private System.Windows.Forms.TextBox SettlementAccNoValueLabel;
        private System.Windows.Forms.ComboBox TemplateIDComboBox;
        private System.Windows.Forms.GroupBox RemittanceDetGroupBox;
        private System.Windows.Forms.TextBox CustomerReferenceTextBox;
        private System.Windows.Forms.Label ValueDateInfoLabel;
        private System.Windows.Forms.ComboBox ExchangeMethodComboBox;
        private System.Windows.Forms.TextBox RemitAmountTextBox;
        private System.Windows.Forms.ComboBox CurrencyComboBox;
        private System.Windows.Forms.ComboBox SectorSelectionComboBox;
        private System.Windows.Forms.TextBox ContractNoTextBox;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox IntermediaryDetGroupBox;
        private System.Windows.Forms.ComboBox IntermediaryBankAndBranchComboBox;
        private System.Windows.Forms.TextBox IntermediaryBankAddress2TextBox;
        private System.Windows.Forms.TextBox IntermediaryBankAddress1TextBox;
        private System.Windows.Forms.TextBox IntermediaryBranchTextBox;
        private System.Windows.Forms.TextBox IntermediaryBankTextBox;
        private System.Windows.Forms.GroupBox IntermediaryOptionGroupBox;
        private System.Windows.Forms.RadioButton IntermediaryBankOptionDRadioButton;
        private System.Windows.Forms.RadioButton IntermediaryBankOptionCRadioButton;
        private System.Windows.Forms.RadioButton IntermediaryBankOptionARadioButton;
        private System.Windows.Forms.GroupBox BeneficiaryDetGroupBox;
        private System.Windows.Forms.TextBox BeneficiaryBankTextBox;
        private System.Windows.Forms.ComboBox BeneficiaryBankAndBranchComboBox;
        private System.Windows.Forms.GroupBox BeneficiaryOptionGroupBox;
        private System.Windows.Forms.TextBox BeneficiaryBankAddress2TextBox;
        private System.Windows.Forms.TextBox BeneficiaryBankAddress1TextBox;
        private System.Windows.Forms.TextBox BeneficiaryBranchTextBox;
        private System.Windows.Forms.RadioButton BeneficiaryBankOptionDRadioButton;
        private System.Windows.Forms.RadioButton BeneficiaryBankOptionCRadioButton;
        private System.Windows.Forms.RadioButton BeneficiaryBankOptionARadioButton;
        private System.Windows.Forms.ComboBox BeneficiaryAccNoAndNameComboBox;
        private System.Windows.Forms.TextBox BeneficiaryAccNoTextBox;
        private System.Windows.Forms.TextBox BeneficiaryMsg1TextBox;
        private System.Windows.Forms.TextBox BeneficiaryName4TextBox;
        private System.Windows.Forms.TextBox BeneficiaryName3TextBox;
        private System.Windows.Forms.TextBox BeneficiaryName2TextBox;
        private System.Windows.Forms.TextBox BeneficiaryName1TextBox;
        private System.Windows.Forms.TextBox BeneficiaryMsg4TextBox;
        private System.Windows.Forms.TextBox BeneficiaryMsg3TextBox;
        private System.Windows.Forms.TextBox BeneficiaryMsg2TextBox;
        private System.Windows.Forms.GroupBox OthersDetGroupBox;
        private System.Windows.Forms.ComboBox BankChargesComboBox;
        private System.Windows.Forms.TextBox BeneficiaryRemitInfo3TextBox;
        private System.Windows.Forms.TextBox BeneficiaryRemitInfo2TextBox;
        private System.Windows.Forms.TextBox BeneficiaryRemitInfo1TextBox;
        private System.Windows.Forms.TextBox BeneficiaryRemitPurposeTextBox;
        private System.Windows.Forms.ComboBox ChargesAccNoAndNameComboBox;
        private System.Windows.Forms.TextBox SettlementAccName1ValueLabel;
        private System.Windows.Forms.TextBox SettlementAccName2ValueLabel;
        private System.Windows.Forms.TextBox SettlementAccName3ValueLabel;
        private System.Windows.Forms.TextBox SettlementAccName4ValueLabel;
        private System.Windows.Forms.TextBox SettlementBankValueLabel;
        private System.Windows.Forms.TextBox SettlementBranchValueLabel;
        private System.Windows.Forms.TextBox SettlementBankAddress1ValueLabel;
        private System.Windows.Forms.TextBox SettlementBankAddress2ValueLabel;
        private System.Windows.Forms.TextBox ChargesAccValueLabel;
        private System.Windows.Forms.TextBox ChargesAccName1ValueLabel;
        private System.Windows.Forms.TextBox ChargesAccName2ValueLabel;
        private System.Windows.Forms.TextBox ChargesAccName3ValueLabel;
        private System.Windows.Forms.TextBox ChargesAccName4ValueLabel;
        private System.Windows.Forms.TextBox IntermediaryBankMasterCodeValueLabel;
        private System.Windows.Forms.TextBox BeneficiaryBankMasterCodeValueLabel;

    }
}
