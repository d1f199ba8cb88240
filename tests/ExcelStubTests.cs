/*
 * Reads worksheets built in memory with NPOI and written to a temporary .xlsx. One test checks how
 * header, text, number, date, blank and skipped rows come back from a sheet found by a padded
 * lower-case name. It also checks that a missing sheet gives null and that the sheet list empties
 * while the file is held open. The other test reads cells that start in column C, with the third
 * argument set.
 */
using System;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using Xunit;

namespace Magic.Tests
{
    public class ExcelStubTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so a new GUID each time keeps the two tests
        /// off one file.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "magic-excel-" + Guid.NewGuid().ToString("N") + ".xlsx");

        public void Dispose()
        {
            // File.Delete does not throw for an absent file, so a test that fails before writing
            // still disposes.
            File.Delete(_file);
        }

        [Fact]
        public void ASheetIsReadWithItsEmptyCellsNumbersAndDates()
        {
            IWorkbook book = new XSSFWorkbook();
            // A first sheet with data of its own, so Payments must be found by name and not by
            // position.
            book.CreateSheet("Summary").CreateRow(0).CreateCell(0).SetCellValue("not this one");
            ISheet sheet = book.CreateSheet("Payments");
            IRow header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("Name");
            header.CreateCell(1).SetCellValue("Amount");
            header.CreateCell(2).SetCellValue("Value date");
            IRow first = sheet.CreateRow(1);
            first.CreateCell(0).SetCellValue("Alice");
            first.CreateCell(1).SetCellValue(12.5);
            ICell date = first.CreateCell(2);
            // The text expected below is month first, "03/07/2024", although the cell's format is
            // day first.
            date.SetCellValue(new DateTime(2024, 3, 7));
            ICellStyle dateStyle = book.CreateCellStyle();
            dateStyle.DataFormat = book.CreateDataFormat().GetFormat("dd/mm/yyyy");
            date.CellStyle = dateStyle;
            // Row 3 leaves its amount empty; row 4 is skipped altogether.
            IRow second = sheet.CreateRow(2);
            second.CreateCell(0).SetCellValue("Bob");
            second.CreateCell(2).SetCellValue("n/a");
            // Sheet row 4 holds only the number 3 in column B; row 3 is never created.
            sheet.CreateRow(4).CreateCell(1).SetCellValue(3);
            using (var stream = File.Create(_file))
            {
                book.Write(stream);
            }

            DataTable table = ExcelReaderInterop.ExcelOpenSpreadsheets(_file, " payments ");

            // Three columns, as in the widest row; five rows, one for each sheet row 0 to 4,
            // including the uncreated one.
            Assert.Equal(3, table.Columns.Count);
            Assert.Equal(5, table.Rows.Count);
            Assert.Equal(new object[] { "Name", "Amount", "Value date" }, table.Rows[0].ItemArray);
            // Numbers come back as text: 12.5 as "12.5", and 3 below as "3".
            Assert.Equal(new object[] { "Alice", "12.5", "03/07/2024" }, table.Rows[1].ItemArray);
            Assert.Equal(new object[] { "Bob", DBNull.Value, "n/a" }, table.Rows[2].ItemArray);
            Assert.All(table.Rows[3].ItemArray, value => Assert.Equal(DBNull.Value, value));
            Assert.Equal("3", table.Rows[4][1]);
            // An absent sheet gives null, not an empty table.
            Assert.Null(ExcelReaderInterop.ExcelOpenSpreadsheets(_file, "Missing"));

            // A workbook that another program holds open lists no sheets.
            Assert.Equal(2, ExcelHelperModule.GetWorksheetNames(_file).Rows.Count);
            // This handle lets others only read; the listing is expected to come back empty rather
            // than throw.
            using (File.Open(_file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.Equal(0, ExcelHelperModule.GetWorksheetNames(_file).Rows.Count);
            }
        }

        [Fact]
        public void ACommonTemplateSheetRightOfColumnAKeepsAllItsColumns()
        {
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Payments");
            for (int r = 1; r <= 2; r++)
            {
                IRow row = sheet.CreateRow(r);
                row.CreateCell(2).SetCellValue("Name" + r);
                row.CreateCell(3).SetCellValue("Account" + r);
                row.CreateCell(4).SetCellValue("Currency" + r);
            }
            using (var stream = File.Create(_file))
            {
                book.Write(stream);
            }

            // With the third argument true, cells in C to E give five columns, A and B left
            // DBNull, and Rows[2] is sheet row 2, so the uncreated row 0 still takes a table row.
            DataTable table = ExcelReaderInterop.ExcelOpenSpreadsheets(_file, "Payments", true);

            Assert.Equal(5, table.Columns.Count);
            Assert.Equal(new object[] { DBNull.Value, DBNull.Value, "Name2", "Account2", "Currency2" }, table.Rows[2].ItemArray);
        }
    }
}
