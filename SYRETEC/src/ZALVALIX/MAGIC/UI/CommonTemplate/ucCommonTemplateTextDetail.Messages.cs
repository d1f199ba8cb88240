/*
 * Gives the control one shared resource reader for looking up message strings from the project
 * resources.
 */
namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate;

public partial class ucCommonTemplateTextDetail : ucCommonTemplateTextBase
{
    /// <summary>
    /// Being static, one ResourceManager serves every instance; it reads the resources from the
    /// assembly containing ZALVALIXExceptionManager.
    /// </summary>
    private static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(SYRETEC.ZALVALIX.MAGIC.Common.MyException.ZALVALIXExceptionManager).Assembly);
}
