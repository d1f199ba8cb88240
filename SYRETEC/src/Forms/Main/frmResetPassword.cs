/*
 * Lists all three roles whatever the login mode, and copies the chosen role's backup password file
 * over its live file. A user close only hides the form, as in frmChangePassword.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SYRETEC.Forms.Main
{
    /// <summary>
    /// Restores a user's password to the default, from the copy the installer keeps in
    /// Default\Default_Backup.
    /// </summary>
    public class frmResetPassword : Form
    {
        internal ComboBox cboUser;
        internal Button btnReset;

        public frmResetPassword()
        {
            InitializeComponent();
            cboUser.Items.AddRange(new object[] { frmLogin.AdminUser, frmLogin.SuperUser, frmLogin.CommonUser });
            cboUser.SelectedIndex = 0;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            string user = (string)cboUser.SelectedItem;
            // The two paths differ only in the backup flag: Common copies
            // Default\Default_Backup\pCommon.dat onto Default\pCommon.dat, and true lets it
            // overwrite.
            File.Copy(frmLogin.PasswordFile(user, true), frmLogin.PasswordFile(user), true);
            MessageBox.Show("The password of " + user + " has been reset to the default.", Text);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Hiding keeps the chosen user selected for the next showing.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Visible = false;
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Controls.Add(new Label { Text = "User", Location = new System.Drawing.Point(20, 24), AutoSize = true });
            cboUser = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(80, 20), Size = new System.Drawing.Size(150, 21), Name = "cboUser" };
            btnReset = new Button { Text = "Reset", Location = new System.Drawing.Point(155, 55), Name = "btnReset" };
            btnReset.Click += btnReset_Click;
            Controls.Add(cboUser);
            Controls.Add(btnReset);
            ClientSize = new System.Drawing.Size(260, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "frmResetPassword";
            Text = "Reset Password";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
