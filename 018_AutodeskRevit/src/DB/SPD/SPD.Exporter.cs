using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Visual;
using Autodesk.Revit.DB.SPD;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;


namespace Autodesk.Revit.DB.SPD
{
    /// <summary>
    /// This api is used for checking whether the light group assigned by Revit
    /// conflicts with the light group of rendering engine.
    /// </summary>
    public class LightGroupManagerStatus
    {
        /// <summary>
        /// The hash code of which document contains the view.
        /// </summary>
        public int DocumentHashCode { get; private set; }

        /// <summary>
        /// A dictionary which indicates whether the light group assigned by Revit conflicts 
        /// with that used by rendering system.
        /// Key is the light ElementId, value is whether conflict.
        /// </summary>
        public Dictionary<ElementId, bool> UsableForView { get; private set; }

        public LightGroupManagerStatus(Document doc)
        {
            // The document is identified only by its hash code; no reference to it is kept.
            DocumentHashCode = doc.GetHashCode();
            UsableForView = new Dictionary<ElementId, bool>(); 
        }
    }
}

namespace Autodesk.Revit.DB.SPD
{
    /// <summary>
    /// The IExportContext that exports the missed geometry data.
    /// </summary>
    public class ExportMissedContext : IExportContext
    {
        #region Instance Attributes

        /// <summary>
        /// this is used to accelerate the searching data and to indicate 
        /// which geometry needed to be exported.
        /// </summary>
        private Dictionary<ElementId, Dictionary<ElementId, Dictionary<string, MissedInstanceData>>> m_searchIndex;

        private SPDScene m_scene;

        /// <summary>
        /// the writer.
        /// </summary>
        private SPDFile m_spdWriter;

        private ElementId m_viewId = ElementId.InvalidElementId;
        private ElementId m_elemId = ElementId.InvalidElementId;
        private ElementId m_instId = ElementId.InvalidElementId;


        /// <summary>
        /// Current material index
        /// </summary>
        private string m_currentMaterialIndex = string.Empty;

        private Stack<string> m_prefix4LinkedModel;
        private Stack<SPDGeometryNode> m_nodesCache;

        public ExportMissedContext(List<MissedInstanceData> missedDataList, SPDScene scene, SPDFile spdWriter)
        {
            m_searchIndex = new Dictionary<ElementId, Dictionary<ElementId, Dictionary<string, MissedInstanceData>>>();
            m_scene = scene;
            m_spdWriter = spdWriter;
            m_prefix4LinkedModel = new Stack<string>();
            m_nodesCache = new Stack<SPDGeometryNode>();

            foreach (MissedInstanceData data in missedDataList)
            {
                ElementId viewElemId = data.ViewId;
                ElementId elemId = data.ElemId;
                if (!m_searchIndex.ContainsKey(viewElemId))
                {
                    m_searchIndex.Add(viewElemId, new Dictionary<ElementId, Dictionary<string, MissedInstanceData>>());
                }
                if(!m_searchIndex[viewElemId].ContainsKey(elemId))
                {
                    m_searchIndex[viewElemId].Add(elemId, new Dictionary<string, MissedInstanceData>());
                }
                // A second entry with the same view, element and geometry id makes Add throw
                // ArgumentException.
                m_searchIndex[viewElemId][elemId].Add(data.InstanceGeometryId, data);
            }

        }

        private void collapseTransformStack()
        {
            if (m_nodesCache.Count == 0)
            {
                return;
            }

            SPDGeometryNode currentNode = m_nodesCache.Peek();
            if (!currentNode.HasMesh)
            {
                return;
            }

            m_scene.addGeometry(currentNode, m_spdWriter);

        }
        #endregion

        #region IExportContext memember
        
        public bool Start() { return true; }

        public void Finish() { }

        public bool IsCanceled() { return false; }

