/*
 * Holds one required password that an object initializer must set.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common.Configuration.models
{
    public sealed class LoginUserModel
    {
        public required string Password { set; get; }
    }
}
