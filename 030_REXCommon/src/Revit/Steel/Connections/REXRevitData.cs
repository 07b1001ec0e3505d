/*
 * Caches the active document's families and its steel and concrete materials, and resolves content
 * categories to regional catalogue databases for family lookups. Initialize must run before
 * GetMaterial, ClearAll or the list properties are used, because it creates those collections, and
 * each call replaces them with fresh ones. Families and materials are kept in name-sorted lists. A
 * separate map records which database names have been marked as loaded for each content type.
 */
using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using Autodesk.REX.Framework.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using REX.API.Steel;
using REX.Common.Revit.Geometry;
using REX.Common.Revit.Steel;
using REX.ContentGenerator.Converters;
using REX.ContentGenerator.Families;
using REX.Foundation;
using REX.Foundation.Forms;

namespace REX.Common.Revit.Steel.Connections
{
    public abstract class REXRevitData : REXExtensionObject
    {
        #region variables

        protected List<Material> materialSteelList;
        protected List<string> materialSteelNames;
        protected List<Material> materialConcreteList;
        protected List<string> materialConcreteNames;
        protected Dictionary<string, Family> familyList;
        protected REXFamilyConverter rexConverter;
        /// <summary>
        /// For each content type, the database names marked loaded through AddDb2Map. It is created
        /// in the constructor, so it survives Initialize.
        /// </summary>
        protected Dictionary<EContentType, List<string>> DBLoaded;

        #endregion

        #region abstract methods

        public abstract bool OnRegionalSettingsChanged();
        public abstract void SetDatabasesToData(bool RegionalSettings);
        public abstract void LoadDB(EContentType type, string dbName);
        public abstract void ClearDB(EContentType type);

        #endregion

        #region basic

        /// <summary>
        /// Read from the extension at every access rather than stored.
        /// </summary>
        public ExternalCommandData CommandData
        {
            get { return ThisExtension.Revit.CommandData(); }
        }

        public List<string> MaterialSteelNames
        {
            get { return materialSteelNames; }
        }

        public List<string> MaterialConcreteNames
        {
            get { return materialConcreteNames; }
        }

        public Dictionary<string, Family> Families
        {
            get { return familyList; }
        }

        #endregion

        public REXRevitData(REXExtension Extension) : base(Extension)
        {
            rexConverter = new REXFamilyConverter();
            DBLoaded = new Dictionary<EContentType, List<string>>();
        }

        public virtual void Initialize()
        {
            // Each call creates new collections, so lists handed out earlier through the
            // properties are not updated by a later Initialize.
            familyList = new Dictionary<string, Family>();
            materialSteelList = new List<Material>();
            materialSteelNames = new List<string>();
            materialConcreteNames = new List<string>();
            materialConcreteList = new List<Material>();
            var elements = REXGeometryRvt.FilterElements(CommandData.Application.ActiveUIDocument.Document,
                new[] {typeof(Family), typeof(Material)});
            foreach (Element e in elements)
            {
                Family f = e as Family;
                // Families are keyed by name; when two share a name, the first one found is kept.
                if (f != null && !familyList.ContainsKey(f.Name))
                    familyList.Add(f.Name, f);
                Material o = e as Material;
                if (o != null)
                {
                    // Materials are split by structural asset class: Metal goes to the steel
                    // lists, Concrete to the concrete lists, and any other class is dropped.
                    var type = REXGeometryRvt.GetStructuralMaterialType(o);
                    if (type == StructuralAssetClass.Metal)
                    {
                        materialSteelList.Add(o);
                        materialSteelNames.Add(o.Name);
                    }
                    else if (type == StructuralAssetClass.Concrete)
                    {
                        materialConcreteList.Add(o);
                        materialConcreteNames.Add(o.Name);
                    }
                }
            }
            // Material lists and name lists both use culture-sensitive string ordering, so the
            // name at index i in a name list is the name of the material at index i in its
            // material list.
            materialSteelList.Sort(CompareMaterialByName);
            materialSteelNames.Sort();
            materialConcreteList.Sort(CompareMaterialByName);
            materialConcreteNames.Sort();
            // The return value is not used here.
            OnRegionalSettingsChanged();
        }

        public void SetDatabasesToData()
        {
            // The non-regional pass runs before the regional one.
            SetDatabasesToData(false);
            SetDatabasesToData(true);
        }

        #region common functions

        /// <summary>
        /// Orders by Name with String.CompareTo, which is culture-sensitive.
        /// </summary>
        private static int CompareMaterialByName(Material arg1, Material arg2)
        {
            return arg1.Name.CompareTo(arg2.Name);
        }

        #endregion

        #region unconventional functions

        /// <summary>
        /// Linear search of the steel list only, with an exact case-sensitive match, so a concrete
        /// material name or an unknown name returns null.
        /// </summary>
        public Material GetMaterial(string name)
        {
            for (var i = 0; i <= materialSteelList.Count - 1; i++)
                if (materialSteelList[i].Name == name)
                    return materialSteelList[i];
            return null;
        }

        #endregion

