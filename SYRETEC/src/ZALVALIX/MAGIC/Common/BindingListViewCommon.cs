/*
 * Presents a filtered and sorted view over a wrapped IList<T> without reordering that list. The
 * view is a list of ListItem entries, each holding a base index into the wrapped list plus cached
 * values of the sort properties. UpdateView rebuilds the entries by running each item through the
 * filter engine, and SortView orders them with SortComparer. When the wrapped list is an
 * IBindingList, its ListChanged events reach SourceChanged, which adjusts base indexes for adds,
 * changes and deletes instead of rebuilding. The indexer, enumerator, Count and Find work in view
 * positions mapped back to base indexes, while Add, Insert, Contains, Clear and Remove go straight
 * to the wrapped list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Specialized;


namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    /// <summary>
    /// T must be a CommonListItem with a parameterless constructor; the new() constraint is what
    /// lets AddNew create an item when the wrapped list cannot.
    /// </summary>
    public class BindingListViewCommon<T> : IList<T>, ICollection<T>, IEnumerable<T>, IEnumerable, IBindingList, ICollection, IList, ICancelAddNew, IBindingListView where T : CommonListItem, new()
    {
        /// Private ListItem class encapsulates a list item along with its
        /// original position and cached property values.
        private class ListItem
        {
            private T _item;
            /// <summary>
            /// Position of the item in the wrapped list, not in the view; SourceChanged shifts it
            /// when rows are inserted or deleted ahead of it.
            /// </summary>
            private int _baseIndex;

            #region Public Properties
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
            #endregion Public Properties

            // Stores original values of the properties corresponding to sort criteria.
            private HybridDictionary _itemValues = new HybridDictionary();

            /// <summary>
            /// Builds an entry with an empty cache, which GetPropertyValue fills on first read.
            /// </summary>
            public ListItem(T item, int baseIndex)
            {
                _item = item;
                _baseIndex = baseIndex;
            }

            // Caches the values of the watched properties for the managed object.
            public ListItem(T item, int baseIndex, PropertyDescriptorCollection properties)
            {
                _item = item;
                _baseIndex = baseIndex;
                CachePropertyValues(properties);
            }

            /// <summary>
            /// Returns the cached value for the descriptor, reading it from the item and caching it
            /// when absent. A missing key and a cached null both read as null from
            /// HybridDictionary, so a null property value is read from the item again on every
            /// call.
            /// </summary>
            public object GetPropertyValue(PropertyDescriptor propertyDesc)
            {
                object result = _itemValues[propertyDesc];
                if (result == null)
                {
                    result = propertyDesc.GetValue(_item);
                    _itemValues[propertyDesc] = result;
                    
                }
                
                return result;
            }

            /// <summary>
            /// Snapshots each property now, so later edits to the item are not seen by the sorter
            /// until the entry is rebuilt, as SourceChanged does for ItemChanged.
            /// </summary>
            public void CachePropertyValues(PropertyDescriptorCollection properties)
            {
                foreach (PropertyDescriptor prop in properties)
                {
                   _itemValues[prop] = prop.GetValue(_item);
                   
                }
            }
        }

        /// <summary>
        /// Orders view entries by their cached property values; each SetSortCriteria overload
        /// clears the other criteria, so at most one of the single property and the description
        /// collection is set.
        /// </summary>
        class SortComparer : IComparer<ListItem>
        {
            private ListSortDescriptionCollection _sortCollection = null;
            private PropertyDescriptor _propDesc = null;
            private ListSortDirection _direction = ListSortDirection.Ascending;

            public SortComparer()
            {
            }

            public SortComparer(PropertyDescriptor propDesc, ListSortDirection direction)
            {
                _propDesc = propDesc;
                _direction = direction;
            }

            public SortComparer(ListSortDescriptionCollection sortCollection)
            {
                _sortCollection = sortCollection;
            }

            /// <summary>
            /// Clears all criteria, so Compare falls back to base index order, which restores the
            /// wrapped list's order.
            /// </summary>
            public void SetSortCriteria()
            {
                _propDesc = null;
                _direction = ListSortDirection.Ascending;
                _sortCollection = null;
            }

            public void SetSortCriteria(PropertyDescriptor propDesc, ListSortDirection direction)
            {
                _propDesc = propDesc;
                _direction = direction;
                _sortCollection = null;
            }

            public void SetSortCriteria(ListSortDescriptionCollection sortCollection)
            {
                _propDesc = null;
                _direction = ListSortDirection.Ascending;
                _sortCollection = sortCollection;
            }

            /// <summary>
            /// A single property takes precedence over a description collection; with neither,
            /// entries sort by BaseIndex, so entries with base 2, 0, 1 come back as 0, 1, 2.
            /// </summary>
            public int Compare(ListItem x, ListItem y)
            {
                
                if (_propDesc != null)
                {
                    object xObj = x.GetPropertyValue(_propDesc);
                    object yObj = y.GetPropertyValue(_propDesc);
                    return CompareValues(xObj, yObj, _direction);
                }
                else if (_sortCollection != null && _sortCollection.Count > 0)
                {
                    return MultiPropertyComparer(x, y);
                }
                else
                {
                    return x.BaseIndex.CompareTo(y.BaseIndex);
                }
            }

            /// <summary>
            /// The left value's CompareTo is tried first. If only the right value is IComparable,
            /// its result is negated. When neither is comparable, both sides are compared as
            /// strings, and a null value sorts first there.
            /// Descending flips the sign after the comparison.
            /// </summary>
            private int CompareValues(object xValue, object yValue, ListSortDirection direction)
            {
                int retValue = 0;

                bool isComparable = false;

                IComparable xObj = xValue as IComparable;

                if (xObj != null)
                {
                    // Example: an int left value of 3 against 7 gives a negative result, so x
                    // sorts before y when ascending.
                    retValue = xObj.CompareTo(yValue);

                    isComparable = true;
                }
                else
                {
                    IComparable yObj = yValue as IComparable;

                    if (yObj != null)
                    {
                        // yObj.CompareTo answers from the right side, so the sign is flipped to
                        // keep the result meaning x relative to y.
                        retValue = -yObj.CompareTo(xValue);

                        isComparable = true;
                    }
                }

                if (isComparable == false)
                {
                    // The null-conditional ToString turns a null value into a null string, which
                    // string.Compare orders before any non-null string.
                    retValue = string.Compare(xValue?.ToString(), yValue?.ToString());
                }

                if (direction == ListSortDirection.Descending)
                    retValue *= -1;

                return retValue;
            }

            /// <summary>
            /// Walks the descriptions in order and stops at the first one that tells the rows
            /// apart. With "LastName ASC, FirstName DESC", two rows sharing a LastName are then
            /// ordered by FirstName descending; rows equal on every key return 0.
            /// </summary>
            private int MultiPropertyComparer(ListItem x, ListItem y)
            {
                int retValue = 0;

                int propIndex = 0;

                while (retValue == 0 && propIndex < _sortCollection.Count)
                {
                    ListSortDescription listSort = _sortCollection[propIndex];
                    object xObj = x.GetPropertyValue(listSort.PropertyDescriptor);
                    object yObj = y.GetPropertyValue(listSort.PropertyDescriptor);

                    retValue = CompareValues(xObj, yObj, listSort.SortDirection);
                    propIndex++;
                }

                return retValue;
            }
        }

        /// <summary>
        /// Walks the shared entry list by position; it holds the live list rather than a copy, so a
        /// rebuild during enumeration changes what it yields.
        /// </summary>
        class ViewEnumerator : IEnumerator<T>, IEnumerator, IDisposable
        {
            private IList<T> _list;
            private List<ListItem> _viewIndex;
            private int _index;

            private bool disposedValue = false;

            public ViewEnumerator(IList<T> List, List<ListItem> viewIndex)
            {
                _list = List;
                _viewIndex = viewIndex;
                Reset();
            }

            public T Current
            {
                get
                {
                    // Reads the wrapped list at the entry's base index rather than the entry's
                    // stored Item, so a replaced item shows its current object.
                    return _list[_viewIndex[_index].BaseIndex];
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return _list[_viewIndex[_index].BaseIndex];
                }
            }

            public bool MoveNext()
            {
                // With 3 entries, _index moves from -1 through 0, 1 and 2, and the fourth call
                // returns false; an empty view returns false at once.
                if(_index < _viewIndex.Count - 1)
                {
                    _index++;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            public void Reset()
            {
                // -1 places the enumerator before the first entry, so Current is meaningful only
                // after MoveNext returns true.
                _index = -1;
            }

            /// <summary>
            /// Holds no resources; it only records that disposal happened.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        
                    }
                }
                disposedValue = true;
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
        
        private IList<T> _list;
        /// <summary>
        /// True exactly when _bindingList is set; both change only in the List setter.
        /// </summary>
        private Boolean _supportsBinding;
        private IBindingList _bindingList;
        /// <summary>
        /// Records whether SortView last had criteria; UpdateView reads it to decide whether to
        /// re-sort after a rebuild.
        /// </summary>
        private bool _sorted = false;
        private ListSortDirection _sortDirection = ListSortDirection.Ascending;
        private PropertyDescriptor _sortProperty = null;
        /// <summary>
        /// Kept apart from _sortProperty by ApplySort and UndoSort; SortView and the comparer check
        /// _sortProperty first.
        /// </summary>
        private ListSortDescriptionCollection _sortDescriptions = null;
        private bool _filtered = false;
        private string _filterString = string.Empty;
        private IFilterEngine<T> _filterEngine = null;
        /// <summary>
        /// One entry per visible row in display order, each holding a base index into _list.
        /// </summary>
        private List<ListItem> _viewIndex = new List<ListItem>();
        private SortComparer _sortComparer = new SortComparer();
        private event ListChangedEventHandler onListChanged;

        #region filter and sort

        #region IBindingListView
        public string FilterString
        {
            get
            {
                return this._filterString;
            }
            set
            {
                // Setting the same string again does nothing; a new string rebuilds the view.
                if (this._filterString != value)
                {
                    this._filterString = value;
                    // The FilterEngine setter replaces null with a fresh DefaultFilterEngine for
                    // the new string, so any engine passed to the constructor is dropped here.
                    this.FilterEngine = null;
                    UpdateView();
                }
            }
        }

        public string Sort
        {
            get
            {
                // Renders the criteria as text, e.g. a single descending sort on Name gives "Name
                // DESC" and a two-key sort gives "Name DESC, Age ASC"; empty when unsorted.
                string sortStr = string.Empty;

                if (_sortProperty != null)
                {
                    sortStr = GetSortString(_sortProperty, _sortDirection);
                }
                else if (_sortDescriptions != null && _sortDescriptions.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();

                    foreach (ListSortDescription listSort in _sortDescriptions)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(GetSortString(listSort.PropertyDescriptor, listSort.SortDirection));
                    }
                    
                    sortStr = sb.ToString();
                }

                return sortStr;
            }
            set
            {

                // Null or empty clears every sort criterion and returns rows to wrapped list
                // order.
                if (value == null || value == string.Empty)
                {
                    UndoSort();
                }
                else
                {

                    // Splits on every comma before parsing; one key goes through the
                    // single-property ApplySort, two or more through the collection overload,
                    // which leaves SortProperty null.
                    string[] sortArray = value.Split(',');
                    if (sortArray.Length == 1)
                    {
                        ListSortDescription sortBy = GetSortDescription(sortArray[0].Trim());
                        ApplySort(sortBy.PropertyDescriptor, sortBy.SortDirection);
                    }
                    else
                    {
                        List<ListSortDescription> descriptions = new List<ListSortDescription>();

                        for (int i = 0; i <= sortArray.Length - 1; i++)
                        {
                            // A bad part throws ArgumentException from GetSortDescription before
                            // any sort state is changed, since ApplySort runs only after all parts
                            // parse.
                            descriptions.Add(GetSortDescription(sortArray[i].Trim()));
                        }

                        ListSortDescriptionCollection sorts = new ListSortDescriptionCollection(descriptions.ToArray());
                        ApplySort(sorts);
                    }
                }
                
            }
        }

        private string GetSortString(PropertyDescriptor prop, ListSortDirection sortDirection)
        {
            string propName = prop.Name;
            string sortOrder = sortDirection == ListSortDirection.Ascending ? "ASC" : "DESC";

            return string.Format("{0} {1}", propName, sortOrder);
        }

        /// <summary>
        /// Parses one key such as "Name", "name desc" or "[Unit Price] ASC": a bracketed name may
        /// contain spaces, a bare name may not, and an optional ASC or DESC in any case follows one
        /// or more spaces.
        /// </summary>
        private ListSortDescription GetSortDescription(string input)
        {
            string propName;
            ListSortDirection sortOrder = ListSortDirection.Ascending;

            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture;
            Regex regex = new Regex("^((\\[(?<Property>.+)\\])|(?<Property>\\S+))([ ]+(?<Direction>ASC|DESC))?$", options);
            Match match = regex.Match(input);

            if (match != null && match.Success)
            {
                propName = match.Groups["Property"].Value;

                Group direction = match.Groups["Direction"];
                if (direction != null && direction.Success)
                {
                    string sortString = direction.Value.ToUpper();

                    // The Direction group only admits ASC or DESC, so anything other than ASC
                    // after uppercasing is DESC.
                    sortOrder = sortString == "ASC" ? ListSortDirection.Ascending : ListSortDirection.Descending;

                }
            }
            else
            {
                // Input such as "Name DOWN" fails the whole pattern because of the end anchor and
                // ends up here.
                throw new ArgumentException("Invalid sort expression");
            }

            // Property lookup is case-sensitive, so "name" fails for a property called Name even
            // though the direction word is matched in any case.
            PropertyDescriptor propDesc = this.GetPropertyDescriptor(propName);

            if (propDesc == null)
            {
                throw new ArgumentException("The property '" + propName + "' is not a property of the list item type.");
            }

            return new ListSortDescription(propDesc, sortOrder);
        }

        public IFilterEngine<T> FilterEngine
        {
            get
            {
                // Built lazily from the current filter string the first time it is read.
                if (_filterEngine==null)
                {
                    _filterEngine = new DefaultFilterEngine<T>(_filterString);
                }

                return _filterEngine;

            }
            set
            {
                // Assigning an engine does not rebuild the view; the new engine is used at the
                // next UpdateView.
                _filterEngine = value;

                // Null is never kept: a fresh default engine takes the current filter string
                // instead.
                if (_filterEngine == null)
                {
                    _filterEngine = new DefaultFilterEngine<T>();
                    _filterEngine.FilterString = this._filterString;
                }
            }
        }


        public bool IsFiltered
        {
            // True when the last rebuild applied a non-empty filter string, however many rows it
            // removed.
            get
            {
                return this._filtered;
            }
        }

        /// <summary>
        /// Collects the descriptors that ListItem entries cache: the single sort property, or each
        /// description's property in order; empty when unsorted, so entries then cache nothing.
        /// </summary>
        private PropertyDescriptorCollection GetSortProperties()
        {
            List<PropertyDescriptor> props = new List<PropertyDescriptor>();

            PropertyDescriptorCollection sortProperties;

            if (_sortProperty != null)
            {
                props.Add(_sortProperty);
            }
            else if (_sortDescriptions != null)
            {
                foreach (ListSortDescription item in _sortDescriptions)
                {
                    props.Add(item.PropertyDescriptor);
                }
            }

            sortProperties = new PropertyDescriptorCollection(props.ToArray());

            return sortProperties;
        }

        /// <summary>
        /// Keeps the view in step with the wrapped binding list. The sort descriptors are fetched
        /// once so new or rebuilt entries cache the values the comparer will read.
        /// </summary>
        private void SourceChanged(object sender, ListChangedEventArgs e)
        {
            
            int baseIndex = -1, viewIndex = -1;

            T item;

            PropertyDescriptorCollection sortProperties = GetSortProperties();

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    baseIndex = e.NewIndex;
                    // Every entry at or after the insert point moves up one first. Example:
                    // entries with base 0, 1, 2 and an insert at 1 become 0, 2, 3, then the new
                    // entry takes base 1.
                    foreach (ListItem viewItem in this._viewIndex)
                    {
                        if (viewItem.BaseIndex >= baseIndex)
                        {
                            viewItem.BaseIndex++;
                        }
                    }
                    item = this._list[baseIndex];
                    // The new row goes to the last view position; it is not checked against the
                    // filter or placed by the sort until the next rebuild.
                    this._viewIndex.Add(new ListItem(item, baseIndex, sortProperties));
                    viewIndex = this._viewIndex.Count - 1;

                    // Reported with the view position, not the base index.
                    this.OnListChanged(new ListChangedEventArgs(e.ListChangedType, viewIndex));
                    break;

                // A changed record is looked up by NewIndex, and its entry is rebuilt so the
                // cached sort values are read again. The view is not re-sorted here, so the edited
                // row keeps its place until the next sort or rebuild.
                case ListChangedType.ItemChanged:
                    baseIndex = e.NewIndex;
                    // A row hidden by the filter has no entry, so its change raises nothing.
                    viewIndex = this.GetViewPosition(baseIndex);

                    if (viewIndex != -1)
                    {
                        item = this._list[baseIndex];
                        this._viewIndex[viewIndex] = new ListItem(item, baseIndex, sortProperties);
                    }

                    if (viewIndex != -1)
                    {
                        this.OnListChanged(new ListChangedEventArgs(e.ListChangedType, viewIndex));
                    }

                    break;

                case ListChangedType.ItemDeleted:
                    baseIndex = e.NewIndex;
                    // The view position is found before base indexes shift, while the entry still
                    // carries the deleted row's index.
                    viewIndex = this.GetViewPosition(baseIndex);
                    if (viewIndex != -1)
                    {
                        this._viewIndex.RemoveAt(viewIndex);
                    }

                    foreach (ListItem viewItem in this._viewIndex)
                    {
                        // Only strictly greater indexes drop by one. Example: deleting base 1 from
                        // entries 0, 1, 2, 3 removes the 1 and leaves 0, 1, 2.
                        if (viewItem.BaseIndex > e.NewIndex)
                        {
                            viewItem.BaseIndex--;
                        }

                    }
                    

                    if (viewIndex > -1)
                    {
                        this.OnListChanged(new ListChangedEventArgs(e.ListChangedType, viewIndex));
                    }

                    break;

                default:
                    // Reset, ItemMoved and property descriptor changes are handled by a full
                    // rebuild, which raises Reset.
                    this.UpdateView();
                    break;
            }
            
        }

        /// <summary>
        /// Maps a view position to a base index; a position outside the view makes the
        /// List&lt;T&gt; indexer throw ArgumentOutOfRangeException.
        /// </summary>
        private int GetOriginalPosition(int viewPosition)
        {
            return this._viewIndex[viewPosition].BaseIndex;
        }

        /// <summary>
        /// Linear scan for the entry holding the given base index; -1 when none does, which covers
        /// rows hidden by the filter and an input of -1.
        /// </summary>
        private int GetViewPosition(int originaPosition)
        {
            int position = -1;


            for (int i = 0; i <= this._viewIndex.Count - 1; i++)
            {
                if (this._viewIndex[i].BaseIndex == originaPosition)
                {
                    position = i;
                    break;
                }
            }

            return position;
        }

        private void UpdateView()
        {
           
            int i = 0;

            PropertyDescriptorCollection sortProperties = GetSortProperties();

            // Clears the same list instance that open enumerators hold, so they see the new
            // contents.
            this._viewIndex.Clear();
            
            // Reading the property ensures an engine exists; it is consulted only when the filter
            // string is non-empty.
            IFilterEngine<T> filterEngine = this.FilterEngine;

            if (string.IsNullOrEmpty(_filterString))
            {
                foreach (T item in this._list)
                {

                    // i counts every item in the wrapped list, so it is always the base index.
                    this._viewIndex.Add(new ListItem(item, i, sortProperties));
                    i++;
                }

                this._filtered = false;
               
               
            }
            else
            {
                foreach (T item in this._list)
                {
                    if (filterEngine.Evaluate(item))
                    {
                        this._viewIndex.Add(new ListItem(item, i, sortProperties));
                    }
                    // i advances for filtered-out rows too. Example: list a, b, c with only a and
                    // c passing gives entries with base 0 and 2.
                    i++;
                }
                this._filtered = true;
                
            }

            


            // Re-sorts only when a sort was active; SortView is told not to raise its own Reset
            // because one follows below.
            if (this._sorted)
            {
                this.SortView(false);
            }

            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        /// <summary>
        /// Loads the comparer from the stored criteria and orders the entries with List.Sort. With
        /// no criteria it still sorts, by base index, putting rows back in wrapped list order and
        /// clearing _sorted. List.Sort is not stable, so rows equal on every key may change places.
        /// </summary>
        private void SortView(bool raiseListChanged)
        {
            if (_sortProperty != null)
            {
                _sortComparer.SetSortCriteria(_sortProperty, _sortDirection);
                this._sorted = true;
            }
            else if (_sortDescriptions != null && _sortDescriptions.Count > 0)
            {
                _sortComparer.SetSortCriteria(_sortDescriptions);
                this._sorted = true;
            }
            else
            {
                _sortComparer.SetSortCriteria();
                this._sorted = false;
            }

            _viewIndex.Sort(_sortComparer);

            if (raiseListChanged)
            {
                this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            }
        }

        /// <summary>
        /// Clears every criterion and re-sorts by base index, raising Reset.
        /// </summary>
        private void UndoSort()
        {
            this._sortProperty = null;
            this._sortDirection = ListSortDirection.Ascending;
            this._sortDescriptions = null;
            this.SortView(true);
        }

        /// <summary>
        /// Looks up a property of T by exact, case-sensitive name through TypeDescriptor; null when
        /// the name is null, empty or unknown.
        /// </summary>
        private PropertyDescriptor GetPropertyDescriptor(string propertyName)
        {
            PropertyDescriptor result = null;

            if (!string.IsNullOrEmpty(propertyName))
            {
                Type itemType = typeof(T);

                foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(itemType))
                {
                    if (prop.Name == propertyName)
                    {
                        result = prop;
                        break;
                    }
                }
            }

            return result;
        }
        #endregion

        #region Overloads

        public BindingListViewCommon(IList<T> listArg) : base()
        {
            // Assigning List subscribes to change events when possible and builds the first view.
            this.List = listArg;
        }

        public BindingListViewCommon(IList<T> listArg, IFilterEngine<T> filterEngine)
        {
            // The engine is set before List because the List setter runs UpdateView, which filters
            // with whatever engine is in place at that moment.
            this.FilterEngine = filterEngine;
            this.List = listArg;
        }

        public IList<T> List
        {
            get
            {
                return _list;
            }
            set
            {
                // Detaches from the previous binding list first so its events stop reaching this
                // view; a new delegate with the same target and method removes the earlier
                // subscription.
                if (_bindingList != null)
                {
                    this._bindingList.ListChanged -= new ListChangedEventHandler(this.SourceChanged);
                    _bindingList = null;
                    this._supportsBinding = false;
                }

                this._list = value;

                // Only IBindingList sources are watched; for a plain IList, edits made through
                // this class reach the view only when UpdateView runs again, as when List or a
                // different filter string is assigned.
                if (_list is IBindingList)
                {
                    this._supportsBinding = true;
                    this._bindingList = (IBindingList)_list;
                    this._bindingList.ListChanged += new ListChangedEventHandler(this.SourceChanged);
                }


                UpdateView();

            }
        }
        #endregion

        #endregion

        #region IList<T>

        public void Add(T item)
        {
            // Adds to the wrapped list only; the view picks the item up through SourceChanged when
            // the list raises ItemAdded.
            this._list.Add(item);
        }

        public void Clear()
        {
            this._list.Clear();
        }

        public bool Contains(T item)
        {
            return this._list.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // Copies visible rows in view order through the indexer; the array needs room for
            // Count items from arrayIndex.
            for (int i = 0; i < this._viewIndex.Count; i++)
                array[arrayIndex + i] = this[i];
        }

        /// <summary>
        /// Counts the visible rows only, as CopyTo copies them. Contains, Clear and Remove act on
        /// the whole wrapped list.
        /// </summary>
        public int Count
        {
            get
            {
                return this._viewIndex.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this._list.IsReadOnly;
            }
        }

        public bool Remove(T item)
        {
            return this._list.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Each call returns a new enumerator over the shared entry list.
            return new ViewEnumerator(this._list, this._viewIndex);
        }

        public int IndexOf(T item)
        {
            // Returns a view position. An item absent from the wrapped list gives base -1 and an
            // item hidden by the filter has no entry, so both return -1.
            return this.GetViewPosition(this._list.IndexOf(item));
        }

        public void Insert(int index, T item)
        {
            // index goes unchanged to the wrapped list, so it is a base position, unlike RemoveAt
            // and the indexer, which take view positions.
            this._list.Insert(index, item);
        }

        public T this[int index]
        {
            get
            {
                // Example: with entries holding base 2 and 0, this[0] returns _list[2].
                ListItem viewItem = this._viewIndex[index];
                return this._list[viewItem.BaseIndex];
            }
            set
            {
                // Writes into the wrapped list at the mapped base position; the entry's cached
                // sort values stay until the list reports the change.
                this._list[this.GetOriginalPosition(index)] = value;
            }
        }

        public void RemoveAt(int index)
        {
            this._list.RemoveAt(this.GetOriginalPosition(index));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        #region IBindingList Implementation

        public void AddIndex(PropertyDescriptor property)
        {
            // Forwarded to a binding source and ignored for a plain list.
            if (this._supportsBinding)
            {
                this._bindingList.AddIndex(property);
            }
        }

        public object AddNew()
        {
            T result;

            // With a binding source the wrapped list creates the item, and the cast throws
            // InvalidCastException if it returns something other than T; otherwise a new T is
            // returned without being added to any list.
            if (this._supportsBinding)
            {
                result = (T)this._bindingList.AddNew();
            }
            else
            {
                result = new T();
            }

            return result;

        }

        /// <summary>
        /// All three permissions come from the binding source and are false for a plain list.
        /// </summary>
        public bool AllowEdit
        {
            get
            {
                if (this._supportsBinding)
                {
                    return this._bindingList.AllowEdit;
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
                if (this._supportsBinding)
                {
                    return this._bindingList.AllowNew;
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
                if (this._supportsBinding)
                {
                    return this._bindingList.AllowRemove;
                }
                else
                {
                    return false;
                }
            }
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            this._sortProperty = property;
            this._sortDirection = direction;
            // Clears any multi-key sort so SortView uses this property, then re-sorts and raises
            // Reset.
            this._sortDescriptions = null;
            this.SortView(true);

        }

        public int Find(string property, object key)
        {
            PropertyDescriptor prop = this.GetPropertyDescriptor(property);

            // An unknown property name gives -1 rather than an exception.
            if (prop != null)
            {
                return Find1(prop, key);
            }
            else return -1;
        }

        /// <summary>
        /// Searches the visible rows in view order and returns a view position.
        /// </summary>
        public int Find1(PropertyDescriptor property, object key)
        {
            for (int i = 0; i < Count; i++)
            {
                T obj = this[i];
                // object.Equals compares boxed values by type and value, so an int key 5 does not
                // match a long property holding 5.
                if (object.Equals(property.GetValue(obj), key))
                {
                    return i;
                }
            }

            return -1;
        }

        int System.ComponentModel.IBindingList.Find(PropertyDescriptor property, object key) => Find1(property, key);

        public bool IsSorted
        {
            get
            {
                return this._sorted;
            }
        }

        /// <summary>
        /// Subscribers receive view positions, not wrapped list positions.
        /// </summary>
        public event ListChangedEventHandler ListChanged
        {
            add
            {
                this.onListChanged += value;
            }
            remove
            {
                this.onListChanged -= value;
            }
        }

        protected virtual void OnListChanged(ListChangedEventArgs ev)
        {
            // Raised synchronously, after the entries have already been updated, so handlers can
            // read the new view.
            if (this.onListChanged != null)
            {
                this.onListChanged(this, ev);
            }
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
            if (this._supportsBinding)
            {
                this._bindingList.RemoveIndex(property);
            }
        }

        public void RemoveSort()
        {
            // Same effect as setting Sort to null or empty.
            this.UndoSort();
        }

        public ListSortDirection SortDirection
        {
            get
            {
                return this._sortDirection;
            }
        }

        public PropertyDescriptor SortProperty
        {
            get
            {
                // Null while a multi-key sort is active; SortDescriptions holds the criteria then.
                return this._sortProperty;
            }
        }

        public bool SupportsChangeNotification
        {
            get
            {
                // Reports true even for a plain source, where events come only from sorting and
                // filtering done here.
                return true;
            }
        }

        public bool SupportsSearching
        {
            get
            {
                return true;
            }
        }

        public bool SupportsSorting
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region ICollection Implementation

        private void CopyTo1(Array array, int index)
        {
            this.CopyTo((T[])array, index);
        }

        void System.Collections.ICollection.CopyTo(Array array, int index) => CopyTo1(array, index);

        public int Count1
        {
            get
            {
                return this.Count;
            }
        }

        int System.Collections.ICollection.Count => Count1;

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public object SyncRoot
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region IList Implementation

        public int Add1(object value)
        {
            this.Add((T)value);
            return 0;
        }

        int System.Collections.IList.Add(object value) => Add1(value);

        public void Clear1()
        {
            this.Clear();
        }

        void System.Collections.IList.Clear() => Clear1();

        public bool Contains1(object value)
        {
            return this.Contains((T)value);
        }

        bool System.Collections.IList.Contains(object value) => Contains1(value);

        public int IndexOf1(object value)
        {
            return this.IndexOf((T)value);
        }

        int System.Collections.IList.IndexOf(object value) => IndexOf1(value);

        public void Insert1(int index, object value)
        {
            this.Insert(index, (T)value);
        }

        void System.Collections.IList.Insert(int index, object value) => Insert1(index, value);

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
                return this.IsReadOnly;
            }
        }

        bool System.Collections.IList.IsReadOnly => IsReadOnly1;

        object System.Collections.IList.this[int index]
        {
            get
            {
                // The non-generic setter casts to T, so assigning an object of another type throws
                // InvalidCastException.
                return this[index];
            }
            set
            {
                this[index] = (T)value;
            }
        }

        public void Remove1(object value)
        {
            this.Remove((T)value);
        }

        void System.Collections.IList.Remove(object value) => Remove1(value);

        public void RemoveAt1(int index)
        {
            this.RemoveAt(index);
        }

        void System.Collections.IList.RemoveAt(int index) => RemoveAt1(index);

        #endregion

        #region ICancelAddNew Implementation

        public void CancelNew(int itemIndex)
        {
            // itemIndex goes unchanged to the wrapped list, so it is a base position; without
            // ICancelAddNew the row at that position is removed.
            ICancelAddNew view = this._list as ICancelAddNew;
            if (view != null)
            {
                view.CancelNew(itemIndex);
            }
            else
            {
                this._list.RemoveAt(itemIndex);
            }
        }

        public void EndNew(int itemIndex)
        {
            // Does nothing when the wrapped list cannot commit a pending new item.
            ICancelAddNew view = this._list as ICancelAddNew;

            if (view != null)
            {
                view.EndNew(itemIndex);
            }
        }
        #endregion

        #region IBindingListView Implementation

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            this._sortDescriptions = sorts;
            // Each description carries its own direction, so the single-direction field is reset
            // to Ascending and SortDirection no longer describes this sort.
            this._sortDirection = ListSortDirection.Ascending;
            this._sortProperty = null;
            this.SortView(true);
            
        }

        public string Filter
        {
            get
            {
                return this.FilterString;
            }
            set
            {
                this.FilterString = value;
            }
        }

        public void RemoveFilter()
        {
            // Rebuilds the unfiltered view and clears IsFiltered, unless the filter was already
            // empty.
            this.FilterString = string.Empty;
        }


        /// <summary>
        /// Returns sorting information for the current sort description
        /// </summary>
        public ListSortDescriptionCollection SortDescriptions
        {
            get
            {
                return this._sortDescriptions;
            }
        }

        /// <summary>
        /// Indicates whether multi-column sorting is supported by the list view
        /// </summary>
        public bool SupportsAdvancedSorting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Indicates whether filtering is supported by the list view
        /// </summary>
        public bool SupportsFiltering
        {
            get
            {
                return true;
            }
        }
       #endregion
    }
}
