/*
 * Looks up bundled family template and library files by category or family name and by unit
 * measure, returning paths relative to a Resources folder. Metric selects the metric tables, and
 * every other unit measure selects the imperial ones. It also answers two yes/no questions:
 * whether a Revit built-in category is in the supported set, and whether a category name may be
 * created from a form.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using WSMDotNetWrapper;

namespace AXMImporterWrapper
{
    public class FamilyCategoryHelper
    {
        // List of categories with built-in templates.
        private static HashSet<BuiltInCategory> supportedCategories = new HashSet<BuiltInCategory>() {
            BuiltInCategory.OST_Casework,
            BuiltInCategory.OST_Entourage,
            BuiltInCategory.OST_FurnitureSystems,
            BuiltInCategory.OST_Parking,
            BuiltInCategory.OST_Site,
            BuiltInCategory.OST_GenericModel,
            BuiltInCategory.OST_Furniture,
            BuiltInCategory.OST_SpecialityEquipment,
            BuiltInCategory.OST_Mass
        };

        /// <summary>
        /// Keyed by category display name. The empty name maps to the mass template, just like
        /// "Mass". Lookups use the default case-sensitive string comparison, so "casework" finds
        /// nothing.
        /// </summary>
        private static Dictionary<string, string> TemplatePathsMetric = new Dictionary<string, string>() {
            { "", "Templates\\Metric\\MassTemplateMetric.rft" },
            { "Mass", "Templates\\Metric\\MassTemplateMetric.rft" },
            { "Casework", "Templates\\Metric\\Casework.rft" },
            { "Entourage", "Templates\\Metric\\Entourage.rft" },
            { "Furniture Systems", "Templates\\Metric\\Furniture System.rft" },
            { "Parking", "Templates\\Metric\\Parking.rft" },
            { "Site", "Templates\\Metric\\Site.rft" },
            { "Generic Models", "Templates\\Metric\\Generic Model.rft" },
            { "Furniture", "Templates\\Metric\\Furniture.rft" },
            { "Specialty Equipment", "Templates\\Metric\\Specialty Equipment.rft" },
            { "Uncategorized", "Templates\\Metric\\Uncategorized.rft" }
        };

        /// <summary>
        /// Same keys as the metric table, pointing at the imperial template files.
        /// </summary>
        private static Dictionary<string, string> TemplatePathsImperial = new Dictionary<string, string>() {
            { "", "Templates\\Imperial\\MassTemplateImperial.rft" },
            { "Mass", "Templates\\Imperial\\MassTemplateImperial.rft" },
            { "Casework", "Templates\\Imperial\\Casework.rft" },
            { "Entourage", "Templates\\Imperial\\Entourage.rft" },
            { "Furniture Systems", "Templates\\Imperial\\Furniture System.rft" },
            { "Parking", "Templates\\Imperial\\Parking.rft" },
            { "Site", "Templates\\Imperial\\Site.rft" },
            { "Generic Models", "Templates\\Imperial\\Generic Model.rft" },
            { "Furniture", "Templates\\Imperial\\Furniture.rft" },
            { "Specialty Equipment", "Templates\\Imperial\\Specialty Equipment.rft" },
            { "Uncategorized", "Templates\\Imperial\\Uncategorized.rft" }
        };

        /// <summary>
        /// Keyed by family file name including the .rfa extension, for example "Sofa.rfa".
        /// </summary>
        private static Dictionary<string, string> LibraryPathsMetric = new Dictionary<string, string>() {
            { "Bed-Standard.rfa", "Library\\Metric\\Bed-Standard.rfa" },
            { "Table-Dining.rfa", "Library\\Metric\\Table-Dining.rfa" },
            { "Chair-Desk.rfa", "Library\\Metric\\Chair-Desk.rfa" },
            { "Desk.rfa", "Library\\Metric\\Desk.rfa" },
            { "Sofa.rfa", "Library\\Metric\\Sofa.rfa" },
            { "Table-Coffee.rfa", "Library\\Metric\\Table-Coffee.rfa" }
        };

        private static Dictionary<string, string> LibraryPathsImperial = new Dictionary<string, string>() {
            { "Bed-Standard.rfa", "Library\\Imperial\\Bed-Standard.rfa" },
            { "Table-Dining.rfa", "Library\\Imperial\\Table-Dining.rfa" },
            { "Chair-Desk.rfa", "Library\\Imperial\\Chair-Desk.rfa" },
            { "Desk.rfa", "Library\\Imperial\\Desk.rfa" },
            { "Sofa.rfa", "Library\\Imperial\\Sofa.rfa" },
            { "Table-Coffee.rfa", "Library\\Imperial\\Table-Coffee.rfa" }
        };

        /// <summary>
        /// The empty name and "Mass" are the only names accepted, and matching is exact and
        /// case-sensitive.
        /// </summary>
        private static List<string> CategoriesCanBeCreatedUsingForm = new List<string>() { "", "Mass" };

        /// <summary>
        /// Prepended to every returned path, and the result stays relative.
        /// </summary>
        private static string GetPrefix()
        {
            return "Resources\\";
        }
        // From unit measure  and fmaily cateogry, we could get a template path.
        // Category Name is the string returned by FamilyInstance.Category.Name
        // returns true, if the template path is filled successfully, and false otherwise
        public static bool GetTemplatePath(string categoryName, UnitMeasure unitMeasure, out string path)
        {
            bool bFound = false;
            string templatePath = null;
            // Any unit measure other than Metric falls through to the imperial table. Example:
            // ("Casework", Metric) yields Resources\Templates\Metric\Casework.rft.
            if (unitMeasure == UnitMeasure.Metric)
            {
                bFound = TemplatePathsMetric.TryGetValue(categoryName, out templatePath);
            } else
            {
                bFound = TemplatePathsImperial.TryGetValue(categoryName, out templatePath);
            }

            if (bFound)
            {
                path = GetPrefix() + templatePath;
            }
            else
            {
                // A miss sets path to null and returns false. A null categoryName makes
                // TryGetValue throw ArgumentNullException instead.
                path = null;
            }

            return bFound;
        }

      
        // Use family name to look for constant family path of the given unit measure.
        // Returns true if it exists and false otherwise
        public static bool GetFamilyPath(string familyName, UnitMeasure unitMeasure, out string path)
        {
            bool bFound = false;
            string jsonPath = null;
            if (unitMeasure == UnitMeasure.Metric)
            {
                // Example: ("Sofa.rfa", Imperial) finds Library\Imperial\Sofa.rfa and returns
                // Resources\Library\Imperial\Sofa.rfa. A name given without the extension misses.
                bFound = LibraryPathsMetric.TryGetValue(familyName, out jsonPath);
            } else
            {
                bFound = LibraryPathsImperial.TryGetValue(familyName, out jsonPath);
            }

            if (bFound)
            {
                path = GetPrefix() + jsonPath;
            }
            else
            {
                path = null;
            }
            return bFound;
        }

        public static bool CanCategoryBeCreatedUsingForm(string categoryName)
        {
            return CategoriesCanBeCreatedUsingForm.Contains(categoryName);
        }

        /// <summary>
        /// Checks membership in supportedCategories, a set of nine built-in categories. It is
        /// independent of the name-keyed template tables, so "Uncategorized" has a template but no
        /// entry here.
        /// </summary>
        public static bool IsCategorySupported(BuiltInCategory categoryId)
        {
            return supportedCategories.Contains(categoryId);
        }
    }
   
}
