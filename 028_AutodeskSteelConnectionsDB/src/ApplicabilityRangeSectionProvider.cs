/*
 * Builds an applicability descriptor for a structural framing element from its Revit family type.
 * A static table maps each supported section shape to the type parameters worth reading, pairing
 * each with a descriptor property id, a descriptor unit category and the unit to convert into.
 * FillDesc resolves the element, reads its section shape, and always records the shape code first.
 * If the shape has a table entry, it then reads each listed parameter, converts it out of Revit
 * internal units and adds it to the descriptor. The table is built once and only read afterwards,
 * so calls share no changing state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AdvanceSteel.ApplicabilityRanges;
using  Autodesk.Revit.DB;
using  Autodesk.Revit.DB.Structure.StructuralSections;
using Autodesk.AdvanceSteel.DotNetRoots.Units;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Holds only the shape table and the single method that reads from it. Being static, it needs
    /// no setup before FillDesc is called.
    /// </summary>
    static class ApplicabilityRangeSectionProvider
    {
        /// <summary>
        /// One row of the shape table, telling FillDesc which type parameter to read, how to
        /// convert it and where to record it. The four fields are used together for each parameter
        /// that is found: RevitPropId to look it up, UnitTypeToSteel to convert it, and
        /// DescUnitType with DescPropId to tag the added value.
        /// </summary>
        public struct RuleApplicabilitySectionProperty
        {
            /// <summary>
            /// Parameter looked up on the family symbol, not on the placed instance. A type that
            /// lacks it is skipped rather than treated as an error.
            /// </summary>
            public BuiltInParameter RevitPropId;
            /// <summary>
            /// Descriptor property under which the converted number is stored. Several Revit
            /// parameters can share one id: the diameter rows of the round shapes record under the
            /// width id.
            /// </summary>
            public RuleApplicabilityPropertyId DescPropId;
            /// <summary>
            /// Unit category attached to the stored value. In this table it is kDistance for every
            /// dimension row and kLineicWeight for every weight row.
            /// </summary>
            public Unit.eUnitType DescUnitType;

            /// <summary>
            /// Target unit passed to UnitUtils.ConvertFromInternalUnits. It must suit the
            /// parameter's kind, which is why lengths use millimetres and the weight rows use
            /// kilograms per metre.
            /// </summary>
            public ForgeTypeId UnitTypeToSteel;

            /// <summary>
            /// Plain field-by-field initialiser. Every table row is built through it, so argument
            /// order matters: Revit parameter, descriptor id, descriptor unit category, target
            /// unit.
            /// </summary>
            public RuleApplicabilitySectionProperty(BuiltInParameter revitPropId,
                RuleApplicabilityPropertyId descPropId, Unit.eUnitType descUnitType,
                ForgeTypeId unitTypeToSteel)
            {
                RevitPropId = revitPropId;
                DescPropId = descPropId;
                DescUnitType = descUnitType;
                UnitTypeToSteel = unitTypeToSteel;
            }
        }

        public static readonly Dictionary<StructuralSectionShape, List<RuleApplicabilitySectionProperty>>
            REVIT_SHAPE_PROPERTIES_TO_DESCRIPTOR = new Dictionary<StructuralSectionShape, List<RuleApplicabilitySectionProperty>>()
                {
                    {
                        StructuralSectionShape.IWelded, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH,
                                RuleApplicabilityPropertyId.kSection_Width, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_HEIGHT,
                                RuleApplicabilityPropertyId.kSection_Height, Unit.eUnitType.kDistance,UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_FLANGETHICKNESS,
                                RuleApplicabilityPropertyId.kSection_FlangeThickness, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_WEBTHICKNESS,
                                RuleApplicabilityPropertyId.kSection_WebThickness, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT,
                                RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.IWideFlange, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH,
                                RuleApplicabilityPropertyId.kSection_Width, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_HEIGHT,
                                RuleApplicabilityPropertyId.kSection_Height, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_FLANGETHICKNESS,
                                RuleApplicabilityPropertyId.kSection_FlangeThickness, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_WEBTHICKNESS,
                                RuleApplicabilityPropertyId.kSection_WebThickness, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT,
                                RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.IParallelFlange, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH,
                                RuleApplicabilityPropertyId.kSection_Width, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_HEIGHT,
                                RuleApplicabilityPropertyId.kSection_Height, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_FLANGETHICKNESS,
                                RuleApplicabilityPropertyId.kSection_FlangeThickness, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_WEBTHICKNESS,
                                RuleApplicabilityPropertyId.kSection_WebThickness, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT,
                                RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.ISlopedFlange, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH,
                                RuleApplicabilityPropertyId.kSection_Width, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_HEIGHT,
                                RuleApplicabilityPropertyId.kSection_Height, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_FLANGETHICKNESS,
                                RuleApplicabilityPropertyId.kSection_FlangeThickness, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_WEBTHICKNESS,
                                RuleApplicabilityPropertyId.kSection_WebThickness, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT,
                                RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.ISplitParallelFlange, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH, RuleApplicabilityPropertyId.kSection_Width,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_HEIGHT, RuleApplicabilityPropertyId.kSection_Height, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_FLANGETHICKNESS, RuleApplicabilityPropertyId.kSection_FlangeThickness,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_WEBTHICKNESS, RuleApplicabilityPropertyId.kSection_WebThickness,Unit.eUnitType.kDistance, UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT, RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.ISplitSlopedFlange, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH, RuleApplicabilityPropertyId.kSection_Width,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_HEIGHT, RuleApplicabilityPropertyId.kSection_Height, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_FLANGETHICKNESS, RuleApplicabilityPropertyId.kSection_FlangeThickness,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_WEBTHICKNESS, RuleApplicabilityPropertyId.kSection_WebThickness,Unit.eUnitType.kDistance, UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT, RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.CParallelFlange, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH, RuleApplicabilityPropertyId.kSection_Width,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_HEIGHT, RuleApplicabilityPropertyId.kSection_Height, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_FLANGETHICKNESS, RuleApplicabilityPropertyId.kSection_FlangeThickness,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_WEBTHICKNESS, RuleApplicabilityPropertyId.kSection_WebThickness,Unit.eUnitType.kDistance, UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT, RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.CSlopedFlange, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH, RuleApplicabilityPropertyId.kSection_Width,Unit.eUnitType.kDistance,UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_HEIGHT, RuleApplicabilityPropertyId.kSection_Height, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_FLANGETHICKNESS, RuleApplicabilityPropertyId.kSection_FlangeThickness,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_WEBTHICKNESS, RuleApplicabilityPropertyId.kSection_WebThickness,Unit.eUnitType.kDistance, UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT, RuleApplicabilityPropertyId.kSection_Weight,Unit.eUnitType.kLineicWeight, UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.CProfile, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH, RuleApplicabilityPropertyId.kSection_Width,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_HEIGHT, RuleApplicabilityPropertyId.kSection_Height, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_FLANGETHICKNESS, RuleApplicabilityPropertyId.kSection_FlangeThickness,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(BuiltInParameter.STRUCTURAL_SECTION_ISHAPE_WEBTHICKNESS, RuleApplicabilityPropertyId.kSection_WebThickness,Unit.eUnitType.kDistance, UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT, RuleApplicabilityPropertyId.kSection_Weight,
                                Unit.eUnitType.kLineicWeight, UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.RectangularBar, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH, RuleApplicabilityPropertyId.kSection_Width,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_HEIGHT, RuleApplicabilityPropertyId.kSection_Height, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT, RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.RoundBar, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_DIAMETER, RuleApplicabilityPropertyId.kSection_Width,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT, RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.PipeStandard, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_DIAMETER, RuleApplicabilityPropertyId.kSection_Width,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_PIPESTANDARD_WALLNOMINALTHICKNESS, RuleApplicabilityPropertyId.kSection_HallowWallThickness,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT, RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.RectangleHSS, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH, RuleApplicabilityPropertyId.kSection_Width, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_HEIGHT, RuleApplicabilityPropertyId.kSection_Height, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_PIPESTANDARD_WALLNOMINALTHICKNESS, RuleApplicabilityPropertyId.kSection_HallowWallThickness,Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT, RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    },
                    {
                        StructuralSectionShape.RoundHSS, new List<RuleApplicabilitySectionProperty>()
                        {
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_DIAMETER, RuleApplicabilityPropertyId.kSection_Width, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_PIPESTANDARD_WALLNOMINALTHICKNESS, RuleApplicabilityPropertyId.kSection_HallowWallThickness, Unit.eUnitType.kDistance,
                                UnitTypeId.Millimeters),
                            new RuleApplicabilitySectionProperty(
                                BuiltInParameter.STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT, RuleApplicabilityPropertyId.kSection_Weight, Unit.eUnitType.kLineicWeight,
                                UnitTypeId.KilogramsPerMeter),
                        }
                    }
                };

        /// <summary>
        /// Fills beamDesc with the shape code and, for shapes in the table, the converted section
        /// dimensions and weight of the element's type. It returns false only when the descriptor
        /// is null, the id does not resolve to a family instance, or that instance has no symbol,
        /// and in those cases nothing is added. Otherwise it returns true, even when the shape is
        /// not in the table or some listed parameters are absent. A true result therefore means the
        /// descriptor was filled as far as the type allows, not that every property was found.
        /// </summary>
        public static bool FillDesc(RuleApplicabilityObjectDescriptor beamDesc, Document doc, ElementId elemId)
        {
            // The as-cast yields null for any element that is not a FamilyInstance, and also when
            // GetElement returns nothing. The null check below handles both cases the same way.
            FamilyInstance elem = doc.GetElement(elemId) as FamilyInstance;
            // The null-conditional keeps a failed lookup from throwing here, so one combined check
            // below can reject a null element and a null symbol together.
            FamilySymbol fs = elem?.Symbol;

            // beamDesc is tested only after the element lookup, but before anything is written. On
            // a false return the descriptor is left as the caller passed it in.
            if (beamDesc == null || elem == null || fs == null)
                return false;

            // The section shape is read from the type, like all the other values, so every
            // instance of one family type produces the same descriptor contents.
            Parameter shape = fs.get_Parameter(BuiltInParameter.STRUCTURAL_SECTION_SHAPE);
            // The stored integer is cast directly to the enum. A code with no named member still
            // casts without error and then simply fails the table lookup below.
            StructuralSectionShape s = (StructuralSectionShape) shape.AsInteger();

            // The shape goes in as an integer with the general unit category, before any
            // dimension. For example, an element whose shape code is not a table key ends up with
            // this one value in the descriptor.
            beamDesc.AddValue(new RuleApplicabilityValue((int) s, Unit.eUnitType.kGeneral,
                RuleApplicabilityPropertyId.kSection_Shape));
            
            // This membership test guards the indexer on the next line, which would throw for an
            // absent key. Unmapped shapes leave the method with just the shape code added.
            if (REVIT_SHAPE_PROPERTIES_TO_DESCRIPTOR.Keys.Contains(s))
            {
                // Rows are processed in table order, and each row is independent, so a missing
                // parameter affects only its own value.
                foreach (var property in REVIT_SHAPE_PROPERTIES_TO_DESCRIPTOR[s])
                {
                    Parameter p = null;

                    // get_Parameter gives null when the type has no such parameter, for example a
                    // family built without a nominal weight. That case is filtered out on the next
                    // line.
                    p = fs.get_Parameter(property.RevitPropId);

                    // Only parameters that exist are recorded. A missing one leaves no entry at
                    // all, rather than a zero, so consumers can tell an absent value from a real
                    // zero.
                    if (p != null)
                    {
                        // AsDouble returns the value in Revit's internal units, which for lengths
                        // are decimal feet, so it cannot be stored as it is.
                        double revitValue = p.AsDouble();
                        // Converts from internal units into the row's target unit. For example, a
                        // height stored internally as 1.0 foot becomes 304.8 with
                        // UnitTypeId.Millimeters, and that number is what the descriptor receives.
                        double value = UnitUtils.ConvertFromInternalUnits(revitValue, property.UnitTypeToSteel);
                        // The numeric value is recorded with the row's unit category and property
                        // id. The millimetre or kg/m scaling is already applied at this point, so
                        // the unit category tags the number without any further conversion here.
                        beamDesc.AddValue(new RuleApplicabilityValue(value, property.DescUnitType, property.DescPropId));
                    }
                }
            }
            // Reached for every resolved element, whether or not its shape was mapped or any
            // parameter was found.
            return true;
        }
    }
}
