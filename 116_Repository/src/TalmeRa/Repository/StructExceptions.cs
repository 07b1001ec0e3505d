/*
 * Lays out a security-exception record and exposes four flag properties over its AccessMask bit
 * field. Each getter returns AccessMask masked by its own flag, so a set flag reads back as that
 * bit's value rather than as 1. Each setter turns the bit on for any non-zero value and off for
 * zero, and leaves the other bits as they were.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable CS1591

namespace TalmeRa.Repository
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StructExceptions
    {
        internal Int32 ID;
        internal Int32 ObjectID;
        internal Int32 UserID;
        internal Int32 GroupID;
        internal Int32 AccessMask;
        internal System.IntPtr Add_to_Set;
        internal System.IntPtr Remove_from_Set;
        /// <summary>
        /// Example: assigning 5 sets only the execute bit, assigning 0 clears only that bit, and
        /// Read, Write and Delete follow the same pattern.
        /// </summary>
        internal Int32 SecurityExecute { get { return AccessMask & (int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfExecute; } set { if (value != 0) AccessMask |= (int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfExecute; else AccessMask &= ~(int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfExecute; } }
        internal Int32 SecurityRead { get { return AccessMask & (int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfRead; } set { if (value != 0) AccessMask |= (int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfRead; else AccessMask &= ~(int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfRead; } }
        internal Int32 SecurityWrite { get { return AccessMask & (int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfWrite; } set { if (value != 0) AccessMask |= (int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfWrite; else AccessMask &= ~(int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfWrite; } }
        internal Int32 SecurityDelete { get { return AccessMask & (int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfDelete; } set { if (value != 0) AccessMask |= (int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfDelete; else AccessMask &= ~(int)AstDSNDefinitions.eSecFlags.ASImmutableFlags.sfDelete; } }
    }

}
#pragma warning restore CS1591
