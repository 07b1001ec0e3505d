/*
 * Holds the data an SPD export builds up, and resolves texture file paths for it. SPDGeometryNode
 * collects materials, RPC files, linked sub-nodes, a mesh transform and a dictionary of meshes
 * keyed by mesh ID, creating each collection on first access. SPDView gives each camera its own
 * set of named elements, LinkedElement and SPDDecalElement are plain records, and
 * TranslatorProfiler times four phases and reports them to the journal. SystemTextureManager keeps
 * its paths in static fields that only getSystemTexturePath fills, so it must run before
 * isSystemTextureFile or fileExistsAtAddtionalPath can find anything.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.Diagnostics;
using System.IO;
using System;

using Microsoft.Win32;

namespace Autodesk.Revit.DB.SPD
{
    /// <summary>
    /// Geometry for one node. Each collection is null until its getter or getSPDMesh first creates
    /// it, which lets the Has* checks tell "never used" apart from "used" without allocating
    /// anything.
    /// </summary>
    public class SPDGeometryNode
    {
        private IList<string> m_materials;
        private IList<string> m_rpcs;
        private IList<LinkedElement> m_subNodeLinkElements;
        private Transform m_transform;
        private IDictionary<string, SPDTriangleMesh> m_meshManager;
        private string m_nodeID;

        /// <summary>
        /// Creates the list on first read. Callers add materials to the returned list, and HasMesh
        /// reads that same list.
        /// </summary>
        public IList<string> Materials
        {
            get
            {
                if (m_materials == null)
                {
                    m_materials = new List<string>();
                }

                return m_materials;
            }
        }

        /// <summary>
        /// The node has mesh or not.
        /// </summary>
        public bool HasMesh
        {
            get
            {
                // Reads the field rather than the property, so nothing is allocated. The result is
                // true only when at least one material was added. Entries in MeshManager do not
                // affect it.
                return m_materials == null ? false : m_materials.Count != 0 ? true : false;
            }
        }

        /// <summary>
        /// The rpc file list which will be referenced by this node.
        /// </summary>
        public IList<string> Rpcs
        {
            get
            {
                if (m_rpcs == null)
                {
                    m_rpcs = new List<string>();
                }

                return m_rpcs;
            }
        }

        /// <summary>
        /// The node has RPC or not.
        /// </summary>
        public bool HasRPC
        {
            get
            {
                // Like HasMesh, this is true only after something was added through Rpcs, and
                // false if Rpcs was never read.
                return m_rpcs == null ? false : m_rpcs.Count != 0 ? true : false;
            }
        }

        /// <summary>
        /// The node links elements.
        /// </summary>
        public IList<LinkedElement> SubNodeLinkElements
        {
            get
            {
                if (m_subNodeLinkElements == null)
                {
                    m_subNodeLinkElements = new List<LinkedElement>();
                }

                return m_subNodeLinkElements;
            }
        }

        /// <summary>
        /// This node has sub nodes or not
        /// </summary>
        public bool HasSubNodes
        {
            get
            {
                // This is true only once SubNodeLinkElements holds at least one LinkedElement.
                return m_subNodeLinkElements == null ? false : m_subNodeLinkElements.Count != 0 ? true : false;
            }
        }

        /// <summary>
        /// The mesh transform. When we collapse the transform, this 
        /// transform is only for mesh which don't contain transform within.
        /// The mesh transform includes instance mesh transform and RPC transform.
        /// </summary>
        public Transform MeshTransform
        {
            // There is no default, so this is null until a caller assigns it.
            get
            {
                return m_transform;
            }
            set
            {
                m_transform = value;
            }
        }

        /// <summary>
        /// The node mesh data. It stored a SPD mesh dictionary for the node.
        /// The key is the mesh ID.
        /// </summary>
        public IDictionary<string, SPDTriangleMesh> MeshManager
        {
            get
            {
                if (m_meshManager == null)
                {
                    m_meshManager = new Dictionary<string, SPDTriangleMesh>();
                }

                return m_meshManager;
            }
        }

        /// <summary>
        /// The node ID of current Geometry node.
        /// Used to check if we need to update mesh data if it
        /// has been translated for other instance.
        /// </summary>
        public string NodeID
        {
            get
            {
                return m_nodeID;
            }
            set
            {
                m_nodeID = value;
            }
        }

        public SPDGeometryNode()
        {
        }

        /// <summary>
        /// Gets or creates the mesh for an ID. The first call with "m1" stores a new empty
        /// SPDTriangleMesh, and later calls with "m1" return that same instance, so callers fill it
        /// in place. A null ID throws from the dictionary.
        /// </summary>
        public SPDTriangleMesh getSPDMesh(string sMeshID)
        {
            if (m_meshManager == null)
            {
                m_meshManager = new Dictionary<string, SPDTriangleMesh>();
            }

            if (!m_meshManager.ContainsKey(sMeshID))
            {
                m_meshManager.Add(sMeshID, new SPDTriangleMesh());
            }

            return m_meshManager[sMeshID];
        }

        /// <summary>
        /// Calls Clear on every mesh before emptying the dictionary, so a mesh a caller still holds
        /// from getSPDMesh has had that Clear applied as well. The dictionary object itself is
        /// kept, so MeshManager stays non-null.
        /// </summary>
        public void clearMesh()
        {
            if (m_meshManager != null)
            {
                foreach (var item in m_meshManager.Values)
                {
                    item.Clear();
                }

                m_meshManager.Clear();
            }
        }
    }

    /// <summary>
    /// A link from a node to another geometry. All three values start as empty strings, never null,
    /// and the transform is held as text rather than as a Transform object.
    /// </summary>
    public class LinkedElement
    {
        private string m_geometryName = string.Empty;
        private string m_linkageName = string.Empty;
        private string m_transform = string.Empty;


        public string GeometryName
        {
            get { return m_geometryName; }
            set { m_geometryName = value; }
        }
        public string LinkageName
        {
            get { return m_linkageName; }
            set { m_linkageName = value; }
        }
        public string Transform
        {
            get { return m_transform; }
            set { m_transform = value; }
        }
    }

    public class SPDDecalElement
    {
        /// <summary>
        /// Starts as an empty list, but the setter accepts any list, including null.
        /// </summary>
        private IList<string> m_decals = new List<string>();

        private string m_material;
        private string m_name;
        
        public IList<string> Decals
        {
            get 
            { 
                return m_decals; 
            }
            set
            {
                m_decals = value;
            }
        }

        public string Material
        {
            get
            {
                return m_material;
            }
            set
            {
                m_material = value;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
    }

    /// <summary>
    /// The per-view export elements. ViewName can only be set through the constructor.
    /// </summary>
    public class SPDView
    {
        private IList<LinkedElement> m_linkedElements;
        private string m_viewName;

        private SPDElement m_camera;
        private SPDElement m_environment;
        private SPDElement m_tonemap;
        private SPDElement m_background;

        public IList<LinkedElement> LinkedElements
        {
            get
            {
                // Set to an empty list by the constructor, but the setter can replace it with
                // null.
                return m_linkedElements;
            }
            set
            {
                m_linkedElements = value;
            }
        }

        public string ViewName
        {
            get
            {
                return m_viewName;
            }
        }

        public SPDElement Camera
        {
            get { return m_camera; }
            set { m_camera = value; }
        }

        public SPDElement Environment
        {
            get { return m_environment; }
            set { m_environment = value; }
        }

        public SPDElement Tonemap
        {
            get { return m_tonemap; }
            set { m_tonemap = value; }
        }

        public SPDElement Background
        {
            get { return m_background; }
            set { m_background = value; }
        }

        /// <summary>
        /// Derives element names from the camera name. For "View1" these are "View1_camera",
        /// "View1_tonemap" and "View1_background". The environment element gets an empty name and
        /// is the only element not tied to the view.
        /// </summary>
        public SPDView(string cameraName)
        {
            m_camera = new SPDElement(cameraName + "_camera");
            m_environment = new SPDElement(string.Empty);
            m_viewName = cameraName;
            m_tonemap = new SPDElement(cameraName+"_tonemap");
            m_background = new SPDElement(cameraName + "_background");
            m_linkedElements = new List<LinkedElement>();

            m_camera.Type = "Camera";
            m_environment.Type = "SunAndSky";
            m_tonemap.Type = "Tonemap";
            m_background.Type = "BackgroundImage";
        }
    }

    /// <summary>
    /// Finds texture files on disk using paths read from the registry and from the app
    /// configuration. All its state is static, so it is shared by every caller in the process.
    /// </summary>
    public static class SystemTextureManager
    {
        #region Public method

        /// <summary>
        /// Needs getSystemTexturePath to have run. It returns true with the first file that exists,
        /// or false and leaves textureFile unchanged.
        /// </summary>
        public static bool isSystemTextureFile(string strValue, ref string textureFile)
        {
            if (string.IsNullOrEmpty(s_systemTexturePath))
            {
                Trace.WriteLine("We need to install protein library to render scene via SPDExporter.");
                return false;
            }

            IList<string> list = new List<string>(strValue.Split('|'));

            if (list.Count == 0)
            {
                return false;
            }

            // Only the first '|' segment is used for the numbered folders. Slashes are normalised
            // so the last backslash marks the file name. For "a/b/c.png", pos points at the last
            // separator and pngname is "c.png". With no separator, pos is -1 and the whole segment
            // is used.
            list[0] = list[0].Replace('/', '\\');

            int pos = list[0].LastIndexOf('\\');
            string pngname = list[0].Substring(pos + 1);

            // Candidate folders are tried in the order 3, 2, 1, and after them the 2023 base
            // location.
            string texturefile3 = s_systemTexturePath + @"3\Mats\" + pngname ;
            string texturefile2 = s_systemTexturePath + @"2\Mats\" + pngname ;
            string texturefile1 = s_systemTexturePath + @"1\Mats\" + pngname;

            // Strips the last two path segments from the system path, so "X\Y\Z" becomes "X\Y" and
            // then "X". The 2023 candidate appends the whole strValue rather than pngname.
            string s_materialFbmPath = s_systemTexturePath.Substring(0, s_systemTexturePath.LastIndexOf('\\'));
            s_materialFbmPath = s_materialFbmPath.Substring(0, s_materialFbmPath.LastIndexOf('\\'));
            string texturefileFrom2023Base = s_materialFbmPath + @"\2023\assetlibrary_base.fbm\" + strValue;
            if (File.Exists(texturefile3))
            {
                textureFile = texturefile3;
                return true;
            }

            if (File.Exists(texturefile2))
            {
                textureFile = texturefile2;
                return true;
            }

            if (File.Exists(texturefile1))
            {
                textureFile = texturefile1;
                return true;
            }

            if (File.Exists(texturefileFrom2023Base))
            {
                textureFile = texturefileFrom2023Base;
                return true;
            }

            Trace.WriteLine(string.Format("Failed to access the texture file named: {0}--->{1}", strValue, pngname));

            return false;
        }

        /// <summary>
        /// The app could custom rendering appearance library, which might not from MaterialDef, or Content file under assets.
        /// RAD need resolve it from the custom textration dir by self.
        /// </summary>
        public static bool fileExistsAtAddtionalPath(string origFileName, ref string retFileName)
        {
            // Values holding several '|'-separated files are rejected, because only a single file
            // name can be matched.
            if (origFileName.Contains("|"))  // Only parse single texture file. 
            {
                return false;
            }

            // Only the file name is kept. A directory in the original value is ignored, and the
            // name is looked up in each custom folder in turn.
            string logicalFileName = Path.GetFileName(origFileName);

            for (int i = 0; i < s_customTexturePaths.Count; i++) 
            {
                // Plain concatenation works because getSystemTexturePath ends every custom path
                // with a separator. If that method has not run, the list is empty and the result
                // is false.
                string customTexFile = s_customTexturePaths[i] + logicalFileName;
                if ( File.Exists( customTexFile ) )
                {
                    retFileName = "file://" + customTexFile;
                    return true;
                }
            }
            return false;
        }
        #endregion // Public methods

        #region Private methods
        
        /// <summary>
        /// The {0} in appendPath is filled with 1, 2 and then 3. For the new root this tries
        /// "...\1\2023", then "\2\2023", then "\3\2023", reading the "LibraryPaths" value from
        /// HKLM. The first non-empty value is returned.
        /// </summary>
        private static string getTextureLibraryPathByRegistry(string registryPath, string appendPath)
        {
            string regkey = registryPath + appendPath;

            string textureLibPath = string.Empty;
            // Try to find the path at HKLM.
            for (int i = 1; i <= 3; i++)   
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(string.Format(regkey, i.ToString()));

                if (key != null)
                {
                    textureLibPath = key.GetValue(getMaterialLibraryRegistryKey()) as string;

                    if (!string.IsNullOrEmpty(textureLibPath))
                    {
                        return textureLibPath;
                    }
                }
            }

            // Logs the unformatted key, which still contains {0}. The return value may be empty or
            // null, and the caller checks it with IsNullOrEmpty.
            Trace.WriteLine(string.Format("Failed to open registry with: {0}", regkey));

            return textureLibPath;
        }

        /// <summary>
        /// Must run before either lookup method. It tries the new registry location first and falls
        /// back to the legacy one, whose key has no year segment.
        /// </summary>
        public static void getSystemTexturePath()
        {
            // Try fetch texture path from HKLM, that newest texture path.
            string regkey = getNewTextureLibraryRegistryPath();
            s_systemTexturePath = getTextureLibraryPathByRegistry(regkey, @"\{0}\2023");
            if (string.IsNullOrEmpty(s_systemTexturePath))
            {
                // Then try legacy texture path from HKLM, that 2014-2016's texture path.
                regkey = getLegacyTextureLibraryRegistryPath();
                s_systemTexturePath = getTextureLibraryPathByRegistry(regkey, @"\{0}");
            }


            // The configured value is a '|'-separated list. If it is empty, the custom path list
            // keeps whatever it held before.
            string appendPaths = getAdditionalRenderAppPaths();
            if (!string.IsNullOrEmpty(appendPaths))
            {
                s_customTexturePaths = new List<string>(appendPaths.Split('|'));
                for (int i = 0; i < s_customTexturePaths.Count; i++) 
                {
                    // Relative entries are resolved against the running executable's folder.
                    // Path.Combine returns an entry unchanged when it is already rooted.
                    s_customTexturePaths[i] = System.IO.Path.Combine(RevitDirectory , s_customTexturePaths[i] );

                    //Add the back-slash if the path is ends without it.
                    if (s_customTexturePaths[i].LastIndexOf('\\') != (s_customTexturePaths[i].Length - 1) && s_customTexturePaths[i].LastIndexOf('/') != (s_customTexturePaths[i].Length - 1))
                        s_customTexturePaths[i] += @"\";

                    Trace.WriteLine("customTexturePaths: " + s_customTexturePaths[i]);
                }
             }
        }

        private static string getLegacyTextureLibraryRegistryPath()
        {
            return getDefaultOrWow6432RegistryRootPath() + @"\Autodesk\JALRANIXTextureLibrary";
        }

        private static string getNewTextureLibraryRegistryPath() 
        {
            return getDefaultOrWow6432RegistryRootPath() + @"\Autodesk\JALRANIXTextureLibraryNew";    
        }

        private static string getDefaultOrWow6432RegistryRootPath()
        {
            // A pointer size of 4 bytes means a 32-bit process, which reads the plain Software
            // root.
            if ( IntPtr.Size == 4 ) 
            {
                return "Software";
            }
            return "Software\\Wow6432Node"; // if running as x64 process -> ProteinLibrary was installed under Wow6432Node
        }

        #endregion // Private methods

        #region PublicData

        public static string getMaterialLibraryRegistryKey()
        {
            return MaterialLibraryRegistryKey;
        }

        /// <summary>
        /// Delegates to RevitConfigReader. getSystemTexturePath splits the result on '|'.
        /// </summary>
        public static string getAdditionalRenderAppPaths()
        {
            return RevitConfigReader.GetAdditionalRenderAppPaths();
        }


        #endregion //PublicData

        #region PrivateData
        private const string MaterialLibraryRegistryKey = "LibraryPaths";
        /// <summary>
        /// Stays null until getSystemTexturePath assigns it. isSystemTextureFile treats null and
        /// empty alike and returns false.
        /// </summary>
        private static string s_systemTexturePath;
        private static IList<string> s_customTexturePaths = new List<string>(); //Support for App add-in .
        /// <summary>
        /// Computed once, when the type is first used, from the current process's main module.
        /// </summary>
        private static string RevitDirectory = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
        #endregion //PrivateData
    }

    /// <summary>
    /// Accumulates time for four translation phases. Callers start and stop each stopwatch through
    /// its property, so time from repeated phases adds up until Reset.
    /// </summary>
    public class TranslatorProfiler
    {
        private readonly Stopwatch m_meshRetrievingTimer;
        private readonly Stopwatch m_transformCollapseTimer;
        private readonly Stopwatch m_assetTranslationTimer;
        private readonly Stopwatch m_nodePreprocessTimer;

        public Stopwatch MeshRetrievingTimer
        {
            get
            {
                return m_meshRetrievingTimer;
            }
        }

        public Stopwatch TransformCollapseTimer
        {
            get
            {
                return m_transformCollapseTimer;
            }
        }

        public Stopwatch AssetTranslationTimer
        {
            get
            {
                return m_assetTranslationTimer;
            }
        }

        public Stopwatch NodePreprocessTimer
        {
            get
            {
                return m_nodePreprocessTimer;
            }
        }

        public TranslatorProfiler()
        {
            m_meshRetrievingTimer = new Stopwatch();
            m_transformCollapseTimer = new Stopwatch();
            m_assetTranslationTimer = new Stopwatch();
            m_nodePreprocessTimer = new Stopwatch();
        }

        public void Reset()
        {
            m_meshRetrievingTimer.Reset();
            m_transformCollapseTimer.Reset();
            m_assetTranslationTimer.Reset();
            m_nodePreprocessTimer.Reset();
        }

        /// <summary>
        /// Reports each phase in seconds to six decimal places, plus their sum. The format order
        /// differs from the field order, so the arguments are matched by index. It needs
        /// SPDExporter.s_currentDoc to be set, since the text goes to that document's application
        /// journal.
        /// </summary>
        public void Print()
        {
            double MeshDataRetrievingTime = m_meshRetrievingTimer.Elapsed.TotalSeconds;
            double TransformCollapseTime = m_transformCollapseTimer.Elapsed.TotalSeconds;
            double AssetTranslationTime = m_assetTranslationTimer.Elapsed.TotalSeconds;
            double NodePreprocessTime = m_nodePreprocessTimer.Elapsed.TotalSeconds;

            double totalCost = AssetTranslationTime + NodePreprocessTime + TransformCollapseTime + MeshDataRetrievingTime;

            string output_str = string.Format("Mesh data retrieving time: {0:f6}s\r\n" +
            "            Asset translation time: {1:f6}s\r\n" +
            "            Node preprocess time: {2:f6}s\r\n" +
            "            Transform collapse time: {3:f6}s\r\n" +
            "            RAAS_SPD_TRANSLATOR_COST: {4:f6}s", MeshDataRetrievingTime, AssetTranslationTime, NodePreprocessTime, TransformCollapseTime, totalCost);

            SPDExporter.s_currentDoc.Application.WriteJournalComment(output_str, false);
        }
    }

    /// <summary>
    /// Export result codes. RAAS_SUCCESS is 0 and each later member counts up by one, so
    /// RAAS_CANCLED is 5.
    /// </summary>
    public enum RaaSExportError
    {
        RAAS_SUCCESS = 0x00,
        RAAS_INVALID_DOC,
        RAAS_INVALID_VIEW,
        RAAS_TRAVERSAL_FAILURE,
        RAAS_SERIALIZATION_FAILURE,
        RAAS_CANCLED,
    }

    /// <summary>
    /// Kinds of node met during export: an element, an instance, a linked model or an RPC.
    /// </summary>
    public enum NodeType
    {
        Element,
        Instance,
        LinkedModel,
        RPC
    }
}
