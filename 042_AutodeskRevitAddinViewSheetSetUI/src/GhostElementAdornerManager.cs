/*
 * Draws a ghost near the cursor during a drag. For one dragged item the ghost is a picture of its
 * container painted with a VisualBrush; for several it is a rounded badge showing the item count.
 * Start captures the brush and the cursor offset when the drag begins. Each DragOver Update
 * removes the previous adorner through the base Clear and adds a new one to the adorner layer of
 * the ListBoxItem under the cursor, so at most one ghost is shown at a time.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Autodesk.Revit.Addin.ViewSheetSetUI
{
    public class GhostElementAdornerManager : IAdornerManager
    {
        /// <summary>
        /// Cursor position relative to the ghost's top-left; it is subtracted from the hover
        /// position so the ghost keeps the same grab point as the cursor moves.
        /// </summary>
        private Vector _offset;
        private Brush _singleGhostBrush;

        public GhostElementAdornerManager()
        {
            _adorner = null;
            _offset = new Vector();
            _singleGhostBrush = null;
        }

        /// <summary>
        /// With one selected item, the offset is the press point inside its container: grabbing at
        /// (40, 8) puts the ghost's top-left 40 px left of and 8 px above the cursor. With several,
        /// the offset is minus half the system cursor size, so after subtraction the badge sits
        /// half a cursor right of and below the cursor point.
        /// </summary>
        public override void Start(ListBox listBox, System.Windows.Input.MouseEventArgs e)
        {
            if(listBox != null)
            {
                // Reset on every Start, so a brush from an earlier drag is never reused. It stays
                // null when the container is missing, and the single-item adorner then draws
                // nothing.
                _singleGhostBrush = null;
                if(listBox.SelectedItems.Count == 1)
                {
                    var uiElem = listBox.ItemContainerGenerator.ContainerFromItem(listBox.SelectedItems[0]) as UIElement;
                    if(uiElem != null)
                    {
                        _singleGhostBrush = new VisualBrush(uiElem);
                        _offset = Point.Subtract(e.GetPosition(uiElem), new Point(0, 0));
                    }
                }
                else if(listBox.SelectedItems.Count > 1)
                {
                    _offset.X =  -SystemParameters.CursorWidth / 2;
                    _offset.Y =  -SystemParameters.CursorHeight / 2;
                }
            }
        }

        public override void Update(ListBox listBox, DragEventArgs e)
        {
            if(listBox != null && e.Data.GetDataPresent(typeof(List<object>)))
            {
                // The previous frame's ghost is removed first, so moving off the items leaves no
                // ghost behind.
                Clear();

                var dragItems = e.Data.GetData(typeof(List<object>)) as List<object>;
                // The ghost is attached to the item under the cursor, not to the dragged one, and
                // all positions are taken in that item's coordinates.
                var listBoxItem = DragDropUtilities.FindAncestor<ListBoxItem>(e.OriginalSource as DependencyObject);

                Adorner adorner = null;
                if(dragItems.Count == 0 || listBoxItem == null) return;

                // The count comes from the drag data, which ListBoxDragDropManager builds from the
                // selection, so it agrees with the selection seen in Start.
                if(dragItems.Count == 1)
                {
                    //Single select
                    adorner = new SingleSelectGhostElementAdorner(listBoxItem, _singleGhostBrush);
                    (adorner as SingleSelectGhostElementAdorner).MousePosition = Point.Subtract(e.GetPosition(listBoxItem), _offset);
                }
                else
                {
                    // The badge borrows the hovered item's font family and size so it matches the
                    // list text.
                    adorner = new MultiSelectGhostElementAdorner(listBoxItem, dragItems.Count, listBoxItem.FontFamily, listBoxItem.FontSize);
                    (adorner as MultiSelectGhostElementAdorner).MousePosition = Point.Subtract(e.GetPosition(listBoxItem), _offset);
                }

                if(listBoxItem != null && adorner != null)
                {
                    var layer = AdornerLayer.GetAdornerLayer(listBoxItem);
                    layer?.Add(adorner);
                    _adorner = adorner;
                }
            }
        }      
    }

    public class SingleSelectGhostElementAdorner : Adorner
    {
        private Brush _ghostBrush;

        /// <summary>
        /// Top-left of the ghost, in the adorned item's coordinates.
        /// </summary>
        public Point MousePosition { get; set; }
        public double GhostOpacity { get; set; }

        public SingleSelectGhostElementAdorner(UIElement adornedElem, Brush ghostBrush) : base(adornedElem)
        {
            IsHitTestVisible = false;
            MousePosition = new Point();
            GhostOpacity = 1.0;
            _ghostBrush = ghostBrush;
        }

        /// <summary>
        /// The brush was made in Start; it stays null when the single dragged item had no
        /// container, and then nothing is drawn.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            if(_ghostBrush == null) return;
            _ghostBrush.Opacity = GhostOpacity;
            // The rectangle takes the adorned item's size, so the ghost is drawn at the hovered
            // row's size.
            drawingContext.DrawRectangle(_ghostBrush, null, new Rect(MousePosition, AdornedElement.RenderSize));
        }
    }

    public class MultiSelectGhostElementAdorner : Adorner
    {
        private int _itemNum;
        private FontFamily _fontFamily;
        private double _fontSize;

        public Point MousePosition { get; set; }
        public double ShadowDirection { get; set; }

        public double BorderThickness { get; set; }

        public MultiSelectGhostElementAdorner(UIElement adornedElem, int itemNum, FontFamily fontFamily, double fontSize) : base(adornedElem)
        {
            IsHitTestVisible = false;
            MousePosition = new Point();

            ShadowDirection = -30;
            BorderThickness = 0.3;

            _itemNum = itemNum;
            _fontFamily = fontFamily;
            _fontSize = fontSize;
        }

        /// <summary>
        /// The text is the count padded with two spaces on each side and drawn bold; 3 items gives
        /// "  3  ". The rounded rectangle is sized to that text including trailing spaces, with
        /// corner radii of half its height, which gives rounded ends.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Exceptions from building the text are swallowed; that frame then shows no badge and
            // the drag goes on.
            try
            {
                if(_fontFamily == null) return;
                var splitStr = "  ";
                string itemNumStr = $"{_itemNum}";
                itemNumStr = splitStr + itemNumStr + splitStr;

                var formatedText = new FormattedText(itemNumStr, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(_fontFamily, FontStyles.Normal, FontWeights.Bold, FontStretches.Normal), _fontSize, Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);

                //Shadow 
                DropShadowEffect dropShadowEffect = new DropShadowEffect();
                dropShadowEffect.Color = Colors.Gainsboro;
                dropShadowEffect.Direction = ShadowDirection;
                // The effect is set on the adorner itself, so the shadow applies to everything
                // drawn in it.
                this.Effect = dropShadowEffect;

                drawingContext.DrawRoundedRectangle(Brushes.GhostWhite, new Pen(Brushes.Black, BorderThickness), new Rect(MousePosition, new Size(formatedText.WidthIncludingTrailingWhitespace, formatedText.Height)), formatedText.Height / 2, formatedText.Height / 2);

                drawingContext.DrawText(formatedText, MousePosition);
            }
            catch (ResourceReferenceKeyNotFoundException){}
            catch (ArgumentNullException){}
            catch (FormatException){}
        }
    }
}
