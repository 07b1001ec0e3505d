using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.CoordinationModelDB.NavisworksDrawing
{
    /// <summary>
    /// What one draw of an external data instance in a view used: the camera, clip rectangle and clip
    /// planes that a later pick in that view is tested against.
    /// </summary>
    public class DrawInfo
    {
        public Camera camera;
        public Rectangle clipRect;
        public List<ClipPlane> clipPlanes;
    }

    /// <summary>
    /// The drawing state of one external data instance: object colors per view (InvalidElementId: every
    /// view), the selected objects, the preselected object of each view and the last draw of each view.
    /// </summary>
    public class ExternalDataInstanceViewDrawingInfo
    {
        private readonly Dictionary<ElementId, Dictionary<ulong, Color>> m_viewColors = new Dictionary<ElementId, Dictionary<ulong, Color>>();
        private readonly HashSet<ulong> m_selected = new HashSet<ulong>();
        private readonly Dictionary<ElementId, HashSet<ulong>> m_preselected = new Dictionary<ElementId, HashSet<ulong>>();
        private readonly Dictionary<ElementId, DrawInfo> m_drawInfos = new Dictionary<ElementId, DrawInfo>();

        public ExternalDataInstanceViewDrawingInfo(ElementId instanceId)
        {
            InstanceId = instanceId;
        }

        public ElementId InstanceId { get; }

        public DrawInfo GetDrawInfo(ElementId viewId)
        {
            m_drawInfos.TryGetValue(viewId, out DrawInfo info);
            return info;
        }

        public void AddDrawInfo(ElementId viewId, DrawInfo info)
        {
            m_drawInfos[viewId] = info;
        }

        /// <summary>
        /// The colors to draw the view with: those of every view, then the view's own, then the
        /// selection color on selected objects and the preselection color on the view's preselected one.
        /// </summary>
        public IDictionary<ulong, Color> GetObjectsColoringForDraw(ElementId viewId)
        {
            var coloring = new Dictionary<ulong, Color>();
            foreach (ElementId key in new[] { ElementId.InvalidElementId, viewId })
            {
                if (key != null && m_viewColors.TryGetValue(key, out var colors))
                {
                    foreach (var kv in colors) coloring[kv.Key] = kv.Value;
                }
            }
            ColorOptions options = ColorOptions.GetColorOptions();
            foreach (ulong id in m_selected) coloring[id] = options.SelectionColor;
            if (viewId != null && m_preselected.TryGetValue(viewId, out var pre))
            {
                foreach (ulong id in pre) coloring[id] = options.PreselectionColor;
            }
            return coloring;
        }

        /// <summary>True when at least one object color was set.</summary>
        public bool AddObjectColors(ElementId viewId, IDictionary<ulong, Color> objectsColoring)
        {
            if (viewId == null || objectsColoring == null || objectsColoring.Count == 0) return false;
            if (!m_viewColors.TryGetValue(viewId, out var colors))
            {
                m_viewColors[viewId] = colors = new Dictionary<ulong, Color>();
            }
            foreach (var kv in objectsColoring) colors[kv.Key] = kv.Value;
            return true;
        }

        /// <summary>
        /// Removes the colors of the objects (all objects when null) in the view (every view when null).
        /// True when a color was removed.
        /// </summary>
        public bool RemoveObjectColors(ElementId viewId, IList<ulong> objectIds)
        {
            bool removed = false;
            foreach (var kv in m_viewColors.Where(kv => viewId == null || kv.Key == viewId).ToList())
            {
                if (objectIds == null)
                {
                    removed |= kv.Value.Count > 0;
                    kv.Value.Clear();
                }
                else
                {
                    foreach (ulong id in objectIds) removed |= kv.Value.Remove(id);
                }
            }
            return removed;
        }

        public bool AddSelectedObjects(ISet<ulong> objectIds)
        {
            bool added = false;
            foreach (ulong id in objectIds) added |= m_selected.Add(id);
            return added;
        }

        /// <summary>Removes the objects (all when null) from the selection.</summary>
        public bool RemoveSelectedObjects(ISet<ulong> objectIds)
        {
            if (objectIds == null)
            {
                bool any = m_selected.Count > 0;
                m_selected.Clear();
                return any;
            }
            bool removed = false;
            foreach (ulong id in objectIds) removed |= m_selected.Remove(id);
            return removed;
        }

        public bool AddPreselectedObject(ElementId viewId, ulong objectId)
        {
            if (!m_preselected.TryGetValue(viewId, out var set))
            {
                m_preselected[viewId] = set = new HashSet<ulong>();
            }
            return set.Add(objectId);
        }

        public bool RemovePreselectedObject(ElementId viewId, ulong objectId)
        {
            return m_preselected.TryGetValue(viewId, out var set) && set.Remove(objectId);
        }
    }
}
