// Stand-in for the coordination model drawing library's per-view drawing state: the draw context kept
// for picking (DrawInfo) and an external data instance's selected, preselected and color-overridden
// objects by view (ExternalDataInstanceViewDrawingInfo).
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.CoordinationModelDB.NavisworksDrawing
{
    public class DrawInfo
    {
        public Camera camera;
        public Rectangle clipRect;
        public List<ClipPlane> clipPlanes;
    }

    public class ExternalDataInstanceViewDrawingInfo
    {
        private readonly Dictionary<ElementId, DrawInfo> m_drawInfo = new Dictionary<ElementId, DrawInfo>();
        private readonly Dictionary<ElementId, HashSet<ulong>> m_preselected = new Dictionary<ElementId, HashSet<ulong>>();
        private readonly Dictionary<ElementId, Dictionary<ulong, Color>> m_colors = new Dictionary<ElementId, Dictionary<ulong, Color>>();
        private readonly HashSet<ulong> m_selected = new HashSet<ulong>();

        public ExternalDataInstanceViewDrawingInfo(ElementId instanceId) { InstanceId = instanceId; }

        public ElementId InstanceId { get; }

        public DrawInfo GetDrawInfo(ElementId viewId) => m_drawInfo.TryGetValue(viewId, out DrawInfo info) ? info : null;

        public void AddDrawInfo(ElementId viewId, DrawInfo info) => m_drawInfo[viewId] = info;

        /// <summary>The colors to draw in a view: overrides for all views, then the view's, then selection, then preselection.</summary>
        public IDictionary<ulong, Color> GetObjectsColoringForDraw(ElementId viewId)
        {
            Dictionary<ulong, Color> coloring = new Dictionary<ulong, Color>();
            foreach (ElementId key in new[] { ElementId.InvalidElementId, viewId })
                if (key != null && m_colors.TryGetValue(key, out Dictionary<ulong, Color> colors))
                    foreach (KeyValuePair<ulong, Color> c in colors) coloring[c.Key] = c.Value;
            ColorOptions options = ColorOptions.GetColorOptions();
            foreach (ulong id in m_selected) coloring[id] = options.SelectionColor;
            if (m_preselected.TryGetValue(viewId, out HashSet<ulong> pre))
                foreach (ulong id in pre) coloring[id] = options.PreselectionColor;
            return coloring;
        }

        /// <summary>True when an object was not selected before.</summary>
        public bool AddSelectedObjects(HashSet<ulong> objects) => objects.Count(o => m_selected.Add(o)) > 0;

        /// <summary>Clears the objects (all of them when null); true when one was selected.</summary>
        public bool RemoveSelectedObjects(HashSet<ulong> objects)
        {
            if (objects == null)
            {
                bool any = m_selected.Count > 0;
                m_selected.Clear();
                return any;
            }
            return objects.Count(o => m_selected.Remove(o)) > 0;
        }

        public bool AddPreselectedObject(ElementId viewId, ulong objectId)
        {
            if (!m_preselected.TryGetValue(viewId, out HashSet<ulong> set)) m_preselected[viewId] = set = new HashSet<ulong>();
            return set.Add(objectId);
        }

        public bool RemovePreselectedObject(ElementId viewId, ulong objectId)
            => m_preselected.TryGetValue(viewId, out HashSet<ulong> set) && set.Remove(objectId);

        /// <summary>Overrides the objects' colors in a view (InvalidElementId: every view); true when any was given.</summary>
        public bool AddObjectColors(ElementId viewId, Dictionary<ulong, Color> colors)
        {
            if (colors == null || colors.Count == 0) return false;
            if (!m_colors.TryGetValue(viewId, out Dictionary<ulong, Color> view)) m_colors[viewId] = view = new Dictionary<ulong, Color>();
            foreach (KeyValuePair<ulong, Color> c in colors) view[c.Key] = c.Value;
            return true;
        }

        /// <summary>Drops the overrides of the objects (all when null) in a view (every view when null); true when one was dropped.</summary>
        public bool RemoveObjectColors(ElementId viewId, List<ulong> objects)
        {
            bool removed = false;
            foreach (KeyValuePair<ElementId, Dictionary<ulong, Color>> view in m_colors.Where(v => viewId == null || v.Key == viewId).ToList())
            {
                if (objects == null) { removed |= view.Value.Count > 0; view.Value.Clear(); }
                else foreach (ulong o in objects) removed |= view.Value.Remove(o);
            }
            return removed;
        }
    }
}
