/*
 * Drives the money transfer screens end to end on a live form. Each test writes master CSV and INI
 * files beside the executable, then opens the base form and works its menu, list and detail
 * controls by reading their fields through reflection and clicking their buttons. A clicked
 * button's handler blocks while its modal dialog is open, so a WinForms timer polls the open forms
 * and gives each modal one to the next queued answer; a dialog with no matching answer is recorded
 * and cancelled. Click and Open then assert that every queued answer was used and nothing
 * unexpected appeared, so answers must be queued before the click that raises them, in the order
 * the dialogs appear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SYRETEC;
using SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using Xunit;

namespace Magic.Tests
{
    /// <summary>
    /// Drives the GCMS money transfer screens (MA4000) through their controls, with master files
    /// written here. Modal dialogs are answered by a timer in the order the steps expect them.
    /// </summary>
    public class GcmsMtTests : IDisposable
    {
        private static readonly string Root = Application.StartupPath;
        private static readonly string Gcms = Path.Combine(Root, "GCMS-MT");
        /// <summary>
        /// Answers are used first in, first out, one per modal dialog; an answer that returns false
        /// marks its dialog as unexpected.
        /// </summary>
        private readonly Queue<Func<Form, bool>> _answers = new Queue<Func<Form, bool>>();
        /// <summary>
        /// Records the type and text of every dialog seen; it is used only to build assertion
        /// messages.
        /// </summary>
        private readonly List<string> _seen = new List<string>();
        private readonly List<string> _unexpected = new List<string>();
        private frmGCMSMTBase _form;

        private ucGCMSMTMainMenu Menu => Field<ucGCMSMTMainMenu>(_form, "UcGCMSMTMainMenu1");
        private ucGCMSMTTransList List => Field<ucGCMSMTTransList>(_form, "UcGCMSMTTransList1");
        private ucGCMSMTTransDetail Detail => Field<ucGCMSMTTransDetail>(_form, "UcGCMSMTTransDetail1");

        /// <summary>
        /// This is read before any test writes the default folder, so Dispose deletes that folder
        /// only when no earlier run had created it.
        /// </summary>
        private static readonly bool HadDefaultFolder = Directory.Exists(Path.Combine(Root, "default"));

        /// <summary>
        /// The program reads its files beside the executable, here the test host's folder, so
        /// what the tests put there is taken away again.
        /// </summary>
        public void Dispose()
        {
            // Master, Save, Upload and Archive all sit under Gcms, so one recursive delete clears
            // them all.
            if (Directory.Exists(Gcms)) Directory.Delete(Gcms, true);
            if (!HadDefaultFolder && Directory.Exists(Path.Combine(Root, "default"))) Directory.Delete(Path.Combine(Root, "default"), true);
        }

        private static void WriteSetup(bool withTemplates, string template)
        {
            // Deleting first gives every test the same starting tree, with only Master under Gcms.
            if (Directory.Exists(Gcms)) Directory.Delete(Gcms, true);
            Directory.CreateDirectory(Path.Combine(Root, "default"));
            // The MT prefix set here is the one the saved file name is later matched against.
            File.WriteAllText(Path.Combine(Root, "default", "Offline.ini"), "[SETUP]\r\nchargeselection=1\r\nprefix=MT\r\n");
            string master = Path.Combine(Gcms, "Master");
            Directory.CreateDirectory(master);
            File.WriteAllText(Path.Combine(master, "Offline_remitcurrency.csv"), "\"SGD\"\r\n\"USD\"\r\n\"JPY\"\r\n");
            // The first column is the display text that EnterTransaction picks; the second, the
            // bare account number, is what the saved line starts with.
            File.WriteAllText(Path.Combine(master, "Offline_settlement0001.csv"),
                "\"111-222 ACME TRADING\",\"111-222\",\"ACME TRADING\",\"PTE LTD\",\"\",\"\",\"SGD\",\"7001\",\"UNION BANK\",\"MAIN BRANCH\",\"1 QUAY ROAD\",\"SINGAPORE\"\r\n" +
                "\"333-444 ACME USD\",\"333-444\",\"ACME USD\",\"\",\"\",\"\",\"USD\",\"7001\",\"UNION BANK\",\"MAIN BRANCH\",\"1 QUAY ROAD\",\"SINGAPORE\"\r\n");
            // The bank code in the seventh column is the one the option A tests type in or load
            // from a template.
            File.WriteAllText(Path.Combine(master, "Offline_benebank00001.csv"),
                "\"HARBOUR BANK - CENTRAL\",\"HARBOUR BANK\",\"CENTRAL\",\"8 PIER ST\",\"HONG KONG\",\"0042\",\"HARBHKHH\",\"\"\r\n");
            File.WriteAllText(Path.Combine(master, "Offline_beneficiary00.csv"),
                "\"900-1 JOHN TAN\",\"900-1\",\"JOHN TAN\",\"\",\"\",\"\",\"HARBOUR BANK\",\"CENTRAL\",\"8 PIER ST\",\"HONG KONG\",\"0042\"\r\n");
            // The default template row is T1 and 111-222 followed by 45 empty fields, 47 in all; a
            // caller's template replaces the whole row. Without templates no file is written, and
            // Open then expects a "not found" dialog.
            if (withTemplates) File.WriteAllText(Path.Combine(master, "Offline_template00001.csv"), (template ?? "\"T1\",\"111-222\"" + string.Concat(Enumerable.Repeat(",\"\"", 45))) + "\r\n");
        }

        /// <summary>
        /// Looks up public and non-public instance fields by name. An unknown name makes GetField
        /// return null, so GetValue throws; a field of another type throws InvalidCastException.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void Pump()
        {
            // Five rounds of DoEvents with a 10 ms sleep let pending messages and timer ticks run
            // once a click handler has returned.
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>Clicks a button while the timer answers the dialogs the step opens.</summary>
        private void Click(object owner, string button)
        {
            // PerformClick runs the handler at once. Any modal dialog it opens runs its own
            // message loop, and Tick answers the dialog inside that loop, so this call returns
            // only after the dialogs have closed.
            Field<Button>(owner, button).PerformClick();
            Pump();
            // Fails if a queued answer was never used or a dialog got no accepting answer.
            Assert.True(_answers.Count == 0 && _unexpected.Count == 0, "dialogs not shown: " + _answers.Count + "; unexpected: " + string.Join(" | ", _unexpected));
        }

        private void Answer(Func<Form, bool> answer)
        {
            _answers.Enqueue(answer);
        }

        private static string TextOf(Form f)
        {
            var err = f as ErrorWindow;
            // Error windows report their brief message. Other forms are read through Ui.Texts.
            return err != null ? err.BriefErrorMessage : Ui.Texts(f);
        }

        private static bool Press(Form f, string text)
        {
            // Ampersand mnemonic markers are stripped, so a caption of "&OK" matches "OK".
            // Returning false when no button matches makes the calling answer count as refused.
            var b = AllControls(f).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == text);
            if (b == null) return false;
            b.PerformClick();
            return true;
        }

        /// <summary>
        /// Yields each child before its own descendants, walking the whole tree depth-first.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control g in AllControls(child)) yield return g;
            }
        }

        private void Tick(object sender, EventArgs e)
        {
            // The open forms are copied to a list first, because pressing a button can close a
            // form while the collection is being walked.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only visible modal dialogs on this thread are handled; the main form is ignored.
                if (f == _form || !f.Visible || !f.Modal || f.InvokeRequired) continue;
                _seen.Add(f.GetType().Name + ": " + TextOf(f));
                // The answer is dequeued even when it returns false, so a mismatch uses up that
                // answer. Cancelling the dialog lets the blocked click return so that Click can
                // report it.
                if (_answers.Count == 0 || !_answers.Dequeue()(f))
                {
                    _unexpected.Add(TextOf(f));
                    f.DialogResult = DialogResult.Cancel;
                }
                // At most one dialog is handled per tick; a following dialog waits for the next 50
                // ms tick.
                return;
            }
        }

        private static void Type(TextBox box, string text)
        {
            box.Text = text;
            // Setting Text alone does not push the value to the bound object until validation
            // runs; WriteValue pushes it now.
            foreach (Binding b in box.DataBindings) b.WriteValue();
        }

        private static void Pick(ComboBox box, string value)
        {
            box.SelectedValue = value;
            foreach (Binding b in box.DataBindings) b.WriteValue();
            // SelectionChangeCommitted is raised only by user input, so its protected raiser is
            // invoked here, and handlers attached to that event run as if the item had been
            // chosen.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
        }

        private void EnterTransaction(string valueDate, string reference, string currency, string amount)
        {
            var detail = Detail;
            Pick(Field<ComboBox>(detail, "SettlementAccNoAndNameComboBox"), "111-222 ACME TRADING");
            Type(Field<TextBox>(detail, "ValueDateTextBox"), valueDate);
            Type(Field<TextBox>(detail, "CustomerReferenceTextBox"), reference);
            Pick(Field<ComboBox>(detail, "SectorSelectionComboBox"), "International");
            Pick(Field<ComboBox>(detail, "CurrencyComboBox"), currency);
            Type(Field<TextBox>(detail, "RemitAmountTextBox"), amount);
            // Only non-SGD currencies get an exchange method; the saved SGD line therefore has
            // empty fields where the USD line has "Spot".
            if (currency != "SGD") Pick(Field<ComboBox>(detail, "ExchangeMethodComboBox"), "Spot");
            Pick(Field<ComboBox>(detail, "BeneficiaryAccNoAndNameComboBox"), "900-1 JOHN TAN");
            Pick(Field<ComboBox>(detail, "BeneficiaryBankAndBranchComboBox"), "HARBOUR BANK - CENTRAL");
            Pick(Field<ComboBox>(detail, "BankChargesComboBox"), "SHA");
        }

        private void Open(bool withTemplates, string template = null)
        {
            WriteSetup(withTemplates, template);
            _form = new frmGCMSMTBase();
            // The timer starts before Show, so dialogs raised while the form loads are answered.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += Tick;
            timer.Start();
            // The first dialog expected must mention a missing folder; without the template file,
            // a second one must report it missing.
            Answer(f => TextOf(f).Contains("folder did not exist") && Press(f, "OK"));
            if (!withTemplates) Answer(f => TextOf(f).Contains("template master file was not found") && Press(f, "OK"));
            _form.Show();
            Pump();
            // A visible menu means startup ended on the main screen.
            Assert.True(_answers.Count == 0 && _unexpected.Count == 0 && Menu.Visible, string.Join(" | ", _seen));
        }

        [Fact]
        public void CreateSaveReopenAndUploadATransactionFile()
        {
            Ui.Run(() =>
            {
                Open(true);
                // The value date is typed as six digits, year, month and day, each of two digits.
                string today = DateTime.Today.ToString("yyMMdd");
                var list = List;
                var detail = Detail;

                Click(Menu, "btnMainCreate");
                Click(list, "btnAdd");
                Assert.True(detail.Visible, string.Join(" | ", _seen));
                EnterTransaction(today, "REF-1", "SGD", "1500.50");
                Click(detail, "btnOK");
                Assert.True(list.Visible, string.Join(" | ", _seen));

                Click(list, "btnAdd");
                EnterTransaction(DateTime.Today.AddDays(3).ToString("yyMMdd"), "REF-2", "USD", "20");
                Click(detail, "btnOK");
                // Records are numbered 1 and 2 in the order they were confirmed.
                Assert.Equal(new[] { "1", "2" }, list.PListMaster.Select(d => d.Sequenc));

                // Modify the first one: tick it, change the amount.
                Field<DataGridView>(list, "TransListDatagridView").Rows[0].Cells[0].Value = true;
                // Ticking the check cell in column 0 chooses the row that Modify opens.
                Click(list, "btnModify");
                Type(Field<TextBox>(detail, "RemitAmountTextBox"), "1750.25");
                Click(detail, "btnOK");

                string name = null;
                // The save flow shows a file name dialog, whose proposed name is captured before
                // OK is pressed, and then a confirmation.
                Answer(f => { name = Field<TextBox>(f, "FileNameTextBox").Text; return Press(f, "OK"); });
                Answer(f => TextOf(f).Contains("Transaction has been saved") && Press(f, "OK"));
                Click(list, "btnSave");
                // The name is the MT prefix from Offline.ini, 14 digits and ".txt".
                Assert.Matches("^MT[0-9]{14}\\.txt$", name);
                Assert.True(Menu.Visible);

                string saved = Path.Combine(Gcms, "Save", name);
                string[] lines = File.ReadAllLines(saved);
                Assert.Equal(2, lines.Length);
                // The line begins with the bare account number rather than its display text,
                // followed by the modified amount 1750.25. Two empty fields follow, for the SGD
                // record without an exchange method.
                Assert.StartsWith("\"111-222\",\"" + today + "\",\"REF-1\",\"International\",\"SGD\",\"1750.25\",\"\",\"\",", lines[0]);
                Assert.Contains(",\"USD\",\"20\",\"Spot\",", lines[1]);
                // The bank name is padded to 35 characters before the branch: "HARBOUR BANK" has
                // 12 characters, plus 23 spaces.
                Assert.Contains("\"HARBOUR BANK" + new string(' ', 23) + "CENTRAL", lines[1]);
                Assert.EndsWith(",\"SHA\",\"\"", lines[1]);
                string hash;
                using (var sha = SHA512.Create())
                {
                    // SHA-512 of the file's UTF-8 text, written as hex without dashes. It is
                    // compared case-insensitively with the companion file, whose name is
                    // "MT…HASH.txt" for "MT….txt".
                    hash = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(File.ReadAllText(saved)))).Replace("-", "");
                }
                Assert.Equal(hash, File.ReadAllText(Path.Combine(Gcms, "Save", name.Replace(".", "HASH."))).Trim(), StringComparer.OrdinalIgnoreCase);

                // Reopen through Edit, then upload twice: the second upload archives the first.
                Answer(f => OpenFile(f, saved));
                // Edit opens a file dialog, and OpenFile answers it with the saved path.
                Click(Menu, "btnMainEdit");
                Assert.True(list.Visible, string.Join(" | ", _seen));
                Assert.Equal(new[] { "1750.25", "20" }, list.PListMaster.Select(d => d.RemitAmount));
                Assert.Equal("JOHN TAN", list.PListMaster[1].BeneficiaryName1);
                Assert.Equal("HARBOUR BANK - CENTRAL", list.PListMaster[1].BeneficiaryBankAndBranch);
                // The first pass uploads the file already loaded, and the second reopens it
                // through Edit. Each pass must see three dialogs in this order: OK, an "already
                // exists" prompt answered Yes, and OK.
                for (int i = 0; i < 2; i++)
                {
                    if (i == 1)
                    {
                        Answer(f => OpenFile(f, saved));
                        Click(Menu, "btnMainEdit");
                    }
                    Answer(f => Press(f, "OK"));
                    Answer(f => TextOf(f).Contains("already exists") && Press(f, "Yes"));
                    Answer(f => Press(f, "OK"));
                    Click(list, "btnUpload");
                }
                // The uploaded copy must match the saved file byte for byte as text, and its hash
                // file must exist too.
                Assert.Equal(File.ReadAllText(saved), File.ReadAllText(Path.Combine(Gcms, "Upload", name)));
                Assert.True(File.Exists(Path.Combine(Gcms, "Upload", name.Replace(".", "HASH."))));
                // Exactly two files must be in Archive after both passes.
                Assert.Equal(2, Directory.GetFiles(Path.Combine(Gcms, "Archive")).Length);
                // The activity log file is named after the current date as yyyyMMdd.log.
                string log = string.Join("\n", HelperModule.ReadActivityLog(DateTime.Now.ToString("yyyyMMdd") + ".log", false, null));
                // The action name and the user line are separated by CRLF.
                Assert.Contains("Create Money Transfer (Save)\r\nUser : " + frmLogin.GsUserName, log);
                Assert.Contains("Edit Money Transfer (Upload)", log);
                _form.Close();
            });
        }

        [Fact]
        public void ModifyOpensTheTickedRecordAndLeavesTheOthersAsSaved()
        {
            Ui.Run(() =>
            {
                Open(true);
                // Tomorrow's date keeps clear of the past-date refusal.
                string date = DateTime.Today.AddDays(1).ToString("yyMMdd");
                var list = List;
                var detail = Detail;
                var grid = Field<DataGridView>(list, "TransListDatagridView");

                Click(Menu, "btnMainCreate");
                Click(list, "btnAdd");
                EnterTransaction(date, "REF-1", "SGD", "10");
                Click(detail, "btnOK");
                // The second record names its beneficiary bank by SWIFT BIC (option A).
                Click(list, "btnAdd");
                EnterTransaction(date, "REF-2", "SGD", "20");
                // Clicking the radio button switches the record to option A, and the bank code is
                // then typed in.
                Field<RadioButton>(detail, "BeneficiaryBankOptionARadioButton").PerformClick();
                Type(Field<TextBox>(detail, "BeneficiaryBankTextBox"), "HARBHKHH");
                Click(detail, "btnOK");

                // The first record (option D) is opened right after the second one was confirmed.
                grid.Rows[0].Cells[0].Value = true;
                // Modify is opened straight after the second record was confirmed, and it must
                // still show the first record's own values.
                Click(list, "btnModify");
                Assert.Equal("REF-1", Field<TextBox>(detail, "CustomerReferenceTextBox").Text);
                Assert.Equal("10", Field<TextBox>(detail, "RemitAmountTextBox").Text);
                Assert.True(Field<RadioButton>(detail, "BeneficiaryBankOptionDRadioButton").Checked);
                Assert.Equal("HARBOUR BANK", Field<TextBox>(detail, "BeneficiaryBankTextBox").Text);
                // Going back from an unchanged record must raise no dialog, since Click fails on
                // one.
                Click(detail, "btnBack");
                Assert.Equal(new[] { "REF-1", "REF-2" }, list.PListMaster.Select(d => d.CustomerReference));
                Assert.Equal(new[] { false, true }, list.PListMaster.Select(d => d.BeneficiaryBankOptionA));
                // Each record keeps its own option and bank: option D keeps the bank name, and
                // option A keeps the code.
                Assert.Equal(new[] { "HARBOUR BANK", "HARBHKHH" }, list.PListMaster.Select(d => d.BeneficiaryBank));
                _form.Close();
            });
        }

        /// <summary>
        /// A template that names the beneficiary bank by SWIFT BIC (option A), picked for a new
        /// record: the option shows, and the bank stays.
        /// </summary>
        [Fact]
        public void PickedTemplateShowsItsBeneficiaryBankOption()
        {
            Ui.Run(() =>
            {
                // T1 and 111-222 are followed by 23 empty fields, so "A" is field 26 and HARBHKHH
                // field 27. Another 20 empty fields bring the row to 47, like the default.
                Open(true, "\"T1\",\"111-222\"" + string.Concat(Enumerable.Repeat(",\"\"", 23)) + ",\"A\",\"HARBHKHH\"" + string.Concat(Enumerable.Repeat(",\"\"", 20)));
                Click(Menu, "btnMainCreate");
                Click(List, "btnAdd");
                Pick(Field<ComboBox>(Detail, "TemplateIDComboBox"), "T1");
                Assert.True(Field<RadioButton>(Detail, "BeneficiaryBankOptionARadioButton").Checked);
                Assert.Equal("HARBHKHH", Field<TextBox>(Detail, "BeneficiaryBankTextBox").Text);
                _form.Close();
            });
        }

        private static bool OpenFile(Form dialog, string path)
        {
            // Mono's own file dialog: the file name box sits on the row of the "File name:" label.
            var label = AllControls(dialog).OfType<Label>().FirstOrDefault(l => l.Text == "File name:");
            // The combo box with the smallest vertical distance from the label's top is taken as
            // the file name box.
            var box = label == null ? null : AllControls(dialog).OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First();
            if (box == null) return false;
            // The full path is typed, so the dialog's current folder does not matter.
            box.Text = path;
            return Press(dialog, "Open");
        }

        [Fact]
        public void ValueDateInThePastIsRefused()
        {
            Ui.Run(() =>
            {
                // The optional template master is left out: Add then starts with no template.
                Open(false);
                var detail = Detail;
                Click(Menu, "btnMainCreate");
                Click(List, "btnAdd");
                // Yesterday's date is used to trigger the refusal.
                EnterTransaction(DateTime.Today.AddDays(-1).ToString("yyMMdd"), "REF-OLD", "SGD", "10");
                string refused = null;
                // The refusal text is captured, then the dialog is dismissed with its Close
                // button.
                Answer(f => { refused = TextOf(f); return Press(f, "Close"); });
                Click(detail, "btnOK");
                Assert.True(detail.Visible);
                Assert.Contains("Value Date", refused);
                // The refused entry must not have been given a sequence number.
                Assert.DoesNotContain(List.PListMaster, d => d.Sequenc != null);

                // Going back with the unsaved entry raises a question, and the answer No discards
                // the entry, leaving the list empty.
                Answer(f => Press(f, "No"));
                Click(detail, "btnBack");
                Assert.Empty(List.PListMaster);
                _form.Close();
            });
        }

        [Fact]
        public void BackAndYesKeepsTheNewRecordAsOkDoes()
        {
            Ui.Run(() =>
            {
                Open(true);
                var list = List;
                var detail = Detail;
                Click(Menu, "btnMainCreate");
                Click(list, "btnAdd");
                EnterTransaction(DateTime.Today.ToString("yyMMdd"), "REF-BACK", "SGD", "30");
                // Going back with unsaved input asks whether to save it. Yes adds the record just
                // as OK does, numbered 1.
                Answer(f => TextOf(f).Contains("Do you want to save") && Press(f, "Yes"));
                Click(detail, "btnBack");
                Assert.True(list.Visible);
                Assert.Equal(new[] { "1" }, list.PListMaster.Select(d => d.Sequenc));

                // The kept record can be opened again from its row.
                Field<DataGridView>(list, "TransListDatagridView").Rows[0].Cells[0].Value = true;
                // Modify must load the record kept through Back, showing its reference.
                Click(list, "btnModify");
                Assert.Equal("REF-BACK", Field<TextBox>(detail, "CustomerReferenceTextBox").Text);
                _form.Close();
            });
        }
    }
}
