/*
 * Holds a triangle mesh as a vertex list plus facets that index into it. IsValid accepts it only
 * with at least three vertices and at least one facet.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ExtractorToolkitInterop;

namespace RVT2LMV
{
  public class SpatialTriMesh
  {
    public IList<XYZ> vertices;
    public IList<Int3> facets;

    public SpatialTriMesh()
    {
      vertices = new List<XYZ>();
      facets = new List<Int3>();
    }

    /// <summary>
    /// Replaces both lists with new empty ones, so IsValid returns false until data is added again.
    /// </summary>
    public void DismissMeshInformation()
    {
      vertices = new List<XYZ>();
      facets = new List<Int3>();
    }

    /// <summary>
    /// Example: 3 vertices and 1 facet is valid; 2 vertices, or any null list, is not.
    /// </summary>
    public bool IsValid()
    {
      int num;
      if (vertices != null && facets != null && vertices.Count > 2 && facets.Count > 0)
      {
        num = 1;
      }
      else
      {
        num = 0;
      }
      GC.KeepAlive(this);
      return (byte)num != 0;
    }
  }
}
