using System.Windows.Forms;

namespace SYRETEC
{
    /// <summary>
    /// What the .NET 6+ WinForms SDK generates for Program.cs, written out for net48.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
