/*
 * Exposes six read/write double properties of a COM object, A, B, H, A1, B1 and H1, through a dual
 * interface. Every accessor is InternalCall, so reads and writes go straight to the COM side and
 * no value is kept in managed code. DispIds run from 1 to 6 in declaration order, which is also
 * the vtable slot order that early-bound calls use.
 */
namespace Robin {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// If this Guid changed, QueryInterface would fail on existing objects and a cast to this
    /// interface would throw InvalidCastException.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((TypeLibTypeFlags)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))))]
    [GuidAttribute("E180D63B-9FE2-4D63-A049-DE510EF8DADC")]
    public interface IGeoSectionTFoot {
        
        /// <summary>
        /// Each get and set takes its own vtable slot in the order written. Moving or inserting a
        /// property shifts every later slot, so early-bound calls would land on the wrong accessor,
        /// while IDispatch callers would still work by DispId.
        /// </summary>
        [DispIdAttribute(1)]
        double A {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
 set; 
        }
        
        [DispIdAttribute(2)]
        double B {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(2)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(2)]
 set; 
        }
        
        [DispIdAttribute(3)]
        double H {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(3)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(3)]
 set; 
        }
        
        [DispIdAttribute(4)]
        double A1 {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(4)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(4)]
 set; 
        }
        
        [DispIdAttribute(5)]
        double B1 {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(5)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(5)]
 set; 
        }
        
        [DispIdAttribute(6)]
        double H1 {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(6)]
 get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(6)]
 set; 
        }
    }
}