        public RenderNodeAction OnViewBegin(ViewNode node)
        {
            m_viewId = node.ViewId;
            if (!m_searchIndex.ContainsKey(m_viewId))
            {
                return RenderNodeAction.Skip;
            }

            return RenderNodeAction.Proceed; 
        }

        public void OnViewEnd(ElementId elementId) 
        {
            ElementId viewId = elementId;
            if(!m_searchIndex.ContainsKey(viewId))
            {
                return;
            }

            foreach (Dictionary<string, MissedInstanceData> instanceData in m_searchIndex[viewId].Values)
            {
                // Each element that still has unexported instances produces one trace line.
                if (instanceData.Count != 0)
                {
                    Trace.WriteLine("Some missed geometry are not exported successfully.");
                }
            }
        }

        public RenderNodeAction OnElementBegin(ElementId elementId) 
        {
            m_elemId = elementId;
            // The view key is present here because OnViewBegin skips any view not in the index, so
            // elements of such views are never reached.
            if (!m_searchIndex[m_viewId].ContainsKey(m_elemId))
            {
                return RenderNodeAction.Skip;
            }

            return RenderNodeAction.Proceed; 
        }

        public void OnElementEnd(ElementId elementId) { }

        public RenderNodeAction OnLinkBegin(LinkNode node)
        {
            ElementId symbolId = node.SymbolId;
            // Prefixes accumulate through nested links, so symbol 12 inside link symbol 5 gives
            // "L5_L12_". OnLinkEnd pops one level per link, keeping the stack in step with
            // nesting.
            string prefix = "L" + symbolId.ToString() + "_";
            if(m_prefix4LinkedModel.Count == 0)
            {
                m_prefix4LinkedModel.Push(prefix);
            }
            else
            {
                m_prefix4LinkedModel.Push(m_prefix4LinkedModel.Peek() + prefix);
            }
            return RenderNodeAction.Proceed;
        }

        public void OnLinkEnd(LinkNode node)
        {
            m_prefix4LinkedModel.Pop();
        }

        public RenderNodeAction OnFaceBegin(FaceNode node) { return RenderNodeAction.Proceed; }

        public void OnFaceEnd(FaceNode node) { }

        public RenderNodeAction OnInstanceBegin(InstanceNode node)
        {
            string geomId = node.GetSymbolGeometryId().AsIdentifier();
            // A count of zero means every missed instance of this element has been exported and
            // removed, so nothing more under it is visited. OnInstanceEnd tests the same count
            // before it pops.
            if (m_searchIndex[m_viewId][m_elemId].Count == 0)
            {
                return RenderNodeAction.Skip;
            }

            // The node is pushed even when this geometry id is not among the missed instances. Its
            // empty NodeID makes OnMaterial and OnPolymesh ignore its geometry, while nested
            // instances still push and pop against a non-empty stack.
            SPDGeometryNode newNode = new SPDGeometryNode();
            newNode.NodeID = string.Empty;
            m_nodesCache.Push(newNode);

            if(!m_searchIndex[m_viewId][m_elemId].ContainsKey(geomId))
            {
                return RenderNodeAction.Proceed;
            }
            MissedInstanceData data = m_searchIndex[m_viewId][m_elemId][geomId];
            newNode.NodeID = data.SPDNodeName;

            // handle the visibility parameters
            if (data.SubNodes.Count > 0)
            {
                List<LinkedElement> subNodes = newNode.SubNodeLinkElements as List<LinkedElement>;
                subNodes.AddRange(data.SubNodes);
            }
            newNode.MeshTransform = node.GetTransform();

            return RenderNodeAction.Proceed;
        }

        public void OnInstanceEnd(InstanceNode node)
        {
            if (m_searchIndex[m_viewId][m_elemId].Count == 0)
            {
                return;
            }

            // This must run before Pop because collapseTransformStack peeks the top node. That
            // node is written only if it received a mesh.
            collapseTransformStack();

            m_nodesCache.Pop();

            string geomId = node.GetSymbolGeometryId().AsIdentifier();
            // Removing the id marks that instance as exported; OnViewEnd traces any ids still
            // left. Removing an id that was never indexed leaves the dictionary unchanged.
            m_searchIndex[m_viewId][m_elemId].Remove(geomId);
        }

