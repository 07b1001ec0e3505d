/*
 * Holds one change being processed for undo, with optional data about a change it was merged with:
 * the older change, a Transform, a position, and previous Transforms keyed by Guid.
 */
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnections.ASDynamicProfiles;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using Autodesk.SteelConnections.ASRvtModeler;
using Autodesk.SteelConnectionsDB.Utils;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.SteelConnections.ASRvtFamilyMapping;

namespace Autodesk.SteelConnectionsDB
{
    class UndoItemInfoTemp
    {
        public ChangeInfo_BasicChange Change { get; set; }
        public Boolean MergedChange { get; set;  }
        public ChangeInfo_BasicChange MergedChangeOld { get; set; }
        public Transform MergedChangeTrf { get; set; }
        /// <summary>
        /// Defaults to -1, not 0.
        /// </summary>
        public int MergedChangePos { get; set; } = -1;
        /// <summary>
        /// Initialized inline, so it is never null on a new instance.
        /// </summary>
        public Dictionary<Guid, Transform> PrevTrickTransforms = new Dictionary<Guid, Transform>();

        public UndoItemInfoTemp(ChangeInfo_BasicChange change)
        {
            Change = change;
        }
    }
}
