using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Magic.Tests
{
    /// <summary>
    /// Runs test code on an STA thread and answers the modal dialogs that the program's code
    /// opens: every tick, the newest dialog (a form shown modally over the others) is recorded
    /// with its texts and closed with the next answer.
    /// </summary>
    public static class Ui
    {
        public static void Run(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("UI test did not finish");
            if (error != null)
                throw new Exception("UI test failed", error);
        }

        /// <summary>
        /// The texts of a control and its children; Mono's message box paints its text itself.
        /// </summary>
        public static string Texts(Control c)
        {
            var msg = c.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return c.Text + " " + msg?.GetValue(c) + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Texts));
        }

        /// <summary>
        /// Clicks a grid cell as the mouse does (the grid is selected, then down, up, click at the
        /// cell's centre), scrolling its row into view first.
        /// </summary>
        public static void Click(DataGridView grid, int column, int row)
        {
            grid.Select();
            if (!grid.Rows[row].Displayed)
                grid.FirstDisplayedScrollingRowIndex = row;
            var r = grid.GetCellDisplayRectangle(column, row, false);
            var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(Control).GetMethod(m, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks a cell and types into it through the grid's editing control (a combo takes the
        /// entry of that text); the value reaches the row when the cell is left.
        /// </summary>
        public static void Type(DataGridView grid, int column, int row, string text)
        {
            Click(grid, column, row);
            if (!grid.IsCurrentCellInEditMode)
                grid.BeginEdit(true);
            if (grid.EditingControl is ComboBox combo)
                combo.SelectedIndex = combo.FindStringExact(text);
            else
                grid.EditingControl.Text = text;
        }

        /// <summary>
        /// Clicks into the grid's new row, in its first column that is no button (a delete button
        /// there would ask to delete the row it gives), and returns the index of the row that this
        /// gives.
        /// </summary>
        public static int ClickNewRow(DataGridView grid)
        {
            Click(grid, grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible && !(c is DataGridViewButtonColumn)).Index, grid.NewRowIndex);
            return grid.CurrentCell.RowIndex;
        }

        /// <summary>
        /// Answers each modal dialog with the next result (the last repeats) and returns the texts
        /// of the dialogs seen while action ran.
        /// </summary>
        public static List<string> Answering(Action action, params DialogResult[] answers)
        {
            return Answering(new List<string>(), action, answers);
        }

        /// <summary>
        /// The same, adding the dialogs' texts to seen as they come, for a caller that reads them
        /// while action runs.
        /// </summary>
        public static List<string> Answering(List<string> seen, Action action, params DialogResult[] answers)
        {
            return Answering(seen, null, action, answers);
        }

        /// <summary>
        /// Runs action while answering its modal dialogs: a file dialog gets the file name typed in
        /// and Open pressed; every other dialog is recorded and closed with the next answer.
        /// </summary>
        public static List<string> AnsweringFileDialog(Action action, string fileName, params DialogResult[] answers)
        {
            return Answering(new List<string>(), fileName, action, answers);
        }

        private static List<string> Answering(List<string> seen, string fileName, Action action, DialogResult[] answers)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only this thread's dialogs: other test classes may show theirs at the same time.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !f.InvokeRequired);
                if (dialog == null)
                    return;
                if (fileName != null && dialog.GetType().Name == "DialogForm")
                {
                    // The file name box is the upper of the two plain combo boxes; the lower one holds
                    // the filters.
                    dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = fileName;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    return;
                }
                seen.Add(Texts(dialog));
                dialog.DialogResult = answers.Length == 0 ? DialogResult.OK : answers[Math.Min(seen.Count - 1, answers.Length - 1)];
                dialog.Close();
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }
    }
}
