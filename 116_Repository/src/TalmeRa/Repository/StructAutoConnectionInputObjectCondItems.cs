/*
 * Lays out a condition-item record as five consecutive Int32 fields, 20 bytes in all, keyed by ID
 * at offset 0.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAutoConnectionInputObjectCondItems
    {
        internal Int32 ID;
        internal Int32 Set_ID;
        internal Int32 Variable;
        internal Int32 Operator;
        internal Int32 Constant;
    }
}
#pragma warning restore CS1591
