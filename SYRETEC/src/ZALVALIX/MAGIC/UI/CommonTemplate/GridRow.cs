/*
 * Two values, Up and Down, numbered 0 and 1 by default.
 */
namespace SYRETEC.ZALVALIX.MAGIC.UI.CommonTemplate
{
    public enum GridRow
    {
        Up,
        Down
    }
}
