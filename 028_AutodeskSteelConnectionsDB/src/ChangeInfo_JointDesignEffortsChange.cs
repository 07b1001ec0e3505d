using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.StructuralAnalysis;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;

using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Worksharing;


namespace Autodesk.SteelConnectionsDB
{
   /// <summary>
   /// Change record for new design efforts on a joint, stored with the norm id of the design
   /// module.
   /// </summary>
   internal class ChangeInfo_JointDesignEffortsChange : ChangeInfo_JointDesignChange
   {
      public ChangeInfo_JointDesignEffortsChange() : base(SteelElementChangeType.kJointDesignEffortsChanged) { }

      /// <summary>
      /// The efforts array is taken over and the caller's reference is set to null. This object
      /// disposes each effort.
      /// </summary>
      public ChangeInfo_JointDesignEffortsChange(Guid targetSteelElementId, string moduleNormId, 
         ref Autodesk.AdvanceSteel.StructuralAnalysis.Effort[] efforts, ICollection<ElementId> materials)
         : base(SteelElementChangeType.kJointDesignEffortsChanged, targetSteelElementId, materials, null)
      {
          _moduleNormId = moduleNormId;
          _efforts = efforts;
          efforts = null;
      }

      // only derived classes should over-ride this
      public override string Description
      {
         get { return Properties.Resources.ChangeInfo_JointDesignOptionsChange; }
      }

      // this is, in some sense, a pure virtual save method -- callers who call it, pass a memory stream for persistence
      internal override void SaveTo(MemoryStream ms)
      {
         base.SaveTo(ms);
         // The norm id is written as a 4-byte byte length followed by its UTF-16 bytes, and then
         // the efforts.
         byte[] bModuleNormId = System.Text.Encoding.Unicode.GetBytes(_moduleNormId);
         ms.Write(BitConverter.GetBytes(bModuleNormId.Count()), 0, 4);
         ms.Write(bModuleNormId, 0, bModuleNormId.Count());
         SteelModelUtilities.SaveTo(_efforts, ms);
      }

      // companion to SaveTo -- this recovers the change from the buffer -- used in opening events (it is expected that derived classes will over-ride this)
      // this is, in some sense, a pure virtual setfrom method
      internal override void SetFrom(Byte[] buff, ref int nIdx)
      {
         if (buff == null)
            return;

         // The read order must match SaveTo: base fields, then the norm id, then the efforts.
         base.SetFrom(buff, ref nIdx);
         int nModuleNormIdSize = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
         _moduleNormId = System.Text.Encoding.Unicode.GetString(buff, nIdx, nModuleNormIdSize);
         nIdx += nModuleNormIdSize;
         _efforts = SteelModelUtilities.DeserializeEfforts(buff, ref nIdx);
      }

      // all change infos must implement this
      internal override bool Execute(Document doc)
      {
         // The base result is ignored. Only the efforts change decides the return value.
         base.Execute(doc);
         return ChangesFromRvtImpl.ChangeJointDesignEffortsImpl(doc, TargetSteelElementIds.FirstOrDefault(), _efforts, _moduleNormId);
      }

      // not much to the reporting -- adds the target steel element to the list of really changed ids
      internal override void ReportChanges(RegenClosure rc)
      {
         // this target steel element was changed, but not really featureId
         rc.AddChangedItems(TargetSteelElementIds, RegenInfo.eRegenReason.kHardChange);
      }

      string _moduleNormId = "";
      /// <summary>
      /// The field starts as an empty array, so saving before any efforts are assigned still writes
      /// a valid list.
      /// </summary>
      Autodesk.AdvanceSteel.StructuralAnalysis.Effort[] _efforts = new Autodesk.AdvanceSteel.StructuralAnalysis.Effort[0];

      #region IDisposable Support
      private bool disposedValue = false; // To detect redundant calls

      protected override void Dispose(bool disposing)
      {
         if (!disposedValue)
         {
            if (disposing)
            {
               if (_efforts != null)
               {
                  foreach (Effort ef in _efforts)
                  {
                     ef.Dispose();
                  }
               }
            }
            _efforts = null;
            disposedValue = true;
         }

         base.Dispose(disposing);
      }
      #endregion
   }
}
