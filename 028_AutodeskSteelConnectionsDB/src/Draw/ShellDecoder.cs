/*
 * Turns AutoCAD shell and mesh data into point loops that RvtWorldGeometry later passes to Revit's
 * TessellatedFace. GetFacesFromShell walks the face list as a series of loop records and groups
 * the loops into faces; GetFacesFromMesh splits a row-major vertex grid into triangles. Both apply
 * the optional transform to every vertex before converting it to XYZ, and neither reads the edge,
 * face or vertex data or the normals flag.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.SteelConnectionsDB.Draw
{
    internal class ShellDecoder
    {
        public static IList<IList<IList<Autodesk.Revit.DB.XYZ>>> GetFacesFromShell(
            Point3dCollection points,
            IntegerCollection faces,
            EdgeData edgeData,
            FaceData faceData,
            VertexData vertexData,
            bool bAutoGenerateNormals,
            Autodesk.AutoCAD.Geometry.Matrix3d? transform) //<polyloops<points>>
        {
            // Fewer than four entries cannot hold a count and three indices, so null is returned
            // rather than an empty list.
            if(faces.Count < 4)
            {
                return null;
            }
            Point3dCollection vertices = null;
            // Without a transform the caller's points are used as they are; otherwise a
            // transformed copy is made and the input collection is left unchanged.
            if(!transform.HasValue)
            {
                vertices = points;
            }
            else
            {
                vertices = new Point3dCollection();
                foreach(Point3d p in points)
                {
                    vertices.Add(p.TransformBy(transform.Value));
                }
            }
            List<IList<IList<Autodesk.Revit.DB.XYZ>>> lResult = new List<IList<IList<Autodesk.Revit.DB.XYZ>>>();  
            IList<IList<Autodesk.Revit.DB.XYZ>> ilPolyLoops = null;

            // Each loop record is a count followed by that many vertex indices. E.g.
            // {4,0,1,2,3,-3,4,5,6} gives one face holding a four-point loop and a three-point
            // loop.
            State stateMachine = State.kStartNewLoop;
            int loopSize = 0;
            int vertexCounter = 0;
            List<Autodesk.Revit.DB.XYZ> poly = new List<Autodesk.Revit.DB.XYZ>();
            foreach (int f in faces)
            {
                //we are starting a new loop
                //read the loop's size ( and the OVD flag ) and prepare the loop
                switch (stateMachine)
                {
                    case State.kStartNewLoop:
                        loopSize = System.Math.Abs(f);
                        stateMachine = State.kInLoop;
                        // Only a positive count starts a new face, storing the one before it; a
                        // negative count adds its loop to the current face.
                        if(f > 0)
                        {
                            if(null != ilPolyLoops)
                            {
                                lResult.Add(ilPolyLoops);
                            }
                            ilPolyLoops = new List<IList<Autodesk.Revit.DB.XYZ>>();
                        }
                        break;
                    case State.kInLoop:
                        poly.Add(vertices[f].ToXYZ());
                        vertexCounter++;
                        //if we have processed as many vertices as the lopp size
                        //then close the loop
                        if (vertexCounter >= loopSize)
                        {
                            ilPolyLoops.Add(poly);

                            //change the state machine to start a new loop
                            stateMachine = State.kStartNewLoop;

                            //create a new loop
                            //reset the vertex counter
                            poly = new List<Autodesk.Revit.DB.XYZ>();
                            vertexCounter = 0;
                        }
                        break;
                }
            }
            // The last face is stored only here, because faces are otherwise stored when the next
            // positive count arrives.
            if(null != ilPolyLoops && ilPolyLoops.Count > 0)
            {
                lResult.Add(ilPolyLoops);
            }
            return lResult;
        }

        /// <summary>
        /// Points are read row by row, nRows*nColumns of them, and each grid cell becomes two
        /// triangles sharing the diagonal from p1 to p4. A 2 by 3 grid gives 2 cells and 4
        /// triangles, and fewer than two rows or columns gives an empty list.
        /// </summary>
        public static IList<IList<Autodesk.Revit.DB.XYZ>> GetFacesFromMesh(
            int nRows,
            int nColumns, 
            Point3dCollection points, 
            EdgeData edgeData, 
            FaceData faceData, 
            VertexData vertexData, 
            bool bAutoGenerateNormals,
            Autodesk.AutoCAD.Geometry.Matrix3d? transform)
        {
            List<IList<Autodesk.Revit.DB.XYZ>> lResult = new List<IList<Autodesk.Revit.DB.XYZ>>();
            List<Autodesk.Revit.DB.XYZ> vertices = new List<Autodesk.Revit.DB.XYZ>(nRows * nColumns);
            for(int i = 0; i < nRows * nColumns; i++)
            {
                Point3d p = points[i];
                if(transform.HasValue)
                {
                    p = p.TransformBy(transform.Value);
                }
                vertices.Add(p.ToXYZ());
            }
            for (int i = 1; i < nRows; i++)
            {
                for (int j = 1; j < nColumns; j++)
                {
                    Autodesk.Revit.DB.XYZ p1 = vertices[(i - 1) * nColumns + (j - 1)];
                    Autodesk.Revit.DB.XYZ p2 = vertices[(i - 1) * nColumns + j];
                    Autodesk.Revit.DB.XYZ p3 = vertices[i * nColumns + (j - 1)];
                    Autodesk.Revit.DB.XYZ p4 = vertices[i * nColumns + j];

                    // Both triangles run in the same rotational sense across the cell, so a mesh
                    // keeps one consistent winding.
                    List<Autodesk.Revit.DB.XYZ> t1 = new List<Autodesk.Revit.DB.XYZ>();
                    t1.Add(p4);
                    t1.Add(p1);
                    t1.Add(p3);
                    lResult.Add(t1);
                    List<Autodesk.Revit.DB.XYZ> t2 = new List<Autodesk.Revit.DB.XYZ>();
                    t2.Add(p4);
                    t2.Add(p2);
                    t2.Add(p1);
                    lResult.Add(t2);
                }
            }
            return lResult;
        }       
    }
}