        public void OnLight(LightNode node) { }

        private void exportMaterial(ElementId materialId, Asset theAsset, bool hasOverridden)
        {
            bool isDecalMaterial = hasOverridden && ExporterUtility.GetAssetCategory(theAsset) == "DecalAppearance";
            if (isDecalMaterial)
            {
                AssetProperty property = ExporterUtility.FindAssetByName(theAsset, "decalelementId");
                int decalelementId = (property as AssetPropertyInteger).Value;
                // For example, a decal element id of 42 gives "42_DecalApp", or "L5_42_DecalApp"
                // inside a link whose prefix is "L5_". The decal branch returns before any block
                // is written.
                string decalMaterialIndex = decalelementId.ToString() + "_DecalApp";

                // need to handle the material in the linked model
                if(m_prefix4LinkedModel.Count > 0)
                {
                    decalMaterialIndex = m_prefix4LinkedModel.Peek() + decalMaterialIndex;
                }

                m_currentMaterialIndex = decalMaterialIndex;

                return;
            }

            string materialIndex = materialId.ToString();
            string libName = theAsset.Name;
            if (!m_spdWriter.BlockExists(materialIndex))
            {

                // add material to the scene
                SPDElement spdMaterial = new SPDElement(materialIndex);
                ExporterUtility.translateAsset(theAsset, spdMaterial, m_scene);

                // A non-preset material is expected to have been written as a block already. Here
                // only preset materials are resolved, and they are referenced through their
                // library name rather than written.
                if (spdMaterial.Type != "Preset")
                {
                    throw new InvalidOperationException("the non-preset material should be exported already.");
                }

                // if it is preset material, we do not need to export it.
                if (spdMaterial.Type == "Preset")
                {
                    m_currentMaterialIndex = "ProteinLibrary://" + libName;
                }
                else
                {
                    m_currentMaterialIndex = materialIndex;
                }
            }
            else
            {
                // Once the block exists, meshes refer to the material by its ElementId text.
                m_currentMaterialIndex = materialIndex; // just write ElementId of matererial into spd file.
            }
        }

        public void OnMaterial(MaterialNode node)
        {
            if (m_nodesCache.Count == 0)
            {
                return;
            }

            SPDGeometryNode currentNode = m_nodesCache.Peek();
            if (string.IsNullOrEmpty(currentNode.NodeID))
            {
                return;
            }

            ElementId materialId = node.MaterialId;
            Asset theAsset = null;
            // An appearance override takes precedence over the material's own appearance, and it
            // is the only case that can be treated as a decal.
            if (node.HasOverriddenAppearance)
            {
                theAsset = node.GetAppearanceOverride();
            }
            else
            {
                theAsset = node.GetAppearance();
            }

            // This sets m_currentMaterialIndex, which every following OnPolymesh call uses until
            // the next material arrives.
            exportMaterial(materialId, theAsset, node.HasOverriddenAppearance);
        }

        public void OnPolymesh(PolymeshTopology node)
        {
            if (m_nodesCache.Count == 0)
            {
                return;
            }
            SPDGeometryNode currentNode = m_nodesCache.Peek();
            if (string.IsNullOrEmpty(currentNode.NodeID))
            {
                return;
            }

            // Meshes are grouped per node and material, e.g. NodeID "N3" with material "17" gives
            // the sub-node "N3_17".
            string subNodeName = currentNode.NodeID + "_" + m_currentMaterialIndex;
            SPDTriangleMesh currentMesh = currentNode.getSPDMesh(subNodeName);
            currentMesh.MaterialName = m_currentMaterialIndex;
            currentNode.Materials.Add(m_currentMaterialIndex);
            currentMesh.Add(node);
        }

