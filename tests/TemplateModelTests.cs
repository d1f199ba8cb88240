/*
 * Tests for master templates and common templates, run against a temporary folder for each test.
 * The constructor points HelperModule's master template folders into that folder, and Dispose
 * deletes it. SaveMaster writes the "Payments" master template. Map ties a common template's
 * source fields to it, so a later PrepareForPreview has bank fields to convert into. Templates are
 * saved with SaveToFile2 and read back with LoadFromFile2. LoadEdited rewrites the encrypted XML
 * inside a saved file to check that damaged files fail to load. Preview results are compared row
 * by row through Rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Configuration;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using Xunit;

namespace Magic.Tests
{
    /// <summary>
    /// Master and common templates: saved and loaded back through their template files, and
    /// common templates prepared for preview from a source file, as the designers and the
    /// conversion screens use them.
    /// </summary>
    public class TemplateModelTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own GUID-named
        /// folder, and no test sees another test's templates or source files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "magic-templates-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The master template folder inside _dir. ListAllMasterTemplateList and the
        /// IsFixed/IsNonFixed checks search it, so it must hold only what the current test saved.
        /// </summary>
        private readonly string _masterFolder;

        /// <summary>
        /// HelperModule.Initialize must run before anything reads MasterTemplateSharedFunction
        /// settings. Otherwise MasterPath and the listing would not resolve to _masterFolder. Only
        /// the master folder is created here; the Draft path is configured but never created.
        /// </summary>
        public TemplateModelTests()
        {
            _masterFolder = Path.Combine(_dir, "Master");
            Directory.CreateDirectory(_masterFolder);
            HelperModule.Initialize(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                { "AppConfigurations:MasterTemplateViewFolder", _masterFolder },
                { "AppConfigurations:MasterTemplateViewDraftFolder", Path.Combine(_masterFolder, "Draft") },
            }).Build());
        }

        /// <summary>
        /// Runs after each test. The recursive delete removes saved templates, workbooks and source
        /// files alike.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Builds the full path from the configured view folder and the settings' template
        /// extension. For "Payments" this gives _masterFolder joined with "Payments" plus that
        /// extension, the same location the name-based lookups later search.
        /// </summary>
        private string MasterPath(string name)
        {
            MasterTemplateSharedFunction settings = new MasterTemplateSharedFunction();
            return Path.Combine(settings.MasterTemplateViewFolder, name) + settings.MasterTemplateFileExtension;
        }

        /// <summary>
        /// Each field built here is a detail field and mandatory. dateFormat stays null unless the
        /// caller passes one, as only the date field does.
        /// </summary>
        private static MasterTemplateNonFixedDetail NonFixedField(string name, string type, int length, string dateFormat = null)
        {
            MasterTemplateNonFixedDetail field = new MasterTemplateNonFixedDetail();
            field.FieldName = name;
            field.DataType = type;
            field.DataLength = length;
            field.DateFormat = dateFormat;
            field.Detail = "Yes";
            field.Mandatory = true;
            return field;
        }

        /// <summary>
        /// Saves the non-fixed master template "Payments" (Name, Amount, Value Date) in the
        /// master template folder of the settings.
        /// </summary>
        private void SaveMaster()
        {
            // All three fields use NonFixedField. Their lengths (20, 12 and 10) are what the
            // round-trip test checks after loading.
            MasterTemplateNonFixed master = new MasterTemplateNonFixed();
            master.TemplateName = "Payments";
            master.Description = "Payments out";
            master.CustomerOutputExtension = "txt";
            master.OutputFormat = "GCMS";
            master.TemplateStatus = true;
            master.MasterTemplateNonFixedDetailCollection.Add(NonFixedField("Name", "Text", 20));
            master.MasterTemplateNonFixedDetailCollection.Add(NonFixedField("Amount", "Number", 12));
            master.MasterTemplateNonFixedDetailCollection.Add(NonFixedField("Value Date", "DateTime", 10, "YYYY-MM-DD"));
            // Saved under its template name, so the name-based checks such as
            // IsNonFixedMasterTemplate("Payments") can find it.
            master.SaveToFile2(MasterPath("Payments"));
        }

        /// <summary>
        /// Maps the template's source fields one to one onto the master template's bank fields,
        /// and asks for the dates as D/M/Y with slashes and numbers with a comma for thousands.
        /// </summary>
        private static void Map(ICommonTemplate template, params string[] sourceFields)
        {
            // bankFields and types are parallel arrays. sourceFields must hold at least three
            // names, and sourceFields[i] is mapped onto bankFields[i]. Passing fewer names throws
            // IndexOutOfRangeException.
            string[] bankFields = { "Name", "Amount", "Value Date" };
            string[] types = { "Text", "Number", "DateTime" };
            for (int i = 0; i < bankFields.Length; i++)
            {
                MapBankField bank = new MapBankField();
                bank.BankField = bankFields[i];
                bank.DataType = types[i];
                // Only the DateTime bank field gets an output date format, so dates come out as
                // "2024-03-07" while text and numbers have none.
                bank.DateFormat = types[i] == "DateTime" ? "YYYY-MM-DD" : null;
                MapSourceField mapped = new MapSourceField();
                mapped.SourceFieldName = sourceFields[i];
                bank.MappedSourceFields.Add(mapped);
                template.MapBankFields.Add(bank);
            }
            // These settings describe how the source writes values, so a source date "07/03/2024"
            // is read as 7 March 2024. A source amount "1,250.50" loses its thousands comma and
            // becomes "1250.50" in the prepared rows.
            template.DateType = "DDMMYYYY";
            template.DateSeparator = "/";
            template.DecimalSeparator = ".";
            template.ThousandSeparator = ",";
            // Names the master template that SaveMaster writes, which supplies the bank fields for
            // the preview.
            template.OutputTemplateName = "Payments";
        }

        /// <summary>
        /// A source field as found in the sample row, with its sample value.
        /// </summary>
        private static MapSourceField Source(string name, string sample)
        {
            MapSourceField field = new MapSourceField();
            field.SourceFieldName = name;
            field.SourceFieldValue = sample;
            return field;
        }

        /// <summary>
        /// Turns each row into its ItemArray so xUnit can compare the prepared table with expected
        /// object arrays cell by cell and in order.
        /// </summary>
        private static List<object[]> Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => r.ItemArray).ToList();
        }

        [Fact]
        public void NonFixedMasterTemplateIsSavedAndLoadedBackWithItsFields()
        {
            SaveMaster();

            // LoadFromFile2 returns the loaded template, and the test uses that return value
            // rather than the new instance it was called on.
            MasterTemplateNonFixed loaded = new MasterTemplateNonFixed().LoadFromFile2(MasterPath("Payments"));

            Assert.Equal("Payments", loaded.TemplateName);
            Assert.Equal("GCMS", loaded.OutputFormat);
            Assert.Equal(new[] { "Name", "Amount", "Value Date" }, loaded.MasterTemplateNonFixedDetailCollection.Select(f => f.FieldName));
            Assert.Equal(12, loaded.MasterTemplateNonFixedDetailCollection[1].DataLength);
            Assert.True(MasterTemplateSharedFunction.IsNonFixedMasterTemplate("Payments"));
            Assert.False(MasterTemplateSharedFunction.IsFixedMasterTemplate("Payments"));
            // CarriageReturn was never set on the fields, so it must come back false after the
            // round trip.
            Assert.False(loaded.MasterTemplateNonFixedDetailCollection[0].CarriageReturn);
            // Single() also checks that the folder lists exactly one template.
            Assert.Equal("Payments", MasterTemplateSharedFunction.ListAllMasterTemplateList().Single().TemplateName);
        }

        [Fact]
        public void AMasterTemplateFileThatCannotBeReadDoesNotHideTheOthers()
        {
            // The folder's own files are listed before those of its subfolders.
            SaveMaster();
            // The valid template moves into a subfolder while an unreadable file is written at the
            // top level. The listing must search subfolders and must also get past the broken
            // file.
            Directory.CreateDirectory(Path.Combine(_masterFolder, "Hong Kong"));
            File.Move(MasterPath("Payments"), Path.Combine(_masterFolder, "Hong Kong", "Payments.mmt"));
            File.WriteAllText(Path.Combine(_masterFolder, "Broken.mmt"), "not a template");

            // Single() requires the broken file to be left out of the list, rather than listed or
            // ending the listing early.
            Assert.Equal("Payments", MasterTemplateSharedFunction.ListAllMasterTemplateList().Single().TemplateName);
        }

        [Fact]
        public void FixedMasterTemplateIsSavedAndLoadedBackWithItsFields()
        {
            // OutputFormat differs from the non-fixed template's, and the test reads it back to
            // see that the fixed form stores it too.
            MasterTemplateFixed master = new MasterTemplateFixed();
            master.TemplateName = "Fixed";
            master.Description = "Fixed width out";
            master.CustomerOutputExtension = "dat";
            master.OutputFormat = "iFTS";
            foreach (var spec in new[] { Tuple.Create("Account", 10), Tuple.Create("Amount", 15) })
            {
                MasterTemplateFixedDetail field = new MasterTemplateFixedDetail();
                field.FieldName = spec.Item1;
                // Only "Amount" is numeric; every other field is text.
                field.DataType = spec.Item1 == "Amount" ? "Number" : "Text";
                field.DataLength = spec.Item2;
                field.Detail = "Yes";
                // The designer's grid edits each row between BeginEdit and EndEdit.
                field.BeginEdit();
                ((System.ComponentModel.IEditableObject)field).EndEdit();
                master.MasterTemplateFixedDetailCollection.Add(field);
            }
            // ApplyEdit runs after all fields are added, as the designer does before saving.
            master.ApplyEdit();
            master.SaveToFile2(MasterPath("Fixed"), "");

            MasterTemplateFixed loaded = new MasterTemplateFixed().LoadFromFile2(MasterPath("Fixed"));

            Assert.Equal("iFTS", loaded.OutputFormat);
            Assert.Equal(new[] { "Account", "Amount" }, loaded.MasterTemplateFixedDetailCollection.Select(f => f.FieldName));
            // The expected array is int?[] because the fixed detail's DataLength is nullable; an
            // int[] would not compare as equal.
            Assert.Equal(new int?[] { 10, 15 }, loaded.MasterTemplateFixedDetailCollection.Select(f => f.DataLength));
            Assert.False(loaded.MasterTemplateFixedDetailCollection[0].CarriageReturn);
            Assert.True(MasterTemplateSharedFunction.IsFixedMasterTemplate("Fixed"));
        }

        [Fact]
        public void MasterTemplateWithAFieldWithoutNameIsNotValid()
        {
            MasterTemplateNonFixed master = new MasterTemplateNonFixed();
            master.TemplateName = "Payments";
            master.Description = "Payments out";
            master.CustomerOutputExtension = "txt";
            master.MasterTemplateNonFixedDetailCollection.Add(NonFixedField("Name", "Text", 20));
            // IsValid is read only after Validate, which the test calls again after each change to
            // the fields.
            master.Validate();
            Assert.True(master.IsValid);

            // One nameless field is enough to make the whole template invalid.
            master.MasterTemplateNonFixedDetailCollection.Add(NonFixedField("", "Text", 20));
            master.Validate();

            Assert.False(master.IsValid);
        }

        /// <summary>
        /// A binding's CancelEdit restores what its BeginEdit saw, and keeps a field it never
        /// began to edit (a grid may cancel such a row).
        /// </summary>
        [Fact]
        public void CancelEditRestoresOnlyWhatBeginEditSaw()
        {
            // Cancelling before any BeginEdit must leave the field exactly as built.
            MasterTemplateNonFixedDetail field = NonFixedField("Account", "Text", 10);
            System.ComponentModel.IEditableObject binding = field;
            binding.CancelEdit();
            Assert.Equal("Account", field.FieldName);
            binding.BeginEdit();
            field.FieldName = "Payee";
            // Cancelling after BeginEdit undoes the rename from "Payee" back to "Account".
            binding.CancelEdit();
            Assert.Equal("Account", field.FieldName);

            // A fixed field's CancelEdit, even after ApplyEdit, also restores the decimal settings.
            MasterTemplateFixedDetail fixedField = new MasterTemplateFixedDetail();
            fixedField.FieldName = "Amount";
            fixedField.IncludeDecimal = "Yes";
            fixedField.DecimalSeparator = ".";
            fixedField.BeginEdit();
            fixedField.FieldName = "Total";
            fixedField.IncludeDecimal = "No";
            fixedField.DecimalSeparator = ",";
            // ApplyEdit sits between the edits and CancelEdit. The assertion requires that it does
            // not make the new values survive the cancel.
            fixedField.ApplyEdit();
            fixedField.CancelEdit();
            Assert.Equal(new[] { "Amount", "Yes", "." }, new[] { fixedField.FieldName, fixedField.IncludeDecimal, fixedField.DecimalSeparator });
        }

        [Fact]
        public void ExcelTemplateIsSavedLoadedAndPreparedFromAWorkbook()
        {
            SaveMaster();
            // The workbook is built with NPOI, and every cell is written as a string, so the
            // preview reads the same text a user would type.
            string workbook = Path.Combine(_dir, "payments.xlsx");
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Payments");
            string[][] cells =
            {
                new[] { "Name", "Amount", "Date" },
                new[] { "Alice", "1,250.50", "07/03/2024" },
                new[] { "Bob", "99", "31/12/2023" },
            };
            for (int r = 0; r < cells.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < cells[r].Length; c++)
                {
                    row.CreateCell(c).SetCellValue(cells[r][c]);
                }
            }
            using (var stream = File.Create(workbook))
            {
                book.Write(stream);
            }

            // Columns A to C cover the three fields. The header is on row 1, transactions start on
            // row 2, and row 2 also supplies the sample values below. Rows and columns are given
            // as strings, as the template stores them.
            CommonTemplateExcelDetail template = new CommonTemplateExcelDetail();
            template.CommonTemplateName = "Excel payments";
            template.SampleSourceFile = workbook;
            template.WorksheetName = "Payments";
            template.StartColumn = "A";
            template.EndColumn = "C";
            template.HeaderAtRow = "1";
            template.TransactionStartingRow = "2";
            template.SampleRowNo = "2";
            template.MapSourceFields.Add(Source("Name", "Alice"));
            template.MapSourceFields.Add(Source("Amount", "1,250.50"));
            template.MapSourceFields.Add(Source("Date", "07/03/2024"));
            Map(template, "Name", "Amount", "Date");
            string file = Path.Combine(_dir, "Excel payments.mct");
            // SaveToFile2 stores the template XML encrypted under /MagicFileTemplate/DetailValue,
            // which is the layout LoadEdited edits.
            template.SaveToFile2(file);

            CommonTemplateExcelDetail loaded = new CommonTemplateExcelDetail().LoadFromFile2(file);
            // Preview needs the output format, the workbook and the sheet name. The template reads
            // again the workbook it was saved from.
            loaded.PrepareForPreview("GCMS", workbook, "Payments");

            Assert.Equal("Excel payments", loaded.CommonTemplateName);
            // The preview sets the static DataContainer to the instance it prepared.
            Assert.Same(loaded, CommonTemplateExcelDetail.DataContainer);
            Assert.Equal(new[] { "Name", "Amount", "Date" }, loaded.MapSourceFields.Select(f => f.SourceFieldName));
            // Row 2 becomes "1250.50" and "2024-03-07"; row 3's "99" stays as it is, and
            // "31/12/2023" becomes "2023-12-31".
            Assert.Equal(new List<object[]> { new object[] { "Alice", "1250.50", "2024-03-07" }, new object[] { "Bob", "99", "2023-12-31" } },
                Rows(loaded.SourceData));

            // The plain XML form keeps the draft flag too.
            template.IsDraft = true;
            // SaveToFile and LoadFromFile are the plain XML pair, unlike the encrypted *2 methods
            // used above.
            template.SaveToFile(Path.Combine(_dir, "Excel payments.xml"));
            CommonTemplateExcelDetail plain = new CommonTemplateExcelDetail();
            plain.LoadFromFile(Path.Combine(_dir, "Excel payments.xml"));
            Assert.True(plain.IsDraft);
        }

        /// <summary>
        /// Shared by the text template tests: header on row 1, and transactions and the sample row
        /// start on row 2. Callers choose delimited or fixed width themselves.
        /// </summary>
        private CommonTemplateTextDetail NewTextTemplate(string source)
        {
            CommonTemplateTextDetail template = new CommonTemplateTextDetail();
            template.CommonTemplateName = "Text payments";
            template.SourceFileName = source;
            template.IsEnabled = true;
            template.HeaderRowNumber = "1";
            template.TransactionStartRowNumber = "2";
            template.SampleRowNumber = "2";
            template.IsHeaderAField = true;
            return template;
        }

        /// <summary>
        /// The file is named after the template. Unlike the Excel template's, this LoadFromFile2 is
        /// static and returns a new instance.
        /// </summary>
        private CommonTemplateTextDetail SaveAndLoad(CommonTemplateTextDetail template)
        {
            string file = Path.Combine(_dir, template.CommonTemplateName + ".mct");
            template.SaveToFile2(file);
            return CommonTemplateTextDetail.LoadFromFile2(file);
        }

        [Fact]
        public void DelimitedTextTemplateIsSavedLoadedAndPreparedWithItsFilterAndTranslation()
        {
            SaveMaster();
            string source = Path.Combine(_dir, "payments.csv");
            // The first data row has the delimiter inside quotes, so the enclosure setting has to
            // keep "Smith; Alice" as one field.
            File.WriteAllLines(source, new[]
            {
                "Name;Amount;Date",
                "\"Smith; Alice\";1,250.50;07/03/2024",
                "Bob;99;31/12/2023",
                "Carol;5;01/01/2024",
            });
            CommonTemplateTextDetail template = NewTextTemplate(source);
            template.DelimiterCharacter = ";";
            // The enclosure is chosen by its display text, and the test expects that same text
            // back after loading.
            template.EnclosureCharacter = "Double Quote(\")";
            template.MapSourceFields.Add(Source("Name", "Smith; Alice"));
            template.MapSourceFields.Add(Source("Amount", "1,250.50"));
            template.MapSourceFields.Add(Source("Date", "07/03/2024"));
            Map(template, "Name", "Amount", "Date");
            // A numeric "Amount > 50" filter keeps Alice (1250.50) and Bob (99) and drops Carol
            // (5).
            RowFilter filter = new RowFilter();
            filter.FilterField = "Amount";
            filter.FilterType = "Numeric";
            filter.FilterOperator = ">";
            filter.FilterValue = "50";
            template.Filters.Add(filter);
            // The translation from Bob to Robert for the Name bank field is saved and loaded back.
            // The expected rows below still hold "Bob", so SourceData is compared before any
            // translation.
            TranslatorSetting translation = new TranslatorSetting();
            translation.BankFieldName = "Name";
            translation.CustomerValue = "Bob";
            translation.BankValue = "Robert";
            template.TranslatorSettings.Add(translation);

            CommonTemplateTextDetail loaded = SaveAndLoad(template);
            loaded.PrepareForPreview("GCMS", source);

            Assert.Same(loaded, CommonTemplateTextDetail.DataContainer);
            Assert.Equal("Double Quote(\")", loaded.EnclosureCharacter);
            Assert.Equal("Robert", loaded.TranslatorSettings.Single().BankValue);
            Assert.Equal("50", loaded.Filters.Single().FilterValue);
            // Carol's 5 is filtered out; the amounts and dates are in the bank fields' form.
            Assert.Equal(new List<object[]> { new object[] { "Smith; Alice", "1250.50", "2024-03-07" }, new object[] { "Bob", "99", "2023-12-31" } },
                Rows(loaded.SourceData));
        }

        /// <summary>
        /// A stored setting that lacks its last element (as written before that element existed)
        /// stops the load with an error, instead of the settings loop reading the setting's end
        /// tag as a new setting again and again.
        /// </summary>
        [Fact]
        public void TextTemplateWhoseSettingLacksAnElementFailsToLoad()
        {
            CommonTemplateTextDetail template = NewTextTemplate(Path.Combine(_dir, "payments.csv"));
            // One editable setting is enough for the settings loop to run during the load.
            EditableSetting editable = new EditableSetting();
            editable.BankFieldName = "Name";
            template.EditableSettings.Add(editable);
            string file = Path.Combine(_dir, template.CommonTemplateName + ".mct");
            template.SaveToFile2(file);

            // Deletes the null _oriBankFieldName element that sits just before the setting's end
            // tag, so the stored setting ends one element early.
            var (error, dialogs) = LoadEdited(file, xml => System.Text.RegularExpressions.Regex.Replace(xml,
                "<_oriBankFieldName null=\"true\" />\\s*</EditableSetting>", "</EditableSetting>"), () => CommonTemplateTextDetail.LoadFromFile2(file));

            Assert.NotNull(error);
            // Exactly one dialog is expected besides the returned error.
            Assert.Single(dialogs);
        }

        /// <summary>
        /// Edits the template XML that a template file holds encrypted, then loads the file while
        /// answering its dialogs: the load's error and the dialogs' texts.
        /// </summary>
        private static (Exception error, List<string> dialogs) LoadEdited(string file, Func<string, string> edit, Func<object> load)
        {
            // The file must have been written by SaveToFile2. Otherwise the DetailValue node is
            // null and the next line throws a NullReferenceException before the load runs.
            System.Xml.XmlDocument stored = new System.Xml.XmlDocument();
            stored.Load(file);
            System.Xml.XmlNode detail = stored.SelectSingleNode("/MagicFileTemplate/DetailValue");
            // Decrypts with HelperModule, applies the caller's text edit, and encrypts again, so
            // the load sees a well-formed file whose inner XML has been altered.
            detail.InnerText = HelperModule.AESEncrypt(edit(HelperModule.AESDecrypt(detail.InnerText)));
            stored.Save(file);

            // Both stay null unless the lambdas below assign them. Record.Exception returns the
            // load's exception instead of letting it fail the test.
            Exception error = null;
            List<string> dialogs = null;
            Ui.Run(() => dialogs = Ui.Answering(() => error = Record.Exception(load)));
            return (error, dialogs);
        }

        /// <summary>
        /// A fixed master template whose last field, or a SWIFT template whose settings, lack an
        /// element do not load: the error is shown and the load fails instead of going on with
        /// the part read.
        /// </summary>
        [Theory]
        [InlineData("_oriTrailer")]
        [InlineData("_oriIsFilterConditionOR")]
        public void ATemplateLackingAnElementFailsToLoad(string element)
        {
            // Both cases use the same file name; only the template type and the removed element
            // differ.
            string file = Path.Combine(_dir, "template.mmt");
            Func<object> load;
            if (element == "_oriTrailer")
            {
                MasterTemplateFixed master = new MasterTemplateFixed();
                master.TemplateName = "Fixed";
                master.OutputFormat = "iFTS";
                MasterTemplateFixedDetail field = new MasterTemplateFixedDetail();
                field.FieldName = "Account";
                field.DataType = "Text";
                field.DataLength = 10;
                master.MasterTemplateFixedDetailCollection.Add(field);
                // One fixed field is enough, because the edit removes the last _oriTrailer, which
                // belongs to that field.
                master.SaveToFile2(file, "");
                load = () => new MasterTemplateFixed().LoadFromFile2(file);
            }
            else
            {
                // A default SwiftTemplate is saved unchanged. Its settings already hold an
                // _oriIsFilterConditionOR element for the edit to remove.
                new SwiftTemplate().SaveToFile2(file);
                load = () => SwiftTemplate.LoadFromFile2(file);
            }

            var (error, dialogs) = LoadEdited(file, xml =>
            {
                // Matches the element either with text content or self-closing, and takes the last
                // match. With no match, Last() would throw here before the load ever runs.
                System.Text.RegularExpressions.Match last = System.Text.RegularExpressions.Regex.Matches(xml, "<" + element + "(>[^<]*</" + element + ">| />)").Cast<System.Text.RegularExpressions.Match>().Last();
                return xml.Remove(last.Index, last.Length);
            }, load);

            // IsType needs exactly InvalidOperationException, not a subclass.
            Assert.IsType<InvalidOperationException>(error);
            Assert.NotEmpty(dialogs);
        }

        /// <summary>
        /// A filter value the filter expression cannot take stops the preview, and the thread's
        /// culture is the one it was before, not the template's separators.
        /// </summary>
        [Fact]
        public void FailedTextFilterPutsTheCultureBack()
        {
            string source = Path.Combine(_dir, "payments.csv");
            File.WriteAllLines(source, new[] { "Name;Amount", "Alice;1250,50", "Bob;99" });
            CommonTemplateTextDetail template = NewTextTemplate(source);
            template.DelimiterCharacter = ";";
            template.EnclosureCharacter = "None";
            // A comma decimal and a dot for thousands. The filter value "100,50" is written in
            // this same form.
            template.DecimalSeparator = ",";
            template.ThousandSeparator = ".";
            template.MapSourceFields.Add(Source("Name", "Alice"));
            template.MapSourceFields.Add(Source("Amount", "1250,50"));
            RowFilter filter = new RowFilter();
            filter.FilterField = "Amount";
            filter.FilterType = "Numeric";
            filter.FilterOperator = ">";
            filter.FilterValue = "100,50";
            template.Filters.Add(filter);
            // The exact CultureInfo object is kept so the check below can compare by reference.
            System.Globalization.CultureInfo before = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                Assert.ThrowsAny<Exception>(() => template.PrepareForPreview("GCMS", source));
                // Assert.Same needs the very object held before the preview, not just an equal
                // culture.
                Assert.Same(before, System.Threading.Thread.CurrentThread.CurrentCulture);
            }
            finally
            {
                // Restores the culture even if an assertion fails, so later tests on this thread
                // parse numbers as before.
                System.Threading.Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void FixedWidthTextTemplateIsSavedLoadedAndPreparedAtTheFieldWidths()
        {
            SaveMaster();
            string source = Path.Combine(_dir, "payments.txt");
            // The columns are six, eight and ten characters wide. The sample values below are
            // written at those widths, for example "Alice " is six characters.
            File.WriteAllLines(source, new[]
            {
                "NAME  AMOUNT  DATE",
                "Alice 0001250 07/03/2024",
                "Bob   0000099 31/12/2023",
            });
            CommonTemplateTextDetail template = NewTextTemplate(source);
            template.IsFixedWidthFile = true;
            template.IsCarriageReturn = true;
            template.MapSourceFields.Add(Source("NAME", "Alice "));
            template.MapSourceFields.Add(Source("AMOUNT", "0001250 "));
            template.MapSourceFields.Add(Source("DATE", "07/03/2024"));
            Map(template, "NAME", "AMOUNT", "DATE");
            // ApplyEdit before saving, so the loaded template is expected not to be dirty.
            template.ApplyEdit();

            CommonTemplateTextDetail loaded = SaveAndLoad(template);
            Assert.True(loaded.IsFixedWidthFile);
            Assert.False(loaded.IsDirty);
            loaded.PrepareForPreview("GCMS", source);

            // The name keeps its padding as "Alice ", the amount loses its zeros and padding
            // ("0001250 " becomes "1250"), and dates become year-month-day.
            Assert.Equal(new List<object[]> { new object[] { "Alice ", "1250", "2024-03-07" }, new object[] { "Bob   ", "99", "2023-12-31" } },
                Rows(loaded.SourceData));
        }

        [Fact]
        public void RecordTypeTextTemplateSplitsPaymentsAndTheirInvoices()
        {
            string source = Path.Combine(_dir, "ifts2.csv");
            File.WriteAllLines(source, new[]
            {
                "TYPE,REF,AMOUNT",
                "P,PAY1,1250",
                "I,INV1,1000",
                "I,INV2,250",
                "P,PAY2,10",
                "I,INV3,10",
            });
            CommonTemplateTextDetail template = NewTextTemplate(source);
            template.DelimiterCharacter = ",";
            template.EnclosureCharacter = "None";
            // Column 1 marks the record type: rows with "P" there are payments and rows with "I"
            // are invoices.
            template.PColumn = "1";
            template.PIndicator = "P";
            template.IColumn = "1";
            template.IIndicator = "I";
            template.DecimalSeparator = ".";
            template.ThousandSeparator = ",";
            template.DateType = "DDMMYYYY";
            template.DateSeparator = "/";
            List<string> names = new List<string>();
            List<string> values = new List<string>();
            Assert.True(template.SeparateNonFixedWidthFileWithRecordTypes(source, names, values, "iFTS-2 MultiLine"));
            Assert.Equal(new[] { "P-Field1", "P-Field2", "P-Field3", "I-Field1", "I-Field2", "I-Field3" }, names);
            Assert.Equal(new[] { "P", "PAY1", "1250", "I", "INV1", "1000" }, values);
            RowFilter filter = new RowFilter();
            filter.FilterField = "P-Field3";
            filter.FilterType = "Numeric";
            filter.FilterOperator = ">";
            filter.FilterValue = "50";
            // Filters payments on their third column, the amount: 1250 passes and 10 does not.
            template.Filters.Add(filter);

            template.PrepareForPreview("iFTS-2 MultiLine", source);

            // PAY2 is filtered out, and its invoice goes with it.
            Assert.Equal(new List<object[]> { new object[] { "1", "P", "PAY1", "1250" } }, Rows(template._tblPaymentSrc));
            // INV1 and INV2 follow PAY1 and stay. INV3 belongs to PAY2 and leaves with it.
            Assert.Equal(new[] { "INV1", "INV2" }, template._tblInvoiceSrc.Rows.Cast<DataRow>().Select(r => r["I-Field2"]));
            // No tax indicator is set, so no row goes to the tax table.
            Assert.Equal(0, template._tblTaxSrc.Rows.Count);
        }

        [Fact]
        public void SwiftTemplateIsPreparedFromAnMtFile()
        {
            string source = Path.Combine(_dir, "mt103.txt");
            // Two messages, each closed by a "-" line, with tags :20:, :32A: and :59:. The second
            // amount "99," has nothing after its decimal comma.
            File.WriteAllText(source, string.Join(Environment.NewLine, new[]
            {
                ":20:REF0001", ":32A:240307USD1250,50", ":59:/12345", "ALICE", "-",
                ":20:REF0002", ":32A:231231USD99,", ":59:/67890", "BOB", "-", "",
            }));
            SwiftTemplate template = new SwiftTemplate();
            List<string> names = new List<string>();
            // RetrieveSampleRow runs before GetSourceFields, which fills both names and
            // MapSourceFields from the same file.
            template.RetrieveSampleRow(source);
            template.GetSourceFields(source, names, template.MapSourceFields);
            // YYMMDD reads "240307" as 7 March 2024.
            template.DateType = "YYMMDD";
            template.DecimalSeparator = ",";
            MapBankField valueDate = new MapBankField();
            valueDate.BankField = "Value Date";
            valueDate.DataType = "DateTime";
            valueDate.DateFormat = "YYYY-MM-DD";
            // "32A-1" names the first part of the 32A field, the date, as the sample value
            // "240307" shows.
            valueDate.MappedSourceFields.Add(Source("32A-1", "240307"));
            template.MapBankFields.Add(valueDate);

            template.PrepareForPreview("GCMS", source);

            // The names list and MapSourceFields must hold the same field names in the same order.
            Assert.Equal(string.Join("|", names), string.Join("|", template.MapSourceFields.Select(f => f.SourceFieldName)));
            Assert.Equal(new[] { "REF0001", "REF0002" }, template.SourceData.Rows.Cast<DataRow>().Select(r => r["20-1"]));
            // The mapped dates come out in the bank field's form, so "231231" becomes
            // "2023-12-31".
            Assert.Equal(new[] { "2024-03-07", "2023-12-31" }, template.SourceData.Rows.Cast<DataRow>().Select(r => r["32A-1"]));
        }

        /// <summary>
        /// A filter value written with the template's decimal comma, which the filter expression
        /// cannot take, stops the preview; the thread's culture is the one it was before.
        /// </summary>
        [Fact]
        public void FailedSwiftFilterPutsTheCultureBack()
        {
            string source = Path.Combine(_dir, "mt103.txt");
            // A single message holding a comma-decimal amount.
            File.WriteAllText(source, string.Join(Environment.NewLine, new[] { ":20:REF0001", ":32A:240307USD1250,50", "-", "" }));
            SwiftTemplate template = new SwiftTemplate();
            template.RetrieveSampleRow(source);
            template.GetSourceFields(source, new List<string>(), template.MapSourceFields);
            template.DateType = "YYMMDD";
            template.DecimalSeparator = ",";
            RowFilter filter = new RowFilter();
            // Filters on the third part of the 32A field. The template's decimal comma also
            // appears in the filter value "100,50".
            filter.FilterField = "32A-3";
            filter.FilterType = "Numeric";
            filter.FilterOperator = ">";
            filter.FilterValue = "100,50";
            template.Filters.Add(filter);
            System.Globalization.CultureInfo before = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // The preview must throw, and afterwards the culture must be the same object as
                // before.
                Assert.ThrowsAny<Exception>(() => template.PrepareForPreview("GCMS", source));
                Assert.Same(before, System.Threading.Thread.CurrentThread.CurrentCulture);
            }
            finally
            {
                // Restores the culture even if an assertion fails, so later tests on this thread
                // are unaffected.
                System.Threading.Thread.CurrentThread.CurrentCulture = before;
            }
        }
    }
}
