using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;
using Autodesk.SteelConnections.ASRvtGeomConversions;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Maps steel fabrication elements to building-model parameter values. Each public reader
    /// carries a Parameter attribute naming the parameter id it serves, and GetValue finds the
    /// reader through that id.
    /// </summary>
    class SteelParameterGetter
    {
        //store methods in a dictionary
        private static Dictionary<int,MethodInfo> _methods;

        private Document _doc;

        public SteelParameterGetter(Document doc)
        {
            //setup methods dictionary
            if (null == _methods)
            {
                // Runs only while the dictionary is still null, so the reflection cost is paid on
                // the first construction and later instances reuse the result.
                SetupMethodsDictionary();
            }

            _doc = doc;
        }

        /// <summary>
        /// Scans this type's methods and registers every one tagged with a Parameter attribute
        /// under that attribute's id.
        /// </summary>
        private static void SetupMethodsDictionary()
        {
            _methods = new Dictionary<int, MethodInfo>();

            // GetMethods() returns only public methods, so a reader must stay public or it is
            // never registered and its id quietly yields null.
            MethodInfo[] methods = typeof(SteelParameterGetter).GetMethods();
            if (null != methods)
            {
                foreach (MethodInfo minfo in methods)
                {
                    //get attribute
                    IList<ParameterAttribute> paramAttributes = Autodesk.SteelConnectionsDB.Utils.SteelModelUtilities.GetAttributeOf<ParameterAttribute>(minfo);
                    // Methods with no Parameter attribute, such as GetValue itself, are skipped.
                    if (paramAttributes != null && paramAttributes.Any())
                    {
                        //id
                        int builtInParameterId = (int)paramAttributes.First().Id;
                        // An indexer write, not Add. If two methods share an id, the later one
                        // overwrites the earlier one instead of throwing.
                        _methods[builtInParameterId] = minfo;
                    }
                }
            }
        }

        /// <summary>
        /// Entry point. Returns null for a null object, a null or invalid id, an id with no reader,
        /// a reader that rejects the object's type, or any exception.
        /// </summary>
        public static Autodesk.Revit.DB.ParameterValue GetValue(FilerObject filerObject, ElementId paramId, Document doc)
        {
            if (null == filerObject || null == paramId || ElementId.InvalidElementId == paramId)
            {
                return null;
            }

            try
            {
                // A fresh getter per call supplies the reader with the document it needs for
                // density lookups and unit formatting. Its constructor also makes sure the
                // dictionary exists before TryGetValue runs.
                SteelParameterGetter spg = new SteelParameterGetter(doc);

                MethodInfo minfo = null;
                if (_methods.TryGetValue((paramId).IntegerValue, out minfo) && minfo != null)
                {
                    // Each reader takes exactly one FilerObject, so the argument array must hold
                    // one element. Exceptions thrown inside the reader reach the catch below
                    // wrapped by reflection.
                    return Autodesk.SteelConnectionsDB.Utils.SteelModelUtilities.To<ParameterValue>(minfo.Invoke(spg, new object[] { filerObject }));
                }
            }
            catch (Exception e)
            {
                // A failure is reported through the assert and then falls through to return null,
                // so callers never see the exception.
                SCAssert.Assert(false, e);
            }

            return null;
        }

       
        [Parameter((BuiltInParameter)SAG_BuiltInParameter.OPERATIONS_THICKNESS)]
        public ParameterValue GetPlateThickness(FilerObject fo)
        {
            if (null == fo || !(fo is Plate))
            {
                return null;
            }

            // Model lengths go through ScaleToFeet because the building model stores lengths in
            // feet.
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as Plate).Thickness));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_TYPE)]
        public ParameterValue GetPlateType(FilerObject fo)
        {
            if (null == fo || !(fo is Plate))
            {
                return null;
            }

            int nType = 0;
            // GetName also returns a type code through nType; only the name string is used here.
            string sOut = (fo as Plate).GetName(out nType);
            StringParameterValue sWeld = new StringParameterValue(sOut);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_LENGTH)]
        public ParameterValue GetPlateLength(FilerObject fo)
        {
            if (null == fo || !(fo is Plate))
            {
                return null;
            }

            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as Plate).Length));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_WIDTH)]
        public ParameterValue GetPlateWidth(FilerObject fo)
        {
            if (null == fo || !(fo is Plate))
            {
                return null;
            }

            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as Plate).Width));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_AREA)]
        public ParameterValue GetPlateArea(FilerObject fo)
        {
            if (null == fo || !(fo is Plate))
            {
                return null;
            }

            // Areas use the squared scale and volumes use the cubic scale, not the linear one.
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeetsSquared((fo as Plate).GetArea()));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_VOLUME)]
        public ParameterValue GetPlateVolume(FilerObject fo)
        {
            if (null == fo || !(fo is Plate))
            {
                return null;
            }

            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToCubicFeet((fo as Plate).Volume));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_WEIGHT)]
        public ParameterValue GetPlateWeight(FilerObject fo)
        {
            if (null == fo || !(fo is Plate))
            {
                return null;
            }

            Plate plate = fo as Plate;

            // Reads the material density from the document, which holds it in internal units, and
            // converts it to kg/m³ for the steel API.
            double platedensity = UnitUtils.ConvertFromInternalUnits(SteelModelManager.GetMaterialDensity(plate, _doc), UnitTypeId.KilogramsPerCubicMeter);
            // The first argument picks the weight method: 1 here and 2 in the exact-weight reader.
            // The density is scaled by 10e-10 (that is 1e-9), so 7850 kg/m³ becomes 7.85e-6.
            double weight = plate.GetStandardWeight(1, platedensity * 10e-10);

            // The steel API weight is treated as kilograms and converted into the model's internal
            // mass units.
            DoubleParameterValue r = new DoubleParameterValue(UnitUtils.ConvertToInternalUnits(weight, UnitTypeId.Kilograms));
            
            return r;
        }
        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_EXACT_WEIGHT)]
        public ParameterValue GetPlateExactWeight(FilerObject fo)
        {
            if (null == fo || !(fo is Plate))
            {
                return null;
            }

            Plate plate = fo as Plate;

            double platedensity = UnitUtils.ConvertFromInternalUnits(SteelModelManager.GetMaterialDensity(plate, _doc), UnitTypeId.KilogramsPerCubicMeter);
            // Same as the standard plate weight except that method 2 is passed, which separates
            // exact weight from weight.
            double weight = plate.GetStandardWeight(2, platedensity * 10e-10);

            DoubleParameterValue r = new DoubleParameterValue(UnitUtils.ConvertToInternalUnits(weight, UnitTypeId.Kilograms));

            return r;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.OPERATIONS_WEIGHT)]
        public ParameterValue GetElemWeight(FilerObject fo)
        {
            if (null == fo || !(fo is Beam))
            {
                return null;
            }

            Beam beam = fo as Beam;

            // The beam weight follows the plate weight steps: density converted to kg/m³, scaled
            // by 10e-10, and method 1 for weight.
            double platedensity = UnitUtils.ConvertFromInternalUnits(SteelModelManager.GetMaterialDensity(beam, _doc), UnitTypeId.KilogramsPerCubicMeter);
            double weight = beam.GetStandardWeight(1, platedensity * 10e-10);

            DoubleParameterValue sWeld = new DoubleParameterValue(UnitUtils.ConvertToInternalUnits(weight, UnitTypeId.Kilograms));

            return sWeld;
        }
        [Parameter((BuiltInParameter)SAG_BuiltInParameter.OPERATIONS_EXACT_WEIGHT)]
        public ParameterValue GetElemExactWeight(FilerObject fo)
        {
            if (null == fo || !(fo is Beam))
            {
                return null;
            }

            Beam beam = fo as Beam;

            double platedensity = UnitUtils.ConvertFromInternalUnits(SteelModelManager.GetMaterialDensity(beam, _doc), UnitTypeId.KilogramsPerCubicMeter);
            // Method 2 gives the exact beam weight, with the same density scaling as above.
            double weight = beam.GetStandardWeight(2, platedensity * 10e-10);

            DoubleParameterValue sWeld = new DoubleParameterValue(UnitUtils.ConvertToInternalUnits(weight, UnitTypeId.Kilograms));

            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_PAINT_AREA)]
        public ParameterValue GetPlatePaintArea(FilerObject fo)
        {
            if (null == fo || !(fo is Plate))
            {
                return null;
            }

            Plate plate = fo as Plate;

            DoubleParameterValue r = new DoubleParameterValue(GeometryConversion.ScaleToFeetsSquared(plate.GetPaintArea()));

            return r;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_JUSTIFICATION)]
        public ParameterValue GetPlateJustification(FilerObject fo)
        {
            if (null == fo || !(fo is Plate))
            {
                return null;
            }

            Plate plate = fo as Plate;

            // Portioning is passed through as a number with no unit conversion.
            DoubleParameterValue r = new DoubleParameterValue(plate.Portioning);

            return r;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PROFILE_FINISH)]
        public ParameterValue GetCoating(FilerObject fo)
        {
            // Accepts any AtomicElement, so plates and beams both give their coating here.
            if (null == fo || !(fo is AtomicElement))
            {
                return null;
            }

            StringParameterValue sWeld = new StringParameterValue((fo as AtomicElement).Coating);

            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_COATING)]
        public ParameterValue GetBoltCoating(FilerObject fo)
        {
            if (fo == null)
            {
                return null;
            }

            // Bolt coating can come from either a shear stud connector or a bolt pattern. Any
            // other type returns null instead of the empty default.
            string result = string.Empty;
            if (fo is Connector)
            {
                result = (fo as Connector).Coating;
            }
            else if (fo is ScrewBoltPattern)
            {
                result = (fo as ScrewBoltPattern).Coating;
            }
            else
            {
                return null;
            }

            StringParameterValue sWeld = new StringParameterValue(result);

            return sWeld;
        }
        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BEAM_CUT_LENGTH)]
        public ParameterValue GetFrameCutLength(FilerObject fo)
        {
            if (fo == null || !(fo is Beam))
            {
                return null;
            }

            // The physical body context is used so the length reflects the cut body rather than
            // the system line.
            double frameCutLength = (fo as Beam).GetLength(Autodesk.AdvanceSteel.Modeler.BodyContext.eBodyContext.kPhysical);
            DoubleParameterValue result = new DoubleParameterValue(GeometryConversion.ScaleToFeet(frameCutLength));
            
            return result;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.COLUMN_CUT_LENGTH)]
        public ParameterValue GetColumnCutLength(FilerObject fo)
        {
            if (null == fo || !(fo is Beam))
            {
                return null;
            }

            // Column cut length reads exactly what the frame cut length reads, because both apply
            // to Beam objects.
            double frameCutLength = (fo as Beam).GetLength(Autodesk.AdvanceSteel.Modeler.BodyContext.eBodyContext.kPhysical);
            DoubleParameterValue result = new DoubleParameterValue(GeometryConversion.ScaleToFeet(frameCutLength));

            return result;
        }
        [Parameter((BuiltInParameter)SAG_BuiltInParameter.FRAME_PAINT_AREA)]
        public ParameterValue GetFramePaintArea(FilerObject fo)
        {
            if (null == fo || !(fo is Beam))
            {
                return null;
            }

            double framePaintArea = (fo as Beam).GetPaintArea();
            DoubleParameterValue result = new DoubleParameterValue(GeometryConversion.ScaleToFeetsSquared(framePaintArea));

            return result;
        }
        [Parameter((BuiltInParameter)SAG_BuiltInParameter.VOLUME_COMPUTED)]
        public ParameterValue GetVolumeComputed(FilerObject fo)
        {
            if (fo == null || !(fo is Beam))
            {
                return null;
            }

            double volume = (fo as Beam).Volume;
            DoubleParameterValue result = new DoubleParameterValue(GeometryConversion.ScaleToCubicFeet(volume));

            return result;
        }

        /// <summary>
        /// Always 1, whatever object is passed, including null.
        /// </summary>
        [Parameter((BuiltInParameter)SAG_BuiltInParameter.IS_CONNECTION_OVERRIDE_TYPE)]
        public ParameterValue GetIsConnectionOverrideType(FilerObject fo)
        {
            // Reports every element as a connection override type.
            return new IntegerParameterValue(1);
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PROFILE_TYPE)]
        public ParameterValue GetProfileType(FilerObject fo)
        {
            if (fo == null || !(fo is Beam))
            {
                return null;
            }

            int nType = 0;
            string sOut = (fo as Beam).GetName(out nType);
            StringParameterValue sWeld = new StringParameterValue(sOut);

            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PROFILE_LENGTH)]
        public ParameterValue GetProfileLength(FilerObject fo)
        {
            if (fo == null || !(fo is Beam))
            {
                return null;
            }

            // SysLength is the system length, unlike the physical cut length read above.
            DoubleParameterValue profileLength = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as Beam).SysLength));

            return profileLength;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PROFILE_VOLUME)]
        public ParameterValue GetProfileVolume(FilerObject fo)
        {
            if (fo == null || !(fo is Beam))
            {
                return null;
            }

            DoubleParameterValue profileVolume = new DoubleParameterValue(GeometryConversion.ScaleToCubicFeet((fo as Beam).Volume));

            return profileVolume;
        }




        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_STANDARD)]
        public ParameterValue GetBoltStandard(FilerObject fo)
        {
            if (null == fo || !(fo is ScrewBoltPattern))
            {
                return null;
            }
            StringParameterValue sWeld = new StringParameterValue((fo as ScrewBoltPattern).Standard);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_GRADE)]
        public ParameterValue GetBoltGrade(FilerObject fo)
        {
            if (null == fo || !(fo is ScrewBoltPattern))
            {
                return null;
            }
            StringParameterValue sWeld = new StringParameterValue((fo as ScrewBoltPattern).Grade);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_DIAMETER)]
        public ParameterValue GetBoltDiameter(FilerObject fo)
        {
            if (null == fo || !(fo is ScrewBoltPattern))
            {
                return null;
            }
            // The diameter is passed as a string with invariant culture, so 20.5 always gives
            // "20.5" with a dot and never a comma.
            StringParameterValue sWeld = new StringParameterValue(Convert.ToString(((fo as ScrewBoltPattern).ScrewDiameter), System.Globalization.CultureInfo.InvariantCulture));

            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_ASSEMBLY)]
        public ParameterValue GetBoltAssembly(FilerObject fo)
        {
            if (null == fo || !(fo is ScrewBoltPattern))
            {
                return null;
            }

            StringParameterValue sWeld = new StringParameterValue((fo as ScrewBoltPattern).BoltAssembly);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_LENGTH)]
        public ParameterValue GetBoltLength(FilerObject fo)
        {
            if (null == fo || !(fo is ScrewBoltPattern))
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as ScrewBoltPattern).ScrewLength));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_GRIP_LENGTH)]
        public ParameterValue GetBoltGripLength(FilerObject fo)
        {
            if (null == fo || !(fo is ScrewBoltPattern))
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as ScrewBoltPattern).BindingLength));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_GRIP_LENGTH_INCREASE)]
        public ParameterValue GetBoltGripLengthIncrease(FilerObject fo)
        {
            if (null == fo || !(fo is ScrewBoltPattern))
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as ScrewBoltPattern).BindingLengthAddition));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_INVERTED)]
        public ParameterValue GetBoltInverted(FilerObject fo)
        {
            if (null == fo || !(fo is ScrewBoltPattern))
            {
                return null;
            }
            // Convert.ToInt32 on a bool gives 1 for true and 0 for false.
            IntegerParameterValue sWeld = new IntegerParameterValue(Convert.ToInt32((fo as ScrewBoltPattern).IsInverted));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_FINISH_CALCULATION_AT_GAP)]
        public ParameterValue GetBoltFinishCalculationAtGap(FilerObject fo)
        {
            if (null == fo || !(fo is ScrewBoltPattern))
            {
                return null;
            }
            // Negated: the parameter is 1 when IgnoreMaxGap is false.
            IntegerParameterValue sWeld = new IntegerParameterValue(Convert.ToInt32(!(fo as ScrewBoltPattern).IgnoreMaxGap));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_LOCATION)]
        public ParameterValue GetBoltLocation(FilerObject fo)
        {
            if (null == fo || !(fo is ScrewBoltPattern))
            {
                return null;
            }
            ScrewBoltPattern bolt = fo as ScrewBoltPattern;
            // The enum is passed through as its raw integer value, so reordering the enum changes
            // the stored values.
            IntegerParameterValue sWeld = new IntegerParameterValue((int)bolt.AssemblyLocation);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.BOLT_TOTAL_WEIGHT)]
        public ParameterValue GetBoltTotalWeight(FilerObject fo)
        {
            if (null == fo || !(fo is ScrewBoltPattern))
            {
                return null;
            }

            // GetWeight() is divided by 1000 before it is treated as kilograms, so 2500 becomes
            // 2.5 kg.
            double convertedWeight = UnitUtils.ConvertToInternalUnits((fo as ScrewBoltPattern).GetWeight() / 1000.0, UnitTypeId.Kilograms);
            DoubleParameterValue sWeld = new DoubleParameterValue(convertedWeight);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ANCHOR_STANDARD)]
        public ParameterValue GetAnchorStandard(FilerObject fo)
        {
            if (null == fo || !(fo is AnchorPattern))
            {
                return null;
            }
            StringParameterValue sWeld = new StringParameterValue((fo as AnchorPattern).Standard);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ANCHOR_GRADE)]
        public ParameterValue GetAnchorGrade(FilerObject fo)
        {
            if (null == fo || !(fo is AnchorPattern))
            {
                return null;
            }
            StringParameterValue sWeld = new StringParameterValue((fo as AnchorPattern).Grade);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ANCHOR_DIAMETER)]
        public ParameterValue GetAnchorDiameter(FilerObject fo)
        {
            if (null == fo || !(fo is AnchorPattern))
            {
                return null;
            }
            StringParameterValue sWeld = new StringParameterValue(Convert.ToString(((fo as AnchorPattern).ScrewDiameter), System.Globalization.CultureInfo.InvariantCulture));

            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ANCHOR_ASSEMBLY)]
        public ParameterValue GetAnchorAssembly(FilerObject fo)
        {
            if (null == fo || !(fo is AnchorPattern))
            {
                return null;
            }
            StringParameterValue sWeld = new StringParameterValue((fo as AnchorPattern).BoltAssembly);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ANCHOR_LENGTH)]
        public ParameterValue GetAnchorLength(FilerObject fo)
        {
            if (null == fo || !(fo is AnchorPattern))
            {
                return null;
            }

            // Falls back to an unformatted number when there is no document or no units to format
            // with.
            StringParameterValue anchorLen = null;
            if (_doc != null && _doc.GetUnits() != null)
            {
                var units = _doc.GetUnits();
                // ScrewLength is treated as millimetres and converted to internal length before it
                // is formatted with the document's units.
                double len = UnitUtils.ConvertToInternalUnits((fo as AnchorPattern).ScrewLength, UnitTypeId.Millimeters);
                // Unlike the other lengths, anchor length is stored as a display string with its
                // unit symbol, not as a number.
                anchorLen = new StringParameterValue(UnitFormatUtils.Format(units, SpecTypeId.Length, len, true));
            }
            else
            {
                // Without units, the value is the raw number formatted in the current culture,
                // with no unit symbol.
                anchorLen = new StringParameterValue((fo as AnchorPattern).ScrewLength.ToString());
            }

            return anchorLen;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ANCHOR_TOTAL_WEIGHT)]
        public ParameterValue GetAnchorTotalWeight(FilerObject fo)
        {
            if (null == fo || !(fo is AnchorPattern))
            {
                return null;
            }

            // Same scaling as the bolt weight: divided by 1000, then treated as kilograms.
            double convertedWeight = UnitUtils.ConvertToInternalUnits((fo as AnchorPattern).GetWeight() / 1000.0, UnitTypeId.Kilograms);
            DoubleParameterValue sWeld = new DoubleParameterValue(convertedWeight);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ANCHOR_ORIENTATION)]
        public ParameterValue GetAnchorOrientation(FilerObject fo)
        {
            if (null == fo || !(fo is AnchorPattern))
            {
                return null;
            }

            IntegerParameterValue anchorOrientationType = new IntegerParameterValue((int)((fo as AnchorPattern).OrientationType));
            return anchorOrientationType;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.SHEAR_STUD_STANDARD)]
        public ParameterValue GetShearStudStandard(FilerObject fo)
        {
            if (null == fo || !(fo is Connector))
            {
                return null;
            }
            StringParameterValue sWeld = new StringParameterValue((fo as Connector).Standard);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.SHEAR_STUD_GRADE)]
        public ParameterValue GetShearStudGrade(FilerObject fo)
        {
            if (null == fo || !(fo is Connector))
            {
                return null;
            }
            // The grade parameter is filled from the connector's Material property.
            StringParameterValue sWeld = new StringParameterValue((fo as Connector).Material);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.SHEAR_STUD_DIAMETER)]
        public ParameterValue GetShearStudDiameter(FilerObject fo)
        {
            if (null == fo || !(fo is Connector))
            {
                return null;
            }
            // Invariant culture keeps a dot as the decimal separator.
            StringParameterValue sWeld = new StringParameterValue(Convert.ToString(((fo as Connector).Diameter), System.Globalization.CultureInfo.InvariantCulture));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.SHEAR_STUD_LENGTH)]
        public ParameterValue GetShearStudLength(FilerObject fo)
        {
            if (null == fo || !(fo is Connector))
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as Connector).Length));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.SHEAR_STUD_TOTAL_WEIGHT)]
        public ParameterValue GetShearStudTotalWeight(FilerObject fo)
        {
            if (null == fo || !(fo is Connector))
            {
                return null;
            }

            Connector connector = fo as Connector;

            // Divided by 1000 and then treated as kilograms, as for bolts and anchors.
            double convertedWeight = UnitUtils.ConvertToInternalUnits(connector.GetWeight() / 1000.0, UnitTypeId.Kilograms);
            DoubleParameterValue sWeld = new DoubleParameterValue(convertedWeight);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ELE_PATTERN_NB_ON_X)]
        public ParameterValue GetElemPatternNumberOnX(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            int value = 0;
            // The countable bolt pattern check comes first. Only countable bolt patterns have Nx
            // here; other bolt pattern kinds fall through to null.
            if (fo is CountableScrewBoltPattern)
            {
                value = (fo as CountableScrewBoltPattern).Nx;
            }
            else if (fo is AnchorPattern)
            {
                value = (fo as AnchorPattern).Nx;
            }
            else if (fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature)
            {
                value = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Arranger.Nx;
            }
            else if (fo is Connector)
            {
                value = (fo as Connector).Arranger.Nx;
            }
            else
            {
                return null;
            }
            IntegerParameterValue sWeld = new IntegerParameterValue(value);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ELE_PATTERN_NB_ON_Y)]
        public ParameterValue GetElemPatternNumberOnY(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            int value = 0;
            if (fo is CountableScrewBoltPattern)
            {
                value = (fo as CountableScrewBoltPattern).Ny;
            }
            else if (fo is AnchorPattern)
            {
                value = (fo as AnchorPattern).Ny;
            }
            else if (fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature)
            {
                value = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Arranger.Ny;
            }
            else if (fo is Connector)
            {
                value = (fo as Connector).Arranger.Ny;
            }
            else
            {
                return null;
            }
            IntegerParameterValue sWeld = new IntegerParameterValue(value);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ELE_PATTERN_LENGTH)]
        public ParameterValue GetElemPatternLength(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            if (fo is CountableScrewBoltPattern)
            {
                value = (fo as CountableScrewBoltPattern).Length;
            }
            else if (fo is AnchorPattern)
            {
                value = (fo as AnchorPattern).Length;
            }
            else if (fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature)
            {
                value = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Arranger.Length;
            }
            else if (fo is Connector)
            {
                value = (fo as Connector).Arranger.Length;
            }
            else
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(value));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ELE_PATTERN_WIDTH)]
        public ParameterValue GetElemPatternWidth(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            if (fo is CountableScrewBoltPattern)
            {
                // Bolt patterns and anchors supply Height for this width parameter, while
                // arrangers supply Width.
                value = (fo as CountableScrewBoltPattern).Height;
            }
            else if (fo is AnchorPattern)
            {
                value = (fo as AnchorPattern).Height;
            }
            else if (fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature)
            {
                value = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Arranger.Width;
            }
            else if (fo is Connector)
            {
                value = (fo as Connector).Arranger.Width;
            }
            else
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(value));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ELE_PATTERN_INTERMDIST_ON_X)]
        public ParameterValue GetElemPatternIntermDistOnX(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            if (fo is CountableScrewBoltPattern)
            {
                value = (fo as CountableScrewBoltPattern).Dx;
            }
            else if (fo is AnchorPattern)
            {
                value = (fo as AnchorPattern).Dx;
            }
            else if (fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature)
            {
                value = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Arranger.Dx;
            }
            else if (fo is Connector)
            {
                value = (fo as Connector).Arranger.Dx;
            }
            else
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(value));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ELE_PATTERN_INTERMDIST_ON_Y)]
        public ParameterValue GetElemPatternIntermDistOnY(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            if (fo is CountableScrewBoltPattern)
            {
                value = (fo as CountableScrewBoltPattern).Dy;
            }
            else if (fo is AnchorPattern)
            {
                value = (fo as AnchorPattern).Dy;
            }
            else if (fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature)
            {
                value = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Arranger.Dy;
            }
            else if (fo is Connector)
            {
                value = (fo as Connector).Arranger.Dy;
            }
            else
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(value));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ELE_PATTERN_EDGE_DIST_ON_X)]
        public ParameterValue GetElemPatternEdgeDistOnX(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            // Edge distances exist only on finite and infinite rectangular bolt patterns, so these
            // are tested one by one instead of through the countable base.
            if (fo is FinitRectScrewBoltPattern)
            {
                value = (fo as FinitRectScrewBoltPattern).Wx;
            }
            else if (fo is InfinitRectScrewBoltPattern)
            {
                value = (fo as InfinitRectScrewBoltPattern).Wx;
            }
            else if (fo is AnchorPattern)
            {
                value = (fo as AnchorPattern).Wx;
            }
            else if (fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature)
            {
                value = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Arranger.Wx;
            }
            else if (fo is Connector)
            {
                value = (fo as Connector).Arranger.Wx;
            }
            else
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(value));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ELE_PATTERN_EDGE_DIST_ON_Y)]
        public ParameterValue GetElemPatternEdgeDistOnY(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            if (fo is FinitRectScrewBoltPattern)
            {
                value = (fo as FinitRectScrewBoltPattern).Wy;
            }
            else if (fo is InfinitRectScrewBoltPattern)
            {
                value = (fo as InfinitRectScrewBoltPattern).Wy;
            }
            else if (fo is AnchorPattern)
            {
                value = (fo as AnchorPattern).Wy;
            }
            else if (fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature)
            {
                value = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Arranger.Wy;
            }
            else if (fo is Connector)
            {
                value = (fo as Connector).Arranger.Wy;
            }
            else
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(value));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ELE_PATTERN_RADIUS)]
        public ParameterValue GetElemPatternRadius(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            // Only circular bolt patterns supply a radius; other bolt patterns return null.
            if (fo is CircleScrewBoltPattern)
            {
                value = (fo as CircleScrewBoltPattern).Radius;
            }
            else if (fo is AnchorPattern)
            {
                value = (fo as AnchorPattern).Radius;
            }
            else if (fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature)
            {
                value = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Arranger.Radius;
            }
            else if (fo is Connector)
            {
                value = (fo as Connector).Arranger.Radius;
            }
            else
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(value));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.ELE_PATTERN_NB)]
        public ParameterValue GetElemPatternNumber(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            int value = 0;
            // BoltPattern covers every bolt pattern kind, and the count is its NumberOfScrews.
            if (fo is BoltPattern)
            {
                value = (fo as BoltPattern).NumberOfScrews;
            }
            else if (fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature)
            {
                value = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Arranger.NumberOfElements;
            }
            else if (fo is Connector)
            {
                value = (fo as Connector).Arranger.NumberOfElements;
            }
            else
            {
                return null;
            }
            IntegerParameterValue sWeld = new IntegerParameterValue(value);
            return sWeld;
        }
        [Parameter((BuiltInParameter)SAG_BuiltInParameter.SHORTEN_REF_LENGTH)]
        public ParameterValue GetShortenRefLength(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            if (fo is BeamShortening)
            {
                value = (fo as BeamShortening).InsLength;
            }
            else if (fo is PlateFeatShortening)
            {
                value = (fo as PlateFeatShortening).Distance;
            }
            else
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(value));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.SHORTEN_ANGLE_ON_Y)]
        public ParameterValue GetShortenAngleOnY(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            if (fo is BeamShortening)
            {
                value = (fo as BeamShortening).AngleOnY;
            }
            else
            {
                return null;
            }
            // Angles are passed through unscaled, with no conversion to radians.
            DoubleParameterValue sWeld = new DoubleParameterValue(value);
            return sWeld;
        }


        [Parameter((BuiltInParameter)SAG_BuiltInParameter.SHORTEN_ANGLE_ON_Z)]
        public ParameterValue GetShortenAngleOnZ(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            if (fo is BeamShortening)
            {
                value = (fo as BeamShortening).AngleOnZ;
            }
            else
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(value);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.SHORTEN_ANGLE)]
        public ParameterValue GetShortenAngle(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            if (fo is PlateFeatShortening)
            {
                value = (fo as PlateFeatShortening).Angle;
            }
            else
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(value);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.SHORTEN_DISTANCE)]
        public ParameterValue GetShortenDistance(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            double value = 0;
            if (fo is PlateFeatShortening)
            {
                // The shorten distance parameter reads SuctionDistance, not the Distance used for
                // the reference length.
                value = (fo as PlateFeatShortening).SuctionDistance;
            }
            else
            {
                return null;
            }
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(value));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.SHORTEN_CUT_STRAIGHT)]
        public ParameterValue GetShortenCutStraight(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }

            bool bVal = false;
            if (fo is PlateFeatShortening)
            {
                bVal = (fo as PlateFeatShortening).IsCutStraight;
            }
            else
            {
                return null;
            }
            IntegerParameterValue sWeld = new IntegerParameterValue(Convert.ToInt32(bVal));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_TYPE)]
        public ParameterValue GetHoleType(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            // A hole feature can have no Hole; each hole reader returns null in that case.
            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            if (null == hole)
            {
                return null;
            }

            // Raw enum value of the hole type.
            IntegerParameterValue sWeld = new IntegerParameterValue((int)hole.Type);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_DIAMETER)]
        public ParameterValue GetHoleDiameter(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            if (null == hole)
            {
                return null;
            }

            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(hole.Diameter));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_SLOT_LENGTH)]
        public ParameterValue GetHoleSlotLength(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            // Slot readers apply only to slotted holes; other hole kinds return null.
            if (null == hole || !(hole is Autodesk.AdvanceSteel.Contours.SlottedHole))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.SlottedHole shole = (hole as Autodesk.AdvanceSteel.Contours.SlottedHole);
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(shole.SlotLength));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_SLOT_DIRECTION)]
        public ParameterValue GetHoleSlotDirection(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            if (null == hole || !(hole is Autodesk.AdvanceSteel.Contours.SlottedHole))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.SlottedHole shole = (hole as Autodesk.AdvanceSteel.Contours.SlottedHole);

            // 1 when the slot runs lengthways and 0 for every other direction.
            IntegerParameterValue sWeld = new IntegerParameterValue(shole.SlotDirection == Autodesk.AdvanceSteel.Contours.SlottedHole.eDirection.kLengthways ? 1 : 0);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_DEPTH)]
        public ParameterValue GetHoleDepth(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            // Depth, angle, head and tapping readers need an extended hole; any other hole kind
            // returns null.
            if (null == hole || !(hole is Autodesk.AdvanceSteel.Contours.ExtendedHole))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.ExtendedHole xhole = (hole as Autodesk.AdvanceSteel.Contours.ExtendedHole);

            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(xhole.SunkDepth));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_DEPTH_OF_BOLT_HEAD)]
        public ParameterValue GetHoleDepthOfBoltHead(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            if (null == hole || !(hole is Autodesk.AdvanceSteel.Contours.ExtendedHole))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.ExtendedHole xhole = (hole as Autodesk.AdvanceSteel.Contours.ExtendedHole);

            // Head depth reads the same SunkDepth as the hole depth, so both parameters always
            // match.
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(xhole.SunkDepth));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_ALPHA_E)]
        public ParameterValue GetHoleAlpha_E(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            if (null == hole || !(hole is Autodesk.AdvanceSteel.Contours.ExtendedHole))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.ExtendedHole xhole = (hole as Autodesk.AdvanceSteel.Contours.ExtendedHole);

            // Alpha_e is converted to radians here; the angle values elsewhere in this class are
            // passed through without conversion.
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ToRadians(xhole.Alpha_e));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_BACK_TAPER_THREAD)]
        public ParameterValue GetHoleBackTaperThread(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            if (null == hole || !(hole is Autodesk.AdvanceSteel.Contours.ExtendedHole))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.ExtendedHole xhole = (hole as Autodesk.AdvanceSteel.Contours.ExtendedHole);

            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(xhole.Alpha_e));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_ANGLE)]
        public ParameterValue GetHoleAngle(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            if (null == hole || !(hole is Autodesk.AdvanceSteel.Contours.ExtendedHole))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.ExtendedHole xhole = (hole as Autodesk.AdvanceSteel.Contours.ExtendedHole);

            int holderAngle;
            // Looks up an integer key for the Alpha_e angle in the steel model library; that key,
            // not the angle itself, becomes the parameter value.
            SteelModelLibrary.Instance.GetKeyForHoleAngle(xhole.Alpha_e, out holderAngle);

            IntegerParameterValue sWeld = new IntegerParameterValue(holderAngle);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_HEAD_DIAMETER)]
        public ParameterValue GetHoleHeadDiameter(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            if (null == hole || !(hole is Autodesk.AdvanceSteel.Contours.ExtendedHole))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.ExtendedHole xhole = (hole as Autodesk.AdvanceSteel.Contours.ExtendedHole);

            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(xhole.HeadDiameter));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_TAPPING_HOLE)]
        public ParameterValue GetHoleTappingHole(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            if (null == hole || !(hole is Autodesk.AdvanceSteel.Contours.ExtendedHole))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.ExtendedHole xhole = (hole as Autodesk.AdvanceSteel.Contours.ExtendedHole);

            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(xhole.HeadDiameter));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.HOLE_TAPPING)]
        public ParameterValue GetHoleTapping(FilerObject fo)
        {
            if (fo == null || !(fo is Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.Hole hole = (fo as Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature).Hole;
            if (null == hole || !(hole is Autodesk.AdvanceSteel.Contours.ExtendedHole))
            {
                return null;
            }

            Autodesk.AdvanceSteel.Contours.ExtendedHole xhole = (hole as Autodesk.AdvanceSteel.Contours.ExtendedHole);
            // 1 when the tapping is right-handed and 0 otherwise.
            IntegerParameterValue sWeld = new IntegerParameterValue(Convert.ToInt32(xhole.IsTappingRight));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_MAIN_TYPE)]
        public ParameterValue GetWeldMainType(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            // kFirst is the main seam and kSecond the double seam. Every main/double weld reader
            // pair differs only in this position.
            IntegerParameterValue sWeld = new IntegerParameterValue((int)weldPattern.GetWeldType(WeldPattern.eSeamPosition.kFirst));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_DOUBLE_TYPE)]
        public ParameterValue GetWeldDoubleType(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            IntegerParameterValue sWeld = new IntegerParameterValue((int)weldPattern.GetWeldType(WeldPattern.eSeamPosition.kSecond));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_MAIN_THICKNESS)]
        public ParameterValue GetWeldMainThickness(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(weldPattern.GetSeamThickness(WeldPattern.eSeamPosition.kFirst)));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_DOUBLE_THICKNESS)]
        public ParameterValue GetWeldDoubleThickness(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(weldPattern.GetSeamThickness(WeldPattern.eSeamPosition.kSecond)));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_LENGTH)]
        public ParameterValue GetWeldLength(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            // Reports the length of a single seam.
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(weldPattern.SingleSeamLength));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_LOCATION)]
        public ParameterValue GetWeldLocation(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            IntegerParameterValue sWeld = new IntegerParameterValue((int)weldPattern.AssemblyLocation);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_PITCH)]
        public ParameterValue GetWeldPitch(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(weldPattern.Pitch));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_MAIN_WELD_TEXT)]
        public ParameterValue GetWeldMainText(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            StringParameterValue sWeld = new StringParameterValue(weldPattern.MainWeldText);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_DOUBLE_WELD_TEXT)]
        public ParameterValue GetWeldDoubleText(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            StringParameterValue sWeld = new StringParameterValue(weldPattern.DoubleWeldText);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_MAIN_SURFACE_SHAPE)]
        public ParameterValue GetWeldMainSurfaceShape(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            IntegerParameterValue sWeld = new IntegerParameterValue((int)weldPattern.GetFaceShape(WeldPattern.eSeamPosition.kFirst));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_DOUBLE_SURFACE_SHAPE)]
        public ParameterValue GetWeldDoubleSurfaceShape(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            IntegerParameterValue sWeld = new IntegerParameterValue((int)weldPattern.GetFaceShape(WeldPattern.eSeamPosition.kSecond));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_MAIN_ROOT_OPENING)]
        public ParameterValue GetWeldMainRootOpening(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(weldPattern.MainRootOpening));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_DOUBLE_ROOT_OPENING)]
        public ParameterValue GetWeldDoubleRootOpening(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(weldPattern.DoubleRootOpening));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_MAIN_EFFEKTIVE_THROAT)]
        public ParameterValue GetWeldMainEffectiveThroat(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(weldPattern.MainEffectiveThroat));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_DOUBLE_EFFEKTIVE_THROAT)]
        public ParameterValue GetWeldDoubleEffectiveThroat(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(weldPattern.DoubleEffectiveThroat));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_MAIN_PREDEPTH)]
        public ParameterValue GetWeldMainPreDepth(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(weldPattern.MainPreparationDepth));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_DOUBLE_PREDEPTH)]
        public ParameterValue GetWeldDoublePreDepth(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(weldPattern.DoublePreparationDepth));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_MAIN_WELD_PREP)]
        public ParameterValue GetWeldMainWeldPrep(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            IntegerParameterValue sWeld = new IntegerParameterValue((int)(weldPattern.GetSeamExecuting(WeldPattern.eSeamPosition.kFirst)));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_DOUBLE_WELD_PREP)]
        public ParameterValue GetWeldDoubleWeldPrep(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            IntegerParameterValue sWeld = new IntegerParameterValue((int)(weldPattern.GetSeamExecuting(WeldPattern.eSeamPosition.kSecond)));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_CONTINUOUS)]
        public ParameterValue GetWeldContinuous(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            // The continuous flag comes from IsClosed, as 1 or 0.
            IntegerParameterValue sWeld = new IntegerParameterValue(Convert.ToInt32(weldPattern.IsClosed));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_PREFIX)]
        public ParameterValue GetWeldPrefix(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            StringParameterValue sWeld = new StringParameterValue(weldPattern.Prefix);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.WELD_TEXT_MODULE)]
        public ParameterValue GetWeldTextModule(FilerObject fo)
        {
            if (fo == null || !(fo is WeldPattern))
            {
                return null;
            }

            WeldPattern weldPattern = fo as WeldPattern;
            StringParameterValue sWeld = new StringParameterValue(weldPattern.AdditionalData);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_FILLET_TYPE)]
        public ParameterValue GetPlateFilletType(FilerObject fo)
        {
            if (fo == null || !(fo is PlateFeatVertFillet))
            {
                return null;
            }

            PlateFeatVertFillet vertFillet = fo as PlateFeatVertFillet;
            IntegerParameterValue sWeld = new IntegerParameterValue((int)vertFillet.FilletType);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_FILLET_X_DIST)]
        public ParameterValue GetPlateFilletXDist(FilerObject fo)
        {
            if (fo == null || !(fo is PlateFeatVertFillet))
            {
                return null;
            }

            PlateFeatVertFillet vertFillet = fo as PlateFeatVertFillet;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(vertFillet.Length1));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.PLATE_FILLET_Y_DIST)]
        public ParameterValue GetPlateFilletYDist(FilerObject fo)
        {
            if (fo == null || !(fo is PlateFeatVertFillet))
            {
                return null;
            }

            PlateFeatVertFillet vertFillet = fo as PlateFeatVertFillet;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(vertFillet.Length2));
            return sWeld;
        }

        /// <summary>
        /// Fillets, notches and contours each expose a radius. An unmatched type returns null,
        /// because there is no else branch.
        /// </summary>
        [Parameter((BuiltInParameter)SAG_BuiltInParameter.RADIUS)]
        public ParameterValue GetRadius(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }
            DoubleParameterValue parameterValue = null;
            if (fo is PlateFeatVertFillet)
            {
                PlateFeatVertFillet vertFillet = fo as PlateFeatVertFillet;
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet(vertFillet.Radius));
            }
            else if (fo is BeamNotch)
            {
                BeamNotch notch = fo as BeamNotch;
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet(notch.CornerRadius));
            }
            else if (fo is PlateFeatContour)
            {
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as PlateFeatContour).Radius));
            }
            else if (fo is PlateContourNotch)
            {
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as PlateContourNotch).Radius));
            }
            else if (fo is BeamMultiContourNotch)
            {
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as BeamMultiContourNotch).Radius));
            }
            return parameterValue;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.CUT_REF_LENGTH)]
        public ParameterValue GetCopeRefLength(FilerObject fo)
        {
            if (fo == null || !(fo is BeamNotch))
            {
                return null;
            }
            BeamNotch notch = fo as BeamNotch;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(notch.ReferenceLength));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.CUT_REF_WIDTH)]
        public ParameterValue GetCopeRefDepth(FilerObject fo)
        {
            if (fo == null || !(fo is BeamNotch))
            {
                return null;
            }

            BeamNotch notch = fo as BeamNotch;
            DoubleParameterValue sWeld = new DoubleParameterValue(GeometryConversion.ScaleToFeet(notch.ReferenceDepth));
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.CUT_X_ANGLE)]
        public ParameterValue GetCopeXAngle(FilerObject fo)
        {
            if (fo == null || !(fo is BeamNotchEx))
            {
                return null;
            }
            BeamNotchEx notch = fo as BeamNotchEx;
            DoubleParameterValue sWeld = new DoubleParameterValue(notch.XAngle);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.CUT_X_ROTATION)]
        public ParameterValue GetCopeXRotation(FilerObject fo)
        {
            if (fo == null || !(fo is BeamNotchEx))
            {
                return null;
            }
            BeamNotchEx notch = fo as BeamNotchEx;
            // 1 only for a 180 degree rotation; every other rotation gives 0.
            IntegerParameterValue sWeld = new IntegerParameterValue(notch.XRotation == BeamNotchEx.eXRotation.kXRotation_180 ? 1 : 0);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.CUT_Z_ANGLE)]
        public ParameterValue GetCopeZAngle(FilerObject fo)
        {
            if (fo == null || !(fo is BeamNotchEx))
            {
                return null;
            }
            BeamNotchEx notch = fo as BeamNotchEx;
            DoubleParameterValue sWeld = new DoubleParameterValue(notch.ZAngle);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.CUT_AXIS_ANGLE)]
        public ParameterValue GetCopeAxisAngle(FilerObject fo)
        {
            if (fo == null || !(fo is BeamNotchEx))
            {
                return null;
            }
            BeamNotchEx notch = fo as BeamNotchEx;
            DoubleParameterValue sWeld = new DoubleParameterValue(notch.AxisAngle);
            return sWeld;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.CUT_BORING_OUT)]
        public ParameterValue GetIsBoringOut(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }
            IntegerParameterValue parameterValue = null;
            if (fo is BeamNotch)
            {
                // Beam notches give 1 only for the boring-out corner type, while the contour types
                // pass their own BoringOut value straight through.
                parameterValue = new IntegerParameterValue(((fo as BeamNotch).CornerType == BeamNotch.eBeamNotchCornerType.kBoringOut) ? 1 : 0);
            }
            else if (fo is PlateFeatContour)
            {
                parameterValue = new IntegerParameterValue((fo as PlateFeatContour).BoringOut);
            }
            else if (fo is PlateContourNotch)
            {
                parameterValue = new IntegerParameterValue((fo as PlateContourNotch).BoringOut);
            }
            else if (fo is BeamMultiContourNotch)
            {
                parameterValue = new IntegerParameterValue((fo as BeamMultiContourNotch).BoringOut);
            }
            return parameterValue;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.CUT_CONTOUR_GAP_WIDTH)]
        public ParameterValue GetContourGapWidth(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }
            DoubleParameterValue parameterValue = null;
            if (fo is PlateFeatContour)
            {
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as PlateFeatContour).Gap));
            }
            else if (fo is PlateContourNotch)
            {
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as PlateContourNotch).Gap));
            }
            else if (fo is BeamMultiContourNotch)
            {
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as BeamMultiContourNotch).Gap));
            }
            return parameterValue;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.CUT_CONTOUR_SIDE_DIST_1)]
        public ParameterValue GetContourSideDist1(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }
            DoubleParameterValue parameterValue = null;
            if (fo is PlateContourNotch)
            {
                // Side distance 1 is the upper clip and side distance 2 is the lower clip.
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as PlateContourNotch).GetUpperClip()));
            }
            else if (fo is BeamMultiContourNotch)
            {
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as BeamMultiContourNotch).GetUpperClip()));
            }
            return parameterValue;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.CUT_CONTOUR_SIDE_DIST_2)]
        public ParameterValue GetContourSideDist2(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }
            DoubleParameterValue parameterValue = null;
            if (fo is PlateContourNotch)
            {
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as PlateContourNotch).GetLowerClip()));
            }
            else if (fo is BeamMultiContourNotch)
            {
                parameterValue = new DoubleParameterValue(GeometryConversion.ScaleToFeet((fo as BeamMultiContourNotch).GetLowerClip()));
            }
            return parameterValue;
        }

        [Parameter((BuiltInParameter)SAG_BuiltInParameter.CUT_CONTOUR_Z_CLIP_TYPE)]
        public ParameterValue GeZClipType(FilerObject fo)
        {
            if (null == fo)
            {
                return null;
            }
            IntegerParameterValue result = null;
            if (fo is PlateContourNotch)
            {
                // Raw clip type enum value. Types other than the two notch kinds return null.
                result = new IntegerParameterValue((int)(fo as PlateContourNotch).ClipType);
            }
            else if (fo is BeamMultiContourNotch)
            {
                result = new IntegerParameterValue((int)(fo as BeamMultiContourNotch).ClipType);
            }
            return result;
        }
    }

}
