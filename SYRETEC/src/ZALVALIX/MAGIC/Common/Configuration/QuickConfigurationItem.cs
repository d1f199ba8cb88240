using System;
using System.Linq;

namespace SYRETEC.ZALVALIX.MAGIC.Common.Configuration
{
    /// <summary>
    /// Formatters that honour [Serializable] write every private field by name. Renaming or
    /// removing a field changes what previously saved settings load into, and these formatters do
    /// not run the constructor below.
    /// </summary>
    [Serializable]
    public class QuickConfigurationItem
    {
        

        // These are instance variables(regular variables)
        private string _sourceFormat;
        /// <summary>
        /// String fields can hold null, since the setters accept anything and a deserialized
        /// instance skips the constructor defaults. Call SetEmptyString before relying on them
        /// being non-null.
        /// </summary>
        private string _templateName;
        private string _commonTemplateName;
        private string _sourceWorkSheet;
        private string _sourceFileName;
        private string _saveLocation;
        private string _definitionFile;
        private bool _valueDateCheck;
        private int _valueDate;
        private string _outputFileName;
        private bool _trimData;
        private string _eliminateChar;
        private int _transactionEndsRow;
        private int _removeRowsFromEnd;
        private bool _consolidateData;
        private string _consolidateGroupFields;
        private string _consolidateRefAppend;
        private string _consolidateRefField;
        private string _consolidationPaymentMode;
        private bool _consolidationAmount;

        
        // (This is the constructor)
        public QuickConfigurationItem()
        {
            // Text defaults are a single space, not empty, so a check for String.Empty treats a
            // fresh item as already filled in.
            _sourceFormat = " ";
            _templateName = " ";
            _commonTemplateName = " ";
            _sourceWorkSheet = " ";
            _sourceFileName = " ";
            _saveLocation = " ";
            _definitionFile = " ";
            _valueDateCheck = false;
            // Numbers start at 0 and flags at false. The setters take any value, negatives
            // included.
            _valueDate = 0;
            _outputFileName = " ";
            _trimData = false;
            _eliminateChar = " ";
            _transactionEndsRow = 0;
            _removeRowsFromEnd = 0;
            _consolidateData = false;
            _consolidateGroupFields = " ";
            _consolidateRefAppend = " ";
            _consolidateRefField = " ";
            // The payment mode is the only text field that does not start as a space; its default
            // is "+".
            _consolidationPaymentMode = "+";
            _consolidationAmount = false;
        }

        // To handle empty strings handled 9.8.2010
        public void SetEmptyString()
        {
            // Each line turns null into String.Empty and keeps every other value. For example, a
            // single-space default stays " " and "ABC" stays "ABC". Flags and numbers are left as
            // they are.
            _sourceFormat = _sourceFormat == null || _sourceFormat == String.Empty ? String.Empty : _sourceFormat;
            _templateName = _templateName == null || _templateName == String.Empty ? String.Empty : _templateName;
            _commonTemplateName = _commonTemplateName == null || _commonTemplateName == String.Empty ? String.Empty : _commonTemplateName;
            _sourceWorkSheet = _sourceWorkSheet == null || _sourceWorkSheet == String.Empty ? String.Empty : _sourceWorkSheet;
            _sourceFileName = _sourceFileName == null || _sourceFileName == String.Empty ? String.Empty : _sourceFileName;
            _saveLocation = _saveLocation == null || _saveLocation == String.Empty ? String.Empty : _saveLocation;
            _definitionFile = _definitionFile == null || _definitionFile == String.Empty ? String.Empty : _definitionFile;
            _outputFileName = _outputFileName == null || _outputFileName == String.Empty ? String.Empty : _outputFileName;
            _eliminateChar = _eliminateChar == null || _eliminateChar == String.Empty ? String.Empty : _eliminateChar;
            _consolidateGroupFields = _consolidateGroupFields == null || _consolidateGroupFields == String.Empty ? String.Empty : _consolidateGroupFields;
            _consolidateRefAppend = _consolidateRefAppend == null || _consolidateRefAppend == String.Empty ? String.Empty : _consolidateRefAppend;
            _consolidateRefField = _consolidateRefField == null || _consolidateRefField == String.Empty ? String.Empty : _consolidateRefField;
            _consolidationPaymentMode = _consolidationPaymentMode == null || _consolidationPaymentMode == String.Empty ? String.Empty : _consolidationPaymentMode;
        }

