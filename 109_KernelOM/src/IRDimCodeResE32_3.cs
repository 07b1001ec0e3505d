/*
 * Declares a COM interface through which managed code reads 55 floating-point values from an
 * object that lives outside .NET; no C# body runs, because the runtime forwards each getter call
 * to that object. Every member is a get-only double property, so callers can only read results,
 * and the COM object alone decides them. The GUID binds this declaration to the component's
 * matching interface. The declaration order of the properties fixes each one's early-bound vtable
 * slot, while the DispId numbers serve late-bound IDispatch calls, so both orders have to match
 * the component's type library.
 */
namespace KernelOM {
    using Microsoft.Win32;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;


    // IRDimCodeResE32_3
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("5373D8D5-DA7F-4BAF-88D5-FE266319293C")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRDimCodeResE32_3 {
        
        /// <summary>
        /// Dispatch identifiers in this interface start at 1610743808 and rise by one for each
        /// property in declaration order, ending at 1610743862 for the 55th. The getter repeats its
        /// property's number, so any renumbering touches both attributes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        double LatBuckCoefKc {
            // R8 tells the interop layer to carry the result as an 8-byte floating-point value,
            // the same layout as a C# double, so nothing is converted or rounded on the way back.
            // InternalCall marks the accessor as having no managed body. A failing HRESULT from
            // the object surfaces as an exception, not as a returned value.
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }
        
