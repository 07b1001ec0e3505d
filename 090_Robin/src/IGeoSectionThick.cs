/*
 * Wraps a COM dual interface with one read/write double property, H, at DispId 1. Its get and set
 * are InternalCall and forward to the COM object, and InAttribute marks the setter's value as
 * passed in only.
 */
namespace Robin {
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((TypeLibTypeFlags)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))))]
    [GuidAttribute("64120786-4CB3-4BD4-8C9C-1EEA66DA527A")]
    public interface IGeoSectionThick {
        
        [DispIdAttribute(1)]
        double H {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
 set; 
        }
    }
}
