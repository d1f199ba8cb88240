/*
 * Exercises the conversion screens from start to finish. The constructor creates a temporary
 * folder tree, points HelperModule's settings and MasterTemplateModule's folder at it, and saves a
 * GCMS Plus master template. ExcelSource or TextSource then write a source file and save a common
 * template that maps each field to its same-named column. Each test runs its steps inside
 * OnScreen, or OnScreenInAppFolder when magic.json is involved, setting controls reached by
 * reflection, clicking buttons and checking messages, preview grids and the CSV files in Out.
 * Settings, the master folder, the cached configuration and the conversion logs are static, so
 * Dispose restores or removes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using NPOI.XSSF.UserModel;
using SYRETEC;
using SYRETEC.Forms.ManualConversion;
using SYRETEC.Forms.ZALVALIX.Magic.UI;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate;
using Xunit;

namespace Magic.Tests
{
    /// <summary>
    /// Drives the conversion screens (MA3000, MA3010, SWIFT, quick conversion and its editor)
    /// through their controls, with a GCMS Plus master template and common templates saved by the
    /// program's own classes.
    /// </summary>
    public class ConversionScreenTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder under the temp path, named by a fresh GUID, so
        /// one test's files never meet another's; Dispose deletes the whole tree.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "cv" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every conversion writes here, and Outputs lists the .csv files in it, so a test
        /// expecting a single file relies on the folder starting empty.
        /// </summary>
        private string Out => Path.Combine(_dir, "Out");
        /// <summary>
        /// The value date the outputs are expected to carry, in the same dd/MM/yyyy form the source
        /// rows are written in.
        /// </summary>
        private readonly string _date = NextWeekday().ToString("dd/MM/yyyy");
        /// <summary>
        /// Kept as a field, not just handed to HelperModule, because the editor and the hashing
        /// test build configurations from it again, the latter after changing one key.
        /// </summary>
        private readonly Dictionary<string, string> _settings;

        /// <summary>Bank fields of the GCMS Plus master template (as FileFormatTests builds it).</summary>
        private static readonly string[] Fields = GCMSPlusFormat.EditableFields.Concat(new[] { "Bene Name", "Bene Address", "Bene Country", "Bene Bank Name",
            "Bene Bank Address", "Bene Bank Country", "Bene SWIFT BIC", "Bene National Clearing Code", "Intermediary Bank Name", "Intermediary Bank Address",
            "Intermediary Bank Country", "Intm SWIFT BIC", "Intm National Clearing Code", "Local Country", "Temp1", "Temp2", "Consolidate Field" }).ToArray();

        /// <summary>
        /// Source values for one transaction, keyed by field name; ExcelSource fills any field a
        /// given row lacks from here, and fields absent here are written empty. The value date is a
        /// future weekday, so the preview does not report it as past.
        /// </summary>
        private static readonly Dictionary<string, string> Row = new Dictionary<string, string>
        {
            ["Settlement Account No"] = "123456789012", ["Value Date"] = NextWeekday().ToString("dd/MM/yyyy"), ["Customer Reference"] = "CR1", ["Payment Type/Sector Selection"] = "1",
            ["Currency"] = "HKD", ["Remittance Amount"] = "1500", ["Beneficiary Account No"] = "998877",
            ["Beneficiary Name/Address"] = "PETER CHAN", ["Bank Charges"] = "OUR",
        };

        /// <summary>
        /// Order matters: the folders exist first, then the settings are loaded, then the master
        /// folder is redirected, and only then is the master template saved into that folder.
        /// </summary>
        public ConversionScreenTests()
        {
            // Out serves both the common and the SWIFT conversions; the Sqlite and Draft paths
            // below are only named in the settings, not created.
            foreach (string d in new[] { "Master", "Excel", "Text", "Swift", "Out" }) Directory.CreateDirectory(Path.Combine(_dir, d));
            _settings = new Dictionary<string, string>
            {
                ["AppConfigurations:MasterTemplateViewFolder"] = Path.Combine(_dir, "Master"),
                ["AppConfigurations:CommonTemplateExcelFolder"] = Path.Combine(_dir, "Excel"),
                ["AppConfigurations:CommonTemplateTextFolder"] = Path.Combine(_dir, "Text"),
                ["AppConfigurations:SwiftFolder"] = Path.Combine(_dir, "Swift"),
                ["AppConfigurations:ConvertCommonFolder"] = Out,
                ["AppConfigurations:ConvertSWIFTFolder"] = Out,
                ["AppConfigurations:IntermediateFile"] = Path.Combine(_dir, "MDTOutput.txt"),
                ["AppConfigurations:GCMSHashing"] = "False",
                ["AppConfigurations:Sqlite"] = Path.Combine(_dir, "Sqlite"),
                ["AppConfigurations:MasterTemplateViewDraftFolder"] = Path.Combine(_dir, "Master", "Draft"),
            };
            // HelperModule holds this configuration statically, so every screen opened afterwards
            // reads the folders set above.
            HelperModule.Initialize(new ConfigurationBuilder().AddInMemoryCollection(_settings).Build());
            // The previous folder is kept for Dispose; the trailing separator is part of the value
            // given to the module.
            _oldMasterFolder = SetMasterFolder(Path.Combine(_dir, "Master") + Path.DirectorySeparatorChar);
            // The shared master template folder follows the settings.
            MasterTemplateSharedFunction._masterTemplateViewFolder = null;
            MasterTemplateSharedFunction._masterTemplateFileExtension = null;
            // Gives frmLogin's static user name a value before any screen opens.
            frmLogin.GsUserName = "tester";

            // The master template that every common and SWIFT template here outputs to: GCMS Plus
            // format, csv extension, no enclosure character, enabled.
            var master = new MasterTemplateNonFixed { TemplateName = "T_GCMSPlus", OutputFormat = "GCMSPlus", CustomerOutputExtension = "csv", EnclosureCharacter = "", TemplateStatus = true };
            // One detail per bank field, each text of length 200; only Value Date carries a date
            // format, DD/MM/YYYY, which matches the dd/MM/yyyy dates the tests expect in the
            // outputs.
            foreach (string field in Fields)
                master.MasterTemplateNonFixedDetailCollection.Add(new MasterTemplateNonFixedDetail { FieldName = field, DataType = "Text", DataLength = 200, Detail = "Yes", DefaultValue = "", DateFormat = field == "Value Date" ? "DD/MM/YYYY" : null });
            // Saved through the program's own SaveToFile2, so the screens load it as they would
            // any saved master template.
            master.SaveToFile2(Path.Combine(_dir, "Master", "T_GCMSPlus.mmt"));
        }

        /// <summary>
        /// MasterTemplateModule reads its folder once, from the settings of the first test that
        /// touches it, so each test sets it and puts it back; in its own method so that Mono does
        /// not run that read before the settings are made.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string SetMasterFolder(string folder)
        {
            // The previous value is returned so that the constructor can store it and Dispose can
            // hand it back.
            string old = MasterTemplateModule.MasterTemplateViewFolder;
            MasterTemplateModule.MasterTemplateViewFolder = folder;
            return old;
        }

        private readonly string _oldMasterFolder;

        /// <summary>
        /// Runs after each test. It restores the master folder and removes the conversion logs in
        /// the startup folder, which the already-converted checks depend on. It then deletes the
        /// temp tree, swallowing an IOException, such as a file still held open, so that cleanup
        /// never fails a test.
        /// </summary>
        public void Dispose()
        {
            SetMasterFolder(_oldMasterFolder);
            // File.Delete does nothing for a log that was never written, so tests that convert
            // nothing need no check.
            foreach (string log in new[] { "ConvertCommon.log", "ConvertSWIFT.log" }) File.Delete(Path.Combine(Application.StartupPath, log));
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Starts a week ahead and steps past weekends: if today plus seven falls on a Saturday the
        /// loop adds two days and returns the Monday, and if on a Sunday it adds one.
        /// </summary>
        private static DateTime NextWeekday()
        {
            DateTime d = DateTime.Today.AddDays(7);
            while (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) d = d.AddDays(1);
            return d;
        }

        /// <summary>Maps every bank field to the source column of the same name.</summary>
        private static void Map(ICommonTemplate template)
        {
            // Each field is added twice: once as a source field, and once as a bank field mapped
            // to that same source field. Value Date gets the DD/MM/YYYY format and the others an
            // empty one, all typed Text.
            foreach (string field in Fields)
            {
                template.MapSourceFields.Add(new MapSourceField { SourceFieldName = field });
                var bank = new MapBankField { BankField = field, DataType = "Text", DateFormat = field == "Value Date" ? "DD/MM/YYYY" : "" };
                bank.MappedSourceFields.Add(new MapSourceField { SourceFieldName = field });
                template.MapBankFields.Add(bank);
            }
        }

        /// <summary>Saves CT_XL on a source of the given rows (Row when none), with Row's values where a row has none.</summary>
        private string ExcelSource(params Dictionary<string, string>[] rows)
        {
            // With no rows given, a single row built from Row is written.
            if (rows.Length == 0) rows = new[] { Row };
            string source = Path.Combine(_dir, "source.xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            // Sheet row 0 holds the field names, matching HeaderAtRow 1; data starts on sheet row
            // 1, which is TransactionStartingRow 2.
            var title = sheet.CreateRow(0);
            for (int c = 0; c < Fields.Length; c++)
            {
                title.CreateCell(c).SetCellValue(Fields[c]);
                // Each data row is created while the first column is filled and reused through
                // GetRow for the other columns; each cell takes the row's own value, else Row's,
                // else an empty string.
                for (int r = 0; r < rows.Length; r++)
                    (sheet.GetRow(r + 1) ?? sheet.CreateRow(r + 1)).CreateCell(c).SetCellValue(rows[r].TryGetValue(Fields[c], out string value) || Row.TryGetValue(Fields[c], out value) ? value : "");
            }
            // The workbook is written before the template is saved, since the template names this
            // file as its sample source.
            using (var fs = File.Create(source)) book.Write(fs);

            // EndColumn is the letter name of the last field's column: a single letter up to 26
            // fields, otherwise a leading letter counting the full 26s. With 30 fields, 30/26-1
            // gives 'A' and 29%26 gives 3, 'D', so the range ends at AD.
            var common = new CommonTemplateExcelDetail
            {
                CommonTemplateName = "CT_XL", OutputTemplate = "T_GCMSPlus", IsEnabled = true, SampleSourceFile = source, WorksheetName = "Sheet1",
                StartColumn = "A", EndColumn = (Fields.Length > 26 ? ((char)('A' + Fields.Length / 26 - 1)).ToString() : "") + (char)('A' + (Fields.Length - 1) % 26), HeaderAtRow = "1", SampleRowNo = "2", TransactionStartingRow = "2",
                DecimalSeparator = ".", ThousandSeparator = ",",
            };
            Map(common);
            // Saved in the Excel folder named in the settings, where MA3010's combo and the
            // editor's template list find it as CT_XL.
            common.SaveToFile2(Path.Combine(_dir, "Excel", "CT_XL.mct"));
            return source;
        }

        /// <summary>
        /// Writes a two-line CSV, a header and one row from Row, and saves CT_TXT over it with a
        /// comma delimiter and no enclosure; no value in Row holds a comma, so a plain join keeps
        /// the columns aligned.
        /// </summary>
        private string TextSource()
        {
            string source = Path.Combine(_dir, "source.csv");
            File.WriteAllLines(source, new[] { string.Join(",", Fields), string.Join(",", Fields.Select(f => Row.TryGetValue(f, out string v) ? v : "")) });
            var common = new CommonTemplateTextDetail
            {
                CommonTemplateName = "CT_TXT", OutputTemplateName = "T_GCMSPlus", IsEnabled = true, SourceFileName = source, DelimiterCharacter = ",",
                EnclosureCharacter = "None", HeaderRowNumber = "1", TransactionStartRowNumber = "2", SampleRowNumber = "2", DecimalSeparator = ".", ThousandSeparator = ",",
            };
            Map(common);
            common.SaveToFile2(Path.Combine(_dir, "Text", "CT_TXT.mct"));
            return source;
        }

        /// <summary>
        /// Reads a field by name through reflection, public or not, as declared on the object's
        /// runtime type; a wrong name makes GetField return null, and the call then throws.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>Moves the focus off a control, which the screens listen for.</summary>
        private static void Leave(Control c)
        {
            // OnLostFocus raises the control's LostFocus event; after it fires, the tests expect
            // the master template box to show the template that the selected common template
            // outputs to.
            typeof(Control).GetMethod("OnLostFocus", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>Runs a screen's steps on an STA thread; the forms they leave open are dropped.</summary>
        private static void OnScreen(Action body)
        {
            Ui.Run(() =>
            {
                // Disposing each open form, even after a failed assertion, keeps
                // Application.OpenForms clear for the next test's lookups by form name. The list
                // is copied first because disposing a form removes it from OpenForms during the
                // loop.
                try { body(); }
                finally { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose(); }
            });
        }

        /// <summary>
        /// Runs body on screen with the working folder App holding an empty magic.json, as the
        /// program finds it at start, hands body that file's path, and puts the working folder back.
        /// </summary>
        private void OnScreenInAppFolder(Action<string> body)
        {
            // The App folder holds magic.json, encrypted from an empty JSON object, which is the
            // state the editor and the quick conversion screen start from.
            string app = Path.Combine(_dir, "App");
            Directory.CreateDirectory(app);
            string magic = Path.Combine(app, "magic.json");
            File.WriteAllText(magic, HelperModule.AESEncrypt("{}"));
            string cwd = Directory.GetCurrentDirectory();
            // Changing the process's working folder is one more reason the tests run one at a
            // time; the finally puts it back even when body fails.
            Directory.SetCurrentDirectory(app);
            try
            {
                OnScreen(() => body(magic));
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
                // Clears the configuration GlobalModule holds, so the next test reads magic.json
                // afresh rather than seeing this test's setups.
                GlobalModule.GBLConfigurationMaster = null;
            }
        }

        /// <summary>Shows the quick conversion editor (MA0030) as its menu entry does.</summary>
        private frmQuickConversionConfigurationEditor ShowEditor()
        {
            // Each call builds a new configuration from _settings and a new editor, so a second
            // call acts like reopening the editor after a restart.
            var editor = new frmQuickConversionConfigurationEditor(new ConfigurationBuilder().AddInMemoryCollection(_settings).Build(), NullLoggerFactory.Instance, new HelperModule());
            editor.Show();
            return editor;
        }

        private static void Pump()
        {
            // About fifty milliseconds of message handling, so that the work a click has queued
            // runs before the test reads the screen.
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>Presses the open preview's Convert; answers: consolidate, file name, result.</summary>
        private static List<string> Convert(params DialogResult[] answers)
        {
            // The preview is found by name in OpenForms, so a Preview click must already have
            // opened it.
            var preview = (frmPreview)Application.OpenForms["frmPreview"];
            Assert.NotNull(preview);
            // When the source was already converted, the third answer meets the already-converted
            // question instead; No there writes no new file, while Yes goes on and writes one.
            return Ui.Answering(() => { preview.UcCommonTemplatePreview1.btnConvert.PerformClick(); Pump(); }, answers);
        }

        /// <summary>
        /// Only .csv names are listed, the extension of the GCMS Plus master template.
        /// </summary>
        private string[] Outputs() => Directory.GetFiles(Out, "*.csv");

        /// <summary>Opens MA3010 on the Excel source and presses Preview.</summary>
        private frmConvertCommonTransactionExcel PreviewOnExcelScreen(string source, Form main = null)
        {
            // When main is given, the screen opens as its MDI child; null leaves it a top-level
            // form.
            var form = new frmConvertCommonTransactionExcel { MdiParent = main };
            form.Show();
            var combo = Field<ComboBox>(form, "CommonTemplateNameComboBox");
            // Index 0 picks the first listed Excel common template, which is CT_XL because only
            // one is saved; losing focus then fills the master template box that is checked next.
            combo.SelectedIndex = 0;
            Leave(combo);
            Assert.Equal("T_GCMSPlus", Field<TextBox>(form, "MasterTemplateNameTextBox").Text);
            Field<TextBox>(form, "SourceFileNameTextBox").Text = source;
            // The private PopulateWorksheetNames is invoked directly, so the worksheet list is
            // filled from the path typed into the source box.
            form.GetType().GetMethod("PopulateWorksheetNames", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
            Field<TextBox>(form, "SaveLocationTextBox").Text = Out;

            // Preview must raise no message at all; any message would mean the screen refused the
            // fields or the source.
            Assert.Empty(Ui.Answering(() => { Field<Button>(form, "btnPreview").PerformClick(); Pump(); }));
            return form;
        }

        /// <summary>Converts the Excel source from MA3010 as a user does; returns the output's text.</summary>
        private string ConvertOnExcelScreen(string source, params DialogResult[] answers)
        {
            var form = PreviewOnExcelScreen(source);
            var seen = Convert(answers);
            form.Dispose();
            string[] outputs = Outputs();
            // Without a success message, the joined messages are returned instead, so the caller
            // can look for the refusal text in them.
            if (!seen.Any(s => s.Contains("successfully done"))) return string.Join("|", seen);
            // The newest .csv in Out is read, so a later successful run into the same folder
            // returns its own output.
            return File.ReadAllText(outputs.OrderBy(File.GetLastWriteTime).Last());
        }

        /// <summary>
        /// The first run answers No to consolidation and OK to the rest. It produces one file whose
        /// leading columns hold account, value date, reference, payment type, currency and amount,
        /// with the source's 1500 written as 1500.00. The second run of the same source meets the
        /// already-converted question, which is answered No, so the file count stays at one.
        /// </summary>
        [Fact]
        public void ExcelSourceConvertsIntoGcmsPlusAndIsRefusedTheSecondTime()
        {
            string source = ExcelSource();
            OnScreen(() =>
            {
                string text = ConvertOnExcelScreen(source, DialogResult.No, DialogResult.OK, DialogResult.OK);
                Assert.Single(Outputs());
                Assert.StartsWith("123456789012," + _date + ",CR1,1,HKD,1500.00,", text);
                Assert.Contains(",998877,PETER CHAN,", text);

                Assert.Contains("already been converted", ConvertOnExcelScreen(source, DialogResult.No, DialogResult.OK, DialogResult.No));
                Assert.Single(Outputs());
            });
        }

        /// <summary>
        /// A setup saved in the editor (MA0030) runs from the quick conversion screen without a
        /// question but the already-converted one, and gives what MA3010 gave.
        /// </summary>
        [Fact]
        public void SetupSavedInTheEditorRunsFromQuickConversion()
        {
            string source = ExcelSource();
            OnScreenInAppFolder(magic =>
            {
                // The manual result is kept so that it can be compared with the quick conversion's
                // output at the end.
                string manual = ConvertOnExcelScreen(source, DialogResult.No, DialogResult.OK, DialogResult.OK);

                var editor = ShowEditor();
                // The second setup slot is used; its button text follows the template name typed
                // below, as the assert after the value date checks.
                Field<RadioButton>(editor, "SetUpBtn02").Checked = true;
                var format = Field<ComboBox>(editor, "SourceFormatComboBox");
                format.SelectedIndex = format.FindStringExact("EXCEL");
                var template = Field<ComboBox>(editor, "CommonTemplateComboBox");
                template.SelectedIndex = template.FindStringExact("CT_XL");
                Field<TextBox>(editor, "TemplateNameTextBox").Text = "Payroll";
                Field<TextBox>(editor, "OutputFIleNameTextBox").Text = "QUICK";
                Field<CheckBox>(editor, "rjTValueDateCheck").Checked = true;
                Field<TextBox>(editor, "ValueDateTextBox").Text = "7";
                Assert.Equal("Payroll", Field<RadioButton>(editor, "SetUpBtn02").Text);
                string before = File.ReadAllText(magic);
                // A No to the save question must leave magic.json unchanged; the second click,
                // answered Yes then OK, saves it.
                Ui.Answering(() => Field<Button>(editor, "btnSave").PerformClick(), DialogResult.No);
                Assert.Equal(before, File.ReadAllText(magic));
                Assert.Contains("Data is saved", string.Join("|", Ui.Answering(() => Field<Button>(editor, "btnSave").PerformClick(), DialogResult.Yes, DialogResult.OK)));
                editor.Dispose();

                // The template's sample file changes; the saved setup, shown again in a new
                // editor (the program restarted), keeps its own source file, and the unnamed
                // setups show their default names.
                string sample = Path.Combine(_dir, "sample.xlsx");
                File.Copy(source, sample);
                CommonTemplateExcelDetail common = CommonTemplateModule.LoadExcelCommonTemplate("CT_XL");
                common.SampleSourceFile = sample;
                common.SaveToFile2(Path.Combine(_dir, "Excel", "CT_XL.mct"));
                editor = ShowEditor();
                // Only the named slot shows its name; the other five keep the default name for
                // their position, Setup 1 to Setup 6.
                Assert.Equal(new[] { "Setup 1", "Payroll", "Setup 3", "Setup 4", "Setup 5", "Setup 6" }, Enumerable.Range(1, 6).Select(i => Field<RadioButton>(editor, "SetUpBtn0" + i).Text));
                Field<RadioButton>(editor, "SetUpBtn02").Checked = true;
                // The saved setup still names the original source, not the template's new sample
                // file.
                Assert.Equal(source, Field<TextBox>(editor, "SourceFIleNameTextBox").Text);
                Ui.Answering(() => Field<Button>(editor, "btnSave").PerformClick(), DialogResult.Yes, DialogResult.OK);
                editor.Dispose();

                // As at start: the quick conversion screen reads magic.json itself.
                GlobalModule.GBLConfigurationMaster = null;
                var quick = new frmQuickConversion(NullLoggerFactory.Instance);
                quick.Show();
                // Only the one named setup gets a button on the quick screen.
                Button run = Assert.Single(quick.SetupPanel.Controls.OfType<Button>());
                Assert.Equal("Payroll", run.Text);
                // Running the same source again raises the already-converted question first; Yes
                // lets it continue, and the output takes the name QUICK given in the editor.
                var seen = Ui.Answering(() => { run.PerformClick(); Pump(); }, DialogResult.Yes, DialogResult.OK);
                Assert.Contains("already been converted", seen[0]);
                Assert.Contains("successfully done", seen[1]);
                // The quick output must equal MA3010's output exactly.
                Assert.Equal(manual, File.ReadAllText(Path.Combine(Out, "QUICK.csv")));
                quick.Dispose();
            });
        }

        /// <summary>
        /// Close in the editor, confirmed, drops the edits: the editor shown again holds the file
        /// as it was, and a later Save writes none of them.
        /// </summary>
        [Fact]
        public void EditorClosedWithoutSavingShowsTheFileAgain()
        {
            OnScreenInAppFolder(magic =>
            {
                var editor = ShowEditor();
                Field<TextBox>(editor, "TemplateNameTextBox").Text = "Payroll";
                // Close asks once whether to drop the changes; Yes hides the editor rather than
                // disposing it, so the same instance can be shown again.
                Assert.Contains("changes will be ignored", Assert.Single(Ui.Answering(() => Field<Button>(editor, "btnClose").PerformClick(), DialogResult.Yes)));
                Assert.False(editor.Visible);

                editor.Show();
                Assert.Equal("Setup 1", Field<RadioButton>(editor, "SetUpBtn01").Text);
                // The typed name is gone when the editor is shown again, and the save that follows
                // writes nothing containing it.
                Assert.NotEqual("Payroll", Field<TextBox>(editor, "TemplateNameTextBox").Text);
                Ui.Answering(() => Field<Button>(editor, "btnSave").PerformClick(), DialogResult.Yes, DialogResult.OK);
                Assert.DoesNotContain("Payroll", HelperModule.AESDecrypt(File.ReadAllText(magic)));
            });
        }

        /// <summary>
        /// A setup saved into another file that Browse opened is what the quick conversion screen
        /// then runs, not magic.json's setups.
        /// </summary>
        [Fact]
        public void SetupSavedIntoABrowsedFileRunsFromQuickConversion()
        {
            // Only the saved CT_XL is needed here; the returned source path goes unused because
            // nothing is converted.
            ExcelSource();
            string other = Path.Combine(_dir, "Other", "other.json");
            Directory.CreateDirectory(Path.GetDirectoryName(other));
            // The other file starts as an encrypted empty object, like magic.json.
            File.WriteAllText(other, HelperModule.AESEncrypt("{}"));
            OnScreenInAppFolder(magic =>
            {
                var editor = ShowEditor();
                // The file dialog is answered with the other file's path, which the editor then
                // shows as its configuration file.
                Ui.AnsweringFileDialog(() => Field<Button>(editor, "btnBrowse").PerformClick(), other);
                Assert.Equal(other, Field<TextBox>(editor, "ConfigFileTextBox").Text);
                var format = Field<ComboBox>(editor, "SourceFormatComboBox");
                format.SelectedIndex = format.FindStringExact("EXCEL");
                var template = Field<ComboBox>(editor, "CommonTemplateComboBox");
                template.SelectedIndex = template.FindStringExact("CT_XL");
                Field<TextBox>(editor, "TemplateNameTextBox").Text = "Payroll";
                Assert.Contains("Data is saved", string.Join("|", Ui.Answering(() => Field<Button>(editor, "btnSave").PerformClick(), DialogResult.Yes, DialogResult.OK)));

                // The quick screen shows the setup saved into the browsed file, although
                // magic.json itself still holds none.
                var quick = new frmQuickConversion(NullLoggerFactory.Instance);
                quick.Show();
                Assert.Equal("Payroll", Assert.Single(quick.SetupPanel.Controls.OfType<Button>()).Text);
            });
        }

        [Fact]
        public void TextSourceConvertsIntoGcmsPlus()
        {
            string source = TextSource();
            OnScreen(() =>
            {
                // Same steps as MA3010 but with no worksheet step; this screen takes a logger
                // factory.
                var form = new frmConvertCommonTransactionText(NullLoggerFactory.Instance);
                form.Show();
                var combo = Field<ComboBox>(form, "CommonTemplateComboBox");
                combo.SelectedIndex = 0;
                Leave(combo);
                Field<TextBox>(form, "SourceFileTextBox").Text = source;
                Field<TextBox>(form, "SaveLocationTextBox").Text = Out;

                Assert.Empty(Ui.Answering(() => { Field<Button>(form, "btnPreview").PerformClick(); Pump(); }));
                // Answered as in the Excel test: no consolidation, then OK to the file name and to
                // the result.
                Assert.Contains(Convert(DialogResult.No, DialogResult.OK, DialogResult.OK), s => s.Contains("successfully done"));
                string text = File.ReadAllText(Assert.Single(Outputs()));
                Assert.StartsWith("123456789012," + _date + ",CR1,1,HKD,1500.00,", text);
                Assert.Contains(",998877,PETER CHAN,", text);
                form.Dispose();
            });
        }

        [Fact]
        public void TextPreviewRefusesMissingFields()
        {
            TextSource();
            OnScreen(() =>
            {
                var form = new frmConvertCommonTransactionText(NullLoggerFactory.Instance);
                form.Show();
                // With nothing chosen, Preview raises a single message naming both missing fields,
                // and no preview opens.
                var seen = Ui.Answering(() => { Field<Button>(form, "btnPreview").PerformClick(); Pump(); });
                Assert.Contains("Common Template Name", Assert.Single(seen));
                Assert.Contains("Source File Name", seen[0]);
                Assert.Null(Application.OpenForms["frmPreview"]);
                form.Dispose();
            });
        }

        /// <summary>
        /// For GCMS output with GCMSHashing on, the source's SHA-512 is shown first, and Cancel
        /// stops the preview.
        /// </summary>
        [Fact]
        public void ExcelGcmsHashViewCancelStopsThePreview()
        {
            string source = ExcelSource();
            // The master template is overwritten under the same name with a single-field GCMS one,
            // so CT_XL now outputs GCMS with a txt extension.
            var master = new MasterTemplateNonFixed { TemplateName = "T_GCMSPlus", OutputFormat = "GCMS", CustomerOutputExtension = "txt", EnclosureCharacter = "", TemplateStatus = true };
            master.MasterTemplateNonFixedDetailCollection.Add(new MasterTemplateNonFixedDetail { FieldName = "Settlement Account No", DataType = "Text", DataLength = 20, Detail = "Yes" });
            master.SaveToFile2(Path.Combine(_dir, "Master", "T_GCMSPlus.mmt"));
            // Hashing is switched on in the settings, and HelperModule is initialized again, since
            // it holds the configuration it was given.
            _settings["AppConfigurations:GCMSHashing"] = "True";
            HelperModule.Initialize(new ConfigurationBuilder().AddInMemoryCollection(_settings).Build());
            // The hex SHA-512 of the source file's bytes, which the one message raised by Preview
            // must contain.
            string hash = HelperModule.ComputeHashAsHexString(File.ReadAllBytes(source), "SHA512");
            OnScreen(() =>
            {
                var form = new frmConvertCommonTransactionExcel();
                form.Show();
                var combo = Field<ComboBox>(form, "CommonTemplateNameComboBox");
                combo.SelectedIndex = 0;
                Leave(combo);
                Field<TextBox>(form, "SourceFileNameTextBox").Text = source;
                form.GetType().GetMethod("PopulateWorksheetNames", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);

                // Cancel to that message stops before any preview opens; no save location is set
                // because no conversion follows.
                var seen = Ui.Answering(() => { Field<Button>(form, "btnPreview").PerformClick(); Pump(); }, DialogResult.Cancel);
                Assert.Contains(hash, Assert.Single(seen));
                Assert.Null(Application.OpenForms["frmPreview"]);
                form.Dispose();
            });
        }

        /// <summary>
        /// An MT103 converted through a SWIFT template from the SWIFT screen, then refused as
        /// already converted (ConvertSWIFT.log).
        /// </summary>
        [Fact]
        public void SwiftMessageConvertsIntoGcmsPlusAndIsRefusedTheSecondTime()
        {
            // A minimal MT103: :20: reference, :23B: operation code, :32A: value date in yyMMdd
            // with currency and a comma-decimal amount, :50K: ordering account and name, :59:
            // beneficiary account and name, :71A: charges.
            string source = Path.Combine(_dir, "mt103.txt");
            File.WriteAllText(source, ":20:REF001\n:23B:CRED\n:32A:" + NextWeekday().ToString("yyMMdd") + "HKD1500,00\n:50K:/123456789012\nACME TRADING\n" +
                ":59:/998877\nPETER CHAN\n:71A:OUR\n-\n");
            // DateType and DecimalSeparator match the :32A: value, so 1500,00 reads as 1500 and is
            // expected as 1500.00 in the output.
            var swift = new SwiftTemplate { SwiftTemplateName = "SW_103", OutputTemplateName = "T_GCMSPlus", IsEnabled = true, SourceFileName = source, DateType = "YYMMDD", DecimalSeparator = "," };
            // Source fields are built from the message before mapping, named by tag and position
            // as the map below uses them: 32A-1, 32A-2 and 32A-3 are the date, currency and
            // amount.
            swift.PopulateSourceFields();
            var map = new Dictionary<string, string>
            {
                ["Settlement Account No"] = "50K-1", ["Value Date"] = "32A-1", ["Customer Reference"] = "20-1", ["Payment Type/Sector Selection"] = "23B-1", ["Currency"] = "32A-2",
                ["Remittance Amount"] = "32A-3", ["Beneficiary Account No"] = "59-1", ["Beneficiary Name/Address"] = "59-2", ["Bank Charges"] = "71A-1",
            };
            foreach (string field in Fields)
            {
                // Value Date is typed DateTime here, unlike in the common templates, and gets the
                // DD/MM/YYYY format the output is checked against.
                var bank = new MapBankField { BankField = field, DataType = field == "Value Date" ? "DateTime" : "Text", DateFormat = field == "Value Date" ? "DD/MM/YYYY" : "" };
                // The fields the message lacks take the empty fifth line of :59:.
                bank.MappedSourceFields.Add(new MapSourceField { SourceFieldName = map.ContainsKey(field) ? map[field] : "59-5" });
                swift.MapBankFields.Add(bank);
            }
            // Translates the message's CRED to 1 in the payment type column, matching what the
            // common templates output.
            swift.TranslatorSettings.Add(new TranslatorSetting { BankFieldName = "Payment Type/Sector Selection", CustomerValue = "CRED", BankValue = "1" });
            swift.SaveToFile2(Path.Combine(_dir, "Swift", "SW_103.mct"));

            OnScreen(() =>
            {
                var form = new frmConvertCommonTransactionSWIFT();
                form.Show();
                var combo = Field<ComboBox>(form, "SWIFTTemplateComboBox");
                combo.SelectedIndex = 0;
                Leave(combo);
                Assert.Equal("T_GCMSPlus", Field<TextBox>(form, "MasterTemplateTextBox").Text);
                Field<TextBox>(form, "SWIFTFileTextBox").Text = source;

                Assert.Empty(Ui.Answering(() => { Field<Button>(form, "btnPreview").PerformClick(); Pump(); }));
                Assert.Contains(Convert(DialogResult.No, DialogResult.OK, DialogResult.OK), s => s.Contains("successfully done"));
                string text = File.ReadAllText(Assert.Single(Outputs()));
                Assert.StartsWith("123456789012," + _date + ",REF001,1,HKD,1500.00,", text);
                Assert.Contains(",998877,PETER CHAN,", text);
                // The SWIFT log sits in the startup folder after a conversion; the second run's
                // refusal rests on it, and Dispose deletes it.
                Assert.True(File.Exists(Path.Combine(Application.StartupPath, "ConvertSWIFT.log")));

                Assert.Empty(Ui.Answering(() => { Field<Button>(form, "btnPreview").PerformClick(); Pump(); }));
                // The second run's third answer meets the already-converted question; No leaves
                // the single output.
                Assert.Contains(Convert(DialogResult.No, DialogResult.OK, DialogResult.No), s => s.Contains("already been converted"));
                Assert.Single(Outputs());
                form.Dispose();
            });
        }

        /// <summary>
        /// Four rows in two groups of the Consolidate Field, consolidated from the preview's own
        /// question (a Consolidate Field group and no reference field by default), then again with
        /// Customer Reference picked in the reference grid's new row.
        /// </summary>
        [Fact]
        public void ConsolidationGroupsTheRecordsWithAndWithoutAReferenceField()
        {
            // Group B gets a value date two days later, so the test can see each group keep its
            // own date.
            string later = NextWeekday().AddDays(2).ToString("dd/MM/yyyy");
            // Group A is rows 1 and 2 (100 and 200) and group B rows 3 and 4 (300 and 400), so the
            // consolidated amounts are 300 and 700.
            string source = ExcelSource(Enumerable.Range(1, 4).Select(i => new Dictionary<string, string>
            {
                ["Customer Reference"] = "CR" + i, ["Remittance Amount"] = (100 * i).ToString(), ["Consolidate Field"] = i <= 2 ? "A" : "B",
                ["Value Date"] = i <= 2 ? _date : later,
            }).ToArray());
            OnScreen(() =>
            {
                var main = new SYRETEC.Forms.Main.frmMain(null);
                main.Show();
                var form = PreviewOnExcelScreen(source, main);
                // Yes to the consolidate question opens frmConsolidate instead of going on to the
                // file name.
                Convert(DialogResult.Yes);
                var consolidate = Field<ucCommonTemplateConsolidate>(Application.OpenForms["frmConsolidate"], "UcCommonTemplateConlidate1");
                Assert.Empty(Ui.Answering(() => { Field<Button>(consolidate, "btnConsolidate").PerformClick(); Pump(); }));
                var preview = ((frmPreview)Application.OpenForms["frmPreview"]).UcCommonTemplatePreview1;
                // Four records fold into two, one per Consolidate Field value.
                Assert.Equal("2", preview.labelValueConsolidatedRecords.Text);
                // No consolidate question is asked this time, so only the file name and result are
                // answered.
                Assert.Contains(Convert(DialogResult.OK, DialogResult.OK), s => s.Contains("successfully done"));
                string[] lines = File.ReadAllLines(Assert.Single(Outputs()));
                // With no reference field chosen, each line keeps the first reference of its
                // group, CR1 and CR3.
                Assert.StartsWith("123456789012," + _date + ",CR1,1,HKD,300.00,", lines[0]);
                Assert.StartsWith("123456789012," + later + ",CR3,1,HKD,700.00,", lines[1]);

                form.Dispose();
                form = PreviewOnExcelScreen(source, main);
                Convert(DialogResult.Yes);
                consolidate = Field<ucCommonTemplateConsolidate>(Application.OpenForms["frmConsolidate"], "UcCommonTemplateConlidate1");
                // A fresh preview and consolidation, this time with Customer Reference picked in
                // the reference grid's new row.
                var references = Field<DataGridView>(consolidate, "dgvReferenceFields");
                int row = references.NewRowIndex;
                Ui.Type(references, 2, row, "Customer Reference");
                // Clicking its Append Field leaves the cell, which puts the pick in the row.
                Ui.Click(references, 1, row);
                Assert.Empty(Ui.Answering(() => { Field<Button>(consolidate, "btnConsolidate").PerformClick(); Pump(); }));
                preview = ((frmPreview)Application.OpenForms["frmPreview"]).UcCommonTemplatePreview1;
                var rows = Field<DataGridView>(preview, "dgvPreview").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells["Customer Reference"].Value + " " + r.Cells["Remittance Amount"].Value + " " + r.Cells["Value Date"].Value);
                // With Customer Reference picked, each group's references are joined by a comma,
                // next to the summed amount and the group's own date.
                Assert.Equal(new[] { "CR1,CR2 300.00 " + _date, "CR3,CR4 700.00 " + later }, rows);
                form.Dispose();
            });
        }

        /// <summary>
        /// Value dates in the past or not dates at all are reported, in the preview's Validation
        /// Errors grid, with its counters.
        /// </summary>
        [Fact]
        public void PreviewListsTheValidationErrors()
        {
            // One row is dated yesterday and the other carries a date that does not exist; every
            // other value comes from Row.
            string source = ExcelSource(new Dictionary<string, string> { ["Value Date"] = DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy") },
                new Dictionary<string, string> { ["Value Date"] = "31/02/2026" });
            OnScreen(() =>
            {
                var form = PreviewOnExcelScreen(source);
                var preview = ((frmPreview)Application.OpenForms["frmPreview"]).UcCommonTemplatePreview1;
                // The descriptions read from the preview's private _objPreview are expected to
                // number two, and the grid must list the same descriptions in the same order.
                var errors = Field<BaseFileFormat>(preview, "_objPreview").ValidationErrors.Select(e => e.Description).ToList();
                Assert.Equal(2, errors.Count);
                Assert.Equal(errors, Field<DataGridView>(preview, "dgvValidationErrors").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["DescriptionDataGridViewTextBoxColumn"].Value));
                // Two records, each with one error, so the total and the error counter both read
                // 2.
                Assert.Equal(new[] { "2", "2" }, new[] { preview.labelValueTotalRecords.Text, preview.labelValueErrors.Text });
                form.Dispose();
            });
        }
    }
}
