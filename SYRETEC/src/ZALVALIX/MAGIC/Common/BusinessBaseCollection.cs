using System;
using System.ComponentModel;

namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    /// <summary>
    /// Bindable list of business objects. Each child knows the collection that holds it and its
    /// one-based position, which is kept in order as children are added and removed.
    /// </summary>
    [Serializable]
    public class BusinessBaseCollection<T> : BindingList<T> where T : BusinessBase
    {
        public BusinessBaseCollection()
            : base()
        {
        }

        protected override void InsertItem(int index, T item)
        {
            item.MyCollection = this;
            base.InsertItem(index, item);
            Renumber();
        }

        protected override void SetItem(int index, T item)
        {
            item.MyCollection = this;
            base.SetItem(index, item);
            item.setSequence(index + 1);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Renumber();
        }

        private void Renumber()
        {
            for (int i = 0; i < Count; i++)
            {
                Items[i].setSequence(i + 1);
            }
        }
    }
}
