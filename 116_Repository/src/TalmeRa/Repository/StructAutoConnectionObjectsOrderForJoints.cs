/*
 * Lays out a joint-order record as three Int32 fields, 12 bytes, keyed by Id at offset 0.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAutoConnectionObjectsOrderForJoints
    {
        internal Int32 Id;
        internal Int32 Model_Role_ID;
        internal Int32 Order;
    }
}
#pragma warning restore CS1591
