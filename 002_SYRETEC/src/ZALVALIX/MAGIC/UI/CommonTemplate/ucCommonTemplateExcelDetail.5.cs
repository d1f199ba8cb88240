using SYRETEC.ZALVALIX.MAGIC.Bills.Common.TableSchemas.Generic;
using SYRETEC.ZALVALIX.MAGIC.Cif.Common.Columns.Group.InwardRemittanceExternalUsd;
using SYRETEC.ZALVALIX.MAGIC.Common;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using SYRETEC.ZALVALIX.MAGIC.Common.MyLogging;
using SYRETEC.ZALVALIX.MAGIC.Common.TableSchemas.Generic;
using SYRETEC.ZALVALIX.MAGIC.Template;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate.Helper;
using SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate.Interface;
using System.Resources;
using System.Windows.Forms;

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
