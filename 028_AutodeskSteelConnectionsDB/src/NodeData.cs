/*
 * Holds one node's data: an origin point, a list of boolean flags, a list of integer drivers, and
 * result rows grouped by driver. SaveTo writes these to a MemoryStream in a fixed order using the
 * BitConverter byte layout. SetFrom reads the same order back from a byte array, moving a shared
 * index past each field, so the two methods must change together. GetEffort turns one result row
 * into an Effort, choosing odd or even columns by the end flag and scaling them by 1/1000.
 */
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Profiles;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.StructuralAnalysis;
using Autodesk.SteelConnectionsDB.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace Autodesk.SteelConnectionsDB
{
    class NodeData
    {
        /// <summary>
        /// Starts every collection empty rather than null, so SaveTo can write zero counts and loop
        /// without null checks.
        /// </summary>
        internal NodeData()
        {
            Origin = Point3d.kOrigin;
            NodeEnd = new List<bool>();
            Drivers = new List<int>();
            Results = new Dictionary<int, List<object[]>>();
        }

        internal Point3d                Origin
        {
            get;
            set;
        }

        internal List<bool>             NodeEnd
        {
            get;
            set;
        }

        internal List<int>              Drivers
        {
            get;
            set;
        }

        internal Dictionary<int, List<object[]>> Results
        {
            get;
            set;
        }

        /// <summary>
        /// Layout is the point, then an int count with one byte per flag, an int count with four
        /// bytes per driver, then an int count of result groups, each written as key, row count and
        /// rows. A full row is an int length, an int byte count, the UTF-16 label and eight bytes
        /// per force value, so label "LC1" adds 4 + 4 + 6 bytes before its doubles.
        /// </summary>
        internal void            SaveTo(MemoryStream ms)
        {
            SteelModelUtilities.SaveTo(Origin, ms);

            ms.Write(BitConverter.GetBytes(NodeEnd.Count), 0, 4);
            foreach (bool nodeEnd in NodeEnd)
            {
                // GetBytes on a bool returns one byte, so each flag takes exactly one byte.
                ms.Write(BitConverter.GetBytes(nodeEnd), 0, 1);
            }

            ms.Write(BitConverter.GetBytes(Drivers.Count), 0, 4);
            foreach (var driver in Drivers)
            {
                ms.Write(BitConverter.GetBytes(driver), 0, 4);
            }

            ms.Write(BitConverter.GetBytes(Results.Count), 0, 4);
            foreach (var result in Results)
            {
                ms.Write(BitConverter.GetBytes(result.Key), 0, 4);
                // The count includes short rows, so the reader loops over every row written, even
                // those that carry only a length.
                ms.Write(BitConverter.GetBytes(result.Value.Count), 0, 4);
                foreach (var line in result.Value)
                {
                    // A row needs the label plus one value per member force. Shorter rows are
                    // written as their length alone, with no body, so SetFrom skips them.
                    if (line.Length >= CodeCheckUtils.StructuralMemberForces.Count + 1)
                    {
                        // The length written is the expected column count, not line.Length, so any
                        // columns past the last force value are dropped.
                        ms.Write(BitConverter.GetBytes(CodeCheckUtils.StructuralMemberForces.Count + 1), 0, 4);
                        byte[] labelBytes = System.Text.Encoding.Unicode.GetBytes((string)line[0]);
                        ms.Write(BitConverter.GetBytes(labelBytes.Count()), 0, 4);
                        ms.Write(labelBytes, 0, labelBytes.Count());
                        for (int i = 0; i < CodeCheckUtils.StructuralMemberForces.Count; i++)
                        {
                            // Each value must be a boxed double, because the cast unboxes it and
                            // does not convert other numeric types.
                            ms.Write(BitConverter.GetBytes((double)line[i+1]), 0, 8);
                        }
                    }
                    else
                    {
                        ms.Write(BitConverter.GetBytes(line.Length), 0, 4);
                        SCAssert.Assert(false, "Not enough data in effort");
                    }
                }
            }
        }

        /// <summary>
        /// Reads from buff starting at nIdx and leaves nIdx just past the bytes consumed, so the
        /// caller can keep reading later data from the same buffer. A null buffer returns at once
        /// and leaves both the properties and nIdx unchanged.
        /// </summary>
        internal void            SetFrom(byte[] buff, ref int nIdx)
        {
            if (buff == null)
                return;

            // DeserializePoint3d moves nIdx forward by itself, so the flag count is read straight
            // after the point.
            Origin = SteelModelUtilities.DeserializePoint3d(buff, ref nIdx);

            int lstNodeEndCnt = BitConverter.ToInt32(buff, nIdx); nIdx += 4;
            NodeEnd = new List<bool>();
            for (int i = 0; i < lstNodeEndCnt; i++)
            {
                NodeEnd.Add(BitConverter.ToBoolean(buff, nIdx));
                nIdx++;
            }

            // The same counter variable is reused for the driver count and then for the result
            // group count.
            lstNodeEndCnt = BitConverter.ToInt32(buff, nIdx); nIdx += 4;
            Drivers = new List<int>();
            for (int i = 0; i < lstNodeEndCnt; i++)
            {
                Drivers.Add(BitConverter.ToInt32(buff, nIdx));
                nIdx += 4;
            }

            lstNodeEndCnt = BitConverter.ToInt32(buff, nIdx); nIdx += 4;
            Results = new Dictionary<int, List<object[]>>();
            for (int i = 0; i < lstNodeEndCnt; i++)
            {
                int driver = BitConverter.ToInt32(buff, nIdx); nIdx += 4;
                int val = BitConverter.ToInt32(buff, nIdx); nIdx += 4;
                List<object[]> results = new List<object[]>();
                for (int j = 0; j < val; j++)
                {
                    int len = BitConverter.ToInt32(buff, nIdx); nIdx += 4;
                    // The stored length is only compared against the threshold. Rows below it have
                    // no body, so the loop moves to the next row and the rebuilt list can be
                    // shorter than the count written. StructuralMemberForces.Count must equal its
                    // value at write time, or the offsets stop lining up.
                    if (len >= CodeCheckUtils.StructuralMemberForces.Count + 1)
                    {
                        List<object> forces = new List<object>();
                        int count = BitConverter.ToInt32(buff, nIdx); nIdx += 4;
                        // The label's byte count is stored, not its character count, so the full
                        // UTF-16 text is read back in one call.
                        string lbl = System.Text.Encoding.Unicode.GetString(buff, nIdx, count); nIdx += count;
                        forces.Add(lbl);
                        for (int v = 0; v < CodeCheckUtils.StructuralMemberForces.Count; v++)
                        {
                            double cc = BitConverter.ToDouble(buff, nIdx); nIdx += 8;
                            forces.Add(cc);
                        }
                        results.Add(forces.ToArray());
                    }
                }
                // Keys came from a dictionary on write, so they are unique; Add would throw on a
                // repeated key.
                Results.Add(driver, results);
            }
        }

        /// <summary>
        /// Column 0 is the load case name. Node ends take forces from columns 1, 3, 5 and moments
        /// from 7, 9, 11; other nodes use 2, 4, 6 and 8, 10, 12, so a row needs at least 13
        /// entries. Every value is divided by 1000, so 2500 becomes 2.5. A short row or a wrong
        /// element type is caught and returns null, as does a null or empty row.
        /// </summary>
        internal static Effort   GetEffort(object[] results, bool isNodeEnd)
        {
            if (results == null || results.Length == 0)
            {
                return null;
            }
            Effort effort = null;

            try
            {
                effort = new Effort();
                effort.LoadCaseName = (string)results[0];
                if (isNodeEnd)
                {
                    effort.F = new Vector3d((double)results[1] / 1000, (double)results[3] / 1000, (double)results[5] / 1000);
                    effort.M = new Vector3d((double)results[7] / 1000, (double)results[9] / 1000, (double)results[11] / 1000);
                }
                else
                {
                    effort.F = new Vector3d((double)results[2] / 1000, (double)results[4] / 1000, (double)results[6] / 1000);
                    effort.M = new Vector3d((double)results[8] / 1000, (double)results[10] / 1000, (double)results[12] / 1000);
                }
            }
            catch (Exception)
            {
                effort = null;
            }

            return effort;
        }

    }
}
