/*
 * Builds an in-memory set of lookup tables, fills them one comma-separated line at a time, and
 * answers lookups against them for a Windows Forms caller. The constructor must run first: it
 * creates the currency, settlement, beneficiary customer, beneficiary bank, transaction template
 * and bank charge tables inside one DataSet, fixes their column order, and seeds the fixed option
 * lists. Each Populate method splits a line, checks the field count against a constant, and copies
 * the fields by position into a new row. The Get methods then scan those same tables for the first
 * row whose trimmed cell equals a trimmed key. Every failure inside a public method surfaces as a
 * MagicException that carries only the message text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Resources;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using MyException = SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.GCMS_MT
{
    /// <summary>
    /// Class for GCMS MT Master.
    /// </summary>
    public class GCMSMTMaster
    {
        #region Constants
        /// <summary>
        /// Limits and field counts exposed through the read-only properties below; the count
        /// constants are the exact number of fields a line must split into before the matching
        /// Populate method accepts it.
        /// </summary>
        private const int MAX_NO_LEN = 34;
        private const int MAX_NAME_LEN = 35;
        private const int MAX_INTERMEDIARY_LEN = 140;
        private const int MAX_BENEFICIARY_LEN = 140;
        private const int MAX_BENEFICIARY_MSG_LEN = 140;
        private const int MAX_BENEFICIARY_INFO_LEN = 105;
        /// <summary>
        /// These count constants must equal the number of columns the constructor adds to the
        /// matching table, because Populate copies field i into column i; 11, 8, 47, 1 and 12 match
        /// the customer, bank, template, currency and settlement column lists.
        /// </summary>
        private const int MAX_BENE_CUST_TEMPLATE_CNT = 11;
        private const int MAX_BENE_BANK_TEMPLATE_CNT = 8;
        private const int MAX_TEMPLATE_CNT = 47;
        private const int MAX_CURR_TEMPLATE_CNT = 1;
        private const int MAX_SETT_TEMPLATE_CNT = 12;
        /// <summary>
        /// In the code shown this value is only returned through PMaxSavedTemplateCnt; no Populate
        /// method checks a line against it.
        /// </summary>
        private const int MAX_SAVED_TEMPLATE_CNT = 19;
        #endregion

        #region Member variables
        /// <summary>
        /// Holds the six master tables; the table properties and the Get methods look tables up
        /// here by name, so these names must stay equal to the names given in the constructor.
        /// </summary>
        private DataSet GCMSMTMasterDS;
        private DataTable CurrencyDT;
        private DataTable SettlementDT;
        private DataTable BeneficiaryCustDT;
        private DataTable BeneficiaryBankDT;
        private DataTable TransactionTemplateDT;
        private DataTable BankChargesDT;
        private DataTable Currency0DecimalDT;
        private DataTable Currency3DecimalDT;
        #endregion

        #region Properties
        /// <summary>
        /// Property for Max No Length
        /// </summary>
        public int PMaxNoLength
        {
            get { return MAX_NO_LEN; }
        }

        /// <summary>
        /// Property for Max Name Length
        /// </summary>
        public int PMaxNameLength
        {
            get { return MAX_NAME_LEN; }
        }

        /// <summary>
        /// Property for Max Intermediary Length
        /// </summary>
        public int PMaxIntermediaryLength
        {
            get { return MAX_INTERMEDIARY_LEN; }
        }

        /// <summary>
        /// Property for Max Beneficiary Length
        /// </summary>
        public int PMaxBeneficiaryLength
        {
            get { return MAX_BENEFICIARY_LEN; }
        }

        /// <summary>
        /// Property for Max Beneficiary Message Length
        /// </summary>
        public int PMaxBeneficiaryMsgLength
        {
            get { return MAX_BENEFICIARY_MSG_LEN; }
        }

        /// <summary>
        /// Property for Max Beneficiary Info Length
        /// </summary>
        public int PMaxBeneficiaryInfoLength
        {
            get { return MAX_BENEFICIARY_INFO_LEN; }
        }

        /// <summary>
        /// Property for Max Beneficiary Customer Account Template Count
        /// </summary>
        public int PMaxBeneficiaryCustCnt
        {
            get { return MAX_BENE_CUST_TEMPLATE_CNT; }
        }

        /// <summary>
        /// Property for Max Beneficiary Bank Account Template Count
        /// </summary>
        public int PMaxBeneficiaryBankCnt
        {
            get { return MAX_BENE_BANK_TEMPLATE_CNT; }
        }

        /// <summary>
        /// Property for Max Transaction Template Count
        /// </summary>
        public int PMaxTemplateCnt
        {
            get { return MAX_TEMPLATE_CNT; }
        }

        /// <summary>
        /// Property for Max Settlement Template Count
        /// </summary>
        public int PMaxSettlementCnt
        {
            get { return MAX_SETT_TEMPLATE_CNT; }
        }

        /// <summary>
        /// Property for Max Saved Template Count
        /// </summary>
        public int PMaxSavedTemplateCnt
        {
            get { return MAX_SAVED_TEMPLATE_CNT; }
        }

        /// <summary>
        /// Property for Max Currency Template Count
        /// </summary>
        public int PMaxCurrencyCnt
        {
            get { return MAX_CURR_TEMPLATE_CNT; }
        }


        /// <summary>
        /// Property for Currency Data Table
        /// </summary>
        public DataTable PCurrencyDT
        {
            // Returns the DataSet's table named "CurrencyMaster", which is the same object as
            // CurrencyDT, so rows added by PopuplateCurrencyRow are visible through it at once.
            get { return GCMSMTMasterDS.Tables["CurrencyMaster"]; }
        }

        /// <summary>
        /// Property for Settlement Data Table
        /// </summary>
        public DataTable PSettlementDT
        {
            get { return GCMSMTMasterDS.Tables["SettlementMaster"]; }
        }

        /// <summary>
        /// Property for Beneficiary Customer Data Table
        /// </summary>
        public DataTable PBeneficiaryCustDT
        {
            get { return GCMSMTMasterDS.Tables["BeneficiaryCustMaster"]; }
        }

        /// <summary>
        /// Property for Beneficiary Bank Data Table
        /// </summary>
        public DataTable PBeneficiaryBankDT
        {
            get { return GCMSMTMasterDS.Tables["BeneficiaryBankMaster"]; }
        }

        /// <summary>
        /// Property for Transaction Template Data Table
        /// </summary>
        public DataTable PTransactionTemplateDT
        {
            get { return GCMSMTMasterDS.Tables["TransactionTemplateMaster"]; }
        }

        /// <summary>
        /// Property for Template ID Column
        /// </summary>
        public DataColumn PTemplateID
        {
            // Exposes a single column object, for example as a display or value member, rather
            // than a copy of the data; it returns null if the column name and the constructor's
            // list drift apart.
            get { return GCMSMTMasterDS.Tables["TransactionTemplateMaster"].Columns["TemplateID"]; }
        }

        /// <summary>
        /// Property for Beneficiary Bank And Branch Name Column
        /// </summary>
        public DataColumn PBeneBankAndBranchName
        {
            get { return GCMSMTMasterDS.Tables["BeneficiaryBankMaster"].Columns["BankAndBranchName"]; }
        }

        /// <summary>
        /// Property for Beneficiary Account No And Name Column
        /// </summary>
        public DataColumn PBeneAccountNoAndNames
        {
            get { return GCMSMTMasterDS.Tables["BeneficiaryCustMaster"].Columns["AccountNoAndName"]; }
        }

        /// <summary>
        /// Property for the Settlement account number and name column; GetSettlementRow can search
        /// this same column when called with "AccountNoAndName".
        /// </summary>
        public DataColumn PSettlementAccAndName
        {
            get { return GCMSMTMasterDS.Tables["SettlementMaster"].Columns["AccountNoAndName"]; }
        }


        /// <summary>
        /// Property for Bank Charges
        /// </summary>
        public DataTable PBankChargesDT
        {
            get { return GCMSMTMasterDS.Tables["BankCharges"]; }
        }

        /// <summary>
        /// Property for Exchange Method
        /// </summary>
        public DataTable PExchangeMethodDT
        {
            // Unlike the master tables, this table and the sector table are not part of the
            // DataSet, so name-based lookups on the DataSet do not reach them.
            get { return ExchangeMethodDT; }
        }

        /// <summary>
        /// Property for Sector Selection
        /// </summary>
        public DataTable PSectorSelectionDT
        {
            get { return SectorSelectionDT; }
        }
        #endregion

        #region UDT declaration

        /// <summary>
        /// Created when the instance is created, before the constructor body runs, so the
        /// constructor can add its column and rows straight away.
        /// </summary>
        private DataTable SectorSelectionDT = new System.Data.DataTable();
        private DataTable ExchangeMethodDT = new System.Data.DataTable();


        #endregion

        #region Constructor
        /// <summary>
        /// ChargesType picks the bank charge option list: "0" gives three rows and any other value,
        /// null included, gives four. The constructor also fixes the column order that every
        /// Populate method relies on.
        /// </summary>
        public GCMSMTMaster(string ChargesType)
        {
            GCMSMTMasterDS = new System.Data.DataSet("GCMSMTMaster");
            CurrencyDT = new System.Data.DataTable("CurrencyMaster");
            SettlementDT = new System.Data.DataTable("SettlementMaster");
            BeneficiaryCustDT = new System.Data.DataTable("BeneficiaryCustMaster");
            BeneficiaryBankDT = new System.Data.DataTable("BeneficiaryBankMaster");
            TransactionTemplateDT = new System.Data.DataTable("TransactionTemplateMaster");
            BankChargesDT = new System.Data.DataTable("BankCharges");

            // Adding the tables to the DataSet is what makes the name lookups in the properties
            // and Get methods find them; each table can belong to only one DataSet.
            GCMSMTMasterDS.Tables.Add(CurrencyDT);
            GCMSMTMasterDS.Tables.Add(SettlementDT);
            GCMSMTMasterDS.Tables.Add(BeneficiaryCustDT);
            GCMSMTMasterDS.Tables.Add(BeneficiaryBankDT);
            GCMSMTMasterDS.Tables.Add(TransactionTemplateDT);
            GCMSMTMasterDS.Tables.Add(BankChargesDT);

            // Every column is typed string, so Populate can assign trimmed text into any position
            // without conversion.
            CurrencyDT.Columns.Add("CurrencyCode", System.Type.GetType("System.String"));


            // Column order is the field order of a settlement line: field 0 goes to
            // AccountNoAndName, field 1 to AccountNo, and so on up to field 11 in BankAddress2.
            SettlementDT.Columns.Add("AccountNoAndName", System.Type.GetType("System.String"));
            SettlementDT.Columns.Add("AccountNo", System.Type.GetType("System.String"));
            SettlementDT.Columns.Add("AccountName1", System.Type.GetType("System.String"));
            SettlementDT.Columns.Add("AccountName2", System.Type.GetType("System.String"));
            SettlementDT.Columns.Add("AccountName3", System.Type.GetType("System.String"));
            SettlementDT.Columns.Add("AccountName4", System.Type.GetType("System.String"));
            SettlementDT.Columns.Add("CurrencyCode", System.Type.GetType("System.String"));
            SettlementDT.Columns.Add("BankCode", System.Type.GetType("System.String"));
            SettlementDT.Columns.Add("Bank", System.Type.GetType("System.String"));
            SettlementDT.Columns.Add("Branch", System.Type.GetType("System.String"));
            SettlementDT.Columns.Add("BankAddress1", System.Type.GetType("System.String"));
            SettlementDT.Columns.Add("BankAddress2", System.Type.GetType("System.String"));

            // Eleven columns in line order; a beneficiary customer line with any other field count
            // is rejected before any column is filled.
            BeneficiaryCustDT.Columns.Add("AccountNoAndName", System.Type.GetType("System.String"));
            BeneficiaryCustDT.Columns.Add("AccountNo", System.Type.GetType("System.String"));
            BeneficiaryCustDT.Columns.Add("AccountName1", System.Type.GetType("System.String"));
            BeneficiaryCustDT.Columns.Add("AccountName2", System.Type.GetType("System.String"));
            BeneficiaryCustDT.Columns.Add("AccountName3", System.Type.GetType("System.String"));
            BeneficiaryCustDT.Columns.Add("AccountName4", System.Type.GetType("System.String"));
            BeneficiaryCustDT.Columns.Add("BankName", System.Type.GetType("System.String"));
            BeneficiaryCustDT.Columns.Add("BranchName", System.Type.GetType("System.String"));
            BeneficiaryCustDT.Columns.Add("BankAddressLine1", System.Type.GetType("System.String"));
            BeneficiaryCustDT.Columns.Add("BankAddressLine2", System.Type.GetType("System.String"));
            BeneficiaryCustDT.Columns.Add("BankMasterCode", System.Type.GetType("System.String"));

            // Eight columns in line order; BankMasterCode sits at index 5, which is the position
            // PopuplateBeneficiaryBankRow checks for digits only.
            BeneficiaryBankDT.Columns.Add("BankAndBranchName", System.Type.GetType("System.String"));
            BeneficiaryBankDT.Columns.Add("BankName", System.Type.GetType("System.String"));
            BeneficiaryBankDT.Columns.Add("BranchName", System.Type.GetType("System.String"));
            BeneficiaryBankDT.Columns.Add("BankAddress1", System.Type.GetType("System.String"));
            BeneficiaryBankDT.Columns.Add("BankAddress2", System.Type.GetType("System.String"));
            BeneficiaryBankDT.Columns.Add("BankMasterCode", System.Type.GetType("System.String"));
            BeneficiaryBankDT.Columns.Add("SwiftBIC", System.Type.GetType("System.String"));
            BeneficiaryBankDT.Columns.Add("NCC", System.Type.GetType("System.String"));

            // Forty-seven columns in template line order; inserting, removing or moving a column
            // here shifts every later field into the wrong column.
            TransactionTemplateDT.Columns.Add("TemplateID", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("SettlementAccNo", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("SettlementAccName1", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("SettlementAccName2", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("SettlementAccName3", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("SettlementAccName4", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("CustomerRef", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("SectorSelection", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("Currency", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("RemitAmount", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("ExchangeMethod", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("ContractNo", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("IntermediaryBank", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("IntermediaryBranch", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("IntermediaryBankAddress1", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("IntermediaryBankAddress2", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("IntermediaryBankMasterCode", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("IntermediaryBankOption", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("IntermediaryBankSWIFTBIC", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("IntermediaryBankNCC", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryBank", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryBranch", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryBankAddress1", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryBankAddress2", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryBankMasterCode", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryBankOption", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryBankSWIFTBIC", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryBankNCC", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryAccNo", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryName1", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryName2", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryName3", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryName4", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryMsg1", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryMsg2", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryMsg3", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryMsg4", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryRemitPurpose", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryRemitInfo1", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryRemitInfo2", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BeneficiaryRemitInfo3", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("BankCharges", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("ChargesAcc", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("ChargesAccName1", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("ChargesAccName2", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("ChargesAccName3", System.Type.GetType("System.String"));
            TransactionTemplateDT.Columns.Add("ChargesAccName4", System.Type.GetType("System.String"));

            // The first row is always blank so that a bound list can show an empty choice, and
            // GetBankChargesDTRow with an empty or all-space key returns that blank row.
            BankChargesDT.Columns.Add("BankChargesDesc", System.Type.GetType("System.String"));
            BankChargesDT.Columns.Add("BankChargesCode", System.Type.GetType("System.String"));
            // Rows are set by index right after each Add, so each SetField must follow its own
            // Add; reordering them would write into the wrong row or a missing one.
            BankChargesDT.Rows.Add(BankChargesDT.NewRow());
            BankChargesDT.Rows[0].SetField<string>("BankChargesDesc", "");
            BankChargesDT.Rows[0].SetField<string>("BankChargesCode", "");

            // The comparison is an exact string match: "0" yields blank, OUR and SHA in rows 0 to
            // 2, while "1", "" or " 0" take the other branch.
            if (ChargesType == "0")
            {
                BankChargesDT.Rows.Add(BankChargesDT.NewRow());
                BankChargesDT.Rows[1].SetField<string>("BankChargesDesc", "Applicant(OUR)");
                BankChargesDT.Rows[1].SetField<string>("BankChargesCode", "OUR");
                BankChargesDT.Rows.Add(BankChargesDT.NewRow());
                BankChargesDT.Rows[2].SetField<string>("BankChargesDesc", "Share(SHA)");
                BankChargesDT.Rows[2].SetField<string>("BankChargesCode", "SHA");
            }
            else
            {
                // This branch puts BEN before OUR and SHA, giving rows 0 to 3: blank, BEN, OUR,
                // SHA.
                BankChargesDT.Rows.Add(BankChargesDT.NewRow());
                BankChargesDT.Rows[1].SetField<string>("BankChargesDesc", "Beneficiary(BEN)");
                BankChargesDT.Rows[1].SetField<string>("BankChargesCode", "BEN");
                BankChargesDT.Rows.Add(BankChargesDT.NewRow());
                BankChargesDT.Rows[2].SetField<string>("BankChargesDesc", "Applicant(OUR)");
                BankChargesDT.Rows[2].SetField<string>("BankChargesCode", "OUR");
                BankChargesDT.Rows.Add(BankChargesDT.NewRow());
                BankChargesDT.Rows[3].SetField<string>("BankChargesDesc", "Share(SHA)");
                BankChargesDT.Rows[3].SetField<string>("BankChargesCode", "SHA");
            }

            // Columns.Add with only a name creates a string column; row 0 is left blank so a bound
            // list starts with an empty choice, followed by three fixed sector names.
            SectorSelectionDT.Columns.Add("SectorSelection");
            SectorSelectionDT.Rows.Add(SectorSelectionDT.NewRow());
            SectorSelectionDT.Rows[0].SetField<string>("SectorSelection", "");
            SectorSelectionDT.Rows.Add(SectorSelectionDT.NewRow());
            SectorSelectionDT.Rows[1].SetField<string>("SectorSelection", "Book Transfer");
            SectorSelectionDT.Rows.Add(SectorSelectionDT.NewRow());
            SectorSelectionDT.Rows[2].SetField<string>("SectorSelection", "Domestic");
            SectorSelectionDT.Rows.Add(SectorSelectionDT.NewRow());
            SectorSelectionDT.Rows[3].SetField<string>("SectorSelection", "International");

            // Same pattern as the sector list: a blank row 0, then two fixed choices, "Spot" and
            // "Cont".
            ExchangeMethodDT.Columns.Add("ExchangeMethod");
            ExchangeMethodDT.Rows.Add(ExchangeMethodDT.NewRow());
            ExchangeMethodDT.Rows[0].SetField<string>("ExchangeMethod", "");
            ExchangeMethodDT.Rows.Add(ExchangeMethodDT.NewRow());
            ExchangeMethodDT.Rows[1].SetField<string>("ExchangeMethod", "Spot");
            ExchangeMethodDT.Rows.Add(ExchangeMethodDT.NewRow());
            ExchangeMethodDT.Rows[2].SetField<string>("ExchangeMethod", "Cont");

        }
        #endregion

        #region Populate Rows
        /// <summary>
        /// Adds one currency row. When boolPopulateOnce is true the whole line becomes the code as
        /// it is, with no split, trim or count check; otherwise the line is split and must give
        /// exactly one field.
        /// </summary>
        public void PopuplateCurrencyRow(string currencyLine, ResourceManager msgReader, bool boolPopulateOnce)
        {
            try
            {
                DataRow theDR = CurrencyDT.NewRow();

                // This path keeps commas, quotes and spaces as part of the code, so "USD, EUR"
                // would be stored as one value.
                if (boolPopulateOnce)
                {
                    theDR.SetField<string>("CurrencyCode", currencyLine);
                    CurrencyDT.Rows.Add(theDR);
                }
                else
                {
                    // Called with a comma delimiter, a double-quote character and false; if the
                    // result is null the line is skipped without a row or an error.
                    string[] lineValue = HelperModule.Split(currencyLine, ",", "\"", false);

                    if (lineValue != null)
                    {
                        // Exactly one field is required; if the split gives two fields, the
                        // message under the resource key is thrown before anything is added to the
                        // table.
                        if (lineValue.Length != PMaxCurrencyCnt)
                            throw new MyException.MagicException(msgReader.GetString("E04000130"));


                        // An empty or null-like line adds no row here; an empty line only gets
                        // this far if the split also gave exactly one field.
                        if (!HelperModule.IsNothingOrEmptyString(currencyLine))
                        {
                            if (lineValue.Length != 0)
                            {
                                theDR.SetField<string>("CurrencyCode", lineValue[0]);
                                CurrencyDT.Rows.Add(theDR);
                            }
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                // This catch also receives the MagicException thrown above and wraps it again with
                // the same message, so callers see one exception type either way.
                throw new MyException.MagicException(excp.Message);
            }
        }

        /// <summary>
        /// Adds one settlement row after checking that the line splits into exactly twelve fields;
        /// each field is trimmed and stored by position, and a null field becomes an empty string.
        /// </summary>
        public void PopuplateSettlementRow(string settlementLine, ResourceManager msgReader)
        {
            DataRow theDR;
            string[] lineValue;

            try
            {
                theDR = SettlementDT.NewRow();
                lineValue = HelperModule.Split(settlementLine, ",", "\"", false);

                if (lineValue != null)
                {
                    // The count is checked before any cell is written, so a short or long line
                    // leaves the table unchanged.
                    if (lineValue.Length != PMaxSettlementCnt)
                        throw new MyException.MagicException(msgReader.GetString("E04000100"));

                    // Position i maps to column i, so the field order in the line must match the
                    // column order set in the constructor.
                    for (int i = 0; i <= lineValue.Length - 1; i++)
                    {
                        if (lineValue[i] != null)
                            theDR[i] = lineValue[i].Trim();
                        else
                            theDR[i] = "";
                    }

                    // The row is added only after all fields are set; an exception earlier leaves
                    // the detached row unused and the table unchanged.
                    SettlementDT.Rows.Add(theDR);
                }
            }
            catch (MyException.MagicException excp)
            {
                // Rewraps the validation error with its message only; the resource text chosen
                // above is kept and the stack trace is not.
                throw new MyException.MagicException(excp.Message);
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }

        /// <summary>
        /// Adds one beneficiary bank row: the line must split into exactly eight fields, and the
        /// sixth field, BankMasterCode, must be empty or contain only digits.
        /// </summary>
        public void PopuplateBeneficiaryBankRow(string beneficiaryBankLine, ResourceManager msgReader)
        {
            DataRow theDR;
            string[] lineValue;
            int i;
            // The pattern "^[0-9]*$" matches digits only and also matches an empty string; for
            // example "012345" passes while "01-23" or "12A" is rejected.
            Regex myRegex = new Regex("^[0-9]*$");

            try
            {
                theDR = BeneficiaryBankDT.NewRow();
                lineValue = HelperModule.Split(beneficiaryBankLine, ",", "\"", false);

                if (lineValue != null)
                {
                    if (lineValue.Length != PMaxBeneficiaryBankCnt)
                        throw new MyException.MagicException(msgReader.GetString("E04000160"));

                    for (i = 0; i <= lineValue.Length - 1; i++)
                    {
                        if (lineValue[i] != null)
                            theDR[i] = lineValue[i].Trim();
                        else
                            theDR[i] = "";
                    }
                    // This check runs after the fields are trimmed and before the row is added; an
                    // empty code skips the regex, and a non-digit code throws the same message as
                    // a wrong field count.
                    if (!HelperModule.IsNothingOrEmptyString(theDR[5].ToString()) && !myRegex.IsMatch(theDR[5].ToString()))
                        throw new MyException.MagicException(msgReader.GetString("E04000160"));

                    BeneficiaryBankDT.Rows.Add(theDR);
                }
            }
            catch (MyException.MagicException excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }

        /// <summary>
        /// Adds one beneficiary customer row; the line must split into exactly eleven fields, which
        /// are trimmed into columns 0 to 10 in order.
        /// </summary>
        public void PopuplateBeneficiaryCustRow(string beneficiaryCustLine, ResourceManager msgReader)
        {
            DataRow theDR;
            string[] lineValue;

            try
            {
                theDR = BeneficiaryCustDT.NewRow();
                lineValue = HelperModule.Split(beneficiaryCustLine, ",", "\"", false);

                if (lineValue != null)
                {
                    // The customer table has no content check beyond the field count; any text is
                    // accepted in every column.
                    if (lineValue.Length != PMaxBeneficiaryCustCnt)
                        throw new MyException.MagicException(msgReader.GetString("E04000180"));

                    for (int i = 0; i <= lineValue.Length - 1; i++)
                    {
                        if (lineValue[i] != null)
                            theDR[i] = lineValue[i].Trim();
                        else
                            theDR[i] = "";
                    }

                    BeneficiaryCustDT.Rows.Add(theDR);
                }
            }
            catch (MyException.MagicException excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }

        /// <summary>
        /// Adds one transaction template row; the line must split into exactly forty-seven fields,
        /// which fill every template column in declaration order.
        /// </summary>
        public void PopuplateTemplateRow(string templateLine, ResourceManager msgReader)
        {
            DataRow theDR;
            string[] lineValue;

            try
            {
                theDR = TransactionTemplateDT.NewRow();
                lineValue = HelperModule.Split(templateLine, ",", "\"", false);

                if (lineValue != null)
                {
                    // A template line with forty-six or forty-eight fields is rejected in full; no
                    // partial row is stored.
                    if (lineValue.Length != PMaxTemplateCnt)
                        throw new MyException.MagicException(msgReader.GetString("E04000080"));

                    for (int i = 0; i <= lineValue.Length - 1; i++)
                    {
                        if (lineValue[i] != null)
                            theDR[i] = lineValue[i].Trim();
                        else
                            theDR[i] = "";
                    }

                    TransactionTemplateDT.Rows.Add(theDR);
                }
            }
            catch (MyException.MagicException excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }
        #endregion

        #region Get Methods
        /// <summary>
        /// Find the corresponding settlement account name 1
        /// with the specified settlement account no.
        /// </summary>
        public string GetSettlementAccName1(string settlementAccNo)
        {
            // Returns an empty string when the number is null or no row matches, so callers cannot
            // tell "no match" from a match whose name is blank.
            string temp = "";
            try
            {
                if (settlementAccNo != null)
                {
                    // The loop does not stop at the first match, so if two rows share an account
                    // number the last one's AccountName1 is returned.
                    foreach (DataRow SettlementDR in GCMSMTMasterDS.Tables["SettlementMaster"].Rows)
                    {
                        // Both sides are trimmed, so " 123 " matches "123"; the comparison is
                        // case-sensitive and ordinal.
                        if (SettlementDR["AccountNo"].ToString().Trim() == settlementAccNo.Trim())
                            temp = SettlementDR["AccountName1"].ToString().Trim();
                    }
                }
                return temp;
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }


        /// <summary>
        /// Returns the first settlement row whose chosen column equals the trimmed key. Only the
        /// column names "AccountNo" and "AccountNoAndName" are searched; any other name, or a null
        /// key, returns null.
        /// </summary>
        public DataRow GetSettlementRow(string settlementAcc, string colName)
        {
            DataRow temp = null;
            try
            {
                if (settlementAcc != null)
                {
                    foreach (DataRow SettlementDR in GCMSMTMasterDS.Tables["SettlementMaster"].Rows)
                    {
                        // The branches for the two names run the same comparison; the name check
                        // is what limits the search to these two columns.
                        if (colName == "AccountNo")
                        {
                            if (SettlementDR[colName].ToString().Trim() == settlementAcc.Trim())
                            {
                                temp = SettlementDR;
                                break;
                            }
                        }
                        else if (colName == "AccountNoAndName")
                        {
                            if (SettlementDR[colName].ToString().Trim() == settlementAcc.Trim())
                            {
                                temp = SettlementDR;
                                break;
                            }
                        }                        
                    }
                }

                return temp;
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }

        /// <summary>
        /// Returns the first customer row whose trimmed AccountNoAndName equals the trimmed key, or
        /// null when the key is null or nothing matches.
        /// </summary>
        public DataRow GetBeneficiaryCustRow(string beneficiaryAccNoAndName)
        {
            DataRow temp = null;
            try
            {
                if (beneficiaryAccNoAndName != null)
                {
                    foreach (DataRow BeneficiaryCustDR in GCMSMTMasterDS.Tables["BeneficiaryCustMaster"].Rows)
                    {
                        // The indexer returns DBNull rather than null for an unset cell, and
                        // DBNull converts to an empty string, so such rows only match an all-space
                        // key.
                        if (BeneficiaryCustDR["AccountNoAndName"] != null)
                            if (BeneficiaryCustDR["AccountNoAndName"].ToString()?.Trim() == beneficiaryAccNoAndName.Trim())
                            {
                                temp = BeneficiaryCustDR;
                                break;
                            }
                    }
                }
                return temp;
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }

        /// <summary>
        /// Same first-match scan as the customer lookup, against BankAndBranchName in the
        /// beneficiary bank table; a null key skips the scan and returns null.
        /// </summary>
        public DataRow GetBeneficiaryBankRow(string beneficiaryBankAndBranch)
        {
            DataRow temp = null;
            try
            {
                if (beneficiaryBankAndBranch != null)
                {
                    foreach (DataRow BeneficiaryBankDR in GCMSMTMasterDS.Tables["BeneficiaryBankMaster"].Rows)
                    {
                        if (BeneficiaryBankDR["BankAndBranchName"] != null)
                            if (BeneficiaryBankDR["BankAndBranchName"].ToString()?.Trim() == beneficiaryBankAndBranch.Trim())
                            {
                                temp = BeneficiaryBankDR;
                                break;
                            }
                    }
                }
                return temp;
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }

        /// <summary>
        /// Returns the first template whose trimmed TemplateID equals the trimmed key; with
        /// duplicate IDs the later rows are never returned.
        /// </summary>
        public DataRow GetTemplateRow(string templateID)
        {
            DataRow temp = null;
            try
            {
                if (templateID != null)
                {
                    foreach (DataRow TemplateDR in GCMSMTMasterDS.Tables["TransactionTemplateMaster"].Rows)
                    {
                        if (TemplateDR["TemplateID"] != null)
                            if (TemplateDR["TemplateID"].ToString()?.Trim() == templateID.Trim())
                            {
                                temp = TemplateDR;
                                break;
                            }
                    }
                }
                return temp;
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }

        /// <summary>
        /// Both names must be non-null or the method returns null without scanning; a row matches
        /// only when its bank name and branch name both equal the trimmed inputs.
        /// </summary>
        public DataRow GetBankAndBranchRow(string strBankName, string strBranchName)
        {
            DataRow temp = null;
            try
            {
                if (strBankName != null && strBranchName != null)
                {
                    foreach (DataRow BeneficiaryBankDR in GCMSMTMasterDS.Tables["BeneficiaryBankMaster"].Rows)
                    {
                        // Both conditions must hold, so a row with the right bank and a different
                        // branch is passed over.
                        if ((BeneficiaryBankDR["BankName"] != null && BeneficiaryBankDR["BankName"].ToString()?.Trim() == strBankName.Trim())
                            && (BeneficiaryBankDR["BranchName"] != null && BeneficiaryBankDR["BranchName"].ToString()?.Trim() == strBranchName.Trim()))
                        {
                            temp = BeneficiaryBankDR;
                            break;
                        }
                    }
                }

                return temp;
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }

        /// <summary>
        /// Matches a customer row on AccountNo together with AccountName1 only; the other three
        /// name lines are ignored, so two rows that differ only in those lines look the same here.
        /// </summary>
        public DataRow GetAccNoAndNameRow(string strAccNo, string strAccName)
        {
            DataRow temp = null;
            try
            {
                if (strAccNo != null && strAccName != null)
                {
                    foreach (DataRow BeneficiaryCustDR in GCMSMTMasterDS.Tables["BeneficiaryCustMaster"].Rows)
                    {
                        // Both trimmed comparisons must succeed; for example account "001" and
                        // name "ABC" match a row holding " 001" and "ABC ", but not one holding
                        // "001" and "ABC LTD".
                        if ((BeneficiaryCustDR["AccountNo"] != null && BeneficiaryCustDR["AccountNo"].ToString()?.Trim() == strAccNo.Trim())
                           && (BeneficiaryCustDR["AccountName1"] != null && BeneficiaryCustDR["AccountName1"].ToString()?.Trim() == strAccName.Trim()))

                        {
                            temp = BeneficiaryCustDR;
                            break;
                        }
                    }
                }

                return temp;
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }

        /// <summary>
        /// Find the corresponding bank charge in the specified string strBankCharges.
        /// </summary>
        public DataRow GetBankChargesDTRow(string strBankCharges)
        {
            DataRow temp = null;
            try
            {
                // A null code returns null, while an empty code finds the blank row 0 the
                // constructor always adds.
                if (strBankCharges != null)
                {
                    // Codes are compared with case kept, so "our" does not find the row holding
                    // "OUR".
                    foreach (DataRow BankChargesDTDR in GCMSMTMasterDS.Tables["BankCharges"].Rows)
                    {
                        if (BankChargesDTDR["BankChargesCode"] != null)
                            if (BankChargesDTDR["BankChargesCode"].ToString()?.Trim() == strBankCharges.Trim())
                            {
                                temp = BankChargesDTDR;
                                break;
                            }
                    }
                }

                return temp;
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }

        /// <summary>
        /// To retrieve string from line file where 35 char per line
        /// </summary>
        public string GetDetailLine(string detailLine, short type)
        {
            // Cuts one fixed-width slice of MAX_NAME_LEN (35) characters from detailLine: type 1
            // starts at 0, 2 at 35, 3 at 70 and 4 at 105. Any other type returns an empty string.
            string temp = "";
            try
            {
                // A line shorter than the end of the slice makes Substring throw, which is
                // rethrown as MagicException; for example type 3 needs 105 characters, so a
                // 100-character line fails. A null line also throws.
                if (type == 1)
                    temp = detailLine.Substring(0, MAX_NAME_LEN);
                else if (type == 2)
                    temp = detailLine.Substring((MAX_NAME_LEN * (type - 1)), MAX_NAME_LEN);
                else if (type == 3)
                    temp = detailLine.Substring((MAX_NAME_LEN * (type - 1)), MAX_NAME_LEN);
                else if (type == 4)
                    temp = detailLine.Substring((MAX_NAME_LEN * (type - 1)), MAX_NAME_LEN);

                // Slices are not trimmed, so trailing padding inside the 35 characters is kept in
                // the result.
                return temp;
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }


        /// <summary>
        /// Find the index of the first item of the specified combo box cmbxValues
        /// that contains the specified string strKey.
        /// </summary>
        public int GetSelectedIndexInArray(string strKey, ComboBox cmbxValues)
        {
            // Starts at 0, so "no item contains the key" and "the first item contains it" both
            // return 0.
            int temp = 0;
            try
            {
                // An empty combo box skips the loop and returns 0; a null combo box or a null key
                // throws and is rethrown as MagicException.
                for (int i = 0; i <= (cmbxValues.Items.Count - 1); i++)
                {
                    // Contains is a case-sensitive substring test on each item's text, so the key
                    // "OUR" selects the first item whose text holds "OUR" anywhere, and an empty
                    // or all-space key matches item 0.
                    if (cmbxValues.Items[i].ToString().Contains(strKey.Trim()))
                    {
                        temp = i;
                        break;
                    }
                }

                // The loop breaks at the first hit, so later items holding the same key are never
                // chosen.
                return temp;
            }
            catch (Exception excp)
            {
                throw new MyException.MagicException(excp.Message);
            }
        }

        #endregion
    }
}
