/*
 * Lays out an approval-status record with Pack = 4: twenty-four Int32 fields followed by one
 * pointer-sized mModifier.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructApprovalStatus
    {
        /// <summary>
        /// ID at offset 0 is what GetApprovalStatusKey and SetApprovalStatusKey use; mID at offset
        /// 4 is a different field.
        /// </summary>
        internal Int32 ID;
        internal Int32 mID;
        internal Int32 mApproval;
        internal Int32 mModified;
        internal Int32 mOwner;
        internal Int32 mResponsible;
        internal Int32 mQualificationStep;
        internal Int32 mEI;
        internal Int32 mFCS;
        internal Int32 mLFA;
        internal Int32 mVIS;
        internal Int32 mINS;
        internal Int32 mCNT;
        internal Int32 mDOT;
        internal Int32 mATF;
        internal Int32 mART;
        internal Int32 mMAN;
        internal Int32 mOffice;
        internal Int32 mPenaltyDefault;
        internal Int32 mPenaltyCOC;
        internal Int32 mEscapeDefault;
        internal Int32 mPenaltyOfficeDefault;
        internal Int32 mAffidavitFlags;
        internal Int32 mConflictFlags;
        /// <summary>
        /// With 24 four-byte fields ahead of it, mModifier starts at offset 96.
        /// </summary>
        internal IntPtr mModifier;
    }

}
#pragma warning restore CS1591
