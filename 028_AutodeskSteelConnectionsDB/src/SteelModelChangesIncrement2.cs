/*
 * Adds a warnings list to a model-change increment, packs both into one byte buffer and rebuilds
 * them from it. The buffer holds a 4-byte size, the base increment bytes, a 4-byte warnings size,
 * then the warnings bytes. Apply looks up a queued task by id on the document's attached steel
 * data and applies the increment inside a fabrication transaction. It marks the task executed,
 * verifies the external-side changes, passes those changes, the warnings and the already-updated
 * element ids to the task, then clears the changes. When auditing is on, a stopwatch times the
 * whole Apply and writes the result to the journal.
 */
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnectionsDB.Tasks;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Warnings;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Autodesk.SteelConnectionsDB
{
    internal class SteelModelChangesIncrement2 : SteelModelChangesIncrement
    {
        #region Constructor
        internal SteelModelChangesIncrement2()
        {

        }

        internal SteelModelChangesIncrement2(SteelModelChanges smc) : base(smc)
        {

        }

        /// <summary>
        /// Reads the layout written by GetBinaryData. For example, a leading size of 10 puts the
        /// increment at offsets 4–13, the warnings size at 14–17 and the warnings from offset 18. A
        /// null buffer leaves the object empty.
        /// </summary>
        internal SteelModelChangesIncrement2(byte[] buff)
        {
            if (null != buff)
            {
                int size = BitConverter.ToInt32(buff, 0);
                byte[] buffSmci = null;
                // With a size of 0, the base receives null and the warnings size is read at offset
                // 4.
                if (0 < size)
                {
                    buffSmci = new byte[size];
                    Buffer.BlockCopy(buff, 4, buffSmci, 0, size);
                }

                SetFromBinaryData(buffSmci);

                int sizeForWarnings = BitConverter.ToInt32(buff, 4 + size);
                // A warnings size of zero or less leaves _warnings null.
                if (sizeForWarnings > 0)
                {
                    byte[] buffWarnings = new byte[sizeForWarnings];
                    Buffer.BlockCopy(buff, 4 + size + 4, buffWarnings, 0, sizeForWarnings);

                    _warnings = new MemoryWarningsList(buffWarnings);
                }
            }
        }
        #endregion


        /// <summary>
        /// Returns null when there are no warnings and the base data is null or empty.
        /// </summary>
        internal override byte[] GetBinaryData()
        {
            byte[] buff = base.GetBinaryData();
            int size = 0;
            if (null != buff)
            {
                size = buff.Length;
            }

            byte[] warningsBuff = null;
            byte[] ret = null;
            if (null != _warnings)
            {
                warningsBuff = _warnings.GetBinaryData();
                int warningBuffSize = warningsBuff.Length;
                // For example, 10 increment bytes and 6 warnings bytes give a 24-byte buffer.
                ret = new byte[4 + size + 4 + warningBuffSize];
                Buffer.BlockCopy(BitConverter.GetBytes(size), 0, ret, 0, 4);
                if (0 < size)
                {
                    Buffer.BlockCopy(buff, 0, ret, 4, size);
                }

                Buffer.BlockCopy(BitConverter.GetBytes(warningBuffSize), 0, ret, size + 4, 4);
                Buffer.BlockCopy(warningsBuff, 0, ret, size + 8, warningBuffSize);
            }
            else if (0 < size)
            {
                ret = new byte[4 + size + 4];
                Buffer.BlockCopy(BitConverter.GetBytes(size), 0, ret, 0, 4);
                Buffer.BlockCopy(buff, 0, ret, 4, size);
                // The four bytes copied from the double 0.0 are all zero, so the constructor reads
                // a warnings size of 0.
                Buffer.BlockCopy(BitConverter.GetBytes(0.0), 0, ret, size + 4, 4);
            }
            
            return ret;
        }

        internal void Apply(Autodesk.Revit.DB.Document doc, Guid taskId, ISet<Autodesk.Revit.DB.ElementId> rvtIdsForWhichGraphicsIsAlreadyUpdated, IList<SteelElementGeometryHistoryData> seghdList)
        {
            Stopwatch sw = null;
            // The stopwatch exists only when auditing is on. The matching check at the end stops
            // it and logs the time.
            if (SteelDwgSettingsManager.Instance.EnableAudit)
                sw = Stopwatch.StartNew();

            var asmd = SteelModelManager.Instance.GetAttachments(doc);
            if (null != asmd)
            {
                // 1. Find task as well as the db data that is an  equivalent model in AS cache
                TasksQueue tasks = asmd.Tasks;
                IASTask task = tasks.GetTaskById(taskId);
                // An unknown task id skips applying, verifying and linking with no report.
                if (null != task)
                {
                    // 2. Apply changes
                    using (var trans = new FabricationOnlyTransaction(doc, task, false))
                    {
                        // History data goes to the transaction before the increment is applied.
                        // The task is marked executed before the commit, inside the same
                        // transaction.
                        trans.SetHistoryData(seghdList);
                        ApplyTo(asmd);
                        task.Executed = true;
                        trans.Commit();
                    }

                    // 3. Verify changes
                    ChangesFromExt changesFromAs = SteelDwgServices.Instance.Changes;
                    // These are the changes the external side recorded for this model id.
                    // Verification runs only when some exist.
                    SteelModelChanges smcAs = changesFromAs.GetChanges(asmd.ExtModelId);
                    if (null != smcAs)
                    {
                        SteelModelManager.VerifyChanges(doc, smcAs);
                    }

                    // 4. Set members that are temporary links between two solutions
                    task.ExecChanges = smcAs;
                    task.ExecWarnings = Warnings;
                    task.RvtIdsForWhichGraphicsIsAlreadyUpdated = rvtIdsForWhichGraphicsIsAlreadyUpdated;
                    // The changes are cleared after the task holds them, so the next Apply for
                    // this model starts from an empty change set.
                    changesFromAs.ClearChanges(asmd.ExtModelId);
                }
            }
            else
            {
                // Without attachment data, the assertion reports the failure and nothing is
                // applied.
                SCAssert.Assert(false, "Cannot appply tasks execution results");
            }

            if (SteelDwgSettingsManager.Instance.EnableAudit)
            {
                sw.Stop();
                ApplicationUtilities.WriteJournalComment($"Cyborg: Apply calculated changes in main model: {sw.ElapsedMilliseconds} milliseconds", true);
            }
        }

        internal MemoryWarningsList Warnings { get { return _warnings; } set { _warnings = value; }}


        private MemoryWarningsList _warnings;


        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// The warnings are released only once, but the base Dispose runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                _warnings = null;

                disposedValue = true;
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
