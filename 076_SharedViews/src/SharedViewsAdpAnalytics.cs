using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;


namespace SharedViews
{
    /// <summary>
    /// Singleton that turns Shared Views events into key/value attributes on one "waypoint"
    /// component and sends them through the controlled application. Nothing is sent until
    /// SetApplication has run.
    /// </summary>
    class SharedViewsAdpAnalytics
    {
        /// <summary>
        /// Created on first access to Instance and kept for the rest of the session; SetApplication
        /// fills in its fields later.
        /// </summary>
        private static SharedViewsAdpAnalytics s_instance;
        private ControlledApplication m_application;
        private AddInId m_addInId;

        const string ComponentTypeWayPoint = "waypoint";
        const string SharedViewsWayPoint = "Rvt.SharedViews";
        const string AttrCopyFileException = "Rvt.Attr.SharedViews.CopyFileException";
        const string AttrExtractException = "Rvt.Attr.SharedViews.ExtractException";
        const string AttrPackageException = "Rvt.Attr.SharedViews.PackageException";
        const string AttrUploadException = "Rvt.Attr.SharedViews.UploadException";
        const string AttrClickNewSharedViewButton = "Rvt.Attr.SharedViews.ClickNewSharedViewButton";

        /// <summary>
        /// An instance of SharedViewADP
        /// </summary>
        public static SharedViewsAdpAnalytics Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new SharedViewsAdpAnalytics();
                }
                return s_instance;
            }
        }

        /// <summary>
        /// Set ControlledApplication which is used in CollectADPData
        /// </summary>
        /// <param name="application"> Must be set by the actual application. </param>
        public void SetApplication(ControlledApplication application)
        {
            m_application = application;
            // ActiveAddInId is read at this moment, so the stored id belongs to the add-in that is
            // active when SetApplication is called.
            m_addInId = application.ActiveAddInId;
        }

        /// <summary>
        /// Collect ADP data. 
        /// </summary>
        /// <remarks>
        /// To collect ADP data, setApplication must be called in advance, otherwise this function will return immediately.
        /// </remarks>
        /// <param name="key">Key to collect.</param>
        /// <param name="value">Value to collect.</param>
        public void CollectADPData(String key, String value = "")
        {
            List<Tuple<string, string>> data = new List<Tuple<string, string>>();
            data.Add(new Tuple<string, string>(key, value));
            CollectADPData(data);
        }

        /// <summary>
        /// Collect ADP data. 
        /// </summary>
        /// <remarks>
        /// To collect ADP data, setApplication must be called in advance, otherwise this function will return immediately.
        /// </remarks>
        /// <param name="attributes">Key Value pairs to collect.</param>
        public void CollectADPData(List<Tuple<string, string>> attributes)
        {
            // With no application or add-in id there is nowhere to send, so the data is dropped
            // rather than queued.
            if (m_application == null || m_addInId == null)
            {
                return;
            }

            // Any failure while building or sending is written to the journal and swallowed, so
            // analytics never stops the sharing workflow.
            try
            {
                // Create core
                Autodesk.ADPDesktopSDK.Facets.Core core = new Autodesk.ADPDesktopSDK.Facets.Core(null);
                core.Scope = Autodesk.ADPDesktopSDK.Facets.Core.ScopeEnum.Saas |
                             Autodesk.ADPDesktopSDK.Facets.Core.ScopeEnum.Revit |
                             Autodesk.ADPDesktopSDK.Facets.Core.ScopeEnum.Rest;
                core.Type = Autodesk.ADPDesktopSDK.Facets.Core.TypeEnum.Use;

                // Define component and add to core
                Autodesk.ADPDesktopSDK.Facets.Component component = core.Facet<Autodesk.ADPDesktopSDK.Facets.Component>();
                component.ComponentName = SharedViewsWayPoint;
                component.ComponentType = ComponentTypeWayPoint;

                // Add key value pairs
                foreach (var attr in attributes)
                {
                    // Every pair goes on the same component in one message. An empty list still
                    // sends a message carrying only the component name and type.
                    component.SetComponentAttribute(attr.Item1, attr.Item2);
                }

                // Send the message
                m_application.SendAdpData(m_addInId, core);
            }
            catch (Exception e)
            {
                Utility.LogJournal(string.Format("SharedViews: Collect ADP analytical data failed: {0}", e.Message), false);
            }
        }

        public void CollectCopyFileException(String value)
        {
            CollectADPData(AttrCopyFileException, value);
        }

        public void CollectExtractException(String value)
        {
            CollectADPData(AttrExtractException, value);
        }

        public void CollectUploadException(String value)
        {
            CollectADPData(AttrUploadException, value);
        }

        public void CollectPackageException(String value)
        {
            CollectADPData(AttrPackageException, value);
        }

        public void CollectClickNewSharedViewButton()
        {
            // The click is recorded by its key alone, with an empty value.
            CollectADPData(AttrClickNewSharedViewButton, "");
        }

        /// <summary>
        /// Collect number of view units that need to be uploaded
        ///  
        /// </summary>
        /// <param name="document"> Current active Revit Document</param>
        /// <param name="view3dIds"> 3d View ids in visible plan views</param>
        /// <param name="view2dIds"> 2d Floor Plan Views</param>
        public void CollectViewTypeNum(Document document, IList<ElementId> view3dIds, IList<ElementId> view2dIds)
        {
            // Combine view3dIds and view2dIds
            List<ElementId> views = new List<ElementId>();
            // 2D ids are added before 3D ids. The order only affects iteration, not the counts.
            views = views.Concat(view2dIds).ToList<ElementId>();
            views = views.Concat(view3dIds).ToList<ElementId>();

            // Calculate the sum of every type
            Dictionary<ViewType, int> typeDictionary = new Dictionary<ViewType, int>();
            foreach (ElementId viewId in views)
            {
                // A null element, such as a deleted id, is skipped. An element that is not a View
                // makes this cast throw, and the exception is not caught here.
                View view = (View)document.GetElement(viewId);
                if (view != null)
                {
                    int sum = 0;
                    // A missing key leaves sum at 0, so the first view of a type takes the Add
                    // branch. For example, two FloorPlan views and one ThreeD view give
                    // FloorPlan=2 and ThreeD=1.
                    typeDictionary.TryGetValue(view.ViewType, out sum);
                    if (sum > 0)
                    {
                        typeDictionary[view.ViewType] = sum + 1;
                    }
                    else
                    {
                        typeDictionary.Add(view.ViewType, 1);
                    }
                }
              
            }

            // Generate KV pairs
            List<Tuple<string, string>> data = new List<Tuple<string, string>>();
            foreach (KeyValuePair<ViewType, int> type in typeDictionary)
            {
                // The key is the enum name, for example "Rvt.Attr.SharedViews.FloorPlan" with
                // value "2". All types go out in a single message.
                data.Add(new Tuple<string, string>("Rvt.Attr.SharedViews." + type.Key.ToString(), type.Value.ToString()));
            }
            CollectADPData(data);
        }

        /// <summary>
        /// Error message strings
        /// </summary>
        public class ErrorStrings
        {
            public static string NoInternetConnection = "No Internet Connection";
        }
    }
}
