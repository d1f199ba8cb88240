using System;

namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    /// <summary>
    /// Base of the read-only rows that the template lists show through BindingListViewCommon.
    /// </summary>
    [Serializable]
    public abstract class CommonListItem : BaseClass
    {
    }
}
