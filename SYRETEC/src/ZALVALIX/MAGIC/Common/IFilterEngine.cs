/*
 * Contract pairing a settable filter string with Evaluate, which tests one item passed as object.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    public interface IFilterEngine<T>
    {
        bool Evaluate(object item);

        string FilterString { get; set; }
    }
}
