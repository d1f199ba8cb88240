/*
 * Holds two separate strings, a list value and a detail value, with no checks on either; both
 * start as null.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    public class MagicFileTemplate
    {
        private string _listValue;
        private string _detailValue;

        public string ListValue
        {
            set { _listValue = value; }
            get { return _listValue; }
        }

        public string DetailValue
        {
            set { _detailValue = value; }
            get { return _detailValue; }
        }
    }
}
