// Stand-in for the host CAD program: its dialogs that the active servers of its single-server UI services
// show in its place (an add-in adds the server and makes it active).
//  - HOST_REVISIONS_ON_SHEET: the revisions-on-sheet dialog for the selected sheets. The selection is the
//    leading "#id" --pick values, else the active view. The host builds the revisions-on-sheet service data
//    (the document and the selected ids) and asks the active server of the revisions-on-sheet UI service to
//    show its dialog.
//  - HOST_VIEW_SHEET_SET: the print dialog's choice of views and sheets. The host builds the view/sheet set
//    data of the document (its sets, its current set and its in-session set) and asks the active server of
//    the view/sheet set UI service to show its dialog; when the server says OK, the host prints the views
//    the print takes (the current set's when the dialog chose it, else the in-session ones).
// A dialog closed without OK is no failure of the command.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;

namespace Host
{
    public partial class Session
    {
        private bool TryUIServiceCommand(string name, out bool ok)
        {
            ok = true;
            switch (name)
            {
                case "HOST_REVISIONS_ON_SHEET": ok = ShowRevisionsOnSheet(); return true;
                case "HOST_VIEW_SHEET_SET": ok = ShowViewSheetSets(); return true;
                default: return false;
            }
        }

        /// <summary>The active server of a single-server service, of the interface the host asks; null (said) when there is none.</summary>
        private static T ActiveServer<T>(ExternalServiceId serviceId) where T : class, IExternalServer
        {
            SingleServerService service = ExternalServiceRegistry.GetService(serviceId) as SingleServerService;
            T server = service?.GetServer(service.GetActiveServerId()) as T;
            if (server == null) Console.WriteLine("  " + serviceId + ": no active server");
            return server;
        }

        private bool ShowRevisionsOnSheet()
        {
            if (Document == null)
            {
                Console.WriteLine("  no model is open");
                return false;
            }
            IRevisionsOnSheetUIServer server = ActiveServer<IRevisionsOnSheetUIServer>(ExternalServices.BuiltInExternalServices.RevisionsOnSheetUIService);
            if (server == null) return false;
            List<ElementId> selected = new List<ElementId>();
            while (m_context.Picks.Count > 0 && m_context.Picks.Peek().StartsWith("#", StringComparison.Ordinal))
                selected.Add(new ElementId(long.Parse(m_context.Picks.Dequeue().Substring(1))));
            if (selected.Count == 0 && Document.ActiveView != null) selected.Add(Document.ActiveView.Id);
            Console.WriteLine("[RevisionsOnSheet] " + server.GetName() + ": dialog for " + string.Join(", ", selected));
            bool done = server.ShowDialog(new RevisionsOnSheetUIServiceData(Document, selected));
            Console.WriteLine("[RevisionsOnSheet] " + server.GetName() + ": " + done);
            return true;
        }

        private bool ShowViewSheetSets()
        {
            if (Document == null)
            {
                Console.WriteLine("  no model is open");
                return false;
            }
            IViewSheetSetUIServer server = ActiveServer<IViewSheetSetUIServer>(ExternalServices.BuiltInExternalServices.ViewSheetSetUIService);
            if (server == null) return false;
            ViewSheetSetUIData data = new ViewSheetSetUIData(Document);
            Console.WriteLine("[ViewSheetSet] " + server.GetName() + ": dialog");
            bool chosen = server.ShowDialog(Document, data);
            Console.WriteLine("[ViewSheetSet] " + server.GetName() + ": " + (chosen ? "OK" : "cancelled"));
            if (!chosen) return true;
            ViewSheetSet current = data.CurrentElementUsed ? Document.GetElement(data.GetDefaultViewSheetSetId()) as ViewSheetSet : null;
            IEnumerable<View> views = current != null ? current.OrderedViewList : data.GetInSessionViewIds().Select(Document.GetElement).OfType<View>();
            Console.WriteLine("[ViewSheetSet] to print" + (current != null ? " (" + current.Name + ")" : "") + ": " + string.Join(", ", views.Select(v => v.Title)));
            return true;
        }
    }
}
