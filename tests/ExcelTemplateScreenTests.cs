/*
 * Drives the Excel common template screen as a shown form and reaches its private controls by
 * reflection to imitate a user. Set raises validation as leaving a control would, Drop raises
 * DragDrop at the centre of a grid row, and Ui types, clicks and answers message boxes. The
 * constructor builds a temporary folder tree and points the settings and the master template
 * module's statics at it, and Dispose puts the statics back. Each test writes a master template
 * and a source workbook, then runs Retrieve and Design in that order before it saves, reopens or
 * previews.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NPOI.XSSF.UserModel;
using SYRETEC;
using SYRETEC.Forms.Main;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate;
using Xunit;

namespace Magic.Tests
{
    /// <summary>
    /// Drives the Excel common template screen (MA2010) through its own form and controls: a
    /// template designed from a sample workbook, saved, listed, filtered, opened again and
    /// previewed; and a save refused for an unmapped mandatory bank field.
    /// </summary>
    public class ExcelTemplateScreenTests : IDisposable
    {
        /// <summary>
        /// One folder tree per test instance under the temporary path, removed in Dispose.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "xt" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// In this order the bank fields give WriteSource its columns, Row its values and Design
        /// the rows it drags.
        /// </summary>
        private static readonly string[] Fields = SYRETEC.ZALVALIX.MAGIC.FileFormat.FundsTransferInstructionFormat.EditableFields;

        public ExcelTemplateScreenTests()
        {
            // Creating each Draft folder also creates its parent, so Common Text exists although
            // it is not listed.
            foreach (string d in new[] { "Master", "Master/Draft", "Common Excel", "Common Excel/Draft", "Common Text/Draft", "Sqlite" })
                Directory.CreateDirectory(Path.Combine(_dir, d));
            // Every folder the program is given, drafts included, is pointed inside _dir through
            // these in-memory AppConfigurations keys.
            HelperModule.Initialize(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["AppConfigurations:MasterTemplateViewFolder"] = Path.Combine(_dir, "Master"),
                ["AppConfigurations:MasterTemplateViewDraftFolder"] = Path.Combine(_dir, "Master", "Draft"),
                ["AppConfigurations:CommonTemplateExcelFolder"] = Path.Combine(_dir, "Common Excel"),
                ["AppConfigurations:CommonTemplateExcelDraftFolder"] = Path.Combine(_dir, "Common Excel", "Draft"),
                ["AppConfigurations:CommonTemplateTextFolder"] = Path.Combine(_dir, "Common Text"),
                ["AppConfigurations:CommonTemplateTextDraftFolder"] = Path.Combine(_dir, "Common Text", "Draft"),
                ["AppConfigurations:Sqlite"] = Path.Combine(_dir, "Sqlite"),
            }).Build());
            SetFolders();
        }

        /// <summary>
        /// Apart from the constructor, so that the modules' static fields are first read after the
        /// settings are in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetFolders()
        {
            // The models read the folder from the settings; the screens' module keeps its own copy.
            MasterTemplateSharedFunction._masterTemplateViewFolder = null;
            // Both fields are set to null so that the models take the folder and the extension
            // again from the settings just given.
            MasterTemplateSharedFunction._masterTemplateFileExtension = null;
            // Kept so that Dispose can restore the module's folders for whatever runs next in the
            // process.
            _oldFolders = new[] { MasterTemplateModule.MasterTemplateViewFolder, MasterTemplateModule.MasterTemplateViewDraftFolder };
            // The module's copies end in a directory separator, unlike the settings' values.
            MasterTemplateModule.MasterTemplateViewFolder = Path.Combine(_dir, "Master") + Path.DirectorySeparatorChar;
            MasterTemplateModule.MasterTemplateViewDraftFolder = Path.Combine(_dir, "Master", "Draft") + Path.DirectorySeparatorChar;
            // A static user name on the login form class, which these tests never show.
            frmLogin.GsUserName = "tester";
        }

        /// <summary>
        /// Filled by SetFolders; Dispose reads both entries.
        /// </summary>
        private string[] _oldFolders;

        public void Dispose()
        {
            MasterTemplateModule.MasterTemplateViewFolder = _oldFolders[0];
            MasterTemplateModule.MasterTemplateViewDraftFolder = _oldFolders[1];
            // An IOException, such as one from a file still held open, leaves the folder behind
            // instead of failing a test whose assertions have passed.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        /// <summary>A master template for FTI ACMS with the given mandatory fields, made with the program's classes.</summary>
        private void WriteMaster(string name, IDictionary<string, string> defaults, params string[] mandatory)
        {
            var master = new MasterTemplateNonFixed
            {
                TemplateName = name,
                OutputFormat = "FTI ACMS",
                CustomerOutputExtension = "csv",
                EnclosureCharacter = "",
                TemplateStatus = true,
            };
            // One detail for each editable field and for Consolidate Field, each Text of length
            // 200; a field has a default only if defaults holds it, so Choices gives "HKD,USD" to
            // Settlement Currency and nothing to most fields.
            foreach (string field in Fields.Concat(new[] { "Consolidate Field" }))
                master.MasterTemplateNonFixedDetailCollection.Add(new MasterTemplateNonFixedDetail
                {
                    FieldName = field, DataType = "Text", DataLength = 200, Detail = "Yes", DefaultValue = defaults != null && defaults.TryGetValue(field, out string d) ? d : "",
                    Mandatory = mandatory.Contains(field),
                });
            // Written as name.mmt in the Master folder, where cboOutputTemplate in Retrieve later
            // finds MT_FTI.
            master.SaveToFile2(Path.Combine(_dir, "Master", name + ".mmt"));
        }

        /// <summary>A source row in the order of Fields, paid a week ahead on a weekday.</summary>
        private static string[] Row(string reference, string amount, string beneficiary)
        {
            // Starting a week out, a Saturday moves on two days and a Sunday one day, to Monday;
            // if today plus 7 is a Saturday, the date is today plus 9. The dd/MM/yyyy text matches
            // the DDMMYYYY and "/" choices in Retrieve.
            DateTime date = DateTime.Today.AddDays(7);
            while (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday) date = date.AddDays(1);
            var values = new Dictionary<string, string>
            {
                ["Value Date"] = date.ToString("dd/MM/yyyy"), ["Transaction Reference"] = reference, ["Settlement Currency"] = "HKD",
                ["Settlement Amount"] = amount, ["Beneficiary"] = beneficiary, ["Beneficiary Account"] = "123456",
                ["Beneficiary Bank Name"] = "HSBC", ["Settlement Account"] = "9988776655", ["Funds Transfer Type"] = "RTGS",
            };
            // Fields without a value become empty strings, so every row has exactly Fields.Length
            // entries.
            return Fields.Select(f => values.TryGetValue(f, out string v) ? v : "").ToArray();
        }

        /// <summary>A workbook with a title row and the given rows, one column per field.</summary>
        private string WriteSource(params string[][] rows)
        {
            // Always the same path, so each call replaces the previous source workbook.
            string source = Path.Combine(_dir, "payments.xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Payments");
            var title = sheet.CreateRow(0);
            // Sheet row index 0 is Excel row 1, the header row Retrieve names; data starts at
            // Excel row 2, its sample and transaction start row.
            for (int c = 0; c < Fields.Length; c++) title.CreateCell(c).SetCellValue(Fields[c]);
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r + 1);
                // Every value, amounts and dates included, is written as a text cell.
                for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            using (var fs = File.Create(source)) book.Write(fs);
            return source;
        }

        private static T Get<T>(object owner, string name)
        {
            // GetField gives null for an unknown name, so a renamed control fails here with a
            // NullReferenceException; only instance fields, public or not, are searched.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Sets a control of the editor and leaves it, so its binding writes the value to the template.</summary>
        private static void Set<T>(object owner, string name, Action<T> set) where T : Control
        {
            T c = Get<T>(owner, name);
            set(c);
            // Validating and then Validated, the order Windows Forms raises them when focus
            // leaves; any Cancel a handler sets is ignored.
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new System.ComponentModel.CancelEventArgs() });
            typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>Raises a control's DragDrop as a drop of data at the centre of a grid row (or of the control).</summary>
        private static void Drop(Control target, IDataObject data, int row = -1)
        {
            var grid = target as DataGridView;
            // For a grid, the rectangle is the one of column 0 in the given row, and
            // GetCellDisplayRectangle gives an empty one for a row that is not on screen; for any
            // other control the whole client area is used.
            System.Drawing.Rectangle r = grid != null ? grid.GetCellDisplayRectangle(0, row, false) : target.ClientRectangle;
            // DragEventArgs carries screen coordinates, so the centre point is converted from the
            // control's client coordinates.
            var p = target.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(target, new object[] { new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Move) });
        }

        /// <summary>
        /// Presses New on MA2010, picks the Setup tab (New leaves the last tab shown) and fills it as
        /// a user would: master template,
        /// name, the sample file dropped on its box, worksheet, columns A to endColumn, rows and
        /// number and date settings; then Retrieve.
        /// </summary>
        private static ucCommonTemplateExcelDetail Retrieve(frmCommonTemplateExcel frm, string master, string name, string source, string endColumn)
        {
            frm.UcCommonTemplateExcelView1.btnNew.PerformClick();
            var d = frm.UcCommonTemplateExcelDetail1;
            Get<TabControl>(d, "tabDetail").SelectedIndex = 0;
            // The combo's value is the master template's name, MT_FTI in these tests.
            Set<ComboBox>(d, "cboOutputTemplate", c => c.SelectedValue = master);
            Set<TextBox>(d, "txtTemplateName", c => c.Text = name);
            Drop(Get<TextBox>(d, "txtSource"), new DataObject(DataFormats.FileDrop, new[] { source }));
            // Proves that the drop, and not typed text, filled the box.
            Assert.Equal(source, Get<TextBox>(d, "txtSource").Text);
            Set<ComboBox>(d, "cboWorksheet", c => c.SelectedValue = "Payments");
            Set<TextBox>(d, "txtStartCol", c => c.Text = "A");
            Set<TextBox>(d, "txtEndCol", c => c.Text = endColumn);
            Set<CheckBox>(d, "chkHeaderAsFieldName", c => c.Checked = true);
            // Headers at row 1, sample and first transaction at row 2, as WriteSource lays them
            // out.
            Set<NumberBox>(d, "txtHeaderAtRow", c => c.Number = "1");
            Set<NumberBox>(d, "txtSampleRowNo", c => c.Number = "2");
            Set<NumberBox>(d, "txtTransactionStartRow", c => c.Number = "2");
            Set<ComboBox>(d, "cboDecimalSep", c => c.SelectedItem = ".");
            Set<ComboBox>(d, "cboThousandSep", c => c.SelectedItem = ",");
            Set<ComboBox>(d, "cboDateType", c => c.SelectedItem = "DDMMYYYY");
            Set<ComboBox>(d, "cboDateSep", c => c.SelectedItem = "/");
            // Answering runs the click and returns the texts of the messages shown during it; an
            // empty list means Retrieve raised none.
            Assert.Empty(Ui.Answering(() => Get<Button>(d, "btnRetrieve").PerformClick()));
            // Map tab, then DoEvents so its grids are laid out before Drop measures their rows.
            Get<TabControl>(d, "tabDetail").SelectedIndex = 1;
            Application.DoEvents();
            return d;
        }

        /// <summary>
        /// Retrieve with every field's column, then each source field but those in skip dragged
        /// onto the bank field of the same name on the Map tab.
        /// </summary>
        private static frmCommonTemplateExcel Design(frmCommonTemplateExcel frm, string master, string name, string source, params string[] skip)
        {
            // The end column is one letter counted from A, so ten fields would give 'A' + 9 = "J";
            // this holds only while Fields has at most 26 entries.
            var d = Retrieve(frm, master, name, source, ((char)('A' + Fields.Length - 1)).ToString());
            var bank = Get<DataGridView>(d, "dgvBank");
            var sourceGrid = Get<DataGridView>(d, "dgvSource");
            // With the header as field names, the source grid must list one row per field, in the
            // order of the header row.
            Assert.Equal(Fields, sourceGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["dgvSourceSourceFieldNameText"].FormattedValue.ToString()));
            for (int i = 0; i < Fields.Length; i++)
            {
                if (skip.Contains(Fields[i])) continue;
                // The dragged text names the source grid row by its index and is dropped at the
                // centre of the bank row of the same name.
                Drop(bank, new DataObject(DataFormats.StringFormat, "SourceFields;" + i), BankRow(bank, Fields[i]).Index);
            }
            return frm;
        }

        /// <summary>MA2010 shown on its own, tall enough for every bank field row of the Map tab to be on screen.</summary>
        private static frmCommonTemplateExcel Open()
        {
            // Shown so that its controls are created and laid out, which display rectangles and
            // clicks need.
            var frm = new frmCommonTemplateExcel { ClientSize = new System.Drawing.Size(1080, 1000) };
            frm.Show();
            return frm;
        }

        /// <summary>The Map tab row of a bank field, shown as "[M/O][kind]name".</summary>
        private static DataGridViewRow BankRow(DataGridView bank, string field)
        {
            // Single fails if no row, or more than one, ends with the field name after a closing
            // bracket.
            return bank.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].FormattedValue.ToString().EndsWith("]" + field));
        }

        private static string[] Column(DataGridView grid, string column)
        {
            // The grid's empty new row is left out, so the array holds only real rows.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[column].FormattedValue.ToString()).ToArray();
        }

        [Fact]
        public void TemplateDesignedFromWorkbookIsSavedListedReopenedAndPreviewed()
        {
            // Two mandatory fields, both mapped here because Design skips nothing.
            WriteMaster("MT_FTI", null, "Transaction Reference", "Settlement Amount");
            string source = WriteSource(Row("R1", "1500", "PETER CHAN"), Row("R2", "20.5", "MARY WONG"));
            Ui.Run(() =>
            {
                var frm = Design(Open(), "MT_FTI", "Payroll", source);
                var d = frm.UcCommonTemplateExcelDetail1;
                // A successful save shows one message and writes the template as its name plus
                // .mct.
                Assert.Single(Ui.Answering(() => Get<Button>(d, "btnSave").PerformClick()));
                Assert.True(File.Exists(Path.Combine(_dir, "Common Excel", "Payroll.mct")));

                var view = frm.UcCommonTemplateExcelView1;
                Assert.True(view.Visible);
                Assert.Equal(new[] { "Payroll" }, Column(view.dgvView, "dgvViewCommonTemplateText"));
                Assert.Equal(new[] { "MT_FTI" }, Column(view.dgvView, "dgvViewOutputTemplateText"));
                // "Pay" keeps Payroll and "Rent" leaves nothing; the empty filter after them
                // brings the row back so it can be picked below.
                view.txtFilter.Text = "Pay";
                view.btnFilter.PerformClick();
                Assert.Equal(1, view.dgvView.Rows.Count);
                view.txtFilter.Text = "Rent";
                view.btnFilter.PerformClick();
                Assert.Equal(0, view.dgvView.Rows.Count);
                view.txtFilter.Text = "";
                view.btnFilter.PerformClick();

                view.dgvView.CurrentCell = view.dgvView[0, 0];
                view.btnEdit.PerformClick();
                Assert.True(d.Visible);
                Assert.Equal("Payroll", Get<TextBox>(d, "txtTemplateName").Text);
                var bank = Get<DataGridView>(d, "dgvBank");
                // Mappings come back on reopening: every bank field shows the source field of the
                // same name.
                foreach (string field in Fields)
                    Assert.Equal(field, BankRow(bank, field).Cells["dgvBankMappedFieldsText"].FormattedValue);

                Assert.Empty(Ui.Answering(() => Get<Button>(d, "btnPreview").PerformClick()));
                // The preview opens as a separate form, found by name among the open forms; from
                // design, its Convert button is hidden.
                var preview = (frmPreview)Application.OpenForms["frmPreview"];
                Assert.False(preview.UcCommonTemplatePreview1.btnConvert.Visible);
                var grid = preview.UcCommonTemplatePreview1.dgvPreview;
                // Preview columns are named after bank fields and list the source rows in their
                // order.
                Assert.Equal(new[] { "R1", "R2" }, Column(grid, "Transaction Reference"));
                Assert.Equal(new[] { "PETER CHAN", "MARY WONG" }, Column(grid, "Beneficiary"));
                preview.Close();
                // Any question raised on closing is answered No.
                Ui.Answering(frm.Close, DialogResult.No);
                frm.Dispose();
            });
        }

        /// <summary>
        /// A header row that holds one caption three times: Retrieve numbers the repeats.
        /// </summary>
        [Fact]
        public void RepeatedHeaderCaptionsAreNumbered()
        {
            WriteMaster("MT_FTI", null);
            string source = WriteSource(Row("R1", "1500", "PETER CHAN"));
            XSSFWorkbook book;
            using (var fs = File.OpenRead(source)) book = new XSSFWorkbook(fs);
            // The first three header cells become "Ref", which is why this Retrieve stops at
            // column C.
            for (int c = 0; c < 3; c++) book.GetSheet("Payments").GetRow(0).GetCell(c).SetCellValue("Ref");
            using (var fs = File.Create(source)) book.Write(fs);
            Ui.Run(() =>
            {
                var frm = Open();
                var d = Retrieve(frm, "MT_FTI", "Refs", source, "C");
                // The first caption stays as it is; the second and third get 1 and 2.
                Assert.Equal(new[] { "Ref", "Ref1", "Ref2" }, Get<DataGridView>(d, "dgvSource").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["dgvSourceSourceFieldNameText"].FormattedValue.ToString()));
                Ui.Answering(frm.Close, DialogResult.No);
                frm.Dispose();
            });
        }

        [Fact]
        public void UnmappedMandatoryFieldIsRefusedWithTheModelsMessage()
        {
            WriteMaster("MT_FTI", null, "Transaction Reference", "Settlement Amount");
            string source = WriteSource(Row("R1", "1500", "PETER CHAN"));
            Ui.Run(() =>
            {
                // Settlement Amount is left unmapped; Transaction Reference, the other mandatory
                // field, is mapped.
                var frm = Design(Open(), "MT_FTI", "Payroll", source, "Settlement Amount");
                var texts = Ui.Answering(() => Get<Button>(frm.UcCommonTemplateExcelDetail1, "btnSave").PerformClick());
                Assert.Contains(texts, t => t.Contains("Bank field Settlement Amount is mandatory and must be mapped."));
                // Only mandatory fields left unmapped are reported.
                Assert.DoesNotContain(texts, t => t.Contains("Bank field Transaction Reference"));
                // A refused save writes no file and stays on the detail control.
                Assert.False(File.Exists(Path.Combine(_dir, "Common Excel", "Payroll.mct")));
                Assert.True(frm.UcCommonTemplateExcelDetail1.Visible);
                Ui.Answering(frm.Close, DialogResult.No);
                frm.Dispose();
            });
        }

        /// <summary>Bank fields with choices, for which Retrieve adds translation rows.</summary>
        private static readonly Dictionary<string, string> Choices = new Dictionary<string, string> { ["Settlement Currency"] = "HKD,USD", ["Funds Transfer Type"] = "RTGS,CHATS" };

        private static DataGridView Grid(ucCommonTemplateExcelDetail d, int tab, string name)
        {
            // Selecting the tab and pumping messages lets its grid be created and laid out before
            // it is read or clicked.
            Get<TabControl>(d, "tabDetail").SelectedIndex = tab;
            Application.DoEvents();
            return Get<DataGridView>(d, name);
        }

        private static int Col(DataGridView grid, string name)
        {
            return grid.Columns[name].Index;
        }

        /// <summary>Types a value into each named cell of a row, then leaves the row.</summary>
        private static void TypeRow(DataGridView grid, int row, params string[] cellsAndValues)
        {
            // Arguments alternate column name and value; an odd count indexes past the end.
            for (int i = 0; i < cellsAndValues.Length; i += 2)
                Ui.Type(grid, Col(grid, cellsAndValues[i]), row, cellsAndValues[i + 1]);
            // Clicking the first named cell again moves out of the last edited cell, so its value
            // is committed.
            Ui.Click(grid, Col(grid, cellsAndValues[0]), row);
        }

        private static void Translate(DataGridView grid, int row, string sourceValue, string bankValue)
        {
            TypeRow(grid, row, "dgvTranslatorCustomerValueText", sourceValue, "dgvTranslatorCellBankValueEditCbo", bankValue);
        }

        private static List<string> Save(ucCommonTemplateExcelDetail d)
        {
            // Returns the texts of the messages the save showed; each successful save in these
            // tests shows one, containing "saved".
            return Ui.Answering(() => Get<Button>(d, "btnSave").PerformClick());
        }

        private static void Reopen(frmCommonTemplateExcel frm, int row)
        {
            // Picks the row in the view, then Edit loads that template into the detail control.
            frm.UcCommonTemplateExcelView1.dgvView.CurrentCell = frm.UcCommonTemplateExcelView1.dgvView[0, row];
            frm.UcCommonTemplateExcelView1.btnEdit.PerformClick();
        }

        /// <summary>
        /// Retrieve adds a translation row for each bank field with choices, and nothing else; the
        /// Bank Values are typed through the grid's combo, saved and shown again on reopening.
        /// </summary>
        [Fact]
        public void TranslationBankValuesAreTypedThroughTheGridAndSaved()
        {
            WriteMaster("MT_FTI", Choices);
            string source = WriteSource(Row("R1", "1500", "PETER CHAN"));
            Ui.Run(() =>
            {
                var frm = Design(Open(), "MT_FTI", "Payroll", source);
                var d = frm.UcCommonTemplateExcelDetail1;
                var grid = Grid(d, 2, "dgvTranslator");
                // Tab 2 holds the translator; only the two fields with defaults in Choices get
                // rows: 0 for Settlement Currency, 1 for Funds Transfer Type.
                Assert.Equal(new[] { "Settlement Currency", "Funds Transfer Type" }, Column(grid, "dgvTranslatorBankFieldNameCombo"));
                Translate(grid, 0, "HK", "HKD");
                Translate(grid, 1, "R", "RTGS");
                Assert.Contains("saved", Assert.Single(Save(d)));
                Reopen(frm, 0);
                grid = Grid(d, 2, "dgvTranslator");
                // The bank values typed through the combo come back after reopening.
                Assert.Equal(new[] { "HKD", "RTGS" }, Column(grid, "dgvTranslatorCellBankValueEditCbo"));
                Ui.Answering(frm.Close, DialogResult.No);
                frm.Dispose();
            });
        }

        /// <summary>
        /// Deleting the last translation row, the current one, leaves the other as it was; a
        /// translation typed into the new row then adds that one row.
        /// </summary>
        [Fact]
        public void LastTranslationRowIsDeletedAndAnotherTypedIntoTheNewRow()
        {
            WriteMaster("MT_FTI", Choices);
            string source = WriteSource(Row("R1", "1500", "PETER CHAN"));
            Ui.Run(() =>
            {
                var frm = Design(Open(), "MT_FTI", "Payroll", source);
                var d = frm.UcCommonTemplateExcelDetail1;
                var grid = Grid(d, 2, "dgvTranslator");
                // Clicking the customer value cell makes row 1 the current row first.
                Ui.Click(grid, Col(grid, "dgvTranslatorCustomerValueText"), 1);
                // Clicking column 0 of that row raises one question; the Yes answer deletes the
                // row and leaves Settlement Currency.
                Assert.Single(Ui.Answering(() => Ui.Click(grid, 0, 1), DialogResult.Yes));
                Assert.Equal(new[] { "Settlement Currency" }, Column(grid, "dgvTranslatorBankFieldNameCombo"));
                Translate(grid, 0, "HK", "HKD");
                // ClickNewRow returns the index of the row the click gives, which is then typed
                // into, bank field first.
                int row = Ui.ClickNewRow(grid);
                TypeRow(grid, row, "dgvTranslatorBankFieldNameCombo", "Funds Transfer Type", "dgvTranslatorCustomerValueText", "R", "dgvTranslatorCellBankValueEditCbo", "RTGS");
                // Exactly one row, the typed one, was added after the remaining row.
                Assert.Equal(new[] { "Settlement Currency", "Funds Transfer Type" }, Column(grid, "dgvTranslatorBankFieldNameCombo"));
                Assert.Contains("saved", Assert.Single(Save(d)));
                Reopen(frm, 0);
                Assert.Equal(new[] { "HKD", "RTGS" }, Column(Grid(d, 2, "dgvTranslator"), "dgvTranslatorCellBankValueEditCbo"));
                Ui.Answering(frm.Close, DialogResult.No);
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
            WriteMaster("MT_FTI", null);
            string source = WriteSource(Row("R1", "1500", "PETER CHAN"));
            Ui.Run(() =>
            {
                var frm = Design(Open(), "MT_FTI", "Payroll", source);
                var d = frm.UcCommonTemplateExcelDetail1;
                // Each entry gives a tab, a grid and the column-value pairs to type; the first
                // pair is the bank field and the last is the setting checked after reopening.
                var grids = new[]
                {
                    Tuple.Create(2, "dgvEditable", new[] { "dgvEditableBankFieldNameCombo", "Beneficiary" }),
                    Tuple.Create(4, "dgvCalc", new[] { "dgvCalcBankFieldNameCombo", "Settlement Amount", "dgvCalcOperand1Combo", "Settlement Amount", "dgvCalOperator1Combo", "+", "dgvCalcOperand2Combo", "Transaction Reference", "dgvCalcOperator2Combo", "None" }),
                    Tuple.Create(5, "dgvStrManip", new[] { "dgvStrManipBankFieldNameCombo", "Beneficiary", "dgvStrManipFunctionNameCombo", "LEFT", "dgvStrManipNoOfCharactersText", "5" }),
                };
                foreach (var g in grids)
                {
                    var grid = Grid(d, g.Item1, g.Item2);
                    // Typing a complete row raises no message.
                    Assert.Empty(Ui.Answering(() => TypeRow(grid, Ui.ClickNewRow(grid), g.Item3)));
                    // One row, holding the typed bank field, and no other.
                    Assert.Equal(new[] { g.Item3[1] }, Column(grid, g.Item3[0]));
                }
                Assert.Contains("saved", Assert.Single(Save(d)));
                Reopen(frm, 0);
                foreach (var g in grids)
                    Assert.Equal(new[] { g.Item3.Last() }, Column(Grid(d, g.Item1, g.Item2), g.Item3[g.Item3.Length - 2]));
                Ui.Answering(frm.Close, DialogResult.No);
                frm.Dispose();
            });
        }

        /// <summary>
        /// After a template with translation rows, New in the same screen designs and saves a
        /// second template.
        /// </summary>
        [Fact]
        public void SecondNewDesignsAnotherTemplate()
        {
            WriteMaster("MT_FTI", Choices);
            string source = WriteSource(Row("R1", "1500", "PETER CHAN"));
            Ui.Run(() =>
            {
                var frm = Open();
                // Both designs run in one form, each starting with New inside Design.
                foreach (string name in new[] { "Payroll", "Rent" })
                {
                    var d = Design(frm, "MT_FTI", name, source).UcCommonTemplateExcelDetail1;
                    var grid = Grid(d, 2, "dgvTranslator");
                    Translate(grid, 0, "HK", "HKD");
                    Translate(grid, 1, "R", "RTGS");
                    Assert.Contains("saved", Assert.Single(Save(d)));
                }
                // Sorted, so the check does not rest on the view's order.
                Assert.Equal(new[] { "Payroll", "Rent" }, Column(frm.UcCommonTemplateExcelView1.dgvView, "dgvViewCommonTemplateText").OrderBy(n => n));
                Ui.Answering(frm.Close, DialogResult.No);
                frm.Dispose();
            });
        }

        /// <summary>
        /// MA2010 opened through the main menu while MA2000 is open takes its Setup tab: the
        /// dropped sample shows, Retrieve reads it and the template is saved.
        /// </summary>
        [Fact]
        public void OpenedFromTheMainMenuAfterAnotherScreenTakesItsSetup()
        {
            WriteMaster("MT_FTI", null);
            string source = WriteSource(Row("R1", "1500", "PETER CHAN"));
            Ui.Run(() =>
            {
                // The forms come from the container as singletons, with the null logger factory;
                // disposing the provider at the end of the using disposes the forms it made, so
                // the Excel form is not disposed by hand here.
                using (var services = new ServiceCollection().AddSingleton<ILoggerFactory>(NullLoggerFactory.Instance)
                    .AddSingleton<frmMain>().AddSingleton<frmCommonTemplateText>().AddSingleton<frmCommonTemplateExcel>().BuildServiceProvider())
                {
                    var main = services.GetRequiredService<frmMain>();
                    main.Show();
                    // The menu that holds both screens, found by its caption with the access-key
                    // ampersand.
                    var menu = main.mnuMain.Items.Cast<ToolStripMenuItem>().Single(m => m.Text == "&Common Template").DropDownItems.Cast<ToolStripItem>();
                    // MA2000 opens first without messages, so MA2010 is opened while another
                    // screen is open.
                    Assert.Empty(Ui.Answering(menu.Single(i => i.Text == "Text (MA2000)").PerformClick));
                    menu.Single(i => i.Text == "Excel (MA2010)").PerformClick();
                    // The Excel screen is the active MDI child after its menu click.
                    var frm = (frmCommonTemplateExcel)main.ActiveMdiChild;
                    Design(frm, "MT_FTI", "Payroll", source);
                    Assert.Contains("saved", Assert.Single(Save(frm.UcCommonTemplateExcelDetail1)));
                    Assert.True(File.Exists(Path.Combine(_dir, "Common Excel", "Payroll.mct")));
                    // Any question raised when the main form closes is answered No.
                    Ui.Answering(main.Close, DialogResult.No);
                }
            });
        }
    }
}
