// Stand-in for the geometry kernel's maths (part of the solid modeler that the geometry library hosts its
// entities in): vectors, points, planes and affine frames with real arithmetic.
using System;
using System.Globalization;
using Autodesk.DesignScript.Interfaces;

namespace GeometryKernel
{
    /// <summary>Every kernel entity: the wrapper that owns it, and its disposal.</summary>
    public abstract class Entity : IDesignScriptEntity
    {
        public object Owner { get; private set; }
        public void SetOwner(object owner) { Owner = owner; }
        public void Dispose() { Owner = null; }

        internal static NotSupportedException NotModeled(string what)
        {
            return new NotSupportedException(what + " needs the solid modeler, which this kernel does not have.");
        }

        internal static string F(double value) { return value.ToString("0.###", CultureInfo.InvariantCulture); }
    }

    public sealed class VectorEntity : Entity, IVectorEntity
    {
        public const double Tolerance = 1e-9;

        public VectorEntity(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public double Length { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }
        public IVectorEntity Scale(double amount) { return Times(amount); }

        internal VectorEntity Times(double a) { return new VectorEntity(X * a, Y * a, Z * a); }
        internal VectorEntity Plus(VectorEntity o) { return new VectorEntity(X + o.X, Y + o.Y, Z + o.Z); }
        internal VectorEntity Minus(VectorEntity o) { return new VectorEntity(X - o.X, Y - o.Y, Z - o.Z); }
        internal double Dot(VectorEntity o) { return X * o.X + Y * o.Y + Z * o.Z; }
        internal VectorEntity Cross(VectorEntity o) { return new VectorEntity(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X); }
        internal bool IsZero { get { return Length < Tolerance; } }
        internal double this[int i] { get { return i == 0 ? X : i == 1 ? Y : Z; } }

        internal VectorEntity Normalized()
        {
            double length = Length;
            if (length < Tolerance) throw new ArgumentException("A zero-length vector has no direction.");
            return Times(1.0 / length);
        }

        /// <summary>A unit vector at right angles to this one: the world X axis made perpendicular, or Y when parallel to X.</summary>
        internal VectorEntity AnyPerpendicular()
        {
            VectorEntity n = Normalized();
            VectorEntity x = new VectorEntity(1, 0, 0);
            if (Math.Abs(n.Dot(x)) > 1 - 1e-6) x = new VectorEntity(0, 1, 0);
            return x.Minus(n.Times(x.Dot(n))).Normalized();
        }

        internal static VectorEntity Of(IVectorEntity v) { return v as VectorEntity ?? new VectorEntity(v.X, v.Y, v.Z); }
        public override string ToString() { return "Vector(" + F(X) + ", " + F(Y) + ", " + F(Z) + ")"; }
    }

    public sealed class PointEntity : Entity, IPointEntity
    {
        public PointEntity(double x, double y, double z) { X = x; Y = y; Z = z; }
        internal PointEntity(VectorEntity v) : this(v.X, v.Y, v.Z) { }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        internal VectorEntity V { get { return new VectorEntity(X, Y, Z); } }
        public IVectorEntity AsVector() { return V; }
        public IPointEntity Add(IVectorEntity vector) { return new PointEntity(V.Plus(VectorEntity.Of(vector))); }
        public IPointEntity Subtract(IVectorEntity vector) { return new PointEntity(V.Minus(VectorEntity.Of(vector))); }
        /// <summary>
        /// Projection always throws NotSupportedException in this stub, whereas a kernel with a
        /// solid modeler returns the entities projected onto the base geometry.
        /// </summary>
        public IGeometryEntity[] Project(IGeometryEntity baseGeometry, IVectorEntity projectionDirection) { throw NotModeled("Projecting onto geometry"); }
        internal static VectorEntity Of(IPointEntity p) { return new VectorEntity(p.X, p.Y, p.Z); }
        public override string ToString() { return "Point(" + F(X) + ", " + F(Y) + ", " + F(Z) + ")"; }
    }

