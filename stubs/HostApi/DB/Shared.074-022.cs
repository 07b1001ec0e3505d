// Stand-in for the host API's document-changed event (DocumentChangedEventArgs, the DocumentChanged
// events), its debug modes (Application.IsDebugModeSet, PostInHouseDbgWarn) and color options
// (ColorOptions). These members are word for word those that part 022's stand-in file
// (DB/Views.022.cs) adds; of the two copies only one is kept when both are in the build.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB
{
    public partial class ColorOptions
    {
        public static ColorOptions GetColorOptions() => new ColorOptions();
        public Color AlertColor => new Color(255, 128, 0);
    }
}

namespace Autodesk.Revit.DB.Events
{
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
    }

    public partial class Application
    {
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged { add { Context.DocumentChanged += value; } remove { Context.DocumentChanged -= value; } }

        /// <summary>Debug modes named in the environment variable HOST_DEBUG_MODES (comma separated); none by default.</summary>
        public static bool IsDebugModeSet(string name)
            => (Environment.GetEnvironmentVariable("HOST_DEBUG_MODES") ?? "").Split(',').Any(m => m.Trim() == name);

        /// <summary>The debug warning window of in-house builds: written to the journal and the console.</summary>
        public static void PostInHouseDbgWarn(string message, string user, string date, int line, string file)
        {
            string text = "Debug warning (" + user + ", " + date + ", " + file + ":" + line + "): " + message;
            Console.WriteLine("[DebugWarn] " + text);
            HostContext.Current?.WriteJournal(text, true);
        }
    }
}
