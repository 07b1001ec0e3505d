/*
 * Keeps one cache entry per pair of Document and view id in a static dictionary. Each entry holds
 * path lines, an outline and the set of elements in the view that count as obstacles. Entries are
 * added with AddCache and read with GetCache; GetCache throws on a missing key, so Contains should
 * be checked first. Removing a view's entry also clears its SimulexCache entry and writes a
 * journal comment. Locked is a shared counter rather than a flag.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using SimulexNet;
using System;
using System.Collections.Generic;
using RouteAnalysisDB.Utilities;

namespace RouteAnalysisDB.Calculation
{
    internal class ExportedViewsCache
    {
        private List<LINE> m_lines;
        private Autodesk.Revit.DB.Outline m_outline;
        private HashSet<ElementId> m_elements;
        private static Dictionary<Tuple<Document, ElementId>, ExportedViewsCache> s_map = new Dictionary<Tuple<Document, ElementId>, ExportedViewsCache>();
        private static int s_lockCount = 0;

        /// <summary>
        /// Collects view-independent elements visible in the view and keeps those QuickReject does
        /// not reject, using the ignore settings, the zone offsets and the view's associated level
        /// id.
        /// </summary>
        private static HashSet<ElementId> GetVisibleElementsFormingObstacles(View view)
        {
            RouteAnalysisSettings analysisSettings = RouteAnalysisSettings.GetRouteAnalysisSettings(view.Document);
            HashSet<ElementId> elementIdSet = new HashSet<ElementId>();
            bool includeOnlyObstaclesOnSelectedLevels = false;
            ViewUtils.GetIgnoredSettings(analysisSettings, out elementIdSet, out includeOnlyObstaclesOnSelectedLevels);
            HashSet<ElementId> elementIds = new HashSet<ElementId>();
            ElementId ownerFamilyId;
            ElementId hostId;
            BoundingBoxXYZ bbox;
         
            FilteredElementCollector collector = new FilteredElementCollector(view.Document, view.Id).WhereElementIsViewIndependent();
            ElementId viewId = view.get_Parameter(BuiltInParameter.VIEW_ASSOCIATED_LEVEL).AsElementId();
            foreach (Element element in collector.ToElements())
            {
                if (!ViewUtils.QuickReject(element, includeOnlyObstaclesOnSelectedLevels, elementIdSet, viewId, analysisSettings.AnalysisZoneTopOffset, analysisSettings.AnalysisZoneBottomOffset, null, out ownerFamilyId, out hostId, out bbox))
                    elementIds.Add(element.Id);
            }
            return elementIds;
        }

        private static Tuple<Document, ElementId> Key(Document doc,ElementId viewId)
        {
            return new Tuple<Document, ElementId>(doc,viewId);
        }

        /// <summary>
        /// Dictionary.Add throws if the view already has an entry, so a stale entry must be removed
        /// first.
        /// </summary>
        public static void AddCache(View view, ExportedViewsCache data)
        {
            ExportedViewsCache.s_map.Add(Key(view.Document, view.Id), data);
        }

        public static void RemoveCache(Document doc, ElementId viewId)
        {
            ExportedViewsCache.s_map.Remove(Key(doc, viewId));
            SimulexCache.RemoveCache(doc, viewId);
            ApplicationUtils.AddJournalComment("PoT cache view removed: " + viewId, false);
        }

        /// <summary>
        /// Scans every key, matching documents with Equals.
        /// </summary>
        public static List<ElementId> GetViewIds(Document doc)
        {
            List<ElementId> list = new List<ElementId>();
            foreach (KeyValuePair<Tuple<Document, ElementId>, ExportedViewsCache> entry in ExportedViewsCache.s_map)
            {
                if (entry.Key.Item1.Equals(doc))
                    list.Add(entry.Key.Item2);
            }
            return list;
        }

        /// <summary>
        /// Only ids that still resolve to a View in the document are removed; others stay in the
        /// map.
        /// </summary>
        public static void RemoveCache(Document doc)
        {
            List<ElementId> viewIds = GetViewIds(doc);
            foreach (ElementId viewId in viewIds)
            {
                View element = doc.GetElement(viewId) as View;
                if (element != null)
                    RemoveCache(doc, element.Id);
            }
        }

        public static bool Contains(Document doc, ElementId viewId)
        {
            return s_map.ContainsKey(Key(doc, viewId));
        }

        public static ExportedViewsCache GetCache(Document doc, ElementId viewId)
        {
            return s_map[Key(doc, viewId)];
        }

        /// <summary>
        /// Each set to true must be matched by a set to false before Locked reads false again.
        /// Extra unlocks at zero are ignored, so two locks and three unlocks end at 0.
        /// </summary>
        public static bool Locked
        {
            get { return s_lockCount > 0; }
            set
            {
                if (value)
                {
                    s_lockCount++;
                }
                else
                {
                    if (s_lockCount > 0)
                    {
                        s_lockCount--;
                    }
                }
            }
        }

        /// <summary>
        /// The obstacle set is computed once here, so later changes to the view are not reflected
        /// until a new entry replaces this one.
        /// </summary>
        public ExportedViewsCache(View view, List<SimulexNet.LINE> lines, Autodesk.Revit.DB.Outline outline)
        {
            m_lines = lines;
            m_outline = outline;
            m_elements = GetVisibleElementsFormingObstacles(view);
        }

        public List<SimulexNet.LINE> GetLines()
        {
            return m_lines;
        }

        public Autodesk.Revit.DB.Outline GetOutline()
        {
            return m_outline;
        }

        public HashSet<ElementId> GetElements()
        {
            return m_elements;
        }
    }
}
