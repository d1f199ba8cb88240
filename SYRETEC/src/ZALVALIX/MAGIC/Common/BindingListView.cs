/*
 * Presents a filtered and sorted view over an IList<T> of BusinessBase items without reordering
 * the source list. The view is a list of ListItem entries, each holding an item, its index in the
 * source list and cached values of the sort properties. Count, the indexer, the enumerator and
 * Find all read through that index to the source list. UpdateView rebuilds the index whenever the
 * list or the filter changes, and SortView reorders it with a shared SortComparer. SourceChanged
 * patches the index for single add, change and delete notifications from a source that implements
 * IBindingList. Writes such as Add, Remove and Insert go straight to the source list, and the view
 * follows only through those notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.VisualBasic.CompilerServices;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections.Specialized;

namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    /// <summary>
    /// T must derive from BusinessBase, which supplies setSequence for Add, and must have a
    /// parameterless constructor, which AddNew uses when the source list cannot create items
    /// itself.
    /// </summary>
    public class BindingListView<T> : IList<T>, IBindingList, ICancelAddNew, IBindingListView where T : BusinessBase, new()
    {

        #region | Private Fields |
        /// <summary>
        /// True while a sort property or non-empty sort descriptions are in force; UpdateView
        /// checks it to decide whether the rebuilt index must be re-sorted.
        /// </summary>
        private bool _sorted = false;
        private ListSortDirection _sortDirection = ListSortDirection.Ascending;
        /// <summary>
        /// The single sort property and the sort descriptions exclude each other: each ApplySort
        /// overload sets one and clears the other, and GetSortProperties, SortView and Sort all
        /// test the single property first.
        /// </summary>
        private PropertyDescriptor _sortProperty = null;
        private ListSortDescriptionCollection? _sortDescriptions = null;

        /// <summary>
        /// When the source implements IBindingList, _bindingList refers to the same object as _list
        /// and _supportsBinding is true; otherwise _bindingList is null and every binding-dependent
        /// member falls back to a default.
        /// </summary>
        private IList<T> _list;
        private bool _supportsBinding;
        private IBindingList _bindingList;

        /// <summary>
        /// Delegate behind the ListChanged event; the event accessors combine and remove handlers
        /// on it directly.
        /// </summary>
        private ListChangedEventHandler onListChanged;

        private bool _filtered = false;
        /// <summary>
        /// An empty filter string makes UpdateView include every source item without consulting the
        /// filter engine.
        /// </summary>
        private string _filterString = string.Empty;
        private IFilterEngine<T> _filterEngine = null;

        /// <summary>
        /// The view itself: view position i shows the source item at _viewIndex[i].BaseIndex.
        /// </summary>
        private List<ListItem> _viewIndex = new List<ListItem>();
        /// <summary>
        /// One comparer is reused for every sort; SortView loads its criteria before each sort.
        /// </summary>
        private SortComparer _sortComparer = new SortComparer();

        #endregion
        #region | Constructors |
        /// <summary>
        /// Assigning through the List property hooks change notifications and builds the initial
        /// view.
        /// </summary>
        public BindingListView(IList<T> listArg)
        {
            List = listArg;
        }

        /// <summary>
        /// The engine is stored before List is assigned, because assigning List runs UpdateView,
        /// which reads FilterEngine.
        /// </summary>
        public BindingListView(IList<T> listArg, IFilterEngine<T> filterEngine)
        {
            FilterEngine = filterEngine;
            List = listArg;
        }

        #endregion
        #region | Public Properties |

        public IList<T> List
        {
            get
            {
                return _list;
            }

            // Detaching from the previous source first means its later notifications no longer
            // reach SourceChanged, so the old list cannot alter this view after it is replaced.
            set
            {
                // Remove any reference to the previous binding list handlers
                if (_bindingList is object)
                {
                    _bindingList.ListChanged -= SourceChanged;
                    _bindingList = null;
                    _supportsBinding = false;
                }
                _list = value;

                // Determine if the underlying list supports change notification
                if (_list is IBindingList)
                {
                    _supportsBinding = true;
                    _bindingList = (IBindingList)_list;
                    _bindingList.ListChanged += SourceChanged;
                }

                // Rebuilding here keeps the current filter and sort and raises a Reset so bound
                // controls reload from the new list.
                UpdateView();
            }
        }



        public IFilterEngine<T> FilterEngine
        {
            // Created on first read from the current filter string, so the property never returns
            // null.
            get
            {
                if (_filterEngine is null)
                    _filterEngine = new DefaultFilterEngine<T>(_filterString);
                return _filterEngine;
            }

            // A null assignment is replaced by a default engine carrying the current filter
            // string, so readers never see a null engine.
            set
            {
                _filterEngine = value;
                if (_filterEngine is null)
                {
                    _filterEngine = new DefaultFilterEngine<T>();
                    _filterEngine.FilterString = _filterString;
                }
            }
        }

        /// <summary>
        /// Gets or sets the filter to be used to exclude items 
        /// from the collection of items returned by the datasource
        /// </summary>
        /// <value>What to filter on</value>
        public string Filter
        {
            get
            {
                return _filterString;
            }

            // Only a changed value acts. The new string is stored before FilterEngine is set to
            // null, so the default engine the setter creates receives the new string; UpdateView
            // then re-filters and raises Reset.
            set
            {
                if (_filterString != value)
                {
                    _filterString = value;
                    FilterEngine = null;
                    UpdateView();
                }
            }
        }

        /// <summary>
        /// Reflects the last UpdateView: true whenever the filter string was non-empty, even if
        /// every item passed.
        /// </summary>
        public bool IsFiltered
        {
            get
            {
                return _filtered;
            }
        }

        #endregion
        #region | Private Methods |

        /// <summary>
        /// Lists the properties whose values each new ListItem caches: the single sort property,
        /// each property of the sort descriptions, or nothing when no sort is set.
        /// </summary>
        private PropertyDescriptorCollection GetSortProperties()
        {
            var descriptors = new List<PropertyDescriptor>();
            if (_sortProperty is object)
            {
                descriptors.Add(_sortProperty);
            }
            else if (_sortDescriptions is object)
            {
                foreach (ListSortDescription item in _sortDescriptions)
                    descriptors.Add(item.PropertyDescriptor);
            }

            var props = new PropertyDescriptorCollection(descriptors.ToArray());
            return props;
        }

        /// <summary>
        /// Translates source-list notifications into view notifications that carry view positions
        /// rather than source positions.
        /// </summary>
        private void SourceChanged(object sender, ListChangedEventArgs e)
        {
            int position = -1;
            int originalPosition = -1;
            T newItem;
            // Computed once so that any entry built below caches the same properties the comparer
            // will read.
            PropertyDescriptorCollection sortProperties = GetSortProperties();

            switch (e.ListChangedType)
            {
                // Example: entries with BaseIndex 0, 1, 2 and an item inserted at source index 1:
                // the entries become 0, 2, 3, and a new entry with BaseIndex 1 is appended at view
                // position 3, which the event reports. The new entry is not passed through the
                // filter and the view is not re-sorted here.
                case ListChangedType.ItemAdded:
                    {
                        position = e.NewIndex;
                        newItem = this._list[position];
                        foreach (var listItem in _viewIndex)
                        {
                            // The shift must run before the new entry is added, otherwise the new
                            // entry itself would be moved past its own position.
                            if (listItem.BaseIndex >= position)
                            {
                                listItem.BaseIndex = listItem.BaseIndex + 1;
                            }
                        }
                        _viewIndex.Add(new ListItem(newItem, position, sortProperties));
                        originalPosition = _viewIndex.Count - 1;

                        // Raise our own ListChanged notification
                        OnListChanged(new ListChangedEventArgs(e.ListChangedType, originalPosition));
                        break;
                    }

                // An item that is filtered out of the view has no view position, so nothing is
                // rebuilt or raised for it.
                case ListChangedType.ItemChanged:
                    {
                        position = e.NewIndex;
                        originalPosition = GetViewPosition(position);

                        // Re-read the object
                        if (originalPosition != -1)
                        {
                            // The entry is rebuilt so its cached sort values reflect the changed
                            // item; it keeps its view position and is not re-sorted.
                            newItem = this._list[position];
                            _viewIndex[originalPosition] = new ListItem(newItem, position, sortProperties);
                        }

                        if (originalPosition != -1)
                        {
                            OnListChanged(new ListChangedEventArgs(e.ListChangedType, originalPosition));
                        }

                        break;
                    }

                // e.NewIndex is the source index the item was deleted from, so the entry still
                // carrying that BaseIndex is the one removed.
                case ListChangedType.ItemDeleted:
                    {
                        // Remove from index
                        position = e.NewIndex;
                        originalPosition = GetViewPosition(position);
                        if (originalPosition != -1)
                        {
                            _viewIndex.RemoveAt(originalPosition);
                        }

                        // Re-index all the items

                        foreach (var listItem in _viewIndex)
                        {
                            // Only entries strictly after the deleted index move down, since the
                            // entry at that index is already gone. Example: entries 0, 1, 2 and
                            // index 1 deleted leaves entries 0 and 1.
                            if (listItem.BaseIndex > e.NewIndex)
                            {
                                listItem.BaseIndex = listItem.BaseIndex - 1;
                            }
                        }

                        if (originalPosition > -1)
                        {
                            OnListChanged(new ListChangedEventArgs(e.ListChangedType, originalPosition));
                        }

                        break;
                    }

                // Reset, moves and descriptor changes are not patched; the whole view is rebuilt,
                // which raises its own Reset.
                default:
                    {
                        UpdateView();
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps a view position to a source index; an out-of-range position throws from the
        /// List&lt;T&gt; indexer.
        /// </summary>
        private int GetOriginalPosition(int viewPosition)
        {
            return _viewIndex[viewPosition].BaseIndex;
        }

        /// <summary>
        /// Linear scan for the first entry whose BaseIndex matches; -1 when the source item is
        /// filtered out or the position is -1.
        /// </summary>
        private int GetViewPosition(int originaPosition)
        {
            int result = -1;
            for (int i = 0; i <= _viewIndex.Count - 1; i++)
            {
                if (_viewIndex[i].BaseIndex == originaPosition)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the index from the source list, re-applies filter and sort, and always finishes
        /// with a Reset notification.
        /// </summary>
        private void UpdateView()
        {
            int index = 0;
            PropertyDescriptorCollection props = GetSortProperties();
            this._viewIndex.Clear();
            // Reading FilterEngine here creates a default engine if none exists yet.
            var filtar = FilterEngine;

            // Build the view index with lightweight objects containing
            // the item and the original position in the binding list

            if (string.IsNullOrEmpty(this._filterString))
            {
                foreach (var item in _list)
                {
                    _viewIndex.Add(new ListItem(item, index, props));
                    index += 1;
                }

                _filtered = false;
            }
            else
            {
                foreach (T item in _list)
                {
                    if (filtar.Evaluate(item))
                    {
                        _viewIndex.Add(new ListItem(item, index, props));
                    }

                    // The counter advances for every source item, passed or not, so BaseIndex
                    // stays the true source index. Example: source A, B, C with a filter keeping A
                    // and C gives entries (A, 0) and (C, 2).
                    index += 1;
                }

                _filtered = true;
            }

            // The sort is re-applied without its own notification because the Reset below covers
            // it.
            if (_sorted)
            {
                SortView(false);
            }

            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        /// <summary>
        /// Loads the comparer from the current criteria and sorts the index. With no criteria the
        /// comparer orders by BaseIndex, which restores source order and clears _sorted. Callers
        /// that raise their own Reset pass false.
        /// </summary>
        private void SortView(bool raiseListChanged)
        {
            if (_sortProperty is object)
            {
                _sortComparer.SetSortCriteria(_sortProperty, _sortDirection);
                _sorted = true;
            }
            else if (_sortDescriptions != null && _sortDescriptions.Count > 0)
            {
                _sortComparer.SetSortCriteria(_sortDescriptions);
                _sorted = true;
            }
            else
            {
                _sortComparer.SetSortCriteria();
                _sorted = false;
            }

            // List<T>.Sort is not stable, so entries that compare equal may change their relative
            // order between sorts.
            _viewIndex.Sort(_sortComparer);

            if (raiseListChanged)
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        /// <summary>
        /// Clearing every criterion makes SortView fall back to source order and raise a Reset.
        /// </summary>
        private void UndoSort()
        {
            _sortProperty = null;
            _sortDirection = ListSortDirection.Ascending;
            _sortDescriptions = null;
            SortView(true);
        }

        /// <summary>
        /// Exact, case-sensitive match of the name against the properties TypeDescriptor reports
        /// for T; null for an empty name or when no property matches.
        /// </summary>
        private PropertyDescriptor? GetPropertyDescriptor(string? propertyName)
        {
            PropertyDescriptor propDesc = null;
            if (!string.IsNullOrEmpty(propertyName))
            {
                Type tItem = typeof(T);
                foreach (PropertyDescriptor itemProp in TypeDescriptor.GetProperties(tItem))
                {
                    if (itemProp.Name == propertyName)
                    {
                        propDesc = itemProp;
                        break;
                    }
                }
            }

            return propDesc;
        }

        #endregion
        #region | Public IList<T> Interface |

        /// <summary>
        /// Appends to the source list; the view only gains the item through SourceChanged when the
        /// source raises ItemAdded.
        /// </summary>
        public void Add(T item)
        {
            // The sequence is one more than the current source count, e.g. 5 when the source holds
            // 4 items, regardless of how many items the view shows.
            item.setSequence(_list.Count + 1);

            _list.Add(item);
        }

        /// <summary>
        /// Clears the source; the view empties only when the source reports the change.
        /// </summary>
        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(T item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Copies in view order and only visible items, so the array needs room for Count elements
        /// from arrayIndex.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            for (int i = 0; i < _viewIndex.Count; i++)
                array[arrayIndex + i] = this[i];
        }

        /// <summary>
        /// Counts visible items, which is fewer than the source count while a filter excludes
        /// items.
        /// </summary>
        public int Count
        {
            get
            {
                return _viewIndex.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _list.IsReadOnly;
            }
        }

        public bool Remove(T item)
        {
            return _list.Remove(item);
        }

        /// <summary>
        /// The enumerator reads the live index, so changes to the view during enumeration are
        /// visible to it.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return new ViewEnumerator(_list, _viewIndex);
        }

        /// <summary>
        /// The source index is translated to a view position; the result is -1 when the item is not
        /// in the source or is filtered out.
        /// </summary>
        public int IndexOf(T item)
        {
            return GetViewPosition(_list.IndexOf(item));
        }

        /// <summary>
        /// The index is a source position, unlike the indexer and RemoveAt, which take view
        /// positions.
        /// </summary>
        public void Insert(int index, T item)
        {
            _list.Insert(index, item);
        }

        /// <summary>
        /// Reads through the view index, so position 0 is the first visible item in the current
        /// sort order.
        /// </summary>
        public T this[int index]
        {
            get
            {
                ListItem li = _viewIndex[index];
                return _list[li.BaseIndex];
            }

            // Replaces the source item at the mapped source position; the view follows only
            // through the source's notification.
            set
            {
                _list[GetOriginalPosition(index)] = value;
            }
        }

        /// <summary>
        /// The view position is translated before removal, so the item removed is the one visible
        /// at that position.
        /// </summary>
        public void RemoveAt(int index)
        {
            _list.RemoveAt(GetOriginalPosition(index));
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
           return GetEnumerator();
        }

        #endregion


        /// <summary>
        /// One view entry: a source item, its source index and cached property values for sorting.
        /// </summary>
        private class ListItem
        {
            #region | Private Fields |
            private T _item;
            private int _baseIndex;
            #endregion

            /// <summary>
            /// Cache keyed by PropertyDescriptor; the indexer of HybridDictionary returns null for
            /// a missing key.
            /// </summary>
            private HybridDictionary _itemValues = new HybridDictionary();

            public T Item
            {
                get
                {
                    return _item;
                }
            }


            public int BaseIndex
            {
                get
                {
                    return _baseIndex;
                }
                set
                {
                    _baseIndex = value;
                }
            }



            /// <summary>
            /// No values are cached here; GetPropertyValue fills the cache on first use.
            /// </summary>
            public ListItem(T item, int baseIndex)
            {
                _item = item;
                _baseIndex = baseIndex;
            }


            public ListItem(T item, int baseIndex, PropertyDescriptorCollection properties)
            {
                _item = item;
                _baseIndex = baseIndex;
                CachePropertyValues(properties);
            }

            /// <summary>
            /// Returns the cached value, reading the property from the item only when nothing is
            /// stored.
            /// </summary>
            public object GetPropertyValue(PropertyDescriptor propertyDesc)
            {
                object result = _itemValues[propertyDesc];
                // A cached null cannot be told apart from a missing key, so null property values
                // are read again on every call.
                if (ReferenceEquals(result, null))
                {
                    result = propertyDesc.GetValue(_item);
                    _itemValues[propertyDesc] = result;
                }

                return result;
            }

            /// <summary>
            /// Values are read once when the entry is built, so the cache holds a snapshot;
            /// SourceChanged rebuilds the entry when the source reports a change.
            /// </summary>
            public void CachePropertyValues(PropertyDescriptorCollection properties)
            {
                foreach (PropertyDescriptor prop in properties)
                    _itemValues[prop] = prop.GetValue(_item);
            }
        }


        #region | Internal Sorting Class |

        /// <summary>
        /// Orders view entries in one of three modes: one property with a direction, several sort
        /// descriptions in order, or source order by BaseIndex when neither is set.
        /// </summary>
        private class SortComparer : IComparer<ListItem>
        {
            #region | Constructor |

            public SortComparer()
            {
            }

            public SortComparer(PropertyDescriptor propDesc, ListSortDirection direction)
            {
                this._propDesc = propDesc;
                this._direction = direction;
            }

            public SortComparer(ListSortDescriptionCollection sortCollection)
            {
                this._sortCollection = sortCollection;
            }

            #endregion

            #region | Private Fields |

            private ListSortDescriptionCollection _sortCollection = null;
            private PropertyDescriptor _propDesc = null;
            private ListSortDirection _direction = ListSortDirection.Ascending;

            #endregion
            #region | Set Methods |

            /// <summary>
            /// Returns the comparer to source-order mode.
            /// </summary>
            public void SetSortCriteria()
            {
                this._propDesc = null;
                this._direction = ListSortDirection.Ascending;
                this._sortCollection = null;
            }

            public void SetSortCriteria(PropertyDescriptor propDesc, ListSortDirection direction)
            {
                this._propDesc = propDesc;
                this._direction = direction;
                this._sortCollection = null;
            }

            public void SetSortCriteria(ListSortDescriptionCollection sortCollection)
            {
                this._propDesc = null;
                this._direction = ListSortDirection.Ascending;
                this._sortCollection = sortCollection;
            }

            #endregion

            #region | IComparer |

            /// <summary>
            /// The single property wins over sort descriptions if both were somehow set; an empty
            /// description collection falls through to source order.
            /// </summary>
            public int Compare(ListItem x, ListItem y)
            {
                if (this._propDesc is object)
                {
                    // Sort on a single column

                    object xValue = x.GetPropertyValue(this._propDesc);
                    object yValue = y.GetPropertyValue(this._propDesc);
                    return CompareValues(xValue, yValue, this._direction);
                }
                else if (_sortCollection is object && _sortCollection.Count > 0)
                {
                    // Sort on multiple columns
                    return MultiPropertyComparer(x, y);
                }
                else
                {
                    // Just do the default sort
                    return x.BaseIndex.CompareTo(y.BaseIndex);
                }
            }

            #endregion

            #region | Private Methods |

            /// <summary>
            /// Example for a descending sort: x = 3 and y = 5 give CompareTo = -1, which is negated
            /// to 1, so 5 sorts before 3.
            /// </summary>
            private int CompareValues(object xValue, object yValue, ListSortDirection direction)
            {
                int result = 0;
                bool valueCompared = false;

                // if values implement ICompare then use the IComparable interface
                IComparable icX = xValue as IComparable;
                // Comparison uses x's IComparable if it has one. Otherwise it uses y's, with the
                // result negated, so both paths give the same order.
                if (icX is object)
                {
                    result = icX.CompareTo(yValue);
                    valueCompared = true;
                }
                else
                {
                    // Check reverse
                    IComparable icY = yValue as IComparable;
                    if (icY is object)
                    {
                        result = -icY.CompareTo(xValue);
                        valueCompared = true;
                    }
                }

                // Last Resort, compare strings
                if (!valueCompared)
                {
                    // This path is reached only when neither value is IComparable. A null value
                    // sorts first here.
                    result = string.Compare(xValue?.ToString(), yValue?.ToString());
                }

                // If descending sort then reverse comparison
                if (direction == ListSortDirection.Descending)
                    result = result * -1;
                return result;
            }

            /// <summary>
            /// Compares description by description and stops at the first that tells the items
            /// apart. Example: for "Name ASC, Age DESC", two equal names are ordered by Age,
            /// highest first.
            /// </summary>
            private int MultiPropertyComparer(ListItem x, ListItem y)
            {
                int result = 0;
                int collectionPosition = 0;

                // The non-short-circuit & evaluates both tests on every pass, which has no side
                // effects here.
                while (collectionPosition < this._sortCollection.Count & result == 0)
                {
                    // Get next sort
                    ListSortDescription sortInfo = (ListSortDescription)this._sortCollection[collectionPosition];

                    // Get entities
                    object xValue = x.GetPropertyValue(sortInfo.PropertyDescriptor);
                    object yValue = y.GetPropertyValue(sortInfo.PropertyDescriptor);

                    result = CompareValues(xValue, yValue, sortInfo.SortDirection);
                    collectionPosition += 1;
                }

                return result;
            }

            #endregion
        }

        #endregion


        /// <summary>
        /// Walks the view index in order and yields source items through each entry's BaseIndex.
        /// </summary>
        private class ViewEnumerator : IEnumerator<T>, IEnumerator, IDisposable
        {


            private IList<T> _list;
            private List<ListItem> _viewIndex;
            private int _index;

            /// <summary>
            /// Starts before the first entry, so Current is valid only after MoveNext has returned
            /// true.
            /// </summary>
            public ViewEnumerator(IList<T> List, List<ListItem> viewIndex)
            {
                _list = List;
                _viewIndex = viewIndex;
                Reset();
            }


            object IEnumerator.Current
            {
                get
                {
                    return _list[_viewIndex[_index].BaseIndex];
                }
            }

            public T Current
            {
                get
                {
                    return _list[_viewIndex[_index].BaseIndex];
                }
            }



            public bool MoveNext()
            {
                // Compares against the live count, so entries added during enumeration are still
                // reached.
                if (_index < _viewIndex.Count - 1)
                {
                    _index += 1;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Setting -1 places the enumerator before the first entry again.
            /// </summary>
            public void Reset()
            {
                _index = -1;
            }


            #region IDisposable Support
            /// <summary>
            /// The enumerator holds no resources; Dispose only records that it was called.
            /// </summary>
            private bool _disposedValue = false;

            protected virtual void Dispose(bool disposing)
            {
                if (!_disposedValue)
                {
                    if (disposing)
                    {
                    }
                }

                _disposedValue = true;
            }


            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            #endregion


        }



        #region | Private Plumbing |
        /// <summary>
        /// The explicitly implemented non-generic interface members below forward to the typed
        /// public members, mostly through helpers whose names end in 1.
        /// </summary>
        int IBindingList.Find(PropertyDescriptor property, object key) => Find1(property, key);

        private void CopyTo1(Array array, int index)
        {
            // The cast requires the array to be a T[]; any other array type throws
            // InvalidCastException.
            CopyTo((T[])array, index);
        }

        void ICollection.CopyTo(Array array, int index) => CopyTo1(array, index);

        public int Count1
        {
            get
            {
                return Count;
            }
        }

        int ICollection.Count => Count1;

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return null;
            }
        }


        /// <summary>
        /// Casts and adds through Add, and returns 0 in every case.
        /// </summary>
        public int Add1(object value)
        {
            Add((T)value);
            return 0;
        }

        int IList.Add(object value) => Add1(value);

        public void Clear1()
        {
            Clear();
        }

        void IList.Clear() => Clear1();

        public bool Contains1(object value)
        {
            return Contains((T)value);
        }

        bool IList.Contains(object value) => Contains1(value);

        public int IndexOf1(object value)
        {
            return IndexOf((T)value);
        }

        int IList.IndexOf(object value) => IndexOf1(value);

        public void Insert1(int index, object value)
        {
            Insert(index, (T)value);
        }

        void IList.Insert(int index, object value) => Insert1(index, value);

        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        public bool IsReadOnly1
        {
            get
            {
                return IsReadOnly;
            }
        }

        bool IList.IsReadOnly => IsReadOnly1;

        object IList.this[int index]
        {
            get
            {
               return (object)this[index];
            }

            set
            {
                this[index] = (T)value;
            }
        }

        public void Remove1(object value)
        {
            Remove((T)value);
        }

        void IList.Remove(object value) => Remove1(value);

        public void RemoveAt1(int index)
        {
            RemoveAt(index);
        }

        void IList.RemoveAt(int index) => RemoveAt1(index);

        /// <summary>
        /// Lets the source handle cancellation when it implements ICancelAddNew; otherwise removes
        /// the item directly from the source list.
        /// </summary>
        public void CancelNew(int itemIndex)
        {
            var icList = _list as ICancelAddNew;
            if (icList is object)
            {
                icList.CancelNew(itemIndex);
            }
            else
            {
                // itemIndex is used as a source position as given; it is not translated from a
                // view position.
                _list.RemoveAt(itemIndex);
            }
        }

        /// <summary>
        /// Nothing happens when the source does not implement ICancelAddNew.
        /// </summary>
        public void EndNew(int itemIndex)
        {
            var icList = _list as ICancelAddNew;
            if (icList is object)
            {
                icList.EndNew(itemIndex);
            }
        }


        /// <summary>
        /// Determines if the view can be sorted on multiple criteria
        /// </summary>
        /// <value>True if advanced sorting is supported</value>
        /// <returns>True</returns>
        public bool SupportsAdvancedSorting
        {
            // True.
            get
            {
                return true;
            }
        }

        public bool SupportsFiltering
        {
            get
            {
                return true;
            }
        }
        #endregion
        #region | IBindingList Implementation |


        #region | Events |
        /// <summary>
        /// Handlers are kept in onListChanged, which OnListChanged invokes with view positions.
        /// </summary>
        public event ListChangedEventHandler ListChanged
        {
            add
            {
                onListChanged = (ListChangedEventHandler)Delegate.Combine(onListChanged, value);
            }

            remove
            {
                onListChanged = (ListChangedEventHandler)Delegate.Remove(onListChanged, value);
            }
        }

        /// <summary>
        /// With no subscribers nothing is raised.
        /// </summary>
        protected virtual void OnListChanged(ListChangedEventArgs ev)
        {
            if (onListChanged is object)
            {
                onListChanged.Invoke(this, ev);
            }
        }

        #endregion

        #region | BindingList Methods |

        /// <summary>
        /// Determines the index of the item in the View whose named property equals the key
        /// </summary>
        /// <param name="property">The name of the property to search</param>
        /// <param name="key">The value of the property to compare</param>
        /// <returns>-1 if not found or the property does not exist</returns>
        public int Find(string property, object key)
        {
            // An unknown or empty property name yields -1 before any search.
            PropertyDescriptor propDesc = GetPropertyDescriptor(property);
            if (propDesc is object)
            {
                return Find1(propDesc, key);
            }

            return -1;
        }

        /// <summary>
        /// Determines the index of the specified item property in the View
        /// </summary>
        /// <param name="property">The Property to search</param>
        /// <param name="key">The value of the property to compare</param>
        /// <returns>-1 if not found or the property value does not exist</returns>
        public int Find1(PropertyDescriptor property, object key)
        {
            // Searches in view order and returns the view position of the first item whose
            // property value equals the key by object.Equals.
            if (this.Count == 0)
            {
                return -1;
            }

            for (int i = 0; i < this.Count; i++)
            {
                T item = this[i];
                // A null property value is compared safely and does not throw.
                if (object.Equals(property.GetValue(item), key))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Used when AllowNew is true, creates a new instance of T
        /// </summary>
        /// <returns>The new instance</returns>
        public object AddNew()
        {
            // When the source supports binding, its AddNew creates and adds the item, and the
            // source's ItemAdded notification reaches SourceChanged. Otherwise a new T is created
            // here and not added to any list. The cast throws if the source returns an item that
            // is not a T.
            T newItem;
            if (_supportsBinding)
            {
                newItem = (T)_bindingList.AddNew();
            }
            else
            {
                newItem = new T();
            }

            return newItem;
        }

        /// <summary>
        /// Editing is allowed only when the underlying list supports binding and allows it
        /// </summary>
        public bool AllowEdit
        {
            // Without a binding-capable source, AllowEdit, AllowNew and AllowRemove all report
            // false.
            get
            {
                if (_supportsBinding)
                {
                    return _bindingList.AllowEdit;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool AllowNew
        {
            get
            {
                if (_supportsBinding)
                {
                    return _bindingList.AllowNew;
                }
                else
                {
                    return false;
                }
            }
        }


        public bool AllowRemove
        {
            get
            {
                if (_supportsBinding)
                {
                    return _bindingList.AllowRemove;
                }
                else
                {
                    return false;
                }
            }
        }



        /// <summary>
        /// Adds an index to the underlying binding list.
        /// </summary>
        /// <param name="property">The property to index</param>
        public void AddIndex(PropertyDescriptor property)
        {
            // Index requests are passed to a binding-capable source and ignored otherwise.
            if (_supportsBinding)
            {
                _bindingList.AddIndex(property);
            }
        }


        /// <summary>
        /// Sorts the view based on a property and sorting direction
        /// </summary>
        /// <param name="property">Property on T to sort on</param>
        /// <param name="direction">Ascending or Descending</param>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            // Clearing the descriptions lets the single property take effect; SortView sorts and
            // raises a Reset.
            _sortProperty = property;
            _sortDirection = direction;
            _sortDescriptions = null;
            SortView(true);
        }


        /// <summary>
        /// Direction is reset to Ascending because each description carries its own. An empty
        /// collection leaves no criteria, so SortView restores source order and clears IsSorted.
        /// </summary>
        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            _sortDescriptions = sorts;
            _sortDirection = ListSortDirection.Ascending;
            _sortProperty = null;
            SortView(true);
        }

        /// <summary>
        /// Gets or sets the filter to be used to exclude items 
        /// from the collection of items returned by the datasource
        /// </summary>
        /// <value>What to filter on</value>
        public string Filter1
        {
            // Mirrors Filter.
            get
            {
                return Filter;
            }

            set
            {
                Filter = value;
            }
        }


        /// <summary>
        /// Removes any previously set filter
        /// </summary>
        public void RemoveFilter()
        {
            // An empty filter makes UpdateView show every source item; if the filter is already
            // empty nothing happens.
            Filter = string.Empty;
        }


        /// <summary>
        /// Removes an index from the underlying binding list
        /// </summary>
        public void RemoveIndex(PropertyDescriptor property)
        {
            // Forwarded only to a binding-capable source.
            if (_supportsBinding)
            {
                _bindingList.RemoveIndex(property);
            }
        }

        /// <summary>
        /// Reverts the View to an unsorted state
        /// </summary>
        public void RemoveSort()
        {
            // Restores source order and raises a Reset.
            UndoSort();
        }

        /// <summary>
        /// Indicates whether the View is currently sorted
        /// </summary>
        public bool IsSorted
        {
            // Updated by SortView, so it is false after an empty description collection or
            // RemoveSort.
            get
            {
                return _sorted;
            }
        }

        /// <summary>
        /// The current contextual sort direction
        /// </summary>
        /// <value>The current sort direction</value>
        /// <returns>ListSortDirection.Ascending or ListSortDirection.Descending</returns>
        public ListSortDirection SortDirection
        {
            // Set by the single-property ApplySort; Ascending while sort descriptions or no sort
            // are in force.
            get
            {
                return _sortDirection;
            }
        }


        /// <summary>
        /// The current contextual sort property
        /// </summary>
        /// <value>Property being used for sort</value>
        /// <returns>A descriptor for the property</returns>
        public PropertyDescriptor SortProperty
        {
            // Null while sorting by descriptions or not sorting.
            get
            {
                return _sortProperty;
            }
        }


        /// <summary>
        /// The collection impments IBindingList so returns True
        /// </summary>
        /// <returns>True, the collection supports change notification</returns>
        public bool SupportsChangeNotification
        {
            // True.
            get
            {
                return true;
            }
        }


        /// <summary>
        /// The collection supports searching so returns True
        /// </summary>
        public bool SupportsSearching
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// The collection supports sorting so returns True
        /// </summary>
        /// <returns>True, able to sort the collection</returns>
        public bool SupportsSorting
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region | Sorting methods |

        /// <summary>
        /// The sort descriptions currently applied to the View
        /// </summary>
        public ListSortDescriptionCollection SortDescriptions
        {
            // Null while a single sort property is in force or no sort is set.
            get
            {
                return _sortDescriptions;
            }
        }

        /// <summary>
        /// The sort expression of the view
        /// </summary>
        /// <value>Property names with ASC or DESC, separated by commas</value>
        /// <returns>String value</returns>

        public string Sort
        {
            // Builds an ORDER BY-style text from the active criteria, e.g. "Name ASC, Age DESC";
            // empty when no sort is set.
            get
            {
                // Converts the public sorting properties into a suitable ORDER BY clause
                string result = string.Empty;
                if (_sortProperty is object)
                {
                    // Single sort
                    result = GetSortString(_sortProperty, _sortDirection);
                }
                else if (_sortDescriptions is object && _sortDescriptions.Count > 0)
                {
                    // Complex sort
                    var sortString = new System.Text.StringBuilder();
                    foreach (ListSortDescription desc in _sortDescriptions)
                    {
                        if (sortString.Length > 0)
                            sortString.Append(", ");
                        sortString.Append(GetSortString(desc.PropertyDescriptor, desc.SortDirection));
                    }

                    result = sortString.ToString();
                }

                return result;
            }

            // Null or empty removes the sort. Otherwise the value is split on commas: a single
            // part becomes a single-property sort and several parts become sort descriptions.
            // Example: "Name DESC, Age" gives Name descending then Age ascending.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    UndoSort();
                }
                else
                {
                    // Use Regular Exp to parse the string into its sort properties and directions
                    string[] sortArray = value.Split(',');

                    // Each part is trimmed before parsing, so spaces around the commas are
                    // accepted.
                    if (sortArray.Length == 1)
                    {
                        var sortInfo = GetSortDescription(sortArray[0].Trim());
                        ApplySort(sortInfo.PropertyDescriptor, sortInfo.SortDirection);
                    }
                    else
                    {
                        var sortCollection = new List<ListSortDescription>();
                        for (int i = 0, loopTo = sortArray.Length - 1; i <= loopTo; i++)
                            sortCollection.Add(GetSortDescription(sortArray[i].Trim()));
                        var sorts = new ListSortDescriptionCollection(sortCollection.ToArray());
                        ApplySort(sorts);
                    }
                }
            }
        }

        /// <summary>
        /// Formats one criterion as the property name followed by ASC or DESC.
        /// </summary>
        private string GetSortString(PropertyDescriptor prop, ListSortDirection sortDirection)
        {
            string field = prop.Name;
            string direction = sortDirection == ListSortDirection.Ascending ? "ASC" : "DESC";
            return string.Format("{0} {1}", field, direction);
        }

        /// <summary>
        /// Parses one criterion such as "Name", "Name desc" or "[Unit Price] ASC" into a sort
        /// description. Bracketed names may contain spaces. Invalid syntax or an unknown property
        /// throws ArgumentException.
        /// </summary>
        private ListSortDescription GetSortDescription(string input)
        {
            string propName;
            ListSortDirection direction = ListSortDirection.Ascending;

            // Get the components of the sort
            var options = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture;
            // IgnoreCase makes the direction keyword case-insensitive, and ExplicitCapture keeps
            // only the named Property and Direction groups.
            var rxSort = new Regex(@"^((\[(?<Property>.+)\])|(?<Property>\S+))([ ]+(?<Direction>ASC|DESC))?$", options);
            var m = rxSort.Match(input);

            if (m is object && m.Success)
            {
                propName = m.Groups["Property"].Value;
                var g = m.Groups["Direction"];
                if (g is object && g.Success)
                {
                    // Uppercasing lets "desc" and "DESC" both select Descending; a missing
                    // direction leaves Ascending.
                    string directionInput = g.Value.ToUpper();
                    direction = directionInput == "ASC" ? ListSortDirection.Ascending : ListSortDirection.Descending;
                }
            }
            else
            {
                throw new ArgumentException("Invalid sort expression");
            }

            // Get the PropertyInfo and check that it exists
            var prop = GetPropertyDescriptor(propName);
            // The property lookup is exact and case-sensitive, so a name that matches the pattern
            // but not a property of T is rejected here.
            if (prop is null)
                throw new ArgumentException("The property '" + propName + "' is not a property of the list item type.");

            // Return the sort description
            return new ListSortDescription(prop, direction);
        }


        #endregion
        #endregion //IBindingList
    }
}