        public void OnRPC(RPCNode node) { }

        #endregion
    }
}

namespace Autodesk.Revit.DB.SPD
{
    public static class IESExtractor
    {
        private static string s_IesLibraryPath = String.Empty;
        private static bool s_initialized = false;

        public static string extractSysIesFile(Asset lightAsset)
        {
            AssetPropertyString assetIesFile = ExporterUtility.FindAssetByName(lightAsset, "lightProfileFileName") as AssetPropertyString;
            if (assetIesFile == null)
            {
                return String.Empty;
            }

            if (string.IsNullOrEmpty(assetIesFile.Value))
            {
                return String.Empty;
            }
            var iesFileName = assetIesFile.Value;
            // A value that names an existing file, absolute or relative to the current directory,
            // is returned unchanged.
            if (File.Exists(iesFileName))
            {
                return iesFileName;
            }

            // The library folder is looked up once per process. s_initialized is set even when no
            // folder is found.
            if (!s_initialized)
            {
                GetIesLibraryPath();
            }

            // The suffix test ignores case, so "Spot" becomes "Spot.ies" while "Spot.IES" is kept
            // as is.
            if (!iesFileName.EndsWith(".ies", true, null))
            {
                iesFileName += ".ies";
            }

            var fullIesFileName = s_IesLibraryPath + Path.DirectorySeparatorChar + iesFileName;
            return fullIesFileName;
        }

        public static string extractCachedIesFile(Asset lightAsset)
        {
            var iesTempFile = Path.GetTempPath() + "RevitIES.ies";
            // The name is chosen, and the temp folder scanned, before the cached data is known to
            // exist.
            iesTempFile = UniqueFileStringByVersionNumber(iesTempFile);
            AssetPropertyString assetIesFileData = ExporterUtility.FindAssetByName(
                lightAsset, "lightProfileCacheData") as AssetPropertyString;
            if (assetIesFileData == null)
            {
                return String.Empty;
            }
            if (string.IsNullOrEmpty(assetIesFileData.Value))
            {
                return String.Empty;
            }

            FileStream file = new FileStream(iesTempFile, FileMode.Create);
            // Encoding.Unicode gives UTF-16 little-endian bytes, and GetBytes adds no byte-order
            // mark.
            byte[] data = Encoding.Unicode.GetBytes(assetIesFileData.Value);

            // the last byte is 0
            if (data[data.Length - 1] == 0)
            {
                file.Write(data, 0, data.Length - 1);
            }
            else
            {
                file.Write(data, 0, data.Length);
            }
            file.Flush();
            file.Close();

            return iesTempFile;
        }

        private static string UniqueFileStringByVersionNumber(string fileName)
        {
            var dirInfo = new System.IO.DirectoryInfo(Path.GetDirectoryName(fileName));

            var fileDirectory = Path.GetDirectoryName(fileName);
            // For "RevitIES.ies" the pattern is "RevitIES.*.ies".
            var targetPattern = Path.GetFileNameWithoutExtension(fileName) + ".*" + Path.GetExtension(fileName);

            string[] exitedFiles = Directory.GetFiles(fileDirectory, targetPattern);

            List<int> versionNumber;
            if (exitedFiles.Length == 0)
            {
                // With no earlier file, the first name is "RevitIES.0000.ies".
                return fileDirectory + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileName) + ".0000" + Path.GetExtension(fileName);
            }

            versionNumber = new List<int>();
            foreach (var file in exitedFiles)
            {
                var name = Path.GetFileNameWithoutExtension(file);
                // The version is the text after the first dot. A matching file whose version text
                // is not an integer makes Int32.Parse throw FormatException.
                var str = name.Substring(name.IndexOf('.') + 1);
                versionNumber.Add(Int32.Parse(str));
            }

