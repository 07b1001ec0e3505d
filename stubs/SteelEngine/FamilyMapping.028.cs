// Stands in for the steel connections libraries beside the engine that part 028 calls: the family
// mapping (family descriptors, sync object types, default family and template names) and the engine's C# wrapper.
namespace Autodesk.SteelConnections.ASRvtFamilyMapping
{
    public partial class FamilyDescriptor
    {
        /// <summary>
        /// Every method here ignores its arguments and returns its type's default: null for names
        /// and family symbols, the zero category value, and false from SplitInternalName with both
        /// outputs left null.
        /// </summary>
        public string ProfSectionName { get; set; }
        public global::Autodesk.SteelConnections.ASRvtFamilyMapping.SyncObjectType ObjectType { get; set; }
        public string ProfSectionType { get; set; }
        public string ProfSectionShape { get; set; }
        public bool IsConcrete { get; set; }
        public string Handle { get; set; }
        public static bool SplitInternalName(string internalName, out string string1, out string string2) { string1 = default; string2 = default; return default; }
    }

    public partial class FamilyMappingUtils
    {
        public string GetDefaultFamilyFileName(global::Autodesk.SteelConnections.ASRvtFamilyMapping.FamilyDescriptor familyDesc) { return default; }
        public global::Autodesk.Revit.DB.FamilySymbol GetSymbol(global::Autodesk.Revit.DB.Document doc, string defaultSymbolName, string profSectionName) { return default; }
        public global::Autodesk.Revit.DB.FamilySymbol GetDefaultSymbol(global::Autodesk.Revit.DB.Document doc, string defaultSymbolName) { return default; }
        public global::Autodesk.Revit.DB.BuiltInCategory GetCategory(global::Autodesk.SteelConnections.ASRvtFamilyMapping.SyncObjectType objectType) { return default; }
        public string GetDefaultFamilyTemplateName(global::Autodesk.Revit.DB.Document doc, global::Autodesk.SteelConnections.ASRvtFamilyMapping.SyncObjectType syncType) { return default; }
    }

    public enum SyncObjectType
    {
        Column,
        Beam
    }

}

namespace Autodesk.SteelConnections.Wrapper
{
    public partial class SCSteelCSWrapper
    {
    }

}

