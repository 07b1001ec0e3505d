// Stand-in for the steel engine's profile types (Autodesk.AdvanceSteel.Profiles): the shape kinds with
// their dimensions (mm) and the design values a profile carries.
namespace Autodesk.AdvanceSteel.Profiles
{
    /// <summary>Design values used in calculations.</summary>
    public partial class ProfileCalcValues
    {
        public double A { get; set; }
        public double Iy { get; set; }
        public double Wy { get; set; }
        public double Wypl { get; set; }
        public double Wzpl { get; set; }
        public double Avy { get; set; }
        public double Avz { get; set; }
    }

    /// <summary>Static (tabulated) values of a profile.</summary>
    public partial class ProfileStaticValues
    {
        public double A { get; set; }
        public double Ey { get; set; }
        public double Ez { get; set; }
        public double G { get; set; }
        public double U { get; set; }
    }

    public abstract partial class ProfileType
    {
        public enum eProfType
        {
            kIBeam, kIAsym, kTbeam, kUChannel, kWAsymmetrique, kLAngle, kHollowRect, kTube, kFlat, kCChannel,
            kCEx, kZProfile, kSigma, kRound,
        kUnsupported,
        kC,
        kF,
        kH,
        kI,
        kLA,
        kLZ,
        kO,
        kS,
        kT,
        kU,
        kW,
        kCircHSS,
        kRectHSS,
        kGrating,
        kJoistLH,
        kJoistLHQ,
        kJoistLJSeries,
        kJoist30KSeries,
        kJoist20KSeries,
        kJoistKCS_Series,
        kJoistKD_Series,
        kJoistKSP_Series,
        kJoistK_Series,
        kJoistMSP_Series,
        kJoistMS_Series,
        kJoistMT_Series,
        kJoistKNB_Series,
        kJoistKND_Series,
        kJoistKNL_Series,
        kRefined,
        kPipe16plus,
        kCircleCP,
        kConcreteGeom,
        kConPolyline,
        kCC,
        kDCT,
        kDCT_C,
        kDCT_CT,
        kDCT_T,
        kL,
        kL_C,
        kL_CT,
        kL_T,
        kQT,
        kQT_C,
        kQT_CT,
        kQT_T,
        kRC,
        kRCS,
        kRCT,
        kRCT_C,
        kRCT_CT,
        kRCT_T,
        kPCPlateI,
        kPCPlateI_C,
        kPCPlateI_CT,
        kPCPlateI_T,
        kPCPlateL,
        kPCPlateL_C,
        kPCPlateL_CT,
        kPCPlateL_T,
        kPCPlateQT,
        kPCPlateQT_C,
        kPCPlateQT_CT,
        kPCPlateQT_T,
        kPCPlateT,
        kPCPlateT_C,
        kPCPlateT_CT,
        kPCPlateT_T,
        kPCPrecastDT,
        kPCPrecastDT_C,
        kPCPrecastDT_CT,
        kPCPrecastDT_T,
        kPCPrecastHR,
        kPCPrecastHR_C,
        kPCPrecastHR_CT,
        kPCPrecastHR_T,
        kPCPrecastL,
        kPCPrecastL_C,
        kPCPrecastL_CT,
        kPCPrecastL_T,
        kPCPrecastQT,
        kPCPrecastQT_C,
        kPCPrecastQT_CT,
        kPCPrecastQT_T,
        kPCPrecastT,
        kPCPrecastT_C,
        kPCPrecastT_CT,
        kPCPrecastT_T,
        kPCPrestressedColumn,
        kPCPrestressedGirder,
        }

        /// <summary>Dimensions that every kind of profile can answer (0 where a kind has none).</summary>
        public enum eCommonData { H1, H2, T1, WEB_T, R1, DIA_1, D1, D2, D3, kMaxDistanceFromCenter, cdfHeight }

        private ProfileCalcValues m_calc = new ProfileCalcValues();
        private ProfileStaticValues m_static = new ProfileStaticValues();

