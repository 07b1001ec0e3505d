/*
 * Declares three sequential, 4-byte-packed records for auto-connection categories, their items and
 * item descriptions, each beginning with the Int32 field that the Module1 key accessors read and
 * write.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAutoConnectionCategoriesItems
    {
        internal Int32 Id;
        /// <summary>
        /// mId at offset 4 is separate from the key, which is Id at offset 0.
        /// </summary>
        internal Int32 mId;
        internal Int32 mCategory;
        internal Int32 mAutoConnectionCategoryDefItemsId;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAutoConnectionCategoriesItemsDesc
    {
        internal Int32 ID;
        internal IntPtr Name;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAutoConnectionCategories
    {
        internal Int32 mID;
        internal Int32 mAutoConnectionConfigId;
    }

}
#pragma warning restore CS1591
