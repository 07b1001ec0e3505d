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
   /// Change record for switching the joint's design module, stored by module name.
   /// </summary>
   internal class ChangeInfo_JointDesignModuleChange : ChangeInfo_JointDesignChange
   {
      public ChangeInfo_JointDesignModuleChange() : base(SteelElementChangeType.kJointDesignModuleChanged) { }

      public ChangeInfo_JointDesignModuleChange(Guid targetSteelElementId, string jointDesignModuleName, ICollection<ElementId> materials)
         : base(SteelElementChangeType.kJointDesignModuleChanged, targetSteelElementId, materials, null)
      {
         _jointDesignModuleName = jointDesignModuleName;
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
         // A null name would throw here, because this field has no default, unlike the name fields
         // in the other records.
         byte[] bName = System.Text.Encoding.Unicode.GetBytes(_jointDesignModuleName);
         ms.Write(BitConverter.GetBytes(bName.Count()), 0, 4);
         ms.Write(bName, 0, bName.Count());
      }

      // companion to SaveTo -- this recovers the change from the buffer -- used in opening events (it is expected that derived classes will over-ride this)
      // this is, in some sense, a pure virtual setfrom method
      internal override void SetFrom(Byte[] buff, ref int nIdx)
      {
         if (buff == null)
            return;

         // The layout after the base fields is a 4-byte byte length followed by UTF-16 bytes,
         // matching SaveTo.
         base.SetFrom(buff, ref nIdx);
         int nNameSize = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
         _jointDesignModuleName = System.Text.Encoding.Unicode.GetString(buff, nIdx, nNameSize);
         nIdx += nNameSize;
      }

      // all change infos must implement this
      internal override bool Execute(Document doc)
      {
         // The base result is ignored. The module switch decides the return value.
         base.Execute(doc);
         return ChangesFromRvtImpl.ChangeJointDesignModuleJointImpl(doc, TargetSteelElementIds.FirstOrDefault(), _jointDesignModuleName);
      }

      // not much to the reporting -- adds the target steel element to the list of really changed ids
      internal override void ReportChanges(RegenClosure rc)
      {
         // this target steel element was changed, but not really featureId
         rc.AddChangedItems(TargetSteelElementIds, RegenInfo.eRegenReason.kNotify);
      }

      string _jointDesignModuleName;
   }
}
