/*
 * Signature for a validation rule that gets the target and its ValidationArgs and returns a bool.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common.Validation
{
    public delegate bool ValidationHandler(object target, ValidationArgs e);
}
