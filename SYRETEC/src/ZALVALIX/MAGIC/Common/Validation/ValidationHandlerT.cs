/*
 * Generic form of the validation rule signature, with a typed target and an args type that must
 * derive from ValidationArgs.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common.Validation
{
    public delegate bool ValidationHandler<T, R>(T target, R e) where R: ValidationArgs;
}
