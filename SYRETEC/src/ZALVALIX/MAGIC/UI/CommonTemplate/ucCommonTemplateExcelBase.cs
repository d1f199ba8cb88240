using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    /// <summary>
    /// Base of the two controls of the Excel common template screen (MA2010), the template list
    /// and the editor. Both call back to the form that holds them.
    /// </summary>
    public class ucCommonTemplateExcelBase : UserControl
    {
        /// <summary>
        /// True while the editor holds a template that has not been saved yet (New, Duplicate).
        /// </summary>
        protected bool _isNew;

        /// <summary>
        /// The designer leaves it null; the form sets it on Load.
        /// </summary>
        public frmCommonTemplateExcel ContainerForm { get; set; }

        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
    }
}
