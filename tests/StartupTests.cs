/*
 * Exercises login, the main window's menus and password changes against a temporary working
 * directory. That directory is seeded with "000000" password files for three users, in both
 * Default and Default_Backup. The constructor makes that folder current, and Dispose restores the
 * previous directory before deleting it. The first test runs the program's own Main, with a timer
 * that logs in and walks the menus from inside its message loop. The others resolve forms from a
 * small container that Services builds with a chosen LoginMode.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SYRETEC;
using SYRETEC.Forms.Main;
using Xunit;

namespace Magic.Tests
{
    public class StartupTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes it; the current directory is process-wide, so
        /// Dispose must put it back.
        /// </summary>
        private readonly string _oldDir = Environment.CurrentDirectory;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "magic-start-" + Guid.NewGuid().ToString("N"));

        public StartupTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "Default", "Default_Backup"));
            foreach (string f in new[] { "pAdm.dat", "pSuper.dat", "pCommon.dat" })
            {
                File.WriteAllText(Path.Combine(_dir, "Default", f), "000000");
                File.WriteAllText(Path.Combine(_dir, "Default", "Default_Backup", f), "000000");
            }
            // From here until Dispose, relative paths resolve inside this folder.
            Environment.CurrentDirectory = _dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldDir;
            // A file still held open leaves the folder behind instead of failing the test.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        private static ServiceProvider Services(string loginMode)
        {
            var config = new ConfigurationBuilder().AddInMemoryCollection(new[] { new System.Collections.Generic.KeyValuePair<string, string>("ConfigurationMasterModel:LoginMode", loginMode) }).Build();
            // Each form is a singleton, so repeated resolves give one instance, and disposing the
            // provider disposes the forms it created.
            return new ServiceCollection()
                .AddSingleton<IConfiguration>(config)
                .AddSingleton<frmLogin>().AddSingleton<frmMain>()
                .AddSingleton<frmChangePassword>().AddSingleton<frmResetPassword>()
                .BuildServiceProvider();
        }

        private static void Login(frmLogin login, string user, string password)
        {
            login.cboUser.SelectedItem = user;
            login.txtPassword.Text = password;
            login.btnLogin.PerformClick();
        }

        /// <summary>
        /// Runs the program's own Main from a folder holding the shipped settings: a wrong
        /// password is refused, the default one opens the main window, every menu entry opens its
        /// screen, and closing the main window ends the program.
        /// </summary>
        [Fact]
        public void ProgramLogsInAndEveryMenuEntryOpensItsScreen()
        {
            foreach (string f in new[] { "appsettings.json", "magic.json" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(_dir, f));
            Directory.CreateDirectory(Path.Combine(_dir, "Intermediary"));
            var dialogs = new System.Collections.Generic.List<string>();
            var opened = new System.Collections.Generic.List<string>();
            // 0 waits for the login form, 1 for the main window, 2 marks the menu walk done; the
            // final assert expects 2.
            int step = 0;
            Ui.Run(() =>
            {
                // A Windows Forms timer ticks on the UI thread, so it can drive the forms while
                // Main blocks in its own message loop.
                var driver = new Timer { Interval = 300 };
                driver.Tick += (s, e) =>
                {
                    var login = Application.OpenForms["frmLogin"] as frmLogin;
                    if (step == 0 && login != null && login.Visible)
                    {
                        // The step advances first so a later tick cannot log in a second time.
                        step = 1;
                        // The lookup database's path is fixed when its form's type is first touched,
                        // possibly by another test class in a folder it has removed since.
                        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(SYRETEC.Forms.ZALVALIX.Magic.UI.Excel2DB.frmExcel2DB.DatabasePath)));
                        Login(login, "Admin", "wrong");
                        // The wrong password comes first, so its refusal is the first dialog
                        // recorded, read below as dialogs[0].
                        Login(login, "Admin", "000000");
                    }
                    else if (step == 1 && Application.OpenForms["frmMain"] is frmMain main && main.Visible)
                    {
                        step = 2;
                        // Stopping the timer keeps it from re-entering while the menu clicks pump
                        // messages with DoEvents.
                        driver.Stop();
                        foreach (ToolStripMenuItem menu in main.mnuMain.Items)
                            foreach (ToolStripMenuItem item in menu.DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Text != "E&xit"))
                            {
                                // About shows a dialog rather than an MDI child, so a new dialog
                                // after clicking it is recorded as "About".
                                int before = dialogs.Count;
                                item.PerformClick();
                                Application.DoEvents();
                                opened.Add(item.Text + " => " + (dialogs.Count > before && item.Text == "&About" ? "About" : main.ActiveMdiChild?.Text));
                            }
                        // Closing the main window ends Main, which lets the Invoke below return.
                        main.Close();
                    }
                };
                driver.Start();
                // Main is static and non-public, so it is invoked by reflection; dialogs goes to
                // Answering with the call, and the asserts below read the refusal and other
                // messages from it.
                Ui.Answering(dialogs, () => typeof(frmLogin).Assembly.GetType("SYRETEC.Program").GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null));
            });

            Assert.Equal(2, step);
            Assert.Contains("incorrect", dialogs[0]);
            Assert.Equal("Admin", frmLogin.GsUserName);
            // Each code must appear in the screen title recorded for some entry; every entry holds
            // " => ", so index 1 exists.
            foreach (string code in new[] { "MA1000", "MA1010", "MA2000", "MA2010", "MA2030", "MA3000", "MA3010", "Quick Conversion", "MA0030", "MA5000", "MA0040", "View Data from Database", "MA0011", "Password" })
                Assert.True(opened.Any(o => o.Split(new[] { " => " }, StringSplitOptions.None)[1]?.Contains(code) == true), code + ": " + string.Join(" | ", opened));
            // MA4000 opens, or closes again for want of its settings folder or master files in the program folder.
            Assert.True(opened.Any(o => o.EndsWith("(MA4000)")) || dialogs.Any(d => d.Contains("master file was not found") || d.Contains("settings folder was not found")), string.Join(" | ", dialogs));
            Assert.Contains(opened, o => o == "Convert SWIFT => frmConvertCommonTransactionSWIFT");
            Assert.Contains(opened, o => o == "&About => About");
        }

        [Fact]
        public void CustomerLoginModeOffersOnlyTheCommonUser()
        {
            Ui.Run(() =>
            {
                // "True" here is the customer login mode, whose user list holds only Common.
                using (var services = Services("True"))
                    Assert.Equal(new[] { "Common" }, services.GetRequiredService<frmLogin>().cboUser.Items.Cast<string>());
            });
        }

        [Fact]
        public void ChangedPasswordTakesEffectAndResetRestoresTheDefault()
        {
            Ui.Run(() =>
            {
                using (var services = Services("False"))
                {
                    // The change form acts for the user named in the static GsUserName.
                    frmLogin.GsUserName = "Super";
                    var change = services.GetRequiredService<frmChangePassword>();
                    change.Show();
                    change.txtOldPassword.Text = "000000";
                    change.txtNewPassword.Text = "s3cret";
                    change.txtConfirmPassword.Text = "other";
                    // A confirmation that differs from the new password is refused with one
                    // dialog.
                    Assert.Contains("do not match", Assert.Single(Ui.Answering(change.btnOK.PerformClick)));

                    change.txtConfirmPassword.Text = "s3cret";
                    Ui.Answering(change.btnOK.PerformClick);
                    Assert.True(frmLogin.IsPassword("Super", "s3cret"));
                    // After the change the new password passes and the old one fails; the reset
                    // below brings "000000" back.
                    Assert.False(frmLogin.IsPassword("Super", "000000"));

                    var reset = services.GetRequiredService<frmResetPassword>();
                    reset.Show();
                    reset.cboUser.SelectedItem = "Super";
                    Ui.Answering(reset.btnReset.PerformClick);
                    Assert.True(frmLogin.IsPassword("Super", "000000"));
                }
            });
        }
    }
}
