/*
 * Exposes, as a read-only COM interface, a result record whose values are computed and held by a
 * native object. Managed code gets that object through COM interop, casts it to this interface,
 * and reads each value through a getter that the runtime forwards to the native code. No state is
 * kept on the managed side, so every read is a call across the COM boundary and returns whatever
 * the native object holds at that moment. Int-typed members return 32-bit codes and double-typed
 * members return numbers. With no setters, nothing here can change the object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{

    /// <summary>
    /// ComImport with this Guid turns a cast of a COM object to this interface into a
    /// QueryInterface for exactly this identifier. If the Guid differs from the one the native side
    /// registers, the cast fails with InvalidCastException. No InterfaceType attribute is given, so
    /// the runtime treats the interface as dual and binds early-bound calls to vtable slots in
    /// declaration order. Inserting, removing or reordering members shifts every later slot and
    /// sends calls to the wrong native getter.
    /// </summary>
    [ComImport]
    [Guid("11ECCF2C-4F74-4972-8E1A-A88BBADF778A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRDimCodeResE32_4
    {
        /// <summary>
        /// The DispId values run consecutively, one per member, from 1610743808 at IsFire to
        /// 1610743873 at MomDistrCoefCmyLT, for 66 members. Late-bound callers that go through
        /// IDispatch, such as C# dynamic, look members up by these ids, so each id must match the
        /// native type library. The id on the property and the id on its getter are kept identical.
        /// </summary>
        [DispId(1610743808)]
        int IsFire { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)] get; }
        /// <summary>
        /// Fire and the Fire-prefixed doubles that follow are plain values. The interface ties none
        /// of them to IsFire, so whether they carry meaning when IsFire is zero is up to the native
        /// object.
        /// </summary>
        [DispId(1610743809)]
        double Fire { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743809)] get; }
        [DispId(1610743810)]
        double FireRedYealdFactKY0Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)] get; }
        [DispId(1610743811)]
        double FireRedYealdFactKY0Z { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743811)] get; }
        [DispId(1610743812)]
        double FireRedYoungFactKE0 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)] get; }
        [DispId(1610743813)]
        double FireMatCoeffGF { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743813)] get; }
        [DispId(1610743814)]
        double FireAdapFactK1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)] get; }
        [DispId(1610743815)]
        double FireAdapFactK2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743815)] get; }
        [DispId(1610743816)]
        double FireMaxMembSurfaceTempOA { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)] get; }
        [DispId(1610743817)]
        double FireMaxHorWebInShearTempOAY { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743817)] get; }
        [DispId(1610743818)]
        double FireMaxVerWebInShearTempOAZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)] get; }
        [DispId(1610743819)]
        double FireCritTempOACRIT { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743819)] get; }
        [DispId(1610743820)]
        double FireCritTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743820)] get; }
        /// <summary>
        /// IsThinWalled and the other int members, such as IsMesThinWallTooSlend and the
        /// ThinWallIsModif getters, return Int32, not bool. A caller treating them as flags chooses
        /// the test, and testing for 1 can disagree with testing for non-zero if the native side
        /// returns other values.
        /// </summary>
        [DispId(1610743821)]
        int IsThinWalled { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743821)] get; }
        [DispId(1610743822)]
        int IsMesThinWallTooSlend { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743822)] get; }
        [DispId(1610743823)]
        int IsMesThinWallStiffIgnored { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743823)] get; }
        [DispId(1610743824)]
        int ThinWallIsModifAeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743824)] get; }
        [DispId(1610743825)]
        int ThinWallIsModifWeffy { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743825)] get; }
        [DispId(1610743826)]
        int ThinWallIsModifWeffz { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743826)] get; }
        /// <summary>
        /// Each ThinWall-prefixed double from here on is its own call into the native object.
        /// Reading several of them in a row gives no guarantee that they come from one consistent
        /// state.
        /// </summary>
        [DispId(1610743827)]
        double ThinWallTensPartMomResistMcy_rdten { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743827)] get; }
        [DispId(1610743828)]
        double ThinWallCompPartMomResistMcy_rdcom { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743828)] get; }
        [DispId(1610743829)]
        double ThinWallTensPartMomResistMcz_rdten { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743829)] get; }
        [DispId(1610743830)]
        double ThinWallCompPartMomResistMcz_rdcom { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743830)] get; }
        [DispId(1610743831)]
        double ThinWallEffMomInerIyeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743831)] get; }
        [DispId(1610743832)]
        double ThinWallEffRightEdgeDistVyeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743832)] get; }
        [DispId(1610743833)]
        double ThinWallEffLeftEdgeDistVpyeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743833)] get; }
        [DispId(1610743834)]
        double ThinWallEffMomInerIzeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743834)] get; }
        [DispId(1610743835)]
        double ThinWallEffUpperEdgeDistVzeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743835)] get; }
        [DispId(1610743836)]
        double ThinWallEffLowerEdgeDistVpzeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743836)] get; }
        [DispId(1610743837)]
        double ThinWallSecUsageFactNMy2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743837)] get; }
        [DispId(1610743838)]
        double ThinWallSecUsageFactNMz2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743838)] get; }
        [DispId(1610743839)]
        double ThinWallSecUsageFactNMyMz2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743839)] get; }
        [DispId(1610743840)]
        double ThinWallSecUsageFactInteractNMV { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743840)] get; }
        [DispId(1610743841)]
        double ThinWallMomIncreaseDmy { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743841)] get; }
        [DispId(1610743842)]
        double ThinWallMomIncreaseDmz { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743842)] get; }
        [DispId(1610743843)]
        double ThinWallShearTotalStressTauTot { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743843)] get; }
        [DispId(1610743844)]
        double ThinWallSecUsageFactMisses { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743844)] get; }
        [DispId(1610743845)]
        double ThinWallSecUsageFactShearTauTot { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743845)] get; }
        /// <summary>
        /// IsGravityLoad and IsThinWalledPurlin are int-typed like the other Is members but sit
        /// between ThinWall-prefixed doubles. Their position fixes their vtable slot, so they
        /// cannot be regrouped with the other int members without breaking early binding.
        /// </summary>
        [DispId(1610743846)]
        int IsGravityLoad { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743846)] get; }
        [DispId(1610743847)]
        int IsThinWalledPurlin { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743847)] get; }
        [DispId(1610743848)]
        double ThinWallShearCentPosZS { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743848)] get; }
        [DispId(1610743849)]
        double ThinWallMomInerIyz { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743849)] get; }
        [DispId(1610743850)]
        double ThinWallShearCentPosZJ { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743850)] get; }
        [DispId(1610743851)]
        double ThinWallEqivLoadQhEd { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743851)] get; }
        [DispId(1610743852)]
        double ThinWallStiffCDA { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743852)] get; }
        [DispId(1610743853)]
        double ThinWallStiffCDC { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743853)] get; }
        [DispId(1610743854)]
        double ThinWallStiffCD { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743854)] get; }
        [DispId(1610743855)]
        double ThinWallStiffK { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743855)] get; }
        [DispId(1610743856)]
        double ThinWallSpringSuppCoefR { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743856)] get; }
        [DispId(1610743857)]
        double ThinWallCorFactKr { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743857)] get; }
        [DispId(1610743858)]
        double ThinWallLaterBendMomMfz { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743858)] get; }
        [DispId(1610743859)]
        double ThinWallSecAreaMomFreeFlanIfz { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743859)] get; }
        [DispId(1610743860)]
        double ThinWallSecModulFreeFlanWfz { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743860)] get; }
        [DispId(1610743861)]
        double ThinWallSecModulFreeFlanWfzp { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743861)] get; }
        /// <summary>
        /// ThinWallCoefN1 through ThinWallCoefN4 hold ids 1610743862 to 1610743865 in declaration
        /// order, which shows the pattern to keep: position and id advance together by one.
        /// </summary>
        [DispId(1610743862)]
        double ThinWallCoefN1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743862)] get; }
        [DispId(1610743863)]
        double ThinWallCoefN2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743863)] get; }
        [DispId(1610743864)]
        double ThinWallCoefN3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743864)] get; }
        [DispId(1610743865)]
        double ThinWallCoefN4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743865)] get; }
        [DispId(1610743866)]
        double ThinWallBuckFreeFlanLengLfz { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743866)] get; }
        [DispId(1610743867)]
        double ThinWallRelSkendFreeFlanLamFz { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743867)] get; }
        [DispId(1610743868)]
        double ThinWallRedFactLatTorsBuckXLTF { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743868)] get; }
        [DispId(1610743869)]
        double ThinWallSecUsageFactNMyMz3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743869)] get; }
        [DispId(1610743870)]
        double ThinWallBuckUsageFactNMzMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743870)] get; }
        /// <summary>
        /// With the default signature handling, a failure HRESULT from the native getter surfaces
        /// as an exception, typically a COMException, at the property read instead of as a returned
        /// value. Callers reading these results should be ready for that on any member.
        /// </summary>
        [DispId(1610743871)]
        double PlastCoeffAlfaP { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743871)] get; }
        [DispId(1610743872)]
        double MomDistrCoefCmy0LT { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743872)] get; }
        /// <summary>
        /// This is the final slot and id. A member that the native interface adds at its end would
        /// go after this one with id 1610743874, leaving every earlier slot and id unchanged.
        /// </summary>
        [DispId(1610743873)]
        double MomDistrCoefCmyLT { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743873)] get; }
    }
}
