/*
 * Sets up and runs the data entry screen, which hosts three user controls: a main menu, a
 * transaction list and a transaction detail. On load it builds folder paths under the startup
 * folder, reads the settings file, makes sure the working folders exist and reads five master
 * files into one master object that later backs the detail control. The three controls get a
 * reference back to this form and switch between themselves through the Show methods, which keep
 * exactly one of them visible and filling the form. Closing checks the visible control for unsaved
 * changes and asks before letting them go.
 */
using SYRETEC.ZALVALIX.MAGIC.GCMS_MT;
using System;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using System.IO;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT
{
    public partial class frmGCMSMTBase
    {
        // declare CLASS-Level Variables / FIELDS..
        private GCMSMTMaster objMaster;
        /// <summary>
        /// Reads message texts by key from the application's resources; it is null until the Load
        /// handler runs, so every method below that builds a message needs Load to have created it
        /// first.
        /// </summary>
        private ResourceManager msgReader;
        private string _editFileName;
        private string _editFilePath;
        private string _recordState;
        private string _modeState;
        private string _masterFilePath;
        private string _savedFilePath;
        private string _uploadFilePath;
        private string _archiveFilePath;
        /// <summary>
        /// Both of these are filled from the SETUP section of the settings file by LoadINIFile and
        /// stay empty strings if the keys are absent.
        /// </summary>
        private string _chargesType;
        private string _filenamePrefix;
        private string _iniFilePath;

        /// <summary>
        /// Each master prefix is matched against file names in the Master folder by ReadMasterFile,
        /// so any file starting with one of these is picked up whatever follows the prefix.
        /// </summary>
        private const string INI_FILE = "Offline.ini";
        private const string MST_TEMPLATE = "Offline_template00001";
        private const string MST_SETTLE = "Offline_settlement000";
        private const string MST_CURR = "Offline_remitcurrency";
        private const string MST_BENE_BANK = "Offline_benebank00001";
        private const string MST_BENE_CUST = "Offline_beneficiary00";
        private const string EXT_HTML = ".html";
        private const string EXT_CSV = ".csv";
        private const string EXT_TXT = ".txt";
        /// <summary>
        /// The saved-file option codes are the template codes with a colon appended.
        /// </summary>
        private const string D_OPTION_TEMP = "D";
        private const string C_OPTION_TEMP = "C";
        private const string A_OPTION_TEMP = "A";
        private const string D_OPTION_SAVED = "D:";
        private const string C_OPTION_SAVED = "C:";
        private const string A_OPTION_SAVED = "A:";

        /// <summary>
        /// The path properties give the hosted controls, which hold this form as their
        /// ContainerForm, one shared place to read the folders and settings; the constant-backed
        /// ones are read-only.
        /// </summary>
        public string PRecordState
        {
            get { return _recordState; }
            set { _recordState = value; }
        }
        public string PModeState
        {
            get { return _modeState; }
            set { _modeState = value; }
        }
        public string PEditFilePath
        {
            get { return _editFilePath; }
            set { _editFilePath = value; }
        }
        public string PEditFileName
        {
            get { return _editFileName; }
            set { _editFileName = value; }
        }
        public string PSavedFilePath
        {
            get { return _savedFilePath; }
            set { _savedFilePath = value; }
        }
        public string PUploadFilePath
        {
            get { return _uploadFilePath; }
            set { _uploadFilePath = value; }
        }
        public string PArchiveFilePath
        {
            get { return _archiveFilePath; }
            set { _archiveFilePath = value; }
        }
        public string PMasterFilePath
        {
            get { return _masterFilePath; }
            set { _masterFilePath = value; }
        }
        public string PChargesType
        {
            get { return _chargesType; }
            set { _chargesType = value; }
        }
        public string PSaveFilePrefix
        {
            get { return _filenamePrefix; }
            set { _filenamePrefix = value; }
        }
        public string PINIFilePath
        {
            get { return _iniFilePath; }
            set { _iniFilePath = value; }
        }
        public string PINIFileName
        {
            get { return INI_FILE; }
        }
        public string PMasterTemplateFileNamePrefix
        {
            get { return MST_TEMPLATE; }
        }
        public string PMasterSettlementFileNamePrefix
        {
            get { return MST_SETTLE; }
        }
        public string PMasterCurrencyFileNamePrefix
        {
            get { return MST_CURR; }
        }
        public string PMasterBeneBankFileNamePrefix
        {
            get { return MST_BENE_BANK; }
        }
        public string PMasterBeneCustFileNamePrefix
        {
            get { return MST_BENE_CUST; }
        }
        public string PTxtFileExt
        {
            get { return EXT_TXT; }
        }
        public string PHtmlFileExt
        {
            get { return EXT_HTML; }
        }
        public string PCsvFileExt
        {
            get { return EXT_CSV; }
        }
        public string PTemplateOption_D
        {
            get { return D_OPTION_TEMP; }
        }
        public string PTemplateOption_C
        {
            get { return C_OPTION_TEMP; }
        }
        public string PTemplateOption_A
        {
            get { return A_OPTION_TEMP; }
        }
        public string PSavedOption_D
        {
            get { return D_OPTION_SAVED; }
        }
        public string PSavedOption_C
        {
            get { return C_OPTION_SAVED; }
        }
        public string PSavedOption_A
        {
            get { return A_OPTION_SAVED; }
        }
        /// <summary>
        /// Null until LoadMasterFiles has run; it is replaced with a new object each time that
        /// method is called.
        /// </summary>
        public SYRETEC.ZALVALIX.MAGIC.GCMS_MT.GCMSMTMaster PGCMSMTMaster
        {
            get { return objMaster; }
        }
        public System.Resources.ResourceManager PMessageReader
        {
            get { return msgReader; }
        }

        /// <summary>
        /// The order of the three load calls matters: LoadINIFile sets the charges type that
        /// LoadMasterFiles passes to the master object, and CheckFoldersExistance creates the
        /// Master folder before ReadMasterFile lists files in it.
        /// </summary>
        private void frmGCMSMTBase_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();
            try
            {
                // Created before anything else because every load step below reads its messages
                // through it.
                this.msgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);
                // Every path ends with a backslash because file names are appended to them by
                // plain string concatenation, as in PINIFilePath + PINIFileName.
                PINIFilePath = Application.StartupPath + @"\default\";
                PMasterFilePath = Application.StartupPath + @"\GCMS-MT\Master\";
                PSavedFilePath = Application.StartupPath + @"\GCMS-MT\Save\";
                PUploadFilePath = Application.StartupPath + @"\GCMS-MT\Upload\";
                PArchiveFilePath = Application.StartupPath + @"\GCMS-MT\Archive\";

                LoadINIFile();
                CheckFoldersExistance();
                LoadMasterFiles();

                // The back reference is set after the master data is loaded and before the menu is
                // shown, so the controls can reach the master object and paths as soon as they
                // appear.
                this.UcGCMSMTMainMenu1.ContainerForm = this;
                this.UcGCMSMTTransList1.ContainerForm = this;
                this.UcGCMSMTTransDetail1.ContainerForm = this;

                ShowMainMenu();
                // Binds the detail control to the master object just loaded; if loading failed the
                // catch below runs and this line is skipped.
                UcGCMSMTTransDetail1.SettingBinding(objMaster);

                // Centres the form horizontally on the primary screen and pins it near the top;
                // for example a 1920 wide screen and a 930 wide form give Left = 495.
                this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
                this.Top = 25;
                this.UcGCMSMTMainMenu1.MagicVersionLabel.Text = "Version " + Application.ProductVersion;
            }
            catch (MagicException me)
            {
                MessageBox.Show(me.Message, "MAGIC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The close is posted with BeginInvoke so it runs after this Load handler has
                // returned rather than from inside it; only MagicException is caught here, so any
                // other exception leaves the handler unhandled.
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate()
                {
                    CloseForm();
                }));                
            }
            finally
            {
                // Layout is resumed whether loading succeeded or failed, matching the
                // SuspendLayout at the start.
                this.ResumeLayout();
            }
        }
        private void CloseForm()
        {
            this.Close();
        }
        /// <summary>
        /// Only the visible control is checked: with the main menu showing, neither branch runs and
        /// the form closes without asking.
        /// </summary>
        private void frmGCMSMTBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            GCMSMTTransactionDetail currRow;
            try
            {
                if (this.UcGCMSMTTransDetail1.Visible)
                {
                    currRow = (GCMSMTTransactionDetail)UcGCMSMTTransDetail1.GCMSMTTransactionDetailBindingSource.Current;
                    if (currRow != null)
                    {
                        // Validate runs before IsDirty is read, so the dirty state reflects the
                        // row as it now stands; a null Current, as with an empty binding source,
                        // skips the check.
                        currRow.Validate();
                        if (currRow.IsDirty && !ConfirmToClose())
                        {
                            e.Cancel = true;
                        }
                    }
                }
                else if (this.UcGCMSMTTransList1.Visible)
                {
                    // The list tracks unsaved changes as a single flag rather than per row.
                    if (this.UcGCMSMTTransList1.PColDirty && !ConfirmToClose())
                    {
                        e.Cancel = true;
                    }
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "MAGIC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Each Show method makes one control visible and docked to fill the form and undocks the
        /// rest, so the hidden ones keep their designer positions for when they are shown again.
        /// </summary>
        public void ShowMainMenu()
        {
            this.UcGCMSMTMainMenu1.Visible = true;
            this.UcGCMSMTTransList1.Visible = false;
            this.UcGCMSMTTransDetail1.Visible = false;
            this.UcGCMSMTMainMenu1.Dock = DockStyle.Fill;
            this.UcGCMSMTTransList1.Dock = DockStyle.None;
            this.UcGCMSMTTransDetail1.Dock = DockStyle.None;
        }

        public void ShowTransactionList(string strMode)
        {
            this.UcGCMSMTTransList1.Visible = true;
            this.UcGCMSMTMainMenu1.Visible = false;
            this.UcGCMSMTTransDetail1.Visible = false;
            this.UcGCMSMTTransList1.Dock = DockStyle.Fill;
            this.UcGCMSMTMainMenu1.Dock = DockStyle.None;
            this.UcGCMSMTTransDetail1.Dock = DockStyle.None;
        }

        public void ShowTransactionDetail(string strMode)
        {
            this.UcGCMSMTTransDetail1.Visible = true;
            this.UcGCMSMTMainMenu1.Visible = false;
            this.UcGCMSMTTransList1.Visible = false;
            this.UcGCMSMTTransDetail1.Dock = DockStyle.Fill;
            this.UcGCMSMTMainMenu1.Dock = DockStyle.None;
            this.UcGCMSMTTransList1.Dock = DockStyle.None;
        }
        /// <summary>
        /// Unlike the other Show methods, this hides and undocks all three controls, leaving the
        /// form with no visible control.
        /// </summary>
        public void ShowConfig()
        {
            this.UcGCMSMTMainMenu1.Visible = false;
            this.UcGCMSMTTransList1.Visible = false ;
            this.UcGCMSMTTransDetail1.Visible = false;
            this.UcGCMSMTMainMenu1.Dock = DockStyle.None;
            this.UcGCMSMTTransList1.Dock = DockStyle.None;
            this.UcGCMSMTTransDetail1.Dock = DockStyle.None;
        }
        public void ExitApplication()
        {
            this.Close();
        }
        /// <summary>
        /// The second button, Cancel, is the default, so pressing Enter keeps the form open; only
        /// an explicit OK returns true.
        /// </summary>
        public bool ConfirmToClose()
        {
            DialogResult res = default(DialogResult);
            res = MessageBox.Show("Data has not been saved. Do you want to close the module?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            return (res == DialogResult.OK);
        }
        // check that the folders for saving the files are existing
        public void CheckFoldersExistance()
        {
            // Collects one line per folder that had to be created, so a first run that creates all
            // four shows a single message with four lines.
            string sInfoMsg = "";
            try
            {
                // check save file folder
                if (Directory.Exists(PSavedFilePath) == false)
                {
                    Directory.CreateDirectory(PSavedFilePath);
                    sInfoMsg = sInfoMsg + msgReader.GetString("E04000010") + System.Environment.NewLine;                    
                }

                // check upload file folder
                if (Directory.Exists(PUploadFilePath) == false)
                {
                    Directory.CreateDirectory(PUploadFilePath);
                    sInfoMsg = sInfoMsg + msgReader.GetString("E04000020") + System.Environment.NewLine;
                }

                // check archive file folder
                if (Directory.Exists(PArchiveFilePath) == false)
                {
                    Directory.CreateDirectory(PArchiveFilePath);
                    sInfoMsg = sInfoMsg + msgReader.GetString("E04000030") + System.Environment.NewLine;
                }

                // check master file folder
                if (Directory.Exists(PMasterFilePath) == false)
                {
                    Directory.CreateDirectory(PMasterFilePath);
                    sInfoMsg = sInfoMsg + msgReader.GetString("E04000040") + System.Environment.NewLine;
                }

                // A message is shown only if at least one folder was created.
                if (string.IsNullOrWhiteSpace(sInfoMsg.Trim()) == false)
                {
                    System.Windows.Forms.MessageBox.Show(sInfoMsg, "MAGIC Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception)
            {
            }
        }
        public void LoadINIFile()
        {
            try
            {
                // The folder and the file are tested separately so the message says which of the
                // two is absent, each followed by the path that was looked for.
                if (Directory.Exists(PINIFilePath) == false)
                {
                    throw new MagicException(msgReader.GetString("E04000060") + System.Environment.NewLine + " (" + PINIFilePath + ")");
                }
                if (File.Exists(PINIFilePath + PINIFileName) == false)
                {
                    throw new MagicException(msgReader.GetString("E04000050") + System.Environment.NewLine + " (" + PINIFilePath + PINIFileName + ")");
                }
                INIFile objINI = new INIFile(PINIFilePath + PINIFileName);

                // get the charges option settings
                PChargesType = objINI.GetString("SETUP", "chargeselection", "");
                // get the file prefix
                PSaveFilePrefix = objINI.GetString("SETUP", "prefix", "");
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                throw new MagicException(msgReader.GetString("E04000060") + System.Environment.NewLine + " (" + PINIFilePath + ")");
            }
            catch (System.IO.FileNotFoundException)
            {
                throw new MagicException(msgReader.GetString("E04000050") + System.Environment.NewLine + " (" + PINIFilePath + PINIFileName + ")");
            }
            catch (MagicException me)
            {
                throw new MagicException(me.Message);
            }
            catch (Exception ex)
            {
                throw new MagicException(ex.Message);
            }
        }
        /// <summary>
        /// Reads the five masters in a fixed order into a new master object built with the charges
        /// type from the settings file, then requires the currency and settlement tables to hold
        /// rows; absences of the other three masters are gathered into one information message.
        /// </summary>
        public void LoadMasterFiles()
        {
            string sInfoMsg = "";
            try
            {
                objMaster = new GCMSMTMaster(PChargesType);
                ReadMasterFile(ref objMaster, PMasterCurrencyFileNamePrefix, "CURRENCY", ref sInfoMsg);
                ReadMasterFile(ref objMaster, PMasterSettlementFileNamePrefix, "SETTLEMENT", ref sInfoMsg);
                ReadMasterFile(ref objMaster, PMasterBeneBankFileNamePrefix, "BENE_BANK", ref sInfoMsg);
                ReadMasterFile(ref objMaster, PMasterBeneCustFileNamePrefix, "BENE_CUST", ref sInfoMsg);
                ReadMasterFile(ref objMaster, PMasterTemplateFileNamePrefix, "TEMPLATE", ref sInfoMsg);
                // These checks run after all five files are read, so a present but row-less
                // currency or settlement file is reported here rather than in ReadMasterFile,
                // which only reports a missing file.
                if (this.objMaster.PCurrencyDT.Rows.Count == 0)
                {
                    // currency master cannot be empty
                    throw new MagicException(msgReader.GetString("E04000140"));
                }
                if (this.objMaster.PSettlementDT.Rows.Count == 0)
                {
                    // settlement master cannot be empty
                    throw new MagicException(msgReader.GetString("E04000110"));
                }
                // Shown only when all masters loaded without an exception, since any throw above
                // skips this.
                if (!sInfoMsg.IsNothingOrEmptyString())
                {
                    System.Windows.Forms.MessageBox.Show(sInfoMsg, "MAGIC Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (MagicException ex)
            {
                throw new MagicException(ex.Message);
            }
        }
        /// <summary>
        /// The objMaster parameter shadows the field of the same name, and the field is passed in
        /// by ref from LoadMasterFiles, so rows are added to the form's master object.
        /// </summary>
        public void ReadMasterFile(ref GCMSMTMaster objMaster, string masterFileNamePartial, string masterFileType, ref string masterFileNotFoundMessage)
        {
            string[] arrLines;
            string sInputFileNamewPath = "";
            // Starts true so that one placeholder row is added just before the first non-blank
            // line of the file, then stays false for the rest.
            bool blnIncludeHeaderRow = true;
            
            try
            {
                // find the master file with desired file prefix
                foreach (string fileName in System.IO.Directory.GetFiles(PMasterFilePath, masterFileNamePartial + "*"))
                {
                    if (fileName.Contains(masterFileNamePartial))
                    {
                        sInputFileNamewPath = fileName.Trim();
                        break;                        
                    }
                }
                // Currency and settlement are required, so a missing file stops loading with an
                // error; the other three types only add a line to the caller's message and return
                // without reading.
                if (masterFileType == "CURRENCY" && string.IsNullOrEmpty(sInputFileNamewPath))
                {
                    // currency master cannot be empty
                    throw new MagicException(msgReader.GetString("E04000120"));
                }
                else if (masterFileType == "SETTLEMENT" && string.IsNullOrEmpty(sInputFileNamewPath))
                {
                    // settlement master cannot be empty
                    throw new MagicException(msgReader.GetString("E04000090"));
                }
                else
                {
                    if (masterFileType == "BENE_BANK" && string.IsNullOrEmpty(sInputFileNamewPath))
                    {
                        masterFileNotFoundMessage = masterFileNotFoundMessage + msgReader.GetString("E04000150") + System.Environment.NewLine;
                    }
                    else if (masterFileType == "BENE_CUST" && string.IsNullOrEmpty(sInputFileNamewPath))
                    {
                        masterFileNotFoundMessage = masterFileNotFoundMessage + msgReader.GetString("E04000170") + System.Environment.NewLine;
                    }
                    else if (masterFileType == "TEMPLATE" && string.IsNullOrEmpty(sInputFileNamewPath))
                    {
                        masterFileNotFoundMessage = masterFileNotFoundMessage + msgReader.GetString("E04000070") + System.Environment.NewLine;
                    }
                    else if (string.IsNullOrEmpty(sInputFileNamewPath))
                    {
                        return;
                    }
                    if (string.IsNullOrEmpty(sInputFileNamewPath))
                    {
                        return;
                    }
                }

                // The whole file is read at once; blank or whitespace-only lines are skipped and
                // every other line is handed on unchanged.
                arrLines = System.IO.File.ReadAllLines(sInputFileNamewPath);
                foreach (string sLine in arrLines)
                {
                    if (string.IsNullOrWhiteSpace(sLine.Trim()) == false)
                    {
                        if (masterFileType == "CURRENCY")
                        {
                            // Currency is the only type whose placeholder is an empty string with
                            // the flag passed through; a file of only blank lines makes no
                            // populate call at all.
                            if (blnIncludeHeaderRow)
                            {
                                objMaster.PopuplateCurrencyRow("", PMessageReader, blnIncludeHeaderRow);
                                blnIncludeHeaderRow = false;
                            }
                            objMaster.PopuplateCurrencyRow(sLine, PMessageReader, blnIncludeHeaderRow);
                        }
                        else if (masterFileType == "SETTLEMENT")
                        {
                            if (blnIncludeHeaderRow)
                            {
                                // The placeholder for the other types is a line made only of
                                // commas, so it splits into empty fields; for settlement 11 commas
                                // give 12 empty fields.
                                objMaster.PopuplateSettlementRow(",,,,,,,,,,,", PMessageReader);
                                blnIncludeHeaderRow = false;
                            }
                            objMaster.PopuplateSettlementRow(sLine, PMessageReader);
                        }
                        else if (masterFileType == "BENE_BANK")
                        {
                            if (blnIncludeHeaderRow)
                            {
                                objMaster.PopuplateBeneficiaryBankRow(",,,,,,,", PMessageReader);
                                blnIncludeHeaderRow = false;
                            }
                            objMaster.PopuplateBeneficiaryBankRow(sLine, PMessageReader);
                        }
                        else if (masterFileType == "BENE_CUST")
                        {
                            if (blnIncludeHeaderRow)
                            {
                                objMaster.PopuplateBeneficiaryCustRow(",,,,,,,,,,", PMessageReader);
                                blnIncludeHeaderRow = false;
                            }
                            objMaster.PopuplateBeneficiaryCustRow(sLine, PMessageReader);
                        }
                        else if (masterFileType == "TEMPLATE")
                        {
                            if (blnIncludeHeaderRow)
                            {
                                objMaster.PopuplateTemplateRow(",,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,", PMessageReader);
                                blnIncludeHeaderRow = false;
                            }
                            objMaster.PopuplateTemplateRow(sLine, PMessageReader);
                        }
                    }
                }
            }
            catch (System.IO.DirectoryNotFoundException dnfex)
            {
                throw new MagicException(dnfex.Message);
            }
            catch (System.IO.FileNotFoundException fnfex)
            {
                throw new MagicException(fnfex.Message);
            }
            catch (MagicException me)
            {
                throw new MagicException(me.Message);
            }
            catch (Exception ex)
            {
                throw new MagicException(ex.Message);
            }
        }
        /// <summary>
        /// PModeState and PRecordState are strings rather than these enum types.
        /// </summary>
        public enum eMainModeState
        {
            CREATE,
            EDIT
        }
        public enum eRecordState
        {
            ENTRY,
            EDIT
        }
        /// <summary>
        /// These names match the strings ReadMasterFile compares masterFileType against, though
        /// that method takes a string, not this enum.
        /// </summary>
        public enum eMasterType
        {
            CURRENCY,
            BENE_BANK,
            BENE_CUST,
            SETTLEMENT,
            TEMPLATE
        }
    }
}
