/*
 * Lays out an auto-connection configuration record with Pack = 4; ID comes first and is the value
 * GetAutoConnectionConfigKey returns.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAutoConnectionConfig
    {
        internal Int32 ID;
        internal IntPtr Config_Name;
        internal IntPtr Area_Type;
        internal Int32 Equipment_Key;
        internal Int32 Model_Roles_Key;
        internal IntPtr Comments;
    }

}
#pragma warning restore CS1591
