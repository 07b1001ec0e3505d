// Stand-in for the geometry kernel's coordinate systems and bounding boxes (part of the solid modeler that the
// geometry library hosts its entities in), with real maths.
using System;
using System.Linq;
using Autodesk.DesignScript.Interfaces;

namespace GeometryKernel
{
    public sealed class CoordinateSystemEntity : Entity, ICoordinateSystemEntity
    {
        internal CoordinateSystemEntity(Affine frame) { Frame = frame; }
        internal Affine Frame { get; }

        internal static CoordinateSystemEntity Of(ICoordinateSystemEntity cs)
        {
            return cs as CoordinateSystemEntity ?? new CoordinateSystemEntity(new Affine(VectorEntity.Of(cs.XAxis), VectorEntity.Of(cs.YAxis), VectorEntity.Of(cs.ZAxis), PointEntity.Of(cs.Origin)));
        }

        private static bool Near(double a, double b) { return Math.Abs(a - b) < 1e-9 * Math.Max(1, Math.Max(Math.Abs(a), Math.Abs(b))); }

        public bool IsSingular { get { return Math.Abs(Determinant) < VectorEntity.Tolerance; } }
        public bool IsScaledOrtho
        {
            get
            {
                VectorEntity x = Frame.X, y = Frame.Y, z = Frame.Z;
                return !IsSingular && Math.Abs(x.Dot(y)) < 1e-9 * x.Length * y.Length
                    && Math.Abs(y.Dot(z)) < 1e-9 * y.Length * z.Length && Math.Abs(z.Dot(x)) < 1e-9 * z.Length * x.Length;
            }
        }
        public bool IsUniscaledOrtho { get { return IsScaledOrtho && Near(XScaleFactor, YScaleFactor) && Near(YScaleFactor, ZScaleFactor); } }
        public double Determinant { get { return Frame.Determinant; } }
        public IPointEntity Origin { get { return new PointEntity(Frame.O); } }
        public IVectorEntity XAxis { get { return Frame.X; } }
        public IVectorEntity YAxis { get { return Frame.Y; } }
        public IVectorEntity ZAxis { get { return Frame.Z; } }
        public double XScaleFactor { get { return Frame.X.Length; } }
        public double YScaleFactor { get { return Frame.Y.Length; } }
        public double ZScaleFactor { get { return Frame.Z.Length; } }
        public IPlaneEntity XYPlane { get { return new PlaneEntity(Frame.O, Frame.Z, Frame.X); } }
        public IPlaneEntity YZPlane { get { return new PlaneEntity(Frame.O, Frame.X, Frame.Y); } }
        public IPlaneEntity ZXPlane { get { return new PlaneEntity(Frame.O, Frame.Y, Frame.Z); } }

        public ICoordinateSystemEntity Inverse() { return new CoordinateSystemEntity(Frame.Inverse()); }
        public IDesignScriptEntity Mirror(IPlaneEntity mirrorPlane) { return Map(Affine.Mirror(PlaneEntity.Of(mirrorPlane))); }
        /// <summary>This frame applied after the other one.</summary>
        public ICoordinateSystemEntity PostMultiplyBy(ICoordinateSystemEntity other) { return new CoordinateSystemEntity(Frame.Compose(Of(other).Frame)); }
        /// <summary>The other frame applied after this one.</summary>
        public ICoordinateSystemEntity PreMultiplyBy(ICoordinateSystemEntity other) { return new CoordinateSystemEntity(Of(other).Frame.Compose(Frame)); }
        public IVectorEntity ScaleFactor() { return new VectorEntity(XScaleFactor, YScaleFactor, ZScaleFactor); }

        public bool IsEqualTo(ICoordinateSystemEntity other)
        {
            Affine a = Frame, b = Of(other).Frame;
            return new[] { a.X.Minus(b.X), a.Y.Minus(b.Y), a.Z.Minus(b.Z), a.O.Minus(b.O) }.All(d => d.IsZero);
        }

        private CoordinateSystemEntity Map(Affine transform) { return new CoordinateSystemEntity(transform.Compose(Frame)); }

        public IDesignScriptEntity Translate(double x, double y, double z) { return Map(Affine.Translation(new VectorEntity(x, y, z))); }
        public IDesignScriptEntity Translate(IVectorEntity direction) { return Map(Affine.Translation(VectorEntity.Of(direction))); }
        public IDesignScriptEntity Translate(IVectorEntity direction, double distance) { return Map(Affine.Translation(VectorEntity.Of(direction).Normalized().Times(distance))); }
        /// <summary>This frame taken from world coordinates into the given frame.</summary>
        public IDesignScriptEntity Transform(ICoordinateSystemEntity coordinateSystem) { return Map(Of(coordinateSystem).Frame); }
        public IDesignScriptEntity TransformFromTo(ICoordinateSystemEntity from, ICoordinateSystemEntity to) { return Map(Of(to).Frame.Compose(Of(from).Frame.Inverse())); }
        public IDesignScriptEntity Rotate(IPointEntity origin, IVectorEntity axis, double degrees) { return Map(Affine.Rotation(PointEntity.Of(origin), VectorEntity.Of(axis), degrees)); }
        public IDesignScriptEntity Rotate(IPlaneEntity plane, double degrees) { PlaneEntity p = PlaneEntity.Of(plane); return Map(Affine.Rotation(p.O, p.N, degrees)); }
        public IDesignScriptEntity Scale(double amount) { return Map(Affine.Scaling(amount, amount, amount)); }
        public IDesignScriptEntity Scale(double x, double y, double z) { return Map(Affine.Scaling(x, y, z)); }