        /// <summary>
        /// Only a getter is declared, as on every member here, so assigning this value from managed
        /// code does not compile; the component alone decides what it returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        double LatBuckSlendLamLt0 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            get;
        }
        
        /// <summary>
        /// DispId 1610743810 is two above the first. A property inserted above this point would
        /// move this member from the third vtable slot to the fourth, so early-bound calls would
        /// reach a different member of the existing component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        double LatBuckParamBetalt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            get;
        }
        
        /// <summary>
        /// No range check or unit conversion happens on the managed side, so NaN, infinity or
        /// negative results from the component reach the caller unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        double LatBuckParamFlt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            get;
        }
        
        /// <summary>
        /// Nothing here caches the result: every read is a separate call across the COM boundary,
        /// so code that needs the value several times can keep it in a local variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        double LatBuckCoeffXltmod {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            get;
        }
        
        /// <summary>
        /// DispId 1610743813 lies between LatBuckCoeffXltmod and LatBuckCurvelt. Late-bound callers
        /// reach it by that number, early-bound callers by its sixth position in the declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        double LatBuckParamKfl {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
            get;
        }

        /// <summary>
        /// Takes no arguments, so the result depends only on the state of the COM object behind the
        /// interface at the moment of the read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        double LatBuckCurvelt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            get;
        }
        
        /// <summary>
        /// LatBuckParamAlt and OveralStabParamAlt share a suffix but are separate members, with
        /// DispIds 1610743815 and 1610743826, so one cannot stand in for the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        double LatBuckParamAlt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
            get;
        }
        
        /// <summary>
        /// Ninth property, at DispId 1610743816. Because the interface is dual, it can be reached
        /// both by vtable slot and through IDispatch::Invoke with this number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        double LatBuckFlanRadiusIflt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            get;
        }
        
        /// <summary>
        /// Declared as double like its neighbours, so whatever this member reports arrives as a
        /// floating-point number rather than an integer or enum; no conversion to a discrete type
        /// happens here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        double LatBuckMethod {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
            get;
        }
        
        /// <summary>
        /// First of three consecutive members ending in Ncry, Ncrz and Ncrt, at DispIds 1610743818
        /// to 1610743820.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        double BuckCritEulerForcNcry {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            get;
        }
        
        /// <summary>
        /// Differs from its neighbours only in the last letter; the property and its getter both
        /// carry 1610743819.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        double BuckCritEulerForcNcrz {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
            get;
        }
        
        /// <summary>
        /// Closes that group at 1610743820. The next member, OveralStabParamMiy, continues the
        /// sequence at 1610743821 with no gap.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        double BuckCritEulerForcNcrt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            get;
        }
        
        /// <summary>
        /// Starts a run of six OveralStabParam members at DispIds 1610743821 to 1610743826: Miy,
        /// Miz, Wy, Wz, Lab0 and Alt.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        double OveralStabParamMiy {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
            get;
        }
        
        /// <summary>
        /// If the runtime callable wrapper has already been released through
        /// Marshal.ReleaseComObject, reading this property throws InvalidComObjectException instead
        /// of returning a value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        double OveralStabParamMiz {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            get;
        }
        
        /// <summary>
        /// The returned double carries no unit information, so any scaling is whatever the
        /// component applies before returning.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        double OveralStabParamWy {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
            get;
        }
        
        /// <summary>
        /// Paired with OveralStabParamWy by name; reading both takes two separate calls into the
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        double OveralStabParamWz {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
            get;
        }
        
        /// <summary>
        /// The trailing 0 is part of the name as declared, as it is in LatBuckSlendLamLt0,
        /// MomDistrCoefCmy0 and MomDistrCoefCmz0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        double OveralStabParamLab0 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            get;
        }
        
        /// <summary>
        /// Last of the OveralStabParam run before the MomDistrCoef members; its DispId 1610743826
        /// is eleven above that of LatBuckParamAlt.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        double OveralStabParamAlt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
            get;
        }
        
        /// <summary>
        /// Begins five MomDistrCoef members at DispIds 1610743827 to 1610743831: Cmy0 and Cmz0,
        /// then Cmy and Cmz, then Cmlt.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        double MomDistrCoefCmy0 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
            get;
        }
        
        /// <summary>
        /// Second of the pair with the 0 suffix, at DispId 1610743828.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        double MomDistrCoefCmz0 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
            get;
        }

        /// <summary>
        /// Cmy without the 0 suffix is a distinct property at 1610743829, two slots after Cmy0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        double MomDistrCoefCmy {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
            get;
        }

        /// <summary>
        /// Likewise Cmz at 1610743830 is separate from Cmz0 at 1610743828.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        double MomDistrCoefCmz {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
            get;
        }
        
        /// <summary>
        /// Closes the MomDistrCoef group at DispId 1610743831.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        double MomDistrCoefCmlt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
            get;
        }
        
        /// <summary>
        /// Begins four OveralStabC members whose last two letters run yy, yz, zy, zz at DispIds
        /// 1610743832 to 1610743835; the same letter order recurs in the K members below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743832)]
        double OveralStabCyy {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743832)]
            get;
        }
        
        /// <summary>
        /// Second of that block, 1610743833.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743833)]
        double OveralStabCyz {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743833)]
            get;
        }
        
        /// <summary>
        /// Third of that block, 1610743834. Swapping this declaration with OveralStabCyz would
        /// exchange their vtable slots, and early-bound reads of either would return the other's
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743834)]
        double OveralStabCzy {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743834)]
            get;
        }
        
        /// <summary>
        /// Ends that block at 1610743835.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743835)]
        double OveralStabCzz {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743835)]
            get;
        }

        /// <summary>
        /// OveralStabParamBlt, Clt, Dlt and Elt occupy DispIds 1610743836 to 1610743839, between
        /// the C block and the K block.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743836)]
        double OveralStabParamBlt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743836)]
            get;
        }
        
        /// <summary>
        /// Second of those four, 1610743837.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743837)]
        double OveralStabParamClt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743837)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743838)]
        double OveralStabParamDlt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743838)]
            get;
        }

        /// <summary>
        /// Last of those four, 1610743839.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743839)]
        double OveralStabParamElt {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743839)]
            get;
        }
        
        /// <summary>
        /// Four OveralStabK members follow the yy, yz, zy, zz order at 1610743840 to 1610743843.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743840)]
        double OveralStabKyy {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743840)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743841)]
        double OveralStabKyz {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743841)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743842)]
        double OveralStabKzy {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743842)]
            get;
        }

        /// <summary>
        /// Ends the OveralStabK block at 1610743843.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743843)]
        double OveralStabKzz {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743843)]
            get;
        }
        
        /// <summary>
        /// Eight OneChordOveralStabK members follow: the same four letter pairs with suffix 1 at
        /// 1610743844 to 1610743847, then with suffix 2 at 1610743848 to 1610743851.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743844)]
        double OneChordOveralStabKyy1 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743844)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743845)]
        double OneChordOveralStabKyz1 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743845)]
            get;
        }
        
        /// <summary>
        /// For example, OneChordOveralStabKzy1 is the third of the suffix-1 group: 1610743844 plus
        /// 2 gives 1610743846.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743846)]
        double OneChordOveralStabKzy1 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743846)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743847)]
        double OneChordOveralStabKzz1 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743847)]
            get;
        }
        
        /// <summary>
        /// Starts the suffix-2 group at 1610743848, four above the start of the suffix-1 group.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743848)]
        double OneChordOveralStabKyy2 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743848)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743849)]
        double OneChordOveralStabKyz2 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743849)]
            get;
        }
        
        /// <summary>
        /// Third of the suffix-2 group, 1610743850, mirroring OneChordOveralStabKzy1 four slots
        /// earlier.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743850)]
        double OneChordOveralStabKzy2 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743850)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610743851)]
        double OneChordOveralStabKzz2 {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743851)]
            get;
        }

        /// <summary>
        /// The single ShearCentrPosition member, at DispId 1610743852, sits between the OneChord
        /// group and the CrgtdProf members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743852)]
        double ShearCentrPositionYs {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743852)]
            get;
        }

        /// <summary>
        /// Begins ten CrgtdProf members at DispIds 1610743853 to 1610743862, the last block of the
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743853)]
        double CrgtdProfProjWaveLenW {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743853)]
            get;
        }
        
        /// <summary>
        /// The W and S members at 1610743853 and 1610743854 are the only ones in the block that
        /// carry WaveLen in the name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743854)]
        double CrgtdProfRealWaveLenS {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743854)]
            get;
        }

        /// <summary>
        /// The Dx and Dz members at 1610743855 and 1610743856 differ in Prp and Prl as well as in
        /// their last letter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743855)]
        double CrgtdProfFlexPrpStiffDx {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743855)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610743856)]
        double CrgtdProfFlexPrlStiffDz {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743856)]
            get;
        }
        
        /// <summary>
        /// The remaining six come as pairs ending in pig and pil: Taupig and Taupil, SlenLampig and
        /// SlenLampil, CoefXpig and CoefXpil.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743857)]
        double CrgtdProfStrsTaupig {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743857)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743858)]
        double CrgtdProfStrsTaupil {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743858)]
            get;
        }

        /// <summary>
        /// SlenLampig is 1610743859, the first of the middle pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743859)]
        double CrgtdProfSlenLampig {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743859)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743860)]
        double CrgtdProfSlenLampil {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743860)]
            get;
        }

        /// <summary>
        /// CoefXpig is 1610743861, the last member but one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743861)]
        double CrgtdProfCoefXpig {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743861)]
            get;
        }

        /// <summary>
        /// Final member, at DispId 1610743862, which is 54 above the first. A member added to the
        /// component after this one would be declared after it here, so existing slots stay
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743862)]
        double CrgtdProfCoefXpil {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743862)]
            get;
        }
    }
}
