using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using SYRETEC.ZALVALIX.MAGIC.Common.Validation;

namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    /// <summary>
    /// Base of the editable business objects: edit levels, dirty tracking, rule validation through
    /// a ValidationEngine, change notification, XML persistence helpers and the link to the
    /// collection that holds the object.
    /// </summary>
    [Serializable]
    public abstract class BusinessBase : BaseClass, IEditableObject, INotifyPropertyChanged, IDataErrorInfo, IXmlSerializable
    {
        [NonSerialized]
        private ValidationEngine _validationEngine;

        protected bool _isDirty;

        protected bool _isChild;

        private int _editLevel;

        private bool _bindingEdit;

        private int _sequence;

        [NonSerialized]
        private object _myCollection;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected BusinessBase()
        {
            _validationEngine = new ValidationEngine(this);
        }

        #region Properties

        protected ValidationEngine ValidationEngine
        {
            get { return _validationEngine; }
        }

        public virtual bool IsDirty
        {
            get { return _isDirty; }
        }

        public virtual bool IsValid
        {
            get { return _validationEngine.IsValid(); }
        }

        public virtual bool IsSavable
        {
            get { return IsValid; }
        }

        public bool IsChild
        {
            get { return _isChild; }
        }

        /// <summary>
        /// The collection that holds this object; set by BusinessBaseCollection.
        /// </summary>
        public object MyCollection
        {
            get { return _myCollection; }
            internal set { _myCollection = value; }
        }

        /// <summary>
        /// One-based position in its list.
        /// </summary>
        public int Sequence
        {
            get { return _sequence; }
        }

        protected int EditLevel
        {
            get { return _editLevel; }
        }

        #endregion

        #region Edit

        public void setSequence(int sequence)
        {
            _sequence = sequence;
        }

        public virtual void BeginEdit()
        {
            _editLevel++;
        }

        public virtual void CancelEdit()
        {
            if (_editLevel > 0)
                _editLevel--;
        }

        public virtual void ApplyEdit()
        {
            if (_editLevel > 0)
                _editLevel--;
            _isDirty = false;
        }

        /// <summary>
        /// A binding's CancelEdit restores the snapshot of its BeginEdit; without one (a grid may
        /// cancel a row it never began to edit) there is nothing to restore, and the values stay.
        /// </summary>
        void IEditableObject.BeginEdit()
        {
            _bindingEdit = true;
            BeginEdit();
        }

        void IEditableObject.CancelEdit()
        {
            if (_bindingEdit)
                CancelEdit();
            _bindingEdit = false;
        }

        void IEditableObject.EndEdit()
        {
            _bindingEdit = false;
            ApplyEdit();
        }

        /// <summary>
        /// Copies the state of obj into this object; subclasses copy their own fields after this.
        /// </summary>
        protected virtual void Clone(BusinessBase obj)
        {
            _isDirty = obj._isDirty;
            _isChild = obj._isChild;
            _sequence = obj._sequence;
        }

        /// <summary>
        /// Registers the object's rules; called from the subclasses' constructors.
        /// </summary>
        protected virtual void Initialize()
        {
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            _isDirty = true;
            _validationEngine.Validate(propertyName);
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Validation

        public virtual void Validate()
        {
            _validationEngine.Validate();
        }

        public void Validate(string propertyName)
        {
            _validationEngine.Validate(propertyName);
        }

        string IDataErrorInfo.Error
        {
            get { return _validationEngine.RetrieveError(); }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return _validationEngine.RetrieveError(columnName); }
        }

        #endregion

        #region Xml

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Enters the object's element; the subclass reads its fields and then its end element.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            reader.ReadStartElement();
        }

        public virtual void WriteXml(XmlWriter writer)
        {
        }

        /// <summary>
        /// Reads the next element, which must be called name; null where it was written as null.
        /// </summary>
        protected string ReadXMLElement(XmlReader reader, string name)
        {
            reader.MoveToContent();
            if (reader.GetAttribute("null") == "true")
            {
                reader.ReadStartElement(name);
                return null;
            }
            return reader.ReadElementString(name);
        }

        protected void WriteXmlElement(XmlWriter writer, string name, string value)
        {
            writer.WriteStartElement(name);
            if (value == null)
                writer.WriteAttributeString("null", "true");
            else
                writer.WriteString(value);
            writer.WriteEndElement();
        }

        protected void WriteXmlElement(XmlWriter writer, string name, bool value)
        {
            WriteXmlElement(writer, name, value.ToString());
        }

        protected void WriteXmlElement(XmlWriter writer, string name, int? value)
        {
            WriteXmlElement(writer, name, value.HasValue ? value.Value.ToString() : null);
        }

        #endregion
    }
}
