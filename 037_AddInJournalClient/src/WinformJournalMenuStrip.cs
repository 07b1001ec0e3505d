/*
 * Records clicks on menu strip items by watching repaints: each Invalidated event is turned into
 * the item under the center of the invalidated area. A leaf item gets a one-shot Click handler
 * placed ahead of its other handlers, and the click is then recorded with the item's name. A
 * pressed item with a drop-down is handed to the base class's ProcessDropDown. m_activeItem holds
 * the item being tracked so further repaints of it are ignored, and it is cleared on a click or
 * when its drop-down closes.
 */
using System.Windows.Forms;
using System;

namespace AddInJournalClient
{
    class WinformJournalMenuStrip : WinformJournalToolStrip
    {
        private ToolStripItem m_activeItem;

        public override void AddEventHandlers()
        {
            AddEventHandler("Invalidated", "OnInvalidated");
        }

        void OnInvalidated(object sender, InvalidateEventArgs arg)
        {
            try
            {
                // process of getting clicked item for MenuStrip
                Int32 xLocation = arg.InvalidRect.Left + arg.InvalidRect.Width / 2;
                Int32 yLocation = arg.InvalidRect.Top + arg.InvalidRect.Height / 2;
                MenuStrip strip = (MenuStrip)sender;
                ToolStripItem item = strip.GetItemAt(xLocation, yLocation);
                if (item == null)
                {
                    return;
                }
                    
                // Repaints of the item already being tracked do nothing, so it is hooked only
                // once.
                if (m_activeItem != item)
                {
                    ToolStripDropDownItem dropdownItem = item as ToolStripDropDownItem;
                    if (dropdownItem != null && dropdownItem.DropDown.Items.Count > 0 && dropdownItem.Pressed)
                    {
                        m_activeItem = item;
                        ProcessDropDown(item);
                    }
                    else if (dropdownItem == null || dropdownItem.DropDown.Items.Count == 0)
                    {
                        m_activeItem = item;
                        // Removing first avoids a second subscription when this item was hooked
                        // before and never clicked.
                        item.Click -= Item_Click;
                        // A new installer for this item puts Item_Click before the item's other
                        // Click handlers, so the click is recorded before the item's own handlers
                        // run.
                        WinformEventInstaller eventInstaller = new WinformEventInstaller(item);
                        eventInstaller.AddEventHandler("Click", this, "Item_Click");
                    }
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void Item_Click(object sender, EventArgs e)
        {
            m_activeItem = null;

            ToolStripItem item = (ToolStripItem)sender;
            // Unsubscribing makes the hook fire once; a later repaint of the item installs it
            // again.
            item.Click -= Item_Click;
            string name = item.Name;
            Record("Click", name);
        }

        protected override void dropDownItem_DropDownClosed(object sender, EventArgs e)
        {
            base.dropDownItem_DropDownClosed(sender, e);
            // Tracking is reset only when the tracked item's own drop-down closes.
            if (m_activeItem != null && m_activeItem.Equals(sender))
            {
                m_activeItem = null;
            }
        }
    }
}
