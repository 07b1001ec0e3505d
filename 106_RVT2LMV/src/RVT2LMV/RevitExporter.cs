/*
 * Implements Revit's IModelExportContext callbacks to walk a 3D view's render tree and turn each
 * element into an InstanceGeometry tree, which is passed to WriteInstanceGeometryIntoLMV.
 * OnElementBegin creates a root node, and OnInstanceBegin/OnInstanceEnd descend into and climb out
 * of child nodes through their Parent links. OnCurve and OnPolymesh append geometry to whichever
 * node is current. While an uncut element is processed, m_symbolGeometry caches geometry by symbol
 * unique id, so repeated instances of one symbol reuse it instead of re-exporting it. Stacks of
 * linked documents and link instances let element ids resolve against the right document; the
 * native node stack is popped at view and link end. Helpers cover rooms and spaces, the camera,
 * property-database ids, section-box cut detection and the scene bounding box.
 */
using Autodesk.ExtractorUtility;
using Autodesk.ExtractorUtility.Log;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using autodesk.cloudplatform.package;
using ExtractorToolkitInterop;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace RVT2LMV
{
    public partial class RevitExporter : IModelExportContext, IDisposable
    {
        /// <summary>
        /// 0xffff is 65535, the largest value a 16-bit unsigned index can hold.
        /// </summary>
        private static uint MaxMeshIndexSize = 0xffff;

        #region RevitExporter private variables

        /// <summary>
        /// Returned to Revit by IsCanceled; while it stays false the export continues.
        /// </summary>
        private bool m_canceled = false;
        /// <summary>
        /// Gates ExportSpatialElements: rooms and spaces are exported only when this is true.
        /// </summary>
        private bool m_isMasterView;
        private int m_index;
        /// <summary>
        /// Receives one error message per element whose OnElementEnd throws, so failures are
        /// recorded without stopping the export.
        /// </summary>
        private IList<ExtractorToolkitInterop.GeometryNodeMessage> m_messages;

        private unsafe Package* m_package;
        private unsafe InstanceTreeNode* m_treeRoot;
        /// <summary>
        /// Set to the top of the native node stack each time CacheCurve runs.
        /// </summary>
        private unsafe InstanceTreeNode* m_nextNode;

        private MaterialManager m_matManager;

        /// <summary>
        /// Native stack popped by OnViewEnd and OnLinkEnd and read by CacheCurve, so its pushes and
        /// pops must stay paired across views and links.
        /// </summary>
        private unsafe NodeStackContainer* m_nodeStacks;
        private float m_defaultResabs;

        private Document m_doc;
        private View3D m_view;
        /// <summary>
        /// Passed to AddViewableToElement so each property-database entity is tied to this view.
        /// </summary>
        private unsafe ViewIdentifier* m_viewId;

        /// <summary>
        /// Element whose geometry is being collected; OnMaterial, CalculateIsCurrentElementCut and
        /// OnElementEnd all read it.
        /// </summary>
        private Element m_currElem;

        private static readonly ILog Log = LogManager.GetLogger(typeof(RevitExporter));

        #endregion

        /// <summary>
        /// Opens a database transaction when a database manager exists, and returns true so that
        /// Revit proceeds with the export.
        /// </summary>
        public virtual bool Start()
        {
            // Each callback wraps its work in a using block on an object made by NewAccumulative
            // from the method's name, so that object is disposed when the block ends, even on
            // exception.
            using (var a = "RVT2LMV::RevitExporter::Start".NewAccumulative())
            {
                m_dbManager?.BeginTransaction();
                Log.Info("Start exporting geometry...");
            }

            return true;
        }

        public virtual bool IsCanceled()
        {
            return m_canceled;
        }

        /// <summary>
        /// Pops one entry from the native node stack for the view that has ended.
        /// </summary>
        public virtual unsafe void OnViewEnd(ElementId elementId)
        {
            using (var l = "RVT2LMV::RevitExporter::OnViewEnd".NewAccumulative())
            {
                m_nodeStacks->pop();
                Log.DebugFormat("RVT2LMV::RevitExporter::OnViewEnd {0}", elementId);
            }
        }

        /// <summary>
        /// Resolves the element in the current (possibly linked) document and starts a fresh root
        /// InstanceGeometry with an identity transform for it. A RevitLinkInstance is pushed onto
        /// m_links here and popped in OnLinkEnd, so LinkGNodeToPropertyDb can build global ids for
        /// elements inside the link.
        /// </summary>
        public virtual RenderNodeAction OnElementBegin(ElementId elementId)
        {
            Log.DebugFormat("RVT2LMV::RevitExporter::OnElementBegin {0}", elementId);

            using (var s = "RVT2LMV::RevitExporter::OnElementBegin".NewAccumulative())
            {
                Element e = GetCurrentDocument().GetElement(elementId);
                m_currElem = e;

                RevitLinkInstance link = e as RevitLinkInstance;
                if (link != null)
                {
                    m_links.Push(link);
                }
                // The cut flag must be known before any instance, curve or mesh callback, because
                // those consult it to decide whether symbol caching applies.
                m_isCurrentElementCut = CalculateIsCurrentElementCut();

                // The (int) cast keeps only the low 32 bits in the default unchecked context; the
                // full 64-bit id is stored in ElementId at element end.
                m_currentInstanceGeometry = new InstanceGeometry((int)elementId.ElementIdToInt64());
                m_currentInstanceGeometry.Transform = Transform.Identity;
            }

            return RenderNodeAction.Proceed;
        }

        /// <summary>
        /// Collapses pointless wrapper levels, writes the element if it has valid geometry, and
        /// always clears the symbol cache and disposes the current tree, even after an error.
        /// </summary>
        public virtual void OnElementEnd(ElementId elementId)
        {
            Exception ex = null;
            using (var s = "RVT2LMV::RevitExporter::OnElementEnd".NewAccumulative())
            {
                if (m_currentInstanceGeometry != null)
                {
                    try
                    {
                        if (m_currElem != null)
                        {
                            // Reduce the number of extra levels in the tree.
                            while (!m_currentInstanceGeometry.IsValid()
                                && m_currentInstanceGeometry.SubInstanceCount == 1
                                && (m_currentInstanceGeometry.Transform == null || m_currentInstanceGeometry.Transform.IsIdentity))
                            {
                                // Example: a root with no geometry of its own, one sub-instance
                                // and an identity or null transform is replaced by that child;
                                // this repeats until a level has geometry, several children or a
                                // real transform.
                                IList<InstanceGeometry> instances = m_currentInstanceGeometry.SubInstances;
                                m_currentInstanceGeometry = instances[0];
                            }

                            // detach for premature disposal
                            m_currentInstanceGeometry.Parent = null;
                            m_currentInstanceGeometry.ElementId = elementId.ElementIdToInt64();
                            m_currentInstanceGeometry.UniqueId = m_currElem.UniqueId;

                            var r = m_currentInstanceGeometry;
                            // Elements with no valid geometry are skipped silently; only valid
                            // ones reach WriteInstanceGeometryIntoLMV.
                            if (null != r && InstanceGeometry.IsValid(r)) // ignore it if there is no valid geometry added
                            {
                                WriteInstanceGeometryIntoLMV(m_currElem, m_currentInstanceGeometry);

                                m_symbolGeometry.Clear();
                            }
                        }
                        else
                        {
                            Log.WarnFormat("Can't get element from Id : {0}", elementId);
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is logged and recorded in m_messages, not rethrown, so one
                        // bad element does not abort the export.
                        ex = e;
                        Log.Error("Error in RevitExporter::OnElementEnd", ex);
                        m_messages.Add(new GeometryNodeMessage(GeometryNodeMessageType.Error, ErrorCodes.MESSAGE_RESULT_COMPACT_VIEW_HAS_ERROR, elementId.ToString(), ex.Message));
                    }
                    finally
                    {
                        // Because the cache is cleared at every element end, symbol reuse happens
                        // only among instances within a single element.
                        m_symbolGeometry.Clear();
                        m_currentInstanceGeometry?.Dispose();
                        m_currentInstanceGeometry = null;
                    }
                }
                else
                {
                    Log.WarnFormat("Null current instance geometry for element {0} on calling RVT2LMV::RevitExporter::OnElementEnd", elementId);
                }

                Log.DebugFormat("RVT2LMV::RevitExporter::OnElementEnd {0}", elementId);
            }
        }

        public virtual RenderNodeAction OnFaceBegin(FaceNode node)
        {
            return RenderNodeAction.Proceed;
        }
        public virtual void OnFaceEnd(FaceNode node)
        {
        }

        /// <summary>
        /// Creates a child node whose constructor argument is the current sibling count (0 for the
        /// first child, 1 for the second), records the symbol ids and transform, links it under the
        /// current node and makes it current. This relies on OnElementBegin having set
        /// m_currentInstanceGeometry.
        /// </summary>
        public virtual RenderNodeAction OnInstanceBegin(InstanceNode node)
        {
            ElementId symbolId = node.GetSymbolGeometryId().SymbolId;
            Log.DebugFormat("RVT2LMV::RevitExporter::OnInstanceBegin for symbol {0}", symbolId);
            using (var s = "RVT2LMV::RevitExporter::OnInstanceBegin".NewAccumulative())
            {
                InstanceGeometry instanceGeom = new InstanceGeometry(m_currentInstanceGeometry.SubInstanceCount);

                instanceGeom.SymbolId = symbolId.ElementIdToInt64();
                instanceGeom.SymbolUniqueId = node.GetSymbolGeometryId().AsUniqueIdentifier();
                instanceGeom.Transform = node.GetTransform();

                m_currentInstanceGeometry.AddSubInstance(instanceGeom);
                m_currentInstanceGeometry = instanceGeom;
            }

            return RenderNodeAction.Proceed;
        }

        public virtual void OnInstanceEnd(InstanceNode node)
        {
            using (var s = "RVT2LMV::RevitExporter::OnInstanceEnd".NewAccumulative())
            {
                // Three cases, none of which apply to cut elements, since cutting can change each
                // instance's geometry. If the symbol is already cached, this instance takes the
                // cached geometry and curves; OnCurve and OnPolymesh skipped appending for it. If
                // the symbol is not yet cached, the geometry just collected is stored under its
                // unique id. With no symbol unique id, nothing is cached.
                if (!string.IsNullOrEmpty(m_currentInstanceGeometry.SymbolUniqueId) && m_symbolGeometry.ContainsKey(m_currentInstanceGeometry.SymbolUniqueId) && !m_isCurrentElementCut)
                {
                    // The new instance is a clone of the symbol, thus get the geometry from the symbol
                    SymbolGeometry symbolGeo = m_symbolGeometry[m_currentInstanceGeometry.SymbolUniqueId];
                    m_currentInstanceGeometry.Geometry = symbolGeo.Geometry;
                    m_currentInstanceGeometry.CurvesList = symbolGeo.CurvesList;
                }
                else if (!string.IsNullOrEmpty(m_currentInstanceGeometry.SymbolUniqueId) && !m_symbolGeometry.ContainsKey(m_currentInstanceGeometry.SymbolUniqueId) && !m_isCurrentElementCut)
                {
                    // The geometry is already exported from above code in InstanceNode case, and save it to symbol
                    SymbolGeometry symbolGeo = new SymbolGeometry(m_currentInstanceGeometry.SymbolUniqueId);
                    symbolGeo.Geometry = m_currentInstanceGeometry.Geometry;
                    symbolGeo.CurvesList = m_currentInstanceGeometry.CurvesList;

                    m_symbolGeometry[m_currentInstanceGeometry.SymbolUniqueId] = symbolGeo;
                }

                // A node with no geometry and no transform gets the invalid symbol id.
                if (!m_currentInstanceGeometry.IsValid() && m_currentInstanceGeometry.Transform == null)
                {
                    m_currentInstanceGeometry.SymbolId = SymbolGeometry.InvalidSymbolId;
                    m_currentInstanceGeometry.Transform = null;
                }

                // Climbs back to the parent; the root has no parent, so it stays current.
                if (m_currentInstanceGeometry.Parent != null)
                {
                    m_currentInstanceGeometry = m_currentInstanceGeometry.Parent;
                }

                string symbolUniqueId = node.GetSymbolGeometryId().AsUniqueIdentifier();
                Log.DebugFormat("RVT2LMV::RevitExporter::OnInstanceEnd for symbol {0}", symbolUniqueId);
            }
        }
        /// <summary>
        /// Pops the native node stack, the linked-document stack and the link-instance stack
        /// together; each must hold an entry for this link at this point.
        /// </summary>
        public virtual unsafe void OnLinkEnd(LinkNode node)
        {
            using (var l = "RVT2LMV::RevitExporter::OnLinkEnd".NewAccumulative())
            {
                m_nodeStacks->pop();
                m_linkedDocs.Pop();
                m_links.Pop();
                string pathName = node.GetDocument().PathName;
                Log.DebugFormat("RVT2LMV::RevitExporter::OnLinkEnd of document {0}", pathName);
            }
        }
        public virtual void OnLight(LightNode node)
        {
        }
        public virtual void OnRPC(RPCNode node)
        {
        }
        /// <summary>
        /// Registers the material for the current element; OnPolymesh later reads
        /// m_matManager.currentIndex as the mesh material.
        /// </summary>
        public virtual void OnMaterial(MaterialNode node)
        {
            using (var l = "RVT2LMV::RevitExporter::OnMaterial".NewAccumulative())
            {
                m_matManager.AddMaterial(GetCurrentDocument(), m_currElem.Id, node);
            }
        }

        /// <summary>
        /// Tessellates a curve into a polyline and adds it to the current node, together with a
        /// material index taken from the line colour of the curve's graphics-style category.
        /// </summary>
        private unsafe void CacheCurve(Curve curve)
        {
            m_nextNode = m_nodeStacks->top();

            List<XYZ> polyline = new List<XYZ>();
            Type type = curve.GetType();

            GraphicsStyle gs = GetCurrentDocument().GetElement(curve.GraphicsStyleId) as GraphicsStyle;
            Category category = gs?.GraphicsStyleCategory;
            Autodesk.Revit.DB.Color lineColor = category?.LineColor;

            int materialId = m_matManager.defaultIndexForLineWithoutMaterial;
            // Colour channels are scaled from 0–255 to 0–1: red 255 becomes 1.0 and 128 becomes
            // about 0.502. Without a valid colour, the default line material index is kept.
            if (lineColor != null && lineColor.IsValid)
            {
                m_matManager.AddSimpleMaterial(category.Id, new ExtractorToolkitInterop.Color((float)(lineColor.Red / 255.0), (float)(lineColor.Green / 255.0), (float)(lineColor.Blue / 255.0), 1f));
                materialId = m_matManager.currentIndex;
            }

            // The category and graphics style are disposed once the colour has been read.
            category?.Dispose();
            gs?.Dispose();

            // Dispatch uses the runtime class name; a Line needs only its two endpoints.
            if (type.Name.Equals("Line"))
            {
                polyline.Add(curve.GetEndPoint(0));
                polyline.Add(curve.GetEndPoint(1));
            }
            else
            {
                double startParameter, endParameter;
                // Number of segments for non-line curves: 1 when the length is at most 10,
                // otherwise 10.
                int parameterInterval = 1;

                if (curve.Length > 10)
                    parameterInterval = 10;

                // An unbound arc is sampled over 0 to 2π. Example: a bound arc with parameters 0
                // to π and length 12 gives delta π/10, about 10 loop points plus the end point.
                // Floating-point accumulation can add one extra point just short of the end.
                if (type.Name.Equals("Arc"))
                {
                    if (curve.IsBound)
                    {
                        startParameter = curve.GetEndParameter(0);
                        endParameter = curve.GetEndParameter(1);
                    }
                    else
                    {
                        startParameter = 0;
                        endParameter = Math.PI * 2;
                    }

                    double delta = (endParameter - startParameter) / parameterInterval;
                    // The flag passed as Evaluate's second argument is true only for bound,
                    // non-cyclic curves.
                    bool useRawPoint = (curve.IsBound && !curve.IsCyclic) ? true : false;

                    // When start is not below end, the loop is skipped and the polyline holds only
                    // the end point.
                    if (startParameter < endParameter)
                    {
                        do
                        {
                            polyline.Add(curve.Evaluate(startParameter, useRawPoint));
                            startParameter += delta;
                        } while (startParameter < endParameter);
                    }

                    polyline.Add(curve.Evaluate(endParameter, useRawPoint));
                }
                else if (type.Name.Equals("Ellipse"))
                {
                    if (curve.IsBound)
                    {
                        startParameter = curve.GetEndParameter(0);
                        endParameter = curve.GetEndParameter(1);
                    }
                    else
                    {
                        startParameter = 0;
                        endParameter = Math.PI * 2;
                    }

                    double delta = (endParameter - startParameter) / parameterInterval;
                    bool useRawPoint = (curve.IsBound && !curve.IsCyclic) ? true : false;

                    if (startParameter < endParameter)
                    {
                        do
                        {
                            polyline.Add(curve.Evaluate(startParameter, useRawPoint));
                            startParameter += delta;
                        } while (startParameter < endParameter);
                    }

                    polyline.Add(curve.Evaluate(endParameter, useRawPoint));
                }
                else
                {
                    // Other curve types use their end parameters directly, and the flag also
                    // requires start above 0 and end below 1.000000001.
                    double start = curve.GetEndParameter(0);
                    double end = curve.GetEndParameter(1);
                    bool useRawPoint = (curve.IsBound && !curve.IsCyclic && start > 0 && end < 1.000000001) ? true : false;
                    double interval = (end - start) / parameterInterval;

                    if (start < end)
                    {
                        do
                        {
                            polyline.Add(curve.Evaluate(start, useRawPoint));
                            start += interval;
                        } while (start < end);
                    }

                    polyline.Add(curve.Evaluate(end, useRawPoint));
                }
            }
            // The int material index is cast to uint for AddCurvePntsList.
            m_currentInstanceGeometry.AddCurvePntsList((uint)materialId, polyline);
        }

        /// <summary>
        /// Uses the same skip condition as OnPolymesh and OnInstanceEnd; all three must stay in
        /// sync, or cached instances would get their geometry twice.
        /// </summary>
        public virtual RenderNodeAction OnCurve(CurveNode node)
        {
            if (!string.IsNullOrEmpty(m_currentInstanceGeometry.SymbolUniqueId) && m_symbolGeometry.ContainsKey(m_currentInstanceGeometry.SymbolUniqueId) && !m_isCurrentElementCut)
            {
                // the geometry has been exported by symbol
                return RenderNodeAction.Proceed;
            }

            using (var s = "RVT2LMV::RevitExporter::OnCurve".NewAccumulative())
            {
                Curve curve = node.GetCurve();
                CacheCurve(curve);
            }

            return RenderNodeAction.Proceed;
        }

        /// <summary>
        /// Appends the mesh to the current node using the material index last set through the
        /// material manager.
        /// </summary>
        public virtual void OnPolymesh(PolymeshTopology node)
        {
            if (!string.IsNullOrEmpty(m_currentInstanceGeometry.SymbolUniqueId) && m_symbolGeometry.ContainsKey(m_currentInstanceGeometry.SymbolUniqueId) && !m_isCurrentElementCut)
            {
                // the geometry has been exported by symbol
                return;
            }
            using (var s = "RVT2LMV::RevitExporter::OnPolymesh".NewAccumulative())
            {
                m_currentInstanceGeometry.AppendMesh((int)m_matManager.currentIndex, node);
            }
        }

        public virtual RenderNodeAction OnPolyline(PolylineNode node)
        {
            return RenderNodeAction.Proceed;
        }
        public virtual RenderNodeAction OnPoint(PointNode node)
        {
            return RenderNodeAction.Proceed;
        }
        public virtual void OnLineSegment(LineSegment node)
        {
        }
        public virtual void OnPolylineSegments(PolylineSegments node)
        {
        }
        public virtual void OnText(TextNode node)
        {
        }

        /// <summary>
        /// Returns the linked document on top of the stack while inside a link, otherwise the host
        /// document; GC.KeepAlive keeps this object reachable until the return.
        /// </summary>
        private Document GetCurrentDocument()
        {
            var currDoc = m_doc;
            if (m_linkedDocs.Count != 0)
            {
                currDoc = m_linkedDocs.Peek();
            }
            GC.KeepAlive(this);
            return currDoc;
        }

        #region updateinformation
        /// <summary>
        /// For the master view only, writes each room or space whose phase matches the view's phase
        /// as its own root InstanceGeometry. Each failure is logged, reported and skipped, and
        /// every element is disposed after use.
        /// </summary>
        private void ExportSpatialElements(View3D vi3d)
        {
            if (!m_isMasterView || vi3d == null) return;

            Parameter curPhaseviewPara = vi3d.get_Parameter(BuiltInParameter.VIEW_PHASE);
            if (curPhaseviewPara == null) return;

            using (FilteredElementCollector spatialElementCollector = new FilteredElementCollector(vi3d.Document))
            {
                spatialElementCollector.OfClass(typeof(SpatialElement));
                foreach (Element spatial in spatialElementCollector)
                {
                    using (spatial)
                    {
                        if (!(spatial is Room || spatial is Autodesk.Revit.DB.Mechanical.Space))
                        {
                            continue;
                        }

                        // Phases are compared by their display strings, so two nulls count as
                        // equal.
                        Parameter elemphasePara = spatial.get_Parameter(BuiltInParameter.ROOM_PHASE);
                        if (elemphasePara == null) continue;
                        // only show when phase is the same for IView and SpatialElement
                        if (elemphasePara.AsValueString() != curPhaseviewPara.AsValueString())
                        {
                            continue;
                        }
                        try
                        {
                            m_currElem = spatial;
                            m_currentInstanceGeometry = new InstanceGeometry((int)spatial.Id.ElementIdToInt64());
                            m_currentInstanceGeometry.Transform = Transform.Identity;
                            m_currentInstanceGeometry.AddSpatialElement(m_currElem as SpatialElement, vi3d);
                            m_currentInstanceGeometry.Parent = null;
                            m_currentInstanceGeometry.ElementId = m_currElem.Id.ElementIdToInt64();
                            m_currentInstanceGeometry.UniqueId = m_currElem.UniqueId;
                            WriteInstanceGeometryIntoLMV(m_currElem, m_currentInstanceGeometry);
                        }
                        catch (Exception e)
                        {
                            string exception = "Error exporting spatial element " + spatial.Id.ToString() + " for view 3D " +
                                vi3d.Id.ToString() + " phase \"" + curPhaseviewPara.AsValueString() + "\"." +
                                " Skip the spatial element.";
                            Log.Warn(exception, e);
                            ExceptionReporter.Report(exception, e);
                        }
                        finally
                        {
                            // Resetting the shared fields here keeps the next spatial element, or
                            // a later callback, from seeing stale state.
                            m_currentInstanceGeometry?.Dispose();
                            m_currentInstanceGeometry = null;
                            m_currElem = null;
                        }
                    }
                }
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Fills m_camera, creating it on first use, from the view node's camera info and the
        /// view's orientation.
        /// </summary>
        private void AddCamera(ViewNode node)
        {
            if (m_camera == null)
            {
                m_camera = new CameraInformation();
            }

            var cameraInfo = node.GetCameraInfo();

            bool isPerspective = cameraInfo.IsPespective;
            double targetDist = cameraInfo.TargetDistance;
            ViewOrientation3D viewOrientation = m_view.GetOrientation();
            m_camera.TargetDistance = (float)targetDist;
            if (isPerspective)
            {
                double horizontalExtent = cameraInfo.HorizontalExtent;
                // FOV is 2·atan(extent/(2·distance)); for extent 2 and distance 1 that is
                // 2·atan(1) = π/2, about 1.571 radians. Orthographic views store 0.
                double FOV = System.Math.Atan(horizontalExtent / (targetDist * 2.0d)) * 2.0;
                m_camera.FOV = (float)FOV;
            }
            else
            {
                m_camera.FOV = 0;
            }

            m_camera.IsPerspective = isPerspective;
            // Position and directions come from m_view's orientation, not from the node's camera
            // info.
            m_camera.CameraPosition.Set((float)viewOrientation.EyePosition.X, (float)viewOrientation.EyePosition.Y, (float)viewOrientation.EyePosition.Z);
            m_camera.ForwardDirection.Set((float)viewOrientation.ForwardDirection.X, (float)viewOrientation.ForwardDirection.Y, (float)viewOrientation.ForwardDirection.Z);
            m_camera.UpDirection.Set((float)viewOrientation.UpDirection.X, (float)viewOrientation.UpDirection.Y, (float)viewOrientation.UpDirection.Z);

            double horizontalExtentLarge = cameraInfo.HorizontalExtent;
            double verticalExtentLarge = cameraInfo.VerticalExtent;
            // Example: extents 16 and 9 give 1.778; a zero vertical extent makes the double
            // division yield infinity or NaN.
            float ar = (float)(horizontalExtentLarge / verticalExtentLarge);
            m_camera.AspectRatio = ar;
            m_camera.OrthoHeight = (float)verticalExtentLarge;

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Maps Revit length units to unit names; both fractional forms map to their base unit, and
        /// a unit missing from the map has no key.
        /// </summary>
        private static Dictionary<ForgeTypeId, string> m_rvtLmvUnitMap = new Dictionary<ForgeTypeId, string> {
            { UnitTypeId.Meters, "meter" },
            { UnitTypeId.Decimeters, "decimeter" },
            { UnitTypeId.Centimeters, "centimeter" },
            { UnitTypeId.Millimeters, "millimeter" },
            { UnitTypeId.Feet, "foot" },
            { UnitTypeId.FeetFractionalInches, "foot" },
            { UnitTypeId.Inches, "inch" },
            { UnitTypeId.FractionalInches, "inch" }
        };
        #endregion

        #region SectionBox
        BoundingBoxXYZ m_sectionBox;
        int m_cuttingElementIndex = 0;
        bool m_isSectionBoxEnabled = false;

        /// <summary>
        /// Recomputed for every element in OnElementBegin.
        /// </summary>
        bool m_isCurrentElementCut = false;
        #endregion

        #region Range

        // This stores the overall scene bounding box.
        CameraInformation m_camera; // Camera
        /// <summary>
        /// The scene bounding box, grown by ExtendBy.
        /// </summary>
        Float3 m_sceneBboxMin;
        Float3 m_sceneBboxMax;
        bool m_isSceneBboxInitialized = false;
        #endregion

        /// <summary>
        /// Returns -1 when there is no database manager, and 0 when the element's global id is not
        /// found (this is logged). Otherwise it sets the entity id on the native node, registers
        /// the entity as viewable in this view and returns the id. Host elements use a null link
        /// when the id is built.
        /// </summary>
        unsafe long LinkGNodeToPropertyDb(Element elem, InstanceTreeNode* pNode)
        {
            var dbm = m_dbManager;
            if (dbm == null) return -1;

            string gid = RevitIdUtils.GenerateGlobalUniqueId(m_links.Count == 0 ? null : m_links.Peek(), elem);
            long externalId = dbm.FindEntityId(gid);
            if (externalId == 0)
            {
                var id = elem.Id;
                string msg = "Can't get property db id for element:{0}";
                Log.DebugFormat(msg, id);
            }
            else
            {
                pNode->setEntityId((ulong)externalId);
                m_dbManager.AddViewableToElement(m_viewId, externalId);
            }

            GC.KeepAlive(this);
            return externalId;
        }

        /// <summary>
        /// An element counts as cut when its slightly expanded bounding box meets the enabled
        /// section box, or when any solid or void cuts it.
        /// </summary>
        bool CalculateIsCurrentElementCut()
        {
            try
            {
                bool isSectionBoxCutting = false;
                if (m_isSectionBoxEnabled)
                {
                    BoundingBoxXYZ elemBB = m_currElem.get_BoundingBox(null);
                    if (elemBB != null)
                    {
                        // Expanding by 1e-8 makes boxes that only touch the section box count as
                        // intersecting.
                        elemBB.ExpandBy(1e-8);
                        isSectionBoxCutting = IsBoundingBoxIntersectWithSectionBox(elemBB);
                        if (isSectionBoxCutting)
                        {
                            return true;
                        }
                    }
                }

                bool result = (SolidSolidCutUtils.GetCuttingSolids(m_currElem).Count > 0) || (InstanceVoidCutUtils.GetCuttingVoidInstances(m_currElem).Count > 0);
                GC.KeepAlive(this);
                return result;
            }
            catch (Exception)
            {
                // Any failure is treated as uncut, which leaves the element eligible for symbol
                // caching.
                return false;
            }
        }

        /// <summary>
        /// Grows the scene box component by component; example: min (0,0,0) combined with (-1,2,0)
        /// becomes (-1,0,0). The flag records that at least one box has been added.
        /// </summary>
        void ExtendBy(Float3 min, Float3 max)
        {
            m_isSceneBboxInitialized = true;

            m_sceneBboxMin.Set(Math.Min(m_sceneBboxMin.Get(0), min.Get(0)),
                               Math.Min(m_sceneBboxMin.Get(1), min.Get(1)),
                               Math.Min(m_sceneBboxMin.Get(2), min.Get(2)));
            m_sceneBboxMax.Set(Math.Max(m_sceneBboxMax.Get(0), max.Get(0)),
                               Math.Max(m_sceneBboxMax.Get(1), max.Get(1)),
                               Math.Max(m_sceneBboxMax.Get(2), max.Get(2)));

            GC.KeepAlive(this);
        }

        #region Links
        /// <summary>
        /// Pushed and popped together with m_links, so both stacks describe the same nesting of
        /// links.
        /// </summary>
        private Stack<Document> m_linkedDocs;
        private Stack<RevitLinkInstance> m_links;
        #endregion

        #region symbol
        private InstanceGeometry m_currentInstanceGeometry;
        private IDictionary<string, SharedSymbolData> m_symbols;
        /// <summary>
        /// Holds geometry only while one element is processed; it is cleared at every element end.
        /// </summary>
        private IDictionary<string, SymbolGeometry> m_symbolGeometry; // uniqueId as the key
        #endregion

        #region Materail
        private string m_rootDir; // Revit source file directory.
        private IDbManager m_dbManager; // Database manager, the paramater database is add in here.
        #endregion

        // NOTICE: when adding new members, modify Dispose() accordingly

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On the disposing path, managed collections are cleared and also disposed when their
            // runtime type implements IDisposable; these fields must be non-null here. Both paths
            // release native resources, but the finalizer path touches no managed members.
            if (disposing)
            {
                #region Custom_Code

                m_messages.Clear();
                (m_messages as IDisposable)?.Dispose();

                m_linkedDocs.Clear();
                (m_linkedDocs as IDisposable)?.Dispose();

                m_links.Clear();
                (m_links as IDisposable)?.Dispose();

                m_symbols.Clear();
                (m_symbols as IDisposable)?.Dispose();

                m_symbolGeometry.Clear();
                (m_symbolGeometry as IDisposable)?.Dispose();

                // Disposes any tree left over from an element that never reached OnElementEnd.
                m_currentInstanceGeometry?.Dispose();
                #endregion

                ReleaseNativeResources();
            }
            else
            {
                ReleaseNativeResources();
            }
        }

        /// <summary>
        /// Runs full disposal and suppresses finalization, since nothing remains for the finalizer
        /// to release.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
