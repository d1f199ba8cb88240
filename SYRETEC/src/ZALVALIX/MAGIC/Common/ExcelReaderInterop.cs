/*
 * Reads a named worksheet into a DataTable of string columns by driving Excel through COM, and
 * lists or checks workbooks through either NPOI or Excel. ExcelOpenSpreadsheets starts Excel under
 * the en-US culture and passes the workbook to one of two scanners. Each scanner finds the sheet
 * by a trimmed, case-insensitive name, copies the cell values, writes dates as MM/dd/yyyy and
 * drops trailing blank rows. Excel is then closed and the thread culture is restored.
 * GetColumnString gives the template scanner the column letters for its range, and the other
 * helpers test file locks, build OLE DB connection strings and list or validate sheets.
 */
using System;
using System.Linq;
using System.Data;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using NPOI.HSSF.UserModel;
using System.Data.Common;
using System.IO;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using System.Globalization;
using System.Threading;
using System.Web;
using NPOI.Util;
using NPOI.OpenXmlFormats.Dml.Spreadsheet;
using NPOI.OpenXml4Net.OPC;
using DataTable = System.Data.DataTable;

namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    public class ExcelReaderInterop
    {
        /// <summary>
        /// Returns the scanner's table, or null when no sheet name matches. FromCommonTemplate
        /// selects the scanner that HTML-decodes the name and reads from cell A1.
        /// </summary>
        public static DataTable ExcelOpenSpreadsheets(string fileName, string worksheetName, bool FromCommonTemplate = false)
        {
            Microsoft.Office.Interop.Excel.Application xlApp = null;
            Microsoft.Office.Interop.Excel.Workbook xlWorkBook = null;
            // Store the current culture
            CultureInfo originalCulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Set the desired culture that you want to use
            CultureInfo desiredCulture = new CultureInfo("en-US"); // Use the desired culture code here
            // The en-US culture stays in effect for the whole call, including the scanners' date
            // parsing and formatting. The finally block restores the caller's culture even when
            // opening or scanning throws.
            System.Threading.Thread.CurrentThread.CurrentCulture = desiredCulture;

            try
            {
                xlApp = new Microsoft.Office.Interop.Excel.Application();
                xlWorkBook = xlApp.Workbooks.Open(fileName);

                DataTable data;
                if (FromCommonTemplate)
                {
                    data = ExcelScanIntenalForCommonTemplate(xlWorkBook, worksheetName);
                }
                else
                {
                    data = ExcelScanIntenal(xlWorkBook, worksheetName);
                }
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (xlWorkBook != null)
                {
                    // Passing false closes the workbook without saving, so Excel raises no save
                    // prompt before the wrapper is released.
                    xlWorkBook.Close(false, fileName, null);
                    Marshal.ReleaseComObject(xlWorkBook);
                }

                if (xlApp != null)
                {
                    // Quit ends the Excel process's work and ReleaseComObject drops this wrapper.
                    // The scanners obtain worksheet and range wrappers that are not released one
                    // by one, so the forced collection and WaitForPendingFinalizers let the
                    // finalizers of those wrappers run as well.
                    xlApp.Quit();
                    Marshal.ReleaseComObject(xlApp);
                    xlApp = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

                // Reset the original culture
                System.Threading.Thread.CurrentThread.CurrentCulture = originalCulture;
            }
        }

        /// <summary>
        /// Sheets are indexed from 1 in COM, and the first sheet whose name matches wins. The
        /// result is an empty table when the used range yields no values, and null when no sheet
        /// matches.
        /// </summary>
        private static DataTable ExcelScanIntenal(Microsoft.Office.Interop.Excel.Workbook wkBook, string worksheetName)
        {
            Microsoft.Office.Interop.Excel.Worksheet workSheet;
            int worksheetsCount = wkBook.Sheets.Count;
            for (int i = 1; i <= worksheetsCount; i++)
            {
                workSheet = (Microsoft.Office.Interop.Excel.Worksheet)wkBook.Sheets[i];
                if (workSheet.Name.Trim().Equals(worksheetName.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    Microsoft.Office.Interop.Excel.Range excelRange = workSheet.UsedRange;
                    // Excel returns the block of values as an object array indexed from 1 in both
                    // dimensions, so each GetUpperBound equals the row or column count.
                    object[,] xlValues = (object[,])excelRange.get_Value(Microsoft.Office.Interop.Excel.XlRangeValueDataType.xlRangeValueDefault);
                    DataTable dt = new DataTable();
                    if (xlValues != null)
                    {
                        // With 1-based bounds, a used range 3 columns wide yields Column0 to
                        // Column2. The used range may start to the right of A, so Column0 is the
                        // first used column and not necessarily column A.
                        for (int j = 0; j <= (xlValues.GetUpperBound(1)) - 1; j++)
                            dt.Columns.Add("Column" + j.ToString(), typeof(string));
                        for (int j = 0; j <= (xlValues.GetUpperBound(0)) - 1; j++)
                        {
                            DataRow dataRow = dt.NewRow();
                            for (int k = 0; k <= (xlValues.GetUpperBound(1)) - 1; k++)
                            {
                                // The +1 shifts the 0-based loop counters onto the array's 1-based
                                // indexes. Null cells are skipped and stay DBNull in the row.
                                object value = xlValues[j + 1, k + 1];
                                if (value != null)
                                {
                                    if (value.GetType() != typeof(DateTime))
                                        dataRow[k] = value;
                                    else
                                    {
                                        DateTime dateOut = DateTime.Now;
                                        // A date cell is turned into text under the current
                                        // culture and parsed back, then stored as MM/dd/yyyy, so
                                        // any time of day is dropped. If the text fails to parse,
                                        // an empty string is stored.
                                        if (DateTime.TryParse(value.ToString(), out dateOut))
                                        {
                                            dateOut = DateTime.Parse(value.ToString());
                                            dataRow[k] = dateOut.ToString("MM/dd/yyyy");
                                        }
                                        else
                                        {
                                            dataRow[k] = "";
                                        }
                                    }
                                }
                            }
                            dt.Rows.Add(dataRow);
                        }

                        // Remove any rows full of nulls from the end of the import
                        int intRows = dt.Rows.Count - 1;
                        int intColumns = 0;
                        bool hasPassedNull = false;
                        // Walks upward from the last row and removes each row whose columns all
                        // give empty text through HelperModule.IsNothingOrEmptyString (DBNull
                        // gives empty text). It stops at the first row holding any value. Of five
                        // rows where rows 4 and 5 are blank, three remain, and blank rows between
                        // data rows are kept.
                        while (intRows >= 0)
                        {
                            intColumns = 0;
                            for (intColumns = 0; intColumns <= dt.Columns.Count - 1; intColumns++)
                            {
                                if (!HelperModule.IsNothingOrEmptyString(dt.Rows[intRows][intColumns].ToString()))
                                {
                                    hasPassedNull = true;
                                    break;
                                }
                                else
                                {
                                    // Resetting the flag on every empty cell means a row with no
                                    // value at all leaves it false, which marks the row for
                                    // removal.
                                    hasPassedNull = false;
                                }

                            }
                            if (!hasPassedNull)
                            {
                                dt.Rows.RemoveAt(intRows);
                            }
                            else
                            {
                                break;
                            }

                            intRows -= 1;
                        }

                        return dt;
                    }
                    else
                    {
                        return dt;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Works like ExcelScanIntenal, but first HTML-decodes the requested name (for example
        /// "&amp;amp;" becomes "&amp;") and reassigns it before each comparison. It reads the sheet
        /// from cell A1, so column positions match the sheet's letters.
        /// </summary>
        private static DataTable ExcelScanIntenalForCommonTemplate(Microsoft.Office.Interop.Excel.Workbook wkBook, string worksheetName)
        {
            Microsoft.Office.Interop.Excel.Worksheet workSheet;
            int worksheetsCount = wkBook.Sheets.Count;
            for (int i = 1; i <= worksheetsCount; i++)
            {
                workSheet = (Microsoft.Office.Interop.Excel.Worksheet)wkBook.Sheets[i];

                StringWriter writer = new StringWriter();

                HttpUtility.HtmlDecode(worksheetName, writer);

                worksheetName = writer.ToString();

                if (workSheet.Name.Trim().Equals(worksheetName.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    Microsoft.Office.Interop.Excel.Range excelRange = workSheet.UsedRange;
                    if (workSheet.UsedRange.Rows.Count > 1)
                    {
                        // The range is widened to start at A1 and end at the used range's last
                        // column and last row. For a used range starting at C3 that is 4 columns
                        // wide and 5 rows tall, the last column is 4+3-1=6, or "F", and the last
                        // row is 5+3-1=7, giving A1:F7. Leading empty rows and columns then arrive
                        // as blank cells.
                        excelRange = workSheet.get_Range("A1", GetColumnString(workSheet.UsedRange.Rows.Columns.Count + workSheet.UsedRange.Column - 1) + (workSheet.UsedRange.Rows.Count + workSheet.UsedRange.Row - 1));
                    }

                    object[,] xlValues = (object[,])excelRange.get_Value(Microsoft.Office.Interop.Excel.XlRangeValueDataType.xlRangeValueDefault);
                    DataTable dt = new DataTable();
                    if (xlValues != null)
                    {
                        for (int j = 0; j <= (xlValues.GetUpperBound(1)) - 1; j++)
                            dt.Columns.Add("Column" + j.ToString(), typeof(string));
                        for (int j = 0; j <= (xlValues.GetUpperBound(0)) - 1; j++)
                        {
                            DataRow dataRow = dt.NewRow();
                            for (int k = 0; k <= (xlValues.GetUpperBound(1)) - 1; k++)
                            {
                                object value = xlValues[j + 1, k + 1];
                                if (value != null)
                                {
                                    if (value.GetType() != typeof(DateTime))
                                        dataRow[k] = value;
                                    else
                                    {
                                        // Unlike the other scanner, there is no TryParse fallback
                                        // here, so a date text that fails to parse throws out of
                                        // ExcelOpenSpreadsheets.
                                        dataRow[k] = DateTime.Parse(value.ToString()).ToString("MM/dd/yyyy");                                      
                                    }
                                }
                            }
                            dt.Rows.Add(dataRow);
                        }

                        // Remove any rows full of nulls from the end of the import
                        int intRows = dt.Rows.Count - 1;
                        int intColumns = 0;
                        bool hasPassedNull = false;
                        while (intRows >= 0)
                        {
                            // Counts the empty columns in the current row. A row is removed only
                            // when that count reaches Columns.Count, which means every column was
                            // empty.
                            int intColumnCheck = 0;
                            intColumns = 0;
                            for (intColumns = 0; intColumns <= dt.Columns.Count - 1; intColumns++)
                            {
                                if (!HelperModule.IsNothingOrEmptyString(dt.Rows[intRows][intColumns].ToString()))
                                {
                                    hasPassedNull = true;
                                    break;
                                }
                                else
                                {
                                    intColumnCheck++;
                                }
                                                           
                            }
                            if (intColumnCheck == dt.Columns.Count && (!hasPassedNull))
                            {
                                dt.Rows.RemoveAt(intRows);
                            }
                            else
                            {
                                break;
                            }

                            intRows -= 1;
                        }

                        return dt;
                    }
                    else
                    {
                        return dt;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Maps a 1-based column number to Excel letters. Numbers up to 26 give one letter (1 is A,
        /// 26 is Z). Larger numbers give two letters: 28 gives 28/26=1, "A", and 28%26=2, "B", for
        /// "AB". For 52 the remainder is 0, so the first value drops to 1, "A", and the second
        /// becomes 0+64+26, "Z", for "AZ". Only two letters are ever built, so names match Excel
        /// only up to 702, "ZZ".
        /// </summary>
        public static string GetColumnString(int iColumnIndex)
        {
            string strResult = string.Empty;
            string strTemp01 = string.Empty;
            string strTemp02 = string.Empty;
            int iTemp01 = 0;
            int iTemp02 = 0;

            if (iColumnIndex <= 26)
            {
                strResult = ((char)(iColumnIndex + 64)).ToString();
            }
            else if (iColumnIndex > 26)
            {
                iTemp01 = iColumnIndex / 26;

                if ((iColumnIndex % 26) == 0)
                {
                    iTemp01 = iTemp01 - 1;
                }

                strTemp01 = ((char)(iTemp01 + 64)).ToString();

                iTemp02 = iColumnIndex % 26;

                if (iTemp02 == 0)
                {
                    strTemp02 = ((char)(iTemp02 + 64 + 26)).ToString();
                }
                else
                {
                    strTemp02 = ((char)(iTemp02 + 64)).ToString();
                }

                strResult = strTemp01 + strTemp02;
            }
            else
            {
                strResult = "";
            }
            return strResult;
        }
        /// <summary>
        /// Returns false when the file can be opened for read and write, and true when another
        /// process holds it open.
        /// </summary>
        public static bool IsFileOpen(string FileName)
        {
            FileStream fs = null;

            try
            {
                // Opening for read and write fails with an IOException when another process holds
                // the file. FileNotFoundException also derives from IOException, so a missing file
                // also returns true. Exceptions of other types, such as
                // UnauthorizedAccessException, are not caught.
                fs = File.Open(FileName, FileMode.Open, FileAccess.ReadWrite);
                return false;

            }
            catch (IOException)
            {
                return true;
            }

            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Any value other than "2007" selects the Jet 4.0 provider for the Excel 8.0 format. In
        /// both strings HDR=No reads the first row as data rather than as headers. In the Jet
        /// string, IMEX=1 reads columns of mixed type as text.
        /// </summary>
        public static string GetConnectionString(string excelFile, string ExcelVersion)
        {
            string sjetConnectionString = string.Empty;

            switch (ExcelVersion)
            {
                case "2007":
                    sjetConnectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended properties=\"Excel 12.0 Xml;HDR=No\"", excelFile);
                    break;
                default:
                    sjetConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=\"Excel 8.0;HDR=No;IMEX=1\";", excelFile);
                    break;
            }

            return sjetConnectionString;
        }

        public static bool IsValidExcelFile(string filePath)
        {
            try
            {
                // Try to open the file as an Excel workbook
                using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    NPOI.SS.UserModel.IWorkbook workbook;
                    // The parser is chosen by file extension alone. Any exception while opening or
                    // parsing, including a corrupt file whose extension is correct, makes the
                    // method return false. It returns true only when the workbook has at least one
                    // sheet.
                    if (Path.GetExtension(filePath).Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
                    {
                        workbook = new XSSFWorkbook(file);
                    }
                    else if (Path.GetExtension(filePath).Equals(".xls", StringComparison.OrdinalIgnoreCase))
                    {
                        workbook = new HSSFWorkbook(file);
                    }
                    else
                    {
                        return false; // Unsupported file extension
                    }

                    // Check if the workbook has any worksheets
                    return workbook.NumberOfSheets > 0;
                }
            }
            catch (Exception)
            {
                return false; // File could not be opened or is not a valid Excel file
            }
        }

        public static string[] GetWorksheetNames(string filePath)
        {
            NPOI.SS.UserModel.IWorkbook workbook;

            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // NPOI builds the workbook from the stream here, and the workbook is then read
                // after the using block has closed the file. Any extension other than .xlsx or
                // .xls throws.
                if (Path.GetExtension(filePath).Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    // For .xlsx files (Excel 2007 and later)
                    workbook = new XSSFWorkbook(file);
                }
                else if (Path.GetExtension(filePath).Equals(".xls", StringComparison.OrdinalIgnoreCase))
                {
                    // For .xls files (Excel 97-2003)
                    workbook = new HSSFWorkbook(file);
                }
                else
                {
                    throw new Exception("Unsupported file format");
                }
            }

            int sheetCount = workbook.NumberOfSheets;
            string[] worksheetNames = new string[sheetCount];

            // Names are returned in the workbook's sheet order, indexed from 0.
            for (int i = 0; i < sheetCount; i++)
            {
                worksheetNames[i] = workbook.GetSheetName(i);
            }

            return worksheetNames;
        }

        /// <summary>
        /// Lists sheet names by opening the file in Excel. Every exception is swallowed, so the
        /// result is null when Excel or the workbook fails to open, and may hold null entries if
        /// the loop fails partway.
        /// </summary>
        public static string[] readExcelSheetName(string file)
        {
            string[] worksheetNames = null;
            int i = 0;
            Application excelApp = null;
            Microsoft.Office.Interop.Excel.Workbook workbook = null;

            try
            {
                excelApp = new Application();
                if (excelApp != null)
                {
                    workbook = excelApp.Workbooks.Open(file);

                    // The array is sized from Sheets.Count, and the foreach loop fills it in sheet
                    // order, casting each sheet to Worksheet.
                    worksheetNames = new string[workbook.Sheets.Count];

                    foreach (Microsoft.Office.Interop.Excel.Worksheet worksheet in workbook.Sheets)
                    {
                        worksheetNames[i] = worksheet.Name;
                        i++;
                    }
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // The workbook is closed and Excel is told to quit whether or not reading
                // succeeded.
                if (workbook != null)
                    workbook.Close();
                if (excelApp != null)
                    excelApp.Quit();
            }

            return worksheetNames;
        }
    }
}
