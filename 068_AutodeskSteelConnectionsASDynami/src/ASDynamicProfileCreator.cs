/*
 * Converts a Revit structural section into an Advance Steel profile type, with all lengths in
 * millimetres. CreateDynamicProfType picks a builder first by the exact section shape and then by
 * its general shape. Each builder casts the section to the matching Revit section class, converts
 * the properties it needs from internal units and fills a new profile object. Every builder
 * catches exceptions and returns null, so a failed cast or property read yields no profile. When a
 * profile is built, AddDesignParameters copies area, moduli, inertia, centroid, perimeter and
 * weight onto it through reflection.
 */
using System;
using System.Reflection;
using Autodesk.AdvanceSteel.Profiles;
using Autodesk.Revit.DB.Structure.StructuralSections;

namespace Autodesk.SteelConnections.ASDynamicProfiles
{
  /// <summary>
  /// Holds only static members. Callers go through CreateDynamicProfType, and every other method is
  /// a private helper.
  /// </summary>
  public class ASDynamicProfileCreator
  {
    /// <summary>
    /// Returns null in three cases: a null or invalid section, a shape no case handles, or a chosen
    /// builder that fails. Otherwise it returns the built profile with its design values added.
    /// </summary>
    static public ProfileType CreateDynamicProfType(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection, Autodesk.Revit.DB.Document doc)
    {
        // An invalid Revit object is rejected before any of its properties are read.
        if (rvtSection == null || !rvtSection.IsValidObject)
            return null;

      ProfileType profType = null;

      switch (rvtSection.StructuralSectionShape)
      {
        case StructuralSectionShape.IWideFlange:
          profType = CreateIProfile(rvtSection);
          break;
        case StructuralSectionShape.IWelded:
          profType = CreateIAsymProfile(rvtSection);
          break;
        default:
          profType = null;
          break;
      }

      // Also runs when a first-pass builder returned null after an exception. A wide-flange or
      // welded section then falls back to the builder chosen by its general shape.
      if (profType == null)
      {
        switch (rvtSection.StructuralSectionGeneralShape)
        {
          case StructuralSectionGeneralShape.GeneralI:
            profType = CreateIProfile(rvtSection);
            break;
          case StructuralSectionGeneralShape.GeneralT:
            profType = CreateTProfile(rvtSection);
            break;
          case StructuralSectionGeneralShape.GeneralU:
            profType = CreateUProfile(rvtSection);
            break;
          case StructuralSectionGeneralShape.GeneralW:
            profType = CreateWProfile(rvtSection);
            break;
          case StructuralSectionGeneralShape.GeneralLA:
            profType = CreateLAProfile(rvtSection);
            break;
          case StructuralSectionGeneralShape.GeneralH:
            profType = CreateHProfile(rvtSection);
            break;
          case StructuralSectionGeneralShape.GeneralR:
            profType = CreateRProfile(rvtSection);
            break;
          case StructuralSectionGeneralShape.GeneralF:
            profType = CreateFProfile(rvtSection);
            break;
          // The general C case can yield either a C or a U profile, depending on the lip length;
          // see CreateCorUProfile.
          case StructuralSectionGeneralShape.GeneralC:
            profType = CreateCorUProfile(rvtSection);
            break;
          case StructuralSectionGeneralShape.GeneralCEx:
            profType = CreateCExProfile(rvtSection);
            break;
          case StructuralSectionGeneralShape.GeneralLZ:
            profType = CreateLZProfile(rvtSection);
            break;
          case StructuralSectionGeneralShape.GeneralS:
            profType = CreateSProfile(rvtSection);
            break;
          // Any other general shape leaves the result null, and null is returned without design
          // parameters.
          default:
            break;
        }
      }

      // Design values are added only to a built profile; the helper calls setters on the object
      // the variable refers to.
      if (profType != null)
        AddDesignParameters(rvtSection, ref profType);

      return profType;
    }
        /// <summary>
        /// Reads eleven section properties by name through reflection over the runtime type, so a
        /// property the concrete section class lacks leaves its value at 0. The values are
        /// converted to millimetre-based units and written as two groups: calculation values (area,
        /// inertia, moduli, shear areas) and static values (area, centroid, weight, perimeter). Any
        /// exception is swallowed, so the profile keeps whatever was set before the failure and is
        /// still returned by the caller.
        /// </summary>
        static private void AddDesignParameters(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection, ref ProfileType profType)
        {
            try
            {
                double A = 0;
                double Szpl = 0;
                double Szge = 0;
                double Iy = 0;
                double Ey = 0;
                double Ez = 0;
                double Avz = 0;
                double Avy = 0;
                double Wpl = 0;
                double U = 0;
                double G = 0;

                // GetProperties returns the public properties of the concrete section class. Only
                // the names listed in the switch are read, and every other property is passed over
                // without a value being fetched.
                foreach (var prop in rvtSection.GetType().GetProperties())
                {
                    PropertyInfo propInfo = prop as PropertyInfo;
                    switch (propInfo.Name)
                    {
                        case "SectionArea":
                            // A missing or non-double value triggers continue, which moves on to
                            // the next property and leaves the variable at 0. The same guard
                            // repeats in every case below.
                            object value = propInfo.GetValue(rvtSection, null);
                            if (value == null || !(value is double))
                                continue;
                            // Area is converted to square millimetres; it feeds the A field of
                            // both the calculation and the static values.
                            A = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits((double)value, Autodesk.Revit.DB.UnitTypeId.SquareMillimeters);
                            break;
                        case "ShearAreaStrongAxis":
                            value = propInfo.GetValue(rvtSection, null);
                            if (value == null || !(value is double))
                                continue;
                            Avz = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits((double)value, Autodesk.Revit.DB.UnitTypeId.SquareMillimeters);
                            break;
                        case "ShearAreaWeakAxis":
                            value = propInfo.GetValue(rvtSection, null);
                            if (value == null || !(value is double))
                                continue;
                            Avy = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits((double)value, Autodesk.Revit.DB.UnitTypeId.SquareMillimeters);
                            break;
                        case "ElasticModulusStrongAxis":
                            value = propInfo.GetValue(rvtSection, null);
                            if (value == null || !(value is double))
                                continue;
                            // The strong-axis elastic modulus lands in Szge and later in Wy. The
                            // weak-axis plastic modulus lands in Szpl and then Wzpl. The
                            // strong-axis plastic modulus reaches Wypl through Wpl.
                            Szge = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits((double)value, Autodesk.Revit.DB.UnitTypeId.CubicMillimeters);
                            break;
                        case "PlasticModulusStrongAxis":
                            value = propInfo.GetValue(rvtSection, null);
                            if (value == null || !(value is double))
                                continue;
                            Wpl = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits((double)value, Autodesk.Revit.DB.UnitTypeId.CubicMillimeters);
                            break;
                        case "PlasticModulusWeakAxis":
                            value = propInfo.GetValue(rvtSection, null);
                            if (value == null || !(value is double))
                                continue;
                            Szpl = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits((double)value, Autodesk.Revit.DB.UnitTypeId.CubicMillimeters);
                            break;
                        case "MomentOfInertiaStrongAxis":
                            value = propInfo.GetValue(rvtSection, null);
                            if (value == null || !(value is double))
                                continue;
                            // Only the strong-axis moment of inertia is read; it becomes Iy in the
                            // calculation values.
                            Iy = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits((double)value, Autodesk.Revit.DB.UnitTypeId.MillimetersToTheFourthPower);
                            break;
                        case "CentroidHorizontal":
                            value = propInfo.GetValue(rvtSection, null);
                            if (value == null || !(value is double))
                                continue;
                            // Here the horizontal centroid is stored as Ez and the vertical one as
                            // Ey, and that pairing is kept in the static values.
                            Ez = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits((double)value, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                            break;
                        case "CentroidVertical":
                            value = propInfo.GetValue(rvtSection, null);
                            if (value == null || !(value is double))
                                continue;
                            Ey = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits((double)value, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                            break;
                        case "Perimeter":
                            value = propInfo.GetValue(rvtSection, null);
                            if (value == null || !(value is double))
                                continue;
                            // Converted to square metres per metre, which reduces to metres; the
                            // value is multiplied by 1000 when it is stored.
                            U = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits((double)value, Autodesk.Revit.DB.UnitTypeId.SquareMetersPerMeter);
                            break;
                        case "NominalWeight":
                            value = propInfo.GetValue(rvtSection, null);
                            if (value == null || !(value is double))
                                continue;
                            // Nominal weight is converted to kilograms-force per metre and stored
                            // as G.
                            G = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits((double)value, Autodesk.Revit.DB.UnitTypeId.KilogramsForcePerMeter);
                            break;
                    }
                }
                // The strong-axis shear area goes to Avz and the weak-axis one to Avy.
                ProfileCalcValues calcValues = new ProfileCalcValues();
                calcValues.A = A;
                calcValues.Iy = Iy;
                calcValues.Wypl = Wpl;
                calcValues.Wzpl = Szpl;
                calcValues.Wy = Szge;
                calcValues.Avy = Avy;
                calcValues.Avz = Avz;
                // Calculation values are set before static values, so they stay on the profile
                // even if the static-value step throws.
                profType.SetCalcValues(calcValues);

                ProfileStaticValues staticValues = new ProfileStaticValues();
                staticValues.A = A;
                staticValues.Ey = Ey;
                staticValues.Ez = Ez;
                staticValues.G = G;
                // A perimeter of 0.5 read in metres is stored as 500, that is, in millimetres.
                staticValues.U = U * 1000;
                profType.SetStaticValues(staticValues);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Builds a Z-type profile from a general LZ section that is also read through its
        /// rectangular and cold-formed views. All three views are casts of the same object. If the
        /// section lacks any of them, a cast yields null and the property read throws, which the
        /// catch turns into a null result.
        /// </summary>
        static private ProfileTypeLZ CreateLZProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                double H = 0;
                double Tf = 0;
                double R = 0;
                double B2 = 0;
                double Dy = 0;
                double B = 0;

                // If the section is not a general LZ this is null, and the two casts after it are
                // null as well.
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralLZ rvtSecZ = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralLZ;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular rvtSecRect = rvtSecZ as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionColdFormed rvtSecColdFormedZ = rvtSecZ as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionColdFormed;

                // Height and width come from the rectangular view. Every length is converted from
                // Revit internal units to millimetres.
                H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecRect.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                // The single wall thickness is reused for flange and web thickness and for B1 and
                // B2.
                Tf = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecColdFormedZ.WallNominalThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                R = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecColdFormedZ.InnerFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                B2 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecZ.BottomFlangeLength, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                Dy = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecZ.LipLength, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                B = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecRect.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);

                ProfileTypeLZ profType = new ProfileTypeLZ();
                profType.H = H;
                profType.Tf = Tf;
                profType.Tw = profType.Tf;
                profType.R = R;
                // Bf1 is the overall width minus the bottom flange plus one thickness. For
                // example, width 150, bottom flange 70 and thickness 2 give Bf1 82 and Bf2 70.
                profType.Bf1 = B - B2 + Tf;
                profType.Bf2 = B2;
                // The lip is stored without the wall thickness: a lip of 20 with thickness 2 gives
                // Dy 18.
                profType.Dy = Dy - Tf;
                profType.B1 = Tf;
                profType.B2 = Tf;
                return profType;
            }
            catch (Exception ex)
            {
               
            }
            // Reached only through the catch, so any failure in the build returns null to the
            // caller.
            return null;
        }
        /// <summary>
        /// Builds a lipped channel profile from a general CEx section, reading its rectangular and
        /// cold-formed views. A wrong section type makes a cast yield null, and the resulting
        /// exception makes the method return null.
        /// </summary>
        static private ProfileTypeCEx CreateCExProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralCEx rvtSecCEx = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralCEx;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular rvtSecRect = rvtSecCEx as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionColdFormed rvtSecColdFormedCEx = rvtSecCEx as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionColdFormed;

                ProfileTypeCEx profType = new ProfileTypeCEx();
                profType.H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecRect.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.B = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecRect.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                // Flange and web both take the wall nominal thickness.
                profType.Tf = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecColdFormedCEx.WallNominalThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.Tw = profType.Tf;
                // H1 takes the lip length, H2 the wall thickness, and H3 is fixed at 0.
                profType.H1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecCEx.LipLength, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.H2 = profType.Tf;
                profType.H3 = 0;
                // B1 takes the fold length, and the single inner fillet is copied to all three
                // radii.
                profType.B1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecCEx.FoldLength, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.R1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecColdFormedCEx.InnerFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.R2 = profType.R1;
                profType.R3 = profType.R1;
                // E is the horizontal centroid distance, converted to millimetres.
                profType.E = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecRect.CentroidHorizontal, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                return profType;
            }
            catch (Exception ex)
            {
               
            }
            return null;
        }
        /// <summary>
        /// Chooses between two profile classes: a general C section with no lip becomes a U
        /// profile, otherwise it becomes a C profile with the lip as H1. Both read height and width
        /// from the rectangular view, and thickness and fillet from the cold-formed view.
        /// </summary>
        static private ProfileType CreateCorUProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralC rvtSecC = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralC;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular rvtSecRect = rvtSecC as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionColdFormed rvtSecColdFormedC = rvtSecC as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionColdFormed;

