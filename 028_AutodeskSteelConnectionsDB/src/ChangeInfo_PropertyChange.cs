/*
 * Records a new value for one parameter of a steel element, held as the parameter's ElementId and
 * an owned ParameterValue. The serialized form is the base record, then the id's integer value as
 * four bytes, then the value as written by SteelModelUtilities. SetFrom reads the same three parts
 * in that order and rebuilds the ElementId from the integer. Execute makes no change and returns
 * false, while ReportChanges still flags every target for a hard regeneration. The constructors
 * take over the caller's value and null its reference, and Dispose releases it.
 */
using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Worksharing;

namespace Autodesk.SteelConnectionsDB
{
    internal class ChangeInfo_PropertyChange : ChangeInfo_BasicChange
    {
        #region Public Constructor

        public ChangeInfo_PropertyChange()
          : base(SteelElementChangeType.kPropChanged, null)
        {

        }
        public ChangeInfo_PropertyChange(Guid targetSteelElementId, ElementId parameterId, ref ParameterValue parameterValue)
          : base(SteelElementChangeType.kPropChanged, targetSteelElementId)
        {
            _parameterId = parameterId;
            _parameterValue = parameterValue;
            //take the ownership 
            parameterValue = null;
        }

        /// <summary>
        /// Typed overloads exist because a ref argument must match the parameter type exactly. Each
        /// one stores the value as its ParameterValue base and nulls the caller's variable.
        /// </summary>
        public ChangeInfo_PropertyChange(Guid targetSteelElementId, ElementId parameterId, ref StringParameterValue parameterValue)
          : base(SteelElementChangeType.kPropChanged, targetSteelElementId)
        {
            _parameterId = parameterId;
            _parameterValue = parameterValue;
            //take the ownership 
            parameterValue = null;
        }
        public ChangeInfo_PropertyChange(Guid targetSteelElementId, ElementId parameterId, ref DoubleParameterValue parameterValue)
          : base(SteelElementChangeType.kPropChanged, targetSteelElementId)
        {
            _parameterId = parameterId;
            _parameterValue = parameterValue;
            //take the ownership 
            parameterValue = null;
        }

        public ChangeInfo_PropertyChange(Guid targetSteelElementId, ElementId parameterId, ref IntegerParameterValue parameterValue)
          : base(SteelElementChangeType.kPropChanged, targetSteelElementId)
        {
            _parameterId = parameterId;
            _parameterValue = parameterValue;
            //take the ownership 
            parameterValue = null;
        }
        #endregion

        #region Internal Properties
        internal ElementId ParameterId { get { return _parameterId; } }

        internal ParameterValue ParameterValue { get { return _parameterValue; } }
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

            //Store parameter id
            ms.Write(BitConverter.GetBytes(_parameterId.IntegerValue), 0, sizeof(int));

            //create the buffer
            MemoryStream msParam = new MemoryStream(10);
            // The value goes to its own stream, which starts with capacity 10 and grows as needed,
            // so that only its written part is then copied.
            SteelModelUtilities.SaveTo(_parameterValue, msParam);

            // Position, not the buffer length, bounds the copy, because GetBuffer can return
            // unused capacity past the data.
            ms.Write(msParam.GetBuffer(), 0, (int)msParam.Position);
        }

        internal override void SetFrom(byte[] buff, ref int nIdx)
        {
            if (buff == null) return;
            base.SetFrom(buff, ref nIdx);
            int nId = BitConverter.ToInt32(buff, nIdx);
            // nIdx is moved past the id, so DeserializeParamValue starts at the value and leaves
            // nIdx after it.
            nIdx += sizeof(int);
            _parameterId = new ElementId(nId);
            //use Util method to deserialize the parameter value
            _parameterValue = SteelModelUtilities.DeserializeParamValue(buff, ref nIdx);
        }

        internal override bool Execute(Revit.DB.Document doc)
        {
            //no-op
            return false;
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
                    if (_parameterValue != null)
                    {
                        _parameterValue.Dispose();
                    }
                }

                _parameterValue = null;

                this.disposedValue = true;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private vars

        /// <summary>
        /// Stays InvalidElementId until a constructor or SetFrom sets it.
        /// </summary>
        ElementId _parameterId = ElementId.InvalidElementId;
        ParameterValue _parameterValue;

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        #endregion IDisposable Support
        #endregion
    }
}
