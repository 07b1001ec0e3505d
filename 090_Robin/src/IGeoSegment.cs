/*
 * Gives read access to two point objects, End and Medium, and read/write access to the segment
 * kind through a COM dual interface. End and Medium have getters only, so this interface offers no
 * way to assign a different point object.
 */
namespace Robin {
    using System;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((TypeLibTypeFlags)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))))]
    [GuidAttribute("3BAA19C3-C997-4CD9-97C7-2308F78CF881")]
    public interface IGeoSegment {
        
        [DispIdAttribute(1)]
        IGeoPoint End { [return: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
        get; }
        
        [DispIdAttribute(2)]
        IGeoPoint Medium { [return: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(2)]
        get; }
        
        /// <summary>
        /// Type crosses as the integer value of IGeoSegmentType, so 1 or 2 is what actually reaches
        /// the COM object.
        /// </summary>
        [DispIdAttribute(3)]
        IGeoSegmentType Type {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(3)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(3)]
 set; 
        }
    }
}
