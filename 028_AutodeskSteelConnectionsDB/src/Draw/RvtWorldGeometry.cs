/*
 * Turns AutoCAD world-draw primitives into Revit geometry objects, mapping every input through the
 * current model transform first. Circles, arcs, ellipses, polylines and lines become Revit curves
 * that go straight into one output list. Shells and meshes are decoded by ShellDecoder into point
 * loops and held in two separate lists until GetGeometry runs each through a
 * TessellatedShapeBuilder. Model transforms are kept as one composed current matrix plus a stack
 * of its earlier values, so pushes and pops have to pair up. Exceptions are caught inside each
 * drawing call, and primitives with no conversion return false and add nothing.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.SteelConnectionsDB.Draw
{
    internal class RvtWorldGeometry : WorldGeometry
    {
        /// <summary>
        /// Transform for ASDrawing.
        /// </summary>
        private Autodesk.AutoCAD.Geometry.Matrix3d? _currTransform = null;

        private WorldDraw _wd;

        /// <summary>
        /// Container for transform.
        /// </summary>
        private Stack<Autodesk.AutoCAD.Geometry.Matrix3d> _transforms = new Stack<Autodesk.AutoCAD.Geometry.Matrix3d>();

        /// <summary>
        /// List of Revit geometry object.
        /// </summary>
        private List<Autodesk.Revit.DB.GeometryObject> _geometry = new List<Autodesk.Revit.DB.GeometryObject>();

        /// <summary>
        /// List of Revit faces.
        /// </summary>
        private List<IList<IList<Autodesk.Revit.DB.XYZ>>> _faces = new List<IList<IList<Autodesk.Revit.DB.XYZ>>>();

        /// <summary>
        /// List of Revit meshes.
        /// </summary>
        private List<IList<Autodesk.Revit.DB.XYZ>> _meshes = new List<IList<Autodesk.Revit.DB.XYZ>>();

        public RvtWorldGeometry(WorldDraw wd)
        {
            _wd = wd;
        }

        /// <summary>
        /// Converts the collected faces and triangles into Revit geometry, appends it after the
        /// curves and returns the field itself. Later drawing calls therefore keep adding to the
        /// same list the caller holds.
        /// </summary>
        public List<Autodesk.Revit.DB.GeometryObject> GetGeometry()
        {
            AddShells();
            return _geometry;
        }

        /// <summary>
        /// Shell faces and mesh triangles go through two independent builders, so an exception in
        /// one pass drops only that pass's output and leaves the other pass and all curves in
        /// place.
        /// </summary>
        private void AddShells()
        {
            // No material is assigned, so every tessellated face gets the invalid element id.
            Autodesk.Revit.DB.ElementId id = Autodesk.Revit.DB.ElementId.InvalidElementId;
            if (_faces.Count > 0)
            {
                try
                {
                    Autodesk.Revit.DB.TessellatedShapeBuilder tsBuilder = new Autodesk.Revit.DB.TessellatedShapeBuilder();
                    // The argument asks the builder to treat the face set as a closed solid; Build
                    // and GetBuildResult then decide which Revit objects come out.
                    tsBuilder.OpenConnectedFaceSet(true);
                    foreach (var listOfLoop in _faces)
                    {
                        Autodesk.Revit.DB.TessellatedFace tFace = new Autodesk.Revit.DB.TessellatedFace(listOfLoop, id);
                        tsBuilder.AddFace(tFace);
                    }
                    tsBuilder.CloseConnectedFaceSet();
                    tsBuilder.Build();
                    Autodesk.Revit.DB.TessellatedShapeBuilderResult tsResult = tsBuilder.GetBuildResult();
                    // Whatever the builder produced is appended; if any step before this throws,
                    // the catch discards the whole face set.
                    _geometry.AddRange(tsResult.GetGeometricalObjects());
                }
                catch (Exception)
                {

                }
            }
            // Mesh triangles form their own connected face set rather than being merged with the
            // shell faces.
            if (_meshes.Count > 0)
            {
                try
                {
                    Autodesk.Revit.DB.TessellatedShapeBuilder tsBuilder = new Autodesk.Revit.DB.TessellatedShapeBuilder();
                    tsBuilder.OpenConnectedFaceSet(true);
                    foreach (var listOfLoop in _meshes)
                    {
                        Autodesk.Revit.DB.TessellatedFace tFace = new Autodesk.Revit.DB.TessellatedFace(listOfLoop, id);
                        tsBuilder.AddFace(tFace);
                    }
                    tsBuilder.CloseConnectedFaceSet();
                    tsBuilder.Build();
                    Autodesk.Revit.DB.TessellatedShapeBuilderResult tsResult = tsBuilder.GetBuildResult();
                    _geometry.AddRange(tsResult.GetGeometricalObjects());
                }
                catch (Exception)
                {
                }
            }
        }

        public override Autodesk.AutoCAD.Geometry.Matrix3d ModelToWorldTransform
        {
            get
            {
                if (_currTransform.HasValue)
                {
                    return _currTransform.Value;
                }
                return Autodesk.AutoCAD.Geometry.Matrix3d.Identity;
            }
        }

        /// <summary>
        /// Inverts the current matrix on every read instead of keeping a stored inverse.
        /// </summary>
        public override Autodesk.AutoCAD.Geometry.Matrix3d WorldToModelTransform
        {
            get
            {
                if (_currTransform.HasValue)
                {
                    return _currTransform.Value.Inverse();
                }
                return Autodesk.AutoCAD.Geometry.Matrix3d.Identity;
            }
        }

        /// <summary>
        /// The circle is emitted as two half arcs, 0 to pi and pi to 2 pi, on the plane through the
        /// center with the given normal.
        /// </summary>
        public override bool Circle(Autodesk.AutoCAD.Geometry.Point3d center, double radius, Autodesk.AutoCAD.Geometry.Vector3d normal)
        {
            try
            {
                if (_currTransform.HasValue)
                {
                    center = center.TransformBy(_currTransform.Value);
                    normal = normal.TransformBy(_currTransform.Value);
                    // GetScale yields one uniform factor, so with a scaling of 0.5 a radius of 10
                    // becomes 5; center and normal go through the full matrix.
                    radius = radius * _currTransform.Value.GetScale();
                }
                // The normal is normalized after transforming, since a scaling matrix also changes
                // its length.
                Autodesk.Revit.DB.XYZ vNormal = normal.GetNormal().ToXYZ();
                Autodesk.Revit.DB.XYZ vOrigin = center.ToXYZ();
                Autodesk.Revit.DB.Plane plane = Autodesk.Revit.DB.Plane.CreateByNormalAndOrigin(vNormal, vOrigin);
                _geometry.Add(Autodesk.Revit.DB.Arc.Create(plane, radius, 0.0, Math.PI));
                _geometry.Add(Autodesk.Revit.DB.Arc.Create(plane, radius, Math.PI, 2.0 * Math.PI));
            }
            catch (Exception)
            {
            }
            // Returns true even when arc creation threw, since the exception is absorbed above.
            return true;
        }

        /// <summary>
        /// The three points lie on the circle. The circle through them is built as two half arcs,
        /// as in the center-based Circle.
        /// </summary>
        public override bool Circle(Autodesk.AutoCAD.Geometry.Point3d firstPoint, Autodesk.AutoCAD.Geometry.Point3d secondPoint, Autodesk.AutoCAD.Geometry.Point3d thirdPoint)
        {
            try
            {
                if (_currTransform.HasValue)
                {
                    firstPoint = firstPoint.TransformBy(_currTransform.Value);
                    secondPoint = secondPoint.TransformBy(_currTransform.Value);
                    thirdPoint = thirdPoint.TransformBy(_currTransform.Value);
                }
                // Center and radius come from the circle through the already transformed points,
                // so unlike the center-based overload no separate radius scaling is needed.
                Autodesk.AutoCAD.Geometry.CircularArc3d circle = new Autodesk.AutoCAD.Geometry.CircularArc3d(firstPoint, secondPoint, thirdPoint);
                Autodesk.Revit.DB.Plane circlePlane = Autodesk.Revit.DB.Plane.CreateByNormalAndOrigin(circle.Normal.GetNormal().ToXYZ(), circle.Center.ToXYZ());
                _geometry.Add(Autodesk.Revit.DB.Arc.Create(circlePlane, circle.Radius, 0.0, Math.PI));
                _geometry.Add(Autodesk.Revit.DB.Arc.Create(circlePlane, circle.Radius, Math.PI, 2.0 * Math.PI));
            }
            catch (Exception)
            {
            }
            return true;
        }

        public override bool CircularArc(Autodesk.AutoCAD.Geometry.Point3d start, Autodesk.AutoCAD.Geometry.Point3d point, Autodesk.AutoCAD.Geometry.Point3d endingPoint, Autodesk.AutoCAD.GraphicsInterface.ArcType arcType)
        {
            try
            {
                if (_currTransform.HasValue)
                {
                    start = start.TransformBy(_currTransform.Value);
                    point = point.TransformBy(_currTransform.Value);
                    endingPoint = endingPoint.TransformBy(_currTransform.Value);
                }
                // Revit's Arc.Create takes both end points first and the point on the arc last, so
                // the AutoCAD middle point moves to the third argument. Only the arc curve is
                // output, whatever arcType says.
                _geometry.Add(Autodesk.Revit.DB.Arc.Create(start.ToXYZ(), endingPoint.ToXYZ(), point.ToXYZ()));
            }
            catch (Exception)
            {
            }
            return true;
        }

        public override bool CircularArc(
           Autodesk.AutoCAD.Geometry.Point3d center,
           double radius,
           Autodesk.AutoCAD.Geometry.Vector3d normal,
           Autodesk.AutoCAD.Geometry.Vector3d startVector,
           double sweepAngle,
           Autodesk.AutoCAD.GraphicsInterface.ArcType arcType)
        {
            try
            {
                // As in Circle, the normal is transformed so the rotation below uses the
                // transformed axis.
                if (_currTransform.HasValue)
                {
                    center = center.TransformBy(_currTransform.Value);
                    radius = radius * _currTransform.Value.GetScale();
                    startVector = startVector.TransformBy(_currTransform.Value);
                    normal = normal.TransformBy(_currTransform.Value);
                }
                // A negative sweep is turned into a positive sweep about the reversed normal, which
                // traces the same arc. For example, -pi/2 becomes pi/2 about the reversed normal.
                if (sweepAngle < 0.0)
                {
                    sweepAngle = -sweepAngle;
                    normal = normal.Negate();
                }
                // The start point is the center plus the unit start vector scaled to the radius;
                // middle and end rotate that offset by half and all of the sweep about the normal.
                // E.g. radius 2, start vector (1,0,0), normal (0,0,1), sweep pi: start is
                // center+(2,0,0), middle center+(0,2,0), end center+(-2,0,0).
                Autodesk.AutoCAD.Geometry.Vector3d vStart = startVector.GetNormal();
                vStart = vStart.MultiplyBy(radius);
                Autodesk.AutoCAD.Geometry.Point3d start = center + vStart;
                Autodesk.AutoCAD.Geometry.Point3d middle = center + vStart.RotateBy(sweepAngle / 2.0, normal);
                Autodesk.AutoCAD.Geometry.Point3d end = center + vStart.RotateBy(sweepAngle, normal);
                // Passing the computed middle point makes Revit build the arc through it, which
                // fixes the side of the arc even for sweeps past pi.
                _geometry.Add(Autodesk.Revit.DB.Arc.Create(start.ToXYZ(), end.ToXYZ(), middle.ToXYZ()));
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// The nested drawable draws into the same WorldDraw. When that is the owning RvtWorldDraw,
        /// its Geometry is this object, so the output uses the current transform and joins the same
        /// lists.
        /// </summary>
        public override bool Draw(Drawable value)
        {
            return value.WorldDraw(_wd);
        }

        public override bool Edge(Autodesk.AutoCAD.Geometry.Curve2dCollection e)
        {
            return false; //Not implemented
        }

        public override bool EllipticalArc(Autodesk.AutoCAD.Geometry.Point3d center, Autodesk.AutoCAD.Geometry.Vector3d normal, double majorAxisLength, double minorAxisLength, double startDegreeInRads, double endDegreeInRads, double tiltDegreeInRads, Autodesk.AutoCAD.GraphicsInterface.ArcType arcType)
        {
            try
            {
                if (_currTransform.HasValue)
                {
                    center = center.TransformBy(_currTransform.Value);
                    normal = normal.TransformBy(_currTransform.Value);
                }
                // Both axes come from the normal alone. The major axis is whatever perpendicular
                // GetPerpendicularVector returns, and the normal crossed with it gives the minor
                // axis, making major, minor and normal a right-handed set.
                Autodesk.AutoCAD.Geometry.Vector3d vMajorAxis = normal.GetPerpendicularVector();
                Autodesk.AutoCAD.Geometry.Vector3d vMinorAxis = normal.CrossProduct(vMajorAxis);
                vMajorAxis = vMajorAxis.GetNormal();
                vMinorAxis = vMinorAxis.GetNormal();
                // The parameters are passed in radians, as CreateCurve expects.
                _geometry.Add(Autodesk.Revit.DB.Ellipse.CreateCurve(center.ToXYZ(), majorAxisLength, minorAxisLength, vMajorAxis.ToXYZ(), vMinorAxis.ToXYZ(), startDegreeInRads, endDegreeInRads));
            }
            catch (Exception)
            {
            }
            return true;
        }

        public override bool Image(Autodesk.AutoCAD.GraphicsInterface.ImageBGRA32 imageSource, Autodesk.AutoCAD.Geometry.Point3d position, Autodesk.AutoCAD.Geometry.Vector3d u, Autodesk.AutoCAD.Geometry.Vector3d v)
        {
            return false; //Not implemented
        }

        public override bool Image(Autodesk.AutoCAD.GraphicsInterface.ImageBGRA32 imageSource, 
            Autodesk.AutoCAD.Geometry.Point3d position, 
            Autodesk.AutoCAD.Geometry.Vector3d u, 
            Autodesk.AutoCAD.Geometry.Vector3d v, 
            Autodesk.AutoCAD.GraphicsInterface.TransparencyMode transparencyMode)
        {
            return false; //Not implemented
        }

        public override bool Mesh(int rows, int columns, Autodesk.AutoCAD.Geometry.Point3dCollection points, Autodesk.AutoCAD.GraphicsInterface.EdgeData edgeData, Autodesk.AutoCAD.GraphicsInterface.FaceData faceData, Autodesk.AutoCAD.GraphicsInterface.VertexData vertexData, bool bAutoGenerateNormals)
        {
            try
            {
                // The triangles are decoded now with the current matrix and kept until
                // GetGeometry. If decoding throws, AddRange never runs, so no part of this mesh is
                // kept, yet true is still returned.
                _meshes.AddRange(ShellDecoder.GetFacesFromMesh(rows, columns, points, edgeData, faceData, vertexData, bAutoGenerateNormals, _currTransform));
            }
            catch (Exception)
            {
            }
            return true;
        }

        public override bool OwnerDraw(Autodesk.AutoCAD.GraphicsInterface.GdiDrawObject gdiDrawObject, Autodesk.AutoCAD.Geometry.Point3d position, Autodesk.AutoCAD.Geometry.Vector3d u, Autodesk.AutoCAD.Geometry.Vector3d v)
        {
            return false; //Not implemented
        }

        /// <summary>
        /// The output is one bound line per consecutive pair of points. With three or more points
        /// the last pass wraps around, adding the closing edge back to the first point.
        /// </summary>
        public override bool Polygon(Autodesk.AutoCAD.Geometry.Point3dCollection points)
        {
            bool bSuccess = false;
            try
            {
                // Null or fewer than two points draws nothing and returns false.
                if (null != points && points.Count > 1)
                {
                    Autodesk.AutoCAD.Geometry.Point3d prevPt = points[0];
                    if (_currTransform.HasValue)
                    {
                        prevPt = prevPt.TransformBy(_currTransform.Value);
                    }
                    Autodesk.Revit.DB.XYZ prevRvtPt = prevPt.ToXYZ();
                    int nCount = points.Count;
                    // Two points give one edge, because a closing edge would only retrace it. Four
                    // points give 4 edges, the last running from point 3 back to point 0 through
                    // the modulo index below.
                    int nEdges = nCount > 2 ? nCount : nCount - 1;
                    for (int i = 0; i < nEdges; i++)
                    {
                        Autodesk.AutoCAD.Geometry.Point3d currPt = points[(i + 1) % nCount];
                        if (_currTransform.HasValue)
                        {
                            currPt = currPt.TransformBy(_currTransform.Value);
                        }
                        Autodesk.Revit.DB.XYZ currRvtPt = currPt.ToXYZ();
                        double distance = prevRvtPt.DistanceTo(currRvtPt);
                        // Edges shorter than 0.001 or longer than 10000 units are skipped without
                        // failing the call. prevRvtPt still advances, so the next edge starts at
                        // the skipped edge's far end rather than joining over it.
                        if (distance >= 0.001 && distance <= 10000.0)
                        {
                            _geometry.Add(Autodesk.Revit.DB.Line.CreateBound(prevRvtPt, currRvtPt));
                        }
                        prevRvtPt = currRvtPt;
                    }
                    bSuccess = true;
                }
            }
            catch (Exception)
            {
            }
            return bSuccess;
        }

        /// <summary>
        /// Same edge walk and length limits as Polygon, but open: n points give n-1 edges and never
        /// a closing edge.
        /// </summary>
        public override bool Polyline(Autodesk.AutoCAD.GraphicsInterface.Polyline polylineObj)
        {
            bool bSuccess = false;
            try
            {
                if (null != polylineObj && polylineObj.Points.Count > 1)
                {
                    Autodesk.AutoCAD.Geometry.Point3d prevPt = polylineObj.Points[0];
                    if (_currTransform.HasValue)
                    {
                        prevPt = prevPt.TransformBy(_currTransform.Value);
                    }
                    Autodesk.Revit.DB.XYZ prevRvtPt = prevPt.ToXYZ();
                    int nCount = polylineObj.Points.Count;
                    for (int i = 0; i < nCount - 1; i++)
                    {
                        Autodesk.AutoCAD.Geometry.Point3d currPt = polylineObj.Points[i + 1];
                        if (_currTransform.HasValue)
                        {
                            currPt = currPt.TransformBy(_currTransform.Value);
                        }
                        Autodesk.Revit.DB.XYZ currRvtPt = currPt.ToXYZ();
                        double distance = prevRvtPt.DistanceTo(currRvtPt);
                        if (distance >= 0.001 && distance <= 10000.0)
                        {
                            _geometry.Add(Autodesk.Revit.DB.Line.CreateBound(prevRvtPt, currRvtPt));
                        }
                        prevRvtPt = currRvtPt;
                    }
                    bSuccess = true;
                }
            }
            catch (Exception)
            {
            }
            return bSuccess;
        }

        /// <summary>
        /// normal and subEntityMarker are not read; the points take the same open edge walk as the
        /// other Polyline overload.
        /// </summary>
        public override bool Polyline(Autodesk.AutoCAD.Geometry.Point3dCollection points, Autodesk.AutoCAD.Geometry.Vector3d normal, IntPtr subEntityMarker)
        {
            bool bSuccess = false;
            try
            {
                if (null != points && points.Count > 1)
                {
                    Autodesk.AutoCAD.Geometry.Point3d prevPt = points[0];
                    if (_currTransform.HasValue)
                    {
                        prevPt = prevPt.TransformBy(_currTransform.Value);
                    }
                    Autodesk.Revit.DB.XYZ prevRvtPt = prevPt.ToXYZ();
                    int nCount = points.Count;
                    for (int i = 0; i < nCount - 1; i++)
                    {
                        Autodesk.AutoCAD.Geometry.Point3d currPt = points[i + 1];
                        if (_currTransform.HasValue)
                        {
                            currPt = currPt.TransformBy(_currTransform.Value);
                        }
                        Autodesk.Revit.DB.XYZ currRvtPt = currPt.ToXYZ();
                        
                        double distance = prevRvtPt.DistanceTo(currRvtPt);
                        if (distance >= 0.001 && distance <= 10000.0)
                        {
                            _geometry.Add(Autodesk.Revit.DB.Line.CreateBound(prevRvtPt, currRvtPt));
                        }
                        prevRvtPt = currRvtPt;
                    }
                    bSuccess = true;
                }
            }
            catch (Exception)
            {
            }
            return bSuccess;
        }

        public override bool Polyline(Autodesk.AutoCAD.DatabaseServices.Polyline value, int fromIndex, int segments)
        {
            return false; //Not implemented
        }

        public override bool Polypoint(Autodesk.AutoCAD.Geometry.Point3dCollection points, Autodesk.AutoCAD.Geometry.Vector3dCollection normals, Autodesk.AutoCAD.Geometry.IntPtrCollection subentityMarkers)
        {
            return false; //Not implemented
        }

        public override bool PolyPolygon(Autodesk.AutoCAD.Geometry.UInt32Collection numPolygonPositions, Autodesk.AutoCAD.Geometry.Point3dCollection polygonPositions, Autodesk.AutoCAD.Geometry.UInt32Collection numPolygonPoints, Autodesk.AutoCAD.Geometry.Point3dCollection polygonPoints, Autodesk.AutoCAD.Colors.EntityColorCollection outlineColors, Autodesk.AutoCAD.GraphicsInterface.LinetypeCollection outlineTypes, Autodesk.AutoCAD.Colors.EntityColorCollection fillColors, Autodesk.AutoCAD.Colors.TransparencyCollection fillOpacities)
        {
            return false;
        }

        public override bool PolyPolyline(Autodesk.AutoCAD.GraphicsInterface.PolylineCollection polylineCollection)
        {
            return false; //Not implemented
        }

        public override void PopClipBoundary()
        {
            //Not implemented
        }

        /// <summary>
        /// Restores the matrix that was current before the last push. Clearing first means that
        /// popping the outermost push leaves no transform, and a pop with nothing pushed changes
        /// nothing and still returns true.
        /// </summary>
        public override bool PopModelTransform()
        {
            try
            {
                if(_currTransform.HasValue)
                {
                    _currTransform = null;
                }
                if(_transforms.Count > 0)
                {
                    _currTransform = _transforms.Pop();
                }
            }
            catch(Exception)
            {
            }
            return true;
        }

        public override bool PushClipBoundary(Autodesk.AutoCAD.GraphicsInterface.ClipBoundary boundary)
        {
            // Clipping is not supported. This returns false and PopClipBoundary does nothing, so
            // clip calls leave the transform state untouched.
            return false;
        }

        public override bool PushModelTransform(Autodesk.AutoCAD.Geometry.Vector3d normal)
        {
            // Nothing is pushed here, so a PopModelTransform paired with this call undoes the
            // previous matrix push instead.
            return false; //Not Implemented
        }

        public override bool PushModelTransform(Autodesk.AutoCAD.Geometry.Matrix3d matrix)
        {
            try
            {
                if(_currTransform.HasValue)
                {
                    _transforms.Push(_currTransform.Value);
                    // The new matrix multiplies on the right, so it acts on points first and the
                    // earlier matrices act after it. With the RvtWorldDraw scaling S current,
                    // pushing M makes S*M: a point is placed by M and then scaled by S.
                    _currTransform = _currTransform.Value * matrix;
                }
                else
                {
                    _currTransform = matrix;
                }
            }
            catch(Exception)
            {
            }
            return true;
        }

        public override Autodesk.AutoCAD.Geometry.Matrix3d PushOrientationTransform(Autodesk.AutoCAD.GraphicsInterface.OrientationBehavior behavior)
        {
            // This and the other orientation, position and scale pushes return identity and change
            // no state.
            return Autodesk.AutoCAD.Geometry.Matrix3d.Identity;
        }

        public override Autodesk.AutoCAD.Geometry.Matrix3d PushPositionTransform(Autodesk.AutoCAD.GraphicsInterface.PositionBehavior behavior, Autodesk.AutoCAD.Geometry.Point3d offset)
        {
            return Autodesk.AutoCAD.Geometry.Matrix3d.Identity;
        }

        public override Autodesk.AutoCAD.Geometry.Matrix3d PushPositionTransform(Autodesk.AutoCAD.GraphicsInterface.PositionBehavior behavior, Autodesk.AutoCAD.Geometry.Point2d offset)
        {
            return Autodesk.AutoCAD.Geometry.Matrix3d.Identity;
        }

        public override Autodesk.AutoCAD.Geometry.Matrix3d PushScaleTransform(Autodesk.AutoCAD.GraphicsInterface.ScaleBehavior behavior, Autodesk.AutoCAD.Geometry.Point3d extents)
        {
            return Autodesk.AutoCAD.Geometry.Matrix3d.Identity;
        }

        public override Autodesk.AutoCAD.Geometry.Matrix3d PushScaleTransform(Autodesk.AutoCAD.GraphicsInterface.ScaleBehavior behavior, Autodesk.AutoCAD.Geometry.Point2d extents)
        {
            return Autodesk.AutoCAD.Geometry.Matrix3d.Identity;
        }

        public override bool Ray(Autodesk.AutoCAD.Geometry.Point3d point1, Autodesk.AutoCAD.Geometry.Point3d point2)
        {
            return false; //Not implemented
        }

        public override bool RowOfDots(int count, Autodesk.AutoCAD.Geometry.Point3d start, Autodesk.AutoCAD.Geometry.Vector3d step)
        {
            return false; //Not implemented
        }

        public override void SetExtents(Autodesk.AutoCAD.DatabaseServices.Extents3d extents)
        {
            //Not implemented
        }

        public override bool Shell(Autodesk.AutoCAD.Geometry.Point3dCollection points, Autodesk.AutoCAD.Geometry.IntegerCollection faces, Autodesk.AutoCAD.GraphicsInterface.EdgeData edgeData, Autodesk.AutoCAD.GraphicsInterface.FaceData faceData, Autodesk.AutoCAD.GraphicsInterface.VertexData vertexData, bool bAutoGenerateNormals)
        {
            try
            {
                // Face loops are decoded now with the current matrix and kept until GetGeometry.
                // For face lists shorter than four entries the decoder returns null, AddRange
                // throws on it, and the catch leaves _faces unchanged.
                _faces.AddRange(ShellDecoder.GetFacesFromShell(points, faces, edgeData, faceData, vertexData, bAutoGenerateNormals, _currTransform));
            }
            catch(Exception)
            {
            }
            return true;
        }

        public override void StartAttributesSegment()
        {
            //Not implemented
        }

        public override bool Text(Autodesk.AutoCAD.Geometry.Point3d position, Autodesk.AutoCAD.Geometry.Vector3d normal, Autodesk.AutoCAD.Geometry.Vector3d direction, string message, bool raw, Autodesk.AutoCAD.GraphicsInterface.TextStyle textStyle)
        {
            return false;
        }

        public override bool Text(Autodesk.AutoCAD.Geometry.Point3d position, Autodesk.AutoCAD.Geometry.Vector3d normal, Autodesk.AutoCAD.Geometry.Vector3d direction, double height, double width, double oblique, string message)
        {
            return false; //Not implemented
        }

        public override bool WorldLine(Autodesk.AutoCAD.Geometry.Point3d startPoint, Autodesk.AutoCAD.Geometry.Point3d endPoint)
        {
            try
            {
                if(_currTransform.HasValue)
                {
                    startPoint = startPoint.TransformBy(_currTransform.Value);
                    endPoint = endPoint.TransformBy(_currTransform.Value);
                }
                double distance = startPoint.DistanceTo(endPoint);
                // The length test uses the transformed points, so a scaling can make a line too
                // short. A line under 0.001 returns false, while an exception from CreateBound is
                // absorbed and the call still returns true; unlike the polyline walks there is no
                // upper limit.
                if (distance < 0.001)
                {
                    return false;
                }
                _geometry.Add(Autodesk.Revit.DB.Line.CreateBound(startPoint.ToXYZ(), endPoint.ToXYZ()));
            }
            catch(Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Emitted as a bound segment between the two points rather than an unbounded line, with
        /// the same short-length rule as WorldLine.
        /// </summary>
        public override bool Xline(Autodesk.AutoCAD.Geometry.Point3d point1, Autodesk.AutoCAD.Geometry.Point3d point2)
        {
            try
            {
                if(_currTransform.HasValue)
                {
                    point1 = point1.TransformBy(_currTransform.Value);
                    point2 = point2.TransformBy(_currTransform.Value);
                }
                double distance = point1.DistanceTo(point2);
                if(distance < 0.001)
                {
                    return false;
                }
                _geometry.Add(Autodesk.Revit.DB.Line.CreateBound(point1.ToXYZ(), point2.ToXYZ()));
            }
            catch(Exception)
            {
            }
            return true;
        }
    }
}
