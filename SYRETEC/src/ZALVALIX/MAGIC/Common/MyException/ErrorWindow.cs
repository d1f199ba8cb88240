/*
 * Shows an error dialog with a short message, a painted warning icon and a read-only detail text
 * box that starts hidden. Callers set BriefErrorMessage and DetailedErrorMessage, which write
 * straight into the label and text box. The Details button toggles between a collapsed
 * 150-pixel-high window and an expanded 290-pixel-high one, and Close disposes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace SYRETEC.ZALVALIX.MAGIC.Common.MyException
{
    public class ErrorWindow : Form
    {
        internal System.Windows.Forms.PictureBox picBxErrorImage;
        internal System.Windows.Forms.Label lblBriefErrorMessage;
        internal System.Windows.Forms.Button btnDetails;
        internal System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.TextBox txtDetailedErrorMessage;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ErrorWindow()
        {
            // InitializeComponent must run first, because it creates the controls whose events are
            // subscribed below; they are null until then.
            InitializeComponent();
            this.Load += new System.EventHandler(this.ErrorWindow_Load);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            this.picBxErrorImage.Paint += new System.Windows.Forms.PaintEventHandler(this.picBxErrorImage_Paint);
        }


    #region Public Properties

            // <summary>
            // Gets or Sets the 'Brief Error Message'
            // </summary>
        public string BriefErrorMessage
        {
            get { return lblBriefErrorMessage.Text; }
            set { lblBriefErrorMessage.Text = value; }
        }

        // <summary>
        // Gets or Sets the 'Detailed Error Message'
        // </summary>
        public string DetailedErrorMessage
        {
            // The text is kept even while the box is hidden, since the toggle only changes its
            // visibility.
            get { return txtDetailedErrorMessage.Text; }
            set { txtDetailedErrorMessage.Text = value; }
        }

    #endregion

    #region Event Handlers

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Disposing releases the form and its controls, so this instance cannot be shown
            // again.
            Dispose();
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            // The button caption is the only record of the expanded state: "&Details <<" means
            // expanded, so this branch collapses. Changing the caption text anywhere else breaks
            // the toggle.
            if (btnDetails.Text == "&Details <<")
            {
                btnDetails.Text = "&Details >>";
                txtDetailedErrorMessage.Visible = false;
                // Equal minimum and maximum sizes pin the window at one size; 150 pixels high
                // hides the text box placed below the buttons.
                this.MaximumSize = new System.Drawing.Size(576, 150);
                this.MinimumSize = new System.Drawing.Size(576, 150);
            }
            else
            {
                btnDetails.Text = "&Details <<";
                txtDetailedErrorMessage.Visible = true;
                this.MaximumSize = new System.Drawing.Size(576, 290);
                this.MinimumSize = new System.Drawing.Size(576, 290);
                this.Refresh();
            }
        }

        private void ErrorWindow_Load(object sender, EventArgs e)
        {
            // The designer lays the form out 251 pixels high, so Load forces the collapsed state
            // before the form is first shown.
            btnDetails.Text = "&Details >>";
            txtDetailedErrorMessage.Visible = false;
            this.MaximumSize = new System.Drawing.Size(576, 150);
            this.MinimumSize = new System.Drawing.Size(576, 150);
        }

        private void picBxErrorImage_Paint(object sender, PaintEventArgs e)
        {
            // The warning icon is drawn on each paint at the box's top-left corner rather than
            // being set as its image.
            e.Graphics.DrawIcon(SystemIcons.Warning, 0, 0);
        }

    #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picBxErrorImage = new System.Windows.Forms.PictureBox();
            this.lblBriefErrorMessage = new System.Windows.Forms.Label();
            this.btnDetails = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtDetailedErrorMessage = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBxErrorImage)).BeginInit();
            this.SuspendLayout();
            // 
            // picBxErrorImage
            // 
            this.picBxErrorImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picBxErrorImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picBxErrorImage.Location = new System.Drawing.Point(22, 21);
            this.picBxErrorImage.Name = "picBxErrorImage";
            this.picBxErrorImage.Size = new System.Drawing.Size(31, 40);
            this.picBxErrorImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBxErrorImage.TabIndex = 0;
            this.picBxErrorImage.TabStop = false;
            // 
            // lblBriefErrorMessage
            // 
            this.lblBriefErrorMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBriefErrorMessage.Location = new System.Drawing.Point(67, 21);
            this.lblBriefErrorMessage.Name = "lblBriefErrorMessage";
            this.lblBriefErrorMessage.Size = new System.Drawing.Size(481, 59);
            this.lblBriefErrorMessage.TabIndex = 1;
            this.lblBriefErrorMessage.Text = "error has occured ";
            // 
            // btnDetails
            // 
            this.btnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetails.Location = new System.Drawing.Point(12, 83);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(79, 27);
            this.btnDetails.TabIndex = 4;
            this.btnDetails.Text = "&Details >>";
            this.btnDetails.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(469, 83);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(79, 27);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // txtDetailedErrorMessage
            // 
            this.txtDetailedErrorMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetailedErrorMessage.Location = new System.Drawing.Point(12, 119);
            this.txtDetailedErrorMessage.Multiline = true;
            this.txtDetailedErrorMessage.Name = "txtDetailedErrorMessage";
            this.txtDetailedErrorMessage.ReadOnly = true;
            this.txtDetailedErrorMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDetailedErrorMessage.Size = new System.Drawing.Size(536, 94);
            this.txtDetailedErrorMessage.TabIndex = 3;
            // 
            // ErrorWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 251);
            this.ControlBox = false;
            this.Controls.Add(this.txtDetailedErrorMessage);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDetails);
            this.Controls.Add(this.lblBriefErrorMessage);
            this.Controls.Add(this.picBxErrorImage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Error";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.picBxErrorImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
