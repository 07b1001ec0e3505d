// Stand-in for the host API's application objects (Autodesk.Revit.ApplicationServices.Application and
// ControlledApplication): the add-ins folders, the journal, document and application events.
using System;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        internal Application(HostContext context) { Context = context; }

        internal HostContext Context { get; }

        public string CurrentUserAddinsLocation => Context.CurrentUserAddinsLocation;
        public string AllUsersAddinsLocation => Context.AllUsersAddinsLocation;

        /// <summary>Writes a comment into the journal (the stand-in's journal log file).</summary>
        public void WriteJournalComment(string comment, bool timeStamp) => Context.WriteJournal(comment, timeStamp);

        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened { add { Context.DocumentOpened += value; } remove { Context.DocumentOpened -= value; } }
        public event EventHandler<DocumentSavedEventArgs> DocumentSaved { add { Context.DocumentSaved += value; } remove { Context.DocumentSaved -= value; } }
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing { add { Context.DocumentClosing += value; } remove { Context.DocumentClosing -= value; } }
        public event EventHandler<DocumentClosedEventArgs> DocumentClosed { add { Context.DocumentClosed += value; } remove { Context.DocumentClosed -= value; } }
    }

    public partial class ControlledApplication
    {
        internal ControlledApplication(HostContext context) { Context = context; }

        internal HostContext Context { get; }

        public string CurrentUserAddinsLocation => Context.CurrentUserAddinsLocation;
        public string AllUsersAddinsLocation => Context.AllUsersAddinsLocation;

        public void WriteJournalComment(string comment, bool timeStamp) => Context.WriteJournal(comment, timeStamp);

        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened { add { Context.DocumentOpened += value; } remove { Context.DocumentOpened -= value; } }
        public event EventHandler<DocumentSavedEventArgs> DocumentSaved { add { Context.DocumentSaved += value; } remove { Context.DocumentSaved -= value; } }
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing { add { Context.DocumentClosing += value; } remove { Context.DocumentClosing -= value; } }
        public event EventHandler<DocumentClosedEventArgs> DocumentClosed { add { Context.DocumentClosed += value; } remove { Context.DocumentClosed -= value; } }
        public event EventHandler<ApplicationInitializedEventArgs> ApplicationInitialized { add { Context.ApplicationInitialized += value; } remove { Context.ApplicationInitialized -= value; } }
    }
}
