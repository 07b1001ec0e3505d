/*
 * Declares a COM interface that managed code uses to read a fixed set of computed double values
 * from a native object; it holds no logic of its own. A caller gets an instance from other COM
 * calls or by casting a runtime callable wrapper, then reads the getters in any order. There is no
 * shared managed state and no call order the declaration requires. Every read crosses into the COM
 * object, so the values come from whatever that object holds at the moment of the read. The
 * interface declares 74 read-only properties and no setters.
 */
namespace KernelOM
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport marks the interface as implemented outside managed code, and the Guid must equal
    /// the native interface ID or casts to this type fail. FDual together with FDispatchable
    /// records that the interface supports both early binding through the vtable and late binding
    /// through IDispatch. Under early binding, each getter's vtable slot follows its place in this
    /// declaration. Because of that, reordering, removing or inserting members shifts the later
    /// slots, and calls then reach the wrong native method with no error raised.
    /// </summary>
    [ComImport, Guid("E1B5B4BC-697D-4D17-8637-813BFCC26D21"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IRDimCodeResE32_2
    {
        /// <summary>
        /// The DispId is set twice, on the property and on its getter, and both must carry the same
        /// value. IDispatch callers locate the member by this number, not by its name. IDs run
        /// upward by one from 0x60020000 in declaration order, so the last member here uses
        /// 0x60020049. If the native getter returns a failure HRESULT, interop raises it as an
        /// exception instead of returning a value.
        /// </summary>
        [DispId(0x60020000)]
        double MaEffRatio { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)] get; }
        [DispId(0x60020001)]
        double PartEffRatio1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] get; }
        [DispId(0x60020002)]
        double PartEffRatio2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)] get; }
        [DispId(0x60020003)]
        double PartEffRatio3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)] get; }
        [DispId(0x60020004)]
        double PartEffRatio4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)] get; }
        [DispId(0x60020005)]
        double PartEffRatio5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)] get; }
        /// <summary>
        /// These two getters sit between PartEffRatio5 and PartEffRatio6, and their DispIds,
        /// 0x60020006 and 0x60020007, reflect that position. Grouping the properties by name would
        /// break both the vtable order and the dispatch numbering.
        /// </summary>
        [DispId(0x60020006)]
        double CompPartElastSectModulWyel { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)] get; }
        [DispId(0x60020007)]
        double CompPartElastSectModulWzel { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)] get; }
        /// <summary>
        /// PartEffRatio6 is followed by separate Y and Z getters, and the 7 series has only Y and
        /// Z. Each is its own slot with its own DispId, and none is computed from another on the
        /// managed side.
        /// </summary>
        [DispId(0x60020008)]
        double PartEffRatio6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)] get; }
        [DispId(0x60020009)]
        double PartEffRatio6Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)] get; }
        [DispId(0x6002000a)]
        double PartEffRatio6Z { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)] get; }
        [DispId(0x6002000b)]
        double PartEffRatio7Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)] get; }
        [DispId(0x6002000c)]
        double PartEffRatio7Z { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000c)] get; }
        [DispId(0x6002000d)]
        double ShearMaxWebSlendBetaV { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000d)] get; }
        /// <summary>
        /// ProfCodeAct and ProfGroup are declared as double, like every member here. Callers that
        /// treat them as codes must convert them explicitly and should not assume the values are
        /// whole numbers.
        /// </summary>
        [DispId(0x6002000e)]
        double ProfCodeAct { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000e)] get; }
        [DispId(0x6002000f)]
        double ProfGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)] get; }
        [DispId(0x60020010)]
        double ShearFlanSlendXs { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)] get; }
        [DispId(0x60020011)]
        double ShearWebSlendYs { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020011)] get; }
        [DispId(0x60020012)]
        double EffectSectModulWypleff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020012)] get; }
        [DispId(0x60020013)]
        double EffectSectModulWzpleff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020013)] get; }
        [DispId(0x60020014)]
        double ShearCoeffEtaV { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020014)] get; }
        [DispId(0x60020015)]
        double TorsShearStressTauTorsY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020015)] get; }
        [DispId(0x60020016)]
        double TorsShearStressTauTorsZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020016)] get; }
        [DispId(0x60020017)]
        double ShearExactStressTauY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020017)] get; }
        [DispId(0x60020018)]
        double ShearExactStressTauZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020018)] get; }
        [DispId(0x60020019)]
        double ShearExactWebAreaAw { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020019)] get; }
        [DispId(0x6002001a)]
        double ShearExactFlanArea { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001a)] get; }
        [DispId(0x6002001b)]
        double ShearTorsStrenVtyrd { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001b)] get; }
        [DispId(0x6002001c)]
        double ShearTorsStrenVtzrd { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001c)] get; }
        /// <summary>
        /// IsPlastShearAnal is typed double, not bool. It cannot be used directly as a condition,
        /// so any test has to compare its numeric value.
        /// </summary>
        [DispId(0x6002001d)]
        double IsPlastShearAnal { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001d)] get; }
        [DispId(0x6002001e)]
        double ShearMaterialCapacityFs { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001e)] get; }
        /// <summary>
        /// The stress getters from MaxStrsSig through EffBendStrsSigEffMzLeft come from separate
        /// native calls. Reading several of them does not produce an atomic snapshot if the object
        /// changes between reads.
        /// </summary>
        [DispId(0x6002001f)]
        double MaxStrsSig { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001f)] get; }
        [DispId(0x60020020)]
        double MaxEffStrsSigEff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020020)] get; }
        [DispId(0x60020021)]
        double EffComprStrsSigEffC { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020021)] get; }
        [DispId(0x60020022)]
        double EffBendStrsSigEffMyUpp { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020022)] get; }
        [DispId(0x60020023)]
        double EffBendStrsSigEffMzRght { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020023)] get; }
        [DispId(0x60020024)]
        double EffBendStrsSigEffMyLow { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020024)] get; }
        [DispId(0x60020025)]
        double EffBendStrsSigEffMzLeft { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020025)] get; }
        /// <summary>
        /// The SecCheck getters, 0x60020026 through 0x60020036, form a contiguous block. The
        /// doubles they return carry no unit or limit that the declaration enforces, so any
        /// threshold a caller applies belongs to the caller's own code.
        /// </summary>
        [DispId(0x60020026)]
        double SecCheckVy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020026)] get; }
        [DispId(0x60020027)]
        double SecCheckVz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020027)] get; }
        [DispId(0x60020028)]
        double SecCheckVyTors { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020028)] get; }
        [DispId(0x60020029)]
        double SecCheckVzTors { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020029)] get; }
        [DispId(0x6002002a)]
        double SecCheckExactVy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002a)] get; }
        [DispId(0x6002002b)]
        double SecCheckExactVz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002b)] get; }
        [DispId(0x6002002c)]
        double SecCheckNt { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002c)] get; }
        [DispId(0x6002002d)]
        double SecCheckNc { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002d)] get; }
        [DispId(0x6002002e)]
        double SecCheckMy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002e)] get; }
        [DispId(0x6002002f)]
        double SecCheckMyVz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002f)] get; }
        [DispId(0x60020030)]
        double SecCheckMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020030)] get; }
        [DispId(0x60020031)]
        double SecCheckMzVy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020031)] get; }
        [DispId(0x60020032)]
        double SecCheckNMy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020032)] get; }
        [DispId(0x60020033)]
        double SecCheckNMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020033)] get; }
        [DispId(0x60020034)]
        double SecCheckMyMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020034)] get; }
        [DispId(0x60020035)]
        double SecCheckNMyMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020035)] get; }
        [DispId(0x60020036)]
        double SecCheckMises { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020036)] get; }
        /// <summary>
        /// The BuckCheck getters follow directly after SecCheckMises and continue the same DispId
        /// sequence at 0x60020037.
        /// </summary>
        [DispId(0x60020037)]
        double BuckCheckNb { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020037)] get; }
        [DispId(0x60020038)]
        double BuckCheckMy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020038)] get; }
        [DispId(0x60020039)]
        double BuckCheckNyMyMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020039)] get; }
        [DispId(0x6002003a)]
        double BuckCheckNzMyMz { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003a)] get; }
        /// <summary>
        /// BuckCurveY and BuckCurveZ also return double. Code that maps them to named categories
        /// must handle values it does not recognise.
        /// </summary>
        [DispId(0x6002003b)]
        double BuckCurveY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003b)] get; }
        [DispId(0x6002003c)]
        double BuckCurveZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003c)] get; }
        /// <summary>
        /// The torsional and torsional-flexural getters come in pairs, for example Nbtrd and
        /// Nbtfrd, or Nx and Nxy. The pairs are declared side by side, so each name must keep its
        /// exact slot.
        /// </summary>
        [DispId(0x6002003d)]
        double TorsBuckStrenNbtrd { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003d)] get; }
        [DispId(0x6002003e)]
        double TorsBuckStrenNbtfrd { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003e)] get; }
        [DispId(0x6002003f)]
        double CritTorsStrenNx { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003f)] get; }
        [DispId(0x60020040)]
        double CritTorsFlexStrenNxy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020040)] get; }
        [DispId(0x60020041)]
        double TorsSlendLambx { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020041)] get; }
        [DispId(0x60020042)]
        double TorsFlexSlendLambxy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020042)] get; }
        [DispId(0x60020043)]
        double TorsBuckParamFix { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020043)] get; }
        [DispId(0x60020044)]
        double TorsFlexBuckParamFixy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020044)] get; }
        [DispId(0x60020045)]
        double TorsBuckCoeffXx { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020045)] get; }
        [DispId(0x60020046)]
        double TorsFlexBuckCoeffXxy { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020046)] get; }
        /// <summary>
        /// TorsLengthLt is the last of the torsion-related getters and holds DispId 0x60020047.
        /// </summary>
        [DispId(0x60020047)]
        double TorsLengthLt { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020047)] get; }
        /// <summary>
        /// The final two getters take the last slots, 0x60020048 and 0x60020049. Any member added
        /// later must go after them, with the next ID, and only when the native interface has that
        /// slot; otherwise a call reads past the end of the native vtable.
        /// </summary>
        [DispId(0x60020048)]
        double NonEffFlanPartBneffFl { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020048)] get; }
        [DispId(0x60020049)]
        double NonEffWebPartHneffWeb { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020049)] get; }
    }
}
