/*
 * Builds an isolated-footing record from a Revit family instance. It reads the footing's plan
 * dimensions and thickness, converts them to millimetres, fills in defaults for zero values, and
 * places an origin that is checked against the element's bounding box. GetObjectData returns that
 * record, or null when the constructor rejected the element.
 */
using Autodesk.Revit.DB;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB.Steel;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.SteelConnections.ASRvtGeomConversions;

namespace Autodesk.SteelConnectionsDB.FamilyProfile
{
	class RevitIsolatedFootingData : IFamilyProfileDataProvider
	{
		private FootingIsolatedData _data;

		public RevitIsolatedFootingData( Element element, Document doc )
		{
			// Any element that is not a footing family instance leaves _data null, so
			// GetObjectData returns null.
			if ( element == null || !( element is FamilyInstance ) || !( (FamilyInstance)element ).IsFooting() )
				return;

			FamilyInstance foundationElement = (FamilyInstance)element;
			double length = 0.0, width = 0.0, height = 0.0;
			Parameter param = null;
			// The type (Symbol) parameter is tried first, then the same built-in parameter on the
			// instance.
			param = foundationElement.Symbol.get_Parameter( BuiltInParameter.STRUCTURAL_FOUNDATION_WIDTH );
			if ( param == null )
				param = foundationElement.get_Parameter( BuiltInParameter.STRUCTURAL_FOUNDATION_WIDTH );
			length = param.GetParameterValue<double>().ScaleToMM();

			param = foundationElement.Symbol.get_Parameter( BuiltInParameter.STRUCTURAL_FOUNDATION_LENGTH );
			if ( param == null )
				param = foundationElement.get_Parameter( BuiltInParameter.STRUCTURAL_FOUNDATION_LENGTH );
			width = param.GetParameterValue<double>().ScaleToMM();

			// Here the order is reversed: the instance is tried first, then the type, and the
			// parameter is found by name rather than by built-in id.
			param = foundationElement.LookupParameter( "Thickness" );
			if ( param == null )
				param = foundationElement.Symbol.LookupParameter( "Thickness" );
			// With no thickness parameter, height is derived as volume in m³ divided by plan area
			// in m², then converted to mm. Example: 2000 × 1500 mm with 1.5 m³ gives 1.5 / (2.0 ×
			// 1.5) = 0.5 m, so 500 mm. The zero checks keep the division from running on a zero
			// area.
			if ( param == null )
			{
				param = foundationElement.get_Parameter( BuiltInParameter.STRUCTURAL_FOUNDATION_VOLUME );
				double volume = param.GetParameterValue<double>().ScaleToMetersCubed();
				if ( !HelperMethods.ISEQUAL( length, 0.0, 0.0001 ) && !HelperMethods.ISEQUAL( width, 0.0, 0.0001 ) && !HelperMethods.ISEQUAL( volume, 0.0, 0.0001 ) )
				{
					double t = volume / ( length / 1000.0 * width / 1000.0 );
					height = t * 1000.0;
				}
			}
			else
				height = param.GetParameterValue<double>().ScaleToMM();

			// Sizes within 0.0001 of zero fall back to 80 × 80 × 40 mm, so the record never holds
			// a zero dimension.
			if ( HelperMethods.ISEQUAL( length, 0.0, 0.0001 ) )
				length = 80.0;
			if ( HelperMethods.ISEQUAL( width, 0.0, 0.0001 ) )
				width = 80.0;
			if ( HelperMethods.ISEQUAL( height, 0.0, 0.0001 ) )
				height = 40.0;

			_data = new FootingIsolatedData();
			_data.ObjectType = ObjectData.StructuralObjectType.FootingIsolated;
			_data.Origin = GetOrigin(foundationElement, doc).ToPoint().ScaleToMM();
			_data.Length = length;
			_data.Width = width;
			_data.Height = height;
			_data.Material = HelperMethods.GetMaterial( element, doc, out ElementId materialId );
			_data.IsConcreteObject = true;
		}

		public ObjectData GetObjectData()
		{
			return _data;
		}

		/// <summary>
		/// Starts from the location point, or (0,0,0) if there is none, then corrects it using the
		/// bounding box in the active view.
		/// </summary>
		private XYZ GetOrigin( FamilyInstance element, Document doc )
		{
			XYZ origin = new XYZ();
			Location loc = element.Location;
			if ( loc == null )
				return origin;

			if ( loc is LocationPoint )
			{
				LocationPoint lp = (LocationPoint)loc;
				origin = lp.Point;
			}

			View view = doc.ActiveView;
			BoundingBoxXYZ bb = element.get_BoundingBox( view );
			// With no bounding box in the active view, the location point is returned unchecked.
			if ( bb == null )
				return origin;

			// The plan check uses a 1e-8 tolerance. A point outside the box in X or Y moves to the
			// box centre in plan, and its Z is kept for the separate height check below.
			if ( HelperMethods.ISSMALLER( origin.X, bb.Min.X, 0.00000001 ) ||
				HelperMethods.ISSMALLER( bb.Max.X, origin.X, 0.00000001 ) ||
				HelperMethods.ISSMALLER( origin.Y, bb.Min.Y, 0.00000001 ) ||
				HelperMethods.ISSMALLER( bb.Max.Y, origin.Y, 0.00000001 ) )
			{
				double currZ = origin.Z;
				// the origin if outside the bounding box - recalculate origin as middle point of bounding box
				origin = new XYZ( ( bb.Min.X + bb.Max.X ) / 2, ( bb.Min.Y + bb.Max.Y ) / 2, ( bb.Min.Z + bb.Max.Z ) / 2 );
				origin = new XYZ( origin.X, origin.Y, currZ );
			}

			// A Z outside the box snaps to the top. Example: Z = −1 with a box spanning 0..2
			// becomes Z = 2.
			double maxZ = bb.Max.Z;
			double minZ = bb.Min.Z;
			if ( origin.Z > maxZ || origin.Z < minZ )
			{
				origin = new XYZ( origin.X, origin.Y, maxZ );
			}

			return origin;
		}
	}
}
