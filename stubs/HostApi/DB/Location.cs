// Stand-in for the host API's element locations (Autodesk.Revit.DB.Location, LocationPoint, LocationCurve).
namespace Autodesk.Revit.DB
{
    public partial class Location
    {
        internal Location() { }
    }

    public partial class LocationPoint : Location
    {
        internal LocationPoint(XYZ point) { Point = point; }
        public XYZ Point { get; internal set; }
    }

    public partial class LocationCurve : Location
    {
        internal LocationCurve(Curve curve) { Curve = curve; }
        public Curve Curve { get; set; }
    }
}
