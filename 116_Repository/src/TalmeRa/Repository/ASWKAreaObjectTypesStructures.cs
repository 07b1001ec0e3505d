/*
 * Lays out an area-object-type record: an Int32 ID at offset 0, then a pointer-sized Description
 * at offset 4.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAreaObjectType
    {
        internal Int32 ID;
        internal IntPtr Description;
    }

}
#pragma warning restore CS1591
