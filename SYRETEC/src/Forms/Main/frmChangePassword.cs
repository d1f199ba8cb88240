/*
 * Checks the typed old password against the logged-in user's file through frmLogin, then
 * overwrites that file with the new text. GsUserName, set by frmLogin at login, picks the file. A
 * close by the user only hides the form. The three boxes are cleared on every close attempt, so a
 * reshown dialog starts empty.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SYRETEC.Forms.Main
{
    /// <summary>
    /// Changes the logged-in user's password: the old one must match, the new one must not be
    /// empty and must be typed twice the same. It is written to the user's .dat file.
    /// </summary>
    public class frmChangePassword : Form
    {
        internal TextBox txtOldPassword;
        internal TextBox txtNewPassword;
        internal TextBox txtConfirmPassword;
        internal Button btnOK;

        public frmChangePassword()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string message;
            // IsPassword also refuses an empty old password, so an empty box gets this message.
            if (!frmLogin.IsPassword(frmLogin.GsUserName, txtOldPassword.Text))
                message = "The old password is incorrect.";
            else if (txtNewPassword.Text.Length == 0)
                message = "Please enter the new password.";
            else if (txtNewPassword.Text != txtConfirmPassword.Text)
                message = "The new password and its confirmation do not match.";
            else
            {
                // The path comes from frmLogin.PasswordFile, so it is relative to the working
                // folder, e.g. Default\pAdm.dat for Admin.
                File.WriteAllText(frmLogin.PasswordFile(frmLogin.GsUserName), txtNewPassword.Text);
                MessageBox.Show("The password has been changed.", Text);
                Close();
                // Returning here skips the warning below, which shows only for the three refusals.
                return;
            }
            MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A user close is cancelled and turned into hiding, so the same instance can be shown
            // again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Visible = false;
                e.Cancel = true;
            }
            // These run on every close reason, including the hide above, so a typed password does
            // not linger into the next showing.
            txtOldPassword.Clear();
            txtNewPassword.Clear();
            txtConfirmPassword.Clear();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// The label sits 4 pixels below the box top so its text lines up with the box's text.
        /// </summary>
        private TextBox AddPasswordBox(string caption, int top)
        {
            Controls.Add(new Label { Text = caption, Location = new System.Drawing.Point(20, top + 4), AutoSize = true });
            TextBox box = new TextBox { PasswordChar = '*', Location = new System.Drawing.Point(160, top), Size = new System.Drawing.Size(180, 20) };
            Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            txtOldPassword = AddPasswordBox("Old Password", 20);
            txtNewPassword = AddPasswordBox("New Password", 50);
            txtConfirmPassword = AddPasswordBox("Confirm New Password", 80);
            btnOK = new Button { Text = "OK", Location = new System.Drawing.Point(265, 115), Name = "btnOK" };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new System.Drawing.Size(370, 155);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "frmChangePassword";
            Text = "Change Password";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
