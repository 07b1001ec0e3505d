/*
 * The namespace only groups the type for managed callers; the COM runtime binds this interface to
 * a native object by the GUID below, so renaming or moving the namespace does not change which
 * object or interface a cast reaches.
 */
namespace KernelOM {
    /// <summary>
    /// ComImport means instances are never created with new: a caller gets one by casting a COM
    /// object reference, which makes the runtime ask that object for this GUID through
    /// QueryInterface, and a cast to an object that does not expose it throws InvalidCastException.
    /// The FDual and FDispatchable flags declare that every member can be reached both through the
    /// vtable and through IDispatch by DispId, so both the member order and the ids below must stay
    /// exactly as they are.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeLibType((System.Int16)(((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    [global::System.Runtime.InteropServices.Guid("E46DFBC3-215E-4018-ABD9-E94A92CAF8FF")]
    public interface IRDimCodeResANS_2 {
        
        /// <summary>
        /// Declaration order here is vtable order. With no InterfaceType attribute the interface is
        /// dual, so the first getter sits in the slot right after the inherited IUnknown and
        /// IDispatch methods. Inserting, removing or reordering any property shifts every later
        /// slot and sends early-bound calls to the wrong getter. Late-bound callers use the DispIds
        /// instead, which start at 1610743808 and rise by one per property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        double SecPlastModulusWplY {
            // The accessor repeats its property's DispId. Both must stay equal, since a dispatch
            // call for this id is routed to this getter. There is no setter, so no put entry
            // exists, and assigning the property fails at compile time.
            [global::System.Runtime.InteropServices.DispId(1610743808)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Worked id: this is the second member, so its DispId is 1610743808 + 1 = 1610743809, and
        /// its vtable slot is one past SecPlastModulusWplY's.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743809)]
        double SecPlastModulusWplZ {
            // InternalCall leaves the body to the runtime, which forwards the read to the COM
            // object through its runtime callable wrapper. Nothing is cached on the managed side,
            // so two reads make two calls and may return different values if the object changes in
            // between.
            [global::System.Runtime.InteropServices.DispId(1610743809)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Each double getter returns the value directly. No PreserveSig is applied, so a failing
        /// HRESULT from the COM side is thrown as an exception rather than handed back as a number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743810)]
        double SecElastModulusWelY {
            [global::System.Runtime.InteropServices.DispId(1610743810)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743811)]
        double SecElastModulusWelZ {
            [global::System.Runtime.InteropServices.DispId(1610743811)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The four properties from here alternate compression and tension for Y, then for Z (ids
        /// 1610743812 to 1610743815). Grouping them differently would reorder vtable slots.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743812)]
        double SecCompElastModulusWelYC {
            [global::System.Runtime.InteropServices.DispId(1610743812)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743813)]
        double SecTensElastModulusWelYC {
            [global::System.Runtime.InteropServices.DispId(1610743813)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743814)]
        double SecCompElastModulusWelZC {
            [global::System.Runtime.InteropServices.DispId(1610743814)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743815)]
        double SecTensElastModulusWelZC {
            [global::System.Runtime.InteropServices.DispId(1610743815)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Worked id: UtilFactor has DispId 1610743816 = 1610743808 + 8, so it is the ninth
        /// declared member and occupies the ninth getter slot after the IDispatch methods.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743816)]
        double UtilFactor {
            [global::System.Runtime.InteropServices.DispId(1610743816)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// UtilFactorShearZ directly follows UtilFactor with id 1610743817. No Y counterpart is
        /// declared between them, and adding one here would shift every later slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743817)]
        double UtilFactorShearZ {
            [global::System.Runtime.InteropServices.DispId(1610743817)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743818)]
        double StressTorsShearY {
            [global::System.Runtime.InteropServices.DispId(1610743818)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743819)]
        double StressTorsShearZ {
            [global::System.Runtime.InteropServices.DispId(1610743819)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is the first int among the doubles. It arrives as a 32-bit integer with no enum or
        /// range check applied, so any value the COM object returns reaches the caller unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743820)]
        int UpOrLowFlanInCompress {
            [global::System.Runtime.InteropServices.DispId(1610743820)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The three StressVarProf properties, with ids 1610743821 to 1610743823, are plain double
        /// reads, like the other double getters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743821)]
        double StressVarProfFbg {
            [global::System.Runtime.InteropServices.DispId(1610743821)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743822)]
        double StressVarProfFsg {
            [global::System.Runtime.InteropServices.DispId(1610743822)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743823)]
        double StressVarProfFwg {
            [global::System.Runtime.InteropServices.DispId(1610743823)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// TorsInertiaMom sits between stress properties. Its position is fixed by its slot and id
        /// (1610743824 = base + 16), not by its subject.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743824)]
        double TorsInertiaMom {
            [global::System.Runtime.InteropServices.DispId(1610743824)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743825)]
        double StressComprFa {
            [global::System.Runtime.InteropServices.DispId(1610743825)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743826)]
        double StressShearFvY {
            [global::System.Runtime.InteropServices.DispId(1610743826)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743827)]
        double StressShearFvZ {
            [global::System.Runtime.InteropServices.DispId(1610743827)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743828)]
        double StressTorsFvT {
            [global::System.Runtime.InteropServices.DispId(1610743828)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The four StressFlex…Fbc properties again alternate compression and tension flange with Y
        /// before Z, using ids 1610743829 to 1610743832.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743829)]
        double StressFlexComprFlanFbcY {
            [global::System.Runtime.InteropServices.DispId(1610743829)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743830)]
        double StressFlexComprFlanFbcZ {
            [global::System.Runtime.InteropServices.DispId(1610743830)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743831)]
        double StressFlexTensFlanFbcY {
            [global::System.Runtime.InteropServices.DispId(1610743831)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743832)]
        double StressFlexTensFlanFbcZ {
            [global::System.Runtime.InteropServices.DispId(1610743832)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743833)]
        double StressFlexFbY {
            [global::System.Runtime.InteropServices.DispId(1610743833)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743834)]
        double StressFlexFbZ {
            [global::System.Runtime.InteropServices.DispId(1610743834)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Seven int properties run from here through SecClass, with ids 1610743835 to 1610743841.
        /// Each returns the raw 32-bit value; this interface defines no mapping of those numbers to
        /// named cases.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743835)]
        int SecCompFlangeClass {
            [global::System.Runtime.InteropServices.DispId(1610743835)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743836)]
        int SecCompWebClass {
            [global::System.Runtime.InteropServices.DispId(1610743836)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743837)]
        int SecFlexFlangeClassY {
            [global::System.Runtime.InteropServices.DispId(1610743837)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743838)]
        int SecFlexWebClassY {
            [global::System.Runtime.InteropServices.DispId(1610743838)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743839)]
        int SecFlexFlangeClassZ {
            [global::System.Runtime.InteropServices.DispId(1610743839)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743840)]
        int SecFlexWebClassZ {
            [global::System.Runtime.InteropServices.DispId(1610743840)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// SecClass closes the int run at 1610743841 = base + 33, the 34th member. The next
        /// property returns to double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743841)]
        int SecClass {
            [global::System.Runtime.InteropServices.DispId(1610743841)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// From here the declarations switch back to doubles. A caller that reads into an int
        /// variable needs an explicit cast, because the getter returns double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743842)]
        double SecFlangeSlend {
            [global::System.Runtime.InteropServices.DispId(1610743842)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The limit properties pair NonCompact and Compact values for N, then for Y and Z. The
        /// member names use both Xr/Xp and Yr/Yp spellings as they stand, so callers must match
        /// them exactly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743843)]
        double SecLimFlanSlendNonCompactXrN {
            [global::System.Runtime.InteropServices.DispId(1610743843)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743844)]
        double SecLimFlanSlendCompactXrN {
            [global::System.Runtime.InteropServices.DispId(1610743844)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743845)]
        double SecLimFlanSlendNonCompactXrmY {
            [global::System.Runtime.InteropServices.DispId(1610743845)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743846)]
        double SecLimFlanSlendCompactXpmY {
            [global::System.Runtime.InteropServices.DispId(1610743846)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743847)]
        double SecLimFlanSlendNonCompactXrmZ {
            [global::System.Runtime.InteropServices.DispId(1610743847)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743848)]
        double SecLimFlanSlendCompactXpmZ {
            [global::System.Runtime.InteropServices.DispId(1610743848)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// SecWebSlend at 1610743849 begins the web group, which mirrors the flange group above it
        /// in order: a slenderness value followed by six limits.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743849)]
        double SecWebSlend {
            [global::System.Runtime.InteropServices.DispId(1610743849)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743850)]
        double SecLimWebSlendNonCompactYrN {
            [global::System.Runtime.InteropServices.DispId(1610743850)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743851)]
        double SecLimWebSlendCompactYrN {
            [global::System.Runtime.InteropServices.DispId(1610743851)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743852)]
        double SecLimWebSlendNonCompactYrmY {
            [global::System.Runtime.InteropServices.DispId(1610743852)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743853)]
        double SecLimWebSlendCompactYpmY {
            [global::System.Runtime.InteropServices.DispId(1610743853)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743854)]
        double SecLimWebSlendNonCompactYrmZ {
            [global::System.Runtime.InteropServices.DispId(1610743854)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743855)]
        double SecLimWebSlendCompactYpmZ {
            [global::System.Runtime.InteropServices.DispId(1610743855)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsLrfdMethod is declared int, not bool, so no VARIANT_BOOL-to-bool conversion happens. A
        /// caller treating it as a flag must decide how to test the integer it gets back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743856)]
        int IsLrfdMethod {
            // Like every accessor here, this getter shares its property's id, 1610743856. A
            // dispatch-based caller asking for that id reaches this getter even though the C# name
            // is never sent.
            [global::System.Runtime.InteropServices.DispId(1610743856)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The five SafetyFactor properties use ids 1610743857 to 1610743861 and are plain double
        /// reads with no validation on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743857)]
        double SafetyFactorTensFiOmT {
            [global::System.Runtime.InteropServices.DispId(1610743857)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743858)]
        double SafetyFactorTensFiOmTu {
            [global::System.Runtime.InteropServices.DispId(1610743858)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743859)]
        double SafetyFactorCompFiOmC {
            [global::System.Runtime.InteropServices.DispId(1610743859)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743860)]
        double SafetyFactorFlexFiOmB {
            [global::System.Runtime.InteropServices.DispId(1610743860)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743861)]
        double SafetyFactorShearFiOmV {
            [global::System.Runtime.InteropServices.DispId(1610743861)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// EffAreaAe at 1610743862 = base + 54 is the 55th member. Its slot is fixed like all
        /// others, so it cannot move next to the section properties at the top.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743862)]
        double EffAreaAe {
            [global::System.Runtime.InteropServices.DispId(1610743862)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The ElastCritBuckStress and FlexBuckStress groups list Y, then Z, then X. This order
        /// differs from alphabetical but must be kept, because each position is a vtable slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743863)]
        double ElastCritBuckStressFeY {
            [global::System.Runtime.InteropServices.DispId(1610743863)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743864)]
        double ElastCritBuckStressFeZ {
            [global::System.Runtime.InteropServices.DispId(1610743864)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743865)]
        double ElastCritBuckStressFeX {
            [global::System.Runtime.InteropServices.DispId(1610743865)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743866)]
        double FlexBuckStressFcrY {
            [global::System.Runtime.InteropServices.DispId(1610743866)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743867)]
        double FlexBuckStressFcrZ {
            [global::System.Runtime.InteropServices.DispId(1610743867)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743868)]
        double FlexBuckStressFcrX {
            [global::System.Runtime.InteropServices.DispId(1610743868)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The two Fcrv properties, at 1610743869 and 1610743870, have only Y and Z entries. No X
        /// variant is declared in this group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743869)]
        double FlexBuckStressFcrvY {
            [global::System.Runtime.InteropServices.DispId(1610743869)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743870)]
        double FlexBuckStressFcrvZ {
            [global::System.Runtime.InteropServices.DispId(1610743870)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The StrengthAxComp group repeats the Y, Z, X order of the buckling groups above, with
        /// ids 1610743871 to 1610743873.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743871)]
        double StrengthAxCompPnY {
            [global::System.Runtime.InteropServices.DispId(1610743871)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(1610743872)]
        double StrengthAxCompPnZ {
            [global::System.Runtime.InteropServices.DispId(1610743872)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// StrengthAxCompPnX has DispId 1610743873 = 1610743808 + 65, making it the 66th and last
        /// member. Any new member appended after it would keep every earlier slot and id unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743873)]
        double StrengthAxCompPnX {
            // A failing HRESULT on this last getter surfaces as a managed exception at the point
            // of the read, just as it does for every other getter in the interface.
            [global::System.Runtime.InteropServices.DispId(1610743873)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
