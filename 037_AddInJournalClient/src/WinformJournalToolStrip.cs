/*
 * Records clicks on a ToolStrip's items by item name, and clicks inside their drop-downs by a
 * backslash-separated path of names; replay looks items up by Name. A click on a pressed drop-down
 * item records ShowDropDown and adds MouseClick and DropDownClosed handlers to that drop-down and
 * every nested one. Closing a drop-down removes those handlers again for its subtree. Each click
 * inside an open drop-down is recorded as ClickAlong with the path from GetItemPath, which
 * GetItemsByPath resolves level by level on replay. Replaying Click and ShowDropDown searches only
 * the strip's top-level items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AddInJournalEngine;
using Microsoft.Win32;

namespace AddInJournalClient
{
    internal class WinformJournalToolStrip : WinformJournalControl
    {

        public override void AddEventHandlers()
        {
            AddEventHandler("MouseClick", "OnMouseClick");
        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                ToolStrip sp = (ToolStrip)sender;
                ToolStripItem item = sp.GetItemAt(e.Location);
                if (item != null)
                {
                    Type itemType = item.GetType();
                    // Matches the exact runtime type name, so a subclass with a different name
                    // falls through the switch and is not recorded.
                    switch (itemType.Name)
                    {
#region Button
                        case "ToolStripLabel":
                        case "ToolStripSeparator":
                        case "ToolStripButton":
                            {
                                Record("Click", item.Name);
                                break;
                            }
#endregion Button
#region rop down button
                        // Items that can open a drop-down go to ProcessDropDown, which chooses
                        // between recording Click and ShowDropDown.
                        case "ToolStripDropDownButton":
                        case "ToolStripSplitButton":
                        case "ToolStripMenuItem":
                            {
                                ProcessDropDown(item);
                                break;
                            }
#endregion rop down button
                    }
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        protected void ProcessDropDown(ToolStripItem item)
        {
            // When the item reports Pressed, an empty drop-down is still recorded as a plain
            // Click. A non-empty one is recorded as ShowDropDown, and clicks inside it are then
            // listened for.
            if (item.Pressed)
            {
                ToolStripDropDownItem dropdownBtn = item as ToolStripDropDownItem; ;
                ToolStripDropDown dropdown = dropdownBtn.DropDown;
                if (dropdown.Items.Count == 0)
                {
                    Record("Click", item.Name);
                    return;
                }
                Record("ShowDropDown", dropdownBtn.Name);
                // start listen the item click.
                StartDropDownListener(dropdownBtn);
            }
            else
            {
                // if the button is not pressed and not flipup,
                // previous DropDown items must be recorded, so 
                // set the current state back to the default state.
                Record("Click", item.Name);
            }
        }

        /// <summary>
        /// Subscribes depth-first down the whole drop-down tree. Each level's DropDownClosed
        /// handler later calls StopDropDownListener for that level and everything below it.
        /// </summary>
        private void StartDropDownListener(ToolStripDropDownItem parent)
        {
            // add the on click handler so that we can listen
            // when the leaf item is clicked and when StartDropDownListener
            // is cancelled
            parent.DropDownClosed += new EventHandler(dropDownItem_DropDownClosed);
            foreach (ToolStripItem item in parent.DropDown.Items)
            {
                ToolStripDropDownItem dwItem = item as ToolStripDropDownItem;
                if (dwItem != null)
                {
                    StartDropDownListener(dwItem);
                }
            }
            parent.DropDown.MouseClick += new MouseEventHandler(dropDown_MouseClick);
        }

        protected virtual void dropDownItem_DropDownClosed(object sender, EventArgs e)
        {
            ToolStripDropDownItem parent = sender as ToolStripDropDownItem;
            StopDropDownListener(parent);
        }

        /// <summary>
        /// A new delegate can remove the handler because delegates compare equal by target and
        /// method, so each -= undoes the matching += from StartDropDownListener. Removing a handler
        /// that was never added does nothing.
        /// </summary>
        private void StopDropDownListener(ToolStripDropDownItem parent)
        {
            // remove the handlers that were added by StartDropDownListener
            parent.DropDownClosed -= new EventHandler(dropDownItem_DropDownClosed);
            foreach (ToolStripItem item in parent.DropDown.Items)
            {
                ToolStripDropDownItem dwItem = item as ToolStripDropDownItem;
                if (dwItem != null)
                {
                    StopDropDownListener(dwItem);
                }
            }
            parent.DropDown.MouseClick -= new MouseEventHandler(dropDown_MouseClick);
        }

        #region Drop down handling

        private void dropDownItem_DropDownOpened(object sender, EventArgs e)
        {
            ToolStripDropDownItem parent = sender as ToolStripDropDownItem;
            Record("ShowDropDown", parent.Name);
            parent.DropDownClosed += new EventHandler(dropDownItem_DropDownClosed);
            ToolStripDropDown d = parent.DropDown;
            d.MouseClick += new MouseEventHandler(dropDown_MouseClick);

            foreach (ToolStripItem item in d.Items)
            {
                ToolStripDropDownItem tItem = item as ToolStripDropDownItem;
                if (tItem != null && tItem.DropDown.Items.Count > 0)
                {
                    tItem.DropDownOpened += new EventHandler(dropDownItem_DropDownOpened);
                }
            }
        }

        /// <summary>
        /// Finds the item under the click in the drop-down's own coordinates and records its full
        /// path; a click on empty space records nothing.
        /// </summary>
        protected void dropDown_MouseClick(object sender, MouseEventArgs e)
        {
            ToolStripDropDown d = sender as ToolStripDropDown;
            ToolStripItem item = d.GetItemAt(e.Location);
            if (item != null)
            {
                Record("ClickAlong", GetItemPath(item));
            }
        }

        // The item's hierarchical position in the DropDown tree
        public string GetItemPath(ToolStripItem item)
        {
            // Prepends the owner item's name for each enclosing drop-down and stops at the top
            // strip, which is not a ToolStripDropDown. Example: "Doc1" inside "Recent" inside
            // "File" yields "File\Recent\Doc1".
            string result = item.Name;
            ToolStripDropDown parent = item.Owner as ToolStripDropDown;
            while (parent != null && parent.OwnerItem != null)
            {
                result = parent.OwnerItem.Name + @"\" + result;
                parent = parent.OwnerItem.Owner as ToolStripDropDown;
            }
            return result;
        }


        /// <summary>
        /// Looks the name up only among the strip's top-level items. A missing name or any
        /// exception is written as a fatal error and the method returns.
        /// </summary>
        protected void Click(string controlName)
        {
            try
            {
                ToolStripItem item = FindToolStripItemByName(Get<ToolStrip>(), controlName);
                if (item == null)
                {
                    JournalWriter.WriteFatalError("Cannot find" + controlName);
                    return;
                }
                item.PerformClick();
            }
            catch (Exception ex)
            {
                JournalWriter.WriteFatalError(ex.Message);
                return;
            }
        }

        protected void ShowDropDown(string controlName)
        {
            // Replaying ShowDropDown casts the found item to ToolStripDropDownItem before opening
            // it.
            ToolStripItem item = FindToolStripItemByName(Get<ToolStrip>(), controlName);
            ((ToolStripDropDownItem)item).ShowDropDown();
        }

        // Seems that in both WinUI and WinForm, this method will not be called here, unless
        // user sends the message directly.
        protected void ClickAlong(string path)
        {
            path = JournalParser.Decode(path);
            ToolStrip parent = WinformControl as ToolStrip;
            List<ToolStripItem> items = GetItemsByPath(parent, path);
            // items[0] is the top-level item. The intermediate items have their drop-downs shown
            // in order, and the last item is clicked. Example: "File\Recent\Doc1" shows Recent's
            // drop-down and then clicks Doc1.
            for (int i = 1; i < items.Count - 1; i++)
            {
                ToolStripItem item = items[i];
                // show drop down;
                if (item is ToolStripDropDownItem)
                {
                    ((ToolStripDropDownItem)item).ShowDropDown();
                }
            }

            ToolStripItem lastItem = items[(items.Count - 1)];
            lastItem.PerformClick();
        }

        /// <summary>
        /// From the namePath get the tool strip items.
        /// </summary>
        /// <param name="toolStrip"></param>
        /// <param name="namePath"></param>
        /// <returns></returns>
        public static List<ToolStripItem> GetItemsByPath(ToolStrip toolStrip, string namePath)
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            // Each name is searched in the drop-down of the item found one level up, so the path
            // must start at a top-level item of toolStrip.
            IList<string> names = JournalParser.SplitWith(namePath, '\\');
            ToolStrip currentParent = toolStrip;
            foreach (string itemName in names)
            {
                ToolStripItem item = FindToolStripItemByName(currentParent, itemName);
                items.Add(item);
                // from the second level drop down, the search
                // starts from the child.
                currentParent = ((ToolStripDropDownItem)item).DropDown;
            }
            return items;
        }

        /// <summary>
        /// Compares Name ordinally and case-sensitively, returning the first match or null.
        /// </summary>
        private static ToolStripItem FindToolStripItemByName(ToolStrip container, string itemName)
        {
            foreach (ToolStripItem item in container.Items)
            {
                if (item.Name.Equals(itemName))
                {
                    return item;
                }
            }
            return null;
        }

        #endregion Drop down handling
    }
}
