// Stand-in for the host API's units (Autodesk.Revit.DB.ForgeTypeId, UnitTypeId, UnitUtils): lengths are
// kept in feet inside the document; conversion to and from the display units.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class ForgeTypeId
    {
        public ForgeTypeId(string typeId) { TypeId = typeId ?? ""; }
        public string TypeId { get; }
        public override bool Equals(object obj) => obj is ForgeTypeId other && other.TypeId == TypeId;
        public override int GetHashCode() => TypeId.GetHashCode();
        public override string ToString() => TypeId;
    }

    public static partial class UnitTypeId
    {
        public static ForgeTypeId Feet => new ForgeTypeId("unit:feet");
        public static ForgeTypeId Inches => new ForgeTypeId("unit:inches");
        public static ForgeTypeId Meters => new ForgeTypeId("unit:meters");
        public static ForgeTypeId Centimeters => new ForgeTypeId("unit:centimeters");
        public static ForgeTypeId Millimeters => new ForgeTypeId("unit:millimeters");
        public static ForgeTypeId SquareFeet => new ForgeTypeId("unit:squareFeet");
        public static ForgeTypeId SquareMeters => new ForgeTypeId("unit:squareMeters");
        public static ForgeTypeId Degrees => new ForgeTypeId("unit:degrees");
        public static ForgeTypeId Radians => new ForgeTypeId("unit:radians");
    }

    public static partial class UnitUtils
    {
        /// <summary>How many internal units (feet, square feet, radians) one display unit is.</summary>
        private static readonly Dictionary<string, double> s_factors = new Dictionary<string, double>
        {
            { "unit:feet", 1.0 },
            { "unit:inches", 1.0 / 12.0 },
            { "unit:decimeters", 1.0 / 3.048 },
            { "unit:feetFractionalInches", 1.0 },
            { "unit:fractionalInches", 1.0 / 12.0 },
            { "unit:metersCentimeters", 1.0 / 0.3048 },
            { "unit:cubicFeet", 1.0 },
            { "unit:cubicMeters", 1.0 / (0.3048 * 0.3048 * 0.3048) },
            { "unit:meters", 1.0 / 0.3048 },
            { "unit:centimeters", 1.0 / 30.48 },
            { "unit:millimeters", 1.0 / 304.8 },
            { "unit:squareFeet", 1.0 },
            { "unit:squareMeters", 1.0 / (0.3048 * 0.3048) },
            { "unit:radians", 1.0 },
            { "unit:degrees", System.Math.PI / 180.0 },
            { "unit:squareMillimeters", 1.0 / (304.8 * 304.8) },
            { "unit:cubicMillimeters", 1.0 / (304.8 * 304.8 * 304.8) },
            { "unit:millimetersToTheFourthPower", 1.0 / (304.8 * 304.8 * 304.8 * 304.8) },
            { "unit:squareMetersPerMeter", 1.0 / 0.3048 },
            { "unit:kilogramsForcePerMeter", 9.80665 },
        };

        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId) => value * Factor(unitTypeId);
        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId) => value / Factor(unitTypeId);

        /// <summary>
        /// Only the ids listed in s_factors convert, each by one multiplying factor, and any other
        /// id throws here. The host converts every valid unit id, temperatures among them, which
        /// need an offset as well as a factor.
        /// </summary>
        private static double Factor(ForgeTypeId unitTypeId)
        {
            if (unitTypeId == null || !s_factors.TryGetValue(unitTypeId.TypeId, out double factor))
                throw new Exceptions.ArgumentException("Not a unit the stand-in converts: " + unitTypeId);
            return factor;
        }
    }
}
