/*
 * Data model for views written into the document structure. GeometryNodeInformation holds the
 * fields all views share, View2DInformation and View3DInformation add sheet and camera data, and
 * GeometryNodeMessage records typed, coded messages. Everything is serialized with
 * JavaScriptSerializer. A view is written as an object keyed by its runtime type name and read
 * back through ViewInformationJSONObject, whose two properties carry the same names, so only those
 * two concrete types round-trip. Constructors set defaults through private initialize methods, so
 * objects the serializer builds with the parameterless constructors start from the same state.
 */
using System;
using System.Collections.Generic;

using System.Web.Script.Serialization;
using Autodesk.ExtractorUtility;

namespace ExtractorToolkitInterop
{
    /// <summary>
    /// One message holding a type, an error code and positional string parameters.
    /// </summary>
    public class GeometryNodeMessage
    {
        public GeometryNodeMessageType Type;
        public ErrorCodes Code;
        /// <summary>
        /// Every constructor creates this list, and the one- and two-argument constructors add
        /// their arguments as entries, including null ones.
        /// </summary>
        public List<string> Parameters;

        public static string JSONStringify(GeometryNodeMessage msg)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string jsonString = serializer.Serialize(msg);

            return jsonString;
        }

        /// <summary>
        /// Any deserialization error returns null instead of throwing.
        /// </summary>
        public static GeometryNodeMessage JSONParse(string jsonString)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            GeometryNodeMessage result = null;
            try
            {
                result = serializer.Deserialize<GeometryNodeMessage>(jsonString);
            }
            catch (System.Exception)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Parameters ends up with exactly two entries, param1 then param2.
        /// </summary>
        public GeometryNodeMessage(GeometryNodeMessageType type,
                                   ErrorCodes code,
                                   string param1,
                                   string param2)
        {
            Type = type;
            Code = code;
            Parameters = new List<string>();
            Parameters.Add(param1);
            Parameters.Add(param2);

            GC.KeepAlive(this);
        }

        public GeometryNodeMessage(GeometryNodeMessageType type,
                                   ErrorCodes errorCode,
                                   string arg0)
        {
            Type = type;
            Code = errorCode;
            Parameters = new List<string>();
            Parameters.Add(arg0);

            GC.KeepAlive(this);
        }

        /// <summary>
        /// With no parameters, the list is created empty.
        /// </summary>
        public GeometryNodeMessage(GeometryNodeMessageType type,
                                   ErrorCodes code)
        {
            Type = type;
            Code = code;
            Parameters = new List<string>();
        }

