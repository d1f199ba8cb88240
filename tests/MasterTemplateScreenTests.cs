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

        /// <summary>
        /// Adds a field row through the grid's own source and returns its index. (Under Mono,
        /// entering the grid's new row adds two rows and moves the cursor into the next new row,
        /// so the row is added as the editors load theirs: grid unbound, row added, grid bound.)
        /// </summary>
        private static int AddRow(DataGridView grid)
        {
            var source = (BindingSource)grid.DataSource;
            grid.DataSource = null;
            source.AddNew();
            grid.DataSource = source;
            return source.Count - 1;
        }

        /// <summary>
        /// Types a value into the grid cell of the bound property through the cell's editor.
        /// </summary>
        private static void Type(DataGridView grid, int row, string property, object value)
        {
            var column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == property && c.Visible);
            grid.CurrentCell = grid[column.Index, row];
            // Mono's grid follows the first change of the list position to the row's first cell.
            grid.CurrentCell = grid[column.Index, row];
            grid.BeginEdit(true);
            if (grid.EditingControl is ComboBox combo)
                combo.SelectedItem = value;
            else
                grid.EditingControl.Text = value.ToString();
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
        }

        private static List<string> Rows(DataGridView grid, string property)
        {
            var column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == property);
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[column.Index].Value)).ToList();
        }

        /// <summary>
        /// On one screen: New; a field row without a name is refused with the model's message and
        /// nothing is written; with the name the template is saved with its activity-log entry,
        /// listed, opens again read-only with its fields, and Duplicate opens it as a new copy.
        /// </summary>
        private void MakeTemplate(Form form, Control view, Control detail, string gridName, string name, Action<DataGridView, int> amountRow, Func<string> recordState)
        {
            form.Show();
            Assert.True(view.Visible);
            Click(view, "btnAdd");
            Assert.True(detail.Visible);
            Fill(detail, "TemplateNameTextBox", name);
            Fill(detail, "DescriptionTextBox", name + " file");
            Fill(detail, "CustomerOutputExtensionTextBox", "txt");
            var grid = Find<DataGridView>(detail, gridName);
            int account = AddRow(grid);
            Type(grid, account, "DataType", "Text");
            Type(grid, account, "DataLength", "10");
            Type(grid, account, "Detail", "Yes");

            string file = MasterTemplateModule.MasterTemplateViewFolder + name + MasterTemplateModule.MasterTemplateFileExtension;
            Assert.Contains("Field Name is required.", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
            Assert.False(File.Exists(file));
            Assert.True(detail.Visible);

            Type(grid, account, "FieldName", "Account");
            amountRow(grid, AddRow(grid));
            Assert.Contains("saved successfully", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
            Assert.True(File.Exists(file));
            Assert.Contains(HelperModule.ReadActivityLog(DateTime.Now.ToString("yyyyMMdd") + ".log", false, ""),
                entry => entry.StartsWith("Create Master Template") && entry.Contains(file));
            Assert.True(view.Visible);
            Assert.Equal(new[] { name }, Rows(Find<DataGridView>(view, "MasterTemplateListDataGridView"), "TemplateName"));

            Assert.Empty(Ui.Answering(() => Click(view, "btnView")));
            Assert.Equal("VIEW", recordState());
            Assert.Equal(name, Find<TextBox>(detail, "TemplateNameTextBox").Text);
            Assert.Equal(new[] { "Account", "Amount" }, Rows(grid, "FieldName"));
            Click(detail, "btnCancel");

            Assert.Empty(Ui.Answering(() => Click(view, "btnDuplicate")));
            Assert.Equal("ADD", recordState());
            Assert.Equal(name + " Copy", Find<TextBox>(detail, "TemplateNameTextBox").Text);
            Assert.Equal(new[] { "Account", "Amount" }, Rows(grid, "FieldName"));
        }

        [Fact]
        public void NonFixedTemplateIsSavedListedAndOpenedAgain()
        {
            Ui.Run(() =>
            {
                using (var form = new frmMasterTemplateNonFixedBase())
                {
                    MakeTemplate(form, form.ucMTNonFixedView1, form.ucMTNonFixedDetail1, "MasterTemplateNonFixedDetailCollectionDataGridView", "Payroll", (grid, row) =>
                    {
                        Type(grid, row, "FieldName", "Amount");
                        Type(grid, row, "DataType", "Number");
                        Type(grid, row, "DataLength", "12");
                        Type(grid, row, "Detail", "Yes");
                    }, () => form.ucMTNonFixedDetail1.RecordState);
                }
            });
        }

        [Fact]
        public void FixedTemplateIsSavedListedAndOpenedAgain()
        {
            Ui.Run(() =>
            {
                using (var form = new frmMasterTemplateFixedBase())
                {
                    var detail = form.ucMTFixedDetail1;
                    MakeTemplate(form, form.ucMTFixedView1, detail, "MasterTemplateFixedDetailCollectionDataGridView", "Salary", (grid, row) =>
                    {
                        Fill(detail, "OutputFormatCombo", "EPS");
                        detail.NewLineRadioButton.Checked = true;
                        Type(grid, row, "FieldName", "Amount");
                        Type(grid, row, "DataType", "Currency");
                        Type(grid, row, "DataLength", "12");
                        Type(grid, row, "IncludeDecimal", "Yes");
                        Type(grid, row, "Detail", "Yes");
                    }, () => detail.RecordState);
                    Assert.Equal("EPS", detail.OutputFormatCombo.SelectedValue);
                    Assert.Equal(new[] { "", "Yes" }, Rows(detail.MasterTemplateFixedDetailCollectionDataGridView, "IncludeDecimal"));
                }
            });
        }
    }
}
