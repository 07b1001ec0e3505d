/*
 * Loads the steel connection palette definitions from XML once and then serves palette items and
 * their images. A singleton is built by the static field initializer; its constructor reads
 * install and data paths from settings and then calls InitConnectionTypes. InitConnectionTypes
 * reads either a test file from the working directory (journal debug mode only) or the main XML
 * plus any third-party XML files. It joins their resource DLL names into comma lists, flags items
 * that appear in the NSAModule table, and keys each item by its lowercased command. Image requests
 * split those lists again, load each resource assembly once into a cache, and take the first image
 * they find.
 */
using Autodesk.AdvanceSteel.ASSettings;
using Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess;
using Autodesk.SteelConnectionsDB.Utils;
using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace Autodesk.SteelConnectionsDB
{
    internal class ConnectionTypesContainer
    {
        /// <summary>
        /// Created by the static initializer, so the whole XML load runs the first time the type is
        /// used.
        /// </summary>
        private static ConnectionTypesContainer _instance = new ConnectionTypesContainer();//singleton class

        #region Data members

        /// <summary>
        /// Keyed by the lowercased Command of each item; it is filled only by InitConnectionTypes.
        /// </summary>
        private Dictionary<string, PaletteItem> _paletteItems;
        /// <summary>
        /// Caches resource assemblies by DLL name as written in the resource lists. Only successful
        /// loads are stored, so a missing DLL is searched for again on each request.
        /// </summary>
        private Dictionary<string, Assembly> _resourceAssemblies;
        /// <summary>
        /// Comma-joined ResourceDll values of every loaded PaletteData, for example "A.dll,B.dll";
        /// GetImage splits it back apart.
        /// </summary>
        private string _resourceDLL;
        private string _previewResourceDll;

        private string _binPath;
        private string _currentAssemblyDirectory;
        private string _thirdPartySettingsDirectory;

        private const string _XMLFileName = "SteelConnectionsData.xml";

        #endregion Data members

        #region Constructors

        /// <summary>
        /// class constructor
        /// </summary>
        protected ConnectionTypesContainer()
        {
            _paletteItems = new Dictionary<string, PaletteItem>();
            _resourceAssemblies = new Dictionary<string, Assembly>();
            _resourceDLL = string.Empty;
            _previewResourceDll = string.Empty;

            _binPath = ASSettingsHandler.Instance.GetValue(ASSettingsUtils.ASSettingsPath_MachineEnvironment, "BinPath", "").ToString();
            _currentAssemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Third-party palette files are looked for in the ThirdPartySettings subfolder of the
            // data path.
            _thirdPartySettingsDirectory = ASSettingsHandler.Instance.GetValue(ASSettingsUtils.ASSettingsPath_MachineEnvironment, "SteelConnectionsDataPath", "").ToString() + "\\ThirdPartySettings";

            // Must run after the fields above are set, because it reads the paths and fills the
            // dictionaries.
            InitConnectionTypes();
        }

        #endregion Constructors

        #region Properties

        internal static ConnectionTypesContainer Instance
        {
            get
            {
                return _instance;
            }
        }

        internal string ResourceDLL
        {
            get { return _resourceDLL; }
        }

        internal string PreviewResourceDll
        {
            get { return _previewResourceDll; }
        }

        internal Dictionary<string, PaletteItem> StructuralConnectionTypes
        {
            get { return _paletteItems; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Scans every item. It returns null both when no item has the guid and when more than one
        /// has it, so a duplicated TypeId cannot be found here.
        /// </summary>
        internal PaletteItem GetConnectionByType(Guid connTypeGuid)
        {
            var connectionType = _paletteItems.Where(item => { return item.Value.TypeId == connTypeGuid; }).Select(item => item.Value);
            if (connectionType.Count() == 1)
            {
                return connectionType.ElementAt(0);
            }
            else
            {
                return null;
            }
        }

        internal PaletteItem GetStructuralConnectionData(string connectionRunName)
        {
            PaletteItem paletteItem = null;
            // The key is lowercased to match how InitConnectionTypes stores it, so the lookup
            // ignores case; an unknown name returns null.
            _paletteItems.TryGetValue(connectionRunName.ToLower(), out paletteItem);
            return paletteItem;
        }

        internal BitmapImage GetImage(PaletteItem item)
        {
            // Uses only the first image name, so Images must hold at least one entry or the
            // indexer throws; the image is decoded at 25 pixels high.
            return GetImage(item.Images[0], _resourceDLL, 25);
        }

        internal BitmapImage GetPreviewImage(PaletteItem item)
        {
            // Same rule for PreviewImages, decoded at 200 pixels high from the preview resource
            // list.
            return GetImage(item.PreviewImages[0], _previewResourceDll, 200);
        }

        /// <summary>
        /// Tries each DLL in the list in order and stops at the first one that yields a bitmap; it
        /// returns null when the list is empty or no DLL holds the image.
        /// </summary>
        private BitmapImage GetImage(string image, string resourceDllName, int maxHeight)
        {
            BitmapImage bitmapImage = null;
            // Splitting on both comma and space accepts lists like "A.dll, B.dll";
            // RemoveEmptyEntries drops the empty parts that blank ResourceDll values leave in the
            // joined list.
            var resources = resourceDllName.Split(new string[] { ",", " " }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var res in resources)
            {
                try
                {
                    if (!string.IsNullOrEmpty(res))
                    {
                        var resourceAssembly = GetResourceAssembly(res);
                        if (resourceAssembly != null)
                        {
                            var manifestModule = resourceAssembly.ManifestModule;
                            var moduleName = manifestModule.ScopeName;
                            // Manifest resource names start with the module file name minus its
                            // last four characters (the ".dll"). For example, module "Res.dll" and
                            // image "Beam.png" give "Res.Beam.png", with "Res.Resources.Beam.png"
                            // as the fallback.
                            var imageFileName = moduleName.Substring(0, moduleName.Length - 4) + "." + image;
                            var imageStream = resourceAssembly.GetManifestResourceStream(imageFileName);
                            if (imageStream == null)
                            {
                                //if not found directly, the image is somwhere in Resources folder structure e.g. Steel Connection Resources/Beam/Naming/.../BeamHssBase_3.jpeg
                                imageFileName = moduleName.Substring(0, moduleName.Length - 4) /* Filename without the .dll extension */ + ".Resources." + image;
                                imageStream = resourceAssembly.GetManifestResourceStream(imageFileName);
                            }
                            if (imageStream != null)
                            {
                                bitmapImage = new BitmapImage();
                                bitmapImage.BeginInit();
                                bitmapImage.StreamSource = imageStream;
                                // Only the height is set, so WPF scales the width to keep the
                                // aspect ratio.
                                bitmapImage.DecodePixelHeight = maxHeight;
                                bitmapImage.EndInit();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in one DLL ends only that attempt; the loop goes on to the next
                    // DLL.
                    SCAssert.Assert(false, ex);
                }
                if (bitmapImage != null)
                {
                    break;
                }
            }

            return bitmapImage;
        }

        /// <summary>
        /// Looks in the install bin folder first, then next to this assembly, and caches the first
        /// load that succeeds. It returns null for an empty name or when neither file exists.
        /// </summary>
        private Assembly GetResourceAssembly(string resourceDllName)
        {
            Assembly resourceAssembly = null;
            try
            {
                if (!string.IsNullOrEmpty(resourceDllName))
                {
                    if (!_resourceAssemblies.TryGetValue(resourceDllName, out resourceAssembly))
                    {
                        //for connection types shipped with the product
                        var resourceAssemblyPath = Path.Combine(_binPath, resourceDllName);
                        if (File.Exists(resourceAssemblyPath))
                        {
                            resourceAssembly = Assembly.LoadFile(resourceAssemblyPath);
                        }
                        //if the connection type is provided by a third party, the resource dll should be in the same directory as this dll
                        if (resourceAssembly == null)
                        {
                            resourceAssemblyPath = Path.Combine(_currentAssemblyDirectory, resourceDllName);
                            if (File.Exists(resourceAssemblyPath))
                            {
                                resourceAssembly = Assembly.LoadFile(resourceAssemblyPath);
                            }
                        }
                        if (resourceAssembly != null)
                        {
                            _resourceAssemblies.Add(resourceDllName, resourceAssembly);
                        }
                    }
                }
            }
            //A resource dll couldn't be loaded -> only loose its specific resources, don't interrupt startup
            catch (Exception)
            {
            }
            // Any load exception is swallowed and null is returned, so only this DLL's images are
            // lost.
            return resourceAssembly;
        }

        /// <summary>
        /// Purpose: Loads connection types list from the files
        /// </summary>
        private void InitConnectionTypes()
        {
            try
            {
                SteelDwgServices dwgService = SteelDwgServices.Instance;
                bool outputMode = false;
                // The test file is considered only when a journal is playing and the named debug
                // mode is enabled.
                if (ApplicationUtilities.App.IsJournalPlaying())
                {
                    //there is a journal playing, check for journals
                    if (ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsEnableCustomSteelConnectionsData"))
                    {
                        outputMode = true;
                    }
                }

                List<PaletteData> readData = new List<PaletteData>();

                if (outputMode)
                {
                    //in debug mode, search for a palette data file in this plugin directory, mainly used for testing changes to the palette without the need of uninstalling the main one
                    var path = Directory.GetCurrentDirectory();
                    var testXmlFile = Path.Combine(path, _XMLFileName);
                    if (File.Exists(testXmlFile))
                    {
                        var data = HelperMethods.Deserialize<PaletteData>(testXmlFile);
                        if (data != null)
                        {
                            readData.Add(data);
                        }
                    }
                }

                // The main and third-party files are read only when no test file was loaded, so a
                // test file fully replaces them.
                if (!readData.Any())
                {
                    //Main palette file
                    var mainFilePath = ASSettingsHandler.Instance.GetValue(ASSettingsUtils.ASSettingsPath_MachineEnvironment, "SteelConnectionsDataPath", "").ToString();
                    var steelConnectionsXML = Path.Combine(mainFilePath, _XMLFileName);
                    // The main data path is read from settings again here, not from a field; a
                    // null result from Deserialize is skipped.
                    var data = HelperMethods.Deserialize<PaletteData>(steelConnectionsXML);
                    if (data != null)
                    {
                        readData.Add(data);
                    }

                    //Read data for palettes provided by third party apps
                    readData.AddRange(ReadSteelConnectionsData_User());
                }

                if (readData != null && readData.Any())
                {
                    List<string> resDLLs = new List<string>();
                    List<string> previewResDLLs = new List<string>();
                    var allCategories = new List<PaletteCategory>();
                    foreach (var item in readData)
                    {
                        resDLLs.Add(item.ResourceDll);
                        previewResDLLs.Add(item.PreviewResourceDll);
                        allCategories.AddRange(item.Categories);
                    }

                    // A single entry is kept as it is, and several are joined with commas. Empty
                    // entries still take a slot, giving for example "A.dll,,B.dll", which GetImage
                    // later drops when it splits.
                    _resourceDLL = resDLLs.Any() ? resDLLs.Count() > 1 ? string.Join(",", resDLLs) : resDLLs[0] : string.Empty;
                    _previewResourceDll = previewResDLLs.Any() ? previewResDLLs.Count() > 1 ? string.Join(",", previewResDLLs) : previewResDLLs[0] : string.Empty;

                    // If the NSAModule table is null, no item is registered, even though the
                    // resource lists above were already set.
                    DataTable table = AstorJointsCalculation.Instance.ReadTable("NSAModule");
                    if (table != null)
                    {
                        EnumerableRowCollection<DataRow> rows = table.AsEnumerable();
                        foreach (PaletteCategory category in allCategories)
                        {
                            foreach (PaletteItem paletteItem in category.Items)
                            {
                                // Matches JointInternalName against Command ignoring case. A null
                                // cell in that column throws, and the outer catch then stops
                                // registration of all remaining items.
                                paletteItem.HasCodeCheckEngine = rows.Any(x => x.Field<string>("JointInternalName").ToLowerInvariant().Equals(paletteItem.Command.ToLowerInvariant()));
                                //set some palette info for each connection (read from category)
                                paletteItem.CategoryName = category.Name;
                                paletteItem.CategoryImage = category.Image;
                                // The first item with a given command is kept; later items with
                                // the same command are reported through SCAssert and dropped.
                                if (!_paletteItems.ContainsKey(paletteItem.Command.ToLower()))
                                {
                                    //make sure the command name is a key in the dictionary and trimmed to lower (AST can return names with the first letter uppercase e.g. MyCommand_arg)
                                    _paletteItems.Add(paletteItem.Command.ToLower(), paletteItem);
                                }
                                else
                                {
                                    SCAssert.Assert(false, "Connection type already registered!");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends loading; items already added to the dictionary stay
                // registered.
                SCAssert.Assert(false, ex);
            }
        }

        /// <summary>
        /// This recursively searches the third party settings directory for XML files meant to configure the SteelConnectionsData 
        /// palette but belongs to a third party
        /// </summary>
        private List<PaletteData> ReadSteelConnectionsData_User()
        {
            // Returns an empty list when the folder is missing or cannot be listed.
            List<PaletteData> data = new List<PaletteData>();
            try
            {
                if (Directory.Exists(_thirdPartySettingsDirectory))
                {
                    // Searches subfolders too. A file that fails to deserialize is reported and
                    // skipped, and the other files are still read.
                    string[] fileEntries = Directory.GetFiles(_thirdPartySettingsDirectory, "*.xml", SearchOption.AllDirectories);
                    foreach (string fileName in fileEntries)
                    {
                        try
                        {
                            PaletteData paletteData = HelperMethods.Deserialize<PaletteData>(fileName);
                            if (paletteData != null)
                            {
                                data.Add(paletteData);
                            }
                        }
                        catch (Exception ex)
                        {
                            SCAssert.Assert(false, ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SCAssert.Assert(false, ex);
            }
            return data;
        }

        #endregion Methods
    }

    /// <summary>
    /// Root of a palette XML file; Version is stored as an XML attribute and the other members as
    /// elements.
    /// </summary>
    public class PaletteData
    {
        [XmlAttribute]
        public string Version { get; set; }
        public string ResourceDll { get; set; }
        public string PreviewResourceDll { get; set; }
        public List<PaletteCategory> Categories { get; set; }

        public PaletteData()
        {
            Version = string.Empty;
            ResourceDll = string.Empty;
            PreviewResourceDll = string.Empty;
            Categories = new List<PaletteCategory>();
        }

        /// <summary>
        /// Copies every member except Version. Categories is assigned by reference, so both objects
        /// then share one list.
        /// </summary>
        public void SetFrom(PaletteData pd)
        {
            this.ResourceDll = pd.ResourceDll;
            this.PreviewResourceDll = pd.PreviewResourceDll;
            this.Categories = pd.Categories;
        }
    }

    public class InputPointRestrictionData
    {
        public string RestrictionType { get; set; }
        public int InputMemberIndex { get; set; }
        public InputPointRestrictionData()
        {
            RestrictionType = string.Empty;
            // -1 remains when the XML gives no member index.
            InputMemberIndex = -1;
        }
    }

    /// <summary>
    /// For each input point, holds user friendly tooltips
    /// </summary>
    public class InputPointInfo
    {
        public string PointSelectionText { get; set; }
        public InputPointRestrictionData InputPointRestriction { get; set; }

        public InputPointInfo()
        {
            PointSelectionText = string.Empty;
            InputPointRestriction = new InputPointRestrictionData();
        }
    }

    /// <summary>
    /// All connections used in the palette should be serialized as such. Properties from XML will match each element name.
    /// </summary>
    public class PaletteItem
    {
        public string Description { get; set; }
        public string Command { get; set; }
        public string PreviewText { get; set; }
        public List<string> Images { get; set; }
        public List<string> PreviewImages { get; set; }
        public Guid TypeId { get; set; }
        public string CategoryName { get; set; }
        public string CategoryImage { get; set; }
        public bool HasCodeCheckEngine { get; set; }
        public string RvtObjectStyle { get; set; }
        public List<InputPointInfo> InputPointsInfo { get; set; }
        public bool HasCoarseRepresentation { get; set; }
        public bool HasMediumRepresentation { get; set; }

        /// <summary>
        /// An empty RvtObjectStyle gives OST_StructConnections. Otherwise the text is parsed as a
        /// case-sensitive enum member name, and an unknown name is reported and also falls back to
        /// OST_StructConnections.
        /// </summary>
        public BuiltInCategory GetRvtCategory()
        {
            BuiltInCategory builtInCategory = BuiltInCategory.OST_StructConnections;

            if (string.IsNullOrEmpty(RvtObjectStyle))
            {
                builtInCategory = BuiltInCategory.OST_StructConnections;
            }
            else
            {
                try
                {
                    builtInCategory = (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), RvtObjectStyle);
                }
                catch (Exception ex)
                {
                    SCAssert.Assert(false, ex);
                }
            }

            return builtInCategory;
        }

        /// <summary>
        /// XmlSerializer calls this constructor, so elements missing from the XML keep these
        /// defaults; both representation flags default to true. CategoryName, CategoryImage and
        /// HasCodeCheckEngine are overwritten by InitConnectionTypes.
        /// </summary>
        public PaletteItem()
        {
            Description = string.Empty;
            Command = string.Empty;
            CategoryName = string.Empty;
            CategoryImage = string.Empty;
            Images = new List<string>();
            PreviewImages = new List<string>();
            PreviewText = string.Empty;
            TypeId = Guid.Empty;
            HasCodeCheckEngine = false;
            RvtObjectStyle = string.Empty;
            InputPointsInfo = new List<InputPointInfo>();
            HasCoarseRepresentation = true;
            HasMediumRepresentation = true;
        }
    }

    /// <summary>
    /// InitConnectionTypes copies Name and Image onto each of its items; the category's
    /// RvtObjectStyle is not read there.
    /// </summary>
    public class PaletteCategory
    {
        public List<PaletteItem> Items { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public string RvtObjectStyle { get; set; }

        public PaletteCategory()
        {
            Items = new List<PaletteItem>();
            Name = string.Empty;
            Image = string.Empty;
            RvtObjectStyle = string.Empty;
        }
    }
}