        /// <summary>
        /// Used by JavaScriptSerializer. Type and Code keep their enum default of zero until the
        /// JSON sets them.
        /// </summary>
        public GeometryNodeMessage()
        {
            Parameters = new List<string>();
        }
    }

    /// <summary>
    /// Camera state for one 3D view; View3DInformation keeps a list of these.
    /// </summary>
    public class CameraInformation
    {
        public Float3 CameraTarget;
        public Float3 CameraPosition;
        public Float3 UpDirection;
        public Float3 ForwardDirection;
        public float TargetDistance;
        public float FOV;
        public float AspectRatio;
        public float OrthoHeight;
        public bool IsPerspective;

        /// <summary>
        /// Copies every field onto other, which must not be null. The Float3 fields are structs, so
        /// other gets its own values, and later changes to this camera do not reach it.
        /// </summary>
        public void CopyValuesTo(CameraInformation other)
        {
            other.CameraTarget = this.CameraTarget;
            other.CameraPosition = this.CameraPosition;
            other.UpDirection = this.UpDirection;
            other.ForwardDirection = this.ForwardDirection;
            other.TargetDistance = this.TargetDistance;
            other.FOV = this.FOV;
            other.AspectRatio = this.AspectRatio;
            other.OrthoHeight = this.OrthoHeight;
            other.IsPerspective = this.IsPerspective;
        }
    }

    public abstract class GeometryNodeInformation
    {
        private string m_viewName;
        private string m_filePath;
        private string m_typeName;
        private string m_categoryName;
        /// <summary>
        /// -1 when built through the parameterless constructor.
        /// </summary>
        private long m_id;
        private string m_uniqueId;
        private string m_thumbnailFile;
        private GeometryNodeStatus m_status;
        private ViewType m_viewType;
        private IList<GeometryNodeMessage> m_messages;
        private string m_bubbleNodeId;
        private string m_modelDisplayStyle;
        private string m_viewTitle;
        /// <summary>
        /// -1 until set.
        /// </summary>
        private long m_exposedTime;
        private List<string> m_phaseNames;
        private List<string> m_viewSets;

        private string m_subFolderName;

        /// <summary>
        /// Matches the shape JSONStringify writes. Its property names equal the concrete class
        /// names, so the serializer fills whichever property the JSON key names.
        /// </summary>
        public class ViewInformationJSONObject
        {
            private View2DInformation m_view2d;
            private View3DInformation m_view3d;

            public View2DInformation View2DInformation
            {
                get { return m_view2d; }
                set { m_view2d = value; }
            }
            public View3DInformation View3DInformation
            {
                get { return m_view3d; }
                set { m_view3d = value; }
            }
        }

        /// <summary>
        ///  i don't know why but we need these two constructors both, otherwise numeric property will be zero once deserialize
        /// </summary>
        protected GeometryNodeInformation(string viewName,
                                          string viewTitle,
                                          string displayStyle,
                                          long id,
                                          string uniqueId,
                                          List<string> phaseNames,
                                          List<string> viewSets
                                          )
        {
            initialize(
                viewName,
                viewTitle,
                displayStyle,
                id,
                uniqueId,
                phaseNames,
                viewSets);
        }
        /// <summary>
        /// Parameterless path, taken when the serializer builds a subclass. Id and ExposedTime
        /// start at -1, the strings start empty, and the phase name and view set lists start null.
        /// </summary>
        protected GeometryNodeInformation()
        {
            initialize(
                string.Empty,
                string.Empty,
                string.Empty,
                -1,
                string.Empty,
                null,
                null);
        }
        public string BubbleNodeId
        {
            set { m_bubbleNodeId = value; }
            get { return m_bubbleNodeId; }
        }

        public string ViewName
        {
            set { m_viewName = value; }
            get { return m_viewName; }
        }

        public string FilePath
        {
            set { m_filePath = value; }
            get { return m_filePath; }
        }

        public long Id
        {
            set { m_id = value; }
            get { return m_id; }
        }

        public string UniqueId
        {
            set { m_uniqueId = value; }
            get { return m_uniqueId; }
        }

        public string CategoryName
        {
            set { m_categoryName = value; }
            get { return m_categoryName; }
        }

        public string TypeName
        {
            set { m_typeName = value; }
            get { return m_typeName; }
        }

        public string ThumbnailFile
        {
            set { m_thumbnailFile = value; }
            get { return m_thumbnailFile; }
        }

        public GeometryNodeStatus Status
        {
            set { m_status = value; }
            get { return m_status; }
        }

        public IList<GeometryNodeMessage> Messages
        {
            set { m_messages = value; }
            get { return m_messages; }
        }

        public ViewType ViewType
        {
            set { m_viewType = value; }
            get { return m_viewType; }
        }

        public string ModelDisplayStyle
        {
            set { m_modelDisplayStyle = value; }
            get { return m_modelDisplayStyle; }
        }

        public string ViewTitle
        {
            set { m_viewTitle = value; }
            get { return m_viewTitle; }
        }

        public long ExposedTime
        {
            set { m_exposedTime = value; }
            get { return m_exposedTime; }
        }

        /// <summary>
        /// The enum name in lower case; for example, GeometryNodeStatus.Initial gives "initial".
        /// </summary>
        public static string GetStatusAsString(GeometryNodeStatus value)
        {
            return value.ToString().ToLower();
        }

        /// <summary>
        /// Returns the 2D view if present, otherwise the 3D view; if both keys are present, the 2D
        /// one wins. JSON with neither key throws InvalidOperationException, and serializer errors
        /// propagate to the caller.
        /// </summary>
        public static GeometryNodeInformation JSONParse(string jsonString)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            ViewInformationJSONObject result = null;
            try
            {
                result = serializer.Deserialize<ViewInformationJSONObject>(jsonString);
            }
            catch (System.Exception )
            {
                throw;
            }

            if (result.View2DInformation != null)
                return result.View2DInformation;

            else if (result.View3DInformation != null)
                return result.View3DInformation;

            throw (new System.InvalidOperationException());            
        }

        /// <summary>
        /// Wraps the view in a one-entry dictionary keyed by its runtime class name, which gives
        /// for example {"View3DInformation":{...}}, the shape JSONParse expects. gi must not be
        /// null.
        /// </summary>
        public static string JSONStringify(GeometryNodeInformation gi)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            Dictionary<string, GeometryNodeInformation> kvList = new Dictionary<string, GeometryNodeInformation>();
            kvList.Add(gi.GetType().Name, gi);

            string jsonString = serializer.Serialize(kvList);
            return jsonString;
        }

        public List<string> PhaseNames
        {
            set { m_phaseNames = value; }
            get { return m_phaseNames; }
        }

        public List<string> ViewSets
        {
            set { m_viewSets = value; }
            get { return m_viewSets; }
        }

        public string SubFolderName
        {
            get { return m_subFolderName; }
            set { m_subFolderName = value; }
        }

        /// <summary>
        /// Shared by both constructors. Status starts as Initial and Messages as an empty list.
        /// FilePath, BubbleNodeId, ThumbnailFile and SubFolderName start as empty strings, and
        /// ExposedTime as -1. CategoryName and TypeName are not touched and stay null. phaseNames
        /// and viewSets are stored by reference, so the caller's lists are shared with this object.
        /// </summary>
        private void initialize(
            string viewName,
            string viewTitle,
            string displayStyle,
            long id,
            string uniqueId,
            List<string> phaseNames,
            List<string> viewSets)
        {
            m_viewName = viewName;
            m_filePath = string.Empty;
            m_id = id;
            m_uniqueId = uniqueId;
            m_thumbnailFile = "";
            m_messages = new List<GeometryNodeMessage>();
            m_status = GeometryNodeStatus.Initial;
            m_bubbleNodeId = string.Empty;
            m_viewTitle = viewTitle;
            m_modelDisplayStyle = displayStyle;
            m_exposedTime = -1;
            m_phaseNames = phaseNames;
            m_viewSets = viewSets;

            m_subFolderName = string.Empty;
        }
    }

    /// <summary>
    /// Sheet or plan view data. Its defaults describe a landscape view with no placement, level,
    /// bounding box or unit.
    /// </summary>
    public class View2DInformation : GeometryNodeInformation
    {
        private bool m_isLandscape;
        private double[] m_placement;  // placement in 3d
        private string m_levelName;   // name of level
        private int m_levelNumber;    // numerical value of level for ordering
        private double[] m_bbox;      // 6-vector {xmin, ymin, zmin, xmax, ymax, zmax}
        private string m_unit;      // "m" for meters, "f" for feet-inches

        /// <summary>
        /// A separate private method from the base initialize, so both run: the base one inside the
        /// base constructor, then this one.
        /// </summary>
        private void initialize()
        {
            m_isLandscape = true;
            m_placement = null;
            m_levelName = null;
            m_levelNumber = 0;
            m_bbox = null;
            m_unit = null;
        }

        public View2DInformation(string viewName,
                                 string viewTitle,
                                 string displayStyle,
                                 long id,
                                 string uniqueId,
                                 List<string> phaseNames,
                                 List<string> viewSets)
             : base(viewName, viewTitle, displayStyle, id, uniqueId, phaseNames, viewSets)
        {
            initialize();
        }

        /// <summary>
        /// The base parameterless constructor runs implicitly before this body calls initialize.
        /// </summary>
        public View2DInformation()
        {
            initialize();
        }

        public bool IsLandscape
        {
            set { m_isLandscape = value; }
            get { return m_isLandscape; }
        }
        public double[] Placement
        {
            set { m_placement = value; }
            get { return m_placement; }
        }

        public string LevelName
        {
            set { m_levelName = value; }
            get { return m_levelName; }
        }

        public int LevelNumber
        {
            set { m_levelNumber = value; }
            get { return m_levelNumber; }
        }

        public double[] BBox
        {
            set { m_bbox = value; }
            get { return m_bbox; }
        }

        public string Unit
        {
            set { m_unit = value; }
            get { return m_unit; }
        }
    }

    /// <summary>
    /// 3D view data: cameras, section box values and two flags.
    /// </summary>
    public class View3DInformation : GeometryNodeInformation
    {
        private IList<CameraInformation> m_cameras;
        private IList<double> m_sectionBox;
        private IList<double> m_sectionBoxTransform;
        private bool m_isMasterView;
        private bool m_isSimplified;

        /// <summary>
        /// Lists start empty rather than null, so callers can add cameras or box values without a
        /// null check. Both flags start false.
        /// </summary>
        private void initialize()
        {
            m_cameras = new List<CameraInformation>();
            m_sectionBox = new List<double>();
            m_sectionBoxTransform = new List<double>();
            m_isMasterView = false;
            m_isSimplified = false;
        }

        public View3DInformation(string viewName,
                                 string viewTitle,
                                 string displayStyle,
                                 long id,
                                 string uniqueId,
                                 List<string> phaseNames,
                                 List<string> viewSets)
            : base(viewName, viewTitle, displayStyle, id, uniqueId, phaseNames, viewSets)
        {
            initialize();
        }

        /// <summary>
        /// As in View2DInformation, the base parameterless constructor runs first, then this
        /// class's initialize.
        /// </summary>
        public View3DInformation()
        {
            initialize();
        }

        public IList<CameraInformation> Cameras
        {
            set { m_cameras = value; }
            get { return m_cameras; }
        }

        public IList<double> SectionBox
        {
            set { m_sectionBox = value; }
            get { return m_sectionBox; }
        }

        public IList<double> SectionBoxTransform
        {
            set { m_sectionBoxTransform = value; }
            get { return m_sectionBoxTransform; }
        }

        public bool IsMasterView
        {
            set { m_isMasterView = value; }
            get { return m_isMasterView; }
        }

        public bool IsSimplified
        {
            set { m_isSimplified = value; }
            get { return m_isSimplified; }
        }

    }
}
