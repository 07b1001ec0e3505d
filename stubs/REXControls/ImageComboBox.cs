// Stand-in for REX.Controls.Forms of the modules' controls library: a drop-down list that shows an image for
// each item (owner drawn, each item as high as the list's item height).
using System.Drawing;
using System.Windows.Forms;

namespace REX.Controls.Forms
{
    /// <summary>An item of REXImageComboBox: the image it shows.</summary>
    public class REXImageComboBoxItem
    {
        public Image Image;

        public REXImageComboBoxItem(Image image)
        {
            Image = image;
        }
    }

    public class REXImageComboBox : ComboBox
    {
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = ItemHeight;
            base.OnMeasureItem(e);
        }

        /// <summary>Draws the item's image in the item's box (background and focus as the list gives them).</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            REXImageComboBoxItem item = e.Index >= 0 && e.Index < Items.Count ? Items[e.Index] as REXImageComboBoxItem : null;
            if (item != null && item.Image != null)
                e.Graphics.DrawImage(item.Image, e.Bounds.X, e.Bounds.Y, item.Image.Width * e.Bounds.Height / System.Math.Max(1, item.Image.Height), e.Bounds.Height);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