        // this is a pubic accessor for _templateName   (getter and setter methods for _templateName)

        // this creates a 'READ/WRITE' property called 'TemplateName'

        // to access or set the values .. use  
        //      qqq.TemplateName
        //          qqq from QuickConfigurationItem list

        public string TemplateName
            {  get { return _templateName; } set { _templateName = value; } }

        // creates a READ/WRITE property called 'CommonTemplateName'

        public string CommonTemplateName
            {  get { return _commonTemplateName; }  set { _commonTemplateName = value; } }

        // creates a 'READ/WRITE' property called 'SourceFormat'

        public string SourceFormat
            { get { return _sourceFormat; }  set { _sourceFormat = value; } }

        // creates a READ/WRITE property called 'SourceWorkSheet'

        public string SourceWorkSheet
            { get { return _sourceWorkSheet; }   set { _sourceWorkSheet = value; } }

        // creates a READ/WRITE property called 'SourceFileName'

        public string SourceFileName
            { get { return _sourceFileName; }
            // Setters store the value exactly as given, including null, with no trimming or
            // checking.
            set { _sourceFileName = value; } }

        // creates a READ/WRITE property called 'SaveLocation'

        public string SaveLocation
            { get { return _saveLocation; }
            set { _saveLocation = value; } }

        // creates a READ/WRITE property called 'DefinitionFile'

        public string DefinitionFile
           { get { return _definitionFile; }   set { _definitionFile = value; } }

        // creates a READ/WRITE property called 'ValueDateCheck'

        public bool ValueDateCheck
            { get { return _valueDateCheck; } set { _valueDateCheck = value; } }

        // creates a READ/WRITE property called 'ValueDate'

        public int ValueDate
            { get { return _valueDate; } set { _valueDate = value; } }
       
      
        // creates a READ/WRITE property called 'OutputFileName'

        public string OutputFileName
            { get { return _outputFileName;} set { _outputFileName = value; } }

        // creates a READ/WRITE property called 'TrimData'

        public bool TrimData
            { get { return _trimData; } set { _trimData = value; } }

        // creates a READ/WRITE property called 'EliminateChar'

        public string EliminateChar
            { get { return _eliminateChar; } set { _eliminateChar = value; } }

        // creates a READ/WRITE property called 'TransactionEndsRow'

        public int TransactionEndsRow
            { get { return _transactionEndsRow; } set { _transactionEndsRow = value; } }

        // creates a READ/WRITE property called 'RemoveRowsFromEnd'
        
        public int RemoveRowsFromEnd
            { get { return _removeRowsFromEnd; } set { _removeRowsFromEnd = value; } }

        // creates a READ/WRITE property called 'ConsolidateData'

        public bool ConsolidateData
            { get { return _consolidateData; } set { _consolidateData = value; } }

        // creates a READ/WRITE property called 'ConsolidateGroupFields'

        public string ConsolidateGroupFields
            { get { return _consolidateGroupFields; } set { _consolidateGroupFields = value; } }

        // creates a READ/WRITE property called 'ConsolidateRefAppend'

        public string ConsolidateRefAppend
            { get { return _consolidateRefAppend; } set { _consolidateRefAppend = value; } }

        // creates a READ/WRITE property called 'ConsolidateRefField'

        public string ConsolidateRefField
            { get { return _consolidateRefField; } set { _consolidateRefField = value; } }

        // creates a READ/WRITE property called 'ConsolidationPaymentMode'

        public string ConsolidationPaymentMode
            { get { return _consolidationPaymentMode; } set { _consolidationPaymentMode = value; } }

        // creates a READ/WRITE property called 'ConsolidationAmount'

        public bool ConsolidationAmount
            { get { return _consolidationAmount; } set { _consolidationAmount = value; } }


    }
}
