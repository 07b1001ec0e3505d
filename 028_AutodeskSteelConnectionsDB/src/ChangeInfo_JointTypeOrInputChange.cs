using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Worksharing;


namespace Autodesk.SteelConnectionsDB
{
   /// <summary>
   /// Change record for a joint whose type or inputs were edited. It keeps the name, input guids
   /// with points, schema id, an optional filer taken from the type, two flags and extra input
   /// points, so the edit can be written to the log and replayed.
   /// </summary>
   internal class ChangeInfo_JointTypeOrInputChange : ChangeInfo_BasicChange
   {
      public ChangeInfo_JointTypeOrInputChange() : base(SteelElementChangeType.kJointTypeOrInputChanged) { }

      /// <summary>
      /// The ref arguments hand over ownership. Each one is set to null after its value is stored,
      /// so the caller can no longer dispose or reuse the filer and lists, and Dispose here
      /// releases them.
      /// </summary>
      public ChangeInfo_JointTypeOrInputChange(Guid targetSteelElementId, string jointName, 
         ref List<Tuple<Guid, Point3d>> jointInputInformation, ElementId schId, ref Autodesk.AdvanceSteel.ConstructionTypes.IFiler filer,
         bool bTypeChanged, bool bTryToOverrideFilerFromType, ref List<Autodesk.Revit.DB.Structure.ConnectionInputPoint> additionalInputPoints)
         : base(SteelElementChangeType.kJointTypeOrInputChanged, targetSteelElementId)
      {
         _jointName = jointName;
         _jointInputInformation = jointInputInformation;
         jointInputInformation = null;
         _schId = schId;
         _jointFilerFromType = filer;
         filer = null;
         _bTypeChanged = bTypeChanged;
         _bTryToOverrideFilerFromType = bTryToOverrideFilerFromType;
         _additionalInputPoints = additionalInputPoints;
         additionalInputPoints = null;
      }

      // only derived classes should over-ride this
      public override string Description
      {
         get { return Properties.Resources.ChangeInfo_JointTypeOrInputChange; }
      }

      // this is, in some sense, a pure virtual save method -- callers who call it, pass a memory stream for persistence
      internal override void SaveTo(MemoryStream ms)
      {
         base.SaveTo(ms);

         // name
         byte[] bName = System.Text.Encoding.Unicode.GetBytes(_jointName);
         // The name is written as a 4-byte length followed by UTF-16 bytes. For example "ABC"
         // becomes length 6 and then 6 bytes. SetFrom reads the two in the same order.
         ms.Write(BitConverter.GetBytes(bName.Count()), 0, 4);
         ms.Write(bName, 0, bName.Count());

         // input information
         ms.Write(BitConverter.GetBytes(_jointInputInformation.Count), 0, 4);
         // Each entry is a 16-byte guid followed by the point. A null list throws here, so callers
         // must always supply one.
         foreach (Tuple<Guid, Point3d> jI in _jointInputInformation)
         {
            ms.Write(jI.Item1.ToByteArray(), 0, 16);
            SteelModelUtilities.SaveTo(jI.Item2, ms);
         }

         // schema id
         ms.Write(BitConverter.GetBytes(_schId.IntegerValue), 0, 4);

         // joint filer from type, this could be nothing at all
         MemoryStream mMem = new MemoryStream();
         // A filer is always written, even when there is none, by saving an empty MemoryFiler
         // instead. This keeps the stream layout fixed so SetFrom can read the filer field without
         // any flag.
         if (_jointFilerFromType != null)
         {
            SteelModelUtilities.SaveTo(_jointFilerFromType, mMem);
         }
         else
         {
            Autodesk.AdvanceSteel.ConstructionTypes.IFiler filer = new MemoryFiler();
            SteelModelUtilities.SaveTo(filer, mMem);
         }
         // Only the written part of the buffer is copied. GetBuffer can return spare capacity past
         // Position.
         ms.Write(mMem.GetBuffer(), 0, (int)mMem.Position);

         // type changed
         ms.Write(BitConverter.GetBytes(_bTypeChanged), 0, 1);

         // try to override from type
         ms.Write(BitConverter.GetBytes(_bTryToOverrideFilerFromType), 0, 1);

         // input points
         if (_additionalInputPoints != null)
         {
            ms.Write(BitConverter.GetBytes(_additionalInputPoints.Count), 0, 4);
            foreach (Autodesk.Revit.DB.Structure.ConnectionInputPoint ip in _additionalInputPoints)
            {
               ms.Write(ip.Id.ToByteArray(), 0, 16);
               SteelModelUtilities.SaveTo(ip.Point, ms);
            }
         }
         else
         {
            // A null list of extra points is stored as a count of zero, so after a round trip it
            // reads back as an empty list, not null.
            ms.Write(BitConverter.GetBytes(0), 0, 4);
         }
      }

