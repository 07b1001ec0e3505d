/*
 * Keeps the full, ordered record of error groups and items behind an IREXErrorsDialog and decides
 * which of them the dialog shows. AddError appends each entry to Items, and shows an item only
 * when CanAddItem allows it. Filter later rebuilds the dialog's list from Items under the dialog's
 * current show switches. An item joins the group added most recently before it, which is tracked
 * in the static LastGroupName, and both AddError and Filter update that name. Item tags are
 * wrapped in ErrorTag to carry the source name, and GetTag and GetNewEventArgs unwrap them.
 */
using System.Collections.Generic;
using System.IO;

namespace REX.UI
{
    public class REXErrorsEngine
    {
        /// <summary>
        /// Holds both groups and items in insertion order, including entries hidden by the filter.
        /// </summary>
        public List<object> Items { get; set; }
        /// <summary>
        /// This field is static, so it is shared by every engine instance; an empty string means
        /// that no group is current.
        /// </summary>
        private static string LastGroupName = "";
        private IREXErrorsDialog _dialog = null;
        private REXUIResources _resources = null;

        public REXErrorsEngine(IREXErrorsDialog errorDlg, REXUIResources resources)
        {
            // Passing a null dialog makes the AddImage calls below throw.
            _dialog = errorDlg;

            if (resources != null)
                _resources = resources;
            else
                _resources = new REXUIResources();

            // The registration order fixes the index mapping: info is 0, warning 1, error 2,
            // critical 3. GetErrorLevel and the Level overload of AddError both rely on this
            // order.
            _dialog.AddImage(_resources.GetBitmapIntPtr(REXUIResources.Keys.BitmapInfo));
            _dialog.AddImage(_resources.GetBitmapIntPtr(REXUIResources.Keys.BitmapWarning));
            _dialog.AddImage(_resources.GetBitmapIntPtr(REXUIResources.Keys.BitmapError));
            _dialog.AddImage(_resources.GetBitmapIntPtr(REXUIResources.Keys.BitmapCritical));

            Items = new List<object>();
            Clear();
        }

        /// <summary>
        /// Image index and level value differ by one; for example, index 2 becomes level value 3.
        /// </summary>
        public Autodesk.REX.Framework.REXErrorLevel GetErrorLevel(int imageIndex) { return (Autodesk.REX.Framework.REXErrorLevel)(imageIndex + 1); }

        /// <summary>
        /// Writes every entry in Items, filtered or not, one line each; a group writes a blank line
        /// and then its header.
        /// </summary>
        public void SaveToFile(string file)
        {
            if (File.Exists(file))
            {
                // Resetting the attributes to Archive only removes a read-only flag, so the Delete
                // call that follows can succeed.
                File.SetAttributes(file, FileAttributes.Archive);
                File.Delete(file);
            }

            TextWriter tw = new StreamWriter(file);

            if (tw != null)
            {
                foreach(object o in this.Items)
                {
                    IREXErrorsListViewGroup group = o as IREXErrorsListViewGroup;
                    IREXErrorsListViewItem item = o as IREXErrorsListViewItem;

                    // Entries that are neither groups nor items are skipped.
                    if (group != null || item != null) 
                    {
                        string line = "";

                        if (item != null)
                            line = item.Text;
                        else
                            line = "\n" + group.Header;

                        tw.WriteLine(line);
                    }
                }

                tw.Close();
            }
        }

        /// <summary>
        /// A tag equal to "rex_group" in any letter case makes this call add a group instead of an
        /// item. For a group, Description becomes the header and Name the lookup key. For any other
        /// tag, an item is added whose text and tooltip are both Description.
        /// </summary>
        public void AddError(string Source, string Name, string Description, object Tag, int ImageIndex)
        {
            if (Tag != null && (Tag is string) && ((string)Tag).ToLower() == "rex_group")
            {
                var group = _dialog.CreateNewListViewGroup();
                group.Header = Description;
                group.Name = Name;
                group.Tag = Tag;

                _dialog.AddListViewGroup(group);
                _dialog.SetVisibilityOfGroups(true);

                // Later items attach to this group until another group is added or Filter resets
                // the name.
                LastGroupName = Name;
                Items.Add(group);
            }
            else
            {
                var item = _dialog.CreateNewListViewItem();
                item.Text = Description;
                // Wraps the caller's tag with Source, so that Clear(Source) and IsError can match
                // it; GetTag returns the inner tag.
                item.Tag = new ErrorTag(Source, Tag);
                item.Name = Name;
                item.ToolTipText = Description;

                // If the remembered group name no longer matches any group, GetGroupOfName returns
                // null and the item gets no group.
                if (LastGroupName != "")
                    item.Group = GetGroupOfName(LastGroupName);

                // An index of -1, or one at or past the image count, leaves ImageIndex unchanged.
                if (ImageIndex != -1 && ImageIndex < _dialog.GetImageCount())
                    item.ImageIndex = ImageIndex;

                // The item is recorded even when the filter hides it, so a later Filter can show
                // it.
                Items.Add(item);

                if (CanAddItem(item))
                    _dialog.AddListViewItem(item);
            }
        }

