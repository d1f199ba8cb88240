using System.Windows.Forms;

namespace SYRETEC.Forms.ZALVALIX.Magic.UI.MasterTemplate
{
    /// <summary>
    /// Base of the list and editor controls of frmMasterTemplateFixedBase. ContainerForm is the
    /// hosting form, through which each control reaches the other and switches panes.
    /// </summary>
    public class ucMasterTemplateFixedBase : UserControl
    {
        public frmMasterTemplateFixedBase ContainerForm { get; set; }

        public bool IsNew { get; set; }
    }
}
