/*
 * Declares a read-only COM interface onto a set of integer and floating-point result values.
 * Managed code gets it by casting a COM object, and each property read is forwarded to that
 * object. The call goes through the interface's vtable slot, which follows declaration order, or
 * through IDispatch using the DispId shown. Nothing here checks, converts or caches a value, so
 * every read reaches the COM object again and returns what it reports. The 46 properties run from
 * DispId 1610743808 to 1610743853 with no gaps.
 */
namespace RobotOM
{
    /// <summary>
    /// FDual with FDispatchable records that the interface accepts both early-bound vtable calls
    /// and late-bound IDispatch calls, which is why every member also carries a DispId. ComImport
    /// with the Guid makes the runtime answer a cast to this type by calling QueryInterface for
    /// that exact identifier. If the object does not support it, an explicit cast throws
    /// InvalidCastException and the as operator yields null. Changing the Guid breaks every such
    /// cast.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("E9A757E2-2EAA-4E5F-B6AA-96918EEF979D")]
    [System.Runtime.InteropServices.ComImport]
    public interface IRDimCodeResANS_3
    {
        /// <summary>
        /// Each property repeats its DispId on the getter, and the two numbers must stay equal,
        /// because an IDispatch caller is routed by that number alone. This flag-like member
        /// returns int rather than bool, so the raw integer crosses the boundary unchanged and any
        /// test against zero or nonzero is left to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        int IsAnyInstability
        {
            // InternalCall tells the runtime that the getter has no IL body, so the call is routed
            // through the runtime-callable wrapper to the COM object. A failing HRESULT from that
            // object comes back as a managed exception, COMException or the one mapped from that
            // HRESULT, not as a return value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743808)]
            get;
        }
        /// <summary>
        /// After the wrapper behind this interface has been released, for example with
        /// Marshal.ReleaseComObject, reading this or any other property throws
        /// InvalidComObjectException. Code that caches the interface must therefore not outlive the
        /// object it came from.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743809)]
        int IsTensFieldActPerm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743809)]
            get;
        }
        /// <summary>
        /// The Y and Z members come in adjacent pairs with consecutive DispIds, here 1610743810 and
        /// 1610743811. Keeping each pair together and in this order keeps the slot positions the
        /// COM object is called through.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743810)]
        int IsBuckY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743810)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743811)]
        int IsBuckZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743811)]
            get;
        }
        /// <summary>
        /// Double results arrive as 8-byte floating-point values with no unit conversion or
        /// rounding in this layer. Whatever units and precision the COM side uses are exactly what
        /// the caller receives.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743812)]
        double CompFlanInerIzc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743812)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743813)]
        double StrengthTorsTn
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743813)]
            get;
        }
        /// <summary>
        /// No property here has a setter, so results can be read but not written back through this
        /// interface. Adding a set accessor would insert a new slot right after this getter and
        /// shift the slot of every later member, such as UtilFactorH11B and everything below it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743814)]
        double UtilFactorH11A
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743814)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743815)]
        double UtilFactorH11B
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743815)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743816)]
        double UtilFactorH12A
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743816)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743817)]
        double UtilFactorH12B
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743817)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743818)]
        double UtilFactorH21
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743818)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743819)]
        double UtilFactorH36
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743819)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743820)]
        double UtilFactorShear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743820)]
            get;
        }
        /// <summary>
        /// Renaming a property in C# does not change which value is read, because calls are routed
        /// by slot position or by DispId, not by name. Moving a property does change it, since its
        /// slot then belongs to a different member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743821)]
        double RedFactForSlendCompElemQa
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743821)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743822)]
        double RedFactForSlendCompElemQs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743822)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743823)]
        double WarpingConstCw
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743823)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743824)]
        double MonoSymParamRM
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743824)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743825)]
        double WebPlasFactCompRpc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743825)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743826)]
        double WebPlasFactTensRpc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743826)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743827)]
        double BendStrenRedFactRpg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743827)]
            get;
        }
        /// <summary>
        /// The DispIds rise by exactly one per member in declaration order, so a reordered, skipped
        /// or duplicated number shows up at once when checked against the position. The flexural
        /// strength members from here to StrengthFlexTfyMnZ alternate Y then Z.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743828)]
        double StrengthFlexYealdMnY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743828)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743829)]
        double StrengthFlexYealdMnZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743829)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743830)]
        double StrengthFlexLtbMnY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743830)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743831)]
        double StrengthFlexLtbdMnZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743831)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743832)]
        double StrengthFlexFlbMnY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743832)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743833)]
        double StrengthFlexFlbMnZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743833)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743834)]
        double StrengthFlexWlbMnY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743834)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743835)]
        double StrengthFlexWlbMnZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743835)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743836)]
        double StrengthFlexLlbMnY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743836)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743837)]
        double StrengthFlexLlbMnZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743837)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743838)]
        double StrengthFlexLbMnY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743838)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743839)]
        double StrengthFlexLbMnZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743839)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743840)]
        double StrengthFlexTfyMnY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743840)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743841)]
        double StrengthFlexTfyMnZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743841)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743842)]
        double AreaShearY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743842)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743843)]
        double AreaShearZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743843)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743844)]
        double ShearCoefCvY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743844)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743845)]
        double ShearCoefCvZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743845)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743846)]
        double ShearWebBuckCoefKvY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743846)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743847)]
        double ShearWebBuckCoefKvZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743847)]
            get;
        }
        /// <summary>
        /// CalcFNum is an int placed among doubles. Its declared type must agree with what the COM
        /// method returns, because the marshaller converts the result by the declared type;
        /// switching it to double would misread the value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743848)]
        int CalcFNum
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743848)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743849)]
        double StressCritLtb
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743849)]
            get;
        }
        /// <summary>
        /// The three allowable-stress members are read independently. This interface does not
        /// combine or compare them, so any check that relates Fa to FbY or FbZ is up to the calling
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743850)]
        double AlwbCompStressFa
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743850)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743851)]
        double AlwbCompStressFbY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743851)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1610743852)]
        double AlwbCompStressFbZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743852)]
            get;
        }
        /// <summary>
        /// StiffGap holds the highest DispId here, 1610743853. New members belong after it so that
        /// existing slots and DispIds keep their positions, and the Guid above identifies this
        /// exact layout to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743853)]
        double StiffGap
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743853)]
            get;
        }
    }
}
