/*
 * Finds, checks and loads master template files under a configured folder. The folder and
 * extension come from the static fields when set, else from configuration, read through instance
 * properties, so each static method creates a throwaway instance to reach them. GetTemplatePath
 * turns a template name into a full path and rejects names that resolve outside the folder. The
 * existence, kind and output-format checks all go through it, while the two Load methods take a
 * file path as given. ListAllMasterTemplateList reads each matching file's encrypted ListValue
 * node, decrypts it and deserializes a MasterTemplateList from it.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.IO;
using System.Security.Cryptography;

using SYRETEC.ZALVALIX.MAGIC.Common;
using Microsoft.Extensions.Configuration;


namespace SYRETEC.ZALVALIX.MAGIC.MasterTemplate
{
    public class MasterTemplateSharedFunction : BusinessBase
    {

        /// <summary>
        /// These static fields are shared by all instances; when one is non-null it overrides the
        /// configured value returned by the matching property.
        /// </summary>
        public static string _masterTemplateViewFolder;
        public static string _masterTemplateViewDraftFolder;
        public static string _masterTemplateFileExtension;

		public string MasterTemplateViewFolder
		{
			// While the field is null, configuration is read again on every get.
			get { return _masterTemplateViewFolder ?? HelperModule.getConfigValue("AppConfigurations", "MasterTemplateViewFolder"); }
		}
		public string MasterTemplateViewDraftFolder
		{
			get { return _masterTemplateViewDraftFolder ?? HelperModule.getConfigValue("AppConfigurations", "MasterTemplateViewDraftFolder"); }
		}
		public string MasterTemplateFileExtension
		{
			get { return _masterTemplateFileExtension ?? HelperModule.GetMasterTemplateFileExtension(); }
		}

        public static MasterTemplateListCollection ListAllMasterTemplateList()
        {

            string strListValueEncrypted;
            XmlSerializer xls = new XmlSerializer(typeof(MasterTemplateList));
            MasterTemplateListCollection oMasterTemplateList = new MasterTemplateListCollection();
            MasterTemplateSharedFunction oMT = new MasterTemplateSharedFunction();

            try
            {
                // The pattern is "*" plus the extension, so an extension of ".xml" gives "*.xml",
                // matched in subfolders too; the order of files, and so of the result, is whatever
                // Directory.GetFiles returns.
                foreach (string fileName in Directory.GetFiles(oMT.MasterTemplateViewFolder, "*" + oMT.MasterTemplateFileExtension, SearchOption.AllDirectories))
                {
                    try
                    {
                    XPathDocument doc = new XPathDocument(fileName);
                    XPathNavigator nav = doc.CreateNavigator();
                    // Only a ListValue element directly under a MagicFileTemplate root is
                    // selected.
                    XPathNodeIterator listValue = nav.Select("/MagicFileTemplate/ListValue");
                    MasterTemplateList itemObj = new MasterTemplateList();
                    // Assumes every file has a ListValue node; if one lacks it, Current is not on
                    // a match and the catch below skips that file.
                    listValue.MoveNext();
                    strListValueEncrypted = listValue.Current.Value;
                    // The decrypted text is re-encoded as UTF-8 bytes so XmlSerializer can read it
                    // from a stream.
                    MemoryStream ms_data = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(HelperModule.AESDecrypt(strListValueEncrypted)));
                    ms_data.Position = 0;
                    itemObj = (MasterTemplateList)xls.Deserialize(ms_data);
                    oMasterTemplateList.Add(itemObj);
                    }
                    catch (Exception)
                    {
                        // A file that cannot be read, decrypted or deserialized is skipped and
                        // the scan goes on.
                    }
                }
                return oMasterTemplateList;
            }
            catch (Exception e)
            {
                // A folder that cannot be listed gives an empty list.
                return oMasterTemplateList;
            }

        }

        /// <summary>
        /// Worked example with folder "C:\T", name "a" and extension ".mt": the full path is
        /// "C:\T\a.mt", the base is "C:\T\", and the prefix matches. A name of "..\x" gives
        /// "C:\x.mt", which fails the check and throws ArgumentException. Path.Combine returns a
        /// rooted name unchanged, so a rooted name that lies elsewhere is rejected the same way.
        /// </summary>
        private static string GetTemplatePath(string folder, string templateName, string extension)
        {
            string fullPath = Path.GetFullPath(Path.Combine(folder, templateName) + extension);
            // An empty or null folder is treated as the current directory.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator stops a sibling such as "C:\Tother\a.mt" from passing as
            // being inside "C:\T".
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString())) basePath += Path.DirectorySeparatorChar;
            // The prefix test ignores case.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Template name must refer to a file inside the template folder.", nameof(templateName));
            return fullPath;
        }

        public static MasterTemplateFixedDetailCollection LoadFixedMasterTemplate(string TemplateFile)
        {

            MasterTemplateFixedDetailCollection oMTFixedDetailCollection = new MasterTemplateFixedDetailCollection();
            // Unlike the checks below, any exception from loading is not caught here and reaches
            // the caller.
            MasterTemplateFixed oMTFixed = new MasterTemplateFixed().LoadFromFile2(TemplateFile);
            oMTFixedDetailCollection = oMTFixed.MasterTemplateFixedDetailCollection;

            return oMTFixedDetailCollection;
        }

        /// <summary>
        /// Returns true when the file loads as a fixed template without throwing. Any exception,
        /// including a name rejected by GetTemplatePath, gives false.
        /// </summary>
        public static bool IsFixedMasterTemplate(string TemplateName)
        {
            try
            {
                MasterTemplateSharedFunction oMT = new MasterTemplateSharedFunction();
                TemplateName = GetTemplatePath(oMT.MasterTemplateViewFolder, TemplateName, oMT.MasterTemplateFileExtension);
                MasterTemplateFixed oMasterTemplateFixed = new MasterTemplateFixed().LoadFromFile2(TemplateName);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Same test as IsFixedMasterTemplate, but loading the file as a non-fixed template.
        /// </summary>
        public static bool IsNonFixedMasterTemplate(string TemplateName)
        {
            try
            {
                MasterTemplateSharedFunction oMT = new MasterTemplateSharedFunction();
                TemplateName = GetTemplatePath(oMT.MasterTemplateViewFolder, TemplateName, oMT.MasterTemplateFileExtension);
                MasterTemplateNonFixed oMasterTemplateNonFixed = new MasterTemplateNonFixed().LoadFromFile2(TemplateName);
                return true;
            }
            catch(Exception e)
            {
                return false;
            }
            
        }

        public static MasterTemplateNonFixedDetailCollection LoadNonFixedMasterTemplate(string TemplateFile)
        {
            
            MasterTemplateNonFixedDetailCollection oMTNonFixedDetailCollection = new MasterTemplateNonFixedDetailCollection();
            // As with the fixed loader, any load failure propagates to the caller.
            MasterTemplateNonFixed oMTNonFixed = new MasterTemplateNonFixed().LoadFromFile2(TemplateFile);
            oMTNonFixedDetailCollection = oMTNonFixed.MasterTemplateNonFixedDetailCollection;
            return oMTNonFixedDetailCollection;
        }

        public static bool MasterTemplateExists(string mastertemplateName)
        {
            MasterTemplateSharedFunction oMT = new MasterTemplateSharedFunction();
            try
            {
                // A rejected name throws inside GetTemplatePath and is reported as not existing.
                if (File.Exists(GetTemplatePath(oMT.MasterTemplateViewFolder, mastertemplateName, oMT.MasterTemplateFileExtension))) return true;
                return false;
            }
            catch(Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// The file is tried as a fixed template first. Any exception falls back to loading it as
        /// non-fixed.
        /// </summary>
        public static string GetMasterTemplateOutputFormat(string masterTemplateName)
        {
            string strOutputFormat;
            MasterTemplateSharedFunction oMT = new MasterTemplateSharedFunction();
            try
            {
				MasterTemplateFixed oMTFixed = new MasterTemplateFixed().LoadFromFile2(GetTemplatePath(oMT.MasterTemplateViewFolder, masterTemplateName, oMT.MasterTemplateFileExtension));
				strOutputFormat = oMTFixed.OutputFormat;
            }
            catch (Exception e)
            {
				// An exception from this second load is not caught, so a file that loads as
				// neither kind throws to the caller.
				MasterTemplateNonFixed oMTNonFixed = new MasterTemplateNonFixed().LoadFromFile2(GetTemplatePath(oMT.MasterTemplateViewFolder, masterTemplateName, oMT.MasterTemplateFileExtension));
				strOutputFormat = oMTNonFixed.OutputFormat;
			}
            return strOutputFormat;
        }

        /// <summary>
        /// The BusinessBase edit overrides do nothing for this class.
        /// </summary>
        public override void ApplyEdit()
        {
        }

        public override void BeginEdit()
        {
        }

        public override void CancelEdit()
        {
        }
    }
}
