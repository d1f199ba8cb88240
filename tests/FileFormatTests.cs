/*
 * Runs Excel-to-bank-file conversions from start to finish and checks the results. Each test
 * describes its rows as field-to-value dictionaries and calls Convert. Convert writes a source
 * workbook into a per-test temporary folder, saves and reloads a master template (built here,
 * shipped with setup, or fixed-width), maps every column one-to-one and runs preview and then
 * convert. Consolidation tests then call GenerateConsolidatedData and read PreviewDataTable;
 * output tests call Generate and compare the written text, the CRC side file or the gpg-decrypted
 * copy. Generate depends on the master that Convert stores, so Convert must run first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using NPOI.XSSF.UserModel;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using Xunit;

namespace Magic.Tests
{
    /// <summary>
    /// Converts small Excel sources through a common template and a master template made with the
    /// program's classes, the way the convert forms chain them.
    /// </summary>
    public class FileFormatTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this GUID folder (formatted without
        /// hyphens) keeps each test's master templates, outputs and lookup database apart from
        /// every other test's.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ff" + Guid.NewGuid().ToString("N"));

        public FileFormatTests()
        {
            // Master receives the .mmt files that Convert saves and reloads. gpg is the home
            // directory given to the Gpg helper and configured as GnuPGHome, where the encrypting
            // tests generate their key.
            Directory.CreateDirectory(Path.Combine(_dir, "Master"));
            Directory.CreateDirectory(Path.Combine(_dir, "gpg"));
            // Every path setting points into _dir: the master template folder, the GnuPG home and
            // public key path, and the folder of the SQLite lookup database that Lookup fills.
            // Only the paths are set here; the tests that encrypt create their key themselves.
            HelperModule.Initialize(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["AppConfigurations:MasterTemplateViewFolder"] = Path.Combine(_dir, "Master"),
                ["AppConfigurations:GnuPGHome"] = Path.Combine(_dir, "gpg"),
                ["AppConfigurations:Gnu147"] = "/usr/bin/gpg",
                ["AppConfigurations:Gnu147PubKey"] = Path.Combine(_dir, "gpg", "OmakaseIndia_pub.asc"),
                ["AppConfigurations:Sqlite"] = _dir,
            }).Build());
        }

        public void Dispose()
        {
            // Pooled SQLite connections can hold the lookup database file open, so the pools are
            // cleared before the folder is deleted. An IOException from a file that is still in
            // use is swallowed, so cleanup does not fail a test.
            SqliteConnection.ClearAllPools();
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        /// <summary>A weekday at least a week ahead, as the formats reject past and weekend dates.</summary>
        private static DateTime NextWeekday()
        {
            // Starting a week out keeps the date clear of the past-date checks. Example: if today
            // plus seven falls on a Saturday, the loop steps to Sunday and then Monday, nine days
            // ahead.
            DateTime d = DateTime.Today.AddDays(7);
            while (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) d = d.AddDays(1);
            return d;
        }

        /// <summary>
        /// The editable FTI field names, used as both the source columns and the master fields of
        /// every FTI test.
        /// </summary>
        private static readonly string[] FtiFields = FundsTransferInstructionFormat.EditableFields;

        /// <summary>
        /// One valid FTI row; tests vary the reference and the amount, and both messages embed the
        /// reference. The dd/MM/yyyy value date matches the DD/MM/YYYY that Convert assigns to
        /// Value Date when the master gives no format.
        /// </summary>
        private static Dictionary<string, string> FtiRow(string reference, string amount, DateTime valueDate)
        {
            return new Dictionary<string, string>
            {
                ["Value Date"] = valueDate.ToString("dd/MM/yyyy"),
                ["Transaction Reference"] = reference,
                ["Settlement Currency"] = "HKD",
                ["Settlement Amount"] = amount,
                ["Beneficiary"] = "PETER CHAN",
                ["Beneficiary Account"] = "123456",
                ["Beneficiary Bank Name"] = "HSBC",
                ["Settlement Account"] = "9988776655",
                ["Funds Transfer Type"] = "RTGS",
                ["Message to Bank"] = "PAY " + reference,
                ["Message to Beneficiary"] = "INV " + reference,
            };
        }

        /// <summary>
        /// Writes the source workbook (one column per bank field, titled with the field's name),
        /// the master template file and the common template, then runs preview and convert.
        /// </summary>
        private BaseFileFormat Convert(string outputFormat, string[] fields, IList<Dictionary<string, string>> rows,
            Action<MasterTemplateNonFixedDetail> masterField = null, bool encrypt = false, MasterTemplateNonFixed shipped = null, MasterTemplateFixed fixedMaster = null)
        {
            // A fixed master or a shipped template supplies its own field list and replaces the
            // fields argument, which those callers pass as null.
            if (fixedMaster != null)
                fields = fixedMaster.MasterTemplateFixedDetailCollection.Cast<MasterTemplateFixedDetail>().Select(d => d.FieldName).ToArray();
            if (shipped != null)
                fields = shipped.MasterTemplateNonFixedDetailCollection.Select(d => d.FieldName).Where(f => f != "Consolidate Field").ToArray();
            // The workbook is rewritten at the same path on each call. A second Convert in one
            // test therefore replaces the first source, and Generate later reopens whichever was
            // written last.
            string source = Path.Combine(_dir, "source.xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            // Row 0 holds one title per field, in field order. Data starts on row 1, which the
            // common template below calls row 2 in Excel's one-based numbering.
            var title = sheet.CreateRow(0);
            for (int c = 0; c < fields.Length; c++) title.CreateCell(c).SetCellValue(fields[c]);
            for (int r = 0; r < rows.Count; r++)
            {
                var row = sheet.CreateRow(r + 1);
                for (int c = 0; c < fields.Length; c++)
                {
                    string value;
                    // A field a row does not mention still gets an empty cell, so every data row
                    // has a cell in every column. All values are written as strings, amounts and
                    // dates included.
                    row.CreateCell(c).SetCellValue(rows[r].TryGetValue(fields[c], out value) ? value : "");
                }
            }
            // The workbook must be fully on disk before PrepareForPreview opens it by path.
            using (var fs = File.Create(source)) book.Write(fs);

            // Without a shipped template, a minimal non-fixed master is built. Its name comes from
            // the format with spaces replaced, so FTI ACMS gives T_FTI_ACMS. It writes csv with an
            // empty enclosure character and encrypts only when the caller asks.
            var master = shipped ?? new MasterTemplateNonFixed
            {
                TemplateName = "T_" + outputFormat.Replace(" ", "_"),
                OutputFormat = outputFormat,
                CustomerOutputExtension = "csv",
                EnclosureCharacter = "",
                TemplateStatus = true,
                EncryptCustomerOutputFile = encrypt,
            };
            // Each built field is a 200-character detail text field with no default, plus the
            // extra Consolidate Field. A shipped template keeps its own details unchanged apart
            // from the callback below.
            if (shipped == null)
                foreach (string field in fields.Concat(new[] { "Consolidate Field" }))
                    master.MasterTemplateNonFixedDetailCollection.Add(new MasterTemplateNonFixedDetail { FieldName = field, DataType = "Text", DataLength = 200, Detail = "Yes", DefaultValue = "" });
            // The callback sees every detail, built or shipped, before saving. Tests use it to set
            // a date format or a data sample on one field, chosen by name.
            foreach (MasterTemplateNonFixedDetail detail in master.MasterTemplateNonFixedDetailCollection)
                masterField?.Invoke(detail);
            // Saving and loading back makes the conversion use exactly what the .mmt file holds,
            // the same object that Generate later passes to GenerateFile through _master.
            master.SaveToFile2(Path.Combine(_dir, "Master", master.TemplateName + ".mmt"));
            master = new MasterTemplateNonFixed().LoadFromFile2(Path.Combine(_dir, "Master", master.TemplateName + ".mmt"));
            // Date formats are keyed by field name and read from the reloaded master; ToDictionary
            // throws if two details share a name.
            var dateFormats = master.MasterTemplateNonFixedDetailCollection.Cast<MasterTemplateNonFixedDetail>().ToDictionary(d => d.FieldName, d => d.DateFormat);
            // The fixed master is saved under the non-fixed master's name and path, overwriting
            // that file, so the folder then holds the fixed template. Its reloaded copy goes to
            // _fixedMaster, and its date formats replace the non-fixed ones.
            if (fixedMaster != null)
            {
                fixedMaster.TemplateName = master.TemplateName;
                fixedMaster.SaveToFile2(Path.Combine(_dir, "Master", master.TemplateName + ".mmt"), "");
                _fixedMaster = new MasterTemplateFixed().LoadFromFile2(Path.Combine(_dir, "Master", master.TemplateName + ".mmt"));
                dateFormats = _fixedMaster.MasterTemplateFixedDetailCollection.Cast<MasterTemplateFixedDetail>().ToDictionary(d => d.FieldName, d => d.DateFormat);
            }

            // EndColumn turns the field count n into the last column letter. For n = 5 it gives E.
            // For n = 27 the prefix is 'A' + 26/26 - 1, which is A, and the last letter is 'A' +
            // 26 % 26, also A, giving AA; for n = 53 it gives BA. The formula yields at most two
            // letters, enough for up to 702 fields. Headers are on row 1, while the sample and the
            // transactions start on row 2, with dot decimals and comma thousands.
            var common = new CommonTemplateExcelDetail
            {
                StartColumn = "A",
                EndColumn = (fields.Length > 26 ? ((char)('A' + (fields.Length - 1) / 26 - 1)).ToString() : "") + (char)('A' + (fields.Length - 1) % 26),
                HeaderAtRow = "1",
                SampleRowNo = "2",
                TransactionStartingRow = "2",
                DecimalSeparator = ".",
                ThousandSeparator = ",",
            };
            // Each field becomes a source column plus a bank field of the same name mapped to that
            // column alone, so values pass straight through.
            foreach (string field in fields)
            {
                common.MapSourceFields.Add(new MapSourceField { SourceFieldName = field });
                // The indexer throws on an unknown name. Every field here is in the master,
                // because the master was either built from these names or supplied them.
                string dateFormat = dateFormats[field];
                // The master's date format wins. Otherwise Value Date falls back to DD/MM/YYYY,
                // matching the strings the tests write, and every other field gets no date format.
                var bank = new MapBankField { BankField = field, DataType = "Text", DateFormat = !string.IsNullOrEmpty(dateFormat) ? dateFormat : field == "Value Date" ? "DD/MM/YYYY" : "" };
                bank.MappedSourceFields.Add(new MapSourceField { SourceFieldName = field });
                common.MapBankFields.Add(bank);
            }

            // The interface and the list are locals because DoPreview and DoConvert take them by
            // ref.
            ICommonTemplate model = common;
            // IsFixed is true only when a fixed master was given.
            var list = new MasterTemplateList { TemplateName = master.TemplateName, OutputFormat = outputFormat, IsFixed = fixedMaster != null };
            // The format object is chosen from the output format name. This same object is
            // returned and carries the ValidationErrors, PreviewDataTable and consolidation
            // results that the tests inspect.
            BaseFileFormat format = BaseFileFormat.CreateFileFormat(outputFormat);
            // The order follows the convert screens: read Sheet1 (the sheet created above) for
            // preview, run the preview, then convert.
            model.PrepareForPreview(outputFormat, source, "Sheet1", 0, 0);
            format.DoPreview(ref model, ref list, "");
            format.DoConvert(ref model, ref list);
            // Generate reads _master, so it only works after a Convert; a later Convert in the
            // same test replaces it.
            _master = master;
            return format;
        }

        /// <summary>
        /// Convert sets both fields. _fixedMaster is set only when a fixed master was passed, and
        /// Generate then prefers it over _master.
        /// </summary>
        private MasterTemplateNonFixed _master;
        private MasterTemplateFixed _fixedMaster;

        /// <summary>A master template that the installer ships for Hong Kong.</summary>
        private static MasterTemplateNonFixed Shipped(string name)
        {
            // The path climbs four levels from the test binaries' folder to the setup's Hong Kong
            // master templates. It relies on the build output sitting that deep below the folder
            // that holds SYRETEC.
            return new MasterTemplateNonFixed().LoadFromFile2(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "SYRETEC", "Setup", "Master Templates", "Hong Kong", name + ".mmt"));
        }

        private string Generate(BaseFileFormat format, string name)
        {
            // The output goes into _dir. CRC side files are expected beside it with the extension
            // changed to .txt, for example fti.csv and fti.txt.
            string output = Path.Combine(_dir, name);
            // GenerateFile must return true. It receives the source workbook Convert wrote and the
            // fixed master when one was loaded, otherwise the non-fixed one.
            Assert.True(format.GenerateFile("tester", Path.Combine(_dir, "source.xlsx"), output, (object)_fixedMaster ?? _master));
            return output;
        }

        /// <summary>The CRC-32 that the FTI/HKRTMS side file holds, as ten decimal digits.</summary>
        private static string Crc32(string text)
        {
            // This is the reflected CRC-32. It starts from all ones, and for each character shifts
            // right eight times, xoring the reversed polynomial 0xEDB88320 whenever the bit
            // shifted out is 1; the result is inverted at the end.
            uint crc = 0xFFFFFFFF;
            foreach (char ch in text)
            {
                // Only each character's low byte enters the sum, so characters above 255 are
                // folded down to their low byte.
                crc ^= (byte)ch;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            // The uint fits in ten digits, and shorter values are zero-padded. The check string
            // 123456789 gives 0xCBF43926, which is written 3421780262.
            return (crc ^ 0xFFFFFFFF).ToString("0000000000");
        }

        /// <summary>
        /// Two valid rows must give no validation errors. Amounts are written with two decimals, so
        /// 1500 becomes 1500.00 and 20.5 becomes 20.50, and each line begins with an empty column.
        /// </summary>
        [Fact]
        public void FtiAcmsWritesDataRowsAndCrcFile()
        {
            DateTime date = NextWeekday();
            var format = Convert("FTI ACMS", FtiFields, new[] { FtiRow("R1", "1500", date), FtiRow("R2", "20.5", date) });
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>());

            string output = Generate(format, "fti.csv");
            string text = File.ReadAllText(output);
            // Splitting on CRLF and getting exactly two parts means two lines with no line break
            // after the last one.
            string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("," + date.ToString("dd/MM/yyyy") + ",R1,HKD,1500.00,PETER CHAN,,123456,", lines[0]);
            Assert.Contains(",R2,HKD,20.50,", lines[1]);
            // The side file holds the CRC of the whole output text, under the output name with
            // .txt.
            Assert.Equal(Crc32(text), File.ReadAllText(Path.Combine(_dir, "fti.txt")));
        }

        /// <summary>
        /// All three rows share one Beneficiary Account, so grouping by it leaves one record. The
        /// amounts sum to 100 + 250.25 + 7 = 357.25, and the references are joined by commas behind
        /// a single REF: prefix.
        /// </summary>
        [Fact]
        public void FtiConsolidationSumsRowsWithTheSameKey()
        {
            DateTime date = NextWeekday();
            var format = Convert("FTI ACMS", FtiFields, new[] { FtiRow("R1", "100", date), FtiRow("R2", "250.25", date), FtiRow("R3", "7", date) });
            // The arguments are the group-by fields, the reference fields to join, and one prefix
            // per reference field, paired by position.
            format.GenerateConsolidatedData(new List<string> { "Beneficiary Account" }, new List<string> { "Transaction Reference" }, new List<string> { "REF:" });

            Assert.Equal(1, format.ConsolidatedRecords);
            string[] lines = File.ReadAllText(Generate(format, "sum.csv")).Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Single(lines);
            Assert.Contains(",REF:R1,R2,R3,HKD,357.25,", lines[0]);
        }

        /// <summary>
        /// A GCMS row with fixed account, currency and bank; only the beneficiary name and the
        /// amount vary.
        /// </summary>
        private static Dictionary<string, string> GcmsRow(string name, string amount)
        {
            return new Dictionary<string, string>
            {
                ["Settlement Account No"] = "123456789012", ["Value Date"] = NextWeekday().ToString("dd/MM/yyyy"), ["Currency"] = "HKD",
                ["Remittance Amount"] = amount, ["Beneficiary Name"] = name, ["Beneficiary Bank"] = "HSBC",
            };
        }

        /// <summary>
        /// Group keys are compared without regard to case, so two spellings of one name make one
        /// record with 100 + 50 = 150.00.
        /// </summary>
        [Fact]
        public void GcmsConsolidationCountsNamesInAnyCaseOnce()
        {
            var format = Convert("GCMS", GCMSFormat.EditableFields, new[] { GcmsRow("Peter Chan", "100"), GcmsRow("PETER CHAN", "50") });
            format.GenerateConsolidatedData(new List<string> { "Beneficiary Name" }, new List<string>(), new List<string>());

            Assert.Equal(1, format.ConsolidatedRecords);
            Assert.Equal("150.00", format.PreviewDataTable.Rows[0]["Remittance Amount"]);
        }

        /// <summary>
        /// Grouping by the amount itself puts A and B (10 each) in one group totalling 20.00, while
        /// C stays alone at 20.00. Two rows both reading 20.00 show that no row was counted twice.
        /// </summary>
        [Fact]
        public void GcmsConsolidationByAmountCountsEachRowOnce()
        {
            var format = Convert("GCMS", GCMSFormat.EditableFields, new[] { GcmsRow("A", "10"), GcmsRow("B", "10"), GcmsRow("C", "20") });
            format.GenerateConsolidatedData(new List<string> { "Remittance Amount" }, new List<string>(), new List<string>());

            Assert.Equal(new[] { "20.00", "20.00" }, format.PreviewDataTable.Rows.Cast<System.Data.DataRow>().Select(r => r["Remittance Amount"].ToString()));
        }

        /// <summary>
        /// Each reference field's values are joined with commas, and only the third field has a
        /// prefix, giving TO:A,B; the amount is 10 + 20 = 30.00.
        /// </summary>
        [Fact]
        public void GcmsConsolidationJoinsThreeReferenceFields()
        {
            var format = Convert("GCMS", GCMSFormat.EditableFields, new[] { GcmsRow("A", "10"), GcmsRow("B", "20") });
            format.GenerateConsolidatedData(new List<string> { "Settlement Account No" }, new List<string> { "Currency", "Beneficiary Bank", "Beneficiary Name" }, new List<string> { "", "", "TO:" });

            Assert.Equal(new[] { "HKD,HKD", "HSBC,HSBC", "TO:A,B", "30.00" }, new[] { "Currency", "Beneficiary Bank", "Beneficiary Name", "Remittance Amount" }.Select(f => format.PreviewDataTable.Rows[0][f].ToString()));
        }

        /// <summary>
        /// The four rows are a blank number without tax details, 12 with them, a blank with them,
        /// and 1A with them. Only record 4 (the non-numeric 1A) is reported on No. in the form, so
        /// a blank value is not checked, and records are numbered from 1.
        /// </summary>
        [Fact]
        public void IftsChecksNoInTheFormOnlyWhenFilled()
        {
            // Builds an iFTS row. The flag adds the withholding tax fields, including a Date
            // written as yyMMdd.
            Func<string, bool, Dictionary<string, string>> row = (number, tax) =>
            {
                var r = new Dictionary<string, string> { ["Beneficiary Name"] = "PETER CHAN", ["Account No."] = "1234567890", ["Bank Code"] = "004", ["Branch Code"] = "001", ["Gross Amount"] = "1500", ["No. in the form"] = number };
                if (tax)
                    foreach (var f in new Dictionary<string, string> { ["W/H Tax No."] = "W1", ["Name (TH)"] = "PETER", ["Address (TH)"] = "BANGKOK", ["Tax ID"] = "1234567890", ["Tax Form"] = "1",
                        ["The Payer of Income"] = "1", ["Type of Income"] = "1", ["Date"] = DateTime.Today.ToString("yyMMdd"), ["Amount Paid"] = "1000", ["WHT Amount"] = "30" })
                        r[f.Key] = f.Value;
                return r;
            };
            var format = Convert("iFTS", iFTSFormat.EditableFields, new[] { row("", false), row("12", true), row("", true), row("1A", true) });

            Assert.Equal(new[] { 4 }, format.ValidationErrors.Cast<FileFormatError>().Where(e => e.ColumnName == "No. in the form").Select(e => e.RecordNo));
        }

        /// <summary>
        /// The header fields are listed before the editable fields, so each sheet row carries both.
        /// Two rows for one beneficiary merge into one record with 100 + 50 = 150.00.
        /// </summary>
        [Fact]
        public void OmakaseIndiaIIConsolidationMergesRows()
        {
            string[] header = { "File Type-H", "Account No", "Value Date", "No. of Record", "Total Amount", "Debit Type", "Fax Area Code", "Fax No.", "E-mail Address", "Contact Person", "Customer ID", "Batch ID", "Reserve-H" };
            Func<string, string, Dictionary<string, string>> row = (name, amount) => new Dictionary<string, string>
            {
                ["File Type-H"] = "H", ["Account No"] = "0123456789012345INR", ["Value Date"] = NextWeekday().ToString("dd/MM/yyyy"), ["Customer ID"] = "C1",
                ["File Type-P"] = "P", ["Transaction Type"] = "2", ["Beneficiary A/C No."] = "123456", ["Beneficiary Name"] = name, ["Transaction Amount"] = amount,
                ["Notice By"] = "1", ["Bene Address 1 / Payee Address 1"] = "MUMBAI", ["Customer Reference 1 / Detail of Payment 1"] = "INV1",
            };
            var format = Convert("Mr.Omakase India II", header.Concat(OMAKASEFormatII.EditableFields).ToArray(), new[] { row("PETER", "100"), row("PETER", "50") });
            format.GenerateConsolidatedData(new List<string> { "Beneficiary Name" }, new List<string>(), new List<string>());

            Assert.Equal(1, format.ConsolidatedRecords);
            Assert.Equal("150.00", format.PreviewDataTable.Rows[0]["Transaction Amount"]);

            // A fresh Convert rebuilds the source, the template and the format, so this second
            // consolidation starts again from the two separate rows. The three reference fields
            // are joined, and only the third gets the REF: prefix.
            format = Convert("Mr.Omakase India II", header.Concat(OMAKASEFormatII.EditableFields).ToArray(), new[] { row("PETER", "100"), row("PETER", "50") });
            format.GenerateConsolidatedData(new List<string> { "Beneficiary Name" }, new List<string> { "Beneficiary A/C No.", "Bene Address 1 / Payee Address 1", "Customer Reference 1 / Detail of Payment 1" }, new List<string> { "", "", "REF:" });
            Assert.Equal(new[] { "123456,123456", "MUMBAI,MUMBAI", "REF:INV1,INV1" }, new[] { "Beneficiary A/C No.", "Bene Address 1 / Payee Address 1", "Customer Reference 1 / Detail of Payment 1" }.Select(f => format.PreviewDataTable.Rows[0][f].ToString()));
        }

        /// <summary>
        /// After consolidation, the tax columns are still formatted. Amount paid 1000.5 is written
        /// 1000.50, the rate 3 is written 3.00, and the tax (3% of 1000.50 = 30.015) is written
        /// 30.02.
        /// </summary>
        [Fact]
        public void Ifts2SingleLineConsolidatesAndFormatsEveryTaxAmount()
        {
            Func<string, Dictionary<string, string>> row = amount => new Dictionary<string, string>
            {
                ["File Format Type"] = "F2", ["Record Type-P"] = "P", ["Beneficiary Name"] = "PETER CHAN", ["Account No."] = "1234567890", ["Bank Code"] = "004",
                ["Branch Code"] = "0001", ["Gross Amount"] = amount, ["W1-Record Type-W"] = "W", ["W1-Amount Paid (2)"] = "1000.5", ["W1-Tax Rate (2)"] = "3",
            };
            // File Format Type is added as an extra first column. The editable names are trimmed
            // so that the sheet titles, the master fields and the bank fields all carry the same
            // name.
            var format = Convert("iFTS-2 SingleLine", new[] { "File Format Type" }.Concat(iFTS2SingleLineFormat.EditableFields.Select(f => f.Trim())).ToArray(), new[] { row("100"), row("50") });
            format.GenerateConsolidatedData(new List<string> { "Beneficiary Name" }, new List<string>(), new List<string>());

            string text = File.ReadAllText(Generate(format, "ifts2.csv"));
            Assert.Contains(",1000.50,3.00,30.02,", text);

            // In the second run, Account No. and Bank Code are expected to read their single
            // shared value, while the B prefix goes before the third field, turning 0001 into
            // B0001.
            format = Convert("iFTS-2 SingleLine", new[] { "File Format Type" }.Concat(iFTS2SingleLineFormat.EditableFields.Select(f => f.Trim())).ToArray(), new[] { row("100"), row("50") });
            format.GenerateConsolidatedData(new List<string> { "Beneficiary Name" }, new List<string> { "Account No.", "Bank Code", "Branch Code" }, new List<string> { "", "", "B" });
            Assert.Equal(new[] { "1234567890", "004", "B0001" }, new[] { "Account No.", "Bank Code", "Branch Code" }.Select(f => format.PreviewDataTable.Rows[0][f].ToString()));
        }

        /// <summary>
        /// A line feed inside Attention is reported as invalid characters, while the space in
        /// Beneficiary Name is not. The assertion keeps only that kind of error and expects
        /// Attention alone.
        /// </summary>
        [Fact]
        public void Ifts2ReportsALineBreakInATextButNotASpace()
        {
            var row = new Dictionary<string, string>
            {
                ["File Format Type"] = "F2", ["Record Type-P"] = "P", ["Beneficiary Name"] = "PETER CHAN", ["Account No."] = "1234567890", ["Bank Code"] = "004",
                ["Branch Code"] = "0001", ["Gross Amount"] = "100", ["Attention"] = "MR CHAN\nACCOUNTS",
            };
            var format = Convert("iFTS-2 SingleLine", new[] { "File Format Type" }.Concat(iFTS2SingleLineFormat.EditableFields.Select(f => f.Trim())).ToArray(), new[] { row });
            Assert.Equal(new[] { "Attention" }, format.ValidationErrors.Cast<FileFormatError>().Where(e => e.Description.EndsWith("contains invalid characters.")).Select(e => e.ColumnName));
        }

        /// <summary>
        /// A value date three days back must raise a past-date error on Value Date and also set
        /// IsErrorWithMandatoryFields.
        /// </summary>
        [Fact]
        public void PastValueDateStopsTheConversion()
        {
            var format = Convert("FTI ACMS", FtiFields, new[] { FtiRow("R1", "100", DateTime.Today.AddDays(-3)) });
            Assert.True(format.IsErrorWithMandatoryFields);
            Assert.Contains(format.ValidationErrors.Cast<FileFormatError>(), e => e.ColumnName == "Value Date" && e.Description.Contains("past date"));
        }

        /// <summary>
        /// The shipped Auto Cheque Import template supplies the fields. Currency and names are
        /// written upper-case (hkd becomes HKD), cheque numbers run A0000001, A0000002 in row
        /// order, amounts get two decimals, and each line ends with BANK.
        /// </summary>
        [Fact]
        public void AutoChequeAcmsNumbersChequesAndWritesCrcFile()
        {
            string date = NextWeekday().ToString("dd/MM/yyyy");
            Func<string, string, Dictionary<string, string>> cheque = (name, amount) => new Dictionary<string, string>
            {
                ["Template Name"] = "TPL1", ["Payment Date"] = date, ["Currency"] = "hkd", ["Principal Account Number"] = "12345678901",
                ["Counter Party Name"] = name, ["Bank Number"] = "004", ["Transaction Amount"] = amount,
            };
            // fields is null because Convert takes the field list from the shipped template.
            var format = Convert("AutoCheque ACMS", null, new[] { cheque("Peter Chan", "1500"), cheque("Mary Wong", "20.5") }, shipped: Shipped("Auto Cheque Import"));
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>().Select(e => e.Description));

            string text = File.ReadAllText(Generate(format, "cheque.csv"));
            // The lines are split on Environment.NewLine, and exactly two parts are expected, so
            // there is no break after the last line.
            Assert.Equal(new[] {
                "," + date + ",HKD,12345678901,,,,TPL1,A0000001,PETER CHAN,,,,1500.00,,,,,,BANK",
                "," + date + ",HKD,12345678901,,,,TPL1,A0000002,MARY WONG,,,,20.50,,,,,,BANK" }, text.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            // The CRC side file is cheque.txt, checked over the whole output text as for FTI.
            Assert.Equal(Crc32(text), File.ReadAllText(Path.Combine(_dir, "cheque.txt")));
        }

        /// <summary>Bank fields of the GCMS Plus master template that the preview does not offer for editing.</summary>
        private static readonly string[] GcmsPlusWorkFields = { "Bene Name", "Bene Address", "Bene Country", "Bene Bank Name", "Bene Bank Address", "Bene Bank Country",
            "Bene SWIFT BIC", "Bene National Clearing Code", "Intermediary Bank Name", "Intermediary Bank Address", "Intermediary Bank Country", "Intm SWIFT BIC",
            "Intm National Clearing Code", "Local Country", "Temp1", "Temp2" };

        /// <summary>
        /// Value Date gets an explicit DD/MM/YYYY in the master through the callback. The single
        /// record begins with the account, date, reference, type, currency and 1500.00, and the
        /// file contains no line feed at all.
        /// </summary>
        [Fact]
        public void GcmsPlusWritesTheRecords()
        {
            string date = NextWeekday().ToString("dd/MM/yyyy");
            var row = new Dictionary<string, string>
            {
                ["Settlement Account No"] = "123456789012", ["Value Date"] = date, ["Customer Reference"] = "CR1",
                ["Payment Type/Sector Selection"] = "1", ["Currency"] = "HKD", ["Remittance Amount"] = "1500",
                ["Beneficiary Account No"] = "998877", ["Beneficiary Name/Address"] = "PETER CHAN", ["Bank Charges"] = "OUR",
            };
            var format = Convert("GCMSPlus", GCMSPlusFormat.EditableFields.Concat(GcmsPlusWorkFields).ToArray(), new[] { row }, d => { if (d.FieldName == "Value Date") d.DateFormat = "DD/MM/YYYY"; });
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>().Select(e => e.Description));
            string text = File.ReadAllText(Generate(format, "gcms.csv"));
            Assert.StartsWith("123456789012," + date + ",CR1,1,HKD,1500.00,", text);
            Assert.Contains(",998877,PETER CHAN,", text);
            Assert.DoesNotContain("\n", text);
        }

        /// <summary>
        /// A valid GCMS Plus row for 100 HKD; the reference and the settlement account vary.
        /// </summary>
        private static Dictionary<string, string> GcmsPlusRow(string reference, string account)
        {
            return new Dictionary<string, string>
            {
                ["Settlement Account No"] = account, ["Value Date"] = NextWeekday().ToString("dd/MM/yyyy"), ["Customer Reference"] = reference,
                ["Payment Type/Sector Selection"] = "1", ["Currency"] = "HKD", ["Remittance Amount"] = "100",
                ["Beneficiary Account No"] = "998877", ["Beneficiary Name/Address"] = "PETER CHAN", ["Bank Charges"] = "OUR",
            };
        }

        /// <summary>
        /// Two rows on one account merge: 100 + 100 = 200.00. The reference fields are joined, with
        /// REF: placed before the third.
        /// </summary>
        [Fact]
        public void GcmsPlusConsolidationJoinsThreeReferenceFields()
        {
            var format = Convert("GCMSPlus", GCMSPlusFormat.EditableFields.Concat(GcmsPlusWorkFields).ToArray(), new[] { GcmsPlusRow("CR1", "123456789012"), GcmsPlusRow("CR2", "123456789012") },
                d => { if (d.FieldName == "Value Date") d.DateFormat = "DD/MM/YYYY"; });
            format.GenerateConsolidatedData(new List<string> { "Settlement Account No" }, new List<string> { "Beneficiary Account No", "Bank Charges", "Customer Reference" }, new List<string> { "", "", "REF:" });

            Assert.Equal(new[] { "998877,998877", "OUR,OUR", "REF:CR1,CR2", "200.00" }, new[] { "Beneficiary Account No", "Bank Charges", "Customer Reference", "Remittance Amount" }.Select(f => format.PreviewDataTable.Rows[0][f].ToString()));
        }

        /// <summary>
        /// With Local Country's data sample set through the callback, a five-digit settlement
        /// account must be reported as Invalid format.
        /// </summary>
        [Fact]
        public void GcmsPlusReportsAShortTaiwanSettlementAccount()
        {
            var format = Convert("GCMSPlus", GCMSPlusFormat.EditableFields.Concat(GcmsPlusWorkFields).ToArray(), new[] { GcmsPlusRow("CR1", "12345") },
                d => { if (d.FieldName == "Value Date") d.DateFormat = "DD/MM/YYYY"; if (d.FieldName == "Local Country") d.DataSample = "TAIWAN"; });

            Assert.Contains(format.ValidationErrors.Cast<FileFormatError>(), e => e.ColumnName == "Settlement Account No" && e.Description.Contains("Invalid format"));
        }

        /// <summary>
        /// Fills a table of the lookup database (columns A, B, ... as frmExcel2DB imports them),
        /// opened as HelperModule.QueryTable opens it.
        /// </summary>
        private static void Lookup(string table, params string[] values)
        {
            // Reads HelperModule's non-public static connection string by reflection, so the rows
            // land in the database the formats query. If the property is renamed, GetProperty
            // returns null and this call throws.
            var connection = new SqliteConnection((string)typeof(HelperModule).GetProperty("LookupDatabaseConnectionString", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            using (connection)
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                // There is one column per value, lettered from A; four values give A, B, C and D.
                // Letters only stay within A to Z for up to 26 values.
                string[] columns = values.Select((v, i) => ((char)('A' + i)).ToString()).ToArray();
                // CREATE TABLE IF NOT EXISTS lets repeated calls add rows to the same table. The
                // table name is concatenated into the SQL, while the values are bound as $A, $B
                // and so on.
                command.CommandText = "CREATE TABLE IF NOT EXISTS " + table + " (" + string.Join(",", columns.Select(c => c + " NVARCHAR(255)")) + "); INSERT INTO " + table
                    + " (" + string.Join(",", columns) + ") VALUES (" + string.Join(",", columns.Select(c => "$" + c)) + ")";
                // Each parameter name is the dollar-prefixed column letter, matching its
                // placeholder in VALUES.
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("$" + columns[i], values[i]);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The two lookup tables give the account's currency and the country code row. SHARE is
        /// written as Share, and the account appears again later in the record.
        /// </summary>
        [Fact]
        public void GcmsPlusIso20022WritesTheRecords()
        {
            Lookup("AccountCcyMapping", "12345678901", "HKD");
            Lookup("CountryCode", "HK", "HONG KONG", "HKG", "344");
            // The date is yyMMdd, three days ahead; this test does not move it off a weekend.
            string date = DateTime.Today.AddDays(3).ToString("yyMMdd");
            var row = new Dictionary<string, string>
            {
                ["Settlement Account No - Other"] = "12345678901", ["Payment Type"] = "2", ["Value Date"] = date, ["Currency"] = "HKD", ["Amount"] = "1500",
                ["Bank Charges"] = "SHARE", ["Beneficiary Name"] = "PETER CHAN", ["Beneficiary Account No"] = "998877",
                ["Bene Postal Addr - City / Town Name"] = "KOWLOON", ["Bene Postal Addr - Country"] = "Hong Kong",
            };
            var format = Convert("GCMSPlus ISO20022", null, new[] { row }, shipped: Shipped("GCMS Plus - HONG KONG ISO20022"));
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>().Select(e => e.Description));
            string text = File.ReadAllText(Generate(format, "gcmsiso.csv"));
            Assert.StartsWith(",12345678901,,2," + date + ",HKD,1500.00,", text);
            Assert.Contains(",Share,,12345678901,,PETER CHAN,,KOWLOON,Hong Kong,", text);
            // The number of comma-separated parts must equal the master's detail fields not marked
            // No, less one; no value here contains a comma.
            Assert.Equal(_master.MasterTemplateNonFixedDetailCollection.Cast<MasterTemplateNonFixedDetail>().Count(d => d.Detail != "No") - 1, text.Split(',').Length);
        }

        /// <summary>
        /// Two rows on one account merge to 100 + 50 = 150.00. The names are joined behind TO:, and
        /// the other two reference fields are joined without a prefix.
        /// </summary>
        [Fact]
        public void GcmsPlusIso20022ConsolidationJoinsThreeReferenceFields()
        {
            Lookup("AccountCcyMapping", "12345678901", "HKD");
            Lookup("CountryCode", "HK", "HONG KONG", "HKG", "344");
            Func<string, string, Dictionary<string, string>> row = (name, amount) => new Dictionary<string, string>
            {
                ["Settlement Account No - Other"] = "12345678901", ["Payment Type"] = "2", ["Value Date"] = DateTime.Today.AddDays(3).ToString("yyMMdd"), ["Currency"] = "HKD", ["Amount"] = amount,
                ["Bank Charges"] = "SHARE", ["Beneficiary Name"] = name, ["Beneficiary Account No"] = "998877",
                ["Bene Postal Addr - City / Town Name"] = "KOWLOON", ["Bene Postal Addr - Country"] = "Hong Kong",
            };
            var format = Convert("GCMSPlus ISO20022", null, new[] { row("PETER CHAN", "100"), row("MARY WONG", "50") }, shipped: Shipped("GCMS Plus - HONG KONG ISO20022"));
            format.GenerateConsolidatedData(new List<string> { "Settlement Account No - Other" }, new List<string> { "Beneficiary Account No", "Bene Postal Addr - City / Town Name", "Beneficiary Name" }, new List<string> { "", "", "TO:" });

            Assert.Equal(new[] { "998877,998877", "KOWLOON,KOWLOON", "TO:PETER CHAN,MARY WONG", "150.00" }, new[] { "Beneficiary Account No", "Bene Postal Addr - City / Town Name", "Beneficiary Name", "Amount" }.Select(f => format.PreviewDataTable.Rows[0][f].ToString()));
        }

        /// <summary>
        /// Two credit rows on one account give 100 + 50.5 = 150.50. Bank Reference is joined as
        /// BR1,BR2 with no prefix, and Customer Reference becomes REF:R1,R2.
        /// </summary>
        [Fact]
        public void GcmsPlusCreditDataConsolidationSumsTheAmountAndJoinsThreeReferenceFields()
        {
            Func<string, string, Dictionary<string, string>> row = (reference, amount) => new Dictionary<string, string>
            {
                ["Record Type"] = "D", ["Bank Name"] = "HSBC", ["Currency"] = "HKD", ["Account No"] = "123456789012", ["Account Name"] = "ACME",
                ["Debit Credit"] = "C", ["Amount"] = amount, ["Customer Reference"] = reference, ["Detail Information"] = "SALES", ["Bank Reference"] = "B" + reference,
            };
            var format = Convert("GCMSPlusCreditData", GCMSPlusCreditDataFormat.EditableFields, new[] { row("R1", "100"), row("R2", "50.5") });
            format.GenerateConsolidatedData(new List<string> { "Account No" }, new List<string> { "Detail Information", "Bank Reference", "Customer Reference" }, new List<string> { "", "", "REF:" });

            Assert.Equal(1, format.ConsolidatedRecords);
            Assert.Equal(new[] { "150.50", "SALES,SALES", "BR1,BR2", "REF:R1,R2" }, new[] { "Amount", "Detail Information", "Bank Reference", "Customer Reference" }.Select(f => format.PreviewDataTable.Rows[0][f].ToString()));
        }

        /// <summary>
        /// A master template with Temp1 and the sector field but no Temp2: the missing column reads
        /// as empty, and a row whose Temp1 is listed is a book transfer.
        /// </summary>
        [Fact]
        public void GcmsPlusCreditDataSelectsTheSectorWithoutATemp2Field()
        {
            // Temp1 holds one of the entries in its pipe-separated sample list, and the country
            // and currency match the local samples, so the sector must read Book Transfer.
            var row = new Dictionary<string, string>
            {
                ["Record Type"] = "D", ["Currency"] = "SGD", ["Account No"] = "123456789012", ["Debit Credit"] = "C", ["Amount"] = "100",
                ["Temp1"] = "DBS", ["Local Country"] = "SINGAPORE",
            };
            // The samples are applied to the master's details by field name through the callback.
            // Temp2 appears in neither the source nor the master.
            var samples = new Dictionary<string, string> { ["Temp1"] = "DBS|OCBC", ["Local Country"] = "SINGAPORE", ["Local Currency"] = "SGD" };
            var format = Convert("GCMSPlusCreditData", GCMSPlusCreditDataFormat.EditableFields.Concat(new[] { "Temp1", "Payment Type/Sector Selection", "Local Country", "Local Currency" }).ToArray(), new[] { row },
                masterField: d => { string sample; if (samples.TryGetValue(d.FieldName, out sample)) d.DataSample = sample; });

            Assert.Equal("Book Transfer", format.PreviewDataTable.Rows[0]["Payment Type/Sector Selection"]);
        }

        /// <summary>
        /// OiRTMS RM groups and joins only its own fields, not every field of the master template.
        /// </summary>
        [Fact]
        public void OiRtmsRmRefusesToGroupByAFieldThatIsNotItsOwn()
        {
            // The same row is used twice so that grouping would have something to merge; Bank Use
            // is added as an extra master field.
            var row = new Dictionary<string, string> { ["Currency"] = "HKD", ["Amount"] = "100", ["Bank Use"] = "X" };
            var format = Convert("OiRTMSRM", OiRTMSRMFormat.EditableFields.Concat(new[] { "Bank Use" }).ToArray(), new[] { row, row });

            // Grouping by Bank Use must throw MagicException, with a message naming it as not a
            // valid Group By Field for this format.
            var error = Assert.Throws<SYRETEC.ZALVALIX.MAGIC.Common.MyException.MagicException>(() => format.GenerateConsolidatedData(new List<string> { "Bank Use" }, new List<string>(), new List<string>()));
            Assert.Contains("is not a valid Group By Field for \"OiRTMSRM\"", error.Message);
        }

        /// <summary>
        /// A book transfer whose currency comes from the lookup. The record starts with three empty
        /// columns and writes 1500.00. The column count equals all of the master's details less
        /// one, and the CRC side file must match.
        /// </summary>
        [Fact]
        public void FtiAcmsIso20022WritesDataRowsAndCrcFile()
        {
            Lookup("AccountCcyMapping", "12345678901", "HKD");
            Lookup("CountryCode", "HK", "HONG KONG", "HKG", "344");
            string date = NextWeekday().ToString("dd/MM/yyyy");
            var row = new Dictionary<string, string>
            {
                ["Settlement Account"] = "12345678901", ["Payment Mode"] = "Book Transfer", ["Value Date"] = date, ["Transaction Currency"] = "HKD",
                ["Transaction Amount"] = "1500", ["Beneficiary Name / Beneficiary Name and Address Line 1 and 2 (BT)"] = "PETER CHAN", ["Beneficiary account no"] = "998877665544", ["Beneficiary Country"] = "HONG KONG",
            };
            var format = Convert("FTI ACMS ISO20022", null, new[] { row }, shipped: Shipped("Funds Transfer Instruction ACMS ISO20022"));
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>().Select(e => e.Description));
            string text = File.ReadAllText(Generate(format, "ftiiso.csv"));
            Assert.StartsWith(",,,12345678901,Book Transfer," + date + ",HKD,1500.00,,,,,,,PETER CHAN,998877665544,,HONG KONG,", text);
            Assert.Equal(_master.MasterTemplateNonFixedDetailCollection.Count - 1, text.Split(',').Length);
            Assert.Equal(Crc32(text), File.ReadAllText(Path.Combine(_dir, "ftiiso.txt")));
        }

        /// <summary>A fixed master template; each field reads "name:length:H|D|T[:default[:date format]]".</summary>
        private static MasterTemplateFixed Fixed(string outputFormat, bool encrypt, params string[] fields)
        {
            // Fixed-width txt output with NewLine on. Every field is text with decimals excluded.
            var master = new MasterTemplateFixed { OutputFormat = outputFormat, CustomerOutputExtension = "txt", TemplateStatus = true, NewLine = true, EncryptCustomerOutputFile = encrypt };
            // Each spec is split on colons. Value Date:6:H::DDMMYY gives length 6, a header field,
            // an empty default and the date format DDMMYY. In Indicator:1:D: ,N,W,X,Y, the default
            // is the text after the third colon. A spec with fewer than three parts throws.
            foreach (string[] f in fields.Select(f => f.Split(':')))
                master.MasterTemplateFixedDetailCollection.Add(new MasterTemplateFixedDetail
                {
                    FieldName = f[0], DataLength = int.Parse(f[1]), DataType = "Text", Header = f[2] == "H", Detail = f[2] == "D" ? "Yes" : "No", Trailer = f[2] == "T",
                    DefaultValue = f.Length > 3 ? f[3] : "", DateFormat = f.Length > 4 ? f[4] : "", IncludeDecimal = "No", DecimalSeparator = "",
                });
            return master;
        }

        private static MasterTemplateFixed EpsMaster(bool encrypt)
        {
            // Header, detail and trailer widths each sum to 120. Header: 1+17+2+3+7+26+6+12+6+40.
            // Detail: 1+7+9+1+2+10+32+18+7+9+16+8. Trailer: 1+7+12+10+10+10+24+6+40.
            return Fixed("EPS", encrypt, "Record Type H:1:H", "Blank Field H1:17:H", "Reel Sequence:2:H", "Financial Institution:3:H", "Blank Field H2:7:H",
                "Customer Name:26:H", "APCA ID:6:H", "Description of file:12:H", "Value Date:6:H::DDMMYY", "Blank Field H3:40:H",
                "Record Type D:1:D", "BSB:7:D", "ACNO:9:D", "Indicator:1:D: ,N,W,X,Y", "Transaction Code:2:D:50,53", "Amount:10:D", "Beneficiary:32:D",
                "Lodgement Reference:18:D", "Settlement Account BSB:7:D", "Settlement Account:9:D", "Remitter:16:D", "WHT:8:D",
                "Record Type T:1:T", "Filler 1:7:T", "Blank Field T1:12:T", "Total Amount:10:T", "Credit Amount:10:T", "Debit Amount:10:T", "Blank Field T2:24:T",
                "Record Count:6:T", "Blank Field T3:40:T");
        }

        private static Dictionary<string, string> EpsPayment(string date, string name, string amount)
        {
            // Header, detail and trailer values share one sheet row. Blanks, totals and the record
            // count are left for the format to fill.
            return new Dictionary<string, string>
            {
                ["Record Type H"] = "0", ["Reel Sequence"] = "01", ["Financial Institution"] = "WBC", ["Customer Name"] = "ACME PTY LTD", ["APCA ID"] = "123456",
                ["Description of file"] = "PAYROLL", ["Value Date"] = date, ["Record Type D"] = "1", ["BSB"] = "032-000", ["ACNO"] = "123456789",
                ["Transaction Code"] = "50", ["Amount"] = amount, ["Beneficiary"] = name, ["Lodgement Reference"] = "SALARY", ["Settlement Account BSB"] = "032-001",
                ["Settlement Account"] = "987654321", ["Remitter"] = "ACME", ["WHT"] = "00000000", ["Record Type T"] = "7", ["Filler 1"] = "999-999", ["Debit Amount"] = "0",
            };
        }

        /// <summary>
        /// Generates a key with no passphrase in the test's gpg home and names it the default
        /// recipient, so the output can be decrypted with that same home.
        /// </summary>
        [Fact]
        public void EpsWritesHeaderRecordsTrailerEncrypted()
        {
            string home = Path.Combine(_dir, "gpg");
            Gpg(home, "--passphrase \"\" --quick-gen-key OmakaseIndia default default never");
            File.WriteAllText(Path.Combine(home, "gpg.conf"), "default-recipient OmakaseIndia\n");
            string date = NextWeekday().ToString("ddMMyy");
            var format = Convert("EPS", null, new[] { EpsPayment(date, "PETER CHAN", "1500"), EpsPayment(date, "MARY WONG", "20.5") }, fixedMaster: EpsMaster(true));
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>().Select(e => e.Description));

            string output = Generate(format, "eps.txt");
            Assert.StartsWith("-----BEGIN PGP MESSAGE-----", File.ReadAllText(output));
            string plain = Gpg(home, "--decrypt \"" + output + "\"");
            // Every record is 120 characters. Amounts are in cents, zero-padded to ten digits:
            // 1500 gives 0000150000 and 20.5 gives 0000002050, and the Indicator is a space. The
            // trailer totals 150000 + 2050 = 152050 as both total and credit, with a zero debit
            // and a count of 000002.
            Assert.Equal(new[] {
                "0" + "".PadRight(17) + "01WBC" + "".PadRight(7) + "ACME PTY LTD".PadRight(26) + "123456" + "PAYROLL".PadRight(12) + date + "".PadRight(40),
                "1032-000123456789 500000150000" + "PETER CHAN".PadRight(32) + "SALARY".PadRight(18) + "032-001987654321" + "ACME".PadRight(16) + "00000000",
                "1032-000123456789 500000002050" + "MARY WONG".PadRight(32) + "SALARY".PadRight(18) + "032-001987654321" + "ACME".PadRight(16) + "00000000",
                "7999-999" + "".PadRight(12) + "0000152050" + "0000152050" + "0000000000" + "".PadRight(24) + "000002" + "".PadRight(40) }, plain.Split(new[] { "\r\n" }, StringSplitOptions.None));
        }

        [Fact]
        public void EpsConsolidationJoinsThreeReferenceFields()
        {
            string date = NextWeekday().ToString("ddMMyy");
            var format = Convert("EPS", null, new[] { EpsPayment(date, "PETER CHAN", "1500"), EpsPayment(date, "PETER CHAN", "20.5") }, fixedMaster: EpsMaster(false));
            format.GenerateConsolidatedData(new List<string> { "Beneficiary" }, new List<string> { "BSB", "Remitter", "Lodgement Reference" }, new List<string> { "", "", "PAY:" });

            Assert.Equal(1, format.ConsolidatedRecords);
            // Spaces are stripped because the fixed-width fields are padded.
            Assert.Equal(new[] { "032-000,032-000", "ACME,ACME", "PAY:SALARY,SALARY" }, new[] { "BSB", "Remitter", "Lodgement Reference" }.Select(f => format.PreviewDataTable.Rows[0][f].ToString().Replace(" ", "")));
        }

        /// <summary>
        /// VPSFormat reads position: fields 0-7 the header, 8-22 the group record (RECP1), 23-28 the invoice record (RECP2), then the trailer.
        /// </summary>
        private static MasterTemplateFixed VpsMaster()
        {
            // The master holds YYYYMMDD for PayDate, while the expected header below writes the
            // date with dashes.
            return Fixed("VPS", false, "RECP (H):1:H:0", "ACNO:10:H", "Name:12:H", "PayType:2:H:01", "PayDate:10:H::YYYYMMDD", "GrandNo:3:H", "GrandAmtSign:1:H", "GrandAmt:10:H",
                "RECP1.1:1:D", "RECP1.2:3:D", "RECP1.3:3:D", "PayMode:1:D:C", "DeliveryMode:1:D:0,1,2,3", "VenCode:5:D", "DocNum:6:D", "VenName1:10:D", "VenName2:10:D",
                "VenAdd1:8:D", "VenAdd2:8:D", "VenAdd3:8:D", "VenAdd4:8:D", "TotInvAmtSign:1:D", "TotInvAmt:10:D",
                "RECP2.1:1:D", "RECP2.2:3:D", "RECP2.3:3:D", "InvNum:6:D", "InvAmtSign:1:D", "InvAmt:10:D", "RECP (T):1:T:9");
        }

        private static Dictionary<string, string> VpsInvoice(DateTime day, string code, string name, string amount)
        {
            // One invoice row; the vendor code also builds the document and invoice numbers, so
            // V01 gives DV01 and IV01.
            return new Dictionary<string, string>
            {
                ["ACNO"] = "12345678", ["Name"] = "ACME LTD", ["PayDate"] = day.ToString("yyyyMMdd"), ["DeliveryMode"] = "1", ["VenCode"] = code,
                ["DocNum"] = "D" + code, ["VenName1"] = name, ["VenAdd1"] = "MAIN ST", ["InvNum"] = "I" + code, ["InvAmt"] = amount,
            };
        }

        [Fact]
        public void VpsWritesHeaderGroupAndInvoiceLinesTrailer()
        {
            DateTime day = NextWeekday();
            var format = Convert("VPS", null, new[] { VpsInvoice(day, "V01", "PETER CHAN", "1500"), VpsInvoice(day, "V02", "MARY WONG", "20.5") }, fixedMaster: VpsMaster());
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>().Select(e => e.Description));

            // Header: 0, the account 12345678 zero-padded to 0012345678, the name padded to 12,
            // pay type 01, the dashed date, count 002, then + and 152050 cents from 1500 + 20.5.
            // Each vendor gets a group line (RECP1.3 reads 001, then 002) followed by its invoice
            // line; the four addresses take 32 characters, and the trailer is just 9.
            Assert.Equal(new[] {
                "00012345678ACME LTD    01" + day.ToString("yyyy-MM-dd") + "002+0000152050",
                "1001001C1V01  DV01  PETER CHAN" + "".PadRight(10) + "MAIN ST".PadRight(32) + "+0000150000",
                "2001001IV01  +0000150000",
                "1001002C1V02  DV02  MARY WONG " + "".PadRight(10) + "MAIN ST".PadRight(32) + "+0000002050",
                "2001002IV02  +0000002050",
                "9" }, File.ReadAllText(Generate(format, "vps.txt")).Split(new[] { "\r\n" }, StringSplitOptions.None));
        }

        [Fact]
        public void VpsConsolidationPrefixesThreeReferenceFields()
        {
            DateTime day = NextWeekday();
            // Both rows share vendor V01. The N prefix is applied to InvNum, giving NIV01 on both
            // preview rows, and RECP1.2 reads 002 on each.
            var format = Convert("VPS", null, new[] { VpsInvoice(day, "V01", "PETER CHAN", "1500"), VpsInvoice(day, "V01", "PETER CHAN", "20.5") }, fixedMaster: VpsMaster());
            format.GenerateConsolidatedData(new List<string> { "VenCode" }, new List<string> { "DocNum", "VenAdd1", "InvNum" }, new List<string> { "", "", "N" });

            Assert.Equal(new[] { "DV01|MAIN ST|NIV01", "DV01|MAIN ST|NIV01" }, format.PreviewDataTable.Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", new[] { "DocNum", "VenAdd1", "InvNum" }.Select(f => r[f].ToString().Trim()))));
            Assert.Equal(new[] { "002", "002" }, format.PreviewDataTable.Rows.Cast<System.Data.DataRow>().Select(r => r["RECP1.2"].ToString()));
        }

        /// <summary>
        /// The negative invoice amounts -100 and -50.5 become 100.00 and 50.50. Both rows carry the
        /// check total 150.50, as do the header and trailer totals.
        /// </summary>
        [Fact]
        public void CwsConsolidationTotalsTheInvoiceAmountsWithTheirChangedSign()
        {
            // CWSFormat reads position: fields 0-3 the header, 4-10 the cheque, 11-14 the invoice, then the trailer.
            string[] fields = { "Record Type (H)", "Customer Code (H)", "Total No. of Checks (H)", "Total Check Amount (H)", "Record Type (D)", "Reference ID (D)",
                "Beneficiary Code", "Payee Name", "Check Amount", "Total Invoice No.", "Total Invoice Amount", "Reference ID (I)", "Invoice No.", "Invoice Date",
                "Invoice Amount", "Record Type (T)", "Customer Code (T)", "Total No. of Checks (T)", "Total Check Amount (T)" };
            Func<string, string, Dictionary<string, string>> invoice = (number, amount) => new Dictionary<string, string>
            {
                ["Record Type (H)"] = "H", ["Customer Code (H)"] = "C001", ["Record Type (D)"] = "D", ["Beneficiary Code"] = "B01", ["Payee Name"] = "PETER CHAN",
                ["Invoice No."] = number, ["Invoice Date"] = DateTime.Today.ToString("dd/MM/yyyy"), ["Invoice Amount"] = amount, ["Record Type (T)"] = "T",
            };
            var format = Convert("CWS", fields, new[] { invoice("INV1", "-100"), invoice("INV2", "-50.5") }, d => { if (d.FieldName == "Invoice Date") d.DateFormat = "DD/MM/YYYY"; });
            // The consolidation screen's choice: payments given as negative amounts, turned positive.
            format.PaymentOption = "+";
            format.IsNegativePaymentOption = true;
            format.GenerateConsolidatedData(new List<string> { "Beneficiary Code" }, new List<string>(), new List<string>());

            var rows = format.PreviewDataTable.Rows.Cast<System.Data.DataRow>().ToList();
            Assert.Equal(new[] { "100.00 150.50", "50.50 150.50" }, rows.Select(r => r["Invoice Amount"] + " " + r["Check Amount"]));
            Assert.Equal(new[] { "150.50", "150.50" }, new[] { "Total Check Amount (H)", "Total Check Amount (T)" }.Select(f => rows[0][f].ToString()));
        }

        /// <summary>
        /// Runs gpg in batch mode against the given home, returns its standard output and asserts
        /// an exit code of 0. Standard error is read to its end and discarded.
        /// </summary>
        private static string Gpg(string home, string arguments)
        {
            var info = new ProcessStartInfo("/usr/bin/gpg", "--homedir \"" + home + "\" --batch " + arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }

        /// <summary>
        /// Only the encrypted output must exist, with no FYI copy beside it. The decrypted text
        /// quotes every value, and 88.5 is written 88.50.
        /// </summary>
        [Fact]
        public void FpsWritesAnEncryptedCopyThatGpgDecrypts()
        {
            string home = Path.Combine(_dir, "gpg");
            Gpg(home, "--passphrase \"\" --quick-gen-key OmakaseIndia default default never");
            string date = NextWeekday().ToString("dd/MM/yyyy");
            string[] fields = { "Payment Mode", "Payment Date", "Currency", "Principal Account Number", "Principal Reference", "Instruction Remarks",
                "Purpose of Transfer", "Charges Borne By", "Charge Account", "Security Group", "Template Name",
                "Beneficiary / Debtor ID", "Counter Party Name", "Bank Number", "Account Number", "Transaction Amount",
                "Our Reference", "Message to Beneficiary", "Email Address", "Notification Detail" };
            var row = new Dictionary<string, string>
            {
                ["Payment Mode"] = "FPS", ["Payment Date"] = date, ["Currency"] = "HKD", ["Principal Account Number"] = "123456789012",
                ["Template Name"] = "TPL1", ["Beneficiary / Debtor ID"] = "ID1", ["Counter Party Name"] = "PETER CHAN",
                ["Transaction Amount"] = "88.5", ["Our Reference"] = "REF1",
            };
            var format = Convert("FPS", fields, new[] { row }, d => { if (d.FieldName == "Payment Date") d.DateFormat = "DD/MM/YYYY"; }, encrypt: true);
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>().Select(e => e.Description));

            string output = Generate(format, "fps.csv");
            Assert.False(File.Exists(Path.Combine(_dir, "fpsFYI.csv")));
            Assert.StartsWith("-----BEGIN PGP MESSAGE-----", File.ReadAllText(output));
            string plain = Gpg(home, "--decrypt \"" + output + "\"");
            Assert.StartsWith("\"FPS\",\"" + date + "\",\"HKD\",\"123456789012\",", plain);
            Assert.Contains("PETER CHAN", plain);
            Assert.Contains("88.50", plain);
        }

        /// <summary>
        /// An empty first field must still produce its column, so the line starts with a comma.
        /// </summary>
        [Fact]
        public void CarrotCustomerKeepsTheColumnOfAnEmptyFirstField()
        {
            var row = new Dictionary<string, string> { ["Customer Code"] = "", ["Customer Name"] = "ACME", ["Account No"] = "123", ["Currency"] = "HKD" };
            var format = Convert("CARROTCustomer", CarrotCustomerDataFormat.EditableFields, new[] { row });
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>().Select(e => e.Description));
            Assert.StartsWith(",ACME,123,HKD,", File.ReadAllText(Generate(format, "carrot.csv")));
        }

        /// <summary>
        /// KWD takes three decimals, so -5.5 is written -5.500 with a single minus sign.
        /// </summary>
        [Fact]
        public void FtiWritesANegativeThreeDecimalAmountWithOneMinus()
        {
            var row = FtiRow("R1", "-5.5", NextWeekday());
            row["Settlement Currency"] = "KWD";
            var format = Convert("FTI", FtiFields, new[] { row });
            Assert.Contains(",R1,KWD,-5.500,PETER CHAN,", File.ReadAllText(Generate(format, "fti.csv")));
        }

        /// <summary>
        /// A three-decimal TND amount, and a whole IDR amount, which takes no decimals.
        /// </summary>
        [Theory]
        [InlineData("TND", "1500.125", "1500.125")]
        [InlineData("IDR", "1500", "1500.00")]
        public void FtiAcmsIso20022AcceptsAnAmountAtItsCurrencysDecimals(string currency, string amount, string written)
        {
            // The lookup maps the account to the theory's currency. TND keeps 1500.125 as given,
            // and IDR 1500 is expected as 1500.00.
            Lookup("AccountCcyMapping", "12345678901", currency);
            Lookup("CountryCode", "HK", "HONG KONG", "HKG", "344");
            string date = NextWeekday().ToString("dd/MM/yyyy");
            var row = new Dictionary<string, string>
            {
                ["Settlement Account"] = "12345678901", ["Payment Mode"] = "Book Transfer", ["Value Date"] = date, ["Transaction Currency"] = currency,
                ["Transaction Amount"] = amount, ["Beneficiary Name / Beneficiary Name and Address Line 1 and 2 (BT)"] = "PETER CHAN", ["Beneficiary account no"] = "998877665544", ["Beneficiary Country"] = "HONG KONG",
            };
            var format = Convert("FTI ACMS ISO20022", null, new[] { row }, shipped: Shipped("Funds Transfer Instruction ACMS ISO20022"));
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>().Select(e => e.Description));
            Assert.StartsWith(",,,12345678901,Book Transfer," + date + "," + currency + "," + written + ",", File.ReadAllText(Generate(format, "ftiiso.csv")));
        }

        /// <summary>
        /// Two cheques for one party merge into one: 1500 + 20.5 = 1520.50 on cheque A0000001. The
        /// blank columns stay blank, and the file is a single line with no break.
        /// </summary>
        [Fact]
        public void AutoChequeAcmsConsolidationLeavesABlankAdviceBlank()
        {
            string date = NextWeekday().ToString("dd/MM/yyyy");
            Func<string, Dictionary<string, string>> cheque = amount => new Dictionary<string, string>
            {
                ["Template Name"] = "TPL1", ["Payment Date"] = date, ["Currency"] = "HKD", ["Principal Account Number"] = "12345678901",
                ["Counter Party Name"] = "Peter Chan", ["Bank Number"] = "004", ["Transaction Amount"] = amount,
            };
            var format = Convert("AutoCheque ACMS", null, new[] { cheque("1500"), cheque("20.5") }, shipped: Shipped("Auto Cheque Import"));
            format.GenerateConsolidatedData(new List<string> { "Counter Party Name" }, new List<string>(), new List<string>());

            Assert.Equal(1, format.ConsolidatedRecords);
            Assert.Equal("," + date + ",HKD,12345678901,,,,TPL1,A0000001,PETER CHAN,,,,1520.50,,,,,,BANK", File.ReadAllText(Generate(format, "cheque.csv")));
        }

        [Fact]
        public void AutoChequeAcmsWritesAYenAmountWithoutDecimals()
        {
            string date = NextWeekday().ToString("dd/MM/yyyy");
            var master = Shipped("Auto Cheque Import");
            // The Currency detail's default value is widened to HKD,JPY so the JPY row passes with
            // no errors. Single throws unless exactly one Currency detail exists.
            master.MasterTemplateNonFixedDetailCollection.Single(d => d.FieldName == "Currency").DefaultValue = "HKD,JPY";
            var row = new Dictionary<string, string>
            {
                ["Template Name"] = "TPL1", ["Payment Date"] = date, ["Currency"] = "JPY", ["Principal Account Number"] = "12345678901",
                ["Counter Party Name"] = "Peter Chan", ["Bank Number"] = "004", ["Transaction Amount"] = "1500",
            };
            var format = Convert("AutoCheque ACMS", null, new[] { row }, shipped: master);
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>().Select(e => e.Description));
            Assert.Equal("," + date + ",JPY,12345678901,,,,TPL1,A0000001,PETER CHAN,,,,1500,,,,,,BANK", File.ReadAllText(Generate(format, "cheque.csv")));
        }

        /// <summary>
        /// 88.500 is written as 88.50, so the trailing zero is dropped down to two decimals.
        /// </summary>
        [Fact]
        public void FpsWritesAnAmountWithATrailingZeroWithTwoDecimals()
        {
            string date = NextWeekday().ToString("dd/MM/yyyy");
            string[] fields = { "Payment Mode", "Payment Date", "Currency", "Principal Account Number", "Principal Reference", "Instruction Remarks",
                "Purpose of Transfer", "Charges Borne By", "Charge Account", "Security Group", "Template Name",
                "Beneficiary / Debtor ID", "Counter Party Name", "Bank Number", "Account Number", "Transaction Amount",
                "Our Reference", "Message to Beneficiary", "Email Address", "Notification Detail" };
            var row = new Dictionary<string, string>
            {
                ["Payment Mode"] = "FPS", ["Payment Date"] = date, ["Currency"] = "HKD", ["Principal Account Number"] = "123456789012",
                ["Template Name"] = "TPL1", ["Beneficiary / Debtor ID"] = "ID1", ["Counter Party Name"] = "PETER CHAN",
                ["Transaction Amount"] = "88.500", ["Our Reference"] = "REF1",
            };
            var format = Convert("FPS", fields, new[] { row }, d => { if (d.FieldName == "Payment Date") d.DateFormat = "DD/MM/YYYY"; });
            Assert.Empty(format.ValidationErrors.Cast<FileFormatError>().Select(e => e.Description));
            Assert.Contains(",88.50,", File.ReadAllText(Generate(format, "fps.csv")));
        }
    }
}
