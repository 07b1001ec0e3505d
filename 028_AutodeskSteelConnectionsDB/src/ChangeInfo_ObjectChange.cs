/*
 * Carries a snapshot of a structural object's data (beam, footing or planar object) as a
 * kUpdateBeam change. It is serialized as the base record, then the object type as a 32-bit
 * integer, then the object's own bytes. SetFrom reads the type first and uses it to choose which
 * ObjectData subclass to create before that object parses the rest, so SaveTo must keep the type
 * ahead of the data. The constructors take over the caller's object and null its reference, and
 * Dispose releases it. Execute passes the data to ChangesFromRvtImpl.UpdateFromImpl for the first
 * target.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.SteelConnectionsDB.FamilyProfile;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Worksharing;

namespace Autodesk.SteelConnectionsDB
{
    internal class ChangeInfo_ObjectChange : ChangeInfo_BasicChange
    {
        #region Public Constructor

        public ChangeInfo_ObjectChange()
          : base(SteelElementChangeType.kUpdateBeam, null)
        {

        }
        public ChangeInfo_ObjectChange(Guid targetSteelElementId, ref ObjectData objectData)
          : base(SteelElementChangeType.kUpdateBeam, targetSteelElementId)
        {
            _objectData = objectData;
            objectData = null;
        }
        /// <summary>
        /// A BeamData overload is needed because a ref argument must match the parameter type
        /// exactly, so a BeamData variable cannot be passed as ref ObjectData.
        /// </summary>
        public ChangeInfo_ObjectChange(Guid targetSteelElementId, ref BeamData objectData)
          : base(SteelElementChangeType.kUpdateBeam, targetSteelElementId)
        {
            _objectData = objectData;
            objectData = null;
        }

        #endregion

        #region Internal Properties
        internal ObjectData ObjData { get { return _objectData; } }
        #endregion

        #region Public Properties
        public override String Description
        {
            get
            {
                return Properties.Resources.ChangeInfo_ObjectChange;
            }
        }
        #endregion

        #region methods and functions

        internal override void SaveTo(System.IO.MemoryStream ms)
        {
            //Store type first
            base.SaveTo(ms);

            //Store object type first
            ms.Write(BitConverter.GetBytes((Int32)_objectData.ObjectType), 0, sizeof(Int32));
            //use object method to save data 
            byte[] buff = null;
            // The object allocates and fills buff itself, and the whole array is then appended
            // after the type.
            _objectData.SaveTo(ref buff);
            ms.Write(buff, 0, buff.Count());
        }

        internal override void SetFrom(byte[] buff, ref int nIdx)
        {
            if (buff == null) return;
            base.SetFrom(buff, ref nIdx);
            // The type is read as 4 bytes at nIdx, and nIdx is moved past it so that the object's
            // own SetFrom starts at its data.
            ObjectData.StructuralObjectType type = (ObjectData.StructuralObjectType)BitConverter.ToInt32(buff, nIdx);
            // The type then chooses the class. Beam, ConcreteBeam and FootingContinuous become
            // BeamData, FootingIsolated becomes FootingIsolatedData, and Slab, Wall and Plate
            // share PlanarObjectData. The type is stored back on the new object before it reads
            // its fields.
            nIdx += sizeof(Int32);

            //2. then create a new object depending on its type
            if (type == ObjectData.StructuralObjectType.Beam
              || type == ObjectData.StructuralObjectType.ConcreteBeam
              || type == ObjectData.StructuralObjectType.FootingContinuous)
                _objectData = new BeamData();
            else if (type == ObjectData.StructuralObjectType.FootingIsolated)
                _objectData = new FootingIsolatedData();
            else if (type == ObjectData.StructuralObjectType.Slab
                || type == ObjectData.StructuralObjectType.Wall
                || type == ObjectData.StructuralObjectType.Plate)
                _objectData = new PlanarObjectData();
            //too much planar object types, fer now lets use just base planar object

            _objectData.ObjectType = type;
            // The object reads on from nIdx and leaves it just after its own data, ready for
            // whatever follows in buff.
            _objectData.SetFrom(buff, ref nIdx);
        }

        internal override bool Execute(Revit.DB.Document doc)
        {
            //Let ChangesFromRvtImpl handle this: 
            bool bitDone = ChangesFromRvtImpl.UpdateFromImpl(doc, this.TargetSteelElementIds.FirstOrDefault(), _objectData);
            return bitDone;
        }

        internal override void ReportChanges(RegenClosure rc)
        {
            RegenInfo.eRegenReason reason = RegenInfo.eRegenReason.kHardChange;

            // Every target id is reported, with kHardChange as the reason.
            rc.AddChangedItems(TargetSteelElementIds, reason);
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    if (_objectData != null) _objectData.Dispose();
                }

                _objectData = null;

                this.disposedValue = true;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private vars
        ObjectData _objectData;


        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        #endregion IDisposable Support
        #endregion


    }
}
