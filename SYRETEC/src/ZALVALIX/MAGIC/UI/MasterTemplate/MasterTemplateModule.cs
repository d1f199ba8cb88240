/*
 * Static helpers for the master template screens: moving the selected DataGridView row, and
 * reading template files from configured folders. Rows are moved by copying cell values between
 * rows; the rows themselves stay in place. Each template file keeps its list entry as encrypted
 * text in the /MagicFileTemplate/ListValue node. The reading methods AES-decrypt that text with
 * HelperModule and deserialize it into a MasterTemplateList, skipping any file that fails. Folder
 * paths and the file extension come from configuration into static fields when the class is first
 * used. ShowValidationErrors merges the IDataErrorInfo errors of a template and its details into
 * one summary and detail message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Security.Cryptography;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate
{
    public class MasterTemplateModule
    {
        /// <summary>
        /// A backslash is appended to the configured value. This is the root that
        /// ListAllMasterTemplateList scans and that MasterTemplateExists checks.
        /// </summary>
        public static string MasterTemplateViewFolder = HelperModule.getConfigValue("AppConfigurations", "MasterTemplateViewFolder")
                                                        + '\\';

        /// <summary>
        /// Draft counterpart of MasterTemplateViewFolder, built the same way with a trailing
        /// backslash.
        /// </summary>
        public static string MasterTemplateViewDraftFolder = HelperModule.getConfigValue("AppConfigurations", "MasterTemplateViewDraftFolder")
                                                        + '\\';


        /// <summary>
        /// Used both after "*" as the file search mask and as the suffix appended to a bare
        /// template name.
        /// </summary>
        public static string MasterTemplateFileExtension = HelperModule.GetMasterTemplateFileExtension();


        /// <summary>
        /// Direction for swapRows: up and down swap the row with its neighbour, while top and
        /// bottom move it to an end and shift the rows in between.
        /// </summary>
        public enum mode
        {
            top,
            up,
            down,
            bottom
        }
        public enum eRecordState
        {
            ADD,
            VIEW,
            EDIT
        }


        #region "Move Rows up and down"
        /// <summary>
        /// Acts only on the first selected row, found by scanning from index 0; with no selection
        /// nothing changes. Cell values are snapshotted as strings, so after a move a null or empty
        /// cell becomes "" and any other value becomes its ToString text.
        /// </summary>
        public static void swapRows(ref DataGridView dataGridView, mode range)
        {
            int childIndex = -1;

            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {

                if (dataGridView.Rows[i].Selected == true)
                {
                    childIndex = i;
                    break;
                }
            }

            if (childIndex != -1)
            {


                // The selected row must be copied first, because the swap below overwrites it
                // before its old values are written to the target row.
                string[] sTmp = new string[dataGridView.Columns.Count];

                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    if (HelperModule.IsNothingOrEmptyString(dataGridView.Rows[childIndex].Cells[i].Value))
                    {
                        sTmp[i] = "";
                    }
                    else
                    {
                        sTmp[i] = dataGridView.Rows[childIndex].Cells[i].Value.ToString();
                    }
                }

                int newRow = 0;

                if (range == mode.down)
                {
                    newRow = childIndex + 1;
                }
                else if (range == mode.up)
                {
                    newRow = childIndex - 1;
                }

                // Up needs the row not to be the first. Down needs childIndex + 1 < Rows.Count -
                // 1, so with 5 rows (indices 0 to 4) rows 0, 1 and 2 can move down and rows 3 and
                // 4 cannot. When the test fails for up or down nothing happens; top and bottom
                // always take the else branch.
                if ((range == mode.up && childIndex > 0) || (range == mode.down && childIndex + 1 < dataGridView.Rows.Count - 1))
                {
                    for (int i = 0; i < dataGridView.Columns.Count; i++)
                    {
                        dataGridView.Rows[childIndex].Cells[i].Value = dataGridView.Rows[newRow].Cells[i].Value;
                        dataGridView.Rows[newRow].Cells[i].Value = sTmp[i];
                    }
                    // The target row is marked selected; the row just left is not deselected here.
                    ToSelect(ref dataGridView, newRow);
                }
                else
                {
                    if (range == mode.top || range == mode.bottom)
                    {
                        ReshuffleRows(ref dataGridView, sTmp, childIndex, range);
                    }
                }
            }
        }

        /// <summary>
        /// Sets Selected on the given row only, leaving other rows as they are; an index out of
        /// range throws.
        /// </summary>
        public static void ToSelect(ref DataGridView dataGridView, int iNewRow)
        {
            dataGridView.Rows[iNewRow].Selected = true; // Selects the entry with orange  colour
        }

        /// <summary>
        /// Moves the row at iSelectedRow to row 0 for top, or to the last row for any other mode,
        /// by shifting each row in between one place and writing sTmp into the freed end. Example
        /// for top with rows A,B,C,D and D selected: C goes to 3, B to 2, A to 1, then D is written
        /// at 0, giving D,A,B,C. A row already at the target end is left untouched.
        /// </summary>
        public static void ReshuffleRows(ref DataGridView dataGridView, string[] sTmp, int iSelectedRow, mode Range)
        {
            int maxBound = 0;
            if (Range == mode.top)
            {
                maxBound = 0;

                if ((iSelectedRow > maxBound))
                {
                    // Runs from the selected row down to 1, so each row is read before it is
                    // overwritten.
                    for (int i = iSelectedRow; i > 0; i--)
                    {
                        for (int j = 0; j < dataGridView.Columns.Count; j++)
                        {
                            dataGridView.Rows[i].Cells[j].Value = dataGridView.Rows[i - 1].Cells[j].Value;
                        }
                    }

                    for (int i = 0; i < dataGridView.Columns.Count; i++)
                    {
                        dataGridView.Rows[maxBound].Cells[i].Value = sTmp[i].ToString();
                    }

                }
            }
            else
            {
                // Unlike the down bound in swapRows, bottom targets the very last row, index
                // Rows.Count - 1.
                maxBound = dataGridView.Rows.Count - 1;
                if ((iSelectedRow < maxBound))
                {
                    // Runs upward from the selected row, so each following row is copied before it
                    // is overwritten.
                    for (int i = iSelectedRow; i < maxBound; i++)
                    {
                        for (int j = 0; j < dataGridView.Columns.Count; j++)
                        {
                            dataGridView.Rows[i].Cells[j].Value = dataGridView.Rows[i + 1].Cells[j].Value;
                        }
                    }

                    // Insert the selected Row as the last Row
                    for (int i = 0; i < dataGridView.Columns.Count; i++)
                    {
                        dataGridView.Rows[maxBound].Cells[i].Value = sTmp[i].ToString();
                    }

                }

            }


        }

        #endregion


        /// <summary>
        /// Method to read a MasterTemplate folder(MasterTemplateListCollection) and return a list of MasterTemplateList
        /// </summary>
        /// <returns>Return a list of MasterTemplate List</returns>
        public static MasterTemplateListCollection ListAllMasterTemplateList()
        {
            string encryptedData;
            XmlSerializer _serializeList = new XmlSerializer(typeof(MasterTemplateList));
            MasterTemplateListCollection returnMasterTmpList = new MasterTemplateListCollection();
            MasterTemplateSharedFunction vSF = new MasterTemplateSharedFunction();

            try
            {
                // Searches MasterTemplateViewFolder and all of its subfolders. A missing folder or
                // any other exception during the scan lands in the outer catch, which returns
                // whatever has been collected.
                string[] filesInFolder = Directory.GetFiles(MasterTemplateViewFolder, "*" + MasterTemplateFileExtension, SearchOption.AllDirectories);
                if (filesInFolder != null)
                {
                    foreach (string sFile in filesInFolder)
                    {
                        try
                        {
                        // Only the first ListValue node is read. Its text is AES-decrypted, and
                        // the resulting XML is deserialized as a MasterTemplateList. A file whose
                        // text fails decryption or deserialization is skipped by the inner catch.
                        var xpathDoc = new XPathDocument(sFile);
                        var nav = xpathDoc.CreateNavigator();
                        var nodeIter = nav.Select("/MagicFileTemplate/ListValue");
                        nodeIter.MoveNext();
                        encryptedData = nodeIter.Current.Value;

                        // The decrypted text is turned back into UTF-8 bytes so that XmlSerializer
                        // can read it from a stream.
                        MemoryStream vMemStrm = new MemoryStream(Encoding.UTF8.GetBytes(HelperModule.AESDecrypt(encryptedData)));
                        vMemStrm.Position = 0;
                        MasterTemplateList vMasterTemplateList = (MasterTemplateList)_serializeList.Deserialize(vMemStrm);

                        returnMasterTmpList.Add(vMasterTemplateList);
                        }
                        catch (Exception)
                        {
                            // Skip a file that cannot be read and continue with the remaining
                            // files.
                        }
                    }
                }

                return returnMasterTmpList;
            }
            catch (Exception)
            {
                return returnMasterTmpList;
            }
        }


        /// <summary>
        /// To Load the selected MasterTemplate.mtm and load the content in \\edit folder into Master Template Screen
        /// </summary>
        /// <param name="templateFile"></param>
        /// <returns></returns>
        public static MasterTemplateFixedDetailCollection LoadFixedMasterTemplate(string templateFile)
        {
            // The whole template is loaded by MasterTemplateFixed.LoadFromFile2 and only its
            // detail collection is returned; exceptions from loading are not caught here.
            MasterTemplateFixedDetailCollection vColl = new MasterTemplateFixedDetailCollection();
            MasterTemplateFixed vMasterTeplateFixed = new MasterTemplateFixed();

            //Load XML file of the Master Template
            vMasterTeplateFixed = new MasterTemplateFixed().LoadFromFile2(templateFile);

            //Retrieve the MasterTemplateFixedDetailCollection from the Master Template Fixed
            vColl = vMasterTeplateFixed.MasterTemplateFixedDetailCollection;

            //Return the MasterTemplateFixedDetailCollection 
            return vColl;
        }

        /// <summary>
        /// To Load the selected MasterTemplate.mtm and load the content in \\edit folder into Master Template Screen
        /// </summary>
        /// <param name="templateFile"></param>
        /// <returns></returns>
        public static MasterTemplateNonFixedDetailCollection LoadNonFixedMasterTemplate(string templateFile)
        {

            // Same steps as LoadFixedMasterTemplate, using MasterTemplateNonFixed, with no
            // exception handling here either.
            MasterTemplateNonFixedDetailCollection vColl = new MasterTemplateNonFixedDetailCollection();
            MasterTemplateNonFixed vMasterTeplateNonFixed = new MasterTemplateNonFixed();

            //Load XML file of the Master Template
            vMasterTeplateNonFixed = new MasterTemplateNonFixed().LoadFromFile2(templateFile);

            vColl = vMasterTeplateNonFixed.MasterTemplateNonFixedDetailCollection;

            //Return the MasterTemplateNonFixedDetailCollection 
            return vColl;
        }

        /// <summary>
        /// Adds to list the entry of each template file in folder whose IsFixed and IsDraft match,
        /// creating the folder when absent. Both list views call it once for the published folder
        /// (isDraft false) and once for the draft folder (isDraft true), so the same template
        /// cannot appear on both tabs through its flag.
        /// </summary>
        public static void LoadMasterTemplateList(string folder, bool isFixed, bool isDraft, MasterTemplateListCollection list, StringBuilder errorMsgAll, StringBuilder errorMsgNotLoad)
        {
            // Unlike ListAllMasterTemplateList, this scans only the top level of folder and keeps
            // a file only when both flags match. For example, isFixed true with isDraft false
            // keeps fixed published entries and drops fixed drafts and all non-fixed entries.
            XmlSerializer xSerializer = new XmlSerializer(typeof(MasterTemplateList));
            // The folder is created when absent so the file scan below finds no files rather
            // than failing on a missing directory.
            DirectoryInfo dirInfo = new DirectoryInfo(folder);
            if (dirInfo.Exists == false)
            {
                dirInfo.Create();
            }

            // Any other file that loads is skipped without a message.
            foreach (var file in Directory.GetFiles(folder, "*" + MasterTemplateFileExtension))
            {
                try
                {
                    // Reading and decryption follow the same steps as ListAllMasterTemplateList.
                    var doc = new System.Xml.XPath.XPathDocument(file);
                    var nav = doc.CreateNavigator();
                    var it = nav.Select("/MagicFileTemplate/ListValue");
                    MasterTemplateList mtl = new MasterTemplateList();
                    it.MoveNext();
                    var getXMLText = it.Current.Value;

                    MemoryStream stream =
                    new MemoryStream(
                    Encoding.UTF8.GetBytes(HelperModule.AESDecrypt(getXMLText)));
                    stream.Position = 0;
                    mtl = (MasterTemplateList)xSerializer.Deserialize(stream);
                    if (mtl.IsFixed == isFixed)
                    {
                        if (mtl.IsDraft == isDraft)
                        {
                            list.Add(mtl);
                        }
                    }
                }
                catch (Exception)
                {
                    
                    // The first failing file goes into the headline text and every later one into
                    // the detail text. One message then covers both folders, shown by the caller.
                    if (errorMsgAll.Length > 0)
                    {
                    // Example: if files a and b fail in that order, errorMsgAll gets the line for
                    // a and errorMsgNotLoad the line for b. If errorMsgAll already holds text from
                    // an earlier call, every failure in this call goes to errorMsgNotLoad.
                    errorMsgNotLoad.AppendLine(string.Format("There is an error in XML document; File Name: {0}", file));
                
                    }
                    else
                    {
                    errorMsgAll.AppendLine(string.Format("There is an error in XML document; File Name: {0}", file));
                
                    }
                    
                }
                
            }
        }

        /// <summary>
        /// Shows the errors of a template that failed validation, for both editors.
        /// </summary>
        public static void ShowValidationErrors(BusinessBase objE, System.Collections.IEnumerable details)
        {
            // objE and every item in details must be BusinessBase objects implementing
            // IDataErrorInfo, or the casts throw. The first non-blank line found becomes the
            // summary and every later non-blank line goes to the detail: parent lines first, then
            // each child's lines in enumeration order, prefixed with the child's Sequence.
            var iDEI = (IDataErrorInfo)objE;
            string val = iDEI.Error;
            string[] arr;
            var strSummary = new System.Text.StringBuilder();
            var strDetail = new System.Text.StringBuilder();
            if (!HelperModule.IsNothingOrEmptyString(val))
            {
                // Error text is split on Environment.NewLine, and whitespace-only lines are
                // dropped. Example: a parent error "Name required\r\nType missing" and a child
                // with Sequence 2 and error "Bad length" give the summary "Name required" and the
                // detail "Type missing" plus "Template Detail (Position: 2) - Bad length".
                arr = val.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                foreach (string s in arr)
                {
                    if (strSummary.Length > 0)
                    {
                        if (s.Trim().Length > 0)
                        {
                            strDetail.AppendLine(string.Format("{0}", s));
                        }
                    }
                    else
                    {
                        if (s.Trim().Length > 0)
                        {
                            strSummary.AppendLine(string.Format("{0}", s));
                        }
                    }
                }
            }
            foreach (BusinessBase objChild in details)
            {
                iDEI = (IDataErrorInfo)objChild;
                val = iDEI.Error;
                // When the parent had no error, the first child with a non-blank line supplies the
                // summary, still with its position prefix.
                if (strSummary.Length == 0)
                {
                    if (!HelperModule.IsNothingOrEmptyString(val))
                    {
                        arr = val.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string s in arr)
                        {
                            if (strSummary.Length > 0)
                            {
                                if (s.Trim().Length > 0)
                                {
                                    strDetail.AppendLine(string.Format("Template Detail (Position: {0}) - {1}", objChild.Sequence, s));
                                }
                            }
                            else
                            {
                                if (s.Trim().Length > 0)
                                {
                                    strSummary.AppendLine(string.Format("Template Detail (Position: {0}) - {1}", objChild.Sequence, s));
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!HelperModule.IsNothingOrEmptyString(val))
                    {
                        arr = val.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                        foreach (string s in arr)
                        {
                            if (s.Trim().Length > 0)
                            {
                                strDetail.AppendLine(string.Format("Template Detail (Position: {0}) - {1}", objChild.Sequence, s));
                            }
                        }
                    }
                }
            }
            // Summary and detail are handed to the exception manager in a single call, which logs
            // them and shows them.
            SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager.LogAndShowError(strSummary.ToString(), strDetail.ToString());
        }

        /// <summary>
        /// this program will check  .mtm file's existence under MasterTemplateViewFolder
        /// </summary>
        /// <param name="masterTemplateName">Master Template file name without extension</param>
        /// <returns></returns>
        public static bool MasterTemplateExists(string masterTemplateName)
        {
            try
            {
                // The name is joined to the view folder and the extension is appended, so only the
                // top level of the folder is checked. Any exception while building or testing the
                // path yields false.
                string filePath = Path.Combine(MasterTemplateModule.MasterTemplateViewFolder, masterTemplateName) + MasterTemplateFileExtension;

                if (File.Exists(filePath))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }





    }
}
