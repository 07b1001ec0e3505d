// Stand-in for the modules' content generator library (REX.ContentGenerator.Families, .Converters):
// reads a family database (catalogue of sections, materials, bolts, welds) into family types. The
// database here is a text file, one family type a line: "Category;Family;Type".
using System;
using System.Collections.Generic;
using System.IO;

namespace REX.ContentGenerator.Families
{
    public enum ECategoryType { UnknownCategory, SectionFamilyCategory, MaterialFamilyCategory, BoltFamilyCategory, BoltFamilyCategoryGauges, WeldFamilyCategory, PlateThicknessCategory }

    /// <summary>A family type of a database: its category, family and type name.</summary>
    public class REXFamilyType
    {
        public ECategoryType Category;
        public string Family = "";
        public string Name = "";
    }
}

namespace REX.ContentGenerator.Converters
{
    using REX.ContentGenerator.Families;

    public class REXFamilyConverter
    {
        /// <summary>The family types of the category in the database file (none when the file is missing).</summary>
        public List<REXFamilyType> GetFamilies(string path, ECategoryType category)
        {
            List<REXFamilyType> list = new List<REXFamilyType>();
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return list;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(';');
                if (parts.Length < 3) continue;
                ECategoryType c;
                if (!Enum.TryParse(parts[0].Trim(), true, out c) || c != category) continue;
                list.Add(new REXFamilyType { Category = c, Family = parts[1].Trim(), Name = parts[2].Trim() });
            }
            return list;
        }
    }
}

namespace REX.Foundation
{
    /// <summary>Stand-in for the modules' foundation library namespace; the connection library imports it and uses none of its types.</summary>
    internal static class NamespaceAnchor { }
}

namespace REX.Foundation.Forms
{
    /// <summary>Stand-in for the foundation library's forms namespace (imported, no types used).</summary>
    internal static class NamespaceAnchor { }
}

namespace Autodesk.REX.Framework.Forms
{
    /// <summary>Stand-in for the framework's forms namespace (imported, no types used).</summary>
    internal static class NamespaceAnchor { }
}
