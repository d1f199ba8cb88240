/*
 * Runs the licence-file installer against a fresh temporary target folder and checks what it
 * leaves there. The constructor makes the folder, seeds it with the repository's appsettings.json
 * and finds the setup source folder. Installer builds the installer from named parameters, and
 * Install runs Install and then the non-public OnAfterInstall. One test inspects the licence,
 * settings, default files, help and master templates, then uninstalls with the same state. The
 * other shows that leaving out InstallPath makes the install throw before the help file is copied.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using JalteVan;
using Newtonsoft.Json.Linq;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using Xunit;

namespace Magic.Tests
{
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// The six template files expected in the installed Master folder; the main test also
        /// compares their names without extension with the templates the module lists.
        /// </summary>
        private static readonly string[] MasterTemplates =
        {
            "Auto Cheque Import.mmt", "FPS.mmt", "Funds Transfer Instruction ACMS.mmt",
            "Funds Transfer Instruction ACMS ISO20022.mmt", "GCMS Plus - HONG KONG.mmt",
            "GCMS Plus - HONG KONG ISO20022.mmt"
        };

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each test instance works in its
        /// own folder under the system temp path.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "magic-install-" + Guid.NewGuid().ToString("N"));
        private readonly string _target;
        private readonly string _setup;

        public InstallerTests()
        {
            // The trailing separator lets the tests append file names straight to _target, as in
            // _target + "magic.lic".
            _target = Path.Combine(_root, "app") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(_target);
            // The program's settings and the setup's source folder, as they ship beside the code.
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(repo, "SYRETEC", "Setup"))) repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
            // The loop above climbs from the test output folder, trimming the trailing separator
            // so GetDirectoryName yields the parent rather than the same folder; the installer
            // then edits this copy, not the repository's settings file.
            File.Copy(Path.Combine(repo, "SYRETEC", "appsettings.json"), Path.Combine(_target, "appsettings.json"));
            _setup = Path.Combine(repo, "SYRETEC", "Setup");
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        private static GenerateLicenseFileInstaller Installer(params string[] parameters)
        {
            // Set by name, as the README's host does: Mono's InstallContext(string, string[])
            // lower-cases the values it parses.
            var installer = new GenerateLicenseFileInstaller { Context = new InstallContext() };
            foreach (string parameter in parameters)
                installer.Context.Parameters[parameter.Split('=')[0]] = parameter.Substring(parameter.IndexOf('=') + 1);
            return installer;
        }

        /// <summary>
        /// The host's install steps, as Mono's installutil takes them: Install, then OnAfterInstall.
        /// </summary>
        private static void Install(Installer installer, IDictionary state)
        {
            installer.Install(state);
            try
            {
                // OnAfterInstall is not public, so it is reached by reflection on the installer's
                // concrete type.
                typeof(GenerateLicenseFileInstaller).GetMethod("OnAfterInstall", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(installer, new object[] { state });
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps whatever the method throws; rethrowing the inner exception lets
                // callers such as the missing-path test see the installer's own exception.
                throw e.InnerException;
            }
        }

        [Fact]
        public void InstallWritesTheLicenceSettingsAndDefaultsAndUninstallRemovesLicenceAndHelp()
        {
            var installer = Installer("DP_TargetDir=" + _target, "InstallPath=" + _setup);
            var state = new Hashtable();

            Install(installer, state);

            // The licence file is read back through Util's non-public DPAPIUnProtect; only the
            // three expected key prefixes are checked among its lines.
            string licence = (string)typeof(Util).GetMethod("DPAPIUnProtect", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { File.ReadAllText(_target + "magic.lic") });
            string[] lines = licence.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Contains(lines, l => l.StartsWith("CPU ID = "));
            Assert.Contains(lines, l => l.StartsWith("MBSerialNumber = "));
            Assert.Contains(lines, l => l.StartsWith("SerialNumber = "));

            var settings = JObject.Parse(File.ReadAllText(_target + "appsettings.json"))["AppConfigurations"];
            Assert.Equal(Path.Combine(_target, "Master"), (string)settings["MasterTemplateViewFolder"]);
            Assert.True(Directory.Exists((string)settings["Sqlite"]));
            Assert.Equal(Path.Combine(_target, "Definition"), (string)settings["DefinitionFileFolder"]);
            // Beyond the three paths checked above, every setting whose name ends in "Folder" must
            // name a folder that now exists; the message names the failing setting.
            foreach (JProperty folder in settings.Children<JProperty>().Where(p => p.Name.EndsWith("Folder")))
                Assert.True(Directory.Exists((string)folder.Value), folder.Name + " " + folder.Value);

            Assert.Contains("[Pwd-dir]", File.ReadAllText(Path.Combine(_target, "Default", "Offline.ini")));
            foreach (string password in new[] { "pAdm.dat", "pCommon.dat", "pSuper.dat" })
            {
                Assert.Equal("000000", File.ReadAllText(Path.Combine(_target, "Default", password)));
                Assert.Equal("000000", File.ReadAllText(Path.Combine(_target, "Default", "Default_Backup", password)));
            }
            Assert.Contains("Hong Kong", JObject.Parse(File.ReadAllText(_target + "magic.json"))["ServicePath"].Values<string>());
            Assert.True(File.Exists(Path.Combine(_target, "Help", "ZALVALIX-MAGIC-HK-Help.chm")));
            // Both sides are sorted, so the order GetFiles returns does not matter, and any extra
            // or missing .mmt file fails the comparison.
            Assert.Equal(MasterTemplates.OrderBy(n => n), Directory.GetFiles(Path.Combine(_target, "Master"), "*.mmt").Select(Path.GetFileName).OrderBy(n => n));

            // The six templates list as released non-fixed master templates, load as such, and
            // hold the fields that their output format reads.
            MasterTemplateSharedFunction._masterTemplateViewFolder = Path.Combine(_target, "Master");
            MasterTemplateSharedFunction._masterTemplateFileExtension = ".mmt";
            var listed = MasterTemplateSharedFunction.ListAllMasterTemplateList().Cast<MasterTemplateList>().ToList();
            // Reset to null straight after listing, so the static folder does not carry over to
            // other tests.
            MasterTemplateSharedFunction._masterTemplateViewFolder = null;
            Assert.Equal(MasterTemplates.Select(Path.GetFileNameWithoutExtension).OrderBy(n => n), listed.Select(l => l.TemplateName).OrderBy(n => n));
            foreach (MasterTemplateList item in listed)
            {
                Assert.False(item.IsFixed || item.IsDraft);
                var master = new MasterTemplateNonFixed().LoadFromFile2(Path.Combine(_target, "Master", item.TemplateName + ".mmt"));
                Assert.Equal(item.OutputFormat, master.OutputFormat);
                Assert.NotNull(BaseFileFormat.CreateFileFormat(master.OutputFormat));
                var fields = master.MasterTemplateNonFixedDetailCollection.Cast<MasterTemplateNonFixedDetail>().Select(d => d.FieldName).ToList();
                // Except leaves the editable fields the template lacks; an empty result means
                // every field the output format reads is present.
                Assert.Empty(BaseFileFormat.GetEditableFields(master.OutputFormat).Except(fields));
                Assert.Equal("Consolidate Field", fields.Last());
            }
            // Ordinal ordering keeps the comparison independent of culture; each name sorts before
            // its " ISO20022" variant because it is a prefix of it.
            Assert.Equal(new[] { "AutoCheque ACMS", "FPS", "FTI ACMS", "FTI ACMS ISO20022", "GCMSPlus", "GCMSPlus ISO20022" }, listed.Select(l => l.OutputFormat).OrderBy(f => f, StringComparer.Ordinal));

            installer.Uninstall(state);

            Assert.False(File.Exists(_target + "magic.lic"));
            Assert.False(File.Exists(Path.Combine(_target, "Help", "ZALVALIX-MAGIC-HK-Help.chm")));
            Assert.True(File.Exists(Path.Combine(_target, "Master", "FPS.mmt")));
        }

        [Fact]
        public void AMissingInstallPathFailsTheInstall()
        {
            var installer = Installer("DP_TargetDir=" + _target);

            // Without InstallPath the install must throw, and the help file must not have been
            // copied.
            Assert.ThrowsAny<Exception>(() => Install(installer, new Hashtable()));
            Assert.False(File.Exists(Path.Combine(_target, "Help", "ZALVALIX-MAGIC-HK-Help.chm")));
        }
    }
}
