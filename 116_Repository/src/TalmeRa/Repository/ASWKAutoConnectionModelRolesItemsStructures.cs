/*
 * Lays out an auto-connection model-role item record; Id at offset 0 is the key, while mId at
 * offset 4 is a separate field.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAutoConnectionModelRolesItems
    {
        internal Int32 Id;
        internal Int32 mId;
        internal Int32 mItemIndex;
        internal Int32 mModel_Role_Id;
        internal Int32 mPopulate_Type;
        internal Int32 mInput_Set_ID;
        internal IntPtr mComments;
    }

}
#pragma warning restore CS1591
