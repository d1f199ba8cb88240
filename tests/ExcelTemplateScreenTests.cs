using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using NPOI.XSSF.UserModel;
using SYRETEC;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate;
using Xunit;

namespace Magic.Tests
{
    /// <summary>
    /// Drives the Excel common template screen (MA2010) through its own form and controls: a
    /// template designed from a sample workbook, saved, listed, filtered, opened again and
    /// previewed; and a save refused for an unmapped mandatory bank field.
    /// </summary>
    public class ExcelTemplateScreenTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "xt" + Guid.NewGuid().ToString("N"));
        private static readonly string[] Fields = SYRETEC.ZALVALIX.MAGIC.FileFormat.FundsTransferInstructionFormat.EditableFields;

        public ExcelTemplateScreenTests()
        {
            foreach (string d in new[] { "Master", "Master/Draft", "Common Excel", "Common Excel/Draft", "Sqlite" })
                Directory.CreateDirectory(Path.Combine(_dir, d));
            HelperModule.Initialize(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["AppConfigurations:MasterTemplateViewFolder"] = Path.Combine(_dir, "Master"),
                ["AppConfigurations:MasterTemplateViewDraftFolder"] = Path.Combine(_dir, "Master", "Draft"),
                ["AppConfigurations:CommonTemplateExcelFolder"] = Path.Combine(_dir, "Common Excel"),
                ["AppConfigurations:CommonTemplateExcelDraftFolder"] = Path.Combine(_dir, "Common Excel", "Draft"),
                ["AppConfigurations:Sqlite"] = Path.Combine(_dir, "Sqlite"),
            }).Build());
            SetFolders();
        }

        /// <summary>
        /// Apart from the constructor, so that the modules' static fields are first read after the
        /// settings are in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetFolders()
        {
            MasterTemplateSharedFunction._masterTemplateViewFolder = Path.Combine(_dir, "Master");
            MasterTemplateSharedFunction._masterTemplateFileExtension = ".mmt";
            MasterTemplateModule.MasterTemplateViewFolder = Path.Combine(_dir, "Master") + Path.DirectorySeparatorChar;
            MasterTemplateModule.MasterTemplateViewDraftFolder = Path.Combine(_dir, "Master", "Draft") + Path.DirectorySeparatorChar;
            frmLogin.GsUserName = "tester";
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        /// <summary>A master template for FTI ACMS with the given mandatory fields, made with the program's classes.</summary>
        private void WriteMaster(string name, params string[] mandatory)
        {
            var master = new MasterTemplateNonFixed
            {
                TemplateName = name,
                OutputFormat = "FTI ACMS",
                CustomerOutputExtension = "csv",
                EnclosureCharacter = "",
                TemplateStatus = true,
            };
            foreach (string field in Fields.Concat(new[] { "Consolidate Field" }))
                master.MasterTemplateNonFixedDetailCollection.Add(new MasterTemplateNonFixedDetail
                {
                    FieldName = field, DataType = "Text", DataLength = 200, Detail = "Yes", DefaultValue = "",
                    Mandatory = mandatory.Contains(field),
                });
            master.SaveToFile2(Path.Combine(_dir, "Master", name + ".mmt"));
        }

        /// <summary>A source row in the order of Fields, paid a week ahead on a weekday.</summary>
        private static string[] Row(string reference, string amount, string beneficiary)
        {
            DateTime date = DateTime.Today.AddDays(7);
            while (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday) date = date.AddDays(1);
            var values = new Dictionary<string, string>
            {
                ["Value Date"] = date.ToString("dd/MM/yyyy"), ["Transaction Reference"] = reference, ["Settlement Currency"] = "HKD",
                ["Settlement Amount"] = amount, ["Beneficiary"] = beneficiary, ["Beneficiary Account"] = "123456",
                ["Beneficiary Bank Name"] = "HSBC", ["Settlement Account"] = "9988776655", ["Funds Transfer Type"] = "RTGS",
            };
            return Fields.Select(f => values.TryGetValue(f, out string v) ? v : "").ToArray();
        }

        /// <summary>A workbook with a title row and the given rows, one column per field.</summary>
        private string WriteSource(params string[][] rows)
        {
            string source = Path.Combine(_dir, "payments.xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Payments");
            var title = sheet.CreateRow(0);
            for (int c = 0; c < Fields.Length; c++) title.CreateCell(c).SetCellValue(Fields[c]);
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r + 1);
                for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            using (var fs = File.Create(source)) book.Write(fs);
            return source;
        }

        private static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Sets a control of the editor and leaves it, so its binding writes the value to the template.</summary>
        private static void Set<T>(object owner, string name, Action<T> set) where T : Control
        {
            T c = Get<T>(owner, name);
            set(c);
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new System.ComponentModel.CancelEventArgs() });
            typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>Raises a control's DragDrop as a drop of data at the centre of a grid row (or of the control).</summary>
        private static void Drop(Control target, IDataObject data, int row = -1)
        {
            var grid = target as DataGridView;
            System.Drawing.Rectangle r = grid != null ? grid.GetCellDisplayRectangle(0, row, false) : target.ClientRectangle;
            var p = target.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(target, new object[] { new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Move) });
        }

        /// <summary>
        /// Opens MA2010, presses New and fills the Setup tab as a user would: master template,
        /// name, the sample file dropped on its box, worksheet, columns, rows and number and date
        /// settings; then Retrieve, and each source field but those in skip dragged onto the bank
        /// field of the same name on the Map tab.
        /// </summary>
        private frmCommonTemplateExcel Design(string master, string name, string source, params string[] skip)
        {
            // Tall enough for every bank field row of the Map tab to be on screen.
            var frm = new frmCommonTemplateExcel { ClientSize = new System.Drawing.Size(1080, 1000) };
            frm.Show();
            frm.UcCommonTemplateExcelView1.btnNew.PerformClick();
            var d = frm.UcCommonTemplateExcelDetail1;
            Set<ComboBox>(d, "cboOutputTemplate", c => c.SelectedValue = master);
            Set<TextBox>(d, "txtTemplateName", c => c.Text = name);
            Drop(Get<TextBox>(d, "txtSource"), new DataObject(DataFormats.FileDrop, new[] { source }));
            Assert.Equal(source, Get<TextBox>(d, "txtSource").Text);
            Set<ComboBox>(d, "cboWorksheet", c => c.SelectedValue = "Payments");
            Set<TextBox>(d, "txtStartCol", c => c.Text = "A");
            Set<TextBox>(d, "txtEndCol", c => c.Text = ((char)('A' + Fields.Length - 1)).ToString());
            Set<CheckBox>(d, "chkHeaderAsFieldName", c => c.Checked = true);
            Set<NumberBox>(d, "txtHeaderAtRow", c => c.Number = "1");
            Set<NumberBox>(d, "txtSampleRowNo", c => c.Number = "2");
            Set<NumberBox>(d, "txtTransactionStartRow", c => c.Number = "2");
            Set<ComboBox>(d, "cboDecimalSep", c => c.SelectedItem = ".");
            Set<ComboBox>(d, "cboThousandSep", c => c.SelectedItem = ",");
            Set<ComboBox>(d, "cboDateType", c => c.SelectedItem = "DDMMYYYY");
            Set<ComboBox>(d, "cboDateSep", c => c.SelectedItem = "/");
            Assert.Empty(Ui.Answering(() => Get<Button>(d, "btnRetrieve").PerformClick()));

            Get<TabControl>(d, "tabDetail").SelectedIndex = 1;
            Application.DoEvents();
            var bank = Get<DataGridView>(d, "dgvBank");
            var sourceGrid = Get<DataGridView>(d, "dgvSource");
            Assert.Equal(Fields, sourceGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["dgvSourceSourceFieldNameText"].FormattedValue.ToString()));
            for (int i = 0; i < Fields.Length; i++)
            {
                if (skip.Contains(Fields[i])) continue;
                Drop(bank, new DataObject(DataFormats.StringFormat, "SourceFields;" + i), BankRow(bank, Fields[i]).Index);
            }
            return frm;
        }

        /// <summary>The Map tab row of a bank field, shown as "[M/O][kind]name".</summary>
        private static DataGridViewRow BankRow(DataGridView bank, string field)
        {
            return bank.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].FormattedValue.ToString().EndsWith("]" + field));
        }

        private static string[] Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[column].FormattedValue.ToString()).ToArray();
        }

        [Fact]
        public void TemplateDesignedFromWorkbookIsSavedListedReopenedAndPreviewed()
        {
            WriteMaster("MT_FTI", "Transaction Reference", "Settlement Amount");
            string source = WriteSource(Row("R1", "1500", "PETER CHAN"), Row("R2", "20.5", "MARY WONG"));
            Ui.Run(() =>
            {
                var frm = Design("MT_FTI", "Payroll", source);
                var d = frm.UcCommonTemplateExcelDetail1;
                Assert.Single(Ui.Answering(() => Get<Button>(d, "btnSave").PerformClick()));
                Assert.True(File.Exists(Path.Combine(_dir, "Common Excel", "Payroll.mct")));

                var view = frm.UcCommonTemplateExcelView1;
                Assert.True(view.Visible);
                Assert.Equal(new[] { "Payroll" }, Column(view.dgvView, "dgvViewCommonTemplateText"));
                Assert.Equal(new[] { "MT_FTI" }, Column(view.dgvView, "dgvViewOutputTemplateText"));
                view.txtFilter.Text = "Pay";
                view.btnFilter.PerformClick();
                Assert.Equal(1, view.dgvView.Rows.Count);
                view.txtFilter.Text = "Rent";
                view.btnFilter.PerformClick();
                Assert.Equal(0, view.dgvView.Rows.Count);
                view.txtFilter.Text = "";
                view.btnFilter.PerformClick();

                view.dgvView.CurrentCell = view.dgvView[0, 0];
                view.btnEdit.PerformClick();
                Assert.True(d.Visible);
                Assert.Equal("Payroll", Get<TextBox>(d, "txtTemplateName").Text);
                var bank = Get<DataGridView>(d, "dgvBank");
                foreach (string field in Fields)
                    Assert.Equal(field, BankRow(bank, field).Cells["dgvBankMappedFieldsText"].FormattedValue);

                Assert.Empty(Ui.Answering(() => Get<Button>(d, "btnPreview").PerformClick()));
                var preview = (frmPreview)Application.OpenForms["frmPreview"];
                Assert.False(preview.UcCommonTemplatePreview1.btnConvert.Visible);
                var grid = preview.UcCommonTemplatePreview1.dgvPreview;
                Assert.Equal(new[] { "R1", "R2" }, Column(grid, "Transaction Reference"));
                Assert.Equal(new[] { "PETER CHAN", "MARY WONG" }, Column(grid, "Beneficiary"));
                preview.Close();
                Ui.Answering(frm.Close, DialogResult.No);
                frm.Dispose();
            });
        }

        [Fact]
        public void UnmappedMandatoryFieldIsRefusedWithTheModelsMessage()
        {
            WriteMaster("MT_FTI", "Transaction Reference", "Settlement Amount");
            string source = WriteSource(Row("R1", "1500", "PETER CHAN"));
            Ui.Run(() =>
            {
                var frm = Design("MT_FTI", "Payroll", source, "Settlement Amount");
                var texts = Ui.Answering(() => Get<Button>(frm.UcCommonTemplateExcelDetail1, "btnSave").PerformClick());
                Assert.Contains(texts, t => t.Contains("Bank field Settlement Amount is mandatory and must be mapped."));
                Assert.DoesNotContain(texts, t => t.Contains("Bank field Transaction Reference"));
                Assert.False(File.Exists(Path.Combine(_dir, "Common Excel", "Payroll.mct")));
                Assert.True(frm.UcCommonTemplateExcelDetail1.Visible);
                Ui.Answering(frm.Close, DialogResult.No);
                frm.Dispose();
            });
        }
    }
}
