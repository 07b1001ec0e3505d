/*
 * Sends Revit analytics data points for the family-loading feature through one shared instance.
 * Startup code must call setApplication before collectADPData, and until then every collect call
 * returns without sending. Each call builds one Core record with a Component facet that always
 * carries the same waypoint name and type. It copies the given key/value pairs onto that facet as
 * attributes and sends the record. An exception raised while building or sending is written to the
 * journal instead of being thrown to the caller.
 */
using Autodesk.ADPDesktopSDK;
using Autodesk.ADPDesktopSDK.Facets;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;

namespace ContentDelivery
{
    public class ContentDeliveryAnalytics
    {
        private const string m_contentDeliveryWaypoint = "Rvt.LoadAutodeskFamily";
        /// <summary>
        /// Created lazily by Instance and shared by the add-in startup code and by HostApp, so
        /// setApplication only needs to be called once.
        /// </summary>
        private static ContentDeliveryAnalytics m_instance = null;
        private AddInId m_addInId = null;
        private ControlledApplication m_application = null;

        private ContentDeliveryAnalytics()
        {
        }

        public void setApplication(UIControlledApplication application)
        {
            m_addInId = application.ActiveAddInId;
            m_application = application.ControlledApplication;
        }

        public static ContentDeliveryAnalytics Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new ContentDeliveryAnalytics();
                return m_instance;
            }
        }

        public void collectADPData(Dictionary<string, string> attributes)
        {
            // Before setApplication has run, both fields are null and the data point is dropped
            // silently.
            if (m_application == null || m_addInId == null)
                return;

            // Collect an ADP data point reporting this change.
            try
            {
                Core core = new Core(null);
                core.Scope = Core.ScopeEnum.core | Core.ScopeEnum.discovery | Core.ScopeEnum.execution;
                core.Type = Core.TypeEnum.click | Core.TypeEnum.usage;

                // Create a Component and add it to Core
                Component facetComponent = core.Facet<Component>();
                facetComponent.ComponentName = m_contentDeliveryWaypoint;
                facetComponent.ComponentType = "waypoint";

                // Add custom attributes.
                foreach (var kvp in attributes)
                {
                    // Keys come from the caller unchanged, so a page-supplied dictionary becomes
                    // the attribute set as is.
                    facetComponent.SetComponentAttribute(kvp.Key, kvp.Value);
                }

                m_application.SendAdpData(m_addInId, core);
            }
            catch (System.Exception e)
            {
                // Logging instead of throwing keeps a failed send from interrupting the download
                // or load flow that called it.
                m_application.WriteJournalComment(string.Format("LoadAutodeskFamily: Collect ADP analytical data failed: {0}", e.Message), true);
            }
        }
    }
}
