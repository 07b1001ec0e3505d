/*
 * Extension methods copy the X, Y and Z components of AutoCAD points and vectors into new Revit
 * XYZ values, so geometry can pass from one API to the other.
 */
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.SteelConnectionsDB
{
    static class AcadRvtExtensions
    {
        internal static Autodesk.Revit.DB.XYZ ToXYZ(this Autodesk.AutoCAD.Geometry.Point3d pt)
        {
            return new Autodesk.Revit.DB.XYZ(pt.X, pt.Y, pt.Z);
        }

        internal static Autodesk.Revit.DB.XYZ ToXYZ(this Autodesk.AutoCAD.Geometry.Vector3d vec)
        {
            return new Autodesk.Revit.DB.XYZ(vec.X, vec.Y, vec.Z);
        }
    }
}
