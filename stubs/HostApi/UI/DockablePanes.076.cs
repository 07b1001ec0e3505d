// Stand-in for the host API's dockable pane members that the shared views panel (part 076) uses beyond those
// of Lightbox.017.cs (where the panes, their ids, state, provider data and registration are): whether a pane
// is registered, and the registered pane from the UI application.
using System;

namespace Autodesk.Revit.UI
{
    public partial class DockablePane
    {
        /// <summary>True when a pane with this id has been registered in this session.</summary>
        public static bool PaneIsRegistered(DockablePaneId id) => HostContext.Current != null && HostContext.Current.DockablePanes.ContainsKey(id);
    }

    public partial class UIApplication
    {
        /// <summary>The registered pane; an id never registered throws.</summary>
        public DockablePane GetDockablePane(DockablePaneId id)
        {
            if (!Context.DockablePanes.TryGetValue(id, out DockablePane pane)) throw new Exceptions.InvalidOperationException("No dockable pane is registered with this id.");
            return pane;
        }
    }
}
