/*
 * Lays out an author record with Pack = 4: ID first, then two pointer-sized text fields and three
 * Int32 default values.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAuthor
    {
        internal Int32 ID;
        internal IntPtr Login;
        internal IntPtr Name;
        internal Int32 mDefaultApproval;
        internal Int32 mDefaultLFA;
        internal Int32 mDefaultConflict;
    }

}
#pragma warning restore CS1591
