using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.FileFormat;
using SYRETEC.ZALVALIX.MAGIC.MasterTemplate;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;
using Xunit;

namespace Magic.Tests
{
    /// <summary>
    /// Drives the text common template screen (MA2000) through its controls, with the master
    /// template and the sample files written here.
    /// </summary>
    public class TextTemplateScreenTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "tt" + Guid.NewGuid().ToString("N"));
        private static readonly string[] Fields = { "Value Date", "Transaction Reference", "Settlement Currency", "Settlement Amount", "Beneficiary" };

        public TextTemplateScreenTests()
        {
            foreach (string d in new[] { "Master/Draft", "Common/Draft", "Intermediary" })
                Directory.CreateDirectory(Path.Combine(_dir, d));
            HelperModule.Initialize(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["AppConfigurations:MasterTemplateViewFolder"] = Path.Combine(_dir, "Master"),
                ["AppConfigurations:MasterTemplateViewDraftFolder"] = Path.Combine(_dir, "Master", "Draft"),
                ["AppConfigurations:CommonTemplateTextFolder"] = Path.Combine(_dir, "Common"),
                ["AppConfigurations:CommonTemplateTextDraftFolder"] = Path.Combine(_dir, "Common", "Draft"),
                ["AppConfigurations:IntermediateFile"] = Path.Combine(_dir, "Intermediary", "MDTOutput.txt"),
                ["AppConfigurations:SampleSourceFolder"] = _dir,
                ["AppConfigurations:Sqlite"] = Path.Combine(_dir, "Sqlite"),
            }).Build());
            MasterTemplateSharedFunction._masterTemplateViewFolder = Path.Combine(_dir, "Master");
            MasterTemplateSharedFunction._masterTemplateFileExtension = ".mmt";
            WriteMaster();
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        private void WriteMaster()
        {
            var master = new MasterTemplateNonFixed
            {
                TemplateName = "FTI Master",
                OutputFormat = "FTI ACMS",
                CustomerOutputExtension = "csv",
                EnclosureCharacter = "",
                TemplateStatus = true,
            };
            foreach (string field in Fields.Concat(new[] { "Consolidate Field" }))
                master.MasterTemplateNonFixedDetailCollection.Add(new MasterTemplateNonFixedDetail
                { FieldName = field, DataType = "Text", DataLength = 200, Detail = "Yes", DefaultValue = "", DateFormat = field == "Value Date" ? "DD/MM/YYYY" : "" });
            master.SaveToFile2(Path.Combine(_dir, "Master", "FTI Master.mmt"));
        }

        private static string NextWeekday()
        {
            DateTime d = DateTime.Today.AddDays(7);
            while (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) d = d.AddDays(1);
            return d.ToString("dd/MM/yyyy");
        }

        private static string[] Row(string reference, string amount, string name)
        {
            return new[] { NextWeekday(), reference, "HKD", amount, name };
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        private static void Pump()
        {
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        private static void Shot(string name)
        {
            Pump();
            Form f = Application.OpenForms.Cast<Form>().Last(x => x.Visible);
            using (var bmp = new Bitmap(f.Width, f.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp)) Draw(f, g, f.PointToScreen(Point.Empty));
                bmp.Save("/tmp/shot-" + name + ".png", System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        private static void Draw(Control c, Graphics g, Point origin)
        {
            if (!c.Visible || c.Width <= 0 || c.Height <= 0) return;
            using (var b = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
                Point p = c.PointToScreen(Point.Empty);
                g.DrawImage(b, p.X - origin.X, p.Y - origin.Y);
            }
            for (int i = c.Controls.Count - 1; i >= 0; i--) Draw(c.Controls[i], g, origin);
        }

        /// <summary>Sets a control as a user does and leaves it, so that its binding takes the value.</summary>
        private static void Set<T>(Control owner, string name, Action<T> set) where T : Control
        {
            T c = Find<T>(owner, name);
            set(c);
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new System.ComponentModel.CancelEventArgs() });
            typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        private static void Pick(Control owner, string name, string text)
        {
            Set<ComboBox>(owner, name, c => c.SelectedIndex = c.FindStringExact(text));
            Assert.True(Find<ComboBox>(owner, name).SelectedIndex >= 0, name + " has no " + text);
        }

        /// <summary>Drops data on a control, as the mouse does at a screen point.</summary>
        private static void Drop(Control target, IDataObject data, Point screen)
        {
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(target, new object[] { new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.All) });
            Pump();
        }

        private static void DropFile(Control target, string file)
        {
            Drop(target, new DataObject(DataFormats.FileDrop, new[] { file }), Point.Empty);
        }

        /// <summary>Drags each source field onto the bank field of the same name on the Map tab.</summary>
        private static void MapByName(Control detail)
        {
            Find<TabControl>(detail, "tabDetail").SelectedIndex = 1;
            Pump();
            DataGridView source = Find<DataGridView>(detail, "dgvSource");
            DataGridView bank = Find<DataGridView>(detail, "dgvBank");
            var names = source.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value?.ToString().Trim()).ToList();
            for (int b = 0; b < bank.Rows.Count; b++)
            {
                string field = bank.Rows[b].Cells[0].Value?.ToString() ?? "";
                int s = names.IndexOf(field.Substring(field.LastIndexOf(']') + 1));
                if (s < 0) continue;
                bank.FirstDisplayedScrollingRowIndex = b;
                Pump();
                Rectangle cell = bank.GetCellDisplayRectangle(0, b, false);
                Drop(bank, new DataObject("SourceFields;" + s), bank.PointToScreen(new Point(cell.X + 5, cell.Y + cell.Height / 2)));
            }
        }

        /// <summary>New template: master template, name, sample file and the settings of a delimited or fixed-width file.</summary>
        private static void Design(frmCommonTemplateText frm, string name, string sample, bool fixedWidth)
        {
            Control d = frm.UcCommonTemplateTextDetail1;
            frm.UcCommonTemplateTextView1.btnNew.PerformClick();
            Pump();
            Pick(d, "cboOutputTemplate", "FTI Master");
            Set<TextBox>(d, "txtCommonTemplateName", c => c.Text = name);
            DropFile(Find<TextBox>(d, "txtSourceFileName"), sample);
            var model = (SYRETEC.ZALVALIX.MAGIC.CommonTemplate.CommonTemplateTextDetail)d.GetType().GetField("_dataModel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
            File.AppendAllText("/tmp/tt.log", "model=" + model?.SourceFileName + " text=" + Find<TextBox>(d, "txtSourceFileName").Text + " name=" + model?.CommonTemplateName + "\n");
            Set<CheckBox>(d, "chkFixedWidth", c => c.Checked = fixedWidth);
            Set<NumberBox>(d, "txtSampleRow", c => c.Number = "2");
            Set<NumberBox>(d, "txtHeaderRowNo", c => c.Number = "1");
            Set<NumberBox>(d, "txtTransactionStartRow", c => c.Number = "2");
            Set<CheckBox>(d, "chkHeaderAsField", c => c.Checked = true);
            Pick(d, "cboDateSep", "/");
            Pick(d, "cboDateType", "DDMMYYYY");
            Pick(d, "cboDecimalSep", ".");
            Pick(d, "cboThousandSep", ",");
            if (!fixedWidth) Pick(d, "cboEnclosureChar", "None");
            Pick(d, "cboDelimiter", ",");
            Find<Button>(d, "btnRetrieve").PerformClick();
            Pump();
        }

        private static void Separate(Control d)
        {
            Find<Button>(d, "btnSeparate").PerformClick();
            Pump();
        }

        [Fact]
        public void Explore()
        {
            string sample = Path.Combine(_dir, "payments.csv");
            File.WriteAllLines(sample, new[] { string.Join(",", Fields), string.Join(",", Row("R1", "1500", "PETER CHAN")), string.Join(",", Row("R2", "20.5", "MARY WONG")) });
            var seen = new List<string>();
            string sampleRow = null;
            int sourceCount = 0, mapped = 0;
            Ui.Run(() =>
            {
                var frm = new frmCommonTemplateText(NullLoggerFactory.Instance);
                seen.AddRange(Ui.Answering(() => { frm.Show(); frm.Size = new Size(1300, 900); Pump(); }));
                Control d = frm.UcCommonTemplateTextDetail1;
                seen.AddRange(Ui.Answering(() =>
                {
                    Design(frm, "Payments CSV", sample, false);
                    sampleRow = Find<TextBox>(d, "txtSampleRowData").Text;
                    Separate(d);
                    sourceCount = Find<DataGridView>(d, "dgvSource").Rows.Count;
                    Shot("3-separated");
                    MapByName(d);
                    Shot("4-mapped");
                    mapped = Find<DataGridView>(d, "dgvBank").Rows.Cast<DataGridViewRow>().Count(r => !string.IsNullOrEmpty(r.Cells[1].Value?.ToString()));
                    Find<Button>(d, "btnSave").PerformClick();
                    Pump();
                }));
                File.AppendAllText("/tmp/tt.log", "saved " + string.Join("|", seen) + " sample=" + sampleRow + " src=" + sourceCount + " mapped=" + mapped + "\n");
                Shot("5-list");
                var view = frm.UcCommonTemplateTextView1;
                File.AppendAllText("/tmp/tt.log", "list " + string.Join("|", view.dgvView.Rows.Cast<DataGridViewRow>().Select(r => ((SYRETEC.ZALVALIX.MAGIC.CommonTemplate.TextTemplateList)r.DataBoundItem).CommonTemplate + ":" + string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.OwningColumn.DataPropertyName + "=" + c.Value)))) + " cols=" + view.dgvView.Columns.Count + " ds=" + view.dgvView.DataSource + " bsds=" + ((BindingSource)view.dgvView.DataSource).DataSource + " count=" + ((BindingSource)view.dgvView.DataSource).Count + "\n");
                var fair = (System.Collections.IList)view.GetType().GetField("fairTemplateList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                File.AppendAllText("/tmp/tt.log", "fair " + string.Join("|", fair.Cast<SYRETEC.ZALVALIX.MAGIC.CommonTemplate.TextTemplateList>().Select(t => t.CommonTemplate + "/" + t.OutputTemplate + "/" + t.IsEnabled)) + " files=" + string.Join(",", Directory.GetFiles(Path.Combine(_dir, "Common"))) + "\n");
                view.dgvView.CurrentCell = view.dgvView[0, 0];
                seen.AddRange(Ui.Answering(() => { view.btnEdit.PerformClick(); Pump(); }));
                Shot("6-edit");
                seen.AddRange(Ui.Answering(() => { Find<Button>(d, "btnPreview").PerformClick(); Pump(); }));
                var preview = (frmPreview)Application.OpenForms["frmPreview"];
                var grid = preview.UcCommonTemplatePreview1.dgvPreview;
                File.AppendAllText("/tmp/tt.log", "preview " + string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name)) + " :: " + string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue)))) + "\n");
                Shot("7-preview");
                preview.Close();
                Ui.Answering(() => frm.Close(), DialogResult.No);
            });
            Assert.Empty(seen);
        }
    }
}