        /// <summary>
        /// Empties the existing collections in place, so lists obtained through the properties also
        /// become empty; it fails if Initialize has not run.
        /// </summary>
        public virtual void ClearAll()
        {
            materialSteelList.Clear();
            materialSteelNames.Clear();
            materialConcreteList.Clear();
            materialConcreteNames.Clear();
            familyList.Clear();
        }

        /// <summary>
        /// Uses the database selected for the current region; with none selected, the converter is
        /// given an empty path.
        /// </summary>
        public List<REXFamilyType> GetFamilyList(ECategoryType ContentCategory)
        {
            var path = GetDBPath(ContentCategory);
            return rexConverter.GetFamilies(path, ContentCategory);
        }

        public List<REXFamilyType> GetFamilyList(ECategoryType ContentCategory, string dbName)
        {
            // Looks the database up by name in the category's catalogue and returns an empty list
            // if the catalogue or the database is missing.
            var cat = ThisExtension.Preferences.PreferencesBase2.RegionalSettings.Catalogues.GetOne(GetRegionalCategory(ContentCategory));
            if (cat != null)
            {
                var db = cat.Databases.GetByNameOne(dbName);
                if (db != null)
                {
                    return rexConverter.GetFamilies(db.FullPath, ContentCategory);
                }
            }
            return new List<REXFamilyType>();
        }

        private REXCatalogues.KnownNames GetRegionalCategory(ECategoryType ContentCategory)
        {
            // Bolt and material categories both resolve to the Materials catalogue, plate
            // thickness and sections to Sections, and bolt gauges to Holes; anything unlisted
            // falls back to Raw.
            switch (ContentCategory)
            {
                case ECategoryType.BoltFamilyCategory:
                case ECategoryType.MaterialFamilyCategory:
                    return REXCatalogues.KnownNames.Materials;
                case ECategoryType.WeldFamilyCategory:
                    return REXCatalogues.KnownNames.Welds;
                case ECategoryType.PlateThicknessCategory:
                case ECategoryType.SectionFamilyCategory:
                    return REXCatalogues.KnownNames.Sections;
                case ECategoryType.BoltFamilyCategoryGauges:
                    return REXCatalogues.KnownNames.Holes;
                default:
                    return REXCatalogues.KnownNames.Raw;
            }
        }

        private ECategoryType GetCategory(EContentType ContentCategory)
        {
            // Only material, section, bolt and weld content have a family category. Other content
            // types become UnknownCategory, which GetRegionalCategory sends to Raw.
            switch (ContentCategory)
            {
                case EContentType.Material:
                    return ECategoryType.MaterialFamilyCategory;
                case EContentType.Section:
                    return ECategoryType.SectionFamilyCategory;
                case EContentType.Bolt:
                    return ECategoryType.BoltFamilyCategory;
                case EContentType.Weld:
                    return ECategoryType.WeldFamilyCategory;
                default:
                    return ECategoryType.UnknownCategory;
            }
        }

        private string GetDBPath(ECategoryType type)
        {
            // Same catalogue lookup as GetDBName, but returns the database's full path.
            var db = ThisExtension.Preferences.PreferencesBase2.RegionalSettings.Catalogues.GetOne(GetRegionalCategory(type)).Databases.GetSelectedByRegionOne(ThisExtension.Preferences.PreferencesBase2.RegionalSettings.Selected);
            if (db == null) return "";
            return db.FullPath;
        }

        /// <summary>
        /// Name of the database selected for the current region, or an empty string when none is
        /// selected.
        /// </summary>
        private string GetDBName(ECategoryType type)
        {
            var db = ThisExtension.Preferences.PreferencesBase2.RegionalSettings.Catalogues.GetOne(GetRegionalCategory(type)).Databases.GetSelectedByRegionOne(ThisExtension.Preferences.PreferencesBase2.RegionalSettings.Selected);
            if (db == null) return "";
            return db.Name;
        }

        protected bool IfDbMapContains(EContentType category, string dbname)
        {
            // A content type that was never added gives false.
            if (DBLoaded.ContainsKey(category)) return DBLoaded[category].Contains(dbname);
            return false;
        }

        /// <summary>
        /// Creates the list on first use and appends without a duplicate check, so the same name
        /// can appear more than once.
        /// </summary>
        protected void AddDb2Map(EContentType category, string dbname)
        {
            if (!DBLoaded.ContainsKey(category))
            {
                DBLoaded.Add(category, new List<string>());
            }

            DBLoaded[category].Add(dbname);
        }

        protected void AddDb2Map(EContentType category)
        {
            // Records the currently selected database. For example, Weld maps to
            // WeldFamilyCategory, then to the Welds catalogue, whose selected database name is
            // added.
            AddDb2Map(category, GetDBName(GetCategory(category)));
        }

        protected void ClearDbMap(EContentType category)
        {
            // Keeps the key but empties its list, so IfDbMapContains returns false for every name
            // until something is added again.
            if (DBLoaded.ContainsKey(category))
            {
                DBLoaded[category].Clear();
            }
        }
    }
}
