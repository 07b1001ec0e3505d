using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.Linq;
using System.IO;
using Autodesk.Revit.DB.SPD;
using Autodesk.Revit.CloudRendering.SPD.Enum;
using Autodesk.Revit.CloudRendering.SPD.Data;
using Autodesk.Revit.CloudRendering.SPD.Utils.SPD;
using Autodesk.Revit.CloudRendering.SPD.Utils;

namespace Autodesk.Revit.DB.SPD
{
    /// <summary>
    /// A class to define if export process should export only the light sources in the document, defunct the exporting of geometries if declared be true.
    /// A class to define if export process should skip the exporting surface mesh geometry and checking local/cloud assets.
    /// </summary>
    public class ExportIndicator
    {
        public Boolean ExportLightOnly { set; get; }
        public Boolean SkipMesh{ set; get; }

        public ExportIndicator()
        {
            // Both flags default to off, meaning a full export of geometry and lights unless a
            // caller sets them.
            ExportLightOnly = false;
            SkipMesh = false;
        }

    }
    /// <summary>
    /// A class to hold the the light source's information during the exporting process.
    /// </summary>
    public class LightData
    {
        /// <summary>
        /// The data which contains all properties of a particular light source.
        /// </summary>
        private SPDElement m_prop;

        /// <summary>
        /// The 4x4 matrix we need in order to place this light in real world.
        /// </summary>
        private Transform m_trf;

        /// <summary>
        /// The light source item.
        /// </summary>
        public SPDElement Property
        {
            get { return m_prop; }
        }

        /// <summary>
        /// The transform matrix for this particular light source.
        /// </summary>
        public Transform LightSourceTrf
        {
            get { return m_trf; }
        }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public LightData(SPDElement prop, Transform transfrom) {
            // The transform is stored as given; the light is placed by combining it with the
            // properties in prop.
            m_prop = prop;
            m_trf = transfrom;
        }
    }

    /// <summary>
    /// A class to hold the onsite instance data which geometries could not be processed
    /// in the system with offset transform has been taken into account. This needs to
    /// be repaired in the second round of geo processing.
    /// </summary>
    public class MissedInstanceData
    {
        /// <summary>
        /// View id that this instance belongs to.
        /// </summary>
        public ElementId ViewId { set; get; }

        /// <summary>
        /// The element id.
        /// </summary>
        public ElementId ElemId { set; get; }

        /// <summary>
        /// The key for geometry node.
        /// </summary>
        public string InstanceGeometryId { set; get; }

        /// <summary>
        /// The node that encapsules this geometry.
        /// </summary>
        public string SPDNodeName { set; get; }

        /// <summary>
        /// The sub nodes which are declared in this node.
        /// </summary>
        public IList<LinkedElement> SubNodes { set; get; }
    }

    /// <summary>
    /// A class to hold the already processed geometry. In export contexts we collect all different sorts of
    /// geometries to process, but adding geometry multiple times is not allowed. So we cache the geometry, and
    /// do the post checking for all those to see if they are duplicated. If doesn't then add them into SPD file,
    /// otherwise we only want to the positioning data.
    /// </summary>
    public class GeometryCachedData
    {
        //view specialty pre with geometry node
        private Dictionary<string, Dictionary<string, SPDGeometryNode>> m_allGeometryNodes = null;
        //the linked model pieces
        private Dictionary<ElementId, GeometryCachedData> m_linkedGeometryNodes = null;
        //instance without geometry generated in the first round
        private List<MissedInstanceData> m_missedData = null;

        /// <summary>
        /// Get the geometry node with the given element name pushed into the collection earlier.
        /// </summary>
        /// <param name="elemGeometryId">The elements to query.</param>
        /// <param name="viewSpecialPre">The view this belongs to.</param>
        /// <returns>Return the geometry node related to the element we are interested.</returns>
        public SPDGeometryNode GetGeometry(string elemGeometryId, string viewSpecialPre)
        {
            // Lookup is two-level, first by geometry id and then by the view-specific prefix; null
            // means no node exists for that pair.
            if (m_allGeometryNodes.ContainsKey(elemGeometryId))
            {
                var geos = m_allGeometryNodes[elemGeometryId];
                if (geos.ContainsKey(viewSpecialPre))
                {
                    return geos[viewSpecialPre];
                }
            }
            return null;
        }

