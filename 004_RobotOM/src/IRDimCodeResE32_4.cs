/*
 * Declares a read-only COM view of one result object, through which managed code reads int and
 * double values computed by the native component. A caller gets an instance by casting a COM
 * object to this interface. Every property is a getter that the runtime forwards to that native
 * object, and nothing here holds state of its own. Declaration order fixes the vtable slot of each
 * getter, so members must not be reordered, inserted or removed unless the native interface
 * changes in the same way.
 */
namespace RobotOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface identifier the runtime passes to QueryInterface when a COM object
    /// is cast to this type, and the cast throws InvalidCastException if the object does not expose
    /// it. FDual together with FDispatchable means the members can be reached both through
    /// early-bound vtable calls and through late-bound IDispatch calls by DispId.
    /// </summary>
    [ComImport, Guid("38BE37A5-DBBF-48F3-928B-6071D9748FF7"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRDimCodeResE32_4
    {
        /// <summary>
        /// DispIds start at 0x60020000 and rise by one per member, ending at 0x60020041 on the last
        /// property, so there are 66 members. Each property repeats its DispId on its getter, and
        /// the two must agree because late-bound callers find the member by that number alone.
        /// </summary>
        [DispId(0x60020000)]
        int IsFire { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)] get; }
        [DispId(0x60020001)]
        double Fire { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] get; }
        [DispId(0x60020002)]
        double FireRedYealdFactKY0Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)] get; }
        [DispId(0x60020003)]
        double FireRedYealdFactKY0Z { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)] get; }
        [DispId(0x60020004)]
        double FireRedYoungFactKE0 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)] get; }
        [DispId(0x60020005)]
        double FireMatCoeffGF { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)] get; }
        [DispId(0x60020006)]
        double FireAdapFactK1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)] get; }
        [DispId(0x60020007)]
        double FireAdapFactK2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)] get; }
        [DispId(0x60020008)]
        double FireMaxMembSurfaceTempOA { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)] get; }
        [DispId(0x60020009)]
        double FireMaxHorWebInShearTempOAY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)] get; }
        /// <summary>
        /// The getter here lists its attributes in the other order, which changes nothing, since
        /// attribute order has no effect on interop.
        /// </summary>
        [DispId(0x6002000a)]
        double FireMaxVerWebInShearTempOAZ { [DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002000b)]
        double FireCritTempOACRIT { [DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002000c)]
        double FireCritTime { [DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// An int slot sits between doubles, so each member's type has to be checked against its
        /// own native slot rather than assumed from its neighbours.
        /// </summary>
        [DispId(0x6002000d)]
        int IsThinWalled { [DispId(0x6002000d), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002000e)]
        int IsMesThinWallTooSlend { [DispId(0x6002000e), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002000f)]
        int IsMesThinWallStiffIgnored { [DispId(0x6002000f), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020010)]
        int ThinWallIsModifAeff { [DispId(0x60020010), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020011)]
        int ThinWallIsModifWeffy { [DispId(0x60020011), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020012)]
        int ThinWallIsModifWeffz { [DispId(0x60020012), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Renaming a managed property leaves its vtable slot and DispId unchanged, so early-bound
        /// calls keep working after a rename. Changing its position in the declaration order does
        /// move its slot.
        /// </summary>
        [DispId(0x60020013)]
        double ThinWallTensPartMomResistMcy_rdten { [DispId(0x60020013), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020014)]
        double ThinWallCompPartMomResistMcy_rdcom { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020014)] get; }
        [DispId(0x60020015)]
        double ThinWallTensPartMomResistMcz_rdten { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020015)] get; }
        [DispId(0x60020016)]
        double ThinWallCompPartMomResistMcz_rdcom { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020016)] get; }
        [DispId(0x60020017)]
        double ThinWallEffMomInerIyeff { [DispId(0x60020017), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020018)]
        double ThinWallEffRightEdgeDistVyeff { [DispId(0x60020018), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020019)]
        double ThinWallEffLeftEdgeDistVpyeff { [DispId(0x60020019), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002001a)]
        double ThinWallEffMomInerIzeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001a)] get; }
        [DispId(0x6002001b)]
        double ThinWallEffUpperEdgeDistVzeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001b)] get; }
        [DispId(0x6002001c)]
        double ThinWallEffLowerEdgeDistVpzeff { [DispId(0x6002001c), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The three ThinWallSecUsageFact getters that follow have distinct DispIds, and each is
        /// read as a separate native value even though their names differ only in a suffix.
        /// </summary>
        [DispId(0x6002001d)]
        double ThinWallSecUsageFactNMy2 { [DispId(0x6002001d), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002001e)]
        double ThinWallSecUsageFactNMz2 { [DispId(0x6002001e), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002001f)]
        double ThinWallSecUsageFactNMyMz2 { [DispId(0x6002001f), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020020)]
        double ThinWallSecUsageFactInteractNMV { [DispId(0x60020020), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020021)]
        double ThinWallMomIncreaseDmy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020021)] get; }
        [DispId(0x60020022)]
        double ThinWallMomIncreaseDmz { [DispId(0x60020022), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020023)]
        double ThinWallShearTotalStressTauTot { [DispId(0x60020023), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020024)]
        double ThinWallSecUsageFactMisses { [DispId(0x60020024), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020025)]
        double ThinWallSecUsageFactShearTauTot { [DispId(0x60020025), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Every member declares only a getter. Adding a setter would add a vtable slot and shift
        /// every later member onto the wrong native function.
        /// </summary>
        [DispId(0x60020026)]
        int IsGravityLoad { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020026)] get; }
        [DispId(0x60020027)]
        int IsThinWalledPurlin { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020027)] get; }
        [DispId(0x60020028)]
        double ThinWallShearCentPosZS { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020028)] get; }
        [DispId(0x60020029)]
        double ThinWallMomInerIyz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020029)] get; }
        [DispId(0x6002002a)]
        double ThinWallShearCentPosZJ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002a)] get; }
        /// <summary>
        /// Getters are called one by one across the COM boundary, so code that reads many of these
        /// values makes one interop call per read. Results that are reused should be cached in
        /// managed locals.
        /// </summary>
        [DispId(0x6002002b)]
        double ThinWallEqivLoadQhEd { [DispId(0x6002002b), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002002c)]
        double ThinWallStiffCDA { [DispId(0x6002002c), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002002d)]
        double ThinWallStiffCDC { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002d)] get; }
        [DispId(0x6002002e)]
        double ThinWallStiffCD { [DispId(0x6002002e), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002002f)]
        double ThinWallStiffK { [DispId(0x6002002f), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020030)]
        double ThinWallSpringSuppCoefR { [DispId(0x60020030), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020031)]
        double ThinWallCorFactKr { [DispId(0x60020031), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020032)]
        double ThinWallLaterBendMomMfz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020032)] get; }
        [DispId(0x60020033)]
        double ThinWallSecAreaMomFreeFlanIfz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020033)] get; }
        [DispId(0x60020034)]
        double ThinWallSecModulFreeFlanWfz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020034)] get; }
        [DispId(0x60020035)]
        double ThinWallSecModulFreeFlanWfzp { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020035)] get; }
        /// <summary>
        /// The four ThinWallCoefN getters have consecutive DispIds 0x60020036 to 0x60020039,
        /// matching their order here.
        /// </summary>
        [DispId(0x60020036)]
        double ThinWallCoefN1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020036)] get; }
        [DispId(0x60020037)]
        double ThinWallCoefN2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020037)] get; }
        [DispId(0x60020038)]
        double ThinWallCoefN3 { [DispId(0x60020038), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020039)]
        double ThinWallCoefN4 { [DispId(0x60020039), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002003a)]
        double ThinWallBuckFreeFlanLengLfz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003a)] get; }
        [DispId(0x6002003b)]
        double ThinWallRelSkendFreeFlanLamFz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003b)] get; }
        [DispId(0x6002003c)]
        double ThinWallRedFactLatTorsBuckXLTF { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003c)] get; }
        [DispId(0x6002003d)]
        double ThinWallSecUsageFactNMyMz3 { [DispId(0x6002003d), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002003e)]
        double ThinWallBuckUsageFactNMzMz { [DispId(0x6002003e), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// These last getters still follow the same sequential DispId scheme, so a member added by
        /// hand must continue the numbering from the last one, not reuse an earlier number.
        /// </summary>
        [DispId(0x6002003f)]
        double PlastCoeffAlfaP { [DispId(0x6002003f), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020040)]
        double MomDistrCoefCmy0LT { [DispId(0x60020040), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// This is the last member, at DispId 0x60020041. A member may be appended after it only if
        /// the native interface actually provides a further slot in that position.
        /// </summary>
        [DispId(0x60020041)]
        double MomDistrCoefCmyLT { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020041)] get; }
    }
}
