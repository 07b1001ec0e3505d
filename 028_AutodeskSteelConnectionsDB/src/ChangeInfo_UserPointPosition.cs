/*
 * Records a new position for a user-defined point in a steel model. The position is kept as a
 * Point3d, converted from Revit's XYZ and passed through GeometryConversion.ScaleToMM, and it is
 * saved and read back after the base record. Execute looks up the model's attachment document and
 * the object for the first target id, and sets that object's Point when it is a UserDefinedPoint.
 * ReportChanges flags every target for a hard regeneration.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Worksharing;

namespace Autodesk.SteelConnectionsDB
{
    internal class ChangeInfo_UserPointPosition : ChangeInfo_BasicChange
    {
        #region Public Constructor

        public ChangeInfo_UserPointPosition()
          : base(SteelElementChangeType.kSetUserPointPosition, null)
        {

        }
        public ChangeInfo_UserPointPosition(Guid targetSteelElementId, XYZ pos)
          : base(SteelElementChangeType.kSetUserPointPosition, targetSteelElementId)
        {
            // The position is converted once here, so serialization and Execute both work with the
            // scaled Point3d rather than Revit's XYZ.
            _pos = GeometryConversion.ScaleToMM(GeometryConversion.ToPoint(pos));
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The setter stores a new Point3d built from the value, not the caller's instance.
        /// </summary>
        public Point3d Position { get { return _pos; } set { _pos = new Point3d(value); } }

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

            //Store position 
            SteelModelUtilities.SaveTo(_pos, ms);
        }

        internal override void SetFrom(byte[] buff, ref int nIdx)
        {
            if (buff == null) return;
            base.SetFrom(buff, ref nIdx);
            //use Util method to deserializePoint3d 
            _pos = SteelModelUtilities.DeserializePoint3d(buff, ref nIdx);
        }

        internal override bool Execute(Revit.DB.Document doc)
        {
            bool processed = false;
            // If doc has no attachment document, nothing is applied.
            SteelAttDocument attDoc = SteelModelManager.Instance.GetAttachments(doc);
            if (attDoc != null)
            {
                // With no targets, FirstOrDefault gives Guid.Empty, which the next check skips.
                Guid id = TargetSteelElementIds.FirstOrDefault();
                if (id != null && id != Guid.Empty)
                {
                    // The as cast leaves ptObj null for objects of any other type, and those
                    // objects are left unchanged.
                    UserDefinedPoint ptObj = SteelModelManager.Instance.GetASObject(doc, id) as UserDefinedPoint;
                    if (null != ptObj)
                        ptObj.Point = _pos;
                }
            }
            // processed is not set anywhere above, so the returned value is false in every case.
            return processed;
        }

        internal override void ReportChanges(RegenClosure rc)
        {
            RegenInfo.eRegenReason reason = RegenInfo.eRegenReason.kHardChange;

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
                    if (null != _pos)
                        _pos.Dispose();
                }

                _pos = null;

                this.disposedValue = true;
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Private Vars

        /// <summary>
        /// Starts at the origin until a constructor, the setter or SetFrom replaces it.
        /// </summary>
        Point3d _pos = Point3d.kOrigin;

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        #endregion IDisposable Support
        #endregion


    }
}
