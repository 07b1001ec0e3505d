// Stand-in for REX.Controls.Forms.CREXToolbox.Toolbox of the modules' controls library: a list of
// tabs, each with items, drawn as text; clicking an item (or Item.Select) selects it and raises
// SelectItem.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace REX.Controls.Forms.CREXToolbox
{
    public class ItemSelectionEventArgs : EventArgs
    {
        public ItemSelectionEventArgs(Toolbox.Item item) { Item = item; }
        public Toolbox.Item Item { get; private set; }
    }

    public class Toolbox : Control
    {
        public enum ColorStyle { None, Solid, Gradient, Dotted }

        public class Item
        {
            internal Tab Owner;
            public string Name { get; set; }
            public string Text { get; set; }
            public string Tooltip { get; set; }
            public object Tag { get; set; }
            public Image Image { get; set; }

            public void Select()
            {
                if (Owner != null && Owner.Owner != null) Owner.Owner.Select(this);
            }
        }

        public class ItemCollection : List<Item>
        {
            private readonly Tab tab;
            internal ItemCollection(Tab tab) { this.tab = tab; }
            public new void Add(Item item) { item.Owner = tab; base.Add(item); }
            public new void AddRange(IEnumerable<Item> items) { foreach (Item i in items) Add(i); }
        }

        public class Tab
        {
            internal Toolbox Owner;
            public Tab() { Items = new ItemCollection(this); }
            public string Name { get; set; }
            public string Text { get; set; }
            public object Tag { get; set; }
            public bool AllowDelete { get; set; }
            public bool Opened { get; set; } = true;
            public ItemCollection Items { get; private set; }
        }

        public class TabCollection : List<Tab>
        {
            private readonly Toolbox box;
            internal TabCollection(Toolbox box) { this.box = box; }
            public new void Add(Tab tab) { tab.Owner = box; base.Add(tab); }
            public new void AddRange(IEnumerable<Tab> tabs) { foreach (Tab t in tabs) Add(t); }
        }

        private Item selected;

        public Toolbox() : this(false) { }
        public Toolbox(bool designMode)
        {
            Categories = new TabCollection(this);
            DoubleBuffered = true;
        }

        public event EventHandler<ItemSelectionEventArgs> SelectItem;

        public TabCollection Categories { get; private set; }
        public Item SelectedItem { get { return selected; } }

        public bool AllowToolboxItems { get; set; }
        public bool AllowTabsActions { get; set; }
        public bool ShowAll { get; set; }
        public bool ShowPointer { get; set; }
        public bool ShowItemMenu { get; set; }
        public bool ShowTabMenu { get; set; }
        public bool DrawCollapsedIcon { get; set; }
        public bool DrawTabLevel { get; set; }
        public ColorStyle DrawTabUnderline { get; set; }
        public ColorStyle TabColorStyle { get; set; }
        public int ItemHeight { get; set; } = 20;
        public int TabHeight { get; set; } = 20;
        public Font TabFont { get; set; }
        public Color BackColorGradientStart { get; set; }
        public Color BackColorGradientEnd { get; set; }
        public Color BorderColor { get; set; }
        public Color ItemHoverColor { get; set; }
        public Color ItemHoverColorBottom { get; set; }
        public Color ItemSelectColor { get; set; }
        public Color ItemSelectColorBottom { get; set; }
        public Color ItemSelectHoverColor { get; set; }
        public Color ItemSelectHoverColorBottom { get; set; }
        public Color ItemSelectBorderColor { get; set; }
        public Color TabSelectColor { get; set; }
        public Color TabSelectColorBottom { get; set; }
        public Color TabSelectBorderColor { get; set; }

        internal void Select(Item item)
        {
            selected = item;
            Invalidate();
            if (SelectItem != null) SelectItem(this, new ItemSelectionEventArgs(item));
        }

        // Rows top to bottom: each tab, then its items when the tab is opened.
        private IEnumerable<KeyValuePair<Rectangle, object>> Rows()
        {
            int y = 0;
            foreach (Tab tab in Categories)
            {
                yield return new KeyValuePair<Rectangle, object>(new Rectangle(0, y, Width, TabHeight), tab);
                y += TabHeight;
                if (!tab.Opened) continue;
                foreach (Item item in tab.Items)
                {
                    yield return new KeyValuePair<Rectangle, object>(new Rectangle(0, y, Width, ItemHeight), item);
                    y += ItemHeight;
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (var row in Rows())
                if (row.Key.Contains(e.Location))
                {
                    if (row.Value is Item) Select((Item)row.Value);
                    else { ((Tab)row.Value).Opened = !((Tab)row.Value).Opened; Invalidate(); }
                    return;
                }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var row in Rows())
            {
                Rectangle r = row.Key;
                if (row.Value is Tab)
                    TextRenderer.DrawText(e.Graphics, ((Tab)row.Value).Text, TabFont ?? Font, r, ForeColor, TextFormatFlags.VerticalCenter);
                else
                {
                    Item item = (Item)row.Value;
                    if (item == selected)
                        using (Brush b = new SolidBrush(ItemSelectColor.IsEmpty ? SystemColors.Highlight : ItemSelectColor))
                            e.Graphics.FillRectangle(b, r);
                    int x = 8;
                    if (item.Image != null) { e.Graphics.DrawImage(item.Image, new Rectangle(x, r.Y + 1, r.Height - 2, r.Height - 2)); x += r.Height; }
                    TextRenderer.DrawText(e.Graphics, item.Text, Font, new Rectangle(x, r.Y, r.Width - x, r.Height), ForeColor, TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}
