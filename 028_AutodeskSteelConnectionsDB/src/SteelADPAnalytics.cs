using System;
using System.Collections.Generic;
using Autodesk.ADPDesktopSDK;
using Autodesk.ADPDesktopSDK.Facets;
using Autodesk.Revit.DB;
using Autodesk.SteelConnectionsDB.Utils;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// This class is to send ADP analytical data
    /// </summary>
    internal class SteelADPAnalytics
    {
        /// <summary>
        /// Prefix of the component name: waypoint "Open" is sent as "Rvt.Steel.Open".
        /// </summary>
        private const string _SteelComponent = "Rvt.Steel";
        /// <summary>
        /// Singleton instance to hold analytical data
        /// </summary>
        private static SteelADPAnalytics _instance;
        /// <summary>
        /// Add in id for this add in
        /// </summary>
        private AddInId _rvtAddinId;
        /// <summary>
        /// Constructor for singleton instance to hold ADP analytical data
        /// </summary>
        private SteelADPAnalytics()
        {
            _rvtAddinId = new AddInId(new Guid("9f2e732a-289e-4185-b701-15d33c31653f"));
        }
        /// <summary>
        /// Return the static instance to this singleton
        /// </summary>
        public static SteelADPAnalytics Instance
        {
            get
            {
                // Created on first access, with no locking.
                if (_instance == null)
                {
                    _instance = new SteelADPAnalytics();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Collect ADP analytical data for this waypoint
        /// </summary>
        /// <param name="waypointName">The waypoint event name</param>
        /// <param name="attributes">Aan optional dictionary of key value pairs</param>
        /// <param name="sendAddInInfo">If true send AddIn Id, if false send ADP Desktop basic component id</param>
        public void CollectData(string waypointName, Dictionary<string, string> attributes, bool sendAddInInfo = false)
        {
            // Without an application, nothing is sent and nothing is logged.
            if (ApplicationUtilities.App == null)
                return;

            // Any failure, including a null attributes dictionary, is written to the journal and
            // not rethrown, so analytics never stops the caller.
            try
            {
                // Adding a component facet
                var core = new Core();
                core.Scope = Core.ScopeEnum.APPLICATION |
                    Core.ScopeEnum.DOCUMENT | 
                    Core.ScopeEnum.VIEW;
                core.Type = Core.TypeEnum.EVENT;
                var component = core.Facet<Component>();
                component.ComponentName = _SteelComponent+"." + waypointName;
                component.ComponentType = @"waypoint"; // a type that starts with "waypoint" is sent to our exp. backend

                foreach (KeyValuePair<string, string> attr in attributes)
                {
                    string attrName = "";
                    // Keys already prefixed are kept as they are: "Count" becomes
                    // "Rvt.Attr.Count", while "Rvt.Attr.Count" stays unchanged.
                    if (attr.Key.StartsWith("Rvt.Attr."))
                    {
                        attrName = attr.Key;
                    }
                    else
                    {
                        attrName = "Rvt.Attr." + attr.Key; // to route to right fact table - needs to start with "Rvt." as other attr names
                    }
                    component.SetComponentAttribute(attrName, attr.Value);
                }

                // Sends the component info to the ADP server base on the advance mode type selected
                if (sendAddInInfo)
                {
                    // AddIn information collected here
                    ApplicationUtilities.App.SendAdpData(_rvtAddinId, core);
                }
                else
                {
                    // AddIn information is not collected here. Just the basic ADP component information.
                    ApplicationUtilities.App.SendAdpData(core);
                }
            }
            catch (Exception ex)
            {
                // print message in journal file
                ApplicationUtilities.WriteJournalComment(string.Format("Collect ADP analytical data failed: {0}", ex.Message), blocked: true);
            }
        }
    }
}
