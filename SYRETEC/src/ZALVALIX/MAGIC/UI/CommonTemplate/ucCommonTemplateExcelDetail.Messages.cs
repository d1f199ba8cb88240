using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using System.Resources;

namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public partial class ucCommonTemplateExcelDetail : ucCommonTemplateExcelBase
    {
        /// <summary>
        /// Looks up message text by key from the "SYRETEC.Properties.Resources" resources embedded
        /// in the assembly that defines ZALVALIXExceptionManager, not this control's assembly.
        /// Static, so every instance shares one lookup.
        /// </summary>
        private static ResourceManager MsgReader = new ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);
    }
}
