/*
 * Dialog showing a file path and its SHA512 digest as a hex string. GetHash fills both read-only
 * boxes; Proceed and Cancel carry DialogResult OK and Cancel, so ShowDialog returns whichever was
 * clicked and closes the form.
 */
using System.IO;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.Forms.ManualConversion
{
    public class frmGCMSHashingView : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.TextBox HashTextBox;
        private System.Windows.Forms.Button btnProceed;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox InputSourceTextBox;
        private System.Windows.Forms.Label Label1;
        private System.ComponentModel.IContainer components = null;

        public frmGCMSHashingView()
        {
            InitializeComponent();
        }

        public void GetHash(string inputSource)
        {
            InputSourceTextBox.Text = inputSource;
            // Reads the whole file into memory first, so a missing or unreadable path throws here,
            // after the path box has already been set.
            HashTextBox.Text = HelperModule.ComputeHashAsHexString(File.ReadAllBytes(inputSource), "SHA512");
        }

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
            GroupBox1 = new System.Windows.Forms.GroupBox();
            InputSourceTextBox = new System.Windows.Forms.TextBox();
            Label1 = new System.Windows.Forms.Label();
            HashTextBox = new System.Windows.Forms.TextBox();
            btnProceed = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            GroupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // GroupBox1
            // 
            GroupBox1.Controls.Add(InputSourceTextBox);
            GroupBox1.Controls.Add(Label1);
            GroupBox1.Controls.Add(HashTextBox);
            GroupBox1.Location = new System.Drawing.Point(32, 34);
            GroupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            GroupBox1.Size = new System.Drawing.Size(1002, 345);
            GroupBox1.TabIndex = 0;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Source Hash Value";
            // 
            // InputSourceTextBox
            // 
            InputSourceTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            InputSourceTextBox.Location = new System.Drawing.Point(183, 38);
            InputSourceTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            InputSourceTextBox.Name = "InputSourceTextBox";
            InputSourceTextBox.ReadOnly = true;
            InputSourceTextBox.Size = new System.Drawing.Size(786, 27);
            InputSourceTextBox.TabIndex = 0;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(33, 44);
            Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(132, 19);
            Label1.TabIndex = 1;
            Label1.Text = "Input Source File :";
            // 
            // HashTextBox
            // 
            HashTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            HashTextBox.Location = new System.Drawing.Point(33, 94);
            HashTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            HashTextBox.Multiline = true;
            HashTextBox.Name = "HashTextBox";
            HashTextBox.ReadOnly = true;
            HashTextBox.Size = new System.Drawing.Size(936, 220);
            HashTextBox.TabIndex = 1;
            // 
            // btnProceed
            // 
            btnProceed.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnProceed.Location = new System.Drawing.Point(398, 399);
            btnProceed.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            btnProceed.Name = "btnProceed";
            btnProceed.Size = new System.Drawing.Size(130, 54);
            btnProceed.TabIndex = 1;
            btnProceed.Text = "Proceed";
            btnProceed.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(537, 399);
            btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(130, 54);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmGCMSHashingView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1065, 466);
            Controls.Add(btnCancel);
            Controls.Add(btnProceed);
            Controls.Add(GroupBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmGCMSHashingView";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Source Hash Value";
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ResumeLayout(false);

        }
    }
}
