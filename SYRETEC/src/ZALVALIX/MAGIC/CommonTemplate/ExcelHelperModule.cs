/*
 * Converts between spreadsheet column letters and 1-based column numbers for one- and two-letter
 * columns, and lists the worksheet names of an Excel file as a single-column DataTable. The
 * worksheet lookup delegates the open-file check, the format check and the name reading to
 * ExcelReaderInterop.
 */
using System;
using System.Data;
using System.IO;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    public class ExcelHelperModule
    {
        /// <summary>
        /// Letters are upper-cased and offset by 64, so 'A' gives 1. "C" gives 67 - 64 = 3, and
        /// "AB" gives 1 * 26 + 2 = 28.
        /// </summary>
        public static int GetColumnIndex(string columnLetter)
        {
            try
            {
                switch (columnLetter.Length)
                {
                        case 1:
                            return ((int)(columnLetter.ToUpper()[0])) - 64;
                        case 2:
                            int count = ((int)(columnLetter.ToUpper()[0])) - 64;
                            int count2 = ((int)(columnLetter.ToUpper()[1])) - 64;
                            return ((count * 26) + count2);
                }

                // Inputs of length zero or three or more give -1. A null input throws inside the
                // try, which logs the error, shows it and also returns -1.
                return -1;
            }
            catch (Exception ex)
            {
                ZALVALIXExceptionManager.LogAndShowError("Error getting Column Index : ", ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Reverses GetColumnIndex: 28 gives 28 / 26 = 1 ('A') with remainder 2 ('B'), which is
        /// "AB". Values up to 26 map straight to one letter.
        /// </summary>
        public static string GetColumnString(int iColumnIndex)
        {
            string retVal = string.Empty;
            if (iColumnIndex <= 26)
            {
                retVal = ((char)(iColumnIndex + 64)).ToString();
            }
            else
            {
                string strCol1, strCol2;
                int iCol1 = iColumnIndex / 26;
                // When the remainder is zero, the last letter is Z and the first letter drops by
                // one. For 52, iCol1 becomes 1 ('A') and iCol2 0 becomes 'Z', giving "AZ".
                if ((iColumnIndex % 26) == 0)
                    iCol1 -= 1;
                strCol1 = ((char)(iCol1 + 64)).ToString();

                int iCol2 = iColumnIndex % 26;
                if (iCol2 == 0)
                    strCol2 = ((char)(iCol2 + 64 + 26)).ToString();
                else
                    strCol2 = ((char)(iCol2 + 64)).ToString();

                retVal = strCol1 + strCol2;
            }
            return retVal;
        }

        public static DataTable GetWorksheetNames(string excelFile)
        {
            DataTable dtWorks = new DataTable();
            dtWorks.Columns.Add("WorksheetName");

            // A missing file throws MagicException. An open file, an invalid file or a file with
            // no sheets returns the table with its column but no rows.
            if (!File.Exists(excelFile))
                throw new MagicException(string.Format("Excel File '{0}' doesnot exists. Please check the file path.", excelFile));

            // Check if the file is open
            if (ExcelReaderInterop.IsFileOpen(excelFile)) return dtWorks;
            
            // Check if the file is a valid Excel file
            if (!ExcelReaderInterop.IsValidExcelFile(excelFile)) return dtWorks;

            var workSheetNames = ExcelReaderInterop.GetWorksheetNames(excelFile);
            if (workSheetNames == null || workSheetNames.Length == 0) return dtWorks;

            for (int i = 0; i < workSheetNames.Length; i++)
            {
                DataRow dr = dtWorks.NewRow();
                dr["WorksheetName"] = workSheetNames[i];
                dtWorks.Rows.Add(dr);
            }

            return dtWorks;
        }
    }
}
