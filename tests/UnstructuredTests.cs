/*
 * Tests the unstructured file converter in two ways. The first calls it directly: a fixed-width
 * report and a definition of its header, detail and trailer records are written, then the
 * converted output or the preview errors are checked. The second drives the definition screens on
 * an STA thread, with timers that fill in and close each modal dialog as it appears. Each test
 * instance works in its own temporary directory. Detail, WriteReport and WriteDefinition must
 * agree on character positions, because the definition's column starts and lengths cut the padded
 * report lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging.Abstractions;
using SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter;
using SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter;
using Xunit;
using Converter = SYRETEC.ZALVALIX.MAGIC.UnstructuredFileConverter.UnstructuredFileConverter;

namespace Magic.Tests
{
    public class UnstructuredTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh directory with a
        /// random name. The constructor creates it and Dispose removes it with everything in it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "magic-unstructured-" + Guid.NewGuid().ToString("N"));

        public UnstructuredTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Builds a detail line whose fields sit at fixed places. For "001", "JOHN SMITH",
        /// "1,234.50" the number takes characters 0–2, a space takes 3, the name is padded to
        /// characters 4–23 and the amount is right-aligned in 24–33. These are the starts and
        /// lengths given in WriteDefinition.
        /// </summary>
        private static string Detail(string no, string name, string amount)
        {
            return no + " " + name.PadRight(20) + amount.PadLeft(10);
        }

        /// <summary>A fixed width report: a title, a header with the account, details, a trailer.</summary>
        private string WriteReport(params string[] details)
        {
            // The blank third line matches no identifier. "ACCOUNT " is 8 characters, so the
            // account column at start 8, length 7 reads "123-456".
            var lines = new List<string> { "ACME BANK STATEMENT", "ACCOUNT 123-456", "" };
            lines.AddRange(details);
            // The trailer counts the details, so "TOTAL 2" gives the Count column (start 6, length
            // 3, trimmed) the value "2".
            lines.Add("TOTAL " + details.Length);
            // Every call writes the same file name, so a later call in the same test replaces the
            // earlier report.
            string path = Path.Combine(_dir, "report.txt");
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Start is 0-based here, while the editor's property box takes it 1-based (see Column).
        /// The other fields get fixed values that every column in these tests shares.
        /// </summary>
        private static void AddColumn(Converter definition, string idNo, string name, int start, int length, string type = "T", string format = "Trim")
        {
            definition.ColumnCollection.Add(new Column { ColName = name, IDNo = idNo, ColNo = "1", ColDataType = type, DataFormat = format, MultiLineEnd = "", Repeat = "0", ColLineNo = "0", Start = start.ToString(), ColLength = length.ToString(), DelimColNo = "0", Delimiter = "", TextQualifier = "" });
        }

        private string WriteDefinition(string source)
        {
            // "F" marks a fixed-width source, as the screens test confirms by choosing "Fixed
            // Width File". H, D and T are the header, detail and trailer identifier types that the
            // editor's combo names Header, Detail and Trailer.
            var definition = new Converter(NullLoggerFactory.Instance) { SourceFile = source, SourceFileType = "F", DefinitionDesc = "Statement" };
            definition.IdentifierCollection.Add(new Identifier { IDNo = "ID1", IDString = "ACCOUNT", IDType = "H" });
            definition.IdentifierCollection.Add(new Identifier { IDNo = "ID2", IDString = "###", IDType = "D" });
            definition.IdentifierCollection.Add(new Identifier { IDNo = "ID3", IDString = "TOTAL", IDType = "T" });
            AddColumn(definition, "ID1", "Account", 8, 7);
            AddColumn(definition, "ID2", "No", 0, 3);
            AddColumn(definition, "ID2", "Name", 4, 20);
            // Amount is numeric. The expected output shows that "1,234.50" is written as
            // "1234.50".
            AddColumn(definition, "ID2", "Amount", 24, 10, "N", ".");
            AddColumn(definition, "ID3", "Count", 6, 3);
            string path = Path.Combine(_dir, "report.mdt");
            definition.SaveToFile(path);
            return path;
        }

        [Fact]
        public void ConverterWritesTheReportAsADelimitedFile()
        {
            string source = WriteReport(Detail("001", "JOHN SMITH", "1,234.50"), Detail("002", "MARY JONES", "100.00"));
            string definition = WriteDefinition(source);
            string output = Path.Combine(_dir, "out.txt");

            // The output is delimited ("D") with ";" between fields. The expected lines show each
            // field wrapped in double quotes, and the header's account and the trailer's count
            // repeated on every detail record.
            Assert.True(new Converter(NullLoggerFactory.Instance).UnstructuredFileconverter("tester", definition, source, output, "D", ";", "{\"}"));

            Assert.Equal(new[]
            {
                "\"Account\";\"No\";\"Name\";\"Amount\";\"Count\"",
                "\"123-456\";\"001\";\"JOHN SMITH\";\"1234.50\";\"2\"",
                "\"123-456\";\"002\";\"MARY JONES\";\"100.00\";\"2\"",
            }, File.ReadAllLines(output));
        }

        [Fact]
        public void ABadAmountIsAnErrorOfItsRecord()
        {
            // Tests that the bad amount "12X.00" on the second detail marks only that record. The
            // preview still returns both rows.
            string source = WriteReport(Detail("001", "JOHN SMITH", "1,234.50"), Detail("002", "PETER PAN", "12X.00"));
            string definition = WriteDefinition(source);
            string errors = "";

            DataTable rows = new Converter(NullLoggerFactory.Instance).Preview(definition, source, ref errors);

            Assert.Equal(2, rows.Rows.Count);
            // The message numbers the detail record (2), not its line in the file, which is 5
            // after the title, account and blank lines.
            Assert.StartsWith("Line 2 Column 'Amount' is not a valid number", errors);
            // Exactly one non-blank line of errors: the good record adds none.
            Assert.Single(errors.Split('\n'), l => l.Trim() != "");
            // Where Preview reports the bad record and goes on, the conversion to a file throws on
            // the same input.
            Assert.Throws<Exception>(() => new Converter(NullLoggerFactory.Instance).UnstructuredFileconverter("tester", definition, source, Path.Combine(_dir, "out.txt"), "D", ";", "{\"}"));
        }

        /// <summary>
        /// A definition whose last column lacks its Text Qualifier, or whose last identifier lacks
        /// its Line Offset, does not load: the preview fails instead of going on with the part read.
        /// </summary>
        [Theory]
        [InlineData("<TextQualifier></TextQualifier>")]
        [InlineData("<LineOffset>0</LineOffset>")]
        public void ADefinitionMissingAnElementDoesNotLoad(string element)
        {
            string source = WriteReport(Detail("001", "JOHN SMITH", "1,234.50"));
            string definition = WriteDefinition(source);
            string text = File.ReadAllText(definition);
            // Only the last occurrence of the element is cut from the saved XML, so the definition
            // breaks at its final column or identifier.
            File.WriteAllText(definition, text.Remove(text.LastIndexOf(element), element.Length));
            string errors = "";

            // Runs on a worker task so the wait below can be bounded: if Preview hung, Wait would
            // return false after 30 seconds and Assert.Throws would fail instead of stalling the
            // run.
            var preview = System.Threading.Tasks.Task.Run(() => new Converter(NullLoggerFactory.Instance).Preview(definition, source, ref errors));

            // Wait wraps the task's exception in an AggregateException, whose inner exception must
            // be the XML error.
            var error = Assert.Throws<AggregateException>(() => preview.Wait(TimeSpan.FromSeconds(30)));
            Assert.IsType<System.Xml.XmlException>(error.InnerException);
        }

        /// <summary>
        /// Yields every descendant depth-first, each parent before its children, so buttons nested
        /// inside panels of a dialog are found too.
        /// </summary>
        private static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                    yield return child;
            }
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all nested children by name. Single throws if no control or more than one
            // control has that name.
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// MA5000 New → MA5001 → MA5003 Close, with no column yet, returns to MA5000; New again →
        /// MA5001 (source and type) → MA5003 (identifiers and columns, Save) → MA5000 shows it →
        /// Edit renames a column → Preview shows the rows and the bad amount in MA5002.
        /// </summary>
        [Fact]
        public void ADefinitionIsMadeSavedEditedAndPreviewedThroughTheScreens()
        {
            // The third detail carries the bad amount, so the preview should count 3 records with
            // 1 error.
            string source = WriteReport(Detail("001", "JOHN SMITH", "1,234.50"), Detail("002", "MARY JONES", "100.00"), Detail("003", "PETER PAN", "12X.00"));
            var seen = new List<string>();
            int editorVisits = 0;
            string total = null, errorCount = null, errorLog = null;
            List<string> headers = null;
            Color badCell = Color.Empty;
            string description = null, definitionPath = null, closedNew = null;

            Ui.Run(() =>
            {
                var ma5001 = new frmMA5001(NullLoggerFactory.Instance);
                var ma5000 = new frmMA5000(ma5001, NullLoggerFactory.Instance);
                var handled = new HashSet<Form>();
                // A form timer ticks on this STA thread's message loop, which keeps running while
                // each modal dialog is open.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    // Unlike Ui.Answering, this does not filter by InvokeRequired, since it looks
                    // only for the screens this test opens.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    // handled.Add returns false for a dialog already seen, so each dialog object
                    // is acted on once even though ticks go on while it stays open.
                    if (dialog == null || !handled.Add(dialog)) return;
                    // Run after the tick, so the timer answers the dialogs that the step opens.
                    dialog.BeginInvoke((Action)(() =>
                    {
                        // MA5001 takes the source, file type and description; Next carries on to
                        // the editor.
                        if (dialog is frmMA5001)
                        {
                            // Finds the source box by name and fills it with the report written
                            // above.
                            Find<TextBox>(dialog, "SourceFileTextBox").Text = source;
                            Find<ComboBox>(dialog, "SourceFileTypeComboBox").Text = "Fixed Width File";
                            Find<TextBox>(dialog, "DefinitionDescriptionTextBox").Text = "Statement";
                            Find<Button>(dialog, "btnNext").PerformClick();
                        }
                        else if (dialog is frmMA5003 && ++editorVisits == 1)
                            Find<Button>(dialog, "btnClose").PerformClick();
                        else if (dialog is frmMA5003 editor && editorVisits == 2)
                        {
                            // Starts are 1-based in the property box: Account at 9 is the 0-based
                            // 8 used in WriteDefinition.
                            Identifier(editor, "ACCOUNT", "Header");
                            Column(editor, "ID1", "Account", 9, 7);
                            Identifier(editor, "###", "Detail");
                            Column(editor, "ID2", "No", 1, 3);
                            Column(editor, "ID2", "Name", 5, 20);
                            Column(editor, "ID2", "Amount", 25, 10, "Numeric");
                            Identifier(editor, "TOTAL", "Trailer");
                            Column(editor, "ID3", "Count", 7, 3);
                            Find<Button>(editor, "btnSave").PerformClick();
                        }
                        else if (dialog is frmMA5003 editAgain)
                        {
                            TreeView tree = Find<TreeView>(editAgain, "TreeView1");
                            // Columns were added Account, No, Name, so node index 2 is Name. The
                            // headers assert expects "Customer" in its place.
                            tree.SelectedNode = tree.Nodes["ColumnsRootNode"].Nodes[2];
                            Find<TextBox>(editAgain, "NameTextBox").Text = "Customer";
                            Find<Button>(editAgain, "btnSave").PerformClick();
                        }
                        else if (dialog is frmMA5002)
                        {
                            DataGridView grid = Find<DataGridView>(dialog, "OutputDataGirdView");
                            headers = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToList();
                            total = Find<TextBox>(dialog, "TotalRecordsTextBox").Text;
                            errorCount = Find<TextBox>(dialog, "ErrorRecordTextBox").Text;
                            errorLog = Find<TextBox>(dialog, "ErrogLogTextBox").Text;
                            // Row 2 is the third record, with the bad amount "12X.00"; its Amount
                            // cell's back colour is kept for the Lime check.
                            badCell = grid.Rows[2].Cells[headers.IndexOf("Amount")].Style.BackColor;
                            dialog.Close();
                        }
                        else
                        {
                            // The save dialog takes the name it proposes; anything else is answered with OK.
                            seen.Add(dialog.Text + ": " + Ui.Texts(dialog));
                            // The Save button may sit inside nested containers, hence All rather
                            // than the dialog's own controls.
                            Button save = All(dialog).OfType<Button>().FirstOrDefault(b => b.Text == "Save");
                            if (dialog.Text == "Save As" && save != null)
                                save.PerformClick();
                            else
                            {
                                dialog.DialogResult = DialogResult.OK;
                                dialog.Close();
                            }
                        }
                    }));
                };
                // The timer must run before the first click, because each PerformClick below
                // blocks in a modal loop until its dialogs close.
                timer.Start();
                ma5000.Show();
                Find<Button>(ma5000, "btnNew").PerformClick();
                // "True|" means MA5000 is still shown after the empty editor was closed, and no
                // definition file was set.
                closedNew = ma5000.Visible + "|" + Find<TextBox>(ma5000, "DefinationFileTextBox").Text;
                // ma5001 is made once and passed to MA5000, so when New shows it again it is a
                // form already in handled. Clearing the set lets it be filled a second time.
                handled.Clear();
                Find<Button>(ma5000, "btnNew").PerformClick();
                // Read after the save: the asserts expect report.mdt beside the report.
                definitionPath = Find<TextBox>(ma5000, "DefinationFileTextBox").Text;
                Find<Button>(ma5000, "btnEdit").PerformClick();
                description = Find<TextBox>(ma5000, "DefinitionDescriptionTextBox").Text;
                Find<Button>(ma5000, "btnPreview").PerformClick();
                timer.Stop();
                ma5000.Dispose();
            });

            Assert.Equal("True|", closedNew);
            // The Save As dialog's proposed name was accepted, and no .new or .edit files are left
            // after saving and editing.
            Assert.Equal(Path.Combine(_dir, "report.mdt"), definitionPath);
            Assert.False(File.Exists(Path.Combine(_dir, "report.mdt.new")));
            Assert.False(File.Exists(definitionPath + ".edit"));
            Assert.Equal("Statement", description);
            Assert.Equal(new[] { "Line", "Account", "No", "Customer", "Amount", "Count" }, headers);
            Assert.Equal("3", total);
            Assert.Equal("1", errorCount);
            Assert.StartsWith("Line 3 Column 'Amount'", errorLog);
            Assert.Equal(Color.Lime, badCell);
            // Only one dialog fell through to the generic branch, and it was Save As; the joined
            // list is the failure message.
            Assert.True(seen.Count == 1 && seen[0].StartsWith("Save As"), string.Join(" | ", seen));
        }

        /// <summary>
        /// A CSV opens in the grid editor, which makes an identifier and a column a field; saved
        /// and previewed, the header line is left out and the quoted comma stays in its field.
        /// </summary>
        [Fact]
        public void ACsvDefinitionIsMadeInTheGridEditor()
        {
            string source = Path.Combine(_dir, "payments.csv");
            // The header line, a quoted name holding a comma, and a second row whose amount "abc"
            // is not a number.
            File.WriteAllLines(source, new[] { "Name,Amount,Date", "\"SMITH, JOHN\",10.50,31/12/2024", "MARY,abc,01/01/2025" });
            var definition = new Converter(NullLoggerFactory.Instance) { SourceFile = source, SourceFileType = "D", Delimiter = "{,}" };
            DialogResult result = DialogResult.None;

            Ui.Run(() =>
            {
                // The editor is given the definition and a path ending in ".new". The preview
                // below reads payments.mdt, the name without that ending.
                var editor = new frmMA5003(NullLoggerFactory.Instance) { unstructuredFileConverter = definition, definationFilePath = Path.Combine(_dir, "payments.mdt.new") };
                // Shown fires before the form is ready for input. BeginInvoke defers the steps
                // until the modal loop of ShowDialog is running.
                editor.Shown += (s, e) => editor.BeginInvoke((Action)(() =>
                {
                    TreeView tree = Find<TreeView>(editor, "TreeView1");
                    // Node index 1 is the second field, Amount, which the error message calls
                    // 'Column2'.
                    tree.SelectedNode = tree.Nodes["ColumnsRootNode"].Nodes[1];
                    Find<ComboBox>(editor, "DataTypeComboBox").Text = "Numeric";
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (ts, te) =>
                    {
                        // Matches only the Save As dialog, and stops the timer once found so Save
                        // is clicked a single time.
                        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.Text == "Save As");
                        if (dialog == null) return;
                        timer.Stop();
                        All(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    };
                    timer.Start();
                    Find<Button>(editor, "btnSave").PerformClick();
                }));
                result = editor.ShowDialog();
            });

            // The editor closes with Yes after a successful save.
            Assert.Equal(DialogResult.Yes, result);
            string errors = "";
            DataTable rows = new Converter(NullLoggerFactory.Instance).Preview(Path.Combine(_dir, "payments.mdt"), source, ref errors);
            // The first item is the line number 1: the header line is left out, and the quoted
            // comma stays in the name.
            Assert.Equal(new object[] { 1, "SMITH, JOHN", "10.50", "31/12/2024" }, rows.Rows[0].ItemArray);
            // The row with "abc" is still returned; its error is reported separately.
            Assert.Equal(2, rows.Rows.Count);
            Assert.StartsWith("Line 2 Column 'Column2' is not a valid number", errors);
        }

        /// <summary>
        /// An empty CSV opens in the grid editor, with no columns.
        /// </summary>
        [Fact]
        public void AnEmptyCsvOpensInTheGridEditor()
        {
            string source = Path.Combine(_dir, "empty.csv");
            File.WriteAllText(source, "");
            var definition = new Converter(NullLoggerFactory.Instance) { SourceFile = source, SourceFileType = "D", Delimiter = "{,}" };
            int columns = -1;

            Ui.Run(() =>
            {
                // Shown without a modal loop and disposed at once; only the grid's column count is
                // read.
                using (var editor = new frmMA5003(NullLoggerFactory.Instance) { unstructuredFileConverter = definition, definationFilePath = Path.Combine(_dir, "empty.mdt.new") })
                {
                    editor.Show();
                    // Reads the grid editor's column count for the empty source; the test expects
                    // 0.
                    columns = Find<DataGridView>(editor, "EditWorkShopGirdView").ColumnCount;
                }
            });

            Assert.Equal(0, columns);
        }

        /// <summary>Adds an identifier the way the text editor does, then types its pattern and picks its type.</summary>
        private static void Identifier(frmMA5003 editor, string pattern, string type)
        {
            // After the new identifier is made, the pattern and type boxes found by name receive
            // the values.
            editor.CreateNewIdentifier("", null);
            Find<TextBox>(editor, "patternTextBox").Text = pattern;
            Find<ComboBox>(editor, "IdentifierTypeComboBox").Text = type;
        }

        /// <summary>Adds a column the way the text editor does, then fills the property box (Start is 1-based there).</summary>
        private static void Column(frmMA5003 editor, string idNo, string name, int start, int length, string type = "Text")
        {
            // The new column is attached to the identifier idNo. The property boxes are then
            // filled, with Start given 1-based.
            editor.CreateNewColumn(idNo, null);
            Find<ComboBox>(editor, "DataTypeComboBox").Text = type;
            Find<TextBox>(editor, "NameTextBox").Text = name;
            Find<TextBox>(editor, "StartTextBox").Text = start.ToString();
            Find<TextBox>(editor, "LengthTextBox").Text = length.ToString();
        }
    }
}
