/*
 * Captures an Advance Steel beam into a BeamData record once, at construction: the start
 * coordinate system's normal, the profile type and its section names, mirroring, reference axis,
 * end points, offsets, column role and material, plus length offsets for concrete beams.
 * GetObjectData then hands back that same record, so its values reflect the beam as it was when
 * this object was built.
 */
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;

using Beam = Autodesk.AdvanceSteel.Modelling.Beam;
using ConcreteBeam = Autodesk.AdvanceSteel.Modelling.ConcreteBeam;

namespace Autodesk.SteelConnectionsDB.FamilyProfile
{
   class ASBeamProfileData : IFamilyProfileDataProvider
   {
      BeamData _data;
      public ASBeamProfileData(Beam beam)
      {
         _data = new BeamData();

         #region Orientation
         // Only the normal of the start coordinate system is stored; the origin and the X and Y
         // directions are read but discarded.
         beam.PhysCSStart.GetCoordSystem(out Autodesk.AdvanceSteel.Geometry.Point3d orig,
                                               out Autodesk.AdvanceSteel.Geometry.Vector3d _dirX,
                                               out Autodesk.AdvanceSteel.Geometry.Vector3d _dirY,
                                               out Autodesk.AdvanceSteel.Geometry.Vector3d normal);
         #endregion

         Autodesk.AdvanceSteel.Profiles.ProfileType proftype = beam.GetProfType();
         proftype.GetSectionClass(out string sectsize, out string sectclass);

         _data.ProfTypeInternalName = proftype.InternalName;
         _data.ProfType = proftype;
         _data.IsMirrored = beam.IsCrossSectionMirrored;
         _data.Normal = normal;
         _data.RefAxis = (int)beam.RefAxis;
         _data.StartPoint = beam.GetPointAtStart();
         _data.EndPoint = beam.GetPointAtEnd();
         _data.OffsetOnY = beam.Offsets.x;
         _data.OffsetOnZ = beam.Offsets.y;
         // True when the role string contains "Column" anywhere, compared case-sensitively.
         _data.IsColumn = ((ConstructionElement)beam).Role.Contains("Column");

         _data.SectionClass = sectclass;
         // SectionSize takes the profile's RunName, not the size string returned by
         // GetSectionClass.
         _data.SectionSize = proftype.RunName;
         // The full name joins the section class and run name with a fixed separator string.
         _data.FullSectionName = sectclass + "#@§@#" + proftype.RunName;

         _data.Material = ((AtomicElement)beam).Material;

         // Cut-backs are filled only for concrete beams; for other beams they keep BeamData's
         // defaults.
         if (beam is ConcreteBeam)
         {
            beam.GetLengthOffset(out double startOffset, out double endOffset);
            _data.StartCutBack = startOffset;
            _data.EndCutBack = endOffset;
         }

      }
      public ObjectData GetObjectData()
      {
         return _data;
      }

   }
}
