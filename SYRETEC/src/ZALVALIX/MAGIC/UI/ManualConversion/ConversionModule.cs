/*
 * Converts a previewed source file into a bank output file for a chosen master template, and
 * offers small helpers for value-date handling and the conversion log. GenerateFile builds a
 * default output name and takes the final name either from the preview (quick conversion) or from
 * a prompt. It checks the conversion log for an earlier run on the same source, then loads the
 * fixed or non-fixed template and asks the preview object to write the file. After a successful
 * run it writes an activity log entry and a log record, so the same source is detected next time.
 * The static GCMSPlusFormat.SplitFile flag is set here and read later in the same call, so it must
 * be set before the non-fixed branch runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic;
using System.Text;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate;

namespace SYRETEC.ZALVALIX.MAGIC.UI.ManualConversion
{
    public static class ConversionModule
    {
        /// <summary>
        /// Static and not readonly, so both the array and its single entry can be replaced by any
        /// caller.
        /// </summary>
        public static string[] GCMSFields = new[] {"Settlement Account No"};

        /// <summary>
        /// Returns true only when the output format has a known value-date bank field and that
        /// field has at least one mapped source field; any format not listed below gives false
        /// without looking at the mappings.
        /// </summary>
        public static bool IsValueDateMapped(ICommonTemplate ObjDataModel, MasterTemplateList ObjMasterTemplateList)
        {
            string strValueDateField = string.Empty;
            bool isValueDateMapped = false;

            switch (ObjMasterTemplateList.OutputFormat)
            {
                case "GCMS":
                case "GCMSPlus":
                case "GCMSPlus ISO20022":
                case "EPS":
                case "BULKVN":
                case "iRTMSCI":
                case "OiRTMSCI":
                case "iRTMSGC":
                case "OiRTMSGC":
                case "iRTMSGD":
                case "OiRTMSGD":
                case "iRTMSRM":
                case "OiRTMSRM":
                    strValueDateField = "Value Date";
                    break;
                case "VPS":
                     strValueDateField = "PayDate";
                    break;
                case "iFTS":
                    strValueDateField = "Date";
                    break;
                default:
                    strValueDateField = "";
                    break;
            }

            // An empty field name means the format has no value-date field, so the mapping list is
            // not scanned.
            if (strValueDateField != "")
            {
                foreach (MapBankField ObjMapBank in ObjDataModel.MapBankFields)
                {
                    // The match ignores case, so a bank field "VALUE DATE" counts for the GCMS
                    // family, and a mapping entry with an empty source list does not count.
                    if (ObjMapBank.BankField.ToUpper() == strValueDateField.ToUpper() && ObjMapBank.MappedSourceFields.Count > 0)
                    {
                        isValueDateMapped = true;
                        break;
                    }
                        
                }
            }

            return isValueDateMapped;
        }

        /// <summary>
        /// Returns false on every cancel, validation failure, generation failure or exception, and
        /// true only after the output is written and both logs are updated.
        /// </summary>
        public static bool GenerateFile(ICommonTemplate ObjDataModel, MasterTemplateList ObjMasterTemplateList, bool IsQuickConversion, BaseFileFormat ObjPreview)
        {
            string strLogFile;
            var isEncrypted = false;
            string fileExtension;
            string strCurrentHashFileName;
            string filename = string.Empty;
            var isSuccessful = false;
            string outputText = string.Empty;
            string outputFile = string.Empty;
            var isGCMSHashingEnabled = false;
            string text1 = "";
            var fyiFileName = string.Empty;

            // Hashing is only switched on for the plain "GCMS" format; the config value must be
            // exactly the string "True".
            if (ObjMasterTemplateList.OutputFormat == "GCMS")
            {
                if (HelperModule.getConfigValue("AppConfigurations", "GCMSHashing") == "True")
                    isGCMSHashingEnabled = true;
            }

            if (!Directory.Exists(ObjPreview.SaveLocation))
            {
                Directory.CreateDirectory(ObjPreview.SaveLocation);
            }

            // Builds the default file name without an extension; the template's extension is
            // appended later.
            switch (ObjMasterTemplateList.OutputFormat)
            {
                case "VPS":
                    // VPS names use the last six characters of the first row's ACNO (the whole
                    // value if it is shorter), then "F1-", then the first row's PayDate with
                    // hyphens removed, so ACNO "0012345678" gives "345678F1-" plus those digits.
                    outputText = $"{ObjPreview.PreviewDataTable.Rows[0]["ACNO"].ToString().Substring(Math.Max(0, ObjPreview.PreviewDataTable.Rows[0]["ACNO"].ToString().Length - 6))}F1-{ObjPreview.PreviewDataTable.Rows[0]["PayDate"].ToString().Replace("-", "")}";
                    break;
                default:
                    // Other formats use the format name, shortened for the iFTS-2 and Omakase
                    // variants, followed by a yyyyMMddHHmmss timestamp from the local clock.
                    text1 = ObjMasterTemplateList.OutputFormat.Replace("iFTS-2 MultiLine", "iFTS2").Replace("iFTS-2 SingleLine", "iFTS2").Replace("Mr.Omakase India", "_OMA_");
                    // The generic Replace would turn "Mr.Omakase India II" into "_OMA_ II", so
                    // this format is set to the plain prefix explicitly.
                    if (ObjMasterTemplateList.OutputFormat.Equals("Mr.Omakase India II"))
                    {
                        text1 = "_OMA_";
                    }
                    outputText = $"{text1}{DateTime.Now.Year.ToString("0000")}{DateTime.Now.Month.ToString("00")}{DateTime.Now.Day.ToString("00")}{DateTime.Now.Hour.ToString("00")}{DateTime.Now.Minute.ToString("00")}{DateTime.Now.Second.ToString("00")}";
                    break;
            }

            if (IsQuickConversion)
            {
                // SplitFile is static and may still hold the value from an earlier conversion, so
                // it is reset before this run decides it again.
                GCMSPlusFormat.SplitFile = false;
                // A name already held by the preview replaces the generated default; quick
                // conversion never prompts and never asks before overwriting.
                if (!string.IsNullOrEmpty(ObjPreview.OutputFileName))
                {
                    outputText = ObjPreview.OutputFileName.Trim();
                }

                outputFile = Path.Combine(ObjPreview.SaveLocation, outputText);
                // Only GCMSPlus has the 1000-row limit; declining the split aborts the conversion
                // instead of writing one oversized file.
                if (ObjMasterTemplateList.OutputFormat == "GCMSPlus" && ObjPreview.PreviewDataTable.Rows.Count > 1000)
                {
                    var ShowGCMSPlus = MessageBox.Show("Number of records in source file exceeds 1000 records acceptable by GCMS Plus. Output file will be split into several files.\nDo you want to proceed?", "Convert Common Transaction", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ShowGCMSPlus == DialogResult.Yes)
                    {
                        GCMSPlusFormat.SplitFile = true;
                    }
                    else
                    {
                        MessageBox.Show("Number of records in source file exceeds 1000 records acceptable by GCMS Plus.\nPlease split the files and perform conversion again.","Convert Common Transaction",MessageBoxButtons.OK,MessageBoxIcon.Information);
                        GCMSPlusFormat.SplitFile = false;
                        return false;
                    }
                }
            }
            else
            {
                // InputBox returns an empty string when the user cancels, which the whitespace
                // check below treats as abort.
                outputText = Interaction.InputBox("Enter file name :", "Input", outputText);
                //check if cancelled
                if (string.IsNullOrWhiteSpace(outputText)) return false;
                // check if output name has invalid characters
                if (!GlobalModule.IsValidFileName(outputText))
                {
                    MessageBox.Show("File name contains invalid characters", "Convert Common Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                outputFile = Path.Combine(ObjPreview.SaveLocation, outputText);
            }

            // Common Excel and text templates share one log file, and every other data model uses
            // the SWIFT log; both sit in the application folder.
            if (ObjDataModel is CommonTemplateExcelDetail || ObjDataModel is CommonTemplateTextDetail)
                strLogFile = "ConvertCommon.log";
            else
                strLogFile = "ConvertSWIFT.log";

            strLogFile = Path.Combine(Application.StartupPath, strLogFile);

            #region "Check Source File"

            if (File.Exists(strLogFile))
            {
                var dtbLog = HelperModule.ReadConvertLog(Application.StartupPath, strLogFile);
                var dtvLog = dtbLog.DefaultView;
                var fileInfo = new FileInfo(ObjPreview.SourceFileName);
                // A source counts as already converted only if its path, creation time and
                // last-write time all match a logged row; single quotes are doubled so the path is
                // valid inside the DataView filter expression. The times are compared as ToString
                // text, the same form WriteConvertLog receives at the end of this method.
                dtvLog.RowFilter = $"FileName='{ObjPreview.SourceFileName.Replace("'", "''")}' AND DateCreated='{fileInfo.CreationTime.ToString()}' AND DateModified='{fileInfo.LastWriteTime.ToString()}'";
                if (dtvLog.Count > 0)
                {
                    if (MessageBox.Show("Source File has already been converted. Do you want to convert it again?", "Convert Common Transaction", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }
            }

            #endregion

            // Fixed and non-fixed templates are loaded from the master template folder by template
            // name plus the shared template extension, and each provides the output extension and
            // encryption flag.
            if (ObjMasterTemplateList.IsFixed == true)
            {
                var ObjFixedTemplate = new MasterTemplateFixed();
                ObjFixedTemplate = ObjFixedTemplate.LoadFromFile2(Path.Combine(MasterTemplateModule.MasterTemplateViewFolder, ObjMasterTemplateList.TemplateName + MasterTemplateModule.MasterTemplateFileExtension));
                if (ObjFixedTemplate.EncryptCustomerOutputFile)
                    isEncrypted = true;
                else
                    isEncrypted = false;

                fileExtension = ObjFixedTemplate.CustomerOutputExtension;
                outputFile = outputFile + "." + fileExtension;

                try
                {
                    if (!IsQuickConversion)
                    {
                        if (File.Exists(outputFile))
                        {
                            if (MessageBox.Show("File exists. Do you want to overwrite?", "Convert Common Transaction", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                return false;
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(outputFile))
                    {
                        ObjPreview.OutputFileName = outputFile;
                        // An intermediary file, when one is set, is passed to generation in place
                        // of the original source file; the same choice is made in every generation
                        // call below.
                        if (HelperModule.IsNothingOrEmptyString(ObjPreview.IntermediaryFileName))
                        {
                            isSuccessful = ObjPreview.GenerateFile(frmLogin.GsUserName, ObjPreview.SourceFileName, outputFile, ObjFixedTemplate);
                        }
                        else
                        {
                            isSuccessful = ObjPreview.GenerateFile(frmLogin.GsUserName, ObjPreview.IntermediaryFileName, outputFile, ObjFixedTemplate);
                        }

                        if (isSuccessful)
                        {
                            MessageBox.Show(string.Format("Conversion has been successfully done to {0}.", outputFile), "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(string.Format("Error while generating the Output File: {0}.", outputFile), "Failure", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning here skips the activity and conversion logs, so a failed
                            // output is not recorded as converted.
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during generation is shown as its message and reported as
                    // failure, which also leaves the logs untouched.
                    MessageBox.Show(ex.Message);
                    return false;
                }
            }
            else
            {
                var ObjNonFixedTemplate = new MasterTemplateNonFixed();
                ObjNonFixedTemplate = ObjNonFixedTemplate.LoadFromFile2(Path.Combine(MasterTemplateModule.MasterTemplateViewFolder, ObjMasterTemplateList.TemplateName) + MasterTemplateModule.MasterTemplateFileExtension);
                if (ObjNonFixedTemplate.EncryptCustomerOutputFile)
                    isEncrypted = true;
                else
                    isEncrypted = false;

                fileExtension = ObjNonFixedTemplate.CustomerOutputExtension;
                // The hash file name is taken before the extension is appended, so "C:\out\PAY"
                // gives "C:\out\PAYHASH.txt" beside "C:\out\PAY.txt".
                strCurrentHashFileName = outputFile + "HASH.txt";
                outputFile = outputFile + "." + fileExtension;

                try
                {
                    if (!IsQuickConversion)
                    {
                        if (File.Exists(outputFile))
                        {
                            if (MessageBox.Show("File exists. Do you want to overwrite?", "Convert Common Transaction", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                return false;
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(outputFile))
                    {
                        // Whole thousands of preview rows, rounded down; the split loop runs this
                        // value plus one times, so 2500 rows give 2 and files _1, _2 and _3.
                        var fileCount = (short)Math.Floor((double)ObjPreview.PreviewDataTable.Rows.Count / 1000);
                        if (ObjMasterTemplateList.OutputFormat.Equals("GCMSPlus") && GCMSPlusFormat.SplitFile)
                        {
                            for (int i = 0; i <= fileCount; i++)
                            {
                                // Each pass rebuilds the name from the unchanged outputFile, so
                                // the suffix is never stacked.
                                var sb = new StringBuilder(outputFile.Substring(0, outputFile.LastIndexOf(".")));
                                // A trailing underscore plus one character is stripped before
                                // numbering, so "C:\out\PAY_3.txt" produces "C:\out\PAY_1.txt",
                                // "C:\out\PAY_2.txt" and so on.
                                if (sb.ToString().LastIndexOf("_") == sb.ToString().Length - 2)
                                {
                                    sb.Remove(sb.ToString().Length - 2, 2);
                                }
                                sb = sb.Append("_" + (i + 1));
                                ObjPreview.OutputFileName = sb + "." + fileExtension;
                                if (HelperModule.IsNothingOrEmptyString(ObjPreview.IntermediaryFileName))
                                {
                                    isSuccessful = ObjPreview.GenerateFile(frmLogin.GsUserName, ObjPreview.SourceFileName, ObjPreview.OutputFileName, ObjNonFixedTemplate);
                                }
                                else
                                {
                                    isSuccessful = ObjPreview.GenerateFile(frmLogin.GsUserName, ObjPreview.IntermediaryFileName, ObjPreview.OutputFileName, ObjNonFixedTemplate);
                                }
                                // Collects just the file names, comma-separated, for the success
                                // or failure message.
                                filename = i == 0 ? 
                                    ObjPreview.OutputFileName.Substring(ObjPreview.OutputFileName.LastIndexOf("\\") + 1) :
                                    filename + ", " + ObjPreview.OutputFileName.Substring(ObjPreview.OutputFileName.LastIndexOf("\\") + 1);
                                // The loop stops at the first failed part, so later parts are not
                                // attempted and isSuccessful stays false.
                                if (!isSuccessful)
                                {
                                    break;
                                }
                            }
                            // After a split, outputFile holds the joined name list rather than a
                            // path; the hashing step below only runs for plain GCMS, which never
                            // takes this split branch.
                            outputFile = filename;
                        }
                        else
                        {
                            ObjPreview.OutputFileName = outputFile;
                            if (HelperModule.IsNothingOrEmptyString(ObjPreview.IntermediaryFileName))
                            {
                                isSuccessful = ObjPreview.GenerateFile(frmLogin.GsUserName, ObjPreview.SourceFileName, outputFile, ObjNonFixedTemplate);
                            }
                            else
                            {
                                isSuccessful = ObjPreview.GenerateFile(frmLogin.GsUserName, ObjPreview.IntermediaryFileName, outputFile, ObjNonFixedTemplate);
                            }
                        }

                        if (isSuccessful)
                        {
                            //write HashFile
                            if (isGCMSHashingEnabled)
                            {
                                // The SHA-512 hex digest is computed over the output text and
                                // written as one line to the hash file with a UTF-8 byte order
                                // mark, overwriting any earlier hash file.
                                string outputFileContent = File.ReadAllText(outputFile);
                                string outPutHashString = HelperModule.ComputeHashAsHexString(outputFileContent, "SHA512");

                                UTF8Encoding ut8f = new UTF8Encoding(encoderShouldEmitUTF8Identifier: true );

                                using StreamWriter sw = new StreamWriter(strCurrentHashFileName, append: false, encoding: ut8f );
                                sw.WriteLine(outPutHashString);
                            }

                            if (isGCMSHashingEnabled)
                            {
                                MessageBox.Show($"Conversion has been successfully done to {outputFile}.\nOutput Hash File: {strCurrentHashFileName}", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (ObjNonFixedTemplate.OutputFormat == "Mr.Omakase India")
                            {
                                if (isEncrypted)
                                {
                                    // Names the decrypted companion file reported to the user by
                                    // inserting "FYI" before the extension, so "C:\out\_OMA_X.txt"
                                    // becomes "C:\out\_OMA_XFYI.txt".
                                    fyiFileName = outputFile.Length > fileExtension.Length ?
                                        outputFile.Substring(0, outputFile.Length - (fileExtension.Length + 1)) + "FYI." + fileExtension 
                                        : "FYI." + fileExtension;
                                    MessageBox.Show($"Conversion has been successfully done to {outputFile}.\nDecrypted Output File: {fyiFileName}","Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show($"Conversion has been successfully done to {outputFile}.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show($"Conversion has been successfully done to {outputFile}.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            MessageBox.Show(string.Format("Error while generating the Output File: {0}.", outputFile)
                                , "Failure", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                    return false;
                }
            }


            // The conversion log entry written here is what the source check above reads, so later
            // runs on an unchanged source will ask before converting again.
            if (isSuccessful)
            {
                ObjPreview.WriteActivityLog(frmLogin.GsUserName, ObjPreview.SourceFileName, ObjPreview.OutputFileName);
                var fileInfo = new FileInfo(ObjPreview.SourceFileName);

                HelperModule.WriteConvertLog(ObjPreview.SourceFileName, fileInfo.CreationTime.ToString(), fileInfo.LastWriteTime.ToString(), strLogFile);
            }

            return isSuccessful;
        }

        /// <summary>
        /// Adds the given number of days to today and moves a weekend result to the following
        /// Monday; a negative number counts back from today.
        /// </summary>
        public static DateTime GetValueDate(int ValueDate)
        {
            DateTime _ReturnValue;
            var ValDate = DateTime.Today.AddDays(ValueDate);
            // Sunday moves one day and Saturday two, so an offset landing on a Saturday yields the
            // Monday two days later.
            if (ValDate.DayOfWeek == DayOfWeek.Sunday)
            {
                _ReturnValue = ValDate.AddDays(1);
            }
            else if (ValDate.DayOfWeek == DayOfWeek.Saturday)
            {
                _ReturnValue = ValDate.AddDays(2);
            }
            else
            {
                _ReturnValue = ValDate;
            }

            return _ReturnValue;
        }

        /// <summary>
        /// Passes the folder and log file name to HelperModule.ReadConvertLog and returns its table
        /// unchanged.
        /// </summary>
        public static DataTable GetConvertLog(string filepath, string filename)
        {
            var log = HelperModule.ReadConvertLog(filepath, filename);
            return log;
        }

        /// <summary>
        /// Returns true when the format matches one of the listed names, ignoring case, and false
        /// for any other value.
        /// </summary>
        public static bool DisableValueDateControl(string format)
        {

            string[] formats = new[] { "iFTS-2 SingleLine", "iFTS-2 MultiLine", "CWS" };

            foreach (string s in formats)
            {
                if (s.Equals(format, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
