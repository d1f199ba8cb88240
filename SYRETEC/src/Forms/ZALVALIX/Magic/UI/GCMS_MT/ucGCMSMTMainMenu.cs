/*
 * The main menu control for the GCMS money transfer screens, with Create, Edit and Exit buttons
 * that act on ContainerForm from ucGCMSMTBase. Create opens the transaction list in "Create" mode
 * and sets PModeState to "CREATE". Edit first asks the transaction list control to load its rows,
 * and it switches to "Edit" mode only when rows were found. A MagicException raised during that
 * load is shown in an error box. Exit closes the container form.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.UI.GCMS_MT;

#endregion

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT;

public class ucGCMSMTMainMenu : ucGCMSMTBase
{
    private IContainer components = null;

    private Button btnMainCreate;
    private Button btnMainEdit;
    private Button btnMainExit;
    private Panel MainMenuPanel;
    private GroupBox ButtonsGroupBox;
    private PictureBox PictureBox1;
    private Panel MagicVersionPanel;
    private Panel Panel1;
    private Panel Panel2;
    /// <summary>
    /// This label is internal, so other code in the assembly can change its text, which starts as
    /// "Magic Version".
    /// </summary>
    internal Label MagicVersionLabel;

    public ucGCMSMTMainMenu()
    {
            //This call is required by the windows form designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent call
            btnMainExit.Click += btnMainExit_Click;
            btnMainCreate.Click += btnMainCreate_Click;
            btnMainEdit.Click += btnMainEdit_Click;
        }

        private void btnMainExit_Click(object sender, EventArgs e)
        {
            ContainerForm.Close();
        }

        private void btnMainCreate_Click(object sender, EventArgs e)
        {
            // The list is shown before PModeState changes, so anything ShowTransactionList reads
            // from PModeState still holds the earlier mode.
            ContainerForm.ShowTransactionList("Create");
            ContainerForm.PModeState = "CREATE";
        }

        private void btnMainConfig_Click(object sender, EventArgs e)
        {
            ContainerForm.ShowConfig();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            btnMainCreate = new Button();
            btnMainEdit = new Button();
            btnMainExit = new Button();
            MainMenuPanel = new Panel();
            Panel1 = new Panel();
            ButtonsGroupBox = new GroupBox();
            Panel2 = new Panel();
            MagicVersionPanel = new Panel();
            MagicVersionLabel = new Label();
            PictureBox1 = new PictureBox();
            MainMenuPanel.SuspendLayout();
            Panel1.SuspendLayout();
            ButtonsGroupBox.SuspendLayout();
            MagicVersionPanel.SuspendLayout();
            ((ISupportInitialize)PictureBox1).BeginInit();
            SuspendLayout();
            //
            // btnMainCreate
            //
            btnMainCreate.Anchor = AnchorStyles.None;
            btnMainCreate.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnMainCreate.Location = new Point(212, 39);
            btnMainCreate.Name = "btnMainCreate";
            btnMainCreate.Size = new Size(147, 52);
            btnMainCreate.TabIndex = 0;
            btnMainCreate.Text = "Create";
            btnMainCreate.UseVisualStyleBackColor = true;
            //
            // btnMainEdit
            //
            btnMainEdit.Anchor = AnchorStyles.None;
            btnMainEdit.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnMainEdit.Location = new Point(212, 109);
            btnMainEdit.Name = "btnMainEdit";
            btnMainEdit.Size = new Size(147, 52);
            btnMainEdit.TabIndex = 1;
            btnMainEdit.Text = "Edit";
            btnMainEdit.UseVisualStyleBackColor = true;
            //
            // btnMainExit
            //
            btnMainExit.Anchor = AnchorStyles.None;
            btnMainExit.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnMainExit.Location = new Point(212, 179);
            btnMainExit.Name = "btnMainExit";
            btnMainExit.Size = new Size(147, 52);
            btnMainExit.TabIndex = 3;
            btnMainExit.Text = "Exit";
            btnMainExit.UseVisualStyleBackColor = true;
            //
            // MainMenuPanel
            //
            MainMenuPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            MainMenuPanel.Controls.Add(Panel1);
            MainMenuPanel.Controls.Add(Panel2);
            MainMenuPanel.Controls.Add(MagicVersionPanel);
            MainMenuPanel.Controls.Add(PictureBox1);
            MainMenuPanel.Location = new Point(0, 0);
            MainMenuPanel.Name = "MainMenuPanel";
            MainMenuPanel.Size = new Size(610, 501);
            MainMenuPanel.TabIndex = 4;
            //
            // Panel1
            //
            Panel1.Controls.Add(ButtonsGroupBox);
            Panel1.Dock = DockStyle.Fill;
            Panel1.Location = new Point(0, 171);
            Panel1.Name = "Panel1";
            Panel1.Padding = new Padding(20);
            Panel1.Size = new Size(610, 310);
            Panel1.TabIndex = 9;
            //
            // ButtonsGroupBox
            //
            ButtonsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ButtonsGroupBox.Controls.Add(btnMainCreate);
            ButtonsGroupBox.Controls.Add(btnMainEdit);
            ButtonsGroupBox.Controls.Add(btnMainExit);
            ButtonsGroupBox.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ButtonsGroupBox.Location = new Point(20, 20);
            ButtonsGroupBox.Name = "ButtonsGroupBox";
            ButtonsGroupBox.Padding = new Padding(5);
            ButtonsGroupBox.Size = new Size(570, 270);
            ButtonsGroupBox.TabIndex = 5;
            ButtonsGroupBox.TabStop = false;
            ButtonsGroupBox.Text = "GCMS Money Transfer Data Entry";
            //
            // Panel2
            //
            Panel2.Dock = DockStyle.Bottom;
            Panel2.Location = new Point(0, 481);
            Panel2.Name = "Panel2";
            Panel2.Size = new Size(610, 20);
            Panel2.TabIndex = 6;
            //
            // MagicVersionPanel
            //
            MagicVersionPanel.BackColor = SystemColors.Window;
            MagicVersionPanel.Controls.Add(MagicVersionLabel);
            MagicVersionPanel.Dock = DockStyle.Top;
            MagicVersionPanel.Location = new Point(0, 152);
            MagicVersionPanel.Name = "MagicVersionPanel";
            MagicVersionPanel.Size = new Size(610, 19);
            MagicVersionPanel.TabIndex = 8;
            //
            // MagicVersionLabel
            //
            MagicVersionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            MagicVersionLabel.AutoSize = true;
            MagicVersionLabel.BackColor = SystemColors.Window;
            MagicVersionLabel.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            MagicVersionLabel.ForeColor = SystemColors.ControlDarkDark;
            MagicVersionLabel.Location = new Point(507, 2);
            MagicVersionLabel.Name = "MagicVersionLabel";
            MagicVersionLabel.Size = new Size(85, 14);
            MagicVersionLabel.TabIndex = 7;
            MagicVersionLabel.Text = "Magic Version";
            MagicVersionLabel.TextAlign = ContentAlignment.TopRight;
            //
            // PictureBox1
            //
            PictureBox1.BackColor = Color.White;
            PictureBox1.Dock = DockStyle.Top;
            PictureBox1.Location = new Point(0, 0);
            PictureBox1.Name = "PictureBox1";
            PictureBox1.Size = new Size(610, 152);
            PictureBox1.TabIndex = 6;
            PictureBox1.TabStop = false;
            //
            // ucGCMSMTMainMenu
            //
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(MainMenuPanel);
            Name = "ucGCMSMTMainMenu";
            Size = new Size(610, 501);
            MainMenuPanel.ResumeLayout(false);
            Panel1.ResumeLayout(false);
            ButtonsGroupBox.ResumeLayout(false);
            MagicVersionPanel.ResumeLayout(false);
            MagicVersionPanel.PerformLayout();
            ((ISupportInitialize)PictureBox1).EndInit();
            ResumeLayout(false);
        }

        private void btnMainEdit_Click(object sender, EventArgs e)
    {
            // The flag starts false and is passed by ref, so it stays false unless
            // PopulateTransactionList sets it.
            bool not_empty = false;

            try
            {
                ContainerForm.UcGCMSMTTransList1.PopulateTransactionList(ref not_empty);
                // When no rows load, the menu stays in view, no mode change happens and no message
                // is shown.
                if (not_empty)
                {   
                    ContainerForm.ShowTransactionList("Edit");
                    ContainerForm.PModeState = "EDIT";
                }
            }
            catch (MagicException ToCatch)
            {
                // Only MagicException is caught; any other exception leaves this handler.
                MessageBox.Show(ToCatch.Message, "Magic Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
}
