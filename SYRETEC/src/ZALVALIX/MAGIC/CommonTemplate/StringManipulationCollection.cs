/*
 * Reads and writes a list of StringManipulation items as XML under a StringManipulationCollection
 * wrapper element, and exposes a binding view over the same list. Each item serializes itself,
 * while the collection handles the wrapper and the whitespace between elements.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
	public class StringManipulationCollection : BusinessBaseCollection<StringManipulation>, IXmlSerializable
	{
		private BindingListView<StringManipulation> _bndListView;

		public StringManipulationCollection()
		{
			// The view wraps this collection itself.
			_bndListView = new BindingListView<StringManipulation>(this);
		}

		public  BindingListView<StringManipulation> DefaultView
		{
			get
			{
				return _bndListView;
			}
		}

		public XmlSchema GetSchema()
		{

			return null;

		}

		public void ReadXml(XmlReader reader)
		{
			while (reader.NodeType == XmlNodeType.Whitespace)
			{
				reader.Skip();
			}
			reader.ReadStartElement("StringManipulationCollection");

			while (reader.NodeType == XmlNodeType.Whitespace)
			{
				reader.Skip();
			}

			// Reading continues while the current node's local name is StringManipulation.
			while (reader.LocalName == "StringManipulation")
			{
				StringManipulation obj = new StringManipulation();
				((IXmlSerializable)obj).ReadXml(reader);
				this.Add(obj);

				while (reader.NodeType == XmlNodeType.Whitespace)
				{
					reader.Skip();
				}

			}

			// The closing wrapper tag is consumed only when the collection holds at least one
			// item.
			if (this.Count > 0)
				reader.ReadEndElement();

		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("StringManipulationCollection");

			foreach (StringManipulation o in this)
			{
				// The item's own WriteXml is called inside this element.
				writer.WriteStartElement("StringManipulation");
				((IXmlSerializable)o).WriteXml(writer);
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}
    }
}
