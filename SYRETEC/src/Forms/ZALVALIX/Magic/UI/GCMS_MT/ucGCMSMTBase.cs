using System.ComponentModel;
using System.Windows.Forms;
using SYRETEC.Forms.ZALVALIX.Magic.UI.GCMS_MT;

namespace SYRETEC.ZALVALIX.MAGIC.UI.GCMS_MT
{
    /// <summary>
    /// Base of the three GCMS money transfer views (main menu, transaction list, transaction
    /// detail). ContainerForm is the hosting frmGCMSMTBase; the views call back into it to switch
    /// views and to read the paths, modes and masters it holds.
    /// </summary>
    public class ucGCMSMTBase : UserControl
    {
        private frmGCMSMTBase _containerForm;

        [Browsable(false)]
        public frmGCMSMTBase ContainerForm
        {
            get { return _containerForm; }
            set { _containerForm = value; }
        }
    }
}
