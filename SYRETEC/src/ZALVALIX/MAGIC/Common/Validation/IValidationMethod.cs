/*
 * Internal contract for a named validation: Invoke runs it against a target object and returns a
 * bool, and ValidationArgs exposes the arguments it uses.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common.Validation
{
    using ZALVALIX.MAGIC.Common;

    internal interface IValidationMethod
    {
        bool Invoke(object target);

        string ValidationName { get; }

        ZALVALIX.MAGIC.Common.Validation.ValidationArgs ValidationArgs { get; }
    }
}
