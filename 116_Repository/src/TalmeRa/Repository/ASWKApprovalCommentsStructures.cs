/*
 * Lays out an approval-comment record sequentially with Pack = 4.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    /// <summary>
    /// With Pack = 4 the five Int32 fields take 20 bytes, so mComment starts at offset 20 on any
    /// pointer size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructApprovalComment
    {
        internal Int32 ID;
        internal Int32 mID;
        internal Int32 mApproval;
        internal Int32 mQualificationStep;
        internal Int32 mUsername;
        internal IntPtr mComment;
        internal IntPtr mEntered;
    }

}
#pragma warning restore CS1591
