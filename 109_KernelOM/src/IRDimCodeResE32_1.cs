/*
 * Declares a managed, read-only view of a COM object that reports a fixed set of numeric results
 * through 96 get-only properties returning int or double. Nothing is computed or stored on the
 * managed side. Because the interface is ComImport, a COM object obtained elsewhere is cast to
 * this type, and every property read becomes a call into that object. Early-bound reads go through
 * vtable slots taken from declaration order, while late-bound clients reach the same members
 * through IDispatch by the DispId on each property. The GUID, member order, types and DispIds must
 * all keep matching the COM definition, or reads land on the wrong member or fail.
 */
namespace KernelOM {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ComImport tells the runtime to get this interface from the wrapped COM object instead of
    /// building it. A cast from that object calls QueryInterface with the GUID below, and if the
    /// object does not answer to it, the cast throws InvalidCastException. The TypeLibType flags
    /// record the dual, dispatchable form. With no InterfaceType attribute, the runtime already
    /// treats the interface as dual.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("997F32EA-2F36-4ED0-ADC2-103CEFFECF23")]
    public interface IRDimCodeResE32_1 {
        
        /// <summary>
        /// DispIds start at 1610743808 here and rise by exactly one for each following property,
        /// reaching 1610743903 on BuckParamFiz. A member's id is therefore the first id plus its
        /// zero-based position: IsBuckZ, second, gets 1610743809. Each id is repeated on the
        /// getter. Late-bound callers pass these numbers to IDispatch.Invoke, so changing one reads
        /// a different value without any error. IsBuckY is typed int rather than bool, and no
        /// enumeration limits which ints may come back.
        /// </summary>
        [DispId(1610743808)]
        int IsBuckY {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743808)] get;}
        
        [DispId(1610743809)]
        int IsBuckZ {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743809)] get;}
        
        /// <summary>
        /// This getter and the stress getters after it return raw doubles. The interface attaches
        /// no unit or sign convention, so those are whatever the COM object uses.
        /// </summary>
        [DispId(1610743810)]
        double StrsShearY {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743810)] get;}
        
        [DispId(1610743811)]
        double StrsShearZ {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743811)] get;}
        
        [DispId(1610743812)]
        double StrsComp {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743812)] get;}
        
        [DispId(1610743813)]
        double StrsTens {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743813)] get;}
        
        [DispId(1610743814)]
        double StrsUprEdgeMY {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743814)] get;}
        
        [DispId(1610743815)]
        double StrsRgtEdgeMZ {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743815)] get;}
        
        [DispId(1610743816)]
        double StrsLowEdgeMY {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743816)] get;}
        
        [DispId(1610743817)]
        double StrsLftEdgeMZ {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743817)] get;}
        
        /// <summary>
        /// ClassOfSect and the four ClassOfSectElem getters return plain ints with no enumeration
        /// behind them. Code that branches on them depends on the values the COM object produces,
        /// not on anything declared here.
        /// </summary>
        [DispId(1610743818)]
        int ClassOfSect {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743818)] get;}
        
        [DispId(1610743819)]
        int ClassOfSectElem1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743819)] get;}
        
        [DispId(1610743820)]
        int ClassOfSectElem2 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743820)] get;}
        
        [DispId(1610743821)]
        int ClassOfSectElem3 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743821)] get;}
        
        [DispId(1610743822)]
        int ClassOfSectElem4 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743822)] get;}
        
        [DispId(1610743823)]
        double WebSlend {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743823)] get;}
        
        [DispId(1610743824)]
        double WebSlend1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743824)] get;}
        
        [DispId(1610743825)]
        double UppFlanSlend {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743825)] get;}
        
        [DispId(1610743826)]
        double LowFlanSlend1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743826)] get;}
        
        [DispId(1610743827)]
        double LowFlanSlend2 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743827)] get;}
        
        [DispId(1610743828)]
        double BuckSLendLamy {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743828)] get;}
        
        [DispId(1610743829)]
        double BuclSlendLamz {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743829)] get;}
        
        [DispId(1610743830)]
        double BuckRelSlendLaby {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743830)] get;}
        
        [DispId(1610743831)]
        double BuckRelSlendLabz {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743831)] get;}
        
        [DispId(1610743832)]
        double LatBuckSlendLamlt {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743832)] get;}
        
        [DispId(1610743833)]
        double MaxBuckSlend {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743833)] get;}
        
        [DispId(1610743834)]
        double BuckParamKy {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743834)] get;}
        
        [DispId(1610743835)]
        double BuckParamKz {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743835)] get;}
        
        [DispId(1610743836)]
        double LatBuckParamKlt {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743836)] get;}
        
        /// <summary>
        /// Each strength getter in this run is a separate call into the COM object. Code that uses
        /// one value several times can read it once into a local instead of repeating the
        /// cross-boundary call.
        /// </summary>
        [DispId(1610743837)]
        double PlastAxForcStrenNplrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743837)] get;}
        
        [DispId(1610743838)]
        double TensStrenNurd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743838)] get;}
        
        [DispId(1610743839)]
        double PlastTensStrenNtrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743839)] get;}
        
        [DispId(1610743840)]
        double PlastCompStrenNcrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743840)] get;}
        
        [DispId(1610743841)]
        double BuckStrenNbyrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743841)] get;}
        
        [DispId(1610743842)]
        double BuckStrenNbzrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743842)] get;}
        
        [DispId(1610743843)]
        double OverallBuckStrenNbrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743843)] get;}
        
        [DispId(1610743844)]
        double LatBuckLengthLd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743844)] get;}
        
        /// <summary>
        /// LatBuckParamLd is the only int among the doubles around it. The declared type must stay
        /// int because the COM method writes four bytes through its out pointer. Declaring double
        /// would read eight bytes from a four-byte result.
        /// </summary>
        [DispId(1610743845)]
        int LatBuckParamLd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743845)] get;}
        
        [DispId(1610743846)]
        double InteractParamAlfa {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743846)] get;}
        
        [DispId(1610743847)]
        double InteractParamBeta {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743847)] get;}
        
        [DispId(1610743848)]
        double LatBuckParamC1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743848)] get;}
        
        [DispId(1610743849)]
        double LatBuckParamC2 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743849)] get;}
        
        /// <summary>
        /// WarpingConstantIw and TorsMomInertIt sit between interaction parameters in slot order.
        /// Their position, not their name, decides which COM method an early-bound read calls.
        /// </summary>
        [DispId(1610743850)]
        double WarpingConstantIw {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743850)] get;}
        
        [DispId(1610743851)]
        double TorsMomInertIt {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743851)] get;}
        
        [DispId(1610743852)]
        double InteractParamMiy {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743852)] get;}
        
        [DispId(1610743853)]
        double InteractParamMiz {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743853)] get;}
        
        [DispId(1610743854)]
        double InteractParamMilt {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743854)] get;}
        
        /// <summary>
        /// The moment-strength getters through LatBuckMomStrenmbrd hold consecutive DispIds
        /// 1610743855 to 1610743865. For example, a late-bound client asking for id 1610743860
        /// receives ReducMomStrenMczrd.
        /// </summary>
        [DispId(1610743855)]
        double PlastMomStrenMplyrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743855)] get;}
        
        [DispId(1610743856)]
        double PlastMomStrenMplzrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743856)] get;}
        
        [DispId(1610743857)]
        double ElastMomStrenMelyrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743857)] get;}
        
        [DispId(1610743858)]
        double ElastMomStrenMelzrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743858)] get;}
        
        [DispId(1610743859)]
        double ReducMomStrenMcyrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743859)] get;}
        
        [DispId(1610743860)]
        double ReducMomStrenMczrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743860)] get;}
        
        [DispId(1610743861)]
        double ReducMomStrenMnyrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743861)] get;}
        
        [DispId(1610743862)]
        double ReducMomStrenMnzrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743862)] get;}
        
        [DispId(1610743863)]
        double ReducMomStrenMvyrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743863)] get;}
        
        [DispId(1610743864)]
        double ReducMomStrenMvzrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743864)] get;}
        
        [DispId(1610743865)]
        double LatBuckMomStrenmbrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743865)] get;}
        
        [DispId(1610743866)]
        double EffectiveMomenMeff {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743866)] get;}
        
        [DispId(1610743867)]
        double CritMomenMcr {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743867)] get;}
        
        [DispId(1610743868)]
        double ShearStrenTplyrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743868)] get;}
        
        [DispId(1610743869)]
        double ShearStrenTplzrd {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743869)] get;}
        
        /// <summary>
        /// BuckCoeffMinXi is a separate getter from BuckCoeffXy and BuckCoeffXz. The interface does
        /// not derive it from them, so any relation among the three holds only if the COM object
        /// keeps it.
        /// </summary>
        [DispId(1610743870)]
        double BuckCoeffXy {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743870)] get;}
        
        [DispId(1610743871)]
        double BuckCoeffXz {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743871)] get;}
        
        [DispId(1610743872)]
        double BuckCoeffMinXi {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743872)] get;}
        
        [DispId(1610743873)]
        double LatBuckParamFilt {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743873)] get;}
        
        [DispId(1610743874)]
        double LatBuckCoeffXlt {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743874)] get;}
        
        /// <summary>
        /// Only managed callers see this property's name. Early-bound calls pick the slot by
        /// position, and late-bound calls use DispId 1610743875.
        /// </summary>
        [DispId(1610743875)]
        double LaodLevel {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743875)] get;}
        
        [DispId(1610743876)]
        double MaterCoeffGamma0 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743876)] get;}
        
        [DispId(1610743877)]
        double MaterCoeffGamma1 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743877)] get;}
        
        [DispId(1610743878)]
        double MaterCoeffGamma2 {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743878)] get;}
        
        [DispId(1610743879)]
        double CompParamBetaA {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743879)] get;}
        
        [DispId(1610743880)]
        double LatBuckParamBetaW {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743880)] get;}
        
        [DispId(1610743881)]
        double BendParamBetMy {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743881)] get;}
        
        [DispId(1610743882)]
        double BendParamBetaMz {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743882)] get;}
        
        [DispId(1610743883)]
        double BendParamBetaMlty {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743883)] get;}
        
        [DispId(1610743884)]
        double BendParamBetaMltz {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743884)] get;}
        
        [DispId(1610743885)]
        double MomStrengthMpzEuro {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743885)] get;}
        
        /// <summary>
        /// Neither MaterialCapacityFy nor the section-modulus and area getters after it are checked
        /// here for sign or zero. A caller that divides by one of them must guard against zero
        /// itself.
        /// </summary>
        [DispId(1610743886)]
        double MaterialCapacityFy {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743886)] get;}
        
        [DispId(1610743887)]
        double ElastSectModulWyel {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743887)] get;}
        
        [DispId(1610743888)]
        double PlastSectModulWypl {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743888)] get;}
        
        [DispId(1610743889)]
        double ElastSectModulWzel {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743889)] get;}
        
        [DispId(1610743890)]
        double PlastSectModulWzpl {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743890)] get;}
        
        [DispId(1610743891)]
        double EffSectModulWyeff {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743891)] get;}
        
        [DispId(1610743892)]
        double EffSectModulWzeff {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743892)] get;}
        
        [DispId(1610743893)]
        double EffSectAreaSeff {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743893)] get;}
        
        [DispId(1610743894)]
        double FlangeAreaAf {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743894)] get;}
        
        [DispId(1610743895)]
        double FlangeAreaAw {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743895)] get;}
        
        [DispId(1610743896)]
        double AxForceExcentrEny {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743896)] get;}
        
        [DispId(1610743897)]
        double AxForcExcentrEnz {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743897)] get;}
        
        /// <summary>
        /// BuckCurveNumbY and BuckCurveNumbZ are declared double, not int, so comparing them to
        /// whole numbers needs the usual care with floating-point equality.
        /// </summary>
        [DispId(1610743898)]
        double BuckCurveNumbY {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743898)] get;}
        
        [DispId(1610743899)]
        double BuckCurveNumbZ {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743899)] get;}
        
        [DispId(1610743900)]
        double BuckCurveCoeffAlfy {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743900)] get;}
        
        [DispId(1610743901)]
        double BuckCurveCoeffAlfz {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743901)] get;}
        
        [DispId(1610743902)]
        double BuckParamFiy {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743902)] get;}
        
        /// <summary>
        /// BuckParamFiz occupies the last vtable slot. A member added to the COM interface must be
        /// appended after it, because inserting one earlier shifts every later slot, and
        /// early-bound reads would then call the wrong method.
        /// </summary>
        [DispId(1610743903)]
        double BuckParamFiz {[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743903)] get;}
    }
}
