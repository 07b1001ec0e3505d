/*
 * Lays out an assembly-location record with Pack = 4, mixing Int32 fields with three pointer-sized
 * fields, so later offsets depend on pointer size.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructAssemblyLocation
    {
        internal Int32 mID;
        internal IntPtr mBelongsTo;
        /// <summary>
        /// Starts at offset 8 on 32-bit and 12 on 64-bit, because mBelongsTo takes 4 or 8 bytes.
        /// </summary>
        internal Int32 mBelongsToTable;
        internal Int32 mBelongsToDBID;
        internal Int32 mStorage;
        internal IntPtr mStorageAssocTable;
        internal Int32 mStorageAssocId;
        internal Int32 mStorageBelongsToDBID;
        internal Int32 mPresentation;
        internal IntPtr mPresentationAssocTable;
        internal Int32 mPresentationAssocId;
        internal Int32 mPresentationBelongsToDBID;
    }

}
#pragma warning restore CS1591