        public IDesignScriptEntity Scale(IPlaneEntity plane, double x, double y, double z)
        {
            PlaneEntity p = PlaneEntity.Of(plane);
            var local = new Affine(p.U, p.W, p.N, p.O);
            return Map(local.Compose(Affine.Scaling(x, y, z)).Compose(local.Inverse()));
        }

        /// <summary>Scales about the base point so that "from" lands on "to", axis by axis (an axis the two
        /// points do not move along keeps its scale).</summary>
        public IDesignScriptEntity Scale(IPointEntity basePoint, IPointEntity from, IPointEntity to)
        {
            VectorEntity b = PointEntity.Of(basePoint), f = PointEntity.Of(from).Minus(b), t = PointEntity.Of(to).Minus(b);
            Func<int, double> factor = i => Math.Abs(f[i]) < VectorEntity.Tolerance ? 1 : t[i] / f[i];
            return Map(Affine.Translation(b).Compose(Affine.Scaling(factor(0), factor(1), factor(2))).Compose(Affine.Translation(b.Times(-1))));
        }

        /// <summary>Scales along the line from the base point through "from" so that "from" lands on the
        /// projection of "to" on that line.</summary>
        public IDesignScriptEntity Scale1D(IPointEntity basePoint, IPointEntity from, IPointEntity to)
        {
            VectorEntity b = PointEntity.Of(basePoint), f = PointEntity.Of(from).Minus(b), t = PointEntity.Of(to).Minus(b);
            VectorEntity d = f.Normalized();
            double k = t.Dot(d) / f.Length;
            Func<VectorEntity, VectorEntity> stretch = v => v.Plus(d.Times((k - 1) * v.Dot(d)));
            var linear = new Affine(stretch(new VectorEntity(1, 0, 0)), stretch(new VectorEntity(0, 1, 0)), stretch(new VectorEntity(0, 0, 1)), new VectorEntity(0, 0, 0));
            return Map(Affine.Translation(b).Compose(linear).Compose(Affine.Translation(b.Times(-1))));
        }

        public IDesignScriptEntity Scale2D(IPlaneEntity basePlane, IPointEntity from, IPointEntity to) { throw NotModeled("Scaling in two directions of a plane"); }

        public override string ToString() { return "CoordinateSystem(Origin = " + Origin + ")"; }
    }

    public sealed class BoundingBoxEntity : Entity, IBoundingBoxEntity
    {
        internal BoundingBoxEntity(VectorEntity min, VectorEntity max, CoordinateSystemEntity context)
        {
            Min = min;
            Max = max;
            Context = context ?? new CoordinateSystemEntity(Affine.Identity);
        }
        internal VectorEntity Min { get; }
        internal VectorEntity Max { get; }
        internal CoordinateSystemEntity Context { get; }

        /// <summary>The box of two corners in any order.</summary>
        internal static BoundingBoxEntity ByCorners(VectorEntity a, VectorEntity b, CoordinateSystemEntity context)
        {
            return new BoundingBoxEntity(new VectorEntity(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z)),
                new VectorEntity(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z)), context);
        }

        public IPointEntity MinPoint { get { return new PointEntity(Context.Frame.ApplyPoint(Min)); } }
        public IPointEntity MaxPoint { get { return new PointEntity(Context.Frame.ApplyPoint(Max)); } }
        public ICoordinateSystemEntity ContextCoordinateSystem { get { return Context; } }

        /// <summary>The common part; boxes that do not meet give an empty box.</summary>
        public IBoundingBoxEntity Intersection(IBoundingBoxEntity other)
        {
            var o = (BoundingBoxEntity)other;
            return new BoundingBoxEntity(new VectorEntity(Math.Max(Min.X, o.Min.X), Math.Max(Min.Y, o.Min.Y), Math.Max(Min.Z, o.Min.Z)),
                new VectorEntity(Math.Min(Max.X, o.Max.X), Math.Min(Max.Y, o.Max.Y), Math.Min(Max.Z, o.Max.Z)), Context);
        }

        public bool Intersects(IBoundingBoxEntity other) { return !((BoundingBoxEntity)Intersection(other)).IsEmpty(); }
        public bool IsEmpty() { return Min.X > Max.X || Min.Y > Max.Y || Min.Z > Max.Z; }

        public bool Contains(IPointEntity point)
        {
            VectorEntity p = Context.Frame.Inverse().ApplyPoint(PointEntity.Of(point));
            return !IsEmpty() && p.X >= Min.X && p.X <= Max.X && p.Y >= Min.Y && p.Y <= Max.Y && p.Z >= Min.Z && p.Z <= Max.Z;
        }

        /// <summary>
        /// Turning a box into a cuboid or a polysurface throws in this stub, unlike the real
        /// kernel, which returns that solid or polysurface.
        /// </summary>
        public ICuboidEntity ToCuboid() { throw NotModeled("A cuboid"); }
        public IPolySurfaceEntity ToPolySurface() { throw NotModeled("A polysurface"); }
        public override string ToString() { return "BoundingBox(" + MinPoint + ", " + MaxPoint + ")"; }
    }
}
