/*
 * Builds the whole menu once, in the constructor, from GsUserName, so login must set the user
 * before this form is created. Every menu item ends in Open, which makes the form an MDI child,
 * shows it and activates it. Open<T> takes the form from the DI container. Items that call new get
 * a fresh instance each time.
 */
using System;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using SYRETEC.Forms.ManualConversion;
using SYRETEC.Forms.ZALVALIX.Magic.UI;
using SYRETEC.Forms.ZALVALIX.Magic.UI.Excel2DB;
using SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT;
using SYRETEC.Forms.ZALVALIX.Magic.UI.LogActivity;
using SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate;
using SYRETEC.Forms.ZALVALIX.Magic.UI.UnstructuredFileConverter;
using SYRETEC.Forms.ZALVALIX.Magic.UI.ViewFromDB;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;

namespace SYRETEC.Forms.Main
{
    /// <summary>
    /// The main window: an MDI container whose menu opens every screen as a child. Forms that
    /// Program.cs registers come from the DI container (they hide when closed, so the same one is
    /// shown again); the others are created anew.
    /// </summary>
    public class frmMain : Form
    {
        private readonly IServiceProvider _services;

        internal MenuStrip mnuMain;

        public frmMain(IServiceProvider services)
        {
            _services = services;
            InitializeComponent();
        }

        private void Open(Func<Form> create)
        {
            // Activate brings a child that was already shown, or hidden and shown again, to the
            // front.
            Form child = create();
            child.MdiParent = this;
            child.Show();
            child.Activate();
        }

        private void Open<T>() where T : Form
        {
            // GetRequiredService throws when T is not registered.
            Open(() => _services.GetRequiredService<T>());
        }

        private ToolStripMenuItem AddMenu(string text, params ToolStripItem[] items)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(text);
            menu.DropDownItems.AddRange(items);
            mnuMain.Items.Add(menu);
            return menu;
        }

        private static ToolStripMenuItem Item(string text, Action open)
        {
            // The menu item passes neither the sender nor the event arguments on to open.
            return new ToolStripMenuItem(text, null, (s, e) => open());
        }

        /// <summary>
        /// The singleton children cancel their own closing to hide instead; that must not keep the
        /// main window, and so the program, open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // base raises FormClosing to any handlers first; resetting Cancel afterwards overrides
            // them as well.
            base.OnFormClosing(e);
            e.Cancel = false;
        }

        /// <summary>
        /// Menus appear in the order of the AddMenu calls, so Help stays last after the
        /// role-dependent log menu.
        /// </summary>
        private void InitializeComponent()
        {
            mnuMain = new MenuStrip();
            SuspendLayout();

            mnuMain.Name = "mnuMain";
            AddMenu("&File",
                Item("&Change Password", Open<frmChangePassword>),
                Item("&Reset Password", Open<frmResetPassword>),
                new ToolStripSeparator(),
                Item("E&xit", Close));
            AddMenu("&Master Template",
                Item("Non-Fixed Width Format (MA1000)", Open<frmMasterTemplateNonFixedBase>),
                Item("Fixed Width Format (MA1010)", () => Open(() => new frmMasterTemplateFixedBase())));
            AddMenu("&Common Template",
                Item("Text (MA2000)", Open<frmCommonTemplateText>),
                Item("Excel (MA2010)", Open<frmCommonTemplateExcel>),
                Item("Unstructured Text (MA2030)", Open<frmCommonTemplateUnstructuredText>));
            AddMenu("C&onversion",
                Item("Convert Text (MA3000)", Open<frmConvertCommonTransactionText>),
                Item("Convert Excel (MA3010)", Open<frmConvertCommonTransactionExcel>),
                Item("Convert SWIFT", () => Open(() => new frmConvertCommonTransactionSWIFT())),
                new ToolStripSeparator(),
                Item("Quick Conversion", Open<frmQuickConversion>),
                Item("Quick Conversion Configuration (MA0030)", Open<frmQuickConversionConfigurationEditor>));
            AddMenu("&Tools",
                Item("GCMS Money Transfer (MA4000)", () => Open(() => new frmGCMSMTBase())),
                Item("Unstructured File Definition (MA5000)", Open<frmMA5000>));
            AddMenu("&Lookup",
                Item("Import Lookup Data (MA0040)", Open<frmExcel2DB>),
                Item("View Lookup Data", Open<frmViewFromDB>));
            // The admin reads the current and archived logs, the super user the current ones; the
            // common user has no log viewer.
            if (frmLogin.GsUserName == frmLogin.AdminUser)
                AddMenu("&Activity Log", Item("Activity Log (MA0011)", Open<frmLogActivityAdmin>));
            else if (frmLogin.GsUserName == frmLogin.SuperUser)
                AddMenu("&Activity Log", Item("Activity Log (MA0010)", Open<frmLogActivitySuper>));
            AddMenu("&Help",
                Item("&About", () => new frmAbout().ShowDialog(this)));

            IsMdiContainer = true;
            MainMenuStrip = mnuMain;
            Controls.Add(mnuMain);
            ClientSize = new System.Drawing.Size(1024, 700);
            Name = "frmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "MAGIC";
            WindowState = FormWindowState.Maximized;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
