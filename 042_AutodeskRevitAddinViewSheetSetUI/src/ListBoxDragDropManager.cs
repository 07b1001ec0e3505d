/*
 * Adds drag-to-reorder to a WPF ListBox whose source collection exposes Move and IndexOf methods.
 * The constructor hooks the mouse and drag events. A mouse move with the left button down starts
 * DoDragDrop, carrying the selected items as a List<object>. Each DragOver updates the adorner
 * managers and auto-scrolls, and Drop reorders the source collection through DragDropSortAlgo,
 * then raises PostDrop. The two preview handlers keep a multi-selection intact when one of its
 * items is pressed, then narrow it to the clicked item on release. Enabled gates the mouse
 * handlers and DragOver; Drop does not check it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace Autodesk.Revit.Addin.ViewSheetSetUI
{
    public class ListBoxDragDropManager
    {
        #region Public Member
        /// <summary>
        /// Managers are called in list order: Start before DoDragDrop, Update on each DragOver, and
        /// Clear after DoDragDrop returns. Null entries are skipped.
        /// </summary>
        public IList<IAdornerManager> AdornerManagers { get; private set; }

        /// <summary>
        /// Raised only after a drop onto an item with non-empty drag data, once the reorder and the
        /// scroll have run.
        /// </summary>
        public event EventHandler<DragEventArgs> PostDrop;

        public bool Enabled { get; set; }

        #endregion

        #region Private Member
        private ListBox _listBox;

        #endregion

        #region Constructor
        /// <summary>
        /// Sets AllowDrop so the list accepts its own drags, and installs the insert-line, ghost
        /// and opacity managers. A null list throws ArgumentNullException.
        /// </summary>
        public ListBoxDragDropManager(ListBox listBox)
        {
            _listBox = listBox;
            if(_listBox != null)
            {
                Enabled = true;
                _listBox.AllowDrop = true;

                _listBox.PreviewMouseLeftButtonDown += ListBox_PreviewMouseLeftButtonDown;
                _listBox.PreviewMouseLeftButtonUp += ListBox_PreviewMouseLeftButtonUp;
                _listBox.MouseMove += ListBox_MouseMove;
                _listBox.Drop += ListBox_Drop;
                _listBox.DragOver += ListBox_DragOver;

                AdornerManagers = new List<IAdornerManager>();
                AdornerManagers.Add(new InsertIndicatorAdornerManager());
                AdornerManagers.Add(new GhostElementAdornerManager());
                AdornerManagers.Add(new DragItemOpacityManager());
            }
            else
            {
                throw new ArgumentNullException("listBox");
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Detach event handler
        /// </summary>
        public void Dispose()
        {
            // AllowDrop and the managers are left as they are.
            if (_listBox != null)
            {
                _listBox.PreviewMouseLeftButtonDown -= ListBox_PreviewMouseLeftButtonDown;
                _listBox.PreviewMouseLeftButtonUp -= ListBox_PreviewMouseLeftButtonUp;
                _listBox.MouseMove -= ListBox_MouseMove;
                _listBox.Drop -= ListBox_Drop;
                _listBox.DragOver -= ListBox_DragOver;
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// 1. Unselect all selected items except the item we 
        ///click.When this event occurs, listbox will select a single item.
        /// 2. MouseMove event occur, drag/drop will start.
        /// 3. If we don't unselect other items here, then when we on
        ///mouse up, all item except the one we click will unselect.
        /// (it will be executed after mouse up event)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ListBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!Enabled) return;
            try
            {
                var listbox = _listBox;
                if (listbox != null)
                {
                    var listBoxItem = DragDropUtilities.FindAncestor<ListBoxItem>(e.OriginalSource as DependencyObject);
                    var clickItem = listbox.ItemContainerGenerator.ItemFromContainer(listBoxItem);

                    // Applies only to a plain press in a multi-select list that does not land
                    // inside a ButtonBase-derived control within the item. Ctrl and Shift clicks,
                    // and button clicks, keep their normal selection behaviour.
                    if (listbox.SelectionMode != SelectionMode.Single
                        && ((Keyboard.Modifiers & ModifierKeys.Control) == 0)
                        && ((Keyboard.Modifiers & ModifierKeys.Shift) == 0)
                        && !DragDropUtilities.IsObjectSubClassOfTypeInPartOfVisualTree(e.OriginalSource as DependencyObject
                                , e.Source as DependencyObject
                                , typeof(ButtonBase)))
                    {
                        if(listbox.SelectedItems.Contains(clickItem))
                        {
                            // Handling the press stops the ListBox from replacing the selection
                            // with the clicked item, so every selected item stays in place for the
                            // drag that may follow.
                            e.Handled = true;
                        }
                    }
                }
            }
            catch (ArgumentException){}
        }

        protected virtual void ListBox_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!Enabled) return;
            try
            {
                var listbox = _listBox;
                if (listbox != null)
                {
                    var listBoxItem = DragDropUtilities.FindAncestor<ListBoxItem>(e.OriginalSource as DependencyObject);
                    var clickItem = listbox.ItemContainerGenerator.ItemFromContainer(listBoxItem);

                    // A plain release on an item that belongs to a larger selection: the press was
                    // swallowed above, so the selection is narrowed here to the clicked item, as
                    // an ordinary click would have done.
                    if(listbox.SelectionMode != SelectionMode.Single
                        && ((Keyboard.Modifiers & ModifierKeys.Control) == 0)
                        && ((Keyboard.Modifiers & ModifierKeys.Shift) == 0)
                        && listbox.SelectedItems.Contains(clickItem)
                        && listbox.SelectedItems.Count != 1)
                    {
                        listbox.SelectedItems.Clear();
                        // The assignment is made with the list in Single mode, and the previous
                        // mode is restored straight after.
                        var prevSelectionMode = listbox.SelectionMode;
                        listbox.SelectionMode = SelectionMode.Single;    
                        listbox.SelectedItem = clickItem;
                        listbox.SelectionMode = prevSelectionMode; 
                    }
                }
            }
            catch (ArgumentException){}
        }

        /// <summary>
        /// Start drag and drop operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ListBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Enabled) return;
            // Any move with the left button down starts a drag; there is no minimum distance.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                try
                {
                    if (_listBox == null) return;
                    var dragItems = new List<object>();
                    if (_listBox.SelectionMode == SelectionMode.Single)
                    {
                        if(_listBox.SelectedItem == null)
                        {
                            return;
                        }
                        dragItems.Add(_listBox.SelectedItem);
                    }
                    else
                    {
                        foreach (var item in _listBox.SelectedItems)
                        {
                            // A null entry in the selection cancels the drag altogether.
                            if (item == null) return;
                            dragItems.Add(item);
                        }
                    }

                    // Positions come from the underlying SourceCollection rather than the view,
                    // which is the same collection DragDropSortAlgo moves items in.
                    var itemsSourceAsListViewItemList = CollectionViewSource.GetDefaultView(_listBox.ItemsSource)?.SourceCollection.OfType<object>().ToList();
                    if(itemsSourceAsListViewItemList == null) return;

                    // Sorts the drag items by source position, so the order of selection does not
                    // matter: selecting rows 5 then 2 gives [row 2, row 5].
                    dragItems = (from o in dragItems orderby itemsSourceAsListViewItemList.IndexOf(o) select o).ToList();

                    //Find item that mouse clicked;
                    var listViewItem = DragDropUtilities.FindAncestor<ListBoxItem>(e.OriginalSource as DependencyObject);
                    var clickItem = _listBox.ItemContainerGenerator.ItemFromContainer(listViewItem);

                    //(MouseMove will occur first) and If the drag items doesn't contain the click item, 
                    //we will not allow user to drag anything on the mouse`s position.
                    if (!dragItems.Contains(clickItem)) return;

                    if (AdornerManagers != null)
                    {
                        foreach (var adoner in AdornerManagers)
                        {
                            adoner?.Start(_listBox, e);
                        }
                    }

                    // DoDragDrop blocks until the drop or cancel, and DragOver and Drop run during
                    // this call. The managers are cleared only after it returns.
                    DragDrop.DoDragDrop(_listBox, dragItems, DragDropEffects.Move);

                    if (AdornerManagers != null)
                    {
                        foreach (var adoner in AdornerManagers)
                        {
                            adoner?.Clear();
                        }
                    }
                }
                catch(ArgumentException){}
                catch(InvalidOperationException){}
            }
        }

        /// <summary>
        /// Prepare dragging data. Actually reorder items here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ListBox_Drop(object sender, DragEventArgs e)
        {
            try
            {
                // A drop outside any item, or without List<object> data, changes nothing.
                var dragItems = e.Data.GetData(typeof(List<Object>)) as List<Object>;

                //Find item that mouse hover;
                var listBoxItem = DragDropUtilities.FindAncestor<ListBoxItem>(e.OriginalSource as DependencyObject);
                var hoverItem = _listBox.ItemContainerGenerator.ItemFromContainer(listBoxItem);

                if (dragItems != null && dragItems.Count != 0 && hoverItem != null)
                {
                    DragDropSortAlgo(dragItems, hoverItem);

                    e.Effects = DragDropEffects.Move;

                    // Scrolls so the hover item, now next to the moved items, stays visible.
                    _listBox.ScrollIntoView(hoverItem);

                    if (PostDrop != null)
                    {
                        PostDrop(this, e);
                    }
                }
            }
            catch(ArgumentException){}
        }

        /// <summary>
        /// Initiate drag adoner info and Calculate necessary info to implement auto scrolling when drag over listBox`s top or bottom border
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ListBox_DragOver(object sender, DragEventArgs e)
        {
            if (!Enabled) return;

            if (AdornerManagers != null)
            {
                foreach (var adorner in AdornerManagers)
                {
                    // Every manager gets every DragOver; the insert indicator and the ghost
                    // rebuild their adorners each time.
                    adorner?.Update(_listBox, e);
                }
            }

            var listBoxItem = DragDropUtilities.FindAncestor<ListBoxItem>(e.OriginalSource as DependencyObject);
            if (listBoxItem != null)
            {
                // A move is offered only while over an item; in empty space the cursor shows no
                // drop.
                e.Effects = DragDropEffects.Move;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }

            // Marks the event handled so the effect set here is the one reported for this
            // DragOver.
            e.Handled = true;

            DragScrolling(e);
        }

        /// <summary>
        /// Gathers the drag items around dropItem in the source collection while keeping their
        /// relative order. The upward pass moves items at or above dropItem down next to it, the
        /// first one landing on dropItem's old index. The downward pass then moves items from below
        /// up behind them. For A B C D E, dragging A and E onto C: the first pass gives B C A D E,
        /// the second B C A E D. Dragging D onto B gives A D B C. Invalid input ends in a caught
        /// exception and leaves the order unchanged.
        /// </summary>
        public virtual void DragDropSortAlgo(List<object> dragItems, object dropItem)
        {
            try
            {
                if (dragItems == null || dragItems.Count == 0)
                {
                    throw new System.ArgumentException();
                }

                if (dropItem == null)
                {
                    throw new System.ArgumentException();
                }

                var sourceCollection = CollectionViewSource.GetDefaultView(_listBox.ItemsSource)?.SourceCollection;
                if (sourceCollection == null) throw new System.NullReferenceException();

                // Move and IndexOf are found by reflection, so any source type with public methods
                // of these names works, such as ObservableCollection<T>. If either is absent
                // nothing happens, and an overloaded name raises AmbiguousMatchException, which is
                // caught.
                var move = sourceCollection.GetType().GetMethod("Move");
                var indexOf = sourceCollection.GetType().GetMethod("IndexOf");
                if (move == null || indexOf == null) return;

                // When every item is dragged there is nothing to reorder.
                if (dragItems.Count == _listBox.Items.Count)
                {
                    return;
                }

                var hoverIdx = (int)indexOf.Invoke(sourceCollection, new object[] { dropItem });

                if (hoverIdx == -1)
                {
                    throw new ArgumentException();
                }

                var curIdx = hoverIdx;
                var targetIdx = hoverIdx;

                //Iterate the items above target that is belong to drag items and push them out one by one.
                while (curIdx >= 0)
                {
                    // The collection is re-enumerated at each step because Move shifts positions
                    // while the loop runs.
                    if (dragItems.Contains(sourceCollection.Cast<object>().ElementAt(curIdx)))
                    {
                        if (curIdx != targetIdx)
                        {
                            move.Invoke(sourceCollection, new object[] { curIdx, targetIdx });
                        }
                        // targetIdx moves only when a drag item is placed, so the placed items
                        // stack contiguously upward from the hover index.
                        targetIdx--;
                    }

                    curIdx--;
                }

                // Restarts at the hover index. The upward pass left there either a drag item, so
                // items from below follow it, or the hover item itself, so items from below go in
                // front of it.
                curIdx = hoverIdx;
                targetIdx = hoverIdx;

                //Iterate the items below target that is belong to drag items and push them out one by one.
                while (curIdx < sourceCollection.Cast<object>().Count())
                {
                    if (dragItems.Contains(sourceCollection.Cast<object>().ElementAt(curIdx)))
                    {
                        if (curIdx != targetIdx)
                        {
                            move.Invoke(sourceCollection, new object[] { curIdx, targetIdx });
                        }
                        targetIdx++;
                    }

                    curIdx++;
                }
            }
            catch (ArgumentException) { }
            catch (NullReferenceException) { }
            catch (AmbiguousMatchException) { }
        }

        /// <summary>
        /// The edge zone is a tenth of the list height, and each DragOver scrolls by a thirty-third
        /// of the height. For a 330 px list that is 10 px per event while the cursor is within 33
        /// px of the top or bottom. bottomBorder is simply the cursor's Y inside the list.
        /// </summary>
        protected virtual void DragScrolling(DragEventArgs e)
        {
            var scrollViewer = DragDropUtilities.FindFirstVisualChild<ScrollViewer>(_listBox);

            if (scrollViewer == null) return;

            var topBorder = _listBox.ActualHeight / 10.0;
            var bottomBorder = e.GetPosition(_listBox).Y;
            var scrollingSpeed = _listBox.ActualHeight / 33;

            if (bottomBorder < topBorder)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - scrollingSpeed);
            }

            else if (bottomBorder > _listBox.ActualHeight - topBorder)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + scrollingSpeed);
            }
        }
        #endregion
    }
}
