/*
 * Records edits in a PropertyGrid by the property's full label, clicks on its dialog button, and
 * toolbar clicks by index. These are replayed by driving the grid's internal grid view through
 * reflection. GetFullLabel builds labels, and FindGridEntry looks them up again over every entry:
 * top-level entries first, then their descendants. To replay a value, the entry's ancestors are
 * expanded, the entry is selected and a mouse down is sent to the middle of its value cell. The
 * text is then written into the grid view's edit box and Commit is called; Dialog and Select share
 * this activation step. Grid-view members are reached by name through ReflectionUtil, so each step
 * depends on those members existing.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace AddInJournalClient
{
    internal class WinformJournalPropertyGrid : WinformJournalControl
    {
        /// <summary>
        /// Column selectors passed as the second argument of the grid view's GetRectangle.
        /// ROWOUTLINE is never passed itself; instead it tells GetPropertyBBox to offset the
        /// entry's OutlineRect by the label cell.
        /// </summary>
        protected const int ROWLABEL = 1;
        protected const int ROWVALUE = 2;
        protected const int ROWOUTLINE = 3;

        public override void AddEventHandlers()
        {
            // hook up the property value changed, dialog button and tool bar handlers
            try
            {
                AddEventHandler("PropertyValueChanged", "OnPropertyValueChanged");

                // the dialog button of the grid view
                Button dialogBtn = GetDialogButton();
                // The dialog button and the toolbar each get their own event installer. Either one
                // is skipped when reflection returns null, and any exception is written to the
                // journal.
                if (dialogBtn != null)
                {
                    WinformEventInstaller installer = new WinformEventInstaller(dialogBtn);
                    installer.AddEventHandler("Click", this, "OnDialogPopup");
                }
                
                // tool strip bar
                ToolStrip toolBar = GetToolBar();
                if (toolBar != null)
                {
                    WinformEventInstaller installer = new WinformEventInstaller(toolBar);
                    installer.AddEventHandler("ItemClicked", this, "OnToolBarClick");
                }

            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private void OnPropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            try
            {
                // We need to check if the Propgrid is focused before recording anything. 
                if (IsControlFocused() && e.ChangedItem != null)
                {
                    // it seems that sometimes e.ChangeItem is not so reliable,
                    // so make a new detection.
                    string propText = (string)ReflectionUtil.Invoke(e.ChangedItem,
                         "GetPropertyTextValue", e.ChangedItem.Value);

                    // The value is recorded in the text form returned by the changed item's
                    // GetPropertyTextValue. The item is named by its full label so replay can find
                    // it again.
                    string label = GetFullLabel(e.ChangedItem);
                    Record("ChangeValue", label, propText);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private void OnDialogPopup(object sender, EventArgs e)
        {
            try
            {
                // Records only the selected item's full label. Replaying Dialog activates that
                // entry and then clicks the dialog button.
                string label = GetFullLabel(Get<PropertyGrid>().SelectedGridItem);
                Record("Dialog", label);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private void OnToolBarClick(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Only ToolStripButton items are recorded. Any other clicked item fails this cast,
                // and the exception goes to the journal as a comment.
                ToolStripButton button = (ToolStripButton)e.ClickedItem;
                string text = button.Text;
                ToolStrip parent = button.GetCurrentParent();

                // The button's position within its strip is recorded with its text, and ToolBar
                // replays by that index.
                int index = parent.Items.IndexOf(button);
                
                // DO not record Button Name, which changes in each run.
                Record("ToolBar", index, text);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

       
        private ToolStrip GetToolBar()
        {
            ToolStrip toolStrip = (ToolStrip)ReflectionUtil.GetProperty<PropertyGrid>
                (WinformControl, "toolStrip");

            return toolStrip;
        }


        /// <summary>
        /// Get the PropertyGridView of this control
        /// </summary>
        /// <returns></returns>
        private object GetGridView()
        {
            object gridView = ReflectionUtil.GetProperty<PropertyGrid>
                (WinformControl, "gridView");

            return gridView;
        }

        private Button GetDropDownButton()
        {
            object gridView = GetGridView();
            if (gridView == null)
            {
                return null;
            }
            Button button = (Button)ReflectionUtil.GetProperty(gridView, "DropDownButton");
            return button;
        }

        private Button GetDialogButton()
        {
            object gridView = GetGridView();
            if (gridView == null)
            {
                return null;
            }
            Button button = (Button)ReflectionUtil.GetProperty(gridView, "DialogButton");
            return button;
        }

        private TextBox GetEdit()
        {
            object gridView = GetGridView();
            if (gridView == null)
            {
                return null;
            }
            TextBox edit = (TextBox)ReflectionUtil.GetProperty(gridView, "Edit");
            return edit;
        }

        /// <summary>
        /// Walks up ParentGridEntry, prepending each ancestor's label with a backslash, but stops
        /// before the outermost entry (the one with no parent). Example: root &gt; "Layout" &gt;
        /// "Size" &gt; "Width" gives "Layout\Size\Width", without the root's label.
        /// </summary>
        private string GetFullLabel(GridItem gridItem)
        {
            GridItem item = gridItem;
            string fullLabel = item.Label;
            item = (GridItem)ReflectionUtil.GetProperty(item, "ParentGridEntry");
            while (item != null && (GridItem)ReflectionUtil.GetProperty(item, "ParentGridEntry") != null)
            {
                fullLabel = item.Label + "\\" + fullLabel;
                item = (GridItem)ReflectionUtil.GetProperty(item, "ParentGridEntry");
            }
            return fullLabel;
        }

        /// <summary>
        /// Returns the top-level entries first, then each one's descendants depth-first. The
        /// Contains check keeps an entry from being added twice.
        /// </summary>
        private ArrayList GetAllGridEntries()
        {
            //
            // The entries may be multiple layers. We need to get all of them by using recursive call
            // of AddChildrenRecursive.
            //
            GridItemCollection parentEntries = AccessibilityGetGridEntries();
            ArrayList allEntries = new ArrayList(parentEntries);
            foreach (GridItem entry in parentEntries)
            {
                AddChildrenRecursive(entry, allEntries);
            }

            return allEntries;
        }

        private void AddChildrenRecursive(GridItem parent, ArrayList allItems)
        {
            foreach (GridItem child in parent.GridItems)
            {
                if (!allItems.Contains(child))
                {
                    allItems.Add(child);
                }
                AddChildrenRecursive(child, allItems);
            }
        }

        private GridItemCollection AccessibilityGetGridEntries()
        {
            object gridView = GetGridView();
            return (GridItemCollection)ReflectionUtil.Invoke(gridView, "AccessibilityGetGridEntries");
        }

        private GridItemCollection GetGridEntryHierarchy(object gridEntry)
        {
            return (GridItemCollection)ReflectionUtil.Invoke(GetGridView(),
                "GetGridEntryHierarchy", gridEntry);
        }

        /// <summary>
        /// Compares labels case-insensitively under the invariant culture. Returns the first match
        /// in GetAllGridEntries order, or null when nothing matches.
        /// </summary>
        private object FindGridEntry(string afulllable)
        {
            object gridEntry = null;

            ArrayList allItems = GetAllGridEntries();
            if (allItems != null && allItems.Count > 0)
            {
                for (int row = 0; row < allItems.Count; row++)
                {
                    string label = GetFullLabel((GridItem)allItems[row]);
                    if (String.Compare(afulllable, label, true, CultureInfo.InvariantCulture) == 0)
                    {
                        gridEntry = allItems[row];
                        break;
                    }
                }
            }
            return gridEntry;
        }

        /// <summary>
        /// Repeats FindGridEntry's label search, maps the entry to its row with
        /// GetRowFromGridEntry, and asks the grid view for that row's cell. Returns Rectangle.Empty
        /// when no label matches.
        /// </summary>
        private Rectangle GetPropertyBBox(string afulllable, int rowValue)
        {
            ArrayList allItems = GetAllGridEntries();
            if (allItems != null && allItems.Count > 0)
            {
                for (int row = 0; row < allItems.Count; row++)
                {
                    string label = GetFullLabel((GridItem)allItems[row]);
                    if (String.Compare(afulllable, label, true, CultureInfo.InvariantCulture) == 0)
                    {
                        object gridView = GetGridView();
                        int rowIndex = (int)ReflectionUtil.Invoke(gridView, "GetRowFromGridEntry", allItems[row]);
                        if (rowValue == ROWOUTLINE)
                        {
                            // OutlineRect is added to the label cell's top-left corner. Example: a
                            // label cell at (0, 48) and an outline of (2, 3, 9, 9) give (2, 51, 9,
                            // 9).
                            Rectangle boundRect = (Rectangle)ReflectionUtil.Invoke(gridView, "GetRectangle", rowIndex, ROWLABEL);
                            Rectangle rect = (Rectangle)ReflectionUtil.GetProperty(allItems[row], "OutlineRect");
                            return new Rectangle(boundRect.Left + rect.Left, boundRect.Top + rect.Top, rect.Width, rect.Height);
                        }
                        else
                        {
                            return (Rectangle)ReflectionUtil.Invoke(gridView, "GetRectangle", rowIndex, rowValue);
                        }
                    }
                }
            }
            return Rectangle.Empty;
        }

        private void ActiveValueCell(string fulllabel)
        {
            // Use reflection to get the PGridEntry.
            GridItem gridEntry = (GridItem)FindGridEntry(fulllabel);
            // The ancestors from GetGridEntryHierarchy are expanded before the entry is selected
            // and measured, so its rectangle is looked up with every ancestor open.
            System.Windows.Forms.GridItemCollection parentGridEntries = GetGridEntryHierarchy(gridEntry);

            // first expand the tree
            foreach (GridItem item in parentGridEntries)
            {
                if (item.Expandable && !item.Expanded)
                {
                    item.Expanded = true;
                }
            }

            //  now select the label
            gridEntry.Select();

            // compute the position of the value cell
            Rectangle valueBounds = GetPropertyBBox(fulllabel, ROWVALUE);
            // Aims at the middle of the value cell: a cell at (120, 40) sized 100 by 16 gives
            // (170, 48).
            int x = valueBounds.Left + (valueBounds.Width / 2);
            int y = valueBounds.Top + (valueBounds.Height / 2);

            // Use MouseDown instead of Click because
            // sometimes Click does not activate the TextBox or ComboBox
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            // The press goes to the grid view's protected OnMouseDown by reflection, and no mouse
            // up follows it.
            ReflectionUtil.Invoke(GetGridView(), "OnMouseDown", e);
        }

        private void Select(string fulllabel)
        {
            ActiveValueCell(fulllabel);
        }

        private void Dialog(string fulllabel)
        {
            ActiveValueCell(fulllabel);
            // After activation, the dialog button is clicked only when it is both visible and
            // enabled; otherwise the entry is just selected.
            if (GetDialogButton().Visible && GetDialogButton().Enabled)
            {
                GetDialogButton().PerformClick();
            }
        }

        /// <summary>
        /// Takes the item by its recorded index, so replay depends on the toolbar holding the same
        /// items in the same order. An index past the end throws.
        /// </summary>
        private void ToolBar(string index, string item)
        {
            ToolStrip strip = GetToolBar();
            int buttonIndex = int.Parse(index);

            ToolStripItem btn = strip.Items[buttonIndex];
            btn.PerformClick();
        }

        /// <summary>
        /// Text and ChangeValue take the same steps: activate the value cell, put the text into the
        /// grid view's edit box, select all of it, then call the grid view's Commit.
        /// </summary>
        private void Text(string fulllabel, string text)
        {
            // activate the edit
            ActiveValueCell(fulllabel);

            // modify text
            GetEdit().Text = text;
            GetEdit().SelectAll();

            // commit the current editing.
            ReflectionUtil.Invoke(GetGridView(), "Commit");
        }


        /// <summary>
        /// The recorded value is the text from GetPropertyTextValue, so it goes back in through the
        /// same edit box a user would type into.
        /// </summary>
        private void ChangeValue(string fulllabel, string newValue)
        {
            // activate the edit
            ActiveValueCell(fulllabel);

            // modify text
            GetEdit().Text = newValue;
            GetEdit().SelectAll();

            // commit the current editing.
            ReflectionUtil.Invoke(GetGridView(), "Commit");
        }
    }
}
