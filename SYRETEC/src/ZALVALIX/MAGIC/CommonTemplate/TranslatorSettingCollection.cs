/*
 * Holds TranslatorSetting items, keeps one BindingListView over itself, and reads and writes them
 * as XML as a TranslatorSettingCollection element with one TranslatorSetting element per item.
 * When a setting is removed, the collection looks for the static template container whose
 * TranslatorSettings is this exact instance. It then re-runs the BankFieldExt validation on that
 * container's map bank fields that named the removed setting's bank field.
 */
namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    using ZALVALIX.MAGIC.Common;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    public class TranslatorSettingCollection : BusinessBaseCollection<ZALVALIX.MAGIC.CommonTemplate.TranslatorSetting>, IXmlSerializable
    {
        private BindingListView<ZALVALIX.MAGIC.CommonTemplate.TranslatorSetting> _bndListView;

        public TranslatorSettingCollection()
        {
            this._bndListView = new BindingListView<ZALVALIX.MAGIC.CommonTemplate.TranslatorSetting>(this);
        }

        public BindingListView<ZALVALIX.MAGIC.CommonTemplate.TranslatorSetting> DefaultView
        {
            get
            {
                return this._bndListView;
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
            reader.ReadStartElement("TranslatorSettingCollection");
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }
            // The item's ReadXml is handed the reader while it sits on the TranslatorSetting tag
            // and must move past that element for the loop to advance.
            while (reader.LocalName == "TranslatorSetting")
            {
                ZALVALIX.MAGIC.CommonTemplate.TranslatorSetting item = new ZALVALIX.MAGIC.CommonTemplate.TranslatorSetting();
                ((IXmlSerializable)item).ReadXml(reader);
                this.Add(item);
                while (reader.NodeType == XmlNodeType.Whitespace)
                {
                    reader.Skip();
                }
            }
            // The end tag is consumed only when Count is above zero after the loop, and Count
            // includes items present before this call.
            if (base.Count > 0)
            {
                reader.ReadEndElement();
            }
        }

        protected override void RemoveItem(int index)
        {
            // Taken before base.RemoveItem, because after removal the index no longer points at
            // this setting.
            ZALVALIX.MAGIC.CommonTemplate.TranslatorSetting setting = this[index];
            base.RemoveItem(index);
            ZALVALIX.MAGIC.CommonTemplate.ICommonTemplate dataContainer;
            // The object casts make these reference comparisons, so only the container holding
            // this very collection instance matches; the text, Excel and Swift holders are checked
            // in that order and the first match wins.
            if ((CommonTemplateTextDetail.DataContainer != null) && ((object)CommonTemplateTextDetail.DataContainer.TranslatorSettings == (object)this))
            {
                dataContainer = CommonTemplateTextDetail.DataContainer;
            }
            else if ((CommonTemplateExcelDetail.DataContainer != null) && ((object)CommonTemplateExcelDetail.DataContainer.TranslatorSettings == (object)this))
            {
                dataContainer = CommonTemplateExcelDetail.DataContainer;
            }
            else if ((SwiftTemplate.DataContainer != null) && ((object)SwiftTemplate.DataContainer.TranslatorSettings == (object)this))
            {
                dataContainer = SwiftTemplate.DataContainer;
            }
            else
            {
                // No owning container found, so the item stays removed and no field is
                // revalidated.
                return;
            }
            foreach (ZALVALIX.MAGIC.CommonTemplate.MapBankField field in dataContainer.MapBankFields)
            {
                // Ordinal, case-sensitive string match: removing a setting whose BankFieldName is
                // X re-checks each field whose BankField is X and leaves fields with other names
                // untouched.
                if (field.BankField == setting.BankFieldName)
                {
                    field.Validate("BankFieldExt");
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("TranslatorSettingCollection");
            foreach (ZALVALIX.MAGIC.CommonTemplate.TranslatorSetting item in this)
            {
                // The wrapper element is written here, and the item writes its content inside it.
                writer.WriteStartElement("TranslatorSetting");
                ((IXmlSerializable)item).WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
