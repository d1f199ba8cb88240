/*
 * Builds one button per configured setup and, on a click, runs that setup's whole conversion
 * without showing the settings screens. Each showing reloads the six setup slots of
 * GlobalModule.GBLConfigurationMaster, reading magic.json from the current directory only when no
 * configuration is loaded yet. A run loads the setup's Excel or text common template, finds the
 * output format of its master template, and fills a BaseFileFormat from the setup's fields. For
 * text templates with a definition file, an intermediate file is made first. The run then opens
 * frmPreview in quick mode, consolidates if the setup asks for it, and clicks the preview's
 * Convert button. Errors at any step are logged, shown, and end the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.Configuration.models;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.ManualConversion;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI
{
    /// <summary>
    /// One button for each setup of GlobalModule.GBLConfigurationMaster that names a common
    /// template, captioned as the configuration editor captions it. A button runs that setup's
    /// conversion without asking for its settings: the preview opens in quick-conversion mode and
    /// its Convert step runs at once.
    /// </summary>
    public class frmQuickConversion : Form
    {
        /// <summary>
        /// Message texts are looked up by key from the resource set in the assembly of
        /// ZALVALIXExceptionManager.
        /// </summary>
        private static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        /// <summary>
        /// Passed on to the unstructured file converter that text setups use.
        /// </summary>
        private readonly ILoggerFactory _loggerFactory;
        internal FlowLayoutPanel SetupPanel;

        public frmQuickConversion(ILoggerFactory loggerFactory)
        {
            _loggerFactory = loggerFactory;
            InitializeComponent();
        }

        /// <summary>
        /// The buttons are rebuilt each time the form is shown, so a setup saved in the editor
        /// meanwhile appears. Until the editor saves, the setups come from magic.json.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // OnVisibleChanged also fires on hide; only a showing rebuilds the buttons.
            if (Visible) ReSet();
        }

        public void ReSet()
        {
            try
            {
                // The file is read only while no configuration is loaded. A missing, empty or
                // unreadable file throws inside ReadConfigurationFromFile and lands in the catch
                // below, leaving the panel empty.
                if (GlobalModule.GBLConfigurationMaster == null)
                    GlobalModule.GBLConfigurationMaster = ConfigurationMasterModel.ReadConfigurationFromFile(Path.Combine(Directory.GetCurrentDirectory(), "magic.json"));

                ConfigurationMasterModel config = GlobalModule.GBLConfigurationMaster;
                // The six fixed slots in order; a button's name and fallback caption use the slot
                // number, so slot 4 stays "4" even when slots 1 to 3 are skipped.
                SetupModel[] setups = { config.Setup1, config.Setup2, config.Setup3, config.Setup4, config.Setup5, config.Setup6 };
                SetupPanel.Controls.Clear();
                for (int i = 0; i < setups.Length; i++)
                {
                    SetupModel setup = setups[i];
                    // A slot that is null or has no common template gets no button.
                    if (setup == null || string.IsNullOrWhiteSpace(setup.CommonTemplateName)) continue;

                    Button btn = new Button();
                    btn.Name = "btnSetup" + (i + 1);
                    // For example, slot 3 with an empty TemplateName is captioned "Setup 3".
                    btn.Text = !string.IsNullOrEmpty(setup.TemplateName) ? setup.TemplateName : "Setup " + (i + 1);
                    btn.Size = new System.Drawing.Size(200, 50);
                    // setup is declared inside the loop body, so each handler captures its own
                    // slot's model and not the last one.
                    btn.Click += (s, e) => RunSetup(setup);
                    SetupPanel.Controls.Add(btn);
                }
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error loading Quick Conversion : ", ex.Message);
            }
        }

        /// <summary>
        /// The steps of the manual convert screens, with the setup's values in place of the
        /// controls, then consolidation as the setup asks and the preview's Convert.
        /// </summary>
        private void RunSetup(SetupModel setup)
        {
            try
            {
                // Only "EXCEL", in any letter case, selects the Excel template; any other value,
                // including null, is treated as a text template.
                bool isExcel = string.Equals(setup.SourceFormat, "EXCEL", StringComparison.OrdinalIgnoreCase);
                ICommonTemplate dataModel;
                string outputTemplate;
                string definitionFileName = null;
                if (isExcel)
                {
                    CommonTemplateExcelDetail excelTemplate = CommonTemplateModule.LoadExcelCommonTemplate(setup.CommonTemplateName);
                    dataModel = excelTemplate;
                    outputTemplate = excelTemplate.OutputTemplateName;
                }
                else
                {
                    CommonTemplateTextDetail textTemplate = CommonTemplateModule.LoadTextCommonTemplate(setup.CommonTemplateName);
                    dataModel = textTemplate;
                    outputTemplate = textTemplate.OutputTemplateName;
                    definitionFileName = textTemplate.DefinitionFileName;
                }

                // The output format comes from the master template that the common template names,
                // not from the setup.
                MasterTemplateList masterTemplateList = CommonTemplateModule.GetMasterTemplateList(outputTemplate);
                // Without an output format no file format object can be created, so the run stops
                // before the preview opens.
                if (masterTemplateList.OutputFormat == null)
                {
                    MessageBox.Show(MsgReader.GetString("E02000020"), "Quick Conversion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                BaseFileFormat objPreview = BaseFileFormat.CreateFileFormat(masterTemplateList.OutputFormat);
                objPreview.SourceFormat = isExcel ? "EXCEL" : "TXT";
                objPreview.CommonTemplateName = setup.CommonTemplateName;
                objPreview.MasterTemplateName = outputTemplate;
                objPreview.SourceFileName = setup.SourceFileName;
                objPreview.WorksheetName = setup.SourceWorkSheet;
                objPreview.TransactionEndRow = setup.TransactionEndsRow;
                objPreview.RemoveRowsFromEnd = setup.RemoveRowsFromEnd;
                objPreview.EliminatedCharacter = setup.EliminateChar.Trim();
                objPreview.ValueDate = ConversionModule.GetValueDate(setup.ValueDate);
                objPreview.UseValueDate = setup.ValueDateCheck;
                // As the editor shows it: a ConvertCommonFolder setting wins over every setup's own.
                objPreview.SaveLocation = HelperModule.getConfigValue("AppConfigurations", "ConvertCommonFolder") ?? setup.SaveLocation;
                objPreview.OutputFileName = setup.OutputFileName.Trim();
                objPreview.DefinitionFile = setup.DefinitionFile.Trim();
                // Any exception thrown here reaches the catch and ends the run before the
                // intermediate file is made or the preview opens.
                objPreview.ValidateBeforeConversion();

                // Only text templates set definitionFileName, so Excel setups never run the
                // unstructured converter. The template's value only decides whether the converter
                // runs; the definition file it uses is the setup's.
                if (!string.IsNullOrEmpty(definitionFileName))
                {
                    string intermediaryFile = HelperModule.getConfigValue("AppConfigurations", "IntermediateFile");
                    global::SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter objufc = new global::SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter(_loggerFactory);
                    objufc.DefinitionFile = objPreview.DefinitionFile;
                    // The intermediate file path comes from the AppConfigurations section of the
                    // configuration. The preview is given it only when the converter returns true.
                    if (objufc.UnstructuredFileconverter(frmLogin.GsUserName, objPreview.DefinitionFile, objPreview.SourceFileName, intermediaryFile, "D", ";", "{\"}"))
                        objPreview.IntermediaryFileName = intermediaryFile;
                }

                frmPreview preview = new frmPreview();
                // The true argument selects quick-conversion mode. The same objPreview is passed
                // in, so the consolidation and Convert below act on the data this preview loaded.
                preview.ShowPreview(ref dataModel, ref masterTemplateList, true, setup, objPreview);
                // A failed preview reports itself and closes the form.
                if (preview.IsDisposed || !preview.Visible) return;

                if (setup.ConsolidateData)
                {
                    List<string> refFields = SplitList(setup.ConsolidateRefField);
                    List<string> appendTexts = SplitList(setup.ConsolidateRefAppend);
                    while (appendTexts.Count < refFields.Count) appendTexts.Add("");
                    objPreview.IsConsolidated = true;
                    // Mode "+" or "-" sets the matching flag; any other value leaves both false.
                    objPreview.IsPositivePaymentOption = setup.ConsolidationPaymentMode == "+";
                    objPreview.IsNegativePaymentOption = setup.ConsolidationPaymentMode == "-";
                    objPreview.IsCheckedSumAmount = setup.ConsolidationAmount;
                    // Each reference field gets the append text in the same position, padded with
                    // "" and cut to length. For example, reference fields "A,B,C" with append text
                    // "X" give X, "", ""; field "A" with texts "X,Y" gives only X.
                    objPreview.GenerateConsolidatedData(SplitList(setup.ConsolidateGroupFields), refFields, appendTexts.GetRange(0, refFields.Count));
                    objPreview.PaymentOption = setup.ConsolidationPaymentMode;
                    // ResetBindings(false) makes the grid read the bound list again after
                    // consolidation, before it is prepared for display.
                    preview.UcCommonTemplatePreview1._previewDataBindingSource.ResetBindings(false);
                    preview.UcCommonTemplatePreview1.PrepareGridForDisplay();
                }

                // Raises the Convert button's Click as a user click would, so the conversion runs
                // through the preview's own handler.
                preview.UcCommonTemplatePreview1.btnConvert.PerformClick();
            }
            catch (Exception ex)
            {
                // One handler for every step above, so an error is logged and shown, and this form
                // stays open for another run.
                ZALVALIXExceptionManager.LogAndShowError("Error on Quick Conversion : ", ex.Message);
            }
        }

        /// <summary>
        /// The editor stores the consolidation field lists as comma-separated text.
        /// </summary>
        private static List<string> SplitList(string text)
        {
            // A null text gives an empty list, and blank items are dropped; for example, "A, ,B,"
            // gives A and B.
            return (text ?? "").Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        }

        /// <summary>
        /// Closing hides the form, as the other registered forms do, so the same instance is shown
        /// again.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Unlike frmViewFromDB, nothing is reset here, because OnVisibleChanged rebuilds the
            // buttons on the next showing.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                Visible = false;
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            SetupPanel = new FlowLayoutPanel();
            SuspendLayout();

            SetupPanel.Dock = DockStyle.Fill;
            SetupPanel.Name = "SetupPanel";
            SetupPanel.Padding = new Padding(12);

            Controls.Add(SetupPanel);
            ClientSize = new System.Drawing.Size(660, 200);
            Name = "frmQuickConversion";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Quick Conversion";
            ResumeLayout(false);
        }
    }
}
