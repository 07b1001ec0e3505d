/*
 * Declares an opaque eight-byte value type, marked as a native C++ class, holding one 64-bit
 * field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 169

namespace std
{
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct _Container_base12
    {
        /// <summary>
        /// Not touched in this code; it fills the eight bytes that the layout declares.
        /// </summary>
        private long _Myproxy;
    }
}
