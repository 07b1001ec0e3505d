// Stand-in for the maker's native fitting and accessory table calculators (FittingAndAccessoryCalculationManaged:
// KFactorTablePipePressureDropCalculator, AshraeTableDuctPressureDropCalculator). They compute the loss
// coefficient from the coefficient tables of the fitting's document: elements of category "KFactorTable"
// (pipe) or "AshraeTable" (duct), named by the table, with the parameters
//   Part Type = the part type of the fittings the table applies to (e.g. Elbow),
//   Table     = "diameter:coefficient" pairs separated by ',' (e.g. 1:0.75,2:0.57).
// The coefficient is interpolated linearly over the diameter of the fitting's first connector, and held at
// the first or last row outside the table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;

namespace FittingAndAccessoryCalculationManaged
{
    public static class KFactorTablePipePressureDropCalculator
    {
        /// <summary>Sets every item's coefficient from the fitting's table; tableName is the table used ("" when none applies).</summary>
        public static bool calculate(PipeFittingAndAccessoryPressureDropData data, ref string tableName)
        {
            double? k = CoefficientTables.Calculate("KFactorTable", data.GetPipeFittingAndAccessoryData(), ref tableName);
            if (k == null) return false;
            foreach (PipeFittingAndAccessoryPressureDropItem item in data.GetPresureDropItems())
                item.Coefficient = k.Value;
            return true;
        }

        /// <summary>Adds the names of the tables that apply to the fitting.</summary>
        public static void getValidTableNames(PipeFittingAndAccessoryData data, List<string> tableNames)
        {
            tableNames.AddRange(CoefficientTables.Valid("KFactorTable", data).Select(t => t.Name));
        }
    }

    public static class AshraeTableDuctPressureDropCalculator
    {
        /// <summary>Sets every item's coefficient from the fitting's table; tableName is the table used ("" when none applies).</summary>
        public static bool calculate(DuctFittingAndAccessoryPressureDropData data, ref string tableName)
        {
            double? k = CoefficientTables.Calculate("AshraeTable", data.GetDuctFittingAndAccessoryData(), ref tableName);
            if (k == null) return false;
            foreach (DuctFittingAndAccessoryPressureDropItem item in data.GetPresureDropItems())
                item.Coefficient = k.Value;
            return true;
        }

        /// <summary>Adds the names of the tables that apply to the fitting.</summary>
        public static void getValidTableNames(DuctFittingAndAccessoryData data, List<string> tableNames)
        {
            tableNames.AddRange(CoefficientTables.Valid("AshraeTable", data).Select(t => t.Name));
        }
    }

    internal static class CoefficientTables
    {
        /// <summary>The tables of this category in the fitting's document whose part type is the fitting's.</summary>
        internal static IEnumerable<Element> Valid(string category, FittingAndAccessoryData data)
        {
            string partType = data.Fitting.GetValue("Part Type");
            return data.Fitting.Document.AllElements.Where(e => e.Category.Name == category && e.GetValue("Part Type") == partType).ToList();
        }

        /// <summary>
        /// The coefficient of the table that the fitting's entity names (its first field), else of the first
        /// valid table; null, with tableName "", when no table applies or the fitting has no connector.
        /// </summary>
        internal static double? Calculate(string category, FittingAndAccessoryData data, ref string tableName)
        {
            List<Element> tables = Valid(category, data).ToList();
            string chosen = null;
            Entity entity = data.Entity;
            if (entity != null && entity.IsValid())
            {
                Field field = entity.Schema.ListFields().FirstOrDefault(f => f.ValueType == typeof(string));
                if (field != null) chosen = entity.Get<string>(field.FieldName);
            }
            Element table = tables.FirstOrDefault(t => t.Name == chosen) ?? tables.FirstOrDefault();
            tableName = "";
            if (table == null || data.ConnectorDiameters.Count == 0) return null;
            tableName = table.Name;
            return Interpolate(Rows(table.GetValue("Table") ?? ""), data.ConnectorDiameters[0]);
        }

        private static List<KeyValuePair<double, double>> Rows(string text)
        {
            List<KeyValuePair<double, double>> rows = new List<KeyValuePair<double, double>>();
            foreach (string pair in text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = pair.Split(':');
                rows.Add(new KeyValuePair<double, double>(double.Parse(p[0], CultureInfo.InvariantCulture), double.Parse(p[1], CultureInfo.InvariantCulture)));
            }
            rows.Sort((a, b) => a.Key.CompareTo(b.Key));
            return rows;
        }

        private static double? Interpolate(List<KeyValuePair<double, double>> rows, double diameter)
        {
            if (rows.Count == 0) return null;
            if (diameter <= rows[0].Key) return rows[0].Value;
            for (int i = 1; i < rows.Count; i++)
            {
                if (diameter <= rows[i].Key)
                {
                    KeyValuePair<double, double> a = rows[i - 1], b = rows[i];
                    return a.Value + (b.Value - a.Value) * (diameter - a.Key) / (b.Key - a.Key);
                }
            }
            return rows[rows.Count - 1].Value;
        }
    }
}
