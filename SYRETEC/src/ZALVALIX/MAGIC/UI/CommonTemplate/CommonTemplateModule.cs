/*
 * Holds the shared settings and loaders for the template editors. Fixed option lists (date
 * formats, separators, delimiters, filter operators, arithmetic operators, lookup tables, string
 * functions) are exposed as static arrays. GetDateFormatPattern combines a chosen separator and
 * date type into one pattern. The three ListAll methods scan a configured folder for ".mct" files.
 * Each file is decrypted and XML-deserialized, and only enabled templates are kept. The Load
 * methods build a folder + name + ".mct" path and hand it to each detail type's LoadFromFile2.
 * Master-template lookups filter or search MasterTemplateModule.ListAllMasterTemplateList.
 */
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Data;
using System.Text;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public class CommonTemplateModule
    {
        /// <summary>
        /// Every property below returns these arrays themselves, not copies, so a caller that
        /// writes to an element changes the list for every later caller. The strings also act as
        /// keys: GetDateFormatPattern matches separator and type by exact text.
        /// </summary>
        static string[] _dateSeparator = new string[5] { "No Space", ".", "/", "-", "<Space>" };
        static string[] _dateType = new string[11]
            {"DDMMYY","DDMMMYY","DDMMYYYY","DDMMMYYYY","MMDDYY","MMMDDYY",
             "MMDDYYYY","MMMDDYYYY","YYMMDD","YYYYDDMM","YYYYMMDD",};

        /// <summary>
        /// A three-entry subset of _dateType, with only the two-digit-year, numeric-month forms.
        /// </summary>
        static string[] _shortDateType = new string[3]
            {"DDMMYY","MMDDYY","YYMMDD" };
        static string[] _decimalSeparator = new string[3] { "No Separator", ".", "," };
        static string[] _thousandSeparator = new string[3] { "No Separator", ".", "," };
        static string[] _enclosureCharacters = new string[3] { "Double Quote(\"\")", "Single Quote(')", "None" };
        static string[] _delimiterCharacters = new string[7] { ";", ",", "@", "^", "<Tab>", "<Space>", "Other" };
        static string[] _filterOperator = new string[12] { "=", "<>", "<", ">", "<=", ">=", "Contain", "Not Contain", "> AND <", "> AND <=", ">= AND <", ">= AND <=" };
        static string[] _operators1 = new string[4] { "+", "-", "*", "/" };
        static string[] _operators2 = new string[5] { "None", "+", "-", "*", "/" };
        static string[] _lookupTables = new string[11] { "Table1", "Table2", "Table3", "Table4", "Table5", "Table6", "Table7", "Table8", "Table9", "Table10", "Table11" };
        static string[] _stringFunctions = new string[11] { "LEFT", "RIGHT", "SUBSTRING", "REMOVE", "REMOVE LAST", "TRIM", "LEFT & TRIM", "RIGHT & TRIM", "SUBSTRING & TRIM", "REMOVE & TRIM", "REMOVE LAST & TRIM" };
        static string[] _strFilterDataType = new string[3] { "String", "Numeric", "Date" };

        public static string[] ShortDateType { get { return _shortDateType; } }
        public static string[] FilterDataType { get { return _strFilterDataType; } }

        /// <summary>
        /// Each folder property calls HelperModule.getConfigValue again on every access. A config
        /// change is therefore picked up by the next list or load call without restarting.
        /// </summary>
        public static string CommonTemplateExcelFolder { get { return HelperModule.getConfigValue("AppConfigurations", "CommonTemplateExcelFolder"); } }
        public static string CommonTemplateExcelDraftFolder { get { return HelperModule.getConfigValue("AppConfigurations", "CommonTemplateExcelDraftFolder"); } }

        public static string CommonTemplateTextFolder { get { return HelperModule.getConfigValue("AppConfigurations", "CommonTemplateTextFolder"); } }
        public static string CommonTemplateTextDraftFolder { get { return HelperModule.getConfigValue("AppConfigurations", "CommonTemplateTextDraftFolder"); } }

        public static string SwiftFolder { get { return HelperModule.getConfigValue("AppConfigurations", "SwiftFolder"); } }
        public static string SwiftDraftFolder { get { return HelperModule.getConfigValue("AppConfigurations", "SwiftDraftFolder"); } }
        /// <summary>
        /// Shared extension for text, Excel and SWIFT templates; the ListAll methods prepend "*" to
        /// it as a search pattern.
        /// </summary>
        public static string CommonTemplateFileExtension { get { return ".mct"; } }
        /// <summary>
        /// Builds a new collection on each get from the full master list. It keeps only entries
        /// that are not drafts and whose TemplateStatus is true, so drafts and disabled templates
        /// never appear.
        /// </summary>
        public static MasterTemplateListCollection AllMasterTemplates
        {
            get
            {
                MasterTemplateListCollection oMasterTemplateList = new MasterTemplateListCollection();
                foreach (MasterTemplateList o in MasterTemplateModule.ListAllMasterTemplateList())
                {
                    if (!o.IsDraft)
                    {
                        if (o.TemplateStatus)
                        {
                            oMasterTemplateList.Add(o);
                        }
                    }
                }
                return oMasterTemplateList;
            }
        }

        /// <summary>
        /// Finds a master template by name, ignoring case and surrounding spaces; e.g. " abc "
        /// matches "ABC". The first match wins. When nothing matches, the result is a fresh empty
        /// MasterTemplateList, not null. A null argument throws on Trim.
        /// </summary>
        public static MasterTemplateList GetMasterTemplateList(string masterTemplateName)
        {
            MasterTemplateList templateList = new MasterTemplateList();
            foreach (MasterTemplateList o in MasterTemplateModule.ListAllMasterTemplateList())
            {
                if (o.TemplateName.Trim().ToUpper() == masterTemplateName.Trim().ToUpper())
                {
                    templateList = o;
                    break;
                }
            }
            return templateList;
        }

        public static string[] DateSeparator
        {
            get { return _dateSeparator; }
        }
        public static string[] DateType
        {
            get { return _dateType; }
        }
        public static string[] DecimalSeparator
        {
            get { return _decimalSeparator; }
        }
        public static string[] ThousandSeparator
        {
            get { return _thousandSeparator; }
        }
        public static string[] EnclosureCharacters
        {
            get { return _enclosureCharacters; }
        }
        public static string[] DelimiterCharacters
        {
            get { return _delimiterCharacters; }
        }
        public static string[] FilterOperator
        {
            get { return _filterOperator; }
        }
        public static string[] Operators1
        {
            get { return _operators1; }
        }
        public static string[] Operators2
        {
            get { return _operators2; }
        }
        public static string[] LookupTables
        {
            get { return _lookupTables; }
        }
        public static string[] StringFunctions
        {
            get { return _stringFunctions; }
        }

        /// <summary>
        /// Builds a display pattern from a separator and a date type taken from the arrays above.
        /// For example, "/" with "DDMMYYYY" gives "DD/MM/YYYY", and "&lt;Space&gt;" with "YYMMDD"
        /// gives "YY MM DD". An unknown type yields an empty string.
        /// </summary>
        public static string GetDateFormatPattern(string dtseparator, string dttype)
        {
            string sep = "";

            // "No Space" returns the type unchanged before the switch runs, so an unknown type
            // passes through here instead of becoming "".
            if (dtseparator == "No Space")
            {
                return dttype;
            }
            // The "<Space>" label must become an actual space before it is inserted between the
            // parts.
            if (dtseparator == "<Space>")
            {
                dtseparator = " ";
            }

            // sep starts as the separator and is then overwritten with the finished pattern.
            sep = dtseparator;
            switch (dttype)
            {
                case "DDMMYY":
                    sep = String.Format("DD{0}MM{0}YY", sep);
                    break;
                case "DDMMMYY":
                    sep = String.Format("DD{0}MMM{0}YY", sep);
                    break;
                case "DDMMYYYY":
                    sep = String.Format("DD{0}MM{0}YYYY", sep);
                    break;
                case "DDMMMYYYY":
                    sep = String.Format("DD{0}MMM{0}YYYY", sep);
                    break;
                case "MMDDYY":
                    sep = String.Format("MM{0}DD{0}YY", sep);
                    break;
                case "MMMDDYY":
                    sep = String.Format("MMM{0}DD{0}YY", sep);
                    break;
                case "MMDDYYYY":
                    sep = String.Format("MM{0}DD{0}YYYY", sep);
                    break;
                case "MMMDDYYYY":
                    sep = String.Format("MMM{0}DD{0}YYYY", sep);
                    break;
                case "YYMMDD":
                    sep = String.Format("YY{0}MM{0}DD", sep);
                    break;
                case "YYYYDDMM":
                    sep = String.Format("YYYY{0}DD{0}MM", sep);
                    break;
                case "YYYYMMDD":
                    sep = String.Format("YYYY{0}MM{0}DD", sep);
                    break;
                default:
                    sep = "";
                    break;
            }
            return sep;
        }

        /// <summary>
        /// Reads every enabled text template from CommonTemplateTextFolder. The Excel and SWIFT
        /// listers below follow the same steps, differing only in folder and target type.
        /// </summary>
        public static TextTemplateListCollection ListAllTextCommonTemplates()
        {
            TextTemplateListCollection textTemplateList = new TextTemplateListCollection();
            List<string> lstString = new List<string>();
            string[] filesArr;
            // One serializer is built per call and reused for every file in the loop.
            XmlSerializer serializer = new XmlSerializer(typeof(TextTemplateList));

            string _encryptedValue;
            try
            {
                textTemplateList.Clear();
                // Only the top folder is searched, for names ending in ".mct".
                filesArr = Directory.GetFiles(CommonTemplateTextFolder, "*" + CommonTemplateFileExtension);
                if (filesArr.Length > 0)
                {
                    lstString.AddRange(filesArr);
                }

                foreach (string _path in lstString)
                {
                    try
                    {
                        // Each file is XML whose /MagicFileTemplate/ListValue node holds an
                        // encrypted string. Only the first matching node is read.
                        XPathDocument xm = new XPathDocument(_path);
                        XPathNavigator nv = xm.CreateNavigator();
                        XPathNodeIterator it = nv.Select("/MagicFileTemplate/ListValue");
                        TextTemplateList fileTempList = new TextTemplateList();

                        it.MoveNext();
                        _encryptedValue = it.Current.Value;
                        // The decrypted text is turned into UTF-8 bytes so XmlSerializer can read
                        // the TextTemplateList from a stream.
                        using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(HelperModule.AESDecrypt(_encryptedValue))))
                        {
                            ms.Position = 0;
                            fileTempList = (TextTemplateList)serializer.Deserialize(ms);
                            // Disabled templates are read and then dropped, so they never reach
                            // callers.
                            if (fileTempList.IsEnabled)
                            {
                                textTemplateList.Add(fileTempList);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            catch (Exception)
            {
            }
            return textTemplateList;
        }

        /// <summary>
        /// Same procedure as ListAllTextCommonTemplates, but it reads CommonTemplateExcelFolder and
        /// deserializes CommonTemplateExcelList.
        /// </summary>
        public static CommonTemplateExcelListCollection ListAllExcelCommonTemplates()
        {
            CommonTemplateExcelListCollection excelTemplateList = new CommonTemplateExcelListCollection();
            List<string> lstString = new List<string>();
            string[] filesArr;
            XmlSerializer serializer = new XmlSerializer(typeof(CommonTemplateExcelList));

            string _encryptedValue;
            try
            {
                excelTemplateList.Clear();
                filesArr = Directory.GetFiles(CommonTemplateExcelFolder, "*" + CommonTemplateFileExtension);
                if (filesArr.Length > 0)
                {
                    lstString.AddRange(filesArr);
                }

                foreach (string _path in lstString)
                {
                    try
                    {
                        XPathDocument xm = new XPathDocument(_path);
                        XPathNavigator nv = xm.CreateNavigator();
                        XPathNodeIterator it = nv.Select("/MagicFileTemplate/ListValue");
                        CommonTemplateExcelList fileTempList = new CommonTemplateExcelList();

                        it.MoveNext();
                        _encryptedValue = it.Current.Value;
                        using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(HelperModule.AESDecrypt(_encryptedValue))))
                        {
                            ms.Position = 0;
                            fileTempList = (CommonTemplateExcelList)serializer.Deserialize(ms);
                            if (fileTempList.IsEnabled)
                            {
                                excelTemplateList.Add(fileTempList);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            catch (Exception)
            {
            }
            return excelTemplateList;
        }

        /// <summary>
        /// Same procedure as ListAllTextCommonTemplates, but it reads SwiftFolder and deserializes
        /// SwiftTemplateList.
        /// </summary>
        public static SwiftTemplateListCollection ListAllSWIFTCommonTemplates()
        {
            SwiftTemplateListCollection swiftTemplateList = new SwiftTemplateListCollection();
            List<string> lstString = new List<string>();
            string[] filesArr;
            XmlSerializer serializer = new XmlSerializer(typeof(SwiftTemplateList));
            string _encryptedValue;

            try
            {
                swiftTemplateList.Clear();
                filesArr = Directory.GetFiles(SwiftFolder, "*" + CommonTemplateFileExtension);
                if (filesArr.Length > 0)
                {
                    lstString.AddRange(filesArr);
                }
                foreach (string _path in lstString)
                {
                    try
                    {
                        XPathDocument xm = new XPathDocument(_path);
                        XPathNavigator nv = xm.CreateNavigator();
                        XPathNodeIterator it = nv.Select("/MagicFileTemplate/ListValue");
                        SwiftTemplateList fileTempList = new SwiftTemplateList();
                        it.MoveNext();
                        _encryptedValue = it.Current.Value;

                        using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(HelperModule.AESDecrypt(_encryptedValue))))
                        {
                            ms.Position = 0;
                            fileTempList = (SwiftTemplateList)serializer.Deserialize(ms);
                            if (fileTempList.IsEnabled)
                            {
                                swiftTemplateList.Add(fileTempList);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            catch (Exception)
            {
            }
            return swiftTemplateList;
        }

        /// <summary>
        /// The name is used without an extension; ".mct" is appended here. Reading and decoding the
        /// file are left to CommonTemplateTextDetail.LoadFromFile2.
        /// </summary>
        public static CommonTemplateTextDetail LoadTextCommonTemplate(string CommonTemplateName)
        {
            string orgPath = string.Empty;

            orgPath = Path.Combine(CommonTemplateTextFolder, CommonTemplateName + CommonTemplateFileExtension);

            CommonTemplateTextDetail tempCommonTemplate = CommonTemplateTextDetail.LoadFromFile2(orgPath);
            return tempCommonTemplate;
        }
        public static CommonTemplateExcelDetail LoadExcelCommonTemplate(string CommonTemplateName)
        {
            string orgPath = string.Empty;

            orgPath = Path.Combine(CommonTemplateExcelFolder, CommonTemplateName + CommonTemplateFileExtension);

            // Unlike the text and SWIFT loaders, the Excel loader calls LoadFromFile2 on a new
            // instance and returns that call's result.
            CommonTemplateExcelDetail tempCommonTemplate = new CommonTemplateExcelDetail().LoadFromFile2(orgPath);
            return tempCommonTemplate;
        }
        /// <summary>
        /// Builds the path under SwiftFolder and returns what SwiftTemplate.LoadFromFile2 gives
        /// back.
        /// </summary>
        public static SwiftTemplate LoadSWIFTCommonTemplate(string CommonTemplateName)
        {
            string orgPath = string.Empty;
            SwiftTemplate tempCommonTemplate = null;
            orgPath = Path.Combine(SwiftFolder, CommonTemplateName + CommonTemplateFileExtension);

            tempCommonTemplate = SwiftTemplate.LoadFromFile2(orgPath);
            return tempCommonTemplate;
        }
    }
}
