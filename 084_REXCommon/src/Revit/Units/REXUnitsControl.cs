/*
 * Copies the active Revit document's unit display settings into the REX units engine, one unit
 * category at a time. Setup, or Update, checks that a document is open and calls SetREXCategories.
 * That method parks the document in TempRevitDoc, subscribes Units_CategoryEventHandler and asks
 * the engine to set its categories. The engine then raises the event for each category. The
 * handler maps the category's external "UT_…" string to a Revit SpecTypeId and reads that spec's
 * FormatOptions from the parked document. SetUnitCategory writes the precision, a suffix marker
 * and a "DUT_…" unit string back into the event arguments.
 */
using System;
using Autodesk.REX.Framework;
using Autodesk.Revit.DB;

namespace REX.Common.Revit.Units
{
    /// <summary>
    /// Bridges the REX units engine and Revit's per-document unit settings; it holds no state
    /// between calls except while a category pass is running.
    /// </summary>
    internal class REXUnitsControl : REXExtensionObject
    {
        /// <summary>
        /// Holds the document only for the duration of one SetREXCategories pass, so the event
        /// handler, whose signature carries no document, can read its units; it is null at all
        /// other times.
        /// </summary>
        private Autodesk.Revit.DB.Document TempRevitDoc = null;

        public REXUnitsControl(REXExtension Ext) : base(Ext)
        {
        }

        /// <summary>
        /// Returns false without touching the engine when no document is active; otherwise returns
        /// the result of SetREXCategories, which is true whenever the pass does not throw.
        /// </summary>
        public bool Setup()
        {
            Autodesk.Revit.DB.Document Doc = ThisExtension.Revit.ActiveDocument;
            if (Doc == null)
                return false;

            return SetREXCategories(Doc);
        }

        /// <summary>
        /// Re-runs the whole category pass against whatever document is active now, discarding
        /// Setup's result, so a closed document quietly leaves the engine's previous settings in
        /// place.
        /// </summary>
        public void Update()
        {
            Setup();
        }

        /// <summary>
        /// The order of these steps matters: the document must be parked and the handler attached
        /// before SetCategories raises its events, and both are undone afterwards so a later pass
        /// does not stack a second subscription or read a stale document.
        /// </summary>
        private bool SetREXCategories(Autodesk.Revit.DB.Document Doc)
        {
            TempRevitDoc = Doc;
            // Subscribes only for the duration of the SetCategories call below, so the handler
            // runs only while TempRevitDoc is set.
            ThisContext.Engine.Units.CategoryEventHandler += new REXUnitsCategorySettingsHandler(Units_CategoryEventHandler);
            ThisContext.Engine.Units.SetCategories(ThisContext.Product.Type);
            // Removing a freshly constructed delegate still detaches the earlier one, because C#
            // delegate equality compares the target instance and method rather than the delegate
            // object.
            ThisContext.Engine.Units.CategoryEventHandler -= new REXUnitsCategorySettingsHandler(Units_CategoryEventHandler);
            TempRevitDoc = null;
            return true;
        }

