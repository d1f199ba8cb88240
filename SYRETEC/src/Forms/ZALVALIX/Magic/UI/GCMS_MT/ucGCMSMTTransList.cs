/*
 * Shows a list of transfer detail records in a grid and lets the user add, modify, delete, save or
 * upload them, or go back to the main menu. Records come in through PopulateTransactionList, which
 * parses a comma-separated file into detail objects added to lstMaster, and through the binding
 * source's AddNew. Once Load has bound lstMaster to the binding source, the grid and the handlers
 * share that one collection. Save and Upload first make sure the folders exist. SaveCollection
 * then asks for a file name, and SaveToFile writes one quoted line per record plus a SHA512 hash
 * file. Upload also archives older copies before writing a second copy. PColDirty marks unsaved
 * changes and decides whether Back prompts.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.GCMS_MT;
using SYRETEC.ZALVALIX.MAGIC.UI.GCMS_MT;
using MyException = SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT
{
    /// <summary>
    /// List screen for outgoing transfer records. lstMaster is the one list behind the grid. Each
    /// record's Sequenc is its 1-based position and is used to find records from grid selections.
    /// </summary>
    public class ucGCMSMTTransList : ucGCMSMTBase
    {
        #region CONSTRUCTOR

        /// <summary>
        /// The handlers are attached only after InitializeComponent has created the buttons and the
        /// grid. Subscribing earlier would dereference null control fields and throw.
        /// </summary>
        public ucGCMSMTTransList()
        {
            InitializeComponent();

            // The Load handler creates msgReader and binds lstMaster to the grid. Until it has
            // run, the grid is bound only to the item type, and any handler that reads a message
            // would find msgReader null.
            this.Load += new System.EventHandler(this.ucGCMSMTTransList_Load);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // CellEnter is what keeps every column except the checkbox column read-only. The
            // designer leaves the visible data columns editable, and each one is locked the first
            // time a cell in it is entered.
            TransListDatagridView.CellEnter += new DataGridViewCellEventHandler(TransListDatagridView_CellEnter);
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// The save and upload code pass these values cast to int. The list checks use the strings
        /// "DELETE" and "EDIT" instead.
        /// </summary>
        public enum eListAction
        {
            /// <summary>
            /// Members take the values 0 to 3 in declaration order. Only SAVE and UPLOAD are
            /// compared as numbers: CheckSaveFoldersExistance and SaveCollection receive the cast
            /// int and test it against the same casts.
            /// </summary>
            DELETE,
            EDIT,
            /// <summary>
            /// SAVE casts to 2. SaveCollection writes only the local copy for it, and
            /// CheckSaveFoldersExistance checks only the saved folder.
            /// </summary>
            SAVE,
            /// <summary>
            /// UPLOAD casts to 3. It is the only value that makes CheckSaveFoldersExistance create
            /// the upload and archive folders, and the only one that makes SaveCollection call
            /// SaveToFileAndUpload.
            /// </summary>
            UPLOAD
        }

        #endregion

        #region INSTANCE VARIABLE OBJECTS

        /// <summary>
        /// Created with the control, so it is never null, even before Load. After Load the same
        /// instance is the binding source's DataSource, so adding to or removing from it changes
        /// what the grid shows.
        /// </summary>
        private GCMSMTTransactionDetailCollection lstMaster = new GCMSMTTransactionDetailCollection();

        /// <summary>
        /// Holds the resource reader for message texts looked up by key, such as "E04000190". It
        /// stays null until the Load handler assigns it.
        /// </summary>
        private System.Resources.ResourceManager msgReader;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Called without an argument, the index is -1. The value goes straight to the collection's
        /// indexer with no range check of its own.
        /// </summary>
        public GCMSMTTransactionDetail GetPAddListMaster(int index = -1)
        {
            // Returns the stored reference, so changes made through the result affect the record
            // in the list and in the grid.
            return lstMaster[index];
        }

        /// <summary>
        /// Null is ignored. Duplicates are not checked and Sequenc is not assigned here, so callers
        /// must set it.
        /// </summary>
        public void SetPAddListMaster(GCMSMTTransactionDetail value)
        {
            if (value != null)
            {
                lstMaster.Add(value);
            }
        }

        /// <summary>
        /// Assigning to this property appends to lstMaster rather than replacing anything.
        /// PopulateTransactionList uses it that way for each parsed record. Reading it calls
        /// GetPAddListMaster with its default index of -1.
        /// </summary>
        public GCMSMTTransactionDetail PAddListMaster
        {
          get => GetPAddListMaster();
          set => SetPAddListMaster(value);
        }

        /// <summary>
        /// Returns the field itself, not a copy. Removals and renumbering done through it by
        /// RemoveSelectedItemFromList and ResetListSequence change the list the grid is bound to.
        /// </summary>
        public GCMSMTTransactionDetailCollection PListMaster
        {
            get
            {
                return lstMaster;
            }
        }
        /// <summary>
        /// Returns 1 for an empty list and Count otherwise, so lists of 0 and 1 items both give 1.
        /// </summary>
        public int PGetListMasterIndex
        {
            get
            {
                // Worked values: a count of 0 returns 0 + 1 = 1, and a count of 4 returns 4.
                if (lstMaster.Count == 0)
                {
                    return lstMaster.Count + 1;
                }
                else
                {
                    return lstMaster.Count;
                }
            }
        }

        /// <summary>
        /// Backing field for PColDirty. Within this class it is set to true only after a confirmed
        /// delete. Load, a successful save or upload, and leaving with No clear it.
        /// </summary>
        private bool _colDirty = false;
        /// <summary>
        /// Back reads this flag to decide whether to prompt. Save and Upload clear it only when
        /// SaveCollection reports success.
        /// </summary>
        public bool PColDirty
        {
            get
            {
                return _colDirty;
            }
            set
            {
                // Assigning the value it already holds does nothing, and no change notification is
                // raised either way, so this behaves like a plain assignment.
                if (_colDirty != value)
                {
                    _colDirty = value;
                }
            }
        }

        #endregion

        #region EVENT HANDLERS

        /// <summary>
        /// msgReader is created only here, so the message lookups in the other handlers depend on
        /// this control having loaded.
        /// </summary>
        private void ucGCMSMTTransList_Load(object sender, EventArgs e)
        {
            // Layout is suspended while the resource reader is created and the grid is rebound.
            // The matching ResumeLayout at the end applies any pending layout once.
            this.SuspendLayout();

            // Load Properties
            msgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(MyException.ZALVALIXExceptionManager).Assembly);

            // Load DataList
            GCMSMTTransactionDetailCollectionBindingSource.DataSource = PListMaster;

            // The binding source was pointed at lstMaster just above, so the grid and the list
            // share one collection. A freshly loaded list starts clean.
            PColDirty = false;

            // ResumeLayout without an argument performs the pending layout straight away.
            this.ResumeLayout();
        }

        /// <summary>
        /// AddNew places a new empty record in lstMaster through the binding source before the
        /// detail screen opens. The record is in the list even if the user never completes it,
        /// which is why Back on the detail screen has to remove it again.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast relies on the binding source producing GCMSMTTransactionDetail items,
                // which holds once Load has pointed it at lstMaster.
                GCMSMTTransactionDetail f = (GCMSMTTransactionDetail)GCMSMTTransactionDetailCollectionBindingSource.AddNew();

                // The new row is made current, because Back discards it with RemoveCurrent. Mono's
                // AddNew leaves the position on the row that was current before.
                GCMSMTTransactionDetailCollectionBindingSource.Position = GCMSMTTransactionDetailCollectionBindingSource.IndexOf(f);

                // The object passed is the one AddNew has just placed in the list, so the detail
                // screen starts from that list entry.
                ContainerForm.UcGCMSMTTransDetail1.PopulateTransactionDetailNew(ref f);

                // The "New" argument and the PRecordState value "ENTRY" below are the strings the
                // container uses to tell a new record from an edited one. The "Edit" and "EDIT"
                // pair is set in btnModify_Click.
                ContainerForm.ShowTransactionDetail("New");

                ContainerForm.PRecordState = "ENTRY";
            }
            catch (MyException.MagicException ex)
            {
                // For Add, both catch blocks show the error icon. Modify and Delete show a warning
                // icon for MagicException, which is the type their selection checks throw.
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Order of steps: the grid must be non-empty, the ticked rows are collected, exactly one
        /// must be ticked, and only then is the record opened on the detail screen.
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            // Must start false, because GetSelectedItemSequence can only ever set it to true.
            bool boolChecked = false;
            ArrayList selectedItemSeq = new ArrayList();

            try
            {
                // Throws MagicException for an empty grid. The catch below turns it into a warning
                // box, and nothing else in the handler runs.
                IsListEmpty("EDIT");

                // Both arguments are filled in place: the list receives the Sequenc text of each
                // ticked row, and the flag records whether any row was ticked.
                GetSelectedItemSequence(ref selectedItemSeq, ref boolChecked);

                // After this check exactly one row is ticked. The record is then fetched by
                // position, using its Sequenc value minus one: Sequenc "3" selects PListMaster[2].
                // This holds only while Sequenc runs 1..n in list order, which the load loop and
                // ResetListSequence keep.
                IsListItemSelected(selectedItemSeq, boolChecked, "EDIT");

                // Find Item to be edited
                GCMSMTTransactionDetail detail = PListMaster[(Convert.ToInt32(selectedItemSeq[0]) - 1)];

                // The record passed is the list entry itself, found by position, so this handler
                // makes no copy of it.
                ContainerForm.UcGCMSMTTransDetail1.PopulateTransactionDetailEdit(ref detail);

                ContainerForm.ShowTransactionDetail("Edit");

                // PRecordState is set after the detail screen is shown. The container reads "EDIT"
                // here and "ENTRY" from Add to tell the two cases apart.
                ContainerForm.PRecordState = "EDIT";

                // Focus is called after ShowTransactionDetail. Control.Focus does nothing and
                // returns false while the control cannot take focus, for example while it is
                // hidden.
                ContainerForm.UcGCMSMTTransDetail1.ValueDateTextBox.Focus();
            }
            catch (MyException.MagicException ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes every ticked row after a Yes on the confirmation. Unlike Modify, any number of
        /// rows may be ticked.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            ArrayList selectedItemSeq = new ArrayList();
            bool boolChecked = false;
            DialogResult msgResult;

            try
            {
                // The same empty-grid check as Modify, but with the "DELETE" message key.
                IsListEmpty("DELETE");

                GetSelectedItemSequence(ref selectedItemSeq, ref boolChecked);

                // With "DELETE", this only checks that at least one row is ticked.
                IsListItemSelected(selectedItemSeq, boolChecked, "DELETE");

                // The default button is No, so pressing Enter does not delete.
                msgResult = MessageBox.Show("Do you want to delete the selected records?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                // No or closing the box leaves the list and the dirty flag untouched.
                if (msgResult == DialogResult.Yes)
                {
                    // Remove rows objects from _list
                    GCMSMTTransactionDetailCollectionBindingSource.RaiseListChangedEvents = false;

                    // Rows are removed by Sequenc value before renumbering. Renumbering first
                    // would make the selected values point at other records. List-change events
                    // stay off during both steps, so the grid refreshes once through ResetBindings
                    // instead of on every removal.
                    RemoveSelectedItemFromList(ref selectedItemSeq);

                    //Reset the sequence
                    ResetListSequence();

                    // Events are turned back on before ResetBindings. A reset raised while events
                    // are off would not reach the grid.
                    GCMSMTTransactionDetailCollectionBindingSource.RaiseListChangedEvents = true;

                    // The false argument tells the grid that only the items changed, not the set
                    // of properties, so the columns are kept.
                    GCMSMTTransactionDetailCollectionBindingSource.ResetBindings(false);

                    //Set Dirty Flag
                    PColDirty = true;
                }
            }
            catch (MyException.MagicException ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears the list and returns to the main menu. The only paths that keep the user here are
        /// Cancel and an unsuccessful save after Yes.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            DialogResult msgResult;
            try
            {
                // When the flag is clear, Back leaves without asking, and any record added or
                // edited but not marked dirty is discarded with the list.
                if (PColDirty)
                {
                    // In CREATE mode an empty list is left without a prompt, even when dirty.
                    // btnSave_Click would refuse an empty list in this mode anyway.
                    if (ContainerForm.PModeState == "CREATE" && GCMSMTTransactionDetailCollectionBindingSource.Count == 0)
                    {
                        // Clearing goes through the binding source, so lstMaster is emptied too.
                        ClearAndResetCollection();
                        ContainerForm.ShowMainMenu();
                    }
                    else
                    {
                        // The default button is No, so pressing Enter discards the changes and
                        // leaves. Cancel falls into the empty branch below and changes nothing.
                        msgResult = MessageBox.Show("Data has been changed. Do you want to save the data?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        if (msgResult == DialogResult.Yes)
                        {
                            // Called directly with null sender and event arguments. btnSave_Click
                            // uses neither, so this behaves like a click on Save.
                            btnSave_Click(null, null);

                            // btnSave_Click catches its own errors, so success is seen only
                            // through the dirty flag. The flag is cleared when SaveCollection
                            // returns true. It stays set on cancel, on a declined overwrite or on
                            // failure, which keeps the user on this screen.
                            if (PColDirty == false)
                            {
                                ClearAndResetCollection();
                                ContainerForm.ShowMainMenu();
                            }
                        }
                        else if (msgResult == DialogResult.No)
                        {
                            // The list is cleared and the menu shown before the flag is reset. An
                            // exception in either call leaves the flag set.
                            ClearAndResetCollection();
                            ContainerForm.ShowMainMenu();
                            PColDirty = false;
                        }
                        else
                        {
                        }
                    }
                }
                else
                {
                    // A clean list is discarded without a prompt.
                    ClearAndResetCollection();
                    ContainerForm.ShowMainMenu();
                }
            }
            catch (MyException.MagicException ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region EVENT MODULES

        /// <summary>
        /// In CREATE mode an empty list is refused with an information message. In any other mode
        /// the list is saved whatever its size.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Folders are created before the list is checked, so a save attempt with an empty
                // list still creates missing folders.
                CheckSaveFoldersExistance((int)eListAction.SAVE);

                // Only the exact string "CREATE" takes this branch. Any other mode value goes to
                // the unconditional save below.
                if (ContainerForm.PModeState == "CREATE")
                {
                    if (GCMSMTTransactionDetailCollectionBindingSource.Count > 0)
                    {
                        // SaveCollection returns false when the file dialog is cancelled or an
                        // overwrite is declined. The flag then stays set, so Back will still
                        // prompt.
                        if (SaveCollection((int)eListAction.SAVE))
                        {
                            PColDirty = false;
                        }
                    }
                    else
                    {
                        // The list is not saved, but the folder check above has already run and
                        // may have shown its own message first.
                        MessageBox.Show(msgReader.GetString("E04000230"), "Magic Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // In EDIT mode an empty list is still saved, producing an empty data file and
                    // no hash file.
                    if (SaveCollection((int)eListAction.SAVE))
                    {
                        PColDirty = false;
                    }
                }
            }
            catch (MyException.MagicException ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Upload refuses an empty list in every mode, unlike Save, which saves an empty list
        /// outside CREATE mode.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                // For UPLOAD the saved, upload and archive folders are all created if missing,
                // before the empty-list check.
                CheckSaveFoldersExistance((int)eListAction.UPLOAD);

                if (GCMSMTTransactionDetailCollectionBindingSource.Count > 0)
                {
                    // On success SaveCollection has already cleared the list and shown the main
                    // menu before this flag is reset.
                    if (SaveCollection((int)eListAction.UPLOAD))
                    {
                        PColDirty = false;
                    }
                }
                else
                {
                    // The message key differs from Save's empty-list message, so the two refusals
                    // can be told apart.
                    MessageBox.Show(msgReader.GetString("E04000240"), "Magic Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (MyException.MagicException ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs each time a cell becomes current, so a column is locked on first entry and stays
        /// locked after that.
        /// </summary>
        private void TransListDatagridView_CellEnter(object Sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Column 0 is colActionChecked, the tick box used by GetSelectedItemSequence. It has
            // to stay editable for selection to work.
            if (e.ColumnIndex != 0)
            {
                // Entering any column other than the checkbox column makes that whole column
                // read-only. As a result, only the tick boxes can be edited in the grid.
                TransListDatagridView.Columns[e.ColumnIndex].ReadOnly = true;
            }
        }

        #endregion

        #region CLASS MODULES

        /// <summary>
        /// Lets the user pick a text or CSV file and turns each non-blank line into a validated
        /// detail record added to lstMaster. The lookup tables and field lengths come from
        /// ContainerForm.PGCMSMTMaster. On success the chosen file's name and folder are remembered
        /// for EDIT-mode saving. The ref flag is the only success signal, and every failure is
        /// rethrown to the caller as MagicException.
        /// </summary>
        public void PopulateTransactionList(ref bool boolProceed)
        {
            GCMSMTMaster oGCMSMTMaster = null;
            GCMSMTTransactionDetail oDetail = null;
            StreamReader sr = null;
            System.IO.FileStream fs = null;
            OpenFileDialog fDialog = new OpenFileDialog();
            DataRow row = null;
            string strBuffer = "";
            string[] arrBuffer = null;
            FileInfo fi = null;

            // Counts parsed records, not file lines, so it is the Sequenc given to the next
            // record.
            int intSequenc = 1;

            try
            {
                // Reset first, so a caller that reuses a true value still sees false after a
                // cancel or a failure.
                boolProceed = false;

                // The dialog opens in the folder SaveCollection writes to, so files saved earlier
                // are offered first.
                fDialog.InitialDirectory = ContainerForm.PSavedFilePath;
                // Two filter entries. The first, *.txt, is the one selected when the dialog opens.
                fDialog.Filter = "txt files (*.txt)|*.txt|csv files (*.csv)|*.csv";

                if (fDialog.ShowDialog() == DialogResult.OK)
                {
                    // The master object provides the field count, the field lengths, the option
                    // parsing and the lookup tables used for every line.
                    oGCMSMTMaster = ContainerForm.PGCMSMTMaster;

                    // OpenFileDialog.OpenFile opens the chosen file read-only. The cast expects a
                    // FileStream.
                    fs = (System.IO.FileStream)fDialog.OpenFile();

                    if (fs != null)
                    {
                        // The reader detects the encoding from a byte order mark and otherwise
                        // reads the file as UTF-8.
                        sr = new StreamReader(fs);

                        // Detail
                        while (sr.Peek() != -1)
                        {
                            // Blank lines are skipped and do not advance the sequence, so Sequenc
                            // numbers the records 1..n.
                            strBuffer = sr.ReadLine();

                            // Lines holding only whitespace are skipped as well, since the test
                            // trims first.
                            if (strBuffer.Trim() != "")
                            {
                                // A fresh object per line, so no value carries over from the
                                // previous record.
                                oDetail = new GCMSMTTransactionDetail();

                                // The line is split on commas, with the double quote passed as the
                                // quoting character, to match the quoted fields SaveToFile writes.
                                arrBuffer = HelperModule.Split(strBuffer, ",", "\"", false);

                                // Every line must have exactly PMaxSavedTemplateCnt fields, and
                                // the indexes below read up to 18. A mismatch aborts the load, but
                                // records already added stay in the list.
                                if (arrBuffer.Length != oGCMSMTMaster.PMaxSavedTemplateCnt)
                                {
                                    // The message names the file on a second line. The catch
                                    // blocks below rethrow it as a new MagicException with the
                                    // same text.
                                    throw new MyException.MagicException(msgReader.GetString("E04000190") + System.Environment.NewLine + " (" + fDialog.FileName + ")");
                                }

                                // Stored as text. Modify converts it back with Convert.ToInt32 and
                                // subtracts one to find the record's position.
                                oDetail.Sequenc = intSequenc.ToString();

                                oDetail.SettlementAccNo = arrBuffer[0];
                                // Cleared before the lookup so that an unmatched account leaves it
                                // empty rather than unset.
                                oDetail.SettlementAccNoAndName = "";
                                // When the account is not in the settlement table, the name fields
                                // keep their defaults and SettlementAccNoAndName stays empty.
                                row = oGCMSMTMaster.GetSettlementRow(oDetail.SettlementAccNo, "AccountNo");

                                // Only this branch fills the settlement name, bank, branch,
                                // address and currency fields. Without a match they keep whatever
                                // the new object starts with.
                                if (row != null)
                                {
                                    // Column values are read with ToString, so a database null
                                    // becomes an empty string.
                                    oDetail.SettlementAccName1 = row["AccountName1"].ToString();
                                    oDetail.SettlementAccName2 = row["AccountName2"].ToString();
                                    oDetail.SettlementAccName3 = row["AccountName3"].ToString();
                                    oDetail.SettlementAccName4 = row["AccountName4"].ToString();
                                    oDetail.SettlementAccNoAndName = row["AccountNoAndName"].ToString();
                                    oDetail.SettlementBank = row["Bank"].ToString();
                                    oDetail.SettlementBranch = row["Branch"].ToString();
                                    oDetail.SettlementBankAddress1 = row["BankAddress1"].ToString();
                                    oDetail.SettlementBankAddress2 = row["BankAddress2"].ToString();
                                    oDetail.SettlementAccCurrency = row["CurrencyCode"].ToString();
                                }

                                // Fields 1 to 7 are copied as read, with no trimming or lookup.
                                oDetail.ValueDate = arrBuffer[1];
                                oDetail.CustomerReference = arrBuffer[2];
                                oDetail.SectorSelection = arrBuffer[3];
                                oDetail.Currency = arrBuffer[4];
                                oDetail.RemitAmount = arrBuffer[5];
                                oDetail.ExchangeMethod = arrBuffer[6];

                                oDetail.ContractNo = arrBuffer[7];

                                // All three flags are cleared before the prefix test, so exactly
                                // one of them ends up true.
                                oDetail.IntermediaryBankOptionA = false;
                                oDetail.IntermediaryBankOptionC = false;
                                oDetail.IntermediaryBankOptionD = false;
                                // Pad, then cut, so the field is exactly PMaxIntermediaryLength
                                // long whatever the file held. The Substring and GetDetailLine
                                // calls below rely on that length. A longer field is cut off
                                // without error.
                                arrBuffer[8] = arrBuffer[8] + new string(' ', oGCMSMTMaster.PMaxIntermediaryLength);
                                // Worked example: with a limit of 10, "AB" becomes "AB" followed
                                // by 8 spaces, and a 12-character value loses its last 2
                                // characters.
                                arrBuffer[8] = arrBuffer[8].Substring(0, oGCMSMTMaster.PMaxIntermediaryLength);

                                // Only these two prefixes are recognised. Any other value,
                                // including an empty field, is read as option D. Substring(2,
                                // Length - 3) skips the first two characters and drops the last
                                // padded one before trimming.
                                if (arrBuffer[8].StartsWith(ContainerForm.PSavedOption_A))
                                {
                                    oDetail.IntermediaryBankOptionA = true;
                                    // Worked example: for a padded field "XYBANK    " of length
                                    // 10, Substring(2, 7) gives "BANK   ", and trimming leaves
                                    // "BANK".
                                    oDetail.IntermediaryBank = arrBuffer[8].Substring(2, (arrBuffer[8].Length - 3)).Trim();
                                }
                                else if (arrBuffer[8].StartsWith(ContainerForm.PSavedOption_C))
                                {
                                    oDetail.IntermediaryBankOptionC = true;
                                    oDetail.IntermediaryBank = arrBuffer[8].Substring(2, (arrBuffer[8].Length - 3)).Trim();
                                }
                                else
                                {
                                    // Option D holds four lines: bank, branch and two address
                                    // lines. SaveToFile writes them as four 35-character blocks
                                    // inside one quoted field.
                                    oDetail.IntermediaryBankOptionD = true;
                                    // Each of the four lines is trimmed, so padding added in
                                    // SaveToFile does not survive a round trip.
                                    oDetail.IntermediaryBank = oGCMSMTMaster.GetDetailLine(arrBuffer[8], 1).Trim();
                                    oDetail.IntermediaryBranch = oGCMSMTMaster.GetDetailLine(arrBuffer[8], 2).Trim();
                                    oDetail.IntermediaryBankAddress1 = oGCMSMTMaster.GetDetailLine(arrBuffer[8], 3).Trim();
                                    oDetail.IntermediaryBankAddress2 = oGCMSMTMaster.GetDetailLine(arrBuffer[8], 4).Trim();
                                }

                                // Cleared first, so an unmatched bank and branch pair leaves it
                                // empty.
                                oDetail.IntermediaryBankAndBranch = "";
                                // For options A and C this loop sets no IntermediaryBranch, so the
                                // lookup uses the new object's initial branch value.
                                row = oGCMSMTMaster.GetBankAndBranchRow(oDetail.IntermediaryBank, oDetail.IntermediaryBranch);

                                if (row != null)
                                {
                                    oDetail.IntermediaryBankAndBranch = row["BankAndBranchName"].ToString();
                                }

                                // Field 9 is copied without trimming.
                                oDetail.IntermediaryBankMasterCode = arrBuffer[9];

                                oDetail.BeneficiaryBankOptionA = false;
                                oDetail.BeneficiaryBankOptionC = false;
                                oDetail.BeneficiaryBankOptionD = false;
                                // The beneficiary bank uses PMaxBeneficiaryLength, not the
                                // intermediary length, for its padding and cutting.
                                arrBuffer[10] = arrBuffer[10] + new string(' ', oGCMSMTMaster.PMaxBeneficiaryLength);
                                arrBuffer[10] = arrBuffer[10].Substring(0, oGCMSMTMaster.PMaxBeneficiaryLength);

                                // The prefix test is the same as for the intermediary bank: A,
                                // then C, and anything else, an empty field included, is option D.
                                if (arrBuffer[10].StartsWith(ContainerForm.PSavedOption_A))
                                {
                                    oDetail.BeneficiaryBankOptionA = true;
                                    oDetail.BeneficiaryBank = arrBuffer[10].Substring(2, (arrBuffer[10].Length - 3)).Trim();
                                }
                                else if (arrBuffer[10].StartsWith(ContainerForm.PSavedOption_C))
                                {
                                    oDetail.BeneficiaryBankOptionC = true;
                                    oDetail.BeneficiaryBank = arrBuffer[10].Substring(2, (arrBuffer[10].Length - 3)).Trim();
                                }
                                else
                                {
                                    // Option D is the fallback here too, so a record with no
                                    // beneficiary bank is marked as option D.
                                    oDetail.BeneficiaryBankOptionD = true;
                                    oDetail.BeneficiaryBank = oGCMSMTMaster.GetDetailLine(arrBuffer[10], 1).Trim();
                                    oDetail.BeneficiaryBranch = oGCMSMTMaster.GetDetailLine(arrBuffer[10], 2).Trim();
                                    oDetail.BeneficiaryBankAddress1 = oGCMSMTMaster.GetDetailLine(arrBuffer[10], 3).Trim();
                                    oDetail.BeneficiaryBankAddress2 = oGCMSMTMaster.GetDetailLine(arrBuffer[10], 4).Trim();
                                }

                                oDetail.BeneficiaryBankAndBranch = "";
                                // As for the intermediary bank, options A and C leave
                                // BeneficiaryBranch unset before this lookup.
                                row = oGCMSMTMaster.GetBankAndBranchRow(oDetail.BeneficiaryBank, oDetail.BeneficiaryBranch);

                                if (row != null)
                                {
                                    oDetail.BeneficiaryBankAndBranch = row["BankAndBranchName"].ToString();
                                }

                                oDetail.BeneficiaryBankMasterCode = arrBuffer[11];

                                // Field 12 is used both as the account number and as the key for
                                // the account lookup below.
                                oDetail.BeneficiaryAccNo = arrBuffer[12];
                                // As with the bank fields, padding fixes the length before the
                                // four name lines are taken out.
                                arrBuffer[13] = arrBuffer[13] + new string(' ', oGCMSMTMaster.PMaxBeneficiaryLength);
                                // The names reuse PMaxBeneficiaryLength, the same limit as the
                                // beneficiary bank field.
                                arrBuffer[13] = arrBuffer[13].Substring(0, oGCMSMTMaster.PMaxBeneficiaryLength);
                                oDetail.BeneficiaryName1 = oGCMSMTMaster.GetDetailLine(arrBuffer[13], 1).Trim();
                                oDetail.BeneficiaryName2 = oGCMSMTMaster.GetDetailLine(arrBuffer[13], 2).Trim();
                                oDetail.BeneficiaryName3 = oGCMSMTMaster.GetDetailLine(arrBuffer[13], 3).Trim();
                                oDetail.BeneficiaryName4 = oGCMSMTMaster.GetDetailLine(arrBuffer[13], 4).Trim();
                                oDetail.BeneficiaryAccNoAndName = "";
                                // The lookup key is the account number together with the first
                                // name line only.
                                row = oGCMSMTMaster.GetAccNoAndNameRow(oDetail.BeneficiaryAccNo, oDetail.BeneficiaryName1);

                                if (row != null)
                                {
                                    oDetail.BeneficiaryAccNoAndName = row["AccountNoAndName"].ToString();
                                }

                                // Messages have their own length limit and, like the names, are
                                // read as four lines.
                                arrBuffer[14] = arrBuffer[14] + new string(' ', oGCMSMTMaster.PMaxBeneficiaryMsgLength);
                                arrBuffer[14] = arrBuffer[14].Substring(0, oGCMSMTMaster.PMaxBeneficiaryMsgLength);
                                oDetail.BeneficiaryMsg1 = oGCMSMTMaster.GetDetailLine(arrBuffer[14], 1).Trim();
                                oDetail.BeneficiaryMsg2 = oGCMSMTMaster.GetDetailLine(arrBuffer[14], 2).Trim();
                                oDetail.BeneficiaryMsg3 = oGCMSMTMaster.GetDetailLine(arrBuffer[14], 3).Trim();
                                oDetail.BeneficiaryMsg4 = oGCMSMTMaster.GetDetailLine(arrBuffer[14], 4).Trim();
                                oDetail.BeneficiaryRemitPurpose = arrBuffer[15];

                                // Remit info has a third length limit and only three lines. A
                                // fourth line in the field is ignored.
                                arrBuffer[16] = arrBuffer[16] + new string(' ', oGCMSMTMaster.PMaxBeneficiaryInfoLength);
                                arrBuffer[16] = arrBuffer[16].Substring(0, oGCMSMTMaster.PMaxBeneficiaryInfoLength);
                                oDetail.BeneficiaryRemitInfo1 = oGCMSMTMaster.GetDetailLine(arrBuffer[16], 1).Trim();
                                oDetail.BeneficiaryRemitInfo2 = oGCMSMTMaster.GetDetailLine(arrBuffer[16], 2).Trim();
                                oDetail.BeneficiaryRemitInfo3 = oGCMSMTMaster.GetDetailLine(arrBuffer[16], 3).Trim();

                                // The file value is stored first, so it is kept when the lookup
                                // below finds nothing.
                                oDetail.BankCharges = arrBuffer[17];
                                // A match in the bank-charges table replaces the file value with
                                // the table's code. Otherwise the file value is kept.
                                row = oGCMSMTMaster.GetBankChargesDTRow(oDetail.BankCharges);

                                if (row != null)
                                {
                                    oDetail.BankCharges = row["BankChargesCode"].ToString();
                                }

                                // Field 18 is the last index read, which is why every line needs
                                // at least 19 fields.
                                oDetail.ChargesAcc = arrBuffer[18];
                                oDetail.ChargesAccNoAndName = "";
                                // The charges account is looked up in the same settlement table,
                                // by the same "AccountNo" column, as the settlement account.
                                row = oGCMSMTMaster.GetSettlementRow(oDetail.ChargesAcc, "AccountNo");

                                if (row != null)
                                {
                                    // Only this branch fills the four charges name fields.
                                    oDetail.ChargesAccNoAndName = row["AccountNoAndName"].ToString();
                                    oDetail.ChargesAccName1 = row["AccountName1"].ToString();
                                    oDetail.ChargesAccName2 = row["AccountName2"].ToString();
                                    oDetail.ChargesAccName3 = row["AccountName3"].ToString();
                                    oDetail.ChargesAccName4 = row["AccountName4"].ToString();
                                }

                                oDetail.CopyTransactionDetail(oDetail);

                                // Validate runs before the record is added, so an exception from
                                // it stops the load at this line.
                                oDetail.Validate();

                                // The setter ignores null. Duplicate lines are added as separate
                                // records with consecutive Sequenc values.
                                this.PAddListMaster = oDetail;

                                // Incremented only after a successful add, so Sequenc stays in
                                // step with the record's position in the list.
                                intSequenc += 1;
                            }
                        }

                        // Set only after every line has been parsed. A cancelled dialog or any
                        // exception leaves it false.
                        boolProceed = true;

                        // The file name and folder are taken from the chosen path only after every
                        // line has parsed.
                        fi = new FileInfo(fDialog.FileName);

                        // Remembered for EDIT mode, where ConstructFileName reuses this name for
                        // the save.
                        ContainerForm.PEditFileName = fi.Name;
                        // This field stores the directory without a trailing separator, whereas
                        // the other paths in this class are joined by plain concatenation.
                        ContainerForm.PEditFilePath = fi.DirectoryName;
                    }
                }
            }
            catch (FileLoadException ex)
            {
                // Every failure reaches the caller as a MagicException carrying only the message
                // text.
                throw new MyException.MagicException(ex.Message);
            }
            catch (MyException.MagicException ex)
            {
                // The rethrow carries only the message, so the original exception's stack trace
                // does not reach the caller.
                throw new MyException.MagicException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
            finally
            {
                // The reader and the stream are closed whether parsing succeeded or not.
                if (sr != null)
                {
                    // Closing the reader also closes the underlying stream.
                    sr.Close();
                }

                if (fs != null)
                {
                    // A second Close on an already closed FileStream does nothing, so this is
                    // harmless after the reader has been closed.
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Walks every grid row in display order and collects the Sequenc text of each ticked row.
        /// Modify and Delete depend on that text to find records in lstMaster.
        /// </summary>
        public void GetSelectedItemSequence(ref ArrayList selectedItemSeq, ref bool boolChecked)
        {
            try
            {
                // Column 0 is bound to the "colAction" property, so a tick reflects that property
                // of the record.
                DataGridViewCheckBoxCell chkCell;

                foreach (DataGridViewRow row in TransListDatagridView.Rows)
                {
                    // Column 0 must stay the checkbox column and column 1 the Sequenc column. Both
                    // this cast and Cells[1] depend on the designer's column order.
                    chkCell = (DataGridViewCheckBoxCell)row.Cells[0];

                    // The formatted value is compared as text, so an unticked or empty cell counts
                    // as not selected.
                    if (chkCell.FormattedValue.ToString() == "True")
                    {
                        // The value is read from the grid cell, not from the record. A null cell
                        // value throws here and reaches the caller as MagicException.
                        selectedItemSeq.Add(row.Cells[1].Value.ToString());

                        // boolChecked is only ever set to true here, so the caller must start it
                        // at false.
                        boolChecked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a wrong cast of column 0, is rewrapped with only its
                // message.
                throw new MyException.MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Counts grid rows, not list items. AllowUserToAddRows is false in the designer, so there
        /// is no placeholder row and the two counts match.
        /// </summary>
        public void IsListEmpty(string strActionType)
        {
            // Uses the same messages as the no-selection check, so an empty list and a list with
            // nothing ticked show the same text.
            if (TransListDatagridView.Rows.Count == 0)
            {
                // Any action string other than "DELETE" or "EDIT" passes this check without error.
                if (strActionType == "DELETE")
                {
                    throw new MyException.MagicException(msgReader.GetString("E04000220"));
                }
                else if (strActionType == "EDIT")
                {
                    throw new MyException.MagicException(msgReader.GetString("E04000200"));
                }
            }
        }

        /// <summary>
        /// Checks the result of GetSelectedItemSequence. The flag covers the none-ticked case, and
        /// the list count covers the exactly-one rule for EDIT.
        /// </summary>
        public void IsListItemSelected(ArrayList selectedItemSeq, bool boolChecked, string strActionType)
        {
            if (boolChecked == false)
            {
                if (strActionType == "DELETE")
                {
                    throw new MyException.MagicException(msgReader.GetString("E04000220"));
                }
                else if (strActionType == "EDIT")
                {
                    throw new MyException.MagicException(msgReader.GetString("E04000200"));
                }
            }
            else
            {
                // EDIT needs exactly one ticked row, while DELETE accepts any number. Action
                // strings other than these two pass without a check.
                if (selectedItemSeq.Count != 1 && strActionType == "EDIT")
                {
                    // Shown when two or more rows are ticked for Modify.
                    throw new MyException.MagicException(msgReader.GetString("E04000210"));
                }
            }
        }

        /// <summary>
        /// Worked example: with records numbered 1 to 5 and "2" and "4" ticked, the records holding
        /// Sequenc 2 and 4 are removed. ResetListSequence then renumbers the remaining three to 1,
        /// 2 and 3.
        /// </summary>
        public void RemoveSelectedItemFromList(ref ArrayList selectedItemSeq)
        {
            try
            {
                // The values are handled in the order the grid listed them. Each removal rescans
                // the list from the start.
                for (int i = 0; i <= (selectedItemSeq.Count - 1); i++)
                {
                    foreach (GCMSMTTransactionDetail m in PListMaster)
                    {
                        if (m.Sequenc == (string)selectedItemSeq[i])
                        {
                            // The collection is changed inside its own foreach, so the break ends
                            // the enumeration straight after Remove and the changed collection is
                            // never enumerated further. Each selected value removes at most one
                            // record, the first one with that Sequenc.
                            PListMaster.Remove(m);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Renumbers records 1..n in list order. Worked example: records numbered 1, 3 and 5 become
        /// 1, 2 and 3.
        /// </summary>
        public void ResetListSequence()
        {
            int intSeq = 1;

            try
            {
                // Works on lstMaster directly, so the grid shows the new numbers only after the
                // caller resets the bindings.
                foreach (GCMSMTTransactionDetail transd in PListMaster)
                {
                    transd.Sequenc = intSeq.ToString();
                    intSeq++;
                }
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Builds the name offered in the save dialog. The user may change it there before anything
        /// is written.
        /// </summary>
        public string ConstructFileName()
        {
            string strFileName = "";

            try
            {
                if (ContainerForm.PModeState == "CREATE")
                {
                    // CREATE names are the prefix, then a yyyyMMddHHmmss timestamp, then
                    // PTxtFileExt. Any mode other than CREATE or EDIT yields an empty name.
                    strFileName = ContainerForm.PSaveFilePrefix;
                    // Uses local time with one-second resolution. Two CREATE saves within the same
                    // second propose the same name, which triggers the overwrite prompt in
                    // SaveCollection.
                    strFileName += DateTime.Now.ToString("yyyyMMddHHmmss");
                    strFileName += ContainerForm.PTxtFileExt;
                }
                else if (ContainerForm.PModeState == "EDIT")
                {
                    // EDIT mode reuses the name remembered by PopulateTransactionList, so saving
                    // replaces the loaded file unless the user renames it.
                    strFileName = ContainerForm.PEditFileName;
                }

                return strFileName;
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Derives the hash file's name from the data file's name. SaveToFile writes the hash file
        /// under it, and CheckAndMoveOldFile archives it under it.
        /// </summary>
        public string ConstructFileNameHash(string strFileName)
        {
            string strFileNameHash = "";

            try
            {
                // Contains is an ordinal test, so only the dot character itself counts.
                if (strFileName.Contains("."))
                {
                    // Every dot is replaced, not only the last: "OUT.txt" gives "OUTHASH.txt", and
                    // "A.B.txt" gives "AHASH.BHASH.txt". A name without a dot gets "HASH."
                    // appended, leaving a trailing dot.
                    strFileNameHash = strFileName.Replace(".", "HASH.");
                }
                else
                {
                    strFileNameHash = strFileName + "HASH.";
                }

                return strFileNameHash;
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Empties lstMaster through the binding source with notifications suppressed, then
        /// refreshes the grid once. SaveCollection and Back both call it before showing the main
        /// menu.
        /// </summary>
        public void ClearAndResetCollection()
        {
            try
            {
                GCMSMTTransactionDetailCollectionBindingSource.RaiseListChangedEvents = false;

                // BindingSource.Clear removes all items from its underlying list, which is
                // lstMaster once Load has run.
                GCMSMTTransactionDetailCollectionBindingSource.Clear();

                GCMSMTTransactionDetailCollectionBindingSource.RaiseListChangedEvents = true;

                GCMSMTTransactionDetailCollectionBindingSource.ResetBindings(false);
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Asks for a file name, writes the file, shows a summary, writes an audit entry, clears
        /// the list and returns to the menu. The int parameter selects upload when it equals the
        /// cast of UPLOAD, and otherwise a plain save. It returns true only when the files were
        /// written. Cancelling or declining to overwrite returns false, and any failure is rethrown
        /// as MagicException.
        /// </summary>
        public bool SaveCollection(int strSaveType)
        {
            DialogResult msgResult;
            string strFileName = "";
            string strFileNameHash = "";
            // Starts true, and only a declined overwrite or a cancelled dialog sets it to false.
            bool boolProceed = true;
            string strOutFile = "";
            string strAuditLog = "";

            try
            {
                // Construct Save File Name
                strFileName = ConstructFileName();

                // Prompt Save File Name Dialog
                frmSaveFileDialog f = new frmSaveFileDialog();
                // The proposed name comes from ConstructFileName, so it is timestamped in CREATE
                // mode and the loaded name in EDIT mode.
                f.FileNameTextBox.Text = strFileName;
                // The location box is prefilled, but its contents are never read back.
                f.LocationTextBox.Text = ContainerForm.PSavedFilePath;

                // Only OK continues. Any other result returns false without writing.
                msgResult = f.ShowDialog();

                if (msgResult == DialogResult.OK)
                {
                    // Only the file name is read back from the dialog; the file is always written
                    // under PSavedFilePath. Paths are joined by plain concatenation, so
                    // PSavedFilePath, PUploadFilePath and PArchiveFilePath must end with a
                    // directory separator.
                    strFileName = f.FileNameTextBox.Text;

                    //Check if File already exists
                    if (System.IO.File.Exists(ContainerForm.PSavedFilePath + strFileName))
                    {
                        // Only the saved folder is checked here. A file of the same name in the
                        // upload folder is archived, not asked about.
                        msgResult = MessageBox.Show("The file " + strFileName + " already exists. Do you want to replace the existing file?", "MAGIC Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (msgResult == DialogResult.No)
                        {
                            // Declining leaves the list and the dirty flag as they were, so the
                            // user can try again with another name.
                            boolProceed = false;
                        }
                    }

                    // The hash name is derived from whatever name the user finally entered.
                    if (boolProceed)
                    {
                        // Save Content to File
                        strFileNameHash = ConstructFileNameHash(strFileName);
                        // The local copy is written first in both modes. An upload then writes a
                        // second copy to the upload folder.
                        SaveToFile(ContainerForm.PSavedFilePath, strFileName, strFileNameHash);

                        // Upload
                        if (strSaveType == (int)eListAction.UPLOAD)
                        {
                            // Called after the local save, so in upload mode the local copy exists
                            // even if archiving or the upload write throws.
                            SaveToFileAndUpload(ContainerForm.PUploadFilePath, strFileName, strFileNameHash);
                            // The audit entry logs this path together with the word "Upload" or
                            // "Save".
                            strOutFile = ContainerForm.PUploadFilePath + strFileName;
                            strAuditLog = "Upload";
                        }
                        else
                        {
                            strOutFile = ContainerForm.PSavedFilePath + strFileName;
                            strAuditLog = "Save";
                        }

                        // Display Message
                        string strMsg = "Transaction has been saved succesfully!\r\n\r\n";
                        // The message shows the saved folder even for an upload.
                        strMsg = strMsg + "Output location: " + ContainerForm.PSavedFilePath + "\r\n";
                        // The summary lists only the file names. The full output path appears only
                        // in the audit entry.
                        strMsg = strMsg + "Output file: " + strFileName + "\r\n";
                        strMsg = strMsg + "Output hash file: " + strFileNameHash + "\r\n";
                        MessageBox.Show(strMsg, "Magic Info", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Write Audit Log

                        if (ContainerForm.PModeState == "CREATE")
                        {
                            // The audit entry is written only after every file was written, so any
                            // earlier exception skips it. Upload entries log the upload path and
                            // save entries log the saved path.
                            HelperModule.Log_CreateMoneyTransfer(frmLogin.GsUserName, strAuditLog, strOutFile);
                        }
                        else
                        {
                            // Every mode other than CREATE is logged as an edit.
                            HelperModule.Log_EditMoneyTransfer(frmLogin.GsUserName, strAuditLog, strOutFile);
                        }

                        // Clear Collection
                        ClearAndResetCollection();

                        //Show Main Menu
                        ContainerForm.ShowMainMenu();
                    }
                }
                else
                {
                    // Reached when the file dialog is cancelled. No file is written and the list
                    // is kept.
                    boolProceed = false;
                }

                // On success the list has already been cleared and the main menu shown. Returns
                // false when the dialog is cancelled or the overwrite is declined.
                return boolProceed;
            }
            catch (MyException.MagicException ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Writes every non-null record as one line of 19 quoted, comma-separated fields, in the
        /// layout that PopulateTransactionList reads back. It then writes a SHA512 hex digest of
        /// the finished file to a separate file. Both files are replaced if they already exist. The
        /// finally block closes whichever writer is still open.
        /// </summary>
        public void SaveToFile(string strDirName, string strFileName, string strFileNameHash)
        {
            GCMSMTMaster oGCMSMTMaster;
            StreamWriter sw = null;
            // Stays null until the first non-null record, which is what the hash step tests.
            StringBuilder sb = null;

            try
            {
                // Only PMaxNameLength is read from the master object here. All other block widths
                // in this method are the literal 35.
                oGCMSMTMaster = ContainerForm.PGCMSMTMaster;

                // With append set to false, an existing file of that name is replaced. The folder
                // is created beforehand by CheckSaveFoldersExistance in the button handlers.
                sw = new StreamWriter(strDirName + strFileName, false);


                // Records are written in list order, which is also Sequenc order after a load or a
                // delete.
                foreach (GCMSMTTransactionDetail d in PListMaster)
                {
                    // A null entry produces no line and does not advance the numbering that a
                    // reload assigns.
                    if (d != null)
                    {
                        // A fresh builder per record, so after the loop sb holds only the last
                        // record's line.
                        sb = new StringBuilder("");
                        // Field order here must match the indexes read in PopulateTransactionList:
                        // 0 is the settlement account and 18 the charges account, 19 fields in
                        // all.
                        sb.Append("\"" + d.SettlementAccNo + "\"");
                        // A double quote inside a value is written as it is, with no escaping.
                        sb.Append(",");
                        sb.Append("\"" + d.ValueDate + "\"");
                        sb.Append(",");
                        sb.Append("\"" + d.CustomerReference + "\"");
                        sb.Append(",");
                        sb.Append("\"" + d.SectorSelection + "\"");
                        sb.Append(",");
                        sb.Append("\"" + d.Currency + "\"");
                        sb.Append(",");
                        sb.Append("\"" + d.RemitAmount + "\"");
                        sb.Append(",");
                        // Appending a space and then trimming turns a null property into an empty
                        // string and strips surrounding spaces. Fields without this wrapper, such
                        // as SettlementAccNo, are written as they stand.
                        sb.Append("\"" + (d.ExchangeMethod + " ").Trim() + "\"");
                        sb.Append(",");
                        sb.Append("\"" + (d.ContractNo + " ").Trim() + "\"");
                        sb.Append(",");

                        // A is tested before C, and C before D. If no flag is set, an empty quoted
                        // field is written, which a reload reads as option D.
                        if (d.IntermediaryBankOptionA)
                        {
                            // The prefix and the bank value share one quoted field. Worked
                            // example: a bank value of 40 characters is cut to its first 35 and
                            // then trimmed.
                            sb.Append("\"" + ContainerForm.PSavedOption_A);
                            // Options A and C write the prefix followed by the bank value, cut to
                            // 35 characters and trimmed, in the same quoted field.
                            sb.Append((d.IntermediaryBank + new string(' ', 35)).Substring(0, 35).Trim() + "\"");
                        }
                        else if (d.IntermediaryBankOptionC)
                        {
                            sb.Append("\"" + ContainerForm.PSavedOption_C);
                            sb.Append((d.IntermediaryBank + new string(' ', 35)).Substring(0, 35).Trim() + "\"");
                        }
                        else if (d.IntermediaryBankOptionD)
                        {
                            // Option D is written as four blocks, each padded or cut to exactly 35
                            // characters, with no separator. This gives one 140-character quoted
                            // field. Trailing spaces are kept here, unlike options A and C, which
                            // trim.
                            sb.Append("\"" + (d.IntermediaryBank + new string(' ', 35)).Substring(0, 35));
                            sb.Append((d.IntermediaryBranch + new string(' ', 35)).Substring(0, 35));
                            sb.Append((d.IntermediaryBankAddress1 + new string(' ', 35)).Substring(0, 35));
                            sb.Append((d.IntermediaryBankAddress2 + new string(' ', 35)).Substring(0, 35) + "\"");
                        }
                        else
                        {
                            // Two quote characters make an empty field. The field count stays at
                            // 19.
                            sb.Append("\"\"");
                        }

                        sb.Append(",");
                        // The master code is trimmed on write, although the load copies field 9
                        // without trimming.
                        sb.Append("\"" + (d.IntermediaryBankMasterCode + " ").Trim() + "\"");
                        sb.Append(",");

                        // Beneficiary options follow the same precedence and layout as the
                        // intermediary bank above.
                        if (d.BeneficiaryBankOptionA)
                        {
                            sb.Append("\"" + ContainerForm.PSavedOption_A);
                            sb.Append((d.BeneficiaryBank + new string(' ', 35)).Substring(0, 35).Trim() + "\"");
                        }
                        else if (d.BeneficiaryBankOptionC)
                        {
                            sb.Append("\"" + ContainerForm.PSavedOption_C);
                            sb.Append((d.BeneficiaryBank + new string(' ', 35)).Substring(0, 35).Trim() + "\"");
                        }
                        else if (d.BeneficiaryBankOptionD)
                        {
                            sb.Append("\"" + (d.BeneficiaryBank + new string(' ', 35)).Substring(0, 35));
                            sb.Append((d.BeneficiaryBranch + new string(' ', 35)).Substring(0, 35));
                            sb.Append((d.BeneficiaryBankAddress1 + new string(' ', 35)).Substring(0, 35));
                            sb.Append((d.BeneficiaryBankAddress2 + new string(' ', 35)).Substring(0, 35) + "\"");
                        }
                        else
                        {
                            sb.Append("\"\"");
                        }

                        sb.Append(",");
                        sb.Append("\"" + (d.BeneficiaryBankMasterCode + " ").Trim() + "\"");
                        sb.Append(",");
                        // The beneficiary account is trimmed on write, so padding around it does
                        // not survive a round trip.
                        sb.Append("\"" + (d.BeneficiaryAccNo + " ").Trim() + "\"");
                        sb.Append(",");
                        // Beneficiary names are always written as four untrimmed 35-character
                        // blocks, whichever bank option is set. The message lines below follow the
                        // same layout.
                        sb.Append("\"" + (d.BeneficiaryName1 + new string(' ', 35)).Substring(0, 35));
                        // Worked example: a 10-character name is padded with 25 spaces, so the
                        // four name blocks together are always 140 characters.
                        sb.Append((d.BeneficiaryName2 + new string(' ', 35)).Substring(0, 35));
                        sb.Append((d.BeneficiaryName3 + new string(' ', 35)).Substring(0, 35));
                        sb.Append((d.BeneficiaryName4 + new string(' ', 35)).Substring(0, 35) + "\"");
                        sb.Append(",");
                        // Four message blocks of 35 give a 140-character field, like the names.
                        sb.Append("\"" + (d.BeneficiaryMsg1 + new string(' ', 35)).Substring(0, 35));
                        sb.Append((d.BeneficiaryMsg2 + new string(' ', 35)).Substring(0, 35));
                        sb.Append((d.BeneficiaryMsg3 + new string(' ', 35)).Substring(0, 35));
                        sb.Append((d.BeneficiaryMsg4 + new string(' ', 35)).Substring(0, 35) + "\"");
                        sb.Append(",");
                        sb.Append("\"" + (d.BeneficiaryRemitPurpose + " ").Trim() + "\"");
                        sb.Append(",");
                        // Three blocks of 35 give a 105-character field, matching the three lines
                        // read back from field 16.
                        sb.Append("\"" + (d.BeneficiaryRemitInfo1 + new string(' ', 35)).Substring(0, 35));
                        sb.Append((d.BeneficiaryRemitInfo2 + new string(' ', 35)).Substring(0, 35));
                        sb.Append((d.BeneficiaryRemitInfo3 + new string(' ', oGCMSMTMaster.PMaxNameLength)).Substring(0, 35) + "\"");
                        sb.Append(",");
                        // If the loaded value matched the bank-charges table, this holds the
                        // table's code rather than the original file text.
                        sb.Append("\"" + d.BankCharges + "\"");
                        sb.Append(",");
                        // The charges account is the last field. No comma follows it.
                        sb.Append("\"" + (d.ChargesAcc + " ").Trim() + "\"");
                        // WriteLine ends every record with a line break, including the last one,
                        // and the hash covers these line breaks.
                        sw.WriteLine(sb);
                    }
                }

                // sb is only set once at least one non-null record was written. An empty list
                // still produces an empty data file, but no hash file.
                if (((sb != null) && sb.Length > 0))
                {
                    // The data writer must be closed before the file is read back. Otherwise its
                    // buffered rows would be missing from the text that is hashed.
                    if (sw != null)
                    {
                        // sw still points at the data writer here, and after this point it is
                        // reused for the hash file.
                        sw.Close();
                    }

                    // Generate Hash File
                    string strContent = System.IO.File.ReadAllText(strDirName + strFileName);
                    // The hash is taken over the text read back from the finished file, which is
                    // why the writer is closed first: unflushed rows would be missing from the
                    // hash. The hash file holds one line and is replaced on each save.
                    string strContentHash = HelperModule.ComputeHashAsHexString(strContent, "SHA512");
                    // sw is reused for the hash file, so the finally block closes this writer. The
                    // data writer was closed above.
                    sw = new StreamWriter(strDirName + strFileNameHash, false);
                    // WriteLine adds a line break after the digest, so the hash file holds the hex
                    // text followed by a newline.
                    sw.WriteLine(strContentHash);
                }
            }
            catch (FileNotFoundException ex)
            {
                // All three catch blocks rethrow only the message as MagicException, so the caller
                // cannot tell a missing file from other failures.
                throw new MyException.MagicException(ex.Message);
            }
            catch (MyException.MagicException ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
            finally
            {
                // With an empty list this closes the data writer, which is then the only writer
                // opened. Otherwise it closes the hash writer.
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Archives any previous copy of these two names from the upload folder, then writes the
        /// data and hash files there again. SaveCollection passes PUploadFilePath as the directory,
        /// which matches the path the write uses.
        /// </summary>
        public void SaveToFileAndUpload(string strDirName, string strFileName, string strFileNameHash)
        {
            // Old files are moved to the archive before the new ones are written, so the upload
            // folder keeps only the latest file of this name.
            try
            {
                // Check whether old file exist in uploaded folder. If exists move to archive folder
                CheckAndMoveOldFile(strDirName, strFileName, strFileNameHash);

                // Save new file
                SaveToFile(ContainerForm.PUploadFilePath, strFileName, strFileNameHash);
            }
            catch (MyException.MagicException ex)
            {
                // Wraps failures from archiving or writing with their message only. An archive
                // failure stops the upload write.
                throw new MyException.MagicException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Moves an existing data file and hash file of these names from the given folder into
        /// PArchiveFilePath, each renamed with a shared timestamp suffix. Worked example: "OUT.txt"
        /// and "OUTHASH.txt" become "OUT_", then 14 timestamp digits, then PTxtFileExt, and
        /// likewise "OUTHASH_" with the same digits.
        /// </summary>
        public void CheckAndMoveOldFile(string strDirName, string strFileName, string strFileNameHash)
        {
            FileInfo fi = null;
            string strNewFileName, strNewFileNameHash, dt;
            string[] arrFileName;

            try
            {
                // One timestamp is shared, so an archived data file and its hash file carry the
                // same suffix. It has one-second resolution.
                dt = DateTime.Now.ToString("yyyyMMddHHmmss");

                //Exclude existing file extension and append datetime and extension (if any)
                strNewFileName = strFileName;

                // A name without a dot is used whole as the stem.
                if (strFileName.Contains("."))
                {
                    // Only the part before the first dot is kept, so "OUT.v2.txt" becomes "OUT".
                    // The archive name then always ends in PTxtFileExt, whatever the original
                    // extension was.
                    arrFileName = strFileName.Split('.');

                    if (arrFileName.Length > 0)
                    {
                        // For "A.B.txt" the stem is "A", and everything after the first dot is
                        // dropped.
                        strNewFileName = arrFileName[0];
                    }
                }

                // The archive name always takes PTxtFileExt, even when the original file had
                // another extension such as csv.
                strNewFileName = strNewFileName + "_" + dt + ContainerForm.PTxtFileExt;

                //Exclude existing file extension and append datetime and extension (if any)
                strNewFileNameHash = strFileNameHash;
                if (strFileNameHash.Contains("."))
                {
                    // For the hash name "AHASH.BHASH.txt" the stem becomes "AHASH".
                    arrFileName = strFileNameHash.Split('.');

                    if (strNewFileNameHash.Length > 0)
                    {
                        // As for the data file, only the text before the first dot is kept.
                        strNewFileNameHash = arrFileName[0];
                    }
                }

                // Same scheme for the hash name: "OUTHASH.txt" becomes "OUTHASH_", then the
                // yyyyMMddHHmmss stamp, then PTxtFileExt.
                strNewFileNameHash = strNewFileNameHash + "_" + dt + ContainerForm.PTxtFileExt;

                // Missing files are skipped without error, so a first upload of a name moves
                // nothing.
                if (System.IO.File.Exists(strDirName + strFileName))
                {
                    fi = new FileInfo(strDirName + strFileName);

                    // MoveTo does not overwrite, so it throws if the archive already holds a file
                    // of that name, for example after two uploads of the same name within one
                    // second. The data and hash files are moved independently, and either may be
                    // absent.
                    fi.MoveTo(ContainerForm.PArchiveFilePath + strNewFileName);
                }

                if (System.IO.File.Exists(strDirName + strFileNameHash))
                {
                    fi = new FileInfo(strDirName + strFileNameHash);

                    // The hash file is moved independently. If moving the data file threw, this
                    // move is not attempted.
                    fi.MoveTo(ContainerForm.PArchiveFilePath + strNewFileNameHash);
                }
            }
            catch (FileNotFoundException ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
        }

        /// <summary>
        /// The int parameter is compared with the cast of UPLOAD. Any other value checks the saved
        /// folder only. Folders are created only when missing, and the created ones are reported
        /// together in one message.
        /// </summary>
        public void CheckSaveFoldersExistance(int strActionType)
        {
            string strContent = "";

            try
            {
                if (!System.IO.Directory.Exists(ContainerForm.PSavedFilePath))
                {
                    // CreateDirectory also creates any missing parent folders in the path.
                    System.IO.Directory.CreateDirectory(ContainerForm.PSavedFilePath);
                    // Each created folder adds one line. The lines are shown together at the end,
                    // and only if at least one folder was created. The upload and archive folders
                    // are checked only for UPLOAD.
                    strContent = strContent + msgReader.GetString("E04000010") + "\r\n";
                }

                if (strActionType == (int)eListAction.UPLOAD)
                {
                    if (!System.IO.Directory.Exists(ContainerForm.PUploadFilePath))
                    {
                        System.IO.Directory.CreateDirectory(ContainerForm.PUploadFilePath);
                        strContent = strContent + msgReader.GetString("E04000020") + "\r\n";
                    }

                    if (!System.IO.Directory.Exists(ContainerForm.PArchiveFilePath))
                    {
                        System.IO.Directory.CreateDirectory(ContainerForm.PArchiveFilePath);
                        strContent = strContent + msgReader.GetString("E04000030") + "\r\n";
                    }
                }

                // Nothing is shown when every folder already existed.
                if (strContent.Trim() != "")
                {
                    MessageBox.Show(strContent, "MAGIC Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
        }

        /// <summary>
        /// Formats an amount with the currency's number of decimal places, for example "12.3" with
        /// 2 places gives "12.30". Worked negative example: "-2.5" with 0 places becomes -2.6,
        /// which formats as "-3", so the adjustment always moves the value downward.
        /// </summary>
        public string GetRemitAmountFormat(string strRemitAmount, string strCurrencyCode)
        {
            // Starts as the input, so blank input is returned exactly as given, spaces included.
            string strOutput = strRemitAmount;
            // This lookup is outside the try, so its failures reach the caller unwrapped.
            Int16 intDecimalPoint = HelperModule.GetCurrencyDecimalPoint(strCurrencyCode);


            try
            {
                // Blank or whitespace-only input is returned unchanged.
                if (strRemitAmount.Trim() == "")
                {
                    strOutput = strRemitAmount;
                }
                else
                {
                    // Subtracts one unit of the next decimal place before formatting, so an exact
                    // half rounds down instead of up. With 0 decimals, "2.5" becomes 2.4 and
                    // formats as "2". With 2 decimals, "100" becomes 99.999 and still formats as
                    // "100.00". double.Parse uses the current culture's decimal separator.
                    strOutput = (double.Parse(strOutput) - Math.Pow(10, -(intDecimalPoint + 1))).ToString("F" + intDecimalPoint.ToString());
                }

                // The result is text formatted with the current culture's decimal separator, the
                // same culture used to parse the input.
                return strOutput;
            }
            catch (Exception ex)
            {
                throw new MyException.MagicException(ex.Message);
            }
        }

        #endregion

        #region DESIGNER METHODS

        /// <summary>
        /// Holds components created with this container. The binding source is one of them, so it
        /// is disposed together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            // Only disposes when called from Dispose() rather than a finalizer, and only if the
            // designer created the container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call disposes the child controls, including the grid and the buttons.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, the binding source and the button bar. The grid's column order matters:
        /// index 0 is the tick box and index 1 is Sequenc, which GetSelectedItemSequence and the
        /// CellEnter handler rely on. AutoGenerateColumns is false, so only listed columns appear.
        /// AllowUserToAddRows is false, so the grid's row count equals the record count.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TransListGroupBox = new System.Windows.Forms.GroupBox();
            this.TransListDatagridView = new System.Windows.Forms.DataGridView();
            this.colActionChecked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.sequencDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.currencyDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remitAmountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customerReferenceDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settlementAccNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settlementAccName1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryAccNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryName1DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.templateIDDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chargesAccName1DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settlementAccNoAndNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settlementAccName2DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settlementAccName3DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settlementAccName4DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settlementBankDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settlementBranchDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settlementBankAddress1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settlementBankAddress2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settlementAccCurrencyDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sectorSelectionDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exchangeMethodDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contractNoDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intermediaryBankAndBranchDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intermediaryBankDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intermediaryBranchDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intermediaryBankAddress1DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intermediaryBankAddress2DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intermediaryBankMasterCodeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intermediaryBankOptionDDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.intermediaryBankOptionADataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.intermediaryBankOptionCDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.intermediaryBankSWIFTBICDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intermediaryBankNCCDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryBankAndBranchDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryBankDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryBranchDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryBankAddress1DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryBankAddress2DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryBankMasterCodeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryBankOptionDDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.beneficiaryBankOptionADataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.beneficiaryBankOptionCDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.beneficiaryBankSWIFTBICDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryBankNCCDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryAccNoAndNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryName2DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryName3DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryName4DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryMsg1DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryMsg2DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryMsg3DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryMsg4DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryRemitPurposeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryRemitInfo1DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryRemitInfo2DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beneficiaryRemitInfo3DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bankChargesDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chargesAccNoAndNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chargesAccDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chargesAccName2DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chargesAccName3DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chargesAccName4DataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createdByDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createdDateDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modifiedByDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modifiedDateDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.originalModifiedByDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.originalModifiedDateDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sequenceDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myCollectionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GCMSMTTransactionDetailCollectionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.BeneficiaryName1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChargesAccName1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryMsg3DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryBankAddress1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChargesAccName2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryBankAddress2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IntermediaryBranchDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IntermediaryBankAddress2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SectorSelectionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IntermediaryBankAddress1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryMsg1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryMsg2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryBankDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SettlementAccName2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SettlementAccName4DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChargesAccDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryRemitPurposeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryRemitInfo2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryRemitInfo3DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContractNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IntermediaryBankNCCDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModifiedDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IntermediaryBankSWIFTBICDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SettlementAccName3DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExchangeMethodDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BankChargesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryName3DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryBranchDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OriginalModifiedDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryName4DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryMsg4DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryName2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryBankSWIFTBICDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OriginalModifiedByDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreatedByDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TemplateIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IntermediaryBankDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModifiedByDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryRemitInfo1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreatedDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryBankNCCDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChargesAccName3DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IntermediaryBankMasterCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficiaryBankMasterCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChargesAccName4DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransListButtonGroupBox = new System.Windows.Forms.GroupBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.TransListPanel = new System.Windows.Forms.Panel();
            this.TransListGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TransListDatagridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GCMSMTTransactionDetailCollectionBindingSource)).BeginInit();
            this.TransListButtonGroupBox.SuspendLayout();
            this.TransListPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TransListGroupBox
            // 
            this.TransListGroupBox.Controls.Add(this.TransListDatagridView);
            this.TransListGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TransListGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TransListGroupBox.Location = new System.Drawing.Point(0, 0);
            this.TransListGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.TransListGroupBox.Name = "TransListGroupBox";
            this.TransListGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.TransListGroupBox.Size = new System.Drawing.Size(1124, 580);
            this.TransListGroupBox.TabIndex = 0;
            this.TransListGroupBox.TabStop = false;
            this.TransListGroupBox.Text = "List of Transactions : ";
            // 
            // TransListDatagridView
            // 
            this.TransListDatagridView.AllowUserToAddRows = false;
            this.TransListDatagridView.AllowUserToDeleteRows = false;
            this.TransListDatagridView.AllowUserToResizeRows = false;
            this.TransListDatagridView.AutoGenerateColumns = false;
            this.TransListDatagridView.BackgroundColor = System.Drawing.SystemColors.AppWorkspace;
            this.TransListDatagridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TransListDatagridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colActionChecked,
            this.sequencDataGridViewTextBoxColumn,
            this.currencyDataGridViewTextBoxColumn,
            this.valueDateDataGridViewTextBoxColumn,
            this.remitAmountDataGridViewTextBoxColumn,
            this.customerReferenceDataGridViewTextBoxColumn,
            this.settlementAccNoDataGridViewTextBoxColumn,
            this.settlementAccName1DataGridViewTextBoxColumn,
            this.beneficiaryAccNoDataGridViewTextBoxColumn,
            this.beneficiaryName1DataGridViewTextBoxColumn1,
            this.templateIDDataGridViewTextBoxColumn1,
            this.chargesAccName1DataGridViewTextBoxColumn1,
            this.settlementAccNoAndNameDataGridViewTextBoxColumn,
            this.settlementAccName2DataGridViewTextBoxColumn1,
            this.settlementAccName3DataGridViewTextBoxColumn1,
            this.settlementAccName4DataGridViewTextBoxColumn1,
            this.settlementBankDataGridViewTextBoxColumn,
            this.settlementBranchDataGridViewTextBoxColumn,
            this.settlementBankAddress1DataGridViewTextBoxColumn,
            this.settlementBankAddress2DataGridViewTextBoxColumn,
            this.settlementAccCurrencyDataGridViewTextBoxColumn,
            this.sectorSelectionDataGridViewTextBoxColumn1,
            this.exchangeMethodDataGridViewTextBoxColumn1,
            this.contractNoDataGridViewTextBoxColumn1,
            this.intermediaryBankAndBranchDataGridViewTextBoxColumn,
            this.intermediaryBankDataGridViewTextBoxColumn1,
            this.intermediaryBranchDataGridViewTextBoxColumn1,
            this.intermediaryBankAddress1DataGridViewTextBoxColumn1,
            this.intermediaryBankAddress2DataGridViewTextBoxColumn1,
            this.intermediaryBankMasterCodeDataGridViewTextBoxColumn1,
            this.intermediaryBankOptionDDataGridViewCheckBoxColumn,
            this.intermediaryBankOptionADataGridViewCheckBoxColumn,
            this.intermediaryBankOptionCDataGridViewCheckBoxColumn,
            this.intermediaryBankSWIFTBICDataGridViewTextBoxColumn1,
            this.intermediaryBankNCCDataGridViewTextBoxColumn1,
            this.beneficiaryBankAndBranchDataGridViewTextBoxColumn,
            this.beneficiaryBankDataGridViewTextBoxColumn1,
            this.beneficiaryBranchDataGridViewTextBoxColumn1,
            this.beneficiaryBankAddress1DataGridViewTextBoxColumn1,
            this.beneficiaryBankAddress2DataGridViewTextBoxColumn1,
            this.beneficiaryBankMasterCodeDataGridViewTextBoxColumn1,
            this.beneficiaryBankOptionDDataGridViewCheckBoxColumn,
            this.beneficiaryBankOptionADataGridViewCheckBoxColumn,
            this.beneficiaryBankOptionCDataGridViewCheckBoxColumn,
            this.beneficiaryBankSWIFTBICDataGridViewTextBoxColumn1,
            this.beneficiaryBankNCCDataGridViewTextBoxColumn1,
            this.beneficiaryAccNoAndNameDataGridViewTextBoxColumn,
            this.beneficiaryName2DataGridViewTextBoxColumn1,
            this.beneficiaryName3DataGridViewTextBoxColumn1,
            this.beneficiaryName4DataGridViewTextBoxColumn1,
            this.beneficiaryMsg1DataGridViewTextBoxColumn1,
            this.beneficiaryMsg2DataGridViewTextBoxColumn1,
            this.beneficiaryMsg3DataGridViewTextBoxColumn1,
            this.beneficiaryMsg4DataGridViewTextBoxColumn1,
            this.beneficiaryRemitPurposeDataGridViewTextBoxColumn1,
            this.beneficiaryRemitInfo1DataGridViewTextBoxColumn1,
            this.beneficiaryRemitInfo2DataGridViewTextBoxColumn1,
            this.beneficiaryRemitInfo3DataGridViewTextBoxColumn1,
            this.bankChargesDataGridViewTextBoxColumn1,
            this.chargesAccNoAndNameDataGridViewTextBoxColumn,
            this.chargesAccDataGridViewTextBoxColumn1,
            this.chargesAccName2DataGridViewTextBoxColumn1,
            this.chargesAccName3DataGridViewTextBoxColumn1,
            this.chargesAccName4DataGridViewTextBoxColumn1,
            this.createdByDataGridViewTextBoxColumn1,
            this.createdDateDataGridViewTextBoxColumn1,
            this.modifiedByDataGridViewTextBoxColumn1,
            this.modifiedDateDataGridViewTextBoxColumn1,
            this.originalModifiedByDataGridViewTextBoxColumn1,
            this.originalModifiedDateDataGridViewTextBoxColumn1,
            this.sequenceDataGridViewTextBoxColumn,
            this.myCollectionDataGridViewTextBoxColumn,
            this.errorDataGridViewTextBoxColumn});
            this.TransListDatagridView.DataSource = this.GCMSMTTransactionDetailCollectionBindingSource;
            this.TransListDatagridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TransListDatagridView.GridColor = System.Drawing.SystemColors.ControlDark;
            this.TransListDatagridView.Location = new System.Drawing.Point(4, 16);
            this.TransListDatagridView.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.TransListDatagridView.MultiSelect = false;
            this.TransListDatagridView.Name = "TransListDatagridView";
            this.TransListDatagridView.RowHeadersVisible = false;
            this.TransListDatagridView.Size = new System.Drawing.Size(1116, 561);
            this.TransListDatagridView.TabIndex = 0;
            // 
            // colActionChecked
            // 
            this.colActionChecked.DataPropertyName = "colAction";
            this.colActionChecked.HeaderText = "";
            this.colActionChecked.Name = "colActionChecked";
            this.colActionChecked.Width = 50;
            // 
            // sequencDataGridViewTextBoxColumn
            // 
            this.sequencDataGridViewTextBoxColumn.DataPropertyName = "Sequenc";
            this.sequencDataGridViewTextBoxColumn.HeaderText = "No";
            this.sequencDataGridViewTextBoxColumn.Name = "sequencDataGridViewTextBoxColumn";
            this.sequencDataGridViewTextBoxColumn.Width = 40;
            // 
            // currencyDataGridViewTextBoxColumn
            // 
            this.currencyDataGridViewTextBoxColumn.DataPropertyName = "Currency";
            this.currencyDataGridViewTextBoxColumn.HeaderText = "Currency";
            this.currencyDataGridViewTextBoxColumn.Name = "currencyDataGridViewTextBoxColumn";
            // 
            // valueDateDataGridViewTextBoxColumn
            // 
            this.valueDateDataGridViewTextBoxColumn.DataPropertyName = "ValueDate";
            this.valueDateDataGridViewTextBoxColumn.HeaderText = "Value Date";
            this.valueDateDataGridViewTextBoxColumn.Name = "valueDateDataGridViewTextBoxColumn";
            // 
            // remitAmountDataGridViewTextBoxColumn
            // 
            this.remitAmountDataGridViewTextBoxColumn.DataPropertyName = "RemitAmount";
            this.remitAmountDataGridViewTextBoxColumn.HeaderText = "Remittance Amount";
            this.remitAmountDataGridViewTextBoxColumn.Name = "remitAmountDataGridViewTextBoxColumn";
            this.remitAmountDataGridViewTextBoxColumn.Width = 150;
            // 
            // customerReferenceDataGridViewTextBoxColumn
            // 
            this.customerReferenceDataGridViewTextBoxColumn.DataPropertyName = "CustomerReference";
            this.customerReferenceDataGridViewTextBoxColumn.HeaderText = "Customer Reference";
            this.customerReferenceDataGridViewTextBoxColumn.Name = "customerReferenceDataGridViewTextBoxColumn";
            this.customerReferenceDataGridViewTextBoxColumn.Width = 150;
            // 
            // settlementAccNoDataGridViewTextBoxColumn
            // 
            this.settlementAccNoDataGridViewTextBoxColumn.DataPropertyName = "SettlementAccNo";
            this.settlementAccNoDataGridViewTextBoxColumn.HeaderText = "Settlement Acc No";
            this.settlementAccNoDataGridViewTextBoxColumn.Name = "settlementAccNoDataGridViewTextBoxColumn";
            this.settlementAccNoDataGridViewTextBoxColumn.Width = 150;
            // 
            // settlementAccName1DataGridViewTextBoxColumn
            // 
            this.settlementAccName1DataGridViewTextBoxColumn.DataPropertyName = "SettlementAccName1";
            this.settlementAccName1DataGridViewTextBoxColumn.HeaderText = "Settlement Acc Name";
            this.settlementAccName1DataGridViewTextBoxColumn.Name = "settlementAccName1DataGridViewTextBoxColumn";
            this.settlementAccName1DataGridViewTextBoxColumn.Width = 150;
            // 
            // beneficiaryAccNoDataGridViewTextBoxColumn
            // 
            this.beneficiaryAccNoDataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryAccNo";
            this.beneficiaryAccNoDataGridViewTextBoxColumn.HeaderText = "Beneficiary Acc No";
            this.beneficiaryAccNoDataGridViewTextBoxColumn.Name = "beneficiaryAccNoDataGridViewTextBoxColumn";
            this.beneficiaryAccNoDataGridViewTextBoxColumn.Width = 150;
            // 
            // beneficiaryName1DataGridViewTextBoxColumn1
            // 
            this.beneficiaryName1DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryName1";
            this.beneficiaryName1DataGridViewTextBoxColumn1.HeaderText = "Beneficiary Name";
            this.beneficiaryName1DataGridViewTextBoxColumn1.Name = "beneficiaryName1DataGridViewTextBoxColumn1";
            this.beneficiaryName1DataGridViewTextBoxColumn1.Width = 150;
            // 
            // templateIDDataGridViewTextBoxColumn1
            // 
            this.templateIDDataGridViewTextBoxColumn1.DataPropertyName = "TemplateID";
            this.templateIDDataGridViewTextBoxColumn1.HeaderText = "TemplateID";
            this.templateIDDataGridViewTextBoxColumn1.Name = "templateIDDataGridViewTextBoxColumn1";
            this.templateIDDataGridViewTextBoxColumn1.Visible = false;
            // 
            // chargesAccName1DataGridViewTextBoxColumn1
            // 
            this.chargesAccName1DataGridViewTextBoxColumn1.DataPropertyName = "ChargesAccName1";
            this.chargesAccName1DataGridViewTextBoxColumn1.HeaderText = "ChargesAccName1";
            this.chargesAccName1DataGridViewTextBoxColumn1.Name = "chargesAccName1DataGridViewTextBoxColumn1";
            this.chargesAccName1DataGridViewTextBoxColumn1.Visible = false;
            // 
            // settlementAccNoAndNameDataGridViewTextBoxColumn
            // 
            this.settlementAccNoAndNameDataGridViewTextBoxColumn.DataPropertyName = "SettlementAccNoAndName";
            this.settlementAccNoAndNameDataGridViewTextBoxColumn.HeaderText = "SettlementAccNoAndName";
            this.settlementAccNoAndNameDataGridViewTextBoxColumn.Name = "settlementAccNoAndNameDataGridViewTextBoxColumn";
            this.settlementAccNoAndNameDataGridViewTextBoxColumn.Visible = false;
            // 
            // settlementAccName2DataGridViewTextBoxColumn1
            // 
            this.settlementAccName2DataGridViewTextBoxColumn1.DataPropertyName = "SettlementAccName2";
            this.settlementAccName2DataGridViewTextBoxColumn1.HeaderText = "SettlementAccName2";
            this.settlementAccName2DataGridViewTextBoxColumn1.Name = "settlementAccName2DataGridViewTextBoxColumn1";
            this.settlementAccName2DataGridViewTextBoxColumn1.Visible = false;
            // 
            // settlementAccName3DataGridViewTextBoxColumn1
            // 
            this.settlementAccName3DataGridViewTextBoxColumn1.DataPropertyName = "SettlementAccName3";
            this.settlementAccName3DataGridViewTextBoxColumn1.HeaderText = "SettlementAccName3";
            this.settlementAccName3DataGridViewTextBoxColumn1.Name = "settlementAccName3DataGridViewTextBoxColumn1";
            this.settlementAccName3DataGridViewTextBoxColumn1.Visible = false;
            // 
            // settlementAccName4DataGridViewTextBoxColumn1
            // 
            this.settlementAccName4DataGridViewTextBoxColumn1.DataPropertyName = "SettlementAccName4";
            this.settlementAccName4DataGridViewTextBoxColumn1.HeaderText = "SettlementAccName4";
            this.settlementAccName4DataGridViewTextBoxColumn1.Name = "settlementAccName4DataGridViewTextBoxColumn1";
            this.settlementAccName4DataGridViewTextBoxColumn1.Visible = false;
            // 
            // settlementBankDataGridViewTextBoxColumn
            // 
            this.settlementBankDataGridViewTextBoxColumn.DataPropertyName = "SettlementBank";
            this.settlementBankDataGridViewTextBoxColumn.HeaderText = "SettlementBank";
            this.settlementBankDataGridViewTextBoxColumn.Name = "settlementBankDataGridViewTextBoxColumn";
            this.settlementBankDataGridViewTextBoxColumn.Visible = false;
            // 
            // settlementBranchDataGridViewTextBoxColumn
            // 
            this.settlementBranchDataGridViewTextBoxColumn.DataPropertyName = "SettlementBranch";
            this.settlementBranchDataGridViewTextBoxColumn.HeaderText = "SettlementBranch";
            this.settlementBranchDataGridViewTextBoxColumn.Name = "settlementBranchDataGridViewTextBoxColumn";
            this.settlementBranchDataGridViewTextBoxColumn.Visible = false;
            // 
            // settlementBankAddress1DataGridViewTextBoxColumn
            // 
            this.settlementBankAddress1DataGridViewTextBoxColumn.DataPropertyName = "SettlementBankAddress1";
            this.settlementBankAddress1DataGridViewTextBoxColumn.HeaderText = "SettlementBankAddress1";
            this.settlementBankAddress1DataGridViewTextBoxColumn.Name = "settlementBankAddress1DataGridViewTextBoxColumn";
            this.settlementBankAddress1DataGridViewTextBoxColumn.Visible = false;
            // 
            // settlementBankAddress2DataGridViewTextBoxColumn
            // 
            this.settlementBankAddress2DataGridViewTextBoxColumn.DataPropertyName = "SettlementBankAddress2";
            this.settlementBankAddress2DataGridViewTextBoxColumn.HeaderText = "SettlementBankAddress2";
            this.settlementBankAddress2DataGridViewTextBoxColumn.Name = "settlementBankAddress2DataGridViewTextBoxColumn";
            this.settlementBankAddress2DataGridViewTextBoxColumn.Visible = false;
            // 
            // settlementAccCurrencyDataGridViewTextBoxColumn
            // 
            this.settlementAccCurrencyDataGridViewTextBoxColumn.DataPropertyName = "SettlementAccCurrency";
            this.settlementAccCurrencyDataGridViewTextBoxColumn.HeaderText = "SettlementAccCurrency";
            this.settlementAccCurrencyDataGridViewTextBoxColumn.Name = "settlementAccCurrencyDataGridViewTextBoxColumn";
            this.settlementAccCurrencyDataGridViewTextBoxColumn.Visible = false;
            // 
            // sectorSelectionDataGridViewTextBoxColumn1
            // 
            this.sectorSelectionDataGridViewTextBoxColumn1.DataPropertyName = "SectorSelection";
            this.sectorSelectionDataGridViewTextBoxColumn1.HeaderText = "SectorSelection";
            this.sectorSelectionDataGridViewTextBoxColumn1.Name = "sectorSelectionDataGridViewTextBoxColumn1";
            this.sectorSelectionDataGridViewTextBoxColumn1.Visible = false;
            // 
            // exchangeMethodDataGridViewTextBoxColumn1
            // 
            this.exchangeMethodDataGridViewTextBoxColumn1.DataPropertyName = "ExchangeMethod";
            this.exchangeMethodDataGridViewTextBoxColumn1.HeaderText = "ExchangeMethod";
            this.exchangeMethodDataGridViewTextBoxColumn1.Name = "exchangeMethodDataGridViewTextBoxColumn1";
            this.exchangeMethodDataGridViewTextBoxColumn1.Visible = false;
            // 
            // contractNoDataGridViewTextBoxColumn1
            // 
            this.contractNoDataGridViewTextBoxColumn1.DataPropertyName = "ContractNo";
            this.contractNoDataGridViewTextBoxColumn1.HeaderText = "ContractNo";
            this.contractNoDataGridViewTextBoxColumn1.Name = "contractNoDataGridViewTextBoxColumn1";
            this.contractNoDataGridViewTextBoxColumn1.Visible = false;
            // 
            // intermediaryBankAndBranchDataGridViewTextBoxColumn
            // 
            this.intermediaryBankAndBranchDataGridViewTextBoxColumn.DataPropertyName = "IntermediaryBankAndBranch";
            this.intermediaryBankAndBranchDataGridViewTextBoxColumn.HeaderText = "IntermediaryBankAndBranch";
            this.intermediaryBankAndBranchDataGridViewTextBoxColumn.Name = "intermediaryBankAndBranchDataGridViewTextBoxColumn";
            this.intermediaryBankAndBranchDataGridViewTextBoxColumn.Visible = false;
            // 
            // intermediaryBankDataGridViewTextBoxColumn1
            // 
            this.intermediaryBankDataGridViewTextBoxColumn1.DataPropertyName = "IntermediaryBank";
            this.intermediaryBankDataGridViewTextBoxColumn1.HeaderText = "IntermediaryBank";
            this.intermediaryBankDataGridViewTextBoxColumn1.Name = "intermediaryBankDataGridViewTextBoxColumn1";
            this.intermediaryBankDataGridViewTextBoxColumn1.Visible = false;
            // 
            // intermediaryBranchDataGridViewTextBoxColumn1
            // 
            this.intermediaryBranchDataGridViewTextBoxColumn1.DataPropertyName = "IntermediaryBranch";
            this.intermediaryBranchDataGridViewTextBoxColumn1.HeaderText = "IntermediaryBranch";
            this.intermediaryBranchDataGridViewTextBoxColumn1.Name = "intermediaryBranchDataGridViewTextBoxColumn1";
            this.intermediaryBranchDataGridViewTextBoxColumn1.Visible = false;
            // 
            // intermediaryBankAddress1DataGridViewTextBoxColumn1
            // 
            this.intermediaryBankAddress1DataGridViewTextBoxColumn1.DataPropertyName = "IntermediaryBankAddress1";
            this.intermediaryBankAddress1DataGridViewTextBoxColumn1.HeaderText = "IntermediaryBankAddress1";
            this.intermediaryBankAddress1DataGridViewTextBoxColumn1.Name = "intermediaryBankAddress1DataGridViewTextBoxColumn1";
            this.intermediaryBankAddress1DataGridViewTextBoxColumn1.Visible = false;
            // 
            // intermediaryBankAddress2DataGridViewTextBoxColumn1
            // 
            this.intermediaryBankAddress2DataGridViewTextBoxColumn1.DataPropertyName = "IntermediaryBankAddress2";
            this.intermediaryBankAddress2DataGridViewTextBoxColumn1.HeaderText = "IntermediaryBankAddress2";
            this.intermediaryBankAddress2DataGridViewTextBoxColumn1.Name = "intermediaryBankAddress2DataGridViewTextBoxColumn1";
            this.intermediaryBankAddress2DataGridViewTextBoxColumn1.Visible = false;
            // 
            // intermediaryBankMasterCodeDataGridViewTextBoxColumn1
            // 
            this.intermediaryBankMasterCodeDataGridViewTextBoxColumn1.DataPropertyName = "IntermediaryBankMasterCode";
            this.intermediaryBankMasterCodeDataGridViewTextBoxColumn1.HeaderText = "IntermediaryBankMasterCode";
            this.intermediaryBankMasterCodeDataGridViewTextBoxColumn1.Name = "intermediaryBankMasterCodeDataGridViewTextBoxColumn1";
            this.intermediaryBankMasterCodeDataGridViewTextBoxColumn1.Visible = false;
            // 
            // intermediaryBankOptionDDataGridViewCheckBoxColumn
            // 
            this.intermediaryBankOptionDDataGridViewCheckBoxColumn.DataPropertyName = "IntermediaryBankOptionD";
            this.intermediaryBankOptionDDataGridViewCheckBoxColumn.HeaderText = "IntermediaryBankOptionD";
            this.intermediaryBankOptionDDataGridViewCheckBoxColumn.Name = "intermediaryBankOptionDDataGridViewCheckBoxColumn";
            this.intermediaryBankOptionDDataGridViewCheckBoxColumn.Visible = false;
            // 
            // intermediaryBankOptionADataGridViewCheckBoxColumn
            // 
            this.intermediaryBankOptionADataGridViewCheckBoxColumn.DataPropertyName = "IntermediaryBankOptionA";
            this.intermediaryBankOptionADataGridViewCheckBoxColumn.HeaderText = "IntermediaryBankOptionA";
            this.intermediaryBankOptionADataGridViewCheckBoxColumn.Name = "intermediaryBankOptionADataGridViewCheckBoxColumn";
            this.intermediaryBankOptionADataGridViewCheckBoxColumn.Visible = false;
            // 
            // intermediaryBankOptionCDataGridViewCheckBoxColumn
            // 
            this.intermediaryBankOptionCDataGridViewCheckBoxColumn.DataPropertyName = "IntermediaryBankOptionC";
            this.intermediaryBankOptionCDataGridViewCheckBoxColumn.HeaderText = "IntermediaryBankOptionC";
            this.intermediaryBankOptionCDataGridViewCheckBoxColumn.Name = "intermediaryBankOptionCDataGridViewCheckBoxColumn";
            this.intermediaryBankOptionCDataGridViewCheckBoxColumn.Visible = false;
            // 
            // intermediaryBankSWIFTBICDataGridViewTextBoxColumn1
            // 
            this.intermediaryBankSWIFTBICDataGridViewTextBoxColumn1.DataPropertyName = "IntermediaryBankSWIFTBIC";
            this.intermediaryBankSWIFTBICDataGridViewTextBoxColumn1.HeaderText = "IntermediaryBankSWIFTBIC";
            this.intermediaryBankSWIFTBICDataGridViewTextBoxColumn1.Name = "intermediaryBankSWIFTBICDataGridViewTextBoxColumn1";
            this.intermediaryBankSWIFTBICDataGridViewTextBoxColumn1.Visible = false;
            // 
            // intermediaryBankNCCDataGridViewTextBoxColumn1
            // 
            this.intermediaryBankNCCDataGridViewTextBoxColumn1.DataPropertyName = "IntermediaryBankNCC";
            this.intermediaryBankNCCDataGridViewTextBoxColumn1.HeaderText = "IntermediaryBankNCC";
            this.intermediaryBankNCCDataGridViewTextBoxColumn1.Name = "intermediaryBankNCCDataGridViewTextBoxColumn1";
            this.intermediaryBankNCCDataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryBankAndBranchDataGridViewTextBoxColumn
            // 
            this.beneficiaryBankAndBranchDataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryBankAndBranch";
            this.beneficiaryBankAndBranchDataGridViewTextBoxColumn.HeaderText = "BeneficiaryBankAndBranch";
            this.beneficiaryBankAndBranchDataGridViewTextBoxColumn.Name = "beneficiaryBankAndBranchDataGridViewTextBoxColumn";
            this.beneficiaryBankAndBranchDataGridViewTextBoxColumn.Visible = false;
            // 
            // beneficiaryBankDataGridViewTextBoxColumn1
            // 
            this.beneficiaryBankDataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryBank";
            this.beneficiaryBankDataGridViewTextBoxColumn1.HeaderText = "BeneficiaryBank";
            this.beneficiaryBankDataGridViewTextBoxColumn1.Name = "beneficiaryBankDataGridViewTextBoxColumn1";
            this.beneficiaryBankDataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryBranchDataGridViewTextBoxColumn1
            // 
            this.beneficiaryBranchDataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryBranch";
            this.beneficiaryBranchDataGridViewTextBoxColumn1.HeaderText = "BeneficiaryBranch";
            this.beneficiaryBranchDataGridViewTextBoxColumn1.Name = "beneficiaryBranchDataGridViewTextBoxColumn1";
            this.beneficiaryBranchDataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryBankAddress1DataGridViewTextBoxColumn1
            // 
            this.beneficiaryBankAddress1DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryBankAddress1";
            this.beneficiaryBankAddress1DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryBankAddress1";
            this.beneficiaryBankAddress1DataGridViewTextBoxColumn1.Name = "beneficiaryBankAddress1DataGridViewTextBoxColumn1";
            this.beneficiaryBankAddress1DataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryBankAddress2DataGridViewTextBoxColumn1
            // 
            this.beneficiaryBankAddress2DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryBankAddress2";
            this.beneficiaryBankAddress2DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryBankAddress2";
            this.beneficiaryBankAddress2DataGridViewTextBoxColumn1.Name = "beneficiaryBankAddress2DataGridViewTextBoxColumn1";
            this.beneficiaryBankAddress2DataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryBankMasterCodeDataGridViewTextBoxColumn1
            // 
            this.beneficiaryBankMasterCodeDataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryBankMasterCode";
            this.beneficiaryBankMasterCodeDataGridViewTextBoxColumn1.HeaderText = "BeneficiaryBankMasterCode";
            this.beneficiaryBankMasterCodeDataGridViewTextBoxColumn1.Name = "beneficiaryBankMasterCodeDataGridViewTextBoxColumn1";
            this.beneficiaryBankMasterCodeDataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryBankOptionDDataGridViewCheckBoxColumn
            // 
            this.beneficiaryBankOptionDDataGridViewCheckBoxColumn.DataPropertyName = "BeneficiaryBankOptionD";
            this.beneficiaryBankOptionDDataGridViewCheckBoxColumn.HeaderText = "BeneficiaryBankOptionD";
            this.beneficiaryBankOptionDDataGridViewCheckBoxColumn.Name = "beneficiaryBankOptionDDataGridViewCheckBoxColumn";
            this.beneficiaryBankOptionDDataGridViewCheckBoxColumn.Visible = false;
            // 
            // beneficiaryBankOptionADataGridViewCheckBoxColumn
            // 
            this.beneficiaryBankOptionADataGridViewCheckBoxColumn.DataPropertyName = "BeneficiaryBankOptionA";
            this.beneficiaryBankOptionADataGridViewCheckBoxColumn.HeaderText = "BeneficiaryBankOptionA";
            this.beneficiaryBankOptionADataGridViewCheckBoxColumn.Name = "beneficiaryBankOptionADataGridViewCheckBoxColumn";
            this.beneficiaryBankOptionADataGridViewCheckBoxColumn.Visible = false;
            // 
            // beneficiaryBankOptionCDataGridViewCheckBoxColumn
            // 
            this.beneficiaryBankOptionCDataGridViewCheckBoxColumn.DataPropertyName = "BeneficiaryBankOptionC";
            this.beneficiaryBankOptionCDataGridViewCheckBoxColumn.HeaderText = "BeneficiaryBankOptionC";
            this.beneficiaryBankOptionCDataGridViewCheckBoxColumn.Name = "beneficiaryBankOptionCDataGridViewCheckBoxColumn";
            this.beneficiaryBankOptionCDataGridViewCheckBoxColumn.Visible = false;
            // 
            // beneficiaryBankSWIFTBICDataGridViewTextBoxColumn1
            // 
            this.beneficiaryBankSWIFTBICDataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryBankSWIFTBIC";
            this.beneficiaryBankSWIFTBICDataGridViewTextBoxColumn1.HeaderText = "BeneficiaryBankSWIFTBIC";
            this.beneficiaryBankSWIFTBICDataGridViewTextBoxColumn1.Name = "beneficiaryBankSWIFTBICDataGridViewTextBoxColumn1";
            this.beneficiaryBankSWIFTBICDataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryBankNCCDataGridViewTextBoxColumn1
            // 
            this.beneficiaryBankNCCDataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryBankNCC";
            this.beneficiaryBankNCCDataGridViewTextBoxColumn1.HeaderText = "BeneficiaryBankNCC";
            this.beneficiaryBankNCCDataGridViewTextBoxColumn1.Name = "beneficiaryBankNCCDataGridViewTextBoxColumn1";
            this.beneficiaryBankNCCDataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryAccNoAndNameDataGridViewTextBoxColumn
            // 
            this.beneficiaryAccNoAndNameDataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryAccNoAndName";
            this.beneficiaryAccNoAndNameDataGridViewTextBoxColumn.HeaderText = "BeneficiaryAccNoAndName";
            this.beneficiaryAccNoAndNameDataGridViewTextBoxColumn.Name = "beneficiaryAccNoAndNameDataGridViewTextBoxColumn";
            this.beneficiaryAccNoAndNameDataGridViewTextBoxColumn.Visible = false;
            // 
            // beneficiaryName2DataGridViewTextBoxColumn1
            // 
            this.beneficiaryName2DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryName2";
            this.beneficiaryName2DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryName2";
            this.beneficiaryName2DataGridViewTextBoxColumn1.Name = "beneficiaryName2DataGridViewTextBoxColumn1";
            this.beneficiaryName2DataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryName3DataGridViewTextBoxColumn1
            // 
            this.beneficiaryName3DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryName3";
            this.beneficiaryName3DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryName3";
            this.beneficiaryName3DataGridViewTextBoxColumn1.Name = "beneficiaryName3DataGridViewTextBoxColumn1";
            this.beneficiaryName3DataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryName4DataGridViewTextBoxColumn1
            // 
            this.beneficiaryName4DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryName4";
            this.beneficiaryName4DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryName4";
            this.beneficiaryName4DataGridViewTextBoxColumn1.Name = "beneficiaryName4DataGridViewTextBoxColumn1";
            this.beneficiaryName4DataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryMsg1DataGridViewTextBoxColumn1
            // 
            this.beneficiaryMsg1DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryMsg1";
            this.beneficiaryMsg1DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryMsg1";
            this.beneficiaryMsg1DataGridViewTextBoxColumn1.Name = "beneficiaryMsg1DataGridViewTextBoxColumn1";
            this.beneficiaryMsg1DataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryMsg2DataGridViewTextBoxColumn1
            // 
            this.beneficiaryMsg2DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryMsg2";
            this.beneficiaryMsg2DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryMsg2";
            this.beneficiaryMsg2DataGridViewTextBoxColumn1.Name = "beneficiaryMsg2DataGridViewTextBoxColumn1";
            this.beneficiaryMsg2DataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryMsg3DataGridViewTextBoxColumn1
            // 
            this.beneficiaryMsg3DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryMsg3";
            this.beneficiaryMsg3DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryMsg3";
            this.beneficiaryMsg3DataGridViewTextBoxColumn1.Name = "beneficiaryMsg3DataGridViewTextBoxColumn1";
            this.beneficiaryMsg3DataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryMsg4DataGridViewTextBoxColumn1
            // 
            this.beneficiaryMsg4DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryMsg4";
            this.beneficiaryMsg4DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryMsg4";
            this.beneficiaryMsg4DataGridViewTextBoxColumn1.Name = "beneficiaryMsg4DataGridViewTextBoxColumn1";
            this.beneficiaryMsg4DataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryRemitPurposeDataGridViewTextBoxColumn1
            // 
            this.beneficiaryRemitPurposeDataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryRemitPurpose";
            this.beneficiaryRemitPurposeDataGridViewTextBoxColumn1.HeaderText = "BeneficiaryRemitPurpose";
            this.beneficiaryRemitPurposeDataGridViewTextBoxColumn1.Name = "beneficiaryRemitPurposeDataGridViewTextBoxColumn1";
            this.beneficiaryRemitPurposeDataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryRemitInfo1DataGridViewTextBoxColumn1
            // 
            this.beneficiaryRemitInfo1DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryRemitInfo1";
            this.beneficiaryRemitInfo1DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryRemitInfo1";
            this.beneficiaryRemitInfo1DataGridViewTextBoxColumn1.Name = "beneficiaryRemitInfo1DataGridViewTextBoxColumn1";
            this.beneficiaryRemitInfo1DataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryRemitInfo2DataGridViewTextBoxColumn1
            // 
            this.beneficiaryRemitInfo2DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryRemitInfo2";
            this.beneficiaryRemitInfo2DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryRemitInfo2";
            this.beneficiaryRemitInfo2DataGridViewTextBoxColumn1.Name = "beneficiaryRemitInfo2DataGridViewTextBoxColumn1";
            this.beneficiaryRemitInfo2DataGridViewTextBoxColumn1.Visible = false;
            // 
            // beneficiaryRemitInfo3DataGridViewTextBoxColumn1
            // 
            this.beneficiaryRemitInfo3DataGridViewTextBoxColumn1.DataPropertyName = "BeneficiaryRemitInfo3";
            this.beneficiaryRemitInfo3DataGridViewTextBoxColumn1.HeaderText = "BeneficiaryRemitInfo3";
            this.beneficiaryRemitInfo3DataGridViewTextBoxColumn1.Name = "beneficiaryRemitInfo3DataGridViewTextBoxColumn1";
            this.beneficiaryRemitInfo3DataGridViewTextBoxColumn1.Visible = false;
            // 
            // bankChargesDataGridViewTextBoxColumn1
            // 
            this.bankChargesDataGridViewTextBoxColumn1.DataPropertyName = "BankCharges";
            this.bankChargesDataGridViewTextBoxColumn1.HeaderText = "BankCharges";
            this.bankChargesDataGridViewTextBoxColumn1.Name = "bankChargesDataGridViewTextBoxColumn1";
            this.bankChargesDataGridViewTextBoxColumn1.Visible = false;
            // 
            // chargesAccNoAndNameDataGridViewTextBoxColumn
            // 
            this.chargesAccNoAndNameDataGridViewTextBoxColumn.DataPropertyName = "ChargesAccNoAndName";
            this.chargesAccNoAndNameDataGridViewTextBoxColumn.HeaderText = "ChargesAccNoAndName";
            this.chargesAccNoAndNameDataGridViewTextBoxColumn.Name = "chargesAccNoAndNameDataGridViewTextBoxColumn";
            this.chargesAccNoAndNameDataGridViewTextBoxColumn.Visible = false;
            // 
            // chargesAccDataGridViewTextBoxColumn1
            // 
            this.chargesAccDataGridViewTextBoxColumn1.DataPropertyName = "ChargesAcc";
            this.chargesAccDataGridViewTextBoxColumn1.HeaderText = "ChargesAcc";
            this.chargesAccDataGridViewTextBoxColumn1.Name = "chargesAccDataGridViewTextBoxColumn1";
            this.chargesAccDataGridViewTextBoxColumn1.Visible = false;
            // 
            // chargesAccName2DataGridViewTextBoxColumn1
            // 
            this.chargesAccName2DataGridViewTextBoxColumn1.DataPropertyName = "ChargesAccName2";
            this.chargesAccName2DataGridViewTextBoxColumn1.HeaderText = "ChargesAccName2";
            this.chargesAccName2DataGridViewTextBoxColumn1.Name = "chargesAccName2DataGridViewTextBoxColumn1";
            this.chargesAccName2DataGridViewTextBoxColumn1.Visible = false;
            // 
            // chargesAccName3DataGridViewTextBoxColumn1
            // 
            this.chargesAccName3DataGridViewTextBoxColumn1.DataPropertyName = "ChargesAccName3";
            this.chargesAccName3DataGridViewTextBoxColumn1.HeaderText = "ChargesAccName3";
            this.chargesAccName3DataGridViewTextBoxColumn1.Name = "chargesAccName3DataGridViewTextBoxColumn1";
            this.chargesAccName3DataGridViewTextBoxColumn1.Visible = false;
            // 
            // chargesAccName4DataGridViewTextBoxColumn1
            // 
            this.chargesAccName4DataGridViewTextBoxColumn1.DataPropertyName = "ChargesAccName4";
            this.chargesAccName4DataGridViewTextBoxColumn1.HeaderText = "ChargesAccName4";
            this.chargesAccName4DataGridViewTextBoxColumn1.Name = "chargesAccName4DataGridViewTextBoxColumn1";
            this.chargesAccName4DataGridViewTextBoxColumn1.Visible = false;
            // 
            // createdByDataGridViewTextBoxColumn1
            // 
            this.createdByDataGridViewTextBoxColumn1.DataPropertyName = "CreatedBy";
            this.createdByDataGridViewTextBoxColumn1.HeaderText = "CreatedBy";
            this.createdByDataGridViewTextBoxColumn1.Name = "createdByDataGridViewTextBoxColumn1";
            this.createdByDataGridViewTextBoxColumn1.ReadOnly = true;
            this.createdByDataGridViewTextBoxColumn1.Visible = false;
            // 
            // createdDateDataGridViewTextBoxColumn1
            // 
            this.createdDateDataGridViewTextBoxColumn1.DataPropertyName = "CreatedDate";
            this.createdDateDataGridViewTextBoxColumn1.HeaderText = "CreatedDate";
            this.createdDateDataGridViewTextBoxColumn1.Name = "createdDateDataGridViewTextBoxColumn1";
            this.createdDateDataGridViewTextBoxColumn1.ReadOnly = true;
            this.createdDateDataGridViewTextBoxColumn1.Visible = false;
            // 
            // modifiedByDataGridViewTextBoxColumn1
            // 
            this.modifiedByDataGridViewTextBoxColumn1.DataPropertyName = "ModifiedBy";
            this.modifiedByDataGridViewTextBoxColumn1.HeaderText = "ModifiedBy";
            this.modifiedByDataGridViewTextBoxColumn1.Name = "modifiedByDataGridViewTextBoxColumn1";
            this.modifiedByDataGridViewTextBoxColumn1.ReadOnly = true;
            this.modifiedByDataGridViewTextBoxColumn1.Visible = false;
            // 
            // modifiedDateDataGridViewTextBoxColumn1
            // 
            this.modifiedDateDataGridViewTextBoxColumn1.DataPropertyName = "ModifiedDate";
            this.modifiedDateDataGridViewTextBoxColumn1.HeaderText = "ModifiedDate";
            this.modifiedDateDataGridViewTextBoxColumn1.Name = "modifiedDateDataGridViewTextBoxColumn1";
            this.modifiedDateDataGridViewTextBoxColumn1.ReadOnly = true;
            this.modifiedDateDataGridViewTextBoxColumn1.Visible = false;
            // 
            // originalModifiedByDataGridViewTextBoxColumn1
            // 
            this.originalModifiedByDataGridViewTextBoxColumn1.DataPropertyName = "OriginalModifiedBy";
            this.originalModifiedByDataGridViewTextBoxColumn1.HeaderText = "OriginalModifiedBy";
            this.originalModifiedByDataGridViewTextBoxColumn1.Name = "originalModifiedByDataGridViewTextBoxColumn1";
            this.originalModifiedByDataGridViewTextBoxColumn1.ReadOnly = true;
            this.originalModifiedByDataGridViewTextBoxColumn1.Visible = false;
            // 
            // originalModifiedDateDataGridViewTextBoxColumn1
            // 
            this.originalModifiedDateDataGridViewTextBoxColumn1.DataPropertyName = "OriginalModifiedDate";
            this.originalModifiedDateDataGridViewTextBoxColumn1.HeaderText = "OriginalModifiedDate";
            this.originalModifiedDateDataGridViewTextBoxColumn1.Name = "originalModifiedDateDataGridViewTextBoxColumn1";
            this.originalModifiedDateDataGridViewTextBoxColumn1.ReadOnly = true;
            this.originalModifiedDateDataGridViewTextBoxColumn1.Visible = false;
            // 
            // sequenceDataGridViewTextBoxColumn
            // 
            this.sequenceDataGridViewTextBoxColumn.DataPropertyName = "Sequence";
            this.sequenceDataGridViewTextBoxColumn.HeaderText = "Sequence";
            this.sequenceDataGridViewTextBoxColumn.Name = "sequenceDataGridViewTextBoxColumn";
            this.sequenceDataGridViewTextBoxColumn.ReadOnly = true;
            this.sequenceDataGridViewTextBoxColumn.Visible = false;
            // 
            // myCollectionDataGridViewTextBoxColumn
            // 
            this.myCollectionDataGridViewTextBoxColumn.DataPropertyName = "MyCollection";
            this.myCollectionDataGridViewTextBoxColumn.HeaderText = "MyCollection";
            this.myCollectionDataGridViewTextBoxColumn.Name = "myCollectionDataGridViewTextBoxColumn";
            this.myCollectionDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // errorDataGridViewTextBoxColumn
            // 
            this.errorDataGridViewTextBoxColumn.DataPropertyName = "Error";
            this.errorDataGridViewTextBoxColumn.HeaderText = "Error";
            this.errorDataGridViewTextBoxColumn.Name = "errorDataGridViewTextBoxColumn";
            this.errorDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // GCMSMTTransactionDetailCollectionBindingSource
            // 
            // The item type, not the collection type: Mono's grid finds no column properties on a
            // list type, and would show every row empty.
            this.GCMSMTTransactionDetailCollectionBindingSource.DataSource = typeof(GCMSMTTransactionDetail);
            // 
            // BeneficiaryName1DataGridViewTextBoxColumn
            // 
            this.BeneficiaryName1DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryName1";
            this.BeneficiaryName1DataGridViewTextBoxColumn.HeaderText = "Beneficiary Name";
            this.BeneficiaryName1DataGridViewTextBoxColumn.Name = "BeneficiaryName1DataGridViewTextBoxColumn";
            this.BeneficiaryName1DataGridViewTextBoxColumn.Width = 150;
            // 
            // ChargesAccName1DataGridViewTextBoxColumn
            // 
            this.ChargesAccName1DataGridViewTextBoxColumn.DataPropertyName = "ChargesAccName1";
            this.ChargesAccName1DataGridViewTextBoxColumn.HeaderText = "ChargesAccName1";
            this.ChargesAccName1DataGridViewTextBoxColumn.Name = "ChargesAccName1DataGridViewTextBoxColumn";
            this.ChargesAccName1DataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryMsg3DataGridViewTextBoxColumn
            // 
            this.BeneficiaryMsg3DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryMsg3";
            this.BeneficiaryMsg3DataGridViewTextBoxColumn.HeaderText = "BeneficiaryMsg3";
            this.BeneficiaryMsg3DataGridViewTextBoxColumn.Name = "BeneficiaryMsg3DataGridViewTextBoxColumn";
            this.BeneficiaryMsg3DataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryBankAddress1DataGridViewTextBoxColumn
            // 
            this.BeneficiaryBankAddress1DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryBankAddress1";
            this.BeneficiaryBankAddress1DataGridViewTextBoxColumn.HeaderText = "BeneficiaryBankAddress1";
            this.BeneficiaryBankAddress1DataGridViewTextBoxColumn.Name = "BeneficiaryBankAddress1DataGridViewTextBoxColumn";
            this.BeneficiaryBankAddress1DataGridViewTextBoxColumn.Visible = false;
            // 
            // ChargesAccName2DataGridViewTextBoxColumn
            // 
            this.ChargesAccName2DataGridViewTextBoxColumn.DataPropertyName = "ChargesAccName2";
            this.ChargesAccName2DataGridViewTextBoxColumn.HeaderText = "ChargesAccName2";
            this.ChargesAccName2DataGridViewTextBoxColumn.Name = "ChargesAccName2DataGridViewTextBoxColumn";
            this.ChargesAccName2DataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryBankAddress2DataGridViewTextBoxColumn
            // 
            this.BeneficiaryBankAddress2DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryBankAddress2";
            this.BeneficiaryBankAddress2DataGridViewTextBoxColumn.HeaderText = "BeneficiaryBankAddress2";
            this.BeneficiaryBankAddress2DataGridViewTextBoxColumn.Name = "BeneficiaryBankAddress2DataGridViewTextBoxColumn";
            this.BeneficiaryBankAddress2DataGridViewTextBoxColumn.Visible = false;
            // 
            // IntermediaryBranchDataGridViewTextBoxColumn
            // 
            this.IntermediaryBranchDataGridViewTextBoxColumn.DataPropertyName = "IntermediaryBranch";
            this.IntermediaryBranchDataGridViewTextBoxColumn.HeaderText = "IntermediaryBranch";
            this.IntermediaryBranchDataGridViewTextBoxColumn.Name = "IntermediaryBranchDataGridViewTextBoxColumn";
            this.IntermediaryBranchDataGridViewTextBoxColumn.Visible = false;
            // 
            // IntermediaryBankAddress2DataGridViewTextBoxColumn
            // 
            this.IntermediaryBankAddress2DataGridViewTextBoxColumn.DataPropertyName = "IntermediaryBankAddress2";
            this.IntermediaryBankAddress2DataGridViewTextBoxColumn.HeaderText = "IntermediaryBankAddress2";
            this.IntermediaryBankAddress2DataGridViewTextBoxColumn.Name = "IntermediaryBankAddress2DataGridViewTextBoxColumn";
            this.IntermediaryBankAddress2DataGridViewTextBoxColumn.Visible = false;
            // 
            // SectorSelectionDataGridViewTextBoxColumn
            // 
            this.SectorSelectionDataGridViewTextBoxColumn.DataPropertyName = "SectorSelection";
            this.SectorSelectionDataGridViewTextBoxColumn.HeaderText = "SectorSelection";
            this.SectorSelectionDataGridViewTextBoxColumn.Name = "SectorSelectionDataGridViewTextBoxColumn";
            this.SectorSelectionDataGridViewTextBoxColumn.Visible = false;
            // 
            // IntermediaryBankAddress1DataGridViewTextBoxColumn
            // 
            this.IntermediaryBankAddress1DataGridViewTextBoxColumn.DataPropertyName = "IntermediaryBankAddress1";
            this.IntermediaryBankAddress1DataGridViewTextBoxColumn.HeaderText = "IntermediaryBankAddress1";
            this.IntermediaryBankAddress1DataGridViewTextBoxColumn.Name = "IntermediaryBankAddress1DataGridViewTextBoxColumn";
            this.IntermediaryBankAddress1DataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryMsg1DataGridViewTextBoxColumn
            // 
            this.BeneficiaryMsg1DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryMsg1";
            this.BeneficiaryMsg1DataGridViewTextBoxColumn.HeaderText = "BeneficiaryMsg1";
            this.BeneficiaryMsg1DataGridViewTextBoxColumn.Name = "BeneficiaryMsg1DataGridViewTextBoxColumn";
            this.BeneficiaryMsg1DataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryMsg2DataGridViewTextBoxColumn
            // 
            this.BeneficiaryMsg2DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryMsg2";
            this.BeneficiaryMsg2DataGridViewTextBoxColumn.HeaderText = "BeneficiaryMsg2";
            this.BeneficiaryMsg2DataGridViewTextBoxColumn.Name = "BeneficiaryMsg2DataGridViewTextBoxColumn";
            this.BeneficiaryMsg2DataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryBankDataGridViewTextBoxColumn
            // 
            this.BeneficiaryBankDataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryBank";
            this.BeneficiaryBankDataGridViewTextBoxColumn.HeaderText = "BeneficiaryBank";
            this.BeneficiaryBankDataGridViewTextBoxColumn.Name = "BeneficiaryBankDataGridViewTextBoxColumn";
            this.BeneficiaryBankDataGridViewTextBoxColumn.Visible = false;
            // 
            // SettlementAccName2DataGridViewTextBoxColumn
            // 
            this.SettlementAccName2DataGridViewTextBoxColumn.DataPropertyName = "SettlementAccName2";
            this.SettlementAccName2DataGridViewTextBoxColumn.HeaderText = "SettlementAccName2";
            this.SettlementAccName2DataGridViewTextBoxColumn.Name = "SettlementAccName2DataGridViewTextBoxColumn";
            this.SettlementAccName2DataGridViewTextBoxColumn.Visible = false;
            // 
            // SettlementAccName4DataGridViewTextBoxColumn
            // 
            this.SettlementAccName4DataGridViewTextBoxColumn.DataPropertyName = "SettlementAccName4";
            this.SettlementAccName4DataGridViewTextBoxColumn.HeaderText = "SettlementAccName4";
            this.SettlementAccName4DataGridViewTextBoxColumn.Name = "SettlementAccName4DataGridViewTextBoxColumn";
            this.SettlementAccName4DataGridViewTextBoxColumn.Visible = false;
            // 
            // ChargesAccDataGridViewTextBoxColumn
            // 
            this.ChargesAccDataGridViewTextBoxColumn.DataPropertyName = "ChargesAcc";
            this.ChargesAccDataGridViewTextBoxColumn.HeaderText = "ChargesAcc";
            this.ChargesAccDataGridViewTextBoxColumn.Name = "ChargesAccDataGridViewTextBoxColumn";
            this.ChargesAccDataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryRemitPurposeDataGridViewTextBoxColumn
            // 
            this.BeneficiaryRemitPurposeDataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryRemitPurpose";
            this.BeneficiaryRemitPurposeDataGridViewTextBoxColumn.HeaderText = "BeneficiaryRemitPurpose";
            this.BeneficiaryRemitPurposeDataGridViewTextBoxColumn.Name = "BeneficiaryRemitPurposeDataGridViewTextBoxColumn";
            this.BeneficiaryRemitPurposeDataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryRemitInfo2DataGridViewTextBoxColumn
            // 
            this.BeneficiaryRemitInfo2DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryRemitInfo2";
            this.BeneficiaryRemitInfo2DataGridViewTextBoxColumn.HeaderText = "BeneficiaryRemitInfo2";
            this.BeneficiaryRemitInfo2DataGridViewTextBoxColumn.Name = "BeneficiaryRemitInfo2DataGridViewTextBoxColumn";
            this.BeneficiaryRemitInfo2DataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryRemitInfo3DataGridViewTextBoxColumn
            // 
            this.BeneficiaryRemitInfo3DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryRemitInfo3";
            this.BeneficiaryRemitInfo3DataGridViewTextBoxColumn.HeaderText = "BeneficiaryRemitInfo3";
            this.BeneficiaryRemitInfo3DataGridViewTextBoxColumn.Name = "BeneficiaryRemitInfo3DataGridViewTextBoxColumn";
            this.BeneficiaryRemitInfo3DataGridViewTextBoxColumn.Visible = false;
            // 
            // ContractNoDataGridViewTextBoxColumn
            // 
            this.ContractNoDataGridViewTextBoxColumn.DataPropertyName = "ContractNo";
            this.ContractNoDataGridViewTextBoxColumn.HeaderText = "ContractNo";
            this.ContractNoDataGridViewTextBoxColumn.Name = "ContractNoDataGridViewTextBoxColumn";
            this.ContractNoDataGridViewTextBoxColumn.Visible = false;
            // 
            // IntermediaryBankNCCDataGridViewTextBoxColumn
            // 
            this.IntermediaryBankNCCDataGridViewTextBoxColumn.DataPropertyName = "IntermediaryBankNCC";
            this.IntermediaryBankNCCDataGridViewTextBoxColumn.HeaderText = "IntermediaryBankNCC";
            this.IntermediaryBankNCCDataGridViewTextBoxColumn.Name = "IntermediaryBankNCCDataGridViewTextBoxColumn";
            this.IntermediaryBankNCCDataGridViewTextBoxColumn.Visible = false;
            // 
            // ModifiedDateDataGridViewTextBoxColumn
            // 
            this.ModifiedDateDataGridViewTextBoxColumn.DataPropertyName = "ModifiedDate";
            this.ModifiedDateDataGridViewTextBoxColumn.HeaderText = "ModifiedDate";
            this.ModifiedDateDataGridViewTextBoxColumn.Name = "ModifiedDateDataGridViewTextBoxColumn";
            this.ModifiedDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.ModifiedDateDataGridViewTextBoxColumn.Visible = false;
            // 
            // IntermediaryBankSWIFTBICDataGridViewTextBoxColumn
            // 
            this.IntermediaryBankSWIFTBICDataGridViewTextBoxColumn.DataPropertyName = "IntermediaryBankSWIFTBIC";
            this.IntermediaryBankSWIFTBICDataGridViewTextBoxColumn.HeaderText = "IntermediaryBankSWIFTBIC";
            this.IntermediaryBankSWIFTBICDataGridViewTextBoxColumn.Name = "IntermediaryBankSWIFTBICDataGridViewTextBoxColumn";
            this.IntermediaryBankSWIFTBICDataGridViewTextBoxColumn.Visible = false;
            // 
            // SettlementAccName3DataGridViewTextBoxColumn
            // 
            this.SettlementAccName3DataGridViewTextBoxColumn.DataPropertyName = "SettlementAccName3";
            this.SettlementAccName3DataGridViewTextBoxColumn.HeaderText = "SettlementAccName3";
            this.SettlementAccName3DataGridViewTextBoxColumn.Name = "SettlementAccName3DataGridViewTextBoxColumn";
            this.SettlementAccName3DataGridViewTextBoxColumn.Visible = false;
            // 
            // ExchangeMethodDataGridViewTextBoxColumn
            // 
            this.ExchangeMethodDataGridViewTextBoxColumn.DataPropertyName = "ExchangeMethod";
            this.ExchangeMethodDataGridViewTextBoxColumn.HeaderText = "ExchangeMethod";
            this.ExchangeMethodDataGridViewTextBoxColumn.Name = "ExchangeMethodDataGridViewTextBoxColumn";
            this.ExchangeMethodDataGridViewTextBoxColumn.Visible = false;
            // 
            // BankChargesDataGridViewTextBoxColumn
            // 
            this.BankChargesDataGridViewTextBoxColumn.DataPropertyName = "BankCharges";
            this.BankChargesDataGridViewTextBoxColumn.HeaderText = "BankCharges";
            this.BankChargesDataGridViewTextBoxColumn.Name = "BankChargesDataGridViewTextBoxColumn";
            this.BankChargesDataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryName3DataGridViewTextBoxColumn
            // 
            this.BeneficiaryName3DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryName3";
            this.BeneficiaryName3DataGridViewTextBoxColumn.HeaderText = "BeneficiaryName3";
            this.BeneficiaryName3DataGridViewTextBoxColumn.Name = "BeneficiaryName3DataGridViewTextBoxColumn";
            this.BeneficiaryName3DataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryBranchDataGridViewTextBoxColumn
            // 
            this.BeneficiaryBranchDataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryBranch";
            this.BeneficiaryBranchDataGridViewTextBoxColumn.HeaderText = "BeneficiaryBranch";
            this.BeneficiaryBranchDataGridViewTextBoxColumn.Name = "BeneficiaryBranchDataGridViewTextBoxColumn";
            this.BeneficiaryBranchDataGridViewTextBoxColumn.Visible = false;
            // 
            // OriginalModifiedDateDataGridViewTextBoxColumn
            // 
            this.OriginalModifiedDateDataGridViewTextBoxColumn.DataPropertyName = "OriginalModifiedDate";
            this.OriginalModifiedDateDataGridViewTextBoxColumn.HeaderText = "OriginalModifiedDate";
            this.OriginalModifiedDateDataGridViewTextBoxColumn.Name = "OriginalModifiedDateDataGridViewTextBoxColumn";
            this.OriginalModifiedDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.OriginalModifiedDateDataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryName4DataGridViewTextBoxColumn
            // 
            this.BeneficiaryName4DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryName4";
            this.BeneficiaryName4DataGridViewTextBoxColumn.HeaderText = "BeneficiaryName4";
            this.BeneficiaryName4DataGridViewTextBoxColumn.Name = "BeneficiaryName4DataGridViewTextBoxColumn";
            this.BeneficiaryName4DataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryMsg4DataGridViewTextBoxColumn
            // 
            this.BeneficiaryMsg4DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryMsg4";
            this.BeneficiaryMsg4DataGridViewTextBoxColumn.HeaderText = "BeneficiaryMsg4";
            this.BeneficiaryMsg4DataGridViewTextBoxColumn.Name = "BeneficiaryMsg4DataGridViewTextBoxColumn";
            this.BeneficiaryMsg4DataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryName2DataGridViewTextBoxColumn
            // 
            this.BeneficiaryName2DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryName2";
            this.BeneficiaryName2DataGridViewTextBoxColumn.HeaderText = "BeneficiaryName2";
            this.BeneficiaryName2DataGridViewTextBoxColumn.Name = "BeneficiaryName2DataGridViewTextBoxColumn";
            this.BeneficiaryName2DataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryBankSWIFTBICDataGridViewTextBoxColumn
            // 
            this.BeneficiaryBankSWIFTBICDataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryBankSWIFTBIC";
            this.BeneficiaryBankSWIFTBICDataGridViewTextBoxColumn.HeaderText = "BeneficiaryBankSWIFTBIC";
            this.BeneficiaryBankSWIFTBICDataGridViewTextBoxColumn.Name = "BeneficiaryBankSWIFTBICDataGridViewTextBoxColumn";
            this.BeneficiaryBankSWIFTBICDataGridViewTextBoxColumn.Visible = false;
            // 
            // OriginalModifiedByDataGridViewTextBoxColumn
            // 
            this.OriginalModifiedByDataGridViewTextBoxColumn.DataPropertyName = "OriginalModifiedBy";
            this.OriginalModifiedByDataGridViewTextBoxColumn.HeaderText = "OriginalModifiedBy";
            this.OriginalModifiedByDataGridViewTextBoxColumn.Name = "OriginalModifiedByDataGridViewTextBoxColumn";
            this.OriginalModifiedByDataGridViewTextBoxColumn.ReadOnly = true;
            this.OriginalModifiedByDataGridViewTextBoxColumn.Visible = false;
            // 
            // CreatedByDataGridViewTextBoxColumn
            // 
            this.CreatedByDataGridViewTextBoxColumn.DataPropertyName = "CreatedBy";
            this.CreatedByDataGridViewTextBoxColumn.HeaderText = "CreatedBy";
            this.CreatedByDataGridViewTextBoxColumn.Name = "CreatedByDataGridViewTextBoxColumn";
            this.CreatedByDataGridViewTextBoxColumn.ReadOnly = true;
            this.CreatedByDataGridViewTextBoxColumn.Visible = false;
            // 
            // TemplateIDDataGridViewTextBoxColumn
            // 
            this.TemplateIDDataGridViewTextBoxColumn.DataPropertyName = "TemplateID";
            this.TemplateIDDataGridViewTextBoxColumn.HeaderText = "TemplateID";
            this.TemplateIDDataGridViewTextBoxColumn.Name = "TemplateIDDataGridViewTextBoxColumn";
            this.TemplateIDDataGridViewTextBoxColumn.Visible = false;
            // 
            // IntermediaryBankDataGridViewTextBoxColumn
            // 
            this.IntermediaryBankDataGridViewTextBoxColumn.DataPropertyName = "IntermediaryBank";
            this.IntermediaryBankDataGridViewTextBoxColumn.HeaderText = "IntermediaryBank";
            this.IntermediaryBankDataGridViewTextBoxColumn.Name = "IntermediaryBankDataGridViewTextBoxColumn";
            this.IntermediaryBankDataGridViewTextBoxColumn.Visible = false;
            // 
            // ModifiedByDataGridViewTextBoxColumn
            // 
            this.ModifiedByDataGridViewTextBoxColumn.DataPropertyName = "ModifiedBy";
            this.ModifiedByDataGridViewTextBoxColumn.HeaderText = "ModifiedBy";
            this.ModifiedByDataGridViewTextBoxColumn.Name = "ModifiedByDataGridViewTextBoxColumn";
            this.ModifiedByDataGridViewTextBoxColumn.ReadOnly = true;
            this.ModifiedByDataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryRemitInfo1DataGridViewTextBoxColumn
            // 
            this.BeneficiaryRemitInfo1DataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryRemitInfo1";
            this.BeneficiaryRemitInfo1DataGridViewTextBoxColumn.HeaderText = "BeneficiaryRemitInfo1";
            this.BeneficiaryRemitInfo1DataGridViewTextBoxColumn.Name = "BeneficiaryRemitInfo1DataGridViewTextBoxColumn";
            this.BeneficiaryRemitInfo1DataGridViewTextBoxColumn.Visible = false;
            // 
            // CreatedDateDataGridViewTextBoxColumn
            // 
            this.CreatedDateDataGridViewTextBoxColumn.DataPropertyName = "CreatedDate";
            this.CreatedDateDataGridViewTextBoxColumn.HeaderText = "CreatedDate";
            this.CreatedDateDataGridViewTextBoxColumn.Name = "CreatedDateDataGridViewTextBoxColumn";
            this.CreatedDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.CreatedDateDataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryBankNCCDataGridViewTextBoxColumn
            // 
            this.BeneficiaryBankNCCDataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryBankNCC";
            this.BeneficiaryBankNCCDataGridViewTextBoxColumn.HeaderText = "BeneficiaryBankNCC";
            this.BeneficiaryBankNCCDataGridViewTextBoxColumn.Name = "BeneficiaryBankNCCDataGridViewTextBoxColumn";
            this.BeneficiaryBankNCCDataGridViewTextBoxColumn.Visible = false;
            // 
            // ChargesAccName3DataGridViewTextBoxColumn
            // 
            this.ChargesAccName3DataGridViewTextBoxColumn.DataPropertyName = "ChargesAccName3";
            this.ChargesAccName3DataGridViewTextBoxColumn.HeaderText = "ChargesAccName3";
            this.ChargesAccName3DataGridViewTextBoxColumn.Name = "ChargesAccName3DataGridViewTextBoxColumn";
            this.ChargesAccName3DataGridViewTextBoxColumn.Visible = false;
            // 
            // IntermediaryBankMasterCodeDataGridViewTextBoxColumn
            // 
            this.IntermediaryBankMasterCodeDataGridViewTextBoxColumn.DataPropertyName = "IntermediaryBankMasterCode";
            this.IntermediaryBankMasterCodeDataGridViewTextBoxColumn.HeaderText = "IntermediaryBankMasterCode";
            this.IntermediaryBankMasterCodeDataGridViewTextBoxColumn.Name = "IntermediaryBankMasterCodeDataGridViewTextBoxColumn";
            this.IntermediaryBankMasterCodeDataGridViewTextBoxColumn.Visible = false;
            // 
            // BeneficiaryBankMasterCodeDataGridViewTextBoxColumn
            // 
            this.BeneficiaryBankMasterCodeDataGridViewTextBoxColumn.DataPropertyName = "BeneficiaryBankMasterCode";
            this.BeneficiaryBankMasterCodeDataGridViewTextBoxColumn.HeaderText = "BeneficiaryBankMasterCode";
            this.BeneficiaryBankMasterCodeDataGridViewTextBoxColumn.Name = "BeneficiaryBankMasterCodeDataGridViewTextBoxColumn";
            this.BeneficiaryBankMasterCodeDataGridViewTextBoxColumn.Visible = false;
            // 
            // ChargesAccName4DataGridViewTextBoxColumn
            // 
            this.ChargesAccName4DataGridViewTextBoxColumn.DataPropertyName = "ChargesAccName4";
            this.ChargesAccName4DataGridViewTextBoxColumn.HeaderText = "ChargesAccName4";
            this.ChargesAccName4DataGridViewTextBoxColumn.Name = "ChargesAccName4DataGridViewTextBoxColumn";
            this.ChargesAccName4DataGridViewTextBoxColumn.Visible = false;
            // 
            // TransListButtonGroupBox
            // 
            this.TransListButtonGroupBox.Controls.Add(this.btnBack);
            this.TransListButtonGroupBox.Controls.Add(this.btnSave);
            this.TransListButtonGroupBox.Controls.Add(this.btnUpload);
            this.TransListButtonGroupBox.Controls.Add(this.btnDelete);
            this.TransListButtonGroupBox.Controls.Add(this.btnModify);
            this.TransListButtonGroupBox.Controls.Add(this.btnAdd);
            this.TransListButtonGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TransListButtonGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TransListButtonGroupBox.Location = new System.Drawing.Point(0, 580);
            this.TransListButtonGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.TransListButtonGroupBox.Name = "TransListButtonGroupBox";
            this.TransListButtonGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.TransListButtonGroupBox.Size = new System.Drawing.Size(1124, 58);
            this.TransListButtonGroupBox.TabIndex = 1;
            this.TransListButtonGroupBox.TabStop = false;
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.Location = new System.Drawing.Point(622, 10);
            this.btnBack.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(102, 43);
            this.btnBack.TabIndex = 5;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(335, 10);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(102, 43);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnUpload
            // 
            this.btnUpload.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpload.Location = new System.Drawing.Point(514, 10);
            this.btnUpload.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(102, 43);
            this.btnUpload.TabIndex = 4;
            this.btnUpload.Text = "Upload";
            this.btnUpload.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Location = new System.Drawing.Point(226, 10);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(102, 43);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // btnModify
            // 
            this.btnModify.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModify.Location = new System.Drawing.Point(118, 10);
            this.btnModify.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(102, 43);
            this.btnModify.TabIndex = 1;
            this.btnModify.Text = "Modify";
            this.btnModify.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(9, 10);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(102, 43);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // TransListPanel
            // 
            this.TransListPanel.AutoScroll = true;
            this.TransListPanel.Controls.Add(this.TransListGroupBox);
            this.TransListPanel.Controls.Add(this.TransListButtonGroupBox);
            this.TransListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TransListPanel.Location = new System.Drawing.Point(6, 6);
            this.TransListPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.TransListPanel.Name = "TransListPanel";
            this.TransListPanel.Size = new System.Drawing.Size(1124, 638);
            this.TransListPanel.TabIndex = 3;
            // 
            // ucGCMSMTTransList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TransListPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ucGCMSMTTransList";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(1136, 650);
            this.TransListGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TransListDatagridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GCMSMTTransactionDetailCollectionBindingSource)).EndInit();
            this.TransListButtonGroupBox.ResumeLayout(false);
            this.TransListPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private GroupBox TransListGroupBox;
        private GroupBox TransListButtonGroupBox;
        private Button btnDelete;
        private Button btnModify;
        private Button btnAdd;
        private Button btnUpload;
        private Button btnBack;
        private Button btnSave;
        private Panel TransListPanel;
        private DataGridView TransListDataGridView;
        private DataGridViewTextBoxColumn SequenceDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn IntermediaryMasterCodeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryAccNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn RemitInformationToBankDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn StatusDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryMasterCodeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryNameAddressDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn CustomerRefDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryMessageDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn SettlementAccNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn RemittanceAmtDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryBankOptionDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn IntermediaryBankOptionDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn CurrencyDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ValueDateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn RemitAmountDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn CustomerReferenceDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn SettlementAccNoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn SettlementAccName1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryAccNoDataGridViewTextBoxColumn;
        /// <summary>
        /// This grid is the one the handlers use, with lowercase "grid" in its name. It is
        /// internal, so other code in the assembly can reach it.
        /// </summary>
        internal DataGridView TransListDatagridView;
        /// <summary>
        /// Internal, so other code in the assembly can reach the same binding source. Load points
        /// it at lstMaster, replacing the item-type source set by the designer.
        /// </summary>
        internal BindingSource GCMSMTTransactionDetailCollectionBindingSource;
        /// <summary>
        /// Column 0 of the grid, bound to the record's "colAction" property. Its formatted value
        /// "True" marks a row as selected.
        /// </summary>
        private DataGridViewCheckBoxColumn colActionChecked;
        /// <summary>
        /// Column 1 of the grid, bound to Sequenc. Selection, editing and deletion all read this
        /// cell's text to find records.
        /// </summary>
        private DataGridViewTextBoxColumn sequencDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn currencyDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn valueDateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn remitAmountDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn customerReferenceDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn settlementAccNoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn settlementAccName1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn beneficiaryAccNoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn beneficiaryName1DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn templateIDDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn chargesAccName1DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn settlementAccNoAndNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn settlementAccName2DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn settlementAccName3DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn settlementAccName4DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn settlementBankDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn settlementBranchDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn settlementBankAddress1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn settlementBankAddress2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn settlementAccCurrencyDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn sectorSelectionDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn exchangeMethodDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn contractNoDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn intermediaryBankAndBranchDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn intermediaryBankDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn intermediaryBranchDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn intermediaryBankAddress1DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn intermediaryBankAddress2DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn intermediaryBankMasterCodeDataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn intermediaryBankOptionDDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn intermediaryBankOptionADataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn intermediaryBankOptionCDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn intermediaryBankSWIFTBICDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn intermediaryBankNCCDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryBankAndBranchDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn beneficiaryBankDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryBranchDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryBankAddress1DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryBankAddress2DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryBankMasterCodeDataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn beneficiaryBankOptionDDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn beneficiaryBankOptionADataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn beneficiaryBankOptionCDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn beneficiaryBankSWIFTBICDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryBankNCCDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryAccNoAndNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn beneficiaryName2DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryName3DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryName4DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryMsg1DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryMsg2DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryMsg3DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryMsg4DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryRemitPurposeDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryRemitInfo1DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryRemitInfo2DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn beneficiaryRemitInfo3DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn bankChargesDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn chargesAccNoAndNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn chargesAccDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn chargesAccName2DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn chargesAccName3DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn chargesAccName4DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn createdByDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn createdDateDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn modifiedByDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn modifiedDateDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn originalModifiedByDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn originalModifiedDateDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn sequenceDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn myCollectionDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn errorDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryName1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ChargesAccName1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryMsg3DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryBankAddress1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ChargesAccName2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryBankAddress2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn IntermediaryBranchDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn IntermediaryBankAddress2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn SectorSelectionDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn IntermediaryBankAddress1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryMsg1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryMsg2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryBankDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn SettlementAccName2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn SettlementAccName4DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ChargesAccDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryRemitPurposeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryRemitInfo2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryRemitInfo3DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ContractNoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn IntermediaryBankNCCDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ModifiedDateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn IntermediaryBankSWIFTBICDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn SettlementAccName3DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ExchangeMethodDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BankChargesDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryName3DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryBranchDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn OriginalModifiedDateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryName4DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryMsg4DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryName2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryBankSWIFTBICDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn OriginalModifiedByDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn CreatedByDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn TemplateIDDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn IntermediaryBankDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ModifiedByDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryRemitInfo1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn CreatedDateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryBankNCCDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ChargesAccName3DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn IntermediaryBankMasterCodeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn BeneficiaryBankMasterCodeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ChargesAccName4DataGridViewTextBoxColumn;
        #endregion

    }
}
