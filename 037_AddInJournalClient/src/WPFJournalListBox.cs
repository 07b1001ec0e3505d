using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Data;
using System.Linq;
using System.Reflection;

namespace AddInJournalClient
{
    /// <summary>
    /// The ListBox_JournalClient is a WPF ListBox control client used to
    /// implement custom journaling for the ListBox controls.
    /// </summary>
    [JournalControl(typeof(ListBox))]
    public class WPFJournalListBox : WPFJournalControl
    {
        /// <summary>
        /// AddEventHandlers will attach events handlers to the control.
        /// </summary>
        public override void AddEventHandlers()
        {
            AddEventHandler(System.Windows.Controls.Primitives.Selector.SelectionChangedEvent, "OnSelectionChanged");
            AddEventHandler(System.Windows.UIElement.MouseLeftButtonUpEvent, "OnMouseLeftButtonUp");
            AddEventHandler(System.Windows.UIElement.KeyDownEvent, "OnKeyDownEvent");
            AddEventHandler(System.Windows.UIElement.DropEvent, "OnDrop");
        }

        /// <summary>
        /// GetSelectedIndex finds seletion based on data string or index
        /// </summary>
        /// <param name="collection"> ItemCollection to search for selection</param>
        /// <param name="selectedIndexString"> index in the item list provided in this string</param>
        /// <param name="selectedString"> the data string for the item list</param>
        protected int GetSelectedIndex(ItemCollection collection, string selectedIndexString, string selectedString)
        {
            object selectedObject = null;
            int selectedIndex = -1;
            // find the object
            foreach (var item in collection)
            {
                if (selectedString == item.ToString())
                {
                    if (selectedObject == null)
                    {
                        selectedObject = item;
                    }
                    else
                    {
                        //found more than one string, so invalid.
                        selectedObject = null;
                        break;
                    }
                }
            }
            if (selectedObject != null)
            {
                selectedIndex = collection.IndexOf(selectedObject);
            }
            else
            {
                // all set or no strings, just use the index
                selectedIndex = int.Parse(selectedIndexString);
            }
            return selectedIndex;
        }

        /// <summary>
        /// The OnSelectionChanged will be called when a ListBox Selection is changed.
        /// We call the Record method once and record every thing that is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unlike the DataGrid, no Handled check is made, so bubbled child selection events
                // are also recorded here.
                if (IsControlFocused())
                {
                    var control = Get<ListBox>();

                    // Same layout as the DataGrid, index then text per selected item, e.g.
                    // [1,"x",4,"y"].
                    object[] args = new object[2 * control.SelectedItems.Count];
                    int counter = 0;
                    for (int n = 0; n < control.SelectedItems.Count; ++n)
                    {
                        int ind = control.Items.IndexOf(control.SelectedItems[n]);
                        string item = control.SelectedItems[n].ToString();

                        args[counter++] = ind;
                        args[counter++] = item;
                    }
                    Record("SelectItems", args);
                }
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }

