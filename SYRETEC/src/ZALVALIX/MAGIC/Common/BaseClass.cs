/*
 * Abstract serializable root type that can be constructed only by derived classes.
 */
using System;


namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    [Serializable]
    public abstract class BaseClass
    {
        protected BaseClass()
        {
        }
    }
}
