/*
 * Declares the managed view of a COM dual interface with four read/write double properties, H, HF,
 * B and BF. Each get and set is marked InternalCall, so the runtime forwards it to the COM object
 * and no managed code runs. Late-bound callers reach the properties by DispIds 1 through 4.
 * Early-bound callers reach them by vtable slot, and those slots follow declaration order.
 */
namespace Robin {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Because of ComImport with this Guid, a cast on a runtime callable wrapper succeeds only if
    /// the COM object answers QueryInterface for that interface identifier.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((TypeLibTypeFlags)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))))]
    [GuidAttribute("A57F915F-2A26-46D9-BF93-27289A7D23EE")]
    public interface IGeoSectionT {
        
        [DispIdAttribute(1)]
        double H {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
 set; 
        }
        
        [DispIdAttribute(2)]
        double HF {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(2)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(2)]
 set; 
        }
        
        [DispIdAttribute(3)]
        double B {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(3)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(3)]
 set; 
        }
        
        [DispIdAttribute(4)]
        double BF {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(4)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(4)]
 set; 
        }
    }
}
