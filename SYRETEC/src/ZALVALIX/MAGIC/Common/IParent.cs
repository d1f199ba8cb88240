/*
 * Contract for an owner told when a child's edit is applied or when the child is removed.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    public interface IParent
    {
        void ApplyEditChild(BusinessBase child);
        void RemoveChild(BusinessBase child);
    }
}
