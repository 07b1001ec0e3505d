/*
 * Records a request to create a joint as a change object that can be written to a memory stream,
 * rebuilt from a byte buffer, replayed against a Revit document and reported for regeneration. The
 * constructors take ownership of the filer and list arguments by nulling the caller's references.
 * SaveTo and SetFrom must handle the sections in the same order: base data, name, filer, input
 * information, schema id, then additional input points. Execute passes the stored data to
 * ChangesFromRvtImpl.CreateJoint, and Dispose releases the filer and the point objects held.
 */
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
   internal class ChangeInfo_CreateJoint : ChangeInfo_BasicChange
   {
      /// <summary>
      /// Leaves the name empty, the schema id invalid and the lists null; SetFrom is what fills
      /// them from a buffer.
      /// </summary>
      public ChangeInfo_CreateJoint() : base(SteelElementChangeType.kCreateJoint) { }

      /// <summary>
      /// Each ref argument is stored in a field and then set to null, so the caller loses its
      /// reference and this object alone disposes the filer, the input list and the points.
      /// </summary>
      public ChangeInfo_CreateJoint(Guid targetSteelElementId, string jointName, ref Autodesk.AdvanceSteel.ConstructionTypes.IFiler jointFiler,
         ref List<Tuple<Guid, Point3d>> jointInputInformation, ElementId schId, ref List<Autodesk.Revit.DB.Structure.ConnectionInputPoint> additionalInputPoints)
         : base(SteelElementChangeType.kCreateJoint, targetSteelElementId)
      {
         _jointName = jointName;
         _jointFiler = jointFiler;
         jointFiler = null;
         _jointInputInformation = jointInputInformation;
         jointInputInformation = null;
         _schId = schId;
         _additionalInputPoints = additionalInputPoints;
         additionalInputPoints = null;
      }

      /// <summary>
      /// Same hand-over as the other constructor, but with no additional input points, so SaveTo
      /// writes a zero count for them.
      /// </summary>
      public ChangeInfo_CreateJoint(Guid targetSteelElementId, string jointName, ref MemoryFiler jointFiler,
         ref List<Tuple<Guid, Point3d>> jointInputInformation, ElementId schId)
         : base(SteelElementChangeType.kCreateJoint, targetSteelElementId)
      {
         _jointName = jointName;
         _jointFiler = jointFiler;
         jointFiler = null;
         _jointInputInformation = jointInputInformation;
         jointInputInformation = null;
         _schId = schId;
         _additionalInputPoints = null;
      }

      // only derived classes should over-ride this
      public override string Description
      {
         get { return Properties.Resources.ChangeInfo_CreateJoint; }
      }

      // this is, in some sense, a pure virtual save method -- callers who call it, pass a memory stream for persistence
      internal override void SaveTo(MemoryStream ms)
      {
         base.SaveTo(ms);

         // name
         byte[] bName = System.Text.Encoding.Unicode.GetBytes(_jointName);
         // The prefix is a byte count, not a character count: Unicode here is UTF-16, so a name of
         // 5 characters writes 10 and then 10 bytes.
         ms.Write(BitConverter.GetBytes(bName.Count()), 0, 4);
         ms.Write(bName, 0, bName.Count());

         // filer
         MemoryStream mMem = new MemoryStream();
         // When no filer is held, an empty MemoryFiler is written instead, so DeserializeFiler in
         // SetFrom always finds a filer record at this position.
         if (_jointFiler != null)
            SteelModelUtilities.SaveTo(_jointFiler, mMem);
         else
         {
            Autodesk.AdvanceSteel.ConstructionTypes.IFiler filer = new MemoryFiler();
            SteelModelUtilities.SaveTo(filer, mMem);
         }
         // GetBuffer can return more bytes than were written, so Position limits the copy to the
         // filer data.
         ms.Write(mMem.GetBuffer(), 0, (int)mMem.Position);

         // input information
         ms.Write(BitConverter.GetBytes(_jointInputInformation.Count), 0, 4);
         foreach (Tuple<Guid, Point3d> jI in _jointInputInformation)
         {
            // Each entry is a 16-byte Guid followed by the point in SteelModelUtilities format,
            // the order SetFrom reads them back.
            ms.Write(jI.Item1.ToByteArray(), 0, 16);
            SteelModelUtilities.SaveTo(jI.Item2, ms);
         }

         // schema id
         ms.Write(BitConverter.GetBytes(_schId.IntegerValue), 0, 4);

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
            // A zero count keeps the layout fixed when the list is null; after SetFrom such a
            // record yields an empty list, not null.
            ms.Write(BitConverter.GetBytes(0), 0, 4);
         }
      }

      // companion to SaveTo -- this recovers the change from the buffer -- used in opening events (it is expected that derived classes will over-ride this)
      // this is, in some sense, a pure virtual setfrom method
      internal override void SetFrom(Byte[] buff, ref int nIdx)
      {
         // A null buffer leaves the fields and nIdx untouched.
         if (buff == null)
            return;

         // nIdx is a shared cursor: the base class reads its part first, each section here
         // advances it by the bytes it consumes, and it ends just past this record.
         base.SetFrom(buff, ref nIdx);

         // name
         int nNameSize = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
         _jointName = System.Text.Encoding.Unicode.GetString(buff, nIdx, nNameSize);
         nIdx += nNameSize;

         // filer
         _jointFiler = SteelModelUtilities.DeserializeFiler(buff, ref nIdx);

         // input information
         Byte[] bTempId = new byte[16];
         _jointInputInformation = new List<Tuple<Guid, Point3d>>();
         int nCount = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
         for (int i = 0; i < nCount; i++)
         {
            // Guid is a value type built from the bytes when constructed, so one scratch array can
            // be reused for every entry.
            Array.Copy(buff, nIdx, bTempId, 0, 16);
            nIdx += 16;
            _jointInputInformation.Add(Tuple.Create(new Guid(bTempId), SteelModelUtilities.DeserializePoint3d(buff, ref nIdx)));
         }

         // schema id
         int nSchIdValue = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
         // Rebuilds the id from the 32-bit IntegerValue that SaveTo wrote.
         _schId = new ElementId(nSchIdValue);

         // input points
         _additionalInputPoints = new List<Autodesk.Revit.DB.Structure.ConnectionInputPoint>();
         nCount = BitConverter.ToInt32(buff, nIdx);
         nIdx += 4;
         for (int i = 0; i < nCount; i++)
         {
            Array.Copy(buff, nIdx, bTempId, 0, 16);
            nIdx += 16;
            // The stream holds the Guid before the point, while the constructor takes the point
            // first.
            _additionalInputPoints.Add(new Autodesk.Revit.DB.Structure.ConnectionInputPoint(SteelModelUtilities.DeserializeXYZ(buff, ref nIdx), new Guid(bTempId)));
         }
      }

      // all change infos must implement this
      internal override bool Execute(Document doc)
      {
         // Only the first target steel element id is used; with no targets FirstOrDefault gives
         // Guid.Empty.
         return ChangesFromRvtImpl.CreateJoint(doc, TargetSteelElementIds.FirstOrDefault(), _schId, _jointName, _jointFiler, _jointInputInformation, _additionalInputPoints);
      }

      // not much to the reporting -- adds the joint input guids to the list of changed ids
      internal override void ReportChanges(RegenClosure rc)
      {
         // however the special guids that identify certain Revit inputs probably were changed, but not the whole target steel element.
         // ask for a update for those features too
         List<Guid> sl = new List<Guid>();
         // Only the input Guids are reported, as hard feature changes; the target element itself
         // is not added here.
         foreach (Tuple<Guid, Point3d> jI in _jointInputInformation)
         {
            sl.Add(jI.Item1);
         }
         rc.AddChangedItems(sl, RegenInfo.eRegenReason.kHardFeatureChanged);
      }

      string _jointName = "";
      Autodesk.AdvanceSteel.ConstructionTypes.IFiler _jointFiler;
      List<Tuple<Guid, Point3d>> _jointInputInformation;
      ElementId _schId = ElementId.InvalidElementId;
      List<Autodesk.Revit.DB.Structure.ConnectionInputPoint> _additionalInputPoints;

      #region IDisposable Support
      private bool disposedValue = false; // To detect redundant calls

      /// <summary>
      /// Filer and point objects are disposed only when disposing is true; the fields are nulled
      /// either way, and disposedValue makes later calls skip straight to the base.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (!disposedValue)
         {
            if (disposing)
            {
               if (_jointFiler != null)
               {
                  _jointFiler.Dispose();
               }
               if (_jointInputInformation != null)
               {
                  foreach (Tuple<Guid, Point3d> t in _jointInputInformation)
                  {
                     // The null-conditional call skips entries whose point is null.
                     t.Item2?.Dispose();
                  }
                  _jointInputInformation.Clear();
               }
               if (_additionalInputPoints != null)
               {
                  foreach ( Autodesk.Revit.DB.Structure.ConnectionInputPoint t in _additionalInputPoints)
                  {
                     t.Dispose();
                  }
                  _additionalInputPoints.Clear();
               }
            }
            _additionalInputPoints = null;
            _jointInputInformation = null;
            _jointFiler = null;
            disposedValue = true;
         }

         // Runs on every call, including repeated ones, leaving the base class its own guard.
         base.Dispose(disposing);
      }
      #endregion
   }
}