            versionNumber.Sort();
            // For example, existing versions 0000 and 0003 give 0004. D4 pads to four digits, so
            // 10000 and above print with more digits.
            var number = versionNumber.Last() + 1;
            return fileDirectory + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileName) + "." + number.ToString("D4") + Path.GetExtension(fileName);
        }
 

        private static void GetIesLibraryPath()
        {
            // IES file location
            var iesFileLocation = RevitConfigReader.GetIesLibraryFolder();
            if (Directory.Exists(iesFileLocation))
            {
                s_IesLibraryPath = iesFileLocation;
            }
            else
            {
                var tempPath = Process.GetCurrentProcess().MainModule.FileName;
                // Path.Combine returns the second argument when it is absolute, so only a relative
                // setting is resolved against the executable's folder. An empty setting resolves
                // to the executable's folder itself.
                iesFileLocation = Path.Combine(Path.GetDirectoryName(tempPath), iesFileLocation);
                if (Directory.Exists(iesFileLocation))
                {
                    s_IesLibraryPath = iesFileLocation;
                }
            }

            s_initialized = true;
        }
    }
}

namespace Autodesk.Revit.DB.SPD
{
    /// <summary>
    /// SPD parameter mapping table support class.
    /// </summary>
    public static class MappingTable
    {
        /// <summary>
        /// A dictionary contains the parameter name mapping table.parse once.
        /// </summary>
        private static IDictionary<string, IDictionary<string, string>> m_table;

        /// <summary>
        /// A collection contain the parameter which should be convered to Gamma2.2
        /// </summary>
        private static IList<string> m_colorParameterToDegamma;

        /// <summary>
        /// This function is used for checking whether the specified parameter/unit
        /// is supported by spd file or not.
        /// </summary>
        /// <param name="categoryName">the name of the category.e.g.Color,Spectrum, etc.</param>
        /// <param name="parameterName">the name of the parameter</param>
        /// <param name="unit">the searched unit, the found unit name will be returned in this argument.</param>
        /// <returns>If this parameter is not in the table or this parameter is in the table but 
        /// it does not support the specified unit, the return value is false. Otherwise, the return
        /// value is true.
        /// 
        /// If this parameter is in the table and it supports the unit, "unit" argument will return
        /// the parameter name in spd file format. E.x. "LUX" instead of "Lux".
        /// </returns>
        public static bool ParameterExists(string categoryName, string parameterName, ref string unit)
        {
            if (!m_table.Keys.Contains(categoryName))
            {
                return false;
            }

            IDictionary<string, string> parameters = m_table[categoryName];
            if (!parameters.Keys.Contains(parameterName))
            {
                return false;
            }

            // The incoming unit is not compared with anything. On a hit it is overwritten with the
            // table's unit, and on a miss it is left as passed.
            unit = parameters[parameterName];

            return true;
        }
        
        /// <summary>
        /// Check whether the parameter is shading/reflection parameter.
        /// these parameters need to be convert to Gamma2.2 in Color colortype
        /// </summary>
        /// <param name="parameterName"></param>
        /// <returns></returns>
        public static bool ParameterToDegamma(string parameterName)
        {
            // The match is exact and case-sensitive.
            return m_colorParameterToDegamma.Contains(parameterName);
        }


