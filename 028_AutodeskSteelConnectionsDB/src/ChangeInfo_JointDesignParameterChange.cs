using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;

using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Worksharing;


namespace Autodesk.SteelConnectionsDB
{
   /// <summary>
   /// Change record for new design parameters on a joint, held in a filer together with the module
   /// norm id.
   /// </summary>
   internal class ChangeInfo_JointDesignParameterChange : ChangeInfo_JointDesignChange
   {
      public ChangeInfo_JointDesignParameterChange() : base(SteelElementChangeType.kJointDesignParameterChanged) { }

      /// <summary>
      /// The filer is taken over and the caller's reference is set to null. Dispose releases it.
      /// </summary>
      public ChangeInfo_JointDesignParameterChange(Guid targetSteelElementId, string moduleNormId, 
         ref Autodesk.AdvanceSteel.ConstructionTypes.IFiler jointDesignFiler, ICollection<ElementId> materials)
         : base(SteelElementChangeType.kJointDesignParameterChanged, targetSteelElementId, materials, null)
      {
          _moduleNormId = moduleNormId;
          _jointDesignFiler = jointDesignFiler;
          jointDesignFiler = null;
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

         byte[] bModuleNormId = System.Text.Encoding.Unicode.GetBytes(_moduleNormId);
         ms.Write(BitConverter.GetBytes(bModuleNormId.Count()), 0, 4);
         ms.Write(bModuleNormId, 0, bModuleNormId.Count());

         MemoryStream mModuleDesignMem = new MemoryStream();
         // A missing filer is written as a single 4-byte zero, not as a serialized empty filer.
         // DeserializeFiler must accept both forms.
         if (_jointDesignFiler != null)
            SteelModelUtilities.SaveTo(_jointDesignFiler, mModuleDesignMem);
         else
         {
            mModuleDesignMem.Write(BitConverter.GetBytes(0), 0, 4);
         }
         // Only the bytes up to Position are copied, leaving out any spare buffer capacity.
         ms.Write(mModuleDesignMem.GetBuffer(), 0, (int)mModuleDesignMem.Position);
      }

      // companion to SaveTo -- this recovers the change from the buffer -- used in opening events (it is expected that derived classes will over-ride this)
      // this is, in some sense, a pure virtual setfrom method
      internal override void SetFrom(Byte[] buff, ref int nIdx)
      {
         if (buff == null)
            return;

         // The base fields precede this class's fields in the stream. The order here must match
         // SaveTo.
         base.SetFrom(buff, ref nIdx);
         int nModuleNormIdSize = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
         _moduleNormId = System.Text.Encoding.Unicode.GetString(buff, nIdx, nModuleNormIdSize);
         nIdx += nModuleNormIdSize;

         _jointDesignFiler = SteelModelUtilities.DeserializeFiler(buff, ref nIdx);
      }

      // all change infos must implement this
      internal override bool Execute(Document doc)
      {
         // The base result is ignored. The return value comes only from applying the parameters.
         base.Execute(doc);
         return ChangesFromRvtImpl.ChangeJointDesignParameterImpl(doc, TargetSteelElementIds.FirstOrDefault(), _jointDesignFiler, _moduleNormId);
      }

      // not much to the reporting -- adds the target steel element to the list of really changed ids
      internal override void ReportChanges(RegenClosure rc)
      {
         // this target steel element was changed, but not really featureId
         rc.AddChangedItems(TargetSteelElementIds, RegenInfo.eRegenReason.kHardChange);
      }

      string _moduleNormId = "";
      Autodesk.AdvanceSteel.ConstructionTypes.IFiler _jointDesignFiler;

      #region IDisposable Support
      private bool disposedValue = false; // To detect redundant calls

      protected override void Dispose(bool disposing)
      {
         if (!disposedValue)
         {
            if (disposing)
            {
               if (_jointDesignFiler != null)
               {
                  _jointDesignFiler.Dispose();
               }
            }
            _jointDesignFiler = null;
            disposedValue = true;
         }

         base.Dispose(disposing);
      }
      #endregion
   }
}
