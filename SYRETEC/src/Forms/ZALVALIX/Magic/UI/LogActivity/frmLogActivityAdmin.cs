/*
 * Shows a user's daily activity log files in a list and prints them. The Display handler builds
 * file names from the picked date, going back a chosen number of days. It reads each file through
 * HelperModule.ReadActivityLog with the current-or-archive choice and frmLogin.GsUserName, and
 * spreads each multi-line entry over several rows. Print turns the rows into padded text held in
 * StringToPrint, which the PrintPage handler then uses up page by page. Changing the folder or
 * date clears the rows and resets the file count, and closing hides and resets the window rather
 * than ending it.
 */
#pragma warning disable CS8618
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common;
using Microsoft.Extensions.Logging;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.LogActivity
{
    public class frmLogActivityAdmin : Form
    {
        private readonly ILogger<frmLogActivityAdmin> _logger;
        private Button DisplayButton;
        private Label NoLogLabel;
        private Label FolderLabel;
        private Button PrintButton;
        private PrintDialog PrintDialog1;
        private PrintDocument PrintDocument1;
        private Label DateLabel;
        private DateTimePicker DatePicker;
        private RadioButton CurrentRadioButton;
        private ListView ActivityListView;
        private RadioButton ArchiveRadioButton;
        private ComboBox NoLogNumericComboBox;
        private Button CloseButton;
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// Text still to be printed. PrintButton_Click sets it, and each PrintPage call cuts off
        /// the part already drawn.
        /// </summary>
        private string StringToPrint = "";
        private IContainer components = null;

        public frmLogActivityAdmin(ILoggerFactory loggerFactory)
        {
            // Must run first, because it creates ActivityListView and the combo box that the lines
            // below use.
            InitializeComponent();

            // add 4 columns #, File Name, Operation, Records
            ColumnHeader columnHeader1 = new ColumnHeader {Width = 36, Text = "#"};
            ColumnHeader columnHeader2 = new ColumnHeader {Width = 124, Text = "File Name"};
            ColumnHeader columnHeader3 = new ColumnHeader {Width = 286, Text = "Operation"};
            // The four widths add up to 1446, more than the list's 1340, so the Records column
            // runs past the right edge.
            ColumnHeader columnHeader4 = new ColumnHeader {Width = 1000, Text = "Records"};
            ActivityListView.Columns.Add(columnHeader1);
            ActivityListView.Columns.Add(columnHeader2);
            ActivityListView.Columns.Add(columnHeader3);
            ActivityListView.Columns.Add(columnHeader4);
            // Index 0 is "1", so one day's file is read unless the user chooses more.
            NoLogNumericComboBox.SelectedIndex = 0;
            _logger = loggerFactory.CreateLogger<frmLogActivityAdmin>();
        }

        private void DisplayButton_Click(object sender, EventArgs e)
        {
            bool bArchive;
            string sFileName;

            // The list holds "1" to "10", so at most ten daily files are read.
            int iNoOfLog = int.TryParse(NoLogNumericComboBox.Text, out int iParsed) ? iParsed : 1;

            // check check box on which file to access
            bArchive = ArchiveRadioButton.Checked;


            // display getdata
            ActivityListView.BeginUpdate();
            // Each Display replaces the earlier results instead of adding to them.
            ActivityListView.Items.Clear();
            // Counts entries across all files read, so numbering goes on from one day's file to
            // the next instead of starting again.
            int iolv = 0;
            // Runs newest first: i = iNoOfLog gives offset 0, so with 3 files the chosen day is
            // read, then the day before, then two days before.
            for (int i = iNoOfLog; i >= 1; i--)
            {
                DateTime dtp = DatePicker.Value;
                dtp = dtp.AddDays(i - iNoOfLog);
                // The name is the date as eight digits (year, month, day) followed by ".log".
                sFileName = dtp.ToString("yyyyMMdd") + ".log";
                // Each returned string is one entry; its lines are split on CRLF below.
                List<string> getData = HelperModule.ReadActivityLog(sFileName, bArchive, frmLogin.GsUserName);

                foreach (var gdata  in getData)
                {
                    // The colour alternates per entry, not per row, so an entry's extra record
                    // lines share its shade. The first entry is white because iolv is raised only
                    // after the colour is picked.
                    Color bgColor = iolv % 2 == 0 
                        ? Color.White 
                        : Color.FromArgb(224, 224, 224);

                    iolv += 1;
                    // The first line goes in Operation and the second in Records. Each further
                    // line gets its own row with blank number, file and operation.
                    string[] strdata = gdata.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None);
                    // this imagelist size is used to set the row height
                    ImageList imgList = new ImageList { ImageSize = new Size(1, 20) };
                    ListViewItem lvwData = new ListViewItem
                    {
                        Text = iolv.ToString(),
                        BackColor = bgColor
                    };
                    lvwData.SubItems.Add(sFileName);
                    lvwData.SubItems.Add(strdata[0]);
                    ActivityListView.SmallImageList = imgList;
                    // A single-line entry has no Records sub-item.
                    if (strdata.Length == 1)
                    {
                        ActivityListView.Items.Add(lvwData);
                    }
                    if (strdata.Length >= 2)
                    {
                        lvwData.SubItems.Add(strdata[1]);
                        ActivityListView.Items.Add(lvwData);
                        // Runs only for lines from index 2 on, so two-line entries add no extra
                        // rows.
                        for (int j = 2; strdata.Length > j; j++)
                        {
                            ListViewItem lvwdata2 = new ListViewItem
                            {
                                Text = "",
                                BackColor = bgColor
                            };
                            // The two blank sub-items push the line into the fourth column, under
                            // Records.
                            lvwdata2.SubItems.Add("");
                            lvwdata2.SubItems.Add("");
                            lvwdata2.SubItems.Add(strdata[j]);
                            ActivityListView.Items.Add(lvwdata2);
                        }
                    }
                }
            }
            ActivityListView.EndUpdate();
            // Selecting the first row gives the keyboard a starting point.
            if (ActivityListView.Items.Count > 0)
            {
                ActivityListView.FocusedItem = ActivityListView.Items[0];
                ActivityListView.Items[0].Selected = true;
            }
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            // The widths only pad. Longer values are not cut and push later columns right.
            string fmt = "{0,-4} {1,-14} {2,-14} {3,-32}" + Environment.NewLine;
            // The header line is taken from the list's own column titles, so it matches what is
            // shown on screen.
            string columnText1 = ActivityListView.Columns[0].Text;
            string columnText2 = ActivityListView.Columns[1].Text;
            string columnText3 = ActivityListView.Columns[2].Text;
            string columnText4 = ActivityListView.Columns[3].Text;
            StringBuilder bldr = new StringBuilder().AppendFormat(fmt, columnText1, columnText2, columnText3, columnText4);

            // for each row
            foreach (ListViewItem lvItem in ActivityListView.Items)
            {
                string no = "";
                string filename = "";
                string operation = "";
                string summary = "";
                // for each column
                for (int i = 0; i < lvItem.SubItems.Count; i++)
                {
                    switch (i)
                    {
                        case 0: no = lvItem.SubItems[0].Text; break;
                        case 1: filename = lvItem.SubItems[1].Text; break;
                        case 2: operation = lvItem.SubItems[2].Text; break;
                        case 3: summary = lvItem.SubItems[3].Text; break;
                    }
                }
                bldr.AppendFormat(fmt, no, filename, operation, summary);
            }

            // Set before ShowDialog so that the printer chosen in the dialog goes into
            // PrintDocument1's settings.
            PrintDialog1.Document = PrintDocument1;
            // PrintPage consumes this text page by page, so it is rebuilt on every print request.
            StringToPrint = bldr.ToString();

            if (PrintDialog1.ShowDialog() == DialogResult.OK)
            {
                // Print raises PrintPage again and again while the handler sets HasMorePages to
                // true.
                PrintDocument1.Print();
            }
        }

        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            String pageContent;
            StringFormat format = new StringFormat();
            // Uses the list's fixed-width font so the padded columns from PrintButton_Click stay
            // aligned.
            Font mfont = ActivityListView.Font;

            RectangleF rect = new RectangleF(e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Width, e.MarginBounds.Height);
            // One line height is kept back so a partly fitting last line is not counted on this
            // page.
            SizeF area = new SizeF(e.MarginBounds.Width, e.MarginBounds.Height - mfont.GetHeight(e.Graphics));

            // Word trimming makes the measured break fall between words rather than in the middle
            // of one.
            format.Trimming = StringTrimming.Word;
            int charactersOnPage;
            int linesPerPage;

            // charactersOnPage is how many characters of the remaining text fit in the reduced
            // area.
            e.Graphics.MeasureString(StringToPrint, mfont, area, format, out charactersOnPage, out linesPerPage);

            // Only the characters that were measured to fit are drawn. The rest carries over to
            // the next page.
            pageContent = StringToPrint[..charactersOnPage];
            e.Graphics.DrawString(pageContent, mfont, Brushes.Black, rect, format);

            // When everything fitted, StringToPrint is left whole, and the next Print click
            // rebuilds it anyway.
            if (charactersOnPage < StringToPrint.Length)
            {
                StringToPrint = StringToPrint[charactersOnPage..];
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Apart from Windows shutdown, closing only hides and resets the window, so the same
        /// instance can be shown again.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // On Windows shutdown the close goes ahead so the system is not held up.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                Visible = false;
                ReSet();
                // Set before the base call, so FormClosing subscribers see the close already
                // cancelled.
                e.Cancel = true;
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Restores the defaults: empty list, today's date, one file, current folder.
        /// </summary>
        public void ReSet()
        {
            // Setting the date raises DatePicker_ValueChanged, and checking Current raises
            // CurrentRadioButton_CheckedChanged only if Archive was checked. Both clear the list
            // again, which does no harm.
            ActivityListView.Items.Clear();
            DatePicker.Value = DateTime.Today;
            NoLogNumericComboBox.SelectedIndex = 0;
            CurrentRadioButton.Checked = true;
        }

        /// <summary>
        /// This fires on both check and uncheck, so switching to either folder clears the results.
        /// </summary>
        private void CurrentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons sit in panel1, so checking Archive unchecks Current and runs this
            // handler too. That is why Archive needs no handler of its own.
            ActivityListView.Items.Clear();
            // Changing the date also raises DatePicker_ValueChanged, which clears the list again.
            DatePicker.Value = DateTime.Today;
            NoLogNumericComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// A new date makes the displayed rows stale, so they are dropped and the count goes back
        /// to one file.
        /// </summary>
        private void DatePicker_ValueChanged(object sender, EventArgs e)
        {
            // Also reached through CurrentRadioButton_CheckedChanged and ReSet whenever they
            // change the date.
            ActivityListView.Items.Clear();
            NoLogNumericComboBox.SelectedIndex = 0;
        }

        private void BtnClose_Clicked(object sender, EventArgs e)
        {
            // Goes through OnFormClosing, so the window is hidden and reset, not disposed.
            Close();
        }

        /// <summary>
        /// Disposes the designer container if there is one, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top panel of anchored controls and a lower panel whose list is anchored on all
        /// sides, so the list grows with the window. The date and the Current check are set before
        /// their handlers are attached, so no clearing handler runs during setup.
        /// </summary>
        private void InitializeComponent()
        {
            FolderLabel = new Label();
            NoLogLabel = new Label();
            DisplayButton = new Button();
            PrintButton = new Button();
            PrintDialog1 = new PrintDialog();
            PrintDocument1 = new PrintDocument();
            DateLabel = new Label();
            DatePicker = new DateTimePicker();
            CurrentRadioButton = new RadioButton();
            ActivityListView = new ListView();
            ArchiveRadioButton = new RadioButton();
            NoLogNumericComboBox = new ComboBox();
            CloseButton = new Button();
            panel1 = new Panel();
            panel2 = new Panel();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // FolderLabel
            // 
            FolderLabel.Location = new Point(20, 17);
            FolderLabel.Name = "FolderLabel";
            FolderLabel.Size = new Size(40, 23);
            FolderLabel.TabIndex = 0;
            FolderLabel.Text = "Folder:";
            FolderLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // NoLogLabel
            // 
            NoLogLabel.Location = new Point(228, 56);
            NoLogLabel.Name = "NoLogLabel";
            NoLogLabel.Size = new Size(76, 23);
            NoLogLabel.TabIndex = 3;
            NoLogLabel.Text = "No of Log File:";
            NoLogLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DisplayButton
            // 
            DisplayButton.Location = new Point(478, 53);
            DisplayButton.Name = "DisplayButton";
            DisplayButton.Size = new Size(75, 27);
            DisplayButton.TabIndex = 3;
            DisplayButton.Text = "&Display";
            DisplayButton.UseVisualStyleBackColor = true;
            DisplayButton.Click += DisplayButton_Click;
            // 
            // PrintButton
            // 
            PrintButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PrintButton.Location = new Point(1152, 53);
            PrintButton.Name = "PrintButton";
            PrintButton.Size = new Size(75, 27);
            PrintButton.TabIndex = 4;
            PrintButton.Text = "&Print";
            PrintButton.UseVisualStyleBackColor = true;
            PrintButton.Click += PrintButton_Click;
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
            // DateLabel
            // 
            DateLabel.Location = new Point(21, 58);
            DateLabel.Name = "DateLabel";
            DateLabel.Size = new Size(40, 23);
            DateLabel.TabIndex = 8;
            DateLabel.Text = "Date:";
            DateLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DatePicker
            // 
            DatePicker.Format = DateTimePickerFormat.Short;
            DatePicker.Location = new Point(68, 58);
            DatePicker.Name = "DatePicker";
            DatePicker.Size = new Size(120, 20);
            DatePicker.TabIndex = 1;
            DatePicker.Value = DateTime.Today;
            DatePicker.ValueChanged += DatePicker_ValueChanged;
            // 
            // CurrentRadioButton
            // 
            CurrentRadioButton.AutoSize = true;
            CurrentRadioButton.Checked = true;
            CurrentRadioButton.Location = new Point(90, 19);
            CurrentRadioButton.Name = "CurrentRadioButton";
            CurrentRadioButton.Size = new Size(61, 18);
            CurrentRadioButton.TabIndex = 9;
            CurrentRadioButton.TabStop = true;
            CurrentRadioButton.Text = "Current";
            CurrentRadioButton.UseVisualStyleBackColor = true;
            CurrentRadioButton.CheckedChanged += CurrentRadioButton_CheckedChanged;
            // 
            // ActivityListView
            // 
            ActivityListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ActivityListView.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ActivityListView.Location = new Point(3, 6);
            ActivityListView.Margin = new Padding(3, 0, 3, 3);
            ActivityListView.Name = "ActivityListView";
            ActivityListView.Size = new Size(1340, 624);
            ActivityListView.TabIndex = 10;
            ActivityListView.UseCompatibleStateImageBehavior = false;
            ActivityListView.View = View.Details;
            // 
            // ArchiveRadioButton
            // 
            ArchiveRadioButton.AutoSize = true;
            ArchiveRadioButton.Location = new Point(189, 19);
            ArchiveRadioButton.Name = "ArchiveRadioButton";
            ArchiveRadioButton.Size = new Size(63, 18);
            ArchiveRadioButton.TabIndex = 11;
            ArchiveRadioButton.Text = "Archive";
            ArchiveRadioButton.UseVisualStyleBackColor = true;
            // 
            // NoLogNumericComboBox
            // 
            NoLogNumericComboBox.FormattingEnabled = true;
            NoLogNumericComboBox.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            NoLogNumericComboBox.Location = new Point(332, 56);
            NoLogNumericComboBox.Name = "NoLogNumericComboBox";
            NoLogNumericComboBox.Size = new Size(121, 22);
            NoLogNumericComboBox.TabIndex = 12;
            // 
            // CloseButton
            // 
            CloseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CloseButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            CloseButton.Location = new Point(1243, 53);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new Size(75, 27);
            CloseButton.TabIndex = 11;
            CloseButton.Text = "&Close";
            CloseButton.UseVisualStyleBackColor = true;
            CloseButton.Click += BtnClose_Clicked;
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(CloseButton);
            panel1.Controls.Add(NoLogNumericComboBox);
            panel1.Controls.Add(NoLogLabel);
            panel1.Controls.Add(ArchiveRadioButton);
            panel1.Controls.Add(FolderLabel);
            panel1.Controls.Add(CurrentRadioButton);
            panel1.Controls.Add(DisplayButton);
            panel1.Controls.Add(DatePicker);
            panel1.Controls.Add(PrintButton);
            panel1.Controls.Add(DateLabel);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(1346, 86);
            panel1.TabIndex = 14;
            // 
            // panel2
            // 
            panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel2.Controls.Add(ActivityListView);
            panel2.Location = new Point(12, 104);
            panel2.Name = "panel2";
            panel2.Size = new Size(1346, 633);
            panel2.TabIndex = 14;
            // 
            // frmLogActivityAdmin
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1370, 749);
            Controls.Add(panel1);
            Controls.Add(panel2);
            Font = new Font("Arial", 8.25F);
            Name = "frmLogActivityAdmin";
            ShowIcon = false;
            Text = "Activity Log (MA0011)";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
