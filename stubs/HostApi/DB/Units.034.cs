// Stand-in for the host API's unit and spec identifiers (Autodesk.Revit.DB.ForgeTypeId, SpecTypeId,
// UnitTypeId, UnitFormatUtils): the further identifiers the structural modules' common library (034/084) names, the empty
// identifier, value equality of identifiers, formatting and parsing with default options.
namespace Autodesk.Revit.DB
{
    public partial class ForgeTypeId
    {
        public ForgeTypeId() : this("") { }

        /// <summary>True for the empty identifier.</summary>
        public bool Empty() => TypeId.Length == 0;

        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) => !(a == b);
    }

    public static partial class SpecTypeId
    {
        /// <summary>
        /// Identifiers in this stub are short strings such as "spec:force". The host's TypeId
        /// strings carry a namespace and a version suffix, so code that compares or stores the raw
        /// TypeId text behaves differently here.
        /// </summary>
        public static ForgeTypeId Acceleration => new ForgeTypeId("spec:acceleration");
        public static ForgeTypeId AreaForce => new ForgeTypeId("spec:areaForce");
        public static ForgeTypeId BarDiameter => new ForgeTypeId("spec:barDiameter");
        public static ForgeTypeId CrackWidth => new ForgeTypeId("spec:crackWidth");
        public static ForgeTypeId Custom => new ForgeTypeId("spec:custom");
        public static ForgeTypeId Displacement => new ForgeTypeId("spec:displacement");
        public static ForgeTypeId ElectricalFrequency => new ForgeTypeId("spec:electricalFrequency");
        public static ForgeTypeId Energy => new ForgeTypeId("spec:energy");
        public static ForgeTypeId Force => new ForgeTypeId("spec:force");
        public static ForgeTypeId HvacPower => new ForgeTypeId("spec:hvacPower");
        public static ForgeTypeId LinearForce => new ForgeTypeId("spec:linearForce");
        public static ForgeTypeId LinearMoment => new ForgeTypeId("spec:linearMoment");
        public static ForgeTypeId Mass => new ForgeTypeId("spec:mass");
        public static ForgeTypeId MassPerUnitLength => new ForgeTypeId("spec:massPerUnitLength");
        public static ForgeTypeId Moment => new ForgeTypeId("spec:moment");
        public static ForgeTypeId MomentOfInertia => new ForgeTypeId("spec:momentOfInertia");
        public static ForgeTypeId Period => new ForgeTypeId("spec:period");
        public static ForgeTypeId PipingTemperature => new ForgeTypeId("spec:pipingTemperature");
        public static ForgeTypeId PipingVelocity => new ForgeTypeId("spec:pipingVelocity");
        public static ForgeTypeId ReinforcementArea => new ForgeTypeId("spec:reinforcementArea");
        public static ForgeTypeId ReinforcementAreaPerUnitLength => new ForgeTypeId("spec:reinforcementAreaPerUnitLength");
        public static ForgeTypeId ReinforcementCover => new ForgeTypeId("spec:reinforcementCover");
        public static ForgeTypeId ReinforcementSpacing => new ForgeTypeId("spec:reinforcementSpacing");
        public static ForgeTypeId Rotation => new ForgeTypeId("spec:rotation");
        public static ForgeTypeId RotationalLineSpringCoefficient => new ForgeTypeId("spec:rotationalLineSpringCoefficient");
        public static ForgeTypeId RotationalPointSpringCoefficient => new ForgeTypeId("spec:rotationalPointSpringCoefficient");
        public static ForgeTypeId SectionArea => new ForgeTypeId("spec:sectionArea");
        public static ForgeTypeId SectionDimension => new ForgeTypeId("spec:sectionDimension");
        public static ForgeTypeId SectionModulus => new ForgeTypeId("spec:sectionModulus");
        public static ForgeTypeId SectionProperty => new ForgeTypeId("spec:sectionProperty");
        public static ForgeTypeId Stress => new ForgeTypeId("spec:stress");
        public static ForgeTypeId StructuralVelocity => new ForgeTypeId("spec:structuralVelocity");
        public static ForgeTypeId UnitWeight => new ForgeTypeId("spec:unitWeight");
        public static ForgeTypeId Volume => new ForgeTypeId("spec:volume");
        public static ForgeTypeId WarpingConstant => new ForgeTypeId("spec:warpingConstant");
        public static ForgeTypeId Weight => new ForgeTypeId("spec:weight");
        public static ForgeTypeId WeightPerUnitLength => new ForgeTypeId("spec:weightPerUnitLength");
    }

    public static partial class UnitTypeId
    {
        public static ForgeTypeId Bars => new ForgeTypeId("unit:bars");
        public static ForgeTypeId CentimetersToTheFourthPower => new ForgeTypeId("unit:centimetersToTheFourthPower");
        public static ForgeTypeId CentimetersToTheSixthPower => new ForgeTypeId("unit:centimetersToTheSixthPower");
        public static ForgeTypeId CubicCentimeters => new ForgeTypeId("unit:cubicCentimeters");
        public static ForgeTypeId CubicFeet => new ForgeTypeId("unit:cubicFeet");
        public static ForgeTypeId CubicInches => new ForgeTypeId("unit:cubicInches");
        public static ForgeTypeId CubicMeters => new ForgeTypeId("unit:cubicMeters");
        public static ForgeTypeId Custom => new ForgeTypeId("unit:custom");
        public static ForgeTypeId DegreesMinutes => new ForgeTypeId("unit:degreesMinutes");
        public static ForgeTypeId DekanewtonMeters => new ForgeTypeId("unit:dekanewtonMeters");
        public static ForgeTypeId DekanewtonMetersPerMeter => new ForgeTypeId("unit:dekanewtonMetersPerMeter");
        public static ForgeTypeId Dekanewtons => new ForgeTypeId("unit:dekanewtons");
        public static ForgeTypeId DekanewtonsPerMeter => new ForgeTypeId("unit:dekanewtonsPerMeter");
        public static ForgeTypeId DekanewtonsPerSquareMeter => new ForgeTypeId("unit:dekanewtonsPerSquareMeter");
        public static ForgeTypeId FeetFractionalInches => new ForgeTypeId("unit:feetFractionalInches");
        public static ForgeTypeId FeetPerMinute => new ForgeTypeId("unit:feetPerMinute");
        public static ForgeTypeId FeetPerSecond => new ForgeTypeId("unit:feetPerSecond");
        public static ForgeTypeId FeetPerSecondSquared => new ForgeTypeId("unit:feetPerSecondSquared");
        public static ForgeTypeId FeetToTheFourthPower => new ForgeTypeId("unit:feetToTheFourthPower");
        public static ForgeTypeId FeetToTheSixthPower => new ForgeTypeId("unit:feetToTheSixthPower");
        public static ForgeTypeId FractionalInches => new ForgeTypeId("unit:fractionalInches");
        public static ForgeTypeId Gradians => new ForgeTypeId("unit:gradians");
        public static ForgeTypeId Hours => new ForgeTypeId("unit:hours");
        public static ForgeTypeId InchesPerSecondSquared => new ForgeTypeId("unit:inchesPerSecondSquared");
        public static ForgeTypeId InchesToTheFourthPower => new ForgeTypeId("unit:inchesToTheFourthPower");
        public static ForgeTypeId InchesToTheSixthPower => new ForgeTypeId("unit:inchesToTheSixthPower");
        public static ForgeTypeId Joules => new ForgeTypeId("unit:joules");
        public static ForgeTypeId KilogramForceMeters => new ForgeTypeId("unit:kilogramForceMeters");
        public static ForgeTypeId KilogramForceMetersPerMeter => new ForgeTypeId("unit:kilogramForceMetersPerMeter");
        public static ForgeTypeId KilogramsForce => new ForgeTypeId("unit:kilogramsForce");
        public static ForgeTypeId KilogramsForcePerSquareMeter => new ForgeTypeId("unit:kilogramsForcePerSquareMeter");
        public static ForgeTypeId KilogramsPerMeter => new ForgeTypeId("unit:kilogramsPerMeter");
        public static ForgeTypeId Kilojoules => new ForgeTypeId("unit:kilojoules");
        public static ForgeTypeId KilometersPerHour => new ForgeTypeId("unit:kilometersPerHour");
        public static ForgeTypeId KilometersPerSecondSquared => new ForgeTypeId("unit:kilometersPerSecondSquared");
        public static ForgeTypeId KilonewtonMeters => new ForgeTypeId("unit:kilonewtonMeters");
        public static ForgeTypeId KilonewtonMetersPerDegree => new ForgeTypeId("unit:kilonewtonMetersPerDegree");
        public static ForgeTypeId KilonewtonMetersPerDegreePerMeter => new ForgeTypeId("unit:kilonewtonMetersPerDegreePerMeter");
        public static ForgeTypeId KilonewtonMetersPerMeter => new ForgeTypeId("unit:kilonewtonMetersPerMeter");
        public static ForgeTypeId Kilonewtons => new ForgeTypeId("unit:kilonewtons");
        public static ForgeTypeId KilonewtonsPerCubicMeter => new ForgeTypeId("unit:kilonewtonsPerCubicMeter");
        public static ForgeTypeId KilonewtonsPerMeter => new ForgeTypeId("unit:kilonewtonsPerMeter");
        public static ForgeTypeId KilonewtonsPerSquareMeter => new ForgeTypeId("unit:kilonewtonsPerSquareMeter");
        public static ForgeTypeId Kilopascals => new ForgeTypeId("unit:kilopascals");
        public static ForgeTypeId KipFeet => new ForgeTypeId("unit:kipFeet");
        public static ForgeTypeId KipFeetPerFoot => new ForgeTypeId("unit:kipFeetPerFoot");
        public static ForgeTypeId Kips => new ForgeTypeId("unit:kips");
        public static ForgeTypeId KipsPerCubicFoot => new ForgeTypeId("unit:kipsPerCubicFoot");
        public static ForgeTypeId KipsPerCubicInch => new ForgeTypeId("unit:kipsPerCubicInch");
        public static ForgeTypeId KipsPerFoot => new ForgeTypeId("unit:kipsPerFoot");
        public static ForgeTypeId KipsPerInch => new ForgeTypeId("unit:kipsPerInch");
        public static ForgeTypeId KipsPerSquareFoot => new ForgeTypeId("unit:kipsPerSquareFoot");
        public static ForgeTypeId KipsPerSquareInch => new ForgeTypeId("unit:kipsPerSquareInch");
        public static ForgeTypeId MeganewtonMeters => new ForgeTypeId("unit:meganewtonMeters");
        public static ForgeTypeId MeganewtonMetersPerMeter => new ForgeTypeId("unit:meganewtonMetersPerMeter");
        public static ForgeTypeId Meganewtons => new ForgeTypeId("unit:meganewtons");
        public static ForgeTypeId MeganewtonsPerMeter => new ForgeTypeId("unit:meganewtonsPerMeter");
        public static ForgeTypeId Megapascals => new ForgeTypeId("unit:megapascals");
        public static ForgeTypeId MetersCentimeters => new ForgeTypeId("unit:metersCentimeters");
        public static ForgeTypeId MetersPerSecond => new ForgeTypeId("unit:metersPerSecond");
        public static ForgeTypeId MetersPerSecondSquared => new ForgeTypeId("unit:metersPerSecondSquared");
        public static ForgeTypeId MetersToTheFourthPower => new ForgeTypeId("unit:metersToTheFourthPower");
        public static ForgeTypeId MetersToTheSixthPower => new ForgeTypeId("unit:metersToTheSixthPower");
        public static ForgeTypeId MilesPerHour => new ForgeTypeId("unit:milesPerHour");
        public static ForgeTypeId MilesPerSecondSquared => new ForgeTypeId("unit:milesPerSecondSquared");
        public static ForgeTypeId MillimetersToTheSixthPower => new ForgeTypeId("unit:millimetersToTheSixthPower");
        public static ForgeTypeId Milliseconds => new ForgeTypeId("unit:milliseconds");
        public static ForgeTypeId Minutes => new ForgeTypeId("unit:minutes");
        public static ForgeTypeId NewtonMeters => new ForgeTypeId("unit:newtonMeters");
        public static ForgeTypeId NewtonMetersPerMeter => new ForgeTypeId("unit:newtonMetersPerMeter");
        public static ForgeTypeId Newtons => new ForgeTypeId("unit:newtons");
        public static ForgeTypeId NewtonsPerMeter => new ForgeTypeId("unit:newtonsPerMeter");
        public static ForgeTypeId NewtonsPerSquareMeter => new ForgeTypeId("unit:newtonsPerSquareMeter");
        public static ForgeTypeId Pascals => new ForgeTypeId("unit:pascals");
        public static ForgeTypeId PoundForceFeet => new ForgeTypeId("unit:poundForceFeet");
        public static ForgeTypeId PoundForceFeetPerFoot => new ForgeTypeId("unit:poundForceFeetPerFoot");
        public static ForgeTypeId PoundsForce => new ForgeTypeId("unit:poundsForce");
        public static ForgeTypeId PoundsForcePerCubicFoot => new ForgeTypeId("unit:poundsForcePerCubicFoot");
        public static ForgeTypeId PoundsForcePerFoot => new ForgeTypeId("unit:poundsForcePerFoot");
        public static ForgeTypeId PoundsForcePerSquareFoot => new ForgeTypeId("unit:poundsForcePerSquareFoot");
        public static ForgeTypeId PoundsForcePerSquareInch => new ForgeTypeId("unit:poundsForcePerSquareInch");
        public static ForgeTypeId PoundsMassPerFoot => new ForgeTypeId("unit:poundsMassPerFoot");
        public static ForgeTypeId Seconds => new ForgeTypeId("unit:seconds");
        public static ForgeTypeId SquareCentimeters => new ForgeTypeId("unit:squareCentimeters");
        public static ForgeTypeId SquareCentimetersPerMeter => new ForgeTypeId("unit:squareCentimetersPerMeter");
        public static ForgeTypeId SquareFeetPerFoot => new ForgeTypeId("unit:squareFeetPerFoot");
        public static ForgeTypeId SquareInches => new ForgeTypeId("unit:squareInches");
        public static ForgeTypeId SquareInchesPerFoot => new ForgeTypeId("unit:squareInchesPerFoot");
        public static ForgeTypeId SquareMillimetersPerMeter => new ForgeTypeId("unit:squareMillimetersPerMeter");
        public static ForgeTypeId TonneForceMeters => new ForgeTypeId("unit:tonneForceMeters");
        public static ForgeTypeId TonneForceMetersPerMeter => new ForgeTypeId("unit:tonneForceMetersPerMeter");
        public static ForgeTypeId TonnesForce => new ForgeTypeId("unit:tonnesForce");
        public static ForgeTypeId TonnesForcePerMeter => new ForgeTypeId("unit:tonnesForcePerMeter");
    }

    public static partial class UnitFormatUtils
    {
        /// <summary>Formats with the default value options.</summary>
        public static string Format(Units units, ForgeTypeId specTypeId, double value, bool forEditing)
            => Format(units, specTypeId, value, forEditing, new FormatValueOptions());

        /// <summary>Parses with the default parsing options.</summary>
        public static bool TryParse(Units units, ForgeTypeId specTypeId, string stringToParse, out double value)
            => TryParse(units, specTypeId, stringToParse, new ValueParsingOptions(), out value, out string _);
    }
}
