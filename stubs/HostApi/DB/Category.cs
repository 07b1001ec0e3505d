// Stand-in for the host API's categories (Autodesk.Revit.DB.Category, BuiltInCategory).
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>Built-in categories the stand-in knows. Values are the stand-in's own.</summary>
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Levels = -2000240,
        OST_Rooms = -2000160,
        OST_MEPSpaces = -2003600,
        OST_Walls = -2000011,
        OST_Doors = -2000023,
        OST_Windows = -2000014,
        OST_Floors = -2000032,
        OST_GenericModel = -2000151,
        OST_Views = -2000279,
        OST_Sheets = -2003100,
        OST_Revisions = -2008173,
        OST_RevisionClouds = -2000340,
        OST_Rebar = -2009000,
        OST_FabricReinforcement = -2009009,
        OST_Coupler = -2009030,
        OST_ProjectInformation = -2003101,
        OST_CurtainWallPanels = -2000170,
        OST_FaceSplitter = -2000278,
        OST_RasterImages = -2000560,
        OST_AreaSchemeLines = -2000079,
        OST_RvtLinks = -2001352,
        OST_Furniture = -2000080,
        OST_Columns = -2000100,
        OST_Stairs = -2000120,
        OST_PathOfTravelLines = -2000834,
        OST_AnalysisResults = -2000833,
        OST_AnalysisDisplayStyle = -2000835,
        OST_RouteAnalysisSettings = -2000836,
        OST_DetailComponents = -2002000,
        OST_LinePatterns = -2000839,
        OST_FillPatterns = -2000838,
        OST_Coordination_Model = -2001280,
        OST_ImportObjectStyles = -2000300, OST_Mass = -2003400, OST_Dimensions = -2000260, OST_Lines = -2000051,  // 033
        OST_Casework = -2001000, OST_Entourage = -2001370, OST_FurnitureSystems = -2000082, OST_Parking = -2001180, OST_Site = -2001260, OST_SpecialityEquipment = -2001350,  // 033
        OST_StructuralColumns = -2001330,
        OST_StructuralFraming = -2001320,
        OST_StructuralFoundation = -2001300,
        OST_Materials = -2000700,
        OST_Phases = -2000290,
        OST_AnalyticalMember = -2009657,
        OST_AnalyticalPanel = -2009661,
        OST_StructConnectionPlates = -2009031,
        OST_StructConnections = -2009034,
        OST_StructConnectionProfiles = -2009035,
        OST_StructConnectionHandlerTypes = -2009100,
    }

    public partial class Category
    {
        internal Category(BuiltInCategory builtIn, string name)
        {
            BuiltInCategory = builtIn;
            Name = name;
            Id = new ElementId((long)builtIn);
        }

        public string Name { get; }
        public ElementId Id { get; }
        public BuiltInCategory BuiltInCategory { get; }

        /// <summary>A category from its model-file text: a BuiltInCategory name, or any other name.</summary>
        internal static Category FromText(string text)
        {
            if (Enum.TryParse(text, out BuiltInCategory bic) && bic != BuiltInCategory.INVALID)
            {
                return new Category(bic, text.StartsWith("OST_") ? text.Substring(4) : text);
            }
            return new Category(BuiltInCategory.INVALID, text);
        }

        /// <summary>The text the model file keeps for this category.</summary>
        internal string ToText() => BuiltInCategory == BuiltInCategory.INVALID ? Name : BuiltInCategory.ToString();
    }
}
