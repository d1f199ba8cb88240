/*
 * Holds one source field of a mapping: a sequence number, a trimmed field name and an untrimmed
 * field value. Each of the three values lives in a current, old and original backing field.
 * BeginEdit, CancelEdit and ApplyEdit move values between those copies. ReadXml, WriteXml, Clone
 * and CopyTo carry all nine copies together. LoadFromFile deserializes a separate instance, copies
 * it into this one through Clone and then validates, and both file methods refuse to run on a
 * child object.
 */
using SYRETEC.ZALVALIX.MAGIC.Common;
using System;
using System.Windows.Forms;
using System.Xml;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
	[Serializable()]
	public class MapSourceField : BusinessBase
	{
		#region Fields and Properties

		#region SequenceNumber
		/// <summary>
		/// Each value below has three copies: _cur is the live value behind the property, _old is
		/// the snapshot BeginEdit takes and CancelEdit restores, and _ori is the value ApplyEdit
		/// last committed.
		/// </summary>
		private int? _curSequenceNumber;
		private int? _oldSequenceNumber;
		private int? _oriSequenceNumber;

		public int? SequenceNumber
		{
			get { return _curSequenceNumber; }
			// A change is raised only when the value really differs, e.g. null to 3 or 3 to null
			// raises it, 3 to 3 or null to null does nothing.
			set 
			{
				if (_curSequenceNumber.HasValue && value.HasValue)
				{
					if (_curSequenceNumber.Value != value.Value)
					{
						_curSequenceNumber = value;
						OnPropertyChanged("SequenceNumber");
					}
				}
				else if (!_curSequenceNumber.HasValue && !value.HasValue)
					return;
				else
				{
					_curSequenceNumber = value;
					OnPropertyChanged("SequenceNumber");
				}
			}
		}
		#endregion SequenceNumber

		#region SourceFieldName
		private string _curSourceFieldName;
		private string _oldSourceFieldName;
		private string _oriSourceFieldName;

		public string SourceFieldName
		{
			get { return _curSourceFieldName; }
			set
			{
				// Trimming comes before the comparison, so setting " Code " when the field already
				// holds "Code" raises no change.
				if (value != null) value = value.Trim();
				if (_curSourceFieldName != value)
				{
					_curSourceFieldName = value;
					OnPropertyChanged("SourceFieldName");
				}
			}
		}
		#endregion SourceFieldName

		#region SourceFieldValue
		private string _curSourceFieldValue;
		private string _oldSourceFieldValue;
		private string _oriSourceFieldValue;

		public string SourceFieldValue
		{
			get { return _curSourceFieldValue; }
			set
			{
				// The value is stored exactly as given, with no trimming, unlike SourceFieldName.
				if (_curSourceFieldValue != value)
				{
					_curSourceFieldValue = value;
					OnPropertyChanged("SourceFieldValue");
				}
			}
		}
		#endregion SourceFieldValue

		#region CreatedBy
		/// <summary>
		/// The audit fields have getters only; in this class only CopyTo assigns them, by copying
		/// from another instance.
		/// </summary>
		private string _curCreatedBy;

		public string CreatedBy
		{ get { return _curCreatedBy; } }
		#endregion CreatedBy

		#region CreatedDate
		private DateTime _curCreatedDate;
		public DateTime CreatedDate
		{ get { return _curCreatedDate; } }
		#endregion CreatedDate

		#region ModifiedBy
		private string _curModifiedBy;

		public string ModifiedBy
		{ get { return _curModifiedBy; } }
		#endregion ModifiedBy

		#region ModifiedDate
		private DateTime _curModifiedDate;
		public DateTime ModifiedDate
		{ get { return _curModifiedDate; } }
		#endregion ModifiedDate

		#region OriginalModifiedBy
		private string _oriModifiedBy;

		public string OriginalModifiedBy
		{ get { return _oriModifiedBy; } }
		#endregion OriginalModifiedBy

		#region OriginalModifiedDate
		private DateTime _oriModifiedDate;
		public DateTime OriginalModifiedDate
		{ get { return _oriModifiedDate; } }
		#endregion OriginalModifiedDate

		#endregion Fields and Properties

		#region Constructor

		public MapSourceField()
		{
			// Initialize is the overridable setup hook; RowFilter in this document overrides it to
			// register its validation rules.
			Initialize();
		}

		#endregion Constructor

		#region Public Methods Overriding

		#region ApplyEdit

		/// <summary>
		/// Commits the live values as the new originals; the _old snapshot is left as it was.
		/// </summary>
		public override void ApplyEdit()
		{
			_oriSequenceNumber = _curSequenceNumber;
			_oriSourceFieldName = _curSourceFieldName;
			_oriSourceFieldValue = _curSourceFieldValue;
		}

		#endregion ApplyEdit

		#region BeginEdit

		/// <summary>
		/// Snapshots the live values so a later CancelEdit can return to them.
		/// </summary>
		public override void BeginEdit()
		{
			_oldSequenceNumber = _curSequenceNumber;
			_oldSourceFieldName = _curSourceFieldName;
			_oldSourceFieldValue = _curSourceFieldValue;
		}

		#endregion BeginEdit

		#region CancelEdit

		/// <summary>
		/// Writes the backing fields directly, so OnPropertyChanged is not raised for the restored
		/// values.
		/// </summary>
		public override void CancelEdit()
		{
			_curSequenceNumber = _oldSequenceNumber;
			_curSourceFieldName = _oldSourceFieldName;
			_curSourceFieldValue = _oldSourceFieldValue;
		}

		#endregion CancelEdit

		#region ReadXml

		public override void ReadXml(XmlReader reader)
		{
			try
			{
				base.ReadXml(reader);

                // An empty or missing sequence number reads back as 0, not null, so a null
                // SequenceNumber written out comes back as 0; a non-numeric text makes int.Parse
                // throw, which the catch below reports.
                string nSeqNum = ReadXMLElement(reader, "_curSequenceNumber"); _curSequenceNumber = string.IsNullOrEmpty(nSeqNum) ? 0 : int.Parse(nSeqNum);
                string oSeqNum = ReadXMLElement(reader, "_oldSequenceNumber"); _oldSequenceNumber = string.IsNullOrEmpty(oSeqNum) ? 0 : int.Parse(oSeqNum);
                string oriSeqNum = ReadXMLElement(reader, "_oriSequenceNumber"); _oriSequenceNumber = string.IsNullOrEmpty(oriSeqNum) ? 0 : int.Parse(oriSeqNum);
                _curSourceFieldName = ReadXMLElement(reader, "_curSourceFieldName");
				_oldSourceFieldName = ReadXMLElement(reader, "_oldSourceFieldName");
				_oriSourceFieldName = ReadXMLElement(reader, "_oriSourceFieldName");
				_curSourceFieldValue = ReadXMLElement(reader, "_curSourceFieldValue");
				_oldSourceFieldValue = ReadXMLElement(reader, "_oldSourceFieldValue");
				_oriSourceFieldValue = ReadXMLElement(reader, "_oriSourceFieldValue");

				// Consumes the closing tag of this object's element once all nine child elements
				// are read.
				reader.ReadEndElement();
			}
			catch (Exception ex)
			{
				// Errors are shown to the user and then rethrown, so the caller does not continue
				// with a partly read object.
				MessageBox.Show(ex.Message);
				throw;
			}
		}

		#endregion ReadXml

		#region WriteXml

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			// The element names here are the same ones ReadXml asks for; when adding a field, add
			// it to both methods under the same name.
			WriteXmlElement(writer, "_curSequenceNumber", _curSequenceNumber);
			WriteXmlElement(writer, "_oldSequenceNumber", _oldSequenceNumber);
			WriteXmlElement(writer, "_oriSequenceNumber", _oriSequenceNumber);
			WriteXmlElement(writer, "_curSourceFieldName", _curSourceFieldName);
			WriteXmlElement(writer, "_oldSourceFieldName", _oldSourceFieldName);
			WriteXmlElement(writer, "_oriSourceFieldName", _oriSourceFieldName);
			WriteXmlElement(writer, "_curSourceFieldValue", _curSourceFieldValue);
			WriteXmlElement(writer, "_oldSourceFieldValue", _oldSourceFieldValue);
			WriteXmlElement(writer, "_oriSourceFieldValue", _oriSourceFieldValue);
		}

		#endregion WriteXml

		#endregion Public Methods Overriding

		#region Public Methods


		#region SaveToFile

		public void SaveToFile(string filename)
		{
			// Saving and loading work only on a top-level object, never on one marked as a child.
			if (IsChild)
				throw new Exception("Unable to save child object");
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(MapSourceField));
			// FileMode.Create replaces any existing file of that name.
			using (System.IO.FileStream writer = System.IO.File.Open(filename, System.IO.FileMode.Create))
			{
				serializer.Serialize(writer, this);
			}
		}

		#endregion SaveToFile

		#region LoadFromFile

		public void LoadFromFile(string filename)
		{
			if (IsChild)
				throw new Exception("Unable to load child object");
			MapSourceField newObject = null;
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(MapSourceField));
			using (System.IO.FileStream reader = System.IO.File.Open(filename, System.IO.FileMode.Open))
			{
				// The file is read into a separate instance first, so this object is left
				// untouched if deserialization throws.
				newObject = (MapSourceField)serializer.Deserialize(reader);
			}

			// Clone copies the loaded state into this instance, and Validate then runs against the
			// loaded values.
			Clone(newObject);
			Validate();
		}

		#endregion LoadFromFile

		#endregion Public Methods

		#region Child
		
		#region Clone

		protected override void Clone(BusinessBase obj)
		{
			// The base part is copied first, then all three copies of each of this class's values.
			base.Clone(obj);
			MapSourceField _obj = (MapSourceField)obj;
			this._curSequenceNumber = _obj._curSequenceNumber;
			this._oldSequenceNumber = _obj._oldSequenceNumber;
			this._oriSequenceNumber = _obj._oriSequenceNumber;
			this._curSourceFieldName = _obj._curSourceFieldName;
			this._oldSourceFieldName = _obj._oldSourceFieldName;
			this._oriSourceFieldName = _obj._oriSourceFieldName;
			this._curSourceFieldValue = _obj._curSourceFieldValue;
			this._oldSourceFieldValue = _obj._oldSourceFieldValue;
			this._oriSourceFieldValue = _obj._oriSourceFieldValue;
		}

		#endregion Clone

		#region CopyTo
		/// <summary>
		/// Unlike Clone, this also copies the audit fields and does not call the base class; the
		/// target must be an existing instance, and its fields are overwritten without change
		/// notifications.
		/// </summary>
		public void CopyTo(ref MapSourceField dupSourceField)
		{
			dupSourceField._curSequenceNumber = _curSequenceNumber;
			dupSourceField._oldSequenceNumber = _oldSequenceNumber;
			dupSourceField._oriSequenceNumber = _oriSequenceNumber;
			dupSourceField._curSourceFieldName = _curSourceFieldName;
			dupSourceField._oldSourceFieldName = _oldSourceFieldName;
			dupSourceField._oriSourceFieldName = _oriSourceFieldName;
			dupSourceField._curSourceFieldValue = _curSourceFieldValue;
			dupSourceField._oldSourceFieldValue = _oldSourceFieldValue;
			dupSourceField._oriSourceFieldValue = _oriSourceFieldValue;

			dupSourceField._curCreatedBy = _curCreatedBy;
			dupSourceField._curCreatedDate = _curCreatedDate;
			dupSourceField._curModifiedBy = _curModifiedBy;
			dupSourceField._curModifiedDate = _curModifiedDate;
			dupSourceField._oriModifiedBy = _oriModifiedBy;
			dupSourceField._oriModifiedDate = _oriModifiedDate;
		}
		#endregion CopyTo

		#endregion Child
	}
}
