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
        /// Clicks into a box and types into it (or picks from a list); the next click elsewhere
        /// writes it to the template.
        /// </summary>
        private static void Fill(Control root, string name, string text)
        {
            var box = Find<Control>(root, name);
            box.Select();
            if (box is ComboBox combo)
                combo.SelectedItem = combo.Items.Cast<object>().First(i => combo.GetItemText(i) == text);
            else
                box.Text = text;
        }

        private static int Column(DataGridView grid, string property)
        {
            return grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == property && c.Visible).Index;
        }

        /// <summary>
        /// Clicks into the grid's new row, types a field's cells (property, value, ...) into the
        /// row that gives and leaves the cell.
        /// </summary>
        private static void AddField(DataGridView grid, params string[] cells)
        {
            int row = Ui.ClickNewRow(grid);
            for (int i = 0; i < cells.Length; i += 2)
                Ui.Type(grid, Column(grid, cells[i]), row, cells[i + 1]);
            Ui.Click(grid, Column(grid, "Sequence"), row);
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
        /// On one screen, as a user does: New, the template's settings, then three fields typed
        /// into the grid's new row (a new row left untouched adds none); Save writes it with its
        /// activity-log entry and View shows the typed values. A New cancelled without saving starts blank again. A second New with two
        /// fields, the first refused without its name until it is typed; Edit of the first keeps
        /// its three rows, disables it and takes a fourth; Duplicate saves an enabled copy.
        /// </summary>
        private void MakeTemplate(Func<(Form form, Control view, Control detail, Func<string> state)> open, string gridName, string name, Action<Control> settings, string[] amount)
        {
            var (form, view, detail, recordState) = open();
            var grid = Find<DataGridView>(detail, gridName);
            var list = Find<DataGridView>(view, "MasterTemplateListDataGridView");
            var status = Find<CheckBox>(detail, "TemplateStatusCheckBox");
            string file = MasterTemplateModule.MasterTemplateViewFolder + name + MasterTemplateModule.MasterTemplateFileExtension;
            Action<string> header = templateName =>
            {
                Fill(detail, "TemplateNameTextBox", templateName);
                Fill(detail, "DescriptionTextBox", templateName + " file");
                Fill(detail, "CustomerOutputExtensionTextBox", "txt");
                settings(detail);
            };
            Action<string> select = templateName => Ui.Click(list, 0, Rows(list, "TemplateName").IndexOf(templateName));
            using (form)
            {
                form.Show();
                Assert.True(view.Visible);
                Click(view, "btnAdd");
                Assert.True(detail.Visible);
                header(name);
                AddField(grid, "FieldName", "Account", "DataType", "Text", "DataLength", "10", "Detail", "Yes");
                AddField(grid, amount);
                AddField(grid, "FieldName", "Payee", "DataType", "Text", "DataLength", "30", "Detail", "Yes");
                Ui.ClickNewRow(grid);
                Ui.Click(grid, Column(grid, "FieldName"), 0);
                Assert.Contains("saved successfully", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
                Assert.True(File.Exists(file));
                Assert.Equal("Create Master Template", LastLog(file));
                Assert.True(view.Visible);
                Assert.Equal(new[] { name }, Rows(list, "TemplateName"));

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
                header(name + " 2");
                AddField(grid, "DataType", "Text", "DataLength", "8", "Detail", "Yes");
                Assert.Contains("Field Name is required.", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
                Ui.Type(grid, Column(grid, "FieldName"), 0, "Reference");
                AddField(grid, "FieldName", "Name", "DataType", "Text", "DataLength", "20", "Detail", "Yes");
                // A number field's default that is no number is refused, though no date format is set.
                AddField(grid, "FieldName", "Count", "DataType", "Number", "DataLength", "3", "DefaultValue", "abc", "Detail", "Yes");
                Assert.Contains("Default Value", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
                Ui.Type(grid, Column(grid, "DefaultValue"), 2, "123");
                Ui.Click(grid, Column(grid, "Sequence"), 2);
                Assert.Contains("saved successfully", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
                Assert.Equal(new[] { name, name + " 2" }, Rows(list, "TemplateName"));

                select(name);
                Assert.Empty(Ui.Answering(() => Click(view, "btnEdit")));
                Assert.Equal(new[] { "Account", "Amount", "Payee" }, Rows(grid, "FieldName"));
                status.Select();
                status.Checked = false;
                AddField(grid, "FieldName", "Remark", "DataType", "Text", "DataLength", "40", "Detail", "Yes");
                Assert.Contains("saved successfully", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
                Assert.Equal("Modify Master Template", LastLog(file));
                select(name);
                Assert.Empty(Ui.Answering(() => Click(view, "btnView")));
                Assert.Equal(new[] { "Account", "Amount", "Payee", "Remark" }, Rows(grid, "FieldName"));
                Assert.False(status.Checked);
                Click(detail, "btnCancel");

                select(name);
                Assert.Empty(Ui.Answering(() => Click(view, "btnDuplicate")));
                Assert.Equal("ADD", recordState());
                Assert.Equal(name + " Copy", Find<TextBox>(detail, "TemplateNameTextBox").Text);
                Assert.Equal(new[] { "Account", "Amount", "Payee", "Remark" }, Rows(grid, "FieldName"));
                Assert.True(status.Checked);
                Assert.Contains("saved successfully", Assert.Single(Ui.Answering(() => Click(detail, "btnSave"))));
                select(name + " Copy");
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
                MakeTemplate(open, "MasterTemplateNonFixedDetailCollectionDataGridView", "Payroll", detail => { },
                    new[] { "FieldName", "Amount", "DataType", "Number", "DataLength", "12", "Detail", "Yes" });

                // An installed template opens with its fields.
                File.Copy(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "SYRETEC", "Setup", "Master Templates", "Hong Kong", "FPS.mmt"), MasterTemplateModule.MasterTemplateViewFolder + "FPS.mmt");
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

        /// <summary>
        /// MA1000's list in its form, at the form's size and larger: on each tab Filter stands
        /// beside its box and New, View, Edit, Duplicate and Close below the grid, inside the
        /// window; New, pressed where it shows, opens the editor.
        /// </summary>
        [Fact]
        public void NonFixedListShowsItsButtonsBelowTheGrid()
        {
            Ui.Run(() =>
            {
                using (var form = new frmMasterTemplateNonFixedBase())
                {
                    form.Show();
                    var tabs = Find<TabControl>(form.ucMTNonFixedView1, "TabControl1");
                    foreach (var size in new[] { form.Size, new System.Drawing.Size(1500, 950) })
                    {
                        form.Size = size;
                        foreach (TabPage page in tabs.TabPages)
                        {
                            tabs.SelectedTab = page;
                            Application.DoEvents();
                            var grid = page.Controls.OfType<DataGridView>().Single();
                            var box = page.Controls.OfType<TextBox>().Single();
                            foreach (var button in page.Controls.OfType<Button>())
                            {
                                Assert.True(form.ClientRectangle.Contains(form.RectangleToClient(button.RectangleToScreen(button.ClientRectangle))), button.Name + " " + button.Bounds);
                                Assert.True(button.Text == "Filter" ? button.Left > box.Right && button.Bottom < grid.Top : button.Top >= grid.Bottom, button.Name + " " + button.Bounds);
                            }
                        }
                    }
                    tabs.SelectedIndex = 0;
                    var add = Find<Button>(form.ucMTNonFixedView1, "btnAdd");
                    var at = tabs.SelectedTab.GetChildAtPoint(new System.Drawing.Point(add.Left + add.Width / 2, add.Top + add.Height / 2));
                    ((Button)at).PerformClick();
                    Assert.True(form.ucMTNonFixedDetail1.Visible);
                    Assert.Equal("ADD", form.ucMTNonFixedDetail1.RecordState);
                }
            });
        }

        /// <summary>
        /// MA1000 New: the Output Format combo, entered and left for another box with nothing
        /// chosen, lets the focus go on to it and to Cancel, which closes the editor.
        /// </summary>
        [Fact]
        public void NonFixedOutputFormatLeftUnchosenLetsTheFocusGo()
        {
            Ui.Run(() =>
            {
                using (var form = new frmMasterTemplateNonFixedBase())
                {
                    form.Show();
                    var detail = form.ucMTNonFixedDetail1;
                    Click(form.ucMTNonFixedView1, "btnAdd");
                    Find<ComboBox>(detail, "OutputFormatCombo").Select();
                    var description = Find<TextBox>(detail, "DescriptionTextBox");
                    description.Select();
                    Assert.True(description.Focused);
                    var cancel = Find<Button>(detail, "btnCancel");
                    cancel.Select();
                    Assert.True(cancel.Focused);
                    Ui.Answering(() => cancel.PerformClick(), DialogResult.No);
                    Assert.True(form.ucMTNonFixedView1.Visible);
                }
            });
        }

        /// <summary>
        /// MA1000 New with a name typed, then the window closed: the editor asks to save first,
        /// and Cancel keeps the window on the editor with the typed name.
        /// </summary>
        [Fact]
        public void NonFixedCloseAsksToSaveTheOpenEdit()
        {
            Ui.Run(() =>
            {
                using (var form = new frmMasterTemplateNonFixedBase())
                {
                    form.Show();
                    var detail = form.ucMTNonFixedDetail1;
                    Click(form.ucMTNonFixedView1, "btnAdd");
                    Fill(detail, "TemplateNameTextBox", "Payroll");
                    Find<TextBox>(detail, "DescriptionTextBox").Select();
                    Assert.Contains("Data has been changed", Assert.Single(Ui.Answering(() => form.Close(), DialogResult.Cancel)));
                    Assert.True(form.Visible);
                    Assert.True(detail.Visible);
                    Assert.Equal("Payroll", Find<TextBox>(detail, "TemplateNameTextBox").Text);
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
            }, "MasterTemplateFixedDetailCollectionDataGridView", "Salary", detail =>
            {
                Fill(detail, "OutputFormatCombo", "EPS");
                ((RadioButton)Find<Control>(detail, "NewLineRadioButton")).Checked = true;
            }, new[] { "FieldName", "Amount", "DataType", "Currency", "DataLength", "12", "IncludeDecimal", "Yes", "Detail", "Yes" }));
        }
    }
}
