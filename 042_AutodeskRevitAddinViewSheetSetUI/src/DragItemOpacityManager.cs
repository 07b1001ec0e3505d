/*
 * Fades the dragged rows inside the list while a drag runs. Start records the list and its
 * selected items, each DragOver Update sets their containers to DragOpacity, and Clear puts back
 * OriginOpacity and forgets both the list and the items.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Revit.Addin.ViewSheetSetUI
{
    public class DragItemOpacityManager : IAdornerManager
    {
        private ListBox _listBox;
        private List<object> _dragItems;

        public double DragOpacity { get; set; }
        public double OriginOpacity { get; set; }

        public DragItemOpacityManager()
        {
            DragOpacity = 0.3;
            OriginOpacity = 1.0;

            _dragItems = new List<object>();
        }

        /// <summary>
        /// Items are appended, not replaced, and the list is emptied only in Clear, so every Start
        /// needs a later Clear.
        /// </summary>
        public override void Start(ListBox listBox, System.Windows.Input.MouseEventArgs e)
        {
            if(listBox != null)
            {
                _listBox = listBox;

                foreach(var dragItem in listBox.SelectedItems)
                {
                    _dragItems.Add(dragItem);
                }
            }
        }

        public override void Update(ListBox listBox, DragEventArgs e)
        {
            SetVisibleDragItemsOpacity(DragOpacity);
        }

        public override void Clear()
        {
            SetVisibleDragItemsOpacity(OriginOpacity);
            _listBox = null;
            _dragItems.Clear();
        }

        /// <summary>
        /// Only realized containers change. An item whose container has been virtualized away gets
        /// null from ContainerFromItem and is skipped, so it keeps its current opacity.
        /// </summary>
        private void SetVisibleDragItemsOpacity(double opacity)
        {
            if(_listBox != null && _dragItems != null)
            {
                foreach(var dragItem in _dragItems)
                {
                    var container = _listBox.ItemContainerGenerator.ContainerFromItem(dragItem) as UIElement;
                    if(container != null)
                    {
                        container.Opacity = opacity;
                    }
                }
            }
        }
    }
}