        /// <summary>
        /// The XML is parsed once, on first use of the class. A duplicate category or parameter
        /// name, or a missing name attribute, throws here, and the exception surfaces as a
        /// TypeInitializationException.
        /// </summary>
        static MappingTable()
        {
            // read the map between Revit default names and SPD default names from string
            m_table = new Dictionary<string, IDictionary<string, string>>();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(global::Autodesk.Revit.CloudRendering.SPD.Exporter.Rule.MAPPING_TABLE);
            XmlElement xmlRoot = xmlDoc.DocumentElement;

            foreach (XmlNode category in xmlRoot.ChildNodes)
            {
                string categoryName = category.Attributes["name"].Value;

                IDictionary<string, string> partialMap = new Dictionary<string, string>();
                m_table.Add(categoryName, partialMap);

                foreach (XmlNode parameter in category.ChildNodes)
                {
                    // A parameter without a unit attribute maps to an empty unit string.
                    string unit = parameter.Attributes["unit"] == null ? string.Empty : parameter.Attributes["unit"].Value;
                    partialMap.Add(parameter.Attributes["name"].Value, unit);
                }
            }

            m_colorParameterToDegamma = new List<string>()
            {
                "surface_albedo",
                "layered_bottom_f0",
                "layered_diffuse",
                "metal_f0",
                "opaque_albedo",
                "opaque_luminance_modifier",
                "transparent_color",
                "wood_early_color",
                "wood_manual_late_color",
                "glazing_f0",
                "glazing_transmission_color"
            };
        }

    }

}

namespace Autodesk.Revit.DB.SPD
{
    public static class MarshalUtility
    {
        /// <summary>
        /// To convert a list of XYZ into an array of float
        /// </summary>
        /// <param name="pointArray">the list of XYZ</param>
        /// <returns>the result float array</returns>
        public static IList<float> ToFloatArray(IList<XYZ> pointArray)
        {
            List<float> result = new List<float>();
            foreach (XYZ point in pointArray) {
                // Coordinates are narrowed from double to float and laid out as x0, y0, z0, x1,
                // and so on, so n points give 3n floats.
                result.Add((float)point.X);
                result.Add((float)point.Y);
                result.Add((float)point.Z);
            }

            return result;
        }

        /// <summary>
        /// To convert a list of UV into a float array
        /// </summary>
        /// <param name="uvArray">the list of UV</param>
        /// <returns>the result float array</returns>
        public static IList<float> ToFloatArray(IList<UV> uvArray)
        {
            List<float> result = new List<float>();
            foreach (UV uvPoint in uvArray) {
                // n UV points give 2n floats, laid out as u0, v0, u1, v1.
                result.Add((float)uvPoint.U);
                result.Add((float)uvPoint.V);
            }

            return result;
        }

        /// <summary>
        /// To convert a list of integer array into a array of integer
        /// </summary>
        /// <param name="intArrayArray">the list of integer array</param>
        /// <returns>the result integer array</returns>
        public static IList<int> ToIntArray(IList<IList<int>> intArrayArray)
        {
            List<int> result = new List<int>();
            foreach (IList<int> intArray in intArrayArray) {
                // The lists are concatenated with no separators or lengths, e.g. [[0,1,2],[2,3,0]]
                // becomes [0,1,2,2,3,0].
                result.AddRange(intArray);
            }

            return result;
        }
    }
}

namespace Autodesk.Revit.DB.SPD
{
    public class MarshalBufferManager
    {
        private IntPtr buffer = IntPtr.Zero;
        private int currentBufferSize;
        private const int InitialBufferSize = 1024 * 1024 * 4; // 4M

        public IntPtr RequireBuffer(int requireBufferSize)
        {
            if (this.currentBufferSize >= requireBufferSize)
            {
                return buffer;
            }
            else
            {
                // The size doubles until it fits, e.g. a request for 10 MiB grows 4 MiB to 8 MiB,
                // then 16 MiB.
                while ((requireBufferSize > this.currentBufferSize))
                {
                    this.currentBufferSize *= 2;
                }
                // ReAllocHGlobal may move the block, so pointers returned earlier must not be used
                // after a larger request. Contents up to the old size are kept.
                buffer = Marshal.ReAllocHGlobal(buffer, (IntPtr)this.currentBufferSize);
            }
            return buffer;
        }

        public MarshalBufferManager()
        {
            this.currentBufferSize = MarshalBufferManager.InitialBufferSize;
            this.buffer = Marshal.AllocHGlobal(this.currentBufferSize);
        }

