/*
 * Builds Advance Steel model objects from ObjectData records taken from a Revit document, and
 * updates existing beams to match new data. Create picks one private builder per structural object
 * type. Each builder constructs the object and writes it with WriteToDb, and sets material, role
 * and other properties only after that call returns a non-null id. Update compares new beam data
 * with data read back from the beam and reapplies geometry, rotation, profile and properties only
 * when they differ. GetProfType builds the dynamic profile type that the beam builders and Update
 * read from BeamData.ProfType.
 */
using System;
using System.Linq;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Profiles;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.SteelConnections.ASDynamicProfiles;

using Autodesk.Revit.DB;
using Autodesk.SteelConnections.ASRvtModeler;
using Autodesk.Revit.DB.Structure.StructuralSections;
using Autodesk.SteelConnections.ASRvtFamilyMapping;

namespace Autodesk.SteelConnectionsDB.FamilyProfile
{
	/// <summary>
	/// Creates and updates AdSteel objects.
	/// </summary>
	static internal class ASCreator
	{
        /// <summary>
        /// Returns ObjectId.kNull for an object type with no case below and whenever the chosen
        /// builder fails; doc is passed only to the three beam-based builders.
        /// </summary>
        internal static ObjectId Create(Autodesk.Revit.DB.Document doc, ObjectData data)
        {
            ObjectId id = ObjectId.kNull;
            switch (data.ObjectType)
            {
                case ObjectData.StructuralObjectType.Beam:
                    id = CreateBeam(doc, (BeamData)data);
                    break;
                case ObjectData.StructuralObjectType.ConcreteBeam:
                    id = CreateConcreteBeam(doc, (BeamData)data);
                    break;
                case ObjectData.StructuralObjectType.FootingContinuous:
                    id = CreateFootingC(doc, (BeamData)data);
                    break;
                case ObjectData.StructuralObjectType.FootingIsolated:
                    id = CreateFootingI((FootingIsolatedData)data);
                    break;
                case ObjectData.StructuralObjectType.Slab:
                    id = CreateSlab((PlanarObjectData)data);
                    break;
                case ObjectData.StructuralObjectType.Wall:
                    id = CreateWall((PlanarObjectData)data);
                    break;
            }
            return id;
        }

        /// <summary>
        /// Changes nothing unless a beam is given and objData is a BeamData; the old data is
        /// rebuilt from the beam itself, so the comparison is against the model's current state.
        /// </summary>
        internal static void Update(Autodesk.Revit.DB.Document doc, ObjectData objData, Beam beam)
        {
            BeamData newBD = objData as BeamData;
            if(beam != null  && newBD != null)
            {
                ASBeamProfileData asBPD = new ASBeamProfileData(beam);
                BeamData oldBD = null;
                if (asBPD != null)
				{
                    oldBD = asBPD.GetObjectData() as BeamData ;
            	}

                ProfileType newAsProf = newBD.ProfType;
                ProfilesManager.RegisterDynamic(newAsProf);

                //register dynamic profile type to get full profile type internal name
                //it's not necessary to register imported predefined profiles comint from external DWG titleblocks
                if (newAsProf != null && newAsProf.Type != ProfileType.eProfType.kUnsupported)
                {
                    newBD.ProfTypeInternalName = newAsProf.InternalName;
                }

                // Every change below is skipped when the new data equals the data read back from
                // the beam, so repeated updates with the same data leave the beam untouched.
                if (!newBD.IsEqualTo(oldBD))
                {
                    beam.TransformBy(Matrix3d.kIdentity);

                    // set new orientation
                    beam.SetStartEndPoints(newBD.StartPoint, newBD.EndPoint);
				    // Reads the beam's coordinate system after the new start and end points are
				    // set, so the rotation is measured from the updated axes.
				    Vector3d axisX, axisY, axisZ;
				    Autodesk.AdvanceSteel.Geometry.Point3d ol;
                    beam.CS.GetCoordSystem(out ol, out axisX, out axisY, out axisZ);
                    // Angle from the current Z axis to the new normal, measured about the X axis
                    // and converted from radians to degrees, e.g. π/2 becomes 90.
                    double angle = axisZ.GetAngleTo(newBD.Normal, axisX) * 180 / Math.PI;
                    beam.SetXRotation(angle);

                    //if ProfTypeInternalName changed, change profile for dynamic family only.
                    string string1;
                    string string2;

                    // The profile is swapped only when the internal name is non-empty, the element
                    // is enabled for dynamic profiles and the name splits into two parts, which
                    // are passed to ChangeProfile.
                    if (String.IsNullOrEmpty(newBD.ProfTypeInternalName) == false &&
                        DynamicProfiles.IsEnabledForElement(objData) && FamilyDescriptor.SplitInternalName(newAsProf.InternalName, out string1, out string2))
                    {
                        beam.ChangeProfile(string1, string2);
                    }

                    beam.RefAxis = (Beam.eRefAxis)newBD.RefAxis;
                    beam.Offsets = new Vector2d(newBD.OffsetOnY, newBD.OffsetOnZ);
                    beam.SetCrossSectionMirrored(newBD.IsMirrored, true);
					beam.Material = newBD.Material;
                }
            }
        }

