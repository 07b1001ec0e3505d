// Stand-in for the host API's document events that the lightbox add-in (017) and the coordination model
// DB application (074) hook (Autodesk.Revit.DB.Events): document created, changed, saving, saving as,
// synchronizing / synchronized with central; the undo operation of a change. The host stand-in raises
// none of them but DocumentChanged (see the change list members below).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentCreatedEventArgs : RevitAPIEventArgs
    {
        internal DocumentCreatedEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public partial class DocumentSavingEventArgs : RevitAPIEventArgs
    {
        internal DocumentSavingEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public partial class DocumentSavingAsEventArgs : RevitAPIEventArgs
    {
        internal DocumentSavingAsEventArgs(Document document, string pathName) { Document = document; PathName = pathName; }
        public Document Document { get; }
        public string PathName { get; }
    }

    public partial class DocumentSynchronizingWithCentralEventArgs : RevitAPIEventArgs
    {
        internal DocumentSynchronizingWithCentralEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public partial class DocumentSynchronizedWithCentralEventArgs : RevitAPIEventArgs
    {
        internal DocumentSynchronizedWithCentralEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public enum UndoOperation { TransactionCommitted = 0, TransactionUndone = 1, TransactionRedone = 2, TransactionGroupRolledBack = 3 }

    public partial class DocumentChangedEventArgs : RevitAPIEventArgs
    {
        private readonly Document m_document;
        private readonly ICollection<ElementId> m_added, m_modified, m_deleted;
        private readonly string m_transactionName;

        internal DocumentChangedEventArgs(Document document, ICollection<ElementId> added, ICollection<ElementId> modified, ICollection<ElementId> deleted, string transactionName)
        {
            m_document = document; m_added = added; m_modified = modified; m_deleted = deleted; m_transactionName = transactionName;
        }

        public Document GetDocument() => m_document;
        public ICollection<ElementId> GetAddedElementIds() => new List<ElementId>(m_added);
        public ICollection<ElementId> GetModifiedElementIds() => new List<ElementId>(m_modified);
        public ICollection<ElementId> GetDeletedElementIds() => new List<ElementId>(m_deleted);
        public ICollection<string> GetTransactionNames() => new List<string> { m_transactionName };
    }

    public partial class DocumentChangedEventArgs
    {
        public UndoOperation Operation { get; internal set; }

        /// <summary>The added elements that pass the filter.</summary>
        public ICollection<ElementId> GetAddedElementIds(ElementFilter filter) => Pass(m_added, filter);

        public ICollection<ElementId> GetModifiedElementIds(ElementFilter filter) => Pass(m_modified, filter);

        private ICollection<ElementId> Pass(ICollection<ElementId> ids, ElementFilter filter) =>
            ids.Where(id => { Element e = m_document.GetElement(id); return e != null && (filter == null || filter.Passes(e)); }).ToList();
    }
}

namespace Autodesk.Revit
{
    using Autodesk.Revit.DB.Events;

    internal partial class HostContext
    {
        internal EventHandler<DocumentChangedEventArgs> DocumentChanged;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB.Events;

    public partial class ControlledApplication
    {
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged { add { Context.DocumentChanged += value; } remove { Context.DocumentChanged -= value; } }
        public event EventHandler<DocumentCreatedEventArgs> DocumentCreated;
        public event EventHandler<DocumentSavingEventArgs> DocumentSaving;
        public event EventHandler<DocumentSavingAsEventArgs> DocumentSavingAs;
        public event EventHandler<DocumentSynchronizingWithCentralEventArgs> DocumentSynchronizingWithCentral;
        public event EventHandler<DocumentSynchronizedWithCentralEventArgs> DocumentSynchronizedWithCentral;
    }
}
