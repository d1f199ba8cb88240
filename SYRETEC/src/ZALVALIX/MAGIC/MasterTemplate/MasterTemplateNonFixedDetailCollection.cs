/*
 * Holds the non-fixed detail items of a master template, exposes a single BindingListView over
 * them, and round-trips them through XML as one collection element wrapping one element per item.
 * Each item's own IXmlSerializable methods read and write its content.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.MasterTemplate
{
	public class MasterTemplateNonFixedDetailCollection : BusinessBaseCollection<MasterTemplateNonFixedDetail>, IXmlSerializable
	{
		private BindingListView<MasterTemplateNonFixedDetail> _bndListView;

		public MasterTemplateNonFixedDetailCollection() : base()
		{
			// The view is built over this same instance, and DefaultView returns that one view on
			// every call.
			this._bndListView = new BindingListView<MasterTemplateNonFixedDetail>(this);
		}

		public BindingListView<MasterTemplateNonFixedDetail> DefaultView
		{
			get
			{
				return this._bndListView;
			}
		}

		System.Xml.Schema.XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema()
		{
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			// Whitespace nodes are skipped before each element is read, so indented XML parses the
			// same as compact XML.
			for (; reader.NodeType == System.Xml.XmlNodeType.Whitespace; reader.Skip()) ;
			reader.ReadStartElement("MasterTemplateNonFixedDetailCollection");
			for (; reader.NodeType == System.Xml.XmlNodeType.Whitespace; reader.Skip()) ;
			// Reading stops at the first node whose local name is not the item element, normally
			// the collection's end tag.
			while (reader.LocalName == "MasterTemplateNonFixedDetail")
			{
				MasterTemplateNonFixedDetail child = new MasterTemplateNonFixedDetail();
				((IXmlSerializable)child).ReadXml(reader);
				this.Add(child);
				for (; reader.NodeType == System.Xml.XmlNodeType.Whitespace; reader.Skip()) ;
			}
			if (this.Count > 0) reader.ReadEndElement();
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteStartElement("MasterTemplateNonFixedDetailCollection");
			foreach (MasterTemplateNonFixedDetail child in this)
			{
				writer.WriteStartElement("MasterTemplateNonFixedDetail");
				((IXmlSerializable)child).WriteXml(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
	}
}
