/*
 * Mirrors the Win32 LARGE_INTEGER as one signed 64-bit field.
 */
using System.Runtime.InteropServices;

namespace bsf
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct _LARGE_INTEGER
    {
        public long QuadPart;
    }
}
