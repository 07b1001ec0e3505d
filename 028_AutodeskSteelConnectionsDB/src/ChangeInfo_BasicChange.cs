/*
 * Base change record that holds a change type and a set of target steel element Guids. It defines
 * the virtual steps every record goes through: SaveTo writes it to a stream, SetFrom rebuilds it
 * from a byte buffer, Execute applies it to a Revit document, and ReportChanges tells a
 * RegenClosure which elements changed. Subclasses call the base SaveTo and SetFrom first, so the
 * type and targets always lead the binary form, and the cursor passed by ref continues into the
 * subclass fields. On its own the class acts only on kDelete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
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
    class ChangeInfo_BasicChange : IDisposable
    {
        private SteelElementChangeType _changeType;
        /// <summary>
        /// Set semantics drop duplicate Guids; the factory and the default subclass constructors
        /// leave this null until SetFrom replaces it.
        /// </summary>
        private HashSet<Guid> _targetSteelElementIds;

        public ChangeInfo_BasicChange(SteelElementChangeType changeType, Guid targetSteelElementId)
        {
            _changeType = changeType;
            _targetSteelElementIds = new HashSet<Guid>() { targetSteelElementId };
        }
        public ChangeInfo_BasicChange(SteelElementChangeType changeType, HashSet<Guid> targetSteelElementIds)
        {
            _changeType = changeType;
            _targetSteelElementIds = targetSteelElementIds;
        }
        /// <summary>
        /// Starts with an empty, non-null target set, unlike the null passed in by the factory.
        /// </summary>
        public ChangeInfo_BasicChange(SteelElementChangeType changeType) : this(changeType, new HashSet<Guid>()) { }

        public SteelElementChangeType ChangeType { get { return _changeType; } }
        public HashSet<Guid> TargetSteelElementIds { get { return _targetSteelElementIds; } }

        /// <summary>
        /// Returns the undefined text for every type except kDelete; subclasses override it with
        /// their own text.
        /// </summary>
        public virtual string Description
        {
            get
            {
                var retVal = Resources.ChangeInfo_BasicChange_Undefined;
                switch (ChangeType)
                {
                    case SteelElementChangeType.kDelete:
                        retVal = Resources.ChangeInfo_BasicChange_Delete;
                        break;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Layout: 4-byte change type, 4-byte target count, then 16 bytes per Guid, in the platform
        /// byte order used by BitConverter; two targets give 4 + 4 + 32 = 40 bytes.
        /// </summary>
        internal virtual void SaveTo(MemoryStream ms)
        {
            ms.Write(BitConverter.GetBytes((int)_changeType), 0, 4);
            ms.Write(BitConverter.GetBytes(_targetSteelElementIds.Count), 0, 4);
            foreach (Guid g in _targetSteelElementIds)
            {
                ms.Write(g.ToByteArray(), 0, 16);
            }
        }
        /// <summary>
        /// Reads the layout SaveTo writes, starting at nIdx and leaving nIdx just past the last
        /// Guid so a subclass can go on reading; a null buffer leaves both the object and nIdx
        /// unchanged.
        /// </summary>
        internal virtual void SetFrom(byte[] buff, ref int nIdx)
        {
            if (null == buff)
                return;
            int nTempIdx;
            nTempIdx = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            _changeType = (SteelElementChangeType)nTempIdx;
            _targetSteelElementIds = new HashSet<Guid>();
            int itemCount = BitConverter.ToInt32(buff, nIdx);
            nIdx += 4;
            // Each Guid is a value built from the bytes at the time it is constructed, so one
            // scratch buffer serves every iteration.
            byte[] temp = new byte[16];
            for (int i = 0; i < itemCount; i++)
            {
                Array.Copy(buff, nIdx, temp, 0, 16);
                nIdx += 16;
                _targetSteelElementIds.Add(new Guid(temp));
            }
        }

        /// <summary>
        /// Only kDelete does work here, forwarding the targets to SteelModelManager and returning
        /// true; any other type returns false unless a subclass overrides this.
        /// </summary>
        internal virtual bool Execute(Document doc)
        {
            bool retVal = false;
            switch (ChangeType)
            {
                case SteelElementChangeType.kDelete:
                    SteelModelManager.Instance.AssociatedRvtElementsDeleted(doc, _targetSteelElementIds.ToList());
                    retVal = true;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// kDelete reports its targets as erased; any other type that reaches the base
        /// implementation trips the assertion.
        /// </summary>
        internal virtual void ReportChanges(RegenClosure rc)
        {
            switch (ChangeType)
            {
                case SteelElementChangeType.kDelete:
                    rc.AddChangedItems(TargetSteelElementIds, RegenInfo.eRegenReason.kErased);
                    break;
                default:
                    SCAssert.Assert(false, "Unhandled closure for change type: " + ChangeType.ToString());
                    break;
            }
        }
        #region IDisposable Support
        private bool disposedValue = false;
        /// <summary>
        /// Holds no resources itself and only records disposal; subclasses keep their own flag and
        /// call this last.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        ~ChangeInfo_BasicChange()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
