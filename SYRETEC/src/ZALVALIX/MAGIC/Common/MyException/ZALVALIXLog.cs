/*
 * Appends timestamped error records to CURRENT.log in an ExceptionLog folder under the application
 * base directory, and creates the folder and the file when they are missing. Before each write, a
 * current file that has reached the size limit is copied to a dated archive and CURRENT.log is
 * recreated empty. The one-argument WriteToLog fills in the user, machine and OS version from
 * Environment.
 */
using System;
using System.IO;
using System.Globalization;

namespace SYRETEC.ZALVALIX.MAGIC.Common.MyException
{
    public class ZALVALIXLog
    {
        /// <summary>
        /// The fixed en-US culture keeps the date text in the Gregorian calendar with Western
        /// digits, whatever the machine's culture.
        /// </summary>
        public static CultureInfo enUSCulture = new CultureInfo("en-US");

        private static string GetLogFolder()
        {
            return AppDomain.CurrentDomain.BaseDirectory + "/ExceptionLog";
        }
        private static string GetCurrentFileName()
        {
            return "CURRENT.log";
        }
        private static string GetFilenameForClosingLog()
        {
            string filename = DateTime.Now.ToString("yyyyMMdd", enUSCulture) + ".log";
            return filename;
        }
        private static long GetLogFileLimit()
        {
            // 1 * 1024 gives 1024 bytes, and a file at or above this size is rotated on the next
            // write.
            long filelimit = 1 * 1024;

            return filelimit;

        }
        private static string GetLogFieldSeparator()
        {
            return "|";
        }
        private static bool IsLogFull(FileInfo logfile)
        {

            return (logfile.Length >= GetLogFileLimit());
        }
        private static bool IsLogFull(long logfilesize)
        {
            return (logfilesize >= GetLogFileLimit());
        }
        public static void WriteToLog(string UserName, string ComputerName, string OSVersion, string ErrorMessage)
        {
            FileStream lfile = null;

            if (!Directory.Exists(GetLogFolder())) Directory.CreateDirectory(GetLogFolder());

            if (File.Exists(GetLogFolder() + "/" + GetCurrentFileName()))
            {
                lfile = File.Open(GetLogFolder() + "/" + GetCurrentFileName(), FileMode.Append);

                // The size is checked before writing, so the file can end above the limit by the
                // length of one record.
                if (IsLogFull(lfile.Length))
                {
                    FileInfo fi = new FileInfo(GetLogFolder() + "/" + GetCurrentFileName());

                    lfile.Close();

                    // If today's archive already exists, the copy gets a name like
                    // yyyyMMdd_<random fraction>.log, because CopyTo without overwrite would throw
                    // on the existing file.
                    if (File.Exists(GetLogFolder() + "/" + GetFilenameForClosingLog()))
                    {
                        fi.CopyTo(GetLogFolder() + "/" + DateTime.Now.ToString("yyyyMMdd", enUSCulture) + "_" + new Random().NextDouble() + ".log");
                    }
                    else
                    {
                        fi.CopyTo(GetLogFolder() + "/" + GetFilenameForClosingLog());
                    }

                    // File.Create truncates CURRENT.log, so the rotated entries now exist only in
                    // the archive copy.
                    lfile = File.Create(GetLogFolder() + "/" + GetCurrentFileName());
                }
            }
            else
            {
                lfile = File.Create(GetLogFolder() + "/" + GetCurrentFileName());
            }

            String output = DateTime.Now.ToString("yyyyMMdd HH:mm:ss", enUSCulture);

            // ASCII encoding turns any non-ASCII character into '?'. Each record is a header of
            // timestamp, user, machine and OS joined by '|', then a line with the message, " END "
            // and the same timestamp.
            byte[] data = System.Text.ASCIIEncoding.ASCII.GetBytes(output + GetLogFieldSeparator() + UserName + GetLogFieldSeparator() + ComputerName + GetLogFieldSeparator() + OSVersion + "\r\n" + ErrorMessage + " END " + output + "\r\n");
            lfile.Write(data, 0, data.Length);

            lfile.Close();
        }
        public static void WriteToLog(string ErrorMessage)
        {
            WriteToLog(Environment.UserName, Environment.MachineName, Environment.OSVersion.VersionString, ErrorMessage);
        }
    }
}
