// Stand-in for the host CAD program: its link topography command, which asks the servers that add-ins
// add to the link topography dialog service and to the site insert service.
//  - HOST_LINK_TOPOGRAPHY: the dialog service's server is asked for the file (ShowLinkDlg, asking the
//    user to sign in when signed out); without a server or a chosen file the command ends.
//  - HOST_LINK_TOPOGRAPHY=<file>: the file is given (as the host's journal playback does); no dialog.
// Then, in one transaction, the active server of the site insert service links the file (Insert); the host
// prints the link it made, or that nothing was linked (the transaction is rolled back).
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;

namespace Host
{
    public partial class Session
    {
        private const string LinkTopographyCommand = "HOST_LINK_TOPOGRAPHY";

        private bool TrySiteLinkCommand(string name, out bool ok)
        {
            ok = true;
            if (name == LinkTopographyCommand) { ok = LinkTopography(null); return true; }
            if (name.StartsWith(LinkTopographyCommand + "=")) { ok = LinkTopography(name.Substring(LinkTopographyCommand.Length + 1)); return true; }
            return false;
        }

        /// <summary>The link topography command; false when nothing was linked.</summary>
        public bool LinkTopography(string path)
        {
            if (Document == null) { Console.WriteLine("  no model is open"); return false; }
            if (path == null)
            {
                ISiteLinkerUIServer ui = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.SiteLinkerUIService)
                    ?.Servers.OfType<ISiteLinkerUIServer>().FirstOrDefault();
                SiteLinkerUIData choice = new SiteLinkerUIData();
                if (ui == null || !ui.ShowLinkDlg(Document, true, choice) || string.IsNullOrEmpty(choice.FilePath))
                {
                    Console.WriteLine("[SiteLink] no file chosen: nothing linked");
                    return false;
                }
                path = choice.FilePath;
            }

            SingleServerService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.SiteInsertService) as SingleServerService;
            ISiteInsertServer server = service?.GetServer(service.GetActiveServerId()) as ISiteInsertServer;
            if (server == null)
            {
                Console.WriteLine("[SiteLink] no site insert server: nothing linked");
                return false;
            }
            SiteInsertServiceData data = new SiteInsertServiceData(Document, System.IO.Path.GetFullPath(path));
            using (Transaction t = new Transaction(Document, "Link Topography"))
            {
                t.Start();
                if (!server.Insert(data) || data.LinkId == ElementId.InvalidElementId)
                {
                    t.RollBack();
                    Console.WriteLine("[SiteLink] " + path + ": nothing linked");
                    return false;
                }
                t.Commit();
            }
            TopographyLink link = (TopographyLink)Document.GetElement(data.LinkId);
            Element type = Document.GetElement(new ElementId(long.Parse(link.GetValue("Type"))));
            Console.WriteLine("[SiteLink] linked " + link + " of type '" + type.Name + "': " + type.GetValue("Surfaces") + " surface(s), "
                + type.GetValue("Points") + " points, " + type.GetValue("Faces") + " triangles");
            return true;
        }
    }
}
