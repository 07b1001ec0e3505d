/*
 * Sends analytics records to Revit's ADP channel as "waypoint" components, using an add-in id and
 * controlled application held in static fields. The setters must supply the application and id
 * before Report or ReportUnit runs; the session id is optional and falls back to "NA".
 * ReportFailureAndThrow turns a caught exception into a key and a message, sends it through
 * Report, then throws the exception again. The nested Timer measures milliseconds from its
 * construction and sends that count as the message for a chosen key.
 */
using System;
using System.Diagnostics;
using Autodesk.ADPDesktopSDK;
using Autodesk.ADPDesktopSDK.Facets;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace SiteLinker.ADP
{
    public class ADPWorker
    {
        /// <summary>
        /// These are shared by every call in the process: the setters write them once, and Report
        /// and ReportUnit read them.
        /// </summary>
        static private AddInId _addinId;
        static private ControlledApplication _application;
        static private string _sessionId;

        static public void SetAddinId(Autodesk.Revit.DB.AddInId id)
        {
            _addinId = id;
        }

        static public void SetControlledApplication(Autodesk.Revit.ApplicationServices.ControlledApplication app)
        {
            _application = app;
        }

        static public void SetSessionId(string id)
        {
            _sessionId = id;
        }

        /// <summary>
        /// Report sends each member's name unchanged through ToString as the Rvt.Attr.SLAType
        /// attribute, so renaming a member changes the reported value.
        /// </summary>
        public enum Key
        {
            INFO_CLK_BUBBLE_RETRIEVE,
            INFO_CLK_PARSE_LMV,
            INFO_CLK_CREATE_LINK,
            INFO_CLK_CREATE_LINKTYPE,
            ERR_NATIVE,
            ERR_GENERIC,
            ERR_GENERICX,
            ERR_GENERIC_ITEM,
            NoHub
        }

        /// <summary>
        /// The type tests run top to bottom and the first match wins, so the order matters when one
        /// exception type derives from another. Connector state errors send a fixed code, item
        /// errors send their Error value, API and root errors send their message under
        /// ERR_GENERICX, and anything else goes under ERR_NATIVE. If Report itself throws because
        /// setup is missing, that exception propagates in place of e.
        /// </summary>
        static public void ReportFailureAndThrow(Exception e)
        {
            if (e is DesktopConnectorBIM360DocsNotFoundException)
            {
                Report(Key.ERR_GENERIC, "BIM360_NOT_FOUND");
            } 
            else if (e is Autodesk.DesktopConnector.API.DesktopConnectorRequiresUpdateException ||
                e is DesktopConnectorRequiresUpdateException)
            {
                Report(Key.ERR_GENERIC, "DC_REQUIRE_UPDATE");
            } 
            else if (e is Autodesk.DesktopConnector.API.DesktopConnectorNotRunningException)
            {
                Report(Key.ERR_GENERIC, "DC_NOT_RUNNING");
            } 
            else if (e is Autodesk.DesktopConnector.API.DesktopConnectorNotInstalledException)
            {
                Report(Key.ERR_GENERIC, "DC_NOT_INSTALLED");
            }
            else if (e is Autodesk.DesktopConnector.API.DesktopConnectorApiRequiresUpdateException)
            {
                Report(Key.ERR_GENERIC, "DC_API_REQUIRE_UPDATE");
            }
            else if (e is DesktopConnectorItemException)
            {
                Report(Key.ERR_GENERIC_ITEM, (e as DesktopConnectorItemException).Error.ToString());
            }
            else if (e is Autodesk.DesktopConnector.API.ApiException || 
                e is DesktopConnectorRootException) 
            {
                Report(Key.ERR_GENERICX, e.Message);
            }
            else
            {
                Report(Key.ERR_NATIVE, e.Message);
            }

            throw e;
        }

        static public void Report(Key type, string msg)
        {
            // The check runs on every call rather than once at setup, so any report sent before
            // both setters have run fails with a plain Exception.
            if (_application == null || _addinId == null)
                throw new Exception("Must provide a valid application and AddInId first");

            Core core = new Core(null);
            core.Scope = Core.ScopeEnum.ADP |
                         Core.ScopeEnum.BIM360 |
                         Core.ScopeEnum.AIP;
            core.Type = Core.TypeEnum.STATUS_CODE |
                        Core.TypeEnum.DIALOG_ERROR;

            Component component = core.Facet<Component>();
            component.ComponentName = "Rvt.SiteLinkerAnalytic";
            component.ComponentType = "waypoint";

            // Mandatory attributes for Rvt.SiteLinkerAnalytic
            component.SetComponentAttribute("Rvt.Attr.RefOperation", (_sessionId == null) ? "NA" : _sessionId);
            component.SetComponentAttribute("Rvt.Attr.SLAType", type.ToString());
            component.SetComponentAttribute("Rvt.Attr.SLAMessage", msg);

            _application.SendAdpData(_addinId, core);
        }

        /// <summary>
        /// Sends the unit text under Rvt.UnitAnalytic, always tagged with the format "Topography".
        /// Unlike Report, it carries no session id.
        /// </summary>
        static public void ReportUnit(string unit)
        {
            if (_application == null || _addinId == null)
                throw new Exception("Must provide a valid application and AddInId first");

            Core core = new Core(null);
            core.Scope = Core.ScopeEnum.ADP |
                         Core.ScopeEnum.BIM360 |
                         Core.ScopeEnum.AIP;
            core.Type = Core.TypeEnum.STATUS_CODE |
                        Core.TypeEnum.DIALOG_ERROR;

            Component component = core.Facet<Component>();
            component.ComponentName = "Rvt.UnitAnalytic";
            component.ComponentType = "waypoint";

            // Mandatory attributes for Rvt.UnitAnalytic
            component.SetComponentAttribute("Rvt.Attr.Format", "Topography");
            component.SetComponentAttribute("Rvt.Attr.UnitValue", unit);

            _application.SendAdpData(_addinId, core);
        }

        public class Timer
        {
            System.Diagnostics.Stopwatch sw;

            public Timer()
            {
                sw = System.Diagnostics.Stopwatch.StartNew();
                sw.Start();
            }

            /// <summary>
            /// The stopwatch is stopped before it is read, so a second call reports the same
            /// elapsed time. For example, a Timer created 250 ms earlier sends "250" as the
            /// message.
            /// </summary>
            public void Report(ADPWorker.Key k)
            {
                sw.Stop();
                ADPWorker.Report(k, sw.ElapsedMilliseconds.ToString());
            }
        }
    }
}
