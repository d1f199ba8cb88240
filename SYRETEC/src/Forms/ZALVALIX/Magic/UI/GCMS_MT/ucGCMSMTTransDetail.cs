/*
 * Edits one remittance transaction detail object that is bound through
 * GCMSMTTransactionDetailBindingSource, with every drop-down list drawn from tables of a
 * GCMSMTMaster. SettingBinding has to run first: it stores the master, which every selection
 * handler uses for row lookups, and points each list binding source at its table. The container
 * then calls PopulateTransactionDetailNew or PopulateTransactionDetailEdit to bind a record. After
 * that, committed combo selections copy matching master or template row values into the bound
 * object. The A, C and D radio buttons clear the bank fields and switch which bank inputs can be
 * edited. OK and Back check the object, commit, cancel or remove it, and return to the list on
 * ContainerForm; rule errors appear per control through TransDetailError and as a combined
 * message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.GCMS_MT;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT
{
    public partial class ucGCMSMTTransDetail : SYRETEC.ZALVALIX.MAGIC.UI.GCMS_MT.ucGCMSMTBase
    {
        /// <summary>
        /// Master data set by SettingBinding; each SelectionChangeCommitted handler and the
        /// template handler read lookup rows from it.
        /// </summary>
        private GCMSMTMaster objMaster;
        /// <summary>
        /// Used only by Control_KeyPress to fetch the text for the rejected-character message.
        /// </summary>
        private ResourceManager msgReader;

        /// <summary>
        /// Attached to Load in the constructor, so it runs once the control is first shown.
        /// </summary>
        private void ucGCMSMTTransDetail_Load(object sender, EventArgs e)
        {
            // Message texts are read from this resource set inside the assembly that holds
            // ZALVALIXExceptionManager. msgReader stays null until Load has run.
            msgReader = new ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);
        }

        /// <summary>
        /// Commits the bound record and returns to the list if the object's own rules pass;
        /// otherwise it stays on this screen and shows the errors.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Current is whichever object the last Populate call, or btnBack_Click, bound to
                // the detail binding source.
                GCMSMTTransactionDetail objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                // IsValid on the next line is read only after Validate has run on the values the
                // bound controls have pushed into the object.
                objTransDet.Validate();
                if (objTransDet.IsValid)
                {
                    // Only a record being added, marked by PRecordState "ENTRY", takes a new
                    // sequence; an edited record keeps its Sequenc.
                    if (ContainerForm.PRecordState == "ENTRY")
                    {
                        // Sequenc takes a string, so the list control's master index is converted
                        // with ToString.
                        objTransDet.Sequenc = ContainerForm.UcGCMSMTTransList1.PGetListMasterIndex.ToString();
                    }
                    // ApplyEdit commits the edit level that PopulateTransactionDetailEdit opened
                    // with BeginEdit, so a later CancelEdit cannot roll these values back.
                    objTransDet.ApplyEdit();
                    // Switches the container back to the transaction list, passing "Detail" as the
                    // screen being left.
                    ContainerForm.ShowTransactionList("Detail");
                    // Marks the list control's collection as changed once the record is committed.
                    ContainerForm.UcGCMSMTTransList1.PColDirty = true;
                }
                else
                {
                    // Refreshes the error icon beside every bound control first;
                    // DisplayDetailError then shows all rule messages together.
                    ValidateAllControl(this);
                    DisplayDetailError(ref objTransDet);
                }
            }
            catch (Exception ex)
            {
                // Any failure from validation, the commit or the container is shown in a message
                // box, and the screen stays as it is.
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Leaves the detail screen. If the record changed, it asks whether to save: Yes behaves
        /// like OK, No discards, and Cancel leaves everything as it is.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            GCMSMTTransactionDetail objTransDet;
            // Starts as None, so a result other than Yes or No falls through both branches below
            // and nothing happens.
            DialogResult result = DialogResult.None;
            try
            {
                objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                // With nothing bound, the button does nothing.
                if (objTransDet != null)
                {
                    objTransDet.Validate();
                    // Both Populate methods call UnmarkDirty, so only changes made after the
                    // record was shown count here.
                    if (objTransDet.IsDirty)
                    {
                        // Button3 is Cancel, so pressing Enter on this prompt neither saves nor
                        // discards.
                        result = MessageBox.Show("Data has been changed. Do you want to save the data?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                        if (result == DialogResult.Yes)
                        {
                            // An invalid record is not saved. The screen stays open with its
                            // errors, as it does on OK.
                            if (objTransDet.IsValid)
                            {
                                // A new record takes its sequence here as it does on OK.
                                if (ContainerForm.PRecordState == "ENTRY")
                                {
                                    objTransDet.Sequenc = ContainerForm.UcGCMSMTTransList1.PGetListMasterIndex.ToString();
                                }
                                objTransDet.ApplyEdit();
                                ContainerForm.ShowTransactionList("Detail");
                                ContainerForm.UcGCMSMTTransList1.PColDirty = true;
                            }
                            else
                            {
                                ValidateAllControl(this);
                                DisplayDetailError(ref objTransDet);
                            }
                        }
                        else if (result == DialogResult.No)
                        {
                            // A discarded new record is taken out of the list's collection.
                            // RemoveCurrent relies on the list's current item being the record
                            // shown here.
                            if (ContainerForm.PRecordState == "ENTRY")
                            {
                                // Removing it from the collection leaves no half-filled entry in
                                // the list.
                                ContainerForm.UcGCMSMTTransList1.GCMSMTTransactionDetailCollectionBindingSource.RemoveCurrent();
                            }
                            else
                            {
                                // CancelEdit returns an edited record to the values captured by
                                // BeginEdit in PopulateTransactionDetailEdit.
                                objTransDet.CancelEdit();
                                objTransDet.Validate();
                                // Binding a fresh empty object detaches the screen from the
                                // restored record, so later control events cannot write into it.
                                GCMSMTTransactionDetailBindingSource.DataSource = new GCMSMTTransactionDetail();
                            }
                            ContainerForm.ShowTransactionList("Detail");
                            // Clears the error icons so they do not carry over to the next record
                            // shown.
                            TransDetailError.Clear();
                        }
                    }
                    else
                    {
                        // An unchanged new record is also removed, so opening Entry and backing
                        // out adds nothing to the list.
                        if (ContainerForm.PRecordState == "ENTRY")
                        {
                            ContainerForm.UcGCMSMTTransList1.GCMSMTTransactionDetailCollectionBindingSource.RemoveCurrent();
                        }
                        ContainerForm.ShowTransactionList("Detail");
                        TransDetailError.Clear();
                    }
                }
            }
            catch (MagicException ex)
            {
                // MagicException and other exceptions get the same message box; the screen stays
                // open.
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows an existing record for editing. It is called by the container with the record
        /// taken from the list.
        /// </summary>
        public void PopulateTransactionDetailEdit(ref GCMSMTTransactionDetail objTransDet)
        {
            try
            {
                // Clearing the dirty flag before BeginEdit means IsDirty in btnBack_Click reflects
                // only edits made on this screen.
                objTransDet.UnmarkDirty();
                // Opens the edit level that ApplyEdit commits on OK or Yes, and that CancelEdit
                // rolls back when Back is answered No.
                objTransDet.BeginEdit();
                // This runs before the new object is bound. Setting the radio buttons raises their
                // CheckedChanged handlers, which clear the bank fields of whatever Current is at
                // that moment. Moving this below the DataSource swap would wipe the bank detail of
                // the record being edited. After OK, and after Back unless an edit was discarded,
                // the screen is still bound to the record shown last, so a fresh detail object is
                // bound first and takes those changes instead.
                GCMSMTTransactionDetailBindingSource.DataSource = new GCMSMTTransactionDetail();
                // The radio buttons are set from the record's own option flags. For example,
                // IntermediaryBankOptionC true checks the C button and disables the intermediary
                // bank/branch combo, branch and address boxes, while no A or C flag falls back to
                // D with those inputs enabled.
                DisableBankOptionsFields(objTransDet);
                // Binding is suspended around the source swap, so bound controls do not read or
                // write values while the data source changes. Mono's ResumeBinding does not refill
                // the controls, so ResetBindings does; otherwise the screen would keep showing the
                // earlier record, and leaving a field would write its value into this one.
                GCMSMTTransactionDetailBindingSource.SuspendBinding();
                GCMSMTTransactionDetailBindingSource.DataSource = objTransDet;
                GCMSMTTransactionDetailBindingSource.ResumeBinding();
                GCMSMTTransactionDetailBindingSource.ResetBindings(false);
                // Refreshes the error icons for the values just loaded, so a record saved with
                // rule errors shows them at once.
                ValidateAllControl(this);
            }
            catch (Exception ex)
            {
                // Callers receive a MagicException that carries only the message of whatever
                // failed.
                throw new MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Prepares a new record: sets defaults, binds it, and fills it from the first template
        /// when any template exists.
        /// </summary>
        public void PopulateTransactionDetailNew(ref GCMSMTTransactionDetail objTransDet)
        {
            try
            {
                // An empty TemplateID keeps the record from naming a template until the handler
                // below copies one in.
                objTransDet.TemplateID = string.Empty;
                // Option D is the default for both banks, so the bank/branch inputs start enabled.
                objTransDet.IntermediaryBankOptionD = true;
                objTransDet.BeneficiaryBankOptionD = true;
                // Clearing the dirty flag after the defaults keeps them from counting as user
                // changes in btnBack_Click.
                objTransDet.UnmarkDirty();
                // Unlike the edit path, the record is bound directly, without a placeholder object
                // or a binding suspend.
                GCMSMTTransactionDetailBindingSource.DataSource = objTransDet;
                // The index is moved only when the template list has items. Index 0 on an empty
                // list would throw, and the handler would read a null SelectedValue.
                if (TemplateIDComboBox.Items.Count > 0)
                {
                    // Setting SelectedIndex in code does not raise SelectionChangeCommitted, which
                    // WinForms raises only when the user commits a choice.
                    TemplateIDComboBox.SelectedIndex = 0;
                    // The handler is therefore called directly. It ignores both arguments and
                    // reads the combo's SelectedValue.
                    cmbxTemplateID_SelectionChangeCommitted(TemplateIDComboBox, null);
                }
                // If the template left D checked, assigning true again raises no CheckedChanged.
                // Otherwise the D handler runs on the bound record: it clears that bank's
                // bank/branch, bank, branch and address fields, sets the D flags and enables the
                // inputs.
                IntermediaryBankOptionDRadioButton.Checked = true;
                BeneficiaryBankOptionDRadioButton.Checked = true;
            }
            catch (Exception ex)
            {
                throw new MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Must run before either Populate method or any user selection. It stores the master and
        /// points each list combo's binding source at one of its tables.
        /// </summary>
        public void SettingBinding(GCMSMTMaster objMaster)
        {
            this.objMaster = objMaster;

            // DisplayMember and ValueMember are set before DataSource in each block, so the combo
            // fills from the right columns when the source is attached.
            PBankChargesDTBindingSource.DataSource = objMaster.PBankChargesDT;
            BankChargesComboBox.DisplayMember = "BankChargesDesc";
            // The list shows BankChargesDesc, but the SelectedValue binding writes BankChargesCode
            // into the record's BankCharges.
            BankChargesComboBox.ValueMember = "BankChargesCode";
            BankChargesComboBox.DataSource = PBankChargesDTBindingSource;

            PSectorSelectionArrBindingSource.DataSource = objMaster.PSectorSelectionDT;
            SectorSelectionComboBox.DisplayMember = "SectorSelection";
            // Sector, exchange method, currency and template lists use one column for both display
            // and value, so the bound property holds the text shown.
            SectorSelectionComboBox.ValueMember = "SectorSelection";
            SectorSelectionComboBox.DataSource = PSectorSelectionArrBindingSource;

            PExchangeMethodArrBindingSource.DataSource = objMaster.PExchangeMethodDT;
            ExchangeMethodComboBox.DisplayMember = "ExchangeMethod";
            ExchangeMethodComboBox.ValueMember = "ExchangeMethod";
            ExchangeMethodComboBox.DataSource = PExchangeMethodArrBindingSource;

            PCurrencyDTBindingSource.DataSource = objMaster.PCurrencyDT;
            CurrencyComboBox.DisplayMember = "CurrencyCode";
            CurrencyComboBox.ValueMember = "CurrencyCode";
            CurrencyComboBox.DataSource = PCurrencyDTBindingSource;

            PTransactionTemplateDTBindingSource.DataSource = objMaster.PTransactionTemplateDT;
            TemplateIDComboBox.DisplayMember = "TemplateID";
            TemplateIDComboBox.ValueMember = "TemplateID";
            TemplateIDComboBox.DataSource = PTransactionTemplateDTBindingSource;

            PSettlementDTBindingSource.DataSource = objMaster.PSettlementDT;
            // The value is the combined AccountNoAndName text.
            // cmbxSettlementAccNoAndName_SelectionChangeCommitted looks the row up again by that
            // column.
            SettlementAccNoAndNameComboBox.DisplayMember = "AccountNoAndName";
            SettlementAccNoAndNameComboBox.ValueMember = "AccountNoAndName";
            SettlementAccNoAndNameComboBox.DataSource = PSettlementDTBindingSource;

            // The charges account list reads the same PSettlementDT table as the settlement list,
            // but through its own binding source, so the two combos keep separate current
            // positions.
            PChargesAccountDTBindingSource.DataSource = objMaster.PSettlementDT;
            ChargesAccNoAndNameComboBox.DisplayMember = "AccountNoAndName";
            ChargesAccNoAndNameComboBox.ValueMember = "AccountNoAndName";
            ChargesAccNoAndNameComboBox.DataSource = PChargesAccountDTBindingSource;

            PBeneficiaryBankDTBindingSource.DataSource = objMaster.PBeneficiaryBankDT;
            BeneficiaryBankAndBranchComboBox.DisplayMember = "BankAndBranchName";
            BeneficiaryBankAndBranchComboBox.ValueMember = "BankAndBranchName";
            BeneficiaryBankAndBranchComboBox.DataSource = PBeneficiaryBankDTBindingSource;

            // Intermediary banks come from the beneficiary bank table. Its separate binding source
            // keeps the two bank combos from moving each other's selection.
            PIntermediaryDTBindingSource.DataSource = objMaster.PBeneficiaryBankDT;
            IntermediaryBankAndBranchComboBox.DisplayMember = "BankAndBranchName";
            IntermediaryBankAndBranchComboBox.ValueMember = "BankAndBranchName";
            IntermediaryBankAndBranchComboBox.DataSource = PIntermediaryDTBindingSource;

            // Beneficiary accounts are listed by AccountNoAndName, which GetBeneficiaryCustRow
            // takes as its key.
            PBeneficiaryCustDTBindingSource.DataSource = objMaster.PBeneficiaryCustDT;
            BeneficiaryAccNoAndNameComboBox.DisplayMember = "AccountNoAndName";
            BeneficiaryAccNoAndNameComboBox.ValueMember = "AccountNoAndName";
            BeneficiaryAccNoAndNameComboBox.DataSource = PBeneficiaryCustDTBindingSource;
        }

        /// <summary>
        /// Attached in the constructor to the free-text boxes. It rejects a typed double quote in
        /// any of them.
        /// </summary>
        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only typed characters reach this check; values set by code or by data binding do not
            // raise KeyPress.
            if (e.KeyChar == '"')
            {
                // The message text comes from the resource set loaded in ucGCMSMTTransDetail_Load,
                // under the key shown.
                MessageBox.Show(msgReader.GetString("E04000490"), "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Marking the key handled drops the character, so the box text is left as it was.
                e.Handled = true;
            }
        }

        /// <summary>
        /// CheckedChanged fires both on the button being unchecked and on the one being checked.
        /// Testing Checked means only the newly chosen option acts.
        /// </summary>
        private void rbBeneficiaryBankOptionA_CheckedChanged(object sender, EventArgs e)
        {
            GCMSMTTransactionDetail objTransDet = null;
            try
            {
                objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                if (BeneficiaryBankOptionARadioButton.Checked)
                {
                    // The beneficiary bank/branch, bank, branch and address fields are cleared
                    // before the flags switch, so values typed under another option are not
                    // carried over. BeneficiaryBankMasterCode is left as it is.
                    UnsetBeneficiaryBankDetail(ref objTransDet);
                    objTransDet.BeneficiaryBankOptionA = true;
                    objTransDet.BeneficiaryBankOptionC = false;
                    objTransDet.BeneficiaryBankOptionD = false;
                    // Option A leaves only BeneficiaryBankTextBox editable. The template handler
                    // writes the SWIFT BIC column into that same field for option A.
                    DisableBeneficiaryBankFields();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern as option A. Under C the bank text box is the one input, and the template
        /// handler fills it from the NCC column.
        /// </summary>
        private void rbBeneficiaryBankOptionC_CheckedChanged(object sender, EventArgs e)
        {
            GCMSMTTransactionDetail objTransDet = null;
            try
            {
                objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                if (BeneficiaryBankOptionCRadioButton.Checked)
                {
                    UnsetBeneficiaryBankDetail(ref objTransDet);
                    objTransDet.BeneficiaryBankOptionA = false;
                    objTransDet.BeneficiaryBankOptionC = true;
                    objTransDet.BeneficiaryBankOptionD = false;
                    DisableBeneficiaryBankFields();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Option D clears the same fields but enables the bank/branch combo, branch and address
        /// boxes again.
        /// </summary>
        private void rbBeneficiaryBankOptionD_CheckedChanged(object sender, EventArgs e)
        {
            GCMSMTTransactionDetail objTransDet = null;
            try
            {
                objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                // Skips the work while nothing is bound, for instance when the radio is set before
                // a record is attached.
                if (objTransDet != null)
                {
                    if (BeneficiaryBankOptionDRadioButton.Checked)
                    {
                        UnsetBeneficiaryBankDetail(ref objTransDet);
                        objTransDet.BeneficiaryBankOptionA = false;
                        objTransDet.BeneficiaryBankOptionC = false;
                        objTransDet.BeneficiaryBankOptionD = true;
                        EnableBeneficiaryBankFields();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Intermediary counterpart of the beneficiary option A handler. It acts only on the button
        /// becoming checked.
        /// </summary>
        private void rbIntermediaryBankOptionA_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                GCMSMTTransactionDetail objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                if (objTransDet != null)
                {
                    if (IntermediaryBankOptionARadioButton.Checked)
                    {
                        // Clears the intermediary bank/branch, bank, branch and addresses, but not
                        // IntermediaryBankMasterCode.
                        UnsetIntermediaryBankDetail(ref objTransDet);
                        objTransDet.IntermediaryBankOptionA = true;
                        objTransDet.IntermediaryBankOptionC = false;
                        objTransDet.IntermediaryBankOptionD = false;
                        DisableIntermediaryBankFields();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Option C for the intermediary bank: it clears the fields and leaves only
        /// IntermediaryBankTextBox editable.
        /// </summary>
        private void rbIntermediaryBankOptionC_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                GCMSMTTransactionDetail objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                if (objTransDet != null)
                {
                    if (IntermediaryBankOptionCRadioButton.Checked)
                    {
                        UnsetIntermediaryBankDetail(ref objTransDet);
                        objTransDet.IntermediaryBankOptionA = false;
                        objTransDet.IntermediaryBankOptionC = true;
                        objTransDet.IntermediaryBankOptionD = false;
                        DisableIntermediaryBankFields();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Option D for the intermediary bank: it clears the fields and re-enables all the
        /// intermediary bank inputs.
        /// </summary>
        private void rbIntermediaryBankOptionD_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                GCMSMTTransactionDetail objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                if (objTransDet != null)
                {
                    if (IntermediaryBankOptionDRadioButton.Checked)
                    {
                        UnsetIntermediaryBankDetail(ref objTransDet);
                        objTransDet.IntermediaryBankOptionA = false;
                        objTransDet.IntermediaryBankOptionC = false;
                        objTransDet.IntermediaryBankOptionD = true;
                        EnableIntermediaryBankFields();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs when the user commits a charges account choice. It copies the account number and
        /// four name lines of the matching settlement row into the record.
        /// </summary>
        private void cmbxChargesAccNoAndName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                GCMSMTTransactionDetail objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                if (objTransDet != null)
                {
                    string selectedValue = null;
                    DataRow row = null;
                    // The value is the AccountNoAndName text, because SettingBinding made that
                    // column the ValueMember.
                    selectedValue = ChargesAccNoAndNameComboBox.SelectedValue.ToString();
                    if (!HelperModule.IsNothingOrEmptyString(selectedValue))
                    {
                        // The second argument names the column to match, the same column used for
                        // the combo's value.
                        row = objMaster.GetSettlementRow(selectedValue, "AccountNoAndName");
                        if (row != null)
                        {
                            objTransDet.ChargesAcc = row["AccountNo"].ToString();
                            objTransDet.ChargesAccNoAndName = row["AccountNoAndName"].ToString();
                            objTransDet.ChargesAccName1 = row["AccountName1"].ToString();
                            objTransDet.ChargesAccName2 = row["AccountName2"].ToString();
                            objTransDet.ChargesAccName3 = row["AccountName3"].ToString();
                            objTransDet.ChargesAccName4 = row["AccountName4"].ToString();
                        }
                        else
                        {
                            // With no matching row, the charges fields are cleared rather than
                            // left with an earlier account's values.
                            ResetChargeAccDetail(ref objTransDet);
                        }
                    }
                    else
                    {
                        ResetChargeAccDetail(ref objTransDet);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the chosen beneficiary account's number and four name lines into the record.
        /// </summary>
        private void cmbxBeneficiaryAccNoAndName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DataRow row = null;
            GCMSMTTransactionDetail objTransDet;
            string selectedValue = null;
            try
            {
                objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                if (objTransDet != null)
                {
                    selectedValue = BeneficiaryAccNoAndNameComboBox.SelectedValue.ToString();
                    if (!HelperModule.IsNothingOrEmptyString(selectedValue))
                    {
                        // Beneficiary account rows come from the master's customer table, keyed by
                        // the same AccountNoAndName text.
                        row = objMaster.GetBeneficiaryCustRow(selectedValue);
                        if (row != null)
                        {
                            objTransDet.BeneficiaryAccNoAndName = row["AccountNoAndName"].ToString();
                            objTransDet.BeneficiaryAccNo = row["AccountNo"].ToString();
                            objTransDet.BeneficiaryName1 = row["AccountName1"].ToString();
                            objTransDet.BeneficiaryName2 = row["AccountName2"].ToString();
                            objTransDet.BeneficiaryName3 = row["AccountName3"].ToString();
                            objTransDet.BeneficiaryName4 = row["AccountName4"].ToString();
                            // BeneficiaryName1 is one of the fields checked by Control_Validated,
                            // so the error icons are refreshed once a name has been filled in.
                            ValidateAllControl(this);
                        }
                        else
                        {
                            // Clears the account and all four name lines. No revalidation runs on
                            // this path.
                            ResetBeneficiaryAccNoDetail(ref objTransDet);
                        }
                    }
                    else
                    {
                        ResetBeneficiaryAccNoDetail(ref objTransDet);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the beneficiary bank, branch, addresses and master code from the chosen
        /// bank/branch row.
        /// </summary>
        private void cmbxBeneficiaryBankAndBranch_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                GCMSMTTransactionDetail objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                if (objTransDet != null)
                {
                    string selectedValue = null;
                    DataRow row = null;
                    selectedValue = BeneficiaryBankAndBranchComboBox.SelectedValue.ToString();
                    if (!HelperModule.IsNothingOrEmptyString(selectedValue))
                    {
                        // The lookup key is BankAndBranchName, the combo's value column.
                        row = objMaster.GetBeneficiaryBankRow(selectedValue);
                        if (row != null)
                        {
                            objTransDet.BeneficiaryBankAndBranch = row["BankAndBranchName"].ToString();
                            objTransDet.BeneficiaryBank = row["BankName"].ToString();
                            objTransDet.BeneficiaryBranch = row["BranchName"].ToString();
                            objTransDet.BeneficiaryBankAddress1 = row["BankAddress1"].ToString();
                            objTransDet.BeneficiaryBankAddress2 = row["BankAddress2"].ToString();
                            objTransDet.BeneficiaryBankMasterCode = row["BankMasterCode"].ToString();
                        }
                        else
                        {
                            // The reset clears the bank/branch, bank, branch and addresses;
                            // BeneficiaryBankMasterCode keeps its value.
                            ResetBeneficiaryBankAndBranchDetail(ref objTransDet);
                        }
                    }
                    else
                    {
                        ResetBeneficiaryBankAndBranchDetail(ref objTransDet);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same as the beneficiary bank handler, but it writes the intermediary fields.
        /// </summary>
        private void cmbxIntermediaryBankAndBranch_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DataRow row = null;
            GCMSMTTransactionDetail objTransDet;
            string selectedValue = null;
            try
            {
                objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                if (objTransDet != null)
                {
                    selectedValue = IntermediaryBankAndBranchComboBox.SelectedValue.ToString();
                    if (!HelperModule.IsNothingOrEmptyString(selectedValue))
                    {
                        // The intermediary list is bound to PBeneficiaryBankDT, so its rows are
                        // found with the beneficiary bank lookup.
                        row = objMaster.GetBeneficiaryBankRow(selectedValue);
                        if (row != null)
                        {
                            objTransDet.IntermediaryBankAndBranch = row["BankAndBranchName"].ToString();
                            objTransDet.IntermediaryBank = row["BankName"].ToString();
                            objTransDet.IntermediaryBranch = row["BranchName"].ToString();
                            objTransDet.IntermediaryBankAddress1 = row["BankAddress1"].ToString();
                            objTransDet.IntermediaryBankAddress2 = row["BankAddress2"].ToString();
                            objTransDet.IntermediaryBankMasterCode = row["BankMasterCode"].ToString();
                        }
                        else
                        {
                            ResetIntermediaryBankAndBranchDetail(ref objTransDet);
                        }
                    }
                    else
                    {
                        ResetIntermediaryBankAndBranchDetail(ref objTransDet);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the chosen template into the bound record, field by field.
        /// PopulateTransactionDetailNew also calls it directly for the first template.
        /// </summary>
        private void cmbxTemplateID_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                GCMSMTTransactionDetail objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                if (objTransDet != null)
                {
                    string templateID = null;
                    DataRow templateRow = null;
                    DataRow lookupRow = null;
                    // Template IDs are both shown and stored, so the selected value is the ID
                    // itself.
                    templateID = TemplateIDComboBox.SelectedValue.ToString();
                    templateRow = objMaster.GetTemplateRow(templateID);
                    // An unknown ID leaves the record untouched.
                    if (templateRow != null)
                    {
                        objTransDet.TemplateID = templateRow["TemplateID"].ToString();
                        // ValueDate is cleared, not copied from the template, so each transaction
                        // gets its own date.
                        objTransDet.ValueDate = null;
                        objTransDet.SettlementAccNo = templateRow["SettlementAccNo"].ToString();

                        // The template holds only the account number. The rest of the settlement
                        // detail is looked up in the master by the AccountNo column.
                        lookupRow = objMaster.GetSettlementRow(templateRow["SettlementAccNo"].ToString(), "AccountNo");
                        if (lookupRow != null)
                        {
                            objTransDet.SettlementAccNoAndName = lookupRow["AccountNoAndName"].ToString();
                            objTransDet.SettlementBank = lookupRow["Bank"].ToString();
                            objTransDet.SettlementBranch = lookupRow["Branch"].ToString();
                            objTransDet.SettlementBankAddress1 = lookupRow["BankAddress1"].ToString();
                            objTransDet.SettlementBankAddress2 = lookupRow["BankAddress2"].ToString();
                            objTransDet.SettlementAccCurrency = lookupRow["CurrencyCode"].ToString();
                        }
                        else
                        {
                            // When the account is missing from the master, its display fields are
                            // emptied, but SettlementAccNo keeps the template value.
                            objTransDet.SettlementAccNoAndName = string.Empty;
                            objTransDet.SettlementBank = string.Empty;
                            objTransDet.SettlementBranch = string.Empty;
                            objTransDet.SettlementBankAddress1 = string.Empty;
                            objTransDet.SettlementBankAddress2 = string.Empty;
                            objTransDet.SettlementAccCurrency = string.Empty;
                        }

                        // Account name lines come from the template row, not from the master
                        // settlement row.
                        objTransDet.SettlementAccName1 = templateRow["SettlementAccName1"].ToString();
                        objTransDet.SettlementAccName2 = templateRow["SettlementAccName2"].ToString();
                        objTransDet.SettlementAccName3 = templateRow["SettlementAccName3"].ToString();
                        objTransDet.SettlementAccName4 = templateRow["SettlementAccName4"].ToString();
                        objTransDet.CustomerReference = templateRow["CustomerRef"].ToString();
                        objTransDet.SectorSelection = templateRow["SectorSelection"].ToString();
                        objTransDet.Currency = templateRow["Currency"].ToString();
                        objTransDet.RemitAmount = templateRow["RemitAmount"].ToString();
                        objTransDet.ExchangeMethod = templateRow["ExchangeMethod"].ToString();
                        objTransDet.ContractNo = templateRow["ContractNo"].ToString();

                        // The intermediary bank/branch combo value is found by matching the
                        // template's bank and branch names; with no match the record keeps its
                        // previous value.
                        lookupRow = objMaster.GetBankAndBranchRow(templateRow["IntermediaryBank"].ToString(), templateRow["IntermediaryBranch"].ToString());
                        if (lookupRow != null)
                        {
                            objTransDet.IntermediaryBankAndBranch = lookupRow["BankAndBranchName"].ToString();
                        }

                        if (templateRow["IntermediaryBankOption"] != null)
                        {
                            // The template's option value is compared with the container's option
                            // constants through object.Equals, so the types must match as well as
                            // the values.
                            if (object.Equals(templateRow["IntermediaryBankOption"], ContainerForm.PTemplateOption_D))
                            {
                                objTransDet.IntermediaryBankOptionA = false;
                                objTransDet.IntermediaryBankOptionC = false;
                                objTransDet.IntermediaryBankOptionD = true;
                                // Checking the radio runs its CheckedChanged handler when the
                                // state changes, and that handler empties the intermediary bank
                                // fields, including IntermediaryBankAndBranch set above. The bank,
                                // branch and addresses are written after this line, so they keep
                                // the template values.
                                IntermediaryBankOptionDRadioButton.Checked = true;
                                objTransDet.IntermediaryBank = templateRow["IntermediaryBank"].ToString();
                                objTransDet.IntermediaryBranch = templateRow["IntermediaryBranch"].ToString();
                                objTransDet.IntermediaryBankAddress1 = templateRow["IntermediaryBankAddress1"].ToString();
                                objTransDet.IntermediaryBankAddress2 = templateRow["IntermediaryBankAddress2"].ToString();
                                EnableIntermediaryBankFields();
                            }
                            else if (object.Equals(templateRow["IntermediaryBankOption"], ContainerForm.PTemplateOption_C))
                            {
                                objTransDet.IntermediaryBankOptionA = false;
                                objTransDet.IntermediaryBankOptionC = true;
                                objTransDet.IntermediaryBankOptionD = false;
                                IntermediaryBankOptionCRadioButton.Checked = true;
                                // Under option C the template's NCC column goes into the bank
                                // field, and the branch and addresses are emptied.
                                objTransDet.IntermediaryBank = templateRow["IntermediaryBankNCC"].ToString();
                                objTransDet.IntermediaryBranch = string.Empty;
                                objTransDet.IntermediaryBankAddress1 = string.Empty;
                                objTransDet.IntermediaryBankAddress2 = string.Empty;
                                DisableIntermediaryBankFields();
                            }
                            else if (object.Equals(templateRow["IntermediaryBankOption"], ContainerForm.PTemplateOption_A))
                            {
                                objTransDet.IntermediaryBankOptionA = true;
                                objTransDet.IntermediaryBankOptionC = false;
                                objTransDet.IntermediaryBankOptionD = false;
                                IntermediaryBankOptionARadioButton.Checked = true;
                                // Under option A the template's SWIFT BIC column goes into the
                                // bank field.
                                objTransDet.IntermediaryBank = templateRow["IntermediaryBankSWIFTBIC"].ToString();
                                objTransDet.IntermediaryBranch = string.Empty;
                                objTransDet.IntermediaryBankAddress1 = string.Empty;
                                objTransDet.IntermediaryBankAddress2 = string.Empty;
                                DisableIntermediaryBankFields();
                            }
                            else
                            {
                                // Any other option value is treated as D with empty bank details.
                                objTransDet.IntermediaryBankOptionA = false;
                                objTransDet.IntermediaryBankOptionC = false;
                                objTransDet.IntermediaryBankOptionD = true;
                                IntermediaryBankOptionDRadioButton.Checked = true;
                                objTransDet.IntermediaryBank = string.Empty;
                                objTransDet.IntermediaryBranch = string.Empty;
                                objTransDet.IntermediaryBankAddress1 = string.Empty;
                                objTransDet.IntermediaryBankAddress2 = string.Empty;
                                EnableIntermediaryBankFields();
                            }
                        }
                        // The master code is written after the option block, so the radio handlers
                        // cannot touch it; they do not clear it anyway.
                        objTransDet.IntermediaryBankMasterCode = templateRow["IntermediaryBankMasterCode"].ToString();

                        // Like the intermediary lookup, it keeps the earlier
                        // BeneficiaryBankAndBranch when no master row matches. A radio state
                        // change below can clear it again.
                        lookupRow = objMaster.GetBankAndBranchRow(templateRow["BeneficiaryBank"].ToString(), templateRow["BeneficiaryBranch"].ToString());
                        if (lookupRow != null)
                        {
                            objTransDet.BeneficiaryBankAndBranch = lookupRow["BankAndBranchName"].ToString();
                        }
                        objTransDet.BeneficiaryBankMasterCode = templateRow["BeneficiaryBankMasterCode"].ToString();

                        if (templateRow["BeneficiaryBankOption"] != null)
                        {
                            if (object.Equals(templateRow["BeneficiaryBankOption"], ContainerForm.PTemplateOption_D))
                            {
                                objTransDet.BeneficiaryBankOptionA = false;
                                objTransDet.BeneficiaryBankOptionC = false;
                                objTransDet.BeneficiaryBankOptionD = true;
                                BeneficiaryBankOptionDRadioButton.Checked = true;
                                objTransDet.BeneficiaryBank = templateRow["BeneficiaryBank"].ToString();
                                objTransDet.BeneficiaryBranch = templateRow["BeneficiaryBranch"].ToString();
                                objTransDet.BeneficiaryBankAddress1 = templateRow["BeneficiaryBankAddress1"].ToString();
                                objTransDet.BeneficiaryBankAddress2 = templateRow["BeneficiaryBankAddress2"].ToString();
                                EnableBeneficiaryBankFields();
                            }
                            else if (object.Equals(templateRow["BeneficiaryBankOption"], ContainerForm.PTemplateOption_C))
                            {
                                objTransDet.BeneficiaryBankOptionA = false;
                                objTransDet.BeneficiaryBankOptionC = true;
                                objTransDet.BeneficiaryBankOptionD = false;
                                // The radio is checked before the bank value is written, so the
                                // handler's clearing does not remove the NCC value.
                                BeneficiaryBankOptionCRadioButton.Checked = true;
                                objTransDet.BeneficiaryBank = templateRow["BeneficiaryBankNCC"].ToString();
                                objTransDet.BeneficiaryBranch = string.Empty;
                                objTransDet.BeneficiaryBankAddress1 = string.Empty;
                                objTransDet.BeneficiaryBankAddress2 = string.Empty;
                                DisableBeneficiaryBankFields();
                            }
                            else if (object.Equals(templateRow["BeneficiaryBankOption"], ContainerForm.PTemplateOption_A))
                            {
                                objTransDet.BeneficiaryBankOptionA = true;
                                objTransDet.BeneficiaryBankOptionC = false;
                                objTransDet.BeneficiaryBankOptionD = false;
                                BeneficiaryBankOptionARadioButton.Checked = true;
                                objTransDet.BeneficiaryBank = templateRow["BeneficiaryBankSWIFTBIC"].ToString();
                                objTransDet.BeneficiaryBranch = string.Empty;
                                objTransDet.BeneficiaryBankAddress1 = string.Empty;
                                objTransDet.BeneficiaryBankAddress2 = string.Empty;
                                DisableBeneficiaryBankFields();
                            }
                            else
                            {
                                objTransDet.BeneficiaryBankOptionA = false;
                                objTransDet.BeneficiaryBankOptionC = false;
                                objTransDet.BeneficiaryBankOptionD = true;
                                BeneficiaryBankOptionDRadioButton.Checked = true;
                                objTransDet.BeneficiaryBank = string.Empty;
                                objTransDet.BeneficiaryBranch = string.Empty;
                                objTransDet.BeneficiaryBankAddress1 = string.Empty;
                                objTransDet.BeneficiaryBankAddress2 = string.Empty;
                                EnableBeneficiaryBankFields();
                            }
                        }

                        // The beneficiary account combo value is matched on both the account
                        // number and the first name line.
                        lookupRow = objMaster.GetAccNoAndNameRow(templateRow["BeneficiaryAccNo"].ToString(), templateRow["BeneficiaryName1"].ToString());
                        if (lookupRow != null)
                        {
                            objTransDet.BeneficiaryAccNoAndName = lookupRow["AccountNoAndName"].ToString();
                        }
                        objTransDet.BeneficiaryAccNo = templateRow["BeneficiaryAccNo"].ToString();
                        objTransDet.BeneficiaryName1 = templateRow["BeneficiaryName1"].ToString();
                        objTransDet.BeneficiaryName2 = templateRow["BeneficiaryName2"].ToString();
                        objTransDet.BeneficiaryName3 = templateRow["BeneficiaryName3"].ToString();
                        objTransDet.BeneficiaryName4 = templateRow["BeneficiaryName4"].ToString();
                        objTransDet.BeneficiaryMsg1 = templateRow["BeneficiaryMsg1"].ToString();
                        objTransDet.BeneficiaryMsg2 = templateRow["BeneficiaryMsg2"].ToString();
                        objTransDet.BeneficiaryMsg3 = templateRow["BeneficiaryMsg3"].ToString();
                        objTransDet.BeneficiaryMsg4 = templateRow["BeneficiaryMsg4"].ToString();
                        objTransDet.BeneficiaryRemitPurpose = templateRow["BeneficiaryRemitPurpose"].ToString();
                        objTransDet.BeneficiaryRemitInfo1 = templateRow["BeneficiaryRemitInfo1"].ToString();
                        objTransDet.BeneficiaryRemitInfo2 = templateRow["BeneficiaryRemitInfo2"].ToString();
                        objTransDet.BeneficiaryRemitInfo3 = templateRow["BeneficiaryRemitInfo3"].ToString();
                        // The template is expected to hold the bank charges code, since that is
                        // the ValueMember of the charges list.
                        objTransDet.BankCharges = templateRow["BankCharges"].ToString();

                        // The charges account is looked up by account number to find its combined
                        // display value; the name lines then come from the template.
                        lookupRow = objMaster.GetSettlementRow(templateRow["ChargesAcc"].ToString(), "AccountNo");
                        if (lookupRow != null)
                        {
                            objTransDet.ChargesAccNoAndName = lookupRow["AccountNoAndName"].ToString();
                        }
                        objTransDet.ChargesAccName1 = templateRow["ChargesAccName1"].ToString();
                        objTransDet.ChargesAccName2 = templateRow["ChargesAccName2"].ToString();
                        objTransDet.ChargesAccName3 = templateRow["ChargesAccName3"].ToString();
                        objTransDet.ChargesAccName4 = templateRow["ChargesAccName4"].ToString();
                        // Refreshes every error icon once the whole template has been applied.
                        ValidateAllControl(this);
                    }
                }
            }
            catch (MagicException ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills every settlement field, names included, from the master row chosen by the user.
        /// </summary>
        private void cmbxSettlementAccNoAndName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            GCMSMTTransactionDetail objTransDet = null;
            try
            {
                objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
                if (objTransDet != null)
                {
                    string selectedValue = null;
                    DataRow row = null;
                    selectedValue = SettlementAccNoAndNameComboBox.SelectedValue.ToString();
                    if (!HelperModule.IsNothingOrEmptyString(selectedValue))
                    {
                        row = objMaster.GetSettlementRow(selectedValue, "AccountNoAndName");
                        if (row != null)
                        {
                            // Unlike the template path, the four name lines come from the master
                            // row here.
                            objTransDet.SettlementAccNo = row["AccountNo"].ToString();
                            objTransDet.SettlementAccNoAndName = row["AccountNoAndName"].ToString();
                            objTransDet.SettlementAccName1 = row["AccountName1"].ToString();
                            objTransDet.SettlementAccName2 = row["AccountName2"].ToString();
                            objTransDet.SettlementAccName3 = row["AccountName3"].ToString();
                            objTransDet.SettlementAccName4 = row["AccountName4"].ToString();
                            objTransDet.SettlementBank = row["Bank"].ToString();
                            objTransDet.SettlementBranch = row["Branch"].ToString();
                            objTransDet.SettlementBankAddress1 = row["BankAddress1"].ToString();
                            objTransDet.SettlementBankAddress2 = row["BankAddress2"].ToString();
                            objTransDet.SettlementAccCurrency = row["CurrencyCode"].ToString();
                        }
                        else
                        {
                            // A missing row clears all eleven settlement fields, including the
                            // account currency.
                            ResetSettlementAccNoAndNameDetail(ref objTransDet);
                        }
                    }
                    else
                    {
                        ResetSettlementAccNoAndNameDetail(ref objTransDet);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets or clears the error icon for one control. It asks the bound record, through
        /// IDataErrorInfo, for the message on each property the control is bound to.
        /// </summary>
        private void Control_Validated(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            GCMSMTTransactionDetail objTransDet = (GCMSMTTransactionDetail)GCMSMTTransactionDetailBindingSource.Current;
            // Controls with no bindings, such as labels, get no icon.
            foreach (Binding binding in control.DataBindings)
            {
                // Only bindings that are currently active are checked.
                if (binding.IsBinding)
                {
                    IDataErrorInfo errorInfo = objTransDet;
                    // The property name comes from the binding's field. The settlement and
                    // template combos bind one property twice, so it is looked up twice, with the
                    // same result.
                    TransDetailError.SetError(control, errorInfo[binding.BindingMemberInfo.BindingField]);
                }
            }
        }

        /// <summary>
        /// Walks the control tree depth first and runs Control_Validated on each leaf control.
        /// </summary>
        private void ValidateAllControl(Control ctl)
        {
            foreach (Control child in ctl.Controls)
            {
                // A control with children is searched but not checked itself. That includes the
                // root passed in, so the control's own Tag binding to the master's PTemplateID is
                // not checked.
                if (child.Controls.Count > 0)
                {
                    ValidateAllControl(child);
                }
                else
                {
                    // Passing null for the event arguments works because Control_Validated reads
                    // only the sender.
                    Control_Validated(child, null);
                }
            }
        }

        /// <summary>
        /// Called by the beneficiary option handlers before switching flags. It clears the same
        /// five fields as ResetBeneficiaryBankAndBranchDetail.
        /// </summary>
        public void UnsetBeneficiaryBankDetail(ref GCMSMTTransactionDetail objTransDet)
        {
            objTransDet.BeneficiaryBankAndBranch = string.Empty;
            objTransDet.BeneficiaryBank = string.Empty;
            objTransDet.BeneficiaryBranch = string.Empty;
            objTransDet.BeneficiaryBankAddress1 = string.Empty;
            objTransDet.BeneficiaryBankAddress2 = string.Empty;
        }

        /// <summary>
        /// Called by the intermediary option handlers; it clears the same five fields as
        /// ResetIntermediaryBankAndBranchDetail.
        /// </summary>
        public void UnsetIntermediaryBankDetail(ref GCMSMTTransactionDetail objTransDet)
        {
            objTransDet.IntermediaryBankAndBranch = string.Empty;
            objTransDet.IntermediaryBank = string.Empty;
            objTransDet.IntermediaryBranch = string.Empty;
            objTransDet.IntermediaryBankAddress1 = string.Empty;
            objTransDet.IntermediaryBankAddress2 = string.Empty;
        }

        /// <summary>
        /// Shows the record's rule messages. The first non-blank line becomes the main message, and
        /// the rest are passed on as detail.
        /// </summary>
        public void DisplayDetailError(ref GCMSMTTransactionDetail objTransDet)
        {
            IDataErrorInfo errorInfo;
            string errors;
            StringBuilder firstError = new StringBuilder();
            StringBuilder otherErrors = new StringBuilder();

            errorInfo = objTransDet;
            // The IDataErrorInfo.Error text is expected to hold one message per line.
            errors = errorInfo.Error;
            if (!HelperModule.IsNothingOrEmptyString(errors))
            {
                // Splitting on Environment.NewLine with None keeps empty entries; they are skipped
                // below.
                string[] lines = errors.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                foreach (string line in lines)
                {
                    if (line.Trim() != string.Empty)
                    {
                        if (firstError.Length > 0)
                        {
                            if (line.Trim().Length > 0)
                            {
                                // Example: "A\r\n\r\n  B\r\nC" gives first "A" and others "B" and
                                // "C", each trimmed and ending with a newline.
                                otherErrors.AppendLine(string.Format("{0}", line.Trim()));
                            }
                        }
                        else
                        {
                            if (line.Trim().Length > 0)
                            {
                                firstError.AppendLine(string.Format("{0}", line.Trim()));
                            }
                        }
                    }
                }
            }
            // Runs even when both builders are empty, in which case it is passed two empty
            // strings.
            ZALVALIXExceptionManager.LogAndShowError(firstError.ToString(), otherErrors.ToString());
        }

        /// <summary>
        /// Sets the radio buttons and enabled inputs from a record's option flags. For each bank, A
        /// wins over C, and D is used when neither is set.
        /// </summary>
        public void DisableBankOptionsFields(GCMSMTTransactionDetail objTransDet)
        {
            if (objTransDet != null)
            {
                if (objTransDet.IntermediaryBankOptionA)
                {
                    // Inputs are enabled or disabled before the radio is checked. A radio that
                    // changes state then runs its handler on the record currently bound.
                    DisableIntermediaryBankFields();
                    IntermediaryBankOptionARadioButton.Checked = true;
                }
                else if (objTransDet.IntermediaryBankOptionC)
                {
                    DisableIntermediaryBankFields();
                    IntermediaryBankOptionCRadioButton.Checked = true;
                }
                else
                {
                    EnableIntermediaryBankFields();
                    IntermediaryBankOptionDRadioButton.Checked = true;
                }

                if (objTransDet.BeneficiaryBankOptionA)
                {
                    DisableBeneficiaryBankFields();
                    BeneficiaryBankOptionARadioButton.Checked = true;
                }
                else if (objTransDet.BeneficiaryBankOptionC)
                {
                    DisableBeneficiaryBankFields();
                    BeneficiaryBankOptionCRadioButton.Checked = true;
                }
                else
                {
                    EnableBeneficiaryBankFields();
                    BeneficiaryBankOptionDRadioButton.Checked = true;
                }
            }
        }

        /// <summary>
        /// Clears every settlement field that the settlement handler fills, including
        /// SettlementAccCurrency.
        /// </summary>
        public void ResetSettlementAccNoAndNameDetail(ref GCMSMTTransactionDetail objTransDet)
        {
            objTransDet.SettlementAccNoAndName = string.Empty;
            objTransDet.SettlementAccNo = string.Empty;
            objTransDet.SettlementAccName1 = string.Empty;
            objTransDet.SettlementAccName2 = string.Empty;
            objTransDet.SettlementAccName3 = string.Empty;
            objTransDet.SettlementAccName4 = string.Empty;
            objTransDet.SettlementBank = string.Empty;
            objTransDet.SettlementBranch = string.Empty;
            objTransDet.SettlementBankAddress1 = string.Empty;
            objTransDet.SettlementBankAddress2 = string.Empty;
            objTransDet.SettlementAccCurrency = string.Empty;
        }

        /// <summary>
        /// Used when an intermediary bank/branch choice is empty or has no master row; the master
        /// code is not cleared.
        /// </summary>
        public void ResetIntermediaryBankAndBranchDetail(ref GCMSMTTransactionDetail objTransDet)
        {
            objTransDet.IntermediaryBankAndBranch = string.Empty;
            objTransDet.IntermediaryBank = string.Empty;
            objTransDet.IntermediaryBranch = string.Empty;
            objTransDet.IntermediaryBankAddress1 = string.Empty;
            objTransDet.IntermediaryBankAddress2 = string.Empty;
        }

        public void ResetBeneficiaryBankAndBranchDetail(ref GCMSMTTransactionDetail objTransDet)
        {
            objTransDet.BeneficiaryBankAndBranch = string.Empty;
            objTransDet.BeneficiaryBank = string.Empty;
            objTransDet.BeneficiaryBranch = string.Empty;
            objTransDet.BeneficiaryBankAddress1 = string.Empty;
            objTransDet.BeneficiaryBankAddress2 = string.Empty;
        }

        /// <summary>
        /// Clears the beneficiary account and all four name lines.
        /// </summary>
        public void ResetBeneficiaryAccNoDetail(ref GCMSMTTransactionDetail objTransDet)
        {
            objTransDet.BeneficiaryAccNoAndName = string.Empty;
            objTransDet.BeneficiaryAccNo = string.Empty;
            objTransDet.BeneficiaryName1 = string.Empty;
            objTransDet.BeneficiaryName2 = string.Empty;
            objTransDet.BeneficiaryName3 = string.Empty;
            objTransDet.BeneficiaryName4 = string.Empty;
        }

        /// <summary>
        /// Clears the charges account and its four name lines.
        /// </summary>
        public void ResetChargeAccDetail(ref GCMSMTTransactionDetail objTransDet)
        {
            objTransDet.ChargesAccNoAndName = string.Empty;
            objTransDet.ChargesAcc = string.Empty;
            objTransDet.ChargesAccName1 = string.Empty;
            objTransDet.ChargesAccName2 = string.Empty;
            objTransDet.ChargesAccName3 = string.Empty;
            objTransDet.ChargesAccName4 = string.Empty;
        }

        /// <summary>
        /// The bank text box is not listed, so it stays editable under every option.
        /// </summary>
        public void EnableIntermediaryBankFields()
        {
            IntermediaryBankAndBranchComboBox.Enabled = true;
            IntermediaryBranchTextBox.Enabled = true;
            IntermediaryBankAddress1TextBox.Enabled = true;
            IntermediaryBankAddress2TextBox.Enabled = true;
        }

        /// <summary>
        /// Leaves IntermediaryBankTextBox editable, the field that holds the SWIFT BIC or NCC under
        /// options A and C.
        /// </summary>
        public void DisableIntermediaryBankFields()
        {
            IntermediaryBankAndBranchComboBox.Enabled = false;
            IntermediaryBranchTextBox.Enabled = false;
            IntermediaryBankAddress1TextBox.Enabled = false;
            IntermediaryBankAddress2TextBox.Enabled = false;
        }

        /// <summary>
        /// Counterpart for the beneficiary bank inputs under option D.
        /// </summary>
        public void EnableBeneficiaryBankFields()
        {
            BeneficiaryBankAndBranchComboBox.Enabled = true;
            BeneficiaryBranchTextBox.Enabled = true;
            BeneficiaryBankAddress1TextBox.Enabled = true;
            BeneficiaryBankAddress2TextBox.Enabled = true;
        }

        /// <summary>
        /// Leaves BeneficiaryBankTextBox editable for option A and C values.
        /// </summary>
        public void DisableBeneficiaryBankFields()
        {
            BeneficiaryBankAndBranchComboBox.Enabled = false;
            BeneficiaryBranchTextBox.Enabled = false;
            BeneficiaryBankAddress1TextBox.Enabled = false;
            BeneficiaryBankAddress2TextBox.Enabled = false;
        }

        /// <summary>
        /// Attached after Control_Validated for this combo, so it runs second. It refreshes every
        /// control's icon, not just this combo's.
        /// </summary>
        private void cmbxSettlementAccNoAndName_Validated(object sender, EventArgs e)
        {
            ValidateAllControl(this);
        }

        /// <summary>
        /// Same whole-screen refresh after the currency combo loses focus.
        /// </summary>
        private void cmbxCurrency_Validated(object sender, EventArgs e)
        {
            ValidateAllControl(this);
        }

        /// <summary>
        /// Same whole-screen refresh after the exchange method combo.
        /// </summary>
        private void cmbxExchangeMethod_Validated(object sender, EventArgs e)
        {
            ValidateAllControl(this);
        }

        /// <summary>
        /// Same whole-screen refresh after the bank charges combo.
        /// </summary>
        private void cmbxBankCharges_Validated(object sender, EventArgs e)
        {
            ValidateAllControl(this);
        }

        /// <summary>
        /// Same whole-screen refresh after the charges account combo.
        /// </summary>
        private void cmbxchargesAccNoAndName_Validated(object sender, EventArgs e)
        {
            ValidateAllControl(this);
        }
    }
}
