// Stand-in for Microsoft Excel's interop assembly (Microsoft.Office.Interop.Excel): an open
// workbook and its worksheets, read through NPOI. Written from its callers in ExcelReaderInterop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A workbook opened by Workbooks.Open. It is only read, so closing never writes the file.
    /// </summary>
    public class Workbook : ComObject
    {
        static Workbook()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ComObjectFactory.CreateInner);
        }

        private IWorkbook _book;
        private readonly Workbooks _owner;
        private readonly Sheets _sheets;

        internal Workbook(IWorkbook book, Workbooks owner)
        {
            _book = book;
            _owner = owner;
            var sheets = new List<Worksheet>();
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                sheets.Add(new Worksheet(book.GetSheetAt(i)));
            }
            _sheets = new Sheets(sheets);
        }

        public Sheets Sheets
        {
            get { return _sheets; }
        }

        /// <summary>
        /// Closes the workbook. Nothing is ever changed through this stand-in, so there is nothing
        /// to save whatever SaveChanges says.
        /// </summary>
        public void Close(bool SaveChanges = false, string Filename = null, object RouteWorkbook = null)
        {
            if (_book != null)
            {
                _book.Close();
                _book = null;
                _owner.Remove(this);
            }
        }
    }

    /// <summary>
    /// The worksheets of a workbook, in tab order; the index is 1-based as in Excel.
    /// </summary>
    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> _sheets;

        internal Sheets(List<Worksheet> sheets)
        {
            _sheets = sheets;
        }

        public int Count
        {
            get { return _sheets.Count; }
        }

        public object this[int Index]
        {
            get { return _sheets[Index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return _sheets.GetEnumerator();
        }
    }

    /// <summary>
    /// One worksheet: its name, its used range and ranges by address.
    /// </summary>
    public class Worksheet
    {
        private readonly ISheet _sheet;

        internal Worksheet(ISheet sheet)
        {
            _sheet = sheet;
        }

        public string Name
        {
            get { return _sheet.SheetName; }
        }

        /// <summary>
        /// The smallest rectangle holding every cell the sheet stores, as Excel counts formatted
        /// blank cells too; an empty sheet gives A1.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                int firstRow = int.MaxValue, firstCol = int.MaxValue, lastRow = -1, lastCol = -1;
                IEnumerator rows = _sheet.GetRowEnumerator();
                while (rows.MoveNext())
                {
                    var row = (IRow)rows.Current;
                    if (row.FirstCellNum < 0 || row.LastCellNum <= 0)
                        continue;
                    firstRow = Math.Min(firstRow, row.RowNum);
                    lastRow = Math.Max(lastRow, row.RowNum);
                    firstCol = Math.Min(firstCol, row.FirstCellNum);
                    // LastCellNum is one past the last cell.
                    lastCol = Math.Max(lastCol, row.LastCellNum - 1);
                }
                if (lastRow < 0)
                    return new Range(_sheet, 1, 1, 1, 1, Range.Kind.Cells);
                return new Range(_sheet, firstRow + 1, firstCol + 1, lastRow + 1, lastCol + 1, Range.Kind.Cells);
            }
        }

        /// <summary>
        /// The rectangle spanned by two A1-style addresses (e.g. "A1" and "C12"), or by one address
        /// that may itself be an area ("A1:C12").
        /// </summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            var refs = new List<NPOI.SS.Util.CellReference>();
            foreach (string part in (Cell1 + (Cell2 == null ? "" : ":" + Cell2)).Split(':'))
            {
                refs.Add(new NPOI.SS.Util.CellReference(part.Trim()));
            }
            int firstRow = int.MaxValue, firstCol = int.MaxValue, lastRow = -1, lastCol = -1;
            foreach (var cellRef in refs)
            {
                firstRow = Math.Min(firstRow, cellRef.Row);
                lastRow = Math.Max(lastRow, cellRef.Row);
                firstCol = Math.Min(firstCol, cellRef.Col);
                lastCol = Math.Max(lastCol, cellRef.Col);
            }
            return new Range(_sheet, firstRow + 1, firstCol + 1, lastRow + 1, lastCol + 1, Range.Kind.Cells);
        }
    }
}
