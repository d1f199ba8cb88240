using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.Configuration.models;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;
using SYRETEC.ToggleButton;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI
{
    /// <summary>
    /// Editor for the six quick-conversion setups held in one ConfigurationMasterModel. The form
    /// edits that model in place. Each field handler below copies its control's value straight into
    /// the setup whose SetUpBtn radio button is checked. Nothing reaches the file until Save or
    /// Create New writes the whole model.
    /// </summary>
    public class frmQuickConversionConfigurationEditor : Form
    {
        /// <summary>
        /// Read in FillSetUp on every fill rather than once, so the AppConfigurations section is
        /// bound again each time a setup is shown. It is assigned after InitializeComponent, which
        /// works because no fill runs before the Load event.
        /// </summary>
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Null until the constructor's CreateLogger line runs. It is read in FillSetUp for setup
        /// 5, in CommonTemplateComboBox_SelectedIndexChanged and in WriteConfigurationToFile.
        /// </summary>
        private readonly ILogger<frmQuickConversionConfigurationEditor> _logger;
        private readonly HelperModule _helperModule;

        /// <summary>
        /// Restores SourceFIleNameTextBox's text colour after the missing-file highlight. Nothing
        /// in this class assigns it, so it holds default(Color), which is Color.Empty. Assigning
        /// Color.Empty to ForeColor makes the box fall back to its inherited colour.
        /// </summary>
        public Color WindoowText { get; private set; }

        /// <summary>
        /// The one model that every handler reads and writes. The constructor, Browse, Create New
        /// and Close assign it. The field handlers reach into its Setup1 to Setup6 with no null
        /// check, so they assume a loaded model with all six setups. FillMagicForm, FillSetUp,
        /// rjTLoginMode_CheckedChanged and btnSave_Click test the model for null first.
        /// </summary>
        private ConfigurationMasterModel configurationMasterModel;

        /// <summary>
        /// Reused across Browse clicks, while the source-file and definition-file dialogs below are
        /// rebuilt on every click.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private OpenFileDialog openFileDialogSourceFileName;
        private OpenFileDialog definationOpenFileDialog;

        /// <summary>
        /// Captured once, when the form is constructed, and replaced by Browse.
        /// WriteConfigurationToFile only checks selectedJsonPath for emptiness; the path it writes
        /// to comes from ConfigFileTextBox.Text.
        /// </summary>
        private string selectedJsonPath = Directory.GetCurrentDirectory();
        /// <summary>
        /// Read only while a path is being built, in the constructor and in Browse. The file
        /// actually written always comes from ConfigFileTextBox.Text.
        /// </summary>
        private string selectedJsonFileName = "magic.json";

        /// <summary>
        /// Loads the model before InitializeComponent, so it exists as soon as the controls do; the
        /// Load handler fills them later through ReSet. _logger and _helperModule are assigned only
        /// after InitializeComponent, so no handler that logs may run inside it.
        /// </summary>
        public frmQuickConversionConfigurationEditor(
            IConfiguration config,
            ILoggerFactory loggerFactory,
            HelperModule helperModule
            )
        {
            // Default file is magic.json in the process's current directory at construction time,
            // e.g. C:\app\magic.json when started from C:\app.
            var strConfigurationMasterFile = Path.Combine(selectedJsonPath, selectedJsonFileName);
            // Runs before any control exists, so no handler sees this load. The result is kept as
            // it is, and the null tests in FillMagicForm, FillSetUp and btnSave_Click cover a null
            // model.
            configurationMasterModel = ConfigurationMasterModel.ReadConfigurationFromFile(strConfigurationMasterFile);
            // Creates the controls with their designer defaults. SetUpBtn01 starts checked, every
            // toggle starts on, and SourceFormatComboBox holds a blank entry, "TXT" and "EXCEL" in
            // that order. FillSetUp's index fallbacks rely on that order.
            InitializeComponent();
            _configuration = config;
            // The logger's category is this form's type.
            _logger = loggerFactory.CreateLogger<frmQuickConversionConfigurationEditor>();
            _helperModule = helperModule;
            // Overwrites the designer's placeholder text. From here on ConfigFileTextBox.Text is
            // the path WriteConfigurationToFile writes to.
            ConfigFileTextBox.Text = strConfigurationMasterFile;
            // Builds the JSON open dialog once. Its InitialDirectory is fixed to the directory
            // captured above.
            OpenFileDialogForm();
        }
        /// <summary>
        /// Raised once, when this instance is first shown. Hiding and showing the same instance
        /// again does not raise Load, so OnFormClosing calls ReSet itself to refill the hidden
        /// form.
        /// </summary>
        private void frmQuickConversionConfigurationEditor_Load(object sender, EventArgs e)
        {
            // By now the constructor has set _configuration and _logger, which FillSetUp and the
            // template handler both use.
            ReSet();
        }

        /// <summary>
        /// Called only from the constructor, so the JSON dialog is built once and its settings are
        /// not refreshed afterwards.
        /// </summary>
        private void OpenFileDialogForm()
        {
            // Filter strings are description|pattern pairs. This single pair lists only .json
            // files.
            string strFilter = "json files (*.json)|*.json";
            openFileDialog1 = new OpenFileDialog
            {
                InitialDirectory = selectedJsonPath,
                FileName = "",
                Filter = strFilter,
                Title = "Open a Quick Conversion json file"
            };
        }
        /// <summary>
        /// Rebuilt on each browse click so the filter follows the source format chosen at that
        /// moment. Any other format, including the blank entry, leaves the filter null, and the
        /// dialog then offers no filter.
        /// </summary>
        private void OpenSourceFileDialogForm()
        {
            string strFilter = null;

            // The match ignores case, so "Excel" counts as EXCEL. The combo's own items are the
            // upper-case strings.
            if (string.Equals(SourceFormatComboBox.Text, "EXCEL", StringComparison.OrdinalIgnoreCase))
            {
                // Two description|pattern pairs. With FilterIndex left at its default of 1, the
                // dialog starts on the *.xls pair and the user can switch to *.xlsx.
                strFilter = "Excel Files(*.xls)|*.xls|Excel 2007 Files(*.xlsx)|*.xlsx";
            }
            else if (string.Equals(SourceFormatComboBox.Text, "TXT", StringComparison.OrdinalIgnoreCase))
            {
                // The second pair lets a text source with any extension be chosen.
                // ChecksIfTxtSourceFile later clears only .xls and .xlsx paths.
                strFilter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            }

            // No InitialDirectory is set here, unlike the JSON dialog built in OpenFileDialogForm.
            openFileDialogSourceFileName = new OpenFileDialog
            {
                FileName = "",
                Filter = strFilter,
                Title = "Open a source file"
            };
        }


        private void OpenDefinationFileDialogForm()
        {
            string strFilter = "Definition file (*.mdt)|*.mdt";
            // A new dialog with an empty FileName is built for each browse, so no earlier pick is
            // carried in the dialog object.
            definationOpenFileDialog = new OpenFileDialog
            {
                FileName = "",
                Filter = strFilter,
                Title = "Open a Definition file"
            };
        }

        /// <summary>
        /// Shows one setup: checks its SetUpBtn radio button, then fills the controls. setup is
        /// expected in 1..6. Any other value checks no button and fills nothing from the setups,
        /// but the source-format part at the end of FillSetUp still runs.
        /// </summary>
        private void FillMagicForm(int setup)
        {
            // LoginMode is one flag for the whole model, so it is applied here before a setup is
            // chosen, not inside FillSetUp.
            if (configurationMasterModel != null)
            {
                // Assigning Checked raises rjTLoginMode_CheckedChanged only when the value
                // changes. That handler writes the same value back, so loading leaves LoginMode as
                // read.
                if (configurationMasterModel.LoginMode)
                {
                    rjTLoginMode.Checked = true;
                }
                else
                {
                    rjTLoginMode.Checked = false;
                }
            }

            // Checking a button raises its CheckedChanged, which calls FillSetUp itself. The call
            // after the switch is still needed, because a button that is already checked raises no
            // event. When the button was not yet checked, the setup is filled twice. The button
            // must be checked before any control is filled, because every field handler writes
            // into the setup of the checked button.
            switch (setup)
            {
                case 1:
                    // Setting Checked to true unchecks the other five buttons, because all six sit
                    // in QuickConversionGroupBox.
                    SetUpBtn01.Checked = true;
                    break;
                case 2:
                    SetUpBtn02.Checked = true;
                    break;
                case 3:
                    SetUpBtn03.Checked = true;
                    break;
                case 4:
                    SetUpBtn04.Checked = true;
                    break;
                case 5:
                    SetUpBtn05.Checked = true;
                    break;
                case 6:
                    SetUpBtn06.Checked = true;
                    break;
            }

            FillSetUp(setup);
        }

        /// <summary>
        /// Copies one setup into the controls. Each assignment raises the matching field handler,
        /// which writes the value back into the same setup, so loading is a round trip through the
        /// model. Values can change on the way through where a combo entry is not found or where a
        /// combo handler rewrites another box.
        /// </summary>
        private void FillSetUp(int setup)
        {
            // With a null model the whole switch is skipped, including the AppConfigurations read,
            // so a missing section does not throw in that case.
            if (configurationMasterModel != null)
            {
                // Both indexes start at 0, the blank entry of each combo, and every case of the
                // switch overwrites them.
                int selectedSourceFormatindex = 0;
                int selectedCommonTemplateindex = 0;

                // GetRequiredSection throws InvalidOperationException when the AppConfigurations
                // section is absent, and nothing here catches it. The ?. below keeps a null
                // binding result from throwing.
                var appConfig = _configuration.GetRequiredSection("AppConfigurations").Get<AppConfigurations>();
                // Null when AppConfigurations binds to nothing or sets no ConvertCommonFolder. The
                // ?? in each case then falls back to the setup's own SaveLocation.
                var ConvertCommonFolder = appConfig?.ConvertCommonFolder;
                // Read before the combos below are set: their handlers put the common template's
                // sample file into the setup, and the setup's own source file is what is shown.
                string sourceFileName = new[] { configurationMasterModel.Setup1, configurationMasterModel.Setup2, configurationMasterModel.Setup3,
                    configurationMasterModel.Setup4, configurationMasterModel.Setup5, configurationMasterModel.Setup6 }.ElementAtOrDefault(setup - 1)?.SourceFileName;

                // ElementAtOrDefault above maps setup 3 to index 2, which is Setup3. Setup 0 or 7
                // gives null, this switch then matches no case, and the controls keep what the
                // previous setup left in them.
                switch (setup)
                {
                    case 1:
                        // The source format goes first. Selecting it raises
                        // SourceFormatComboBox_SelectedIndexChanged, which refills
                        // CommonTemplateComboBox for that format, so the template lookup below
                        // only finds names in the refilled list. FindStringExact returns -1 for a
                        // name not in the list, and index 0 is the blank entry, so an unknown or
                        // missing format shows as blank. The event fires only when the index
                        // actually differs, so two setups with the same format do not refill the
                        // list here.
                        selectedSourceFormatindex = SourceFormatComboBox.FindStringExact(configurationMasterModel.Setup1.SourceFormat);
                        // Worked example with the designer's items blank, "TXT" and "EXCEL": a
                        // stored "EXCEL" gives index 2, and "CSV" gives -1 and so index 0.
                        // FindStringExact ignores case, so a stored "excel" also gives 2. If that
                        // changes the index, the format handler stores the item text "EXCEL" back
                        // into the setup.
                        SourceFormatComboBox.SelectedIndex = selectedSourceFormatindex < 0 ? 0 : selectedSourceFormatindex;

                        // Selecting a template raises CommonTemplateComboBox_SelectedIndexChanged.
                        // That handler stores the name in this setup and can replace
                        // SourceFIleNameTextBox, and through SourceFIleNameTextBox_TextChanged this
                        // setup's SourceFileName, with the template's sample file; the next line
                        // puts back the source file read above. A name not in the list falls back
                        // to index 0, the blank entry, and that blank is what gets stored.
                        selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup1.CommonTemplateName);
                        CommonTemplateComboBox.SelectedIndex = selectedCommonTemplateindex < 0 ? 0 : selectedCommonTemplateindex;

                        SourceFIleNameTextBox.Text = sourceFileName;
                        // Setting Text to null leaves the box empty. If that changes the text,
                        // TemplateNameTextBox_TextChanged stores "", so a null name read from the
                        // file can be saved back as an empty string. If the box was already empty,
                        // no event fires and the null stays.
                        TemplateNameTextBox.Text = configurationMasterModel.Setup1.TemplateName;
                        // A ConvertCommonFolder set in AppConfigurations wins over the stored
                        // SaveLocation of every setup. When the shown text changes,
                        // SaveLocationTextBox_TextChanged copies it into the setup, so the next
                        // save writes that folder into the file. With no such setting, the setup's
                        // own SaveLocation is shown.
                        SaveLocationTextBox.Text = ConvertCommonFolder ?? configurationMasterModel.Setup1.SaveLocation;
                        // The same null rule applies to each string field here: the box shows ""
                        // and its handler stores "" only when the text actually changes.
                        OutputFIleNameTextBox.Text = configurationMasterModel.Setup1.OutputFileName;
                        // DefinitionFileTextBox is read-only, so this fill and the .mdt dialog are
                        // the only ways its text, and so the setup's DefinitionFile, can change.
                        DefinitionFileTextBox.Text = configurationMasterModel.Setup1.DefinitionFile;
                        EliminateCharactorTextBox.Text = configurationMasterModel.Setup1.EliminateChar;
                        ConsolidateGroupFieldsTextBox.Text = configurationMasterModel.Setup1.ConsolidateGroupFields;

                        // "+" turns the toggle on and "-" turns it off. Any other value, null
                        // included, leaves the toggle where the previously shown setup put it. No
                        // handler runs in that case, so the setup keeps its value until the toggle
                        // is moved.
                        if (configurationMasterModel.Setup1.ConsolidationPaymentMode == "+")
                            rjTConsolidationPaymentMode.Checked = true;
                        else if (configurationMasterModel.Setup1.ConsolidationPaymentMode == "-")
                            rjTConsolidationPaymentMode.Checked = false;

                        // Unlike ConsolidationPaymentMode, these booleans always set their toggle.
                        // The toggle's handler therefore fires whenever the stored value differs
                        // from what the previous setup left on screen.
                        if (configurationMasterModel.Setup1.ValueDateCheck)
                            rjTValueDateCheck.Checked = true;
                        else
                            rjTValueDateCheck.Checked = false;
                        if (configurationMasterModel.Setup1.TrimData)
                            rjTTrimData.Checked = true;
                        else
                            rjTTrimData.Checked = false;
                        // int.ToString always parses back in the TextChanged handlers, so these
                        // numbers reach the setup unchanged.
                        ValueDateTextBox.Text = configurationMasterModel.Setup1.ValueDate.ToString();
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup1.RemoveRowsFromEnd.ToString();
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup1.TransactionEndsRow.ToString();
                        ConsolidateRefAppendTextBox.Text = configurationMasterModel.Setup1.ConsolidateRefAppend;
                        ConsolidateRefFieldTextBox.Text = configurationMasterModel.Setup1.ConsolidateRefField;
                        // The consolidation toggles come last. Their handlers look up the checked
                        // button again, and it is already this setup's, because FillMagicForm or
                        // the radio handler checked it before this fill began.
                        if (configurationMasterModel.Setup1.ConsolidateData)
                            rjTConsolidateData.Checked = true;
                        else
                            rjTConsolidateData.Checked = false;
                        if (configurationMasterModel.Setup1.ConsolidationAmount)
                            rjTConsolidationAmount.Checked = true;
                        else
                            rjTConsolidationAmount.Checked = false;
                        break;
                    // Cases 2 to 6 repeat case 1 field for field against their own setup. A field
                    // added to one case needs adding to all six and to its handler below.
                    case 2:
                        // Setup2 is dereferenced directly here, so a model whose Setup2 is null
                        // throws NullReferenceException at this point.
                        selectedSourceFormatindex = SourceFormatComboBox.FindStringExact(configurationMasterModel.Setup2.SourceFormat);
                        SourceFormatComboBox.SelectedIndex = selectedSourceFormatindex < 0 ? 0 : selectedSourceFormatindex;

                        selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup2.CommonTemplateName);
                        CommonTemplateComboBox.SelectedIndex = selectedCommonTemplateindex < 0 ? 0 : selectedCommonTemplateindex;

                        SourceFIleNameTextBox.Text = sourceFileName;
                        TemplateNameTextBox.Text = configurationMasterModel.Setup2.TemplateName;
                        // Example with ConvertCommonFolder set to D:\out: showing setup 1 first
                        // changes the box to D:\out and stores that in Setup1. Showing setup 2
                        // next leaves the text unchanged, so no handler fires and Setup2 keeps its
                        // own stored folder, although D:\out is displayed.
                        SaveLocationTextBox.Text = ConvertCommonFolder ?? configurationMasterModel.Setup2.SaveLocation;
                        OutputFIleNameTextBox.Text = configurationMasterModel.Setup2.OutputFileName;
                        DefinitionFileTextBox.Text = configurationMasterModel.Setup2.DefinitionFile;
                        EliminateCharactorTextBox.Text = configurationMasterModel.Setup2.EliminateChar;
                        ConsolidateGroupFieldsTextBox.Text = configurationMasterModel.Setup2.ConsolidateGroupFields;
                        if (configurationMasterModel.Setup2.ConsolidationPaymentMode == "+")
                            rjTConsolidationPaymentMode.Checked = true;
                        else if (configurationMasterModel.Setup2.ConsolidationPaymentMode == "-")
                            rjTConsolidationPaymentMode.Checked = false;

                        if (configurationMasterModel.Setup2.ValueDateCheck)
                            rjTValueDateCheck.Checked = true;
                        else
                            rjTValueDateCheck.Checked = false;
                        if (configurationMasterModel.Setup2.TrimData)
                            rjTTrimData.Checked = true;
                        else
                            rjTTrimData.Checked = false;
                        ValueDateTextBox.Text = configurationMasterModel.Setup2.ValueDate.ToString();
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup2.RemoveRowsFromEnd.ToString();
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup2.TransactionEndsRow.ToString();
                        ConsolidateRefAppendTextBox.Text = configurationMasterModel.Setup2.ConsolidateRefAppend;
                        ConsolidateRefFieldTextBox.Text = configurationMasterModel.Setup2.ConsolidateRefField;
                        if (configurationMasterModel.Setup2.ConsolidateData)
                            rjTConsolidateData.Checked = true;
                        else
                            rjTConsolidateData.Checked = false;
                        if (configurationMasterModel.Setup2.ConsolidationAmount)
                            rjTConsolidationAmount.Checked = true;
                        else
                            rjTConsolidationAmount.Checked = false;
                        break;
                    case 3:
                        // The rest of case 3 follows case 1 with Setup3 throughout. Its template
                        // lookup depends on Setup3's format having been selected on the line
                        // before.
                        selectedSourceFormatindex = SourceFormatComboBox.FindStringExact(configurationMasterModel.Setup3.SourceFormat);
                        SourceFormatComboBox.SelectedIndex = selectedSourceFormatindex < 0 ? 0 : selectedSourceFormatindex;

                        selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup3.CommonTemplateName);
                        CommonTemplateComboBox.SelectedIndex = selectedCommonTemplateindex < 0 ? 0 : selectedCommonTemplateindex;

                        SourceFIleNameTextBox.Text = sourceFileName;
                        TemplateNameTextBox.Text = configurationMasterModel.Setup3.TemplateName;
                        SaveLocationTextBox.Text = ConvertCommonFolder ?? configurationMasterModel.Setup3.SaveLocation;
                        OutputFIleNameTextBox.Text = configurationMasterModel.Setup3.OutputFileName;
                        DefinitionFileTextBox.Text = configurationMasterModel.Setup3.DefinitionFile;
                        EliminateCharactorTextBox.Text = configurationMasterModel.Setup3.EliminateChar;
                        ConsolidateGroupFieldsTextBox.Text = configurationMasterModel.Setup3.ConsolidateGroupFields;
                        if (configurationMasterModel.Setup3.ConsolidationPaymentMode == "+")
                            rjTConsolidationPaymentMode.Checked = true;
                        else if (configurationMasterModel.Setup3.ConsolidationPaymentMode == "-")
                            rjTConsolidationPaymentMode.Checked = false;

                        if (configurationMasterModel.Setup3.ValueDateCheck)
                            rjTValueDateCheck.Checked = true;
                        else
                            rjTValueDateCheck.Checked = false;
                        if (configurationMasterModel.Setup3.TrimData)
                            rjTTrimData.Checked = true;
                        else
                            rjTTrimData.Checked = false;
                        ValueDateTextBox.Text = configurationMasterModel.Setup3.ValueDate.ToString();
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup3.RemoveRowsFromEnd.ToString();
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup3.TransactionEndsRow.ToString();
                        ConsolidateRefAppendTextBox.Text = configurationMasterModel.Setup3.ConsolidateRefAppend;
                        ConsolidateRefFieldTextBox.Text = configurationMasterModel.Setup3.ConsolidateRefField;
                        if (configurationMasterModel.Setup3.ConsolidateData)
                            rjTConsolidateData.Checked = true;
                        else
                            rjTConsolidateData.Checked = false;
                        if (configurationMasterModel.Setup3.ConsolidationAmount)
                            rjTConsolidationAmount.Checked = true;
                        else
                            rjTConsolidationAmount.Checked = false;
                        break;
                    case 4:
                        selectedSourceFormatindex = SourceFormatComboBox.FindStringExact(configurationMasterModel.Setup4.SourceFormat);
                        SourceFormatComboBox.SelectedIndex = selectedSourceFormatindex < 0 ? 0 : selectedSourceFormatindex;

                        selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup4.CommonTemplateName);
                        CommonTemplateComboBox.SelectedIndex = selectedCommonTemplateindex < 0 ? 0 : selectedCommonTemplateindex;

                        SourceFIleNameTextBox.Text = sourceFileName;
                        TemplateNameTextBox.Text = configurationMasterModel.Setup4.TemplateName;
                        SaveLocationTextBox.Text = ConvertCommonFolder ?? configurationMasterModel.Setup4.SaveLocation;
                        OutputFIleNameTextBox.Text = configurationMasterModel.Setup4.OutputFileName;
                        DefinitionFileTextBox.Text = configurationMasterModel.Setup4.DefinitionFile;
                        EliminateCharactorTextBox.Text = configurationMasterModel.Setup4.EliminateChar;
                        ConsolidateGroupFieldsTextBox.Text = configurationMasterModel.Setup4.ConsolidateGroupFields;
                        if (configurationMasterModel.Setup4.ConsolidationPaymentMode == "+")
                            rjTConsolidationPaymentMode.Checked = true;
                        else if (configurationMasterModel.Setup4.ConsolidationPaymentMode == "-")
                            rjTConsolidationPaymentMode.Checked = false;

                        if (configurationMasterModel.Setup4.ValueDateCheck)
                            rjTValueDateCheck.Checked = true;
                        else
                            rjTValueDateCheck.Checked = false;
                        if (configurationMasterModel.Setup4.TrimData)
                            rjTTrimData.Checked = true;
                        else
                            rjTTrimData.Checked = false;
                        ValueDateTextBox.Text = configurationMasterModel.Setup4.ValueDate.ToString();
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup4.RemoveRowsFromEnd.ToString();
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup4.TransactionEndsRow.ToString();
                        ConsolidateRefAppendTextBox.Text = configurationMasterModel.Setup4.ConsolidateRefAppend;
                        ConsolidateRefFieldTextBox.Text = configurationMasterModel.Setup4.ConsolidateRefField;
                        if (configurationMasterModel.Setup4.ConsolidateData)
                            rjTConsolidateData.Checked = true;
                        else
                            rjTConsolidateData.Checked = false;
                        if (configurationMasterModel.Setup4.ConsolidationAmount)
                            rjTConsolidationAmount.Checked = true;
                        else
                            rjTConsolidationAmount.Checked = false;
                        break;
                    case 5:
                        // Only setup 5 logs its definition file before filling; the other cases
                        // log nothing here.
                        _logger.LogInformation("Setup5 DefinitionFile = {DefinitionFile}", configurationMasterModel.Setup5.DefinitionFile);
                        selectedSourceFormatindex = SourceFormatComboBox.FindStringExact(configurationMasterModel.Setup5.SourceFormat);
                        SourceFormatComboBox.SelectedIndex = selectedSourceFormatindex < 0 ? 0 : selectedSourceFormatindex;

                        selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup5.CommonTemplateName);
                        CommonTemplateComboBox.SelectedIndex = selectedCommonTemplateindex < 0 ? 0 : selectedCommonTemplateindex;

                        SourceFIleNameTextBox.Text = sourceFileName;
                        TemplateNameTextBox.Text = configurationMasterModel.Setup5.TemplateName;
                        SaveLocationTextBox.Text = ConvertCommonFolder ?? configurationMasterModel.Setup5.SaveLocation;
                        OutputFIleNameTextBox.Text = configurationMasterModel.Setup5.OutputFileName;
                        DefinitionFileTextBox.Text = configurationMasterModel.Setup5.DefinitionFile;
                        EliminateCharactorTextBox.Text = configurationMasterModel.Setup5.EliminateChar;
                        ConsolidateGroupFieldsTextBox.Text = configurationMasterModel.Setup5.ConsolidateGroupFields;
                        if (configurationMasterModel.Setup5.ConsolidationPaymentMode == "+")
                            rjTConsolidationPaymentMode.Checked = true;
                        else if (configurationMasterModel.Setup5.ConsolidationPaymentMode == "-")
                            rjTConsolidationPaymentMode.Checked = false;

                        if (configurationMasterModel.Setup5.ValueDateCheck)
                            rjTValueDateCheck.Checked = true;
                        else
                            rjTValueDateCheck.Checked = false;
                        if (configurationMasterModel.Setup5.TrimData)
                            rjTTrimData.Checked = true;
                        else
                            rjTTrimData.Checked = false;
                        ValueDateTextBox.Text = configurationMasterModel.Setup5.ValueDate.ToString();
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup5.RemoveRowsFromEnd.ToString();
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup5.TransactionEndsRow.ToString();
                        ConsolidateRefAppendTextBox.Text = configurationMasterModel.Setup5.ConsolidateRefAppend;
                        ConsolidateRefFieldTextBox.Text = configurationMasterModel.Setup5.ConsolidateRefField;
                        if (configurationMasterModel.Setup5.ConsolidateData)
                            rjTConsolidateData.Checked = true;
                        else
                            rjTConsolidateData.Checked = false;
                        if (configurationMasterModel.Setup5.ConsolidationAmount)
                            rjTConsolidationAmount.Checked = true;
                        else
                            rjTConsolidationAmount.Checked = false;
                        break;
                    case 6:
                        selectedSourceFormatindex = SourceFormatComboBox.FindStringExact(configurationMasterModel.Setup6.SourceFormat);
                        SourceFormatComboBox.SelectedIndex = selectedSourceFormatindex < 0 ? 0 : selectedSourceFormatindex;

                        selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup6.CommonTemplateName);
                        CommonTemplateComboBox.SelectedIndex = selectedCommonTemplateindex < 0 ? 0 : selectedCommonTemplateindex;

                        SourceFIleNameTextBox.Text = sourceFileName;
                        TemplateNameTextBox.Text = configurationMasterModel.Setup6.TemplateName;
                        SaveLocationTextBox.Text = ConvertCommonFolder ?? configurationMasterModel.Setup6.SaveLocation;
                        OutputFIleNameTextBox.Text = configurationMasterModel.Setup6.OutputFileName;
                        DefinitionFileTextBox.Text = configurationMasterModel.Setup6.DefinitionFile;
                        EliminateCharactorTextBox.Text = configurationMasterModel.Setup6.EliminateChar;
                        ConsolidateGroupFieldsTextBox.Text = configurationMasterModel.Setup6.ConsolidateGroupFields;
                        if (configurationMasterModel.Setup6.ConsolidationPaymentMode == "+")
                            rjTConsolidationPaymentMode.Checked = true;
                        else if (configurationMasterModel.Setup6.ConsolidationPaymentMode == "-")
                            rjTConsolidationPaymentMode.Checked = false;

                        if (configurationMasterModel.Setup6.ValueDateCheck)
                            rjTValueDateCheck.Checked = true;
                        else
                            rjTValueDateCheck.Checked = false;
                        if (configurationMasterModel.Setup6.TrimData)
                            rjTTrimData.Checked = true;
                        else
                            rjTTrimData.Checked = false;
                        ValueDateTextBox.Text = configurationMasterModel.Setup6.ValueDate.ToString();
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup6.RemoveRowsFromEnd.ToString();
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup6.TransactionEndsRow.ToString();
                        ConsolidateRefAppendTextBox.Text = configurationMasterModel.Setup6.ConsolidateRefAppend;
                        ConsolidateRefFieldTextBox.Text = configurationMasterModel.Setup6.ConsolidateRefField;
                        if (configurationMasterModel.Setup6.ConsolidateData)
                            rjTConsolidateData.Checked = true;
                        else
                            rjTConsolidateData.Checked = false;
                        if (configurationMasterModel.Setup6.ConsolidationAmount)
                            rjTConsolidationAmount.Checked = true;
                        else
                            rjTConsolidationAmount.Checked = false;
                        break;
                }
            }

            // Runs for every setup number and also when the model is null. It relies on
            // SourceFormatComboBox.Text, which the switch above may have just changed.
            if (string.Equals(SourceFormatComboBox.Text, "EXCEL", StringComparison.OrdinalIgnoreCase))
            {
                // The fixed-width label applies only to text templates, so it is hidden for Excel.
                IsFixedWidthLabel.Visible = false;
                // SourceFIleNameTextBox now holds the setup's own file, which was put back after
                // the template handler ran. A path without a lower-case .xls or .xlsx extension is
                // cleared here, and that clear reaches the setup through
                // SourceFIleNameTextBox_TextChanged.
                ChecksIfExcelSourceFileThenPopulateWorksheets();
            }
            else if (string.Equals(SourceFormatComboBox.Text, "TXT", StringComparison.OrdinalIgnoreCase))
            {
                // Emptying the worksheet list can raise WorksheetComboBox_SelectedValueChanged,
                // which then stores the emptied text as the setup's SourceWorkSheet.
                worksheetBindingSource.DataSource = null;
                // Clears an .xls or .xlsx path left in the box, since a text setup does not use
                // one.
                ChecksIfTxtSourceFile();
                // CommonTemplateComboBox.Text is the template just selected for this setup, or
                // blank after the index 0 fallback.
                if (!string.IsNullOrEmpty(CommonTemplateComboBox.Text))
                {
                    // Loads the text template only to show whether it is fixed width; nothing is
                    // stored here.
                    var commonTemplateTextList = CommonTemplateModule.LoadTextCommonTemplate(CommonTemplateComboBox.Text);
                    // Shown only when a text template is chosen; its text says which kind of text
                    // file the template describes.
                    IsFixedWidthLabel.Visible = true;
                    if (commonTemplateTextList.IsFixedWidthFile)
                    {
                        IsFixedWidthLabel.Text = "Fixed Width Text File";
                    }
                    else
                    {
                        IsFixedWidthLabel.Text = "Non Fixed Width Text File";
                    }
                }
                else
                {
                    IsFixedWidthLabel.Visible = false;
                }
            }
            else
            {
                // With no format, the template list shrinks to the single blank entry, so any
                // later template lookup falls back to index 0.
                IsFixedWidthLabel.Visible = false;
                worksheetBindingSource.DataSource = null;
                CommonTemplateComboBox.Items.Clear();
                CommonTemplateComboBox.Items.Add("");
            }
        }

        /// <summary>
        /// Writes the whole model, encrypted, to the path in ConfigFileTextBox.Text. The JSON root
        /// is an object with one property, ConfigurationMasterModel, holding the setups. An empty
        /// selectedJsonPath makes it return without writing a file or logging an edit.
        /// </summary>
        private void WriteConfigurationToFile(ConfigurationMasterModel configurationMasterModel)
        {
            // The parameter hides the field of the same name, and both callers pass that field.
            // The output has the shape {"ConfigurationMasterModel":{...}}.
            var newConfig = new
            {
                ConfigurationMasterModel = configurationMasterModel
            };
            // SerializeObject with no settings writes compact JSON without indentation and
            // includes properties whose value is null.
            string Json = JsonConvert.SerializeObject(newConfig);
            if (string.IsNullOrEmpty(selectedJsonPath))
            {
                return;
            }
            // The logged path is the same ConfigFileTextBox text that the write below uses.
            _logger.LogInformation("{Key}={Value}", "Json file to be saved", ConfigFileTextBox.Text);
            _logger.LogInformation("{Key}={Value}", "saved json", Json);

            // The file receives only HelperModule.AESEncrypt output, never the plain JSON.
            string strEncrypted = HelperModule.AESEncrypt(Json);

            // File.WriteAllText replaces the whole file and throws on failure. The audit entry on
            // the next line is therefore made only after a successful write.
            File.WriteAllText(ConfigFileTextBox.Text, strEncrypted);
            // Records who edited which file, using the user name held by frmLogin.GsUserName.
            HelperModule.Log_QuickConversionConfigurationEdit(frmLogin.GsUserName, ConfigFileTextBox.Text);
        }

        /// <summary>
        /// Saves the in-memory model to the file in ConfigFileTextBox, then refreshes the
        /// application-wide copy. The confirmation defaults to No (Button2), so pressing Enter does
        /// not save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // String.Format with no arguments returns this text unchanged, because it contains no
            // braces.
            var Msg = "Confirm the updating?";
            if (MessageBox.Show(String.Format(Msg), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            try
            {
                // A null model means nothing was loaded. The error is shown and no file is
                // touched.
                if (configurationMasterModel != null)
                {
                    // ConfigFileTextBox is editable, so Save writes to whatever path is typed
                    // there, including a file that does not exist yet.
                    WriteConfigurationToFile(configurationMasterModel);

                    // The global copy is re-read from the file just written, the one in
                    // ConfigFileTextBox, whether that is magic.json or a file Browse opened, and
                    // whatever the current directory is after a file dialog.
                    var strConfigurationMasterFile = ConfigFileTextBox.Text;
                    // The global is assigned from a fresh read of the file just written, not from
                    // configurationMasterModel itself.
                    GlobalModule.GBLConfigurationMaster = ConfigurationMasterModel.ReadConfigurationFromFile(strConfigurationMasterFile);
                    // Reached only after both the write and the re-read have returned without
                    // throwing.
                    MessageBox.Show("Data is saved");
                }
                else
                {
                    // E00000050 is a resource key whose format string receives "JSON Data" as its
                    // single argument. No file is written and the global keeps its value.
                    ZALVALIXExceptionManager.LogAndShowError(string.Format(_msgReader.GetString("E00000050"), "JSON Data"), string.Empty);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any failure from writing or re-reading lands here. The form stays open with the
                // edits still in the model, so Save can be retried.
                ZALVALIXExceptionManager.LogAndShowError(string.Format(ex.Message, ConfigFileTextBox.Text), string.Empty);
            }
        }

        private void rjTLoginMode_CheckedChanged(object sender, EventArgs e)
        {
            if (configurationMasterModel != null)
            {
                // LoginMode belongs to the whole model, so unlike the per-setup handlers this one
                // needs no checked button, and it is guarded against a null model.
                configurationMasterModel.LoginMode = rjTLoginMode.Checked;
            }
        }

        /// <summary>
        /// Radio buttons in one container uncheck each other, so CheckedChanged fires for the
        /// button being left and for the one being chosen. Only the chosen one, now Checked, fills
        /// the form.
        /// </summary>
        private void SetUpBtn01_CheckedChanged(object sender, EventArgs e)
        {
            if (SetUpBtn01.Checked)
            {
                FillSetUp(1);
            }
        }

        private void SetUpBtn02_CheckedChanged(object sender, EventArgs e)
        {
            if (SetUpBtn02.Checked)
            {
                FillSetUp(2);
            }
        }

        private void SetUpBtn03_CheckedChanged(object sender, EventArgs e)
        {
            if (SetUpBtn03.Checked)
            {
                FillSetUp(3);
            }
        }

        private void SetUpBtn04_CheckedChanged(object sender, EventArgs e)
        {
            if (SetUpBtn04.Checked)
            {
                FillSetUp(4);
            }
        }
        private void SetUpBtn05_CheckedChanged(object sender, EventArgs e)
        {
            if (SetUpBtn05.Checked)
            {
                FillSetUp(5);
            }
        }

        private void SetUpBtn06_CheckedChanged(object sender, EventArgs e)
        {
            if (SetUpBtn06.Checked)
            {
                FillSetUp(6);
            }
        }

        /// <summary>
        /// This is the pattern of every field handler below. It finds the checked SetUpBtn radio
        /// button and writes the control's value into that setup. It assumes
        /// configurationMasterModel is loaded and a button is checked; with none checked,
        /// checkRadioButton is null and reading Name throws NullReferenceException. The switch
        /// matches on control names, so renaming a SetUpBtn in the designer stops that setup from
        /// being written. The box is read-only, so its text arrives from the browse dialog,
        /// FillSetUp or the template handler, and each of those lands here.
        /// </summary>
        private void SourceFIleNameTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    configurationMasterModel.Setup1.SourceFileName = SourceFIleNameTextBox.Text;
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.SourceFileName = SourceFIleNameTextBox.Text;
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.SourceFileName = SourceFIleNameTextBox.Text;
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.SourceFileName = SourceFIleNameTextBox.Text;
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.SourceFileName = SourceFIleNameTextBox.Text;
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.SourceFileName = SourceFIleNameTextBox.Text;
                    break;
            }
        }

        /// <summary>
        /// SaveLocationTextBox is read-only. Text reaches it from the folder dialog or from
        /// FillSetUp with its ConvertCommonFolder override, and each is stored here.
        /// </summary>
        private void SaveLocationTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    configurationMasterModel.Setup1.SaveLocation = SaveLocationTextBox.Text;
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.SaveLocation = SaveLocationTextBox.Text;
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.SaveLocation = SaveLocationTextBox.Text;
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.SaveLocation = SaveLocationTextBox.Text;
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.SaveLocation = SaveLocationTextBox.Text;
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.SaveLocation = SaveLocationTextBox.Text;
                    break;
            }
        }

        /// <summary>
        /// The box is editable, so each keystroke stores the whole current text, with no trimming
        /// and no validation.
        /// </summary>
        private void OutputFIleNameTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    configurationMasterModel.Setup1.OutputFileName = OutputFIleNameTextBox.Text;
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.OutputFileName = OutputFIleNameTextBox.Text;
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.OutputFileName = OutputFIleNameTextBox.Text;
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.OutputFileName = OutputFIleNameTextBox.Text;
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.OutputFileName = OutputFIleNameTextBox.Text;
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.OutputFileName = OutputFIleNameTextBox.Text;
                    break;
            }
        }

        /// <summary>
        /// Stores the text on each keystroke, exactly as typed; the field list is not parsed or
        /// checked here.
        /// </summary>
        private void ConsolidateGroupFieldsTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    configurationMasterModel.Setup1.ConsolidateGroupFields = ConsolidateGroupFieldsTextBox.Text;
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.ConsolidateGroupFields = ConsolidateGroupFieldsTextBox.Text;
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.ConsolidateGroupFields = ConsolidateGroupFieldsTextBox.Text;
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.ConsolidateGroupFields = ConsolidateGroupFieldsTextBox.Text;
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.ConsolidateGroupFields = ConsolidateGroupFieldsTextBox.Text;
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.ConsolidateGroupFields = ConsolidateGroupFieldsTextBox.Text;
                    break;
            }
        }

        /// <summary>
        /// The toggle maps to "+" when on and "-" when off; FillSetUp reads the same two strings
        /// back.
        /// </summary>
        private void rjTConsolidationPaymentMode_CheckedChanged(object sender, EventArgs e)
        {
            // The designer labels the toggle +ve and -ve, but the model keeps only the single sign
            // character.
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            if (rjTConsolidationPaymentMode.Checked)
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.ConsolidationPaymentMode = "+";
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.ConsolidationPaymentMode = "+";
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.ConsolidationPaymentMode = "+";
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.ConsolidationPaymentMode = "+";
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.ConsolidationPaymentMode = "+";
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.ConsolidationPaymentMode = "+";
                        break;
                }
            }
            else
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.ConsolidationPaymentMode = "-";
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.ConsolidationPaymentMode = "-";
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.ConsolidationPaymentMode = "-";
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.ConsolidationPaymentMode = "-";
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.ConsolidationPaymentMode = "-";
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.ConsolidationPaymentMode = "-";
                        break;
                }
            }
        }

        /// <summary>
        /// Plain on/off mapping to ValueDateCheck. When FillSetUp moves the toggle, this handler
        /// writes the same value back to the setup being shown.
        /// </summary>
        private void rjTValueDateCheck_CheckedChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            if (rjTValueDateCheck.Checked)
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.ValueDateCheck = true;
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.ValueDateCheck = true;
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.ValueDateCheck = true;
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.ValueDateCheck = true;
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.ValueDateCheck = true;
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.ValueDateCheck = true;
                        break;
                }
            }
            else
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.ValueDateCheck = false;
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.ValueDateCheck = false;
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.ValueDateCheck = false;
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.ValueDateCheck = false;
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.ValueDateCheck = false;
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.ValueDateCheck = false;
                        break;
                }
            }
        }

        /// <summary>
        /// The same on/off mapping as ValueDateCheck, applied to TrimData.
        /// </summary>
        private void rjTTrimData_CheckedChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            if (rjTTrimData.Checked)
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.TrimData = true;
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.TrimData = true;
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.TrimData = true;
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.TrimData = true;
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.TrimData = true;
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.TrimData = true;
                        break;
                }
            }
            else
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.TrimData = false;
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.TrimData = false;
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.TrimData = false;
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.TrimData = false;
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.TrimData = false;
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.TrimData = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Trims the text, then parses it as an int. Writing the trimmed text back raises this
        /// handler again only when trimming changed something, and the nested call sees clean text.
        /// Example: " 5 " becomes "5", the nested call stores 5, and this call then stores 5 again.
        /// Text that does not parse is refused with a message, and the box is reset to the stored
        /// value. Clearing the box or typing "12a" brings the old value back. "2147483648"
        /// overflows int and is refused the same way, while "-3" is accepted.
        /// </summary>
        private void ValueDateTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            ValueDateTextBox.Text = ValueDateTextBox.Text.Trim();
            // Worked example with stored 3 and pasted " 12a". The trim assignment above raises a
            // nested call on "12a", which refuses it, shows the message and restores "3". That
            // restore raises a third call, which stores 3. Back here, TryParse reads the box as it
            // now is, "3", so this call stores 3 again and shows no second message.
            bool isIntValueDate = int.TryParse(ValueDateTextBox.Text, out int intValueDate);
            if (isIntValueDate)
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.ValueDate = intValueDate;
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.ValueDate = intValueDate;
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.ValueDate = intValueDate;
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.ValueDate = intValueDate;
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.ValueDate = intValueDate;
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.ValueDate = intValueDate;
                        break;
                }
            }
            else
            {
                // The check runs on every change, so a lone "-" typed as the first key of "-3" is
                // refused at that moment and the old number comes back. int.TryParse with its
                // default style also refuses group separators, so "1,000" is refused.
                MessageBox.Show("Not a number!");
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        ValueDateTextBox.Text = configurationMasterModel.Setup1.ValueDate.ToString();
                        break;
                    case "SetUpBtn02":
                        ValueDateTextBox.Text = configurationMasterModel.Setup2.ValueDate.ToString();
                        break;
                    case "SetUpBtn03":
                        ValueDateTextBox.Text = configurationMasterModel.Setup3.ValueDate.ToString();
                        break;
                    case "SetUpBtn04":
                        ValueDateTextBox.Text = configurationMasterModel.Setup4.ValueDate.ToString();
                        break;
                    case "SetUpBtn05":
                        ValueDateTextBox.Text = configurationMasterModel.Setup5.ValueDate.ToString();
                        break;
                    case "SetUpBtn06":
                        ValueDateTextBox.Text = configurationMasterModel.Setup6.ValueDate.ToString();
                        break;
                }
            }
        }
        /// <summary>
        /// Same trim-and-parse rule as ValueDateTextBox_TextChanged; intValueDate here holds the
        /// row count. The box is enabled only for TXT, but FillSetUp still writes through it for
        /// every format, so the stored number is kept when the format changes.
        /// </summary>
        private void RemoveRowFromEndTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            // As in ValueDateTextBox_TextChanged, a trim that changes the text runs a nested call
            // first, and TryParse here then reads whatever text that call left in the box.
            RemoveRowFromEndTextBox.Text = RemoveRowFromEndTextBox.Text.Trim();
            bool isIntValueDate = int.TryParse(RemoveRowFromEndTextBox.Text, out int intValueDate);
            if (isIntValueDate)
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.RemoveRowsFromEnd = intValueDate;
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.RemoveRowsFromEnd = intValueDate;
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.RemoveRowsFromEnd = intValueDate;
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.RemoveRowsFromEnd = intValueDate;
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.RemoveRowsFromEnd = intValueDate;
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.RemoveRowsFromEnd = intValueDate;
                        break;
                }
            }
            else
            {
                MessageBox.Show("Not a number!");
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup1.RemoveRowsFromEnd.ToString();
                        break;
                    case "SetUpBtn02":
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup2.RemoveRowsFromEnd.ToString();
                        break;
                    case "SetUpBtn03":
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup3.RemoveRowsFromEnd.ToString();
                        break;
                    case "SetUpBtn04":
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup4.RemoveRowsFromEnd.ToString();
                        break;
                    case "SetUpBtn05":
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup5.RemoveRowsFromEnd.ToString();
                        break;
                    case "SetUpBtn06":
                        RemoveRowFromEndTextBox.Text = configurationMasterModel.Setup6.RemoveRowsFromEnd.ToString();
                        break;
                }
            }
        }
        /// <summary>
        /// Same trim-and-parse rule. The box is enabled only for Excel sources, but FillSetUp still
        /// writes through it for every format.
        /// </summary>
        private void TransactionEndsRowTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            TransactionEndsRowTextBox.Text = TransactionEndsRowTextBox.Text.Trim();
            bool isIntValueDate = int.TryParse(TransactionEndsRowTextBox.Text, out int intValueDate);
            if (isIntValueDate)
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.TransactionEndsRow = intValueDate;
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.TransactionEndsRow = intValueDate;
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.TransactionEndsRow = intValueDate;
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.TransactionEndsRow = intValueDate;
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.TransactionEndsRow = intValueDate;
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.TransactionEndsRow = intValueDate;
                        break;
                }
            }
            else
            {
                // Any int passes, negatives included, so a row such as -1 is stored as typed; no
                // range is enforced here.
                MessageBox.Show("Not a number!");
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup1.TransactionEndsRow.ToString();
                        break;
                    case "SetUpBtn02":
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup2.TransactionEndsRow.ToString();
                        break;
                    case "SetUpBtn03":
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup3.TransactionEndsRow.ToString();
                        break;
                    case "SetUpBtn04":
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup4.TransactionEndsRow.ToString();
                        break;
                    case "SetUpBtn05":
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup5.TransactionEndsRow.ToString();
                        break;
                    case "SetUpBtn06":
                        TransactionEndsRowTextBox.Text = configurationMasterModel.Setup6.TransactionEndsRow.ToString();
                        break;
                }
            }
        }
        /// <summary>
        /// Stores the text on each keystroke, with no trimming.
        /// </summary>
        private void ConsolidateRefAppendTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    configurationMasterModel.Setup1.ConsolidateRefAppend = ConsolidateRefAppendTextBox.Text;
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.ConsolidateRefAppend = ConsolidateRefAppendTextBox.Text;
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.ConsolidateRefAppend = ConsolidateRefAppendTextBox.Text;
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.ConsolidateRefAppend = ConsolidateRefAppendTextBox.Text;
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.ConsolidateRefAppend = ConsolidateRefAppendTextBox.Text;
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.ConsolidateRefAppend = ConsolidateRefAppendTextBox.Text;
                    break;
            }
        }
        /// <summary>
        /// The same direct store as the append text, into ConsolidateRefField.
        /// </summary>
        private void ConsolidateRefFieldTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    configurationMasterModel.Setup1.ConsolidateRefField = ConsolidateRefFieldTextBox.Text;
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.ConsolidateRefField = ConsolidateRefFieldTextBox.Text;
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.ConsolidateRefField = ConsolidateRefFieldTextBox.Text;
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.ConsolidateRefField = ConsolidateRefFieldTextBox.Text;
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.ConsolidateRefField = ConsolidateRefFieldTextBox.Text;
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.ConsolidateRefField = ConsolidateRefFieldTextBox.Text;
                    break;
            }
        }

        /// <summary>
        /// On/off mapping for ConsolidateData. The designer starts the toggle on, so the first fill
        /// of a setup holding false raises this handler and stores false.
        /// </summary>
        private void rjTConsolidateData_CheckedChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            if (rjTConsolidateData.Checked)
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.ConsolidateData = true;
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.ConsolidateData = true;
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.ConsolidateData = true;
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.ConsolidateData = true;
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.ConsolidateData = true;
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.ConsolidateData = true;
                        break;
                }
            }
            else
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.ConsolidateData = false;
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.ConsolidateData = false;
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.ConsolidateData = false;
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.ConsolidateData = false;
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.ConsolidateData = false;
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.ConsolidateData = false;
                        break;
                }
            }
        }

        /// <summary>
        /// On/off mapping for ConsolidationAmount, following the same pattern as ConsolidateData.
        /// </summary>
        private void rjTConsolidationAmount_CheckedChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            if (rjTConsolidationAmount.Checked)
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.ConsolidationAmount = true;
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.ConsolidationAmount = true;
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.ConsolidationAmount = true;
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.ConsolidationAmount = true;
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.ConsolidationAmount = true;
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.ConsolidationAmount = true;
                        break;
                }
            }
            else
            {
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        configurationMasterModel.Setup1.ConsolidationAmount = false;
                        break;
                    case "SetUpBtn02":
                        configurationMasterModel.Setup2.ConsolidationAmount = false;
                        break;
                    case "SetUpBtn03":
                        configurationMasterModel.Setup3.ConsolidationAmount = false;
                        break;
                    case "SetUpBtn04":
                        configurationMasterModel.Setup4.ConsolidationAmount = false;
                        break;
                    case "SetUpBtn05":
                        configurationMasterModel.Setup5.ConsolidationAmount = false;
                        break;
                    case "SetUpBtn06":
                        configurationMasterModel.Setup6.ConsolidationAmount = false;
                        break;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            var Msg = "Any changes will be ignored. Confirm close?";
            // Button2, the No button, is the default, so pressing Enter keeps the form open with
            // the edits still in memory.
            if (MessageBox.Show(String.Format(Msg), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            // The edits are dropped: the model is read again from the file that Save writes to,
            // so the form shown again, and a later Save, hold that file as it is. A path typed
            // into ConfigFileTextBox that names no file yet has nothing to go back to.
            if (File.Exists(ConfigFileTextBox.Text))
                configurationMasterModel = ConfigurationMasterModel.ReadConfigurationFromFile(ConfigFileTextBox.Text);
            // Close runs OnFormClosing, which hides the form, refills it through ReSet from
            // configurationMasterModel and cancels the close, so this instance stays alive.
            Close();
        }

        /// <summary>
        /// openFileDialog1, in lower case and built by OpenFileDialogForm with the JSON filter, is
        /// the dialog shown here. The designer's OpenFileDialog1 is a separate instance.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the user picks a file or cancels. A cancel leaves the model,
            // the fields and the form as they were.
            if (openFileDialog1?.ShowDialog() == DialogResult.OK)
            {
                // FileName is the full path chosen in the dialog.
                var strSelectedConfig = openFileDialog1.FileName;
                // The new directory is kept for the emptiness check in WriteConfigurationToFile.
                // The JSON dialog's InitialDirectory is not updated from it.
                selectedJsonPath = Path.GetDirectoryName(strSelectedConfig);
                // A path with no directory part leaves the current model and form as they were.
                if (string.IsNullOrEmpty(selectedJsonPath))
                {
                    return;
                }
                // Strips the directory to get the bare name. Example: C:\data\magic.json gives
                // directory C:\data and name magic.json, and Path.Combine rebuilds
                // C:\data\magic.json. For C:\magic.json the directory is C:\, and C:\ followed by
                // a second backslash is not found, so the full path is kept. Path.Combine returns
                // a rooted second argument as is, so the result is still C:\magic.json.
                selectedJsonFileName = strSelectedConfig.Replace(selectedJsonPath + "\\", "");
                var strConfigurationMasterFile = Path.Combine(selectedJsonPath, selectedJsonFileName);
                // Set before the read, so the box already names the file that the next Save
                // writes.
                ConfigFileTextBox.Text = strConfigurationMasterFile;
                // The new model replaces the old one outright, and the form shows its setup 1.
                configurationMasterModel = ConfigurationMasterModel.ReadConfigurationFromFile(strConfigurationMasterFile);
                // Setup 1 of the newly read model is shown, whatever setup was selected before.
                FillMagicForm(1);
            }
        }

        /// <summary>
        /// Always targets magic.json in the current directory, whatever file Browse opened.
        /// ConfigFileTextBox is set first because WriteConfigurationToFile writes to the path in
        /// that box. Unlike Save, this does not refresh GBLConfigurationMaster.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // Taken at click time. After a file dialog has run, this can differ from the directory
            // used in the constructor.
            var strSelectedJsonPath = Directory.GetCurrentDirectory();
            var strSelectedJsonFileName = "magic.json";
            var strConfigurationMasterFile = Path.Combine(strSelectedJsonPath, strSelectedJsonFileName);
            ConfigFileTextBox.Text = strConfigurationMasterFile;
            // An existing magic.json needs confirmation before it is overwritten; a missing one is
            // created without asking.
            if (File.Exists(strConfigurationMasterFile))
            {
                var Msg = String.Format("{0} has exist. Do you want to overwrite the file?", ConfigFileTextBox.Text);
                // Default button is No, so Enter keeps the existing file.
                if (MessageBox.Show(Msg, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // The box was already set to the magic.json path above, so after a No the next
                    // Save writes there.
                    return;
                }
                // The form is filled before writing so that the fill's side effects become part of
                // the new model that reaches the file. These include the ConvertCommonFolder save
                // location, the blank combo fallbacks and their handlers' write-backs.
                configurationMasterModel = new ConfigurationMasterModel();
                FillMagicForm(1);
                WriteConfigurationToFile(configurationMasterModel);
            }
            else
            {
                // With no file yet, the new model is shown on the setup that is currently selected
                // instead of setup 1.
                var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
                var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
                // Starts at 1, and each SetUpBtn case overwrites it with that button's number; for
                // example, SetUpBtn04 gives 4.
                var intSetUpNumber = 1;
                switch (checkRadioButton.Name)
                {
                    case "SetUpBtn01":
                        intSetUpNumber = 1;
                        break;
                    case "SetUpBtn02":
                        intSetUpNumber = 2;
                        break;
                    case "SetUpBtn03":
                        intSetUpNumber = 3;
                        break;
                    case "SetUpBtn04":
                        intSetUpNumber = 4;
                        break;
                    case "SetUpBtn05":
                        intSetUpNumber = 5;
                        break;
                    case "SetUpBtn06":
                        intSetUpNumber = 6;
                        break;
                }
                // The previous model is dropped without being written, so its edits are lost
                // unless Save ran before.
                configurationMasterModel = new ConfigurationMasterModel();
                FillMagicForm(intSetUpNumber);
                WriteConfigurationToFile(configurationMasterModel);
            }
        }

        /// <summary>
        /// Runs when the user picks a format and whenever FillSetUp changes the selection. It
        /// rebuilds the common template list for the format and switches the controls that apply to
        /// one format only. Worksheet and transaction end row are for EXCEL; row removal and the
        /// eliminated character are for TXT. Disabling a control does not clear it.
        /// </summary>
        private void SourceFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sheet list belongs to the previous file, so it is emptied before the new format
            // is examined.
            worksheetBindingSource.DataSource = null;

            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            // Looked up first, because the switch below writes the format and the caption into
            // this setup.
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();

            // Comparisons ignore case, while SetCommonTemplates receives the upper-case literal it
            // switches on.
            if (string.Equals(SourceFormatComboBox.Text, "EXCEL", StringComparison.OrdinalIgnoreCase))
            {
                // Rebuilding the template list drops its selection; the lookup at the end of this
                // handler selects an entry again.
                SetCommonTemplates("EXCEL");
                WorksheetComboBox.Enabled = true;
                TransactionEndsRowTextBox.Enabled = true;
                // Reads the source file still in the box, which belongs to the setup before its
                // template is reselected.
                ChecksIfExcelSourceFileThenPopulateWorksheets();
            }
            else
            {
                WorksheetComboBox.Enabled = false;
                TransactionEndsRowTextBox.Enabled = false;
            }
            if (string.Equals(SourceFormatComboBox.Text, "TXT", StringComparison.OrdinalIgnoreCase))
            {
                SetCommonTemplates("TXT");
                RemoveRowFromEndTextBox.Enabled = true;
                EliminateCharactorTextBox.Enabled = true;
                // Clears an Excel path from the box when the format becomes TXT.
                ChecksIfTxtSourceFile();
            }
            else
            {
                RemoveRowFromEndTextBox.Enabled = false;
                EliminateCharactorTextBox.Enabled = false;
            }
            if (!string.Equals(SourceFormatComboBox.Text, "EXCEL", StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(SourceFormatComboBox.Text, "TXT", StringComparison.OrdinalIgnoreCase))
            {
                // With neither format, the list holds only the blank entry, the same result
                // SetCommonTemplates gives for an unknown format.
                CommonTemplateComboBox.Items.Clear();
                CommonTemplateComboBox.Items.Add("");
            }

            // The setup's stored template name is looked up in the list just rebuilt. A name that
            // is not in it falls back to index 0, the blank entry.
            // CommonTemplateComboBox_SelectedIndexChanged then stores that blank as the setup's
            // CommonTemplateName. Example: switching a setup from EXCEL to TXT clears a template
            // name that exists only among the Excel templates.
            int selectedCommonTemplateindex = 0;
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    // Stores the combo's item text, so after a pick from the list the model holds
                    // "", "TXT" or "EXCEL".
                    configurationMasterModel.Setup1.SourceFormat = SourceFormatComboBox.Text;
                    selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup1.CommonTemplateName);
                    // During FillSetUp this runs before TemplateNameTextBox holds the new setup's
                    // name, so the caption can briefly show the previous text.
                    // TemplateNameTextBox_TextChanged sets it right once the name is filled; when
                    // both names are equal, the caption is already correct.
                    SetUpBtn01.Text = GetSetupBtnName("Setup 1");
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.SourceFormat = SourceFormatComboBox.Text;
                    selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup2.CommonTemplateName);
                    SetUpBtn02.Text = GetSetupBtnName("Setup 2");
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.SourceFormat = SourceFormatComboBox.Text;
                    selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup3.CommonTemplateName);
                    SetUpBtn03.Text = GetSetupBtnName("Setup 3");
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.SourceFormat = SourceFormatComboBox.Text;
                    selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup4.CommonTemplateName);
                    SetUpBtn04.Text = GetSetupBtnName("Setup 4");
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.SourceFormat = SourceFormatComboBox.Text;
                    selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup5.CommonTemplateName);
                    SetUpBtn05.Text = GetSetupBtnName("Setup 5");
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.SourceFormat = SourceFormatComboBox.Text;
                    selectedCommonTemplateindex = CommonTemplateComboBox.FindStringExact(configurationMasterModel.Setup6.CommonTemplateName);
                    SetUpBtn06.Text = GetSetupBtnName("Setup 6");
                    break;
            }

            // Every path above rebuilt the list, which leaves it with no selection. This
            // assignment therefore changes the index and raises
            // CommonTemplateComboBox_SelectedIndexChanged, even when it selects the blank entry.
            CommonTemplateComboBox.SelectedIndex = selectedCommonTemplateindex < 0 ? 0 : selectedCommonTemplateindex;
        }

        /// <summary>
        /// After a pick the path goes into the read-only box and so into the setup. For Excel the
        /// worksheet list is read from the new file at once.
        /// </summary>
        private void btnBrowseSourceFileName_Click(object sender, EventArgs e)
        {
            // The dialog is rebuilt first so that its filter matches the format selected now.
            OpenSourceFileDialogForm();
            if (openFileDialogSourceFileName?.ShowDialog() == DialogResult.OK)
            {
                var SourceFileName = openFileDialogSourceFileName.FileName;
                // The box is read-only, so this assignment is how a browsed path reaches the
                // setup, through SourceFIleNameTextBox_TextChanged.
                SourceFIleNameTextBox.Text = SourceFileName;
                if (string.Equals(SourceFormatComboBox.Text, "EXCEL", StringComparison.OrdinalIgnoreCase))
                {
                    // Calls PopulateWorksheetNames directly and skips the lower-case extension
                    // check that ChecksIfExcelSourceFileThenPopulateWorksheets applies.
                    PopulateWorksheetNames();
                }
            }
        }

        /// <summary>
        /// Applies the chosen common template. It selects the template's output template in
        /// TemplateNameComboBox and replaces the source file path with the template's sample file.
        /// For text templates it also shows whether the file is fixed width. An empty choice resets
        /// those to blank. In every branch the name is stored in the checked setup last.
        /// </summary>
        private void CommonTemplateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();

            // Branches on the format currently shown. During FillSetUp and the format handler,
            // that format has already been selected before a template is.
            if (string.Equals(SourceFormatComboBox.Text, "EXCEL", StringComparison.OrdinalIgnoreCase))
            {
                IsFixedWidthLabel.Visible = false;
                if (!string.IsNullOrEmpty(CommonTemplateComboBox.Text))
                {
                    // The template is loaded by name each time the selection changes; nothing is
                    // cached between selections.
                    var commonTemplateExcelList = CommonTemplateModule.LoadExcelCommonTemplate(CommonTemplateComboBox.Text);
                    _logger.LogInformation("EXCEL CommonTemplateName = {CommonTemplateName}", commonTemplateExcelList.CommonTemplateName);
                    _logger.LogInformation("EXCEL OutputTemplateName = {OutputTemplateName}", commonTemplateExcelList.OutputTemplateName);
                    _logger.LogInformation("EXCEL SourceFileName = {SampleSourceFile}", commonTemplateExcelList.SampleSourceFile);
                    _logger.LogInformation("EXCEL IsEnabled = {IsEnabled}", commonTemplateExcelList.IsEnabled);


                    // FindStringExact gives -1 when the output template is not among the master
                    // templates, which leaves TemplateNameComboBox with no selection.
                    TemplateNameComboBox.SelectedIndex = TemplateNameComboBox.FindStringExact(commonTemplateExcelList.OutputTemplateName);
                    // This overwrites whatever source file the setup had. Through
                    // SourceFIleNameTextBox_TextChanged the sample path becomes the setup's
                    // SourceFileName.
                    SourceFIleNameTextBox.Text = commonTemplateExcelList.SampleSourceFile;
                    // The sample path has just replaced the source file, so the worksheet list is
                    // read from that sample. A path without a lower-case .xls or .xlsx extension
                    // is cleared instead.
                    ChecksIfExcelSourceFileThenPopulateWorksheets();
                }
                else
                {
                    // Index 0 is the blank row that SetMasterTemplates puts first. ReSet runs
                    // SetMasterTemplates before filling the form so that row exists.
                    TemplateNameComboBox.SelectedIndex = 0;
                    // Clearing the box also clears the setup's SourceFileName through the box's
                    // handler.
                    SourceFIleNameTextBox.Text = "";
                    worksheetBindingSource.DataSource = null;
                }
            }
            else if (string.Equals(SourceFormatComboBox.Text, "TXT", StringComparison.OrdinalIgnoreCase))
            {
                // Text sources have no worksheets, so the list is emptied first.
                worksheetBindingSource.DataSource = null;
                if (!string.IsNullOrEmpty(CommonTemplateComboBox.Text))
                {
                    var commonTemplateTextList = CommonTemplateModule.LoadTextCommonTemplate(CommonTemplateComboBox.Text);
                    _logger.LogInformation("TXT CommonTemplateName = {CommonTemplateName}", commonTemplateTextList.CommonTemplateName);
                    _logger.LogInformation("TXT OutputTemplateName = {OutputTemplateName}", commonTemplateTextList.OutputTemplateName);
                    _logger.LogInformation("TXT SourceFileName = {SourceFileName}", commonTemplateTextList.SourceFileName);
                    _logger.LogInformation("TXT IsFixedWidthFile = {IsFixedWidthFile}", commonTemplateTextList.IsFixedWidthFile);
                    _logger.LogInformation("TXT IsEnabled = {IsEnabled}", commonTemplateTextList.IsEnabled);

                    // The output template name is looked up in the master list the same way as for
                    // Excel.
                    TemplateNameComboBox.SelectedIndex = TemplateNameComboBox.FindStringExact(commonTemplateTextList.OutputTemplateName);
                    // Text templates supply SourceFileName where Excel templates supply
                    // SampleSourceFile; either one becomes the setup's source file.
                    SourceFIleNameTextBox.Text = commonTemplateTextList.SourceFileName;
                    IsFixedWidthLabel.Visible = true;
                    if (commonTemplateTextList.IsFixedWidthFile)
                    {
                        IsFixedWidthLabel.Text = "Fixed Width Text File";
                    }
                    else
                    {
                        IsFixedWidthLabel.Text = "Non Fixed Width Text File";
                    }
                }
                else
                {
                    IsFixedWidthLabel.Visible = false;
                    TemplateNameComboBox.SelectedIndex = 0;
                    SourceFIleNameTextBox.Text = "";
                }
            }
            else
            {
                // No format is selected, so every control derived from a template goes back to
                // blank.
                IsFixedWidthLabel.Visible = false;
                TemplateNameComboBox.SelectedIndex = 0;
                SourceFIleNameTextBox.Text = "";
                worksheetBindingSource.DataSource = null;
            }

            // Stored last, after the derived controls, so the name saved is the one whose source
            // file and output template are now shown. A blank selection stores "".
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    configurationMasterModel.Setup1.CommonTemplateName = CommonTemplateComboBox.Text;
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.CommonTemplateName = CommonTemplateComboBox.Text;
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.CommonTemplateName = CommonTemplateComboBox.Text;
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.CommonTemplateName = CommonTemplateComboBox.Text;
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.CommonTemplateName = CommonTemplateComboBox.Text;
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.CommonTemplateName = CommonTemplateComboBox.Text;
                    break;
            }
        }

        /// <summary>
        /// Nothing is stored from this combo. It is disabled in the designer and only mirrors the
        /// common template's OutputTemplateName.
        /// </summary>
        private void TemplateNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Caption for a setup button: the text in TemplateNameTextBox, or defaultName when that
        /// box is blank. It reads the box, not the model, so it reflects whatever the box shows at
        /// the moment of the call.
        /// </summary>
        private string GetSetupBtnName(string defaultName)
        {
            // Worked example: "  " counts as blank, so GetSetupBtnName("Setup 2") returns "Setup
            // 2", while "Payroll" returns "Payroll".
            var btnName = !string.IsNullOrWhiteSpace(TemplateNameTextBox.Text) ? TemplateNameTextBox.Text : defaultName;
            return btnName;
        }

        /// <summary>
        /// Fills the worksheet list from the file named in SourceFIleNameTextBox. A missing file
        /// empties the list and reports the path. An unreadable file ends in the catch below, which
        /// also empties the list. So does a table with no rows, because Rows[0] then throws.
        /// </summary>
        private void PopulateWorksheetNames()
        {
            try
            {
                // Trimmed only for the existence check and the read; the box keeps its text
                // unchanged.
                var sourceFileName = SourceFIleNameTextBox.Text.Trim();
                // File.Exists returns false for an empty path, so an empty box also takes this
                // branch and is reported.
                if (!File.Exists(sourceFileName))
                {
                    worksheetBindingSource.DataSource = null;
                    // The red background marks the box while the error is reported. The colours
                    // are put back afterwards, so the highlight lasts only as long as that report.
                    SourceFIleNameTextBox.ForeColor = Color.White;
                    SourceFIleNameTextBox.BackColor = Color.Red;
                    // E02010090 is a resource key whose format string receives the trimmed path as
                    // its one argument.
                    ZALVALIXExceptionManager.LogAndShowError(
                        string.Format(_msgReader.GetString("E02010090"), sourceFileName),
                        string.Empty);
                    SourceFIleNameTextBox.ForeColor = WindoowText;
                    SourceFIleNameTextBox.BackColor = Control.DefaultBackColor;
                    return;
                }

                // Reads the box again, trimmed the same way, so it opens the same file that was
                // just checked.
                var worksheetNames = ExcelHelperModule.GetWorksheetNames(SourceFIleNameTextBox.Text.Trim());
                // A null result leaves the previous list in place.
                if (worksheetNames == null) return;

                // The table is expected to carry a WorksheetName column. Display and value use the
                // same column, so WorksheetComboBox.Text is the sheet name. Binding selects the
                // first sheet, and WorksheetComboBox_SelectedValueChanged stores it as the checked
                // setup's SourceWorkSheet. Nothing in this class reads SourceWorkSheet back into
                // the list, so a sheet saved earlier is not re-selected. The members are set
                // first: Mono raises no SelectedValueChanged when ValueMember changes.
                WorksheetComboBox.DisplayMember = "WorksheetName";
                WorksheetComboBox.ValueMember = "WorksheetName";
                // Binding the new table through the BindingSource replaces the previous sheet list
                // in WorksheetComboBox.
                worksheetBindingSource.DataSource = worksheetNames;
                // Worked example: a table whose first column holds Sheet1 and Sheet2 selects
                // Sheet1, and the value handler stores Sheet1 as the setup's SourceWorkSheet.
                WorksheetComboBox.SelectedValue = worksheetNames.Rows[0][0];
            }
            catch (Exception ex)
            {
                // The list is emptied so that it shows no sheets from a file whose read failed.
                worksheetBindingSource.DataSource = null;
                // The fixed text is passed as the message and ex.Message as the detail in the
                // second argument.
                ZALVALIXExceptionManager.LogAndShowError("Error population Worksheet Names : ", ex.Message);
            }
        }
        /// <summary>
        /// Binds the master template list with a blank first entry, so index 0 always exists and
        /// means no master template.
        /// </summary>
        private void SetMasterTemplates()
        {
            // Built fresh on each call, so the list reflects
            // CommonTemplateModule.AllMasterTemplates at the moment ReSet runs.
            var masterTemplateList = new MasterTemplateListCollection();
            var empty = new MasterTemplateList();
            // The blank entry goes first, and that is the entry index 0 selects in
            // CommonTemplateComboBox_SelectedIndexChanged.
            empty.TemplateName = "";
            masterTemplateList.Add(empty);
            foreach (var masterTemplate in CommonTemplateModule.AllMasterTemplates)
            {
                masterTemplateList.Add(masterTemplate);
            }

            // Rebinding replaces the list behind TemplateNameComboBox, which uses TemplateName for
            // both display and value.
            bindingSrcMasterTemplate.DataSource = masterTemplateList;
        }

        /// <summary>
        /// Rebuilds CommonTemplateComboBox for a format: a blank entry first, then that format's
        /// template names. format must be exactly "EXCEL" or "TXT"; anything else leaves only the
        /// blank entry. Clearing the items drops the current selection, so callers select an index
        /// afterwards.
        /// </summary>
        private void SetCommonTemplates(string format)
        {
            // The blank string is added first, so index 0 always means no template.
            var templateList = new ArrayList { "" };

            // The switch is case-sensitive, so "Excel" matches no case here; callers pass the
            // upper-case literals for that reason.
            switch (format)
            {
                case "EXCEL":
                    foreach (var excelTemplateList in CommonTemplateModule.ListAllExcelCommonTemplates())
                    {
                        // Only each entry's CommonTemplate name goes into the list. The template
                        // itself is loaded again by name when it is selected.
                        templateList.Add(excelTemplateList.CommonTemplate);
                    }
                    break;
                case "TXT":
                    var textTemplateList = CommonTemplateModule.ListAllTextCommonTemplates();
                    foreach (var textTemplate in textTemplateList)
                    {
                        templateList.Add(textTemplate.CommonTemplate);
                    }
                    break;
            }

            // Items are replaced in one step after the list is built. The combo is not sorted, so
            // the names keep the module's order.
            CommonTemplateComboBox.Items.Clear();
            CommonTemplateComboBox.Items.AddRange(templateList.Cast<string>().ToArray());
        }

        /// <summary>
        /// Only the lower-case extensions .xls and .xlsx count. Path.GetExtension returns the dot,
        /// and the comparison is case-sensitive. So "pay.XLSX" or "pay.xlsm" is cleared from the
        /// box, and through its handler from the setup. An empty box just empties the worksheet
        /// list.
        /// </summary>
        private void ChecksIfExcelSourceFileThenPopulateWorksheets()
        {
            if (!string.IsNullOrEmpty(SourceFIleNameTextBox.Text))
            {
                var ext = Path.GetExtension(SourceFIleNameTextBox.Text);
                // Worked example: "C:\in\pay.xlsx" gives ".xlsx" and loads the sheets, while
                // "C:\in\pay.csv" gives ".csv" and the path is cleared from the box and from the
                // setup.
                if (ext.Equals(".xls") || ext.Equals(".xlsx"))
                {
                    PopulateWorksheetNames();
                }
                else
                {
                    worksheetBindingSource.DataSource = null;
                    // This assignment raises SourceFIleNameTextBox_TextChanged, which stores "" as
                    // the checked setup's SourceFileName.
                    SourceFIleNameTextBox.Text = "";
                }
            }
            else
            {
                worksheetBindingSource.DataSource = null;
            }
        }

        /// <summary>
        /// For text sources only Excel paths, in the same lower-case spelling, are cleared; every
        /// other path is kept whatever its extension. An empty box is left as is and the worksheet
        /// list is not touched.
        /// </summary>
        private void ChecksIfTxtSourceFile()
        {
            if (!string.IsNullOrEmpty(SourceFIleNameTextBox.Text))
            {
                var ext = Path.GetExtension(SourceFIleNameTextBox.Text);
                if (ext.Equals(".xls") || ext.Equals(".xlsx"))
                {
                    worksheetBindingSource.DataSource = null;
                    // Clearing the box raises its handler, which empties the setup's
                    // SourceFileName as well.
                    SourceFIleNameTextBox.Text = "";
                }
            }
        }
        /// <summary>
        /// The save location box is read-only, so this dialog is the user's only way to set it. A
        /// configured ConvertCommonFolder replaces the choice the next time a setup is shown.
        /// </summary>
        private void btnBrowseSaveLocation_Click(object sender, EventArgs e)
        {
            // A new dialog is built on each click, with no starting folder taken from the current
            // save location.
            FolderBrowserDialog dialog = new FolderBrowserDialog
            {
                Description = "Select Conversion Save Location"
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var folder = dialog.SelectedPath;
                // The handler fires only if the folder differs from the text shown, so picking the
                // folder already displayed stores nothing new.
                SaveLocationTextBox.Text = folder;
            }
        }

        /// <summary>
        /// Raised when the user picks a sheet and also when the list is rebound. Each raise stores
        /// the current text in the checked setup.
        /// </summary>
        private void WorksheetComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            // Worked example: with setup 2 checked and Sheet2 picked, Setup2.SourceWorkSheet
            // becomes "Sheet2"; an emptied list gives "".
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    configurationMasterModel.Setup1.SourceWorkSheet = WorksheetComboBox.Text;
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.SourceWorkSheet = WorksheetComboBox.Text;
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.SourceWorkSheet = WorksheetComboBox.Text;
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.SourceWorkSheet = WorksheetComboBox.Text;
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.SourceWorkSheet = WorksheetComboBox.Text;
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.SourceWorkSheet = WorksheetComboBox.Text;
                    break;
            }
        }

        /// <summary>
        /// Sets all six captions from the model: each setup's TemplateName, or "Setup N" when it is
        /// blank or null. It reads configurationMasterModel directly, so it needs a loaded model.
        /// </summary>
        private void SetAllSetupBtnName()
        {
            // btnName is reused for each of the six captions in turn.
            var btnName = "";

            // Worked example: Setup1.TemplateName "Payroll" gives the caption "Payroll", while
            // null, "" or only spaces give "Setup 1".
            btnName = !string.IsNullOrWhiteSpace(configurationMasterModel.Setup1.TemplateName) ? configurationMasterModel.Setup1.TemplateName : "Setup 1";
            SetUpBtn01.Text = btnName;
            btnName = !string.IsNullOrWhiteSpace(configurationMasterModel.Setup2.TemplateName) ? configurationMasterModel.Setup2.TemplateName : "Setup 2";
            SetUpBtn02.Text = btnName;
            btnName = !string.IsNullOrWhiteSpace(configurationMasterModel.Setup3.TemplateName) ? configurationMasterModel.Setup3.TemplateName : "Setup 3";
            SetUpBtn03.Text = btnName;
            btnName = !string.IsNullOrWhiteSpace(configurationMasterModel.Setup4.TemplateName) ? configurationMasterModel.Setup4.TemplateName : "Setup 4";
            SetUpBtn04.Text = btnName;
            btnName = !string.IsNullOrWhiteSpace(configurationMasterModel.Setup5.TemplateName) ? configurationMasterModel.Setup5.TemplateName : "Setup 5";
            SetUpBtn05.Text = btnName;
            btnName = !string.IsNullOrWhiteSpace(configurationMasterModel.Setup6.TemplateName) ? configurationMasterModel.Setup6.TemplateName : "Setup 6";
            SetUpBtn06.Text = btnName;
        }

        /// <summary>
        /// Rebuilt on each click, offering only .mdt files. The chosen path goes into the read-only
        /// box and from there into the checked setup.
        /// </summary>
        private void btnBrowseDefinitionFile_Click(object sender, EventArgs e)
        {
            // Rebuilt before it is shown, so FileName starts empty on every click.
            OpenDefinationFileDialogForm();
            if (definationOpenFileDialog?.ShowDialog() == DialogResult.OK)
            {
                var definationFileName = definationOpenFileDialog.FileName;
                DefinitionFileTextBox.Text = definationFileName;
            }
        }

        /// <summary>
        /// DefinitionFile is stored as the full path returned by the dialog, or as FillSetUp loaded
        /// it.
        /// </summary>
        private void DefinitionFileTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    configurationMasterModel.Setup1.DefinitionFile = DefinitionFileTextBox.Text;
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.DefinitionFile = DefinitionFileTextBox.Text;
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.DefinitionFile = DefinitionFileTextBox.Text;
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.DefinitionFile = DefinitionFileTextBox.Text;
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.DefinitionFile = DefinitionFileTextBox.Text;
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.DefinitionFile = DefinitionFileTextBox.Text;
                    break;
            }
        }

        /// <summary>
        /// Keeps the checked button's caption in step with the template name as it is typed or
        /// loaded.
        /// </summary>
        private void TemplateNameTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            // The name is stored first. GetSetupBtnName reads the box, so it sees the same text
            // the model now holds.
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    configurationMasterModel.Setup1.TemplateName = TemplateNameTextBox.Text;
                    SetUpBtn01.Text = GetSetupBtnName("Setup 1");
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.TemplateName = TemplateNameTextBox.Text;
                    SetUpBtn02.Text = GetSetupBtnName("Setup 2");
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.TemplateName = TemplateNameTextBox.Text;
                    SetUpBtn03.Text = GetSetupBtnName("Setup 3");
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.TemplateName = TemplateNameTextBox.Text;
                    SetUpBtn04.Text = GetSetupBtnName("Setup 4");
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.TemplateName = TemplateNameTextBox.Text;
                    SetUpBtn05.Text = GetSetupBtnName("Setup 5");
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.TemplateName = TemplateNameTextBox.Text;
                    SetUpBtn06.Text = GetSetupBtnName("Setup 6");
                    break;
            }
        }
        /// <summary>
        /// Closing becomes hiding unless Windows is shutting down, so the same instance, with its
        /// model, is reused when shown again. ReSet rebuilds the controls from
        /// configurationMasterModel as it is in memory; it does not re-read the file. Cancel is set
        /// before base.OnFormClosing, so FormClosing subscribers already see the close cancelled.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Every other CloseReason, including a user close, an owner form closing or an
            // application exit call, is cancelled here.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                // Hidden before ReSet, so the refill and its cascade of handlers run on a form
                // that is not visible.
                this.Visible = false;
                ReSet();
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
        /// <summary>
        /// The master template list must exist before FillMagicForm, because the template handler
        /// selects its index 0. Captions come from the model, so setups named in the file show
        /// their names at once.
        /// </summary>
        public void ReSet()
        {
            // The sheet list is emptied first so that no sheet from the last file stays bound
            // while setup 1 is filled.
            worksheetBindingSource.DataSource = null;
            SetMasterTemplates();
            SetAllSetupBtnName();
            // Always shows setup 1, whatever setup was selected before the form was hidden.
            FillMagicForm(1);
        }

        /// <summary>
        /// The designer limits typing to one character with MaxLength 1. MaxLength does not
        /// restrict text set from code, so a longer stored value is shown and stored back in full.
        /// </summary>
        private void EliminateCharactorTextBox_TextChanged(object sender, EventArgs e)
        {
            var radioButtons = QuickConversionGroupBox.Controls.OfType<RadioButton>();
            var checkRadioButton = radioButtons.Where(c => c.Checked).FirstOrDefault();
            // Stores the box text as it is, including "" when the box is cleared.
            switch (checkRadioButton.Name)
            {
                case "SetUpBtn01":
                    configurationMasterModel.Setup1.EliminateChar = EliminateCharactorTextBox.Text;
                    break;
                case "SetUpBtn02":
                    configurationMasterModel.Setup2.EliminateChar = EliminateCharactorTextBox.Text;
                    break;
                case "SetUpBtn03":
                    configurationMasterModel.Setup3.EliminateChar = EliminateCharactorTextBox.Text;
                    break;
                case "SetUpBtn04":
                    configurationMasterModel.Setup4.EliminateChar = EliminateCharactorTextBox.Text;
                    break;
                case "SetUpBtn05":
                    configurationMasterModel.Setup5.EliminateChar = EliminateCharactorTextBox.Text;
                    break;
                case "SetUpBtn06":
                    configurationMasterModel.Setup6.EliminateChar = EliminateCharactorTextBox.Text;
                    break;
            }
        }

        /// <summary>
        /// Holds the components created with it, including both BindingSources, so Dispose below
        /// releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// disposing is false when the call comes from a finalizer; only a true value releases the
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each handler is attached after that control's initial values are set,
        /// so setting those values raises no handler here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btnClose = new Button();
            btnSave = new Button();
            btnBrowse = new Button();
            ConfigFileTextBox = new TextBox();
            ConfigFileLabel = new Label();
            btnCreateNew = new Button();
            OpenFileDialog1 = new OpenFileDialog();
            QuickConversionGroupBox = new GroupBox();
            SetUpBtn06 = new RadioButton();
            SetUpBtn05 = new RadioButton();
            SetUpBtn04 = new RadioButton();
            SetUpBtn03 = new RadioButton();
            SetUpBtn02 = new RadioButton();
            SetUpBtn01 = new RadioButton();
            splitContainer1 = new SplitContainer();
            rjTLoginMode = new RJToggleButton();
            LoginModeLabel = new Label();
            IsFixedWidthLabel = new Label();
            splitContainer2 = new SplitContainer();
            EliminateCharactorTextBox = new TextBox();
            TemplateNameTextBox = new TextBox();
            MasterTemplateLabel = new Label();
            btnBrowseDefinitionFile = new Button();
            DefinitionFileTextBox = new TextBox();
            DefinitionFileLabel = new Label();
            CommonTemplateComboBox = new ComboBox();
            TemplateNameComboBox = new ComboBox();
            bindingSrcMasterTemplate = new BindingSource(components);
            btnBrowseSaveLocation = new Button();
            rjTConsolidationPaymentMode = new RJToggleButton();
            ConsolidationPaymentModeLabel = new Label();
            ConsolidateGroupFieldsTextBox = new TextBox();
            ConsolidateGroupFieldsLabel = new Label();
            EliminateCharactorLabel = new Label();
            OutputFIleNameTextBox = new TextBox();
            OutputFIleNameLabel = new Label();
            SaveLocationTextBox = new TextBox();
            SaveLocationLabel = new Label();
            CommonTemplateNameLabel = new Label();
            TemplateNameLabel = new Label();
            SourceFormatComboBox = new ComboBox();
            SourceFormatLabel = new Label();
            panel4 = new Panel();
            rjTConsolidateData = new RJToggleButton();
            ConsolidateDataLabel = new Label();
            panel3 = new Panel();
            rjTConsolidationAmount = new RJToggleButton();
            ConsolidationAmountLabel = new Label();
            panel2 = new Panel();
            rjTTrimData = new RJToggleButton();
            TrimDataLabel = new Label();
            panel1 = new Panel();
            rjTValueDateCheck = new RJToggleButton();
            ValueDateCheckLabel = new Label();
            ConsolidateRefFieldTextBox = new TextBox();
            ConsolidateRefFieldLabel = new Label();
            btnBrowseSourceFileName = new Button();
            ConsolidateRefAppendTextBox = new TextBox();
            ConsolidateRefAppendLabel = new Label();
            TransactionEndsRowTextBox = new TextBox();
            TransactionEndsRowLabel = new Label();
            RemoveRowFromEndLabel = new Label();
            ValueDateTextBox = new TextBox();
            ValueDateLabel = new Label();
            WorksheetLabel = new Label();
            RemoveRowFromEndTextBox = new TextBox();
            WorksheetComboBox = new ComboBox();
            worksheetBindingSource = new BindingSource(components);
            SourceFIleNameTextBox = new TextBox();
            SourceFIleNameLabel = new Label();
            QuickConversionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindingSrcMasterTemplate).BeginInit();
            panel4.SuspendLayout();
            panel3.SuspendLayout();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)worksheetBindingSource).BeginInit();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            btnClose.Location = new Point(1381, 672);
            btnClose.Margin = new Padding(4, 3, 4, 3);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(112, 43);
            btnClose.TabIndex = 4;
            btnClose.Text = "&Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSave.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            btnSave.Location = new Point(135, 672);
            btnSave.Margin = new Padding(4, 3, 4, 3);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(112, 43);
            btnSave.TabIndex = 3;
            btnSave.Text = "&Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnBrowse
            // 
            btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBrowse.Location = new Point(1391, 16);
            btnBrowse.Margin = new Padding(4, 3, 4, 3);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(102, 27);
            btnBrowse.TabIndex = 1;
            btnBrowse.Text = "Browse";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;
            // 
            // ConfigFileTextBox
            // 
            ConfigFileTextBox.AllowDrop = true;
            ConfigFileTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ConfigFileTextBox.Location = new Point(88, 18);
            ConfigFileTextBox.Margin = new Padding(4, 3, 4, 3);
            ConfigFileTextBox.Name = "ConfigFileTextBox";
            ConfigFileTextBox.Size = new Size(1295, 23);
            ConfigFileTextBox.TabIndex = 0;
            ConfigFileTextBox.Text = "C:\\magic.xml";
            // 
            // ConfigFileLabel
            // 
            ConfigFileLabel.AutoSize = true;
            ConfigFileLabel.Location = new Point(13, 22);
            ConfigFileLabel.Margin = new Padding(4, 0, 4, 0);
            ConfigFileLabel.Name = "ConfigFileLabel";
            ConfigFileLabel.Size = new Size(67, 15);
            ConfigFileLabel.TabIndex = 29;
            ConfigFileLabel.Text = "Config File:";
            // 
            // btnCreateNew
            // 
            btnCreateNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCreateNew.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            btnCreateNew.Location = new Point(9, 672);
            btnCreateNew.Margin = new Padding(4, 3, 4, 3);
            btnCreateNew.Name = "btnCreateNew";
            btnCreateNew.Size = new Size(112, 43);
            btnCreateNew.TabIndex = 30;
            btnCreateNew.Text = "&Create New";
            btnCreateNew.UseVisualStyleBackColor = true;
            btnCreateNew.Click += btnCreateNew_Click;
            // 
            // OpenFileDialog1
            // 
            OpenFileDialog1.FileName = "OpenFileDialog1";
            OpenFileDialog1.Filter = "XML file|*.xml";
            // 
            // QuickConversionGroupBox
            // 
            QuickConversionGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            QuickConversionGroupBox.Controls.Add(SetUpBtn06);
            QuickConversionGroupBox.Controls.Add(SetUpBtn05);
            QuickConversionGroupBox.Controls.Add(SetUpBtn04);
            QuickConversionGroupBox.Controls.Add(SetUpBtn03);
            QuickConversionGroupBox.Controls.Add(SetUpBtn02);
            QuickConversionGroupBox.Controls.Add(SetUpBtn01);
            QuickConversionGroupBox.Location = new Point(8, 9);
            QuickConversionGroupBox.Name = "QuickConversionGroupBox";
            QuickConversionGroupBox.Size = new Size(725, 227);
            QuickConversionGroupBox.TabIndex = 31;
            QuickConversionGroupBox.TabStop = false;
            QuickConversionGroupBox.Text = "Quick Conversion";
            // 
            // SetUpBtn06
            // 
            SetUpBtn06.Appearance = Appearance.Button;
            SetUpBtn06.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            SetUpBtn06.Location = new Point(480, 124);
            SetUpBtn06.Name = "SetUpBtn06";
            SetUpBtn06.Size = new Size(200, 69);
            SetUpBtn06.TabIndex = 41;
            SetUpBtn06.Text = "Setup 6";
            SetUpBtn06.TextAlign = ContentAlignment.MiddleCenter;
            SetUpBtn06.UseVisualStyleBackColor = true;
            SetUpBtn06.CheckedChanged += SetUpBtn06_CheckedChanged;
            // 
            // SetUpBtn05
            // 
            SetUpBtn05.Appearance = Appearance.Button;
            SetUpBtn05.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            SetUpBtn05.Location = new Point(255, 124);
            SetUpBtn05.Name = "SetUpBtn05";
            SetUpBtn05.Size = new Size(200, 69);
            SetUpBtn05.TabIndex = 40;
            SetUpBtn05.Text = "Setup 5";
            SetUpBtn05.TextAlign = ContentAlignment.MiddleCenter;
            SetUpBtn05.UseVisualStyleBackColor = true;
            SetUpBtn05.CheckedChanged += SetUpBtn05_CheckedChanged;
            // 
            // SetUpBtn04
            // 
            SetUpBtn04.Appearance = Appearance.Button;
            SetUpBtn04.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            SetUpBtn04.Location = new Point(28, 124);
            SetUpBtn04.Name = "SetUpBtn04";
            SetUpBtn04.Size = new Size(200, 69);
            SetUpBtn04.TabIndex = 39;
            SetUpBtn04.Text = "Setup 4";
            SetUpBtn04.TextAlign = ContentAlignment.MiddleCenter;
            SetUpBtn04.UseVisualStyleBackColor = true;
            SetUpBtn04.CheckedChanged += SetUpBtn04_CheckedChanged;
            // 
            // SetUpBtn03
            // 
            SetUpBtn03.Appearance = Appearance.Button;
            SetUpBtn03.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            SetUpBtn03.Location = new Point(480, 32);
            SetUpBtn03.Name = "SetUpBtn03";
            SetUpBtn03.Size = new Size(200, 69);
            SetUpBtn03.TabIndex = 38;
            SetUpBtn03.Text = "Setup 3";
            SetUpBtn03.TextAlign = ContentAlignment.MiddleCenter;
            SetUpBtn03.UseVisualStyleBackColor = true;
            SetUpBtn03.CheckedChanged += SetUpBtn03_CheckedChanged;
            // 
            // SetUpBtn02
            // 
            SetUpBtn02.Appearance = Appearance.Button;
            SetUpBtn02.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            SetUpBtn02.Location = new Point(255, 32);
            SetUpBtn02.Name = "SetUpBtn02";
            SetUpBtn02.Size = new Size(200, 69);
            SetUpBtn02.TabIndex = 37;
            SetUpBtn02.Text = "Setup 2";
            SetUpBtn02.TextAlign = ContentAlignment.MiddleCenter;
            SetUpBtn02.UseVisualStyleBackColor = true;
            SetUpBtn02.CheckedChanged += SetUpBtn02_CheckedChanged;
            // 
            // SetUpBtn01
            // 
            SetUpBtn01.Appearance = Appearance.Button;
            SetUpBtn01.Checked = true;
            SetUpBtn01.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            SetUpBtn01.Location = new Point(28, 32);
            SetUpBtn01.Name = "SetUpBtn01";
            SetUpBtn01.Size = new Size(200, 69);
            SetUpBtn01.TabIndex = 36;
            SetUpBtn01.TabStop = true;
            SetUpBtn01.Text = "Setup 1";
            SetUpBtn01.TextAlign = ContentAlignment.MiddleCenter;
            SetUpBtn01.UseVisualStyleBackColor = true;
            SetUpBtn01.CheckedChanged += SetUpBtn01_CheckedChanged;
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer1.Location = new Point(9, 56);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(QuickConversionGroupBox);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(rjTLoginMode);
            splitContainer1.Panel2.Controls.Add(LoginModeLabel);
            splitContainer1.Panel2.Controls.Add(IsFixedWidthLabel);
            splitContainer1.Size = new Size(1482, 239);
            splitContainer1.SplitterDistance = 733;
            splitContainer1.TabIndex = 34;
            // 
            // rjTLoginMode
            // 
            rjTLoginMode.AutoSize = true;
            rjTLoginMode.Checked = true;
            rjTLoginMode.CheckState = CheckState.Checked;
            rjTLoginMode.Location = new Point(198, 120);
            rjTLoginMode.MaximumSize = new Size(70, 0);
            rjTLoginMode.MinimumSize = new Size(45, 22);
            rjTLoginMode.Name = "rjTLoginMode";
            rjTLoginMode.OffText = "OFF";
            rjTLoginMode.OnText = "ON";
            rjTLoginMode.Size = new Size(70, 22);
            rjTLoginMode.TabIndex = 37;
            rjTLoginMode.Text = "rjToggleButton1";
            rjTLoginMode.UseVisualStyleBackColor = true;
            rjTLoginMode.CheckedChanged += rjTLoginMode_CheckedChanged;
            // 
            // LoginModeLabel
            // 
            LoginModeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            LoginModeLabel.AutoSize = true;
            LoginModeLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LoginModeLabel.Location = new Point(93, 118);
            LoginModeLabel.Name = "LoginModeLabel";
            LoginModeLabel.Size = new Size(96, 21);
            LoginModeLabel.TabIndex = 34;
            LoginModeLabel.Text = "Login Mode:";
            // 
            // IsFixedWidthLabel
            // 
            IsFixedWidthLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            IsFixedWidthLabel.AutoSize = true;
            IsFixedWidthLabel.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            IsFixedWidthLabel.Location = new Point(20, 201);
            IsFixedWidthLabel.Name = "IsFixedWidthLabel";
            IsFixedWidthLabel.Size = new Size(169, 21);
            IsFixedWidthLabel.TabIndex = 44;
            IsFixedWidthLabel.Text = "Fixed Width Text File";
            IsFixedWidthLabel.Visible = false;
            // 
            // splitContainer2
            // 
            splitContainer2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            splitContainer2.Location = new Point(9, 301);
            splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(EliminateCharactorTextBox);
            splitContainer2.Panel1.Controls.Add(TemplateNameTextBox);
            splitContainer2.Panel1.Controls.Add(MasterTemplateLabel);
            splitContainer2.Panel1.Controls.Add(btnBrowseDefinitionFile);
            splitContainer2.Panel1.Controls.Add(DefinitionFileTextBox);
            splitContainer2.Panel1.Controls.Add(DefinitionFileLabel);
            splitContainer2.Panel1.Controls.Add(CommonTemplateComboBox);
            splitContainer2.Panel1.Controls.Add(TemplateNameComboBox);
            splitContainer2.Panel1.Controls.Add(btnBrowseSaveLocation);
            splitContainer2.Panel1.Controls.Add(rjTConsolidationPaymentMode);
            splitContainer2.Panel1.Controls.Add(ConsolidationPaymentModeLabel);
            splitContainer2.Panel1.Controls.Add(ConsolidateGroupFieldsTextBox);
            splitContainer2.Panel1.Controls.Add(ConsolidateGroupFieldsLabel);
            splitContainer2.Panel1.Controls.Add(EliminateCharactorLabel);
            splitContainer2.Panel1.Controls.Add(OutputFIleNameTextBox);
            splitContainer2.Panel1.Controls.Add(OutputFIleNameLabel);
            splitContainer2.Panel1.Controls.Add(SaveLocationTextBox);
            splitContainer2.Panel1.Controls.Add(SaveLocationLabel);
            splitContainer2.Panel1.Controls.Add(CommonTemplateNameLabel);
            splitContainer2.Panel1.Controls.Add(TemplateNameLabel);
            splitContainer2.Panel1.Controls.Add(SourceFormatComboBox);
            splitContainer2.Panel1.Controls.Add(SourceFormatLabel);
            splitContainer2.Panel1.Font = new Font("Segoe UI", 12F);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(panel4);
            splitContainer2.Panel2.Controls.Add(panel3);
            splitContainer2.Panel2.Controls.Add(panel2);
            splitContainer2.Panel2.Controls.Add(panel1);
            splitContainer2.Panel2.Controls.Add(ConsolidateRefFieldTextBox);
            splitContainer2.Panel2.Controls.Add(ConsolidateRefFieldLabel);
            splitContainer2.Panel2.Controls.Add(btnBrowseSourceFileName);
            splitContainer2.Panel2.Controls.Add(ConsolidateRefAppendTextBox);
            splitContainer2.Panel2.Controls.Add(ConsolidateRefAppendLabel);
            splitContainer2.Panel2.Controls.Add(TransactionEndsRowTextBox);
            splitContainer2.Panel2.Controls.Add(TransactionEndsRowLabel);
            splitContainer2.Panel2.Controls.Add(RemoveRowFromEndLabel);
            splitContainer2.Panel2.Controls.Add(ValueDateTextBox);
            splitContainer2.Panel2.Controls.Add(ValueDateLabel);
            splitContainer2.Panel2.Controls.Add(WorksheetLabel);
            splitContainer2.Panel2.Controls.Add(RemoveRowFromEndTextBox);
            splitContainer2.Panel2.Controls.Add(WorksheetComboBox);
            splitContainer2.Panel2.Controls.Add(SourceFIleNameTextBox);
            splitContainer2.Panel2.Controls.Add(SourceFIleNameLabel);
            splitContainer2.Size = new Size(1482, 356);
            splitContainer2.SplitterDistance = 733;
            splitContainer2.TabIndex = 35;
            // 
            // EliminateCharactorTextBox
            // 
            EliminateCharactorTextBox.Font = new Font("Segoe UI", 12F);
            EliminateCharactorTextBox.Location = new Point(245, 246);
            EliminateCharactorTextBox.MaxLength = 1;
            EliminateCharactorTextBox.Name = "EliminateCharactorTextBox";
            EliminateCharactorTextBox.Size = new Size(70, 29);
            EliminateCharactorTextBox.TabIndex = 54;
            EliminateCharactorTextBox.TextChanged += EliminateCharactorTextBox_TextChanged;
            // 
            // TemplateNameTextBox
            // 
            TemplateNameTextBox.Font = new Font("Segoe UI", 12F);
            TemplateNameTextBox.Location = new Point(346, 15);
            TemplateNameTextBox.Name = "TemplateNameTextBox";
            TemplateNameTextBox.Size = new Size(375, 29);
            TemplateNameTextBox.TabIndex = 55;
            TemplateNameTextBox.TextChanged += TemplateNameTextBox_TextChanged;
            // 
            // MasterTemplateLabel
            // 
            MasterTemplateLabel.AutoSize = true;
            MasterTemplateLabel.Font = new Font("Segoe UI", 12F);
            MasterTemplateLabel.Location = new Point(6, 102);
            MasterTemplateLabel.Name = "MasterTemplateLabel";
            MasterTemplateLabel.Size = new Size(127, 21);
            MasterTemplateLabel.TabIndex = 54;
            MasterTemplateLabel.Text = "Master Template:";
            // 
            // btnBrowseDefinitionFile
            // 
            btnBrowseDefinitionFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBrowseDefinitionFile.Location = new Point(619, 205);
            btnBrowseDefinitionFile.Margin = new Padding(4, 3, 4, 3);
            btnBrowseDefinitionFile.Name = "btnBrowseDefinitionFile";
            btnBrowseDefinitionFile.Size = new Size(102, 27);
            btnBrowseDefinitionFile.TabIndex = 47;
            btnBrowseDefinitionFile.Text = "Browse";
            btnBrowseDefinitionFile.UseVisualStyleBackColor = true;
            btnBrowseDefinitionFile.Click += btnBrowseDefinitionFile_Click;
            // 
            // DefinitionFileTextBox
            // 
            DefinitionFileTextBox.Font = new Font("Segoe UI", 9.75F);
            DefinitionFileTextBox.Location = new Point(153, 206);
            DefinitionFileTextBox.Name = "DefinitionFileTextBox";
            DefinitionFileTextBox.ReadOnly = true;
            DefinitionFileTextBox.Size = new Size(459, 25);
            DefinitionFileTextBox.TabIndex = 46;
            DefinitionFileTextBox.TextChanged += DefinitionFileTextBox_TextChanged;
            // 
            // DefinitionFileLabel
            // 
            DefinitionFileLabel.AutoSize = true;
            DefinitionFileLabel.Location = new Point(6, 209);
            DefinitionFileLabel.Name = "DefinitionFileLabel";
            DefinitionFileLabel.Size = new Size(109, 21);
            DefinitionFileLabel.TabIndex = 45;
            DefinitionFileLabel.Text = "Definition File:";
            // 
            // CommonTemplateComboBox
            // 
            CommonTemplateComboBox.Font = new Font("Segoe UI", 12F);
            CommonTemplateComboBox.FormattingEnabled = true;
            CommonTemplateComboBox.Location = new Point(204, 57);
            CommonTemplateComboBox.Name = "CommonTemplateComboBox";
            CommonTemplateComboBox.Size = new Size(405, 29);
            CommonTemplateComboBox.TabIndex = 44;
            CommonTemplateComboBox.SelectedIndexChanged += CommonTemplateComboBox_SelectedIndexChanged;
            // 
            // TemplateNameComboBox
            // 
            TemplateNameComboBox.DataSource = bindingSrcMasterTemplate;
            TemplateNameComboBox.DisplayMember = "TemplateName";
            TemplateNameComboBox.Enabled = false;
            TemplateNameComboBox.Font = new Font("Segoe UI", 12F);
            TemplateNameComboBox.FormattingEnabled = true;
            TemplateNameComboBox.Location = new Point(153, 97);
            TemplateNameComboBox.Name = "TemplateNameComboBox";
            TemplateNameComboBox.Size = new Size(395, 29);
            TemplateNameComboBox.TabIndex = 43;
            TemplateNameComboBox.ValueMember = "TemplateName";
            TemplateNameComboBox.SelectedIndexChanged += TemplateNameComboBox_SelectedIndexChanged;
            // 
            // bindingSrcMasterTemplate
            // 
            bindingSrcMasterTemplate.DataSource = typeof(MasterTemplateListCollection);
            // 
            // btnBrowseSaveLocation
            // 
            btnBrowseSaveLocation.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBrowseSaveLocation.Location = new Point(619, 131);
            btnBrowseSaveLocation.Margin = new Padding(4, 3, 4, 3);
            btnBrowseSaveLocation.Name = "btnBrowseSaveLocation";
            btnBrowseSaveLocation.Size = new Size(102, 27);
            btnBrowseSaveLocation.TabIndex = 42;
            btnBrowseSaveLocation.Text = "Browse";
            btnBrowseSaveLocation.UseVisualStyleBackColor = true;
            btnBrowseSaveLocation.Click += btnBrowseSaveLocation_Click;
            // 
            // rjTConsolidationPaymentMode
            // 
            rjTConsolidationPaymentMode.AutoSize = true;
            rjTConsolidationPaymentMode.Checked = true;
            rjTConsolidationPaymentMode.CheckState = CheckState.Checked;
            rjTConsolidationPaymentMode.Location = new Point(245, 322);
            rjTConsolidationPaymentMode.MaximumSize = new Size(70, 0);
            rjTConsolidationPaymentMode.MinimumSize = new Size(45, 22);
            rjTConsolidationPaymentMode.Name = "rjTConsolidationPaymentMode";
            rjTConsolidationPaymentMode.OffText = "-ve";
            rjTConsolidationPaymentMode.OnText = "+ve";
            rjTConsolidationPaymentMode.Size = new Size(70, 25);
            rjTConsolidationPaymentMode.TabIndex = 40;
            rjTConsolidationPaymentMode.Text = "rjToggleButton1";
            rjTConsolidationPaymentMode.UseVisualStyleBackColor = true;
            rjTConsolidationPaymentMode.CheckedChanged += rjTConsolidationPaymentMode_CheckedChanged;
            // 
            // ConsolidationPaymentModeLabel
            // 
            ConsolidationPaymentModeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            ConsolidationPaymentModeLabel.AutoSize = true;
            ConsolidationPaymentModeLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ConsolidationPaymentModeLabel.Location = new Point(6, 323);
            ConsolidationPaymentModeLabel.Name = "ConsolidationPaymentModeLabel";
            ConsolidationPaymentModeLabel.Size = new Size(217, 21);
            ConsolidationPaymentModeLabel.TabIndex = 37;
            ConsolidationPaymentModeLabel.Text = "Consolidation Payment Mode:";
            // 
            // ConsolidateGroupFieldsTextBox
            // 
            ConsolidateGroupFieldsTextBox.Font = new Font("Segoe UI", 12F);
            ConsolidateGroupFieldsTextBox.Location = new Point(245, 282);
            ConsolidateGroupFieldsTextBox.Name = "ConsolidateGroupFieldsTextBox";
            ConsolidateGroupFieldsTextBox.Size = new Size(367, 29);
            ConsolidateGroupFieldsTextBox.TabIndex = 13;
            ConsolidateGroupFieldsTextBox.TextChanged += ConsolidateGroupFieldsTextBox_TextChanged;
            // 
            // ConsolidateGroupFieldsLabel
            // 
            ConsolidateGroupFieldsLabel.AutoSize = true;
            ConsolidateGroupFieldsLabel.Location = new Point(6, 284);
            ConsolidateGroupFieldsLabel.Name = "ConsolidateGroupFieldsLabel";
            ConsolidateGroupFieldsLabel.Size = new Size(187, 21);
            ConsolidateGroupFieldsLabel.TabIndex = 12;
            ConsolidateGroupFieldsLabel.Text = "Consolidate Group Fields:";
            // 
            // EliminateCharactorLabel
            // 
            EliminateCharactorLabel.AutoSize = true;
            EliminateCharactorLabel.Location = new Point(6, 249);
            EliminateCharactorLabel.Name = "EliminateCharactorLabel";
            EliminateCharactorLabel.Size = new Size(149, 21);
            EliminateCharactorLabel.TabIndex = 10;
            EliminateCharactorLabel.Text = "Eliminate Charactor:";
            // 
            // OutputFIleNameTextBox
            // 
            OutputFIleNameTextBox.Font = new Font("Segoe UI", 9.75F);
            OutputFIleNameTextBox.Location = new Point(245, 167);
            OutputFIleNameTextBox.Name = "OutputFIleNameTextBox";
            OutputFIleNameTextBox.Size = new Size(367, 25);
            OutputFIleNameTextBox.TabIndex = 9;
            OutputFIleNameTextBox.TextChanged += OutputFIleNameTextBox_TextChanged;
            // 
            // OutputFIleNameLabel
            // 
            OutputFIleNameLabel.AutoSize = true;
            OutputFIleNameLabel.Location = new Point(6, 170);
            OutputFIleNameLabel.Name = "OutputFIleNameLabel";
            OutputFIleNameLabel.Size = new Size(136, 21);
            OutputFIleNameLabel.TabIndex = 8;
            OutputFIleNameLabel.Text = "Output FIle Name:";
            // 
            // SaveLocationTextBox
            // 
            SaveLocationTextBox.Font = new Font("Segoe UI", 9.75F);
            SaveLocationTextBox.Location = new Point(153, 132);
            SaveLocationTextBox.Name = "SaveLocationTextBox";
            SaveLocationTextBox.ReadOnly = true;
            SaveLocationTextBox.Size = new Size(459, 25);
            SaveLocationTextBox.TabIndex = 7;
            SaveLocationTextBox.TextChanged += SaveLocationTextBox_TextChanged;
            // 
            // SaveLocationLabel
            // 
            SaveLocationLabel.AutoSize = true;
            SaveLocationLabel.Location = new Point(6, 135);
            SaveLocationLabel.Name = "SaveLocationLabel";
            SaveLocationLabel.Size = new Size(109, 21);
            SaveLocationLabel.TabIndex = 6;
            SaveLocationLabel.Text = "Save Location:";
            // 
            // CommonTemplateNameLabel
            // 
            CommonTemplateNameLabel.AutoSize = true;
            CommonTemplateNameLabel.Font = new Font("Segoe UI", 12F);
            CommonTemplateNameLabel.Location = new Point(6, 59);
            CommonTemplateNameLabel.Name = "CommonTemplateNameLabel";
            CommonTemplateNameLabel.Size = new Size(190, 21);
            CommonTemplateNameLabel.TabIndex = 14;
            CommonTemplateNameLabel.Text = "Common Template Name:";
            // 
            // TemplateNameLabel
            // 
            TemplateNameLabel.AutoSize = true;
            TemplateNameLabel.Font = new Font("Segoe UI", 12F);
            TemplateNameLabel.Location = new Point(219, 18);
            TemplateNameLabel.Name = "TemplateNameLabel";
            TemplateNameLabel.Size = new Size(121, 21);
            TemplateNameLabel.TabIndex = 2;
            TemplateNameLabel.Text = "Template Name:";
            // 
            // SourceFormatComboBox
            // 
            SourceFormatComboBox.FormattingEnabled = true;
            SourceFormatComboBox.Items.AddRange(new object[] { "", "TXT", "EXCEL" });
            SourceFormatComboBox.Location = new Point(126, 15);
            SourceFormatComboBox.Name = "SourceFormatComboBox";
            SourceFormatComboBox.Size = new Size(84, 29);
            SourceFormatComboBox.TabIndex = 1;
            SourceFormatComboBox.SelectedIndexChanged += SourceFormatComboBox_SelectedIndexChanged;
            // 
            // SourceFormatLabel
            // 
            SourceFormatLabel.AutoSize = true;
            SourceFormatLabel.Location = new Point(6, 18);
            SourceFormatLabel.Name = "SourceFormatLabel";
            SourceFormatLabel.Size = new Size(119, 21);
            SourceFormatLabel.TabIndex = 0;
            SourceFormatLabel.Text = "Source  Format:";
            // 
            // panel4
            // 
            panel4.Controls.Add(rjTConsolidateData);
            panel4.Controls.Add(ConsolidateDataLabel);
            panel4.Location = new Point(393, 189);
            panel4.Name = "panel4";
            panel4.Size = new Size(349, 43);
            panel4.TabIndex = 39;
            // 
            // rjTConsolidateData
            // 
            rjTConsolidateData.AutoSize = true;
            rjTConsolidateData.Checked = true;
            rjTConsolidateData.CheckState = CheckState.Checked;
            rjTConsolidateData.Location = new Point(172, 13);
            rjTConsolidateData.MaximumSize = new Size(70, 0);
            rjTConsolidateData.MinimumSize = new Size(0, 22);
            rjTConsolidateData.Name = "rjTConsolidateData";
            rjTConsolidateData.OffText = "OFF";
            rjTConsolidateData.OnText = "ON";
            rjTConsolidateData.Size = new Size(70, 22);
            rjTConsolidateData.TabIndex = 54;
            rjTConsolidateData.Text = "rjToggleButton1";
            rjTConsolidateData.UseVisualStyleBackColor = true;
            rjTConsolidateData.CheckedChanged += rjTConsolidateData_CheckedChanged;
            // 
            // ConsolidateDataLabel
            // 
            ConsolidateDataLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            ConsolidateDataLabel.AutoSize = true;
            ConsolidateDataLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ConsolidateDataLabel.Location = new Point(37, 11);
            ConsolidateDataLabel.Name = "ConsolidateDataLabel";
            ConsolidateDataLabel.Size = new Size(131, 21);
            ConsolidateDataLabel.TabIndex = 49;
            ConsolidateDataLabel.Text = "Consolidate Data:";
            // 
            // panel3
            // 
            panel3.Controls.Add(rjTConsolidationAmount);
            panel3.Controls.Add(ConsolidationAmountLabel);
            panel3.Location = new Point(21, 294);
            panel3.Name = "panel3";
            panel3.Size = new Size(367, 50);
            panel3.TabIndex = 38;
            // 
            // rjTConsolidationAmount
            // 
            rjTConsolidationAmount.AutoSize = true;
            rjTConsolidationAmount.Checked = true;
            rjTConsolidationAmount.CheckState = CheckState.Checked;
            rjTConsolidationAmount.Location = new Point(201, 20);
            rjTConsolidationAmount.MaximumSize = new Size(70, 0);
            rjTConsolidationAmount.MinimumSize = new Size(0, 22);
            rjTConsolidationAmount.Name = "rjTConsolidationAmount";
            rjTConsolidationAmount.OffText = "OFF";
            rjTConsolidationAmount.OnText = "ON";
            rjTConsolidationAmount.Size = new Size(70, 22);
            rjTConsolidationAmount.TabIndex = 54;
            rjTConsolidationAmount.Text = "rjToggleButton1";
            rjTConsolidationAmount.UseVisualStyleBackColor = true;
            rjTConsolidationAmount.CheckedChanged += rjTConsolidationAmount_CheckedChanged;
            // 
            // ConsolidationAmountLabel
            // 
            ConsolidationAmountLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            ConsolidationAmountLabel.AutoSize = true;
            ConsolidationAmountLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ConsolidationAmountLabel.Location = new Point(16, 18);
            ConsolidationAmountLabel.Name = "ConsolidationAmountLabel";
            ConsolidationAmountLabel.Size = new Size(169, 21);
            ConsolidationAmountLabel.TabIndex = 56;
            ConsolidationAmountLabel.Text = "Consolidation Amount:";
            // 
            // panel2
            // 
            panel2.Controls.Add(rjTTrimData);
            panel2.Controls.Add(TrimDataLabel);
            panel2.Location = new Point(20, 144);
            panel2.Name = "panel2";
            panel2.Size = new Size(316, 43);
            panel2.TabIndex = 37;
            // 
            // rjTTrimData
            // 
            rjTTrimData.AutoSize = true;
            rjTTrimData.Checked = true;
            rjTTrimData.CheckState = CheckState.Checked;
            rjTTrimData.Location = new Point(153, 10);
            rjTTrimData.MaximumSize = new Size(70, 0);
            rjTTrimData.MinimumSize = new Size(45, 22);
            rjTTrimData.Name = "rjTTrimData";
            rjTTrimData.OffText = "OFF";
            rjTTrimData.OnText = "ON";
            rjTTrimData.Size = new Size(70, 22);
            rjTTrimData.TabIndex = 54;
            rjTTrimData.Text = "rjToggleButton1";
            rjTTrimData.UseVisualStyleBackColor = true;
            rjTTrimData.CheckedChanged += rjTTrimData_CheckedChanged;
            // 
            // TrimDataLabel
            // 
            TrimDataLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            TrimDataLabel.AutoSize = true;
            TrimDataLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TrimDataLabel.Location = new Point(53, 11);
            TrimDataLabel.Name = "TrimDataLabel";
            TrimDataLabel.Size = new Size(80, 21);
            TrimDataLabel.TabIndex = 40;
            TrimDataLabel.Text = "Trim Data:";
            // 
            // panel1
            // 
            panel1.Controls.Add(rjTValueDateCheck);
            panel1.Controls.Add(ValueDateCheckLabel);
            panel1.Location = new Point(20, 92);
            panel1.Name = "panel1";
            panel1.Size = new Size(316, 43);
            panel1.TabIndex = 36;
            // 
            // rjTValueDateCheck
            // 
            rjTValueDateCheck.AutoSize = true;
            rjTValueDateCheck.Checked = true;
            rjTValueDateCheck.CheckState = CheckState.Checked;
            rjTValueDateCheck.Location = new Point(153, 10);
            rjTValueDateCheck.MaximumSize = new Size(70, 0);
            rjTValueDateCheck.MinimumSize = new Size(45, 22);
            rjTValueDateCheck.Name = "rjTValueDateCheck";
            rjTValueDateCheck.OffText = "OFF";
            rjTValueDateCheck.OnText = "ON";
            rjTValueDateCheck.Size = new Size(70, 22);
            rjTValueDateCheck.TabIndex = 54;
            rjTValueDateCheck.Text = "rjToggleButton1";
            rjTValueDateCheck.UseVisualStyleBackColor = true;
            rjTValueDateCheck.CheckedChanged += rjTValueDateCheck_CheckedChanged;
            // 
            // ValueDateCheckLabel
            // 
            ValueDateCheckLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            ValueDateCheckLabel.AutoSize = true;
            ValueDateCheckLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ValueDateCheckLabel.Location = new Point(1, 10);
            ValueDateCheckLabel.Name = "ValueDateCheckLabel";
            ValueDateCheckLabel.Size = new Size(133, 21);
            ValueDateCheckLabel.TabIndex = 65;
            ValueDateCheckLabel.Text = "Value Date Check:";
            // 
            // ConsolidateRefFieldTextBox
            // 
            ConsolidateRefFieldTextBox.Font = new Font("Segoe UI", 12F);
            ConsolidateRefFieldTextBox.Location = new Point(567, 251);
            ConsolidateRefFieldTextBox.Name = "ConsolidateRefFieldTextBox";
            ConsolidateRefFieldTextBox.Size = new Size(174, 29);
            ConsolidateRefFieldTextBox.TabIndex = 53;
            ConsolidateRefFieldTextBox.TextChanged += ConsolidateRefFieldTextBox_TextChanged;
            // 
            // ConsolidateRefFieldLabel
            // 
            ConsolidateRefFieldLabel.AutoSize = true;
            ConsolidateRefFieldLabel.Font = new Font("Segoe UI", 12F);
            ConsolidateRefFieldLabel.Location = new Point(402, 254);
            ConsolidateRefFieldLabel.Name = "ConsolidateRefFieldLabel";
            ConsolidateRefFieldLabel.Size = new Size(159, 21);
            ConsolidateRefFieldLabel.TabIndex = 52;
            ConsolidateRefFieldLabel.Text = "Consolidate Ref Field:";
            // 
            // btnBrowseSourceFileName
            // 
            btnBrowseSourceFileName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBrowseSourceFileName.Location = new Point(628, 19);
            btnBrowseSourceFileName.Margin = new Padding(4, 3, 4, 3);
            btnBrowseSourceFileName.Name = "btnBrowseSourceFileName";
            btnBrowseSourceFileName.Size = new Size(102, 27);
            btnBrowseSourceFileName.TabIndex = 41;
            btnBrowseSourceFileName.Text = "Browse";
            btnBrowseSourceFileName.UseVisualStyleBackColor = true;
            btnBrowseSourceFileName.Click += btnBrowseSourceFileName_Click;
            // 
            // ConsolidateRefAppendTextBox
            // 
            ConsolidateRefAppendTextBox.Font = new Font("Segoe UI", 12F);
            ConsolidateRefAppendTextBox.Location = new Point(208, 251);
            ConsolidateRefAppendTextBox.Name = "ConsolidateRefAppendTextBox";
            ConsolidateRefAppendTextBox.Size = new Size(174, 29);
            ConsolidateRefAppendTextBox.TabIndex = 51;
            ConsolidateRefAppendTextBox.TextChanged += ConsolidateRefAppendTextBox_TextChanged;
            // 
            // ConsolidateRefAppendLabel
            // 
            ConsolidateRefAppendLabel.AutoSize = true;
            ConsolidateRefAppendLabel.Font = new Font("Segoe UI", 12F);
            ConsolidateRefAppendLabel.Location = new Point(12, 254);
            ConsolidateRefAppendLabel.Name = "ConsolidateRefAppendLabel";
            ConsolidateRefAppendLabel.Size = new Size(180, 21);
            ConsolidateRefAppendLabel.TabIndex = 50;
            ConsolidateRefAppendLabel.Text = "Consolidate Ref Append:";
            // 
            // TransactionEndsRowTextBox
            // 
            TransactionEndsRowTextBox.Font = new Font("Segoe UI", 12F);
            TransactionEndsRowTextBox.Location = new Point(208, 198);
            TransactionEndsRowTextBox.Name = "TransactionEndsRowTextBox";
            TransactionEndsRowTextBox.Size = new Size(134, 29);
            TransactionEndsRowTextBox.TabIndex = 46;
            TransactionEndsRowTextBox.TextChanged += TransactionEndsRowTextBox_TextChanged;
            // 
            // TransactionEndsRowLabel
            // 
            TransactionEndsRowLabel.AutoSize = true;
            TransactionEndsRowLabel.Font = new Font("Segoe UI", 12F);
            TransactionEndsRowLabel.Location = new Point(28, 201);
            TransactionEndsRowLabel.Name = "TransactionEndsRowLabel";
            TransactionEndsRowLabel.Size = new Size(164, 21);
            TransactionEndsRowLabel.TabIndex = 45;
            TransactionEndsRowLabel.Text = "Transaction Ends Row:";
            // 
            // RemoveRowFromEndLabel
            // 
            RemoveRowFromEndLabel.AutoSize = true;
            RemoveRowFromEndLabel.Font = new Font("Segoe UI", 12F);
            RemoveRowFromEndLabel.Location = new Point(388, 144);
            RemoveRowFromEndLabel.Name = "RemoveRowFromEndLabel";
            RemoveRowFromEndLabel.Size = new Size(173, 21);
            RemoveRowFromEndLabel.TabIndex = 43;
            RemoveRowFromEndLabel.Text = "Remove Row from End:";
            // 
            // ValueDateTextBox
            // 
            ValueDateTextBox.Font = new Font("Segoe UI", 12F);
            ValueDateTextBox.Location = new Point(567, 100);
            ValueDateTextBox.Name = "ValueDateTextBox";
            ValueDateTextBox.Size = new Size(174, 29);
            ValueDateTextBox.TabIndex = 42;
            ValueDateTextBox.TextChanged += ValueDateTextBox_TextChanged;
            // 
            // ValueDateLabel
            // 
            ValueDateLabel.AutoSize = true;
            ValueDateLabel.Font = new Font("Segoe UI", 12F);
            ValueDateLabel.Location = new Point(474, 103);
            ValueDateLabel.Name = "ValueDateLabel";
            ValueDateLabel.Size = new Size(87, 21);
            ValueDateLabel.TabIndex = 41;
            ValueDateLabel.Text = "Value Date:";
            // 
            // WorksheetLabel
            // 
            WorksheetLabel.AutoSize = true;
            WorksheetLabel.Font = new Font("Segoe UI", 12F);
            WorksheetLabel.Location = new Point(21, 60);
            WorksheetLabel.Name = "WorksheetLabel";
            WorksheetLabel.Size = new Size(87, 21);
            WorksheetLabel.TabIndex = 16;
            WorksheetLabel.Text = "Worksheet:";
            // 
            // RemoveRowFromEndTextBox
            // 
            RemoveRowFromEndTextBox.Font = new Font("Segoe UI", 12F);
            RemoveRowFromEndTextBox.Location = new Point(567, 141);
            RemoveRowFromEndTextBox.Name = "RemoveRowFromEndTextBox";
            RemoveRowFromEndTextBox.Size = new Size(174, 29);
            RemoveRowFromEndTextBox.TabIndex = 44;
            RemoveRowFromEndTextBox.TextChanged += RemoveRowFromEndTextBox_TextChanged;
            // 
            // WorksheetComboBox
            // 
            WorksheetComboBox.DataSource = worksheetBindingSource;
            WorksheetComboBox.Font = new Font("Segoe UI", 12F);
            WorksheetComboBox.FormattingEnabled = true;
            WorksheetComboBox.Location = new Point(170, 57);
            WorksheetComboBox.Name = "WorksheetComboBox";
            WorksheetComboBox.Size = new Size(395, 29);
            WorksheetComboBox.TabIndex = 17;
            WorksheetComboBox.SelectedValueChanged += WorksheetComboBox_SelectedValueChanged;
            // 
            // SourceFIleNameTextBox
            // 
            SourceFIleNameTextBox.Font = new Font("Segoe UI", 9.75F);
            SourceFIleNameTextBox.Location = new Point(162, 19);
            SourceFIleNameTextBox.Name = "SourceFIleNameTextBox";
            SourceFIleNameTextBox.ReadOnly = true;
            SourceFIleNameTextBox.Size = new Size(459, 25);
            SourceFIleNameTextBox.TabIndex = 5;
            SourceFIleNameTextBox.TextChanged += SourceFIleNameTextBox_TextChanged;
            // 
            // SourceFIleNameLabel
            // 
            SourceFIleNameLabel.AutoSize = true;
            SourceFIleNameLabel.Font = new Font("Segoe UI", 12F);
            SourceFIleNameLabel.Location = new Point(17, 22);
            SourceFIleNameLabel.Name = "SourceFIleNameLabel";
            SourceFIleNameLabel.Size = new Size(139, 21);
            SourceFIleNameLabel.TabIndex = 4;
            SourceFIleNameLabel.Text = "Source FIle  Name:";
            // 
            // frmQuickConversionConfigurationEditor
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1506, 793);
            Controls.Add(splitContainer2);
            Controls.Add(splitContainer1);
            Controls.Add(btnCreateNew);
            Controls.Add(btnClose);
            Controls.Add(btnSave);
            Controls.Add(btnBrowse);
            Controls.Add(ConfigFileTextBox);
            Controls.Add(ConfigFileLabel);
            Margin = new Padding(4, 3, 4, 3);
            Name = "frmQuickConversionConfigurationEditor";
            ShowIcon = false;
            Text = "Quick Conversion Configuration Editor (MA0030)";
            Load += frmQuickConversionConfigurationEditor_Load;
            QuickConversionGroupBox.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel1.PerformLayout();
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bindingSrcMasterTemplate).EndInit();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)worksheetBindingSource).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Button btnClose;
        private Button btnSave;
        private Button btnBrowse;
        /// <summary>
        /// Editable and drop-enabled. Its text is the path that Save and Create New write to and
        /// that Close reads back.
        /// </summary>
        private TextBox ConfigFileTextBox;
        private Label ConfigFileLabel;
        private Button btnCreateNew;
        private OpenFileDialog OpenFileDialog1;
        /// <summary>
        /// Every field handler finds the checked setup by scanning this group box's RadioButton
        /// children, so the six SetUpBtn buttons must stay its direct children.
        /// </summary>
        private GroupBox QuickConversionGroupBox;
        private SplitContainer splitContainer1;
        private Label LoginModeLabel;
        private SplitContainer splitContainer2;
        private Label SourceFormatLabel;
        /// <summary>
        /// Its item order, with the blank entry first, gives FillSetUp and the format handler their
        /// index 0 fallback.
        /// </summary>
        private ComboBox SourceFormatComboBox;
        private Label TemplateNameLabel;
        private TextBox SourceFIleNameTextBox;
        private Label SourceFIleNameLabel;
        private TextBox SaveLocationTextBox;
        private Label SaveLocationLabel;
        private TextBox OutputFIleNameTextBox;
        private Label OutputFIleNameLabel;
        private Label EliminateCharactorLabel;
        private TextBox ConsolidateGroupFieldsTextBox;
        private Label ConsolidateGroupFieldsLabel;
        private Label ConsolidationPaymentModeLabel;
        private Label CommonTemplateNameLabel;
        private Label WorksheetLabel;
        private Label TrimDataLabel;
        private TextBox ValueDateTextBox;
        private Label ValueDateLabel;
        private Label RemoveRowFromEndLabel;
        private Label TransactionEndsRowLabel;
        private Label ConsolidateDataLabel;
        private TextBox ConsolidateRefAppendTextBox;
        private Label ConsolidateRefAppendLabel;
        private TextBox ConsolidateRefFieldTextBox;
        private Label ConsolidateRefFieldLabel;
        private Label ConsolidationAmountLabel;
        private TextBox TransactionEndsRowTextBox;
        private Label ValueDateCheckLabel;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        /// <summary>
        /// Bound to worksheetBindingSource. Its Text is what WorksheetComboBox_SelectedValueChanged
        /// stores in the setup.
        /// </summary>
        private ComboBox WorksheetComboBox;
        private TextBox RemoveRowFromEndTextBox;
        private RadioButton SetUpBtn06;
        private RadioButton SetUpBtn05;
        private RadioButton SetUpBtn04;
        private RadioButton SetUpBtn03;
        private RadioButton SetUpBtn02;
        private RadioButton SetUpBtn01;
        private RJToggleButton rjTLoginMode;
        private RJToggleButton rjTConsolidationPaymentMode;
        private RJToggleButton rjTValueDateCheck;
        private RJToggleButton rjTTrimData;
        private RJToggleButton rjTConsolidateData;
        private RJToggleButton rjTConsolidationAmount;
        private Button btnBrowseSaveLocation;
        private Button btnBrowseSourceFileName;
        private BindingSource bindingSrcMasterTemplate;
        /// <summary>
        /// Disabled in the designer; only code sets its SelectedIndex, from the chosen common
        /// template.
        /// </summary>
        private ComboBox TemplateNameComboBox;
        private ComboBox CommonTemplateComboBox;
        /// <summary>
        /// Setting its DataSource to null empties WorksheetComboBox. FillSetUp, ReSet, the format
        /// and template handlers and PopulateWorksheetNames all do this.
        /// </summary>
        private BindingSource worksheetBindingSource;
        private Label IsFixedWidthLabel;
        private Button btnBrowseDefinitionFile;
        private TextBox DefinitionFileTextBox;
        private Label DefinitionFileLabel;
        private Label MasterTemplateLabel;
        /// <summary>
        /// Editable, so every keystroke updates the setup's TemplateName and the checked button's
        /// caption.
        /// </summary>
        private TextBox TemplateNameTextBox;
        private TextBox EliminateCharactorTextBox;

        /// <summary>
        /// Messages are looked up by key in SYRETEC.Properties.Resources, in the assembly of
        /// ZALVALIXExceptionManager, and used as format strings with one argument. A missing key
        /// makes GetString return null, and string.Format then throws ArgumentNullException.
        /// </summary>
        private static System.Resources.ResourceManager _msgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);
    }
}
