/*
 * Internal contract for writing an object graph to a stream and reading one back from it.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common.Serializer
{
    using System.IO;

    internal interface ISerializationFormatter
    {
        object Deserialize(Stream serializationStream);
        void Serialize(Stream serializationStream, object graph);
    }
}
