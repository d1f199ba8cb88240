/*
 * Holds EditableSetting items, gives a bindable DefaultView over them, looks up a setting by its
 * BankFieldName, and serialises the whole list to XML. ReadXml and WriteXml follow a
 * wrapper-plus-child-elements layout. Each child reads or writes its own content, so both sides
 * must agree on the element names EditableSettingCollection and EditableSetting.
 */
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;

using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    public class EditableSettingCollection : BusinessBaseCollection<EditableSetting>, IXmlSerializable
    {
        private BindingListView<EditableSetting> _bndListView;

        public EditableSettingCollection()
            : base()
        {
            _bndListView = new BindingListView<EditableSetting>(this);
        }
        public BindingListView<EditableSetting> DefaultView
        {
            get { return _bndListView; }
        }

        /// <summary>
        /// Returns true as soon as any setting's BankFieldName equals the argument. The scan is
        /// linear, and an empty collection gives false.
        /// </summary>
        public bool IsFound(string editableFieldName)
        {
            foreach (EditableSetting editSetting in Items)
            {
                // String == is ordinal and case-sensitive, so "Amount" does not match "amount". A
                // null argument matches only a setting whose BankFieldName is null.
                if (editSetting.BankFieldName == editableFieldName)
                    return true;
            }
            return false;
        }

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            //Set Start of the class
            while (reader.NodeType == System.Xml.XmlNodeType.Whitespace)
                reader.Skip();

            // The reader must be positioned on this element, after any leading whitespace, or an
            // XmlException is thrown.
            reader.ReadStartElement("EditableSettingCollection");
            while (reader.NodeType == System.Xml.XmlNodeType.Whitespace)
                reader.Skip();

            //Set Child Nodes
            while (reader.LocalName == "EditableSetting")
            {

                //first object starts , possibly.
                EditableSetting aEditableSetting = new EditableSetting();
                aEditableSetting.ReadXml(reader);
                base.Add(aEditableSetting);

                // Skipping whitespace lets the loop condition see the next EditableSetting or the
                // closing tag. For an empty, self-closing wrapper, the Count check below leaves
                // the end tag unread because there is none.
                while (reader.NodeType == System.Xml.XmlNodeType.Whitespace)
                    reader.Skip();
            }

            //Set End of the class
            if (base.Count > 0)
                reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            //Set FieldCollection Start Node
            writer.WriteStartElement("EditableSettingCollection");

            //Write out each Field object
            foreach (EditableSetting cmn in this)
            {
                //Set EditableSetting Start Node
                writer.WriteStartElement("EditableSetting");

                // Only the setting's content comes from the setting; the EditableSetting tags
                // around it come from this loop.
                cmn.WriteXml(writer);

                //Close EditableSetting Node
                writer.WriteEndElement();
            }

            //Close FieldCollection Node
            writer.WriteEndElement();
        }

        #endregion
    }
}
