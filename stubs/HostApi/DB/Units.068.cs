// Stand-in for more of the host API's display units (Autodesk.Revit.DB.UnitTypeId): the section
// property units. Their factors to the internal units are in UnitUtils (DB/Units.cs).
namespace Autodesk.Revit.DB
{
    public static partial class UnitTypeId
    {
        public static ForgeTypeId SquareMillimeters => new ForgeTypeId("unit:squareMillimeters");
        public static ForgeTypeId CubicMillimeters => new ForgeTypeId("unit:cubicMillimeters");
        public static ForgeTypeId MillimetersToTheFourthPower => new ForgeTypeId("unit:millimetersToTheFourthPower");
        public static ForgeTypeId SquareMetersPerMeter => new ForgeTypeId("unit:squareMetersPerMeter");
        public static ForgeTypeId KilogramsForcePerMeter => new ForgeTypeId("unit:kilogramsForcePerMeter");
    }
}
