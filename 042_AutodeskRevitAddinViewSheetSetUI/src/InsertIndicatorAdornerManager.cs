/*
 * Shows where a drop would insert the dragged items. On each DragOver it draws a line on the top
 * or bottom edge of the ListBoxItem under the cursor. The edge is chosen by comparing that item's
 * index with the first dragged item's index in the list's default collection view. This matches
 * DragDropSortAlgo, which places items coming from below in front of the hover item and items
 * coming from above after it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace Autodesk.Revit.Addin.ViewSheetSetUI
{
    public class InsertIndicatorAdornerManager : IAdornerManager
    {
        public InsertIndicatorAdornerManager() => _adorner = null;

        public override void Start(ListBox listBox, System.Windows.Input.MouseEventArgs e)
        {
        }

        public override void Update(ListBox listBox, DragEventArgs e)
        {
            // Clear runs before any check, so leaving the items or losing the data removes the
            // line.
            Clear();
            if (listBox != null && e.Data.GetDataPresent(typeof(List<object>)))
            {
                // Both indexes are looked up in the default collection view of ItemsSource.
                var collectionView = CollectionViewSource.GetDefaultView(listBox.ItemsSource) as CollectionView;
                var dragItems = e.Data.GetData(typeof(List<object>)) as List<object>;

                object dragItem = null;

                // Only the first dragged item decides the edge; MouseMove ordered the drag data by
                // source position, so this is the topmost dragged item.
                if (dragItems.Count != 0)
                {
                    dragItem = dragItems[0];
                }

                var listBoxItem = DragDropUtilities.FindAncestor<ListBoxItem>(e.OriginalSource as DependencyObject);
                if (listBoxItem == null) return;

                // The hover item is the data object behind the container under the cursor, which
                // is what the drop will target.
                var hoverItem = listBox.ItemContainerGenerator.ItemFromContainer(listBoxItem);

                if (dragItem != null && hoverItem != null)
                {
                    var adorner = new InsertIndicatorAdorner(listBoxItem);
                    adorner.DragIdx = collectionView.IndexOf(dragItem);
                    adorner.HoverIdx = collectionView.IndexOf(hoverItem);

                    var layer = AdornerLayer.GetAdornerLayer(listBoxItem);
                    layer?.Add(adorner);
                    _adorner = adorner;
                }
            }
        }
    }

    public class InsertIndicatorAdorner : Adorner
    {
        public int DragIdx { get; set; }

        public int HoverIdx { get; set; }

        public Color IndicatorColor { get; set; }

        public double IndicatorThickness { get; set; }

        public InsertIndicatorAdorner(UIElement adornedElem) : base(adornedElem)
        {
            IsHitTestVisible = false;

            // Both stay -1 until the manager sets them; with both at -1 the bottom edge is drawn.
            DragIdx = -1;
            HoverIdx = -1;

            IndicatorColor = (Color)ColorConverter.ConvertFromString("#FF38ABDF");
            IndicatorThickness = 2.0;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            var pen = new Pen(new SolidColorBrush(IndicatorColor), IndicatorThickness);

            // Hovering above the dragged item marks the top edge, because the items go in before
            // the hover item. Hovering on the dragged item or below it marks the bottom edge:
            // dragging index 1 over index 4 marks the bottom of row 4.
            if (HoverIdx < DragIdx)
            {
                drawingContext.DrawLine(pen, new Point(0.0, 0.0), new Point(AdornedElement.RenderSize.Width, 0.0));
            }
            else if (HoverIdx >= DragIdx)
            {
                drawingContext.DrawLine(pen, new Point(0.0, AdornedElement.RenderSize.Height), new Point(AdornedElement.RenderSize.Width, AdornedElement.RenderSize.Height));
            }
        }
    }
}