        /// <summary>
        /// Returns kNull when the data has no profile type; a new beam gets role "Column" when
        /// IsColumn is set and "Rafter" otherwise.
        /// </summary>
        private static ObjectId CreateBeam(Autodesk.Revit.DB.Document doc, BeamData data)
        {
            ObjectId id = ObjectId.kNull;

            ProfileType asProf = data.ProfType;

			ProfilesManager.RegisterDynamic(asProf);

			if (asProf == null)
            {
                return id;
			}

            // The beam is built from the profile's internal name, so the profile type is
            // registered first.
            StraightBeam straightBeam = new StraightBeam(asProf.InternalName, data.StartPoint,
                 data.EndPoint, data.Normal);
            if(straightBeam != null)
            {
                id = straightBeam.WriteToDb();
                if(id != ObjectId.kNull)
                {
                    straightBeam.RefAxis = (Beam.eRefAxis)data.RefAxis;
                    straightBeam.Offsets = new Vector2d(data.OffsetOnY, data.OffsetOnZ);
                    straightBeam.SetCrossSectionMirrored(data.IsMirrored);

					straightBeam.Material = data.Material;
                    straightBeam.Role = data.IsColumn ? "Column" : "Rafter";
                }
            }

            return id;
        }

        /// <summary>
        /// Like CreateBeam, but builds a ConcreteBeam with role "Foundation" and can apply
        /// cut-backs at its ends.
        /// </summary>
        private static ObjectId CreateConcreteBeam(Autodesk.Revit.DB.Document doc, BeamData data)
		{
			ObjectId id = ObjectId.kNull;

			ProfileType asProf = data.ProfType;

			ProfilesManager.RegisterDynamic(asProf);

			if (asProf == null)
			{
				return id;
			}

			Autodesk.AdvanceSteel.Modelling.ConcreteBeam cBeam = new ConcreteBeam(asProf.InternalName,
			 data.StartPoint, data.EndPoint, data.Normal);
			if (cBeam != null)
			{
				id = cBeam.WriteToDb();
				if (id != ObjectId.kNull)
				{
					cBeam.RefAxis = (Beam.eRefAxis)data.RefAxis;
					cBeam.Offsets = new Vector2d(data.OffsetOnY, data.OffsetOnZ);
                    // SetLengthOffset is called only when at least one cut-back is non-zero, e.g.
                    // start 0 and end 0.05 gives SetLengthOffset(0, 0.05); with both zero the call
                    // is skipped.
                    if(Math.Abs(data.StartCutBack) >  0 || Math.Abs(data.EndCutBack) > 0)
                    {
                        cBeam.SetLengthOffset(data.StartCutBack, data.EndCutBack);
                    }
                    cBeam.SetCrossSectionMirrored(data.IsMirrored);
					cBeam.Material = data.Material;
					cBeam.Role = "Foundation";
				}
			}
            return id;
		}

		/// <summary>
		/// A continuous footing is also a ConcreteBeam, but only material and role are set:
		/// reference axis, offsets, cut-backs and mirroring from the data are not applied.
		/// </summary>
		private static ObjectId CreateFootingC(Autodesk.Revit.DB.Document doc, BeamData data)
		{
			ObjectId id = ObjectId.kNull;

			ProfileType asProf = data.ProfType;

			ProfilesManager.RegisterDynamic(asProf);

			if (asProf == null)
			{
				return id;
			}

			Autodesk.AdvanceSteel.Modelling.ConcreteBeam cBeam = new ConcreteBeam(asProf.InternalName, data.StartPoint, data.EndPoint, data.Normal);
			if (cBeam != null)
			{
				id = cBeam.WriteToDb();
				if (id != ObjectId.kNull)
				{
					cBeam.Material = data.Material;
					cBeam.Role = "Foundation";
				}
			}

			return id;
		}