        public void AddError(string Source, string Name, string Description, object Tag, Autodesk.REX.Framework.REXErrorLevel Level)
        {
            // Converts the level to an image index; for example, level value 4 becomes index 3,
            // the critical bitmap.
            AddError(Source, Name, Description, Tag, (int)Level - 1);
        }

        public void Clear()
        {
            // Empties only the engine's record; this method does not touch the dialog's controls
            // or LastGroupName.
            Items.Clear();
        }

        public void Clear(string Source)
        {
            // Walks backwards so that RemoveAt does not shift entries that are still to be
            // checked.
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                IREXErrorsListViewItem item = null;

                if (Items[i] is IREXErrorsListViewItem)
                {
                    item = (IREXErrorsListViewItem)Items[i];

                    // Groups are never removed by source, only items.
                    if (item != null && (item.Tag as ErrorTag).Source == Source)
                    {
                        Items.RemoveAt(i);
                        _dialog.RemoveItem(item);
                    }
                }
            }
        }

        public void RemoveError(string Name)
        {
            // Finds the entry through the dialog's search and removes only the first match, from
            // both Items and the dialog.
            var items = _dialog.Find(Name, true);

            if (items != null && items.Count > 0)
            {
                var item = items[0];

                if (item != null)
                {
                    Items.Remove(items[0]);
                    _dialog.RemoveItem(item);
                }
            }
        }

        public bool IsError(string Source)
        {
            // Returns true if any recorded item, shown or hidden, came from this source.
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                IREXErrorsListViewItem item = null;

                if (Items[i] is IREXErrorsListViewItem)
                {
                    item = (IREXErrorsListViewItem)Items[i];

                    if (item != null && (item.Tag as ErrorTag).Source == Source)
                        return true;
                }
            }

