// The other half of the connection analyzer (partial class), missing from the sources: the planar faces
// of a member's solids that look in a given direction.
using System.Collections.Generic;
using Autodesk.Revit.DB;
using REX.Common.Geometry;
using REX.Common.Revit.Geometry;

namespace REX.Common.Revit.Steel.Connections;

public partial class RexRevitConnectionAnalyzer
{
    /// <summary>The planar faces of the instance's solids whose outward normal is the given direction.</summary>
    public List<PlanarFace> getFacesOfNormal(REXxyz normal, FamilyInstance fi)
    {
        var list = new List<PlanarFace>();
        var n = REXGeometryRvt.GetUnitVector(new XYZ(normal.x, normal.y, normal.z));
        foreach (GeometryObject o in fi.get_Geometry(new Options { ComputeReferences = true }))
        {
            if (o is Solid solid)
            {
                foreach (Face f in solid.Faces)
                {
                    if (f is PlanarFace pf && pf.FaceNormal.Subtract(n).GetLength() < REXGeometry.EpsilonLength)
                        list.Add(pf);
                }
            }
        }
        return list;
    }
}
