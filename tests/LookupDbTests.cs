/*
 * Drives the lookup-database import and viewer screens through their private controls, reached by
 * reflection, and checks the resulting tables and the file's encryption. Each test points the
 * Sqlite setting at a temp folder and deletes the file at frmExcel2DB.DatabasePath before and
 * after, clearing connection pools first so no pooled handle keeps it open. Import presses Browse
 * with the source file, fills sheet or delimiter, column range, start row and target table,
 * presses Transfer and returns the strings that call gives back, which the tests match against the
 * screen's messages. Rows picks a table in the viewer and returns the named columns of each grid
 * row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using NPOI.XSSF.UserModel;
using SYRETEC.Forms.ZALVALIX.Magic.UI.Excel2DB;
using SYRETEC.Forms.ZALVALIX.Magic.UI.ViewFromDB;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using Xunit;

namespace Magic.Tests
{
    /// <summary>
    /// The lookup database: MA0040 (frmExcel2DB) imports an .xlsx or a .csv into one of its tables,
    /// frmViewFromDB shows a table's rows. Both screens are driven through their controls.
    /// </summary>
    public class LookupDbTests : IDisposable
    {
        /// <summary>
        /// Static, so every test instance in the class uses the same folder name.
        /// </summary>
        private static readonly string SqliteDir = Path.Combine(Path.GetTempPath(), "magic-lookup-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Per instance: xUnit builds a new instance for each test, so each test gets its own
        /// source folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "magic-lookup-src-" + Guid.NewGuid().ToString("N"));

        public LookupDbTests()
        {
            Directory.CreateDirectory(_dir);
            // Mono's file dialog starts in the desktop folder when the initial one ("C:\\") is
            // missing, and refuses to open anything while that folder does not exist.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", _dir);
            // The setting is replaced for each test, though DatabasePath may already have been
            // fixed from another folder.
            HelperModule.Initialize(new ConfigurationBuilder().AddInMemoryCollection(new[] { new KeyValuePair<string, string>("AppConfigurations:Sqlite", SqliteDir) }).Build());
            // The database path is fixed when frmExcel2DB is first touched, maybe by another test
            // with another folder. A fresh database for each test; pooled connections would keep
            // the old file open.
            Directory.CreateDirectory(Path.GetDirectoryName(frmExcel2DB.DatabasePath));
            SqliteConnection.ClearAllPools();
            // File.Delete does nothing when the file is absent, so the first run needs no check.
            File.Delete(frmExcel2DB.DatabasePath);
        }

        public void Dispose()
        {
            // Pools are cleared before the delete for the same reason as in the constructor.
            SqliteConnection.ClearAllPools();
            File.Delete(frmExcel2DB.DatabasePath);
            Directory.Delete(_dir, true);
            // The Sqlite folder exists only if something created it there, hence the check.
            if (Directory.Exists(SqliteDir))
                Directory.Delete(SqliteDir, true);
        }

        /// <summary>
        /// Reads a private instance field by name, so the name must match the form's field; a wrong
        /// name makes GetField return null and GetValue throw.
        /// </summary>
        private static T Ctl<T>(Form form, string name) where T : Control
        {
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        private string WriteXlsx()
        {
            string path = Path.Combine(_dir, "rates.xlsx");
            var workbook = new XSSFWorkbook();
            var sheet = workbook.CreateSheet("Rates");
            // A header row and two data rows, all text; importing columns B to C from row 2 takes
            // only Name and Rate of the data rows.
            string[][] rows = { new[] { "Code", "Name", "Rate" }, new[] { "USD", "Dollar", "1.1" }, new[] { "EUR", "Euro", "0.9" } };
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                    row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            // The file is created or truncated here and closed when the using block ends.
            using (var file = File.Create(path))
                workbook.Write(file);
            return path;
        }

        /// <summary>Chooses the file through Browse, fills the fields and presses Transfer.</summary>
        private static List<string> Import(frmExcel2DB form, string file, string worksheet, string startCol, string endCol, string startRow, string table, params DialogResult[] answers)
        {
            // Browse must give back no messages at all.
            Assert.Empty(Ui.AnsweringFileDialog(() => Ctl<Button>(form, "btnBrowse").PerformClick(), file));
            // A null worksheet marks a csv source, where the delimiter combo is set instead of a
            // sheet.
            if (worksheet != null)
                Ctl<ComboBox>(form, "WorksheetComboBox").SelectedItem = worksheet;
            else
                Ctl<ComboBox>(form, "cboDelimiter").SelectedItem = ",";
            Ctl<TextBox>(form, "StartColTextBox").Text = startCol;
            Ctl<TextBox>(form, "EndColTextBox").Text = endCol;
            Ctl<TextBox>(form, "TransStartRowTextBox").Text = startRow;
            Ctl<ComboBox>(form, "ToTableComboBox").SelectedItem = table;
            // The answers are passed on for the prompts Transfer may raise; the tests pair them
            // with the messages returned.
            return Ui.AnsweringFileDialog(() => Ctl<Button>(form, "btnTransfer").PerformClick(), null, answers);
        }

        private static string[][] Rows(frmViewFromDB view, string table, string columns)
        {
            // Selecting a table in the combo is what loads its rows into the grid.
            Ctl<ComboBox>(view, "FromTableComboBox").SelectedItem = table;
            var grid = Ctl<DataGridView>(view, "dgvTableData");
            // The count label must agree with the grid's own row count.
            Assert.Equal("Rows: " + grid.Rows.Count, Ctl<Label>(view, "RowCountLabel").Text);
            // Columns are picked by grid column name; "A,C,D" gives three strings per row.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => columns.Split(',').Select(c => r.Cells[c].Value.ToString()).ToArray()).ToArray();
        }

        [Fact]
        public void XlsxAndCsvAreImportedReplacedAfterThePromptAndSeenInTheViewer()
        {
            string xlsx = WriteXlsx();
            string csv = Path.Combine(_dir, "countries.csv");
            File.WriteAllText(csv, "JP,Japan,JAPAN\nKR,Korea,KOREA\n");
            Ui.Run(() =>
            {
                var import = new frmExcel2DB();
                import.Show();
                // Rate sheet columns B to C from row 2 land in Table1's first two columns.
                Assert.Contains("completed successfully", Import(import, xlsx, "Rates", "B", "C", "2", "Table1").Single());
                // The csv has no header, so rows start at 1 and columns A to C take all three
                // fields.
                Assert.Contains("completed successfully", Import(import, csv, null, "A", "C", "1", "CountryCode").Single());

                // This time with CRLF line ends, which leave no '\r' in the last field.
                File.WriteAllText(csv, "TH,Thailand,THAILAND\r\nSG,Singapore,\"SINGAPORE, REPUBLIC OF\"\r\nVN,Viet Nam,VIET NAM\r\n");
                // "No" to the overwrite prompt leaves the table as it was.
                Assert.Contains("has data and it will be overwritten", Import(import, csv, null, "A", "C", "1", "CountryCode", DialogResult.No).Single());
                // Yes answers the overwrite prompt and OK the next message, so two messages come
                // back, the success one second.
                var seen = Import(import, csv, null, "A", "C", "1", "CountryCode", DialogResult.Yes, DialogResult.OK);
                Assert.Equal(2, seen.Count);
                Assert.Contains("completed successfully", seen[1]);

                var view = new frmViewFromDB();
                view.Show();
                // Table1 holds only what was imported: Name and Rate in A and B, C left empty.
                Assert.Equal(new[] { new[] { "Dollar", "1.1", "" }, new[] { "Euro", "0.9", "" } }, Rows(view, "Table1", "A,B,C"));
                // The replaced CountryCode has no JP or KR rows, the quoted field keeps its comma,
                // and C ends without a trailing '\r'.
                Assert.Equal(new[] { new[] { "TH", "THAILAND", "" }, new[] { "SG", "SINGAPORE, REPUBLIC OF", "" }, new[] { "VN", "VIET NAM", "" } }, Rows(view, "CountryCode", "A,C,D"));
                // A table never imported into gives no rows, not an error.
                Assert.Empty(Rows(view, "BOCCode", "A"));

                view.Close();
                Assert.False(view.Visible);
                // Close only hides the viewer; the form stays undisposed.
                Assert.False(view.IsDisposed);
            });
        }

        [Fact]
        public void DatabaseCannotBeOpenedWithoutItsPassword()
        {
            // Creating the import form is enough to create the database file the opens below
            // expect.
            Ui.Run(() => new frmExcel2DB().Dispose());
            SqliteConnection.ClearAllPools();
            // Once with no password and once with a wrong one; both must fail.
            foreach (string connectionString in new[] { "Data Source=" + frmExcel2DB.DatabasePath, "Data Source=" + frmExcel2DB.DatabasePath + ";Password=wrong" })
            {
                using (var connection = new SqliteConnection(connectionString))
                {
                    Assert.Throws<SqliteException>(() =>
                    {
                        // An encrypted file may only reject a wrong key at the first read, so the
                        // query sits inside the throwing block too.
                        connection.Open();
                        using (var command = connection.CreateCommand())
                        {
                            command.CommandText = "SELECT COUNT(*) FROM Table1";
                            command.ExecuteScalar();
                        }
                    });
                }
            }
            // The form's own connection string opens the file, and BOCCode exists but is empty.
            using (var connection = new SqliteConnection(frmExcel2DB.DatabaseConnectionString))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM BOCCode";
                    // COUNT comes back from ExecuteScalar as a long, hence 0L.
                    Assert.Equal(0L, command.ExecuteScalar());
                }
            }
        }

        [Fact]
        public void EndColumnBeforeStartColumnIsRefused()
        {
            string xlsx = WriteXlsx();
            Ui.Run(() =>
            {
                var import = new frmExcel2DB();
                import.Show();
                // End column A before start column C is refused with the message stored for that
                // code.
                string refused = Import(import, xlsx, "Rates", "C", "A", "1", "Table2").Single();
                Assert.Contains(ZALVALIXExceptionManager.GetMessage("E00040060"), refused);
                var view = new frmViewFromDB();
                view.Show();
                // Table2 stays empty, so the refusal comes before anything is written.
                Assert.Empty(Rows(view, "Table2", "A"));
            });
        }

        [Fact]
        public void ViewerSaysWhenTheDatabaseIsMissing()
        {
            Ui.Run(() =>
            {
                var view = new frmViewFromDB();
                // Showing the viewer with no database raises a 'does not exist' message, and so
                // does picking a table.
                Assert.Contains("does not exist", Ui.AnsweringFileDialog(() => view.Show(), null).Single());
                Assert.Contains("does not exist", Ui.AnsweringFileDialog(() => Ctl<ComboBox>(view, "FromTableComboBox").SelectedItem = "Table1", null).Single());
                // The viewer must not create the missing file.
                Assert.False(File.Exists(frmExcel2DB.DatabasePath));
                view.Close();
            });
        }
    }
}