        /// <summary>
        /// Get all geometry nodes pushed into the collection earlier with the given element name.
        /// </summary>
        /// <param name="elemGeometryId">The elements to query.</param>
        /// <returns>Return the geometry nodes related to the element we are interested.</returns>
        public List<SPDGeometryNode> GetSimilarGeometryList(string elemGeometryId)
        {
            // Returns a copy of all nodes cached under this geometry id across every view prefix,
            // or null rather than an empty list when the id was never added.
            if (m_allGeometryNodes.ContainsKey(elemGeometryId))
            {
                var geos = m_allGeometryNodes[elemGeometryId];
                return new List<SPDGeometryNode>(geos.Values);
            }
            return null;
        }

        /// <summary>
        /// Add a geometry node into the collection with the given element information.
        /// </summary>
        /// <param name="elemGeometryId">The element contains the geometry to process.</param>
        /// <param name="spGeometry">The geometry node to add.</param>
        /// <param name="viewSpecialPre">The view contains the geometry node.</param>
        public void AddGeometry(string elemGeometryId, SPDGeometryNode spGeometry, string viewSpecialPre)
        {          
            // The outer entry is created on first use so that the inner add below always has a
            // dictionary to write to.
            if (!m_allGeometryNodes.ContainsKey(elemGeometryId))
            {
               //there is no geometry of this inside the local cache list, start to add them
               m_allGeometryNodes.Add(elemGeometryId, new Dictionary<string, SPDGeometryNode>());
            }
            //add it into the special pre collection as long as it doesn't exist
            if(m_allGeometryNodes[elemGeometryId].ContainsKey(viewSpecialPre))
            {
               return; 
            }
            m_allGeometryNodes[elemGeometryId].Add(viewSpecialPre, spGeometry);
        }

        /// <summary>
        /// Get the geometry cached data this linked model should have with the given linkd element id. 
        /// </summary>
        /// <param name="linkedId">The linked element id associated with the data.</param>
        /// <returns>The geometry cache data related to the linked model.</returns>
        public GeometryCachedData GetLinkedGeometryCachedData(ElementId linkedId)
        {
            // Creates the linked-model cache on first request, so this never returns null, and
            // repeated calls with the same id share one cache.
            if (!m_linkedGeometryNodes.ContainsKey(linkedId))
            {
                m_linkedGeometryNodes.Add(linkedId, new GeometryCachedData());
            }
            return m_linkedGeometryNodes[linkedId];
        }

        /// <summary>
        /// The missed instance data collections.
        /// </summary>
        public List<MissedInstanceData> MissedData
        {
            get { return m_missedData; }
        }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public GeometryCachedData()
        {
            // All collections are created here and never reassigned, so the lookup methods can
            // assume they are non-null.
            m_allGeometryNodes = new Dictionary<string, Dictionary<string, SPDGeometryNode>>();
            m_linkedGeometryNodes = new Dictionary<ElementId, GeometryCachedData>();
            m_missedData = new List<MissedInstanceData>();
        }
    }

    /// <summary>
    /// In consideration of the NameSpace problem, as we know we could use SPD as class file name or other staffs which might
    /// actually confict the RIR_Exporter hooker-driven exe name, we are asked to keep the only naming space following by our
    /// external api name convention, which is called here SPDExporter. Following that all falvors of those assemblies we are
    /// planning to build would be exposed with this class.
    /// </summary>
    public static class SPDExporter
    {
        /// <summary>
        /// The document being exported.
        /// </summary>
        internal static Document s_currentDoc = null;

