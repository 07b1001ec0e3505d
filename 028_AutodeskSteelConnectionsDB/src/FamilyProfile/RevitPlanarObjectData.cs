/*
 * Builds a planar record (contour, thickness, material, object type) from a Revit floor, wall or
 * structural connection plate. For floors and walls, the contour comes from the element, is
 * shifted by its offset along its own normal, and is scaled to millimetres together with the
 * type's thickness. For plates, the Advance Steel plate object is read inside a read-only
 * fabrication transaction. _data is created only when a contour was obtained, so GetObjectData
 * returns null otherwise.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Wall = Autodesk.Revit.DB.Wall;
using SCSteelCSWrapper = Autodesk.SteelConnections.Wrapper.SCSteelCSWrapper;
using RevitSteelElement = Autodesk.Revit.DB.Steel.SteelProxyElement;
using RevitSteelElementProperties = Autodesk.Revit.DB.Steel.SteelElementProperties;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.SteelConnections.ASRvtGeomConversions;

namespace Autodesk.SteelConnectionsDB.FamilyProfile
{
	class RevitPlanarObjectData : IFamilyProfileDataProvider
	{
		private PlanarObjectData _data;

		public RevitPlanarObjectData( Element element, Document doc )
		{
			if ( element == null || doc == null )
				return;

			ObjectData.StructuralObjectType objectType = ObjectData.StructuralObjectType.Unknown;
			double thickness = 0.0;
			string material = "Concrete";

			Polyline3d contour = null;

			if ( element is Floor || element is Wall )
			{
				double offset = 0.0;
				HelperMethods.GetContourFromElement(element, out contour, out offset );
				// The contour moves along its own normal by the returned offset. An offset of
				// exactly zero skips the transform.
				if ( Math.Abs( offset ) > 0.0 )
				{
					Matrix3d transl = new Matrix3d();
					transl.SetToTranslation( offset * contour.Normal );
					contour.TransformBy( transl );
				}

				if ( element is Floor )
				{
					Floor floor = (Floor)element;
					// The thickness comes from the floor type, in Revit internal units, and stays
					// 0 if the parameter is missing. It is scaled to mm further below.
					Parameter param = floor.FloorType.get_Parameter( BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM );
					if ( param != null )
						thickness = param.AsDouble();

					objectType = ObjectData.StructuralObjectType.Slab;
					material = HelperMethods.GetMaterial( floor.FloorType, doc, out ElementId materialId );
				}
				else
				{
					Wall wall = (Wall)element;
					Parameter param = wall.WallType.get_Parameter( BuiltInParameter.WALL_ATTR_WIDTH_PARAM );
					if ( param != null )
						thickness = param.AsDouble();

					objectType = ObjectData.StructuralObjectType.Wall;
					material = HelperMethods.GetMaterial( wall.WallType, doc, out ElementId materialId );
				}

				// Scaling happens only in the floor/wall branch. The plate branch stores the
				// plate's own thickness and contour as read.
				contour = contour.ScaleToMM();
				thickness = thickness.ScaleToMM();
			}
			else if ( element is RevitSteelElement && element.Category.BuiltInCategory == BuiltInCategory.OST_StructConnectionPlates ) // plate
			{
				ExtObjectId elementId = element.GetExtObjectId( doc );
				// An empty ModelId means there is no Advance Steel object to read, so contour
				// stays null and no record is built.
				if ( !string.IsNullOrEmpty( elementId.ModelId ) )
				{
					using ( FabricationReadOnlyTransaction frt = new FabricationReadOnlyTransaction( doc ) )
					{
						FilerObject asObj = SteelModelManager.Instance.GetASObject( doc, elementId );
						// Objects that are not plates leave contour null, so no record results.
						if ( null != asObj && asObj is PlateBase )
						{
							PlateBase plate = asObj as PlateBase;
							material = "Steel";
							thickness = plate.Thickness;
							objectType = ObjectData.StructuralObjectType.Plate;
							plate.GetBaseContourPolygon( 1, out contour );
						}
					}
				}
			}

			if ( contour != null )
			{
				_data = new PlanarObjectData();
				_data.ObjectType = objectType;
				_data.Contour = contour;
				_data.Thickness = thickness;
				_data.Material = material;
				_data.IsConcreteObject = element.IsConcreteObject();

				// The detached flag is copied only when steel properties exist. Otherwise it keeps
				// its default of false.
				RevitSteelElementProperties steelProperties = RevitSteelElementProperties.GetSteelElementProperties( element );
				if(steelProperties != null)
				{
					_data.IsDetachedFromFamily = steelProperties.IsDetachedFromFamily;
				}
			}
		}

		public ObjectData GetObjectData()
		{
			return _data;
		}
	}
}
