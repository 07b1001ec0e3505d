/*
 * Lays out an auto-connection model-role record: the Int32 key mID, then a pointer-sized
 * mConfig_Name.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAutoConnectionModelRoles
    {
        internal Int32 mID;
        internal IntPtr mConfig_Name;
    }

}
#pragma warning restore CS1591
