// Stand-in for the host API's document and application event arguments (Autodesk.Revit.DB.Events).
using System;

namespace Autodesk.Revit.DB.Events
{
    public partial class RevitAPIEventArgs : EventArgs { }

    public partial class DocumentOpenedEventArgs : RevitAPIEventArgs
    {
        internal DocumentOpenedEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public partial class DocumentSavedEventArgs : RevitAPIEventArgs
    {
        internal DocumentSavedEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public partial class DocumentClosingEventArgs : RevitAPIEventArgs
    {
        internal DocumentClosingEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public partial class DocumentClosedEventArgs : RevitAPIEventArgs
    {
        internal DocumentClosedEventArgs(int documentId) { DocumentId = documentId; }
        public int DocumentId { get; }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>The interface of an add-in that needs no user interface.</summary>
    public interface IExternalDBApplication
    {
        ExternalDBApplicationResult OnStartup(ApplicationServices.ControlledApplication application);
        ExternalDBApplicationResult OnShutdown(ApplicationServices.ControlledApplication application);
    }

    public enum ExternalDBApplicationResult { Failed = -1, Succeeded = 0, Cancelled = 1 }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class ApplicationInitializedEventArgs : RevitAPIEventArgs { }
}
