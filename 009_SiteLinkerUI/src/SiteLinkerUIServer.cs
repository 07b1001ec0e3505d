/*
 * External-service server that the add-in registers with Revit. It identifies itself with fixed
 * server and database server GUIDs, a name, a description and a vendor id, and binds to the
 * SiteLinkerUI service. ShowLinkDlg runs the builder, and any exception the builder does not
 * handle is written to the journal and reported as false.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;
using SiteLinker.ADP;

namespace SiteLinkerUI
{
    class SiteLinkerUIServer : ISiteLinkerUIServer
    {
        public Guid GetDBServerId()
        {
            return new Guid("C6C190C2-458E-48EA-BA79-722F26A87B45");
        }

        public string GetDescription()
        {
            return "New link topography UI";
        }

        public string GetName()
        {
            return "SiteLinkerUI";
        }

        public Guid GetServerId()
        {
            return new Guid("3CDA4D0D-F24F-45A1-965D-A4A26A9801A6");
        }

        public ExternalServiceId GetServiceId()
        {
            return ExternalServices.BuiltInExternalServices.SiteLinkerUIService;
        }

        public string GetVendorId()
        {
            return "JALRANIX";
        }

        public bool ShowLinkDlg(Document document, bool popSignin, SiteLinkerUIData data)
        {
            try
            {
                var builder = new SiteLinkerUIBuilder();
                // The builder writes the chosen path and ids into data. Its return value says
                // whether a file was picked.
                return builder.Show(document, popSignin, ref data);
            }
            catch (Exception e)
            {
                // Same journal prefix as the interop's Log, so all SiteLinkerUI entries can be
                // found together.
                document.Application.WriteJournalComment("SiteLinkerUI: " + e.Message, true);
                return false;
            }
        }
    }
}
