/*
 * A setup-project installer that prepares the target folder. Install records DP_TargetDir in the
 * saved state and writes magic.lic there through HelperModule.GenerateLicense. OnAfterInstall then
 * creates the folder tree, seeds default files from resource strings and copies the help file over
 * from InstallPath. The Committed handler starts the SQL Server Compact setup package if it sits
 * beside the install source, and otherwise shows a warning. Uninstall deletes the license file and
 * the copied help file. Paths are joined by plain concatenation, so DP_TargetDir has to end with a
 * backslash.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Microsoft.Win32;
using System.Configuration.Install;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources;
using System.Xml;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common.Configuration.models;


namespace SYRETEC.ZALVALIX.MAGIC.Common.CustomInstaller
{
	/// <summary>
	/// RunInstaller(true) lets installer tools discover this class and run its Install and
	/// Uninstall steps.
	/// </summary>
	[RunInstaller(true)]
	public class GenerateLicenseFileInstaller : Installer
	{
		/// <summary>
		/// Appended straight to the target folder, so "C:\App\" gives "C:\App\magic.lic".
		/// </summary>
		const string _fileName = "magic.lic";
		/// <summary>
		/// Static, and holds the target folder from the most recent Install call in this process.
		/// </summary>
		static string _path;

		const bool IncludeGnuPG = true;
		const bool IncludeGnuPGForIndia = true;

		private static ResourceManager MsgReader = new ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

		public GenerateLicenseFileInstaller()
		{
			// Hooked up in the constructor so the handler fires once the whole installation has
			// been committed.
			Committed += new InstallEventHandler(GenerateLicenseFileInstaller_Committed);
		}

		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);

			// The target folder is written to stateSaver, which the installer framework keeps. Add
			// throws if the TargetDir key is already there.
			stateSaver.Add("TargetDir", this.Context.Parameters["DP_TargetDir"].ToString());

			String path = (String)stateSaver["TargetDir"];
			String text = path + _fileName;
			_path = path;
			HelperModule.GenerateLicense(text);
		}

		/// <summary>
		/// Runs after Install. Folders must be created before the files, because
		/// CreateNecessaryFile writes into the Default folder.
		/// </summary>
		protected override void OnAfterInstall(IDictionary savedState)
		{
			base.OnAfterInstall(savedState);

			string path = Context.Parameters["DP_TargetDir"].ToString();
			CreateNecessaryFolder(path);
			CreateNecessaryFile(path);
			// InstallPath is the source root that holds Help\ZALVALIX-MAGIC-HK-Help.chm; the
			// target folder receives the copy.
			CopyHelpFile(Context.Parameters["InstallPath"].ToString(), path);
		}

		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);
			// The folder is read from the context parameters again, not from savedState.
			string path = Context.Parameters["DP_TargetDir"].ToString();
			string text = path + _fileName;
			// On an IOException the attributes are reset to Normal and the delete is tried once
			// more; a second failure propagates.
			if (File.Exists(text))
			{
				try
				{
					System.IO.File.Delete(text);
				}
				catch (IOException)
				{
					System.IO.File.SetAttributes(text, FileAttributes.Normal);
					System.IO.File.Delete(text);

				}
			}
			// Help\ZALVALIX-MAGIC-HK-Help.chm under the target folder is the copy made by
			// CopyHelpFile at install time.
			string view = System.IO.Path.Combine(path, "Help\\ZALVALIX-MAGIC-HK-Help.chm");
			// Same retry as for the license file, but here any exception from the first delete
			// triggers it.
			if (File.Exists(view))
			{
				try
				{
					System.IO.File.Delete(view);
				}
				catch (Exception)
				{
					System.IO.File.SetAttributes(view, FileAttributes.Normal);
					System.IO.File.Delete(view);
				}
			}
		}

		/// <summary>
		/// Path.Combine inserts a separator if needed, so here tPath need not end with a backslash.
		/// The Help folder is created first so that the copy has a destination.
		/// </summary>
		private void CopyHelpFile(string path, string tPath)
		{
			if (!System.IO.Directory.Exists(System.IO.Path.Combine(tPath, "Help")))
			{
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(tPath, "Help"));
			}

			// If file found, delete it    
			if (System.IO.File.Exists(System.IO.Path.Combine(tPath, "Help\\ZALVALIX-MAGIC-HK-Help.chm")))
			{
				// Attributes are cleared before deleting so a read-only earlier copy can be
				// removed; Copy then overwrites anyway.
				System.IO.File.SetAttributes(System.IO.Path.Combine(tPath, "Help\\ZALVALIX-MAGIC-HK-Help.chm"), FileAttributes.Normal);
				System.IO.File.Delete(System.IO.Path.Combine(tPath, "Help\\ZALVALIX-MAGIC-HK-Help.chm"));
			}
			System.IO.File.Copy(System.IO.Path.Combine(path, "Help\\ZALVALIX-MAGIC-HK-Help.chm"), System.IO.Path.Combine(tPath, "Help\\ZALVALIX-MAGIC-HK-Help.chm"), true);
		}

		/// <summary>
		/// Builds the fixed folder tree under path. Each parent appears before its Draft, Archive,
		/// Master, Save or Upload child, and existing folders are left alone.
		/// </summary>
		private void CreateNecessaryFolder(string path)
		{
			if (!System.IO.Directory.Exists(path + "Common"))
				System.IO.Directory.CreateDirectory(path + "Common");

			if (!System.IO.Directory.Exists(path + "Common\\Draft"))
				System.IO.Directory.CreateDirectory(path + "Common\\Draft");

			if (!System.IO.Directory.Exists(path + "Common Excel"))
				System.IO.Directory.CreateDirectory(path + "Common Excel");

			if (!System.IO.Directory.Exists(path + "Common Excel\\Draft"))
				System.IO.Directory.CreateDirectory(path + "Common Excel\\Draft");

			if (!System.IO.Directory.Exists(path + "Default"))
				System.IO.Directory.CreateDirectory(path + "Default");

			if (!System.IO.Directory.Exists(path + "GCMS-MT"))
				System.IO.Directory.CreateDirectory(path + "GCMS-MT");

			if (!System.IO.Directory.Exists(path + "GCMS-MT\\Archive"))
				System.IO.Directory.CreateDirectory(path + "GCMS-MT\\Archive");

			if (!System.IO.Directory.Exists(path + "GCMS-MT\\Master"))
				System.IO.Directory.CreateDirectory(path + "GCMS-MT\\Master");

			if (!System.IO.Directory.Exists(path + "GCMS-MT\\Save"))
				System.IO.Directory.CreateDirectory(path + "GCMS-MT\\Save");

			if (!System.IO.Directory.Exists(path + "GCMS-MT\\Upload"))
				System.IO.Directory.CreateDirectory(path + "GCMS-MT\\Upload");

			if (!System.IO.Directory.Exists(path + "Sample Source"))
				System.IO.Directory.CreateDirectory(path + "Sample Source");

			if (!System.IO.Directory.Exists(path + "Master"))
				System.IO.Directory.CreateDirectory(path + "Master");

			if (!System.IO.Directory.Exists(path + "Master\\Draft"))
				System.IO.Directory.CreateDirectory(path + "Master\\Draft");

			if (!System.IO.Directory.Exists(path + "Intermediary"))
				System.IO.Directory.CreateDirectory(path + "Intermediary");

			if (!System.IO.Directory.Exists(path + "SWIFT"))
				System.IO.Directory.CreateDirectory(path + "SWIFT");

			if (!System.IO.Directory.Exists(path + "SWIFT\\Draft"))
				System.IO.Directory.CreateDirectory(path + "SWIFT\\Draft");

			if (!System.IO.Directory.Exists(path + "Definition"))
				System.IO.Directory.CreateDirectory(path + "Definition");

			if (!System.IO.Directory.Exists(path + "Converted Common"))
				System.IO.Directory.CreateDirectory(path + "Converted Common");

			if (!System.IO.Directory.Exists(path + "Converted SWIFT"))
				System.IO.Directory.CreateDirectory(path + "Converted SWIFT");

			if (!System.IO.Directory.Exists(path + "MagicDB"))
				System.IO.Directory.CreateDirectory(path + "MagicDB");
        }

        /// <summary>
        /// Loads ZALVALIX-MAGIC-HK.exe.config from path, points each listed setting at an absolute
        /// path under path, and saves the file back in place.
        /// </summary>
        private void UpdateConfigFile(string path)
        {
            string file = path + @"ZALVALIX-MAGIC-HK.exe.config";

            XmlDocument xmldoc = new XmlDocument();

            // Load Document
            xmldoc.Load(file);

            // With path "C:\App\" this setting becomes "C:\App\Common Excel\Draft".
            UpdateSetting(path, "CommonTemplateExcelDraftFolder", ref xmldoc, @"Common Excel\Draft");
            UpdateSetting(path, "CommonTemplateExcelFolder", ref xmldoc, @"Common Excel");
            UpdateSetting(path, "CommonTemplateTextDraftFolder", ref xmldoc, @"Common\Draft");
            UpdateSetting(path, "CommonTemplateTextFolder", ref xmldoc, @"Common");
            UpdateSetting(path, "SwiftDraftFolder", ref xmldoc, @"Swift\Draft");
            UpdateSetting(path, "SwiftFolder", ref xmldoc, @"Swift");
            UpdateSetting(path, "MasterTemplateViewDraftFolder", ref xmldoc, @"Master\Draft");
            UpdateSetting(path, "MasterTemplateViewFolder", ref xmldoc, @"Master");
            UpdateSetting(path, "ConvertCommonFolder", ref xmldoc, @"Converted Common");
            UpdateSetting(path, "ConvertSWIFTFolder", ref xmldoc, @"Converted Swift");
            UpdateSetting(path, "SampleSourceFolder", ref xmldoc, @"Sample Source");
            UpdateSetting(path, "IntermediateFile", ref xmldoc, @"Intermediary\MDTOutput.txt");
            UpdateSetting(path, "DefinitionFileFolder", ref xmldoc, @"Definition");
            // The MagicDB setting is set to the MagicDB folder created by CreateNecessaryFolder.
            UpdateSetting(path, "MagicDB", ref xmldoc, @"MagicDB");
            UpdateSetting(path, "GnuPGHome", ref xmldoc, @"GnuPGHome");
            UpdateSetting(path, "Gnu147", ref xmldoc, @"GnuPG147\gpg.exe");
            UpdateSetting(path, "Gnu147PubKey", ref xmldoc, @"GnuPG147\OmakaseIndia_pub.asc");

            // Save XML file.
            xmldoc.Save(file);
        }

        /// <summary>
        /// Writes each default file only when it is missing, so a reinstall keeps existing content.
        /// It needs the Default folder to exist already, since WriteAllText does not create
        /// folders.
        /// </summary>
        private void CreateNecessaryFile(string path)
        {
            string offlineFile = path + @"Default\Offline.ini";
            string adminFile = path + @"Default\pAdm.dat";
            string commonFile = path + @"Default\pCommon.dat";
            string superPFile = path + @"Default\pSuper.dat";
            string magicXML = path + @"magic.xml";

            if (!File.Exists(offlineFile))
            {
                // The file content is the resource string itself.
                File.WriteAllText(offlineFile, (string)MsgReader.GetString("OfflineIni"));
            }
            if (!File.Exists(adminFile))
            {
                File.WriteAllText(adminFile, (string)MsgReader.GetString("DefaultPassword"));
            }
            if (!File.Exists(commonFile))
            {
                File.WriteAllText(commonFile, (string)MsgReader.GetString("DefaultPassword"));
            }
            if (!File.Exists(superPFile))
            {
                File.WriteAllText(superPFile, (string)MsgReader.GetString("DefaultPassword"));
            }
            if (!File.Exists(magicXML))
            {
                File.WriteAllText(magicXML, (string)MsgReader.GetString("magicXML"));
            }
        }

        private void UpdateSetting(string AppPath, string propertyName, ref XmlDocument configDoc, string newFolder)
        {
            // The setting name is spliced into the XPath. If no matching setting exists, node is
            // null and the next line throws NullReferenceException.
            XmlNode node = configDoc.SelectSingleNode("configuration/applicationSettings/ZALVALIX.Magic.UI.My.MySettings/setting[@name='" + propertyName + "']");
            XmlNode node1 = node.SelectSingleNode("value");
            // The value element's text is replaced with the combined absolute path.
            node1.InnerText = Path.Combine(AppPath, newFolder);

        }

        /// <summary>
        /// The package is looked for one folder above InstallPath. Process.Start returns without
        /// waiting, so that setup runs alongside the rest of the installer.
        /// </summary>
        private void GenerateLicenseFileInstaller_Committed(object sender, InstallEventArgs e)
		{
            // Install SQL Server Compact Edition.
            string path = Path.Combine(Context.Parameters["InstallPath"].ToString(), @"..\SQL Server Compact Edition\SQLServerCE31-EN.msi");
            FileInfo fi = new FileInfo(path);
            if (fi.Exists)
            {
                Process.Start(fi.FullName);
            }
            else
            {
                MessageBox.Show("Microsoft SQL Server Compact Edition is missing!, Install it manually", "SQLCE Not Found!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Reads the Gnu147PubKey and Gnu147 values from the exe config and runs that gpg with
        /// --import on the key file, waiting for it to exit. Nothing happens unless both files
        /// exist.
        /// </summary>
        private void ImportGnu147PubKey(string path)
        {
            string file = path + @"ZALVALIX-MAGIC-HK.exe.config";

            XmlDocument xmldoc = new XmlDocument();

            // Load Document
            xmldoc.Load(file);

            XmlNode node = xmldoc.SelectSingleNode("configuration/applicationSettings/ZALVALIX.Magic.UI.My.MySettings/setting[@name='Gnu147PubKey']");
            XmlNode node1 = node.SelectSingleNode("value");
            string path3 = node1.InnerText;

            node = xmldoc.SelectSingleNode("configuration/applicationSettings/ZALVALIX.Magic.UI.My.MySettings/setting[@name='Gnu147']");
            node1 = node.SelectSingleNode("value");
            string path2 = node1.InnerText;

            if (File.Exists(path3) && File.Exists(path2))
            {
                Process proc = Process.Start(path2, "--import \"" + path3 + "\"");
                proc.WaitForExit();
                // A non-zero gpg exit code aborts with an exception, in which case the process
                // object is not closed here.
                if (proc.ExitCode != 0)
                {
                    throw new Exception("Failed to import public key file!");
                }
                proc.Close();
                proc.Dispose();
            }
        }
    }
}
