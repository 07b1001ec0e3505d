using System;

namespace Autodesk.Revit.Addin.ViewSheetSetUI
{
    /// <summary>
    /// Event Args for the event that is fired when an
    /// item's visibility is updated.
    /// </summary>
    public class ShowUnselectedListItemEventArgs : EventArgs
    {
        /// <summary>
        /// The value is fixed when the object is created.
        /// </summary>
        private readonly bool _visible;

        /// <summary>
        /// Carries the new visibility state of an item to the handlers of the event.
        /// </summary>
        public ShowUnselectedListItemEventArgs(bool visible)
        {
            _visible = visible;
        }

        /// <summary>
        /// Gets the visibility state of the item.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
        }
    }
}
