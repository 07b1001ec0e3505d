/*
 * Change record for creating a custom joint from a template. It carries the new joint's Guid as
 * its single target, the template name and template DWG path, a list of input element Guids each
 * paired with a Point3d, a joint origin point, and a Revit ElementId kept in _schId. Execute hands
 * all of these to ChangesFromRvtImpl.CreateCustomJoint, ReportChanges marks the input elements as
 * changed, and SaveTo and SetFrom extend the base binary layout with the extra fields in a fixed
 * order. The instance owns its Point3d objects and disposes them in Dispose(true).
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
    class ChangeInfo_CreateCustomJoint : ChangeInfo_BasicChange
    {
        /// <summary>
        /// Owned by this instance once passed in; its points are disposed together with the record.
        /// </summary>
        private List<Tuple<Guid, Point3d>> _jointInputInformation;
        private Point3d _jointOrigin;
        /// <summary>
        /// Separate from the base class's private flag, so this class's cleanup runs only once
        /// while base.Dispose still runs on every call.
        /// </summary>
        private bool disposedValue;
        private string _templateName = "";
        private string _templateDWGFullFilePath = "";
        private ElementId _schId = ElementId.InvalidElementId;

        /// <summary>
        /// Used by the factory; all payload stays empty or null until SetFrom fills it.
        /// </summary>
        public ChangeInfo_CreateCustomJoint()
            : base(SteelElementChangeType.kCreateCustomJoint, (HashSet<Guid>)null)
        {
        }

        /// <summary>
        /// The list and origin are passed by ref so the constructor can null the caller's
        /// variables, which leaves this record as the one that later disposes those Point3d
        /// objects.
        /// </summary>
        public ChangeInfo_CreateCustomJoint(Guid targetSteelElementId
            , string templateName
            , string templateDWGFullFilePath
            , ref List<Tuple<Guid, Point3d>> jointInputInformation
            , ref Point3d jointOrigin
            , ElementId schId)
            : base(SteelElementChangeType.kCreateCustomJoint, targetSteelElementId)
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
                return Resources.ChangeInfo_CreateJoint;
            }
        }

        internal override void SaveTo(System.IO.MemoryStream ms)
        {
            base.SaveTo(ms);
            // Each string is written as a 4-byte byte count followed by its UTF-16 bytes, so a
            // template name of "ab" takes 4 + 4 = 8 bytes.
            byte[] byteTemplateName = System.Text.Encoding.Unicode.GetBytes(_templateName);
            ms.Write(BitConverter.GetBytes(byteTemplateName.Count()), 0, 4);
            ms.Write(byteTemplateName, 0, byteTemplateName.Count());

            byte[] byteTemplateDWGFullFilePath = System.Text.Encoding.Unicode.GetBytes(_templateDWGFullFilePath);
            ms.Write(BitConverter.GetBytes(byteTemplateDWGFullFilePath.Count()), 0, 4);
            ms.Write(byteTemplateDWGFullFilePath, 0, byteTemplateDWGFullFilePath.Count());

            // Next come the input count, each input's 16-byte Guid followed by its point as
            // Point3d.SaveTo writes it, then the origin, and last the 4-byte integer value of
            // _schId.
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
        /// Reads the fields in the same order SaveTo writes them, after the base type and targets,
        /// and advances nIdx past each one; changing the order in one method without the other
        /// makes stored records unreadable.
        /// </summary>
        internal override void SetFrom(Byte[] buff, ref int nIdx)
        {
            if (null == buff)
                return;

            base.SetFrom(buff, ref nIdx);
            int nTempIdx;

            nTempIdx = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            // The stored count is in bytes, not characters, to match GetBytes in SaveTo.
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
                // DeserializePoint3d advances nIdx itself past the point it reads.
                _jointInputInformation.Add(Tuple.Create(new Guid(temp), SteelModelUtilities.DeserializePoint3d(buff, ref nIdx)));
            }

            _jointOrigin = SteelModelUtilities.DeserializePoint3d(buff, ref nIdx);

            nTempIdx = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            _schId = new ElementId(nTempIdx);
        }

        internal override bool Execute(Document doc)
        {
            // Only the first target is used; with an empty target set FirstOrDefault gives
            // Guid.Empty.
            return ChangesFromRvtImpl.CreateCustomJoint(doc, TargetSteelElementIds.FirstOrDefault(), _schId, _jointInputInformation,
                _jointOrigin, _templateName, _templateDWGFullFilePath);
        }

        /// <summary>
        /// Reports only the input elements, as kHardFeatureChanged; the new joint's own Guid is not
        /// added here.
        /// </summary>
        internal override void ReportChanges(RegenClosure rc)
        {
            List<Guid> tagGuid = new List<Guid>();
            foreach (Tuple<Guid, Point3d> tInputInformation in _jointInputInformation)
            {
                tagGuid.Add(tInputInformation.Item1);
            }
            rc.AddChangedItems(tagGuid, RegenInfo.eRegenReason.kHardFeatureChanged);
        }

        /// <summary>
        /// Managed points are disposed only on an explicit Dispose; on the finalizer path the
        /// references are simply dropped. On both paths the flag prevents a second pass, and the
        /// base method is called every time.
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

                _jointInputInformation = null;
                _jointOrigin = null;
                disposedValue = true;
            }
            base.Dispose(disposing);
        }
    }
}
