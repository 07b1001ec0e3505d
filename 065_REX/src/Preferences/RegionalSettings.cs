/*
 * Holds the user's regional preferences: the selected regional, a flag for showing user databases,
 * the dynamic-update switches and a set of catalogues with their databases, kept in XML with a
 * ROXML root. Public members call Initialize first, which rebuilds the environment and clears data
 * when the control's culture name changes, then loads from several sources. A full load resets,
 * then merges the user Engine folder's preferences.xml, the regionals and modules catalogue files,
 * and any user database XML files, in that order. Parsing records relations by name, and
 * ConnectRelations turns them into object links once each document is read. Saving writes the same
 * XML shape from memory, and processDefaults is set only around LoadDefaults and SaveDefaults so
 * the dynamicupdate element is read or written only then.
 */
using Autodesk.REX.Framework;
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Linq;
using REX.Common;
using REX.Preferences;
using REX.Preferences.Resources.Dialogs;
using REX.Preferences.Properties;
using REX.Controls.Forms;
using System.Windows.Forms;
using REX.Preferences.Resources.Strings;

namespace REX.Preferences
{
    /// <summary>
    /// Loads lazily: the data is built on first use through Initialize, so System must be assigned
    /// before any member that calls Initialize is used.
    /// </summary>
    public class RegionalSettings : IREXRegionalSettings3
    {
        /// <summary>
        /// Initialize and the parsers read System.Context from this reference, so a null value
        /// makes every initializing member throw.
        /// </summary>
        internal IREXSystem System { get { return SystemRef; }
            set { SystemRef = value; } }

        /// <summary>
        /// Filled only for catalogues that a document creates, keyed by catalogue name;
        /// AppendCatalogue reads it back so their syspath and families values survive a save.
        /// </summary>
        internal Dictionary<string, CatalogueData> CataloguesData { get { return CataloguesDataRef; } }

        /// <summary>
        /// Element, attribute and value names shared by the writers (AppendCatalogue,
        /// AppendDatabase, SaveRegionalSettingsXML) and the parsers, so a file written here is read
        /// back under the same names.
        /// </summary>
        internal struct TagsRS
        {
            public const string CATALOGUES = "catalogues";
            public const string CATALOGUE = "catalogue";
            public const string DATABASE = "database";
            public const string REGIONALS = "regionals";
            public const string ASYSPATHS = "syspaths";
            public const string AVISIBLE = "visible";
            public const string ADEFAULT = "default";
            public const string ANAME = "name";
            public const string AFULLNAME = "fullname";
            public const string ADESCRIPTION = "description";
            public const string ARELATION = "relation";
            public const string AUSER = "user";
            public const string AFAMILIES = "families";
            public const string AUSERDB = "userdbs";
            public const string VNO = "no";
            public const string VYES = "yes";
            public const string VCERTIFICATED = "certificated";
            public const string DMU = "dynamicupdate";
            public const string DMU_GLOBAL = "global";
            public const string DMU_MODULESOFF = "modules";
        }

        /// <summary>
        /// Raw syspath and families setting taken from a catalogue element when the catalogue is
        /// first created from XML; Families is true for the values "yes" and "certificated".
        /// </summary>
        internal class CatalogueData
        {
            public string Syspath;
            public bool Families;
        }

        /// <summary>
        /// Relation kept by name until ConnectRelations resolves it: Name is the related catalogue,
        /// and DatabasesRelations maps a database name in this catalogue to a database name in the
        /// related one.
        /// </summary>
        private class CatalogueRelation
        {
            public string Name;
            public Dictionary<string, string> DatabasesRelations = new Dictionary<string, string>();
        }

        #region Fields

        /// <summary>
        /// Culture name seen at the last full Initialize; a different current culture name forces
        /// the environment to be rebuilt and the data reset.
        /// </summary>
        private string InitCultureInfoName = "";
        /// <summary>
        /// Selected regional; stays null or unchanged when no regional in the environment matches
        /// the name being looked up.
        /// </summary>
        private REXRegional RegionalRef;
        private bool showUserDataBases = false;
        /// <summary>
        /// Taken from Env.Settings.Regionals in Reset and before a default save; ParseXMLSettings
        /// searches it, so it must be set before a settings element is parsed.
        /// </summary>
        private List<REXRegional> RegionalsRef;
        private Dictionary<string, CatalogueData> CataloguesDataRef = new Dictionary<string, CatalogueData> { };
        private Dictionary<string, CatalogueRelation> CataloguesRelationsRef = new Dictionary<string, CatalogueRelation> { };
        private RegionalSettingsForm RegionalSettingsFormRef;
        private IREXSystem SystemRef;
        private REXCatalogues CataloguesRef = new REXCatalogues() { };
        /// <summary>
        /// Global starts as true and Modules empty; both change only while processDefaults is set,
        /// through ParseXMLROXML and SetDMUModules.
        /// </summary>
        private REXDMUData DMURef = new REXDMUData() { Modules = new Dictionary<string, bool>() { }, Global = true };

        #endregion

        #region Constructor