                // The lip counts as absent when its magnitude in internal units is below 1e-12, so
                // tiny rounding residue still selects the U profile.
                if (Math.Abs(rvtSecC.LipLength) < 0.000000000001)
                {
                    double H = 0;
                    double B = 0;
                    double Tf = 0;
                    double Tw = 0;
                    double R1 = 0;
                    double R2 = 0;
                    double E = 0;
                    double H3 = 0;
                    double H4 = 0;
                    double W1 = 0;

                    H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecRect.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    B = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecRect.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    // Flange and web take the same wall thickness.
                    Tf = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecColdFormedC.WallNominalThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    Tw = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecColdFormedC.WallNominalThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecColdFormedC.InnerFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    // The second radius and the slope value H3 stay 0, because a cold-formed
                    // section supplies only one fillet.
                    R2 = 0;
                    // H4 is the fillet plus the wall thickness: fillet 3 and thickness 2 give 5.
                    H4 = R1 + Tw;
                    // E is set to half the height rather than read from the section: a height of
                    // 200 gives 100.
                    E = H * 0.5;
                    W1 = 0;
                    H3 = 0;

                    ProfileTypeU profTypeU = new ProfileTypeU();
                    profTypeU.H = H;
                    profTypeU.B = B;
                    profTypeU.W1 = B;
                    profTypeU.Tw = Tw;
                    profTypeU.Tf = Tf;
                    profTypeU.R1 = R1;
                    profTypeU.R2 = R2;
                    profTypeU.E = E;
                    profTypeU.H3 = H3;
                    profTypeU.H4 = H4;
                    profTypeU.W1 = W1;
                    return profTypeU;
                }

