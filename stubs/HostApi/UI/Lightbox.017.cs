// Stand-in for host API UI members the lightbox add-in (017) uses (Autodesk.Revit.UI, .UI.Events, .UI.Selection):
// the selection as references and the user's picks, dockable panes, selection-changed and pane-visibility
// events, contextual help of a button, the main window's extents, and the manager that grants modeless
// windows access to the API. The user's picks are HostContext.Picks (Selection.022.cs; "#id" an element,
// "finish" the Finish button of a multiple pick, taken in order); when none is left the user has pressed Esc:
// the pick throws OperationCanceledException.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

[assembly: InternalsVisibleTo("017_AutodeskLightboxUI.Tests")]

namespace Autodesk.Revit.UI.Selection
{
    public partial class Selection
    {
        public IList<Reference> GetReferences()
        {
            Document doc = HostContext.Current?.ActiveDocument;
            return GetElementIds().Select(id => doc?.GetElement(id)).Where(e => e != null).Select(e => new Reference(e)).ToList();
        }

        /// <summary>Selects the referenced elements; the host tells its SelectionChanged handlers.</summary>
        public void SetReferences(IList<Reference> references)
        {
            SetElementIds(references.Select(r => r.ElementId).ToList());
            HostContext context = HostContext.Current;
            context?.Raise(nameof(context.SelectionChanged), context.SelectionChanged, context.UIApplication, new SelectionChangedEventArgs(context.ActiveDocument, GetReferences()));
        }

        private static Element NextPick(string prompt, ISelectionFilter filter)
        {
            Queue<string> picks = HostContext.Current?.Picks;
            Console.WriteLine("[Pick] " + prompt);
            while (picks != null && picks.Count > 0)
            {
                string pick = picks.Dequeue();
                Element e = pick.StartsWith("#") && long.TryParse(pick.Substring(1), out long id) ? HostContext.Current.ActiveDocument?.GetElement(new ElementId(id)) : null;
                if (e == null || (filter != null && !filter.AllowElement(e)))
                {
                    Console.WriteLine("[Pick]   " + pick + " refused");
                    continue;
                }
                Console.WriteLine("[Pick]   " + pick);
                return e;
            }
            throw new Exceptions.OperationCanceledException("The user cancelled the pick.");
        }

        /// <summary>The next picked element that the filter allows (refused picks are skipped, as the host ignores them).</summary>
        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt) =>
            new Reference(NextPick(statusPrompt, selectionFilter));

        public IList<Reference> PickObjects(ObjectType objectType, string statusPrompt) => PickObjects(objectType, null, statusPrompt);
    }
}

namespace Autodesk.Revit.UI.Events
{
    public partial class SelectionChangedEventArgs : EventArgs
    {
        private readonly Document m_document;
        private readonly IList<Reference> m_references;
        internal SelectionChangedEventArgs(Document document, IList<Reference> references) { m_document = document; m_references = references; }
        public Document GetDocument() => m_document;
        public IList<Reference> GetReferences() => new List<Reference>(m_references);
    }

    public partial class DockableFrameVisibilityChangedEventArgs : EventArgs
    {
        internal DockableFrameVisibilityChangedEventArgs(DockablePaneId paneId, bool shown) { PaneId = paneId; DockableFrameShown = shown; }
        public DockablePaneId PaneId { get; }
        public bool DockableFrameShown { get; }
    }

    public partial class ViewActivatedEventArgs
    {
        public Document Document => CurrentActiveView?.Document;
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        /// <summary>Redraws the active view; the stand-in draws nothing.</summary>
    }

    public partial class UIApplication
    {
        /// <summary>The main window's extents in pixels: the stand-in host has no window.</summary>
        public DB.DirectContext3D.Rectangle MainWindowExtents => new DB.DirectContext3D.Rectangle();
    }

    public partial class PushButton
    {
        internal ContextualHelp ContextualHelp { get; private set; }
        public void SetContextualHelp(ContextualHelp contextualHelp) => ContextualHelp = contextualHelp;
    }

    public partial class DockablePaneId
    {
        public DockablePaneId(Guid value) { Guid = value; }
        public Guid Guid { get; }
        public override bool Equals(object obj) => obj is DockablePaneId o && o.Guid == Guid;
        public override int GetHashCode() => Guid.GetHashCode();
        public static bool operator ==(DockablePaneId a, DockablePaneId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(DockablePaneId a, DockablePaneId b) => !(a == b);
    }

    public enum DockPosition { Top = 56, Left = 59, Right = 60, Bottom = 57, Floating = 64, Tabbed = 65 }

    public partial class DockablePaneState
    {
        public DockPosition DockPosition { get; set; } = DockPosition.Tabbed;
        public int MinimumWidth { get; set; }
        public int MinimumHeight { get; set; }
    }

