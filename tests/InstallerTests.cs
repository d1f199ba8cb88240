using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using JalteVan;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Magic.Tests
{
    public class InstallerTests : IDisposable
    {
        private static readonly string[] MasterTemplates =
        {
            "Auto Cheque Import.mmt", "FPS.mmt", "Funds Transfer Instruction ACMS.mmt",
            "Funds Transfer Instruction ACMS ISO20022.mmt", "GCMS Plus - HONG KONG.mmt",
            "GCMS Plus - HONG KONG ISO20022.mmt"
        };

        private readonly string _root = Path.Combine(Path.GetTempPath(), "magic-install-" + Guid.NewGuid().ToString("N"));
        private readonly string _target;
        private readonly string _setup;

        public InstallerTests()
        {
            _target = Path.Combine(_root, "app") + Path.DirectorySeparatorChar;
            _setup = Path.Combine(_root, "setup");
            Directory.CreateDirectory(_target);
            File.WriteAllText(Path.Combine(_target, "appsettings.json"),
                "{ \"AppConfigurations\": { \"MasterTemplateViewFolder\": \"Master\", \"Sqlite\": \"Sqlite\" } }");
            // The setup's source folder as the custom action reads it.
            Directory.CreateDirectory(Path.Combine(_setup, "Help"));
            File.WriteAllText(Path.Combine(_setup, "Help", "ZALVALIX-MAGIC-HK-Help.chm"), "");
            string masters = Path.Combine(_setup, "Master Templates", "Hong Kong");
            Directory.CreateDirectory(masters);
            foreach (string name in MasterTemplates)
                File.WriteAllText(Path.Combine(masters, name), name);
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        private static GenerateLicenseFileInstaller Installer(params string[] parameters)
        {
            return new GenerateLicenseFileInstaller { Context = new InstallContext(null, parameters) };
        }

        /// <summary>
        /// The host's install steps, as Mono's installutil takes them: Install, then OnAfterInstall.
        /// </summary>
        private static void Install(Installer installer, IDictionary state)
        {
            installer.Install(state);
            try
            {
                typeof(GenerateLicenseFileInstaller).GetMethod("OnAfterInstall", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(installer, new object[] { state });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        [Fact]
        public void InstallWritesTheLicenceSettingsAndDefaultsAndUninstallRemovesLicenceAndHelp()
        {
            var installer = Installer("DP_TargetDir=" + _target, "InstallPath=" + _setup);
            var state = new Hashtable();

            Install(installer, state);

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

            Assert.Contains("[Pwd-dir]", File.ReadAllText(Path.Combine(_target, "Default", "Offline.ini")));
            foreach (string password in new[] { "pAdm.dat", "pCommon.dat", "pSuper.dat" })
            {
                Assert.Equal("000000", File.ReadAllText(Path.Combine(_target, "Default", password)));
                Assert.Equal("000000", File.ReadAllText(Path.Combine(_target, "Default", "Default_Backup", password)));
            }
            Assert.Contains("Hong Kong", JObject.Parse(File.ReadAllText(_target + "magic.json"))["ServicePath"].Values<string>());
            Assert.True(File.Exists(Path.Combine(_target, "Help", "ZALVALIX-MAGIC-HK-Help.chm")));
            Assert.Equal(MasterTemplates.OrderBy(n => n), Directory.GetFiles(Path.Combine(_target, "Master"), "*.mmt").Select(Path.GetFileName).OrderBy(n => n));

            installer.Uninstall(state);

            Assert.False(File.Exists(_target + "magic.lic"));
            Assert.False(File.Exists(Path.Combine(_target, "Help", "ZALVALIX-MAGIC-HK-Help.chm")));
            Assert.True(File.Exists(Path.Combine(_target, "Master", "FPS.mmt")));
        }

        [Fact]
        public void AMissingInstallPathFailsTheInstall()
        {
            var installer = Installer("DP_TargetDir=" + _target);

            Assert.ThrowsAny<Exception>(() => Install(installer, new Hashtable()));
            Assert.False(File.Exists(Path.Combine(_target, "Help", "ZALVALIX-MAGIC-HK-Help.chm")));
        }
    }
}
