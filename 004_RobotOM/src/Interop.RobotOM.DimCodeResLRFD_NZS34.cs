/*
 * Declares two read-only COM interfaces through which .NET code reads the results of a steel
 * member design check held by a COM server. Neither interface has setters or methods. A caller
 * gets a COM object from the server and casts it to one of these interfaces. The runtime then
 * queries the object for the interface's Guid and carries each property read either through the
 * vtable or through IDispatch using the DispId. The two interfaces share some property names, such
 * as BuckSlendY and SecFlangeClass, but they are unrelated types, so a result object casts only to
 * the interfaces it actually supports.
 */
namespace RobotOM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport marks the interface as defined by the COM side. The Guid must match the server's
    /// interface id, or the cast from the COM object throws InvalidCastException. Declaration order
    /// fixes the vtable slots used by early-bound calls, so inserting or reordering a property
    /// shifts every later slot.
    /// </summary>
    [ComImport()]
    [Guid("17CD58EF-719B-4EBD-9B44-C929083D0E0E")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRDimCodeResLRFD
    {
        /// <summary>
        /// DispIds rise by one per property in declaration order, starting at 1610743808.
        /// Late-bound callers look properties up by these numbers, so a new property needs a fresh
        /// id rather than a renumbering of the others.
        /// </summary>
        [DispId(1610743808)]
        double BuckSlendY { [DispId(1610743808)] get; }
        [DispId(1610743809)]
        double BuckSlendZ { [DispId(1610743809)] get; }
        [DispId(1610743810)]
        double BuckColSlendParamLamcY { [DispId(1610743810)] get; }
        [DispId(1610743811)]
        double BuckColSlendParamLamcZ { [DispId(1610743811)] get; }
        /// <summary>
        /// Section classes come back as plain int with no enum or range check on this side, so any
        /// value the server returns reaches the caller unchanged.
        /// </summary>
        [DispId(1610743812)]
        int SecFlangeClass { [DispId(1610743812)] get; }
        [DispId(1610743813)]
        int SecWebClass { [DispId(1610743813)] get; }
        /// <summary>
        /// Each getter is a separate call across the COM boundary. Code that reads many of these
        /// properties repeatedly should copy them into locals once.
        /// </summary>
        [DispId(1610743814)]
        double SecUppUppFlangeLocSlendX1 { [DispId(1610743814)] get; }
        [DispId(1610743815)]
        double SecLowUppFlangeLocSlendX2 { [DispId(1610743815)] get; }
        [DispId(1610743816)]
        double SecUppFlangeWidthB { [DispId(1610743816)] get; }
        [DispId(1610743817)]
        double SecFlangeDepthInMidSpanB1 { [DispId(1610743817)] get; }
        [DispId(1610743818)]
        double SecLowFlangeDepthB2 { [DispId(1610743818)] get; }
        [DispId(1610743819)]
        double SecHightD { [DispId(1610743819)] get; }
        [DispId(1610743820)]
        double SecUppFlangeThickT { [DispId(1610743820)] get; }
        [DispId(1610743821)]
        double SecUppFlangeThickT2 { [DispId(1610743821)] get; }
        [DispId(1610743822)]
        double SecWebHightH { [DispId(1610743822)] get; }
        [DispId(1610743823)]
        double SecHightAtMembBegH1 { [DispId(1610743823)] get; }
        [DispId(1610743824)]
        double SecHightAtMembBegH2 { [DispId(1610743824)] get; }
        [DispId(1610743825)]
        double SecWebThickTW { [DispId(1610743825)] get; }
        [DispId(1610743826)]
        double SecFlangeLocSlendX { [DispId(1610743826)] get; }
        [DispId(1610743827)]
        double SecWebLocSlendX { [DispId(1610743827)] get; }
        [DispId(1610743828)]
        double LimWidthThickParamKC { [DispId(1610743828)] get; }
        [DispId(1610743829)]
        double RedFactForSlendCompElemQ { [DispId(1610743829)] get; }
        [DispId(1610743830)]
        double LatBuckUnbracedLengthLB { [DispId(1610743830)] get; }
        [DispId(1610743831)]
        double LatBuckBendCoefCB { [DispId(1610743831)] get; }
        [DispId(1610743832)]
        double LatBuckLimPlastUnbracedLengthLpY { [DispId(1610743832)] get; }
        [DispId(1610743833)]
        double LatBuckLimPlastUnbracedLengthLpZ { [DispId(1610743833)] get; }
        [DispId(1610743834)]
        double LatBuckLimUnbracedLengthLrY { [DispId(1610743834)] get; }
        [DispId(1610743835)]
        double LatBuckLimUnbracedLengthLrZ { [DispId(1610743835)] get; }
        [DispId(1610743836)]
        double LatBuckLimMomentMrY { [DispId(1610743836)] get; }
        [DispId(1610743837)]
        double LatBuckLimMomentMrZ { [DispId(1610743837)] get; }
        /// <summary>
        /// The strength properties are get-only, so results can't be written back to the server
        /// through this interface.
        /// </summary>
        [DispId(1610743838)]
        double StrengthAxTensPT { [DispId(1610743838)] get; }
        [DispId(1610743839)]
        double StrengthAxCompPA { [DispId(1610743839)] get; }
        [DispId(1610743840)]
        double StrengthAxTensCompPn { [DispId(1610743840)] get; }
        [DispId(1610743841)]
        double StrengthShearVnY { [DispId(1610743841)] get; }
        [DispId(1610743842)]
        double StrengthShearVnZ { [DispId(1610743842)] get; }
        [DispId(1610743843)]
        double StrengthFlexMnY { [DispId(1610743843)] get; }
        [DispId(1610743844)]
        double StrengthFlexMnZ { [DispId(1610743844)] get; }
        [DispId(1610743845)]
        double PlastBendMomMpY { [DispId(1610743845)] get; }
        [DispId(1610743846)]
        double PlastBendMomMpZ { [DispId(1610743846)] get; }
        [DispId(1610743847)]
        double CritElastMomMcrY { [DispId(1610743847)] get; }
        [DispId(1610743848)]
        double CritElastMomMcrZ { [DispId(1610743848)] get; }
        [DispId(1610743849)]
        double CompResidulStressFR { [DispId(1610743849)] get; }
        [DispId(1610743850)]
        double CritStressFCR { [DispId(1610743850)] get; }
        [DispId(1610743851)]
        double SecPlastModulusWplY { [DispId(1610743851)] get; }
        [DispId(1610743852)]
        double SecPlastModulusWplZ { [DispId(1610743852)] get; }
        [DispId(1610743853)]
        double SecElastModulusWelY { [DispId(1610743853)] get; }
        [DispId(1610743854)]
        double SecElastModulusWelZ { [DispId(1610743854)] get; }
        [DispId(1610743855)]
        double SecCompElastModulusWelYC { [DispId(1610743855)] get; }
        [DispId(1610743856)]
        double SecTensElastModulusWelYC { [DispId(1610743856)] get; }
        /// <summary>
        /// This is the last slot of the interface. New properties belong after it, with DispId
        /// 1610743860 onward, so existing early-bound slots stay in place.
        /// </summary>
        [DispId(1610743857)]
        double MaxEffRatio { [DispId(1610743857)] get; }
        [DispId(1610743858)]
        double EffShearRatioY { [DispId(1610743858)] get; }
        [DispId(1610743859)]
        double EffShearRatioZ { [DispId(1610743859)] get; }
    }

    /// <summary>
    /// This is a separate interface with its own Guid, even though several property names repeat
    /// from the previous one. Code handling both result kinds must cast to each one explicitly.
    /// </summary>
    [ComImport()]
    [Guid("6E6A646A-2C71-4C33-BF01-FD242872610B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRDimCodeResNZS34_1
    {
        /// <summary>
        /// Numbering restarts at 1610743808 here. The same DispId therefore names different
        /// properties in the two interfaces: for example, 1610743810 is BuckColSlendParamLamcY
        /// above but IsBucklingY below.
        /// </summary>
        [DispId(1610743808)]
        double BuckSlendY { [DispId(1610743808)] get; }
        [DispId(1610743809)]
        double BuckSlendZ { [DispId(1610743809)] get; }
        /// <summary>
        /// The Is-prefixed properties return int rather than bool, so the marshaller does no
        /// conversion. Callers compare the raw integer themselves.
        /// </summary>
        [DispId(1610743810)]
        int IsBucklingY { [DispId(1610743810)] get; }
        [DispId(1610743811)]
        int IsBucklingZ { [DispId(1610743811)] get; }
        [DispId(1610743812)]
        double UsageFactor { [DispId(1610743812)] get; }
        [DispId(1610743813)]
        int SecFlangeClass { [DispId(1610743813)] get; }
        [DispId(1610743814)]
        int SecWebClass { [DispId(1610743814)] get; }
        [DispId(1610743815)]
        int SecFlangeClassCompr { [DispId(1610743815)] get; }
        [DispId(1610743816)]
        int SecWebClassCompr { [DispId(1610743816)] get; }
        [DispId(1610743817)]
        int SecFlangeClassBendY { [DispId(1610743817)] get; }
        [DispId(1610743818)]
        int SecWebClassBendY { [DispId(1610743818)] get; }
        [DispId(1610743819)]
        int SecFlangeClassBendZ { [DispId(1610743819)] get; }
        [DispId(1610743820)]
        int SecWebClassBendZ { [DispId(1610743820)] get; }
        /// <summary>
        /// SectClass is a separate value from the per-part flange and web classes above it. Nothing
        /// on this side derives one from the others.
        /// </summary>
        [DispId(1610743821)]
        int SectClass { [DispId(1610743821)] get; }
        [DispId(1610743822)]
        int IsSecModRedNecessary { [DispId(1610743822)] get; }
        [DispId(1610743823)]
        int IsAnyInstability { [DispId(1610743823)] get; }
        [DispId(1610743824)]
        int IsPlastAnal { [DispId(1610743824)] get; }
        [DispId(1610743825)]
        int IsAlternMethodPsbl { [DispId(1610743825)] get; }
        [DispId(1610743826)]
        int BuckStressCase { [DispId(1610743826)] get; }
        /// <summary>
        /// The material and capacity values are read straight from the server with no unit
        /// conversion in this declaration.
        /// </summary>
        [DispId(1610743827)]
        double YieldStressFy { [DispId(1610743827)] get; }
        [DispId(1610743828)]
        double MinTensStrengthFu { [DispId(1610743828)] get; }
        [DispId(1610743829)]
        double ShearStressFs { [DispId(1610743829)] get; }
        [DispId(1610743830)]
        double ElastModulusE { [DispId(1610743830)] get; }
        [DispId(1610743831)]
        double CapacityFactorFi { [DispId(1610743831)] get; }
        [DispId(1610743832)]
        double SecTorsMomInerIx { [DispId(1610743832)] get; }
        [DispId(1610743833)]
        double SecElastModulusZy { [DispId(1610743833)] get; }
        [DispId(1610743834)]
        double SecElastModulusZz { [DispId(1610743834)] get; }
        [DispId(1610743835)]
        double SecPlastModulusSy { [DispId(1610743835)] get; }
        [DispId(1610743836)]
        double SecPlastModulusSz { [DispId(1610743836)] get; }
        [DispId(1610743837)]
        double SecEffectiveModulusZey { [DispId(1610743837)] get; }
        [DispId(1610743838)]
        double SecEffectiveModulusZez { [DispId(1610743838)] get; }
        /// <summary>
        /// The effective-area pair closes the interface at DispId 1610743840. The same ordering
        /// rule for additions applies here as in the first interface.
        /// </summary>
        [DispId(1610743839)]
        double SecEffectiveAreaSeff { [DispId(1610743839)] get; }
        [DispId(1610743840)]
        double SecMinEffectiveAreaSeffMin { [DispId(1610743840)] get; }
    }
}
