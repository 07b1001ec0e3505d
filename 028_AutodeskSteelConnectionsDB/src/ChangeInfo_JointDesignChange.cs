/*
 * Change record for running a joint design check or presize on one joint, with the change type
 * choosing which of the two runs. Besides the base type and target, it carries a collection of
 * material ElementIds and an optional list of NodeData. Execute first pushes the materials to the
 * document's attachment DefProvider when attachments exist, then calls
 * ChangesFromRvtImpl.CheckOrPresizeJointImpl with a flag that is true for a check and false for a
 * presize. ReportChanges reports a check as a notification only and a presize as a hard change.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.SteelConnectionsDB.Properties;
using Autodesk.SteelConnectionsDB.Worksharing;

namespace Autodesk.SteelConnectionsDB
{
    class ChangeInfo_JointDesignChange : ChangeInfo_BasicChange
    {
        /// <summary>
        /// Used by the factory for both types; materials start as an empty list and nodes as null
        /// until SetFrom runs.
        /// </summary>
        public ChangeInfo_JointDesignChange(SteelElementChangeType changeType)
            : base(changeType, (HashSet<Guid>)null)
        {
        }
        /// <summary>
        /// Replaces the default empty material list with the given collection; nodes may be
        /// omitted, in which case they stay null.
        /// </summary>
        public ChangeInfo_JointDesignChange(SteelElementChangeType changeType, Guid targetSteelElementId, ICollection<ElementId> materials, List<NodeData> nodes = null)
            : base(changeType, targetSteelElementId)
        {
            _materials = materials;
            _nodesData = nodes;
        }

        /// <summary>
        /// The initializer runs before either constructor body, so the type-only constructor leaves
        /// an empty, non-null list.
        /// </summary>
        ICollection<ElementId> _materials = new List<ElementId>();
        List<NodeData> _nodesData;

        /// <summary>
        /// Any change type other than check or presize falls back to the undefined text.
        /// </summary>
        public override string Description
        {
            get
            {
                string retVal = Resources.ChangeInfo_BasicChange_Undefined;
                switch (ChangeType)
                {
                    case SteelElementChangeType.kJointDesignModuleCheck:
                        retVal = Resources.ChangeInfo_BasicChange_JointDesignModuleCheck;
                        break;
                    case SteelElementChangeType.kJointDesignModulePresize:
                        retVal = Resources.ChangeInfo_BasicChange_JointDesignModulePresize;
                        break;
                }
                return retVal;
            }
        }

        /// <summary>
        /// After the base fields: a 4-byte material count and one 4-byte integer per id, then a
        /// 4-byte node count and each NodeData in its own format. A null node list is written as
        /// count 0, so two materials and no nodes add 4 + 8 + 4 = 16 bytes.
        /// </summary>
        internal override void SaveTo(System.IO.MemoryStream ms)
        {
            base.SaveTo(ms);
            ms.Write(BitConverter.GetBytes(_materials.Count), 0, 4);
            foreach (ElementId e in _materials)
            {
                ms.Write(BitConverter.GetBytes(e.IntegerValue), 0, 4);
            }
            if (_nodesData != null)
            {
                ms.Write(BitConverter.GetBytes(_nodesData.Count), 0, 4);
                foreach (NodeData data in _nodesData)
                {
                    data.SaveTo(ms);
                }
            }
            else
                ms.Write(BitConverter.GetBytes(0), 0, 4);
        }
        /// <summary>
        /// Reads materials and nodes in the order SaveTo writes them; a stored count of 0 yields an
        /// empty list rather than null, so null nodes and empty nodes look the same after a round
        /// trip.
        /// </summary>
        internal override void SetFrom(Byte[] buff, ref int nIdx)
        {
            if (null == buff)
                return;
            base.SetFrom(buff, ref nIdx);
            _materials = new List<ElementId>();
            int nCount = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            for (int i = 0; i < nCount; i++)
            {
                int nTempIdx = BitConverter.ToInt32(buff, nIdx);
                nIdx += 4;
                _materials.Add(new ElementId(nTempIdx));
            }
            _nodesData = new List<NodeData>();
            nCount = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            for (int i = 0; i < nCount; i++)
            {
                NodeData data = new NodeData();
                // NodeData.SetFrom moves nIdx past its own bytes, so the next node starts where
                // this one ended.
                data.SetFrom(buff, ref nIdx);
                _nodesData.Add(data);
            }
        }

        internal override bool Execute(Document doc)
        {
            bool retVal = false;
            // Materials are set before the check or presize runs; without attachments the material
            // step is skipped and the design step still runs.
            SteelAttDocument attDoc = SteelModelManager.Instance.GetAttachments(doc);
            if (attDoc != null)
            {
                attDoc.DefProvider.setMaterials(_materials);
            }

            // Only the first target is passed; any other type leaves retVal false.
            switch (ChangeType)
            {
                case SteelElementChangeType.kJointDesignModuleCheck:
                    retVal = ChangesFromRvtImpl.CheckOrPresizeJointImpl(doc, TargetSteelElementIds.FirstOrDefault(), true, _nodesData);
                    break;
                case SteelElementChangeType.kJointDesignModulePresize:
                    retVal = ChangesFromRvtImpl.CheckOrPresizeJointImpl(doc, TargetSteelElementIds.FirstOrDefault(), false, _nodesData);
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// A check only notifies, while a presize is reported as a hard change; any other type
        /// trips the assertion.
        /// </summary>
        internal override void ReportChanges(RegenClosure rc)
        {
            switch (ChangeType)
            {
                case SteelElementChangeType.kJointDesignModuleCheck:
                    rc.AddChangedItems(TargetSteelElementIds, RegenInfo.eRegenReason.kNotify);
                    break;
                case SteelElementChangeType.kJointDesignModulePresize:
                    rc.AddChangedItems(TargetSteelElementIds, RegenInfo.eRegenReason.kHardChange);
                    break;
                default:
                    SCAssert.Assert(false, "Unhandled closure for change type: " + ChangeType.ToString());
                    break;
            }
        }
    }
}
