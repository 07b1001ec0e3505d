// Stand-in for the host API UI members the P&ID modeling add-in (043) uses (Autodesk.Revit.UI, .UI.Events):
// project-standards transfer events, postable commands, the UI application's dockable panes (the panes
// themselves, the availability class and the pane-visibility event are in UI/Lightbox.017.cs and
// UI/Ribbon.039.cs). Panes are recorded, not drawn.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
}

namespace Autodesk.Revit.UI.Events
{
    /// <summary>Project standards are about to be copied: add-ins offer their own items.</summary>
    public partial class TransferringProjectStandardsEventArgs : RevitAPIEventArgs
    {
        private IDictionary<Guid, string> m_externalItems = new Dictionary<Guid, string>();
        internal TransferringProjectStandardsEventArgs(Document source, Document target) { SourceDocument = source; TargetDocument = target; }
        public Document SourceDocument { get; }
        public Document TargetDocument { get; }
        public IDictionary<Guid, string> GetExternalItems() => new Dictionary<Guid, string>(m_externalItems);
        public void SetExternalItems(IDictionary<Guid, string> items) => m_externalItems = new Dictionary<Guid, string>(items);
    }

    /// <summary>Project standards were copied: the items the user chose.</summary>
    public partial class TransferredProjectStandardsEventArgs : RevitAPIEventArgs
    {
        private readonly IDictionary<Guid, string> m_selected;
        internal TransferredProjectStandardsEventArgs(Document source, Document target, IDictionary<Guid, string> selected) { SourceDocument = source; TargetDocument = target; m_selected = selected; }
        public Document SourceDocument { get; }
        public Document TargetDocument { get; }
        public IDictionary<Guid, string> GetSelectedExternalItems() => new Dictionary<Guid, string>(m_selected);
    }
}

namespace Autodesk.Revit.UI
{
    public enum EditorInteractionType { KeepAlive = 0, Dismiss = 1 }

    public partial class EditorInteraction
    {
        public EditorInteractionType InteractionType { get; set; } = EditorInteractionType.KeepAlive;
    }

    public partial class DockablePaneProviderData
    {
        public EditorInteraction EditorInteraction { get; set; } = new EditorInteraction();
    }

    public partial class DockablePane
    {
    }

    public partial class UIApplication
    {
    }

    public partial class UIControlledApplication
    {
        public event EventHandler<TransferringProjectStandardsEventArgs> TransferringProjectStandards { add { Context.TransferringProjectStandards += value; } remove { Context.TransferringProjectStandards -= value; } }
        public event EventHandler<TransferredProjectStandardsEventArgs> TransferredProjectStandards { add { Context.TransferredProjectStandards += value; } remove { Context.TransferredProjectStandards -= value; } }
    }

    public partial class UIDocument
    {
        /// <summary>Zooms the view to the elements; the stand-in records them (it draws nothing).</summary>
        public void ShowElements(ICollection<ElementId> elementIds)
        {
            HostContext.Current.ShownElements = new List<ElementId>(elementIds);
            Console.WriteLine("[Show] " + string.Join(", ", elementIds));
        }

        /// <summary>Asks the user to place instances of a type; the stand-in host has no user to place them.</summary>
        public void PromptForFamilyInstancePlacement(FamilySymbol familySymbol)
        {
            Console.WriteLine("[Place] " + familySymbol?.Name);
            throw new Exceptions.OperationCanceledException("No instance placed: the placement was cancelled.");
        }
    }

    /// <summary>The host's state checks for browser panes.</summary>
    public static partial class BrowserUtility
    {
        public static bool DocumentAllowChange(Document document) => document != null && !document.IsReadOnly && !document.IsLinked;
        public static bool IsInSketchMode(Document document) => false;
        public static bool IsInEditMode(Document document) => false;
        public static bool IsInGroupEditMode(Document document) => false;
        public static bool IsInAssemblyEditMode(Document document) => false;
        /// <summary>True while the host replays a journal (option --playback).</summary>
        public static bool IsJournalReplaying() => HostContext.Current?.IsJournalReplaying ?? false;
    }