        public RegionalSettings()
        {
            // Gives the catalogue collection a link back to these settings.
            CataloguesRef.Settings = this;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// The new instance shares only the System reference; it loads its own data the first time
        /// one of its initializing members is used.
        /// </summary>
        public IREXRegionalSettings NewInstance { get { return new RegionalSettings() { System = this.System }; } }

        /// <summary>
        /// Recreated on every full Initialize from the product version name of the current context.
        /// </summary>
        internal REXEnvironment Env;
        private bool Initialized = false;
        private bool processDefaults;

        /// <summary>
        /// Initializes and loads on first access, so reading Catalogues can read files.
        /// </summary>
        public REXCatalogues Catalogues { get { Initialize(); return CataloguesRef; } }

        public bool ShowUserDataBases { get { return showUserDataBases; } set { showUserDataBases = value; } }
        /// <summary>
        /// Returns the object without calling Initialize, so its values are the ones left by the
        /// last defaults load or by the caller.
        /// </summary>
        public REXDMUData DMU { get { return DMURef; } }

        public REXRegional Selected
        {
            get
            {
                Initialize();
                return RegionalRef;
            }
        }
        public List<REXRegional> Regionals
        {
            get
            {
                Initialize();
                return RegionalsRef;
            }
        }

        /// <summary>
        /// The form is created once and cached; later calls return the same form even after a
        /// culture change reinitializes the data.
        /// </summary>
        public IREXRegionalSettingsForm Form
        {
            get
            {
                Initialize();

                if (RegionalSettingsFormRef == null)
                {
                    RegionalSettingsFormRef = new RegionalSettingsForm();
                    RegionalSettingsFormRef.RegionalSettings = this;
                    RegionalSettingsFormRef.System = this.System;
                }

                return RegionalSettingsFormRef;
            }
        }
        /// <summary>
        /// A new catalogue control is built on every access, each bound to this instance.
        /// </summary>
        public IREXRegionalSettingsCatalogueControl NewControl
        {
            get
            {
                Initialize();
                return new Resources.Dialogs.PreferencesCatalogues(this);
            }
        }

        /// <summary>
        /// Initialize(false, true) resets without loading the usual sources, so afterwards only the
        /// catalogues in the given file are present; it returns false if the file does not exist.
        /// </summary>
        public bool Load(string FullPath)
        {
            Initialize(false, true);
            return LoadRegionalSettings(FullPath, true);
        }

        /// <summary>
        /// processDefaults is true only for this load, so a dynamicupdate element in the user
        /// Engine file updates DMU; the load itself merges all sources as
        /// LoadRegionalSettings(bool) does.
        /// </summary>
        public bool LoadDefaults()
        {
            Initialize(false, true);
            processDefaults = true;
            var result = LoadRegionalSettings();
            processDefaults = false;
            return result;
        }

        /// <summary>
        /// Same merge as a normal load but skips the user Engine folder, leaving only the catalogue
        /// files and the user database files.
        /// </summary>
        public bool ResetToBuildIn()
        {
            Initialize(false, true);
            return LoadRegionalSettings(true);
        }

        /// <summary>
        /// FullPath is used as the file name as given; no folder is created and nothing is written
        /// for dynamic update.
        /// </summary>
        public bool Save(string FullPath)
        {
            Initialize();
            return SaveRegionalSettings(FullPath, true);
        }

        /// <summary>
        /// Writes preferences.xml in the user Engine folder, with the dynamicupdate element
        /// included because processDefaults is set while it runs.
        /// </summary>
        public bool SaveDefaults()
        {
            Initialize();
            processDefaults = true;
            var result = SaveRegionalSettings();
            processDefaults = false;
            return result;
        }

        /// <summary>
        /// The non-short-circuit &amp; runs all three loads even if one fails; the result is true
        /// only when the string and both catalogue files load. Catalogues from the string come
        /// first, so their attributes win over the files, and user database files are not scanned
        /// here.
        /// </summary>
        public bool Load(ref string Data)
        {
            Initialize(false, true);

            return LoadRegionalSettingsXML(ref Data) &
            LoadRegionalSettings(Env.GetPath(REXEnvironment.PathType.RegionalsCatalogue), false) &
            LoadRegionalSettings(Env.GetPath(REXEnvironment.PathType.ModulesCatalogue), false)
            ;
        }

        /// <summary>
        /// Serializes to a string; the dynamicupdate element is left out because processDefaults is
        /// false outside the defaults methods.
        /// </summary>
        public bool Save(ref string Data)
        {
            Initialize();
            return SaveRegionalSettingsXML(ref Data);
        }

        /// <summary>
        /// Answers only the two names "CommandDescription" and "CommandImage"; any other name
        /// returns null.
        /// </summary>
        public object GetData(string Name)
        {
            if (Name == "CommandDescription")
            {
                return Texts.RS_Description;
            }
            else if (Name == "CommandImage")
            {
                return Properties.Resources.TOOLBAR_rs;
            }

            return null;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Form used by the getters: load when initializing, keep the data when already
        /// initialized.
        /// </summary>
        private void Initialize()
        {
            Initialize(true, false);
        }

        /// <summary>
        /// If the culture name is unchanged and already initialized, it returns after an optional
        /// Reset. Otherwise it builds a new environment, loads its settings, resets when asked or
        /// when the culture changed, selects the regional whose name equals the culture name, and
        /// loads when Load is true. For example, a change from "en-US" to "de-DE" rebuilds Env,
        /// clears the catalogues and selects the regional named "de-DE" if one exists.
        /// </summary>
        private void Initialize(bool Load, bool ResetData)
        {
            var context = System.Context;

            // Clearing the flag here makes the full path below run even if Initialized was set by
            // an earlier culture.
            if (InitCultureInfoName != context.Control.CultureInfoName)
            {
                Initialized = false;
            }

            if (Initialized)
            {
                if (ResetData) Reset();
                return;
            }

            Env = new REXEnvironment(REXController.GetProductVersionName(ref context));
            Env.LoadSettings();

            // Reset is done before the selection loop because Reset also selects a regional by the
            // environment's culture and must not override the match below.
            if (ResetData || InitCultureInfoName != context.Control.CultureInfoName)
            {
                Reset();
            }

            // When no regional matches, RegionalRef keeps whatever Reset or an earlier call
            // assigned.
            foreach (REXRegional regional in Env.Settings.Regionals)
            {
                if (regional.Name == context.Control.CultureInfoName)
                {
                    RegionalRef = regional;
                    break;
                }
            }

            // Load is false for the public Load, LoadDefaults and ResetToBuildIn paths because
            // each of them loads its own source right after.
            if (Load)
            {
                LoadRegionalSettings();
            }

            // Stored only after loading so the next call sees the same culture and takes the fast
            // path.
            InitCultureInfoName = context.Control.CultureInfoName;

            Initialized = true;
        }

        /// <summary>
        /// Refreshes RegionalsRef from the environment, then writes preferences.xml into the Engine
        /// folder under the user location.
        /// </summary>
        private bool SaveRegionalSettings()
        {
            RegionalsRef = Env.Settings.Regionals;
            return SaveRegionalSettings(Path.Combine(Env.GetUserLocation(true, false), "Engine"), false);
        }

        private bool LoadRegionalSettings()
        {
            return LoadRegionalSettings(false);
        }

        /// <summary>
        /// Each source is merged into the data left by the earlier ones. A catalogue already
        /// present keeps its attributes and only gains a description and databases not yet matched,
        /// so the user Engine file takes precedence over the catalogue files. Any failing source,
        /// including a missing file, makes the result false while the later sources still run; the
        /// user database scan result is ignored.
        /// </summary>
        private bool LoadRegionalSettings(bool BuildIn)
        {
            Reset();
            var result = true;

            if (!BuildIn)
                result &= LoadRegionalSettings(Path.Combine(Env.GetUserLocation(true, false), "Engine"), false);

            result &= LoadRegionalSettings(Env.GetPath(REXEnvironment.PathType.RegionalsCatalogue), false);
            result &= LoadRegionalSettings(Env.GetPath(REXEnvironment.PathType.ModulesCatalogue), false);
            LoadUserDataBases();

            return result;
        }

        /// <summary>
        /// Rescans the user database folder on the current data without resetting first.
        /// </summary>
        public void RefreshUserDataBases()
        {
            LoadUserDataBases();
        }

        /// <summary>
        /// Each *.xml file in the catalogues' user folder becomes a user database named after the
        /// file without its extension, so "Steel.xml" gives the name "Steel". It is validated
        /// separately against the Regionals and Modules catalogues and can be added to both; the
        /// method returns false when the collection is null or the folder does not exist.
        /// </summary>
        private bool LoadUserDataBases()
        {
            if (CataloguesRef == null) return false;

            var path = CataloguesRef.UserFullPath;

            if (!Directory.Exists(path)) return false;

            var context = System.Context;
            var control = REXController.GetREXLocalCommon(ref context);

            var iface = control.RegionalSettings as IREXLocalRegionalSettings2;
            var dbs = CataloguesRef.GetOne(REXCatalogues.KnownNames.Regionals);
            var dbsM = CataloguesRef.GetOne(REXCatalogues.KnownNames.Modules);

            foreach (var filename in Directory.GetFiles(path, "*.xml"))
            {
                var db = new REXDatabase();
                db.FullPath = filename;
                db.IsUser = true;
                db.Name = Path.GetFileNameWithoutExtension(filename);
                db.FullName = Path.GetFileNameWithoutExtension(filename);

                if (iface.ValidateDataBase(db, dbs))
                    dbs.Databases.Add(db);

                if (iface.ValidateDataBase(db, dbsM))
                    dbsM.Databases.Add(db);
            }

            return true;
        }

        /// <summary>
        /// An empty path returns false. With File false the path is treated as a folder, created if
        /// needed, and preferences.xml inside it is written; exceptions are logged and give false.
        /// </summary>
        private bool SaveRegionalSettings(string FolderOrFile, bool File)
        {
            try
            {
                var Folder = FolderOrFile;
                if (Folder == "") return false;

                var FileName = FolderOrFile;

                if (!File)
                {
                    FileName = Folder + Path.DirectorySeparatorChar + "preferences.xml";

                    Directory.CreateDirectory(Folder);
                    if (!Directory.Exists(Folder)) return false;
                }

                return SaveRegionalSettingsXML(FileName);
            }
            catch (Exception e)
            {
                REXLogger.Set("Engine");
                REXLogger.Log("Load settings xml data exception!", e);

                return false;
            }
        }

        /// <summary>
        /// Same folder handling as the save path, then a missing file returns false without
        /// logging, so an absent optional file does not produce a log entry.
        /// </summary>
        private bool LoadRegionalSettings(string FolderOrFile, bool File)
        {
            try
            {
                var Folder = FolderOrFile;
                if (Folder == "") return false;

                var FileName = FolderOrFile;

                if (!File)
                {
                    FileName = Folder + Path.DirectorySeparatorChar + "preferences.xml";

                    Directory.CreateDirectory(Folder);
                    if (!Directory.Exists(Folder)) return false;
                }

                if (!global::System.IO.File.Exists(FileName)) return false;

                return LoadRegionalSettingsXML(FileName);
            }
            catch (Exception e)
            {
                REXLogger.Set("Engine");
                REXLogger.Log("Load settings xml data exception!", e);

                return false;
            }
        }

        /// <summary>
        /// Clears the catalogue data, the pending relations and the catalogues. When an environment
        /// exists, it reloads the regional list and selects the regional named by the environment's
        /// culture; with no match the selection is left unchanged.
        /// </summary>
        private void Reset()
        {
            CataloguesDataRef.Clear();
            CataloguesRelationsRef.Clear();
            CataloguesRef.Clear();

            if (Env != null)
                if (Env.Settings.Regionals != null)
                {
                    RegionalsRef = Env.Settings.Regionals;

                    foreach (REXRegional regional in Env.Settings.Regionals)
                    {
                        if (regional.Name == Env.GetCultureInfo())
                        {
                            RegionalRef = regional;
                            return;
                        }
                    }
                }
        }

        /// <summary>
        /// Builds ROXML with version 1.0, containing settings/regional (name and user flag), then
        /// catalogues with one catalogue element each, then dynamicupdate only while
        /// processDefaults is set.
        /// </summary>
        private XmlDocument SaveRegionalSettingsXML()
        {
            var Doc = new XmlDocument();
            Doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            // create root element ROXML
            XmlNode NodeRoot = Doc.CreateElement("ROXML");
            XmlAttribute Atribute = Doc.CreateAttribute("version");
            Atribute.Value = "1.0";
            NodeRoot.Attributes.Append(Atribute);
            // create node settings
            XmlNode NodeSettings = Doc.CreateElement("settings");
            XmlNode NodeRegional = Doc.CreateElement("regional");
            Atribute = Doc.CreateAttribute("name");
            // Falls back to "en-US" when no regional is selected, so the written file always names
            // one.
            Atribute.Value = RegionalRef != null ? RegionalRef.Name : "en-US";
            NodeRegional.Attributes.Append(Atribute);
            Atribute = Doc.CreateAttribute("user");
            Atribute.Value = ShowUserDataBases.ToString().ToLower();
            NodeRegional.Attributes.Append(Atribute);
            NodeSettings.AppendChild(NodeRegional);
            NodeRoot.AppendChild(NodeSettings);
            // create node catalogues
            XmlNode NodeCatalogues = Doc.CreateElement("catalogues");
            foreach (REXCatalogue Cat in CataloguesRef)
                AppendCatalogue(Doc, NodeCatalogues, Cat);
            NodeRoot.AppendChild(NodeCatalogues);

            if (processDefaults)
            {
                XmlNode NodeDMU = Doc.CreateElement(TagsRS.DMU);
                Atribute = Doc.CreateAttribute(TagsRS.DMU_GLOBAL);
                Atribute.Value = DMU.Global.ToString().ToLower();
                NodeDMU.Attributes.Append(Atribute);
                Atribute = Doc.CreateAttribute(TagsRS.DMU_MODULESOFF);
                Atribute.Value = GetDMUModules();
                NodeDMU.Attributes.Append(Atribute);
                NodeRoot.AppendChild(NodeDMU);
            }

            Doc.AppendChild(NodeRoot);
            return Doc;
        }

        /// <summary>
        /// Joins the module switches as "name:value" pairs separated by ';'; for example Modules
        /// {A: true, B: false} gives "A:true;B:false", and an empty map gives "".
        /// </summary>
        private string GetDMUModules()
        {
            var res = new List<string>();
            foreach (var key in DMU.Modules.Keys)
            {
                res.Add(key + ":" + DMU.Modules[key].ToString().ToLower());
            }
            return string.Join(";", res.ToArray());
        }

        /// <summary>
        /// Reverses GetDMUModules: entries without a ':' are skipped, a value equal to "true" in
        /// any case gives true and anything else false, existing keys are overwritten, and keys not
        /// in the string keep their values. For example "A:TRUE;B" sets A to true and ignores B.
        /// </summary>
        private void SetDMUModules(string modules)
        {
            foreach (var module in modules.Split(';'))
            {
                var values = module.Split(':');
                if (values.Length > 1)
                {
                    if (!DMU.Modules.ContainsKey(values[0]))
                        DMU.Modules.Add(values[0], values[1].ToLower() == "true");
                    else
                        DMU.Modules[values[0]] = values[1].ToLower() == "true";
                }
            }
        }

        /// <summary>
        /// Writes the document into the string through an XmlTextWriter; exceptions are logged and
        /// the string is left unchanged.
        /// </summary>
        private bool SaveRegionalSettingsXML(ref string XMLString)
        {
            try
            {
                var Doc = SaveRegionalSettingsXML();

                var sw = new StringWriter();
                var xw = new XmlTextWriter(sw);

                Doc.WriteTo(xw);
                XMLString = sw.ToString();
                return true;
            }
            catch (Exception e)
            {
                REXLogger.Set("Engine");
                REXLogger.Log("Error on saving regional settings xml.", e);

                return false;
            }
        }

        /// <summary>
        /// Any write failure, such as a missing folder or a locked file, is logged and reported as
        /// false.
        /// </summary>
        private bool SaveRegionalSettingsXML(string FullPath)
        {
            try
            {
                SaveRegionalSettingsXML().Save(FullPath);
                return true;
            }
            catch (Exception e)
            {
                REXLogger.Set("Engine");
                REXLogger.Log("Error on saving regional settings xml.", e);

                return false;
            }
        }

        /// <summary>
        /// Gives the grouping key for a database's regions; null gives "", and ["en-US", "de-DE"]
        /// gives "en-US;de-DE".
        /// </summary>
        private string RegionsToString(List<string> Regions)
        {
            return Regions == null ? "" : string.Join(";", Regions.ToArray());
        }

        /// <summary>
        /// Writes name, visible, families, userdbs and an optional relation. For catalogues created
        /// from XML, syspaths and a second families value are appended;
        /// XmlAttributeCollection.Append replaces a same-named attribute, so families becomes "no"
        /// when the stored Families flag is false.
        /// </summary>
        private void AppendCatalogue(XmlDocument XmlDoc, XmlNode catsNode, REXCatalogue cat)
        {
            XmlAttribute Atribute;
            // create node catalogue
            var NodeCatalogue = XmlDoc.CreateElement(TagsRS.CATALOGUE);

            Atribute = XmlDoc.CreateAttribute(TagsRS.ANAME);
            Atribute.Value = cat.Name;
            NodeCatalogue.Attributes.Append(Atribute);

            Atribute = XmlDoc.CreateAttribute(TagsRS.AVISIBLE);
            Atribute.Value = cat.Visible.ToString().ToLower();
            NodeCatalogue.Attributes.Append(Atribute);

            Atribute = XmlDoc.CreateAttribute(TagsRS.AFAMILIES);
            Atribute.Value = cat.UseCertificatedFamilies ? TagsRS.VCERTIFICATED : TagsRS.VYES;
            NodeCatalogue.Attributes.Append(Atribute);

            Atribute = XmlDoc.CreateAttribute(TagsRS.AUSERDB);
            Atribute.Value = cat.UserDatabases ? TagsRS.VYES : TagsRS.VNO;
            NodeCatalogue.Attributes.Append(Atribute);

            if (cat.Related != null)
            {
                Atribute = XmlDoc.CreateAttribute(TagsRS.ARELATION);
                Atribute.Value = cat.Related.Name;
                NodeCatalogue.Attributes.Append(Atribute);
            }

            if (CataloguesDataRef.ContainsKey(cat.Name))
            {
                Atribute = XmlDoc.CreateAttribute(TagsRS.ASYSPATHS);
                Atribute.Value = CataloguesDataRef[cat.Name].Syspath;
                NodeCatalogue.Attributes.Append(Atribute);

                Atribute = XmlDoc.CreateAttribute(TagsRS.AFAMILIES);
                Atribute.Value = CataloguesDataRef[cat.Name].Families ? cat.UseCertificatedFamilies ? TagsRS.VCERTIFICATED : TagsRS.VYES : TagsRS.VNO;
                NodeCatalogue.Attributes.Append(Atribute);
            }

            // create node database
            foreach (var group in cat.Databases.GroupBy<REXDatabase, string, REXDatabase>(db => RegionsToString(db.Regions), db => db))
            {
                // create node region
                XmlNode NodeRegionals = XmlDoc.CreateElement(TagsRS.REGIONALS);
                if (group.Key != "")
                {
                    Atribute = XmlDoc.CreateAttribute(TagsRS.ANAME);
                    Atribute.Value = group.Key;
                    NodeRegionals.Attributes.Append(Atribute);
                }

                foreach (var db in group)
                {
                    AppendDatabase(XmlDoc, group.Key == "" ? NodeCatalogue : NodeRegionals, db);
                }

                if (group.Key != "")
                    NodeCatalogue.AppendChild(NodeRegionals);
            }

            catsNode.AppendChild(NodeCatalogue);
        }

        /// <summary>
        /// Writes the name and user flag every time, fullname only when it is non-empty, default
        /// only when the database is selected, and relation only when one is linked; path and
        /// description are not written.
        /// </summary>
        private void AppendDatabase(XmlDocument XmlDoc, XmlNode dbsNode, REXDatabase db)
        {
            XmlAttribute Atribute;
            var NodeDatabase = XmlDoc.CreateElement(TagsRS.DATABASE);

            Atribute = XmlDoc.CreateAttribute(TagsRS.ANAME);
            Atribute.Value = db.Name;
            NodeDatabase.Attributes.Append(Atribute);

            if (!string.IsNullOrEmpty(db.FullName))
            {
                Atribute = XmlDoc.CreateAttribute(TagsRS.AFULLNAME);
                Atribute.Value = db.FullName;
                NodeDatabase.Attributes.Append(Atribute);
            }

            if (db.Selected)
            {
                Atribute = XmlDoc.CreateAttribute(TagsRS.ADEFAULT);
                Atribute.Value = db.Selected.ToString().ToLower();
                NodeDatabase.Attributes.Append(Atribute);
            }

            if (db.Related != null)
            {
                Atribute = XmlDoc.CreateAttribute(TagsRS.ARELATION);
                Atribute.Value = db.Related.Name;
                NodeDatabase.Attributes.Append(Atribute);
            }

            Atribute = XmlDoc.CreateAttribute(TagsRS.AUSER);
            Atribute.Value = db.IsUser.ToString().ToLower();
            NodeDatabase.Attributes.Append(Atribute);

            dbsNode.AppendChild(NodeDatabase);
        }

        /// <summary>
        /// Runs after each document so that relations can point to catalogues that appear later in
        /// that document. Each pending catalogue and database name is looked up, and a missing
        /// catalogue is skipped. The pending list is then emptied so the next document starts
        /// clean.
        /// </summary>
        private void ConnectRelations()
        {
            foreach (var name in CataloguesRelationsRef.Keys)
            {
                var cat = CataloguesRef[name];

                if (cat != null)
                {
                    var catRef = CataloguesRelationsRef[name];
                    cat.Related = CataloguesRef[catRef.Name];

                    if (cat.Related != null)
                        foreach (var dbName in catRef.DatabasesRelations.Keys)
                        {
                            var dbNameRelated = catRef.DatabasesRelations[dbName];
                            foreach (var db in cat.Databases.GetByName(dbName))
                            {
                                if (db != null)
                                    db.Related = cat.Related.Databases[dbNameRelated];
                            }
                        }
                }
            }

            foreach (var name in CataloguesRelationsRef.Keys)
                CataloguesRelationsRef[name].DatabasesRelations.Clear();
            CataloguesRelationsRef.Clear();
        }

        /// <summary>
        /// Every top-level ROXML element is parsed in turn; the first failure returns false before
        /// relations are connected, so links from a failed document are not made.
        /// </summary>
        private bool LoadRegionalSettingsXML(XmlDocument XmlDoc)
        {
            if (XmlDoc == null) return false;
            try
            {
                if (XmlDoc.HasChildNodes)
                {
                    for (int i = 0; i < XmlDoc.ChildNodes.Count; i++)
                    {
                        if (XmlDoc.ChildNodes[i].Name == "ROXML")
                            if (!ParseXMLROXML(XmlDoc.ChildNodes[i])) return false;
                    }
                }
                ConnectRelations();
            }
            catch (Exception e)
            {
                REXLogger.Set("Engine");
                REXLogger.Log("Error on parsing regional settings xml.", e);

                return false;
            }
            return true;
        }

        /// <summary>
        /// With XmlResolver set to null, external resources such as DTDs are not fetched while the
        /// string is parsed; malformed XML is logged and gives false.
        /// </summary>
        private bool LoadRegionalSettingsXML(ref string XMLString)
        {
            try
            {
                var XmlDoc = new XmlDocument();
                XmlDoc.XmlResolver = null;
                XmlDoc.LoadXml(XMLString);
                return LoadRegionalSettingsXML(XmlDoc);
            }
            catch (Exception e)
            {
                REXLogger.Set("Engine");
                REXLogger.Log("Error on parsing regional settings xml.", e);
                return false;
            }
        }

        /// <summary>
        /// Same as the string overload, but reads the XML from the file at FullPath.
        /// </summary>
        private bool LoadRegionalSettingsXML(string FullPath)
        {
            try
            {
                var XmlDoc = new XmlDocument();
                XmlDoc.XmlResolver = null;
                XmlDoc.Load(FullPath);
                return LoadRegionalSettingsXML(XmlDoc);
            }
            catch (Exception e)
            {
                REXLogger.Set("Engine");
                REXLogger.Log("Error on parsing regional settings xml.", e);
                return false;
            }
        }

        /// <summary>
        /// Children are handled in document order: catalogues, then the settings element, then
        /// dynamicupdate only during a defaults load; other elements are ignored.
        /// </summary>
        private bool ParseXMLROXML(XmlNode Node)
        {
            try
            {
                // look inside we need settings node
                if (Node.HasChildNodes) // if node have child nodes
                    for (int i = 0; i < Node.ChildNodes.Count; i++)
                    {
                        if (Node.ChildNodes[i].Name == TagsRS.CATALOGUES)
                            if (!ParseXMLCatalogues(Node.ChildNodes[i])) return false;
                        if (Node.ChildNodes[i].Name == "settings")
                            if (!ParseXMLSettings(Node.ChildNodes[i])) return false;
                        if (processDefaults && Node.ChildNodes[i].Name == TagsRS.DMU)
                        {
                            DMU.Global = Node.ChildNodes[i].GetAttributeAsBool(TagsRS.DMU_GLOBAL);
                            SetDMUModules(Node.ChildNodes[i].GetAttributeAsString(TagsRS.DMU_MODULESOFF));
                        }
                    }
            }
            catch (Exception e)
            {
                REXLogger.Set("Engine");
                REXLogger.Log("Error on parsing regional settings xml.", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// For each catalogue element, a catalogue already present keeps its attributes and only
        /// takes a non-empty description. If it has a related catalogue, a pending relation is
        /// reused or created so this document's database relations can still be linked. Otherwise a
        /// new catalogue is built: visible defaults to true when absent, "certificated" sets
        /// certified families, and "yes" for userdbs (any case) enables user databases. Both cases
        /// then parse the databases.
        /// </summary>
        private bool ParseXMLCatalogues(XmlNode Node)
        {
            try
            {
                // look inside we need catalogue node
                if (Node.HasChildNodes) // if Node have child nodes
                    for (int i = 0; i < Node.ChildNodes.Count; i++)
                    {
                        if (Node.ChildNodes[i].Name == TagsRS.CATALOGUE)
                        {
                            var CatNName = Node.ChildNodes[i].GetAttributeAsString(TagsRS.ANAME);
                            var syspath = Node.ChildNodes[i].GetAttributeAsString(TagsRS.ASYSPATHS);
                            var families = Node.ChildNodes[i].GetAttributeAsString(TagsRS.AFAMILIES);
                            var Cat = CataloguesRef[CatNName];
                            CatalogueRelation RelCat = null;

                            if (Cat != null)
                            {
                                var description = Node.ChildNodes[i].GetAttributeAsString(TagsRS.ADESCRIPTION);
                                if (!string.IsNullOrEmpty(description)) Cat.Description = description;

                                if (Cat.Related != null)
                                {
                                    if (CataloguesRelationsRef.ContainsKey(CatNName))
                                        RelCat = CataloguesRelationsRef[CatNName];
                                    else
                                    {
                                        RelCat = new CatalogueRelation { Name = Cat.Related.Name };
                                        CataloguesRelationsRef.Add(CatNName, RelCat);
                                    }
                                }
                            }
                            else
                            {
                                Cat = new REXCatalogue();
                                Cat.Name = CatNName;
                                // Reached only for a name not yet in the catalogues, and the
                                // catalogue is added right after, so a later element with the same
                                // name in any source takes the existing-catalogue branch.
                                CataloguesDataRef.Add(CatNName, new CatalogueData { Syspath = syspath, Families = families.ToLower() == TagsRS.VCERTIFICATED || families.ToLower() == TagsRS.VYES });

                                if (Node.ChildNodes[i].IsAttribute(TagsRS.AVISIBLE))
                                    Cat.Visible = Node.ChildNodes[i].GetAttributeAsBool(TagsRS.AVISIBLE);
                                else
                                    Cat.Visible = true;

                                Cat.UseCertificatedFamilies = families.ToLower() == TagsRS.VCERTIFICATED;

                                if (Node.ChildNodes[i].IsAttribute(TagsRS.AUSERDB))
                                {
                                    var val = Node.ChildNodes[i].GetAttributeAsString(TagsRS.AUSERDB);
                                    Cat.UserDatabases = val.ToLower() == TagsRS.VYES;
                                }

                                // The relation is recorded only as a name here, because the
                                // related catalogue may appear later in the document.
                                if (Node.ChildNodes[i].IsAttribute(TagsRS.ARELATION))
                                {
                                    var CatRel = Node.ChildNodes[i].GetAttributeAsString(TagsRS.ARELATION);
                                    if (!string.IsNullOrEmpty(CatRel))
                                    {
                                        RelCat = new CatalogueRelation { Name = CatRel };
                                        CataloguesRelationsRef.Add(CatNName, RelCat);
                                    }
                                }
                                CataloguesRef.Add(Cat);
                            }

                            // parse catalogue
                            ParseXMLCatalogue(Node.ChildNodes[i], Cat, RelCat, null, syspath);
                        }
                    }
            }
            catch (Exception e)
            {
                REXLogger.Set("Engine");
                REXLogger.Log("Error on parsing regional settings xml.", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called once per catalogue element and again, recursively, for each regionals element,
        /// whose name is passed on as Regionals. Each database element either updates the
        /// description of existing databases with the same name and region string, or becomes a new
        /// database whose Regions come from splitting Regionals on ';'. For example "en-US;en-GB"
        /// gives ["en-US", "en-GB"], and an existing database matches only if its regions join to
        /// exactly that string, in the same order.
        /// </summary>
        private bool ParseXMLCatalogue(XmlNode Node, REXCatalogue Catalogue, CatalogueRelation RelCatalogue, string Regionals, string Syspaths)
        {
            try
            {
                var context = System.Context;
                var iface = REXController.GetREXLocalCommon(ref context).RegionalSettings as IREXLocalRegionalSettings2;

                // The syspaths value is used only when the catalogue has no path yet, so the first
                // source to give one keeps it.
                if (string.IsNullOrEmpty(Catalogue.FullPath) && !string.IsNullOrEmpty(Syspaths))
                {
                    Catalogue.FullPath = Syspaths;
                    iface.SetDataBasePath(Catalogue);
                }

                // Lets the local settings interface fill the collection's user folder when it is
                // empty; LoadUserDataBases later reads that folder.
                if (string.IsNullOrEmpty(Catalogue.Catalogues.UserFullPath) && string.IsNullOrEmpty(Catalogue.Catalogues.UserFullPath))
                    iface.SetDataBasePath(Catalogue.Catalogues);

                // look inside we need regionals or database node
                if (Node.HasChildNodes) // if Node have child nodes
                    for (int i = 0; i < Node.ChildNodes.Count; i++)
                    {
                        if (Node.ChildNodes[i].Name == TagsRS.REGIONALS)
                        {
                            var regionals = Node.ChildNodes[i].GetAttributeAsString(TagsRS.ANAME);
                            ParseXMLCatalogue(Node.ChildNodes[i], Catalogue, RelCatalogue, regionals, Syspaths);
                        }

                        if (Node.ChildNodes[i].Name == TagsRS.DATABASE)
                        {
                            var NDBName = Node.ChildNodes[i].GetAttributeAsString(TagsRS.ANAME);
                            var dbs = new List<REXDatabase>();
                            // With no Regionals, only databases without regions match. With
                            // Regionals, databases without regions are skipped by the first test,
                            // which also keeps the join from seeing a null list.
                            foreach (var d in Catalogue.Databases)
                                if (d.Regions != null || string.IsNullOrEmpty(Regionals))
                                    if (d.Name == NDBName)
                                        if ((d.Regions == null && string.IsNullOrEmpty(Regionals)) || string.Join(";", d.Regions.ToArray()) == Regionals)
                                            dbs.Add(d);

                            if (dbs != null && dbs.Count() > 0)
                            {
                                foreach (REXDatabase db in dbs)
                                {
                                    var desc = Node.ChildNodes[i].GetAttributeAsString(TagsRS.ADESCRIPTION);
                                    if (!string.IsNullOrEmpty(desc)) db.Description = desc;
                                }
                            }
                            else
                            {
                                var DB = new REXDatabase();
                                DB.Name = NDBName;
                                DB.FullName = Node.ChildNodes[i].GetAttributeAsString(TagsRS.AFULLNAME);
                                DB.Description = Node.ChildNodes[i].GetAttributeAsString(TagsRS.ADESCRIPTION);
                                DB.IsUser = Node.ChildNodes[i].GetAttributeAsBool(TagsRS.AUSER);

                                if (string.IsNullOrEmpty(Regionals))
                                    DB.Regions = null;
                                else
                                    DB.Regions = new List<string>(Regionals.Split(';'));

                                // The default attribute becomes Selected; the path comes from the
                                // catalogue's syspaths and is then completed by the local settings
                                // interface.
                                DB.Selected = Node.ChildNodes[i].GetAttributeAsBool(TagsRS.ADEFAULT);
                                DB.FullPath = Syspaths;
                                iface.SetDataBasePath(DB);

                                // Database relations are recorded only when the catalogue has a
                                // pending relation, and only the first relation for each database
                                // name is kept.
                                if (RelCatalogue != null)
                                    if (Node.ChildNodes[i].IsAttribute(TagsRS.ARELATION))
                                    {
                                        var dbRel = Node.ChildNodes[i].GetAttributeAsString(TagsRS.ARELATION);
                                        if (!string.IsNullOrEmpty(dbRel))
                                            if (!RelCatalogue.DatabasesRelations.ContainsKey(NDBName))
                                                RelCatalogue.DatabasesRelations.Add(NDBName, dbRel);
                                    }

                                Catalogue.Databases.Add(DB);
                            }
                        }
                    }
            }
            catch (Exception e)
            {
                REXLogger.Set("Engine");
                REXLogger.Log("Error on parsing regional settings xml.", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the selected regional's name and the user flag. The selection changes only when
        /// the name matches an entry in RegionalsRef; ShowUserDataBases is overwritten from the
        /// attribute every time.
        /// </summary>
        private bool ParseXMLSettings(XmlNode Node)
        {
            try
            {
                // look inside we need regional node
                if (Node.HasChildNodes) // if node have child nodes
                    for (int i = 0; i < Node.ChildNodes.Count; i++)
                    {
                        if (Node.ChildNodes[i].Name == "regional")
                        {

                            var nRegional = Node.ChildNodes[i].GetAttributeAsString(TagsRS.ANAME);
                            ShowUserDataBases = Node.ChildNodes[i].GetAttributeAsBool(TagsRS.AUSER);

                            foreach (var regional in RegionalsRef)
                            {
                                if (nRegional == regional.Name)
                                {
                                    RegionalRef = regional;
                                    break;
                                }
                            }
                        }
                    }
            }
            catch (Exception e)
            {
                REXLogger.Set("Engine");
                REXLogger.Log("Error on parsing regional settings xml.", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the selection directly, with no check against the regional list; a later save
        /// writes this regional's name.
        /// </summary>
        internal void SetRegional(REXRegional regional)
        {
            RegionalRef = regional;
        }

        #endregion
    }
}
