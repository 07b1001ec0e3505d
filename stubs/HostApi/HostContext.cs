// The stand-in's own state shared by the host API objects of one host run (not part of the host's API):
// add-ins folders, journal, events, the active document, command ids and bindings, ribbon, external events.
// The host program (stubs/Host) creates one per run and reaches it through InternalsVisibleTo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit
{
    /// <summary>What the host program does for API calls that reach into it (LoadAddIn, PostCommand ...).</summary>
    internal interface IHostServices
    {
        void LoadAddIn(string manifestPath);
        void LoadPackageContents(string packageContentsPath);
        void PostCommand(RevitCommandId commandId);
    }

    internal partial class HostContext
    {
        internal static HostContext Current { get; private set; }

        internal HostContext(string currentUserAddins, string allUsersAddins, string journalPath, IHostServices services)
        {
            CurrentUserAddinsLocation = currentUserAddins;
            AllUsersAddinsLocation = allUsersAddins;
            JournalPath = journalPath;
            Services = services;
            Application = new Application(this);
            ControlledApplication = new ControlledApplication(this);
            UIApplication = new UIApplication(this);
            UIControlledApplication = new UIControlledApplication(this);
            RevitCommandId.ResetTable();
            Current = this;
        }

        internal IHostServices Services { get; }
        internal string CurrentUserAddinsLocation { get; }
        internal string AllUsersAddinsLocation { get; }
        internal string JournalPath { get; }

        internal Application Application { get; }
        internal ControlledApplication ControlledApplication { get; }
        internal UIApplication UIApplication { get; }
        internal UIControlledApplication UIControlledApplication { get; }

        internal Document ActiveDocument { get; set; }

        internal EventHandler<DocumentOpenedEventArgs> DocumentOpened;
        internal EventHandler<DocumentSavedEventArgs> DocumentSaved;
        internal EventHandler<DocumentClosingEventArgs> DocumentClosing;
        internal EventHandler<DocumentClosedEventArgs> DocumentClosed;
        internal EventHandler<ApplicationInitializedEventArgs> ApplicationInitialized;
        internal EventHandler<IdlingEventArgs> Idling;

        /// <summary>Bindings by command id number, in the order add-ins made them.</summary>
        internal readonly Dictionary<uint, AddInCommandBinding> Bindings = new Dictionary<uint, AddInCommandBinding>();

        internal readonly List<RibbonPanel> RibbonPanels = new List<RibbonPanel>();
        internal readonly List<string> RibbonTabs = new List<string>();

        internal readonly List<ExternalEvent> ExternalEvents = new List<ExternalEvent>();

        /// <summary>Appends a comment line to the journal file.</summary>
        internal void WriteJournal(string comment, bool timeStamp)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(JournalPath));
            Directory.CreateDirectory(dir);
            string prefix = timeStamp ? "' " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " ; " : "' ";
            lock (this)
            {
                File.AppendAllText(JournalPath, prefix + comment.Replace("\n", "\n' ") + Environment.NewLine);
            }
        }

        /// <summary>A new empty document of this run.</summary>
        internal Document NewDocument(string pathName) => new Document(Application, pathName);

        internal void RaiseDocumentOpened(Document document) => Raise(nameof(DocumentOpened), DocumentOpened, Application, new DocumentOpenedEventArgs(document));
        internal void RaiseDocumentSaved(Document document) => Raise(nameof(DocumentSaved), DocumentSaved, Application, new DocumentSavedEventArgs(document));
        internal void RaiseDocumentClosing(Document document) => Raise(nameof(DocumentClosing), DocumentClosing, Application, new DocumentClosingEventArgs(document) { DocumentId = document.GetHashCode() });
        internal void RaiseDocumentClosed(Document document) => Raise(nameof(DocumentClosed), DocumentClosed, Application, new DocumentClosedEventArgs(document.GetHashCode()));
        internal void RaiseApplicationInitialized() => Raise(nameof(ApplicationInitialized), ApplicationInitialized, Application, new ApplicationInitializedEventArgs());
        internal void RaiseIdling() => Raise(nameof(Idling), Idling, UIApplication, new IdlingEventArgs());
    }
}
