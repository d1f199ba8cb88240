// Stand-in for Microsoft Excel's interop assembly (Microsoft.Office.Interop.Excel): a rectangle of
// cells whose values are read through NPOI as Excel gives them. Written from its callers in
// ExcelReaderInterop.
using System;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A rectangle of cells, 1-based and inclusive. Rows and Columns give the same rectangle seen
    /// as rows or as columns, so that Count counts those.
    /// </summary>
    public class Range
    {
        internal enum Kind { Cells, Rows, Columns }

        private readonly ISheet _sheet;
        private readonly int _firstRow, _firstCol, _lastRow, _lastCol;
        private readonly Kind _kind;

        internal Range(ISheet sheet, int firstRow, int firstCol, int lastRow, int lastCol, Kind kind)
        {
            _sheet = sheet;
            _firstRow = firstRow;
            _firstCol = firstCol;
            _lastRow = lastRow;
            _lastCol = lastCol;
            _kind = kind;
        }

        public Range Rows
        {
            get { return new Range(_sheet, _firstRow, _firstCol, _lastRow, _lastCol, Kind.Rows); }
        }

        public Range Columns
        {
            get { return new Range(_sheet, _firstRow, _firstCol, _lastRow, _lastCol, Kind.Columns); }
        }

        /// <summary>
        /// Rows seen as rows count rows, seen as columns count columns, else cells.
        /// </summary>
        public int Count
        {
            get
            {
                int rows = _lastRow - _firstRow + 1;
                int columns = _lastCol - _firstCol + 1;
                switch (_kind)
                {
                    case Kind.Rows:
                        return rows;
                    case Kind.Columns:
                        return columns;
                    default:
                        return rows * columns;
                }
            }
        }

        /// <summary>
        /// The number of the first row.
        /// </summary>
        public int Row
        {
            get { return _firstRow; }
        }

        /// <summary>
        /// The number of the first column.
        /// </summary>
        public int Column
        {
            get { return _firstCol; }
        }

        /// <summary>
        /// The values of the range: one cell gives its value alone; more give a 1-based
        /// object[rows, columns]. Empty cells are null, numbers double, date-formatted numbers
        /// DateTime, text string and logical values bool.
        /// </summary>
        public object get_Value(XlRangeValueDataType RangeValueDataType = XlRangeValueDataType.xlRangeValueDefault)
        {
            if (_firstRow == _lastRow && _firstCol == _lastCol)
                return CellValue(_firstRow, _firstCol);

            var values = (object[,])Array.CreateInstance(typeof(object),
                new[] { _lastRow - _firstRow + 1, _lastCol - _firstCol + 1 }, new[] { 1, 1 });
            for (int r = _firstRow; r <= _lastRow; r++)
            {
                for (int c = _firstCol; c <= _lastCol; c++)
                {
                    values[r - _firstRow + 1, c - _firstCol + 1] = CellValue(r, c);
                }
            }
            return values;
        }

        private object CellValue(int row, int column)
        {
            IRow sheetRow = _sheet.GetRow(row - 1);
            ICell cell = sheetRow == null ? null : sheetRow.GetCell(column - 1);
            if (cell == null)
                return null;
            return CellValue(cell, cell.CellType);
        }

        private static object CellValue(ICell cell, CellType type)
        {
            switch (type)
            {
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                        return cell.DateCellValue;
                    return cell.NumericCellValue;
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Formula:
                    // A formula gives the value it last computed.
                    return CellValue(cell, cell.CachedFormulaResultType);
                case CellType.Error:
                    return FormulaError.ForInt(cell.ErrorCellValue).String;
                default:
                    return null;
            }
        }
    }
}
