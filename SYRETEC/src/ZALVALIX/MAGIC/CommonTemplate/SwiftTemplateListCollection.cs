/*
 * BindingList of SwiftTemplateList rows with one BindingListViewCommon built over the list in the
 * constructor, so DefaultView returns the same view instance every time.
 */
namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    using ZALVALIX.MAGIC.Common;
    using System.ComponentModel;

    public class SwiftTemplateListCollection : BindingList<ZALVALIX.MAGIC.CommonTemplate.SwiftTemplateList>
    {
        private BindingListViewCommon<ZALVALIX.MAGIC.CommonTemplate.SwiftTemplateList> _bndListView;

        public SwiftTemplateListCollection()
        {
            this._bndListView = new BindingListViewCommon<ZALVALIX.MAGIC.CommonTemplate.SwiftTemplateList>(this);
        }

        public BindingListViewCommon<ZALVALIX.MAGIC.CommonTemplate.SwiftTemplateList> DefaultView
        {
            get
            {
                return this._bndListView;
            }
        }
    }
}
