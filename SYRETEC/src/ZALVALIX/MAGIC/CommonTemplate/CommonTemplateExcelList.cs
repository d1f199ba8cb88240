/*
 * Defines a bindable row of template settings and a BindingList of such rows that carries its own
 * view. Each row holds a row number, common and output template names, a source file, a worksheet
 * name, and enabled and draft flags. The string setters trim their input, so values are stored
 * without surrounding spaces while null is kept as null.
 */
using System;
using System.ComponentModel;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{    
    [Serializable]
    public class CommonTemplateExcelList : CommonListItem
    {
        private int _rowNo;
        private string _commonTemplate;
        private string _outputTemplate;
        private string _sampleSourceFile;
        private string _worksheetName;
        private bool _isEnabled;
        private bool _isDraft;

        public int RowNo
        {
            get { return _rowNo; }
            set { _rowNo = value; }
        }
        public string CommonTemplate
        {
            get { return _commonTemplate; }
            // For example, "  Sheet1 " is stored as "Sheet1". Null skips the trim and is stored
            // unchanged.
            set
            {
                if (value != null)
                    value = value.Trim();
                _commonTemplate = value;
            }
        }
        public string OutputTemplate
        {
            get { return _outputTemplate; }
            set
            {
                if (value != null)
                    value = value.Trim();
                _outputTemplate = value;
            }
        }

        /// <summary>
        /// The property is named SourceFile but is backed by _sampleSourceFile. The same trim rule
        /// applies.
        /// </summary>
        public string SourceFile
        {
            get { return _sampleSourceFile; }
            set
            {
                if (value != null)
                    value = value.Trim();
                _sampleSourceFile = value;
            }
        }
        public string WorksheetName
        {
            get { return _worksheetName; }
            set
            {
                if (value != null)
                    value = value.Trim();
                _worksheetName = value;
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public bool IsDraft
        {
            get { return _isDraft; }
            set { _isDraft = value; }
        }
    }

    /// <summary>
    /// Unlike the detail collection, this class derives from BindingList directly and uses
    /// BindingListViewCommon for its view.
    /// </summary>
    public class CommonTemplateExcelListCollection : BindingList<CommonTemplateExcelList>
    {
        private BindingListViewCommon<CommonTemplateExcelList> _bndListView;

        public CommonTemplateExcelListCollection() : base()
        {
            // The view is made once over this list, and DefaultView returns it each time.
            _bndListView = new BindingListViewCommon<CommonTemplateExcelList>(this);
        }

        public BindingListViewCommon<CommonTemplateExcelList> DefaultView
        {
            get { return _bndListView; }
        }
    }
}