    public sealed class PlaneEntity : Entity, IPlaneEntity
    {
        /// <summary>A plane through the origin with a unit normal; xAxis is its in-plane reference direction.</summary>
        public PlaneEntity(VectorEntity origin, VectorEntity normal, VectorEntity xAxis = null)
        {
            O = origin;
            N = normal.Normalized();
            U = xAxis == null ? N.AnyPerpendicular() : xAxis.Minus(N.Times(xAxis.Dot(N))).Normalized();
        }
        internal VectorEntity O { get; }
        internal VectorEntity N { get; }
        internal VectorEntity U { get; }
        internal VectorEntity W { get { return N.Cross(U); } }
        public IPointEntity Origin { get { return new PointEntity(O); } }
        public IVectorEntity Normal { get { return N; } }
        internal static PlaneEntity Of(IPlaneEntity plane)
        {
            return plane as PlaneEntity ?? new PlaneEntity(PointEntity.Of(plane.Origin), VectorEntity.Of(plane.Normal));
        }
        public override string ToString() { return "Plane(Origin = " + Origin + ", Normal = " + N + ")"; }
    }

    /// <summary>An affine map p -> Origin + p.x*X + p.y*Y + p.z*Z (axes may be scaled or skewed).</summary>
    internal sealed class Affine
    {
        public Affine(VectorEntity x, VectorEntity y, VectorEntity z, VectorEntity origin) { X = x; Y = y; Z = z; O = origin; }
        public VectorEntity X { get; }
        public VectorEntity Y { get; }
        public VectorEntity Z { get; }
        public VectorEntity O { get; }

        public static Affine Identity { get { return new Affine(new VectorEntity(1, 0, 0), new VectorEntity(0, 1, 0), new VectorEntity(0, 0, 1), new VectorEntity(0, 0, 0)); } }
        public static Affine Translation(VectorEntity t) { Affine i = Identity; return new Affine(i.X, i.Y, i.Z, t); }
        public static Affine Scaling(double sx, double sy, double sz) { return new Affine(new VectorEntity(sx, 0, 0), new VectorEntity(0, sy, 0), new VectorEntity(0, 0, sz), new VectorEntity(0, 0, 0)); }

        /// <summary>Rotation by degrees about an axis through a point (right-hand rule).</summary>
        public static Affine Rotation(VectorEntity point, VectorEntity axis, double degrees)
        {
            VectorEntity k = axis.Normalized();
            double a = degrees * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
            Func<VectorEntity, VectorEntity> rot = v => v.Times(c).Plus(k.Cross(v).Times(s)).Plus(k.Times(k.Dot(v) * (1 - c)));
            var linear = new Affine(rot(new VectorEntity(1, 0, 0)), rot(new VectorEntity(0, 1, 0)), rot(new VectorEntity(0, 0, 1)), new VectorEntity(0, 0, 0));
            return Translation(point).Compose(linear).Compose(Translation(point.Times(-1)));
        }

        /// <summary>Reflection in a plane.</summary>
        public static Affine Mirror(PlaneEntity plane)
        {
            VectorEntity n = plane.N;
            Func<VectorEntity, VectorEntity> reflect = v => v.Minus(n.Times(2 * v.Dot(n)));
            var linear = new Affine(reflect(new VectorEntity(1, 0, 0)), reflect(new VectorEntity(0, 1, 0)), reflect(new VectorEntity(0, 0, 1)), new VectorEntity(0, 0, 0));
            return Translation(plane.O).Compose(linear).Compose(Translation(plane.O.Times(-1)));
        }

        public VectorEntity ApplyVector(VectorEntity v) { return X.Times(v.X).Plus(Y.Times(v.Y)).Plus(Z.Times(v.Z)); }
        public VectorEntity ApplyPoint(VectorEntity p) { return O.Plus(ApplyVector(p)); }

        /// <summary>this after inner: p -> this(inner(p)).</summary>
        public Affine Compose(Affine inner)
        {
            return new Affine(ApplyVector(inner.X), ApplyVector(inner.Y), ApplyVector(inner.Z), ApplyPoint(inner.O));
        }

        public double Determinant { get { return X.Dot(Y.Cross(Z)); } }

        public Affine Inverse()
        {
            double det = Determinant;
            if (Math.Abs(det) < VectorEntity.Tolerance) throw new InvalidOperationException("A singular coordinate system has no inverse.");
            // Rows of the inverse of the matrix with columns X, Y, Z.
            VectorEntity r0 = Y.Cross(Z).Times(1 / det), r1 = Z.Cross(X).Times(1 / det), r2 = X.Cross(Y).Times(1 / det);
            var x = new VectorEntity(r0.X, r1.X, r2.X);
            var y = new VectorEntity(r0.Y, r1.Y, r2.Y);
            var z = new VectorEntity(r0.Z, r1.Z, r2.Z);
            var linear = new Affine(x, y, z, new VectorEntity(0, 0, 0));
            return new Affine(x, y, z, linear.ApplyVector(O).Times(-1));
        }
    }
}
