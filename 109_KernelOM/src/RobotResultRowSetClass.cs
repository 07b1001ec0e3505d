/*
 * Wraps a COM row set that callers create with new, because the coclass is FCanCreate, and then
 * pass to RobotResultServerClass.Query as _ret_results. MoveFirst, MoveNext and Clear work on the
 * set, while Write and Read move it to or from a stream object.
 */
#pragma warning disable 1591

namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("B5C1916A-26C3-4977-88EE-B0826F9A4812")]
    public class RobotResultRowSetClass : IRobotResultRowSet, RobotResultRowSet, IRobotSerializable
    {
        
        /// <summary>
        /// MoveFirst and MoveNext take no arguments and return the COM object's bool answer
        /// directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool MoveFirst();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool MoveNext();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// The stream is marshalled as an IUnknown pointer, so the managed signature accepts any
        /// object and the compiler cannot check what kind of stream is passed. Unlike the methods
        /// above, Write and Read carry no DispId attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Write([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _dest_stream);
        
        /// <summary>
        /// Mirrors Write, taking the source stream as an IUnknown pointer and returning a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Read([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _source_stream);
    }
}
