/*
 * Exposes, through a COM dual interface, a collection of IGeoSpanPart items as SpanParts, a
 * read-only double Length and a read/write Name.
 */
namespace Robin {
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((TypeLibTypeFlags)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))))]
    [GuidAttribute("19ACB6F9-6071-4E07-A4EA-7224A74FD077")]
    public interface IGeoSpan {
        
        [DispIdAttribute(1)]
        IGeoSpanParts SpanParts { [return: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
        get; }
        
        [DispIdAttribute(2)]
        double Length { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(2)]
        get; }
        
        /// <summary>
        /// The BStr attributes on the return value and on the setter parameter make the string
        /// cross as a BSTR in both directions, and a null string is passed as a null BSTR.
        /// </summary>
        [DispIdAttribute(3)]
        string Name {
[return: MarshalAsAttribute(UnmanagedType.BStr)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(3)]
 get; [param: InAttribute()]
[param: MarshalAsAttribute(UnmanagedType.BStr)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(3)]
 set; 
        }
    }
}
