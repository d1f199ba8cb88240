/*
 * Adapts BinaryFormatter to ISerializationFormatter by passing Serialize and Deserialize straight
 * to one formatter per wrapper. The Formatter property exposes that same instance, so changes to
 * its settings affect later calls.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace SYRETEC.ZALVALIX.MAGIC.Common.Serializer
{
    internal class BinaryFormatterWrapper : ISerializationFormatter
    {
        private BinaryFormatter _formatter = new BinaryFormatter();

        public object Deserialize(Stream serializationStream)
        {
            return _formatter.Deserialize(serializationStream);
        }

        public void Serialize(Stream serializationStream, object graph)
        {
            _formatter.Serialize(serializationStream, graph);
        }

        public BinaryFormatter Formatter
        {
            get{
                return _formatter;
            }
        }
    }
}