		/// <summary>
		/// Returns kNull for an empty contour; otherwise the slab lies in the plane through the
		/// first contour vertex with the contour normal.
		/// </summary>
		private static ObjectId CreateSlab(PlanarObjectData data)
		{
			ObjectId slabId = ObjectId.kNull;

			if (data.Contour.Vertices.Length > 0)
			{
				Slab slab = new Slab(new Autodesk.AdvanceSteel.Geometry.Plane(data.Contour.Vertices[0], data.Contour.Normal), data.Contour.Vertices);

				if (slab != null)
				{
					slabId = slab.WriteToDb();
					if (slabId != ObjectId.kNull)
					{
						slab.Material = data.Material;
						slab.Thickness = data.Thickness;
						slab.Portioning = 0.5;                 // this seems to be always the value in the files That came from Seg
						// Slabs get role "Foundation", the same as walls and footings.
						slab.Role = "Foundation";
					}
				}
			}

			return slabId;
		}

		/// <summary>
		/// Same steps as CreateSlab, building a Wall from the contour plane and vertices.
		/// </summary>
		private static ObjectId CreateWall(PlanarObjectData data)
		{
			ObjectId wallId = ObjectId.kNull;

			if (data.Contour.Vertices.Length > 0)
			{
				Autodesk.AdvanceSteel.Modelling.Wall wall = new Autodesk.AdvanceSteel.Modelling.Wall(new Autodesk.AdvanceSteel.Geometry.Plane(data.Contour.Vertices[0], data.Contour.Normal), data.Contour.Vertices);

				if (wall != null)
				{
					wallId = wall.WriteToDb();
					if (wallId != ObjectId.kNull)
					{
						wall.Material = data.Material;
						wall.Thickness = data.Thickness;
						wall.Portioning = 0.5;                  // this seems to be always the value in the files That came from Seg
						wall.Role = "Foundation";
					}
				}
			}

			return wallId;
		}

		/// <summary>
		/// The footing is created at the origin in the XY plane with the given length and width,
		/// then moved into place after it is written.
		/// </summary>
		private static ObjectId CreateFootingI(FootingIsolatedData data)
		{
			ObjectId id = ObjectId.kNull;

			FootingIsolated footing = new FootingIsolated(new Autodesk.AdvanceSteel.Geometry.Plane(Point3d.kOrigin, Vector3d.kZAxis), Point3d.kOrigin, data.Length, data.Width);
			if (footing != null)
			{
				id = footing.WriteToDb();
				if (id != ObjectId.kNull)
				{
					Matrix3d mat = new Matrix3d();
					// The translation vector is Origin minus the origin point, e.g. Origin (2, 3,
					// 0) moves the footing by (2, 3, 0).
					mat.SetToTranslation(data.Origin - Point3d.kOrigin);
					footing.TransformBy(mat);

					footing.Material = data.Material;
					// The footing's thickness is taken from the data's Height.
					footing.Thickness = data.Height;
					footing.Portioning = 0.5;
					footing.Role = "Foundation";
				}
			}

			return id;
		}

		/// <summary>
		/// Returns null for elements that are not family instances, when no structural definition
		/// data is found, or when no dynamic profile type can be built from the section.
		/// </summary>
		internal static ProfileType GetProfType(Autodesk.Revit.DB.Document doc, Element element, string sectionClass = "", string sectionSize = "")
		{
			if (element is FamilyInstance)
			{
				StructuralElementDefinitionData sectionTypeData = DynamicProfiles.GetStructuralElementDefinitionData(doc, element.Id);
				if (sectionTypeData == null)
				{
					return null;
				}

				ProfileType dynProfType = ASDynamicProfileCreator.CreateDynamicProfType(sectionTypeData.Section, doc);
				if (dynProfType != null)
				{
					// GUI section names are set only when both class and size are given; with the
					// default empty strings this step is skipped.
					if (!String.IsNullOrEmpty(sectionClass) && !String.IsNullOrEmpty(sectionSize))
					{
						dynProfType.SetGUIProfSectionNames(sectionClass, sectionSize);
					}
					// The profile is validated before it is returned.
					ProfilesManager.ValidateProfile(dynProfType);
					return dynProfType;
				}
			}
			return null;
		}
	}
}