        protected ProfileType(eProfType type) { Type = type; }

        public eProfType Type { get; }

        public void SetCalcValues(ProfileCalcValues values) { m_calc = values; }
        public ProfileCalcValues GetCalcValues() => m_calc;
        public void SetStaticValues(ProfileStaticValues values) { m_static = values; }
        public ProfileStaticValues GetStaticValues() => m_static;

        /// <summary>H1 height, H2 width, T1 flange thickness, WEB_T web thickness, R1 first radius, DIA_1 diameter.</summary>
        public double GetGeometricalData(eCommonData data)
        {
            switch (data)
            {
                case eCommonData.H1: return Height;
                case eCommonData.H2: return Width;
                case eCommonData.T1: return FlangeThickness;
                case eCommonData.WEB_T: return WebThickness;
                case eCommonData.R1: return Radius;
                case eCommonData.DIA_1: return Diameter;
                default: return 0;
            }
        }

        protected virtual double Height => 0;
        protected virtual double Width => 0;
        protected virtual double FlangeThickness => 0;
        protected virtual double WebThickness => 0;
        protected virtual double Radius => 0;
        protected virtual double Diameter => 0;
    }

    public partial class ProfileTypeI : ProfileType
    {
        public ProfileTypeI() : base(eProfType.kIBeam) { }
        public double H { get; set; } public double B { get; set; } public double Tw { get; set; } public double Tf { get; set; }
        public double R1 { get; set; } public double R2 { get; set; } public double H3 { get; set; }
        public double W1 { get; set; } public double W2 { get; set; } public double W3 { get; set; }
        protected override double Height => H; protected override double Width => B; protected override double FlangeThickness => Tf;
        protected override double WebThickness => Tw; protected override double Radius => R1;
    }

    public partial class ProfileTypeIAsym : ProfileType
    {
        public ProfileTypeIAsym() : base(eProfType.kIAsym) { }
        public double H { get; set; } public double Tw { get; set; } public double B1 { get; set; } public double B2 { get; set; }
        public double Tf1 { get; set; } public double Tf2 { get; set; } public double E { get; set; }
        protected override double Height => H; protected override double Width => B1; protected override double FlangeThickness => Tf1;
        protected override double WebThickness => Tw;
    }

    public partial class ProfileTypeT : ProfileType
    {
        public ProfileTypeT() : base(eProfType.kTbeam) { }
        public double H { get; set; } public double B { get; set; } public double Tw { get; set; } public double Tf { get; set; }
        public double R1 { get; set; } public double R2 { get; set; } public double R3 { get; set; } public double E { get; set; }
        public double H3 { get; set; } public double H4 { get; set; } public double W1 { get; set; }
        protected override double Height => H; protected override double Width => B; protected override double FlangeThickness => Tf;
        protected override double WebThickness => Tw; protected override double Radius => R1;
    }

    public partial class ProfileTypeU : ProfileType
    {
        public ProfileTypeU() : base(eProfType.kUChannel) { }
        public double H { get; set; } public double B { get; set; } public double Tw { get; set; } public double Tf { get; set; }
        public double R1 { get; set; } public double R2 { get; set; } public double E { get; set; }
        public double H3 { get; set; } public double H4 { get; set; } public double W1 { get; set; }
        protected override double Height => H; protected override double Width => B; protected override double FlangeThickness => Tf;
        protected override double WebThickness => Tw; protected override double Radius => R1;
    }

    public partial class ProfileTypeW : ProfileType
    {
        public ProfileTypeW() : base(eProfType.kWAsymmetrique) { }
        public double H { get; set; } public double B { get; set; } public double Tw { get; set; } public double Tf { get; set; }
        public double R1 { get; set; } public double R2 { get; set; } public double R3 { get; set; }
        public double Ey { get; set; } public double Ez { get; set; }
        public double W1 { get; set; } public double W2 { get; set; } public double W3 { get; set; }
        protected override double Height => H; protected override double Width => B; protected override double FlangeThickness => Tf;
        protected override double WebThickness => Tw; protected override double Radius => R1;
    }

