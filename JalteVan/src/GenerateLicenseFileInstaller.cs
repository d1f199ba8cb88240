/*
 * Runs as an installer custom action that sets up the application folder on the target machine.
 * Install writes a machine-bound license file: Util reads processor, baseboard and
 * operating-system identifiers through WMI, encrypts the text with DPAPI at machine scope and
 * stores it as Base64. OnAfterInstall then points the paths in appsettings.json at the install
 * folder, creates the working folder tree, seeds the default password and settings files from
 * embedded resources, and copies the help file and master templates from the install source.
 * Uninstall deletes the license and help files. Most paths are built by plain string
 * concatenation, so DP_TargetDir is expected to end with a backslash.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Resources;
using System.Xml;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

namespace JalteVan
{
    /// <summary>
    /// RunInstaller(true) lets the setup's custom-action host find this class and call Install,
    /// OnAfterInstall and Uninstall on it.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class GenerateLicenseFileInstaller : Installer
    {
        /// <summary>
        /// Appended to the target folder in Install to write the license and in Uninstall to find
        /// it, so both must use the same name.
        /// </summary>
        private const string _fileName = "magic.lic";
        private static string _path;
        private const bool IncludeGnuPG = true;
        private const bool IncludeGnuPGForIndia = true;
        private const bool InstallSQLServerCE = false;   

        /// <summary>
        /// Reads embedded resources by key; CreateNecessaryFile uses the keys OfflineIni,
        /// DefaultPassword and magicJSON for the contents of the files it seeds.
        /// </summary>
        private static ResourceManager MsgReader = new ResourceManager("JalteVan.Properties.Resources", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Constructor for GenerateLicenseFileInstaller.
        /// </summary>
        public GenerateLicenseFileInstaller()
        {
            // Attach the 'Committed' event.
            this.Committed += new InstallEventHandler(GenerateLicenseFileInstaller_Committed);
        }

        /// <summary>
        /// Called when the application is installed. Creates the license file.
        /// </summary>
        /// <param name="stateSaver">An IDictionary that saves the state of the computer during the installation.</param>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            // Context.Parameters is a StringDictionary, so a missing DP_TargetDir yields null and
            // ToString throws, which fails the install.
            stateSaver.Add("TargetDir", Context.Parameters["DP_TargetDir"].ToString());

            string path = (string)stateSaver["TargetDir"];
            // Plain concatenation: with DP_TargetDir "C:\App\" the license goes to
            // "C:\App\magic.lic", but without the trailing backslash it would become
            // "C:\Appmagic.lic".
            string file = path + GenerateLicenseFileInstaller._fileName;
            _path = path;
          
            // The license is built from the hardware of the machine running setup, and DPAPI
            // machine scope means only that machine can decrypt it.
            Util.GenerateLicense(file);
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
            base.OnAfterInstall(savedState);

            string path = Context.Parameters["DP_TargetDir"].ToString();
            // Runs first and reads appsettings.json, which must already be in the target folder; a
            // missing file throws and stops every later step.
            UpdateConfigFile(path);

            // Must come before CreateNecessaryFile, which writes into Default and
            // Default\Default_Backup without creating those folders itself.
            CreateNecessaryFolder(path);
            
            CreateNecessaryFile(path);
            // InstallPath is the source folder; both copy steps read from it (Help, and Master
            // Templates\<region>) and write into the target folder.
            CopyHelpFile(Context.Parameters["InstallPath"].ToString(), path);

            CopyMasterFile(Context.Parameters["InstallPath"].ToString(), path);
        }

        /// <summary>
        /// Called when the application is uninstalled. Removes the license file and the help file.
        /// </summary>
        /// <param name="savedState">An IDictionary that contains the state of the computer after the installation.</param>
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);

            // Built the same way as in Install, so it points at the license file that Install
            // wrote.
            string filename = Context.Parameters["DP_TargetDir"].ToString() + GenerateLicenseFileInstaller._fileName;

            if (File.Exists(filename))
            {
                try
                {
                    File.Delete(filename);
                }
                catch (IOException)
                {
                    // If the first delete fails with an IOException, the attributes are reset to
                    // Normal and the delete is tried once more; an exception from that retry
                    // propagates.
                    File.SetAttributes(filename, FileAttributes.Normal);
                    File.Delete(filename);
                }
            }

            // Path.Combine inserts a separator, so unlike the license path this one works whether
            // or not DP_TargetDir ends with a backslash.
            string filename2 = Path.Combine(Context.Parameters["DP_TargetDir"].ToString(), @"Help\ZALVALIX-MAGIC-HK-Help.chm");
            if (File.Exists(filename2))
            {
                try
                {
                    File.Delete(filename2);
                }
                catch (Exception)
                {
                    // Same retry as for the license file, but any exception from the first delete
                    // triggers it.
                    File.SetAttributes(filename2, FileAttributes.Normal);
                    File.Delete(filename2);
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// path is the install source and tPath the target folder; the help file is always replaced
        /// with the copy from the source.
        /// </summary>
        private void CopyHelpFile(string path, string tPath)
        {
            if (!Directory.Exists(Path.Combine(tPath, "Help")))
            {
                Directory.CreateDirectory(Path.Combine(tPath, "Help"));
            }

            // An existing copy has its attributes cleared and is deleted first, so a read-only
            // file left by an earlier install does not block the overwrite.
            if (File.Exists(Path.Combine(tPath, @"Help\ZALVALIX-MAGIC-HK-Help.chm")))
            {
                File.SetAttributes(Path.Combine(tPath, @"Help\ZALVALIX-MAGIC-HK-Help.chm"), FileAttributes.Normal);
                File.Delete(Path.Combine(tPath, @"Help\ZALVALIX-MAGIC-HK-Help.chm"));
            }

            // A missing source help file makes File.Copy throw, which fails the after-install
            // step.
            File.Copy(Path.Combine(path, @"Help\ZALVALIX-MAGIC-HK-Help.chm"),
                Path.Combine(tPath, @"Help\ZALVALIX-MAGIC-HK-Help.chm"),
                true);
        }

        /// <summary>
        /// Unlike the help file, these templates are copied only when absent, so templates already
        /// in the target Master folder survive a reinstall unchanged.
        /// </summary>
        private void CopyMasterFile(string path, string tPath)
        {
            //Copy Master File (Templates) -- 10322872 -- 20150609 ADD --
            string[] masterFileNames = { "Auto Cheque Import.mmt", 
                                             "FPS.mmt",
                                             "Funds Transfer Instruction ACMS.mmt",
                                             "Funds Transfer Instruction ACMS ISO20022.mmt",
                                             "GCMS Plus - HONG KONG.mmt",
                                             "GCMS Plus - HONG KONG ISO20022.mmt"
                                         };

            if (!Directory.Exists(Path.Combine(tPath, "Master")))
            {
                Directory.CreateDirectory(Path.Combine(tPath, "Master"));
            }

            // Fixed region name that selects the source subfolder; for "FPS.mmt" the source is
            // <InstallPath>\Master Templates\Hong Kong\FPS.mmt and the target is
            // <target>\Master\FPS.mmt.
            string region = "Hong Kong";

            //Copy Master File (Templates) -- 10322872 -- 20150609 ADD --
            foreach (string masterFileName in masterFileNames)
            {
                // The existence check and overwrite=false together mean File.Copy never replaces a
                // file here.
                if (!File.Exists(Path.Combine(tPath, @"Master\" + masterFileName)))
                {
                    File.Copy(Path.Combine(path, @"Master Templates\" + region + @"\" + masterFileName),
                        Path.Combine(tPath, @"Master\" + masterFileName), false);
                }
            }
        }

        /// <summary>
        /// Creates the necessary folder structure for MagicIS Pro.
        /// </summary>
        /// <param name="path"></param>
        private void CreateNecessaryFolder(string path)
        {
            //Common
            if (!Directory.Exists(path + "Common"))
            {
                // Parents are listed before their children, and every name is appended directly to
                // path, so the folders land inside the install folder only when path ends with a
                // separator.
                Directory.CreateDirectory(path + "Common");
            }

            //Common\Draft
            if (!Directory.Exists(path + @"Common\Draft"))
            {
                Directory.CreateDirectory(path + @"Common\Draft");
            }

            //Common Excel
            if (!Directory.Exists(path + "Common Excel"))
            {
                Directory.CreateDirectory(path + "Common Excel");
            }

            //Common Excel \Draft 
            if (!Directory.Exists(path + @"Common Excel\Draft"))
            {
                Directory.CreateDirectory(path + @"Common Excel\Draft");
            }

            //Default
            if (!Directory.Exists(path + "Default"))
            {
                Directory.CreateDirectory(path + "Default");
            }

            //Default Backup
            if (!Directory.Exists(path + @"Default\Default_Backup"))
            {
                // Receives the backup password files that CreateNecessaryFile rewrites on every
                // install.
                Directory.CreateDirectory(path + @"Default\Default_Backup");
            }

            //GCMS-MT
            if (!Directory.Exists(path + @"GCMS-MT"))
            {
                Directory.CreateDirectory(path + @"GCMS-MT");
            }

            //GCMS-MT Archive
            if (!Directory.Exists(path + @"GCMS-MT\Archive"))
            {
                Directory.CreateDirectory(path + @"GCMS-MT\Archive");                
            }

            //GCMS-MT Master
            if (!Directory.Exists(path + @"GCMS-MT\Master"))
            {
                Directory.CreateDirectory(path + @"GCMS-MT\Master");   
            }

            //GCMS-MT Save
            if (!Directory.Exists(path + @"GCMS-MT\Save"))
            {
                Directory.CreateDirectory(path + @"GCMS-MT\Save");
            }
			
			//GCMS-MT Upload
            if (!Directory.Exists(path + @"GCMS-MT\Upload"))
            {
                Directory.CreateDirectory(path + @"GCMS-MT\Upload");    
            }

            //Master 
            if (!Directory.Exists(path + @"Master"))
            {
                // Also the destination of the templates copied by CopyMasterFile and of the
                // MasterTemplateViewFolder setting.
                Directory.CreateDirectory(path + @"Master");       
            }

            //Master/Draft
            if (!Directory.Exists(path + @"Master\Draft"))
            {
                Directory.CreateDirectory(path + @"Master\Draft");   
            }

            //Sample Source
            if (!Directory.Exists(path + "Sample Source"))
            {
                Directory.CreateDirectory(path + "Sample Source");   
            }

            //Intermediary
            if (!Directory.Exists(path + "Intermediary"))
            {
                Directory.CreateDirectory(path + "Intermediary");   
            }

            //SWIFT
            if (!Directory.Exists(path + "SWIFT"))
            {
                Directory.CreateDirectory(path + "SWIFT");     
            }

            //SWIFT/Draft
            if (!Directory.Exists(path + @"SWIFT\Draft"))
            {
                Directory.CreateDirectory(path + @"SWIFT\Draft");  
            }

            //Definition
            if (!Directory.Exists(path + "Definition"))
            {
                Directory.CreateDirectory(path + "Definition");
            }

            //Converted Common
            if (!Directory.Exists(path + "Converted Common"))
            {
                Directory.CreateDirectory(path + "Converted Common");
            }

            //Converted SWIFT
            if (!Directory.Exists(path + "Converted SWIFT"))
            {
                Directory.CreateDirectory(path + "Converted SWIFT");
            }
            //20130022 ADD mssql CE
            if (!Directory.Exists(path + "MagicDB"))
            {
                // These two folders match the MagicDB and Sqlite settings that UpdateConfigFile
                // writes into appsettings.json.
                Directory.CreateDirectory(path + "MagicDB");
            }
            //20130022 ADD Sqlite
            if (!Directory.Exists(path + "Sqlite"))
            {
                Directory.CreateDirectory(path + "Sqlite");
            }
        }

        /// <summary>
        /// Updates the config file after JIT installation.
        /// </summary>
        private void UpdateConfigFile(string path)
        {
            // Drops one trailing backslash so the file name below gets a single separator:
            // "C:\App\" becomes "C:\App" and then "C:\App\appsettings.json".
            if (path.EndsWith(("\\"))) path = path.Substring(0, path.Length - 1);

            var filename = path + "\\appsettings.json";

            var files = File.ReadAllText(filename);
            // Parsed as a dynamic JSON object so UpdateSetting can index it by section and
            // property name without a typed model.
            dynamic jsonObj = JsonConvert.DeserializeObject(files);
            // Each call sets AppConfigurations.<name> to an absolute path under the install
            // folder, e.g. "C:\App" with "Common Excel\Draft" gives "C:\App\Common Excel\Draft".
            UpdateSetting(path, "CommonTemplateExcelDraftFolder", ref jsonObj, "Common Excel\\Draft");
            UpdateSetting(path, "CommonTemplateExcelFolder", ref jsonObj, "Common Excel");
            UpdateSetting(path, "CommonTemplateTextDraftFolder", ref jsonObj, "Common\\Draft");
            UpdateSetting(path, "CommonTemplateTextFolder", ref jsonObj, "Common");
            UpdateSetting(path, "SwiftDraftFolder", ref jsonObj, "SWIFT\\Draft");
            UpdateSetting(path, "SwiftFolder", ref jsonObj, "SWIFT");
            UpdateSetting(path, "MasterTemplateViewDraftFolder", ref jsonObj, "Master\\Draft");
            UpdateSetting(path, "MasterTemplateViewFolder", ref jsonObj, "Master");
            UpdateSetting(path, "ConvertCommonFolder", ref jsonObj, "Converted Common");
            UpdateSetting(path, "ConvertSWIFTFolder", ref jsonObj, "Converted SWIFT");
            UpdateSetting(path, "SampleSourceFolder", ref jsonObj, "Sample Source");
            // This entry names a file inside the Intermediary folder, not a folder.
            UpdateSetting(path, "IntermediateFile", ref jsonObj, "Intermediary\\MDTOutput.txt");
            UpdateSetting(path, "DefinitionFileFolder", ref jsonObj, "Definition");
            UpdateSetting(path, "MagicDB", ref jsonObj, "MagicDB"); //20130022 Add - 新增MagicDB設定
            UpdateSetting(path, "Sqlite", ref jsonObj, "Sqlite"); //20130022 Add - 新增Sqlite設定
            UpdateSetting(path, "GnuPGHome", ref jsonObj, "GnuPGHome"); //20130022 Add - 新增 GnuPG 設定
            // The GnuPG entries point at an executable and a public key file inside a GnuPG147
            // folder under the install path.
            UpdateSetting(path, "Gnu147", ref jsonObj, "GnuPG147\\gpg.exe"); //20130022 Add - 新增 GnuPG 設定
            UpdateSetting(path, "Gnu147PubKey", ref jsonObj, "GnuPG147\\OmakaseIndia_pub.asc"); //20130022 Add - 新增 GnuPG 設定

            // The whole object is written back with indented formatting, replacing the original
            // file's layout.
            var output = JsonConvert.SerializeObject(jsonObj, Newtonsoft.Json.Formatting.Indented);
            File.WriteAllText(filename, output);           
        }

        /// <summary>
        /// Creates the necessary files for MagicIS Pro.
        /// </summary>
        private void CreateNecessaryFile(string path)
        {
            // Create the default offline password file
            string offlineIniFilename = path + @"Default\Offline.ini";
            // Created only when absent, so an existing Offline.ini is kept on reinstall.
            if (!File.Exists(offlineIniFilename))
            {
                File.WriteAllText(offlineIniFilename, MsgReader.GetString("OfflineIni"));
            }

            // Create and backup necessary default password file
            string passwordFilename_Adm = path + @"Default\pAdm.dat";
            string passwordFilename_Common = path + @"Default\pCommon.dat";
            string passwordFilename_Super = path + @"Default\pSuper.dat";
            string passwordMagicJSON = path + "magic.json";
            // The live password files and magic.json are seeded only when missing, so changed
            // passwords survive a reinstall.
            if (!File.Exists(passwordFilename_Adm))
            {
                File.WriteAllText(passwordFilename_Adm, MsgReader.GetString("DefaultPassword"));
            }
            if (!File.Exists(passwordFilename_Common))
            {
                File.WriteAllText(passwordFilename_Common, MsgReader.GetString("DefaultPassword"));
            }
            if (!File.Exists(passwordFilename_Super))
            {
                File.WriteAllText(passwordFilename_Super, MsgReader.GetString("DefaultPassword"));
            }
            if (!File.Exists(passwordMagicJSON))
            {
                File.WriteAllText(passwordMagicJSON, MsgReader.GetString("magicJSON"));
            }

            // The backup copies are treated differently: each one is deleted if present and
            // rewritten, so Default_Backup always holds the resource default whatever the live
            // files contain.
            var backupPasswordFilenameAdm = path + @"Default\Default_Backup\pAdm.dat";
            var backupPasswordFilenameCommon = path + @"Default\Default_Backup\pCommon.dat";
            var backupPasswordFilenameSuper = path + @"Default\Default_Backup\pSuper.dat";

            if (File.Exists(backupPasswordFilenameAdm))
            {
                File.Delete(backupPasswordFilenameAdm);
            }
            File.WriteAllText(backupPasswordFilenameAdm, MsgReader.GetString("DefaultPassword"));

            if (File.Exists(backupPasswordFilenameCommon))
            {
                File.Delete(backupPasswordFilenameCommon);
            }
            File.WriteAllText(backupPasswordFilenameCommon, MsgReader.GetString("DefaultPassword"));

            if (File.Exists(backupPasswordFilenameSuper))
            {
                File.Delete(backupPasswordFilenameSuper);
            }
            File.WriteAllText(backupPasswordFilenameSuper, MsgReader.GetString("DefaultPassword"));
        }

        /// <summary>
        /// Updates the setting specified by the property name and the folder. (Use Newtonsoft.Json)
        /// </summary>
        /// <param name="AppPath">The current application path.</param>
        /// <param name="propertyName">The name of setting in AppConfigurations of appsettings.json.</param>
        /// <param name="jsonObj">The json object.</param>
        /// <param name="newFolder">The new folder.</param>
        private void UpdateSetting(string AppPath, string propertyName, ref dynamic jsonObj, string newFolder)
        {
            try
            {
                // If AppConfigurations is missing, the lookup returns null and the assignment
                // throws; the empty catch swallows it, so every setting is skipped silently. A
                // missing property inside an existing section is added.
                jsonObj["AppConfigurations"][propertyName] = Path.Combine(AppPath, newFolder);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// GenerateLicenseFileInstaller Committed Event Handler.
        /// </summary>
        private void GenerateLicenseFileInstaller_Committed(object sender, InstallEventArgs e)
        {
        }

        #region 安裝GnuPG
        private void ImportGnu147PubKey(string path)
        {
            var filename = path + "ZALVALIX-MAGIC-HK.exe.config";

            XmlDocument doc = new XmlDocument();
            doc.Load(filename);

            XmlNode node1 = doc.SelectSingleNode("configuration/applicationSettings/ZALVALIX.Magic.UI.My.MySettings/setting[@name='Gnu147PubKey']");
            XmlNode node2 = node1.SelectSingleNode("value");
            string Gnu147PubKey = node2.InnerText;

            XmlNode node3 = doc.SelectSingleNode("configuration/applicationSettings/ZALVALIX.Magic.UI.My.MySettings/setting[@name='Gnu147']");
            XmlNode node4 = node3.SelectSingleNode("value");
            string Gnu147 = node4.InnerText;

            if (File.Exists(Gnu147PubKey) && File.Exists(Gnu147))
            {
                System.Diagnostics.Process importProcess = System.Diagnostics.Process.Start(Gnu147
                    , "--import \"" + Gnu147PubKey + "\"");
                importProcess.WaitForExit();
                if (importProcess.ExitCode != 0)
                {
                    throw new Exception("Failed to import public key file!");
                }
                importProcess.Close();
                importProcess.Dispose();
            }
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Builds and writes the license file; GenerateLicense is the only entry point the installer
    /// calls.
    /// </summary>
    public class Util
    {
        /// <summary>
        /// Generate the license data and then writes to the specified file.
        /// </summary>
        /// <param name="file">The license file.</param>
        public static void GenerateLicense(string file)
        {
            string licData = GenerateLicenseData();
            // Plain text becomes UTF-8 bytes, then DPAPI ciphertext, then Base64 text, which
            // overwrites any existing file at that path.
            File.WriteAllText(file, DPAPIProtect(licData));
        }

        private static string DPAPIProtect(string plainText)
        {
            byte[] plain = System.Text.Encoding.UTF8.GetBytes(plainText);
            byte[] protectedData = DPAPI.Protect(plain);
            // Base64 turns the binary ciphertext into text so it can be written with
            // File.WriteAllText.
            string bText64 = Convert.ToBase64String(protectedData);

            return bText64;
        }

        private static string DPAPIUnProtect(string encryptedTextBase64)
        {
            byte[] protectedData = Convert.FromBase64String(encryptedTextBase64);

            byte[] plain = DPAPI.Unprotect(protectedData);

            return System.Text.Encoding.UTF8.GetString(plain);
        }

        /// <summary>
        /// Generates the unique license data.
        /// </summary>
        /// <returns></returns>
        private static string GenerateLicenseData()
        {
            // One "Key = value" line per WMI instance: a machine with two processor entries gives
            // two "CPU ID = ..." lines, followed by the baseboard and operating-system lines.
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

            System.Management.ManagementObjectSearcher searcher =
              new System.Management.ManagementObjectSearcher("Select * From Win32_Processor");

            System.Management.ManagementObjectCollection mObject_Col = searcher.Get();

            foreach (System.Management.ManagementObject obj in mObject_Col)
            {

                // An instance with no ProcessorID formats as an empty value, giving "CPU ID = ".
                stringBuilder.AppendLine(string.Format("CPU ID = {0}", obj["ProcessorID"]));
                obj.Dispose();
            }

            // Motherboard Serial
            searcher = new System.Management.ManagementObjectSearcher("Select * From Win32_BaseBoard");
            mObject_Col = searcher.Get();

            foreach (System.Management.ManagementObject obj in mObject_Col)
            {
                stringBuilder.AppendLine(string.Format("MBSerialNumber = {0}", obj["SerialNumber"]));
            }

            // System Serial
            searcher = new System.Management.ManagementObjectSearcher("Select * From Win32_OperatingSystem");
            mObject_Col = searcher.Get();

            foreach (System.Management.ManagementObject obj in mObject_Col)
            {
                stringBuilder.AppendLine(string.Format("SerialNumber = {0}", obj["SerialNumber"]));
            }

            searcher.Dispose();
            searcher = null;
            // The result is the plain text that GenerateLicense encrypts; the same hardware in the
            // same WMI order reproduces the same text.
            return stringBuilder.ToString();
        }
    }

}
