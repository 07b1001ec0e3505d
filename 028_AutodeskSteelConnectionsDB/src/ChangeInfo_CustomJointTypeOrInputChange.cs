/*
 * Change record for altering the type or inputs of an existing custom joint, with the same payload
 * as joint creation: the joint's Guid as sole target, the template name and DWG path, input Guids
 * with their Point3d positions, an origin point, and the ElementId in _schId. SaveTo and SetFrom
 * append these fields after the base type and targets, and the two methods must keep the same
 * order. Execute passes the fields to ChangesFromRvtImpl.CustomJointTypeOrInputChanged, and
 * ReportChanges flags both the joint and its inputs for regeneration. Point3d objects handed to
 * the constructor belong to the record and are released in Dispose(true).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.SteelConnectionsDB.Properties;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Worksharing;

namespace Autodesk.SteelConnectionsDB
{
    class ChangeInfo_CustomJointTypeOrInputChange : ChangeInfo_BasicChange
    {
        /// <summary>
        /// Each entry pairs an input element Guid with its point; the points are disposed together
        /// with this record.
        /// </summary>
        private List<Tuple<Guid, Point3d>> _jointInputInformation;
        private Point3d _jointOrigin;
        /// <summary>
        /// Kept apart from the base class's private flag so this cleanup runs only once per
        /// instance.
        /// </summary>
        private bool disposedValue;
        private string _templateName = "";
        private string _templateDWGFullFilePath = "";
        private ElementId _schId = ElementId.InvalidElementId;

        /// <summary>
        /// The target set is null and the payload empty here; SetFrom supplies both.
        /// </summary>
        public ChangeInfo_CustomJointTypeOrInputChange()
            : base(SteelElementChangeType.kCustomJointTypeOrInputChanged, (HashSet<Guid>)null)
        {
        }

        /// <summary>
        /// Nulls the caller's list and origin variables through ref, so only this record keeps, and
        /// later disposes, those Point3d objects.
        /// </summary>
        public ChangeInfo_CustomJointTypeOrInputChange(Guid targetSteelElementId
            , string templateName
            , string templateDWGFullFilePath
            , ref List<Tuple<Guid, Point3d>> jointInputInformation
            , ref Point3d jointOrigin
            , ElementId schId)
            : base(SteelElementChangeType.kCustomJointTypeOrInputChanged, targetSteelElementId)
        {
            _templateName = templateName;
            _templateDWGFullFilePath = templateDWGFullFilePath;
            _jointInputInformation = jointInputInformation;
            jointInputInformation = null;
            _jointOrigin = jointOrigin;
            jointOrigin = null;
            _schId = schId;
        }

        public override string Description
        {
            get
            {
                return Resources.ChangeInfo_JointTypeOrInputChange;
            }
        }

        internal override void SaveTo(System.IO.MemoryStream ms)
        {
            base.SaveTo(ms);
            // Strings are written as a 4-byte length in bytes followed by UTF-16 data; an empty
            // name writes only the 4-byte value 0.
            byte[] byteTemplateName = System.Text.Encoding.Unicode.GetBytes(_templateName);
            ms.Write(BitConverter.GetBytes(byteTemplateName.Count()), 0, 4);
            ms.Write(byteTemplateName, 0, byteTemplateName.Count());

            byte[] byteTemplateDWGFullFilePath = System.Text.Encoding.Unicode.GetBytes(_templateDWGFullFilePath);
            ms.Write(BitConverter.GetBytes(byteTemplateDWGFullFilePath.Count()), 0, 4);
            ms.Write(byteTemplateDWGFullFilePath, 0, byteTemplateDWGFullFilePath.Count());

            // Input count, then for each input a 16-byte Guid and its serialized point, then the
            // origin point, and last the 4-byte _schId integer.
            ms.Write(BitConverter.GetBytes(_jointInputInformation.Count), 0, 4);
            foreach (Tuple<Guid, Point3d> tInputInformation in _jointInputInformation)
            {
                ms.Write(tInputInformation.Item1.ToByteArray(), 0, 16);
                tInputInformation.Item2.SaveTo(ms);
            }
            _jointOrigin.SaveTo(ms);

            ms.Write(BitConverter.GetBytes(_schId.IntegerValue), 0, 4);
        }

        /// <summary>
        /// Mirror of SaveTo: after the base fields it reads the two strings, the inputs, the origin
        /// and _schId, moving nIdx forward past each; a null buffer changes nothing.
        /// </summary>
        internal override void SetFrom(Byte[] buff, ref int nIdx)
        {
            if (null == buff)
                return;

            base.SetFrom(buff, ref nIdx);
            int nTempIdx;

            nTempIdx = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            // nTempIdx holds the byte length here, which UTF-16 decoding turns into half as many
            // characters.
            _templateName = System.Text.Encoding.Unicode.GetString(buff, nIdx, nTempIdx);
            nIdx += nTempIdx;

            nTempIdx = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            _templateDWGFullFilePath = System.Text.Encoding.Unicode.GetString(buff, nIdx, nTempIdx);
            nIdx += nTempIdx;

            byte[] temp = new byte[16];
            _jointInputInformation = new List<Tuple<Guid, Point3d>>();
            int itemCount = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            for (int j = 0; j < itemCount; j++)
            {
                Array.Copy(buff, nIdx, temp, 0, 16);
                nIdx += 16;
                // The Guid comes from the scratch buffer and the point from DeserializePoint3d,
                // which moves nIdx on by itself.
                _jointInputInformation.Add(Tuple.Create(new Guid(temp), SteelModelUtilities.DeserializePoint3d(buff, ref nIdx)));
            }

            _jointOrigin = SteelModelUtilities.DeserializePoint3d(buff, ref nIdx);

            nTempIdx = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            // Only a 32-bit value was stored, so the id is rebuilt from that integer.
            _schId = new ElementId(nTempIdx);
        }

        internal override bool Execute(Document doc)
        {
            // Argument order differs from the creation call: _schId comes before the joint Guid.
            // Only the first target is used, and it is Guid.Empty if the set is empty.
            return ChangesFromRvtImpl.CustomJointTypeOrInputChanged(doc, _schId, TargetSteelElementIds.FirstOrDefault(), _jointInputInformation,
                _jointOrigin, _templateName, _templateDWGFullFilePath);
        }

        /// <summary>
        /// The joint itself is reported as a hard change and each input element as a hard feature
        /// change, in two separate calls.
        /// </summary>
        internal override void ReportChanges(RegenClosure rc)
        {
            rc.AddChangedItems(TargetSteelElementIds, RegenInfo.eRegenReason.kHardChange);

            List<Guid> tagGuid = new List<Guid>();
            foreach (Tuple<Guid, Point3d> tInputInformation in _jointInputInformation)
            {
                tagGuid.Add(tInputInformation.Item1);
            }
            rc.AddChangedItems(tagGuid, RegenInfo.eRegenReason.kHardFeatureChanged);
        }

        /// <summary>
        /// Points are disposed only when disposing is true; the references are cleared and the flag
        /// set on both paths, and base.Dispose always runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (null != _jointOrigin)
                    {
                        _jointOrigin.Dispose();
                    }
                    if (null != _jointInputInformation)
                    {
                        foreach (Tuple<Guid, Point3d> tInputInformation in _jointInputInformation)
                        {
                            if (null != tInputInformation.Item2)
                            {
                                tInputInformation.Item2.Dispose();
                            }
                        }
                        _jointInputInformation.Clear();
                    }
                }

                _jointOrigin = null;
                _jointInputInformation = null;
                disposedValue = true;
            }
            base.Dispose(disposing);
        }
    }
}