    public partial class RevitCommandId
    {
    }

    public partial class ExternalEvent
    {
        /// <summary>An external event whose runs are written to the journal (the stand-in journals no event).</summary>
        public static ExternalEvent CreateJournalable(IExternalEventHandler handler) => Create(handler);
    }

    public partial class TaskDialog : IDisposable
    {
        public void Dispose() { }
    }

    public static partial class UIPlumbingUtils
    {
        /// <summary>Presets the pipe editor's type, system type and size for the next pipe the user draws.</summary>
        public static void PrepareDataForPipeEditor(Document document, ElementId pipeTypeId, ElementId systemTypeId, double diameter)
        {
            HostContext.Current.PipeEditorData = new object[] { pipeTypeId, systemTypeId, diameter };
        }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public enum ProductType { Unknown = 0, Revit, MEP, Architecture, Structure, LT, MEPSystemDesign }

    public partial class ControlledApplication
    {

        public event EventHandler<FamilyLoadingIntoDocumentEventArgs> FamilyLoadingIntoDocument { add { Context.FamilyLoadingIntoDocument += value; } remove { Context.FamilyLoadingIntoDocument -= value; } }
        public event EventHandler<FamilyLoadedIntoDocumentEventArgs> FamilyLoadedIntoDocument { add { Context.FamilyLoadedIntoDocument += value; } remove { Context.FamilyLoadedIntoDocument -= value; } }
    }

    public partial class Application
    {

        /// <summary>The folder of family templates (beside the user's add-ins folder).</summary>
        public string FamilyTemplatePath => System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Context.CurrentUserAddinsLocation ?? "") ?? "", "Family Templates");

        /// <summary>The open documents (the stand-in host opens one model at a time).</summary>
        public DocumentSet Documents
        {
            get
            {
                var set = new DocumentSet();
                if (Context.ActiveDocument != null) set.Insert(Context.ActiveDocument);
                return set;
            }
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class DocumentSet : IEnumerable<Document>
    {
        private readonly List<Document> m_documents = new List<Document>();
        public int Size => m_documents.Count;
        public bool IsEmpty => m_documents.Count == 0;
        public bool Insert(Document document)
        {
            if (m_documents.Contains(document)) return false;
            m_documents.Add(document);
            return true;
        }
        public IEnumerator<Document> GetEnumerator() => m_documents.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

}

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentSynchronizingWithCentralEventArgs
    {
        public bool IsCancelled { get; private set; }
        public void Cancel() => IsCancelled = true;
    }
}

namespace Autodesk.Revit
{
    using Autodesk.Revit.DB.Events;

    internal partial class HostContext
    {
        internal EventHandler<TransferringProjectStandardsEventArgs> TransferringProjectStandards;
        internal EventHandler<TransferredProjectStandardsEventArgs> TransferredProjectStandards;
        internal EventHandler<FamilyLoadingIntoDocumentEventArgs> FamilyLoadingIntoDocument;
        internal EventHandler<FamilyLoadedIntoDocumentEventArgs> FamilyLoadedIntoDocument;
        internal List<ElementId> ShownElements;
        internal object[] PipeEditorData;
        internal bool IsJournalReplaying;
    }
}

namespace Autodesk.Revit.UI
{
    public static partial class BrowserUtility
    {
        /// <summary>True while the host is showing failures to the user (never in the stand-in host).</summary>
        public static bool IsInFailureMode(Document document) => false;

        /// <summary>Starts the flow arrow editor of the document's view; the stand-in records the request.</summary>
        public static void StartArrowEditor(UIDocument uiDocument)
        {
            Console.WriteLine("[ArrowEditor] " + uiDocument?.Document?.Title);
        }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIControlledApplication
    {
        /// <summary>The host activates a view (the active view of a model it opens).</summary>
        internal void RaiseViewActivated(View previous, View current) => Context.Raise(nameof(ViewActivated), ViewActivated, Context.UIApplication, new ViewActivatedEventArgs(previous, current));
    }
}
