/*
 * Reports errors in two ways. LogAndShowError shows a modal ErrorWindow and writes the detail text
 * to the log only when EnableExceptionLog is set. HandleException flattens an exception chain into
 * one string and always passes it to ZALVALIXLog.WriteToLog. GetMessage reads localized text from
 * this assembly's resources.
 */
using System;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.Common.MyException
{
    public class ZALVALIXExceptionManager
    {
        /// <summary>
        /// This is static and starts false, so LogAndShowError only shows the window until
        /// something sets it.
        /// </summary>
        public static bool EnableExceptionLog = false;

        private static System.Resources.ResourceManager MsgReader
            = new System.Resources.ResourceManager("SYRETEC.Properties.Resources",
            typeof(ZALVALIXExceptionManager).Assembly);

        public static void LogAndShowError(string errorMsgBrief, string errorMsgDetails)
        {
            ErrorWindow wErr = new ErrorWindow();
            wErr.DetailedErrorMessage = errorMsgDetails;
            wErr.BriefErrorMessage = errorMsgBrief;
            // ShowDialog blocks until the window is closed, so any logging happens after the user
            // dismisses it.
            wErr.ShowDialog();
            // Log the error to text file.

            if (ZALVALIXExceptionManager.EnableExceptionLog)
            {
                LogMessage(errorMsgDetails);
            }
        }

        private static void LogMessage(string ErrMsg)
        {
            ZALVALIXLog.WriteToLog(ErrMsg);
        }

        private static void AlertMessage(string s)
        {
            System.Windows.Forms.MessageBox.Show(s);
        }

        public static void HandleException(Exception ex)
        {
            HandleException(ex, true);
        }

        public static void HandleException(Exception ex, bool Alert)
        {
            string ErrMsg = ex.Source + " { " + ex.Message + " } ";
            // Each inner exception goes in front of the text built so far, so the innermost cause
            // comes first. For outer A wrapping B, the result is "B.Source { B.Message } ", then a
            // newline and a tab, then "A.Source { A.Message } ".
            for (Exception e = ex.InnerException; e != null; e = e.InnerException)
            {
                ErrMsg = e.Source + " { " + e.Message + " } " + "\n" + "\t" + ErrMsg;
            }
            LogMessage(ErrMsg);
        }

        /// <summary>
        /// Looks up MsgId in this assembly's SYRETEC.Properties.Resources for the current UI
        /// culture. An unknown id gives null.
        /// </summary>
        public static string GetMessage(string MsgId)
        {
            return MsgReader.GetString(MsgId);

        }
    }
}