        /// <summary>
        /// Runs once per category raised by SetCategories; the arguments arrive by ref, so the
        /// values SetUnitCategory assigns are the ones the engine sees. Each exception is caught
        /// here, so a failing category is logged and never propagates into SetCategories.
        /// </summary>
        void Units_CategoryEventHandler(object sender, ref REXUnitsCategorySettingsEventArgs e)
        {
            try {
                // Only string ids are handled; any other id type leaves e exactly as the engine
                // supplied it, and a null id throws here and ends in the catch below.
                if (e.ExternalUnitId.GetType().Equals(typeof(string)))
                {
                    string unitString = (string)e.ExternalUnitId;
                    // The empty ForgeTypeId is the fallback spec for any string not listed below;
                    // it is passed on unchanged to GetFormatOptions.
                    ForgeTypeId spec = new ForgeTypeId();

                    #region mapping
                    // Exact, case-sensitive string comparison; for example "UT_Length" selects
                    // SpecTypeId.Length, so the document's length format is what gets copied,
                    // while "ut_length" matches nothing and keeps the empty spec.
                    if (unitString == "UT_Length")
                        spec = SpecTypeId.Length;
                    else if (unitString == "UT_Angle")
                        spec = SpecTypeId.Angle;
                    else if (unitString == "UT_Rotation")
                        spec = SpecTypeId.Rotation;
                    else if (unitString == "UT_Section_Dimension")
                        spec = SpecTypeId.SectionDimension;
                    else if (unitString == "UT_Section_Property")
                        spec = SpecTypeId.SectionProperty;
                    else if (unitString == "UT_Displacement_Deflection")
                        spec = SpecTypeId.Displacement;
                    else if (unitString == "UT_Reinforcement_Cover")
                        spec = SpecTypeId.ReinforcementCover;
                    else if (unitString == "UT_Reinforcement_Spacing")
                        spec = SpecTypeId.ReinforcementSpacing;
                    else if (unitString == "UT_Bar_Diameter")
                        spec = SpecTypeId.BarDiameter;
                    else if (unitString == "UT_Crack_Width")
                        spec = SpecTypeId.CrackWidth;
                    else if (unitString == "UT_Force")
                        spec = SpecTypeId.Force;
                    else if (unitString == "UT_LinearForce")
                        spec = SpecTypeId.LinearForce;
                    else if (unitString == "UT_AreaForce")
                        spec = SpecTypeId.AreaForce;
                    else if (unitString == "UT_UnitWeight")
                        spec = SpecTypeId.UnitWeight;
                    else if (unitString == "UT_Moment")
                        spec = SpecTypeId.Moment;
                    else if (unitString == "UT_LinearMoment")
                        spec = SpecTypeId.LinearMoment;
                    else if (unitString == "UT_Stress")
                        spec = SpecTypeId.Stress;
                    else if (unitString == "UT_Area")
                        spec = SpecTypeId.Area;
                    else if (unitString == "UT_Volume")
                        spec = SpecTypeId.Volume;
                    else if (unitString == "UT_Section_Area")
                        spec = SpecTypeId.SectionArea;
                    else if (unitString == "UT_Section_Modulus")
                        spec = SpecTypeId.SectionModulus;
                    else if (unitString == "UT_Moment_of_Inertia")
                        spec = SpecTypeId.MomentOfInertia;
                    else if (unitString == "UT_Warping_Constant")
                        spec = SpecTypeId.WarpingConstant;
                    else if (unitString == "UT_Mass")
                        spec = SpecTypeId.Mass;
                    else if (unitString == "UT_Weight")
                        spec = SpecTypeId.Weight;
                    else if (unitString == "UT_Mass_per_Unit_Length")
                        spec = SpecTypeId.MassPerUnitLength;
                    else if (unitString == "UT_Weight_per_Unit_Length")
                        spec = SpecTypeId.WeightPerUnitLength;
                    else if (unitString == "UT_Period")
                        spec = SpecTypeId.Period;
                    else if (unitString == "UT_Piping_Velocity")
                        spec = SpecTypeId.PipingVelocity;
                    else if (unitString == "UT_Structural_Velocity")
                        spec = SpecTypeId.StructuralVelocity;
                    else if (unitString == "UT_Acceleration")
                        spec = SpecTypeId.Acceleration;
                    else if (unitString == "UT_Electrical_Frequency")
                        spec = SpecTypeId.ElectricalFrequency;
                    else if (unitString == "UT_Energy")
                        spec = SpecTypeId.Energy;
                    else if (unitString == "UT_HVAC_Power")
                        spec = SpecTypeId.HvacPower;
                    else if (unitString == "UT_Piping_Temperature")
                        spec = SpecTypeId.PipingTemperature;
                    else if (unitString == "UT_Reinforcement_Area")
                        spec = SpecTypeId.ReinforcementArea;
                    else if (unitString == "UT_Reinforcement_Area_per_Unit_Length")
                        spec = SpecTypeId.ReinforcementAreaPerUnitLength;
                    else if (unitString == "UT_Rotational_Point_Spring_Coefficient")
                        spec = SpecTypeId.RotationalPointSpringCoefficient;
                    else if (unitString == "UT_Rotational_Line_Spring_Coefficient")
                        spec = SpecTypeId.RotationalLineSpringCoefficient;
                    #endregion

                    // Reads the format that the parked document uses for the chosen spec; this
                    // relies on being inside the SetREXCategories window, since outside it
                    // TempRevitDoc is null and the call throws into the catch.
                    SetUnitCategory(TempRevitDoc.GetUnits().GetFormatOptions(spec), ref e);
                }
            }
            catch ( Exception ex)
            {
                // Reports the failure at error level with the category's Name attached, so a log
                // entry identifies which category could not be set.
                REXLogger.Set("");
                REXLogger.Log(REXLogger.Level.Error, "Setting unit exception!: " + e.Name, ex);
            }
        }
        /// <summary>
        /// Translates one Revit FormatOptions into the engine's category fields: Precision always,
        /// the "Suffix" entry always, and "Id" plus Exponential only when the engine already
        /// supplied an "Id" entry.
        /// </summary>
        private void SetUnitCategory(FormatOptions FOptions, ref REXUnitsCategorySettingsEventArgs e)
        {
            // Copies Revit's rounding accuracy directly; for example, a document formatting
            // lengths to 0.01 gives the category a Precision of 0.01.
            e.Precision = FOptions.Accuracy;

            // Clears any earlier "Suffix" first, so each of the Add calls below always inserts
            // into a free key.
            if (e.Data.ContainsKey("Suffix"))
                e.Data.Remove("Suffix");

            // Sets "Suffix" to null when the format has no unit symbol and to an empty string when
            // it has one. A failure while reading the symbol is treated the same as having no
            // symbol.
            try
            {
                if (FOptions.GetSymbolTypeId().Empty())
                    e.Data.Add("Suffix", null);
                else
                    e.Data.Add("Suffix", string.Empty);
            }
            catch
            {
                e.Data.Add("Suffix", null);
            }

            // The current "Id" value is read only to test for the key; the value itself is
            // discarded and replaced.
            object obj = null;
            if (e.Data.TryGetValue("Id", out obj))
            {
                // Removed before the Add further down, mirroring the "Suffix" handling so the key
                // is free when the new value is inserted.
                e.Data.Remove("Id");
                // Stays empty when the document's unit is not in the list below, so the category
                // ends up with an empty "Id" string rather than keeping its previous one.
                string unitString = string.Empty;

                #region mapping
                // Each branch compares ForgeTypeId values by equality; for example, a document
                // showing lengths in millimeters yields UnitTypeId.Millimeters, which produces
                // "DUT_MILLIMETERS". A spec whose format uses an unlisted unit yields the empty
                // string.
                ForgeTypeId unitId = FOptions.GetUnitTypeId();
                if (unitId == UnitTypeId.Feet)
                    unitString = "DUT_DECIMAL_FEET";
                else if (unitId == UnitTypeId.FeetFractionalInches)
                    unitString = "DUT_FEET_FRACTIONAL_INCHES";
                else if (unitId == UnitTypeId.Inches)
                    unitString = "DUT_DECIMAL_INCHES";
                else if (unitId == UnitTypeId.FractionalInches)
                    unitString = "DUT_FRACTIONAL_INCHES";
                else if (unitId == UnitTypeId.Millimeters)
                    unitString = "DUT_MILLIMETERS";
                else if (unitId == UnitTypeId.Centimeters)
                    unitString = "DUT_CENTIMETERS";
                else if (unitId == UnitTypeId.Meters)
                    unitString = "DUT_METERS";
                else if (unitId == UnitTypeId.MetersCentimeters)
                    unitString = "DUT_METERS_CENTIMETERS";
                else if (unitId == UnitTypeId.DegreesMinutes)
                    unitString = "DUT_DEGREES_AND_MINUTES";
                else if (unitId == UnitTypeId.Degrees)
                    unitString = "DUT_DECIMAL_DEGREES";
                else if (unitId == UnitTypeId.Gradians)
                    unitString = "DUT_GRADS";
                else if (unitId == UnitTypeId.Radians)
                    unitString = "DUT_RADIANS";
                else if (unitId == UnitTypeId.Newtons)
                    unitString = "DUT_NEWTONS";
                else if (unitId == UnitTypeId.Dekanewtons)
                    unitString = "DUT_DECANEWTONS";
                else if (unitId == UnitTypeId.Meganewtons)
                    unitString = "DUT_MEGANEWTONS";
                else if (unitId == UnitTypeId.Kilonewtons)
                    unitString = "DUT_KILONEWTONS";
                else if (unitId == UnitTypeId.Kips)
                    unitString = "DUT_KIPS";
                else if (unitId == UnitTypeId.KilogramsForce)
                    unitString = "DUT_KILOGRAMS_FORCE";
                else if (unitId == UnitTypeId.TonnesForce)
                    unitString = "DUT_TONNES_FORCE";
                else if (unitId == UnitTypeId.PoundsForce)
                    unitString = "DUT_POUNDS_FORCE";
                else if (unitId == UnitTypeId.PoundsForcePerSquareInch)
                    unitString = "DUT_POUNDS_FORCE_PER_SQUARE_INCH";
                else if (unitId == UnitTypeId.Megapascals)
                    unitString = "DUT_MEGAPASCALS";
                else if (unitId == UnitTypeId.Kilopascals)
                    unitString = "DUT_KILOPASCALS";
                else if (unitId == UnitTypeId.Pascals)
                    unitString = "DUT_PASCALS";
                else if (unitId == UnitTypeId.Bars)
                    unitString = "DUT_BARS";
                else if (unitId == UnitTypeId.NewtonsPerSquareMeter)
                    unitString = "DUT_NEWTONS_PER_SQUARE_METER";
                else if (unitId == UnitTypeId.KilonewtonsPerSquareMeter)
                    unitString = "DUT_KILONEWTONS_PER_SQUARE_METER";
                else if (unitId == UnitTypeId.DekanewtonsPerSquareMeter)
                    unitString = "DUT_DECANEWTONS_PER_SQUARE_METER";
                else if (unitId == UnitTypeId.KipsPerSquareFoot)
                    unitString = "DUT_KIPS_PER_SQUARE_FOOT";
                else if (unitId == UnitTypeId.KilogramsForcePerSquareMeter)
                    unitString = "DUT_KILOGRAMS_FORCE_PER_SQUARE_METER";
                else if (unitId == UnitTypeId.PoundsForcePerSquareFoot)
                    unitString = "DUT_POUNDS_FORCE_PER_SQUARE_FOOT";
                else if (unitId == UnitTypeId.KipsPerSquareInch)
                    unitString = "DUT_KIPS_PER_SQUARE_INCH";
                else if (unitId == UnitTypeId.NewtonMeters)
                    unitString = "DUT_NEWTON_METERS";
                else if (unitId == UnitTypeId.DekanewtonMeters)
                    unitString = "DUT_DECANEWTON_METERS";
                else if (unitId == UnitTypeId.KilonewtonMeters)
                    unitString = "DUT_KILONEWTON_METERS";
                else if (unitId == UnitTypeId.MeganewtonMeters)
                    unitString = "DUT_MEGANEWTON_METERS";
                else if (unitId == UnitTypeId.KipFeet)
                    unitString = "DUT_KIP_FEET";
                else if (unitId == UnitTypeId.KilogramForceMeters)
                    unitString = "DUT_KILOGRAM_FORCE_METERS";
                else if (unitId == UnitTypeId.TonneForceMeters)
                    unitString = "DUT_TONNE_FORCE_METERS";
                else if (unitId == UnitTypeId.PoundForceFeet)
                    unitString = "DUT_POUND_FORCE_FEET";
                else if (unitId == UnitTypeId.KilonewtonsPerCubicMeter)
                    unitString = "DUT_KILONEWTONS_PER_CUBIC_METER";
                else if (unitId == UnitTypeId.PoundsForcePerCubicFoot)
                    unitString = "DUT_POUNDS_FORCE_PER_CUBIC_FOOT";
                else if (unitId == UnitTypeId.KipsPerCubicInch)
                    unitString = "DUT_KIPS_PER_CUBIC_INCH";
                else if (unitId == UnitTypeId.KipsPerCubicFoot)
                    unitString = "DUT_KIPS_PER_CUBIC_FOOT";
                else if (unitId == UnitTypeId.SquareCentimeters)
                    unitString = "DUT_SQUARE_CENTIMETERS";
                else if (unitId == UnitTypeId.SquareMeters)
                    unitString = "DUT_SQUARE_METERS";
                else if (unitId == UnitTypeId.SquareInches)
                    unitString = "DUT_SQUARE_INCHES";
                else if (unitId == UnitTypeId.SquareFeet)
                    unitString = "DUT_SQUARE_FEET";
                else if (unitId == UnitTypeId.SquareFeetPerFoot)
                    unitString = "DUT_SQUARE_FEET_PER_FOOT";
                else if (unitId == UnitTypeId.SquareInchesPerFoot)
                    unitString = "DUT_SQUARE_INCHES_PER_FOOT";
                else if (unitId == UnitTypeId.SquareMillimetersPerMeter)
                    unitString = "DUT_SQUARE_MILLIMETERS_PER_METER";
                else if (unitId == UnitTypeId.SquareCentimetersPerMeter)
                    unitString = "DUT_SQUARE_CENTIMETERS_PER_METER";
                else if (unitId == UnitTypeId.SquareMetersPerMeter)
                    unitString = "DUT_SQUARE_METERS_PER_METER";
                else if (unitId == UnitTypeId.CubicFeet)
                    unitString = "DUT_CUBIC_FEET";
                else if (unitId == UnitTypeId.CubicInches)
                    unitString = "DUT_CUBIC_INCHES";
                else if (unitId == UnitTypeId.CubicMeters)
                    unitString = "DUT_CUBIC_METERS";
                else if (unitId == UnitTypeId.CubicCentimeters)
                    unitString = "DUT_CUBIC_CENTIMETERS";
                else if (unitId == UnitTypeId.CubicMillimeters)
                    unitString = "DUT_CUBIC_MILLIMETERS";
                else if (unitId == UnitTypeId.FeetToTheFourthPower)
                    unitString = "DUT_FEET_TO_THE_FOURTH_POWER";
                else if (unitId == UnitTypeId.InchesToTheFourthPower)
                    unitString = "DUT_INCHES_TO_THE_FOURTH_POWER";
                else if (unitId == UnitTypeId.MetersToTheFourthPower)
                    unitString = "DUT_METERS_TO_THE_FOURTH_POWER";
                else if (unitId == UnitTypeId.CentimetersToTheFourthPower)
                    unitString = "DUT_CENTIMETERS_TO_THE_FOURTH_POWER";
                else if (unitId == UnitTypeId.MillimetersToTheFourthPower)
                    unitString = "DUT_MILLIMETERS_TO_THE_FOURTH_POWER";
                else if (unitId == UnitTypeId.FeetToTheSixthPower)
                    unitString = "DUT_FEET_TO_THE_SIXTH_POWER";
                else if (unitId == UnitTypeId.InchesToTheSixthPower)
                    unitString = "DUT_INCHES_TO_THE_SIXTH_POWER";
                else if (unitId == UnitTypeId.MetersToTheSixthPower)
                    unitString = "DUT_METERS_TO_THE_SIXTH_POWER";
                else if (unitId == UnitTypeId.CentimetersToTheSixthPower)
                    unitString = "DUT_CENTIMETERS_TO_THE_SIXTH_POWER";
                else if (unitId == UnitTypeId.MillimetersToTheSixthPower)
                    unitString = "DUT_MILLIMETERS_TO_THE_SIXTH_POWER";
                else if (unitId == UnitTypeId.KilogramsPerMeter)
                    unitString = "DUT_KILOGRAMS_MASS_PER_METER";
                else if (unitId == UnitTypeId.PoundsMassPerFoot)
                    unitString = "DUT_POUNDS_MASS_PER_FOOT";
                else if (unitId == UnitTypeId.NewtonsPerMeter)
                    unitString = "DUT_NEWTONS_PER_METER";
                else if (unitId == UnitTypeId.DekanewtonsPerMeter)
                    unitString = "DUT_DECANEWTONS_PER_METER";
                else if (unitId == UnitTypeId.KilonewtonsPerMeter)
                    unitString = "DUT_KILONEWTONS_PER_METER";
                else if (unitId == UnitTypeId.MeganewtonsPerMeter)
                    unitString = "DUT_MEGANEWTONS_PER_METER";
                else if (unitId == UnitTypeId.KipsPerFoot)
                    unitString = "DUT_KIPS_PER_FOOT";
                else if (unitId == UnitTypeId.KilogramsForcePerMeter)
                    unitString = "DUT_KILOGRAMS_FORCE_PER_METER";
                else if (unitId == UnitTypeId.TonnesForcePerMeter)
                    unitString = "DUT_TONNES_FORCE_PER_METER";
                else if (unitId == UnitTypeId.PoundsForcePerFoot)
                    unitString = "DUT_POUNDS_FORCE_PER_FOOT";
                else if (unitId == UnitTypeId.KipsPerInch)
                    unitString = "DUT_KIPS_PER_INCH";
                else if (unitId == UnitTypeId.NewtonMetersPerMeter)
                    unitString = "DUT_NEWTON_METERS_PER_METER";
                else if (unitId == UnitTypeId.DekanewtonMetersPerMeter)
                    unitString = "DUT_DECANEWTON_METERS_PER_METER";
                else if (unitId == UnitTypeId.KilonewtonMetersPerMeter)
                    unitString = "DUT_KILONEWTON_METERS_PER_METER";
                else if (unitId == UnitTypeId.MeganewtonMetersPerMeter)
                    unitString = "DUT_MEGANEWTON_METERS_PER_METER";
                else if (unitId == UnitTypeId.KilonewtonMetersPerDegree)
                    unitString = "DUT_KILONEWTON_METERS_PER_DEGREE";
                else if (unitId == UnitTypeId.KilonewtonMetersPerDegreePerMeter)
                    unitString = "DUT_KILONEWTON_METERS_PER_DEGREE_PER_METER";
                else if (unitId == UnitTypeId.KipFeetPerFoot)
                    unitString = "DUT_KIP_FEET_PER_FOOT";
                else if (unitId == UnitTypeId.KilogramForceMetersPerMeter)
                    unitString = "DUT_KILOGRAM_FORCE_METERS_PER_METER";
                else if (unitId == UnitTypeId.TonneForceMetersPerMeter)
                    unitString = "DUT_TONNE_FORCE_METERS_PER_METER";
                else if (unitId == UnitTypeId.PoundForceFeetPerFoot)
                    unitString = "DUT_POUND_FORCE_FEET_PER_FOOT";
                else if (unitId == UnitTypeId.Milliseconds)
                    unitString = "DUT_MILISECONDS";
                else if (unitId == UnitTypeId.Seconds)
                    unitString = "DUT_SECONDS";
                else if (unitId == UnitTypeId.Minutes)
                    unitString = "DUT_MINUTES";
                else if (unitId == UnitTypeId.Hours)
                    unitString = "DUT_HOURS";
                else if (unitId == UnitTypeId.FeetPerSecond)
                    unitString = "DUT_FEET_PER_SECOND";
                else if (unitId == UnitTypeId.MetersPerSecond)
                    unitString = "DUT_METERS_PER_SECOND";
                else if (unitId == UnitTypeId.KilometersPerHour)
                    unitString = "DUT_KILOMETERS_PER_HOUR";
                else if (unitId == UnitTypeId.MilesPerHour)
                    unitString = "DUT_MILES_PER_HOUR";
                else if (unitId == UnitTypeId.FeetPerMinute)
                    unitString = "DUT_FEET_PER_MINUTE";
                else if (unitId == UnitTypeId.FeetPerSecondSquared)
                    unitString = "DUT_FEET_PER_SECOND_SQUARED";
                else if (unitId == UnitTypeId.MetersPerSecondSquared)
                    unitString = "DUT_METERS_PER_SECOND_SQUARED";
                else if (unitId == UnitTypeId.KilometersPerSecondSquared)
                    unitString = "DUT_KILOMETERS_PER_SECOND_SQUARED";
                else if (unitId == UnitTypeId.MilesPerSecondSquared)
                    unitString = "DUT_MILES_PER_SECOND_SQUARED";
                else if (unitId == UnitTypeId.InchesPerSecondSquared)
                    unitString = "DUT_INCHES_PER_SECOND_SQUARED";
                else if (unitId == UnitTypeId.Joules)
                    unitString = "DUT_JOULES";
                else if (unitId == UnitTypeId.Kilojoules)
                    unitString = "DUT_KILOJOULES";
                #endregion

                // Stores the translated unit string, or the empty string when no mapping matched,
                // under the same key the engine supplied.
                e.Data.Add("Id", unitString);
                // Cleared only in this branch; when the engine supplied no "Id", Exponential keeps
                // whatever value it already had.
                e.Exponential = false;
            }
        }
    }
}
