/*
 * A BindingList of template summary rows that creates one BindingListViewCommon over itself in its
 * constructor. Every caller of DefaultView gets that same instance.
 */
using System.ComponentModel;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.MasterTemplate
{
    public class MasterTemplateListCollection : BindingList<MasterTemplateList>
    {
        #region Private Variables

        private BindingListViewCommon<MasterTemplateList> _bndListView;
        
        #endregion Private Variables

        #region Constructor Region

        public MasterTemplateListCollection()
        {
            _bndListView = new BindingListViewCommon<MasterTemplateList>(this);
        }

        #endregion Constructor Region

        #region Properties Region

        public BindingListViewCommon<MasterTemplateList> DefaultView
        {
            get
            {
                return _bndListView;
            }
        }

        #endregion Properties Region
    }
}
