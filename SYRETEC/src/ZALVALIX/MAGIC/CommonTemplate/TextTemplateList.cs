/*
 * Row of text template listing data on top of CommonListItem, made of a row number, three text
 * values and two flags, each held in a private field behind a property.
 */
namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    using ZALVALIX.MAGIC.Common;
    using System;

    public class TextTemplateList : CommonListItem
    {
        private int _rowno;
        private string _commontemplate;
        private string _outputtemplate;
        private string _sourcefile;
        private bool _isenabled;
        private bool _isdraft;

        /// <summary>
        /// Stored as given, with no range check.
        /// </summary>
        public int RowNo
        {
            get
            {
                return this._rowno;
            }
            set
            {
                this._rowno = value;
            }
        }

        public string CommonTemplate
        {
            get
            {
                return this._commontemplate;
            }
            set
            {
                // Surrounding whitespace is trimmed and null stays null; for example " t1  " is
                // stored as "t1", and "  " becomes an empty string.
                this._commontemplate = (value != null) ? value.Trim() : null;
            }
        }

        public string OutputTemplate
        {
            get
            {
                return this._outputtemplate;
            }
            set
            {
                // Same trimming rule as CommonTemplate.
                this._outputtemplate = (value != null) ? value.Trim() : null;
            }
        }

        public string SourceFile
        {
            get
            {
                return this._sourcefile;
            }
            set
            {
                // Same trimming rule as CommonTemplate.
                this._sourcefile = (value != null) ? value.Trim() : null;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return this._isenabled;
            }
            set
            {
                this._isenabled = value;
            }
        }

        public bool IsDraft
        {
            get
            {
                return this._isdraft;
            }
            set
            {
                this._isdraft = value;
            }
        }
    }
}