        /// <summary>
        /// Called when the server invokes select on the client.  It passes selection either by
        /// string or by index for each item in the listbox
        /// </summary>
        /// <param>
        /// Various combinations of selected strings and index
        /// </param>
        /// 
        public void SelectItems(params string[] items)
        {
            var c = Get<ListBox>();
            if (c.SelectionMode == SelectionMode.Single)
            {
                if (items.Length > 0)
                {
                    // Single mode replays only the first pair; the journal must hold both index
                    // and text.
                    int newIndex = GetSelectedIndex(c.Items, items[0], items[1]);
                    c.SelectedIndex = newIndex;
                }
                else
                {
                    c.SelectedIndex = -1;
                }
            }
            else
            {
                c.SelectedItems.Clear();
                // iterate over pairs of items (index & selected string).
                for (int i = 0; i < items.Length; i += 2)
                {
                    int newIndex = GetSelectedIndex(c.Items, items[i], items[i + 1]);
                    // An index that GetSelectedIndex cannot resolve to an item makes this indexer
                    // throw.
                    c.SelectedItems.Add(c.Items[newIndex]);
                    if (i == items.Length - 2)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Performs a select on a WPF control.
        /// Selects an item with an index.
        /// </summary>
        /// <param name="index">The index of the item to select.</param>
        public void ChangeSelection(string index)
        {
            int newIndex = int.Parse(index);
            Get<ListBox>().SelectedIndex = newIndex;
        }

        /// <summary>
        /// Nothing done here. All action taken care of in OnSelectionChanged.
        /// This just to separate this event out to use regular mouse event listerner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnMouseLeftButtonUp(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // nothing to do here!
        }

        /// <summary>
        /// Called when the server invokes mouseclick on the client.  It passes selection either by
        /// string or by index for each item in the listbox
        /// </summary>
        /// <param>
        /// Various combinations of selected strings and index
        /// </param>         
        public void MouseLeftButtonUp(params string[] items)
        {
            // nothing to do here!
        }


        /// <summary>
        /// Nothing done here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
        }

        public void KeyDownEnter(params string[] items)
        {
        }

        /// <summary>
        /// The OnDrop will be called when we drag and drop one or more selected items within ListBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnDrop(object sender, System.Windows.DragEventArgs e)
        {
            try
            {
                ListBox control = Get<ListBox>();

                // Only drags carrying a List<object> payload are journaled; other drops pass
                // through unrecorded.
                if (e.Data.GetDataPresent(typeof(List<object>)))
                {
                    var viewModelDragObjectList = e.Data.GetData(typeof(List<object>)) as List<object>;

                    // Layout is the dragged indices followed by the drop target index as the last
                    // element; for example drag items 2 and 5 onto 0 gives [2,5,0].
                    object[] args = new object[control.SelectedItems.Count + 1];
                    for (int n = 0; n < control.SelectedItems.Count; ++n)
                    {
                        // The loop bound is SelectedItems.Count, so the payload list must hold at
                        // least that many entries or the indexer throws.
                        args[n] = control.Items.IndexOf( viewModelDragObjectList[n] );
                    }
                    // The drop's original source is usually an inner visual, so the visual tree is
                    // walked up to the ListBoxItem that holds the target item.
                    var control2 = FindAncestor<ListBoxItem>(e.OriginalSource as System.Windows.DependencyObject);
                    var ItemDroppedOn = control.ItemContainerGenerator.ItemFromContainer(control2);
                    args[control.SelectedItems.Count] = control.Items.IndexOf( ItemDroppedOn);
                    Record("DragDropItems", args);
                }
            }
            catch (Exception exception)
            {
                JournalWriter.WriteComment(exception.ToString());
            }
        }
        /// <summary>
        /// Replays a recorded drop: every argument but the last is a dragged item index, and the
        /// last is the target index.
        /// </summary>
        public void DragDropItems(params string[] items)
        {
            ListBox control = Get<ListBox>();

            List<object> viewModelDraggedObjects = new List<object>();

            // At least one dragged index plus the target is expected; an empty array throws when
            // the last element is read.
            for (int n = 0; n < (items.Length-1); ++n)
            {
                int ind = int.Parse(items[n]);
                viewModelDraggedObjects.Add( control.Items[ind]);
            }
            int ind2 = int.Parse( items[items.Length-1]);
            object ViewModelDroppedOn = control.Items[ind2];

            DragDropSortAlgo(viewModelDraggedObjects, ViewModelDroppedOn);
        }

        /// <summary>
        /// Finds the nearest visual ancestor of the given type, including the element itself.
        /// </summary>
        private T FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null)
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            return null;
        }

        /// <Summary>
        /// Algorithm to perform drag and drop 
        /// </Summary>
        public virtual void DragDropSortAlgo(List<object> dragItems, object dropItem)
        {
                /**************************************************************************
                *
                * Algorithm:
                *
                * 1. Find index of dropItem.
                * 2. Create 2 counters based on index:
                *    int i = index;
                *    int j = index;
                * 3. Execute 2 loops:
                *    A.) for(; i >= 0; i--)
                *        - If item i of the collection is in the dragItems list,
                *          move it to index j and decrement j so we can move
                *          multiple dragged items.
                *
                *    B.) for(; i < collection.Count; i++)
                *        - If item i of the collection is in the dragItems list,
                *          move it to index j and increment j so we can move
                *          multiple dragged items.
                *
                *******************************************************************************/
                try
                {
                    ListBox control = Get<ListBox>();

                    if (dragItems == null || dragItems.Count == 0)
                    {
                        throw new System.ArgumentException();
                    }
                    if (dropItem == null)
                    {
                        throw new System.ArgumentException();
                    }

                    // Reordering works on the view's source collection, so the ListBox needs an
                    // ItemsSource; with none the null check below throws and the catch swallows
                    // it.
                    System.Collections.IEnumerable collection = CollectionViewSource.GetDefaultView(control.ItemsSource)?.SourceCollection;
                    if (collection == null)
                    {
                        //Something went wrong...
                        throw new System.NullReferenceException();
                    }

                    // Move and IndexOf are found by reflection, so any source type exposing both,
                    // such as ObservableCollection, can be reordered.
                    MethodInfo moveMethod = collection.GetType().GetMethod("Move");
                    MethodInfo indexOf = collection.GetType().GetMethod("IndexOf");

                    if (moveMethod == null || indexOf == null)
                    {
                        // The source collection cannot be reordered.
                        return;
                    }

                    // When every item is dragged, the reorder would not change anything useful, so
                    // it is skipped.
                    if (dragItems.Count == control.Items.Count)
                    {
                        //DragDrop in this scenario doesn't really benefit the user.
                        return;
                    }

                    int index = (int)indexOf.Invoke(collection, new object[] { dropItem });

                    if (index == -1)
                    {
                        throw new System.ArgumentException();
                    }

                    int i = index;
                    int j = index;
                    // Dragged items at or before the target are packed downward, ending just
                    // before or at the target; e.g. with A,B,C,D, dragging A onto C moves A to
                    // index 2.
                    for (; i >= 0; i--)
                    {
                        if (dragItems.Contains(collection.Cast<object>().ElementAt(i)))
                        {
                            if (i != j)
                            {
                                //Execute Move
                                moveMethod.Invoke(collection, new object[] { i, j });
                            }
                            // j drops only for dragged items, so each dragged item lands just
                            // below the one placed before it.
                            j--;
                        }
                    }
                    // The second pass starts at the target again, so dragged items after it are
                    // packed upward right after the first-pass block.
                    i = index;
                    j = index;
                    // The count is re-read each pass, and lookups go through Cast, so moves made
                    // in this loop are seen.
                    for (; i < collection.Cast<object>().Count(); i++)
                    {
                        if (dragItems.Contains(collection.Cast<object>().ElementAt(i)))
                        {
                            if (i != j)
                            {
                                //Execute Move
                                moveMethod.Invoke(collection, new object[] { i, j });
                            }
                            // j advances per dragged item, so items keep their relative order
                            // after the target.
                            j++;
                        }
                    }
                }
                catch (System.ArgumentException)
                {
                }
                catch (System.NullReferenceException)
                {
                }
                catch (System.Reflection.AmbiguousMatchException)
                {
                }
        }
    }
}
