/*
 * Lays out a condition-set record as three Int32 fields, 12 bytes, keyed by ID at offset 0.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAutoConnectionInputObjectCondSet
    {
        internal Int32 ID;
        internal Int32 Set_Name;
        internal Int32 Input_Object_ID;
    }
}
#pragma warning restore CS1591
