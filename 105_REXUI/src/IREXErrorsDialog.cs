/*
 * Contract for the dialog that lists errors, warnings and information messages. REXErrorsEngine
 * drives it through this contract. It registers the level bitmaps with AddImage and reads
 * GetImageCount to validate image indexes. It builds groups and items with the Create and Add
 * methods. When filtering, it checks the Are*Shown switches. Find looks entries up by key, and the
 * engine takes the first match.
 */
using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;

namespace REX.UI
{
    /// <summary>
    /// Handler type for error events; REXErrorsEngine.GetNewEventArgs builds its arguments.
    /// </summary>
    public delegate void ErrorsEventHandler(object sender, ErrorEventArgs e);

    public interface IREXErrorsDialog : IREXSystemControls
    {
        event ErrorsEventHandler ErrorsEventHandler;
        /// <summary>
        /// The overloads differ only in how the level icon is chosen: an image object, a registered
        /// image index, or an error level.
        /// </summary>
        void AddError(string Source, string Name, string Description, object Tag, object ErrorImage);
        void AddError(string Source, string Name, string Description, object Tag, int ImageIndex);
        void AddError(string Source, string Name, string Description, object Tag, REXErrorLevel Level);
        void Clear();
        void Clear(string Source);
        int Count();
        int CountErrors();

        string GetDescription(string Name);
        object GetTag(string Name);

        string Information { get; set; }
        REXErrorLevel GetItemLevel(int index);
        string GetItemText(int index);
        bool IsError(string Source);
        void RemoveError(string Name);
        string Text { get; set; }
        bool IsDisposed { get; }

        // Controls
        IREXErrorsListViewGroup CreateNewListViewGroup();
        void AddListViewGroup(IREXErrorsListViewGroup group);
        void SetVisibilityOfGroups(bool visible);
        void ClearGroups();

        IREXErrorsListViewItem CreateNewListViewItem();
        void AddListViewItem(IREXErrorsListViewItem item);
        void RemoveItem(IREXErrorsListViewItem item);
        void ClearItems();
        List<IREXErrorsListViewItem> Find(string key, bool searchAllSubItems);
        bool AreErrorsShown();
        bool AreWarningShown();
        bool AreInfoShown();
        void AddImage(IntPtr img);
        int GetImageCount();
    }
}
