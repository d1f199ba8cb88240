/*
 * Models one remittance entry as a business object and validates it. Every field is held as a
 * current, a pre-edit and a saved copy, and is exposed through a property that raises a
 * notification only when the value changes. The OnPropertyChanged override re-raises the names of
 * properties whose rules read the changed one, so cross-field checks run again, such as currency
 * against exchange method or bank charges against the charges account. BeginEdit, CancelEdit and
 * ApplyEdit move values between the three copies, while ReadXml, WriteXml and Clone carry all
 * three copies at once and must list the fields in one shared order. SaveToFile and LoadFromFile
 * serialize a root entry to a file; loading copies into this instance and then runs Validate. The
 * rule methods registered in Initialize return false with a resource message on failure, and true
 * on success or on any exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Data;
using SYRETEC.ZALVALIX.MAGIC.Common;
using Microsoft.VisualBasic;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using System.Reflection;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using System.Resources;
namespace SYRETEC.ZALVALIX.MAGIC.GCMS_MT
{
    /// <summary>
    /// One remittance entry with three copies of each field: cur is what the user sees and edits,
    /// old is the snapshot from BeginEdit that CancelEdit returns to, and ori is the baseline set
    /// by ApplyEdit. Every field added needs a triple here and a line in ApplyEdit, BeginEdit,
    /// CancelEdit, ReadXml, WriteXml and Clone, or it drops out of that step.
    /// </summary>
    public class GCMSMTTransactionDetail: SYRETEC.ZALVALIX.MAGIC.Common.BusinessBase
    {
        /// <summary>
        /// Sequenc has no rule in Initialize and no edge in OnPropertyChanged, so changing it
        /// raises nothing but its own notification. It still travels through every edit, XML and
        /// clone step with the other triples.
        /// </summary>
        private string _curSequenc;
        private string _oldSequenc;
        private string _oriSequenc;

        /// <summary>
        /// TemplateID is handled the same way. No rule reads it, and no other property is raised
        /// when it changes.
        /// </summary>
        private string _curTemplateID;
        private string _oldTemplateID;
        private string _oriTemplateID;

        /// <summary>
        /// The combined settlement account text is what the StringRequired rule checks, and it
        /// starts the longest notification chain. E04000480 compares the separate number in
        /// SettlementAccNo with the charges account, not this text.
        /// </summary>
        private string _curSettlementAccNoAndName;
        private string _oldSettlementAccNoAndName;
        private string _oriSettlementAccNoAndName;

        /// <summary>
        /// Only E04000480 reads this field, and that rule runs under the ChargesAccNoAndName name.
        /// </summary>
        private string _curSettlementAccNo;
        private string _oldSettlementAccNo;
        private string _oriSettlementAccNo;

        /// <summary>
        /// The four settlement name lines are plain text with no rule. Each is kept, copied and
        /// serialized separately.
        /// </summary>
        private string _curSettlementAccName1;
        private string _oldSettlementAccName1;
        private string _oriSettlementAccName1;

        private string _curSettlementAccName2;
        private string _oldSettlementAccName2;
        private string _oriSettlementAccName2;

        private string _curSettlementAccName3;
        private string _oldSettlementAccName3;
        private string _oriSettlementAccName3;

        private string _curSettlementAccName4;
        private string _oldSettlementAccName4;
        private string _oriSettlementAccName4;

        /// <summary>
        /// The settlement bank, branch and address lines carry no rule. They are stored and copied
        /// like the name lines.
        /// </summary>
        private string _curSettlementBank;
        private string _oldSettlementBank;
        private string _oriSettlementBank;

        private string _curSettlementBranch;
        private string _oldSettlementBranch;
        private string _oriSettlementBranch;

        private string _curSettlementBankAddress1;
        private string _oldSettlementBankAddress1;
        private string _oriSettlementBankAddress1;

        private string _curSettlementBankAddress2;
        private string _oldSettlementBankAddress2;
        private string _oriSettlementBankAddress2;

        /// <summary>
        /// E04000360 and E04000370 compare this with Currency. A change here re-raises
        /// ExchangeMethod, which is where those two rules are registered.
        /// </summary>
        private string _curSettlementAccCurrency;
        private string _oldSettlementAccCurrency;
        private string _oriSettlementAccCurrency;

        /// <summary>
        /// Held as the text the user typed. Only E04000280 parses it, and only when the same yyMMdd
        /// test used by E04000270 accepts it.
        /// </summary>
        private string _curValueDate;
        private string _oldValueDate;
        private string _oriValueDate;

        /// <summary>
        /// Required by StringRequired and not otherwise checked, so any non-blank text passes.
        /// </summary>
        private string _curCustomerReference;
        private string _oldCustomerReference;
        private string _oriCustomerReference;

        /// <summary>
        /// Also required, with no rule on its content.
        /// </summary>
        private string _curSectorSelection;
        private string _oldSectorSelection;
        private string _oriSectorSelection;

        /// <summary>
        /// Required. E04000350 reads it to get the number of decimals allowed in RemitAmount, and
        /// E04000360 and E04000370 compare it with SettlementAccCurrency.
        /// </summary>
        private string _curCurrency;
        private string _oldCurrency;
        private string _oriCurrency;

        /// <summary>
        /// Stored as text, so nothing here rounds or reformats the amount. E04000330, E04000340 and
        /// E04000350 each parse it themselves every time they run.
        /// </summary>
        private string _curRemitAmount;
        private string _oldRemitAmount;
        private string _oriRemitAmount;

        /// <summary>
        /// The ContractNo rules tell apart three cases: blank, SPOT and CONT, compared in upper
        /// case. Any other code is stored and accepted, and places no demand on ContractNo.
        /// </summary>
        private string _curExchangeMethod;
        private string _oldExchangeMethod;
        private string _oriExchangeMethod;

        /// <summary>
        /// Checked only against ExchangeMethod, by E04000380, E04000390 and E04000400. Its own
        /// content is never inspected.
        /// </summary>
        private string _curContractNo;
        private string _oldContractNo;
        private string _oriContractNo;

        /// <summary>
        /// The combined intermediary text has no rule of its own. The intermediary rules are
        /// registered under IntermediaryBank.
        /// </summary>
        private string _curIntermediaryBankAndBranch;
        private string _oldIntermediaryBankAndBranch;
        private string _oriIntermediaryBankAndBranch;

        /// <summary>
        /// Target of E04000410 and E04000420. Those rules read this value together with option
        /// flags A and C.
        /// </summary>
        private string _curIntermediaryBank;
        private string _oldIntermediaryBank;
        private string _oriIntermediaryBank;

        private string _curIntermediaryBranch;
        private string _oldIntermediaryBranch;
        private string _oriIntermediaryBranch;

        private string _curIntermediaryBankAddress1;
        private string _oldIntermediaryBankAddress1;
        private string _oriIntermediaryBankAddress1;

        private string _curIntermediaryBankAddress2;
        private string _oldIntermediaryBankAddress2;
        private string _oriIntermediaryBankAddress2;

        /// <summary>
        /// The intermediary master code carries no rule.
        /// </summary>
        private string _curIntermediaryBankMasterCode;
        private string _oldIntermediaryBankMasterCode;
        private string _oriIntermediaryBankMasterCode;

        /// <summary>
        /// Option flags come in the same three copies. ReadXml turns their stored text back into
        /// bool.
        /// </summary>
        private bool _curIntermediaryBankOptionD;
        private bool _oldIntermediaryBankOptionD;
        private bool _oriIntermediaryBankOptionD;

        /// <summary>
        /// Option A makes IntermediaryBank required and limits a filled value to 8 or 11
        /// characters.
        /// </summary>
        private bool _curIntermediaryBankOptionA;
        private bool _oldIntermediaryBankOptionA;
        private bool _oriIntermediaryBankOptionA;

        /// <summary>
        /// Option C makes IntermediaryBank required but places no length limit on it.
        /// </summary>
        private bool _curIntermediaryBankOptionC;
        private bool _oldIntermediaryBankOptionC;
        private bool _oriIntermediaryBankOptionC;

        /// <summary>
        /// No rule reads the intermediary SWIFT BIC or NCC fields.
        /// </summary>
        private string _curIntermediaryBankSWIFTBIC;
        private string _oldIntermediaryBankSWIFTBIC;
        private string _oriIntermediaryBankSWIFTBIC;

        private string _curIntermediaryBankNCC;
        private string _oldIntermediaryBankNCC;
        private string _oriIntermediaryBankNCC;

        /// <summary>
        /// The beneficiary bank fields mirror the intermediary ones, with E04000430 and E04000440
        /// in place of E04000410 and E04000420.
        /// </summary>
        private string _curBeneficiaryBankAndBranch;
        private string _oldBeneficiaryBankAndBranch;
        private string _oriBeneficiaryBankAndBranch;

        private string _curBeneficiaryBank;
        private string _oldBeneficiaryBank;
        private string _oriBeneficiaryBank;

        private string _curBeneficiaryBranch;
        private string _oldBeneficiaryBranch;
        private string _oriBeneficiaryBranch;

        private string _curBeneficiaryBankAddress1;
        private string _oldBeneficiaryBankAddress1;
        private string _oriBeneficiaryBankAddress1;

        private string _curBeneficiaryBankAddress2;
        private string _oldBeneficiaryBankAddress2;
        private string _oriBeneficiaryBankAddress2;

        private string _curBeneficiaryBankMasterCode;
        private string _oldBeneficiaryBankMasterCode;
        private string _oriBeneficiaryBankMasterCode;

        /// <summary>
        /// As with the intermediary flags, nothing in this class stops D, A and C from being set at
        /// the same time. The rules read A and C independently of each other.
        /// </summary>
        private bool _curBeneficiaryBankOptionD;
        private bool _oldBeneficiaryBankOptionD;
        private bool _oriBeneficiaryBankOptionD;

        private bool _curBeneficiaryBankOptionA;
        private bool _oldBeneficiaryBankOptionA;
        private bool _oriBeneficiaryBankOptionA;

        private bool _curBeneficiaryBankOptionC;
        private bool _oldBeneficiaryBankOptionC;
        private bool _oriBeneficiaryBankOptionC;

        private string _curBeneficiaryBankSWIFTBIC;
        private string _oldBeneficiaryBankSWIFTBIC;
        private string _oriBeneficiaryBankSWIFTBIC;

        private string _curBeneficiaryBankNCC;
        private string _oldBeneficiaryBankNCC;
        private string _oriBeneficiaryBankNCC;

        /// <summary>
        /// The beneficiary account number and the combined account text carry no rule.
        /// </summary>
        private string _curBeneficiaryAccNoAndName;
        private string _oldBeneficiaryAccNoAndName;
        private string _oriBeneficiaryAccNoAndName;

        private string _curBeneficiaryAccNo;
        private string _oldBeneficiaryAccNo;
        private string _oriBeneficiaryAccNo;

        /// <summary>
        /// Only the first beneficiary name line is required. Lines two to four may stay blank.
        /// </summary>
        private string _curBeneficiaryName1;
        private string _oldBeneficiaryName1;
        private string _oriBeneficiaryName1;

        private string _curBeneficiaryName2;
        private string _oldBeneficiaryName2;
        private string _oriBeneficiaryName2;

        private string _curBeneficiaryName3;
        private string _oldBeneficiaryName3;
        private string _oriBeneficiaryName3;

        private string _curBeneficiaryName4;
        private string _oldBeneficiaryName4;
        private string _oriBeneficiaryName4;

        /// <summary>
        /// The message lines, the remittance purpose and the remittance information lines are free
        /// text with no rule.
        /// </summary>
        private string _curBeneficiaryMsg1;
        private string _oldBeneficiaryMsg1;
        private string _oriBeneficiaryMsg1;

        private string _curBeneficiaryMsg2;
        private string _oldBeneficiaryMsg2;
        private string _oriBeneficiaryMsg2;

        private string _curBeneficiaryMsg3;
        private string _oldBeneficiaryMsg3;
        private string _oriBeneficiaryMsg3;

        private string _curBeneficiaryMsg4;
        private string _oldBeneficiaryMsg4;
        private string _oriBeneficiaryMsg4;

        private string _curBeneficiaryRemitPurpose;
        private string _oldBeneficiaryRemitPurpose;
        private string _oriBeneficiaryRemitPurpose;

        private string _curBeneficiaryRemitInfo1;
        private string _oldBeneficiaryRemitInfo1;
        private string _oriBeneficiaryRemitInfo1;

        private string _curBeneficiaryRemitInfo2;
        private string _oldBeneficiaryRemitInfo2;
        private string _oriBeneficiaryRemitInfo2;

        private string _curBeneficiaryRemitInfo3;
        private string _oldBeneficiaryRemitInfo3;
        private string _oriBeneficiaryRemitInfo3;

        /// <summary>
        /// Required. The charges account rules read it and branch on whether it equals BEN in any
        /// letter case.
        /// </summary>
        private string _curBankCharges;
        private string _oldBankCharges;
        private string _oriBankCharges;

        /// <summary>
        /// Target of E04000470 and E04000480. The first checks only whether this text is blank. The
        /// second ignores this text and compares ChargesAcc with SettlementAccNo.
        /// </summary>
        private string _curChargesAccNoAndName;
        private string _oldChargesAccNoAndName;
        private string _oriChargesAccNoAndName;

        /// <summary>
        /// The separate charges account number, which E04000480 compares with SettlementAccNo.
        /// </summary>
        private string _curChargesAcc;
        private string _oldChargesAcc;
        private string _oriChargesAcc;

        /// <summary>
        /// The charges account name lines carry no rule.
        /// </summary>
        private string _curChargesAccName1;
        private string _oldChargesAccName1;
        private string _oriChargesAccName1;

        private string _curChargesAccName2;
        private string _oldChargesAccName2;
        private string _oriChargesAccName2;

        private string _curChargesAccName3;
        private string _oldChargesAccName3;
        private string _oriChargesAccName3;

        private string _curChargesAccName4;
        private string _oldChargesAccName4;
        private string _oriChargesAccName4;

        /// <summary>
        /// These audit values are read-only from outside. ApplyEdit, BeginEdit, CancelEdit,
        /// ReadXml, WriteXml and Clone do not copy them.
        /// </summary>
        private System.String _curCreatedBy;
        private System.DateTime _curCreatedDate;
        private System.String _curModifiedBy;
        private System.DateTime _curModifiedDate;
        private System.String _oriModifiedBy;
        private System.DateTime _oriModifiedDate;

        /// <summary>
        /// Initialize registers the rules and runs them at once, so a new entry already reports its
        /// blank required fields.
        /// </summary>
        public GCMSMTTransactionDetail()
        {
            // The rule methods are instance methods, so the delegates registered in Initialize are
            // bound to this object. The cross-field reads inside them, such as Currency or
            // BankCharges, therefore use this object's values.
            Initialize();
        }
        #region "Properties"
        public string Sequenc
        {
            // Getters return only the current copy. The pre-edit and saved copies have no public
            // accessor and are reached only through the edit, XML and clone methods.
            get { return _curSequenc; }
            // Notification is raised only when the value actually changes, by plain string
            // comparison. Setting the same text again re-runs nothing, while null and "" count as
            // different. The call goes through the override below, so some names set off others.
            set { if (_curSequenc != value) { _curSequenc = value; this.OnPropertyChanged("Sequenc"); } }
        }
        public string TemplateID
        {
            get { return _curTemplateID; }
            set { if (_curTemplateID != value) { _curTemplateID = value; this.OnPropertyChanged("TemplateID"); } }
        }
        public string SettlementAccNoAndName
        {
            get { return _curSettlementAccNoAndName; }
            // Changing this also re-raises Currency and BankCharges and everything that hangs off
            // them.
            set { if (_curSettlementAccNoAndName != value) { _curSettlementAccNoAndName = value; this.OnPropertyChanged("SettlementAccNoAndName"); } }
        }
        /// <summary>
        /// Raises only its own name. E04000480 reads this value, and it runs again only when
        /// ChargesAccNoAndName is raised, either directly or through BankCharges or
        /// SettlementAccNoAndName.
        /// </summary>
        public string SettlementAccNo
        {
            get { return _curSettlementAccNo; }
            set { if (_curSettlementAccNo != value) { _curSettlementAccNo = value; this.OnPropertyChanged("SettlementAccNo"); } }
        }
        /// <summary>
        /// The name lines are independent of each other: setting one raises no other name.
        /// </summary>
        public string SettlementAccName1
        {
            get { return _curSettlementAccName1; }
            set { if (_curSettlementAccName1 != value) { _curSettlementAccName1 = value; this.OnPropertyChanged("SettlementAccName1"); } }
        }
        public string SettlementAccName2
        {
            get { return _curSettlementAccName2; }
            set { if (_curSettlementAccName2 != value) { _curSettlementAccName2 = value; this.OnPropertyChanged("SettlementAccName2"); } }
        }
        public string SettlementAccName3
        {
            get { return _curSettlementAccName3; }
            set { if (_curSettlementAccName3 != value) { _curSettlementAccName3 = value; this.OnPropertyChanged("SettlementAccName3"); } }
        }
        public string SettlementAccName4
        {
            get { return _curSettlementAccName4; }
            set { if (_curSettlementAccName4 != value) { _curSettlementAccName4 = value; this.OnPropertyChanged("SettlementAccName4"); } }
        }
        public string SettlementBank
        {
            get { return _curSettlementBank; }
            set { if (_curSettlementBank != value) { _curSettlementBank = value; this.OnPropertyChanged("SettlementBank"); } }
        }
        public string SettlementBranch
        {
            get { return _curSettlementBranch; }
            set { if (_curSettlementBranch != value) { _curSettlementBranch = value; this.OnPropertyChanged("SettlementBranch"); } }
        }
        public string SettlementBankAddress1
        {
            get { return _curSettlementBankAddress1; }
            set { if (_curSettlementBankAddress1 != value) { _curSettlementBankAddress1 = value; this.OnPropertyChanged("SettlementBankAddress1"); } }
        }
        public string SettlementBankAddress2
        {
            get { return _curSettlementBankAddress2; }
            set { if (_curSettlementBankAddress2 != value) { _curSettlementBankAddress2 = value; this.OnPropertyChanged("SettlementBankAddress2"); } }
        }
        public string SettlementAccCurrency
        {
            get { return _curSettlementAccCurrency; }
            // Changing this also re-raises ExchangeMethod, and through it ContractNo.
            set { if (_curSettlementAccCurrency != value) { _curSettlementAccCurrency = value; this.OnPropertyChanged("SettlementAccCurrency"); } }
        }
        /// <summary>
        /// Each new value raises ValueDate, whose rules include the range check against today's
        /// date, so the result depends on when the value is set.
        /// </summary>
        public string ValueDate
        {
            get { return _curValueDate; }
            set { if (_curValueDate != value) { _curValueDate = value; this.OnPropertyChanged("ValueDate"); } }
        }
        public string CustomerReference
        {
            get { return _curCustomerReference; }
            set { if (_curCustomerReference != value) { _curCustomerReference = value; this.OnPropertyChanged("CustomerReference"); } }
        }
        public string SectorSelection
        {
            get { return _curSectorSelection; }
            set { if (_curSectorSelection != value) { _curSectorSelection = value; this.OnPropertyChanged("SectorSelection"); } }
        }
        public string Currency
        {
            get { return _curCurrency; }
            // Changing this also re-raises RemitAmount, ExchangeMethod and ContractNo.
            set { if (_curCurrency != value) { _curCurrency = value; this.OnPropertyChanged("Currency"); } }
        }
        /// <summary>
        /// The typed text is kept as it is. For example, "10.500" keeps its trailing zero, so with
        /// two decimals allowed E04000350 counts three decimals and rejects it, even though the
        /// number has only two significant decimals.
        /// </summary>
        public string RemitAmount
        {
            get { return _curRemitAmount; }
            set { if (_curRemitAmount != value) { _curRemitAmount = value; this.OnPropertyChanged("RemitAmount"); } }
        }
        public string ExchangeMethod
        {
            get { return _curExchangeMethod; }
            // Changing this also re-raises ContractNo.
            set { if (_curExchangeMethod != value) { _curExchangeMethod = value; this.OnPropertyChanged("ExchangeMethod"); } }
        }
        /// <summary>
        /// Its three rules read ExchangeMethod. They run again whenever ExchangeMethod, Currency,
        /// SettlementAccCurrency or SettlementAccNoAndName is raised, through the chain in
        /// OnPropertyChanged.
        /// </summary>
        public string ContractNo
        {
            get { return _curContractNo; }
            set { if (_curContractNo != value) { _curContractNo = value; this.OnPropertyChanged("ContractNo"); } }
        }
        public string IntermediaryBankAndBranch
        {
            get { return _curIntermediaryBankAndBranch; }
            set { if (_curIntermediaryBankAndBranch != value) { _curIntermediaryBankAndBranch = value; this.OnPropertyChanged("IntermediaryBankAndBranch"); } }
        }
        /// <summary>
        /// Raised again whenever any intermediary option flag changes, so E04000410 and E04000420
        /// see the new flags.
        /// </summary>
        public string IntermediaryBank
        {
            get { return _curIntermediaryBank; }
            set { if (_curIntermediaryBank != value) { _curIntermediaryBank = value; this.OnPropertyChanged("IntermediaryBank"); } }
        }
        public string IntermediaryBranch
        {
            get { return _curIntermediaryBranch; }
            set { if (_curIntermediaryBranch != value) { _curIntermediaryBranch = value; this.OnPropertyChanged("IntermediaryBranch"); } }
        }
        public string IntermediaryBankAddress1
        {
            get { return _curIntermediaryBankAddress1; }
            set { if (_curIntermediaryBankAddress1 != value) { _curIntermediaryBankAddress1 = value; this.OnPropertyChanged("IntermediaryBankAddress1"); } }
        }
        public string IntermediaryBankAddress2
        {
            get { return _curIntermediaryBankAddress2; }
            set { if (_curIntermediaryBankAddress2 != value) { _curIntermediaryBankAddress2 = value; this.OnPropertyChanged("IntermediaryBankAddress2"); } }
        }
        public string IntermediaryBankMasterCode
        {
            get { return _curIntermediaryBankMasterCode; }
            set { if (_curIntermediaryBankMasterCode != value) { _curIntermediaryBankMasterCode = value; this.OnPropertyChanged("IntermediaryBankMasterCode"); } }
        }
        public bool IntermediaryBankOptionD
        {
            get { return _curIntermediaryBankOptionD; }
            // Changing this flag also re-raises IntermediaryBank, so the intermediary bank rules
            // run again.
            set { if(_curIntermediaryBankOptionD != value) { _curIntermediaryBankOptionD = value; this.OnPropertyChanged("IntermediaryBankOptionD"); } }
        }
        /// <summary>
        /// Setting or clearing A affects both rules on IntermediaryBank: whether it is required,
        /// and the 8-or-11 length test.
        /// </summary>
        public bool IntermediaryBankOptionA
        {
            get { return _curIntermediaryBankOptionA; }
            set { if (_curIntermediaryBankOptionA != value) { _curIntermediaryBankOptionA = value; this.OnPropertyChanged("IntermediaryBankOptionA"); } }
        }
        /// <summary>
        /// C affects only whether IntermediaryBank is required.
        /// </summary>
        public bool IntermediaryBankOptionC
        {
            get { return _curIntermediaryBankOptionC; }
            set { if (_curIntermediaryBankOptionC != value) { _curIntermediaryBankOptionC = value; this.OnPropertyChanged("IntermediaryBankOptionC"); } }
        }
        public string IntermediaryBankSWIFTBIC
        {
            get { return _curIntermediaryBankSWIFTBIC; }
            set { if (_curIntermediaryBankSWIFTBIC != value) { _curIntermediaryBankSWIFTBIC = value; this.OnPropertyChanged("IntermediaryBankSWIFTBIC"); } }
        }
        public string IntermediaryBankNCC
        {
            get { return _curIntermediaryBankNCC; }
            set { if (_curIntermediaryBankNCC != value) { _curIntermediaryBankNCC = value; this.OnPropertyChanged("IntermediaryBankNCC"); } }
        }
        public string BeneficiaryBankAndBranch
        {
            get { return _curBeneficiaryBankAndBranch; }
            set { if (_curBeneficiaryBankAndBranch != value) { _curBeneficiaryBankAndBranch = value; this.OnPropertyChanged("BeneficiaryBankAndBranch"); } }
        }
        /// <summary>
        /// Raised again whenever any beneficiary option flag changes, so E04000430 and E04000440
        /// see the new flags.
        /// </summary>
        public string BeneficiaryBank
        {
            get { return _curBeneficiaryBank; }
            set { if (_curBeneficiaryBank != value) { _curBeneficiaryBank = value; this.OnPropertyChanged("BeneficiaryBank"); } }
        }
        public string BeneficiaryBranch
        {
            get { return _curBeneficiaryBranch; }
            set { if (_curBeneficiaryBranch != value) { _curBeneficiaryBranch = value; this.OnPropertyChanged("BeneficiaryBranch"); } }
        }
        public string BeneficiaryBankAddress1
        {
            get { return _curBeneficiaryBankAddress1; }
            set { if (_curBeneficiaryBankAddress1 != value) { _curBeneficiaryBankAddress1 = value; this.OnPropertyChanged("BeneficiaryBankAddress1"); } }
        }
        public string BeneficiaryBankAddress2
        {
            get { return _curBeneficiaryBankAddress2; }
            set { if (_curBeneficiaryBankAddress2 != value) { _curBeneficiaryBankAddress2 = value; this.OnPropertyChanged("BeneficiaryBankAddress2"); } }
        }
        public string BeneficiaryBankMasterCode
        {
            get { return _curBeneficiaryBankMasterCode; }
            set { if (_curBeneficiaryBankMasterCode != value) { _curBeneficiaryBankMasterCode = value; this.OnPropertyChanged("BeneficiaryBankMasterCode"); } }
        }
        /// <summary>
        /// No rule reads option D, yet its setter still re-raises BeneficiaryBank through
        /// OnPropertyChanged, as the intermediary flags do.
        /// </summary>
        public bool BeneficiaryBankOptionD
        {
            get { return _curBeneficiaryBankOptionD; }
            set { if (_curBeneficiaryBankOptionD != value) { _curBeneficiaryBankOptionD = value; this.OnPropertyChanged("BeneficiaryBankOptionD"); } }
        }
        public bool BeneficiaryBankOptionA
        {
            get { return _curBeneficiaryBankOptionA; }
            set { if (_curBeneficiaryBankOptionA != value) { _curBeneficiaryBankOptionA = value; this.OnPropertyChanged("BeneficiaryBankOptionA"); } }
        }
        public bool BeneficiaryBankOptionC
        {
            get { return _curBeneficiaryBankOptionC; }
            set { if (_curBeneficiaryBankOptionC != value) { _curBeneficiaryBankOptionC = value; this.OnPropertyChanged("BeneficiaryBankOptionC"); } }
        }
        public string BeneficiaryBankSWIFTBIC
        {
            get { return _curBeneficiaryBankSWIFTBIC; }
            set { if (_curBeneficiaryBankSWIFTBIC != value) { _curBeneficiaryBankSWIFTBIC = value; this.OnPropertyChanged("BeneficiaryBankSWIFTBIC"); } }
        }
        public string BeneficiaryBankNCC
        {
            get { return _curBeneficiaryBankNCC; }
            set { if (_curBeneficiaryBankNCC != value) { _curBeneficiaryBankNCC = value; this.OnPropertyChanged("BeneficiaryBankNCC"); } }
        }
        public string BeneficiaryAccNoAndName
        {
            get { return _curBeneficiaryAccNoAndName; }
            set { if (_curBeneficiaryAccNoAndName != value) { _curBeneficiaryAccNoAndName = value; this.OnPropertyChanged("BeneficiaryAccNoAndName"); } }
        }
        public string BeneficiaryAccNo
        {
            get { return _curBeneficiaryAccNo; }
            set { if (_curBeneficiaryAccNo != value) { _curBeneficiaryAccNo = value; this.OnPropertyChanged("BeneficiaryAccNo"); } }
        }
        /// <summary>
        /// The required rule on the beneficiary name sits on this first line only.
        /// </summary>
        public string BeneficiaryName1
        {
            get { return _curBeneficiaryName1; }
            set { if (_curBeneficiaryName1 != value) { _curBeneficiaryName1 = value; this.OnPropertyChanged("BeneficiaryName1"); } }
        }
        public string BeneficiaryName2
        {
            get { return _curBeneficiaryName2; }
            set { if (_curBeneficiaryName2 != value) { _curBeneficiaryName2 = value; this.OnPropertyChanged("BeneficiaryName2"); } }
        }
        public string BeneficiaryName3
        {
            get { return _curBeneficiaryName3; }
            set { if (_curBeneficiaryName3 != value) { _curBeneficiaryName3 = value; this.OnPropertyChanged("BeneficiaryName3"); } }
        }
        public string BeneficiaryName4
        {
            get { return _curBeneficiaryName4; }
            set { if (_curBeneficiaryName4 != value) { _curBeneficiaryName4 = value; this.OnPropertyChanged("BeneficiaryName4"); } }
        }
        public string BeneficiaryMsg1
        {
            get { return _curBeneficiaryMsg1; }
            set { if (_curBeneficiaryMsg1 != value) { _curBeneficiaryMsg1 = value; this.OnPropertyChanged("BeneficiaryMsg1"); } }
        }
        public string BeneficiaryMsg2
        {
            get { return _curBeneficiaryMsg2; }
            set { if (_curBeneficiaryMsg2 != value) { _curBeneficiaryMsg2 = value; this.OnPropertyChanged("BeneficiaryMsg2"); } }
        }
        public string BeneficiaryMsg3
        {
            get { return _curBeneficiaryMsg3; }
            set { if (_curBeneficiaryMsg3 != value) { _curBeneficiaryMsg3 = value; this.OnPropertyChanged("BeneficiaryMsg3"); } }
        }
        public string BeneficiaryMsg4
        {
            get { return _curBeneficiaryMsg4; }
            set { if (_curBeneficiaryMsg4 != value) { _curBeneficiaryMsg4 = value; this.OnPropertyChanged("BeneficiaryMsg4"); } }
        }
        public string BeneficiaryRemitPurpose
        {
            get { return _curBeneficiaryRemitPurpose; }
            set { if (_curBeneficiaryRemitPurpose != value) { _curBeneficiaryRemitPurpose = value; this.OnPropertyChanged("BeneficiaryRemitPurpose"); } }
        }
        public string BeneficiaryRemitInfo1
        {
            get { return _curBeneficiaryRemitInfo1; }
            set { if (_curBeneficiaryRemitInfo1 != value) { _curBeneficiaryRemitInfo1 = value; this.OnPropertyChanged("BeneficiaryRemitInfo1"); } }
        }
        public string BeneficiaryRemitInfo2
        {
            get { return _curBeneficiaryRemitInfo2; }
            set { if (_curBeneficiaryRemitInfo2 != value) { _curBeneficiaryRemitInfo2 = value; this.OnPropertyChanged("BeneficiaryRemitInfo2"); } }
        }
        public string BeneficiaryRemitInfo3
        {
            get { return _curBeneficiaryRemitInfo3; }
            set { if (_curBeneficiaryRemitInfo3 != value) { _curBeneficiaryRemitInfo3 = value; this.OnPropertyChanged("BeneficiaryRemitInfo3"); } }
        }
        public string BankCharges
        {
            get { return _curBankCharges; }
            // Changing this also re-raises ChargesAccNoAndName, whose rules depend on the BEN
            // code.
            set { if (_curBankCharges != value) { _curBankCharges = value; this.OnPropertyChanged("BankCharges"); } }
        }
        /// <summary>
        /// Raised again whenever BankCharges or SettlementAccNoAndName changes, so E04000470 and
        /// E04000480 run against the current charge code.
        /// </summary>
        public string ChargesAccNoAndName
        {
            get { return _curChargesAccNoAndName; }
            set { if (_curChargesAccNoAndName != value) { _curChargesAccNoAndName = value; this.OnPropertyChanged("ChargesAccNoAndName"); } }
        }
        public string ChargesAcc
        {
            get { return _curChargesAcc; }
            // Changing this raises only its own name, though E04000480 compares it.
            set { if (_curChargesAcc != value) { _curChargesAcc = value; this.OnPropertyChanged("ChargesAcc"); } }
        }
        public string ChargesAccName1
        {
            get { return _curChargesAccName1; }
            set { if (_curChargesAccName1 != value) { _curChargesAccName1 = value; this.OnPropertyChanged("ChargesAccName1"); } }
        }
        public string ChargesAccName2
        {
            get { return _curChargesAccName2; }
            set { if (_curChargesAccName2 != value) { _curChargesAccName2 = value; this.OnPropertyChanged("ChargesAccName2"); } }
        }
        public string ChargesAccName3
        {
            get { return _curChargesAccName3; }
            set { if (_curChargesAccName3 != value) { _curChargesAccName3 = value; this.OnPropertyChanged("ChargesAccName3"); } }
        }
        public string ChargesAccName4
        {
            get { return _curChargesAccName4; }
            set { if (_curChargesAccName4 != value) { _curChargesAccName4 = value; this.OnPropertyChanged("ChargesAccName4"); } }
        }
        /// <summary>
        /// The created and modified values have getters only, so nothing outside this class can set
        /// them.
        /// </summary>
        public string CreatedBy
        {
            get { return _curCreatedBy; }
        }
        public DateTime CreatedDate
        {
            get { return _curCreatedDate; }
        }
        public string ModifiedBy
        {
            get { return _curModifiedBy; }
        }
        public DateTime ModifiedDate
        {
            get { return _curModifiedDate; }
        }
        public string OriginalModifiedBy
        {
            // The modified-by value as it was when the entry was last saved, kept next to the
            // current one.
            get { return _oriModifiedBy; }
        }
        /// <summary>
        /// Paired with OriginalModifiedBy as the saved modified values.
        /// </summary>
        public DateTime OriginalModifiedDate
        {
            get { return _oriModifiedDate; }
        }
        #endregion

        #region "BO Methods"
        /// <summary>
        /// Makes the current values the saved baseline by copying them into the ori fields. The old
        /// snapshot is left as it is, so a CancelEdit after ApplyEdit still returns to the values
        /// from the last BeginEdit.
        /// </summary>
        public override void ApplyEdit()
        {
            // ApplyEdit does not call base.ApplyEdit, so only this class's fields are baselined
            // here. It leaves the dirty flag alone and raises no notification.
            _oriSequenc = _curSequenc;
            _oriTemplateID = _curTemplateID;
            _oriSettlementAccNoAndName = _curSettlementAccNoAndName;
            _oriSettlementAccNo = _curSettlementAccNo;
            _oriSettlementAccName1 = _curSettlementAccName1;
            _oriSettlementAccName2 = _curSettlementAccName2;
            _oriSettlementAccName3 = _curSettlementAccName3;
            _oriSettlementAccName4 = _curSettlementAccName4;
            _oriSettlementBank = _curSettlementBank;
            _oriSettlementBranch = _curSettlementBranch;
            _oriSettlementBankAddress1 = _curSettlementBankAddress1;
            _oriSettlementBankAddress2 = _curSettlementBankAddress2;
            _oriSettlementAccCurrency = _curSettlementAccCurrency;
            _oriValueDate = _curValueDate;
            _oriCustomerReference = _curCustomerReference;
            _oriSectorSelection = _curSectorSelection;
            _oriCurrency = _curCurrency;
            _oriRemitAmount = _curRemitAmount;
            _oriExchangeMethod = _curExchangeMethod;
            _oriContractNo = _curContractNo;
            _oriIntermediaryBankAndBranch = _curIntermediaryBankAndBranch;
            _oriIntermediaryBank = _curIntermediaryBank;
            _oriIntermediaryBranch = _curIntermediaryBranch;
            _oriIntermediaryBankAddress1 = _curIntermediaryBankAddress1;
            _oriIntermediaryBankAddress2 = _curIntermediaryBankAddress2;
            _oriIntermediaryBankMasterCode = _curIntermediaryBankMasterCode;
            _oriIntermediaryBankOptionD = _curIntermediaryBankOptionD;
            _oriIntermediaryBankOptionA = _curIntermediaryBankOptionA;
            _oriIntermediaryBankOptionC = _curIntermediaryBankOptionC;
            _oriIntermediaryBankSWIFTBIC = _curIntermediaryBankSWIFTBIC;
            _oriIntermediaryBankNCC = _curIntermediaryBankNCC;
            _oriBeneficiaryBankAndBranch = _curBeneficiaryBankAndBranch;
            _oriBeneficiaryBank = _curBeneficiaryBank;
            _oriBeneficiaryBranch = _curBeneficiaryBranch;
            _oriBeneficiaryBankAddress1 = _curBeneficiaryBankAddress1;
            _oriBeneficiaryBankAddress2 = _curBeneficiaryBankAddress2;
            _oriBeneficiaryBankMasterCode = _curBeneficiaryBankMasterCode;
            _oriBeneficiaryBankOptionD = _curBeneficiaryBankOptionD;
            _oriBeneficiaryBankOptionA = _curBeneficiaryBankOptionA;
            _oriBeneficiaryBankOptionC = _curBeneficiaryBankOptionC;
            _oriBeneficiaryBankSWIFTBIC = _curBeneficiaryBankSWIFTBIC;
            _oriBeneficiaryBankNCC = _curBeneficiaryBankNCC;
            _oriBeneficiaryAccNoAndName = _curBeneficiaryAccNoAndName;
            _oriBeneficiaryAccNo = _curBeneficiaryAccNo;
            _oriBeneficiaryName1 = _curBeneficiaryName1;
            _oriBeneficiaryName2 = _curBeneficiaryName2;
            _oriBeneficiaryName3 = _curBeneficiaryName3;
            _oriBeneficiaryName4 = _curBeneficiaryName4;
            _oriBeneficiaryMsg1 = _curBeneficiaryMsg1;
            _oriBeneficiaryMsg2 = _curBeneficiaryMsg2;
            _oriBeneficiaryMsg3 = _curBeneficiaryMsg3;
            _oriBeneficiaryMsg4 = _curBeneficiaryMsg4;
            _oriBeneficiaryRemitPurpose = _curBeneficiaryRemitPurpose;
            _oriBeneficiaryRemitInfo1 = _curBeneficiaryRemitInfo1;
            _oriBeneficiaryRemitInfo2 = _curBeneficiaryRemitInfo2;
            _oriBeneficiaryRemitInfo3 = _curBeneficiaryRemitInfo3;
            _oriBankCharges = _curBankCharges;
            _oriChargesAccNoAndName = _curChargesAccNoAndName;
            _oriChargesAcc = _curChargesAcc;
            _oriChargesAccName1 = _curChargesAccName1;
            _oriChargesAccName2 = _curChargesAccName2;
            _oriChargesAccName3 = _curChargesAccName3;
            _oriChargesAccName4 = _curChargesAccName4;
        }
        /// <summary>
        /// Snapshots the current values so CancelEdit can return to them. Calling it again
        /// overwrites the snapshot, so only the latest one can be restored.
        /// </summary>
        public override void BeginEdit()
        {
            // BeginEdit does not call base.BeginEdit. It copies current into pre-edit only, so the
            // saved copies and the dirty flag are unchanged.
            _oldSequenc = _curSequenc;
            _oldTemplateID = _curTemplateID;
            _oldSettlementAccNoAndName = _curSettlementAccNoAndName;
            _oldSettlementAccNo = _curSettlementAccNo;
            _oldSettlementAccName1 = _curSettlementAccName1;
            _oldSettlementAccName2 = _curSettlementAccName2;
            _oldSettlementAccName3 = _curSettlementAccName3;
            _oldSettlementAccName4 = _curSettlementAccName4;
            _oldSettlementBank = _curSettlementBank;
            _oldSettlementBranch = _curSettlementBranch;
            _oldSettlementBankAddress1 = _curSettlementBankAddress1;
            _oldSettlementBankAddress2 = _curSettlementBankAddress2;
            _oldSettlementAccCurrency = _curSettlementAccCurrency;
            _oldValueDate = _curValueDate;
            _oldCustomerReference = _curCustomerReference;
            _oldSectorSelection = _curSectorSelection;
            _oldCurrency = _curCurrency;
            _oldRemitAmount = _curRemitAmount;
            _oldExchangeMethod = _curExchangeMethod;
            _oldContractNo = _curContractNo;
            _oldIntermediaryBankAndBranch = _curIntermediaryBankAndBranch;
            _oldIntermediaryBank = _curIntermediaryBank;
            _oldIntermediaryBranch = _curIntermediaryBranch;
            _oldIntermediaryBankAddress1 = _curIntermediaryBankAddress1;
            _oldIntermediaryBankAddress2 = _curIntermediaryBankAddress2;
            _oldIntermediaryBankMasterCode = _curIntermediaryBankMasterCode;
            _oldIntermediaryBankOptionD = _curIntermediaryBankOptionD;
            _oldIntermediaryBankOptionA = _curIntermediaryBankOptionA;
            _oldIntermediaryBankOptionC = _curIntermediaryBankOptionC;
            _oldIntermediaryBankSWIFTBIC = _curIntermediaryBankSWIFTBIC;
            _oldIntermediaryBankNCC = _curIntermediaryBankNCC;
            _oldBeneficiaryBankAndBranch = _curBeneficiaryBankAndBranch;
            _oldBeneficiaryBank = _curBeneficiaryBank;
            _oldBeneficiaryBranch = _curBeneficiaryBranch;
            _oldBeneficiaryBankAddress1 = _curBeneficiaryBankAddress1;
            _oldBeneficiaryBankAddress2 = _curBeneficiaryBankAddress2;
            _oldBeneficiaryBankMasterCode = _curBeneficiaryBankMasterCode;
            _oldBeneficiaryBankOptionD = _curBeneficiaryBankOptionD;
            _oldBeneficiaryBankOptionA = _curBeneficiaryBankOptionA;
            _oldBeneficiaryBankOptionC = _curBeneficiaryBankOptionC;
            _oldBeneficiaryBankSWIFTBIC = _curBeneficiaryBankSWIFTBIC;
            _oldBeneficiaryBankNCC = _curBeneficiaryBankNCC;
            _oldBeneficiaryAccNoAndName = _curBeneficiaryAccNoAndName;
            _oldBeneficiaryAccNo = _curBeneficiaryAccNo;
            _oldBeneficiaryName1 = _curBeneficiaryName1;
            _oldBeneficiaryName2 = _curBeneficiaryName2;
            _oldBeneficiaryName3 = _curBeneficiaryName3;
            _oldBeneficiaryName4 = _curBeneficiaryName4;
            _oldBeneficiaryMsg1 = _curBeneficiaryMsg1;
            _oldBeneficiaryMsg2 = _curBeneficiaryMsg2;
            _oldBeneficiaryMsg3 = _curBeneficiaryMsg3;
            _oldBeneficiaryMsg4 = _curBeneficiaryMsg4;
            _oldBeneficiaryRemitPurpose = _curBeneficiaryRemitPurpose;
            _oldBeneficiaryRemitInfo1 = _curBeneficiaryRemitInfo1;
            _oldBeneficiaryRemitInfo2 = _curBeneficiaryRemitInfo2;
            _oldBeneficiaryRemitInfo3 = _curBeneficiaryRemitInfo3;
            _oldBankCharges = _curBankCharges;
            _oldChargesAccNoAndName = _curChargesAccNoAndName;
            _oldChargesAcc = _curChargesAcc;
            _oldChargesAccName1 = _curChargesAccName1;
            _oldChargesAccName2 = _curChargesAccName2;
            _oldChargesAccName3 = _curChargesAccName3;
            _oldChargesAccName4 = _curChargesAccName4;
        }
        /// <summary>
        /// Puts back the values captured by the last BeginEdit. The fields are assigned directly,
        /// so no property notification is raised and no rule re-runs here. Without an earlier
        /// BeginEdit, every old field still holds its default, so strings become null and option
        /// flags become false. The saved (ori) values are not touched.
        /// </summary>
        public override void CancelEdit()
        {
            // CancelEdit does not call base.CancelEdit, so state held by the base, such as the
            // dirty flag, is not rolled back with these fields.
            _curSequenc = _oldSequenc;
            _curTemplateID = _oldTemplateID;
            _curSettlementAccNoAndName = _oldSettlementAccNoAndName;
            _curSettlementAccNo = _oldSettlementAccNo;
            _curSettlementAccName1 = _oldSettlementAccName1;
            _curSettlementAccName2 = _oldSettlementAccName2;
            _curSettlementAccName3 = _oldSettlementAccName3;
            _curSettlementAccName4 = _oldSettlementAccName4;
            _curSettlementBank = _oldSettlementBank;
            _curSettlementBranch = _oldSettlementBranch;
            _curSettlementBankAddress1 = _oldSettlementBankAddress1;
            _curSettlementBankAddress2 = _oldSettlementBankAddress2;
            _curSettlementAccCurrency = _oldSettlementAccCurrency;
            _curValueDate = _oldValueDate;
            _curCustomerReference = _oldCustomerReference;
            _curSectorSelection = _oldSectorSelection;
            _curCurrency = _oldCurrency;
            _curRemitAmount = _oldRemitAmount;
            _curExchangeMethod = _oldExchangeMethod;
            _curContractNo = _oldContractNo;
            _curIntermediaryBankAndBranch = _oldIntermediaryBankAndBranch;
            _curIntermediaryBank = _oldIntermediaryBank;
            _curIntermediaryBranch = _oldIntermediaryBranch;
            _curIntermediaryBankAddress1 = _oldIntermediaryBankAddress1;
            _curIntermediaryBankAddress2 = _oldIntermediaryBankAddress2;
            _curIntermediaryBankMasterCode = _oldIntermediaryBankMasterCode;
            // The flags return to their pre-edit values without going through their setters, so
            // IntermediaryBank and BeneficiaryBank are not re-raised either.
            _curIntermediaryBankOptionD = _oldIntermediaryBankOptionD;
            _curIntermediaryBankOptionA = _oldIntermediaryBankOptionA;
            _curIntermediaryBankOptionC = _oldIntermediaryBankOptionC;
            _curIntermediaryBankSWIFTBIC = _oldIntermediaryBankSWIFTBIC;
            _curIntermediaryBankNCC = _oldIntermediaryBankNCC;
            _curBeneficiaryBankAndBranch = _oldBeneficiaryBankAndBranch;
            _curBeneficiaryBank = _oldBeneficiaryBank;
            _curBeneficiaryBranch = _oldBeneficiaryBranch;
            _curBeneficiaryBankAddress1 = _oldBeneficiaryBankAddress1;
            _curBeneficiaryBankAddress2 = _oldBeneficiaryBankAddress2;
            _curBeneficiaryBankMasterCode = _oldBeneficiaryBankMasterCode;
            _curBeneficiaryBankOptionD = _oldBeneficiaryBankOptionD;
            _curBeneficiaryBankOptionA = _oldBeneficiaryBankOptionA;
            _curBeneficiaryBankOptionC = _oldBeneficiaryBankOptionC;
            _curBeneficiaryBankSWIFTBIC = _oldBeneficiaryBankSWIFTBIC;
            _curBeneficiaryBankNCC = _oldBeneficiaryBankNCC;
            _curBeneficiaryAccNoAndName = _oldBeneficiaryAccNoAndName;
            _curBeneficiaryAccNo = _oldBeneficiaryAccNo;
            _curBeneficiaryName1 = _oldBeneficiaryName1;
            _curBeneficiaryName2 = _oldBeneficiaryName2;
            _curBeneficiaryName3 = _oldBeneficiaryName3;
            _curBeneficiaryName4 = _oldBeneficiaryName4;
            _curBeneficiaryMsg1 = _oldBeneficiaryMsg1;
            _curBeneficiaryMsg2 = _oldBeneficiaryMsg2;
            _curBeneficiaryMsg3 = _oldBeneficiaryMsg3;
            _curBeneficiaryMsg4 = _oldBeneficiaryMsg4;
            _curBeneficiaryRemitPurpose = _oldBeneficiaryRemitPurpose;
            _curBeneficiaryRemitInfo1 = _oldBeneficiaryRemitInfo1;
            _curBeneficiaryRemitInfo2 = _oldBeneficiaryRemitInfo2;
            _curBeneficiaryRemitInfo3 = _oldBeneficiaryRemitInfo3;
            _curBankCharges = _oldBankCharges;
            _curChargesAccNoAndName = _oldChargesAccNoAndName;
            _curChargesAcc = _oldChargesAcc;
            _curChargesAccName1 = _oldChargesAccName1;
            _curChargesAccName2 = _oldChargesAccName2;
            _curChargesAccName3 = _oldChargesAccName3;
            _curChargesAccName4 = _oldChargesAccName4;
        }
        /// <summary>
        /// Reads elements in exactly the order WriteXml writes them: base data first, then cur, old
        /// and ori for each field. Adding, removing or reordering a field means changing both
        /// methods together, or every later field is read from the wrong element.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            // The base read sits inside the try too, so a failure in the base or in any field
            // takes the same path through the catch.
            try
            {
                // The base reads its own part first, matching the order in WriteXml.
                base.ReadXml(reader);

                // Values go straight into the fields and bypass the setters, so reading raises no
                // notification and runs no rule. The current, pre-edit and saved copies all come
                // back exactly as they were written.
                _curSequenc = ReadXMLElement(reader, "_curSequenc");
                _oldSequenc = ReadXMLElement(reader, "_oldSequenc");
                _oriSequenc = ReadXMLElement(reader, "_oriSequenc");

                _curTemplateID = ReadXMLElement(reader, "_curTemplateID");
                _oldTemplateID = ReadXMLElement(reader, "_oldTemplateID");
                _oriTemplateID = ReadXMLElement(reader, "_oriTemplateID");

                _curSettlementAccNoAndName = ReadXMLElement(reader, "_curSettlementAccNoAndName");
                _oldSettlementAccNoAndName = ReadXMLElement(reader, "_oldSettlementAccNoAndName");
                _oriSettlementAccNoAndName = ReadXMLElement(reader, "_oriSettlementAccNoAndName");

                _curSettlementAccNo = ReadXMLElement(reader, "_curSettlementAccNo");
                _oldSettlementAccNo = ReadXMLElement(reader, "_oldSettlementAccNo");
                _oriSettlementAccNo = ReadXMLElement(reader, "_oriSettlementAccNo");

                _curSettlementAccName1 = ReadXMLElement(reader, "_curSettlementAccName1");
                _oldSettlementAccName1 = ReadXMLElement(reader, "_oldSettlementAccName1");
                _oriSettlementAccName1 = ReadXMLElement(reader, "_oriSettlementAccName1");

                _curSettlementAccName2 = ReadXMLElement(reader, "_curSettlementAccName2");
                _oldSettlementAccName2 = ReadXMLElement(reader, "_oldSettlementAccName2");
                _oriSettlementAccName2 = ReadXMLElement(reader, "_oriSettlementAccName2");

                _curSettlementAccName3 = ReadXMLElement(reader, "_curSettlementAccName3");
                _oldSettlementAccName3 = ReadXMLElement(reader, "_oldSettlementAccName3");
                _oriSettlementAccName3 = ReadXMLElement(reader, "_oriSettlementAccName3");

                _curSettlementAccName4 = ReadXMLElement(reader, "_curSettlementAccName4");
                _oldSettlementAccName4 = ReadXMLElement(reader, "_oldSettlementAccName4");
                _oriSettlementAccName4 = ReadXMLElement(reader, "_oriSettlementAccName4");

                _curSettlementBank = ReadXMLElement(reader, "_curSettlementBank");
                _oldSettlementBank = ReadXMLElement(reader, "_oldSettlementBank");
                _oriSettlementBank = ReadXMLElement(reader, "_oriSettlementBank");

                _curSettlementBranch = ReadXMLElement(reader, "_curSettlementBranch");
                _oldSettlementBranch = ReadXMLElement(reader, "_oldSettlementBranch");
                _oriSettlementBranch = ReadXMLElement(reader, "_oriSettlementBranch");

                _curSettlementBankAddress1 = ReadXMLElement(reader, "_curSettlementBankAddress1");
                _oldSettlementBankAddress1 = ReadXMLElement(reader, "_oldSettlementBankAddress1");
                _oriSettlementBankAddress1 = ReadXMLElement(reader, "_oriSettlementBankAddress1");

                _curSettlementBankAddress2 = ReadXMLElement(reader, "_curSettlementBankAddress2");
                _oldSettlementBankAddress2 = ReadXMLElement(reader, "_oldSettlementBankAddress2");
                _oriSettlementBankAddress2 = ReadXMLElement(reader, "_oriSettlementBankAddress2");

                _curSettlementAccCurrency = ReadXMLElement(reader, "_curSettlementAccCurrency");
                _oldSettlementAccCurrency = ReadXMLElement(reader, "_oldSettlementAccCurrency");
                _oriSettlementAccCurrency = ReadXMLElement(reader, "_oriSettlementAccCurrency");

                _curValueDate = ReadXMLElement(reader, "_curValueDate");
                _oldValueDate = ReadXMLElement(reader, "_oldValueDate");
                _oriValueDate = ReadXMLElement(reader, "_oriValueDate");

                _curCustomerReference = ReadXMLElement(reader, "_curCustomerReference");
                _oldCustomerReference = ReadXMLElement(reader, "_oldCustomerReference");
                _oriCustomerReference = ReadXMLElement(reader, "_oriCustomerReference");

                _curSectorSelection = ReadXMLElement(reader, "_curSectorSelection");
                _oldSectorSelection = ReadXMLElement(reader, "_oldSectorSelection");
                _oriSectorSelection = ReadXMLElement(reader, "_oriSectorSelection");

                _curCurrency = ReadXMLElement(reader, "_curCurrency");
                _oldCurrency = ReadXMLElement(reader, "_oldCurrency");
                _oriCurrency = ReadXMLElement(reader, "_oriCurrency");

                _curRemitAmount = ReadXMLElement(reader, "_curRemitAmount");
                _oldRemitAmount = ReadXMLElement(reader, "_oldRemitAmount");
                _oriRemitAmount = ReadXMLElement(reader, "_oriRemitAmount");

                _curExchangeMethod = ReadXMLElement(reader, "_curExchangeMethod");
                _oldExchangeMethod = ReadXMLElement(reader, "_oldExchangeMethod");
                _oriExchangeMethod = ReadXMLElement(reader, "_oriExchangeMethod");

                _curContractNo = ReadXMLElement(reader, "_curContractNo");
                _oldContractNo = ReadXMLElement(reader, "_oldContractNo");
                _oriContractNo = ReadXMLElement(reader, "_oriContractNo");

                _curIntermediaryBankAndBranch = ReadXMLElement(reader, "_curIntermediaryBankAndBranch");
                _oldIntermediaryBankAndBranch = ReadXMLElement(reader, "_oldIntermediaryBankAndBranch");
                _oriIntermediaryBankAndBranch = ReadXMLElement(reader, "_oriIntermediaryBankAndBranch");

                _curIntermediaryBank = ReadXMLElement(reader, "_curIntermediaryBank");
                _oldIntermediaryBank = ReadXMLElement(reader, "_oldIntermediaryBank");
                _oriIntermediaryBank = ReadXMLElement(reader, "_oriIntermediaryBank");

                _curIntermediaryBranch = ReadXMLElement(reader, "_curIntermediaryBranch");
                _oldIntermediaryBranch = ReadXMLElement(reader, "_oldIntermediaryBranch");
                _oriIntermediaryBranch = ReadXMLElement(reader, "_oriIntermediaryBranch");

                _curIntermediaryBankAddress1 = ReadXMLElement(reader, "_curIntermediaryBankAddress1");
                _oldIntermediaryBankAddress1 = ReadXMLElement(reader, "_oldIntermediaryBankAddress1");
                _oriIntermediaryBankAddress1 = ReadXMLElement(reader, "_oriIntermediaryBankAddress1");

                _curIntermediaryBankAddress2 = ReadXMLElement(reader, "_curIntermediaryBankAddress2");
                _oldIntermediaryBankAddress2 = ReadXMLElement(reader, "_oldIntermediaryBankAddress2");
                _oriIntermediaryBankAddress2 = ReadXMLElement(reader, "_oriIntermediaryBankAddress2");

                _curIntermediaryBankMasterCode = ReadXMLElement(reader, "_curIntermediaryBankMasterCode");
                _oldIntermediaryBankMasterCode = ReadXMLElement(reader, "_oldIntermediaryBankMasterCode");
                _oriIntermediaryBankMasterCode = ReadXMLElement(reader, "_oriIntermediaryBankMasterCode");

                // Convert.ToBoolean takes "True" or "False" in any letter case and turns a null
                // string into false. Any other text, including an empty string, throws. That jumps
                // to the catch below and leaves the remaining fields unread.
                _curIntermediaryBankOptionD = Convert.ToBoolean(ReadXMLElement(reader, "_curIntermediaryBankOptionD"));
                _oldIntermediaryBankOptionD = Convert.ToBoolean(ReadXMLElement(reader, "_oldIntermediaryBankOptionD"));
                _oriIntermediaryBankOptionD = Convert.ToBoolean(ReadXMLElement(reader, "_oriIntermediaryBankOptionD"));

                _curIntermediaryBankOptionA = Convert.ToBoolean(ReadXMLElement(reader, "_curIntermediaryBankOptionA"));
                _oldIntermediaryBankOptionA = Convert.ToBoolean(ReadXMLElement(reader, "_oldIntermediaryBankOptionA"));
                _oriIntermediaryBankOptionA = Convert.ToBoolean(ReadXMLElement(reader, "_oriIntermediaryBankOptionA"));

                _curIntermediaryBankOptionC = Convert.ToBoolean(ReadXMLElement(reader, "_curIntermediaryBankOptionC"));
                _oldIntermediaryBankOptionC = Convert.ToBoolean(ReadXMLElement(reader, "_oldIntermediaryBankOptionC"));
                _oriIntermediaryBankOptionC = Convert.ToBoolean(ReadXMLElement(reader, "_oriIntermediaryBankOptionC"));

                _curIntermediaryBankSWIFTBIC = ReadXMLElement(reader, "_curIntermediaryBankSWIFTBIC");
                _oldIntermediaryBankSWIFTBIC = ReadXMLElement(reader, "_oldIntermediaryBankSWIFTBIC");
                _oriIntermediaryBankSWIFTBIC = ReadXMLElement(reader, "_oriIntermediaryBankSWIFTBIC");

                _curIntermediaryBankNCC = ReadXMLElement(reader, "_curIntermediaryBankNCC");
                _oldIntermediaryBankNCC = ReadXMLElement(reader, "_oldIntermediaryBankNCC");
                _oriIntermediaryBankNCC = ReadXMLElement(reader, "_oriIntermediaryBankNCC");

                _curBeneficiaryBankAndBranch = ReadXMLElement(reader, "_curBeneficiaryBankAndBranch");
                _oldBeneficiaryBankAndBranch = ReadXMLElement(reader, "_oldBeneficiaryBankAndBranch");
                _oriBeneficiaryBankAndBranch = ReadXMLElement(reader, "_oriBeneficiaryBankAndBranch");

                _curBeneficiaryBank = ReadXMLElement(reader, "_curBeneficiaryBank");
                _oldBeneficiaryBank = ReadXMLElement(reader, "_oldBeneficiaryBank");
                _oriBeneficiaryBank = ReadXMLElement(reader, "_oriBeneficiaryBank");

                _curBeneficiaryBranch = ReadXMLElement(reader, "_curBeneficiaryBranch");
                _oldBeneficiaryBranch = ReadXMLElement(reader, "_oldBeneficiaryBranch");
                _oriBeneficiaryBranch = ReadXMLElement(reader, "_oriBeneficiaryBranch");

                _curBeneficiaryBankAddress1 = ReadXMLElement(reader, "_curBeneficiaryBankAddress1");
                _oldBeneficiaryBankAddress1 = ReadXMLElement(reader, "_oldBeneficiaryBankAddress1");
                _oriBeneficiaryBankAddress1 = ReadXMLElement(reader, "_oriBeneficiaryBankAddress1");

                _curBeneficiaryBankAddress2 = ReadXMLElement(reader, "_curBeneficiaryBankAddress2");
                _oldBeneficiaryBankAddress2 = ReadXMLElement(reader, "_oldBeneficiaryBankAddress2");
                _oriBeneficiaryBankAddress2 = ReadXMLElement(reader, "_oriBeneficiaryBankAddress2");

                _curBeneficiaryBankMasterCode = ReadXMLElement(reader, "_curBeneficiaryBankMasterCode");
                _oldBeneficiaryBankMasterCode = ReadXMLElement(reader, "_oldBeneficiaryBankMasterCode");
                _oriBeneficiaryBankMasterCode = ReadXMLElement(reader, "_oriBeneficiaryBankMasterCode");

                // The same conversion as the intermediary flags. A bad value here stops the read
                // after every earlier field has been overwritten, so the object ends up partly
                // from the stream and partly from before.
                _curBeneficiaryBankOptionD = Convert.ToBoolean(ReadXMLElement(reader, "_curBeneficiaryBankOptionD"));
                _oldBeneficiaryBankOptionD = Convert.ToBoolean(ReadXMLElement(reader, "_oldBeneficiaryBankOptionD"));
                _oriBeneficiaryBankOptionD = Convert.ToBoolean(ReadXMLElement(reader, "_oriBeneficiaryBankOptionD"));

                _curBeneficiaryBankOptionA = Convert.ToBoolean(ReadXMLElement(reader, "_curBeneficiaryBankOptionA"));
                _oldBeneficiaryBankOptionA = Convert.ToBoolean(ReadXMLElement(reader, "_oldBeneficiaryBankOptionA"));
                _oriBeneficiaryBankOptionA = Convert.ToBoolean(ReadXMLElement(reader, "_oriBeneficiaryBankOptionA"));

                _curBeneficiaryBankOptionC = Convert.ToBoolean(ReadXMLElement(reader, "_curBeneficiaryBankOptionC"));
                _oldBeneficiaryBankOptionC = Convert.ToBoolean(ReadXMLElement(reader, "_oldBeneficiaryBankOptionC"));
                _oriBeneficiaryBankOptionC = Convert.ToBoolean(ReadXMLElement(reader, "_oriBeneficiaryBankOptionC"));

                _curBeneficiaryBankSWIFTBIC = ReadXMLElement(reader, "_curBeneficiaryBankSWIFTBIC");
                _oldBeneficiaryBankSWIFTBIC = ReadXMLElement(reader, "_oldBeneficiaryBankSWIFTBIC");
                _oriBeneficiaryBankSWIFTBIC = ReadXMLElement(reader, "_oriBeneficiaryBankSWIFTBIC");

                _curBeneficiaryBankNCC = ReadXMLElement(reader, "_curBeneficiaryBankNCC");
                _oldBeneficiaryBankNCC = ReadXMLElement(reader, "_oldBeneficiaryBankNCC");
                _oriBeneficiaryBankNCC = ReadXMLElement(reader, "_oriBeneficiaryBankNCC");

                _curBeneficiaryAccNoAndName = ReadXMLElement(reader, "_curBeneficiaryAccNoAndName");
                _oldBeneficiaryAccNoAndName = ReadXMLElement(reader, "_oldBeneficiaryAccNoAndName");
                _oriBeneficiaryAccNoAndName = ReadXMLElement(reader, "_oriBeneficiaryAccNoAndName");

                _curBeneficiaryAccNo = ReadXMLElement(reader, "_curBeneficiaryAccNo");
                _oldBeneficiaryAccNo = ReadXMLElement(reader, "_oldBeneficiaryAccNo");
                _oriBeneficiaryAccNo = ReadXMLElement(reader, "_oriBeneficiaryAccNo");

                _curBeneficiaryName1 = ReadXMLElement(reader, "_curBeneficiaryName1");
                _oldBeneficiaryName1 = ReadXMLElement(reader, "_oldBeneficiaryName1");
                _oriBeneficiaryName1 = ReadXMLElement(reader, "_oriBeneficiaryName1");

                _curBeneficiaryName2 = ReadXMLElement(reader, "_curBeneficiaryName2");
                _oldBeneficiaryName2 = ReadXMLElement(reader, "_oldBeneficiaryName2");
                _oriBeneficiaryName2 = ReadXMLElement(reader, "_oriBeneficiaryName2");

                _curBeneficiaryName3 = ReadXMLElement(reader, "_curBeneficiaryName3");
                _oldBeneficiaryName3 = ReadXMLElement(reader, "_oldBeneficiaryName3");
                _oriBeneficiaryName3 = ReadXMLElement(reader, "_oriBeneficiaryName3");

                _curBeneficiaryName4 = ReadXMLElement(reader, "_curBeneficiaryName4");
                _oldBeneficiaryName4 = ReadXMLElement(reader, "_oldBeneficiaryName4");
                _oriBeneficiaryName4 = ReadXMLElement(reader, "_oriBeneficiaryName4");

                _curBeneficiaryMsg1 = ReadXMLElement(reader, "_curBeneficiaryMsg1");
                _oldBeneficiaryMsg1 = ReadXMLElement(reader, "_oldBeneficiaryMsg1");
                _oriBeneficiaryMsg1 = ReadXMLElement(reader, "_oriBeneficiaryMsg1");

                _curBeneficiaryMsg2 = ReadXMLElement(reader, "_curBeneficiaryMsg2");
                _oldBeneficiaryMsg2 = ReadXMLElement(reader, "_oldBeneficiaryMsg2");
                _oriBeneficiaryMsg2 = ReadXMLElement(reader, "_oriBeneficiaryMsg2");

                _curBeneficiaryMsg3 = ReadXMLElement(reader, "_curBeneficiaryMsg3");
                _oldBeneficiaryMsg3 = ReadXMLElement(reader, "_oldBeneficiaryMsg3");
                _oriBeneficiaryMsg3 = ReadXMLElement(reader, "_oriBeneficiaryMsg3");

                _curBeneficiaryMsg4 = ReadXMLElement(reader, "_curBeneficiaryMsg4");
                _oldBeneficiaryMsg4 = ReadXMLElement(reader, "_oldBeneficiaryMsg4");
                _oriBeneficiaryMsg4 = ReadXMLElement(reader, "_oriBeneficiaryMsg4");

                _curBeneficiaryRemitPurpose = ReadXMLElement(reader, "_curBeneficiaryRemitPurpose");
                _oldBeneficiaryRemitPurpose = ReadXMLElement(reader, "_oldBeneficiaryRemitPurpose");
                _oriBeneficiaryRemitPurpose = ReadXMLElement(reader, "_oriBeneficiaryRemitPurpose");

                _curBeneficiaryRemitInfo1 = ReadXMLElement(reader, "_curBeneficiaryRemitInfo1");
                _oldBeneficiaryRemitInfo1 = ReadXMLElement(reader, "_oldBeneficiaryRemitInfo1");
                _oriBeneficiaryRemitInfo1 = ReadXMLElement(reader, "_oriBeneficiaryRemitInfo1");

                _curBeneficiaryRemitInfo2 = ReadXMLElement(reader, "_curBeneficiaryRemitInfo2");
                _oldBeneficiaryRemitInfo2 = ReadXMLElement(reader, "_oldBeneficiaryRemitInfo2");
                _oriBeneficiaryRemitInfo2 = ReadXMLElement(reader, "_oriBeneficiaryRemitInfo2");

                _curBeneficiaryRemitInfo3 = ReadXMLElement(reader, "_curBeneficiaryRemitInfo3");
                _oldBeneficiaryRemitInfo3 = ReadXMLElement(reader, "_oldBeneficiaryRemitInfo3");
                _oriBeneficiaryRemitInfo3 = ReadXMLElement(reader, "_oriBeneficiaryRemitInfo3");

                // BankCharges and the charges account fields are read last. The stream must end
                // with them, just before the closing element that ReadEndElement consumes.
                _curBankCharges = ReadXMLElement(reader, "_curBankCharges");
                _oldBankCharges = ReadXMLElement(reader, "_oldBankCharges");
                _oriBankCharges = ReadXMLElement(reader, "_oriBankCharges");

                _curChargesAccNoAndName = ReadXMLElement(reader, "_curChargesAccNoAndName");
                _oldChargesAccNoAndName = ReadXMLElement(reader, "_oldChargesAccNoAndName");
                _oriChargesAccNoAndName = ReadXMLElement(reader, "_oriChargesAccNoAndName");

                _curChargesAcc = ReadXMLElement(reader, "_curChargesAcc");
                _oldChargesAcc = ReadXMLElement(reader, "_oldChargesAcc");
                _oriChargesAcc = ReadXMLElement(reader, "_oriChargesAcc");

                _curChargesAccName1 = ReadXMLElement(reader, "_curChargesAccName1");
                _oldChargesAccName1 = ReadXMLElement(reader, "_oldChargesAccName1");
                _oriChargesAccName1 = ReadXMLElement(reader, "_oriChargesAccName1");

                _curChargesAccName2 = ReadXMLElement(reader, "_curChargesAccName2");
                _oldChargesAccName2 = ReadXMLElement(reader, "_oldChargesAccName2");
                _oriChargesAccName2 = ReadXMLElement(reader, "_oriChargesAccName2");

                _curChargesAccName3 = ReadXMLElement(reader, "_curChargesAccName3");
                _oldChargesAccName3 = ReadXMLElement(reader, "_oldChargesAccName3");
                _oriChargesAccName3 = ReadXMLElement(reader, "_oriChargesAccName3");

                _curChargesAccName4 = ReadXMLElement(reader, "_curChargesAccName4");
                _oldChargesAccName4 = ReadXMLElement(reader, "_oldChargesAccName4");
                _oriChargesAccName4 = ReadXMLElement(reader, "_oriChargesAccName4");

                //End read and move to next node
                reader.ReadEndElement();

            }
            catch (Exception ex)
            {
                // The message box appears before the exception is rethrown, so the read waits
                // until the user closes it. The bare throw passes the same exception on to the
                // caller with its stack trace. Fields read before the failure keep their new
                // values.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                throw;
            }
        }
        /// <summary>
        /// The element names are the private field names. Renaming a field without keeping its
        /// element name makes files written earlier unreadable by ReadXml.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            // The base part goes first, matching ReadXml, which hands the start of the stream to
            // base.ReadXml before it reads any field below.
            base.WriteXml(writer);
            // Every triple is written in full, whether or not the field has ever been set, so a
            // stream always carries all three copies of each field.
            WriteXmlElement(writer, "_curSequenc", _curSequenc);
            WriteXmlElement(writer, "_oldSequenc", _oldSequenc);
            WriteXmlElement(writer, "_oriSequenc", _oriSequenc);

            WriteXmlElement(writer, "_curTemplateID", _curTemplateID);
            WriteXmlElement(writer, "_oldTemplateID", _oldTemplateID);
            WriteXmlElement(writer, "_oriTemplateID", _oriTemplateID);

            WriteXmlElement(writer, "_curSettlementAccNoAndName", _curSettlementAccNoAndName);
            WriteXmlElement(writer, "_oldSettlementAccNoAndName", _oldSettlementAccNoAndName);
            WriteXmlElement(writer, "_oriSettlementAccNoAndName", _oriSettlementAccNoAndName);

            WriteXmlElement(writer, "_curSettlementAccNo", _curSettlementAccNo);
            WriteXmlElement(writer, "_oldSettlementAccNo", _oldSettlementAccNo);
            WriteXmlElement(writer, "_oriSettlementAccNo", _oriSettlementAccNo);

            WriteXmlElement(writer, "_curSettlementAccName1", _curSettlementAccName1);
            WriteXmlElement(writer, "_oldSettlementAccName1", _oldSettlementAccName1);
            WriteXmlElement(writer, "_oriSettlementAccName1", _oriSettlementAccName1);

            WriteXmlElement(writer, "_curSettlementAccName2", _curSettlementAccName2);
            WriteXmlElement(writer, "_oldSettlementAccName2", _oldSettlementAccName2);
            WriteXmlElement(writer, "_oriSettlementAccName2", _oriSettlementAccName2);

            WriteXmlElement(writer, "_curSettlementAccName3", _curSettlementAccName3);
            WriteXmlElement(writer, "_oldSettlementAccName3", _oldSettlementAccName3);
            WriteXmlElement(writer, "_oriSettlementAccName3", _oriSettlementAccName3);

            WriteXmlElement(writer, "_curSettlementAccName4", _curSettlementAccName4);
            WriteXmlElement(writer, "_oldSettlementAccName4", _oldSettlementAccName4);
            WriteXmlElement(writer, "_oriSettlementAccName4", _oriSettlementAccName4);

            WriteXmlElement(writer, "_curSettlementBank", _curSettlementBank);
            WriteXmlElement(writer, "_oldSettlementBank", _oldSettlementBank);
            WriteXmlElement(writer, "_oriSettlementBank", _oriSettlementBank);

            WriteXmlElement(writer, "_curSettlementBranch", _curSettlementBranch);
            WriteXmlElement(writer, "_oldSettlementBranch", _oldSettlementBranch);
            WriteXmlElement(writer, "_oriSettlementBranch", _oriSettlementBranch);

            WriteXmlElement(writer, "_curSettlementBankAddress1", _curSettlementBankAddress1);
            WriteXmlElement(writer, "_oldSettlementBankAddress1", _oldSettlementBankAddress1);
            WriteXmlElement(writer, "_oriSettlementBankAddress1", _oriSettlementBankAddress1);

            WriteXmlElement(writer, "_curSettlementBankAddress2", _curSettlementBankAddress2);
            WriteXmlElement(writer, "_oldSettlementBankAddress2", _oldSettlementBankAddress2);
            WriteXmlElement(writer, "_oriSettlementBankAddress2", _oriSettlementBankAddress2);

            WriteXmlElement(writer, "_curSettlementAccCurrency", _curSettlementAccCurrency);
            WriteXmlElement(writer, "_oldSettlementAccCurrency", _oldSettlementAccCurrency);
            WriteXmlElement(writer, "_oriSettlementAccCurrency", _oriSettlementAccCurrency);

            WriteXmlElement(writer, "_curValueDate", _curValueDate);
            WriteXmlElement(writer, "_oldValueDate", _oldValueDate);
            WriteXmlElement(writer, "_oriValueDate", _oriValueDate);

            WriteXmlElement(writer, "_curCustomerReference", _curCustomerReference);
            WriteXmlElement(writer, "_oldCustomerReference", _oldCustomerReference);
            WriteXmlElement(writer, "_oriCustomerReference", _oriCustomerReference);

            WriteXmlElement(writer, "_curSectorSelection", _curSectorSelection);
            WriteXmlElement(writer, "_oldSectorSelection", _oldSectorSelection);
            WriteXmlElement(writer, "_oriSectorSelection", _oriSectorSelection);

            WriteXmlElement(writer, "_curCurrency", _curCurrency);
            WriteXmlElement(writer, "_oldCurrency", _oldCurrency);
            WriteXmlElement(writer, "_oriCurrency", _oriCurrency);

            WriteXmlElement(writer, "_curRemitAmount", _curRemitAmount);
            WriteXmlElement(writer, "_oldRemitAmount", _oldRemitAmount);
            WriteXmlElement(writer, "_oriRemitAmount", _oriRemitAmount);

            WriteXmlElement(writer, "_curExchangeMethod", _curExchangeMethod);
            WriteXmlElement(writer, "_oldExchangeMethod", _oldExchangeMethod);
            WriteXmlElement(writer, "_oriExchangeMethod", _oriExchangeMethod);

            WriteXmlElement(writer, "_curContractNo", _curContractNo);
            WriteXmlElement(writer, "_oldContractNo", _oldContractNo);
            WriteXmlElement(writer, "_oriContractNo", _oriContractNo);

            WriteXmlElement(writer, "_curIntermediaryBankAndBranch", _curIntermediaryBankAndBranch);
            WriteXmlElement(writer, "_oldIntermediaryBankAndBranch", _oldIntermediaryBankAndBranch);
            WriteXmlElement(writer, "_oriIntermediaryBankAndBranch", _oriIntermediaryBankAndBranch);

            WriteXmlElement(writer, "_curIntermediaryBank", _curIntermediaryBank);
            WriteXmlElement(writer, "_oldIntermediaryBank", _oldIntermediaryBank);
            WriteXmlElement(writer, "_oriIntermediaryBank", _oriIntermediaryBank);

            WriteXmlElement(writer, "_curIntermediaryBranch", _curIntermediaryBranch);
            WriteXmlElement(writer, "_oldIntermediaryBranch", _oldIntermediaryBranch);
            WriteXmlElement(writer, "_oriIntermediaryBranch", _oriIntermediaryBranch);

            WriteXmlElement(writer, "_curIntermediaryBankAddress1", _curIntermediaryBankAddress1);
            WriteXmlElement(writer, "_oldIntermediaryBankAddress1", _oldIntermediaryBankAddress1);
            WriteXmlElement(writer, "_oriIntermediaryBankAddress1", _oriIntermediaryBankAddress1);

            WriteXmlElement(writer, "_curIntermediaryBankAddress2", _curIntermediaryBankAddress2);
            WriteXmlElement(writer, "_oldIntermediaryBankAddress2", _oldIntermediaryBankAddress2);
            WriteXmlElement(writer, "_oriIntermediaryBankAddress2", _oriIntermediaryBankAddress2);

            WriteXmlElement(writer, "_curIntermediaryBankMasterCode", _curIntermediaryBankMasterCode);
            WriteXmlElement(writer, "_oldIntermediaryBankMasterCode", _oldIntermediaryBankMasterCode);
            WriteXmlElement(writer, "_oriIntermediaryBankMasterCode", _oriIntermediaryBankMasterCode);

            // Booleans go through WriteXmlElement like the strings. What it writes must be text
            // that Convert.ToBoolean in ReadXml accepts.
            WriteXmlElement(writer, "_curIntermediaryBankOptionD", _curIntermediaryBankOptionD);
            WriteXmlElement(writer, "_oldIntermediaryBankOptionD", _oldIntermediaryBankOptionD);
            WriteXmlElement(writer, "_oriIntermediaryBankOptionD", _oriIntermediaryBankOptionD);

            WriteXmlElement(writer, "_curIntermediaryBankOptionA", _curIntermediaryBankOptionA);
            WriteXmlElement(writer, "_oldIntermediaryBankOptionA", _oldIntermediaryBankOptionA);
            WriteXmlElement(writer, "_oriIntermediaryBankOptionA", _oriIntermediaryBankOptionA);

            WriteXmlElement(writer, "_curIntermediaryBankOptionC", _curIntermediaryBankOptionC);
            WriteXmlElement(writer, "_oldIntermediaryBankOptionC", _oldIntermediaryBankOptionC);
            WriteXmlElement(writer, "_oriIntermediaryBankOptionC", _oriIntermediaryBankOptionC);

            WriteXmlElement(writer, "_curIntermediaryBankSWIFTBIC", _curIntermediaryBankSWIFTBIC);
            WriteXmlElement(writer, "_oldIntermediaryBankSWIFTBIC", _oldIntermediaryBankSWIFTBIC);
            WriteXmlElement(writer, "_oriIntermediaryBankSWIFTBIC", _oriIntermediaryBankSWIFTBIC);

            WriteXmlElement(writer, "_curIntermediaryBankNCC", _curIntermediaryBankNCC);
            WriteXmlElement(writer, "_oldIntermediaryBankNCC", _oldIntermediaryBankNCC);
            WriteXmlElement(writer, "_oriIntermediaryBankNCC", _oriIntermediaryBankNCC);

            WriteXmlElement(writer, "_curBeneficiaryBankAndBranch", _curBeneficiaryBankAndBranch);
            WriteXmlElement(writer, "_oldBeneficiaryBankAndBranch", _oldBeneficiaryBankAndBranch);
            WriteXmlElement(writer, "_oriBeneficiaryBankAndBranch", _oriBeneficiaryBankAndBranch);

            WriteXmlElement(writer, "_curBeneficiaryBank", _curBeneficiaryBank);
            WriteXmlElement(writer, "_oldBeneficiaryBank", _oldBeneficiaryBank);
            WriteXmlElement(writer, "_oriBeneficiaryBank", _oriBeneficiaryBank);

            WriteXmlElement(writer, "_curBeneficiaryBranch", _curBeneficiaryBranch);
            WriteXmlElement(writer, "_oldBeneficiaryBranch", _oldBeneficiaryBranch);
            WriteXmlElement(writer, "_oriBeneficiaryBranch", _oriBeneficiaryBranch);

            WriteXmlElement(writer, "_curBeneficiaryBankAddress1", _curBeneficiaryBankAddress1);
            WriteXmlElement(writer, "_oldBeneficiaryBankAddress1", _oldBeneficiaryBankAddress1);
            WriteXmlElement(writer, "_oriBeneficiaryBankAddress1", _oriBeneficiaryBankAddress1);

            WriteXmlElement(writer, "_curBeneficiaryBankAddress2", _curBeneficiaryBankAddress2);
            WriteXmlElement(writer, "_oldBeneficiaryBankAddress2", _oldBeneficiaryBankAddress2);
            WriteXmlElement(writer, "_oriBeneficiaryBankAddress2", _oriBeneficiaryBankAddress2);

            WriteXmlElement(writer, "_curBeneficiaryBankMasterCode", _curBeneficiaryBankMasterCode);
            WriteXmlElement(writer, "_oldBeneficiaryBankMasterCode", _oldBeneficiaryBankMasterCode);
            WriteXmlElement(writer, "_oriBeneficiaryBankMasterCode", _oriBeneficiaryBankMasterCode);

            // The beneficiary flags are written in the same D, A, C order in which ReadXml reads
            // them.
            WriteXmlElement(writer, "_curBeneficiaryBankOptionD", _curBeneficiaryBankOptionD);
            WriteXmlElement(writer, "_oldBeneficiaryBankOptionD", _oldBeneficiaryBankOptionD);
            WriteXmlElement(writer, "_oriBeneficiaryBankOptionD", _oriBeneficiaryBankOptionD);

            WriteXmlElement(writer, "_curBeneficiaryBankOptionA", _curBeneficiaryBankOptionA);
            WriteXmlElement(writer, "_oldBeneficiaryBankOptionA", _oldBeneficiaryBankOptionA);
            WriteXmlElement(writer, "_oriBeneficiaryBankOptionA", _oriBeneficiaryBankOptionA);

            WriteXmlElement(writer, "_curBeneficiaryBankOptionC", _curBeneficiaryBankOptionC);
            WriteXmlElement(writer, "_oldBeneficiaryBankOptionC", _oldBeneficiaryBankOptionC);
            WriteXmlElement(writer, "_oriBeneficiaryBankOptionC", _oriBeneficiaryBankOptionC);

            WriteXmlElement(writer, "_curBeneficiaryBankSWIFTBIC", _curBeneficiaryBankSWIFTBIC);
            WriteXmlElement(writer, "_oldBeneficiaryBankSWIFTBIC", _oldBeneficiaryBankSWIFTBIC);
            WriteXmlElement(writer, "_oriBeneficiaryBankSWIFTBIC", _oriBeneficiaryBankSWIFTBIC);

            WriteXmlElement(writer, "_curBeneficiaryBankNCC", _curBeneficiaryBankNCC);
            WriteXmlElement(writer, "_oldBeneficiaryBankNCC", _oldBeneficiaryBankNCC);
            WriteXmlElement(writer, "_oriBeneficiaryBankNCC", _oriBeneficiaryBankNCC);

            WriteXmlElement(writer, "_curBeneficiaryAccNoAndName", _curBeneficiaryAccNoAndName);
            WriteXmlElement(writer, "_oldBeneficiaryAccNoAndName", _oldBeneficiaryAccNoAndName);
            WriteXmlElement(writer, "_oriBeneficiaryAccNoAndName", _oriBeneficiaryAccNoAndName);

            WriteXmlElement(writer, "_curBeneficiaryAccNo", _curBeneficiaryAccNo);
            WriteXmlElement(writer, "_oldBeneficiaryAccNo", _oldBeneficiaryAccNo);
            WriteXmlElement(writer, "_oriBeneficiaryAccNo", _oriBeneficiaryAccNo);

            WriteXmlElement(writer, "_curBeneficiaryName1", _curBeneficiaryName1);
            WriteXmlElement(writer, "_oldBeneficiaryName1", _oldBeneficiaryName1);
            WriteXmlElement(writer, "_oriBeneficiaryName1", _oriBeneficiaryName1);

            WriteXmlElement(writer, "_curBeneficiaryName2", _curBeneficiaryName2);
            WriteXmlElement(writer, "_oldBeneficiaryName2", _oldBeneficiaryName2);
            WriteXmlElement(writer, "_oriBeneficiaryName2", _oriBeneficiaryName2);

            WriteXmlElement(writer, "_curBeneficiaryName3", _curBeneficiaryName3);
            WriteXmlElement(writer, "_oldBeneficiaryName3", _oldBeneficiaryName3);
            WriteXmlElement(writer, "_oriBeneficiaryName3", _oriBeneficiaryName3);

            WriteXmlElement(writer, "_curBeneficiaryName4", _curBeneficiaryName4);
            WriteXmlElement(writer, "_oldBeneficiaryName4", _oldBeneficiaryName4);
            WriteXmlElement(writer, "_oriBeneficiaryName4", _oriBeneficiaryName4);

            WriteXmlElement(writer, "_curBeneficiaryMsg1", _curBeneficiaryMsg1);
            WriteXmlElement(writer, "_oldBeneficiaryMsg1", _oldBeneficiaryMsg1);
            WriteXmlElement(writer, "_oriBeneficiaryMsg1", _oriBeneficiaryMsg1);

            WriteXmlElement(writer, "_curBeneficiaryMsg2", _curBeneficiaryMsg2);
            WriteXmlElement(writer, "_oldBeneficiaryMsg2", _oldBeneficiaryMsg2);
            WriteXmlElement(writer, "_oriBeneficiaryMsg2", _oriBeneficiaryMsg2);

            WriteXmlElement(writer, "_curBeneficiaryMsg3", _curBeneficiaryMsg3);
            WriteXmlElement(writer, "_oldBeneficiaryMsg3", _oldBeneficiaryMsg3);
            WriteXmlElement(writer, "_oriBeneficiaryMsg3", _oriBeneficiaryMsg3);

            WriteXmlElement(writer, "_curBeneficiaryMsg4", _curBeneficiaryMsg4);
            WriteXmlElement(writer, "_oldBeneficiaryMsg4", _oldBeneficiaryMsg4);
            WriteXmlElement(writer, "_oriBeneficiaryMsg4", _oriBeneficiaryMsg4);

            WriteXmlElement(writer, "_curBeneficiaryRemitPurpose", _curBeneficiaryRemitPurpose);
            WriteXmlElement(writer, "_oldBeneficiaryRemitPurpose", _oldBeneficiaryRemitPurpose);
            WriteXmlElement(writer, "_oriBeneficiaryRemitPurpose", _oriBeneficiaryRemitPurpose);

            WriteXmlElement(writer, "_curBeneficiaryRemitInfo1", _curBeneficiaryRemitInfo1);
            WriteXmlElement(writer, "_oldBeneficiaryRemitInfo1", _oldBeneficiaryRemitInfo1);
            WriteXmlElement(writer, "_oriBeneficiaryRemitInfo1", _oriBeneficiaryRemitInfo1);

            WriteXmlElement(writer, "_curBeneficiaryRemitInfo2", _curBeneficiaryRemitInfo2);
            WriteXmlElement(writer, "_oldBeneficiaryRemitInfo2", _oldBeneficiaryRemitInfo2);
            WriteXmlElement(writer, "_oriBeneficiaryRemitInfo2", _oriBeneficiaryRemitInfo2);

            WriteXmlElement(writer, "_curBeneficiaryRemitInfo3", _curBeneficiaryRemitInfo3);
            WriteXmlElement(writer, "_oldBeneficiaryRemitInfo3", _oldBeneficiaryRemitInfo3);
            WriteXmlElement(writer, "_oriBeneficiaryRemitInfo3", _oriBeneficiaryRemitInfo3);

            WriteXmlElement(writer, "_curBankCharges", _curBankCharges);
            WriteXmlElement(writer, "_oldBankCharges", _oldBankCharges);
            WriteXmlElement(writer, "_oriBankCharges", _oriBankCharges);

            WriteXmlElement(writer, "_curChargesAccNoAndName", _curChargesAccNoAndName);
            WriteXmlElement(writer, "_oldChargesAccNoAndName", _oldChargesAccNoAndName);
            WriteXmlElement(writer, "_oriChargesAccNoAndName", _oriChargesAccNoAndName);

            WriteXmlElement(writer, "_curChargesAcc", _curChargesAcc);
            WriteXmlElement(writer, "_oldChargesAcc", _oldChargesAcc);
            WriteXmlElement(writer, "_oriChargesAcc", _oriChargesAcc);

            WriteXmlElement(writer, "_curChargesAccName1", _curChargesAccName1);
            WriteXmlElement(writer, "_oldChargesAccName1", _oldChargesAccName1);
            WriteXmlElement(writer, "_oriChargesAccName1", _oriChargesAccName1);

            WriteXmlElement(writer, "_curChargesAccName2", _curChargesAccName2);
            WriteXmlElement(writer, "_oldChargesAccName2", _oldChargesAccName2);
            WriteXmlElement(writer, "_oriChargesAccName2", _oriChargesAccName2);

            WriteXmlElement(writer, "_curChargesAccName3", _curChargesAccName3);
            WriteXmlElement(writer, "_oldChargesAccName3", _oldChargesAccName3);
            WriteXmlElement(writer, "_oriChargesAccName3", _oriChargesAccName3);

            // This method writes no closing element after its fields. ReadXml's final
            // ReadEndElement consumes the end tag of the element that wraps this data.
            WriteXmlElement(writer, "_curChargesAccName4", _curChargesAccName4);
            WriteXmlElement(writer, "_oldChargesAccName4", _oldChargesAccName4);
            WriteXmlElement(writer, "_oriChargesAccName4", _oriChargesAccName4);
        }
        /// <summary>
        /// Writes this whole object, all three generations of every field, through XmlSerializer.
        /// </summary>
        public void SaveToFile(string filename)
        {
            // Only a root object may save itself. A child is refused before any file is created.
            if (this.IsChild) { throw new Exception("Unable to save child object"); }
            // SaveToFile and LoadFromFile build their serializers from the same type, so a file
            // written by one has the root element the other expects.
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(GCMSMTTransactionDetail));
            // FileMode.Create replaces any existing file of that name with an empty one before
            // writing starts.
            System.IO.FileStream writer = System.IO.File.Open(filename, System.IO.FileMode.Create);
            // Serializes this instance as it stands. Neither Validate nor ApplyEdit runs first, so
            // an entry with broken rules is saved as readily as a valid one.
            ser.Serialize(writer, this);
            // Close flushes the stream and releases the file.
            writer.Close();
        }
        /// <summary>
        /// Deserializes into a separate object, then copies it into this one, so existing
        /// references and bindings to this instance stay valid. The temporary object's constructor
        /// runs its own Initialize, which does not touch this instance.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            // Only a root object may load itself. A child is refused before the file is opened.
            if (this.IsChild) { throw new Exception("Unable to load child object"); }
            // The deserialized copy lives only in this local until its values are copied into this
            // instance.
            GCMSMTTransactionDetail obj;
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(GCMSMTTransactionDetail));
            // FileMode.Open throws if the file does not exist, before anything in this object
            // changes.
            System.IO.FileStream reader = System.IO.File.Open(filename, System.IO.FileMode.Open);
            // The cast expects the file to hold this type. A file whose root element does not
            // match makes Deserialize throw before anything in this object has changed.
            obj = (GCMSMTTransactionDetail)ser.Deserialize(reader);
            // The stream is closed before the copy, so the file is released before this object is
            // updated.
            reader.Close();
            // Copies all three generations (current, pre-edit and saved), so a later CancelEdit
            // restores the pre-edit values that were in the file.
            Clone(obj);
            // Clone writes fields directly and raises no property notifications, so the rules are
            // run here to match the broken-rule state to the loaded data.
            Validate();
        }
        #endregion

        #region "Internal methods"
        /// <summary>
        /// Copies every generation of every field from obj. The base copies its part first, then
        /// this class copies its own. obj must be a GCMSMTTransactionDetail, or the cast throws
        /// after the base copy has already run. Strings are immutable, so sharing the references
        /// cannot let one object change the other.
        /// </summary>
        protected override void Clone(SYRETEC.ZALVALIX.MAGIC.Common.BusinessBase obj)
        {
            // The base part is copied first, so if the base copy throws, none of this class's
            // fields have changed.
            base.Clone(obj);
            // Fields are assigned directly, so no notification is raised. A caller that needs rule
            // results must run Validate afterwards, as LoadFromFile does.
            GCMSMTTransactionDetail objData  = (GCMSMTTransactionDetail)obj;
            
            // The triples are copied in the same order as in the other methods. Unlike ReadXml,
            // this method reads fields by name, so any order would give the same result.
            _curSequenc = objData._curSequenc;
            _oldSequenc = objData._oldSequenc;
            _oriSequenc = objData._oriSequenc;

            _curTemplateID = objData._curTemplateID;
            _oldTemplateID = objData._oldTemplateID;
            _oriTemplateID = objData._oriTemplateID;

            _curSettlementAccNoAndName = objData._curSettlementAccNoAndName;
            _oldSettlementAccNoAndName = objData._oldSettlementAccNoAndName;
            _oriSettlementAccNoAndName = objData._oriSettlementAccNoAndName;

            _curSettlementAccNo = objData._curSettlementAccNo;
            _oldSettlementAccNo = objData._oldSettlementAccNo;
            _oriSettlementAccNo = objData._oriSettlementAccNo;

            _curSettlementAccName1 = objData._curSettlementAccName1;
            _oldSettlementAccName1 = objData._oldSettlementAccName1;
            _oriSettlementAccName1 = objData._oriSettlementAccName1;

            _curSettlementAccName2 = objData._curSettlementAccName2;
            _oldSettlementAccName2 = objData._oldSettlementAccName2;
            _oriSettlementAccName2 = objData._oriSettlementAccName2;

            _curSettlementAccName3 = objData._curSettlementAccName3;
            _oldSettlementAccName3 = objData._oldSettlementAccName3;
            _oriSettlementAccName3 = objData._oriSettlementAccName3;

            _curSettlementAccName4 = objData._curSettlementAccName4;
            _oldSettlementAccName4 = objData._oldSettlementAccName4;
            _oriSettlementAccName4 = objData._oriSettlementAccName4;

            _curSettlementBank = objData._curSettlementBank;
            _oldSettlementBank = objData._oldSettlementBank;
            _oriSettlementBank = objData._oriSettlementBank;

            _curSettlementBranch = objData._curSettlementBranch;
            _oldSettlementBranch = objData._oldSettlementBranch;
            _oriSettlementBranch = objData._oriSettlementBranch;

            _curSettlementBankAddress1 = objData._curSettlementBankAddress1;
            _oldSettlementBankAddress1 = objData._oldSettlementBankAddress1;
            _oriSettlementBankAddress1 = objData._oriSettlementBankAddress1;

            _curSettlementBankAddress2 = objData._curSettlementBankAddress2;
            _oldSettlementBankAddress2 = objData._oldSettlementBankAddress2;
            _oriSettlementBankAddress2 = objData._oriSettlementBankAddress2;

            _curSettlementAccCurrency = objData._curSettlementAccCurrency;
            _oldSettlementAccCurrency = objData._oldSettlementAccCurrency;
            _oriSettlementAccCurrency = objData._oriSettlementAccCurrency;

            _curValueDate = objData._curValueDate;
            _oldValueDate = objData._oldValueDate;
            _oriValueDate = objData._oriValueDate;

            _curCustomerReference = objData._curCustomerReference;
            _oldCustomerReference = objData._oldCustomerReference;
            _oriCustomerReference = objData._oriCustomerReference;

            _curSectorSelection = objData._curSectorSelection;
            _oldSectorSelection = objData._oldSectorSelection;
            _oriSectorSelection = objData._oriSectorSelection;

            _curCurrency = objData._curCurrency;
            _oldCurrency = objData._oldCurrency;
            _oriCurrency = objData._oriCurrency;

            _curRemitAmount = objData._curRemitAmount;
            _oldRemitAmount = objData._oldRemitAmount;
            _oriRemitAmount = objData._oriRemitAmount;

            _curExchangeMethod = objData._curExchangeMethod;
            _oldExchangeMethod = objData._oldExchangeMethod;
            _oriExchangeMethod = objData._oriExchangeMethod;

            _curContractNo = objData._curContractNo;
            _oldContractNo = objData._oldContractNo;
            _oriContractNo = objData._oriContractNo;

            _curIntermediaryBankAndBranch = objData._curIntermediaryBankAndBranch;
            _oldIntermediaryBankAndBranch = objData._oldIntermediaryBankAndBranch;
            _oriIntermediaryBankAndBranch = objData._oriIntermediaryBankAndBranch;

            _curIntermediaryBank = objData._curIntermediaryBank;
            _oldIntermediaryBank = objData._oldIntermediaryBank;
            _oriIntermediaryBank = objData._oriIntermediaryBank;

            _curIntermediaryBranch = objData._curIntermediaryBranch;
            _oldIntermediaryBranch = objData._oldIntermediaryBranch;
            _oriIntermediaryBranch = objData._oriIntermediaryBranch;

            _curIntermediaryBankAddress1 = objData._curIntermediaryBankAddress1;
            _oldIntermediaryBankAddress1 = objData._oldIntermediaryBankAddress1;
            _oriIntermediaryBankAddress1 = objData._oriIntermediaryBankAddress1;

            _curIntermediaryBankAddress2 = objData._curIntermediaryBankAddress2;
            _oldIntermediaryBankAddress2 = objData._oldIntermediaryBankAddress2;
            _oriIntermediaryBankAddress2 = objData._oriIntermediaryBankAddress2;

            _curIntermediaryBankMasterCode = objData._curIntermediaryBankMasterCode;
            _oldIntermediaryBankMasterCode = objData._oldIntermediaryBankMasterCode;
            _oriIntermediaryBankMasterCode = objData._oriIntermediaryBankMasterCode;

            // The flags are value copies, so later changes to obj's flags do not reach this
            // object.
            _curIntermediaryBankOptionD = objData._curIntermediaryBankOptionD;
            _oldIntermediaryBankOptionD = objData._oldIntermediaryBankOptionD;
            _oriIntermediaryBankOptionD = objData._oriIntermediaryBankOptionD;

            _curIntermediaryBankOptionA = objData._curIntermediaryBankOptionA;
            _oldIntermediaryBankOptionA = objData._oldIntermediaryBankOptionA;
            _oriIntermediaryBankOptionA = objData._oriIntermediaryBankOptionA;

            _curIntermediaryBankOptionC = objData._curIntermediaryBankOptionC;
            _oldIntermediaryBankOptionC = objData._oldIntermediaryBankOptionC;
            _oriIntermediaryBankOptionC = objData._oriIntermediaryBankOptionC;

            _curIntermediaryBankSWIFTBIC = objData._curIntermediaryBankSWIFTBIC;
            _oldIntermediaryBankSWIFTBIC = objData._oldIntermediaryBankSWIFTBIC;
            _oriIntermediaryBankSWIFTBIC = objData._oriIntermediaryBankSWIFTBIC;

            _curIntermediaryBankNCC = objData._curIntermediaryBankNCC;
            _oldIntermediaryBankNCC = objData._oldIntermediaryBankNCC;
            _oriIntermediaryBankNCC = objData._oriIntermediaryBankNCC;

            _curBeneficiaryBankAndBranch = objData._curBeneficiaryBankAndBranch;
            _oldBeneficiaryBankAndBranch = objData._oldBeneficiaryBankAndBranch;
            _oriBeneficiaryBankAndBranch = objData._oriBeneficiaryBankAndBranch;

            _curBeneficiaryBank = objData._curBeneficiaryBank;
            _oldBeneficiaryBank = objData._oldBeneficiaryBank;
            _oriBeneficiaryBank = objData._oriBeneficiaryBank;

            _curBeneficiaryBranch = objData._curBeneficiaryBranch;
            _oldBeneficiaryBranch = objData._oldBeneficiaryBranch;
            _oriBeneficiaryBranch = objData._oriBeneficiaryBranch;

            _curBeneficiaryBankAddress1 = objData._curBeneficiaryBankAddress1;
            _oldBeneficiaryBankAddress1 = objData._oldBeneficiaryBankAddress1;
            _oriBeneficiaryBankAddress1 = objData._oriBeneficiaryBankAddress1;

            _curBeneficiaryBankAddress2 = objData._curBeneficiaryBankAddress2;
            _oldBeneficiaryBankAddress2 = objData._oldBeneficiaryBankAddress2;
            _oriBeneficiaryBankAddress2 = objData._oriBeneficiaryBankAddress2;

            _curBeneficiaryBankMasterCode = objData._curBeneficiaryBankMasterCode;
            _oldBeneficiaryBankMasterCode = objData._oldBeneficiaryBankMasterCode;
            _oriBeneficiaryBankMasterCode = objData._oriBeneficiaryBankMasterCode;

            _curBeneficiaryBankOptionD = objData._curBeneficiaryBankOptionD;
            _oldBeneficiaryBankOptionD = objData._oldBeneficiaryBankOptionD;
            _oriBeneficiaryBankOptionD = objData._oriBeneficiaryBankOptionD;

            _curBeneficiaryBankOptionA = objData._curBeneficiaryBankOptionA;
            _oldBeneficiaryBankOptionA = objData._oldBeneficiaryBankOptionA;
            _oriBeneficiaryBankOptionA = objData._oriBeneficiaryBankOptionA;

            _curBeneficiaryBankOptionC = objData._curBeneficiaryBankOptionC;
            _oldBeneficiaryBankOptionC = objData._oldBeneficiaryBankOptionC;
            _oriBeneficiaryBankOptionC = objData._oriBeneficiaryBankOptionC;

            _curBeneficiaryBankSWIFTBIC = objData._curBeneficiaryBankSWIFTBIC;
            _oldBeneficiaryBankSWIFTBIC = objData._oldBeneficiaryBankSWIFTBIC;
            _oriBeneficiaryBankSWIFTBIC = objData._oriBeneficiaryBankSWIFTBIC;

            _curBeneficiaryBankNCC = objData._curBeneficiaryBankNCC;
            _oldBeneficiaryBankNCC = objData._oldBeneficiaryBankNCC;
            _oriBeneficiaryBankNCC = objData._oriBeneficiaryBankNCC;

            _curBeneficiaryAccNoAndName = objData._curBeneficiaryAccNoAndName;
            _oldBeneficiaryAccNoAndName = objData._oldBeneficiaryAccNoAndName;
            _oriBeneficiaryAccNoAndName = objData._oriBeneficiaryAccNoAndName;

            _curBeneficiaryAccNo = objData._curBeneficiaryAccNo;            
            _oldBeneficiaryAccNo = objData._oldBeneficiaryAccNo;
            _oriBeneficiaryAccNo = objData._oriBeneficiaryAccNo;

            _curBeneficiaryName1 = objData._curBeneficiaryName1;
            _oldBeneficiaryName1 = objData._oldBeneficiaryName1;
            _oriBeneficiaryName1 = objData._oriBeneficiaryName1;

            _curBeneficiaryName2 = objData._curBeneficiaryName2;
            _oldBeneficiaryName2 = objData._oldBeneficiaryName2;
            _oriBeneficiaryName2 = objData._oriBeneficiaryName2;

            _curBeneficiaryName3 = objData._curBeneficiaryName3;
            _oldBeneficiaryName3 = objData._oldBeneficiaryName3;
            _oriBeneficiaryName3 = objData._oriBeneficiaryName3;

            _curBeneficiaryName4 = objData._curBeneficiaryName4;
            _oldBeneficiaryName4 = objData._oldBeneficiaryName4;
            _oriBeneficiaryName4 = objData._oriBeneficiaryName4;

            _curBeneficiaryMsg1 = objData._curBeneficiaryMsg1;
            _oldBeneficiaryMsg1 = objData._oldBeneficiaryMsg1;
            _oriBeneficiaryMsg1 = objData._oriBeneficiaryMsg1;

            _curBeneficiaryMsg2 = objData._curBeneficiaryMsg2;
            _oldBeneficiaryMsg2 = objData._oldBeneficiaryMsg2;
            _oriBeneficiaryMsg2 = objData._oriBeneficiaryMsg2;

            _curBeneficiaryMsg3 = objData._curBeneficiaryMsg3;
            _oldBeneficiaryMsg3 = objData._oldBeneficiaryMsg3;
            _oriBeneficiaryMsg3 = objData._oriBeneficiaryMsg3;

            _curBeneficiaryMsg4 = objData._curBeneficiaryMsg4;
            _oldBeneficiaryMsg4 = objData._oldBeneficiaryMsg4;
            _oriBeneficiaryMsg4 = objData._oriBeneficiaryMsg4;

            _curBeneficiaryRemitPurpose = objData._curBeneficiaryRemitPurpose;
            _oldBeneficiaryRemitPurpose = objData._oldBeneficiaryRemitPurpose;
            _oriBeneficiaryRemitPurpose = objData._oriBeneficiaryRemitPurpose;

            _curBeneficiaryRemitInfo1 = objData._curBeneficiaryRemitInfo1;
            _oldBeneficiaryRemitInfo1 = objData._oldBeneficiaryRemitInfo1;
            _oriBeneficiaryRemitInfo1 = objData._oriBeneficiaryRemitInfo1;

            _curBeneficiaryRemitInfo2 = objData._curBeneficiaryRemitInfo2;
            _oldBeneficiaryRemitInfo2 = objData._oldBeneficiaryRemitInfo2;
            _oriBeneficiaryRemitInfo2 = objData._oriBeneficiaryRemitInfo2;

            _curBeneficiaryRemitInfo3 = objData._curBeneficiaryRemitInfo3;
            _oldBeneficiaryRemitInfo3 = objData._oldBeneficiaryRemitInfo3;
            _oriBeneficiaryRemitInfo3 = objData._oriBeneficiaryRemitInfo3;

            _curBankCharges = objData._curBankCharges;
            _oldBankCharges = objData._oldBankCharges;
            _oriBankCharges = objData._oriBankCharges;

            _curChargesAccNoAndName = objData._curChargesAccNoAndName;
            _oldChargesAccNoAndName = objData._oldChargesAccNoAndName;
            _oriChargesAccNoAndName = objData._oriChargesAccNoAndName;

            _curChargesAcc = objData._curChargesAcc;
            _oldChargesAcc = objData._oldChargesAcc;
            _oriChargesAcc = objData._oriChargesAcc;

            _curChargesAccName1 = objData._curChargesAccName1;
            _oldChargesAccName1 = objData._oldChargesAccName1;
            _oriChargesAccName1 = objData._oriChargesAccName1;

            _curChargesAccName2 = objData._curChargesAccName2;
            _oldChargesAccName2 = objData._oldChargesAccName2;
            _oriChargesAccName2 = objData._oriChargesAccName2;

            _curChargesAccName3 = objData._curChargesAccName3;
            _oldChargesAccName3 = objData._oldChargesAccName3;
            _oriChargesAccName3 = objData._oriChargesAccName3;

            _curChargesAccName4 = objData._curChargesAccName4;
            _oldChargesAccName4 = objData._oldChargesAccName4;
            _oriChargesAccName4 = objData._oriChargesAccName4;
        }
        /// <summary>
        /// Public entry to the protected Clone. It copies the other entry's pre-edit and saved
        /// values too, not only what is on screen.
        /// </summary>
        public void CopyTransactionDetail(GCMSMTTransactionDetail objTransDet)
        {
            // No Validate follows here, unlike in LoadFromFile. A null argument ends in an
            // exception once its fields are read, if the base copy has not already thrown.
            Clone(objTransDet);
        }
        /// <summary>
        /// Clears only the dirty flag. The ori values and the broken-rule state stay as they are.
        /// </summary>
        public void UnmarkDirty()
        {
            // Writes the inherited dirty flag directly. No notification is raised and no rule
            // runs.
            _isDirty = false;
        }
        /// <summary>
        /// Raising one name re-raises the names whose rules read it, and each nested call comes
        /// back through this override, so the chains go further. SettlementAccNoAndName leads to
        /// Currency, then RemitAmount and ExchangeMethod, then ContractNo. It also leads to
        /// BankCharges, then ChargesAccNoAndName. Any rule that reads a second property needs an
        /// edge here, or it keeps its old result when that property changes. The graph has no
        /// cycles; an edge back to an earlier name would recurse without end.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            // The base handles the changed name before any dependent name is raised. The branches
            // are else-if, so a name matches at most one of them, and names not listed get only
            // the base handling.
            base.OnPropertyChanged(propertyName);

            // E04000350 reads Currency and E04000470/480 read BankCharges, so they are raised
            // again here.
            if (propertyName == "SettlementAccNoAndName")
            {
                // Example: setting SettlementAccNoAndName raises seven names in this order:
                // SettlementAccNoAndName, Currency, RemitAmount, ExchangeMethod, ContractNo,
                // BankCharges and ChargesAccNoAndName.
                OnPropertyChanged("Currency");
                OnPropertyChanged("BankCharges");
            }
            else if (propertyName == "Currency")
            {
                // Setting Currency alone raises four names: Currency, RemitAmount, ExchangeMethod,
                // and then ContractNo through the ExchangeMethod branch.
                OnPropertyChanged("RemitAmount");
                OnPropertyChanged("ExchangeMethod");
            }
            else if (propertyName == "ExchangeMethod")
            {
                // ContractNo's three rules read ExchangeMethod, so ContractNo follows every
                // ExchangeMethod notification, including those raised from Currency and
                // SettlementAccCurrency.
                OnPropertyChanged("ContractNo");
            }
            else if (propertyName == "BankCharges")
            {
                // Setting BankCharges raises two names: BankCharges, then ChargesAccNoAndName.
                OnPropertyChanged("ChargesAccNoAndName");
            }
            else if (propertyName == "SettlementAccCurrency")
            {
                // Setting SettlementAccCurrency raises three names: SettlementAccCurrency,
                // ExchangeMethod and ContractNo. SettlementAccNoAndName does not lead to this
                // branch.
                OnPropertyChanged("ExchangeMethod");
            }
            else if (propertyName == "IntermediaryBankOptionD" || propertyName == "IntermediaryBankOptionA" || propertyName == "IntermediaryBankOptionC")
            {
                // Each flag raises two names, itself and then IntermediaryBank. That includes
                // option D, which no rule reads.
                OnPropertyChanged("IntermediaryBank");
            }
            else if (propertyName == "BeneficiaryBankOptionD" || propertyName == "BeneficiaryBankOptionA" || propertyName == "BeneficiaryBankOptionC")
            {
                // The same two-name pattern applies to the beneficiary flags and BeneficiaryBank.
                OnPropertyChanged("BeneficiaryBank");
            }

        }
        /// <summary>
        /// Registers the rules and runs them once, so a new entry starts with its required fields
        /// reported as missing. Each format or range rule lets an empty value pass and leaves the
        /// message to the StringRequired rule on the same property, so a blank field gets one
        /// message, not several. The second argument is the name shown to the user, which is why
        /// RemitAmount has two labels here.
        /// </summary>
        protected override void Initialize()
        {
            // StringRequired makes eight fields required. Every other field may stay blank unless
            // a conditional rule below demands it.
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("SettlementAccNoAndName", "Settlement Acc. No/Name"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("ValueDate", "Value Date"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("CustomerReference", "Customer Reference"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("SectorSelection", "Sector Selection"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("Currency", "Currency"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("RemitAmount", "Remittance Amount"));
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("BeneficiaryName1", "Beneficiary Name"));
            // The charges account rules skip a blank BankCharges, so a blank value gets only this
            // required message.
            ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("BankCharges", "Bank Charges"));

            // Format first, then range. E04000280 passes any value that does not parse, so a bad
            // date gets only the format message.
            ValidationEngine.AddValidationRule(E04000270, new ValidationArgs("ValueDate", "Value Date"));
            ValidationEngine.AddValidationRule(E04000280, new ValidationArgs("ValueDate", "Value Date"));
            // Together these three make the amount numeric, greater than zero, and shaped to fit
            // its currency. Each later rule skips values an earlier one rejects.
            ValidationEngine.AddValidationRule(E04000330, new ValidationArgs("RemitAmount", "Remit Amount"));
            ValidationEngine.AddValidationRule(E04000340, new ValidationArgs("RemitAmount", "Remit Amount"));
            ValidationEngine.AddValidationRule(E04000350, new ValidationArgs("RemitAmount", "Remit Amount"));
            // Together these two require ExchangeMethod exactly when both currencies are known and
            // differ, and forbid it when they are equal.
            ValidationEngine.AddValidationRule(E04000360, new ValidationArgs("ExchangeMethod", "Exchange Method"));
            ValidationEngine.AddValidationRule(E04000370, new ValidationArgs("ExchangeMethod", "Exchange Method"));
            // ContractNo must be empty when the method is blank or SPOT, and filled when it is
            // CONT. Other method codes place no demand on it.
            ValidationEngine.AddValidationRule(E04000380, new ValidationArgs("ContractNo", "Contract No"));
            ValidationEngine.AddValidationRule(E04000390, new ValidationArgs("ContractNo", "Contract No"));
            ValidationEngine.AddValidationRule(E04000400, new ValidationArgs("ContractNo", "Contract No"));
            // These rules run under the IntermediaryBank name but also read the option flags.
            // Changing an option flag re-raises IntermediaryBank in OnPropertyChanged.
            ValidationEngine.AddValidationRule(E04000410, new ValidationArgs("IntermediaryBank", "Intermediary Bank/Branch/Address"));
            ValidationEngine.AddValidationRule(E04000420, new ValidationArgs("IntermediaryBank", "Intermediary Bank/Branch/Address"));
            // Same pair as the intermediary bank, run under the BeneficiaryBank name and reading
            // the beneficiary option flags.
            ValidationEngine.AddValidationRule(E04000430, new ValidationArgs("BeneficiaryBank", "Beneficiary Bank/Branch/Address"));
            ValidationEngine.AddValidationRule(E04000440, new ValidationArgs("BeneficiaryBank", "Beneficiary Bank/Branch/Address"));
            // Both run under ChargesAccNoAndName but compare BankCharges, SettlementAccNo and
            // ChargesAcc.
            ValidationEngine.AddValidationRule(E04000470, new ValidationArgs("ChargesAccNoAndName", "Charges Acc/Name"));
            ValidationEngine.AddValidationRule(E04000480, new ValidationArgs("ChargesAccNoAndName", "Charges Acc/Name"));
            // For a new entry, every string is null and every flag is false. Traced through the
            // rules, only the eight StringRequired rules can fail. Each conditional rule passes on
            // blanks, and E04000390 and E04000400 throw on the null method and pass.
            ValidationEngine.Validate();
        }
        #endregion
        /// <summary>
        /// Static and shared by every instance. Each rule takes its message from the resource whose
        /// name equals the rule's own name and fills the first placeholder with the friendly
        /// property name.
        /// </summary>
        private static ResourceManager MsgReader = new ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        /// <summary>
        /// The value date must be a six-digit yyMMdd date. An empty value passes and is left to the
        /// required rule. Like every rule below, it reads its property by name through CallByName,
        /// turns null into a string with NoNullString, and returns true, meaning no error, if
        /// anything throws.
        /// </summary>
        public bool E04000270(Object target, ValidationArgs e)
        {

            // Any exception, including a failed cast of the property value to string, makes the
            // rule pass.
            try
            {
                // e.PropertyName picks the property, so the same method would check any property
                // it is registered for.
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                if (!Common.HelperModule.IsNothingOrEmptyString(strData))
                {
                    if (!(Common.HelperModule.IsDateDataType(strData, "yyMMdd", false)))
                    {
                        // GetString looks up the message by the rule's name. If the lookup returns
                        // null, String.Format throws, the catch returns true, and the rule reports
                        // no error.
                        e.Description = System.String.Format(MsgReader.GetString("E04000270"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                // A property that is not a string, such as a bool flag, fails the cast above and
                // also ends here as a pass.
                return true;
            }
        }
        /// <summary>
        /// The value date must fall from today's date through 20 days after it, both inclusive.
        /// "Today" is the local clock's date, so the same value can pass one day and fail a later
        /// one. Revalidating an older record can therefore break it.
        /// </summary>
        public bool E04000280(Object target, ValidationArgs e)
        {

            try
            {
                // Starts true, so every path that does not reach the range check ends as a pass.
                bool blnValid = true;
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                if (!Common.HelperModule.IsNothingOrEmptyString(strData))
                {
                    // A value that is not a valid yyMMdd date passes here. E04000270 reports it,
                    // so the user sees only one message for a bad format.
                    if (Common.HelperModule.IsDateDataType(strData, "yyMMdd", false))
                    {
                        // InvariantCulture fixes the calendar and digit rules ParseExact uses, so
                        // the result does not depend on the user's regional settings.
                        System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
                        // Two-digit years are resolved by the invariant culture's calendar window.
                        // The year is not taken from the current century.
                        DateTime dtData = DateTime.ParseExact(strData, "yyMMdd", provider);
                        // Example: with today as day D, D and D+20 pass, while D-1 and D+21 fail.
                        // The parsed date has no time part, so comparing with Now.Date is exact.
                        if (!(dtData >= System.DateTime.Now.Date && dtData <= System.DateTime.Now.Date.AddDays(20)))
                            blnValid = false;
                    }
                }
                // The message is set only when the rule fails. A pass leaves Description as the
                // engine supplied it.
                if (!blnValid)
                    e.Description = System.String.Format(MsgReader.GetString("E04000280"), ValidationArgs.GetFriendlyPropertyName(e));
                return blnValid;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// The amount must be numeric by Visual Basic's IsNumeric. An empty value is left to the
        /// required rule.
        /// </summary>
        public bool E04000330(Object target, ValidationArgs e)
        {

            try
            {
                // Reads the property whose name the engine passes. No other property is used.
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                if (!Common.HelperModule.IsNothingOrEmptyString(strData))
                {
                    // Information.IsNumeric accepts more than digits with one dot, for example
                    // surrounding spaces or a leading sign, so E04000340 and E04000350 must cope
                    // with those shapes as well.
                    if (!Information.IsNumeric(strData))
                    {
                        e.Description = System.String.Format(MsgReader.GetString("E04000330"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// The amount must be greater than zero, so "0" and "-5" both fail. A non-numeric value
        /// passes here because E04000330 reports it.
        /// </summary>
        public bool E04000340(Object target, ValidationArgs e)
        {

            try
            {
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                if (!Common.HelperModule.IsNothingOrEmptyString(strData))
                {
                    // The parse follows the current culture. If IsNumeric accepts a string that
                    // double.Parse rejects, the parse throws and the rule passes.
                    if (Information.IsNumeric(strData) && double.Parse(strData) <= 0)
                    {
                        e.Description = System.String.Format(MsgReader.GetString("E04000340"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                // Any parse failure ends here as a pass, which leaves the message to E04000330
                // when the text is not numeric at all.
                return true;
            }
        }
        /// <summary>
        /// Checks the amount's shape against the currency. Only a positive numeric amount reaches
        /// the checks; blank, non-numeric and non-positive amounts are left to the required rule,
        /// E04000330 and E04000340. The decimal separator is always ".", whatever the culture.
        /// </summary>
        public bool E04000350(Object target, ValidationArgs e)
        {

            try
            {
                bool blnValid = true;
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                if (!Common.HelperModule.IsNothingOrEmptyString(strData))
                {
                    // The same positive-numeric test as the two earlier rules, repeated so that
                    // this rule never reports on values they already reject.
                    if (Information.IsNumeric(strData) && Double.Parse(strData) > 0)
                    {
                        // Reads the Currency property, not the rule's own property. That is why a
                        // Currency change re-raises RemitAmount in OnPropertyChanged.
                        short intDPAllowed = Common.HelperModule.GetCurrencyDecimalPoint(Currency);
                        // Stays zero when there is no dot, so a whole number passes the decimal
                        // tests for any non-negative allowance.
                        short intDPData = 0;
                        // With no "." the whole string counts as the integer part, including any
                        // sign or spaces IsNumeric let through. Example: "1500" gives 4 integer
                        // digits and 0 decimals.
                        short intLenData = (short)strData.Length;
                        if (strData.Contains("."))
                        {
                            // Example: "1234.567" splits into "1234" and "567", giving 4 integer
                            // digits and 3 decimals. With 2 decimals allowed, that fails the check
                            // below.
                            String[] arrStr = strData.Split('.');
                            // Example: " 12.5" trims to "12" for the integer part. In the dotted
                            // case, leading spaces therefore do not count toward the 14-character
                            // limit, while in the undotted case they do.
                            intLenData = (short)arrStr[0].Trim().Length;
                            intDPData = (short)arrStr[1].Trim().Length;
                        }
                        // A zero-decimal currency rejects any ".", even one with no digits after
                        // it or only zeros. "100." and "100.0" both fail.
                        if (intDPAllowed == 0 && strData.Contains("."))
                            blnValid = false;
                        // Example: with two decimals allowed, "12.5" and "12.50" pass and "12.505"
                        // fails. For a zero-decimal currency, "100." splits into "100" and "" and
                        // counts zero decimals, which this line alone would pass, so the dot check
                        // above is what rejects it.
                        if (intDPData > intDPAllowed)
                            blnValid = false;
                        // The integer part may have at most 14 characters. "12345678901234.5"
                        // passes and "123456789012345" fails.
                        if (intLenData >= 15)
                            blnValid = false;
                    }
                }
                if(!blnValid)
                    e.Description = System.String.Format(MsgReader.GetString("E04000350"), ValidationArgs.GetFriendlyPropertyName(e));
                return blnValid;
            }
            catch (Exception exc)
            {
                // Unlike the other rules, a failure here shows a fixed message box before passing,
                // so the user is interrupted but no rule error is recorded. A throw from
                // GetCurrencyDecimalPoint or from the parse also ends here.
                System.Windows.Forms.MessageBox.Show("errror");
                return true;
            }
        }
        /// <summary>
        /// An exchange method must be blank when the remittance currency equals the settlement
        /// account's currency. If either currency is blank, there is nothing to compare and the
        /// rule passes.
        /// </summary>
        public bool E04000360(Object target, ValidationArgs e)
        {

            try
            {
                // Reads ExchangeMethod. The two currencies come from this object's properties.
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                // A blank method has nothing to forbid, so this rule acts only on a filled one.
                if (!Common.HelperModule.IsNothingOrEmptyString(strData))
                {
                    // A plain, case-sensitive string comparison: codes that differ only in letter
                    // case count as different currencies.
                    if (!Common.HelperModule.IsNothingOrEmptyString(Currency) && !Common.HelperModule.IsNothingOrEmptyString(SettlementAccCurrency) && Currency == SettlementAccCurrency)
                    {
                        // Example: Currency "USD" and SettlementAccCurrency "USD" with any method
                        // fail here. With "EUR" as the settlement currency this rule passes, and
                        // E04000370 takes over.
                        e.Description = System.String.Format(MsgReader.GetString("E04000360"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// Converse of E04000360: when both currencies are known and differ, an exchange method is
        /// required. It only acts when the method is blank.
        /// </summary>
        public bool E04000370(Object target, ValidationArgs e)
        {

            try
            {
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                if (Common.HelperModule.IsNothingOrEmptyString(strData))
                {
                    
                    // Example: Currency "USD", settlement currency "EUR" and a blank method fail.
                    // Any filled method passes, since this rule does not check the code itself.
                    if (!Common.HelperModule.IsNothingOrEmptyString(Currency) && !Common.HelperModule.IsNothingOrEmptyString(SettlementAccCurrency) && Currency != SettlementAccCurrency)
                    {
                        e.Description = System.String.Format(MsgReader.GetString("E04000370"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// A contract number is not accepted unless an exchange method is chosen.
        /// </summary>
        public bool E04000380(Object target, ValidationArgs e)
        {

            try
            {
                // Reads ContractNo. ExchangeMethod comes from this object.
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                // A blank method and a null method both count as no method.
                if (Common.HelperModule.IsNothingOrEmptyString(ExchangeMethod))
                {
                    if (!Common.HelperModule.IsNothingOrEmptyString(strData))
                    {
                        e.Description = System.String.Format(MsgReader.GetString("E04000380"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// With the SPOT method, no contract number is accepted. The method is compared in upper
        /// case, so "spot" matches too.
        /// </summary>
        public bool E04000390(Object target, ValidationArgs e)
        {

            try
            {
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                // A null ExchangeMethod makes ToUpper throw, and the catch passes the rule.
                // E04000380 covers that case.
                if (ExchangeMethod.ToUpper() == "SPOT")
                {
                    if (!Common.HelperModule.IsNothingOrEmptyString(strData))
                    {
                        // Example: method "Spot" with a contract number fails; method "Spot" with
                        // the number blank passes.
                        e.Description = System.String.Format(MsgReader.GetString("E04000390"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// With the CONT method, a contract number is required. The letter case of the method does
        /// not matter.
        /// </summary>
        public bool E04000400(Object target, ValidationArgs e)
        {

            try
            {
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                // As in E04000390, a null ExchangeMethod throws here and the rule passes.
                // E04000380 only forbids a number when there is no method and never requires one,
                // so a blank method never requires a contract number.
                if (ExchangeMethod.ToUpper() == "CONT")
                {
                    if (Common.HelperModule.IsNothingOrEmptyString(strData))
                    {
                        // Example: method "cont" with ContractNo blank fails; fill in any number
                        // and it passes.
                        e.Description = System.String.Format(MsgReader.GetString("E04000400"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// With intermediary option A or C set, the intermediary bank value is required. With only
        /// option D set, or none, it may be blank.
        /// </summary>
        public bool E04000410(Object target, ValidationArgs e)
        {

            try
            {
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                // Example: option C set with IntermediaryBank blank fails. Option D alone with it
                // blank passes.
                if (IntermediaryBankOptionA || IntermediaryBankOptionC)
                {
                    if (Common.HelperModule.IsNothingOrEmptyString(strData))
                    {
                        e.Description = System.String.Format(MsgReader.GetString("E04000410"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// With intermediary option A set, a non-empty value must be exactly 8 or 11 characters
        /// long, the two lengths a SWIFT BIC can have. The value checked is IntermediaryBank
        /// itself, and every character counts, spaces included.
        /// </summary>
        public bool E04000420(Object target, ValidationArgs e)
        {

            try
            {
                bool blnValid = true;
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                // With option C alone this test is skipped, so a filled value of any length
                // passes.
                if (IntermediaryBankOptionA)
                {
                    if (!Common.HelperModule.IsNothingOrEmptyString(strData))
                    {
                        // Example: values of 8 or 11 characters pass. Values of 7, 9, 10 or 12
                        // characters fail.
                        if (!(strData.Length == 8 || strData.Length == 11))
                            blnValid = false;
                    }
                }
                if(!blnValid)
                    e.Description = System.String.Format(MsgReader.GetString("E04000420"), ValidationArgs.GetFriendlyPropertyName(e));
                return blnValid;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// Same requirement as E04000410, for the beneficiary bank and its option flags.
        /// </summary>
        public bool E04000430(Object target, ValidationArgs e)
        {

            try
            {
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                // Example: option A set with BeneficiaryBank blank fails. With no option set,
                // blank passes.
                if (BeneficiaryBankOptionA || BeneficiaryBankOptionC)
                {
                    if (Common.HelperModule.IsNothingOrEmptyString(strData))
                    {
                        e.Description = System.String.Format(MsgReader.GetString("E04000430"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// Same length rule as E04000420, for the beneficiary bank with option A: 8 or 11
        /// characters when filled.
        /// </summary>
        public bool E04000440(Object target, ValidationArgs e)
        {

            try
            {
                bool blnValid = true;
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                // With option C alone, as for the intermediary bank, any non-blank length passes.
                if (BeneficiaryBankOptionA)
                {
                    if (!Common.HelperModule.IsNothingOrEmptyString(strData))
                    {
                        // Example: values of 8 or 11 characters pass, and any other non-zero
                        // length fails.
                        if (!(strData.Length == 8 || strData.Length == 11))
                            blnValid = false;
                    }
                }
                if(!blnValid)
                    e.Description = System.String.Format(MsgReader.GetString("E04000440"), ValidationArgs.GetFriendlyPropertyName(e));
                return blnValid;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// With bank charges BEN, in any letter case, the charges account must be left empty. A
        /// blank BankCharges is left to its required rule.
        /// </summary>
        public bool E04000470(Object target, ValidationArgs e)
        {

            try
            {
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                // The blank check comes first, so ToUpper is never called on a null BankCharges.
                if (!Common.HelperModule.IsNothingOrEmptyString(BankCharges) && BankCharges.ToUpper() == "BEN")
                {
                    if (!Common.HelperModule.IsNothingOrEmptyString(strData))
                    {
                        // Example: BankCharges "ben" with any charges account text fails. With
                        // that text blank, the rule passes.
                        e.Description = System.String.Format(MsgReader.GetString("E04000470"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                return true;
            }
        }
        /// <summary>
        /// With bank charges other than BEN, the charges account may not be the settlement account
        /// itself. It compares SettlementAccNo with ChargesAcc, not the combined number-and-name
        /// fields, and passes when either is blank.
        /// </summary>
        public bool E04000480(Object target, ValidationArgs e)
        {

            try
            {
                String strData = Common.HelperModule.NoNullString((string)Common.HelperModule.CallByName(target, e.PropertyName, Common.HelperModule.CallType.Get, new object[] { }));
                // Acts only on a filled BankCharges that is not BEN. A blank value is left to the
                // required rule.
                if (!Common.HelperModule.IsNothingOrEmptyString(BankCharges) && BankCharges.ToUpper() != "BEN")
                {
                    // A plain, case-sensitive string comparison: account numbers that differ only
                    // in case or spacing do not match.
                    if (!Common.HelperModule.IsNothingOrEmptyString(SettlementAccNo) && !Common.HelperModule.IsNothingOrEmptyString(ChargesAcc) && SettlementAccNo == ChargesAcc)
                    {
                        // Example: with BankCharges set to another code, SettlementAccNo and
                        // ChargesAcc both "123456" fail, while "123456" and "654321" pass.
                        e.Description = System.String.Format(MsgReader.GetString("E04000480"), ValidationArgs.GetFriendlyPropertyName(e));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                return true;
            }
        }

    }
    
}
