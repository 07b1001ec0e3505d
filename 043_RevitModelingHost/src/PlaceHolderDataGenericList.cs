/*
 * Rows that track a list of integer element ids and report changes, plus a collection that holds
 * such rows without repeats and an enumerator that walks it. A row's IsMapped and RevitId are
 * computed from its ElementIds, so replacing that list or adding to it raises PropertyChanged for
 * both names and lets bound views refresh. GetSampleRows fills one static collection with four
 * rows on its first call and hands back that same instance afterwards. The enumerator reads rows
 * through the collection's Count and indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RevitModelingHost
{
    public class PlaceholderPnIDRow : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared cache for GetSampleRows; once it is set, later calls return it as it stands, with
        /// any rows or ids added since.
        /// </summary>
        public static PlaceholderPnIDRowCollection rowColl;
        
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// True once ElementIds holds at least one id. Assigning has no effect because the value
        /// always follows the list.
        /// </summary>
        public bool? IsMapped
        {
            get
            {
                if (ElementIds.Count < 1)
                    return false;
                else
                {
                    return true;
                }
            }
            set { }
        } 
        public int RowId { get; set; }
        public string ClassName { get; set; }
        public string ShortDesc { get; set; }
        public string Size { get; set; }
        /// <summary>
        /// Starts empty, so a new row reads IsMapped false and RevitId as an empty string.
        /// </summary>
        List<int> _ElementIds = new List<int>();
        public List<int> ElementIds
        {
            get => _ElementIds;
            set
            {
                _ElementIds = value;
                // RevitId and IsMapped have no setters that could announce themselves, so any
                // change to the list must raise both names here.
                OnPropertyChanged("RevitId");
                OnPropertyChanged("IsMapped");
            }
        }
        /// <summary>
        /// Adds to the existing list in place and does not check for repeats, so the same id added
        /// twice shows twice in RevitId.
        /// </summary>
        public void addElementId(int newId)
        {
            _ElementIds.Add(newId);
            OnPropertyChanged("RevitId");
            OnPropertyChanged("IsMapped");
        }
        public string PnIDId { get; set; }
        /// <summary>
        /// Joins the ids, each followed by " ; ". For example, ids 12 and 7 give "12 ; 7 ; ", and
        /// an empty list gives "".
        /// </summary>
        public string RevitId { 
            get
            {
                string idstring = "";

                foreach (int id in ElementIds)
                {
                    idstring = idstring + id.ToString() + " ; ";
                }
                return idstring;
            }
        }

        public PlaceholderPnIDRow()
        {
            // -1 marks a row with no id yet. Size and PnIDId are left null.
            RowId = -1;
            ElementIds.Clear();
            ClassName = string.Empty;
            ShortDesc = string.Empty;
        }

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        /// <summary>
        /// The first call builds rows with RowId 1 to 4, each with a fresh empty id list. Any later
        /// call returns at the early exit without adding rows again.
        /// </summary>
        public static PlaceholderPnIDRowCollection GetSampleRows()
        {
            if (rowColl != null)
            {
                return rowColl;
            }
            else
            {
                rowColl = new PlaceholderPnIDRowCollection();
            }
            
            
            PlaceholderPnIDRow row = new PlaceholderPnIDRow();
            row.RowId = 1;
            row.ShortDesc = "Gate Valve";
            row.ElementIds = new List<int>();
            row.Size = "2\"";
            row.ClassName = "GateValve";
            rowColl.Add(row);

            PlaceholderPnIDRow row2 = new PlaceholderPnIDRow();
            row2.RowId = 2;
            row2.ShortDesc = "Ball Valve";
            row2.ElementIds = new List<int>();
            row2.Size = "4\"";
            row2.ClassName = "BallValve";
            rowColl.Add(row2);

            PlaceholderPnIDRow row3 = new PlaceholderPnIDRow();
            row3.RowId = 3;
            row3.ShortDesc = "Pipe";
            row3.ElementIds = new List<int>();
            
            row3.Size = "6\"";
            row3.ClassName = "Pipe";
            rowColl.Add(row3);

            PlaceholderPnIDRow row4 = new PlaceholderPnIDRow();
            row4.RowId = 4;
            row4.ShortDesc = "Pipe";
            row4.ElementIds = new List<int>();

            row4.Size = "2\"";
            row4.ClassName = "Pipe";
            rowColl.Add(row4);
            return rowColl;
        }
    }
    /// <summary>
    /// The typed Add skips an item when Contains finds it. Contains uses the row's Equals, which
    /// this row type does not override, so it means reference identity. Two separate rows with
    /// equal values are both kept.
    /// </summary>
    public class PlaceholderPnIDRowCollection : IList
    {
        List<PlaceholderPnIDRow> innerCol;
        bool isRO = false;

        public IEnumerator<PlaceholderPnIDRow> GetEnumerator()
        {
            return new PlaceholderPnIDRowEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new PlaceholderPnIDRowEnumerator(this);
        }

        public PlaceholderPnIDRowCollection()
        {
            innerCol = new List<PlaceholderPnIDRow>();
        }

        /// <summary>
        /// Typed as object to satisfy IList. Callers cast the result back to a row.
        /// </summary>
        public object this[int index]
        {
            get
            {
                return innerCol[index] as PlaceholderPnIDRow;
            }
            set
            {
                innerCol[index] = value as PlaceholderPnIDRow;
            }
        }

        public bool Contains(PlaceholderPnIDRow item)
        {
            bool isin = false;
            foreach (PlaceholderPnIDRow row in innerCol)
            {
                if (row.Equals(item))
                {
                    isin = true;
                    break;
                }
            }
            return isin;
        }

        /// <summary>
        /// Lets the caller decide what counts as a match, for example comparing only RowId, instead
        /// of using reference identity.
        /// </summary>
        public bool Contains(PlaceholderPnIDRow item, EqualityComparer<PlaceholderPnIDRow> comp)
        {
            bool isin = false;
            foreach (PlaceholderPnIDRow row in innerCol)
            {
                if (comp.Equals(row, item))
                {
                    isin = true;
                    break;
                }
            }
            return isin;
        }

        public void Add(PlaceholderPnIDRow item) 
        {
            if (!Contains(item))
                innerCol.Add(item);
        }
        public void Clear()
        {
            innerCol.Clear();
        }
        /// <summary>
        /// The array needs room for Count items from arrayIndex onward. For example, four rows
        /// copied at index 2 need a length of at least 6, or the indexing throws.
        /// </summary>
        public void CopyTo(PlaceholderPnIDRow[] array, int arrayIndex)
        {
            for (int i = 0; i < innerCol.Count; i++)
                array[arrayIndex + i] = innerCol[i];
        }

        public int Count
        {
            get
            {
                return innerCol.Count;
            }
        }

        /// <summary>
        /// isRO starts false, and nothing here sets it.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return isRO;
            }
        }

        public bool Remove(PlaceholderPnIDRow item)
        {
            return false;
        }

        public int IndexOf(PlaceholderPnIDRow item)
        {
            return -1;
        }

        public void Insert(int index, PlaceholderPnIDRow item)
        {
        }

        public void RemoveAt(int index)
        {
        }

        public bool IsFixedSize { get; set; }

        public int Add(object value)
        {
            return 0;
        }

        public bool Contains(object value)
        {
            return false;
        }

        public int IndexOf(object value)
        {
            return 0;
        }

        public void Insert(int index, object value)
        {
        }

        public void Remove(object value)
        {
        }

        public bool IsSynchronized { get; set; }
        public object SyncRoot { get; set; }

        public void CopyTo(Array array, int index)
        {
        }
    }

    /// <summary>
    /// Starts before the first row. Because it goes back to the collection's indexer on each step,
    /// it sees rows added during enumeration instead of failing.
    /// </summary>
    public class PlaceholderPnIDRowEnumerator : IEnumerator<PlaceholderPnIDRow>
    {
        PlaceholderPnIDRowCollection _collection;
        int curIndex;
        PlaceholderPnIDRow curPlaceholderPnIDRow;

        public PlaceholderPnIDRowEnumerator(PlaceholderPnIDRowCollection collection)
        {
            _collection = collection;
            curIndex = -1;
            curPlaceholderPnIDRow = null;
        }

        /// <summary>
        /// With four rows, four calls move curIndex to 0 through 3 and return true. The fifth call
        /// reaches 4, which equals Count, and returns false.
        /// </summary>
        public bool MoveNext()
        {
            //Avoids going beyond the end of the collection.
            if (++curIndex >= _collection.Count)
            {
                return false;
            }
            else
            {
                // Set current PlaceholderPnIDRow to next item in collection.
                curPlaceholderPnIDRow = _collection[curIndex] as PlaceholderPnIDRow;
            }
            return true;
        }

        /// <summary>
        /// Only the index is rewound. Current keeps the last row until the next MoveNext.
        /// </summary>
        public void Reset() { curIndex = -1; }

        void IDisposable.Dispose() { }

        /// <summary>
        /// Null before the first successful MoveNext.
        /// </summary>
        public PlaceholderPnIDRow Current
        {
            get { return curPlaceholderPnIDRow; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

    }
}
