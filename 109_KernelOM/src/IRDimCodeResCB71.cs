/*
 * Gives managed code read-only access to a COM object that reports 72 values: 66 doubles, five
 * shorts and one bool. Each value comes from a property getter with no managed body. A caller gets
 * an instance by casting a COM object's runtime callable wrapper to this interface. The runtime
 * then calls QueryInterface with the interface GUID, and each property read goes to the COM
 * object, either through the vtable or, for late binding, through IDispatch with the member's
 * DispId. Nothing is cached on the managed side, so two reads of one property can differ if the
 * COM object changes between them.
 */
namespace KernelOM {
    /// <summary>
    /// ComImport means instances come from COM, and the GUID is the interface ID the runtime passes
    /// to QueryInterface on a cast. A COM object that does not answer to this GUID makes the cast
    /// throw InvalidCastException. The TypeLibType flags only record that the interface is dual and
    /// dispatchable. With no InterfaceType attribute, the runtime treats it as dual, so both vtable
    /// and IDispatch calls reach the same getters.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1E844A3E-0564-4343-A343-23B342B0EE4C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRDimCodeResCB71  {
        
        /// <summary>
        /// BadWidthBfUnderFire is the only bool member. In a COM interface, System.Boolean marshals
        /// by default as a 2-byte VARIANT_BOOL, where zero reads as false and any nonzero value as
        /// true. Its DispId, 1610743808, starts a run that rises by one per property in declaration
        /// order, so the property at zero-based position N carries 1610743808 + N. For example,
        /// StrsShearY at position 3 carries 1610743811.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        bool BadWidthBfUnderFire {
            // Each getter is marked InternalCall and has no body, so the runtime callable wrapper
            // carries the call to the COM object. A dual layout puts three IUnknown and four
            // IDispatch slots first. This first getter therefore sits at vtable slot 7, and each
            // later getter sits at 7 plus its position. A failing HRESULT from the COM side is
            // raised as a managed exception rather than returned as a value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }
        
