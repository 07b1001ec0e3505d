/*
 * Declares a read-only COM interop view of a result object. The runtime maps this interface onto
 * an unmanaged COM object that callers obtain elsewhere and cast to this type, and each property
 * read becomes a call into that object. No state is held on the managed side, so every getter
 * returns whatever the COM object reports at the moment of the call. The integer and double
 * members are read the same way and none has a setter, so values can only be inspected through
 * this interface, not changed.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// ComImport with this Guid tells the runtime to bind the interface to the COM interface with
    /// that identifier instead of to a managed implementation, so the Guid must match the one the
    /// COM server exposes or the cast to this type fails. The flags mark it dual and dispatchable,
    /// so calls can go either through the vtable in declaration order or by dispatch id.
    /// </summary>
    [ComImport()]
    [Guid("CAA2A3CA-E798-4D55-BF1B-86B859340A08")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDual) 
                    | (short)(TypeLibTypeFlags.FDispatchable)))]
    public interface IRDimCodeResANS_3
    {        
        /// <summary>
        /// Each getter carries InternalCall and has no body because the runtime routes it to the
        /// COM object. The dispatch id appears on both the property and its getter and must agree
        /// with the server. Ids run consecutively from this one, one higher per member in
        /// declaration order, so inserting, removing or reordering members shifts the vtable slots
        /// and misroutes early-bound calls.
        /// </summary>
        [DispId(1610743808)]
        int IsAnyInstability { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743808)] get; }

        [DispId(1610743809)]
        int IsTensFieldActPerm { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743809)] get; }

        [DispId(1610743810)]
        int IsBuckY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743810)] get; }

        [DispId(1610743811)]
        int IsBuckZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743811)] get; }

        /// <summary>
        /// From here the members return double instead of int. The declared return type must match
        /// what the COM method writes, since marshalling reads the returned value as this type.
        /// </summary>
        [DispId(1610743812)]
        double CompFlanInerIzc { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743812)] get; }

        [DispId(1610743813)]
        double StrengthTorsTn { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743813)] get; }

        [DispId(1610743814)]
        double UtilFactorH11A { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743814)] get; }

        [DispId(1610743815)]
        double UtilFactorH11B { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743815)] get; }

        [DispId(1610743816)]
        double UtilFactorH12A { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743816)] get; }

        [DispId(1610743817)]
        double UtilFactorH12B { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743817)] get; }

        [DispId(1610743818)]
        double UtilFactorH21 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743818)] get; }

        [DispId(1610743819)]
        double UtilFactorH36 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743819)] get; }

        [DispId(1610743820)]
        double UtilFactorShear { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743820)] get; }

        [DispId(1610743821)]
        double RedFactForSlendCompElemQa { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743821)] get; }

        [DispId(1610743822)]
        double RedFactForSlendCompElemQs { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743822)] get; }

        [DispId(1610743823)]
        double WarpingConstCw { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743823)] get; }

        [DispId(1610743824)]
        double MonoSymParamRM { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743824)] get; }

        [DispId(1610743825)]
        double WebPlasFactCompRpc { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743825)] get; }

        [DispId(1610743826)]
        double WebPlasFactTensRpc { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743826)] get; }

        [DispId(1610743827)]
        double BendStrenRedFactRpg { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743827)] get; }

        [DispId(1610743828)]
        double StrengthFlexYealdMnY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743828)] get; }

        [DispId(1610743829)]
        double StrengthFlexYealdMnZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743829)] get; }

        [DispId(1610743830)]
        double StrengthFlexLtbMnY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743830)] get; }

        [DispId(1610743831)]
        double StrengthFlexLtbdMnZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743831)] get; }

        [DispId(1610743832)]
        double StrengthFlexFlbMnY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743832)] get; }

        [DispId(1610743833)]
        double StrengthFlexFlbMnZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743833)] get; }

        [DispId(1610743834)]
        double StrengthFlexWlbMnY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743834)] get; }

        [DispId(1610743835)]
        double StrengthFlexWlbMnZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743835)] get; }

        [DispId(1610743836)]
        double StrengthFlexLlbMnY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743836)] get; }

        [DispId(1610743837)]
        double StrengthFlexLlbMnZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743837)] get; }

        [DispId(1610743838)]
        double StrengthFlexLbMnY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743838)] get; }

        [DispId(1610743839)]
        double StrengthFlexLbMnZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743839)] get; }

        [DispId(1610743840)]
        double StrengthFlexTfyMnY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743840)] get; }

        [DispId(1610743841)]
        double StrengthFlexTfyMnZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743841)] get; }

        [DispId(1610743842)]
        double AreaShearY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743842)] get; }

        [DispId(1610743843)]
        double AreaShearZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743843)] get; }

        [DispId(1610743844)]
        double ShearCoefCvY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743844)] get; }

        [DispId(1610743845)]
        double ShearCoefCvZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743845)] get; }

        [DispId(1610743846)]
        double ShearWebBuckCoefKvY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743846)] get; }

        [DispId(1610743847)]
        double ShearWebBuckCoefKvZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743847)] get; }

        /// <summary>
        /// CalcFNum returns an int in the middle of the double members. Its slot and id follow the
        /// same consecutive sequence as its neighbours, so it cannot be moved without breaking the
        /// layout.
        /// </summary>
        [DispId(1610743848)]
        int CalcFNum { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743848)] get; }

        [DispId(1610743849)]
        double StressCritLtb { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743849)] get; }

        [DispId(1610743850)]
        double AlwbCompStressFa { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743850)] get; }

        [DispId(1610743851)]
        double AlwbCompStressFbY { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743851)] get; }

        [DispId(1610743852)]
        double AlwbCompStressFbZ { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743852)] get; }

        /// <summary>
        /// StiffGap has the highest id and occupies the final slot. New members would have to be
        /// appended after it, with the next id, to leave the existing slots unchanged.
        /// </summary>
        [DispId(1610743853)]
        double StiffGap { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743853)] get; }
    }
}
