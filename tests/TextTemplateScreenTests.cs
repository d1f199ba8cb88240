/*
 * Drives the text common template screens end to end, building the real forms and working their
 * controls by name as a user would. Each test writes an FTI master template and sample files under
 * its own temp folder and points the program's folder settings there. Design fills the Setup tab,
 * btnSeparate splits the sample row into source fields, MapByName drops each one onto its bank
 * field, and the tests then save, list, reopen and preview the template. Protected validation and
 * drag-drop handlers are raised by reflection, so bindings and drop code run without real focus or
 * mouse input. The constructor must set the folders before any form is built, and Dispose puts the
 * master folders back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using SYRETEC;
using SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter;
using Xunit;
using Converter = SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter;

namespace Magic.Tests
{
    /// <summary>
    /// Drives the text common template screen (MA2000) and MA2030 through their own controls,
    /// with an FTI master template and the sample files written here.
    /// </summary>
    public class TextTemplateScreenTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance keeps each test's files apart. xUnit builds a new instance for
        /// each test, so every test starts from a tree that holds only what the constructor writes.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "tt" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// These are the sample header names in column order. MapByName asserts that the separated
        /// source fields equal this array and matches bank fields against it by name.
        /// </summary>
        private static readonly string[] Fields = { "Value Date", "Transaction Reference", "Settlement Currency", "Settlement Amount", "Beneficiary" };
        /// <summary>
        /// This is the pad width of each field, index for index with Fields, for a total line width
        /// of 92. Every header name fits its width, so header and payment columns line up; for
        /// example "R1" padded to 22 becomes R1 followed by 20 spaces.
        /// </summary>
        private static readonly int[] Widths = { 12, 22, 20, 18, 20 };

        public TextTemplateScreenTests()
        {
            // The folders are created before the settings name them. The two Draft folders sit
            // inside the Master and Common folders.
            foreach (string d in new[] { "Master/Draft", "Common/Draft", "Intermediary", "Sqlite" })
                Directory.CreateDirectory(Path.Combine(_dir, d));
            // Every path setting points under _dir. IntermediateFile names the MDTOutput.txt that
            // the unstructured report test expects the editor to open as its source.
            HelperModule.Initialize(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["AppConfigurations:MasterTemplateViewFolder"] = Path.Combine(_dir, "Master"),
                ["AppConfigurations:MasterTemplateViewDraftFolder"] = Path.Combine(_dir, "Master", "Draft"),
                ["AppConfigurations:CommonTemplateTextFolder"] = Path.Combine(_dir, "Common"),
                ["AppConfigurations:CommonTemplateTextDraftFolder"] = Path.Combine(_dir, "Common", "Draft"),
                ["AppConfigurations:IntermediateFile"] = Path.Combine(_dir, "Intermediary", "MDTOutput.txt"),
                ["AppConfigurations:SampleSourceFolder"] = _dir,
                ["AppConfigurations:Sqlite"] = Path.Combine(_dir, "Sqlite"),
            }).Build());
            // The order matters: the settings come first, then the module folders, then the master
            // file that Design picks from cboOutputTemplate.
            SetFolders();
            WriteMaster();
        }

        /// <summary>
        /// Holds the two module folder values found before this test, so Dispose can put them back.
        /// </summary>
        private string[] _oldMasterFolders;

        /// <summary>
        /// MasterTemplateModule reads its folders once, from the settings of the first test that
        /// touches it, so they are set here and put back in Dispose; in a method of its own so that
        /// Mono does not run that read before the settings are made. The shared function follows
        /// the settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetFolders()
        {
            // The old values are captured before they are overwritten, because the module's fields
            // are static and shared with other tests.
            _oldMasterFolders = new[] { MasterTemplateModule.MasterTemplateViewFolder, MasterTemplateModule.MasterTemplateViewDraftFolder };
            // Each folder is given with a trailing directory separator, for example
            // <temp>/ttXXXX/Master/.
            MasterTemplateModule.MasterTemplateViewFolder = Path.Combine(_dir, "Master") + Path.DirectorySeparatorChar;
            MasterTemplateModule.MasterTemplateViewDraftFolder = Path.Combine(_dir, "Master", "Draft") + Path.DirectorySeparatorChar;
            // Nulling these two static fields on the shared function drops any values kept from an
            // earlier test.
            MasterTemplateSharedFunction._masterTemplateViewFolder = null;
            MasterTemplateSharedFunction._masterTemplateFileExtension = null;
            // A user name is placed on the login form's static field before any screen is built.
            frmLogin.GsUserName = "tester";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // This restores what SetFolders saved. An IOException from the recursive delete is
            // swallowed, so a failed cleanup does not fail a test.
            MasterTemplateModule.MasterTemplateViewFolder = _oldMasterFolders[0];
            MasterTemplateModule.MasterTemplateViewDraftFolder = _oldMasterFolders[1];
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// An FTI ACMS master template with all of the format's fields, made with the program's
        /// classes; the fields in choices get those default values.
        /// </summary>
        private void WriteMaster(string name = "FTI Master", IDictionary<string, string> choices = null)
        {
            // Builds a non-fixed master that outputs csv with an empty enclosure character and an
            // active status.
            var master = new MasterTemplateNonFixed
            {
                TemplateName = name,
                OutputFormat = "FTI ACMS",
                CustomerOutputExtension = "csv",
                EnclosureCharacter = "",
                TemplateStatus = true,
            };
            // One detail is added for each editable field of the format plus "Consolidate Field",
            // all Text of length 200. A field named in choices gets that string as its default
            // value, for example "HKD,USD" for Settlement Currency; the rest get "". Only Value
            // Date gets the DD/MM/YYYY date format.
            foreach (string field in FundsTransferInstructionFormat.EditableFields.Concat(new[] { "Consolidate Field" }))
                master.MasterTemplateNonFixedDetailCollection.Add(new MasterTemplateNonFixedDetail
                { FieldName = field, DataType = "Text", DataLength = 200, Detail = "Yes", DefaultValue = choices != null && choices.TryGetValue(field, out string d) ? d : "", DateFormat = field == "Value Date" ? "DD/MM/YYYY" : "" });
            // The file is saved as <name>.mmt in the Master folder. Design and DesignWithChoices
            // select the master by this name in cboOutputTemplate.
            master.SaveToFile2(Path.Combine(_dir, "Master", name + ".mmt"));
        }

        private static string[] Row(string reference, string amount, string name)
        {
            // The value date is a week ahead, moved forward past a weekend. For example, when
            // today is a Saturday, the +7 date is also a Saturday; it is stepped to Sunday and
            // then Monday, nine days ahead.
            DateTime d = DateTime.Today.AddDays(7);
            while (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) d = d.AddDays(1);
            // The date text uses dd/MM/yyyy to match the '/' and DDMMYYYY picks in Design. The
            // currency is HKD, one of the choices in Choices.
            return new[] { d.ToString("dd/MM/yyyy"), reference, "HKD", amount, name };
        }

        private static string Fixed(string[] values, string mark = "")
        {
            // Each value is padded to its width and the values are joined with mark. The default
            // "" gives a plain fixed-width line. ";" gives the cut marks a user types, for example
            // a 12-character date, then ';', then "R1" plus 20 spaces, then ';'.
            return string.Join(mark, values.Select((v, i) => v.PadRight(Widths[i])));
        }

        /// <summary>The sample: a header line with the field names, then two payments.</summary>
        private string WriteSample(bool fixedWidth)
        {
            // The file has three lines: the header (row 1), R1 for 1500 to PETER CHAN (row 2), and
            // R2 for 20.5 to MARY WONG (row 3).
            var rows = new[] { Fields, Row("R1", "1500", "PETER CHAN"), Row("R2", "20.5", "MARY WONG") };
            // Both layouts go in _dir under fixed names. SecondNewTakesItsSampleAndIsSaved expects
            // payments.csv, and each call overwrites the earlier file.
            string path = Path.Combine(_dir, fixedWidth ? "payments.txt" : "payments.csv");
            // No value contains a comma, so the delimited lines need no enclosure character, which
            // matches Design picking "None".
            File.WriteAllLines(path, rows.Select(r => fixedWidth ? Fixed(r) : string.Join(",", r)));
            return path;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // The search covers all nested controls, and Single throws unless exactly one control
            // has the name, so a renamed or duplicated control fails at once.
            return (T)root.Controls.Find(name, true).Single();
        }

        private static void Pump()
        {
            // Five rounds of DoEvents with a 10 ms sleep let queued window messages, such as
            // layout and posted calls, run before the next step.
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>Sets a control as a user does and leaves it, so that its binding takes the value.</summary>
        private static void Set<T>(Control owner, string name, Action<T> set) where T : Control
        {
            T c = Find<T>(owner, name);
            set(c);
            // OnValidating and OnValidated are protected on Control, hence the reflection. They
            // run in the same order as a real focus change. The CancelEventArgs is not checked
            // afterwards, so a handler that cancels does not stop the test here.
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new System.ComponentModel.CancelEventArgs() });
            typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        private static void Pick(Control owner, string name, string text)
        {
            // FindStringExact returns -1 when no item matches exactly, and setting -1 clears the
            // selection. The assertion below then names the missing item instead of letting a
            // later step fail vaguely.
            Set<ComboBox>(owner, name, c => c.SelectedIndex = c.FindStringExact(text));
            Assert.True(Find<ComboBox>(owner, name).SelectedIndex >= 0, name + " has no " + text);
        }

        /// <summary>Raises a control's DragDrop as a drop of data at a screen point.</summary>
        private static void Drop(Control target, IDataObject data, Point screen = default(Point))
        {
            // OnDragDrop is protected. The event carries the data, no key state, the given screen
            // point, and All as both the allowed and the chosen effect. Pump then lets whatever
            // the handler posted run.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(target, new object[] { new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.All) });
            Pump();
        }

        private static void DropFile(Control target, string file)
        {
            // A file drop carries a string array of paths; here it holds just the one file.
            Drop(target, new DataObject(DataFormats.FileDrop, new[] { file }));
        }

        /// <summary>Drags each source field onto the bank field of the same name on the Map tab.</summary>
        private static void MapByName(Control detail)
        {
            // Tab 1 is selected and pumped first, so the Map tab's grids exist and are laid out
            // before their rows and cell rectangles are read.
            Find<TabControl>(detail, "tabDetail").SelectedIndex = 1;
            Pump();
            DataGridView source = Find<DataGridView>(detail, "dgvSource");
            DataGridView bank = Find<DataGridView>(detail, "dgvBank");
            // Each source field name is read from column 1 of its source row, in row order.
            List<string> names = source.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToList();
            Assert.Equal(Fields, names);
            for (int b = 0; b < bank.Rows.Count; b++)
            {
                string field = bank.Rows[b].Cells[0].Value.ToString();
                // Bank field text is compared after its last ']', so "[x]Beneficiary" matches
                // Beneficiary. Without a ']', LastIndexOf gives -1 and Substring(0) keeps the
                // whole text.
                int s = names.IndexOf(field.Substring(field.LastIndexOf(']') + 1));
                // Bank fields with no matching sample column, such as most of the format's fields,
                // are skipped.
                if (s < 0) continue;
                // The row is scrolled into view first, because GetCellDisplayRectangle returns an
                // empty rectangle for a cell that is not displayed.
                bank.FirstDisplayedScrollingRowIndex = b;
                Pump();
                Rectangle cell = bank.GetCellDisplayRectangle(0, b, false);
                // The drag data names the source row by index, for example "SourceFields;4" for
                // Beneficiary. The drop point is 5 px inside the cell's left edge at its vertical
                // middle, converted to screen coordinates as DragEventArgs expects.
                Drop(bank, new DataObject("SourceFields;" + s), bank.PointToScreen(new Point(cell.X + 5, cell.Y + cell.Height / 2)));
            }
        }

        /// <summary>
        /// New on the list, then the Setup tab as a user fills it: master template, name, the
        /// sample file dropped on its box, rows, number and date settings; Get Sample Row.
        /// </summary>
        private static void Design(frmCommonTemplateText frm, string name, string sample, bool fixedWidth, string master = "FTI Master")
        {
            Control d = frm.UcCommonTemplateTextDetail1;
            // New switches the form from its list view to an empty detail.
            frm.UcCommonTemplateTextView1.btnNew.PerformClick();
            Pump();
            Pick(d, "cboOutputTemplate", master);
            Set<TextBox>(d, "txtCommonTemplateName", c => c.Text = name);
            // The sample path reaches the box through a file drop, not by typing.
            DropFile(Find<TextBox>(d, "txtSourceFileName"), sample);
            Set<CheckBox>(d, "chkFixedWidth", c => c.Checked = fixedWidth);
            // Row 2 is the first payment, row 1 holds the field names, and payments start at row
            // 2, matching WriteSample's layout.
            Set<NumberBox>(d, "txtSampleRow", c => c.Number = "2");
            Set<NumberBox>(d, "txtHeaderRowNo", c => c.Number = "1");
            Set<NumberBox>(d, "txtTransactionStartRow", c => c.Number = "2");
            Set<CheckBox>(d, "chkHeaderAsField", c => c.Checked = true);
            // The '/' separator and DDMMYYYY order match the dd/MM/yyyy value dates that Row
            // writes.
            Pick(d, "cboDateSep", "/");
            Pick(d, "cboDateType", "DDMMYYYY");
            // '.' is the decimal separator, so "20.5" reads as twenty and a half.
            Pick(d, "cboDecimalSep", ".");
            Pick(d, "cboThousandSep", ",");
            // The enclosure character is only picked for a delimited sample.
            if (!fixedWidth) Pick(d, "cboEnclosureChar", "None");
            Pick(d, "cboDelimiter", ",");
            // Retrieve fills txtSampleRowData with the sample row, which the callers check or edit
            // before Separate.
            Find<Button>(d, "btnRetrieve").PerformClick();
            Pump();
        }

        private static string[] Column(DataGridView grid, string column)
        {
            // The grid's empty new row is skipped. Values are trimmed formatted text, so padding
            // from fixed-width fields does not affect comparisons.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[column].FormattedValue.ToString().Trim()).ToArray();
        }

        /// <summary>
        /// Designs the template from the sample, saves it, finds it in the list, opens it again and
        /// previews the sample through it.
        /// </summary>
        private void SaveListReopenAndPreview(bool fixedWidth)
        {
            // The sample is written before the UI starts and is shared by the design step and the
            // reopen check.
            string sample = WriteSample(fixedWidth);
            string name = fixedWidth ? "Payments Fixed" : "Payments CSV";
            Ui.Run(() =>
            {
                var frm = new frmCommonTemplateText(NullLoggerFactory.Instance) { ClientSize = new Size(1240, 860) };
                // Showing the form is expected to raise no message.
                Assert.Empty(Ui.Answering(() => { frm.Show(); Pump(); }));
                var d = frm.UcCommonTemplateTextDetail1;
                var view = frm.UcCommonTemplateTextView1;
                Assert.Empty(Ui.Answering(() =>
                {
                    Design(frm, name, sample, fixedWidth);
                    TextBox sampleRow = Find<TextBox>(d, "txtSampleRowData");
                    // Line index 1 of the file is sample row 2, which is the padded line for the
                    // fixed-width sample.
                    Assert.Equal(File.ReadAllLines(sample)[1], sampleRow.Text);
                    // A fixed width row is cut where the user types ';'.
                    Assert.Equal(!fixedWidth, sampleRow.ReadOnly);
                    // The row is replaced with the same values cut by ';' so that Separate can
                    // find the five fields.
                    if (fixedWidth) sampleRow.Text = Fixed(Row("R1", "1500", "PETER CHAN"), ";");
                    Find<Button>(d, "btnSeparate").PerformClick();
                    Pump();
                    MapByName(d);
                }));
                // Save is expected to raise exactly one message, and the template must then exist
                // as .mct in the Common folder itself, not in Draft.
                Assert.Single(Ui.Answering(() => { Find<Button>(d, "btnSave").PerformClick(); Pump(); }));
                Assert.True(File.Exists(Path.Combine(_dir, "Common", name + ".mct")));

                // After saving, the list view is back and holds exactly the one template, shown
                // against its master.
                Assert.True(view.Visible);
                Assert.Equal(new[] { name }, Column(view.dgvView, "dgvCellCommonTemplateName"));
                Assert.Equal(new[] { "FTI Master" }, Column(view.dgvView, "dgvCellMasterTemplateName"));
                // The first row is made current before Edit, which reopens that template.
                view.dgvView.CurrentCell = view.dgvView[0, 0];
                Assert.Empty(Ui.Answering(() => { view.btnEdit.PerformClick(); Pump(); }));
                Assert.True(d.Visible);
                Assert.Equal(name, Find<TextBox>(d, "txtCommonTemplateName").Text);
                Assert.Equal(sample, Find<TextBox>(d, "txtSourceFileName").Text);
                Assert.Equal(fixedWidth, Find<CheckBox>(d, "chkFixedWidth").Checked);
                // Counting bank rows with column 1 filled confirms that all five mappings survived
                // the save and reload.
                Assert.Equal(Fields.Length, Find<DataGridView>(d, "dgvBank").Rows.Cast<DataGridViewRow>().Count(r => !string.IsNullOrEmpty(r.Cells[1].FormattedValue?.ToString())));

                Assert.Empty(Ui.Answering(() => { Find<Button>(d, "btnPreview").PerformClick(); Pump(); }));
                // The preview is found among open forms by its name.
                var preview = (frmPreview)Application.OpenForms["frmPreview"];
                // A preview opened from the designer hides the Convert button.
                Assert.False(preview.UcCommonTemplatePreview1.btnConvert.Visible);
                DataGridView grid = preview.UcCommonTemplatePreview1.dgvPreview;
                Assert.Equal(new[] { "R1", "R2" }, Column(grid, "Transaction Reference"));
                Assert.Equal(new[] { "PETER CHAN", "MARY WONG" }, Column(grid, "Beneficiary"));
                // Amounts come back with two decimals: "1500" shows as "1500.00" and "20.5" as
                // "20.50".
                Assert.Equal(new[] { "1500.00", "20.50" }, Column(grid, "Settlement Amount"));
                preview.Close();
                // The prompt that closing raises is answered No, and the form is then disposed
                // explicitly.
                Ui.Answering(() => frm.Close(), DialogResult.No);
                frm.Dispose();
            });
        }

        [Fact]
        public void DelimitedTemplateIsDesignedSavedListedReopenedAndPreviewed()
        {
            SaveListReopenAndPreview(false);
        }

        [Fact]
        public void FixedWidthTemplateIsDesignedSavedListedReopenedAndPreviewed()
        {
            SaveListReopenAndPreview(true);
        }

        [Fact]
        public void SaveWithNoTemplateNameIsRefused()
        {
            Ui.Run(() =>
            {
                // The template is designed with an empty name so that Save must refuse it.
                var frm = ShowDesigned("");
                var d = frm.UcCommonTemplateTextDetail1;
                List<string> texts = Ui.Answering(() => { Find<Button>(d, "btnSave").PerformClick(); Pump(); });
                Assert.Contains(texts, t => t.Contains("Common Template Name is required"));
                // Nothing at all may be written under Common, Draft included, and the detail must
                // stay open.
                Assert.Empty(Directory.GetFiles(Path.Combine(_dir, "Common"), "*", SearchOption.AllDirectories));
                Assert.True(d.Visible);
                Ui.Answering(() => frm.Close(), DialogResult.No);
                frm.Dispose();
            });
        }

        [Fact]
        public void SaveAsDraftWithAnInvalidTemplateNameIsRefused()
        {
            Ui.Run(() =>
            {
                // The dot in "Pay.roll" is what makes the name invalid, and the draft save must
                // reject it as well.
                var frm = ShowDesigned("Pay.roll");
                var d = frm.UcCommonTemplateTextDetail1;
                List<string> texts = Ui.Answering(() => { Find<Button>(d, "btnSaveAsDraft").PerformClick(); Pump(); });
                Assert.Contains(texts, t => t.Contains("contains invalid characters"));
                Assert.Empty(Directory.GetFiles(Path.Combine(_dir, "Common"), "*", SearchOption.AllDirectories));
                Assert.True(d.Visible);
                Ui.Answering(() => frm.Close(), DialogResult.No);
                frm.Dispose();
            });
        }

        /// <summary>
        /// A fixed width file whose records follow one another on one line: the slice the user
        /// gives may end at the line's last character.
        /// </summary>
        [Fact]
        public void RecordsCutByCharacterCountMayEndAtTheLastCharacter()
        {
            // This is one record of 92 characters. WriteAllText adds no line break, so the record
            // ends at the file's last character.
            string line = Fixed(Row("R1", "1500", "PETER CHAN"));
            string sample = Path.Combine(_dir, "oneline.txt");
            File.WriteAllText(sample, line);
            Ui.Run(() =>
            {
                var frm = new frmCommonTemplateText(NullLoggerFactory.Instance) { ClientSize = new Size(1240, 860) };
                frm.Show();
                Pump();
                var d = frm.UcCommonTemplateTextDetail1;
                Ui.Answering(() => Design(frm, "Payments", sample, true));
                List<string> texts = Ui.Answering(() =>
                {
                    // The Delimited option with a start of 1 and a length equal to the whole line
                    // asks for a slice that ends exactly at the last character.
                    Set<RadioButton>(d, "rdoDelimited", c => c.Checked = true);
                    Set<NumberBox>(d, "txtStartingChar", c => c.Number = "1");
                    Set<NumberBox>(d, "txtLenOfChar", c => c.Number = line.Length.ToString());
                    Find<Button>(d, "btnRetrieve").PerformClick();
                    Pump();
                    // The cut marks are typed straight into the text box here, without the
                    // validation that Set raises.
                    Find<TextBox>(d, "txtSampleRowData").Text = Fixed(Row("R1", "1500", "PETER CHAN"), ";");
                    Find<Button>(d, "btnSeparate").PerformClick();
                    Pump();
                });
                Assert.Empty(texts);
                // No message may appear, and Separate must give all five source fields.
                Assert.Equal(Fields.Length, Find<DataGridView>(d, "dgvSource").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                Ui.Answering(() => frm.Close(), DialogResult.No);
                frm.Dispose();
            });
        }

        /// <summary>
        /// MA2030: a fixed width report and its definition are converted into the intermediary
        /// file, which the text template editor then opens as its sample.
        /// </summary>
        [Fact]
        public void UnstructuredReportOpensTheEditorOnItsIntermediaryFile()
        {
            string report = Path.Combine(_dir, "report.txt");
            // The report has a title, an account line, a blank line, two detail records and a
            // total. Each record is 34 characters, with the amount at the right end.
            File.WriteAllLines(report, new[] { "ACME BANK STATEMENT", "ACCOUNT 123-456", "", "001 JOHN SMITH            1,234.50", "002 MARY JONES              100.00", "TOTAL 2" });
            // File type "F" is given for the fixed-width report.
            var definition = new Converter(NullLoggerFactory.Instance) { SourceFile = report, SourceFileType = "F", DefinitionDesc = "Statement" };
            // ID1 is tied to the header line containing "ACCOUNT", and ID2 is the type D
            // identifier with the ### string.
            definition.IdentifierCollection.Add(new Identifier { IDNo = "ID1", IDString = "ACCOUNT", IDType = "H" });
            definition.IdentifierCollection.Add(new Identifier { IDNo = "ID2", IDString = "###", IDType = "D" });
            // Each column is given as identifier, name, zero-based start, length, type and format.
            // Account takes 8..14 of "ACCOUNT 123-456", giving 123-456. Name takes 4..23, giving
            // JOHN SMITH after Trim. Amount takes 24..33, giving "  1,234.50", read as a number
            // with '.' as its decimal separator.
            foreach (var c in new[] { Tuple.Create("ID1", "Account", 8, 7, "T", "Trim"), Tuple.Create("ID2", "No", 0, 3, "T", "Trim"), Tuple.Create("ID2", "Name", 4, 20, "T", "Trim"), Tuple.Create("ID2", "Amount", 24, 10, "N", ".") })
                definition.ColumnCollection.Add(new Column { IDNo = c.Item1, ColName = c.Item2, ColNo = "1", ColDataType = c.Item5, DataFormat = c.Item6, MultiLineEnd = "", Repeat = "0", ColLineNo = "0", Start = c.Item3.ToString(), ColLength = c.Item4.ToString(), DelimColNo = "0", Delimiter = "", TextQualifier = "" });
            string mdt = Path.Combine(_dir, "report.mdt");
            definition.SaveToFile(mdt);
            string intermediary = Path.Combine(_dir, "Intermediary", "MDTOutput.txt");
            // Results are captured in these locals inside the run and asserted after it ends.
            string source = null, sampleRow = null;
            bool editorShown = false, formHidden = false;

            Ui.Run(() =>
            {
                var main = new Form { IsMdiContainer = true, ClientSize = new Size(1300, 900) };
                main.Show();
                var editor = new frmCommonTemplateText(NullLoggerFactory.Instance);
                // The editor form is passed to MA2030, which is expected to show it after Proceed
                // while MA2030 itself hides.
                var ma2030 = new frmCommonTemplateUnstructuredText(NullLoggerFactory.Instance, editor) { MdiParent = main };
                ma2030.Show();
                Pump();
                DropFile(Find<TextBox>(ma2030, "textSourceFile"), report);
                DropFile(Find<TextBox>(ma2030, "textDefinitionFile"), mdt);
                Assert.Empty(Ui.Answering(() => { Find<Button>(ma2030, "btnProceed").PerformClick(); Pump(); }));
                formHidden = !ma2030.Visible;
                editorShown = editor.Visible && editor.UcCommonTemplateTextDetail1.Visible;
                var d = editor.UcCommonTemplateTextDetail1;
                source = Find<TextBox>(d, "txtSourceFileName").Text;
                // Sample row 2 of the intermediary file is the JOHN SMITH record, with the account
                // from the header line in front of it.
                Set<NumberBox>(d, "txtSampleRow", c => c.Number = "2");
                Assert.Empty(Ui.Answering(() => { Find<Button>(d, "btnRetrieve").PerformClick(); Pump(); }));
                sampleRow = Find<TextBox>(d, "txtSampleRowData").Text;
                Ui.Answering(() => editor.Close(), DialogResult.No);
                editor.Dispose();
                main.Dispose();
            });

            Assert.True(formHidden);
            Assert.True(editorShown);
            Assert.Equal(intermediary, source);
            // Every value is quoted and separated by ';', and the amount has lost its thousands
            // comma: 1,234.50 becomes 1234.50.
            Assert.Equal("\"123-456\";\"001\";\"JOHN SMITH\";\"1234.50\"", sampleRow);
        }

        /// <summary>Bank fields with choices, for which Separate adds translation rows.</summary>
        private static readonly Dictionary<string, string> Choices = new Dictionary<string, string> { ["Settlement Currency"] = "HKD,USD", ["Funds Transfer Type"] = "RTGS,CHATS" };

        /// <summary>
        /// Tab indices used here are 2 for the translator and editable grids, 4 for calculated
        /// fields and 5 for string manipulation.
        /// </summary>
        private static DataGridView Grid(Control detail, int tab, string name)
        {
            Find<TabControl>(detail, "tabDetail").SelectedIndex = tab;
            Pump();
            return Find<DataGridView>(detail, name);
        }

        /// <summary>Types a value into each named cell of a row, then leaves the row.</summary>
        private static void TypeRow(DataGridView grid, int row, params string[] cellsAndValues)
        {
            // The arguments are column-name and value pairs, stepped two at a time. For example,
            // ("A", "x", "B", "y") types x into A and then y into B. An odd count would index past
            // the end.
            for (int i = 0; i < cellsAndValues.Length; i += 2)
                Ui.Type(grid, grid.Columns[cellsAndValues[i]].Index, row, cellsAndValues[i + 1]);
            // Clicking the row's first named cell again ends the edit of the last typed cell.
            Ui.Click(grid, grid.Columns[cellsAndValues[0]].Index, row);
        }

        /// <summary>
        /// Picks the Bank Value of a translation row; a mapped bank field (one of the sample's)
        /// also gets a Source Value, which an unmapped one may not have.
        /// </summary>
        private static void Translate(DataGridView grid, int row, string sourceValue, string bankValue)
        {
            // A null source value marks a bank field with no sample column, such as Funds Transfer
            // Type.
            if (sourceValue != null)
                TypeRow(grid, row, "CustomerValueDataGridViewTextBoxColumn", sourceValue, "dgvTranslatorCellCboDefaultValues", bankValue);
            else
                TypeRow(grid, row, "dgvTranslatorCellCboDefaultValues", bankValue);
        }

        /// <summary>MA2000 shown with a template designed from the delimited sample on the master with choices.</summary>
        private frmCommonTemplateText DesignWithChoices(string name)
        {
            // A second master, "FTI Choices", is written next to "FTI Master", with defaults from
            // Choices.
            WriteMaster("FTI Choices", Choices);
            return ShowDesigned(name, "FTI Choices");
        }

        /// <summary>MA2000 shown with a template designed from the delimited sample, separated and mapped by name.</summary>
        private frmCommonTemplateText ShowDesigned(string name, string master = "FTI Master")
        {
            var frm = new frmCommonTemplateText(NullLoggerFactory.Instance) { ClientSize = new Size(1240, 860) };
            frm.Show();
            Pump();
            DesignAndMap(frm, name, master);
            return frm;
        }

        /// <summary>New, then a template designed from the delimited sample, separated and mapped by name, with no message.</summary>
        private void DesignAndMap(frmCommonTemplateText frm, string name, string master = "FTI Master")
        {
            Assert.Empty(Ui.Answering(() =>
            {
                // WriteSample rewrites payments.csv on each call, so a second design reads the
                // same file again.
                Design(frm, name, WriteSample(false), false, master);
                Find<Button>(frm.UcCommonTemplateTextDetail1, "btnSeparate").PerformClick();
                Pump();
                MapByName(frm.UcCommonTemplateTextDetail1);
            }));
        }

        private static List<string> Save(Control detail)
        {
            // Returns the message texts raised by Save, so tests can assert the single "saved"
            // one.
            return Ui.Answering(() => { Find<Button>(detail, "btnSave").PerformClick(); Pump(); });
        }

        /// <summary>
        /// Separate adds a translation row for each bank field with choices, and nothing else; the
        /// Bank Values are picked through the grid's combo, saved and shown again on reopening.
        /// </summary>
        [Fact]
        public void TranslationBankValuesAreTypedThroughTheGridAndSaved()
        {
            Ui.Run(() =>
            {
                var frm = DesignWithChoices("Payments");
                var d = frm.UcCommonTemplateTextDetail1;
                DataGridView grid = Grid(d, 2, "dgvTranslator");
                // There are exactly two translation rows, one for each field in Choices and in
                // that order. Settlement Currency is mapped from the sample, while Funds Transfer
                // Type is not.
                Assert.Equal(new[] { "Settlement Currency", "Funds Transfer Type" }, Column(grid, "dgvTranslatorSettingsCellCmbBankField"));
                // The source value "HK" is translated to the bank value HKD. The unmapped row gets
                // only its bank value.
                Translate(grid, 0, "HK", "HKD");
                Translate(grid, 1, null, "RTGS");
                Assert.Contains("saved", Assert.Single(Save(d)));
                frm.UcCommonTemplateTextView1.dgvView.CurrentCell = frm.UcCommonTemplateTextView1.dgvView[0, 0];
                Assert.Empty(Ui.Answering(() => { frm.UcCommonTemplateTextView1.btnEdit.PerformClick(); Pump(); }));
                // After reopening, the translation tab shows the bank values that were picked
                // before saving.
                Assert.Equal(new[] { "HKD", "RTGS" }, Column(Grid(d, 2, "dgvTranslator"), "dgvTranslatorCellCboDefaultValues"));
                Ui.Answering(() => frm.Close(), DialogResult.No);
                frm.Dispose();
            });
        }

        /// <summary>Deleting the last translation row, the current one, leaves the other as it was.</summary>
        [Fact]
        public void LastTranslationRowIsDeleted()
        {
            Ui.Run(() =>
            {
                var frm = DesignWithChoices("Payments");
                var d = frm.UcCommonTemplateTextDetail1;
                DataGridView grid = Grid(d, 2, "dgvTranslator");
                // Clicking row 1 first makes it the current row.
                Ui.Click(grid, grid.Columns["CustomerValueDataGridViewTextBoxColumn"].Index, 1);
                // A click on column 0 of the current last row raises one message, answered Yes,
                // and only Settlement Currency remains.
                Assert.Single(Ui.Answering(() => { Ui.Click(grid, 0, 1); Pump(); }, DialogResult.Yes));
                Assert.Equal(new[] { "Settlement Currency" }, Column(grid, "dgvTranslatorSettingsCellCmbBankField"));
                Translate(grid, 0, "HK", "HKD");
                Assert.Contains("saved", Assert.Single(Save(d)));
                Ui.Answering(() => frm.Close(), DialogResult.No);
                frm.Dispose();
            });
        }

        /// <summary>
        /// A row is added to the Editable, Calculation (A + B) and String Manipulation grids by
        /// clicking the new row and typing into the row that gives, which adds no other row, and
        /// the template is saved with the three settings.
        /// </summary>
        [Fact]
        public void SettingsGridsTakeRowsTypedIntoTheirNewRow()
        {
            Ui.Run(() =>
            {
                var frm = ShowDesigned("Payments");
                var d = frm.UcCommonTemplateTextDetail1;
                // Each entry gives the tab index, the grid name, and the column-name and value
                // pairs typed into its new row.
                var grids = new[]
                {
                    Tuple.Create(2, "dgvEditable", new[] { "dgvTranslatorEditableSettingCellBankField", "Beneficiary" }),
                    Tuple.Create(4, "dgvCalculated", new[] { "dgvCalculatedFieldsCellCmbBankField", "Settlement Amount", "dgvCalculatedFieldsOperand1", "Settlement Amount", "dgvCalculatedFieldsCellOperator1", "+", "dgvCalculatedFieldsOperand2", "Transaction Reference", "dgvCalculatedFieldsCellOperator2", "None" }),
                    Tuple.Create(5, "dgvStringManipulation", new[] { "dgvStringManipulationCellCmbBankField", "Beneficiary", "dgvStringManipulationCellStringFunction", "LEFT", "numberOfCharactersDataGridViewTextBoxColumn", "5" }),
                };
                foreach (var g in grids)
                {
                    DataGridView grid = Grid(d, g.Item1, g.Item2);
                    // ClickNewRow gives the row index to type into, and typing must raise no
                    // message.
                    Assert.Empty(Ui.Answering(() => TypeRow(grid, Ui.ClickNewRow(grid), g.Item3)));
                    // The grid must now hold exactly one row, with the first column holding its
                    // value, so no extra row was added.
                    Assert.Equal(new[] { g.Item3[1] }, Column(grid, g.Item3[0]));
                }
                Assert.Contains("saved", Assert.Single(Save(d)));
                frm.UcCommonTemplateTextView1.dgvView.CurrentCell = frm.UcCommonTemplateTextView1.dgvView[0, 0];
                Assert.Empty(Ui.Answering(() => { frm.UcCommonTemplateTextView1.btnEdit.PerformClick(); Pump(); }));
                foreach (var g in grids)
                    Assert.Equal(new[] { g.Item3.Last() }, Column(Grid(d, g.Item1, g.Item2), g.Item3[g.Item3.Length - 2]));
                Ui.Answering(() => frm.Close(), DialogResult.No);
                frm.Dispose();
            });
        }

        /// <summary>
        /// After a template with translation rows, New again takes a sample file dropped on its
        /// box (as Browse gives it) and designs and saves a second template.
        /// </summary>
        [Fact]
        public void SecondNewTakesItsSampleAndIsSaved()
        {
            Ui.Run(() =>
            {
                var frm = DesignWithChoices("Payments");
                var d = frm.UcCommonTemplateTextDetail1;
                DataGridView grid = Grid(d, 2, "dgvTranslator");
                Translate(grid, 0, "HK", "HKD");
                Translate(grid, 1, null, "RTGS");
                Assert.Contains("saved", Assert.Single(Save(d)));
                // The same form designs a second template. Design starts with New again, so the
                // Rent template does not inherit the first template's settings.
                DesignAndMap(frm, "Rent");
                // The source box must show the dropped csv path for the new design.
                Assert.Equal(Path.Combine(_dir, "payments.csv"), Find<TextBox>(d, "txtSourceFileName").Text);
                Assert.Contains("saved", Assert.Single(Save(d)));
                Assert.True(File.Exists(Path.Combine(_dir, "Common", "Rent.mct")));
                Ui.Answering(() => frm.Close(), DialogResult.No);
                frm.Dispose();
            });
        }
    }
}
