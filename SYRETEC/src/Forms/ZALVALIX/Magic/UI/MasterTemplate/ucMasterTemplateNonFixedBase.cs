using System.Windows.Forms;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate
{
    /// <summary>
    /// Base of the list and editor controls of frmMasterTemplateNonFixedBase. ContainerForm is
    /// the hosting form, through which each control reaches the other and switches panes.
    /// </summary>
    public class ucMasterTemplateNonFixedBase : UserControl
    {
        public frmMasterTemplateNonFixedBase ContainerForm { get; set; }

        public bool IsNew { get; set; }
    }
}
