/*
 * A Windows Forms window that lists the activity log entries of one or more days ending at a
 * picked date, and prints that list. Display builds the file name for each day, reads its entries
 * through HelperModule.ReadActivityLog and spreads each entry over one or more rows of a
 * four-column list. Print turns those rows into padded text lines and keeps them in StringToPrint,
 * which the PrintPage handler then draws and shortens one page at a time. Changing the date clears
 * the list, and closing the window hides and resets it instead of disposing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.LogActivity
{
    public class frmLogActivitySuper : Form
    {
        /// <summary>
        /// The list also accepts typed text, so Display has to cope with values outside its items
        /// "1" to "10".
        /// </summary>
        private ComboBox NoLogNumericComboBox;
        private Label NoLogLabel;
        private Button DisplayButton;
        private DateTimePicker DatePicker;
        private Label DateLabel;
        private Button PrintButton;
        private ListView ActivityListView;
        private PrintDialog PrintDialog1;
        private PrintDocument PrintDocument1;
        private Button CloseButton;
        private Panel panel1;
        private Panel panel2;
        private IContainer components = null;

        public frmLogActivitySuper()
        {
            InitializeComponent();
            var ch1 = new ColumnHeader { Width = 36, Text = "#" };
            var ch2 = new ColumnHeader { Width = 124, Text = "File Name" };
            var ch3 = new ColumnHeader { Width = 286, Text = "Operation" };
            // Records is made 1000 pixels wide so that long record lines stay readable on one row.
            var ch4 = new ColumnHeader { Width = 1000, Text = "Records" };
            ActivityListView.Columns.Add(ch1);
            ActivityListView.Columns.Add(ch2);
            ActivityListView.Columns.Add(ch3);
            ActivityListView.Columns.Add(ch4);
            // Defaults the day count to the first item, "1".
            NoLogNumericComboBox.SelectedIndex = 0;
        }

        private void DisplayButton_Click(object sender, EventArgs e)
        {
            // Text that is not a whole number falls back to 1. A typed 0 or negative number runs
            // the loop below zero times and leaves the list empty.
            var noOfLogToShow = int.TryParse(NoLogNumericComboBox.Text, out var days) ? days : 1;
            // Redraw is held off while rows are added and comes back at EndUpdate.
            ActivityListView.BeginUpdate();
            ActivityListView.Items.Clear();
            // n is not reset for each day, so entry numbers carry on from one day into the next.
            var n = 0;
            for (int i = noOfLogToShow; i >= 1; i--)
            {
                var date = DatePicker.Value;
                // Offsets run 0, -1, … so the picked date is read first and earlier days follow.
                // With 3 days from the 13th, the order is the 13th, the 12th, then the 11th.
                date = date.AddDays(i - noOfLogToShow);
                // The file name is the day as eight digits, year then month then day, followed by
                // ".log".
                var logFileName = date.ToString("yyyyMMdd") + ".log";
                var activityLog = HelperModule.ReadActivityLog(logFileName, false, frmLogin.GsUserName);
                foreach (var item in activityLog)
                {
                    // Colour alternates per entry, not per row, so an entry's continuation rows
                    // share its colour. n counts entries, so "#" numbers entries.
                    var color = (n % 2) == 0 ? Color.White : Color.FromArgb(224, 224, 224);
                    n++;
                    // The first line of an entry is the operation, the second goes to Records, and
                    // every later line gets its own row.
                    var oneLog = item.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None);
                    // A 1×20 image list is there only to make each row 20 pixels tall.
                    var imgList = new ImageList {ImageSize = new Size(1, 20)};
                    // n has already been increased, so the first entry shows as 1.
                    var li = new ListViewItem { Text = n.ToString() ?? "", BackColor = color };
                    li.SubItems.Add(logFileName);
                    li.SubItems.Add(oneLog[0]);
                    ActivityListView.SmallImageList = imgList;
                    // A single-line entry gets only three cells, with no Records cell.
                    if (oneLog.Length == 1) ActivityListView.Items.Add(li);
                    if (oneLog.Length >= 2)
                    {
                        li.SubItems.Add(oneLog[1]);
                        ActivityListView.Items.Add(li);
                        var c = 2;
                        while (oneLog.Length > c)
                        {
                            // Continuation rows leave "#", file and operation blank, so the
                            // entry's text stays under Records.
                            var li2 = new ListViewItem { Text = "", BackColor = color };
                            li2.SubItems.Add("");
                            li2.SubItems.Add("");
                            li2.SubItems.Add(oneLog[c]);
                            ActivityListView.Items.Add(li2);
                            c++;
                        }
                    }
                }
            }
            ActivityListView.EndUpdate();
            // The first row is focused and selected only when a row exists, because Items[0] would
            // throw on an empty list.
            if (ActivityListView.Items.Count > 0)
            {
                ActivityListView.FocusedItem = ActivityListView.Items[0];
                ActivityListView.Items[0].Selected = true;
            }
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            // Alignment pads but never truncates, so longer values push later columns right.
            const string formatString = "{0,-4} {1,-14} {2,-14} {3,-32}";
            // Each row becomes one text line, so PrintPage can measure and split the whole report
            // as a single string.
            var lineFormat = formatString + Environment.NewLine;
            var h1 = ActivityListView.Columns[0].Text;
            var h2 = ActivityListView.Columns[1].Text;
            var h3 = ActivityListView.Columns[2].Text;
            var h4 = ActivityListView.Columns[3].Text;
            // The header line is taken from the column captions, so it always matches the list.
            var sb = new StringBuilder().AppendFormat(lineFormat, h1, h2, h3, h4);
            foreach (ListViewItem item in ActivityListView.Items)
            {
                var no = "";
                var fn = "";
                var op = "";
                var rc = "";
                // Single-line entries have only three cells, so Records stays empty for them.
                for(int i=0;i<item.SubItems.Count;i++)
                {
                    switch (i)
                    {
                        case 0: no = item.SubItems[0].Text; break;
                        case 1: fn = item.SubItems[1].Text; break;
                        case 2: op = item.SubItems[2].Text; break;
                        case 3: rc = item.SubItems[3].Text; break;
                    }
                }
                sb.AppendFormat(lineFormat, no, fn, op, rc);
            }
            // The document is linked before the dialog opens, so the printer the user picks
            // applies to PrintDocument1.
            PrintDialog1.Document = PrintDocument1;
            // PrintPage shortens this string page by page, so it must be rebuilt before every
            // print.
            StringToPrint = sb.ToString();
            if (PrintDialog1.ShowDialog() == DialogResult.OK)
                PrintDocument1.Print();
        }

        /// <summary>
        /// Holds the part of the report that is not yet printed. PrintButton_Click fills it and
        /// PrintDocument1_PrintPage uses it up.
        /// </summary>
        private string StringToPrint = "";

        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            var sf = new StringFormat();
            // The list's monospaced Courier New font is used, so the space-padded columns line up
            // on paper.
            var font = ActivityListView.Font;
            // Text is drawn in the full margin area, while the measurement below uses an area one
            // line shorter.
            var r = new RectangleF(e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Width, (float)e.MarginBounds.Height);
            // One line's height is held back so the last measured line is not clipped at the
            // bottom margin.
            var actualSize = new SizeF(e.MarginBounds.Width, e.MarginBounds.Height - font.GetHeight(e.Graphics));
            // Word trimming makes the measured cut end on a word rather than in the middle of one.
            sf.Trimming = StringTrimming.Word;
            // linesPrinted receives the number of characters that fit, not lines, and is used as a
            // character count below.
            e.Graphics.MeasureString(StringToPrint, font, actualSize, sf, out var linesPrinted, out _);
            // Only the characters that were measured to fit are drawn on this page.
            var textToPrint = StringToPrint.Substring(0, linesPrinted);
            e.Graphics.DrawString(textToPrint, font, Brushes.Black, r, sf);
            // The printed part is cut off and the rest waits for the next PrintPage call.
            if (linesPrinted < StringToPrint.Length)
            {
                StringToPrint = StringToPrint.Substring(linesPrinted);
                e.HasMorePages = true;
            }
            else e.HasMorePages = false;
        }

        /// <summary>
        /// The form is hidden and reset rather than disposed, so the same instance is reused. Only
        /// a Windows shutdown lets it close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a Windows shutdown lets the close go ahead. Every other reason hides the form
            // and cancels the close.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                Visible = false;
                ReSet();
                e.Cancel = true;
            }
            // The base call still runs when the close is cancelled, so FormClosing handlers run
            // and see Cancel set.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Puts the window back to its opening state: an empty list, today's date and a count of 1.
        /// Setting the date can also raise DatePicker_ValueChanged, which clears the list again.
        /// </summary>
        public void ReSet()
        {
            ActivityListView.Items.Clear();
            DatePicker.Value = DateTime.Today;
            NoLogNumericComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Clearing here keeps results for an earlier date from showing under a new one.
        /// </summary>
        private void DatePicker_ValueChanged(object sender, EventArgs e)
        {
            ActivityListView.Items.Clear();
            // A new date also sets the day count back to 1.
            NoLogNumericComboBox.SelectedIndex = 0;
        }

        private void BtnClose_Clicked(object sender, EventArgs e)
        {
            // Close runs OnFormClosing, so this button hides the window rather than ending it.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here, and only when it exists and
            // disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and connects their handlers. It must run before the
        /// constructor adds columns to ActivityListView.
        /// </summary>
        private void InitializeComponent()
        {
            CloseButton = new Button();
            PrintButton = new Button();
            NoLogNumericComboBox = new ComboBox();
            NoLogLabel = new Label();
            DisplayButton = new Button();
            DatePicker = new DateTimePicker();
            DateLabel = new Label();
            ActivityListView = new ListView();
            PrintDialog1 = new PrintDialog();
            PrintDocument1 = new PrintDocument();
            panel1 = new Panel();
            panel2 = new Panel();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // CloseButton
            // 
            CloseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CloseButton.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            CloseButton.Location = new Point(988, 26);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new Size(75, 27);
            CloseButton.TabIndex = 12;
            CloseButton.Text = "&Close";
            CloseButton.UseVisualStyleBackColor = true;
            CloseButton.Click += BtnClose_Clicked;
            // 
            // PrintButton
            // 
            PrintButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PrintButton.Location = new Point(895, 26);
            PrintButton.Name = "PrintButton";
            PrintButton.Size = new Size(75, 27);
            PrintButton.TabIndex = 18;
            PrintButton.Text = "&Print";
            PrintButton.UseVisualStyleBackColor = true;
            PrintButton.Click += PrintButton_Click;
            // 
            // NoLogNumericComboBox
            // 
            NoLogNumericComboBox.FormattingEnabled = true;
            NoLogNumericComboBox.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            NoLogNumericComboBox.Location = new Point(325, 29);
            NoLogNumericComboBox.Name = "NoLogNumericComboBox";
            NoLogNumericComboBox.Size = new Size(121, 22);
            NoLogNumericComboBox.TabIndex = 17;
            // 
            // NoLogLabel
            // 
            NoLogLabel.Location = new Point(221, 29);
            NoLogLabel.Name = "NoLogLabel";
            NoLogLabel.Size = new Size(76, 23);
            NoLogLabel.TabIndex = 14;
            NoLogLabel.Text = "No of Log File:";
            NoLogLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DisplayButton
            // 
            DisplayButton.Location = new Point(471, 26);
            DisplayButton.Name = "DisplayButton";
            DisplayButton.Size = new Size(75, 27);
            DisplayButton.TabIndex = 15;
            DisplayButton.Text = "&Display";
            DisplayButton.UseVisualStyleBackColor = true;
            DisplayButton.Click += DisplayButton_Click;
            // 
            // DatePicker
            // 
            DatePicker.Format = DateTimePickerFormat.Short;
            DatePicker.Location = new Point(61, 31);
            DatePicker.Name = "DatePicker";
            DatePicker.Size = new Size(120, 20);
            DatePicker.TabIndex = 13;
            DatePicker.Value = DateTime.Today;
            DatePicker.ValueChanged += DatePicker_ValueChanged;
            // 
            // DateLabel
            // 
            DateLabel.Location = new Point(14, 31);
            DateLabel.Name = "DateLabel";
            DateLabel.Size = new Size(40, 23);
            DateLabel.TabIndex = 16;
            DateLabel.Text = "Date:";
            DateLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ActivityListView
            // 
            ActivityListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ActivityListView.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ActivityListView.Location = new Point(3, 3);
            ActivityListView.Margin = new Padding(3, 0, 3, 3);
            ActivityListView.Name = "ActivityListView";
            ActivityListView.Size = new Size(1097, 596);
            ActivityListView.TabIndex = 11;
            ActivityListView.UseCompatibleStateImageBehavior = false;
            ActivityListView.View = View.Details;
            // 
            // PrintDialog1
            // 
            PrintDialog1.UseEXDialog = true;
            // 
            // PrintDocument1
            // 
            PrintDocument1.DocumentName = "Log Activity";
            PrintDocument1.PrintPage += PrintDocument1_PrintPage;
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(CloseButton);
            panel1.Controls.Add(NoLogNumericComboBox);
            panel1.Controls.Add(NoLogLabel);
            panel1.Controls.Add(DisplayButton);
            panel1.Controls.Add(DatePicker);
            panel1.Controls.Add(PrintButton);
            panel1.Controls.Add(DateLabel);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(1103, 63);
            panel1.TabIndex = 14;
            // 
            // panel2
            // 
            panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel2.Controls.Add(ActivityListView);
            panel2.Location = new Point(12, 81);
            panel2.Name = "panel2";
            panel2.Size = new Size(1103, 610);
            panel2.TabIndex = 14;
            // 
            // frmLogActivitySuper
            // 
            AutoScaleDimensions = new SizeF(6f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1127, 694);
            Controls.Add(panel1);
            Controls.Add(panel2);
            Font = new Font("Arial", 8.25f);
            Name = "frmLogActivitySuper";
            ShowIcon = false;
            Text = "Activity Log (MA0010)";
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
