/*
 * Holds one field definition of a template row and keeps it valid as it is edited: position, name,
 * type, length, date and decimal formats, sample and default values, header and trailer flags, and
 * a detail value. Each setting is stored three times: the current value that the properties read
 * and write, a copy taken by BeginEdit that CancelEdit restores, and a copy taken by ApplyEdit.
 * Property setters raise change notices, and OnPropertyChanged re-raises them for settings whose
 * checks read the changed one. Initialize registers the required-value, pattern and cross-field
 * rule methods with ValidationEngine. WriteXml and ReadXml persist all three copies in one fixed
 * element order, and SaveToFile and LoadFromFile use that for rows that are not children.
 */
using System;
using SYRETEC.ZALVALIX.MAGIC.Common;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using Microsoft.VisualBasic;
using SYRETEC.ZALVALIX.MAGIC.Common.Validation;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.MasterTemplate
{
	/// <summary>
	/// Change notice, edit levels, the XML element helpers and the validation engine come from
	/// BusinessBase; this class supplies the field values and the rules that check them.
	/// </summary>
	public class MasterTemplateFixedDetail : BusinessBase
	{
		/// <summary>
		/// Looks up rule messages by rule name, for example "E01010050", in the Properties
		/// resources of the assembly that holds ZALVALIXExceptionManager; each message is formatted
		/// with the property's friendly name as {0}.
		/// </summary>
		static System.Resources.ResourceManager MsgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);
		/// <summary>
		/// Each setting below is kept as a trio: _cur is the live value behind the property, _old
		/// is the snapshot BeginEdit takes and CancelEdit restores, and _ori is the snapshot
		/// ApplyEdit takes.
		/// </summary>
		private int _curPosition;
		private int _oldPosition;
		private int _oriPosition;
		private string _curFieldName;
		private string _oldFieldName;
		private string _oriFieldName;
		private string _curDataType;
		private string _oldDataType;
		private string _oriDataType;
		private string _curDateFormat;
		private string _oldDateFormat;
		private string _oriDateFormat;
		private int? _curDataLength;
		private int? _oldDataLength;
		private int? _oriDataLength;
		private bool _curMandatory;
		private bool _oldMandatory;
		private bool _oriMandatory;
		private bool _curCarriageReturn;
		private bool _oldCarriageReturn;
		private bool _oriCarriageReturn;
		private string _curDefaultValue;
		private string _oldDefaultValue;
		private string _oriDefaultValue;
		private string _curIncludeDecimal;
		private string _oldIncludeDecimal;
		private string _oriIncludeDecimal;
		private string _curDecimalSeparator;
		private string _oldDecimalSeparator;
		private string _oriDecimalSeparator;
		private string _curDataSample;
		private string _oldDataSample;
		private string _oriDataSample;
		private string _curMapSeparator;
		private string _oldMapSeparator;
		private string _oriMapSeparator;
		private bool _curHeader;
		private bool _oldHeader;
		private bool _oriHeader;
		private string _curDetail;
		private string _oldDetail;
		private string _oriDetail;
		private bool _curTrailer;
		private bool _oldTrailer;
		private bool _oriTrailer;
		/// <summary>
		/// Audit values exposed only through the read-only properties further down; unlike the
		/// settings they have no _old copy and are not part of the edit snapshots, the XML written
		/// here or Clone.
		/// </summary>
		private string _curCreatedBy;
		private DateTime _curCreatedDate;
		private string _curModifiedBy;
		private DateTime _curModifiedDate;
		private string _oriModifiedBy;
		private DateTime _oriModifiedDate;
		/// <summary>
		/// Rules are registered and a first validation is run as soon as the row is created, so a
		/// new row is checked while its fields still hold their defaults.
		/// </summary>
		public MasterTemplateFixedDetail()
		{
			Initialize();
		}


		#region Properties
		
		/// <summary>
		/// Raises a change notice only when the value actually differs, so assigning the same
		/// number is silent.
		/// </summary>
		public int Position
		{
			get
			{
				return _curPosition;
			}
			set
			{
				if (_curPosition != value)
				{
					_curPosition = value;
					OnPropertyChanged("Position");
				}
			}
		}
		/// <summary>
		/// A null assignment is ignored and the old name stays; any other value is trimmed before
		/// the comparison, so setting "  Amount " when the name is already "Amount" raises no
		/// notice.
		/// </summary>
		public string FieldName
		{
			get
			{
				return _curFieldName;
			}
			set
			{
				if (value != null)
				{
					value = value.Trim();
					if (_curFieldName != value)
					{
						_curFieldName = value;
						OnPropertyChanged("FieldName");
					}
				}
			}
		}
		/// <summary>
		/// Same trim-and-ignore-null rule as FieldName; a change here also re-raises notices for
		/// the date, sample, default and decimal settings through OnPropertyChanged.
		/// </summary>
		public string DataType
		{
			get
			{
				return _curDataType;
			}
			set
			{
				if (value != null)
				{
					value = value.Trim();
					if (_curDataType != value)
					{
						_curDataType = value;
						OnPropertyChanged("DataType");
					}
				}
			}
		}
		/// <summary>
		/// Trimmed like FieldName; null leaves the old format in place, so the format is cleared
		/// only by assigning an empty or blank string, which trims to "".
		/// </summary>
		public string DateFormat
		{
			get
			{
				return _curDateFormat;
			}
			set
			{
				if (value != null)
				{
					value = value.Trim();
					if (_curDateFormat != value)
					{
						_curDateFormat = value;
						OnPropertyChanged("DateFormat");
					}
				}
			}
		}
		/// <summary>
		/// Compares the nullable values case by case: both set and different, or one set and the
		/// other null, stores and notifies; both null does nothing. For example 8 to null notifies,
		/// null to null does not.
		/// </summary>
		public int? DataLength
		{
			get
			{
				return _curDataLength;
			}
			set
			{
				if (_curDataLength.HasValue && value.HasValue)
				{
					if (_curDataLength.Value != value.Value)
					{
						_curDataLength = value;
						OnPropertyChanged("DataLength");
					}
				}
				else if (!_curDataLength.HasValue && !value.HasValue)
				{
				}
				else
				{
					_curDataLength = value;
					OnPropertyChanged("DataLength");
				}
			}
		}
		public bool Mandatory
		{
			get
			{
				return _curMandatory;
			}
			set
			{
				if (_curMandatory != value)
				{
					_curMandatory = value;
					OnPropertyChanged("Mandatory");
				}
			}
		}
		public bool CarriageReturn
		{
			get
			{
				return _curCarriageReturn;
			}
			set
			{
				if (_curCarriageReturn != value)
				{
					_curCarriageReturn = value;
					OnPropertyChanged("CarriageReturn");
				}
			}
		}
		/// <summary>
		/// Unlike the trimmed settings, this one stores the value exactly as given, including null
		/// and surrounding spaces, which the length rules then count.
		/// </summary>
		public string DefaultValue
		{
			get
			{
				return _curDefaultValue;
			}
			set
			{
				if (_curDefaultValue != value)
				{
					_curDefaultValue = value;
					OnPropertyChanged("DefaultValue");
				}
			}
		}
		/// <summary>
		/// Trimmed; E01010170 compares it to "Yes" exactly, so the case of the stored text matters.
		/// </summary>
		public string IncludeDecimal
		{
			get
			{
				return _curIncludeDecimal;
			}
			set
			{
				if (value != null)
				{
					value = value.Trim();
					if (_curIncludeDecimal != value)
					{
						_curIncludeDecimal = value;
						OnPropertyChanged("IncludeDecimal");
					}
				}
			}
		}
		public string DecimalSeparator
		{
			get
			{
				return _curDecimalSeparator;
			}
			set
			{
				if (value != null)
				{
					value = value.Trim();
					if (_curDecimalSeparator != value)
					{
						_curDecimalSeparator = value;
						OnPropertyChanged("DecimalSeparator");
					}
				}
			}
		}
		/// <summary>
		/// Trimmed only as a whole; spaces after the commas inside the list remain and count toward
		/// the entry lengths checked by E01010090 and E01010100.
		/// </summary>
		public string DataSample
		{
			get
			{
				return _curDataSample;
			}
			set
			{
				if (value != null)
				{
					value = value.Trim();
					if (_curDataSample != value)
					{
						_curDataSample = value;
						OnPropertyChanged("DataSample");
					}
				}
			}
		}
		/// <summary>
		/// Stored untrimmed and accepts null, like DefaultValue.
		/// </summary>
		public string MapSeparator
		{
			get
			{
				return _curMapSeparator;
			}
			set
			{
				if (_curMapSeparator != value)
				{
					_curMapSeparator = value;
					OnPropertyChanged("MapSeparator");
				}
			}
		}
		public bool Header
		{
			get
			{
				return _curHeader;
			}
			set
			{
				if (_curHeader != value)
				{
					_curHeader = value;
					OnPropertyChanged("Header");
				}
			}
		}
		/// <summary>
		/// Trimmed, so blank input is stored as an empty string; null is ignored.
		/// </summary>
		public string Detail
		{
			get
			{
				return _curDetail;
			}
			set
			{
				if (value != null)
				{
					value = value.Trim();
					if (_curDetail != value)
					{
						_curDetail = value;
						OnPropertyChanged("Detail");
					}
				}
			}
		}
		public bool Trailer
		{
			get
			{
				return _curTrailer;
			}
			set
			{
				if (_curTrailer != value)
				{
					_curTrailer = value;
					OnPropertyChanged("Trailer");
				}
			}
		}
		public string CreatedBy
		{
			get { return _curCreatedBy; }
		}
		public DateTime CreatedDate
		{
			get { return _curCreatedDate; }
		}
		public string ModifiedBy
		{
			get { return _curModifiedBy; }
		}
		public DateTime ModifiedDate
		{
			get { return _curModifiedDate; }
		}
		public string OriginalModifiedBy
		{
			get { return _oriModifiedBy; }
		}
		public DateTime OriginalModifiedDate
		{
			get { return _oriModifiedDate; }
		}
		#endregion
		#region EditLevel

		/// <summary>
		/// Commits by copying every current setting into its _ori copy. The _old snapshot is left
		/// as it was, so a CancelEdit without a new BeginEdit still returns to the values from the
		/// last BeginEdit, not to those just applied.
		/// </summary>
		public override void ApplyEdit()
		{
			_oriPosition = _curPosition;
			_oriFieldName = _curFieldName;
			_oriDataType = _curDataType;
			_oriDateFormat = _curDateFormat;
			_oriDataLength = _curDataLength;
			_oriMandatory = _curMandatory;
			_oriCarriageReturn = _curCarriageReturn;
			_oriDefaultValue = _curDefaultValue;
			_oriIncludeDecimal = _curIncludeDecimal;
			_oriDecimalSeparator = _curDecimalSeparator;
			_oriDataSample = _curDataSample;
			_oriMapSeparator = _curMapSeparator;
			_oriHeader = _curHeader;
			_oriDetail = _curDetail;
			_oriTrailer = _curTrailer;
		}

		/// <summary>
		/// Snapshots the current settings into the _old copies; calling it again overwrites the
		/// earlier snapshot, so there is a single level of undo.
		/// </summary>
		public override void BeginEdit()
		{
			_oldPosition = _curPosition;
			_oldFieldName = _curFieldName;
			_oldDataType = _curDataType;
			_oldDateFormat = _curDateFormat;
			_oldDataLength = _curDataLength;
			_oldMandatory = _curMandatory;
			_oldCarriageReturn = _curCarriageReturn;
			_oldDefaultValue = _curDefaultValue;
			_oldIncludeDecimal = _curIncludeDecimal;
			_oldDecimalSeparator = _curDecimalSeparator;
			_oldDataSample = _curDataSample;
			_oldMapSeparator = _curMapSeparator;
			_oldHeader = _curHeader;
			_oldDetail = _curDetail;
			_oldTrailer = _curTrailer;
		}

		/// <summary>
		/// Restores the settings from the _old copies by writing the fields directly, so no change
		/// notices are raised for the restored values. Before any BeginEdit the _old copies hold 0,
		/// null and false, so cancelling then resets the row.
		/// </summary>
		public override void CancelEdit()
		{
			_curPosition = _oldPosition;
			_curFieldName = _oldFieldName;
			_curDataType = _oldDataType;
			_curDateFormat = _oldDateFormat;
			_curDataLength = _oldDataLength;
			_curMandatory = _oldMandatory;
			_curCarriageReturn = _oldCarriageReturn;
			_curDefaultValue = _oldDefaultValue;
			_curIncludeDecimal = _oldIncludeDecimal;
			_curDecimalSeparator = _oldDecimalSeparator;
			_curDataSample = _oldDataSample;
			_curMapSeparator = _oldMapSeparator;
			_curHeader = _oldHeader;
			_curDetail = _oldDetail;
			_curTrailer = _oldTrailer;
		}

		#endregion



		#region "Persistence"



		/// <summary>
		/// Elements are read under fixed names that must match those written by WriteXml. Any error
		/// is shown in a message box and rethrown, so the caller does not continue with a partly
		/// read field.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			try
			{
				// Base state is read first because WriteXml writes it first; every element after
				// it must come in the same order WriteXml emits.
				base.ReadXml(reader);
				// int.Parse and bool.Parse throw on a null or malformed value, which the catch
				// below reports and rethrows.
				_curPosition = int.Parse(ReadXMLElement(reader, "_curPosition"));
				_oldPosition = int.Parse(ReadXMLElement(reader, "_oldPosition"));
				_oriPosition = int.Parse(ReadXMLElement(reader, "_oriPosition"));
				_curFieldName = ReadXMLElement(reader, "_curFieldName");
				_oldFieldName = ReadXMLElement(reader, "_oldFieldName");
				_oriFieldName = ReadXMLElement(reader, "_oriFieldName");
				_curDataType = ReadXMLElement(reader, "_curDataType");
				_oldDataType = ReadXMLElement(reader, "_oldDataType");
				_oriDataType = ReadXMLElement(reader, "_oriDataType");
				_curDateFormat = ReadXMLElement(reader, "_curDateFormat");
				_oldDateFormat = ReadXMLElement(reader, "_oldDateFormat");
				_oriDateFormat = ReadXMLElement(reader, "_oriDateFormat");
				// A length not yet typed when the row's edit began or was applied is written as
				// null and stays null.
				string curDataLength = ReadXMLElement(reader, "_curDataLength");
				string oldDataLength = ReadXMLElement(reader, "_oldDataLength");
				string oriDataLength = ReadXMLElement(reader, "_oriDataLength");
				_curDataLength = curDataLength == null ? (int?)null : int.Parse(curDataLength);
				_oldDataLength = oldDataLength == null ? (int?)null : int.Parse(oldDataLength);
				_oriDataLength = oriDataLength == null ? (int?)null : int.Parse(oriDataLength);
				_curMandatory = bool.Parse(ReadXMLElement(reader, "_curMandatory"));
				_oldMandatory = bool.Parse(ReadXMLElement(reader, "_oldMandatory"));
				_oriMandatory = bool.Parse(ReadXMLElement(reader, "_oriMandatory"));


				// The carriage return flags are the only booleans where a null read becomes false
				// instead of an exception; Mandatory, Header and Trailer go through bool.Parse
				// directly.
				string s = ReadXMLElement(reader, "_curCarriageReturn");
				if (s == null)
					_curCarriageReturn = false;
				else
					_curCarriageReturn = bool.Parse(s);

				s = ReadXMLElement(reader, "_oldCarriageReturn");
				if (s == null)
					_oldCarriageReturn = false;
				else
					_oldCarriageReturn = bool.Parse(s);

				s = ReadXMLElement(reader, "_oriCarriageReturn");
				if (s == null)
					_oriCarriageReturn = false;
				else
					_oriCarriageReturn = bool.Parse(s);


				_curDefaultValue = ReadXMLElement(reader, "_curDefaultValue");
				_oldDefaultValue = ReadXMLElement(reader, "_oldDefaultValue");
				_oriDefaultValue = ReadXMLElement(reader, "_oriDefaultValue");
				_curIncludeDecimal = ReadXMLElement(reader, "_curIncludeDecimal");
				_oldIncludeDecimal = ReadXMLElement(reader, "_oldIncludeDecimal");
				_oriIncludeDecimal = ReadXMLElement(reader, "_oriIncludeDecimal");
				_curDecimalSeparator = ReadXMLElement(reader, "_curDecimalSeparator");
				_oldDecimalSeparator = ReadXMLElement(reader, "_oldDecimalSeparator");
				_oriDecimalSeparator = ReadXMLElement(reader, "_oriDecimalSeparator");
				_curDataSample = ReadXMLElement(reader, "_curDataSample");
				_oldDataSample = ReadXMLElement(reader, "_oldDataSample");
				_oriDataSample = ReadXMLElement(reader, "_oriDataSample");
				_curMapSeparator = ReadXMLElement(reader, "_curMapSeparator");
				_oldMapSeparator = ReadXMLElement(reader, "_oldMapSeparator");
				_oriMapSeparator = ReadXMLElement(reader, "_oriMapSeparator");
				_curHeader = bool.Parse(ReadXMLElement(reader, "_curHeader"));
				_oldHeader = bool.Parse(ReadXMLElement(reader, "_oldHeader"));
				_oriHeader = bool.Parse(ReadXMLElement(reader, "_oriHeader"));
				_curDetail = ReadXMLElement(reader, "_curDetail");
				_oldDetail = ReadXMLElement(reader, "_oldDetail");
				_oriDetail = ReadXMLElement(reader, "_oriDetail");
				_curTrailer = bool.Parse(ReadXMLElement(reader, "_curTrailer"));
				_oldTrailer = bool.Parse(ReadXMLElement(reader, "_oldTrailer"));
				_oriTrailer = bool.Parse(ReadXMLElement(reader, "_oriTrailer"));

				// Consumes the closing tag of this object's element so the reader is left after it
				// for the caller.
				reader.ReadEndElement();
			}
			catch (Exception ex)
			{
				// The user sees the message here and the caller still receives the same exception,
				// with its stack kept by the bare throw.
				MessageBox.Show(ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Writes the base state, then each setting's _cur, _old and _ori values under the field
		/// names; a new setting has to be added at the same place here, in ReadXml and in Clone.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			//call inherited method to serialize the base class
			base.WriteXml(writer);
			WriteXmlElement(writer, "_curPosition", _curPosition);
			WriteXmlElement(writer, "_oldPosition", _oldPosition);
			WriteXmlElement(writer, "_oriPosition", _oriPosition);
			WriteXmlElement(writer, "_curFieldName", _curFieldName);
			WriteXmlElement(writer, "_oldFieldName", _oldFieldName);
			WriteXmlElement(writer, "_oriFieldName", _oriFieldName);
			WriteXmlElement(writer, "_curDataType", _curDataType);
			WriteXmlElement(writer, "_oldDataType", _oldDataType);
			WriteXmlElement(writer, "_oriDataType", _oriDataType);
			WriteXmlElement(writer, "_curDateFormat", _curDateFormat);
			WriteXmlElement(writer, "_oldDateFormat", _oldDateFormat);
			WriteXmlElement(writer, "_oriDateFormat", _oriDateFormat);
			// Nullable lengths are passed as they are; ReadXml turns a null read back into no
			// length.
			WriteXmlElement(writer, "_curDataLength", _curDataLength);
			WriteXmlElement(writer, "_oldDataLength", _oldDataLength);
			WriteXmlElement(writer, "_oriDataLength", _oriDataLength);
			WriteXmlElement(writer, "_curMandatory", _curMandatory);
			WriteXmlElement(writer, "_oldMandatory", _oldMandatory);
			WriteXmlElement(writer, "_oriMandatory", _oriMandatory);
			WriteXmlElement(writer, "_curCarriageReturn", _curCarriageReturn);
			WriteXmlElement(writer, "_oldCarriageReturn", _oldCarriageReturn);
			WriteXmlElement(writer, "_oriCarriageReturn", _oriCarriageReturn);
			WriteXmlElement(writer, "_curDefaultValue", _curDefaultValue);
			WriteXmlElement(writer, "_oldDefaultValue", _oldDefaultValue);
			WriteXmlElement(writer, "_oriDefaultValue", _oriDefaultValue);
			WriteXmlElement(writer, "_curIncludeDecimal", _curIncludeDecimal);
			WriteXmlElement(writer, "_oldIncludeDecimal", _oldIncludeDecimal);
			WriteXmlElement(writer, "_oriIncludeDecimal", _oriIncludeDecimal);
			WriteXmlElement(writer, "_curDecimalSeparator", _curDecimalSeparator);
			WriteXmlElement(writer, "_oldDecimalSeparator", _oldDecimalSeparator);
			WriteXmlElement(writer, "_oriDecimalSeparator", _oriDecimalSeparator);
			WriteXmlElement(writer, "_curDataSample", _curDataSample);
			WriteXmlElement(writer, "_oldDataSample", _oldDataSample);
			WriteXmlElement(writer, "_oriDataSample", _oriDataSample);
			WriteXmlElement(writer, "_curMapSeparator", _curMapSeparator);
			WriteXmlElement(writer, "_oldMapSeparator", _oldMapSeparator);
			WriteXmlElement(writer, "_oriMapSeparator", _oriMapSeparator);
			WriteXmlElement(writer, "_curHeader", _curHeader);
			WriteXmlElement(writer, "_oldHeader", _oldHeader);
			WriteXmlElement(writer, "_oriHeader", _oriHeader);
			WriteXmlElement(writer, "_curDetail", _curDetail);
			WriteXmlElement(writer, "_oldDetail", _oldDetail);
			WriteXmlElement(writer, "_oriDetail", _oriDetail);
			WriteXmlElement(writer, "_curTrailer", _curTrailer);
			WriteXmlElement(writer, "_oldTrailer", _oldTrailer);
			WriteXmlElement(writer, "_oriTrailer", _oriTrailer);
		}

		public void SaveToFile(string filename)
		{
			// Only a row that is not a child can be saved on its own.
			if (IsChild) throw new Exception("Unable to save child object");

			XmlSerializer ser = new XmlSerializer(typeof(MasterTemplateFixedDetail));
			// FileMode.Create replaces any existing file of that name.
			FileStream fs = File.Open(filename, FileMode.Create);
			ser.Serialize(fs, this);
			fs.Close();
		}

		/// <summary>
		/// Deserializes into a separate instance, copies its state into this one through Clone,
		/// then calls Validate so the rule results match the loaded values rather than those held
		/// before the load. FileMode.Open throws if the file does not exist.
		/// </summary>
		public void LoadFromFile(string filename)
		{
			if (IsChild) throw new Exception("Unable to load child object");

			XmlSerializer ser = new XmlSerializer(typeof(MasterTemplateFixedDetail));
			FileStream fs = File.Open(filename, FileMode.Open);
			MasterTemplateFixedDetail bo = (MasterTemplateFixedDetail)ser.Deserialize(fs);
			fs.Close();

			Clone(bo);

			Validate();
		}

		#endregion

		#region ICloneable
		/// <summary>
		/// Copies all three versions of every setting from the source after the base copies its own
		/// state; the cast throws if the source is another BusinessBase type.
		/// </summary>
		protected override void Clone(BusinessBase obj)
		{
			base.Clone(obj);
			MasterTemplateFixedDetail source = (MasterTemplateFixedDetail)obj;
			_curPosition = source._curPosition;
			_oldPosition = source._oldPosition;
			_oriPosition = source._oriPosition;
			_curFieldName = source._curFieldName;
			_oldFieldName = source._oldFieldName;
			_oriFieldName = source._oriFieldName;
			_curDataType = source._curDataType;
			_oldDataType = source._oldDataType;
			_oriDataType = source._oriDataType;
			_curDateFormat = source._curDateFormat;
			_oldDateFormat = source._oldDateFormat;
			_oriDateFormat = source._oriDateFormat;
			_curDataLength = source._curDataLength;
			_oldDataLength = source._oldDataLength;
			_oriDataLength = source._oriDataLength;
			_curMandatory = source._curMandatory;
			_oldMandatory = source._oldMandatory;
			_oriMandatory = source._oriMandatory;
			_curCarriageReturn = source._curCarriageReturn;
			_oldCarriageReturn = source._oldCarriageReturn;
			_oriCarriageReturn = source._oriCarriageReturn;
			_curDefaultValue = source._curDefaultValue;
			_oldDefaultValue = source._oldDefaultValue;
			_oriDefaultValue = source._oriDefaultValue;
			_curIncludeDecimal = source._curIncludeDecimal;
			_oldIncludeDecimal = source._oldIncludeDecimal;
			_oriIncludeDecimal = source._oriIncludeDecimal;
			_curDecimalSeparator = source._curDecimalSeparator;
			_oldDecimalSeparator = source._oldDecimalSeparator;
			_oriDecimalSeparator = source._oriDecimalSeparator;
			_curDataSample = source._curDataSample;
			_oldDataSample = source._oldDataSample;
			_oriDataSample = source._oriDataSample;
			_curMapSeparator = source._curMapSeparator;
			_oldMapSeparator = source._oldMapSeparator;
			_oriMapSeparator = source._oriMapSeparator;
			_curHeader = source._curHeader;
			_oldHeader = source._oldHeader;
			_oriHeader = source._oriHeader;
			_curDetail = source._curDetail;
			_oldDetail = source._oldDetail;
			_oriDetail = source._oriDetail;
			_curTrailer = source._curTrailer;
			_oldTrailer = source._oldTrailer;
			_oriTrailer = source._oriTrailer;
		}
		#endregion

		#region Validation
		/// <summary>
		/// After the base handles the notice, settings whose rules read the changed one are raised
		/// too: DataType feeds the date, sample, default and decimal checks, DataLength the sample
		/// and default lengths, IncludeDecimal the separator, and FieldName the default value.
		/// Because the call recurses, a DataType change raises DecimalSeparator twice, once
		/// directly and once through IncludeDecimal.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			if (propertyName == "DataType")
			{
				OnPropertyChanged("DateFormat");
				OnPropertyChanged("DataSample");
				OnPropertyChanged("DefaultValue");
				OnPropertyChanged("IncludeDecimal");
				OnPropertyChanged("DecimalSeparator");
			}
			else if (propertyName == "DataLength")
			{
				OnPropertyChanged("DataSample");
				OnPropertyChanged("DefaultValue");
			}
			else if (propertyName == "IncludeDecimal")
			{
				OnPropertyChanged("DecimalSeparator");
			}
			else if (propertyName == "FieldName")
			{
				OnPropertyChanged("DefaultValue");
			}
		}
		/// <summary>
		/// Registers rules per property name, and a property can carry several: DataSample gets
		/// E01010120, the delimiter pattern, E01010090, E01010100 and E01010210. The final Validate
		/// runs them all once against the freshly constructed values.
		/// </summary>
		protected override void Initialize()
		{
			ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("FieldName", "Field Name"));
			ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("DataType", "Data Type"));
			ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("DataLength", "Data Length"));
			ValidationEngine.AddValidationRule(CommonRules.StringRequired, new ValidationArgs("Detail", "Detail"));
			ValidationEngine.AddValidationRule(E01010050, new ValidationArgs("FieldName", "Field Name"));
			ValidationEngine.AddValidationRule(E01010060, new ValidationArgs("DateFormat", "Date Format"));
			ValidationEngine.AddValidationRule(E01010070, new ValidationArgs("DateFormat", "Date Format"));
			ValidationEngine.AddValidationRule(E01010080, new ValidationArgs("DataLength", "Data Length"));
			ValidationEngine.AddValidationRule(E01010120, new ValidationArgs("DefaultValue", "Default Value"));
			ValidationEngine.AddValidationRule(E01010120, new ValidationArgs("DataSample", "Data Sample"));
			//check no [;@^ in default value and data sample
			ValidationEngine.AddValidationRule(CommonRules.RegExMatch, new CommonRules.RegExValidationArgs("DefaultValue", "[;@^]+?", "Default Value", "(;, @,^) cannot be used as delimiter for '{0}'. Please key in ','", true));
			ValidationEngine.AddValidationRule(CommonRules.RegExMatch, new CommonRules.RegExValidationArgs("DataSample", "[;@^]+?", "Data Sample", "(;, @,^) cannot be used as delimiter for '{0}'. Please key in ','", true));
			ValidationEngine.AddValidationRule(E01010090, new ValidationArgs("DefaultValue", "Default Value"));
			ValidationEngine.AddValidationRule(E01010100, new ValidationArgs("DefaultValue", "Default Value"));
			ValidationEngine.AddValidationRule(E01010140, new ValidationArgs("IncludeDecimal", "Include Decimal"));
			ValidationEngine.AddValidationRule(E01010150, new ValidationArgs("IncludeDecimal", "Include Decimal"));
			ValidationEngine.AddValidationRule(E01010160, new ValidationArgs("DecimalSeparator", "Decimal Separator"));
			ValidationEngine.AddValidationRule(E01010170, new ValidationArgs("DecimalSeparator", "Decimal Separator"));
			ValidationEngine.AddValidationRule(E01010090, new ValidationArgs("DataSample", "Data Sample"));
			ValidationEngine.AddValidationRule(E01010100, new ValidationArgs("DataSample", "Data Sample"));
			ValidationEngine.AddValidationRule(E01010210, new ValidationArgs("DataSample", "Data Sample"));

			ValidationEngine.Validate();

		}
		#endregion
		#region 	CheckBusinessRules

		/// <summary>
		/// The first character, upper-cased, must fall between 'A' and 'Z': "amount" passes because
		/// 'a' becomes 'A', while "1Amount" or "_id" fails. An empty or null name passes here. Like
		/// every rule below, an exception makes it pass rather than fail.
		/// </summary>
		public bool E01010050(object target, ValidationArgs e)
		{

			try
			{
				string strFieldName = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
				if (!HelperModule.IsNothingOrEmptyString(strFieldName))
				{
					if (Convert.ToChar(strFieldName.Substring(0, 1).ToUpper()) < 'A' || Convert.ToChar(strFieldName.Substring(0, 1).ToUpper()) > 'Z')
					{
						e.Description = string.Format(MsgReader.GetString("E01010050"), ValidationArgs.GetFriendlyPropertyName(e));
						return false;
					}
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}
		}

		/// <summary>
		/// A DateTime field must have a date format; the type comparison is exact and
		/// case-sensitive, so "datetime" does not count.
		/// </summary>
		public bool E01010060(object target, ValidationArgs e)
		{
			try
			{
				string strDateFormat = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
				if ((this.DataType == "DateTime") && HelperModule.IsNothingOrEmptyString(strDateFormat))
				{
					e.Description = string.Format(MsgReader.GetString("E01010060"), ValidationArgs.GetFriendlyPropertyName(e));
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}
		}

		/// <summary>
		/// The reverse of E01010060: any non-blank date format on a field whose type is not exactly
		/// "DateTime" is rejected.
		/// </summary>
		public bool E01010070(object target, ValidationArgs e)
		{
			try
			{
				string strDateFormat = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
				if (this.DataType != "DateTime" && !HelperModule.IsNothingOrEmptyString(strDateFormat))
				{
					e.Description = string.Format(MsgReader.GetString("E01010070"), ValidationArgs.GetFriendlyPropertyName(e));
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}
		}

		/// <summary>
		/// Reads DataLength as text and rejects zero or negative lengths: "0" fails, "12" passes.
		/// No length passes, and text Convert.ToInt32 cannot parse throws and so also passes.
		/// </summary>
		public bool E01010080(object target, ValidationArgs e)
		{
			try
			{
				string strNoDataRow = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
				if (!HelperModule.IsNothingOrEmptyString(strNoDataRow))
				{
					if (Convert.ToInt32(strNoDataRow) <= 0)
					{
						e.Description = string.Format(MsgReader.GetString("E01010080"), ValidationArgs.GetFriendlyPropertyName(e));
						return false;
					}
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}
		}
		/// <summary>
		/// Splits the value on commas and checks each non-blank entry against DataType: with
		/// "DateTime" each trimmed entry must parse in DateFormat, with "Number" or "Currency" it
		/// must be numeric, and other types are not checked. For example, type Number with "10,abc"
		/// fails on "abc". The whole check is skipped when FieldName is "CURRENCY" in any case.
		/// </summary>
		public bool E01010120(object target, ValidationArgs e)
		{
			string strDefaultValue = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
			try
			{
				if (!HelperModule.IsNothingOrEmptyString(strDefaultValue))
				{
					string[] sArr = strDefaultValue.Split(',');
					// Interaction.CallByName reads the sibling properties by name from the same
					// target whose value is being checked.
					string strDataType = HelperModule.NoNullString(Interaction.CallByName(target, "DataType", CallType.Get));
					string strDateFormat = HelperModule.NoNullString(Interaction.CallByName(target, "DateFormat", CallType.Get));
					string strFieldName = HelperModule.NoNullString(Interaction.CallByName(target, "FieldName", CallType.Get));
					if (Strings.UCase(strFieldName) != "CURRENCY")
					{
						foreach (string str in sArr)
						{
							if ((strDataType == "DateTime") && !HelperModule.IsNothingOrEmptyString(str))
							{
								if (!HelperModule.IsDateDataType(str.Trim(), strDateFormat, false))
								{
									e.Description = string.Format(MsgReader.GetString("E01010120"), ValidationArgs.GetFriendlyPropertyName(e));
									return false;
								}
							}
							else if ((strDataType == "Number" | strDataType == "Currency") && !HelperModule.IsNothingOrEmptyString(str))
							{
								if (!Information.IsNumeric(str))
								{
									e.Description = string.Format(MsgReader.GetString("E01010120"), ValidationArgs.GetFriendlyPropertyName(e));
									return false;
								}
							}
						}
					}
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}
		}
		/// <summary>
		/// For types other than Number and Currency, compared case-insensitively, and names other
		/// than CURRENCY, each non-blank entry may be at most DataLength characters, counted
		/// untrimmed. With a length of 3, "AB, ABC" fails because the second entry is " ABC", four
		/// characters. A null FieldName or DataType throws in ToUpper, so the rule passes.
		/// </summary>
		public bool E01010090(object target, ValidationArgs e)
		{
			string strData = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
			try
			{
				string[] sArr = strData.Split(',');
				if (!HelperModule.IsNothingOrEmptyString(strData))
				{
					foreach (string str in sArr)
					{
						if (this.FieldName.ToUpper() != "CURRENCY" && this.DataType.ToUpper() != "CURRENCY" && this.DataType.ToUpper() != "NUMBER" && this.DataLength.HasValue && str.Trim() != "" && str.Length > this.DataLength)
						{
							e.Description = string.Format(MsgReader.GetString("E01010090"), ValidationArgs.GetFriendlyPropertyName(e));
							return false;
						}

					}
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}
		}

		/// <summary>
		/// For Number and Currency, each non-blank entry must be exactly DataLength characters,
		/// again untrimmed: with a length of 5, "00100,00250" passes while "00100,250" fails on
		/// "250". With no length set the check is skipped.
		/// </summary>
		public bool E01010100(object target, ValidationArgs e)
		{
			string strData = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
			try
			{
				if (!HelperModule.IsNothingOrEmptyString(strData))
				{
					string[] sArr = strData.Split(',');
					foreach (string str in sArr)
					{
						if (this.FieldName.ToUpper() != "CURRENCY" && ((this.DataType.ToUpper() == "CURRENCY") | (this.DataType.ToUpper() == "NUMBER")) && this.DataLength.HasValue && str.Trim() != "" && str.Length != this.DataLength)
						{
							e.Description = string.Format(MsgReader.GetString("E01010100"), ValidationArgs.GetFriendlyPropertyName(e));
							return false;
						}

					}
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}
		}
		/// <summary>
		/// Checks entries containing '-': the text before the first dash may be at most DataLength
		/// characters, and the text after it up to any next dash must be numeric; failures report
		/// the E01010120 message. With a length of 3, "AB-12" passes while "ABCD-12" and "AB-x"
		/// fail, and "AB-" fails because the empty part is not numeric. Without a length, .Value
		/// throws and the rule passes.
		/// </summary>
		public bool E01010130(object target, ValidationArgs e)
		{
			string strData = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
			try
			{
				if (!HelperModule.IsNothingOrEmptyString(strData))
				{
					string[] strArr = strData.Split(',');
					foreach (string str in strArr)
					{
						if ((str.IndexOfAny(new char[1] { '-' }) != -1))
						{
							string[] strArr2 = str.Split('-');
							if ((this.DataLength.Value < strArr2[0].Length))
							{
								e.Description = string.Format(MsgReader.GetString("E01010120"), ValidationArgs.GetFriendlyPropertyName(e));
								return false;
							}
							else if (!Information.IsNumeric(strArr2[1]))
							{
								e.Description = string.Format(MsgReader.GetString("E01010120"), ValidationArgs.GetFriendlyPropertyName(e));
								return false;
							}
						}
					}
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}
		}

		/// <summary>
		/// A field whose type is exactly "Currency" must say whether it includes decimals.
		/// </summary>
		public bool E01010140(object target, ValidationArgs e)
		{
			try
			{

				string strIncludeDecimal = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
				if (this.DataType == "Currency" && HelperModule.IsNothingOrEmptyString(strIncludeDecimal))
				{
					e.Description = string.Format(MsgReader.GetString("E01010140"), ValidationArgs.GetFriendlyPropertyName(e));
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}

		}

		/// <summary>
		/// Any type other than "Currency" must leave IncludeDecimal blank.
		/// </summary>
		public bool E01010150(object target, ValidationArgs e)
		{
			try
			{
				string strIncludeDecimal = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
				if (this.DataType != "Currency" && !HelperModule.IsNothingOrEmptyString(strIncludeDecimal))
				{
					e.Description = string.Format(MsgReader.GetString("E01010150"), ValidationArgs.GetFriendlyPropertyName(e));
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}

		}

		/// <summary>
		/// Only a "Currency" field may set a decimal separator.
		/// </summary>
		public bool E01010160(object target, ValidationArgs e)
		{
			try
			{

				string strDecimalSeparator = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
				if (this.DataType != "Currency" && !HelperModule.IsNothingOrEmptyString(strDecimalSeparator))
				{
					e.Description = string.Format(MsgReader.GetString("E01010160"), ValidationArgs.GetFriendlyPropertyName(e));
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}

		}

		/// <summary>
		/// When IncludeDecimal is exactly "Yes" the separator must be blank; any other
		/// IncludeDecimal value leaves the separator unchecked by this rule.
		/// </summary>
		public bool E01010170(object target, ValidationArgs e)
		{
			try
			{
				string strDecimalSeparator = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
				if (this.IncludeDecimal == "Yes" && !HelperModule.IsNothingOrEmptyString(strDecimalSeparator))
				{
					e.Description = string.Format(MsgReader.GetString("E01010170"), ValidationArgs.GetFriendlyPropertyName(e));
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}

		}
		/// <summary>
		/// Rejects a data sample given before the row has any definition: it fails only when
		/// FieldName and DataType are blank and DataLength is unset all at once, so filling any one
		/// of them lets the sample pass this rule.
		/// </summary>
		public bool E01010210(object target, ValidationArgs e)
		{
			try
			{
				string strDataSample = HelperModule.NoNullString(HelperModule.CallByName(target, e.PropertyName, HelperModule.CallType.Get, new object[0]));
				if (HelperModule.IsNothingOrEmptyString(this.FieldName) && HelperModule.IsNothingOrEmptyString(this.DataType) && !this.DataLength.HasValue && !HelperModule.IsNothingOrEmptyString(strDataSample))
				{
					e.Description = string.Format(MsgReader.GetString("E01010210"), ValidationArgs.GetFriendlyPropertyName(e));
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				return true;
			}

		}


		#endregion

	}
}
