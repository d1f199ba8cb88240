/*
 * BindingList of TextTemplateList rows with one BindingListViewCommon built over the list in the
 * constructor, so DefaultView returns the same view instance every time.
 */
namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    using ZALVALIX.MAGIC.Common;
    using System.ComponentModel;

    public class TextTemplateListCollection : BindingList<ZALVALIX.MAGIC.CommonTemplate.TextTemplateList>
    {
        private BindingListViewCommon<ZALVALIX.MAGIC.CommonTemplate.TextTemplateList> _bndListView;

        public TextTemplateListCollection()
        {
            this._bndListView = new BindingListViewCommon<ZALVALIX.MAGIC.CommonTemplate.TextTemplateList>(this);
        }

        public BindingListViewCommon<ZALVALIX.MAGIC.CommonTemplate.TextTemplateList> DefaultView
        {
            get
            {
                return this._bndListView;
            }
        }
    }
}
