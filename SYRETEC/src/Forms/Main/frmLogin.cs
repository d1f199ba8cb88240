/*
 * Fills the user list from configuration, checks the typed password against the chosen role's
 * file, and on success records GsUserName and hands over to frmMain taken from the DI container.
 * The login form stays hidden while frmMain is open and is closed with it. PasswordFile and
 * IsPassword are static, so the password dialogs use the same paths and the same check.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SYRETEC.Forms.Main;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC
{
    /// <summary>
    /// The first form. A user logs in with the password of his role, which the installer writes
    /// as plain text to Default\pAdm.dat, pSuper.dat and pCommon.dat. LoginMode true (customer
    /// login) offers only the common user; false (admin login) offers all three.
    /// </summary>
    public class frmLogin : Form
    {
        public const string AdminUser = "Admin";
        public const string SuperUser = "Super";
        public const string CommonUser = "Common";

        /// <summary>
        /// The logged-in user, written into every activity-log entry.
        /// </summary>
        public static string GsUserName;

        private readonly IServiceProvider _services;

        internal ComboBox cboUser;
        internal TextBox txtPassword;
        internal Button btnLogin;
        internal Button btnCancel;

        public frmLogin(IServiceProvider services, IConfiguration configuration)
        {
            _services = services;
            InitializeComponent();

            // Only the exact string "True" turns logging on; a missing key or "true" in lower case
            // leaves it off.
            ZALVALIXExceptionManager.EnableExceptionLog = configuration["AppConfigurations:EnableExceptionLog"] == "True";

            // The same exact match: anything but "True", a missing key included, gives admin
            // login, listing Admin and Super before Common.
            if (configuration["ConfigurationMasterModel:LoginMode"] != "True")
            {
                cboUser.Items.Add(AdminUser);
                cboUser.Items.Add(SuperUser);
            }
            cboUser.Items.Add(CommonUser);
            // Index 0 is Admin in admin login and Common in customer login.
            cboUser.SelectedIndex = 0;
        }

        /// <summary>
        /// The password file of a user, relative to the program's working folder.
        /// </summary>
        public static string PasswordFile(string user, bool backup = false)
        {
            // Any name other than Admin or Super, null included, maps to pCommon.dat;
            // PasswordFile("Super", true) gives Default\Default_Backup\pSuper.dat.
            string name = user == AdminUser ? "pAdm.dat" : user == SuperUser ? "pSuper.dat" : "pCommon.dat";
            return Path.Combine(backup ? @"Default\Default_Backup" : "Default", name);
        }

        public static bool IsPassword(string user, string password)
        {
            string file = PasswordFile(user);
            // An empty password is refused before the file is read, and a missing file counts as a
            // wrong password. Only the file text is trimmed, so trailing spaces or a line break in
            // the file still match.
            return password.Length > 0 && File.Exists(file) && File.ReadAllText(file).Trim() == password;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string user = (string)cboUser.SelectedItem;
            if (!IsPassword(user, txtPassword.Text))
            {
                MessageBox.Show("The password is incorrect.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.Clear();
                txtPassword.Focus();
                return;
            }

            // Must be set before frmMain is resolved, because its InitializeComponent reads
            // GsUserName to choose the activity-log menu.
            GsUserName = user;
            txtPassword.Clear();
            frmMain main = _services.GetRequiredService<frmMain>();
            // Closing frmMain also closes this hidden login form.
            main.FormClosed += (s, a) => Close();
            Hide();
            main.Show();
        }

        private void InitializeComponent()
        {
            Label lblUser = new Label();
            Label lblPassword = new Label();
            cboUser = new ComboBox();
            txtPassword = new TextBox();
            btnLogin = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblUser.Text = "User";
            lblUser.Location = new System.Drawing.Point(20, 24);
            lblUser.AutoSize = true;
            cboUser.DropDownStyle = ComboBoxStyle.DropDownList;
            cboUser.Location = new System.Drawing.Point(110, 20);
            cboUser.Size = new System.Drawing.Size(180, 21);
            cboUser.Name = "cboUser";
            lblPassword.Text = "Password";
            lblPassword.Location = new System.Drawing.Point(20, 58);
            lblPassword.AutoSize = true;
            txtPassword.PasswordChar = '*';
            txtPassword.Location = new System.Drawing.Point(110, 54);
            txtPassword.Size = new System.Drawing.Size(180, 20);
            txtPassword.Name = "txtPassword";
            btnLogin.Text = "Login";
            btnLogin.Location = new System.Drawing.Point(110, 92);
            btnLogin.Name = "btnLogin";
            btnLogin.Click += btnLogin_Click;
            btnCancel.Text = "Cancel";
            btnCancel.Location = new System.Drawing.Point(215, 92);
            btnCancel.Name = "btnCancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Click += (s, e) => Close();

            AcceptButton = btnLogin;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(320, 135);
            Controls.AddRange(new Control[] { lblUser, cboUser, lblPassword, txtPassword, btnLogin, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmLogin";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "MAGIC - Login";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