                // With a lip, the C profile takes the wall thickness for Tf, Tw and H2, and takes
                // E from the horizontal centroid.
                ProfileTypeC profType = new ProfileTypeC();
                profType.H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecRect.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.B = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecRect.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.Tf = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecColdFormedC.WallNominalThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.Tw = profType.Tf;
                profType.H1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecC.LipLength, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.H2 = profType.Tf;
                profType.R = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecColdFormedC.InnerFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.E = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecRect.CentroidHorizontal, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                return profType;
            }
            catch (Exception ex)
            {
                
            }
            return null;
        }
        static private ProfileType CreateIAsymProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionIWelded rvtSecI = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionIWelded;

                double B1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecI.TopFlangeWidth, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                double B2 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecI.BottomFlangeWidth, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                double Tf1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecI.TopFlangeThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                double Tf2 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecI.BottomFlangeThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                double H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecI.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                double Tw = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecI.WebThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                // Object.Equals on the boxed doubles compares exact converted values. A difference
                // in either width or thickness, however small, therefore selects the asymmetric
                // profile.
                if (!Object.Equals(B1, B2) || !Object.Equals(Tf1, Tf2))
                {
                    ProfileTypeIAsym profType = new ProfileTypeIAsym();
                    profType.H = H;
                    profType.Tw = Tw;
                    profType.B1 = B1;
                    profType.B2 = B2;
                    profType.Tf1 = Tf1;
                    profType.Tf2 = Tf2;
                    // E is the vertical centroid minus half the height: a centroid of 230 and a
                    // height of 400 give 30.
                    profType.E = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSecI.CentroidVertical, Autodesk.Revit.DB.UnitTypeId.Millimeters) - profType.H / 2;
                    return profType;
                }
                else
                {
                    // Only height, web thickness and the shared flange width and thickness are set
                    // here; fillets and bolt spacings are left unset.
                    ProfileTypeI profType = new ProfileTypeI();
                    profType.H = H;
                    profType.Tw = Tw;
                    profType.B = B1;
                    profType.Tf = Tf1;
                    return profType;
                }
            }
            catch (Exception ex)
            {
                
            }

            return null;
        }
        /// <summary>
        /// Builds a tee profile. The main dimensions come from a general T section, and a bolt
        /// spacing is added for three specific split or tee shapes. The locals start at 0, so a
        /// section that is not general T yields a tee whose main dimensions are all 0.
        /// </summary>
        static private ProfileTypeT CreateTProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            double H = 0;
            double B = 0;
            double Tw = 0;
            double Tf = 0;
            double R1 = 0;
            double R2 = 0;
            double R3 = 0;
            double E = 0;
            double H3 = 0;
            double H4 = 0;
            double W1 = 0;
            try
            {
                if (rvtSection.StructuralSectionGeneralShape == StructuralSectionGeneralShape.GeneralT)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralT rvtSectioinT = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralT;
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular rvtSectioinRect = rvtSectioinT as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular;
                    H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinRect.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    B = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinRect.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    // Web thickness is taken at the centre of the height and flange thickness at a
                    // quarter of the width, through the section's own getter methods.
                    Tw = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinT.GetWebThicknessInHeightCenter(), Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    Tf = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinT.GetFlangeThicknessInQuarterWidth(), Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinT.WebFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R2 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinT.FlangeFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R3 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinT.TopWebFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    E = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinRect.CentroidHorizontal, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    // H3 and H4 hold the flange and web slope angles in degrees, not lengths.
                    H3 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinT.SlopedFlangeAngle, Autodesk.Revit.DB.UnitTypeId.Degrees);
                    H4 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinT.SlopedWebAngle, Autodesk.Revit.DB.UnitTypeId.Degrees);
                }
                // This check runs independently of the general-shape check above. At most one of
                // the three shape branches fills W1, and otherwise W1 stays 0.
                if (rvtSection.StructuralSectionShape == StructuralSectionShape.ISplitParallelFlange)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionISplitParallelFlange rvtSectioinISplitP = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionISplitParallelFlange;
                    W1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinISplitP.BoltSpacing, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                }
                else if (rvtSection.StructuralSectionShape == StructuralSectionShape.ISplitSlopedFlange)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionISplitSlopedFlange rvtSectioinISplitS = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionISplitSlopedFlange;
                    W1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinISplitS.BoltSpacing, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                }
                else if (rvtSection.StructuralSectionShape == StructuralSectionShape.StructuralTees)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionStructuralTees rvtSectioinTee = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionStructuralTees;
                    W1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinTee.BoltSpacing, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                }

                // All eleven values are copied onto the new tee, whether or not they were read
                // from the section.
                ProfileTypeT profType = new ProfileTypeT();
                profType.H = H;
                profType.B = B;
                profType.Tw = Tw;
                profType.Tf = Tf;
                profType.R1 = R1;
                profType.R2 = R2;
                profType.R3 = R3;
                profType.E = E;
                profType.H3 = H3;
                profType.H4 = H4;
                profType.W1 = W1;
                return profType;
            }
            catch (Exception ex)
            {
                
            }
            return null;
        }
        /// <summary>
        /// Builds a W profile from a general W section and fills three bolt spacings when the exact
        /// shape is an L angle. Each dimension that is not read stays 0.
        /// </summary>
        static private ProfileTypeW CreateWProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                double H = 0;
                double W = 0;
                double Tw = 0;
                double R1 = 0;
                double R2 = 0;
                double R3 = 0;
                double Ey = 0;
                double Ez = 0;
                double Tf = 0;
                double W1 = 0;
                double W2 = 0;
                double W3 = 0;

                if (rvtSection.StructuralSectionGeneralShape == StructuralSectionGeneralShape.GeneralW)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralW rvtSectionW = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralW;
                    H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionW.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    // The section's width is stored in the profile's B field below.
                    W = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionW.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    Tw = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionW.WebThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    Tf = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionW.FlangeThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionW.WebFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R2 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionW.FlangeFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R3 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionW.TopWebFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    // Here the horizontal centroid becomes Ey and the vertical one becomes Ez.
                    Ey = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionW.CentroidHorizontal, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    Ez = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionW.CentroidVertical, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                }
                // Runs whatever the general shape is; for shapes other than an L angle the three
                // spacings stay 0.
                if (rvtSection.StructuralSectionShape == StructuralSectionShape.LAngle)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionLAngle rvtSectioinLAngle = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionLAngle;
                    // The longer flange supplies two bolt spacings and the shorter flange supplies
                    // one.
                    W1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinLAngle.BoltSpacing1LongerFlange, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    W2 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinLAngle.BoltSpacing2LongerFlange, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    W3 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectioinLAngle.BoltSpacingShorterFlange, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                }

                ProfileTypeW profTypeW = new ProfileTypeW();
                profTypeW.H = H;
                profTypeW.B = W;
                profTypeW.Tw = Tw;
                // A flange thickness of 0 or less falls back to the web thickness: Tf 0 with Tw 8
                // gives 8.
                if (Tf > 0)
                    profTypeW.Tf = Tf;
                else
                    profTypeW.Tf = Tw;
                profTypeW.R1 = R1;
                profTypeW.R2 = R2;
                profTypeW.R3 = R3;
                profTypeW.Ey = Ey;
                profTypeW.Ez = Ez;
                profTypeW.W1 = W1;
                profTypeW.W2 = W2;
                profTypeW.W3 = W3;
                return profTypeW;
            }
            catch (Exception ex)
            {
                
            }
            return null;
        }
        /// <summary>
        /// Builds a lipped angle from a general LA section, which is also read as rectangular and
        /// cold-formed. The wall thickness fills Tf, Tw and H2, the lip goes to H1, and the two
        /// centroid distances go to Ex and Ey.
        /// </summary>
        static private ProfileTypeLA CreateLAProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralLA rvtSectionLA = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralLA;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular rvtSectionRect = rvtSectionLA as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionColdFormed rvtSectionColdFormed = rvtSectionLA as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionColdFormed;

                ProfileTypeLA profType = new ProfileTypeLA();
                profType.H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionRect.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.B = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionRect.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.Tf = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionColdFormed.WallNominalThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.H2 = profType.Tf;
                profType.Tw = profType.Tf;
                profType.R = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionColdFormed.InnerFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.H1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionLA.LipLength, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.Ex = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionRect.CentroidHorizontal, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.Ey = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionRect.CentroidVertical, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                return profType;
            }
            catch (Exception ex)
            {
             
            }
            return null;
        }
        /// <summary>
        /// Builds an H profile. Height and width come from the rectangular view, the outer and
        /// inner fillets become R1 and R2, and the wall thickness becomes S.
        /// </summary>
        static private ProfileTypeH CreateHProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralH rvtSectionH = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralH;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular rvtSectionRect = rvtSectionH as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular;

                ProfileTypeH profType = new ProfileTypeH();

                profType.H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionRect.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.B = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionRect.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.R1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionH.OuterFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.R2 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionH.InnerFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.S = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionH.WallNominalThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                return profType;
            }
            catch (Exception ex)
            {
              
            }
            return null;
        }
        /// <summary>
        /// Builds an R profile from a general R section, taking the diameter from its round view
        /// and the wall thickness as T.
        /// </summary>
        static private ProfileTypeR CreateRProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralR rvtSectionR = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralR;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRound rvtSectionRound = rvtSectionR as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRound;

                ProfileTypeR profType = new ProfileTypeR();
                // Both views are casts of the same object. If either is null, the property read
                // throws and the method returns null.
                profType.D = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionRound.Diameter, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                profType.T = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionR.WallNominalThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                return profType;
            }
            catch (Exception ex)
            {
             
            }
            return null;
        }
        /// <summary>
        /// Builds an F profile that carries only height and width from the rectangular view.
        /// </summary>
        static private ProfileTypeF CreateFProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                double H = 0;
                double B = 0;

                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralF rvtSectionF = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralF;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular rvtSectionRect = rvtSectionF as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRectangular;

                H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionRect.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                B = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionRect.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);

                ProfileTypeF profType = new ProfileTypeF();
                profType.H = H;
                profType.B = B;
                return profType;
            }
            catch (Exception ex)
            {
                
            }
            return null;
        }
        /// <summary>
        /// Builds a channel profile. The main dimensions come from a general U section, and a bolt
        /// spacing comes from parallel or sloped C shapes. Values that are not read stay 0.
        /// </summary>
        static private ProfileTypeU CreateUProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                double H = 0;
                double B = 0;
                double Tw = 0;
                double Tf = 0;
                double R1 = 0;
                double R2 = 0;
                double E = 0;
                double H3 = 0;
                double W1 = 0;
                if (rvtSection.StructuralSectionGeneralShape == StructuralSectionGeneralShape.GeneralU)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralU rvtSectionU = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralU;
                    H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionU.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    B = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionU.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    Tw = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionU.WebThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    // Flange thickness is measured at the centre of the flange width, through the
                    // section's getter.
                    Tf = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionU.GetFlangeThicknessInWidthCenter(), Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionU.WebFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R2 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionU.FlangeFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    E = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionU.CentroidHorizontal, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    // H3 holds the flange slope angle in degrees.
                    H3 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionU.SlopedFlangeAngle, Autodesk.Revit.DB.UnitTypeId.Degrees);
                }

                // The local W1 holds the bolt spacing of a parallel or sloped C shape, and 0 for
                // any other shape.
                if (rvtSection.StructuralSectionShape == StructuralSectionShape.CParallelFlange)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionCParallelFlange rvtSectionCP = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionCParallelFlange;
                    W1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionCP.BoltSpacing, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                }
                else if (rvtSection.StructuralSectionShape == StructuralSectionShape.CSlopedFlange)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionCSlopedFlange rvtSectionCS = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionCSlopedFlange;
                    W1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionCS.BoltSpacing, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                }


                ProfileTypeU profType = new ProfileTypeU();
                profType.H = H;
                profType.B = B;
                profType.W1 = B;
                profType.Tw = Tw;
                profType.Tf = Tf;
                profType.R1 = R1;
                profType.R2 = R2;
                profType.E = E;
                profType.H3 = H3;
                profType.W1 = W1;
                return profType;
            }
            catch (Exception ex)
            {
             
            }
            return null;
        }
        static private ProfileTypeI CreateIProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            double H = 0;
            double B = 0;
            double Tw = 0;
            double Tf = 0;
            double R1 = 0;
            double R2 = 0;
            double H3 = 0;
            double W1 = 0;
            double W2 = 0;
            double W3 = 0;
            try
            {
                if (rvtSection.StructuralSectionGeneralShape == StructuralSectionGeneralShape.GeneralI)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralI rvtSectionI = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionGeneralI;
                    H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionI.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    B = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionI.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    Tw = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionI.WebThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    // Flange thickness is taken at a quarter of the width, through the section's
                    // getter.
                    Tf = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionI.GetFlangeThicknessInQuarterWidth(), Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionI.WebFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R2 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionI.FlangeFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    H3 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionI.SlopedFlangeAngle, Autodesk.Revit.DB.UnitTypeId.Degrees);
                }
                else if (rvtSection.StructuralSectionShape == StructuralSectionShape.IWideFlange)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionIWideFlange rvtSectionIWide = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionIWideFlange;
                    H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionIWide.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    B = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionIWide.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    Tw = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionIWide.WebThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    // The wide-flange branch reads no flange fillet or slope, so R2 and H3 stay 0
                    // on this path.
                    Tf = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionIWide.FlangeThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    R1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionIWide.WebFillet, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    W1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionIWide.BoltSpacing, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    W2 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionIWide.BoltSpacingTwoRows, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    W3 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionIWide.BoltSpacingBetweenRows, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                }

                // A separate check: for these two shapes W1 takes their bolt spacing, replacing
                // any value set above.
                if (rvtSection.StructuralSectionShape == StructuralSectionShape.IParallelFlange)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionIParallelFlange rvtSectionIP = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionIParallelFlange;
                    W1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionIP.BoltSpacing, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                }
                else if (rvtSection.StructuralSectionShape == StructuralSectionShape.ISlopedFlange)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionISlopedFlange rvtSectionIS = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionISlopedFlange;
                    W1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionIS.BoltSpacing, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                }

                ProfileTypeI profType = new ProfileTypeI();
                profType.H = H;
                profType.B = B;
                profType.Tw = Tw;
                profType.Tf = Tf;
                profType.R1 = R1;
                profType.R2 = R2;
                profType.H3 = H3;
                profType.W1 = W1;
                profType.W2 = W2;
                profType.W3 = W3;
                return profType;
            }
            catch (Exception ex)
            {
                
            }
            return null;
        }
        /// <summary>
        /// Builds a sigma profile with identical upper and lower halves: the width and the top bend
        /// length are written to both the Up and the Down fields. A section whose exact shape is
        /// not sigma yields a profile with every value 0.
        /// </summary>
        static private ProfileTypeSigma CreateSigmaProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                double H = 0;
                double Tf = 0;
                double B1 = 0;
                double H1 = 0;
                if (rvtSection.StructuralSectionShape == StructuralSectionShape.SigmaProfile)
                {
                    Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionSigmaProfile rvtSectionCSS = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionSigmaProfile;
                    H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionCSS.Height, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    Tf = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionCSS.WallNominalThickness, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    B1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionCSS.Width, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                    H1 = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(rvtSectionCSS.TopBendLength, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                }
                ProfileTypeSigma profType = new ProfileTypeSigma();
                profType.H = H;
                profType.Tf = Tf;
                // Web thickness equals flange thickness, and both are the wall thickness.
                profType.Tw = profType.Tf;
                profType.B1Up = B1;
                profType.B1Down = B1;
                profType.H1Up = H1;
                profType.H1Down = H1;
                return profType;
            }
            catch (Exception ex)
            {
                
            }
            return null;
        }
        /// <summary>
        /// Builds an S profile whose only value is the diameter of the section's round view, stored
        /// as H. A section that is not round makes the cast null, and the method then returns null.
        /// </summary>
        static private ProfileTypeS CreateSProfile(Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection rvtSection)
        {
            try
            {
                double H = 0;
                Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRound secRound = rvtSection as Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionRound;
                H = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(secRound.Diameter, Autodesk.Revit.DB.UnitTypeId.Millimeters);
                ProfileTypeS profType = new ProfileTypeS();
                profType.H = H;
                return profType;
            }
            catch (Exception ex)
            {
                
            }
            return null;
        }
    }
}