        /// <summary>
        /// The public functional exposed for downloading CA project into SPD file.
        /// </summary>
        /// <param name="fileName">SPD file path.</param>
        /// <param name="viewIds">Revit view ids to retrieve content for the SPD file.</param>
        /// <param name="viewNames">The names of the views that have content exported in the SPD file for reference.</param>
        /// <param name="missedTextureInfo">Missed texture info which is used for determining uploading detail.if accessToken is valid.</param>
        /// <returns>
        /// RAAS Export Error
        /// </returns>
        [Obsolete("Export3dViews taking a list of int for ElementId's has been deprecated and will be removed in a future version. Please use the Export3dViews version that takes the list as ElementIds.")]
        public static RaaSExportError Export3dViews(String fileName, List<int> viewIds, ref List<string> viewNames, ref string missedTextureInfo)
        {
            // Converts each integer id to an ElementId in the same order and delegates, so both
            // overloads behave identically. A null viewIds throws here rather than returning the
            // invalid-view error the other overload gives.
            List<ElementId> elemIds = viewIds.Select((id) => { return new ElementId(id); }).ToList();
            return Export3dViews(fileName, elemIds, ref viewNames, ref missedTextureInfo);
        }

        /// <summary>
        /// The public functional exposed for downloading CA project into SPD file.
        /// </summary>
        /// <param name="fileName">SPD file path.</param>
        /// <param name="viewIds">Revit view ids to retrieve content for the SPD file.</param>
        /// <param name="viewNames">The names of the views that have content exported in the SPD file for reference.</param>
        /// <param name="missedTextureInfo">Missed texture info which is used for determining uploading detail.if accessToken is valid.</param>
        /// <returns>
        /// RAAS Export Error
        /// </returns>
        public static RaaSExportError Export3dViews(String fileName, List<ElementId> viewIds, ref List<string> viewNames, ref string missedTextureInfo)
        {
            if (s_currentDoc == null)
            {
                return RaaSExportError.RAAS_INVALID_DOC;
            }
            if (viewIds == null || viewIds.Count < 1)
            {
                return RaaSExportError.RAAS_INVALID_VIEW;
            }
            List<ElementId> validViews = new List<ElementId>();
            // viewNames gets exactly one entry per requested id, in the same order, with an empty
            // string where the id is not a 3D view. Callers can therefore match names to the ids
            // they passed by index. Entries are appended, so a non-empty list passed in keeps its
            // earlier items ahead of these.
            foreach (var id in viewIds)
            {
               //check if the view exists
               View3D v3d = s_currentDoc.GetElement(id) as View3D;
               if (v3d == null)
               {
                    viewNames.Add(string.Empty);
                    continue;
               }
               viewNames.Add(v3d.Name);
               validViews.Add(id); 

            }
            Autodesk.Revit.DB.SPD.SPDExporter.InitializeLogWriter();
            ///do the extraction work to get information needed into SPD
            SPDExportContext exportCtx = new SPDExportContext(s_currentDoc, fileName);
            CustomExporter exporter = new CustomExporter(s_currentDoc, exportCtx);
            // Setting IncludeGeometricObjects to false makes the custom exporter skip per-object
            // geometry callbacks and deliver only what the export context gathers through its
            // other callbacks.
            exporter.IncludeGeometricObjects = false;
            // Only ids that resolved to View3D are exported. If none did, validViews is empty but
            // the export and save still run; the invalid-view error is returned only when the
            // input list itself is null or empty.
            exporter.Export(validViews);

            ///Save the content to SPD file
            bool bOK;
            // A failed save returns early, so missedTextureInfo is left unchanged and
            // CloseLogWriter is not reached on that path.
            bOK = exportCtx.saveToSPD();
            if (!bOK)
            {
                return RaaSExportError.RAAS_TRAVERSAL_FAILURE;
            }
            //get all texture not found
            missedTextureInfo = exportCtx.GetMissedTexturesMessage();
            Autodesk.Revit.DB.SPD.SPDExporter.CloseLogWriter();
            return RaaSExportError.RAAS_SUCCESS;
        }

        //view and the film size this view has, so make sharing the RPC displacement exactly
        internal static IDictionary<ElementId, UV> s_viewFilmSize = new Dictionary<ElementId, UV>();

