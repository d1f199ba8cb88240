using SYRETEC.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace SYRETEC.Forms.Main
{
    public partial class frmAbout
    {
        private PictureBox AboutPictureBox;
        private Label WarningTitleLabel;
        private Panel BottomPanel;
        private Label MagicVersionLabel;
        private Panel TopPanel;
        private Panel BodyPanel;
        private Label Label1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            OKButton = new System.Windows.Forms.Button();
            AboutPictureBox = new System.Windows.Forms.PictureBox();
            WarningContentLabel = new System.Windows.Forms.Label();
            WarningTitleLabel = new System.Windows.Forms.Label();
            CopyrightLabel = new System.Windows.Forms.Label();
            AboutContentLabel = new System.Windows.Forms.Label();
            BottomPanel = new System.Windows.Forms.Panel();
            MagicVersionLabel = new System.Windows.Forms.Label();
            TopPanel = new System.Windows.Forms.Panel();
            BodyPanel = new System.Windows.Forms.Panel();
            Label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)AboutPictureBox).BeginInit();
            BottomPanel.SuspendLayout();
            TopPanel.SuspendLayout();
            BodyPanel.SuspendLayout();
            SuspendLayout();
            // 
            // OKButton
            // 
            OKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            OKButton.Location = new System.Drawing.Point(502, 3);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(64, 23);
            OKButton.TabIndex = 0;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += OKButton_Click;
            // 
            // AboutPictureBox
            // 
            AboutPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            AboutPictureBox.ErrorImage = Resources.Magic_About;
            AboutPictureBox.Image = Resources.Magic_About;
            AboutPictureBox.Location = new System.Drawing.Point(0, 0);
            AboutPictureBox.Name = "AboutPictureBox";
            AboutPictureBox.Size = new System.Drawing.Size(590, 184);
            AboutPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            AboutPictureBox.TabIndex = 1;
            AboutPictureBox.TabStop = false;
            // 
            // WarningContentLabel
            // 
            WarningContentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            WarningContentLabel.Location = new System.Drawing.Point(6, 76);
            WarningContentLabel.Name = "WarningContentLabel";
            WarningContentLabel.Size = new System.Drawing.Size(579, 34);
            WarningContentLabel.TabIndex = 1;
            WarningContentLabel.Text = "Warning Content";
            // 
            // WarningTitleLabel
            // 
            WarningTitleLabel.AutoSize = true;
            WarningTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            WarningTitleLabel.Location = new System.Drawing.Point(6, 62);
            WarningTitleLabel.Name = "WarningTitleLabel";
            WarningTitleLabel.Size = new System.Drawing.Size(62, 13);
            WarningTitleLabel.TabIndex = 0;
            WarningTitleLabel.Text = "Warning :";
            // 
            // CopyrightLabel
            // 
            CopyrightLabel.AutoSize = true;
            CopyrightLabel.Font = new System.Drawing.Font("Arial", 8.3F, System.Drawing.FontStyle.Bold);
            CopyrightLabel.Location = new System.Drawing.Point(6, 7);
            CopyrightLabel.Name = "CopyrightLabel";
            CopyrightLabel.Size = new System.Drawing.Size(61, 15);
            CopyrightLabel.TabIndex = 3;
            CopyrightLabel.Text = "Copyright";
            // 
            // AboutContentLabel
            // 
            AboutContentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            AboutContentLabel.Location = new System.Drawing.Point(6, 33);
            AboutContentLabel.Name = "AboutContentLabel";
            AboutContentLabel.Size = new System.Drawing.Size(579, 27);
            AboutContentLabel.TabIndex = 4;
            AboutContentLabel.Text = "About Content";
            // 
            // BottomPanel
            // 
            BottomPanel.BackColor = System.Drawing.SystemColors.Control;
            BottomPanel.Controls.Add(CopyrightLabel);
            BottomPanel.Controls.Add(OKButton);
            BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            BottomPanel.Location = new System.Drawing.Point(0, 321);
            BottomPanel.Name = "BottomPanel";
            BottomPanel.Size = new System.Drawing.Size(590, 34);
            BottomPanel.TabIndex = 5;
            // 
            // MagicVersionLabel
            // 
            MagicVersionLabel.AutoSize = true;
            MagicVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            MagicVersionLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            MagicVersionLabel.Location = new System.Drawing.Point(489, 10);
            MagicVersionLabel.Name = "MagicVersionLabel";
            MagicVersionLabel.Size = new System.Drawing.Size(87, 13);
            MagicVersionLabel.TabIndex = 7;
            MagicVersionLabel.Text = "Magic Version";
            MagicVersionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TopPanel
            // 
            TopPanel.Controls.Add(AboutPictureBox);
            TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            TopPanel.Location = new System.Drawing.Point(0, 0);
            TopPanel.Name = "TopPanel";
            TopPanel.Size = new System.Drawing.Size(590, 184);
            TopPanel.TabIndex = 8;
            // 
            // BodyPanel
            // 
            BodyPanel.Controls.Add(Label1);
            BodyPanel.Controls.Add(AboutContentLabel);
            BodyPanel.Controls.Add(MagicVersionLabel);
            BodyPanel.Controls.Add(WarningTitleLabel);
            BodyPanel.Controls.Add(WarningContentLabel);
            BodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            BodyPanel.Location = new System.Drawing.Point(0, 184);
            BodyPanel.Name = "BodyPanel";
            BodyPanel.Size = new System.Drawing.Size(590, 137);
            BodyPanel.TabIndex = 9;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Label1.Location = new System.Drawing.Point(241, 5);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(86, 20);
            Label1.TabIndex = 8;
            Label1.Text = "East Asia";
            // 
            // frmAbout
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(590, 355);
            Controls.Add(BodyPanel);
            Controls.Add(TopPanel);
            Controls.Add(BottomPanel);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAbout";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "About";
            ((System.ComponentModel.ISupportInitialize)AboutPictureBox).EndInit();
            BottomPanel.ResumeLayout(false);
            BottomPanel.PerformLayout();
            TopPanel.ResumeLayout(false);
            BodyPanel.ResumeLayout(false);
            BodyPanel.PerformLayout();
            ResumeLayout(false);

        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
