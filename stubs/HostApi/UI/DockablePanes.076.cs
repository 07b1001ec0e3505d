// Stand-in for the host API's dockable panes (Autodesk.Revit.UI: DockablePaneId, DockablePane,
// IDockablePaneProvider, DockablePaneProviderData, DockablePaneState, DockPosition), registration by an
// add-in at startup, and the document of a view activation. The host keeps each registered pane's
// state (title, initial state, shown or hidden) and draws nothing.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum DockPosition { Top = 59422, Left = 59420, Right = 59421, Bottom = 59423, Tabbed = 59424, Floating = 59425 }

    public partial class DockablePaneId
    {
        public DockablePaneId(Guid value) { Guid = value; }
        public Guid Guid { get; }
    }

    public partial class DockablePaneState
    {
        public DockPosition DockPosition { get; set; } = DockPosition.Tabbed;
        public double MinimumWidth { get; set; }
        public double MinimumHeight { get; set; }
    }

    public partial class DockablePaneProviderData
    {
        public System.Windows.FrameworkElement FrameworkElement { get; set; }
        public DockablePaneState InitialState { get; set; } = new DockablePaneState();
        public bool VisibleByDefault { get; set; } = true;
    }

    public interface IDockablePaneProvider
    {
        void SetupDockablePane(DockablePaneProviderData data);
    }

    public partial class DockablePane
    {
        private bool m_shown;

        internal DockablePane(DockablePaneId id, string title, DockablePaneProviderData data)
        {
            Id = id;
            Title = title;
            Data = data;
            m_shown = data.VisibleByDefault;
        }

        public DockablePaneId Id { get; }
        public string Title { get; }
        internal DockablePaneProviderData Data { get; }

        public bool IsShown() => m_shown;

        public void Show()
        {
            m_shown = true;
            Console.WriteLine("[DockablePane] " + Title + ": shown");
        }

        public void Hide()
        {
            m_shown = false;
            Console.WriteLine("[DockablePane] " + Title + ": hidden");
        }

        /// <summary>True when a pane with this id has been registered in this session.</summary>
        public static bool PaneIsRegistered(DockablePaneId id) => HostContext.Current != null && HostContext.Current.DockablePanes.ContainsKey(id.Guid);
    }

    public partial class UIControlledApplication
    {
        /// <summary>Registers a pane: the provider fills in its element and initial state. An id registered already throws.</summary>
        public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider)
        {
            if (Context.DockablePanes.ContainsKey(id.Guid)) throw new Exceptions.ArgumentException("A dockable pane with this id is registered already.");
            DockablePaneProviderData data = new DockablePaneProviderData();
            provider.SetupDockablePane(data);
            Context.DockablePanes[id.Guid] = new DockablePane(id, title, data);
            Console.WriteLine("[DockablePane] " + title + " registered (" + data.InitialState.DockPosition + (data.VisibleByDefault ? ", shown)" : ", hidden)"));
        }
    }

    public partial class UIApplication
    {
        /// <summary>The registered pane; an id never registered throws.</summary>
        public DockablePane GetDockablePane(DockablePaneId id)
        {
            if (!Context.DockablePanes.TryGetValue(id.Guid, out DockablePane pane)) throw new Exceptions.InvalidOperationException("No dockable pane is registered with this id.");
            return pane;
        }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public partial class ViewActivatedEventArgs
    {
        /// <summary>The document of the view activated.</summary>
        public Document Document => CurrentActiveView?.Document;
    }
}

namespace Autodesk.Revit
{
    internal partial class HostContext
    {
        internal readonly Dictionary<Guid, UI.DockablePane> DockablePanes = new Dictionary<Guid, UI.DockablePane>();
    }
}