        /// <summary>
        /// Get the crop box outline  of the given 3D view. By design we just want
        /// calculate the exact width-height of the output image resolution. So,
        /// here convert the length unit from feet to inch with conventional 96dpi calculation
        /// on the resolution since all capability UI we got from Revit team inside this export
        /// engine are all in inches in our system for final users.
        /// </summary>
        /// <param name="refWidth">Output image width.</param>
        /// <param name="refHeight">Output image height</param>
        [Obsolete("GetCropBoxOutline taking an int as the ElementId has been deprecated and will be removed in a future version. Please use the GetCropBoxOutline version passing the actual ElementId.")]
        public static RaaSExportError GetCropBoxOutline(int id, ref int refWidth, ref int refHeight)
        {
            // Wraps the integer in an ElementId and delegates; all checks and side effects belong
            // to the ElementId overload.
            ElementId elemId = new ElementId(id);
            return GetCropBoxOutline(elemId, ref refWidth, ref refHeight);
        }

        /// <summary>
        /// Get the crop box outline  of the given 3D view. By design we just want
        /// calculate the exact width-height of the output image resolution. So,
        /// here convert the length unit from feet to inch with conventional 96dpi calculation
        /// on the resolution since all capability UI we got from Revit team inside this export
        /// engine are all in inches in our system for final users.
        /// </summary>
        /// <param name="refWidth">Output image width.</param>
        /// <param name="refHeight">Output image height</param>
        public static RaaSExportError GetCropBoxOutline(ElementId id, ref int refWidth, ref int refHeight)
        {
            // s_currentDoc is dereferenced without the null check Export3dViews does, so
            // Initialize must have been called before this method.
            View3D v3d = s_currentDoc.GetElement(id) as View3D;
            if (v3d == null)
            {
                return RaaSExportError.RAAS_INVALID_VIEW;    
            }
            BoundingBoxUV bbox = v3d.Outline;
            double boxWidth = bbox.Max.U - bbox.Min.U;
            double boxHeight = bbox.Max.V - bbox.Min.V;

            //record the view film size for example in order to share in RPC
            s_viewFilmSize[id] = new UV(boxWidth, boxHeight);
            //convert feet to inches, then to pixels at 96dpi
            double cfRatio = boxWidth * 96 * 12;
            // Each foot is 12 inches and each inch is 96 pixels, so one foot of outline becomes
            // 1152 pixels. The names cfRatio and dipRatio hold pixel counts for width and height,
            // not ratios.
            double dipRatio = boxHeight * 96 * 12; 

            // Adding 0.5 before the int cast rounds to the nearest pixel for the non-negative
            // sizes an outline gives. Example: a crop box 0.5 ft wide gives 0.5 * 96 * 12 = 576.0,
            // so 576 px; 0.0052 ft gives 5.99, which rounds to 6 instead of truncating to 5.
            refWidth = (int)(cfRatio + 0.5);
            refHeight = (int)(dipRatio + 0.5);

            return RaaSExportError.RAAS_SUCCESS;
        }

        /// <summary>
        /// The internal initialized before export starts. This could only be called by the SPDExporter.exe file.
        /// </summary>
        /// <param name="doc">The document calling this exporter.</param>
        public static void Initialize(Document doc, string appVersion)
        {
            // The appVersion argument is not used. This overload always turns mesh dumping off and
            // clears film sizes recorded for any previous document.
            s_currentDoc = doc;
            s_dumpMesh = false;
            s_viewFilmSize.Clear();
        }

        public static void Initialize(Document doc, bool dumpMeshData)
        {
            s_currentDoc = doc;
            s_dumpMesh = dumpMeshData;
            // When dumping is on, an existing dump file for this document is deleted so the new
            // run does not append to or mix with an old one.
            if (s_dumpMesh)
            {
                string xmlPath = ExporterUtility.GetMeshDumpFilePath(s_currentDoc);
                if (File.Exists(xmlPath))
                {
                    File.Delete(xmlPath);
                }
            }

            // Film sizes are cleared so crop sizes cached for a previously initialized document
            // are not reused.
            s_viewFilmSize.Clear();
        }

        /// <summary>
        /// Initialize the log writer.
        /// </summary>
        public static void InitializeLogWriter()
        {
        }

        /// <summary>
        /// Close the log writer.
        /// </summary>
        public static void CloseLogWriter()
        {
        }

        /// <summary>
        /// Indicator to determine if we need to export the mesh geometry
        /// nodes stored in current view, or just keep this flag off.
        /// </summary>
        internal static bool s_dumpMesh = false; 
    }
}
