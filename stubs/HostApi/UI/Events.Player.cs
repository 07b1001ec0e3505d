// Stand-in for the host API's UI members the graph player add-ins use: application closing and view
// activation events, a view, the selection of a UI document (Autodesk.Revit.UI, .UI.Events,
// .UI.Selection, Autodesk.Revit.DB.View). The stand-in host has no views and raises neither event.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI.Events
{
    public partial class ApplicationClosingEventArgs : EventArgs { }

    public partial class ViewActivatedEventArgs : EventArgs
    {
        internal ViewActivatedEventArgs(View previous, View current) { PreviousActiveView = previous; CurrentActiveView = current; }
        public View PreviousActiveView { get; }
        public View CurrentActiveView { get; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>The selected element ids of the open model.</summary>
    public partial class Selection
    {
        private static readonly List<ElementId> s_selected = new List<ElementId>();
        public ICollection<ElementId> GetElementIds() => new List<ElementId>(s_selected);
        public void SetElementIds(ICollection<ElementId> elementIds)
        {
            s_selected.Clear();
            s_selected.AddRange(elementIds);
        }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        public Selection.Selection Selection => new Selection.Selection();
    }

    public partial class UIControlledApplication
    {
        public event EventHandler<ApplicationClosingEventArgs> ApplicationClosing;
        public event EventHandler<ViewActivatedEventArgs> ViewActivated;
    }
}
