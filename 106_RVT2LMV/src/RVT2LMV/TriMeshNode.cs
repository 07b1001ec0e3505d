/*
 * Bundles the points, facets, UVs, normals and normal distribution of one polymesh, storing the
 * lists as passed in.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RVT2LMV
{
  public class TriMeshNode
  {
    public IList<XYZ> points;
    public IList<PolymeshFacet> facets;
    public IList<UV> uvs;
    public IList<XYZ> normals;
    /// <summary>
    /// Tells how the normals list maps to the points or facets.
    /// </summary>
    public DistributionOfNormals distributionOfNormals;

    public TriMeshNode(IList<XYZ> points, IList<PolymeshFacet> facets,
      IList<UV> uvs, IList<XYZ> normals, DistributionOfNormals distributionOfNormals)
    {
      this.points = points;
      this.facets = facets;
      this.uvs = uvs;
      this.normals = normals;
      this.distributionOfNormals = distributionOfNormals;
    }
  }
}
