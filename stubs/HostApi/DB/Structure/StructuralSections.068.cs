// Stand-in for the host API's structural sections (Autodesk.Revit.DB.Structure.StructuralSections): the
// section kinds with their dimensions and design properties, in internal units (feet, ft², ft³, ft⁴, radians).
using System;
using System.Collections;
using System.Reflection;

namespace Autodesk.Revit.DB.Structure.StructuralSections
{
    public enum StructuralSectionShape
    {
        NotDefined, IWideFlange, IWelded, IParallelFlange, ISlopedFlange, CParallelFlange, CSlopedFlange,
        ISplitParallelFlange, ISplitSlopedFlange, StructuralTees, LAngle, SigmaProfile,
        Tapered_I,
        Tee,
        Double_Tee,
        CProfile,
        RectangularBar,
        RoundBar,
        PipeStandard,
        RectangleHSS,
        RoundHSS,
    }

    public enum StructuralSectionGeneralShape
    {
        NotDefined, GeneralI, GeneralT, GeneralH, GeneralR, GeneralF, GeneralS, GeneralW, GeneralU, GeneralC,
        GeneralCEx, GeneralLA, GeneralLZ,
    }

    /// <summary>A section; enumerating it gives its public properties (PropertyInfo), as its readers walk them.</summary>
    public abstract partial class StructuralSection : IEnumerable
    {
        protected StructuralSection(StructuralSectionShape shape, StructuralSectionGeneralShape generalShape)
        {
            StructuralSectionShape = shape;
            StructuralSectionGeneralShape = generalShape;
        }

        /// <summary>
        /// This stub always returns true, unlike Revit, where IsValidObject becomes false once the
        /// section has been disposed or its native object is no longer valid.
        /// </summary>
        public bool IsValidObject => true;
        public StructuralSectionShape StructuralSectionShape { get; }
        public StructuralSectionGeneralShape StructuralSectionGeneralShape { get; }

        public double SectionArea { get; set; }
        public double ShearAreaStrongAxis { get; set; }
        public double ShearAreaWeakAxis { get; set; }
        public double ElasticModulusStrongAxis { get; set; }
        public double PlasticModulusStrongAxis { get; set; }
        public double PlasticModulusWeakAxis { get; set; }
        public double MomentOfInertiaStrongAxis { get; set; }
        public double CentroidHorizontal { get; set; }
        public double CentroidVertical { get; set; }
        public double Perimeter { get; set; }
        public double NominalWeight { get; set; }

