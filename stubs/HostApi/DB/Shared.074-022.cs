// Stand-in for the host API's document-changed event (DocumentChangedEventArgs, the DocumentChanged
// events), its debug modes (Application.IsDebugModeSet, PostInHouseDbgWarn) and color options
// (ColorOptions), the file dialog and the transaction group. These members are word for word those
// that the stand-in files of parts 020 and 022 (DB/Views.022.cs, DB/Families.020.cs,
// DB/FilledRegions.022.cs, UI/Selection.022.cs) add; of the two copies only one is kept when both
// are in the build.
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

// Word for word the file dialog, item selection result and transaction group that parts 020 and 022's
// stand-in files (DB/Families.020.cs, DB/FilledRegions.022.cs, UI/Selection.022.cs) add, and the
// queue of the user's picks the file dialog takes its answer from.
namespace Autodesk.Revit
{
    internal partial class HostContext
    {
        internal readonly Queue<string> Picks = new Queue<string>();
    }
}

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.DB;

    public enum ItemSelectionDialogResult { Canceled = 0, Confirmed = 1 }

    public partial class FileOpenDialog
    {
        private string m_selected;
        public FileOpenDialog(string filter) { Filter = filter; }
        public string Filter { get; }
        public string DefaultFilterEntry { get; set; }
        public string Title { get; set; }

        public ItemSelectionDialogResult Show()
        {
            Queue<string> picks = HostContext.Current?.Picks;
            Console.WriteLine("[FileOpenDialog] " + Title + " (" + Filter + ")");
            if (picks == null || picks.Count == 0 || picks.Peek().StartsWith("#") || char.IsDigit(picks.Peek()[0]) || picks.Peek()[0] == '-')
            {
                Console.WriteLine("[FileOpenDialog]   cancelled");
                return ItemSelectionDialogResult.Canceled;
            }
            m_selected = picks.Dequeue();
            Console.WriteLine("[FileOpenDialog]   " + m_selected);
            return ItemSelectionDialogResult.Confirmed;
        }

        public ModelPath GetSelectedModelPath() => m_selected == null ? null : ModelPathUtils.ConvertUserVisiblePathToModelPath(m_selected);
    }
}

namespace Autodesk.Revit.DB
{
    public partial class TransactionGroup : IDisposable
    {
        private readonly Document m_document;
        private Dictionary<long, KeyValuePair<Element, object[]>> m_snapshot;
        private TransactionStatus m_status = TransactionStatus.Uninitialized;

        public TransactionGroup(Document document, string name) { m_document = document; Name = name; }

        private string Name { get; }
        public TransactionStatus GetStatus() => m_status;

        public TransactionStatus Start()
        {
            if (m_status == TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The group has already been started.");
            m_snapshot = m_document.Capture();
            m_status = TransactionStatus.Started;
            return m_status;
        }

        public TransactionStatus Assimilate() => End(TransactionStatus.Committed);
        public TransactionStatus Commit() => End(TransactionStatus.Committed);

        /// <summary>Undoes every transaction committed in the group.</summary>
        public TransactionStatus RollBack()
        {
            if (m_status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The group has not been started.");
            m_document.Restore(m_snapshot);
            return End(TransactionStatus.RolledBack);
        }

        private TransactionStatus End(TransactionStatus status)
        {
            if (m_status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The group has not been started.");
            m_snapshot = null;
            m_status = status;
            return m_status;
        }

        public void Dispose()
        {
            if (m_status == TransactionStatus.Started) RollBack();
        }
    }
}
