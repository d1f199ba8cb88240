/*
 * Starts the Windows Forms application as a single instance per machine, guarded by a named mutex.
 * Its configuration is built from the decrypted contents of magic.json, then appsettings.json and
 * an optional environment-specific file. It registers the forms and HelperModule in a host's
 * service container, passes the configuration to HelperModule, and runs the message loop on the
 * login form resolved from that container.
 */
using SYRETEC.ZALVALIX.MAGIC.UI;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter;
using SYRETEC.Forms;
using SYRETEC.Forms.ZALVALIX.Magic.UI;
using SYRETEC.Forms.ManualConversion;
using SYRETEC.Forms.Main;
using SYRETEC.Forms.ZALVALIX.Magic.UI.LogActivity;
using SYRETEC.Forms.ZALVALIX.Magic.UI.ViewFromDB;
using SYRETEC.Forms.ZALVALIX.Magic.UI.Excel2DB;
using SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;

namespace SYRETEC
{
    internal static class Program
    {
        /// <summary>
        /// The "Global\" prefix makes the mutex name visible across all sessions on the machine,
        /// not just the current one.
        /// </summary>
        private static Mutex mOnlyOne = new Mutex(true, @"Global\SYRETEC");

        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool lOwned = false;
            try
            {
                // A zero timeout makes the check return immediately, giving false while another
                // process holds the mutex.
                lOwned = mOnlyOne.WaitOne(TimeSpan.Zero, true);
                if (lOwned)
                {
                    // To customize application configuration such as set high DPI settings or default font,
                    // see https://aka.ms/applicationconfiguration.
                    ApplicationConfiguration.Initialize();

                    var builder = Host.CreateApplicationBuilder();

                    // Removes the host's default sources, so only the JSON sources added below
                    // feed the configuration.
                    builder.Configuration.Sources.Clear();

                    var env = builder.Environment;
                    var config = builder.Configuration;

                    {
                        // The relative path is resolved against the current working directory, so
                        // starting from another directory fails with FileNotFoundException.
                        using (StreamReader sr = new StreamReader("magic.json"))
                        {
                            String line = sr.ReadToEnd();

                            String aesDecrypt = HelperModule.AESDecrypt(line);
                            // ASCII encoding turns any non-ASCII character of the decrypted text
                            // into '?'.
                            byte[] byteArray = Encoding.ASCII.GetBytes(aesDecrypt);
                            MemoryStream stream = new MemoryStream(byteArray);

                            builder.Configuration.AddJsonStream(stream);
                        }
                    }

                    // Later sources override earlier ones, so keys in appsettings.json replace
                    // matching keys from magic.json. A missing appsettings.json throws, while the
                    // environment-specific file may be absent.
                    builder.Configuration
                          .AddJsonFile("appsettings.json", optional: false, reloadOnChange: true)
                          .AddJsonFile($"appsettings.{env.EnvironmentName}.json", optional: true, reloadOnChange: true);

                    // Singleton forms are created once per host, so each later resolution returns
                    // the same instance.
                    builder.Services.AddSingleton<frmLogin>();
                    builder.Services.AddSingleton<frmMain>();
                    builder.Services.AddSingleton<frmLogActivityAdmin>();
                    builder.Services.AddSingleton<frmLogActivitySuper>();
                    builder.Services.AddSingleton<frmViewFromDB>();
                    builder.Services.AddSingleton<frmExcel2DB>();
                    builder.Services.AddSingleton<frmChangePassword>();
                    builder.Services.AddSingleton<frmResetPassword>();
                    builder.Services.AddSingleton<frmQuickConversionConfigurationEditor>();

                    // Transient, so each resolution creates a new HelperModule.
                    builder.Services.AddTransient<HelperModule>();

                    builder.Services.AddSingleton<frmQuickConversion>();
                    builder.Services.AddSingleton<frmConvertCommonTransactionText>();
                    builder.Services.AddSingleton<frmConvertCommonTransactionExcel>();
                    builder.Services.AddSingleton<frmMasterTemplateNonFixedBase>();
                    builder.Services.AddSingleton<frmCommonTemplateText>();
                    builder.Services.AddSingleton<frmCommonTemplateExcel>();
                    builder.Services.AddSingleton<frmCommonTemplateUnstructuredText>();
                    builder.Services.AddSingleton<frmMA5000>();
                    builder.Services.AddSingleton<frmMA5001>();

                    builder.Logging.AddDebug();

                    // Called before Build with the live configuration object, so HelperModule
                    // reads the same merged sources as the host.
                    HelperModule.Initialize(config);

                    using IHost lHost = builder.Build();

                    {
                        var services = lHost.Services;

                        var lfrmLogin = services.GetRequiredService<frmLogin>();

                        // Blocks until the login form closes, after which the host is disposed.
                        Application.Run(lfrmLogin);

                    }
                }
                else
                {
                    // A second instance only shows this message and exits without building
                    // configuration.
                    MessageBox.Show(@"The MAGIC application is running");
                }
            }

            finally
            {
                if (lOwned)
                {
                    // Guarded by lOwned because releasing a mutex this thread does not own throws.
                    mOnlyOne.ReleaseMutex();
                }
            }
        }
    }
}
