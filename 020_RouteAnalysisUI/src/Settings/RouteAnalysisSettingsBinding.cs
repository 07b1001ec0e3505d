/*
 * Construction copies the document's RouteAnalysisSettings into local fields and builds a
 * name-sorted list of category rows: visible, top-level model built-in categories that are not
 * excluded, plus one synthetic Imports row. The dialog edits these copies. SaveChanges compares
 * them with the stored settings and writes them back in one transaction only if something differs.
 * Built-in rows feed the ignored category id list, while the Imports row's flag feeds
 * IgnoreImports. The document is held in a static field, so GetSettingsDocument returns the
 * document given to the most recent constructor call.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using RouteAnalysisUI.Properties;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UI = System.Windows.Controls;

namespace RouteAnalysisUI.Settings
{
    /// <summary>
    /// View model for the RouteAnalysisSettings dialog.
    /// Provides data binding between each property, 
    /// and also provides validation capability.
    /// </summary>
    public class RouteAnalysisSettingsBinding : INotifyPropertyChanged
    {
        #region Ctor & Properties
        public event PropertyChangedEventHandler PropertyChanged;
        public double AnalysisZoneTopOffset
        {
            get { return m_zoneTopOffset; }
            set { if (value != m_zoneTopOffset) { m_zoneTopOffset = value; NotifyPropertyChanged("AnalysisZoneTopOffset"); } }
        }
        public double AnalysisZoneBottomOffset
        {
            get { return m_zoneBottomOffset; }
            set { if (value != m_zoneBottomOffset) { m_zoneBottomOffset = value; NotifyPropertyChanged("AnalysisZoneBottomOffset"); } }
        }
        public bool EnableIgnoredCategoryIds
        {
            get { return m_enableIgnoredCategoryIds; }
            set { if (value != m_enableIgnoredCategoryIds) { m_enableIgnoredCategoryIds = value; NotifyPropertyChanged("EnableIgnoredCategoryIds"); } }
        }
        public List<CategoryBinding> Categories
        {
            get { return m_categories; }
            set { if (value != m_categories) { m_categories = value; NotifyPropertyChanged("Categories"); } }
        }
        /// <summary>
        /// Derived from the Imports row's flag, not from m_ignoreImports; false when no list was
        /// built or the list has no Imports row.
        /// </summary>
        private bool IgnoreImports
        {
            get
            {
                if (Categories != null)
                {
                    CategoryBinding importsBinding = Categories.FirstOrDefault(catBinding => catBinding.Id == CategoryBinding.IMPORTS_ID);
                    if (importsBinding != null)
                        return importsBinding.IsIgnoredByPathOfTravel;
                }
                return false;
            }
        }
        /// <summary>
        /// Only built-in rows are taken, so the Imports row's id never reaches the stored ignored
        /// ids; an empty list is returned when no categories were built.
        /// </summary>
        private List<ElementId> IgnoredCategoryIds
        {
            get
            {
                if (Categories != null)
                    return Categories.Where(catBinding => catBinding.IsBuiltIn && catBinding.IsIgnoredByPathOfTravel).Select(catBinding => catBinding.Id).ToList();
                else
                    return new List<ElementId>();
            }
        }

        public RouteAnalysisSettingsBinding(Document revitDoc)
        {
            // The values are copied so edits stay local until SaveChanges writes them back through
            // m_raSettings.
            m_raSettings = RouteAnalysisSettings.GetRouteAnalysisSettings(revitDoc);
            m_enableIgnoredCategoryIds = m_raSettings.EnableIgnoredCategoryIds;
            m_zoneBottomOffset = m_raSettings.AnalysisZoneBottomOffset;
            m_zoneTopOffset = m_raSettings.AnalysisZoneTopOffset;
            m_ignoreImports = m_raSettings.IgnoreImports;
            m_minimumLength = m_raSettings.MinimumLength;
            // The document must be stored before BuildCategoryList, which reads it. Because the
            // field is static, this also replaces what GetSettingsDocument returns for every
            // instance.
            m_settingsDoc = revitDoc;
            BuildCategoryList();
        }
        /// <summary>
        /// Get all category list
        /// </summary>
        private void BuildCategoryList()
        {
            // When the document or its category collection is unavailable, m_categories stays
            // null, and the getters above fall back to false or an empty list.
            if (m_settingsDoc?.Settings?.Categories != null)
            {
                // Sets give quick membership checks for each of the many enum values scanned
                // below.
                HashSet<ElementId> ignored = new HashSet<ElementId>(m_raSettings.GetIgnoredCategoryIds());
                HashSet<ElementId> excluded = new HashSet<ElementId>(m_raSettings.GetExcludedCategoryIds());

                List<CategoryBinding> catBindings = new List<CategoryBinding>();
                foreach (BuiltInCategory builtInCat in System.Enum.GetValues(typeof(BuiltInCategory)))
                {
                    if (!excluded.Contains(new ElementId(builtInCat)))
                    {
                        Category cat = null;
                        try
                        {
                            // Every BuiltInCategory value is tried. A lookup that throws is
                            // treated the same as one that finds nothing, and that value gets no
                            // row.
                            cat = m_settingsDoc.Settings.Categories[builtInCat];
                        }
                        catch
                        {
                            // Expected - catching here to ignore missing built-ins from other disciplines
                            cat = null;
                        }

                        // Only categories shown in the UI, of model type and with no parent get a
                        // row, so subcategories and annotation categories are left out.
                        if ((cat != null) && cat.IsVisibleInUI && (cat.CategoryType == CategoryType.Model) && (cat.Parent == null))
                        {
                            catBindings.Add(new CategoryBinding
                            {
                                Id = cat.Id,
                                IsBuiltIn = true,
                                Name = cat.Name,
                                IsIgnoredByPathOfTravel = ignored.Contains(cat.Id)
                            });
                        }
                    }
                }

                // The Imports row is not a built-in category: it uses the reserved IMPORTS_ID and
                // starts from the stored IgnoreImports flag.
                catBindings.Add(new CategoryBinding
                {
                    Id = CategoryBinding.IMPORTS_ID,
                    IsBuiltIn = false,
                    Name = Resources.StringImports,
                    IsIgnoredByPathOfTravel = m_raSettings.IgnoreImports
                });

                // Sorting by display name places the Imports row alphabetically among the built-in
                // rows.
                m_categories = catBindings.OrderBy(cat => cat.Name).ToList();
            }
        }

        internal static Autodesk.Revit.DB.Document GetSettingsDocument()
        {
            return m_settingsDoc;
        }
        #endregion 

        #region Methods
        /// <summary>
        /// Saves the values in the AnalysisSettings dialog into the 
        /// underlying RouteAnalysisSettings
        /// </summary>
        public void SaveChanges()
        {
            // Only bother saving if something actually changed
            if (!SettingsChanged())
                return;

            // All five values are written inside one transaction on the settings' own document and
            // are committed together.
            using (Transaction t = new Transaction(m_raSettings.Document, "Edit RouteAnalysis Settings"))
            {
                t.Start();
                m_raSettings.EnableIgnoredCategoryIds = EnableIgnoredCategoryIds;
                // Replaces the stored ignored ids with the built-in rows that are currently
                // flagged.
                m_raSettings.SetIgnoredCategoryIds(IgnoredCategoryIds);
                m_raSettings.AnalysisZoneBottomOffset = AnalysisZoneBottomOffset;
                m_raSettings.AnalysisZoneTopOffset = AnalysisZoneTopOffset;
                m_raSettings.IgnoreImports = IgnoreImports;
                t.Commit();
            }
        }

        /// <summary>
        /// Checks to see if any settings changed
        /// </summary>
        protected bool SettingsChanged()
        {
            if (EnableIgnoredCategoryIds != m_raSettings.EnableIgnoredCategoryIds)
                return true;

            ICollection<ElementId> ignoredCategoryIds = m_raSettings.GetIgnoredCategoryIds();
            IList<ElementId> currentIgnoredCategroyIds = this.IgnoredCategoryIds;
            // Comparing counts and then checking for ids missing from the stored set catches both
            // resizing and swapping: with stored {A,B} and current {A,C} the counts match, but
            // Except yields C, so the settings count as changed.
            if (currentIgnoredCategroyIds.Count != ignoredCategoryIds.Count || currentIgnoredCategroyIds.Except(ignoredCategoryIds).Any())
                return true;

            if (this.AnalysisZoneBottomOffset != m_raSettings.AnalysisZoneBottomOffset)
                return true;

            if (this.AnalysisZoneTopOffset != m_raSettings.AnalysisZoneTopOffset)
                return true;

            // IgnoreImports is read from the Imports row here, so toggling that row alone is
            // enough to trigger a save.
            if (this.IgnoreImports != m_raSettings.IgnoreImports)
                return true;

            return false;
        }

        /// <summary>
        /// Notifies the UI that a property has been changed 
        /// to trigger a property refresh
        /// </summary>
        /// <param name="propertyName">Name of the property that has changed</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region Fields

        // The route analysis settings we'll bind, which lets us easily commit the 
        // user's changes
        private RouteAnalysisSettings m_raSettings;
        private bool m_enableIgnoredCategoryIds;
        private List<CategoryBinding> m_categories;
        private bool m_ignoreImports;
        private double m_zoneTopOffset;
        private double m_zoneBottomOffset;
        /// <summary>
        /// Static, so it is shared across all instances and overwritten by each constructor call.
        /// </summary>
        private static Document m_settingsDoc;
        double m_minimumLength = 1.0;
        #endregion
    }
}
