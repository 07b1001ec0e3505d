/*
 * Declares a read-only COM interface through which managed code reads a fixed set of double values
 * from a COM object that implements it. Each of its 49 members is a get-only property whose
 * accessor has no managed body, so the runtime forwards every read to the underlying COM object.
 * Early-bound callers go through the vtable slot, and late-bound callers go through IDispatch
 * using the DispId. No state is held on the managed side, and properties may be read in any order.
 * Instances are obtained by casting a COM object that answers QueryInterface for this interface's
 * Guid.
 */
namespace RobotOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid ties the declaration to an existing COM interface, so a cast of a
    /// runtime-callable wrapper succeeds only if the object reports support for this IID, and the
    /// Guid cannot change without breaking that cast. The TypeLibType value combines the
    /// Dispatchable flag (0x1000) with the Dual flag (0x40), so callers may bind early through the
    /// vtable or late through IDispatch.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("50D2F6EF-5E4C-4E6E-94F5-64DFBBE56604")]
    public interface IRDimCodeResAS41_3
    {
        /// <summary>
        /// For an imported interface, declaration order fixes the vtable slot each accessor is
        /// called through. Inserting, removing or reordering properties would route calls to the
        /// wrong native method. The DispIds rise by one per member from 0x60020000, and these are
        /// the identifiers late-bound callers pass to IDispatch::Invoke.
        /// </summary>
        [DispId(0x60020000)]
        double BuckEffLengthLY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)] get; }
        [DispId(0x60020001)]
        double BuckEffLengthLZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] get; }
        [DispId(0x60020002)]
        double NomSecCapacityComprNs { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)] get; }
        [DispId(0x60020003)]
        double NomSecCapacityComprNsmin { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)] get; }
        [DispId(0x60020004)]
        double BuckComprMembSectConstantAlfaB { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)] get; }
        [DispId(0x60020005)]
        double BuckComprMembSlendRedFactorAlfacy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)] get; }
        [DispId(0x60020006)]
        double BuckComprMembSlendRedFactorAlfacz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)] get; }
        [DispId(0x60020007)]
        double BuckModifComprMembSlendLambdany { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)] get; }
        [DispId(0x60020008)]
        double BuckModifComprMembSlendLambdanz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)] get; }
        [DispId(0x60020009)]
        double BuckNomMembCapacityNcy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)] get; }
        [DispId(0x6002000a)]
        double BuckNomMembCapacityNcz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)] get; }
        [DispId(0x6002000b)]
        double NomSectTensCapacityNt { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)] get; }
        [DispId(0x6002000c)]
        double TensCorrFactorKt { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000c)] get; }
        [DispId(0x6002000d)]
        double NomSectMomRedByAxForceCapacityMry { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000d)] get; }
        [DispId(0x6002000e)]
        double NomSectMomRedByAxForceCapacityMrz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000e)] get; }
        [DispId(0x6002000f)]
        double NomInPlaneMembMomCapacityMiy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)] get; }
        [DispId(0x60020010)]
        double NomOutOfPlaneMembMomCapacityMoy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)] get; }
        [DispId(0x60020011)]
        double NomMembMomentCapacityMbyo { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020011)] get; }
        [DispId(0x60020012)]
        double NomInPlaneMembMomCapacityMiz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020012)] get; }
        [DispId(0x60020013)]
        double NomMinMembMomCapacityComprMcy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020013)] get; }
        [DispId(0x60020014)]
        double NomMinMembMomCapacityTensMty { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020014)] get; }
        [DispId(0x60020015)]
        double GammaFactorFor834 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020015)] get; }
        [DispId(0x60020016)]
        double BendMomDistrRatioBetamy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020016)] get; }
        [DispId(0x60020017)]
        double BendMomDistrRatioBetamz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020017)] get; }
        /// <summary>
        /// The SecUsageFactor members up to DispId 0x60020023 and the BuckUsageFactor members from
        /// 0x60020024 to 0x6002002a form two consecutive runs. Their meaning, units and ranges are
        /// determined by the implementing object, since this declaration only fixes each one's
        /// type, slot and DispId.
        /// </summary>
        [DispId(0x60020018)]
        double SecUsageFactorNt { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020018)] get; }
        [DispId(0x60020019)]
        double SecUsageFactorNc { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020019)] get; }
        [DispId(0x6002001a)]
        double SecUsageFactorMy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001a)] get; }
        [DispId(0x6002001b)]
        double SecUsageFactorMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001b)] get; }
        [DispId(0x6002001c)]
        double SecUsageFactorMyMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001c)] get; }
        [DispId(0x6002001d)]
        double SecUsageFactorNMy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001d)] get; }
        [DispId(0x6002001e)]
        double SecUsageFactorNMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001e)] get; }
        [DispId(0x6002001f)]
        double SecUsageFactorNMyMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001f)] get; }
        [DispId(0x60020020)]
        double SecUsageFactorVy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020020)] get; }
        [DispId(0x60020021)]
        double SecUsageFactorVz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020021)] get; }
        [DispId(0x60020022)]
        double SecUsageFactorVyMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020022)] get; }
        [DispId(0x60020023)]
        double SecUsageFactorVzMy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020023)] get; }
        [DispId(0x60020024)]
        double BuckUsageFactorNb { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020024)] get; }
        [DispId(0x60020025)]
        double BuckUsageFactorMy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020025)] get; }
        [DispId(0x60020026)]
        double BuckUsageFactorMyMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020026)] get; }
        [DispId(0x60020027)]
        double BuckUsageFactorNMyo { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020027)] get; }
        [DispId(0x60020028)]
        double BuckUsageFactorNMyi { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020028)] get; }
        [DispId(0x60020029)]
        double BuckUsageFactorNMzi { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020029)] get; }
        [DispId(0x6002002a)]
        double BuckUsageFactorNMyMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002a)] get; }
        [DispId(0x6002002b)]
        double MaxAxialForceNmax { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002b)] get; }
        [DispId(0x6002002c)]
        double MaxBendMomentMymax { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002c)] get; }
        [DispId(0x6002002d)]
        double MaxBendMomentMzmax { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002d)] get; }
        [DispId(0x6002002e)]
        double SecUsageFactorMembSlendY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002e)] get; }
        [DispId(0x6002002f)]
        double SecUsageFactorMembSlendZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002f)] get; }
        /// <summary>
        /// Being last, this accessor occupies the final vtable slot the interface declares, with
        /// DispId 0x60020030. A member added after it can be called only if the COM object's own
        /// interface definition has a matching slot and DispId.
        /// </summary>
        [DispId(0x60020030)]
        double SecUsageFactorWebSlend { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020030)] get; }
    }
}