        public IEnumerator GetEnumerator() => GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).GetEnumerator();
    }

    public partial class StructuralSectionRectangular : StructuralSection
    {
        protected StructuralSectionRectangular(StructuralSectionShape s, StructuralSectionGeneralShape g) : base(s, g) { }
        public double Height { get; set; }
        public double Width { get; set; }
    }

    public partial class StructuralSectionRound : StructuralSection
    {
        protected StructuralSectionRound(StructuralSectionShape s, StructuralSectionGeneralShape g) : base(s, g) { }
        public double Diameter { get; set; }
    }

    public partial class StructuralSectionColdFormed : StructuralSectionRectangular
    {
        protected StructuralSectionColdFormed(StructuralSectionShape s, StructuralSectionGeneralShape g) : base(s, g) { }
        public double WallNominalThickness { get; set; }
        public double InnerFillet { get; set; }
    }

    public partial class StructuralSectionGeneralI : StructuralSectionRectangular
    {
        public StructuralSectionGeneralI() : this(StructuralSectionShape.NotDefined) { }
        protected StructuralSectionGeneralI(StructuralSectionShape s) : base(s, StructuralSectionGeneralShape.GeneralI) { }
        public double WebThickness { get; set; }
        /// <summary>Thickness at the flange's tip; a sloped flange thickens towards the web.</summary>
        public double FlangeThickness { get; set; }
        public double WebFillet { get; set; }
        public double FlangeFillet { get; set; }
        public double SlopedFlangeAngle { get; set; }
        public double GetFlangeThicknessInQuarterWidth() => FlangeThickness + Math.Tan(SlopedFlangeAngle) * Width / 4;
    }

    public partial class StructuralSectionIWideFlange : StructuralSectionGeneralI
    {
        public StructuralSectionIWideFlange() : base(StructuralSectionShape.IWideFlange) { }
        public double BoltSpacing { get; set; }
        public double BoltSpacingTwoRows { get; set; }
        public double BoltSpacingBetweenRows { get; set; }
    }

    public partial class StructuralSectionIParallelFlange : StructuralSectionGeneralI
    {
        public StructuralSectionIParallelFlange() : base(StructuralSectionShape.IParallelFlange) { }
        public double BoltSpacing { get; set; }
    }

    public partial class StructuralSectionISlopedFlange : StructuralSectionGeneralI
    {
        public StructuralSectionISlopedFlange() : base(StructuralSectionShape.ISlopedFlange) { }
        public double BoltSpacing { get; set; }
    }

    public partial class StructuralSectionIWelded : StructuralSectionRectangular
    {
        public StructuralSectionIWelded() : base(StructuralSectionShape.IWelded, StructuralSectionGeneralShape.GeneralI) { }
        public double WebThickness { get; set; }
        public double TopFlangeWidth { get; set; }
        public double BottomFlangeWidth { get; set; }
        public double TopFlangeThickness { get; set; }
        public double BottomFlangeThickness { get; set; }
    }

    public partial class StructuralSectionGeneralT : StructuralSectionRectangular
    {
        public StructuralSectionGeneralT() : this(StructuralSectionShape.NotDefined) { }
        protected StructuralSectionGeneralT(StructuralSectionShape s) : base(s, StructuralSectionGeneralShape.GeneralT) { }
        /// <summary>Thickness at the web's tip; a sloped web thickens on both faces towards the flange.</summary>
        public double WebThickness { get; set; }
        public double FlangeThickness { get; set; }
        public double WebFillet { get; set; }
        public double FlangeFillet { get; set; }
        public double TopWebFillet { get; set; }
        public double SlopedFlangeAngle { get; set; }
        public double SlopedWebAngle { get; set; }
        public double GetWebThicknessInHeightCenter() => WebThickness + Math.Tan(SlopedWebAngle) * Height;
        public double GetFlangeThicknessInQuarterWidth() => FlangeThickness + Math.Tan(SlopedFlangeAngle) * Width / 4;
    }

    public partial class StructuralSectionISplitParallelFlange : StructuralSectionGeneralT
    {
        public StructuralSectionISplitParallelFlange() : base(StructuralSectionShape.ISplitParallelFlange) { }
        public double BoltSpacing { get; set; }
    }

    public partial class StructuralSectionISplitSlopedFlange : StructuralSectionGeneralT
    {
        public StructuralSectionISplitSlopedFlange() : base(StructuralSectionShape.ISplitSlopedFlange) { }
        public double BoltSpacing { get; set; }
    }

    public partial class StructuralSectionStructuralTees : StructuralSectionGeneralT
    {
        public StructuralSectionStructuralTees() : base(StructuralSectionShape.StructuralTees) { }
        public double BoltSpacing { get; set; }
    }

    public partial class StructuralSectionGeneralU : StructuralSectionRectangular
    {
        public StructuralSectionGeneralU() : this(StructuralSectionShape.NotDefined) { }
        protected StructuralSectionGeneralU(StructuralSectionShape s) : base(s, StructuralSectionGeneralShape.GeneralU) { }
        public double WebThickness { get; set; }
        /// <summary>Thickness at the flange's tip; a sloped flange thickens towards the web.</summary>
        public double FlangeThickness { get; set; }
        public double WebFillet { get; set; }
        public double FlangeFillet { get; set; }
        public double SlopedFlangeAngle { get; set; }
        public double GetFlangeThicknessInWidthCenter() => FlangeThickness + Math.Tan(SlopedFlangeAngle) * Width / 2;
    }

    public partial class StructuralSectionCParallelFlange : StructuralSectionGeneralU
    {
        public StructuralSectionCParallelFlange() : base(StructuralSectionShape.CParallelFlange) { }
        public double BoltSpacing { get; set; }
    }

    public partial class StructuralSectionCSlopedFlange : StructuralSectionGeneralU
    {
        public StructuralSectionCSlopedFlange() : base(StructuralSectionShape.CSlopedFlange) { }
        public double BoltSpacing { get; set; }
    }

    public partial class StructuralSectionGeneralW : StructuralSectionRectangular
    {
        public StructuralSectionGeneralW() : this(StructuralSectionShape.NotDefined) { }
        protected StructuralSectionGeneralW(StructuralSectionShape s) : base(s, StructuralSectionGeneralShape.GeneralW) { }
        public double WebThickness { get; set; }
        public double FlangeThickness { get; set; }
        public double WebFillet { get; set; }
        public double FlangeFillet { get; set; }
        public double TopWebFillet { get; set; }
    }

    public partial class StructuralSectionLAngle : StructuralSectionGeneralW
    {
        public StructuralSectionLAngle() : base(StructuralSectionShape.LAngle) { }
        public double BoltSpacing1LongerFlange { get; set; }
        public double BoltSpacing2LongerFlange { get; set; }
        public double BoltSpacingShorterFlange { get; set; }
    }

    public partial class StructuralSectionGeneralLA : StructuralSectionColdFormed
    {
        public StructuralSectionGeneralLA() : base(StructuralSectionShape.NotDefined, StructuralSectionGeneralShape.GeneralLA) { }
        public double LipLength { get; set; }
    }

    public partial class StructuralSectionGeneralH : StructuralSectionRectangular
    {
        public StructuralSectionGeneralH() : base(StructuralSectionShape.NotDefined, StructuralSectionGeneralShape.GeneralH) { }
        public double WallNominalThickness { get; set; }
        public double OuterFillet { get; set; }
        public double InnerFillet { get; set; }
    }

    public partial class StructuralSectionGeneralR : StructuralSectionRound
    {
        public StructuralSectionGeneralR() : base(StructuralSectionShape.NotDefined, StructuralSectionGeneralShape.GeneralR) { }
        public double WallNominalThickness { get; set; }
    }

    public partial class StructuralSectionGeneralS : StructuralSectionRound
    {
        public StructuralSectionGeneralS() : base(StructuralSectionShape.NotDefined, StructuralSectionGeneralShape.GeneralS) { }
    }

    public partial class StructuralSectionGeneralF : StructuralSectionRectangular
    {
        public StructuralSectionGeneralF() : base(StructuralSectionShape.NotDefined, StructuralSectionGeneralShape.GeneralF) { }
    }

    public partial class StructuralSectionGeneralC : StructuralSectionColdFormed
    {
        public StructuralSectionGeneralC() : base(StructuralSectionShape.NotDefined, StructuralSectionGeneralShape.GeneralC) { }
        public double LipLength { get; set; }
    }

    public partial class StructuralSectionGeneralCEx : StructuralSectionColdFormed
    {
        public StructuralSectionGeneralCEx() : base(StructuralSectionShape.NotDefined, StructuralSectionGeneralShape.GeneralCEx) { }
        public double LipLength { get; set; }
        public double FoldLength { get; set; }
    }

    public partial class StructuralSectionGeneralLZ : StructuralSectionColdFormed
    {
        public StructuralSectionGeneralLZ() : base(StructuralSectionShape.NotDefined, StructuralSectionGeneralShape.GeneralLZ) { }
        public double LipLength { get; set; }
        public double BottomFlangeLength { get; set; }
    }

    public partial class StructuralSectionSigmaProfile : StructuralSectionColdFormed
    {
        public StructuralSectionSigmaProfile() : base(StructuralSectionShape.SigmaProfile, StructuralSectionGeneralShape.NotDefined) { }
        public double TopBendLength { get; set; }
    }
}
