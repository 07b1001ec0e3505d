/*
 * Wraps a COM stream object through which integers, doubles and text are written and read. Size
 * and SeekSet take an IRDimStreamType selector, and SeekSet also takes an int position. The read
 * and write calls take no position or type argument, so where they act depends on state held
 * inside the COM object. No call carries a type tag either, so the caller must choose the Read
 * method that matches each value.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    
    
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("E81C8873-F80C-485A-BAB1-4B9EE985D480")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class RDimStreamClass : IRDimStream, RDimStream
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        public virtual extern void Clear();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        public virtual extern int Size([In()] IRDimStreamType _type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void SeekSet([In()] IRDimStreamType _type, [In()] int pos);
        
        /// <summary>
        /// WriteLong takes a C# int, a 32-bit value, and ReadLong returns the same width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void WriteLong([In()] int val);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern int ReadLong();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern void WriteDouble([In()] double val);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        public virtual extern double ReadDouble();
        
        /// <summary>
        /// Text crosses the boundary as a BSTR in both WriteText and ReadText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743815)]
        public virtual extern void WriteText([In()] [MarshalAs(UnmanagedType.BStr)] string val);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610743816)]
        public virtual extern string ReadText();
    }
}