            return false;
        }

        public int Count()
        {
            // Counts groups as well as items.
            return Items.Count;
        }

        public int CountErrors()
        {
            int cnt = 0;

            foreach (object o in this.Items)
            {
                IREXErrorsListViewItem item = null;

                if (o is IREXErrorsListViewItem)
                {
                    item = (IREXErrorsListViewItem)o;

                    // Counts only critical-level items, and returns 0 whenever the dialog hides
                    // errors.
                    if (item != null && _dialog.AreErrorsShown() && GetErrorLevel(item.ImageIndex) == Autodesk.REX.Framework.REXErrorLevel.BU_REX_ERROR_CRITICAL)
                        cnt++;
                }
            }

            return cnt;
        }

        public string GetDescription(string name)
        {
            // Uses the dialog's search, takes the first match, and returns an empty string when
            // nothing matches.
            var items = _dialog.Find(name, true);

            if (items != null && items.Count > 0)
            {
                var item = items[0];

                if (item != null)
                    return item.Text;
            }

            return "";
        }

        public object GetTag(string name)
        {
            // Returns the caller's original tag, not the ErrorTag wrapper; returns null when
            // nothing matches.
            var items = _dialog.Find(name, true);

            if (items != null && items.Count > 0)
            {
                var item = items[0];

                if (item != null && item.Tag != null && (item.Tag is ErrorTag))
                    return ((ErrorTag)item.Tag).Tag;
            }

            return null;
        }

        public IREXErrorsListViewItem GetFirstItem()
        {
            // Skips groups and returns the earliest item in insertion order, or null.
            foreach (object o in Items)
            {
                if (o is IREXErrorsListViewItem)
                    return (IREXErrorsListViewItem)o;
            }

            return null;
        }


        public bool CanAddItem(IREXErrorsListViewItem Item)
        {
            // Items with empty text are never shown. Otherwise, fatal and critical items depend on
            // the errors switch, warnings on the warning switch, and info on the info switch. Any
            // other level returns false.
            if (Item.Text == "")
                return false;

            // The level is derived from the stored image index, so an item whose index was never
            // set is judged by its default index.
            Autodesk.REX.Framework.REXErrorLevel errorImage = GetErrorLevel(Item.ImageIndex);

            if (_dialog.AreErrorsShown() && errorImage == Autodesk.REX.Framework.REXErrorLevel.BU_REX_FATAL_ERROR)
                return true;

            if (_dialog.AreErrorsShown() && errorImage == Autodesk.REX.Framework.REXErrorLevel.BU_REX_ERROR_CRITICAL)
                return true;

            if (_dialog.AreWarningShown() && errorImage == Autodesk.REX.Framework.REXErrorLevel.BU_REX_WARNING)
                return true;

            if (_dialog.AreInfoShown() && errorImage == Autodesk.REX.Framework.REXErrorLevel.BU_REX_INFO)
                return true;

            return false;
        }

        public void Filter()
        {
            // Starts with no current group, so each item is regrouped by the group entries that
            // come before it in Items.
            LastGroupName = "";

            // Removes the dialog's items and hides the groups, then re-adds the entries that pass,
            // in their original order.
            _dialog.ClearItems();
            _dialog.SetVisibilityOfGroups(false);

            foreach (object o in this.Items)
            {
                IREXErrorsListViewGroup group = null;
                IREXErrorsListViewItem item = null;

                if (o is IREXErrorsListViewItem)
                    item = (IREXErrorsListViewItem)o;
                else if (o is IREXErrorsListViewGroup)
                    group = (IREXErrorsListViewGroup)o;
                else
                    continue;

                if (group != null)
                {
                    _dialog.AddListViewGroup(group);
                    _dialog.SetVisibilityOfGroups(true);

                    // The group is added and made current even if none of the items after it pass
                    // the filter.
                    LastGroupName = group.Name;
                }
                else if (CanAddItem(item))
                {
                    if (LastGroupName != "")
                    {
                        item.Group = GetGroupOfName(LastGroupName);
                        _dialog.SetVisibilityOfGroups(true);
                    }

                    _dialog.AddListViewItem(item);
                }
            }
        }

        /// <summary>
        /// ImageIndex is passed to GetErrorLevel, which adds one. For example, image
        /// index 0 yields level 1.
        /// </summary>
        public Autodesk.REX.Framework.REXErrorLevel GetItemLevel(int index)
        {
            // For an index beyond Items, or for an index that points at a group, this returns
            // BU_REX_INFO.
            if (Items.Count > index)
            {
                IREXErrorsListViewItem item = Items[index] as IREXErrorsListViewItem;

                if (item != null)
                    return GetErrorLevel(item.ImageIndex);
            }

            return Autodesk.REX.Framework.REXErrorLevel.BU_REX_INFO;
        }

        public string GetItemText(int index)
        {
            // Returns an empty string for an index beyond Items or for a group.
            if (Items.Count > index)
            {
                IREXErrorsListViewItem item = Items[index] as IREXErrorsListViewItem;

                if (item != null)
                    return item.Text;
            }

            return "";
        }

        public IREXErrorsListViewBaseElement GetBaseElemOfVisibleElem(object elem)
        {
            // Matches by reference, so it finds the entry that owns a given on-screen control.
            foreach (IREXErrorsListViewBaseElement item in Items)
            {
                if (item.VisibleElement == elem)
                    return item;
            }

            return null;
        }

        public IREXErrorsListViewGroup GetGroupOfName(string name)
        {
            foreach (IREXErrorsListViewBaseElement item in Items)
            {
                // With duplicate names, the first group in insertion order wins, and items with
                // that name are ignored.
                if (item.Name == name && item is IREXErrorsListViewGroup)
                    return (IREXErrorsListViewGroup)item as IREXErrorsListViewGroup;
            }

            return null;
        }

        public IREXErrorsListViewItem GetItemOfName(string name)
        {
            foreach (IREXErrorsListViewBaseElement item in Items)
            {
                // With duplicate names, the first item in insertion order wins, and groups with
                // that name are ignored.
                if (item.Name == name && item is IREXErrorsListViewItem)
                    return (IREXErrorsListViewItem)item as IREXErrorsListViewItem;
            }

            return null;
        }

        public ErrorEventArgs GetNewEventArgs(IREXErrorsListViewItem elem)
        {
            object tag = null;

            // Unwraps ErrorTag so that handlers receive the tag passed to AddError; any other tag
            // is replaced by null.
            if (elem.Tag is ErrorTag)
                tag = ((ErrorTag)(elem.Tag)).Tag;

            return new ErrorEventArgs(elem.Name, elem.Text, tag);
        }
    }

    /// <summary>
    /// Pairs an item's source name with the caller's tag and is stored as the item's Tag.
    /// </summary>
    class ErrorTag
    {
        public string Source { get; set; }
        public object Tag { get; set; }

        public ErrorTag(string Source, object Tag)
        {
            this.Source = Source;
            this.Tag = Tag;
        }
    }

    /// <summary>
    /// Event data carrying an item's name, its text, and the caller's unwrapped tag.
    /// </summary>
    public class ErrorEventArgs : System.EventArgs
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }

        public ErrorEventArgs(string name, string text, object tag)
        {
            this.Name = name;
            this.Text = text;
            this.Tag = tag;
        }
    }
}