    public partial class DockablePaneProviderData
    {
        /// <summary>The WPF element the pane shows (a System.Windows.FrameworkElement; the stand-in keeps it without WPF).</summary>
        public object FrameworkElement { get; set; }
        public DockablePaneState InitialState { get; set; }
        public bool VisibleByDefault { get; set; } = true;
    }

    public interface IDockablePaneProvider
    {
        void SetupDockablePane(DockablePaneProviderData data);
    }

    /// <summary>A registered pane: shown or hidden (the stand-in draws no pane; showing raises the visibility event).</summary>
    public partial class DockablePane
    {
        internal DockablePane(DockablePaneId id, string title, bool shown) { Id = id; Title = title; m_shown = shown; }
        private bool m_shown;
        public DockablePaneId Id { get; }
        public string Title { get; }
        public bool IsShown() => m_shown;
        public void Show() => SetShown(true);
        public void Hide() => SetShown(false);

        private void SetShown(bool shown)
        {
            if (m_shown == shown) return;
            m_shown = shown;
            HostContext context = HostContext.Current;
            context?.Raise(nameof(context.DockableFrameVisibilityChanged), context.DockableFrameVisibilityChanged, context.UIApplication, new DockableFrameVisibilityChangedEventArgs(Id, shown));
        }
    }

    public partial class UIControlledApplication
    {
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged { add { Context.SelectionChanged += value; } remove { Context.SelectionChanged -= value; } }

        public event EventHandler<DockableFrameVisibilityChangedEventArgs> DockableFrameVisibilityChanged { add { Context.DockableFrameVisibilityChanged += value; } remove { Context.DockableFrameVisibilityChanged -= value; } }

        /// <summary>Registers a pane; its provider sets it up at once (the WPF page is not shown here).</summary>
        public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider)
        {
            if (Context.DockablePanes.ContainsKey(id)) throw new Exceptions.ArgumentException("A pane with this id is registered already.");
            var data = new DockablePaneProviderData();
            provider?.SetupDockablePane(data);
            Context.DockablePanes[id] = new DockablePane(id, title, data.VisibleByDefault);
            Console.WriteLine("[Pane] " + title);
        }

        public DockablePane GetDockablePane(DockablePaneId id) =>
            Context.DockablePanes.TryGetValue(id, out DockablePane pane) ? pane : throw new Exceptions.InvalidOperationException("No pane with this id is registered.");
    }

    /// <summary>A modeless window that needs the API: it asks for access and is called back when the host grants it.</summary>
    public interface IModelessUI
    {
        void AccessGranted();
    }

    /// <summary>Grants the registered modeless windows access to the API one at a time, when the host idles.</summary>
    public partial class ModelessUIManager
    {
        private static readonly ModelessUIManager s_instance = new ModelessUIManager();
        private readonly Dictionary<Guid, IModelessUI> m_uis = new Dictionary<Guid, IModelessUI>();
        private readonly Queue<Guid> m_requests = new Queue<Guid>();
        private Guid m_current = Guid.Empty;
        private ExternalEvent m_event;

        public static ModelessUIManager Instance() => s_instance;

        public Guid RegisterUI(IModelessUI ui)
        {
            Guid id = Guid.NewGuid();
            m_uis[id] = ui;
            return id;
        }

        public void UnregisterUI(Guid id) => m_uis.Remove(id);

        /// <summary>The window being granted access now; empty outside a grant.</summary>
        public Guid GetCurrentExecutingUI() => m_current;

        public void RequestAccess(Guid id)
        {
            if (!m_uis.ContainsKey(id)) return;
            m_requests.Enqueue(id);
            if (m_event == null) m_event = ExternalEvent.Create(new Grant(this));
            m_event.Raise();
        }

        private class Grant : IExternalEventHandler
        {
            private readonly ModelessUIManager m_manager;
            internal Grant(ModelessUIManager manager) { m_manager = manager; }
            public string GetName() => "Modeless UI access";

            public void Execute(UIApplication app)
            {
                while (m_manager.m_requests.Count > 0)
                {
                    Guid id = m_manager.m_requests.Dequeue();
                    if (!m_manager.m_uis.TryGetValue(id, out IModelessUI ui)) continue;
                    m_manager.m_current = id;
                    try { ui.AccessGranted(); }
                    finally { m_manager.m_current = Guid.Empty; }
                }
            }
        }
    }
}

namespace Autodesk.Revit
{
    using Autodesk.Revit.UI;

    internal partial class HostContext
    {
        internal EventHandler<SelectionChangedEventArgs> SelectionChanged;
        internal EventHandler<DockableFrameVisibilityChangedEventArgs> DockableFrameVisibilityChanged;
        internal readonly Dictionary<DockablePaneId, DockablePane> DockablePanes = new Dictionary<DockablePaneId, DockablePane>();
    }
}
