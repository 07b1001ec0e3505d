/*
 * Registers a UI server for Revit's built-in revisions-on-sheet UI service and records usage
 * analytics. OnStartup does two things: it stores the add-in id and application in the analytics
 * singleton, and it subscribes to ApplicationInitialized. Once Revit finishes initializing, the
 * handler registers a new RevisionsOnSheetUIServer and makes it the active server. When Revit
 * invokes the service, ShowDialog keeps only the sheets among the supplied element ids and opens
 * the settings dialog on them. The analytics singleton sends nothing until setApplication has run.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.DB.Events;


namespace RevisionsOnSheetUI
{
    // This is the UI Server for Revisions On Sheet.
    public class RevisionsOnSheetUIServer : IRevisionsOnSheetUIServer
    {
        /// <summary>
        /// Ids that do not resolve to a ViewSheet are skipped, so the dialog can receive an empty
        /// list.
        /// </summary>
        public bool ShowDialog(RevisionsOnSheetUIServiceData data)
        {
            List<ViewSheet> sheet_list = new List<ViewSheet>();
            foreach (ElementId selected_id in data.GetRevitElementIds())
            {
                ViewSheet selected_sheet = data.Document.GetElement(selected_id) as ViewSheet;
                if (selected_sheet != null)
                {
                    sheet_list.Add(selected_sheet);
                }
            }

            // The dialog runs modally and its result is ignored, so this method always returns
            // true once it closes.
            RevisionsOnSheetUI.Settings.RevisionsOnSheetSettingsDialog dlg = new RevisionsOnSheetUI.Settings.RevisionsOnSheetSettingsDialog(data.Document, sheet_list);
            dlg.ShowDialog();
            return true;
        }

        public Guid GetServerId()
        {
            // The same value is passed to SetActiveServer right after registration, which is how
            // this server becomes the active one.
            return new Guid("{f5fd8735-d448-4351-b178-1436a26ef06f}");
        }

        public ExternalServiceId GetServiceId()
        {
            // This must name the same service that ApplicationInitialized looks up, or the server
            // would be registered against a different service.
            return ExternalServices.BuiltInExternalServices.RevisionsOnSheetUIService;
        }

        public string GetName()
        {
            return "Revisions on Sheet" ;
        }

        public string GetVendorId()
        {
            return "JALRANIX";
        }

        public string GetDescription()
        {
            return RevisionsOnSheetUI.Properties.Resources.StringRevisionsOnSheetSettings;
        }
    }

    /// <summary>
    /// Shared analytics helper reached only through Instance; setApplication must be called before
    /// collectADPData does any work.
    /// </summary>
    public class RevisionsOnSheetUIAnalytics
    {
        private const string m_revisionsOnSheetWaypoint = "Rvt.RevisionsOnSheet";

        /// <summary>
        /// The singleton instance of RevisionsOnSheetUIAnalytics.
        /// </summary>
        private static RevisionsOnSheetUIAnalytics m_instance;

        // The ADP related objects to get ADP data.
        private AddInId m_addInId = null;
        private Autodesk.Revit.ApplicationServices.ControlledApplication m_application = null;

        /// <summary>
        /// Constructs a RevisionsOnSheetUIAnalytics object.
        /// </summary>
        private RevisionsOnSheetUIAnalytics()
        {
        }

        /// <summary>
        /// Stores the add-in id and application used to send ADP data.
        /// </summary>
        /// <param name="application">UIControlledApplication.</param>
        public void setApplication(UIControlledApplication application)
        {
            // Both values are kept for collectADPData, which needs the add-in id and the
            // application to send data and to write journal comments.
            m_addInId = application.ActiveAddInId;
            m_application = application.ControlledApplication;
        }

        /// <summary>
        /// Provides a singleton of the RevisionsOnSheetUIAnalytics class.
        /// </summary>
        public static RevisionsOnSheetUIAnalytics Instance
        {
            get
            {
                // If instance hasn't been created then create one.
                if (m_instance == null)
                {
                    // Created lazily on first access, and the same instance is returned on every
                    // later access.
                    m_instance = new RevisionsOnSheetUIAnalytics();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Collect analytical data to write to the ADP.
        /// </summary>
        /// <param name="attributes">The attributes.</param>
        public void collectADPData(Dictionary<string, string> attributes)
        {
            // Make sure we are able to collect data first
            if (m_application == null || m_addInId == null)
            {
                // Calls made before setApplication are dropped without any journal entry.
                return;
            }

            try
            {
                Autodesk.ADPDesktopSDK.Facets.Core core = new Autodesk.ADPDesktopSDK.Facets.Core(null);
                // The core facet is marked as tool-and-app scope with access type, and its
                // component facet carries the waypoint name plus every caller attribute as a
                // key/value pair.
                core.Scope = Autodesk.ADPDesktopSDK.Facets.Core.ScopeEnum.Tool | Autodesk.ADPDesktopSDK.Facets.Core.ScopeEnum.App;
                core.Type = Autodesk.ADPDesktopSDK.Facets.Core.TypeEnum.Access;
                Autodesk.ADPDesktopSDK.Facets.Component comp = core.Facet<Autodesk.ADPDesktopSDK.Facets.Component>();
                comp.ComponentName = m_revisionsOnSheetWaypoint;
                comp.ComponentType = "waypoint";

                foreach (KeyValuePair<string, string> item in attributes)
                {
                    comp.SetComponentAttribute(item.Key, item.Value);
                }
                m_application.SendAdpData(m_addInId, core);

            }
            catch (Exception e)
            {
                // Failures go to the journal instead of propagating, so the binding constructor
                // that calls this is not interrupted; m_application is non-null here because of
                // the guard above.
                m_application.WriteJournalComment(string.Format("RevisionsOnSheet: Collect ADP analytical data failed: {0}", e.Message), true);
            }
        }
    }

    public class RevisionsOnSheetUIApplication : IExternalApplication
    {
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication application)
        {
            // initialize RevisionsOnSheetUIServer on ApplicationInitialized event
            application.ControlledApplication.ApplicationInitialized += new EventHandler<ApplicationInitializedEventArgs>(this.ApplicationInitialized);
            // Runs during startup, so the analytics singleton is ready before any dialog can be
            // opened.
            RevisionsOnSheetUIAnalytics.Instance.setApplication(application);
            return Result.Succeeded;
        }

        private void ApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
        {
            // The as-cast yields null if the service is not a SingleServerService, and in that
            // case no server is registered.
            SingleServerService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.RevisionsOnSheetUIService) as SingleServerService;
            if (service != null)
            {
                // Any exception from AddServer or SetActiveServer is swallowed, which can leave
                // this server unregistered or registered but inactive, with no message.
                try
                {
                    RevisionsOnSheetUIServer createdServer = new RevisionsOnSheetUIServer();
                    service.AddServer(createdServer);
                    service.SetActiveServer(createdServer.GetServerId());
                }
                catch
                {
                }
            }
        }
    }
}