    public partial class ProfileTypeLA : ProfileType
    {
        public ProfileTypeLA() : base(eProfType.kLAngle) { }
        public double H { get; set; } public double B { get; set; } public double Tf { get; set; } public double Tw { get; set; }
        public double H1 { get; set; } public double H2 { get; set; } public double R { get; set; }
        public double Ex { get; set; } public double Ey { get; set; }
        protected override double Height => H; protected override double Width => B; protected override double FlangeThickness => Tf;
        protected override double WebThickness => Tw; protected override double Radius => R;
    }

    public partial class ProfileTypeH : ProfileType
    {
        public ProfileTypeH() : base(eProfType.kHollowRect) { }
        public double H { get; set; } public double B { get; set; } public double R1 { get; set; } public double R2 { get; set; }
        public double S { get; set; }
        protected override double Height => H; protected override double Width => B; protected override double FlangeThickness => S;
        protected override double WebThickness => S; protected override double Radius => R1;
    }

    public partial class ProfileTypeR : ProfileType
    {
        public ProfileTypeR() : base(eProfType.kTube) { }
        public double D { get; set; } public double T { get; set; }
        protected override double Diameter => D; protected override double WebThickness => T;
    }

    public partial class ProfileTypeF : ProfileType
    {
        public ProfileTypeF() : base(eProfType.kFlat) { }
        public double H { get; set; } public double B { get; set; }
        protected override double Height => H; protected override double Width => B;
    }

    public partial class ProfileTypeC : ProfileType
    {
        public ProfileTypeC() : base(eProfType.kCChannel) { }
        public double H { get; set; } public double B { get; set; } public double Tf { get; set; } public double Tw { get; set; }
        public double H1 { get; set; } public double H2 { get; set; } public double R { get; set; } public double E { get; set; }
        protected override double Height => H; protected override double Width => B; protected override double FlangeThickness => Tf;
        protected override double WebThickness => Tw; protected override double Radius => R;
    }

    public partial class ProfileTypeCEx : ProfileType
    {
        public ProfileTypeCEx() : base(eProfType.kCEx) { }
        public double H { get; set; } public double B { get; set; } public double Tf { get; set; } public double Tw { get; set; }
        public double H1 { get; set; } public double H2 { get; set; } public double H3 { get; set; } public double B1 { get; set; }
        public double R1 { get; set; } public double R2 { get; set; } public double R3 { get; set; } public double E { get; set; }
        protected override double Height => H; protected override double Width => B; protected override double FlangeThickness => Tf;
        protected override double WebThickness => Tw; protected override double Radius => R1;
    }

    public partial class ProfileTypeLZ : ProfileType
    {
        public ProfileTypeLZ() : base(eProfType.kZProfile) { }
        public double H { get; set; } public double Tf { get; set; } public double Tw { get; set; } public double R { get; set; }
        public double Bf1 { get; set; } public double Bf2 { get; set; } public double Dy { get; set; }
        public double B1 { get; set; } public double B2 { get; set; }
        protected override double Height => H; protected override double Width => Bf1; protected override double FlangeThickness => Tf;
        protected override double WebThickness => Tw; protected override double Radius => R;
    }

    public partial class ProfileTypeSigma : ProfileType
    {
        public ProfileTypeSigma() : base(eProfType.kSigma) { }
        public double H { get; set; } public double Tf { get; set; } public double Tw { get; set; }
        public double B1Up { get; set; } public double B1Down { get; set; } public double H1Up { get; set; } public double H1Down { get; set; }
        protected override double Height => H; protected override double Width => B1Up; protected override double FlangeThickness => Tf;
        protected override double WebThickness => Tw;
    }

    public partial class ProfileTypeS : ProfileType
    {
        public ProfileTypeS() : base(eProfType.kRound) { }
        public double H { get; set; }
        protected override double Diameter => H;
    }
}
