/*
 * Lets any object, null included, be tested with IsNothingOrEmptyString in method-call form; the
 * test itself is left to HelperModule.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    /// <summary>
    /// Extension form of HelperModule.IsNothingOrEmptyString.
    /// </summary>
    public static class ObjectExtensions
    {
        public static bool IsNothingOrEmptyString(this object value)
        {
            return HelperModule.IsNothingOrEmptyString(value);
        }
    }
}
