/*
 * Reads per-case values from a COM results object, and lets one of them, KLL, be changed for a
 * given strType and case.
 */
#pragma warning disable 1591

namespace Robin
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImport]
    [Guid("CFCE216E-EEBB-4067-B41B-87D91567FF7D")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoLifeLoadRedASCEResults
    {
        
        /// <summary>
        /// C# has no named indexed properties, so a COM property getter that takes caseInd is
        /// declared as a get_ method marked SpecialName; get_KLL below follows the same pattern.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(2)]
        double get_CumulativeTributaryArea([In()] int caseInd);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(3)]
        double get_KLL([In()] int caseInd);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ChangeKLL([In()] Robin.ILllrASCE7_05StrType strType, [In()] int caseInd, [In()] double newVal);
    }
}

#pragma warning restore 1591
