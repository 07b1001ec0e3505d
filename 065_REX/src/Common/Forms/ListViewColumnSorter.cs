/*
 * Makes a WinForms ListView sort by clicking its column headers. The constructor hooks the
 * ColumnClick event, sets every header to the "none" image and installs the object as the list's
 * ListViewItemSorter. Each click then goes through Sort, which picks the column and direction,
 * updates the header images and calls ListView.Sort, and that calls back into Compare for pairs of
 * items. Enable detaches or reattaches the sorter, and Sort reattaches it before sorting.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace REX.Common.Forms
{
	/// <summary>
	/// Esta clase modifica al control ListView a fin de permitir ordenar
	/// las columnas haciendo clic a la cabecera.
	/// </summary>
    public class ListViewColumnSorter : IComparer
    {

        private ListView listViewRef;
        /// <summary>
        /// Backing flag for Enable, so setting the same value twice does nothing.
        /// </summary>
        private bool Enabled;

        private int ImageIndexAscending;
        /// <summary>
        /// The only constructor always replaces these defaults with its arguments.
        /// </summary>
        private int ImageIndexDescending = 1;
        private int ImageIndexNone = 2;

        /// <summary>
        /// Starting at column 0 with no order, a first click on column 0 sorts it ascending. A
        /// first click on another column clears column 0's image and sorts the new column
        /// ascending.
        /// </summary>
        private int ColumnToSort = 0;
        private SortOrder OrderOfSort = SortOrder.None;
        private CaseInsensitiveComparer ObjectCompare;

        public bool Enable
        {
            set
            {
                // Detaching happens only while the list still has a sorter; if the sorter was
                // already removed elsewhere, Enabled stays true.
                if (!value && Enabled)
                {
                    if (listViewRef.ListViewItemSorter != null)
                    {
                        listViewRef.ListViewItemSorter = null;
                        listViewRef.Sorting = SortOrder.None;

                        foreach (ColumnHeader Column in listViewRef.Columns)
                            Column.ImageIndex = ImageIndexNone;

                        Enabled = false;
                    }
                }
                else if (value && !Enabled)
                {
                    // Another sorter already on the list is left in place, though Enabled still
                    // becomes true.
                    if (listViewRef.ListViewItemSorter == null)
                        listViewRef.ListViewItemSorter = this;

                    Enabled = true;
                }
            }
        }

		public ListViewColumnSorter(ListView listView, int imageIndexAscending, int imageIndexDescending, int imageIndexNone)
		{
			ObjectCompare = new CaseInsensitiveComparer();

			this.ImageIndexAscending  = imageIndexAscending;
			this.ImageIndexDescending = imageIndexDescending;
			this.ImageIndexNone       = imageIndexNone;

            this.listViewRef = listView;

            // With a null list view no handler is attached and the sorter stays disabled.
            if (listViewRef != null)
            {
                listViewRef.ColumnClick += new ColumnClickEventHandler(listViewRef_ColumnClick);

                foreach (ColumnHeader Column in listViewRef.Columns)
                    Column.ImageIndex = ImageIndexNone;

                this.Enable = true;
            }


        }

		public void Sort(int Column)
		{
            Enable = true;

            // Clicking the sorted column flips its direction: Ascending becomes Descending, and
            // Descending or None becomes Ascending.
            if (Column == SortColumn)
            {
                if (Order == SortOrder.Ascending)
                {
                    listViewRef.Columns[Column].ImageIndex = ImageIndexDescending;
                    Order = SortOrder.Descending;
                }
                else
                {
                    listViewRef.Columns[Column].ImageIndex = ImageIndexAscending;
                    Order = SortOrder.Ascending;
                }
            }
            else
            {
                // The previous column's image is cleared before the new column is marked.
                listViewRef.Columns[SortColumn].ImageIndex = ImageIndexNone;
                listViewRef.Columns[Column].ImageIndex = ImageIndexAscending;

                SortColumn = Column;
                Order = SortOrder.Ascending;
            }

            listViewRef.Sort();

		}

        void listViewRef_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            Sort(e.Column);
        }

		public int Compare(Object x, Object y)
		{
			int CompareResult;

			ListViewItem ListViewItemX, ListViewItemY;    

			ListViewItemX = (ListViewItem)x;
			ListViewItemY = (ListViewItem)y;

            // SubItems[0] holds the item's own text. Columns compare as text, so "10" sorts before
            // "9".
            CompareResult = ObjectCompare.Compare(ListViewItemX.SubItems[ColumnToSort].Text, ListViewItemY.SubItems[ColumnToSort].Text);

			if (OrderOfSort == SortOrder.Ascending)
                return  CompareResult;
			
            
            if (OrderOfSort == SortOrder.Descending)
                return - CompareResult;
			
            // With order None every pair ties, and the resulting order is left to ListView.Sort.
            return 0;
		}

        protected int SortColumn
        {
            set { ColumnToSort = value; }
            get { return ColumnToSort; }
        }

        public SortOrder Order
        {
            set { OrderOfSort = value; }
            get { return OrderOfSort; }
        }
	}
}
