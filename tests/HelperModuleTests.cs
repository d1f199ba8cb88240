/*
 * Exercises the shared helper module end to end. Settings are built by decrypting a magic.json
 * text and layering appsettings.json over it, then passed to HelperModule.Initialize, which later
 * calls such as getConfigValue and QueryTable read. Other tests round-trip encrypted text, write
 * an activity-log entry and read it back directly and through both log viewer forms, fill a
 * password-protected SQLite lookup file and query it, and check date and decimal parsing against
 * template formats. Initialize replaces process-wide configuration, so the class joins a
 * collection that does not run in parallel, and tests touching files restore or delete them in
 * finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using SYRETEC.Forms.ZALVALIX.Magic.UI.LogActivity;
using SYRETEC.ZALVALIX.MAGIC.Common;
using Xunit;

namespace Magic.Tests
{
    /// <summary>
    /// These tests set HelperModule's configuration, which other test classes set too, so they
    /// never run beside another test.
    /// </summary>
    [CollectionDefinition("HelperModule settings", DisableParallelization = true)]
    public class HelperModuleSettingsCollection
    {
    }

    /// <summary>
    /// Joining the named collection runs these tests in series with every other class in it, since
    /// Initialize and the log file are shared by the whole process.
    /// </summary>
    [Collection("HelperModule settings")]
    public class HelperModuleTests
    {
        /// <summary>
        /// Test output folder, where the shipped magic.json and appsettings.json and the
        /// ActivityLog folder are looked for.
        /// </summary>
        private static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Builds the configuration as Program does: the decrypted magic.json, then appsettings.json.
        /// </summary>
        private static IConfiguration LoadSettings(string magicJsonText)
        {
            // Later sources override earlier keys, so appsettings.json wins wherever both files
            // set the same key.
            var builder = new ConfigurationBuilder();
            // AddJsonStream takes a stream, so the decrypted text is turned into bytes first; the
            // plain-JSON case below expects AESDecrypt to let unencrypted JSON through.
            builder.AddJsonStream(new MemoryStream(Encoding.ASCII.GetBytes(HelperModule.AESDecrypt(magicJsonText))));
            // With optional false, Build throws if appsettings.json is not beside the test
            // binaries.
            builder.AddJsonFile(Path.Combine(BinDir, "appsettings.json"), optional: false, reloadOnChange: false);
            return builder.Build();
        }

        [Fact]
        public void ShippedSettingsLoadAsProgramLoadsThem()
        {
            IConfiguration config = LoadSettings(File.ReadAllText(Path.Combine(BinDir, "magic.json")));
            HelperModule.Initialize(config);

            // getConfigValue takes section then key; the expected strings are those in the shipped
            // files.
            Assert.Equal("Sqlite", HelperModule.getConfigValue("AppConfigurations", "Sqlite"));
            Assert.Equal("False", HelperModule.getConfigValue("AppConfigurations", "GCMSHashing"));
            // IConfiguration joins nested keys with ':', so this reads LoginMode inside
            // ConfigurationMasterModel.
            Assert.Equal("False", config["ConfigurationMasterModel:LoginMode"]);
            Assert.Equal("+", config["ConfigurationMasterModel:Setup6:ConsolidationPaymentMode"]);

            // The installer writes magic.json as plain JSON; the program must start with it too.
            IConfiguration installed = LoadSettings("{\"ServicePath\":[\"Hong Kong\",\"China\"]}");
            // JSON arrays become index keys, so the second ServicePath element is read as
            // 'ServicePath:1'.
            Assert.Equal("China", installed["ServicePath:1"]);
        }

        [Fact]
        public void TemplateXmlIsEncryptedAndDecryptedBack()
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><MasterTemplateFixed><TemplateName>HK \u00e9 Payroll</TemplateName></MasterTemplateFixed>";

            string cipher = HelperModule.AESEncrypt(xml);

            // No plain element name may show through in the cipher text.
            Assert.DoesNotContain("TemplateName", cipher);
            Assert.Equal(xml, HelperModule.AESDecrypt(cipher));
        }

        [Fact]
        public void ActivityLogEntryIsReadBackInTheViewersForm()
        {
            // The yyyyMMdd stamp gives one log file per day, and the test writes into today's.
            string logFile = DateTime.Now.ToString("yyyyMMdd") + ".log";
            string path = Path.Combine(BinDir, "ActivityLog", logFile);
            // Keeps today's log if it exists so the finally block can restore it; null means it is
            // deleted afterwards.
            string before = File.Exists(path) ? File.ReadAllText(path) : null;
            try
            {
                // The tab in the source name is expected back as a space in the entry; the sorted
                // list gives one total line per currency.
                HelperModule.Log_ConvertSourceFile("Super", "in\tput.txt", "out.txt", "2",
                    new SortedList<string, decimal> { { "HKD", 1234.5m } });

                // The last entry read for the user is the one just written.
                string entry = HelperModule.ReadActivityLog(logFile, false, "Super").Last();
                // The viewers split an entry on CRLF: operation, then the Records column, then
                // one row per further line.
                string[] lines = entry.Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.Equal("Convert Source File", lines[0]);
                Assert.StartsWith("User : Super", lines[1]);
                // 1234.5 with currency HKD is expected with a group separator and two decimals, as
                // 1,234.50.
                Assert.Equal(new[] { "Source File : in put.txt", "Output File : out.txt", "Total Records : 2", "Total Amount (HKD) : 1,234.50" }, lines.Skip(2));
                // The same file read with the flag true yields no entries at all.
                Assert.Empty(HelperModule.ReadActivityLog(logFile, true, "Super"));

                // Each viewer (MA0010, MA0011), opened and Display pressed, lists today's entries,
                // also with its editable day count box cleared first.
                Ui.Run(() =>
                {
                    // Both viewers are built and driven in turn; the admin viewer takes a logger
                    // factory, here the no-op one.
                    foreach (Form viewer in new Form[] { new frmLogActivitySuper(), new frmLogActivityAdmin(NullLoggerFactory.Instance) })
                    {
                        viewer.Show();
                        // The item collection belongs to the ListView, so the same reference shows
                        // the rows after each Display press.
                        var items = ((ListView)viewer.Controls.Find("ActivityListView", true).Single()).Items;
                        ((Button)viewer.Controls.Find("DisplayButton", true).Single()).PerformClick();
                        // SubItems[2] is the column holding the operation name.
                        Assert.Contains(items.Cast<ListViewItem>(), item => item.SubItems[2].Text == "Convert Source File");
                        // Display must still list today's entries when the day-count box is left
                        // empty.
                        viewer.Controls.Find("NoLogNumericComboBox", true).Single().Text = "";
                        ((Button)viewer.Controls.Find("DisplayButton", true).Single()).PerformClick();
                        Assert.Contains(items.Cast<ListViewItem>(), item => item.SubItems[2].Text == "Convert Source File");
                        viewer.Dispose();
                    }
                });
            }
            finally
            {
                // Restores the day's log exactly as it was before the test.
                if (before == null)
                    File.Delete(path);
                else
                    File.WriteAllText(path, before);
            }
        }

        [Fact]
        public void QueryTableReadsTheEncryptedLookupDatabase()
        {
            // A unique temp folder per run keeps this database file apart from any other.
            string folder = Path.Combine(Path.GetTempPath(), "magic-db-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // Pointing AppConfigurations:Sqlite at the folder makes QueryTable open its
                // database there.
                HelperModule.Initialize(new ConfigurationBuilder().AddInMemoryCollection(new[]
                {
                    new KeyValuePair<string, string>("AppConfigurations:Sqlite", folder)
                }).Build());
                string dbPath = Path.Combine(folder, "Excel2DBEncrypt.db");
                // Filled as frmExcel2DB fills it: same file, same password.
                using (var connection = new SqliteConnection(new SqliteConnectionStringBuilder("Data Source=" + dbPath) { Password = "<db-password>" }.ToString()))
                {
                    // The Password in the connection string encrypts the new file; QueryTable must
                    // open it with the same one.
                    connection.Open();
                    var command = connection.CreateCommand();
                    command.CommandText = "CREATE TABLE CountryCode (A NVARCHAR(255), B NVARCHAR(255), C NVARCHAR(255), D NVARCHAR(255));"
                        + "INSERT INTO CountryCode VALUES ('HK', 'HONG KONG', 'HKG', '344');";
                    command.ExecuteNonQuery();
                }
                // Pooled connections keep the file open; clearing them releases it before
                // QueryTable opens its own.
                SqliteConnection.ClearAllPools();

                // The code HKG matched in column C maps back to 'HK' in column A.
                Assert.Equal("HK", HelperModule.QueryTable("select A from CountryCode where (('HKG' = UPPER(B)) or ('HKG' = UPPER(C)) or ('HKG' = UPPER(D)))"));
                // No matching row yields an empty string rather than null.
                Assert.Equal("", HelperModule.QueryTable("select A from CountryCode where A = 'XX'"));
                // A plain SQLite file begins with the text 'SQLite format 3'; any other start
                // shows the file is encrypted.
                Assert.NotEqual("SQLite format 3", Encoding.ASCII.GetString(File.ReadAllBytes(dbPath), 0, 15));
            }
            finally
            {
                // Released again so the folder delete does not meet an open file.
                SqliteConnection.ClearAllPools();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DateCheckAcceptsTheTemplatesFormatAndRejectsOthers()
        {
            DateTime date = DateTime.MinValue;

            // The parsed value is returned through ref date; for "05/Mar/2024" that is 5 March
            // 2024.
            Assert.True(HelperModule.IsDateDataType("05/Mar/2024", "/", "DDMMMYYYY", ref date, true));
            Assert.Equal(new DateTime(2024, 3, 5), date);
            // With the last argument false the unpadded "5/3/2024" passes, while with true it is
            // refused below.
            Assert.True(HelperModule.IsDateDataType("5/3/2024", "/", "DDMMYYYY", false));
            // A "<Space>" date as the conversion reads it, and as the template editors check it.
            Assert.True(HelperModule.IsDateDataType("05 03 2024", "<Space>", "DDMMYYYY", true));
            // For '<Space>' a date written with no separator at all is also accepted.
            Assert.True(HelperModule.IsDateDataType("05032024", "<Space>", "DDMMYYYY", true));

            Assert.False(HelperModule.IsDateDataType("5/3/2024", "/", "DDMMYYYY", true));
            // The form matches but 31 February is no real date.
            Assert.False(HelperModule.IsDateDataType("31/02/2024", "/", "DDMMYYYY", true));
            Assert.False(HelperModule.IsDateDataType("2024-03-05", "/", "DDMMYYYY", true));
        }

        [Fact]
        public void DecimalCheckHonoursTheTemplatesSeparators()
        {
            decimal number = 0;

            // With ',' as decimal mark and '.' as group mark, "1.234,50" gives 1234.50.
            Assert.True(HelperModule.IsDecimalDataType("1.234,50", ",", ".", ref number));
            Assert.Equal(1234.50m, number);
            Assert.True(HelperModule.IsDecimalDataType("-12.5", ".", "No Separator", ref number));

            // With 'No Separator' a group mark in the text is refused.
            Assert.False(HelperModule.IsDecimalDataType("1,234.50", ".", "No Separator", ref number));
            Assert.False(HelperModule.IsDecimalDataType("12a", ".", ",", ref number));
        }
    }
}