        /// <summary>
        /// The native block is released only here, when the object is finalized.
        /// </summary>
        ~MarshalBufferManager()
        {
            if (IntPtr.Zero != this.buffer)
            {
                Marshal.FreeHGlobal(this.buffer);
                this.buffer = IntPtr.Zero;
            }
        }
    }
}

namespace Autodesk.Revit.DB.SPD
{
    /// <summary>
    /// Helper class for reading key value from revit.ini
    /// </summary>
    public static class RevitConfigReader
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(String section, String key, String def, StringBuilder retVal, int size, string filePath);

        private static string s_IniFullName = string.Empty;
        private const int BufferSize = 65536;
        private const string IniShortName = "Revit.ini";

        public static string ReadValue(string section, string key, string iniFilePath)
        {
            StringBuilder sb = new StringBuilder(BufferSize);

            // A missing section or key yields the empty default. Values longer than the buffer are
            // truncated.
            GetPrivateProfileString(section, key, "", sb, BufferSize, iniFilePath);

            return sb.ToString();
        }

        /// <summary>
        /// Get the path of Revit.ini
        /// Basiclly, it the same folder against process file
        /// In case of ProteinSpdExporter is located in different output folder, we need to find it in other folder.
        /// e.g. In case of the current process is located in x64 folder, revit.ini is not there, we need seek in others.
        /// </summary>
        private static void GetIniFilePath()
        {
            // A path that is found is cached. When none is found, the search runs again on every
            // call.
            if (!string.IsNullOrEmpty(s_IniFullName))
            {
                return;
            }
            string fileName = Process.GetCurrentProcess().MainModule.FileName;
            string iniFileName = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar + IniShortName;
            if (File.Exists(iniFileName))
            {
                s_IniFullName = iniFileName;
                return;
            }


            //general folder structure
            //*\Autodesk\Revit\Autodesk Revit 201{year}\{config}\Revit.ini
            var dirInfo = new DirectoryInfo(Path.GetDirectoryName(fileName));
            // This walks up to the first folder whose name contains "revit" in any case. That
            // whole folder name, e.g. "Revit 2020", is used to build "Autodesk Revit 2020" under
            // the roaming application data folder.
            while (dirInfo != null && !dirInfo.Name.ToLower().Contains("revit"))
            {
                dirInfo = dirInfo.Parent; // back to Revit folder.
            }
            if (dirInfo == null) return; // no program folder above the process (e.g. a runtime's own)
            var year = dirInfo.Name; // get the year of Revit version

            iniFileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Autodesk" + Path.DirectorySeparatorChar + "Revit" + Path.DirectorySeparatorChar + "Autodesk " + year + Path.DirectorySeparatorChar + IniShortName;
            if (File.Exists(iniFileName))
            {
                s_IniFullName = iniFileName;
                return;
            }


        }

        /// <summary>
        /// Return the additional rendering appearance assets folder, separated by semicolon if there are more than one.
        /// </summary>
        public static string GetAdditionalRenderAppPaths()
        {
            // Render appearance library file location
            if (string.IsNullOrEmpty(s_IniFullName))
                GetIniFilePath();
            if (string.IsNullOrEmpty(s_IniFullName))
            {
                return string.Empty;
            }
            return RevitConfigReader.ReadValue("Directories", "AdditionalRenderAppearancePaths", s_IniFullName);
        }

        public static string GetIesLibraryFolder()
        {
            if (string.IsNullOrEmpty(s_IniFullName))
                GetIniFilePath();
            if (string.IsNullOrEmpty(s_IniFullName))
            {
                return string.Empty;
            }

            return RevitConfigReader.ReadValue("Directories", "IESFileLocation", s_IniFullName);
        }
    }
}

namespace Autodesk.Revit.DB.SPD    
{
    /// <summary>
    /// A collection of SPD parameter's name and value pair
    /// </summary>
    public class SPDElement
    {
        /// <summary>
        /// Another type of this element. we just store an string for this in order to be compatible with other type.
        /// </summary>
        private string m_type;

