/*
 * Mirrors the Win32 ULARGE_INTEGER as one unsigned 64-bit field.
 */
using System.Runtime.InteropServices;

namespace bsf
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct _ULARGE_INTEGER
    {
        public ulong QuadPart;
    }
}
