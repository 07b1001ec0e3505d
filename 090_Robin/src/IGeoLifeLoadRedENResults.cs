/*
 * Declares a COM results interface that returns AlphaN per case index, and an enum of linear
 * diagram kinds for force and moment along X, Y and Z.
 */
#pragma warning disable 1591

namespace Robin
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImport]
    [Guid("4AB8724B-0BFE-4F9D-A0D4-8596CF723016")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoLifeLoadRedENResults
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(2)]
        double get_AlphaN([In()] int caseInd);
    }

    public enum IGeoLinearDiagramType
    {
        
        /// <summary>
        /// IGD_UNDEFINED is 0, so a default-initialized value of this enum reads as undefined
        /// rather than as a force or moment axis.
        /// </summary>
        IGD_UNDEFINED = 0,
        
        IGD_LINEAR_LOAD_FORCE_X = 1,
        
        IGD_LINEAR_LOAD_FORCE_Y = 2,
        
        IGD_LINEAR_LOAD_FORCE_Z = 3,
        
        IGD_LINEAR_LOAD_MOMENT_X = 4,
        
        IGD_LINEAR_LOAD_MOMENT_Y = 5,
        
        IGD_LINEAR_LOAD_MOMENT_Z = 6,
    }
}

#pragma warning restore 1591