        /// <summary>
        /// we use this unique name to distinguish this element from others.
        /// </summary>
        private string m_uniqueName;

        private string m_presetName;

        /// <summary>
        /// parameters stored in this element
        /// </summary>
        private IList<KeyValuePair<string, SPDParameterValue>> m_params;

        /// <summary>
        /// Another type of this element.
        /// </summary>
        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public string UniqueName
        {
            get { return m_uniqueName; }
            set { m_uniqueName = value; }
        }

        public string PresetName
        {
            get { return m_presetName; }
            set { m_presetName = value; }
        }

        public IList<KeyValuePair<string, SPDParameterValue>> Parameters
        {
            get { return m_params; }
        }

        /// <summary>
        /// Construct the element
        /// </summary>
        /// <param name="name">the unique name of this element. it could be null.</param>
        public SPDElement(string name)
        {
            m_uniqueName = name;
            m_type = string.Empty;
            m_presetName = string.Empty;
            m_params = new List<KeyValuePair<string, SPDParameterValue>>();
        }

        /// <summary>
        /// reset the data stored in this element
        /// </summary>
        public void Reset()
        {
            // UniqueName and PresetName survive a reset.
            m_type = string.Empty;
            m_params.Clear();
        }

        /// <summary>
        /// Convert all parameters to specifed units
        /// </summary>
        /// <param name="destUnit">new unit</param>
        public void convertToUnits(SPDParameterValue.Unit destUnit)
        {
            foreach (KeyValuePair<string, SPDParameterValue> param in m_params)
            {
                // Each value is converted in place.
                param.Value.ConvertToUnit(destUnit);
            }
        }

        /// <summary>
        /// get the value by specified name
        /// </summary>
        /// <param name="name">the parameter name</param>
        /// <returns>the parameter value if it is found, Otherwise null</returns>
        public object getParameter(string name)
        {
            // When a name occurs more than once, the first stored value is returned.
            foreach (KeyValuePair<string, SPDParameterValue> param in m_params)
            {
                if (param.Key == name)
                {
                    return param.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// add a parameter
        /// </summary>
        /// <param name="name">the paramter name</param>
        /// <param name="value">the assosiated value</param>
        public void addParameter(string name, SPDParameterValue value)
        {
            KeyValuePair<string, SPDParameterValue> parameter =
                new KeyValuePair<string, SPDParameterValue>(name, value);
            // A pair equal to one already stored is skipped. The same name with a value that does
            // not compare equal is added again, so a name can occur more than once.
            if (!m_params.Contains(parameter))
            {
                m_params.Add(parameter);
            }
        }

        /// <summary>
        /// remove the specified parameter
        /// </summary>
        /// <param name="name">the parameter to be removed</param>
        public void removeParameter(string name)
        {
            // Matches are gathered first because removing from m_params while enumerating it would
            // throw. Every entry with that name is removed.
            List<KeyValuePair<string, SPDParameterValue>> foundElements =
                new List<KeyValuePair<string, SPDParameterValue>>();
            foreach (KeyValuePair<string, SPDParameterValue> param in m_params)
            {
                if (param.Key == name)
                {
                    foundElements.Add(param);
                }
            }

            foreach (KeyValuePair<string, SPDParameterValue> param in foundElements)
            {
                m_params.Remove(param);
            }
        }

        /// <summary>
        /// copy everything from the specified element
        /// </summary>
        /// <param name="theElem">The element to be copied from.</param>
        public void CopyFrom(SPDElement theElem)
        {
            // Parameters are merged into the existing ones rather than replacing them, and
            // UniqueName is not copied.
            PresetName = theElem.PresetName;
            Type = theElem.Type;

            foreach (KeyValuePair<string, SPDParameterValue> param in theElem.Parameters)
            {
                addParameter(param.Key, param.Value);
            }
        }
    }


}