      // companion to SaveTo -- this recovers the change from the buffer -- used in opening events (it is expected that derived classes will over-ride this)
      // this is, in some sense, a pure virtual setfrom method
      internal override void SetFrom(Byte[] buff, ref int nIdx)
      {
         if (buff == null)
            return;

         // The base fields come first in the stream, so the base must be read before this class's
         // own fields. The read order below must match SaveTo field for field.
         base.SetFrom(buff, ref nIdx);

         // name
         int nNameSize = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
         // The stored length is in bytes, not characters, and matches the UTF-16 encoding used in
         // SaveTo.
         _jointName = System.Text.Encoding.Unicode.GetString(buff, nIdx, nNameSize);
         nIdx += nNameSize;

         // input information
         Byte[] bTempId = new byte[16];
         _jointInputInformation = new List<Tuple<Guid, Point3d>>();
         int nCount = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
         for (int i = 0; i < nCount; i++)
         {
            // bTempId is reused for every guid. This works because new Guid copies the bytes it is
            // given.
            Array.Copy(buff, nIdx, bTempId, 0, 16);
            nIdx += 16;
            _jointInputInformation.Add(Tuple.Create(new Guid(bTempId), SteelModelUtilities.DeserializePoint3d(buff, ref nIdx)));
         }

         // schema id
         int nSchIdValue = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
         // The schema id is stored as 32 bits, so it is rebuilt from an int here.
         _schId = new ElementId(nSchIdValue);

         // filer
         _jointFilerFromType = SteelModelUtilities.DeserializeFiler(buff, ref nIdx);

         // type changed
         _bTypeChanged = BitConverter.ToBoolean(buff, nIdx);
         nIdx += 1;

         // try to override from type
         _bTryToOverrideFilerFromType = BitConverter.ToBoolean(buff, nIdx);
         nIdx += 1;

         // input points
         _additionalInputPoints = new List<Autodesk.Revit.DB.Structure.ConnectionInputPoint>();
         nCount = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
         for (int i = 0; i < nCount; i++)
         {
            Array.Copy(buff, nIdx, bTempId, 0, 16);
            nIdx += 16;
            _additionalInputPoints.Add(new Autodesk.Revit.DB.Structure.ConnectionInputPoint(SteelModelUtilities.DeserializeXYZ(buff, ref nIdx), new Guid(bTempId)));
         }
      }

      // all change infos must implement this
      internal override bool Execute(Document doc)
      {
         // Only the first target id is passed. If there are no targets, this is Guid.Empty.
         return ChangesFromRvtImpl.JointTypeOrInputChanged(doc, _schId, _jointName, TargetSteelElementIds.FirstOrDefault(), _jointInputInformation, 
            _jointFilerFromType, _bTypeChanged, _bTryToOverrideFilerFromType, _additionalInputPoints);
      }

      // not much to the reporting -- adds the target steel element to the list of really changed ids
      internal override void ReportChanges(RegenClosure rc)
      {
         // this target steel element was changed, but not really featureId
         rc.AddChangedItems(TargetSteelElementIds, RegenInfo.eRegenReason.kHardChange);

         // however the special guids that identify certain Revit inputs probably were changed, but not the whole target steel element.
         // ask for a update for those features too
         List<Guid> sl = new List<Guid>();   
         // Input guids are reported as feature changes as well, so features tied to those inputs
         // regenerate even when the whole element does not.
         foreach (Tuple<Guid, Point3d> jI in _jointInputInformation)
         {
            sl.Add(jI.Item1);
         }
         rc.AddChangedItems(sl, RegenInfo.eRegenReason.kHardFeatureChanged);
      }

      string _jointName = "";
      List<Tuple<Guid, Point3d>> _jointInputInformation;
      ElementId _schId = ElementId.InvalidElementId;
      List<Autodesk.Revit.DB.Structure.ConnectionInputPoint> _additionalInputPoints;
      Autodesk.AdvanceSteel.ConstructionTypes.IFiler _jointFilerFromType;
      bool _bTypeChanged;
      bool _bTryToOverrideFilerFromType;

      #region IDisposable Support
      private bool disposedValue = false; // To detect redundant calls

      /// <summary>
      /// Releases the filer, the input points and the extra points that this object took over in
      /// its constructor. The flag makes repeated calls do nothing.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (!disposedValue)
         {
            if (disposing)
            {
               if (_jointFilerFromType != null)
               {
                  _jointFilerFromType.Dispose();
               }
               if (_jointInputInformation != null)
               {
                  foreach (Tuple<Guid, Point3d> t in _jointInputInformation)
                  {
                     t.Item2?.Dispose();
                  }
                  _jointInputInformation.Clear();
               }
               if (_additionalInputPoints != null)
               {
                  foreach (Autodesk.Revit.DB.Structure.ConnectionInputPoint t in _additionalInputPoints)
                  {
                     t.Dispose();
                  }
                  _additionalInputPoints.Clear();
               }
            }
            // Fields are cleared even when disposing is false, so no later call reaches these
            // references.
            _additionalInputPoints = null;
            _jointInputInformation = null;
            _jointFilerFromType = null;
            disposedValue = true;
         }

         base.Dispose(disposing);
      }
      #endregion
   }
}