        /// <summary>
        /// IsBuckY returns a raw 16-bit signed number copied from the COM side. It is a short, not
        /// a bool, despite its name. This interface attaches no meaning to zero, nonzero or any
        /// particular value, so any interpretation is left to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        short IsBuckY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            get;
        }
        
        /// <summary>
        /// IsBuckZ is read with a separate cross-boundary call from IsBuckY, at DispId 1610743810
        /// and vtable slot 9. Reading both therefore captures two moments rather than one snapshot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        short IsBuckZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            get;
        }
        
        /// <summary>
        /// Doubles are returned as 8-byte IEEE values exactly as the COM getter supplies them. No
        /// rounding, unit conversion or range check happens in this interface, so NaN, infinities
        /// and negative numbers reach the caller unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        double StrsShearY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            get;
        }
        
        /// <summary>
        /// StrsShearZ directly follows StrsShearY in both DispId and vtable order. Slot positions
        /// come only from declaration order, so declaring any member between them would shift this
        /// slot and every later one by one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        double StrsShearZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            get;
        }
        
        /// <summary>
        /// EfficiencyRatio sits at position 5, with DispId 1610743813 and vtable slot 12 (7 + 5).
        /// The interface places no bound on the value, so any comparison with a limit happens in
        /// the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        double EfficiencyRatio {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        double StrsFinal {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            get;
        }
        
        /// <summary>
        /// StrsBend and StrsTens at positions 7 and 8 are independent getters. This interface does
        /// not combine them into StrsFinal or any other value; each is whatever the COM object
        /// reports.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        double StrsBend {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        double StrsTens {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            get;
        }
        
        /// <summary>
        /// The four edge getters StrsUprEdgeMY, StrsRgtEdgeMZ, StrsLowEdgeMY and StrsLftEdgeMZ take
        /// DispIds 1610743817 to 1610743820 in that order. A late-bound caller that hard-codes
        /// those numbers depends on this order as much as an early-bound caller depends on vtable
        /// slots 16 to 19.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        double StrsUprEdgeMY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        double StrsRgtEdgeMZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        double StrsLowEdgeMY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        double StrsLftEdgeMZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            get;
        }
        
        /// <summary>
        /// StrsBendInCompEdgeMY and StrsBendInCompEdgeMZ keep the Y-before-Z order used by the
        /// other paired members, at positions 13 and 14.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        double StrsBendInCompEdgeMY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        double StrsBendInCompEdgeMZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        double StrsComp {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
            get;
        }
        
        /// <summary>
        /// LatBuckStrsCrit sits at position 16, with DispId 1610743824 and vtable slot 23. As with
        /// every double here, its value is passed through untouched.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        double LatBuckStrsCrit {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        double StrsBendInCurveBeam {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            get;
        }
        
        /// <summary>
        /// The four BuckLength getters and the four BuckSlend getters run over eight consecutive
        /// DispIds, 1610743826 to 1610743833. Within each Y/Z pair, the Y member comes first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        double BuckLengthLFY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        double BuckLengthLFZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        double BuckLengthComposBeamLey {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        double BuckLengthComposBeamLez {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
            get;
        }
        
        /// <summary>
        /// The name BuckSLendLay has a capital L while its partner BuckSlendLaz does not. C# is
        /// case-sensitive, so callers must spell each exactly as declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        double BuckSLendLay {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        double BuckSlendLaz {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
            get;
        }
        
        /// <summary>
        /// BuckSlendComposBeamLaym and BuckSlendComposBeamLazm are separate reads from BuckSLendLay
        /// and BuckSlendLaz. Nothing here derives one pair from the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743832)]
        double BuckSlendComposBeamLaym {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743832)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743833)]
        double BuckSlendComposBeamLazm {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743833)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743834)]
        double LatBuckRelSlendLam {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743834)]
            get;
        }
        
        /// <summary>
        /// BuckCoefKY, BuckCoefKZ and BuckCoefKMax are three separate getters. This interface does
        /// not compute BuckCoefKMax from the other two, so any relation among them is set by the
        /// COM object, and a caller wanting BuckCoefKMax should read it directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743835)]
        double BuckCoefKY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743835)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743836)]
        double BuckCoefKZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743836)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743837)]
        double BuckCoefKMax {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743837)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743838)]
        double LatBuckCoefKinst {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743838)]
            get;
        }
        
        /// <summary>
        /// LatBuckLengthLd and LatBuckLengthCoef sit at positions 31 and 32. Both are doubles, and
        /// this interface does not tie them to each other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743839)]
        double LatBuckLengthLd {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743839)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743840)]
        double LatBuckLengthCoef {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743840)]
            get;
        }
        
        /// <summary>
        /// TimberType is one of the five short members. Like the others, it arrives as a plain
        /// 16-bit number with no enum attached, so a value such as 3 reaches the caller as 3.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743841)]
        short TimberType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743841)]
            get;
        }
        
        /// <summary>
        /// The six Mat…Resist getters fill positions 34 to 39, that is DispIds 1610743842 to
        /// 1610743847 and vtable slots 41 to 46, in the order declared from here through
        /// MatTrTensResist.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743842)]
        double MatAxCompResist {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743842)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743843)]
        double MatAxTensResist {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743843)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743844)]
        double MatBendResist {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743844)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743845)]
        double MatShearResist {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743845)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743846)]
        double MatTrCompResist {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743846)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743847)]
        double MatTrTensResist {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743847)]
            get;
        }
        
        /// <summary>
        /// The five CoefDependOn getters fill positions 40 to 44 (DispIds 1610743848 to
        /// 1610743852). CoefDependOnHumAndComp and CoefDependOnHumAndBend are distinct reads, not
        /// two views of one value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743848)]
        double CoefDependOnAngle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743848)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743849)]
        double CoefDependOnWidth {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743849)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743850)]
        double CoefDependOnHeight {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743850)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743851)]
        double CoefDependOnHumAndComp {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743851)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743852)]
        double CoefDependOnHumAndBend {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743852)]
            get;
        }
        
        /// <summary>
        /// FireProtection and FireProtectionPosition are shorts at DispIds 1610743853 and
        /// 1610743855, with the double FireResistance declared between them. Members are therefore
        /// ordered by DispId, not grouped by type, and a caller must not assume that neighbours
        /// share a type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743853)]
        short FireProtection {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743853)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743854)]
        double FireResistance {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743854)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743855)]
        short FireProtectionPosition {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743855)]
            get;
        }
        
        /// <summary>
        /// From FireWidthB through the last member, all 24 properties at positions 48 to 71 are
        /// doubles whose names begin with Fire. They occupy vtable slots 55 to 78.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743856)]
        double FireWidthB {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743856)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743857)]
        double FireWidthH {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743857)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743858)]
        double FireSecAreaS {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743858)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743859)]
        double FireShearAreaSY {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743859)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743860)]
        double FireShearAreaSZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743860)]
            get;
        }
        
        /// <summary>
        /// The four FireEdgeDist getters take DispIds 1610743861 to 1610743864. Their suffixes
        /// differ in case (Vy, Vpy, Vz, VPZ), so each must be written exactly as declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743861)]
        double FireRgtEdgeDistVy {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743861)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743862)]
        double FireLftEdgeDistVpy {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743862)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743863)]
        double FireUprEdgeDistVz {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743863)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743864)]
        double FireLowEdgeDistVPZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743864)]
            get;
        }
        
        /// <summary>
        /// FireInerMomIx, FireInerMomIy and FireInerMomIz are consecutive at positions 57 to 59.
        /// Only this group of FireInerMom getters includes an x member alongside y and z.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743865)]
        double FireInerMomIx {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743865)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743866)]
        double FireInerMomIy {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743866)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743867)]
        double FireInerMomIz {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743867)]
            get;
        }
        
        /// <summary>
        /// FireSeModulWy ends in lowercase y while FireSeModulWZ ends in uppercase Z. Both names
        /// are used as they stand.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743868)]
        double FireSeModulWy {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743868)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743869)]
        double FireSeModulWZ {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743869)]
            get;
        }
        
        /// <summary>
        /// FireRedCoefK1h, FireRedCoefK1b and FireProtectCoefK2 sit at positions 62 to 64. They are
        /// read individually, and this interface never combines them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743870)]
        double FireRedCoefK1h {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743870)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743871)]
        double FireRedCoefK1b {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743871)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743872)]
        double FireProtectCoefK2 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743872)]
            get;
        }
        
        /// <summary>
        /// The four mid-span and member-end getters at positions 65 to 68 keep their names as
        /// declared, including FireHightInMidSpanH and FireWidthAtMembEndH. A late-bound call by
        /// name has to use the same spelling as the COM type description.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743873)]
        double FireWidthInMidSpanB {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743873)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743874)]
        double FireWidthAtMembEndB {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743874)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743875)]
        double FireHightInMidSpanH {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743875)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743876)]
        double FireWidthAtMembEndH {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743876)]
            get;
        }
        
        /// <summary>
        /// FireSecAreaInMidSpanS, at position 69, is a separate value from FireSecAreaS at position
        /// 50. Each comes from its own getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743877)]
        double FireSecAreaInMidSpanS {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743877)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743878)]
        double FireInerMomInMidSpanIy {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743878)]
            get;
        }
        
        /// <summary>
        /// FireInerMomInMidSpanIz is the last member: position 71, DispId 1610743879, vtable slot
        /// 78. Declaring a new member after it leaves every earlier slot and DispId unchanged.
        /// Declaring one anywhere earlier would shift all later vtable slots and break early-bound
        /// calls to them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743879)]
        double FireInerMomInMidSpanIz {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743879)]
            get;
        }
    }
}
