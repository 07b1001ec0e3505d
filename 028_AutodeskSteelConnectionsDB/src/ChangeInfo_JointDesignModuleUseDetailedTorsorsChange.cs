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
   /// Change record for the use-detailed-torsors option on a joint design module, stored as a
   /// 4-byte int.
   /// </summary>
   internal class ChangeInfo_JointDesignModuleUseDetailedTorsorsChange : ChangeInfo_JointDesignChange
   {
      public ChangeInfo_JointDesignModuleUseDetailedTorsorsChange() : base(SteelElementChangeType.kJointDesignModuleUseDetailedTorsorsChanged) { }

      public ChangeInfo_JointDesignModuleUseDetailedTorsorsChange(Guid targetSteelElementId, int useDetailedTorsors, ICollection<ElementId> materials)
         : base(SteelElementChangeType.kJointDesignModuleUseDetailedTorsorsChanged, targetSteelElementId, materials, null)
      {
         _useDetailedTorsors = useDetailedTorsors;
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
         // The value is stored as a full int, not a bool, so any value the caller passes
         // round-trips unchanged.
         ms.Write(BitConverter.GetBytes(_useDetailedTorsors), 0, 4);
      }

      // companion to SaveTo -- this recovers the change from the buffer -- used in opening events (it is expected that derived classes will over-ride this)
      // this is, in some sense, a pure virtual setfrom method
      internal override void SetFrom(Byte[] buff, ref int nIdx)
      {
         if (buff == null)
            return;

         // The base fields come first. Then exactly 4 bytes are read, matching SaveTo.
         base.SetFrom(buff, ref nIdx);
         _useDetailedTorsors = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
      }

      // all change infos must implement this
      internal override bool Execute(Document doc)
      {
         // The base result is ignored. The option change decides the return value.
         base.Execute(doc);
         return ChangesFromRvtImpl.ChangeUseDetailedTorsorsImpl(doc, TargetSteelElementIds.FirstOrDefault(), _useDetailedTorsors);
      }

      // not much to the reporting -- adds the target steel element to the list of really changed ids
      internal override void ReportChanges(RegenClosure rc)
      {
         // this target steel element was changed, but not really featureId
         rc.AddChangedItems(TargetSteelElementIds, RegenInfo.eRegenReason.kNotify);
      }

      int _useDetailedTorsors;
   }
}
