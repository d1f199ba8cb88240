using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.UI.MasterTemplate;
using Xunit;

namespace Magic.Tests
{
    /// <summary>
    /// Drives the master template screens MA1000 (non-fixed) and MA1010 (fixed) through their own
    /// forms, as a user would: New, fill the settings and the field grid, Save, open the listed
    /// template again and duplicate it.
    /// </summary>
    public class MasterTemplateScreenTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "magic-mt-" + Guid.NewGuid().ToString("N"));

        public MasterTemplateScreenTests()
        {
            var settings = new Dictionary<string, string>
            {
                ["AppConfigurations:MasterTemplateViewFolder"] = Path.Combine(_dir, "MasterTemplate"),
                ["AppConfigurations:MasterTemplateViewDraftFolder"] = Path.Combine(_dir, "MasterTemplateDraft"),
            };
            HelperModule.Initialize(new ConfigurationBuilder().AddInMemoryCollection(settings).Build());
            UseFolders(settings["AppConfigurations:MasterTemplateViewFolder"], settings["AppConfigurations:MasterTemplateViewDraftFolder"]);
        }

        /// <summary>
        /// MasterTemplateModule reads its folders once, when first touched (Mono does that when a
        /// method using it is compiled, hence a method of its own); this instance's folders are
        /// set over them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void UseFolders(string folder, string draftFolder)
        {
            MasterTemplateModule.MasterTemplateViewFolder = folder + '\\';
            MasterTemplateModule.MasterTemplateViewDraftFolder = draftFolder + '\\';
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        private static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
        }

        /// <summary>
        /// Types into a box (or picks from a list) and tabs on, which writes it to the template.
        /// </summary>
        private static void Fill(Control root, string name, string text)
        {
            var box = Find<Control>(root, name);
            box.Focus();
            if (box is ComboBox combo)
                combo.SelectedItem = combo.Items.Cast<object>().First(i => combo.GetItemText(i) == text);
            else
                box.Text = text;
            box.Parent.SelectNextControl(box, true, true, true, true);
        }

        private static int Column(DataGridView grid, string property)
        {
            return grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == property && c.Visible).Index;
        }

        private static List<int> BlankRows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && string.IsNullOrEmpty(Convert.ToString(r.Cells[Column(grid, "FieldName")].Value))
                && string.IsNullOrEmpty(Convert.ToString(r.Cells[Column(grid, "DataType")].Value))).Select(r => r.Index).ToList();
        }

        /// <summary>
        /// Types a field's cells (property, value, ...) into the first blank row, clicking into
        /// the grid's new row first when there is none, and leaves the cell; returns the row.
        /// </summary>
        private static int AddField(DataGridView grid, params string[] cells)
        {
            if (BlankRows(grid).Count == 0)
                Ui.ClickNewRow(grid);
            int row = BlankRows(grid).First();
            for (int i = 0; i < cells.Length; i += 2)
                Ui.Type(grid, Column(grid, cells[i]), row, cells[i + 1]);
            Ui.Click(grid, Column(grid, "Sequence"), row);
            return row;
        }

        private static List<string> Rows(DataGridView grid, string property)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[Column(grid, property)].Value)).ToList();
        }

        /// <summary>
        /// The operation of the last activity-log entry naming the file.
        /// </summary>
        private static string LastLog(string file)
        {
            return HelperModule.ReadActivityLog(DateTime.Now.ToString("yyyyMMdd") + ".log", false, "").Last(e => e.Contains(file)).Split('\r')[0];
        }

        /// <summary>
        /// On one screen, as a user does: New; fields typed into the grid (a field without a name
        /// is refused with the model's message, the blank rows Mono adds are deleted with their
        /// X); Save writes it with its activity-log entry; View shows the typed values; a New
        /// cancelled without saving and a second New start blank. After a restart, Edit disables
        /// it and Duplicate saves an enabled copy.
        /// </summary>
        private void MakeTemplate(Func<(Form form, Control view, Control detail, Func<string> state)> open, string gridName, string name, Action<Control, DataGridView> amountRow)
        {
            var (form, view, detail, recordState) = open();
            var grid = Find<DataGridView>(detail, gridName);
            string file = MasterTemplateModule.MasterTemplateViewFolder + name + MasterTemplateModule.MasterTemplateFileExtension;
            using (form)
            {
                form.Show();
                Assert.True(view.Visible);
                Click(view, "btnAdd");
                Assert.True(detail.Visible);
                Fill(detail, "TemplateNameTextBox", name);
                Fill(detail, "DescriptionTextBox", name + " file");
                int account = AddField(grid, "DataType", "Text", "DataLength", "10", "Detail", "Yes");
                Assert.Contains("Field Name is required.", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
                Assert.False(File.Exists(file));
                Assert.True(detail.Visible);

                Ui.Type(grid, Column(grid, "FieldName"), account, "Account");
                amountRow(detail, grid);
                AddField(grid, "FieldName", "Payee", "DataType", "Text", "DataLength", "30", "Detail", "Yes");
                // After the fields: a change of the template's settings makes Mono rebuild the grid's
                // rows, which ends the blank row that its new row holds.
                Fill(detail, "CustomerOutputExtensionTextBox", "txt");
                foreach (int blank in Enumerable.Reverse(BlankRows(grid)))
                    Assert.Contains("remove field name", Assert.Single(Ui.Answering(() => Ui.Click(grid, 0, blank), DialogResult.Yes)));
                Assert.Contains("saved successfully", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
                Assert.True(File.Exists(file));
                Assert.Equal("Create Master Template", LastLog(file));
                Assert.True(view.Visible);
                Assert.Equal(new[] { name }, Rows(Find<DataGridView>(view, "MasterTemplateListDataGridView"), "TemplateName"));

                Assert.Empty(Ui.Answering(() => Click(view, "btnView")));
                Assert.Equal("VIEW", recordState());
                Assert.Equal(name, Find<TextBox>(detail, "TemplateNameTextBox").Text);
                Assert.Equal(new[] { "Account", "Amount", "Payee" }, Rows(grid, "FieldName"));
                Assert.Equal(new[] { "10", "12", "30" }, Rows(grid, "DataLength"));
                Click(detail, "btnCancel");

                Click(view, "btnAdd");
                Fill(detail, "TemplateNameTextBox", name + " 2");
                Assert.Contains("Data has been changed", Assert.Single(Ui.Answering(() => Click(detail, "btnCancel"), DialogResult.No)));
                Assert.True(view.Visible);
                Assert.Empty(Ui.Answering(() => Click(view, "btnAdd")));
                Assert.Equal("", Find<TextBox>(detail, "TemplateNameTextBox").Text);
                Assert.Empty(Rows(grid, "FieldName"));
            }

            (form, view, detail, recordState) = open();
            grid = Find<DataGridView>(detail, gridName);
            using (form)
            {
                form.Show();
                Assert.Empty(Ui.Answering(() => Click(view, "btnEdit")));
                var status = Find<CheckBox>(detail, "TemplateStatusCheckBox");
                status.Focus();
                status.Checked = false;
                Find<TextBox>(detail, "DescriptionTextBox").Focus();
                Assert.Contains("saved successfully", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
                Assert.Equal("Modify Master Template", LastLog(file));

                Assert.Empty(Ui.Answering(() => Click(view, "btnDuplicate")));
                Assert.Equal("ADD", recordState());
                Assert.Equal(name + " Copy", Find<TextBox>(detail, "TemplateNameTextBox").Text);
                Assert.Equal(new[] { "Account", "Amount", "Payee" }, Rows(grid, "FieldName"));
                Assert.True(status.Checked);
                Assert.Contains("saved successfully", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
                var list = Find<DataGridView>(view, "MasterTemplateListDataGridView");
                Ui.Click(list, 0, Rows(list, "TemplateName").IndexOf(name + " Copy"));
                Assert.Empty(Ui.Answering(() => Click(view, "btnView")));
                Assert.True(status.Checked);
            }
        }

        [Fact]
        public void NonFixedTemplateIsSavedListedAndOpenedAgain()
        {
            Func<(Form, Control, Control, Func<string>)> open = () =>
            {
                var form = new frmMasterTemplateNonFixedBase();
                return (form, form.ucMTNonFixedView1, form.ucMTNonFixedDetail1, () => form.ucMTNonFixedDetail1.RecordState);
            };
            Ui.Run(() =>
            {
                MakeTemplate(open, "MasterTemplateNonFixedDetailCollectionDataGridView", "Payroll",
                    (detail, grid) => AddField(grid, "FieldName", "Amount", "DataType", "Number", "DataLength", "12", "Detail", "Yes"));

                // An installed template opens with its fields.
                File.Copy(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "002_SYRETEC", "Setup", "Master Templates", "Hong Kong", "FPS.mmt"), MasterTemplateModule.MasterTemplateViewFolder + "FPS.mmt");
                var (form, view, detail, state) = open();
                using (form)
                {
                    form.Show();
                    var list = Find<DataGridView>(view, "MasterTemplateListDataGridView");
                    Ui.Click(list, 0, Rows(list, "TemplateName").IndexOf("FPS"));
                    Assert.Empty(Ui.Answering(() => Click(view, "btnView")));
                    var grid = Find<DataGridView>(detail, "MasterTemplateNonFixedDetailCollectionDataGridView");
                    Assert.Equal(new[] { "Payment Mode", "Text", "3" }, new[] { "FieldName", "DataType", "DataLength" }.Select(p => Rows(grid, p)[0]));
                }
            });
        }

        [Fact]
        public void FixedTemplateIsSavedListedAndOpenedAgain()
        {
            Ui.Run(() => MakeTemplate(() =>
            {
                var form = new frmMasterTemplateFixedBase();
                return (form, form.ucMTFixedView1, form.ucMTFixedDetail1, () => form.ucMTFixedDetail1.RecordState);
            }, "MasterTemplateFixedDetailCollectionDataGridView", "Salary", (detail, grid) =>
            {
                Fill(detail, "OutputFormatCombo", "EPS");
                ((RadioButton)Find<Control>(detail, "NewLineRadioButton")).Checked = true;
                AddField(grid, "FieldName", "Amount", "DataType", "Currency", "DataLength", "12", "IncludeDecimal", "Yes", "Detail", "Yes");
            }));
        }
    }
}
