/*
 * Defines a plain record holding an error's record number, column ordinal, column name and
 * description, plus a BindingList collection of such records.
 */
namespace SYRETEC.ZALVALIX.MAGIC.FileFormat
{
    using System.ComponentModel;

#pragma warning disable 1591

    // -- CLASS DEFINITION FOR FileFormatError --

    public class FileFormatError
    {
        /// <summary>
        /// Fields stay at 0 and null until set, and the properties below store any value unchecked,
        /// including negatives and null.
        /// </summary>
        private int _recordno;

        private int _columnordinalno;

        private string _columnname;

        private string _description;
        
        public int RecordNo
        {
            get { return _recordno; }
            set { _recordno = value; }
        }

        public int ColumnOrdinalNo
        {
            get { return _columnordinalno; }
            set { _columnordinalno = value; }
        }

        public string ColumnName
        {
            get { return _columnname; }
            set { _columnname = value; }
        }

        /// <summary>
        /// This class raises no property change events, so editing an item already in the
        /// BindingList does not raise an item-changed ListChanged notification.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
    
    /// <summary>
    /// Represents a collection of FileFormatError objects.
    /// </summary>
    public class FileFormatErrorCollection : BindingList<FileFormatError>
    {
    }
}
#pragma warning restore 1591
