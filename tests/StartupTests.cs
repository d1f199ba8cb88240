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
            Environment.CurrentDirectory = _dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldDir;
            Directory.Delete(_dir, true);
        }

        private static ServiceProvider Services(string loginMode)
        {
            var config = new ConfigurationBuilder().AddInMemoryCollection(new[] { new System.Collections.Generic.KeyValuePair<string, string>("ConfigurationMasterModel:LoginMode", loginMode) }).Build();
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

        [Fact]
        public void WrongPasswordIsRefusedAndTheDefaultOneOpensTheMainWindow()
        {
            Ui.Run(() =>
            {
                using (var services = Services("False"))
                {
                    var login = services.GetRequiredService<frmLogin>();
                    login.Show();
                    Assert.Equal(new[] { "Admin", "Super", "Common" }, login.cboUser.Items.Cast<string>());

                    var seen = Ui.Answering(() => Login(login, "Admin", "bad"));
                    Assert.Contains("incorrect", Assert.Single(seen));
                    Assert.False(services.GetRequiredService<frmMain>().Visible);

                    Login(login, "Admin", "000000");
                    Assert.Equal("Admin", frmLogin.GsUserName);
                    var main = services.GetRequiredService<frmMain>();
                    Assert.True(main.Visible && main.IsMdiContainer);
                    Assert.Same(main, Application.OpenForms["frmMain"]);
                    main.Close();
                    Assert.True(login.IsDisposed);
                }
            });
        }

        [Fact]
        public void CustomerLoginModeOffersOnlyTheCommonUser()
        {
            Ui.Run(() =>
            {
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
                    frmLogin.GsUserName = "Super";
                    var change = services.GetRequiredService<frmChangePassword>();
                    change.Show();
                    change.txtOldPassword.Text = "000000";
                    change.txtNewPassword.Text = "s3cret";
                    change.txtConfirmPassword.Text = "other";
                    Assert.Contains("do not match", Assert.Single(Ui.Answering(change.btnOK.PerformClick)));

                    change.txtConfirmPassword.Text = "s3cret";
                    Ui.Answering(change.btnOK.PerformClick);
                    Assert.True(frmLogin.IsPassword("Super", "s3cret"));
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
