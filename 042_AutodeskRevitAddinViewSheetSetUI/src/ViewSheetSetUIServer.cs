/*
 * Revit external server for the built-in view sheet set UI service. It identifies itself by a
 * fixed GUID and answers the service's dialog request by showing SelectViewsSheetsDlg for the
 * given document and set data.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;
using System;
using System.Windows;

namespace Autodesk.Revit.Addin.ViewSheetSetUI
{
    internal class ViewSheetSetUIServer : IViewSheetSetUIServer, IExternalServer
    {
        /// <summary>
        /// ViewSheetSetUIApp passes this same field to SetActiveServer after registering a server,
        /// so it is what makes this server the active one.
        /// </summary>
        public static Guid ServerId = new Guid("6F63A027-2EA5-4527-9E07-85BCF1119575");

        public string GetDescription()
        {
            return "External server providing UI managing ViewSheetSet";
        }

        public string GetName()
        {
            return "ViewSheetSet UI";
        }

        public Guid GetServerId()
        {
            return ViewSheetSetUIServer.ServerId;
        }

        public ExternalServiceId GetServiceId()
        {
            return ExternalServices.BuiltInExternalServices.ViewSheetSetUIService;
        }

        public string GetVendorId()
        {
            return "JALRANIX";
        }

        /// <summary>
        /// Returns true only when the dialog closes with a true result; a false or null result
        /// gives false.
        /// </summary>
        public bool ShowDialog(Document document, ViewSheetSetUIData data)
        {
            SelectViewsSheetsDlg selectViewsSheetsDlg = new SelectViewsSheetsDlg(document, data);

            bool? result = selectViewsSheetsDlg.ShowDialog();
            return result.HasValue && result.Value;
        }
    }
}
