/*
 * Keeps CalculatedField items in a bindable collection with a view over itself. It reads and
 * writes them as XML: a CalculatedFieldCollection element holding one CalculatedField element per
 * item. ReadXml adds to any items already present instead of clearing them.
 */
namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate;


using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SYRETEC.ZALVALIX.MAGIC.Common;

	/// <summary>
	/// CalculatedFieldCollection Generated.
	/// Do not directly edit this file.
	/// </summary>
	public class CalculatedFieldCollection : 
Common.BusinessBaseCollection<CalculatedField>, IXmlSerializable
{
		/// <summary>
		/// Created once in the constructor over this same collection and returned by DefaultView.
		/// </summary>
		private	BindingListView<CalculatedField> _bndListView;
	public CalculatedFieldCollection()
	{
			_bndListView = new BindingListView<CalculatedField>(this);
	}
	public BindingListView<CalculatedField> DefaultView
	{
		get
		{
				return _bndListView;
		}
	}
#region " IXmlSerializable "
	public	XmlSchema GetSchema()
	{
		return null;
	}
	public	void ReadXml(XmlReader reader)
	{
		while (reader.NodeType == XmlNodeType.Whitespace) {reader.Skip();}
		reader.ReadStartElement("CalculatedFieldCollection");
		while (reader.NodeType == XmlNodeType.Whitespace) {reader.Skip();}
		// Items are read while the reader sits on a CalculatedField element, and each item reads
		// itself from that position.
		while (reader.LocalName == "CalculatedField")
		{
			CalculatedField c = new CalculatedField();
			((IXmlSerializable)c).ReadXml(reader);
			Add(c);
			while (reader.NodeType == XmlNodeType.Whitespace){reader.Skip();}
			// Skips closing tags other than the collection's own, so the loop resumes at the next
			// item or at the collection end.
			while (reader.NodeType == XmlNodeType.EndElement && reader.LocalName != "CalculatedFieldCollection") {reader.Skip();}
			while (reader.NodeType == XmlNodeType.Whitespace){reader.Skip();}
		}
		// The collection end tag is read only when at least one item was added.
		if (Count > 0)
		{
			while (reader.NodeType == XmlNodeType.Whitespace) {reader.Skip();}
			reader.ReadEndElement();
		}
	}
	public	void WriteXml(XmlWriter writer)
	{
		writer.WriteStartElement("CalculatedFieldCollection");
		foreach (CalculatedField i in this)
		{
			// Each item's own WriteXml output is wrapped in a CalculatedField element.
			writer.WriteStartElement("CalculatedField");
			((IXmlSerializable)i).WriteXml(writer);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}
#endregion //IXmlSerializable
}
