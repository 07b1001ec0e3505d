/*
 * Declares a second read-only COM result interface in the same pattern. A managed caller casts the
 * COM object, the cast issues QueryInterface with the Guid below, and each property read is
 * forwarded by vtable slot or by DispId. Members mix int values, used for flags and codes, with
 * double values. Nothing here validates, converts or caches a result, so each read is a fresh call
 * that returns what the COM object reports.
 */
namespace RobotOM
{
    /// <summary>
    /// This Guid differs from the one on IRDimCodeResANS_3, so one COM object may accept one of the
    /// two casts and refuse the other. A refused explicit cast throws InvalidCastException, which
    /// callers must be ready for.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("ECDF878C-43D4-4E1F-A964-C223A57211AF")]
    [System.Runtime.InteropServices.ComImport]
    public interface IRDimCodeResAS41_1
    {
        /// <summary>
        /// DispIds here start again at 1610743808 and overlap those of IRDimCodeResANS_3. This is
        /// allowed because a DispId is resolved within the interface it was obtained through, so
        /// the two sets never collide.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        double BuckSlendY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743808)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743809)]
        double BuckSlendZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743809)]
            get;
        }
        /// <summary>
        /// IsBucklingY and IsBucklingZ are declared int rather than bool. The caller receives the
        /// raw integer and decides whether zero, nonzero or specific values matter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743810)]
        int IsBucklingY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743810)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743811)]
        int IsBucklingZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743811)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743812)]
        double UsageFactor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743812)]
            get;
        }
        /// <summary>
        /// The eight members from here to SecWebClassBendZ are flange and web pairs: plain, then
        /// Compr, BendY and BendZ. They occupy DispIds 1610743813 through 1610743820, and the pairs
        /// must keep this order to keep their slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743813)]
        int SecFlangeClass
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743813)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743814)]
        int SecWebClass
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743814)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743815)]
        int SecFlangeClassCompr
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743815)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743816)]
        int SecWebClassCompr
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743816)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743817)]
        int SecFlangeClassBendY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743817)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743818)]
        int SecWebClassBendY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743818)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743819)]
        int SecFlangeClassBendZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743819)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743820)]
        int SecWebClassBendZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743820)]
            get;
        }
        /// <summary>
        /// SectClass has its own DispId, 1610743821, and is a separate read from the COM object. It
        /// is not derived here from the flange and web members above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743821)]
        int SectClass
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743821)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743822)]
        int IsSecModRedNecessary
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743822)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743823)]
        int IsAnyInstability
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743823)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743824)]
        int IsPlastAnal
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743824)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743825)]
        int IsAlternMethodPsbl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743825)]
            get;
        }
        /// <summary>
        /// BuckStressCase is an int sitting between the flags and the material doubles. Changing
        /// its declared type or moving it would misalign every later member, from YieldStressFy
        /// onward.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743826)]
        int BuckStressCase
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743826)]
            get;
        }
        /// <summary>
        /// Every double from here on costs one COM call per read. Code that uses several of them in
        /// one formula, or the same one repeatedly, can read each once into a local to avoid
        /// repeated round trips.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743827)]
        double YieldStressFy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743827)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743828)]
        double MinTensStrengthFu
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743828)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743829)]
        double ShearStressFs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743829)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743830)]
        double ElastModulusE
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743830)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743831)]
        double CapacityFactorFi
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743831)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743832)]
        double SecTorsMomInerIx
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743832)]
            get;
        }
        /// <summary>
        /// The elastic, plastic and effective moduli come in Y then Z pairs on consecutive DispIds,
        /// 1610743833 through 1610743838, so each pair must stay adjacent and in this order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743833)]
        double SecElastModulusZy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743833)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743834)]
        double SecElastModulusZz
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743834)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743835)]
        double SecPlastModulusSy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743835)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743836)]
        double SecPlastModulusSz
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743836)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743837)]
        double SecEffectiveModulusZey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743837)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743838)]
        double SecEffectiveModulusZez
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743838)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743839)]
        double SecEffectiveAreaSeff
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743839)]
            get;
        }
        /// <summary>
        /// This last member carries DispId 1610743840, which gives 33 properties in all. Any
        /// addition belongs after it so that existing slots and DispIds stay where the COM object
        /// expects them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743840)]
        double SecMinEffectiveAreaSeffMin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743840)]
            get;
        }
    }
}
