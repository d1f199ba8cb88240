/*
 * Supplies serialization formatters; each call returns a new BinaryFormatterWrapper.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common.Serializer
{
    internal static class SerializationFormatterFactory
    {
        public static ISerializationFormatter GetFormatter()
        {
            return new BinaryFormatterWrapper();
        }
    }
}
